/*
 * A window that reads RFID-style tags from one or more addressed devices through the native
 * library calls on Module1 and lets the user switch two outputs on devices whose type is
 * CONVERTER. Connection settings arrive through write-only properties before the form loads. Start
 * copies the typed addresses and runs ConverterThread, which fills the device grid, then polls
 * every device until EventStopThread is set or a library call fails. The thread passes tag rows
 * and lamp states back to the UI thread through Invoke or BeginInvoke. The ON and OFF handlers use
 * the same library handle, so they and the polling pass take turns through MutexLibraryAccess, and
 * Export writes the tag grid to a semicolon-separated file.
 */
using System;
using System.Threading;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace IxreRix
    {
    public partial class ConverterForm : System.Windows.Forms.Form
        {

        #region Private attributes
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.DataGridView DeviceDataGridView;
        private System.Windows.Forms.DataGridView TagDataGridView;
        private System.Windows.Forms.Button BeepButton;
        private System.Windows.Forms.Button StartButton;
        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.Button ClearButton;
        private System.Windows.Forms.Button ExportButton;
        /// <summary>
        /// The four tag columns, in grid order, match the four strings that AddTagRow receives:
        /// address, antenna, tag type, ID.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn AddressColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn AntennaColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TagTypeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn IDColumn;
        private System.Windows.Forms.SaveFileDialog ExportSaveFileDialog;
        private System.Windows.Forms.TableLayoutPanel IOTableLayoutPanel;
        private System.Windows.Forms.ComboBox OutputComboBox;
        private System.Windows.Forms.Button OnButton;
        private System.Windows.Forms.Button OffButton;
        private System.Windows.Forms.TableLayoutPanel OutputTableLayoutPanel2;
        private LedComponent OutputLedComponent2;
        private System.Windows.Forms.Label OutputLabel2;
        private System.Windows.Forms.TableLayoutPanel OutpuTableLayoutPanel1;
        private LedComponent OutputLedComponent1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TableLayoutPanel InputtableLayoutPanel2;
        private LedComponent InputLedComponent2;
        private System.Windows.Forms.Label InputLabel2;
        private System.Windows.Forms.TableLayoutPanel InputTableLayoutPanel1;
        private LedComponent InputLedComponent1;
        private System.Windows.Forms.Label InputLabel1;
        /// <summary>
        /// The only device column the user types into; StartButton_Click reads it, and
        /// Convert.ToByte parses it on the worker thread, so its text must be a whole number from 0
        /// to 255.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn DeviceAddressColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn FwColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ReaderColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TypeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn FrequencyColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn RangeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ChannelsColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn MajorColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn MinorColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn VariantColumn;

        /// <summary>
        /// Designer container that also owns the four LedComponent lamps, since they are built with
        /// it; DisposeComponents disposes it.
        /// </summary>
        private System.ComponentModel.IContainer components;      
        /// <summary>
        /// Connection settings are kept as text and are only formatted into strings, never parsed
        /// here, for both the header and the library's channel parameters.
        /// </summary>
        private string _Interface;        
        /// <summary>
        /// Has no default, so it stays null unless PortName is set; string.Format then prints it as
        /// empty.
        /// </summary>
        private string _PortName;
        private string _BaudRate;
        private string _DataBits;
        private string _StopBits;
        private string _Parity;
        private string _IP;
        private string _Port;
        /// <summary>
        /// Toggled on the UI thread by BeepButton_Click and read by the polling thread after each
        /// tag read.
        /// </summary>
        private bool BeepIsEnabled;
        /// <summary>
        /// Non-null while a polling thread runs; StartButton_Click uses it to choose between start
        /// and stop, and ThreadStopped sets it back to null.
        /// </summary>
        private Thread pollingThread;
        /// <summary>
        /// Manual-reset, so once Stop sets it every later WaitOne in the polling loop sees it,
        /// until the next start resets it.
        /// </summary>
        ManualResetEvent EventStopThread;
        /// <summary>
        /// Set by the worker in its finally block as it ends and reset before each start.
        /// </summary>
        ManualResetEvent EventThreadStopped;
        /// <summary>
        /// Created unowned, so the first WaitOne on either thread gets it at once.
        /// </summary>
        Mutex MutexLibraryAccess;
        #endregion

        #region Constructor / Destructor
        /// <summary>
        /// Defaults below apply unless the caller sets the connection properties after construction
        /// and before the form is shown.
        /// </summary>
        public ConverterForm()
            {
            // If building the controls throws, the base form is disposed before the exception goes
            // on, so a half-built window does not keep its handles.
            try
                {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();

                _Interface = "RS232";
                _BaudRate = "19200";
                _DataBits = "8";
                _StopBits = "1";
                _Parity = "n";
                _IP = "192.168.4.200";
                _Port = "3000";
                BeepIsEnabled = false;
                // Selects "Output 1" so the ON and OFF handlers always find SelectedIndex 0 or 1.
                OutputComboBox.SelectedIndex = 0;
                // Both events start unsignalled; StartButton_Click resets them again before each
                // run.
                EventStopThread = new ManualResetEvent(false);
                EventThreadStopped = new ManualResetEvent(false);
                MutexLibraryAccess = new Mutex(false);
                }
            catch
                {
                base.Dispose(true);
                throw;
                }
            }

        /// <summary>
        /// Called only from Dispose on the disposing path.
        /// </summary>
        private void DisposeComponents()
            {
            if (components != null)
                {
                components.Dispose();
                }
            }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConverterForm));
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.DeviceDataGridView = new System.Windows.Forms.DataGridView();
            this.DeviceAddressColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FwColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ReaderColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FrequencyColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RangeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ChannelsColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MajorColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MinorColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VariantColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TagDataGridView = new System.Windows.Forms.DataGridView();
            this.AddressColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AntennaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TagTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IDColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BeepButton = new System.Windows.Forms.Button();
            this.StartButton = new System.Windows.Forms.Button();
            this.labelHeader = new System.Windows.Forms.Label();
            this.ClearButton = new System.Windows.Forms.Button();
            this.ExportButton = new System.Windows.Forms.Button();
            this.IOTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.OutputTableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.OutputLedComponent2 = new IxreRix.LedComponent(this.components);
            this.OutputLabel2 = new System.Windows.Forms.Label();
            this.OutpuTableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.OutputLedComponent1 = new IxreRix.LedComponent(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.InputtableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.InputLedComponent2 = new IxreRix.LedComponent(this.components);
            this.InputLabel2 = new System.Windows.Forms.Label();
            this.OutputComboBox = new System.Windows.Forms.ComboBox();
            this.OnButton = new System.Windows.Forms.Button();
            this.OffButton = new System.Windows.Forms.Button();
            this.InputTableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.InputLedComponent1 = new IxreRix.LedComponent(this.components);
            this.InputLabel1 = new System.Windows.Forms.Label();
            this.ExportSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.tableLayoutPanelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DeviceDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TagDataGridView)).BeginInit();
            this.IOTableLayoutPanel.SuspendLayout();
            this.OutputTableLayoutPanel2.SuspendLayout();
            this.OutpuTableLayoutPanel1.SuspendLayout();
            this.InputtableLayoutPanel2.SuspendLayout();
            this.InputTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 4;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelMain.Controls.Add(this.DeviceDataGridView, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.TagDataGridView, 0, 3);
            this.tableLayoutPanelMain.Controls.Add(this.BeepButton, 0, 4);
            this.tableLayoutPanelMain.Controls.Add(this.StartButton, 1, 4);
            this.tableLayoutPanelMain.Controls.Add(this.labelHeader, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.ClearButton, 2, 4);
            this.tableLayoutPanelMain.Controls.Add(this.ExportButton, 3, 4);
            this.tableLayoutPanelMain.Controls.Add(this.IOTableLayoutPanel, 0, 2);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 5;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(692, 462);
            this.tableLayoutPanelMain.TabIndex = 1;
            // 
            // DeviceDataGridView
            // 
            this.DeviceDataGridView.AllowUserToResizeColumns = false;
            this.DeviceDataGridView.AllowUserToResizeRows = false;
            this.DeviceDataGridView.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.DeviceDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DeviceDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DeviceDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DeviceDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DeviceAddressColumn,
            this.FwColumn,
            this.ReaderColumn,
            this.TypeColumn,
            this.FrequencyColumn,
            this.RangeColumn,
            this.ChannelsColumn,
            this.MajorColumn,
            this.MinorColumn,
            this.VariantColumn});
            this.tableLayoutPanelMain.SetColumnSpan(this.DeviceDataGridView, 4);
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DeviceDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.DeviceDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DeviceDataGridView.Location = new System.Drawing.Point(10, 74);
            this.DeviceDataGridView.Margin = new System.Windows.Forms.Padding(10);
            this.DeviceDataGridView.MultiSelect = false;
            this.DeviceDataGridView.Name = "DeviceDataGridView";
            this.DeviceDataGridView.RowHeadersVisible = false;
            this.DeviceDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DeviceDataGridView.Size = new System.Drawing.Size(672, 80);
            this.DeviceDataGridView.TabIndex = 0;
            // 
            // DeviceAddressColumn
            // 
            this.DeviceAddressColumn.HeaderText = "Address";
            this.DeviceAddressColumn.Name = "DeviceAddressColumn";
            // 
            // FwColumn
            // 
            this.FwColumn.HeaderText = "Firmware Release";
            this.FwColumn.Name = "FwColumn";
            this.FwColumn.ReadOnly = true;
            this.FwColumn.Width = 200;
            // 
            // ReaderColumn
            // 
            this.ReaderColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ReaderColumn.HeaderText = "Reader";
            this.ReaderColumn.Name = "ReaderColumn";
            this.ReaderColumn.ReadOnly = true;
            // 
            // TypeColumn
            // 
            this.TypeColumn.HeaderText = "Type";
            this.TypeColumn.Name = "TypeColumn";
            this.TypeColumn.Visible = false;
            // 
            // FrequencyColumn
            // 
            this.FrequencyColumn.HeaderText = "Frequency";
            this.FrequencyColumn.Name = "FrequencyColumn";
            this.FrequencyColumn.Visible = false;
            // 
            // RangeColumn
            // 
            this.RangeColumn.HeaderText = "Range";
            this.RangeColumn.Name = "RangeColumn";
            this.RangeColumn.Visible = false;
            // 
            // ChannelsColumn
            // 
            this.ChannelsColumn.HeaderText = "Channels";
            this.ChannelsColumn.Name = "ChannelsColumn";
            this.ChannelsColumn.Visible = false;
            // 
            // MajorColumn
            // 
            this.MajorColumn.HeaderText = "Major";
            this.MajorColumn.Name = "MajorColumn";
            this.MajorColumn.Visible = false;
            // 
            // MinorColumn
            // 
            this.MinorColumn.HeaderText = "Minor";
            this.MinorColumn.Name = "MinorColumn";
            this.MinorColumn.Visible = false;
            // 
            // VariantColumn
            // 
            this.VariantColumn.HeaderText = "Variant";
            this.VariantColumn.Name = "VariantColumn";
            this.VariantColumn.Visible = false;
            // 
            // TagDataGridView
            // 
            this.TagDataGridView.AllowUserToAddRows = false;
            this.TagDataGridView.AllowUserToDeleteRows = false;
            this.TagDataGridView.AllowUserToResizeColumns = false;
            this.TagDataGridView.AllowUserToResizeRows = false;
            this.TagDataGridView.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.TagDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.TagDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.TagDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.TagDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.AddressColumn,
            this.AntennaColumn,
            this.TagTypeColumn,
            this.IDColumn});
            this.tableLayoutPanelMain.SetColumnSpan(this.TagDataGridView, 4);
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.TagDataGridView.DefaultCellStyle = dataGridViewCellStyle4;
            this.TagDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TagDataGridView.Location = new System.Drawing.Point(10, 229);
            this.TagDataGridView.Margin = new System.Windows.Forms.Padding(10);
            this.TagDataGridView.MultiSelect = false;
            this.TagDataGridView.Name = "TagDataGridView";
            this.TagDataGridView.ReadOnly = true;
            this.TagDataGridView.RowHeadersVisible = false;
            this.TagDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.TagDataGridView.Size = new System.Drawing.Size(672, 168);
            this.TagDataGridView.TabIndex = 1;
            // 
            // AddressColumn
            // 
            this.AddressColumn.HeaderText = "Address";
            this.AddressColumn.Name = "AddressColumn";
            this.AddressColumn.ReadOnly = true;
            // 
            // AntennaColumn
            // 
            this.AntennaColumn.HeaderText = "Antenna";
            this.AntennaColumn.Name = "AntennaColumn";
            this.AntennaColumn.ReadOnly = true;
            // 
            // TagTypeColumn
            // 
            this.TagTypeColumn.HeaderText = "Tag Type";
            this.TagTypeColumn.Name = "TagTypeColumn";
            this.TagTypeColumn.ReadOnly = true;
            // 
            // IDColumn
            // 
            this.IDColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.IDColumn.HeaderText = "ID";
            this.IDColumn.Name = "IDColumn";
            this.IDColumn.ReadOnly = true;
            // 
            // BeepButton
            // 
            this.BeepButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BeepButton.Location = new System.Drawing.Point(25, 417);
            this.BeepButton.Margin = new System.Windows.Forms.Padding(25, 10, 25, 10);
            this.BeepButton.Name = "BeepButton";
            this.BeepButton.Size = new System.Drawing.Size(123, 35);
            this.BeepButton.TabIndex = 2;
            this.BeepButton.Text = "Enable Beep";
            this.BeepButton.UseVisualStyleBackColor = true;
            this.BeepButton.Click += new System.EventHandler(this.BeepButton_Click);
            // 
            // StartButton
            // 
            this.StartButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StartButton.Location = new System.Drawing.Point(198, 417);
            this.StartButton.Margin = new System.Windows.Forms.Padding(25, 10, 25, 10);
            this.StartButton.Name = "StartButton";
            this.StartButton.Size = new System.Drawing.Size(123, 35);
            this.StartButton.TabIndex = 3;
            this.StartButton.Text = "Start";
            this.StartButton.UseVisualStyleBackColor = true;
            this.StartButton.Click += new System.EventHandler(this.StartButton_Click);
            // 
            // labelHeader
            // 
            this.labelHeader.AutoSize = true;
            this.labelHeader.BackColor = System.Drawing.Color.RoyalBlue;
            this.tableLayoutPanelMain.SetColumnSpan(this.labelHeader, 4);
            this.labelHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHeader.ForeColor = System.Drawing.Color.White;
            this.labelHeader.Location = new System.Drawing.Point(10, 10);
            this.labelHeader.Margin = new System.Windows.Forms.Padding(10);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Padding = new System.Windows.Forms.Padding(10);
            this.labelHeader.Size = new System.Drawing.Size(672, 44);
            this.labelHeader.TabIndex = 5;
            this.labelHeader.Text = "labelHeader";
            this.labelHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ClearButton
            // 
            this.ClearButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ClearButton.Location = new System.Drawing.Point(371, 417);
            this.ClearButton.Margin = new System.Windows.Forms.Padding(25, 10, 25, 10);
            this.ClearButton.Name = "ClearButton";
            this.ClearButton.Size = new System.Drawing.Size(123, 35);
            this.ClearButton.TabIndex = 6;
            this.ClearButton.Text = "Clear";
            this.ClearButton.UseVisualStyleBackColor = true;
            this.ClearButton.Click += new System.EventHandler(this.ClearButton_Click);
            // 
            // ExportButton
            // 
            this.ExportButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ExportButton.Location = new System.Drawing.Point(544, 417);
            this.ExportButton.Margin = new System.Windows.Forms.Padding(25, 10, 25, 10);
            this.ExportButton.Name = "ExportButton";
            this.ExportButton.Size = new System.Drawing.Size(123, 35);
            this.ExportButton.TabIndex = 7;
            this.ExportButton.Text = "Export";
            this.ExportButton.UseVisualStyleBackColor = true;
            this.ExportButton.Click += new System.EventHandler(this.ExportButton_Click);
            // 
            // IOTableLayoutPanel
            // 
            this.IOTableLayoutPanel.ColumnCount = 8;
            this.tableLayoutPanelMain.SetColumnSpan(this.IOTableLayoutPanel, 4);
            this.IOTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.IOTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.IOTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.IOTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.IOTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.IOTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.IOTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.IOTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.IOTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.IOTableLayoutPanel.Controls.Add(this.OutputTableLayoutPanel2, 7, 0);
            this.IOTableLayoutPanel.Controls.Add(this.OutpuTableLayoutPanel1, 6, 0);
            this.IOTableLayoutPanel.Controls.Add(this.InputtableLayoutPanel2, 5, 0);
            this.IOTableLayoutPanel.Controls.Add(this.OutputComboBox, 0, 0);
            this.IOTableLayoutPanel.Controls.Add(this.OnButton, 2, 0);
            this.IOTableLayoutPanel.Controls.Add(this.OffButton, 3, 0);
            this.IOTableLayoutPanel.Controls.Add(this.InputTableLayoutPanel1, 4, 0);
            this.IOTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.IOTableLayoutPanel.Enabled = false;
            this.IOTableLayoutPanel.Location = new System.Drawing.Point(10, 174);
            this.IOTableLayoutPanel.Margin = new System.Windows.Forms.Padding(10);
            this.IOTableLayoutPanel.Name = "IOTableLayoutPanel";
            this.IOTableLayoutPanel.RowCount = 1;
            this.IOTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.IOTableLayoutPanel.Size = new System.Drawing.Size(672, 35);
            this.IOTableLayoutPanel.TabIndex = 8;
            // 
            // OutputTableLayoutPanel2
            // 
            this.OutputTableLayoutPanel2.ColumnCount = 2;
            this.OutputTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.OutputTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.OutputTableLayoutPanel2.Controls.Add(this.OutputLedComponent2, 0, 0);
            this.OutputTableLayoutPanel2.Controls.Add(this.OutputLabel2, 1, 0);
            this.OutputTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OutputTableLayoutPanel2.Location = new System.Drawing.Point(588, 0);
            this.OutputTableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.OutputTableLayoutPanel2.Name = "OutputTableLayoutPanel2";
            this.OutputTableLayoutPanel2.RowCount = 1;
            this.OutputTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.OutputTableLayoutPanel2.Size = new System.Drawing.Size(84, 35);
            this.OutputTableLayoutPanel2.TabIndex = 6;
            // 
            // OutputLedComponent2
            // 
            this.OutputLedComponent2.Active = false;
            this.OutputLedComponent2.ColorOff = System.Drawing.Color.Red;
            this.OutputLedComponent2.ColorOn = System.Drawing.Color.Lime;
            this.OutputLedComponent2.Location = new System.Drawing.Point(3, 6);
            this.OutputLedComponent2.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.OutputLedComponent2.Name = "OutputLedComponent2";
            this.OutputLedComponent2.Size = new System.Drawing.Size(20, 20);
            this.OutputLedComponent2.TabIndex = 0;
            this.OutputLedComponent2.Text = "Output 2";
            // 
            // OutputLabel2
            // 
            this.OutputLabel2.AutoSize = true;
            this.OutputLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OutputLabel2.Location = new System.Drawing.Point(33, 0);
            this.OutputLabel2.Name = "OutputLabel2";
            this.OutputLabel2.Size = new System.Drawing.Size(48, 35);
            this.OutputLabel2.TabIndex = 1;
            this.OutputLabel2.Text = "OUT 2";
            this.OutputLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // OutpuTableLayoutPanel1
            // 
            this.OutpuTableLayoutPanel1.ColumnCount = 2;
            this.OutpuTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.OutpuTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.OutpuTableLayoutPanel1.Controls.Add(this.OutputLedComponent1, 0, 0);
            this.OutpuTableLayoutPanel1.Controls.Add(this.label2, 1, 0);
            this.OutpuTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OutpuTableLayoutPanel1.Location = new System.Drawing.Point(504, 0);
            this.OutpuTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.OutpuTableLayoutPanel1.Name = "OutpuTableLayoutPanel1";
            this.OutpuTableLayoutPanel1.RowCount = 1;
            this.OutpuTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.OutpuTableLayoutPanel1.Size = new System.Drawing.Size(84, 35);
            this.OutpuTableLayoutPanel1.TabIndex = 5;
            // 
            // OutputLedComponent1
            // 
            this.OutputLedComponent1.Active = false;
            this.OutputLedComponent1.ColorOff = System.Drawing.Color.Red;
            this.OutputLedComponent1.ColorOn = System.Drawing.Color.Lime;
            this.OutputLedComponent1.Location = new System.Drawing.Point(3, 6);
            this.OutputLedComponent1.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.OutputLedComponent1.Name = "OutputLedComponent1";
            this.OutputLedComponent1.Size = new System.Drawing.Size(20, 20);
            this.OutputLedComponent1.TabIndex = 0;
            this.OutputLedComponent1.Text = "Output 1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(33, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 35);
            this.label2.TabIndex = 1;
            this.label2.Text = "OUT 1";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // InputtableLayoutPanel2
            // 
            this.InputtableLayoutPanel2.ColumnCount = 2;
            this.InputtableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.InputtableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.InputtableLayoutPanel2.Controls.Add(this.InputLedComponent2, 0, 0);
            this.InputtableLayoutPanel2.Controls.Add(this.InputLabel2, 1, 0);
            this.InputtableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InputtableLayoutPanel2.Location = new System.Drawing.Point(420, 0);
            this.InputtableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.InputtableLayoutPanel2.Name = "InputtableLayoutPanel2";
            this.InputtableLayoutPanel2.RowCount = 1;
            this.InputtableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.InputtableLayoutPanel2.Size = new System.Drawing.Size(84, 35);
            this.InputtableLayoutPanel2.TabIndex = 4;
            // 
            // InputLedComponent2
            // 
            this.InputLedComponent2.Active = false;
            this.InputLedComponent2.ColorOff = System.Drawing.Color.Red;
            this.InputLedComponent2.ColorOn = System.Drawing.Color.Lime;
            this.InputLedComponent2.Location = new System.Drawing.Point(3, 6);
            this.InputLedComponent2.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.InputLedComponent2.Name = "InputLedComponent2";
            this.InputLedComponent2.Size = new System.Drawing.Size(20, 20);
            this.InputLedComponent2.TabIndex = 0;
            this.InputLedComponent2.Text = "Input 2";
            // 
            // InputLabel2
            // 
            this.InputLabel2.AutoSize = true;
            this.InputLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InputLabel2.Location = new System.Drawing.Point(33, 0);
            this.InputLabel2.Name = "InputLabel2";
            this.InputLabel2.Size = new System.Drawing.Size(48, 35);
            this.InputLabel2.TabIndex = 1;
            this.InputLabel2.Text = "INP 2";
            this.InputLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // OutputComboBox
            // 
            this.IOTableLayoutPanel.SetColumnSpan(this.OutputComboBox, 2);
            this.OutputComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OutputComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.OutputComboBox.FormattingEnabled = true;
            this.OutputComboBox.Items.AddRange(new object[] {
            "Output 1",
            "Output 2"});
            this.OutputComboBox.Location = new System.Drawing.Point(3, 6);
            this.OutputComboBox.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.OutputComboBox.Name = "OutputComboBox";
            this.OutputComboBox.Size = new System.Drawing.Size(162, 22);
            this.OutputComboBox.TabIndex = 0;
            // 
            // OnButton
            // 
            this.OnButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OnButton.Location = new System.Drawing.Point(193, 3);
            this.OnButton.Margin = new System.Windows.Forms.Padding(25, 3, 3, 3);
            this.OnButton.Name = "OnButton";
            this.OnButton.Size = new System.Drawing.Size(56, 29);
            this.OnButton.TabIndex = 1;
            this.OnButton.Text = "ON";
            this.OnButton.UseVisualStyleBackColor = true;
            this.OnButton.Click += new System.EventHandler(this.OnButton_Click);
            // 
            // OffButton
            // 
            this.OffButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OffButton.Location = new System.Drawing.Point(255, 3);
            this.OffButton.Margin = new System.Windows.Forms.Padding(3, 3, 25, 3);
            this.OffButton.Name = "OffButton";
            this.OffButton.Size = new System.Drawing.Size(56, 29);
            this.OffButton.TabIndex = 2;
            this.OffButton.Text = "OFF";
            this.OffButton.UseVisualStyleBackColor = true;
            this.OffButton.Click += new System.EventHandler(this.OffButton_Click);
            // 
            // InputTableLayoutPanel1
            // 
            this.InputTableLayoutPanel1.ColumnCount = 2;
            this.InputTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.InputTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.InputTableLayoutPanel1.Controls.Add(this.InputLedComponent1, 0, 0);
            this.InputTableLayoutPanel1.Controls.Add(this.InputLabel1, 1, 0);
            this.InputTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InputTableLayoutPanel1.Location = new System.Drawing.Point(336, 0);
            this.InputTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.InputTableLayoutPanel1.Name = "InputTableLayoutPanel1";
            this.InputTableLayoutPanel1.RowCount = 1;
            this.InputTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.InputTableLayoutPanel1.Size = new System.Drawing.Size(84, 35);
            this.InputTableLayoutPanel1.TabIndex = 3;
            // 
            // InputLedComponent1
            // 
            this.InputLedComponent1.Active = false;
            this.InputLedComponent1.ColorOff = System.Drawing.Color.Red;
            this.InputLedComponent1.ColorOn = System.Drawing.Color.Lime;
            this.InputLedComponent1.Location = new System.Drawing.Point(3, 6);
            this.InputLedComponent1.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.InputLedComponent1.Name = "InputLedComponent1";
            this.InputLedComponent1.Size = new System.Drawing.Size(20, 20);
            this.InputLedComponent1.TabIndex = 0;
            this.InputLedComponent1.Text = "Input 1";
            // 
            // InputLabel1
            // 
            this.InputLabel1.AutoSize = true;
            this.InputLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InputLabel1.Location = new System.Drawing.Point(33, 0);
            this.InputLabel1.Name = "InputLabel1";
            this.InputLabel1.Size = new System.Drawing.Size(48, 35);
            this.InputLabel1.TabIndex = 1;
            this.InputLabel1.Text = "INP 1";
            this.InputLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ExportSaveFileDialog
            // 
            this.ExportSaveFileDialog.Filter = "CSV files (*.csv)|*.csv";
            this.ExportSaveFileDialog.InitialDirectory = "c:\\";
            this.ExportSaveFileDialog.RestoreDirectory = true;
            this.ExportSaveFileDialog.SupportMultiDottedExtensions = true;
            this.ExportSaveFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.ExportSaveFileDialog_FileOk);
            // 
            // ConverterForm
            // 
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(692, 462);
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "ConverterForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PRIVOTEC Converter";
            this.Load += new System.EventHandler(this.ConverterForm_Load);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DeviceDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TagDataGridView)).EndInit();
            this.IOTableLayoutPanel.ResumeLayout(false);
            this.OutputTableLayoutPanel2.ResumeLayout(false);
            this.OutputTableLayoutPanel2.PerformLayout();
            this.OutpuTableLayoutPanel1.ResumeLayout(false);
            this.OutpuTableLayoutPanel1.PerformLayout();
            this.InputtableLayoutPanel2.ResumeLayout(false);
            this.InputtableLayoutPanel2.PerformLayout();
            this.InputTableLayoutPanel1.ResumeLayout(false);
            this.InputTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Public attributes
        /// <summary>
        /// Setters only: values must be set before the form loads, because ConverterForm_Load
        /// builds the header from them and the worker reads them when Start is pressed.
        /// </summary>
        public string Interface
            {
            set 
                {
                this._Interface = value;
                }
            }

        public string PortName
            {
            set 
                {
                this._PortName = value;
                }
            }
        
        public string BaudRate
            {
            set 
                {
                this._BaudRate = value;
                }
            }

        public string DataBits
            {
            set 
                {
                this._DataBits = value;
                }
            }

        public string StopBits
            {
            set 
                {
                this._StopBits = value;
                }
            }

        /// <summary>
        /// Passed on as text, so its form must be what the library accepts; the default is "n".
        /// </summary>
        public string Parity
            {
            set 
                {
                this._Parity = value;
                }
            }

        public string IP
            {
            set 
                {
                this._IP = value;
                }
            }

        public string Port
            {
            set 
                {
                this._Port = value;
                }
            }
        #endregion

        #region Private methods
        /// <summary>
        /// Builds the header text from the settings; with the defaults and no port name it reads
        /// "RS232, , 19200, 8, n, 1". Any other interface value leaves the designer text
        /// "labelHeader".
        /// </summary>
        private void ConverterForm_Load(object sender, System.EventArgs e)
            {
            if(this._Interface == "RS232" || this._Interface == "RS485")
                {
                this.labelHeader.Text = string.Format("{0}, {1}, {2}, {3}, {4}, {5}", this._Interface, this._PortName, this._BaudRate, this._DataBits, this._Parity, this._StopBits);
                }
            else if(this._Interface == "TCP")
                {
                this.labelHeader.Text = string.Format("{0}, {1}:{2}", this._Interface, this._IP, this._Port);
                }
            }

        /// <summary>
        /// Restores the cursor, both at the end of ThreadStopped and by Invoke from the worker once
        /// the device rows are filled.
        /// </summary>
        private void DefaultCursor()
            {
            this.Cursor = Cursors.Default;
            }

        /// <summary>
        /// Flips the flag and the button caption together, so the caption always names the action
        /// the next click will take.
        /// </summary>
        private void BeepButton_Click(object sender, System.EventArgs e)
            {
            if(this.BeepIsEnabled)
                {
                this.BeepButton.Text = "Enable Beep";
                this.BeepIsEnabled = false;
                }
            else
                {
                this.BeepButton.Text = "Disable Beep";
                this.BeepIsEnabled = true;
                }
            }

        /// <summary>
        /// Delegates that let the worker run these small setters on the UI thread; the
        /// one-parameter form carries a single boxed argument.
        /// </summary>
        private delegate void ThreadCallBack_0p();
        private delegate void ThreadCallBack_1p(object p0);
        /// <summary>
        /// Called from the worker only through Invoke; the argument must be a boxed bool or the
        /// cast throws.
        /// </summary>
        private void IOTableLayoutPanel_Enabled(object Enabled)
            {
            IOTableLayoutPanel.Enabled = (bool)Enabled;
            }

        /// <summary>
        /// The four lamp setters are put into the worker's Leds array in the order input 1, input
        /// 2, output 1, output 2, matching Bits.
        /// </summary>
        private void InputLedComponent1_Active(object Active)
            {
            InputLedComponent1.Active = (bool)Active;
            }

        private void InputLedComponent2_Active(object Active)
            {
            InputLedComponent2.Active = (bool)Active;
            }

        private void OutputLedComponent1_Active(object Active)
            {
            OutputLedComponent1.Active = (bool)Active;
            }

        private void OutputLedComponent2_Active(object Active)
            {
            OutputLedComponent2.Active = (bool)Active;
            }
        
        /// <summary>
        /// Adds a tag row unless an equal row exists. Row is a string[] of four values, compared
        /// column by column with a culture-sensitive, case-sensitive string.Compare, so a tag seen
        /// again at the same address and antenna stays one row. The scan is linear over all rows.
        /// It can call Value.ToString() on every cell because the tag grid does not allow a
        /// user-added placeholder row and each row is added with four strings.
        /// </summary>
        private void AddTagRow(object Row)
            {
            int i;

            // Search for the row
            for(i = 0; i < this.TagDataGridView.Rows.Count; i++)
                {
                // Compare to find a compatible row (similar row)
                if((string.Compare(this.TagDataGridView[AddressColumn.Index, i].Value.ToString(), ((string[])Row)[0].ToString()) == 0) && 
                  (string.Compare(this.TagDataGridView[AntennaColumn.Index, i].Value.ToString(), ((string[])Row)[1].ToString()) == 0) && 
                  (string.Compare(this.TagDataGridView[TagTypeColumn.Index, i].Value.ToString(), ((string[])Row)[2].ToString()) == 0) && 
                  (string.Compare(this.TagDataGridView[IDColumn.Index, i].Value.ToString(), ((string[])Row)[3].ToString()) == 0))
                    {
                    // Leaving the loop early keeps i below Rows.Count, which marks the row as
                    // found.
                    break;
                    }
                }

            // If the entry wasn't found, add a new row
            if(i == this.TagDataGridView.Rows.Count)
                {
                // Reached only when the loop ran to the end without a match.
                this.TagDataGridView.Rows.Add((string[])Row);                
                }
            }

        /// <summary>
        /// Writes a device row's Firmware, Reader and hidden device columns. Row is an object[]: the
        /// row index, then the values of the columns from FwColumn on, in grid order.
        /// </summary>
        private void SetDeviceRow(object Row)
            {
            // Starts at 1 because element 0 is the row index; array index i is also the grid
            // column index. Row[1] goes to FwColumn, Row[2] to ReaderColumn, and Row[3] to Row[9]
            // go to TypeColumn through VariantColumn, while column 0, the address, is left as
            // typed.
            for(int i = 1; i < ((object[])Row).Length; i++)
                {
                this.DeviceDataGridView[i, (int)((object[])Row)[0]].Value = ((object[])Row)[i];
                }
            }

        /// <summary>
        /// Gives the controls back once the polling thread has ended, so the next click starts it
        /// again.
        /// </summary>
        private void ThreadStopped()
            {
            // Clearing the field makes the next Start click launch a new thread instead of sending
            // a stop.
            this.pollingThread = null;
            this.StartButton.Text = "Start";
            this.StartButton.Enabled = true;
            this.DeviceDataGridView.Enabled = true;
            // The I/O row is disabled again, so ON and OFF cannot be used without a running
            // connection.
            this.IOTableLayoutPanel.Enabled = false;
            this.DefaultCursor();
            }

        /// <summary>
        /// Start polls the device rows on a worker thread (ConverterThread); Stop asks that thread
        /// to end, and it gives the controls back when it has.
        /// </summary>
        private void StartButton_Click(object sender, System.EventArgs e)
            {
            // Stop branch: the button stays disabled until ThreadStopped runs, so no further click
            // can arrive while the worker finishes its current pass.
            if(this.pollingThread != null)
                {
                this.StartButton.Enabled = false;
                this.EventStopThread.Set();
                return;
                }

            // The addresses are taken on the UI thread, and the grid stays locked while polling.
            // The last row is the grid's new-row placeholder.
            string[] Addresses = new string[this.DeviceDataGridView.Rows.Count - 1];
            // With three typed addresses Rows.Count is 4, giving an array of 3; a blank address
            // cell becomes an empty string, which Convert.ToByte in the worker rejects by
            // throwing.
            for(int i = 0; i < Addresses.Length; i++)
                {
                Addresses[i] = Convert.ToString(this.DeviceDataGridView[DeviceAddressColumn.Index, i].Value);
                }
            // Clears a stop signal left over from the previous run; without it the new polling
            // loop would end on its first wait.
            this.EventStopThread.Reset();
            this.EventThreadStopped.Reset();
            // The grid is locked for the whole run because SetDeviceRow writes by row index and
            // the ON and OFF handlers read the same rows.
            this.DeviceDataGridView.Enabled = false;
            this.StartButton.Text = "Stop";
            // The wait cursor stays until the worker invokes DefaultCursor after a successful
            // setup, or ThreadStopped at the end.
            this.Cursor = Cursors.WaitCursor;
            this.pollingThread = new Thread(new ParameterizedThreadStart(this.ConverterThread));
            // Fixes the worker's culture, which governs the number and text conversions it does,
            // such as Convert.ToByte and Major.ToString().
            this.pollingThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            this.pollingThread.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");
            // The address array is handed over as the thread's object parameter and cast back in
            // ConverterThread.
            this.pollingThread.Start(Addresses);
            }

        /// <summary>
        /// The polling thread. It opens the channel from the connection properties, writes each
        /// device row's firmware release and device description into the grid and enables the I/O
        /// row; then, until EventStopThread is set, it polls every device under MutexLibraryAccess
        /// (shared with ON/OFF): its tags go to the tag list, and a CONVERTER's status word drives
        /// the four lamps. Inside the mutex the UI is updated with BeginInvoke, so ON/OFF waiting
        /// for the mutex on the UI thread cannot block the thread. A library error other than "tag
        /// not found" ends the polling and is shown.
        /// </summary>
        private unsafe void ConverterThread(object Addresses)
            {
            string[] Address = (string[])Addresses;
            // One entry per device row, holding Type, Frequency, Range, Channels, Major, Minor and
            // Variant as text; the polling loop sends them back with SetDevice, so it never reads
            // the grid from this thread.
            string[][] Device = new string[Address.Length][];
            // Name of the library call most recently tried; the finally block reports it together
            // with errorcode.
            string function = "Init";
            // True only after a successful Init, and then Close and End run at the end even if a
            // later step failed.
            bool initialised = false;
            PRIVOTEC_ErrorCodes errorcode = PRIVOTEC_ErrorCodes.PRIVOTEC_NO_ERR;
            // Fixed 64-byte stack buffers that GetFwRelease and GetDevice write text into; they
            // live until the method returns.
            sbyte* Fw = stackalloc sbyte[64];
            sbyte* Type = stackalloc sbyte[64];
            sbyte* Frequency = stackalloc sbyte[64];
            sbyte* Range = stackalloc sbyte[64];
            sbyte* Channels = stackalloc sbyte[64];
            sbyte* Variant = stackalloc sbyte[64];
            int Major = 0, Minor = 0, NumTags, i, k;
            ushort Status;
            // Set by DataRequest to memory that FreeTagsMemory later releases, after the tags have
            // been copied out.
            BLUEBOX_Tag* Tags;
            ThreadCallBack_1p[] Leds = { InputLedComponent1_Active, InputLedComponent2_Active, OutputLedComponent1_Active, OutputLedComponent2_Active };
            // One mask per lamp in Leds order; a Status of 0x0101 turns input 1 and output 1 on
            // and the other two off.
            int[] Bits = { 0x0001, 0x0002, 0x0100, 0x0200 };

            try
                {
                // A NotSupportedException from this registration is ignored, so polling still runs
                // without it.
                MessageBoxManager.Register();
                }
            catch(NotSupportedException)
                {
                // just ignore the exception
                }

            try
                {
                sbyte* Channel = Module1.CreateSByteFromString(this._Interface);
                sbyte* Parameters = Module1.CreateSByteFromString(this._Interface == "TCP" ? string.Format("{0}:{1}", this._IP, this._Port) :
                                                                  string.Format("{0},{1},{2},{3},{4},5,60000", this._PortName, this._BaudRate, this._DataBits, this._Parity, this._StopBits));
                errorcode = Module1.BLUEBOX_Init(Privotec.Handle);
                // Every later step checks errorcode, so the first failing call stops setup and its
                // name stays in function.
                initialised = (errorcode == PRIVOTEC_ErrorCodes.PRIVOTEC_NO_ERR);
                if(initialised)
                    {
                    function = "SetChannel";
                    errorcode = Module1.BLUEBOX_SetChannel(Privotec.Handle, Channel, Parameters);
                    }
                if(errorcode == PRIVOTEC_ErrorCodes.PRIVOTEC_NO_ERR)
                    {
                    function = "Open";
                    errorcode = Module1.BLUEBOX_Open(Privotec.Handle);
                    }
                // Both native strings are released once SetChannel and Open have had them,
                // whatever the result.
                Module1.FreeIntPtrSBytePointer(Channel);
                Module1.FreeIntPtrSBytePointer(Parameters);

                // Device rows: firmware release, then the device description into the hidden columns
                for(i = 0; i < Address.Length && errorcode == PRIVOTEC_ErrorCodes.PRIVOTEC_NO_ERR; i++)
                    {
                    // The loop stops at the first failure, leaving later device rows unfilled and
                    // skipping polling.
                    function = "SetAddress";
                    // Selects the device that the following calls talk to; an address outside 0 to
                    // 255 or not numeric throws and ends the thread through the catch below.
                    errorcode = Module1.BLUEBOX_SetAddress(Privotec.Handle, Convert.ToByte(Address[i]));
                    if(errorcode == PRIVOTEC_ErrorCodes.PRIVOTEC_NO_ERR)
                        {
                        function = "GetFwRelease";
                        errorcode = Module1.BLUEBOX_GetFwRelease(Privotec.Handle, BLUEBOX_Reader.MAIN_READER, Fw);
                        }
                    if(errorcode == PRIVOTEC_ErrorCodes.PRIVOTEC_NO_ERR)
                        {
                        function = "GetDevice";
                        errorcode = Module1.BLUEBOX_GetDevice(Privotec.Handle, Type, Frequency, Range, Channels, &Major, &Minor, Variant);
                        }
                    if(errorcode == PRIVOTEC_ErrorCodes.PRIVOTEC_NO_ERR)
                        {
                        // Major and Minor are stored as text so that Device[i] is a plain string
                        // array; the polling loop converts them back with Convert.ToInt32.
                        Device[i] = new string[] { Module1.CreateStringFromSByte(Type), Module1.CreateStringFromSByte(Frequency), Module1.CreateStringFromSByte(Range),
                                                   Module1.CreateStringFromSByte(Channels), Major.ToString(), Minor.ToString(), Module1.CreateStringFromSByte(Variant) };
                        object[] Row = new object[10];
                        Row[0] = i;
                        Row[1] = Module1.CreateStringFromSByte(Fw);
                        // The Reader column shows the first four description fields joined by
                        // spaces, so values "A", "B", "C", "D" show as "A B C D".
                        Row[2] = string.Join(" ", Device[i], 0, 4);
                        // The seven description strings fill Row[3] to Row[9], the hidden columns
                        // TypeColumn through VariantColumn.
                        Array.Copy(Device[i], 0, Row, 3, 7);
                        // Invoke waits for the UI thread; the mutex is not held yet, so the ON and
                        // OFF handlers cannot be stuck waiting on this thread here.
                        this.Invoke(new ThreadCallBack_1p(SetDeviceRow), new object[] { Row });
                        }
                    }
                // The I/O row and the normal cursor are given back only when every device
                // answered; on failure ThreadStopped resets the cursor instead.
                if(errorcode == PRIVOTEC_ErrorCodes.PRIVOTEC_NO_ERR)
                    {
                    this.Invoke(new ThreadCallBack_1p(IOTableLayoutPanel_Enabled), new object[] { true });
                    this.Invoke(new ThreadCallBack_0p(DefaultCursor));
                    }

                // Polling
                while(errorcode == PRIVOTEC_ErrorCodes.PRIVOTEC_NO_ERR && !this.EventStopThread.WaitOne(100))
                    {
                    // Each pass over all devices runs in one hold of the mutex, so an ON or OFF
                    // click waits until the pass ends; between passes WaitOne(100) pauses for up
                    // to 100 ms, or returns at once when Stop has been pressed.
                    MutexLibraryAccess.WaitOne();
                    try
                        {
                        for(i = 0; i < Address.Length && errorcode == PRIVOTEC_ErrorCodes.PRIVOTEC_NO_ERR; i++)
                            {
                            function = "SetAddress";
                            errorcode = Module1.BLUEBOX_SetAddress(Privotec.Handle, Convert.ToByte(Address[i]));
                            if(errorcode == PRIVOTEC_ErrorCodes.PRIVOTEC_NO_ERR)
                                {
                                // The description read at setup is passed back with SetDevice
                                // after each address change; these four native strings are freed
                                // right after the call.
                                sbyte* DeviceType = Module1.CreateSByteFromString(Device[i][0]);
                                sbyte* DeviceFrequency = Module1.CreateSByteFromString(Device[i][1]);
                                sbyte* DeviceRange = Module1.CreateSByteFromString(Device[i][2]);
                                sbyte* DeviceChannels = Module1.CreateSByteFromString(Device[i][3]);
                                function = "SetDevice";
                                // Convert.ToChar on the stored Variant text throws unless it is
                                // exactly one character long, and that ends polling through the
                                // catch.
                                errorcode = Module1.BLUEBOX_SetDevice(Privotec.Handle, DeviceType, DeviceFrequency, DeviceRange, DeviceChannels,
                                                                      Convert.ToInt32(Device[i][4]), Convert.ToInt32(Device[i][5]), (sbyte)Convert.ToChar(Device[i][6]));
                                Module1.FreeIntPtrSBytePointer(DeviceType);
                                Module1.FreeIntPtrSBytePointer(DeviceFrequency);
                                Module1.FreeIntPtrSBytePointer(DeviceRange);
                                Module1.FreeIntPtrSBytePointer(DeviceChannels);
                                }
                            if(errorcode == PRIVOTEC_ErrorCodes.PRIVOTEC_NO_ERR)
                                {
                                function = "DataRequest";
                                // On success, Tags points to NumTags entries owned by the library
                                // until FreeTagsMemory.
                                errorcode = Module1.BLUEBOX_DataRequest(Privotec.Handle, &Tags, &NumTags);
                                if(errorcode == PRIVOTEC_ErrorCodes.PRIVOTEC_NO_ERR)
                                    {
                                    // Address, Antenna, Tag Type, ID: the tag grid's column order
                                    for(k = 0; k < NumTags; k++)
                                        {
                                        // The ID bytes are copied into managed memory before the
                                        // tags are freed; for bytes 0x0A and 0xFF, BitConverter
                                        // gives "0A-FF" and the Replace turns it into "0AFF".
                                        byte[] Id = new byte[Tags[k].Length];
                                        Marshal.Copy(Tags[k].Id, Id, 0, Id.Length);
                                        // BeginInvoke does not wait, so the UI thread, which may
                                        // be blocked on the mutex in ON or OFF, cannot stall this
                                        // pass; the row holds only managed strings, so freeing the
                                        // tags next is fine.
                                        this.BeginInvoke(new ThreadCallBack_1p(AddTagRow), new object[] { new string[] { Address[i], Tags[k].Antenna.ToString(), ((PRIVOTEC_TagType)Tags[k].TagType).ToString(), BitConverter.ToString(Id).Replace("-", "") } });
                                        }
                                    // Called only on the success branch, where DataRequest gave
                                    // back tag memory.
                                    Module1.BLUEBOX_FreeTagsMemory(Privotec.Handle, &Tags, NumTags);
                                    // At most one beep per device per pass, and only when that
                                    // device returned at least one tag.
                                    if(this.BeepIsEnabled && NumTags > 0)
                                        {
                                        System.Media.SystemSounds.Beep.Play();
                                        }
                                    }
                                else if(errorcode == PRIVOTEC_ErrorCodes.PRIVOTEC_ERROR_TAGNOTFOUND)
                                    {
                                    // No tag in the field: polling goes on
                                    errorcode = PRIVOTEC_ErrorCodes.PRIVOTEC_NO_ERR;
                                    }
                                }
                            // Device[i][0] is the Type field, so only CONVERTER devices have their
                            // status read.
                            if(errorcode == PRIVOTEC_ErrorCodes.PRIVOTEC_NO_ERR && Device[i][0] == "CONVERTER")
                                {
                                function = "GetReaderStatus";
                                errorcode = Module1.BLUEBOX_GetReaderStatus(Privotec.Handle, &Status);
                                // The lamps are not changed when GetReaderStatus fails; that error
                                // ends the loop.
                                for(k = 0; k < Leds.Length && errorcode == PRIVOTEC_ErrorCodes.PRIVOTEC_NO_ERR; k++)
                                    {
                                    // A lamp is on when its bit in Status is set.
                                    this.BeginInvoke(Leds[k], new object[] { (Status & Bits[k]) != 0 });
                                    }
                                }
                            }
                        }
                    finally
                        {
                        // Released on the polling thread that took it, even when a conversion
                        // throws inside the pass.
                        MutexLibraryAccess.ReleaseMutex();
                        }
                    }
                }
            catch(Exception excep)
                {
                // Shown from the worker thread; after it the finally block still closes the
                // library and gives the controls back.
                MessageBox.Show(excep.Message + "\n\n" + excep.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            finally
                {
                if(initialised)
                    {
                    // Close and End run only if Init succeeded, even when Open or a later call
                    // failed.
                    Module1.BLUEBOX_Close(Privotec.Handle);
                    Module1.BLUEBOX_End(Privotec.Handle);
                    }
                // Gets the name of the last call tried and its code, including the case where
                // polling ended normally.
                Privotec.ShowLibraryError(function, errorcode, this);
                // Set before the UI callback, so it is signalled even when the form is already
                // closed.
                this.EventThreadStopped.Set();
                try
                    {
                    // Invoke waits for ThreadStopped to finish resetting the controls before the
                    // thread exits.
                    this.Invoke(new ThreadCallBack_0p(ThreadStopped));
                    }
                catch(InvalidOperationException)
                    {
                    // The form is already closed
                    }
                }
            }

        private void ClearButton_Click(object sender, System.EventArgs e)
            {
            // Empties the tag list; tags still in range come back on the next polling pass.
            this.TagDataGridView.Rows.Clear();
            }

        private void ExportButton_Click(object sender, System.EventArgs e)
            {
            // The numbers are not zero-padded, so month 3 and minute 7 appear as "_3_" and "_7".
            this.ExportSaveFileDialog.FileName = string.Format("TagList_{0}_{1}_{2}_{3}_{4}.csv", DateTime.Now.Year.ToString(), 
                                                               DateTime.Now.Month.ToString(), 
                                                               DateTime.Now.Day.ToString(), 
                                                               DateTime.Now.Hour.ToString(),                                                                                                                                DateTime.Now.Minute.ToString());
            // Show Save File Dialog
            this.ExportSaveFileDialog.ShowDialog();
            }

        /// <summary>
        /// Runs only when the user confirms a file name; the whole tag grid is written, in a column
        /// order different from the grid: address, ID, tag type, antenna.
        /// </summary>
        private void ExportSaveFileDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
            {
            try
                {
                // The StreamWriter creates the file or overwrites an existing one; if it cannot be
                // opened, the outer catch shows the error.
                StreamWriter SW = new StreamWriter (this.ExportSaveFileDialog.FileName);
                try
                    {
                    string Row;
                    
                    // Header line with the same four names and semicolon separator used for each
                    // row below.
                    SW.WriteLine("Address;Tag ID;Tag Type;Antenna");
                    for(int i = 0; i < this.TagDataGridView.Rows.Count; i++)
                        {
                        Row = this.TagDataGridView[AddressColumn.Index, i].Value.ToString();
                        Row += ";" + this.TagDataGridView[IDColumn.Index, i].Value.ToString();
                        Row += ";" + this.TagDataGridView[TagTypeColumn.Index, i].Value.ToString();
                        // Only the first character of the antenna text is written; an empty
                        // antenna text throws here and is reported by the inner catch.
                        Row += ";" + this.TagDataGridView[AntennaColumn.Index, i].Value.ToString().Substring(0, 1);
                        SW.WriteLine(Row);
                        }
                    }
                catch(Exception excep)
                    {
                    // Rows written before the failure stay in the file, because the finally block
                    // still closes it.
                    MessageBox.Show(excep.Message + "\n\n" + excep.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                finally
                    {
                    // Closing flushes the buffered rows; without it the file could be left empty
                    // or partial.
                    SW.Close();
                    }
                }
            catch(Exception excep)
                {
                // Reports a failure to open the file, for example a path that cannot be written.
                MessageBox.Show(excep.Message + "\n\n" + excep.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }

        /// <summary>
        /// Sends value 0x81 to the selected output of every CONVERTER row; it differs from
        /// OffButton_Click only in sending 0x80 instead. Runs on the UI thread, so the window waits
        /// here while the polling thread holds the mutex.
        /// </summary>
        private void OnButton_Click(object sender, System.EventArgs e)
            {
            int i;

            // PRIVOTEC_API calls made from this form are wrapped in MutexLibraryAccess, so they
            // don't interleave with any other holder of the same mutex. The finally block releases
            // it on the same thread, as a Mutex requires, even when a call throws.
            MutexLibraryAccess.WaitOne();
            try
                {
                // Skips the grid's last row, the new-row placeholder, as StartButton_Click does.
                for(i = 0; i < (this.DeviceDataGridView.Rows.Count - 1); i++)
                    {
                    // Reader Type   
                    if(string.Compare(this.DeviceDataGridView[TypeColumn.Index, i].Value.ToString(), "CONVERTER") == 0)
                        {
                        unsafe
                            {
                            sbyte* Type;
                            sbyte* Frequency;
                            sbyte* Range;
                            sbyte* Channels;
                            PRIVOTEC_ErrorCodes errorcode;

                            // Selects the device, then the stored description from the hidden
                            // columns is sent before the output is set, as the polling loop does
                            // before each read.
                            errorcode = Module1.BLUEBOX_SetAddress(Privotec.Handle, Convert.ToByte(this.DeviceDataGridView[AddressColumn.Index, i].Value.ToString()));
                            if(errorcode == PRIVOTEC_ErrorCodes.PRIVOTEC_NO_ERR)
                                {
                                // Init configuration
                                Type = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(this.DeviceDataGridView[TypeColumn.Index, i].Value.ToString());
                                // Each string is copied to unmanaged ANSI memory with
                                // StringToHGlobalAnsi and released with FreeHGlobal after
                                // SetDevice.
                                Frequency = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(this.DeviceDataGridView[FrequencyColumn.Index, i].Value.ToString());
                                Range = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(this.DeviceDataGridView[RangeColumn.Index, i].Value.ToString());
                                Channels = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(this.DeviceDataGridView[ChannelsColumn.Index, i].Value.ToString());

                                errorcode = Module1.BLUEBOX_SetDevice(Privotec.Handle, 
                                                                          Type, 
                                                                          Frequency, 
                                                                          Range, 
                                                                          Channels, 
                                                                          Convert.ToInt32(this.DeviceDataGridView[MajorColumn.Index, i].Value), 
                                                                          Convert.ToInt32(this.DeviceDataGridView[MinorColumn.Index, i].Value),
                                                                          (sbyte)Convert.ToChar(this.DeviceDataGridView[VariantColumn.Index, i].Value));

                                Marshal.FreeHGlobal(new IntPtr(Type));
                                Marshal.FreeHGlobal(new IntPtr(Frequency));
                                Marshal.FreeHGlobal(new IntPtr(Range));
                                Marshal.FreeHGlobal(new IntPtr(Channels));


                                // Index 0 of the combo box is "Output 1", index 1 is "Output 2".
                                if(this.OutputComboBox.SelectedIndex == 0)
                                    {
                                    Module1.BLUEBOX_SetOutput(Privotec.Handle, PRIVOTEC_Output.Output1, 0x81);
                                    }
                                else
                                    {
                                    Module1.BLUEBOX_SetOutput(Privotec.Handle, PRIVOTEC_Output.Output2, 0x81);
                                    }
                                }
                            }
                        }
                    }
                }
            catch(Exception excep)
            {
                // Errors such as a non-numeric address or a Variant cell that is not one character
                // are shown here and end the loop over rows.
                MessageBox.Show(excep.Message + "\n\n" + excep.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                MutexLibraryAccess.ReleaseMutex();
            }
        }
        
        /// <summary>
        /// Same steps as OnButton_Click, sending 0x80 to the chosen output of each CONVERTER row.
        /// </summary>
        private void OffButton_Click(object sender, System.EventArgs e)
            {
            int i;

            // Waits for the polling thread's pass to finish, since both use the same library
            // handle.
            MutexLibraryAccess.WaitOne();
            try
                {
                for(i = 0; i < (this.DeviceDataGridView.Rows.Count - 1); i++)
                    {
                    // Reader Type   
                    if(string.Compare(this.DeviceDataGridView[TypeColumn.Index, i].Value.ToString(), "CONVERTER") == 0)
                        {
                        unsafe
                            {
                            sbyte* Type;
                            sbyte* Frequency;
                            sbyte* Range;
                            sbyte* Channels;
                            PRIVOTEC_ErrorCodes errorcode;

                            // The address is read from column 0 of the device grid, the column the
                            // user typed.
                            errorcode = Module1.BLUEBOX_SetAddress(Privotec.Handle, Convert.ToByte(this.DeviceDataGridView[AddressColumn.Index, i].Value.ToString()));
                            if(errorcode == PRIVOTEC_ErrorCodes.PRIVOTEC_NO_ERR)
                                {
                                // Init configuration
                                Type = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(this.DeviceDataGridView[TypeColumn.Index, i].Value.ToString());
                                // These ANSI copies are freed right after SetDevice.
                                Frequency = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(this.DeviceDataGridView[FrequencyColumn.Index, i].Value.ToString());
                                Range = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(this.DeviceDataGridView[RangeColumn.Index, i].Value.ToString());
                                Channels = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(this.DeviceDataGridView[ChannelsColumn.Index, i].Value.ToString());

                                errorcode = Module1.BLUEBOX_SetDevice(Privotec.Handle, 
                                                                          Type, 
                                                                          Frequency, 
                                                                          Range, 
                                                                          Channels, 
                                                                          Convert.ToInt32(this.DeviceDataGridView[MajorColumn.Index, i].Value), 
                                                                          Convert.ToInt32(this.DeviceDataGridView[MinorColumn.Index, i].Value),
                                                                          (sbyte)Convert.ToChar(this.DeviceDataGridView[VariantColumn.Index, i].Value));

                                Marshal.FreeHGlobal(new IntPtr(Type));
                                Marshal.FreeHGlobal(new IntPtr(Frequency));
                                Marshal.FreeHGlobal(new IntPtr(Range));
                                Marshal.FreeHGlobal(new IntPtr(Channels));


                                // Index 0 selects Output1, any other index Output2.
                                if(this.OutputComboBox.SelectedIndex == 0)
                                    {
                                    Module1.BLUEBOX_SetOutput(Privotec.Handle, PRIVOTEC_Output.Output1, 0x80);
                                    }
                                else
                                    {
                                    Module1.BLUEBOX_SetOutput(Privotec.Handle, PRIVOTEC_Output.Output2, 0x80);
                                    }
                                }
                            }
                        }
                    }
                }
            catch(Exception excep)
                {
                // The mutex is still released by the finally block below after this message.
                MessageBox.Show(excep.Message + "\n\n" + excep.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            finally
                {
                MutexLibraryAccess.ReleaseMutex();
                }
            }
        #endregion

        /// <summary>
        /// On the disposing path the components are disposed first, and the finally block makes
        /// sure the base form is disposed even if that throws.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
            if(disposing)
                {
                try
                    {
                    DisposeComponents();
                    }
                finally
                    {
                    base.Dispose(true);
                    }
                }
            else
                {
                // Finalizer path: managed components are not touched, only the base form is
                // released.
                base.Dispose(false);
                }
            }
        }
    }
