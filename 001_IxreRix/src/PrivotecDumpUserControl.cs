/*
 * Builds a panel that reads a tag's memory page by page into a grid and can export the grid to a
 * CSV file. The constructor takes the tree node's name as a command string and uses substring
 * tests on it to choose which input rows appear (antenna, password, MIFARE key type and key) and
 * how many grid columns there are. Pressing Dump copies the inputs into fields on the UI thread,
 * disables the controls and starts a worker thread. That thread searches for the tag ID, reads
 * pages and sends each one back to the grid through Invoke. The column count set here later
 * decides the page size and where each page lands, and Export writes every cell as
 * semicolon-separated lines.
 */
namespace IxreRix {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using Microsoft.VisualBasic.CompilerServices;

    public partial class PrivotecDumpUserControl : MyBaseUserControl {
        private TableLayoutPanel tableLayoutPanelMain;
        private DataGridView dataGridViewTagData;
        private Button buttonExport;
        private GroupBox groupBoxDump;
        private TableLayoutPanel tableLayoutPanelConfig;
        private Button buttonDump;
        private MyLabel myLabelTagCode;
        private System.Windows.Forms.SaveFileDialog saveFileDialogExport;
        private System.ComponentModel.IContainer components;
        private MyLabel myLabelAntenna;
        private MyComboBox myComboBoxAntenna;
        private MyLabel myLabelKeyType;
        private MyComboBox myComboBoxKeyType;
        private MyLabel myLabelKey;
        private HexTextBox hexTextBoxKey;
        private MyLabel myLabelPassword;
        private HexTextBox hexTextBoxPassword;

        /// <summary>
        /// The tree node's name; every layout choice in the constructor and every page-size and
        /// start-page choice in ThreadDump is made by substring tests on it.
        /// </summary>
        private string _szCommand;
        /// <summary>
        /// The input fields below are written only by GetDataFields on the UI thread before the
        /// worker starts, and ThreadDump only reads them; the controls that feed them stay disabled
        /// while a dump runs.
        /// </summary>
        private PRIVOTEC_Antenna _eAntenna;
        private byte[] _Password;
        private PRIVOTEC_MIFARE_Key _KeyType;
        private byte[] _Key;

        public PrivotecDumpUserControl(TreeNode node) {
            // completed stays false if any step throws, so the finally block disposes the
            // half-built control before the exception propagates.
            bool completed = false;
            try {
                InitializeComponent();
                _szCommand = node.Name;

                // Title
                string[] splittedStringArray = node.FullPath.Split(new char[] {
                    '\\'
                });
                int Length = splittedStringArray.Length;
                // The title is the last path segment followed by the one before it, so a FullPath
                // of "A\B\C" gives "C B"; a node with only one segment makes the second index -1
                // and throws.
                this.groupBoxDump.Text = string.Format("{0} {1}", splittedStringArray[Length - 1], splittedStringArray[Length - 2]);

                // antenna
                this._eAntenna = PRIVOTEC_Antenna.PRIVOTEC_1;
                {
                    var antennaLabel = new MyLabel();
                    this.myLabelAntenna = antennaLabel;
                    antennaLabel.Name = "myLabelAntenna";
                    antennaLabel.Text = "RF antenna #:";
                }
                {
                    var antennaComboBox = new MyComboBox();
                    this.myComboBoxAntenna = antennaComboBox;
                    antennaComboBox.Name = "myComboBoxAntenna";
                    // Only antenna 1 is offered at first; the "_d" check further down adds a
                    // second entry. Each item's int key is what GetDataFields casts to
                    // PRIVOTEC_Antenna.
                    antennaComboBox.ItemsCollection = new List<KeyValuePair<int, string>>();
                    antennaComboBox.ItemsCollection.Add(new KeyValuePair<int, string>(1, "Antenna 1"));
                    antennaComboBox.DataSource = new BindingSource(antennaComboBox.ItemsCollection, null);
                }

                // password
                //  Controls
                {
                    var passwordLabel = new MyLabel();
                    this.myLabelPassword = passwordLabel;
                    passwordLabel.Name = "myLabelPassword";
                    passwordLabel.Text = "Password:";
                }
                {
                    var passwordBox = new HexTextBox();
                    this.hexTextBoxPassword = passwordBox;
                    // The password box holds at most 4 bytes and starts with a preset value, so
                    // ReadBytes returns bytes even for families that never show this box.
                    passwordBox.MaxBytes = 4;
                    passwordBox.Name = "hexTextBoxPassword";
                    passwordBox.WriteBytes(new byte[] {
                        (byte)('M'),
                        (byte)('I'),
                        (byte)('K'),
                        (byte)('R')
                    });
                    passwordBox.ErrorName = "Type a valid password";
                    passwordBox.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(this.OnValidityChanged);
                }

                //  key type
                //     Controls
                {
                    var keyTypeLabel = new MyLabel();
                    this.myLabelKeyType = keyTypeLabel;
                    keyTypeLabel.Name = "myLabelKeyType";
                    keyTypeLabel.Text = "Key type:";
                }
                {
                    var keyTypeComboBox = new MyComboBox();
                    this.myComboBoxKeyType = keyTypeComboBox;
                    keyTypeComboBox.Name = "myComboBoxKeyType";
                    keyTypeComboBox.ItemsCollection = new List<KeyValuePair<int, string>>();
                    keyTypeComboBox.ItemsCollection.Add(new KeyValuePair<int, string>(0, "Key A"));
                    keyTypeComboBox.ItemsCollection.Add(new KeyValuePair<int, string>(1, "Key B"));
                    keyTypeComboBox.DataSource = new BindingSource(keyTypeComboBox.ItemsCollection, null);
                    // The combo is entered in the base ValidProperties as valid from the start,
                    // keyed by its Name, so the Name must be set before this line.
                    base.ValidProperties.Add(keyTypeComboBox.Name, true);
                    keyTypeComboBox.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(this.OnValidityChanged);
                }

                // key
                //  Controls
                {
                    var keyLabel = new MyLabel();
                    this.myLabelKey = keyLabel;
                    keyLabel.Name = "myLabelKey";
                    keyLabel.Text = "Key value:";
                }
                {
                    var keyBox = new HexTextBox();
                    this.hexTextBoxKey = keyBox;
                    // The key box takes up to 6 bytes and is preset to all 0xFF; like the
                    // password, it is read in GetDataFields whether or not it is on screen.
                    keyBox.MaxBytes = 6;
                    keyBox.Name = "hexTextBoxKey";
                    keyBox.WriteBytes(new byte[] {
                        0xFF,
                        0xFF,
                        0xFF,
                        0xFF,
                        0xFF,
                        0xFF
                    });
                    keyBox.ErrorName = "Type a valid key";
                    keyBox.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(this.OnValidityChanged);
                }

                // double antenna
                if (_szCommand.EndsWith("_d")) {
                    this.myComboBoxAntenna.ItemsCollection.Add(new KeyValuePair<int, string>(2, "Antenna 2"));
                    myComboBoxAntenna.DataSource = new BindingSource(myComboBoxAntenna.ItemsCollection, null);
                }

                AddControlToTableLayoutPanel(this.myLabelAntenna, 0, 0, 3);
                AddControlToTableLayoutPanel(this.myComboBoxAntenna, 4, 0, 3);
                // row is the next free row in the config table. Antenna is row 0, a HITAG_2
                // password takes the next row, and the MIFARE key type and key follow on
                // consecutive rows; a MIFARE 1k command puts key type on row 1 and key on row 2.
                int row = 1;
                if (_szCommand.Contains("_HITAG_")) {
                    // The column count matters beyond display: ThreadDump treats exactly one
                    // column as 16-byte MIFARE blocks and any other count as 4-byte pages (2 for
                    // SR176), and WriteOndataGridViewTagData wraps pages into rows by this count.
                    dataGridViewTagData.Columns.Add("0", "0");
                    dataGridViewTagData.Columns.Add("1", "1");
                    dataGridViewTagData.Columns.Add("2", "2");
                    dataGridViewTagData.Columns.Add("3", "3");
                }
                if (_szCommand.Contains("HITAG_2")) {
                    AddControlToTableLayoutPanel(this.myLabelPassword, 0, row, 3);
                    AddControlToTableLayoutPanel(this.hexTextBoxPassword, 4, row, 3);
                    row += 1;
                }
                if (_szCommand.Contains("TITAN")) {
                    dataGridViewTagData.Columns.Add("0", "0");
                    dataGridViewTagData.Columns.Add("1", "1");
                    dataGridViewTagData.Columns.Add("2", "2");
                    dataGridViewTagData.Columns.Add("3", "3");
                }
                if (_szCommand.Contains("ISO15693")) {
                    dataGridViewTagData.Columns.Add("0", "0");
                    dataGridViewTagData.Columns.Add("1", "1");
                    dataGridViewTagData.Columns.Add("2", "2");
                    dataGridViewTagData.Columns.Add("3", "3");
                }
                if (_szCommand.Contains("_MIFARE_1k") | _szCommand.Contains("_MIFARE_7BUID_1k") | _szCommand.Contains("_MIFARE_4k") | _szCommand.Contains("_MIFARE_7BUID_4k")) {
                    // A single column makes each 16-byte block a row of its own. This is the only
                    // branch that adds the key type and key inputs, and GetDataFields checks for
                    // them.
                    dataGridViewTagData.Columns.Add("0", "0");
                    AddControlToTableLayoutPanel(this.myLabelKeyType, 0, row, 3);
                    AddControlToTableLayoutPanel(this.myComboBoxKeyType, 4, row, 3);
                    row += 1;
                    AddControlToTableLayoutPanel(this.myLabelKey, 0, row, 3);
                    AddControlToTableLayoutPanel(this.hexTextBoxKey, 4, row, 3);
                }
                if (_szCommand.Contains("_MIFARE_Ultralight")) {
                    dataGridViewTagData.Columns.Add("0", "0");
                    dataGridViewTagData.Columns.Add("1", "1");
                    dataGridViewTagData.Columns.Add("2", "2");
                    dataGridViewTagData.Columns.Add("3", "3");
                }
                if (_szCommand.Contains("_NTAG")) {
                    dataGridViewTagData.Columns.Add("0", "0");
                    dataGridViewTagData.Columns.Add("1", "1");
                    dataGridViewTagData.Columns.Add("2", "2");
                    dataGridViewTagData.Columns.Add("3", "3");
                }
                if (_szCommand.Contains("_SR176")) {
                    dataGridViewTagData.Columns.Add("0", "0");
                    dataGridViewTagData.Columns.Add("1", "1");
                    dataGridViewTagData.Columns.Add("2", "2");
                    dataGridViewTagData.Columns.Add("3", "3");
                }
                completed = true;
            } finally {
                if (!completed) {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // The components container is disposed first and base.Dispose runs in finally, so the
            // base cleanup still happens if a component throws.
            if (disposing) {
                try {
                    if (this.components != null) {
                        this.components.Dispose();
                    }
                } finally {
                    base.Dispose(disposing);
                }
            } else {
                base.Dispose(disposing);
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.tableLayoutPanelMain = new TableLayoutPanel();
            this.dataGridViewTagData = new DataGridView();
            this.buttonExport = new Button();
            this.groupBoxDump = new GroupBox();
            this.tableLayoutPanelConfig = new TableLayoutPanel();
            this.buttonDump = new Button();
            this.myLabelTagCode = new MyLabel(this.components);
            this.saveFileDialogExport = new System.Windows.Forms.SaveFileDialog();
            this.tableLayoutPanelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTagData)).BeginInit();
            this.groupBoxDump.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 3;
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100.0f));
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelMain.Controls.Add(this.dataGridViewTagData, 0, 2);
            this.tableLayoutPanelMain.Controls.Add(this.buttonExport, 2, 3);
            this.tableLayoutPanelMain.Controls.Add(this.groupBoxDump, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.buttonDump, 0, 3);
            this.tableLayoutPanelMain.Controls.Add(this.myLabelTagCode, 0, 1);
            this.tableLayoutPanelMain.Dock = DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new Point(0, 0);
            this.tableLayoutPanelMain.Margin = new Padding(0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 4;
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100.0f));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelMain.Size = new Size(450, 300);
            this.tableLayoutPanelMain.TabIndex = 1;
            // 
            // dataGridViewTagData
            // 
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, Conversions.ToByte("0"));
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.dataGridViewTagData.AllowUserToAddRows = false;
            this.dataGridViewTagData.AllowUserToDeleteRows = false;
            this.dataGridViewTagData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewTagData.BackgroundColor = SystemColors.ControlLight;
            this.dataGridViewTagData.BorderStyle = BorderStyle.Fixed3D;
            this.dataGridViewTagData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewTagData.ColumnHeadersHeight = 30;
            this.dataGridViewTagData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.tableLayoutPanelMain.SetColumnSpan(this.dataGridViewTagData, 3);
            this.dataGridViewTagData.Dock = DockStyle.Fill;
            this.dataGridViewTagData.GridColor = SystemColors.ControlLight;
            this.dataGridViewTagData.Location = new Point(0, 103);
            this.dataGridViewTagData.Margin = new Padding(0, 10, 0, 10);
            this.dataGridViewTagData.Name = "dataGridViewTagData";
            this.dataGridViewTagData.ReadOnly = true;
            this.dataGridViewTagData.RowHeadersWidth = 80;
            this.dataGridViewTagData.RowTemplate.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTagData.RowTemplate.DefaultCellStyle.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, Conversions.ToByte("0"));
            this.dataGridViewTagData.RowTemplate.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridViewTagData.RowTemplate.Height = 30;
            this.dataGridViewTagData.RowTemplate.ReadOnly = true;
            this.dataGridViewTagData.Size = new Size(450, 146);
            this.dataGridViewTagData.TabIndex = 1;
            // 
            // buttonExport
            // 
            this.buttonExport.Dock = DockStyle.Fill;
            this.buttonExport.Location = new Point(347, 262);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new Size(100, 35);
            this.buttonExport.TabIndex = 1;
            this.buttonExport.Text = "Export";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new EventHandler(this.buttonExport_Click);
            // 
            // groupBoxDump
            // 
            this.groupBoxDump.AutoSize = true;
            this.tableLayoutPanelMain.SetColumnSpan(this.groupBoxDump, 3);
            this.groupBoxDump.Controls.Add(this.tableLayoutPanelConfig);
            this.groupBoxDump.Dock = DockStyle.Fill;
            this.groupBoxDump.Font = new Font("Tahoma", 9.0f, FontStyle.Bold, GraphicsUnit.Point, Conversions.ToByte("0"));
            this.groupBoxDump.Location = new Point(0, 0);
            this.groupBoxDump.Margin = new Padding(0, 0, 0, 10);
            this.groupBoxDump.Name = "groupBoxDump";
            this.groupBoxDump.Padding = new Padding(10);
            this.groupBoxDump.Size = new Size(450, 45);
            this.groupBoxDump.TabIndex = 1;
            this.groupBoxDump.TabStop = false;
            this.groupBoxDump.Text = "Dump Memory";
            // 
            // tableLayoutPanelConfig
            // 
            this.tableLayoutPanelConfig.AutoScroll = true;
            this.tableLayoutPanelConfig.AutoSize = true;
            this.tableLayoutPanelConfig.ColumnCount = 7;
            this.tableLayoutPanelConfig.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20.0f));
            this.tableLayoutPanelConfig.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15.0f));
            this.tableLayoutPanelConfig.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15.0f));
            this.tableLayoutPanelConfig.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30.0f));
            this.tableLayoutPanelConfig.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20.0f));
            this.tableLayoutPanelConfig.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15.0f));
            this.tableLayoutPanelConfig.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15.0f));
            this.tableLayoutPanelConfig.Dock = DockStyle.Fill;
            this.tableLayoutPanelConfig.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, Conversions.ToByte("0"));
            this.tableLayoutPanelConfig.Location = new Point(10, 25);
            this.tableLayoutPanelConfig.Name = "tableLayoutPanelConfig";
            this.tableLayoutPanelConfig.Padding = new Padding(6, 5, 6, 5);
            this.tableLayoutPanelConfig.RowCount = 1;
            this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelConfig.Size = new Size(430, 10);
            this.tableLayoutPanelConfig.TabIndex = 1;
            // 
            // buttonDump
            // 
            this.buttonDump.Dock = DockStyle.Fill;
            this.buttonDump.Location = new Point(3, 262);
            this.buttonDump.Name = "buttonDump";
            this.buttonDump.Size = new Size(100, 35);
            this.buttonDump.TabIndex = 1;
            this.buttonDump.Text = "Dump";
            this.buttonDump.UseVisualStyleBackColor = true;
            this.buttonDump.Click += new EventHandler(this.buttonDump_Click);
            // 
            // myLabelTagCode
            // 
            this.myLabelTagCode.AutoSize = true;
            this.tableLayoutPanelMain.SetColumnSpan(this.myLabelTagCode, 3);
            this.myLabelTagCode.Dock = DockStyle.Fill;
            this.myLabelTagCode.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, Conversions.ToByte("0"));
            this.myLabelTagCode.Location = new Point(3, 55);
            this.myLabelTagCode.Name = "myLabelTagCode";
            this.myLabelTagCode.Padding = new Padding(0, 10, 0, 10);
            this.myLabelTagCode.Size = new Size(444, 38);
            this.myLabelTagCode.TabIndex = 1;
            this.myLabelTagCode.Text = "Put a tag near the selected antenna and press Dump.";
            this.myLabelTagCode.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // saveFileDialogExport
            // 
            this.saveFileDialogExport.Filter = "CSV files (*.csv)|*.csv";
            this.saveFileDialogExport.InitialDirectory = "c:\\";
            this.saveFileDialogExport.RestoreDirectory = true;
            this.saveFileDialogExport.SupportMultiDottedExtensions = true;
            this.saveFileDialogExport.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialogExport_FileOk);
            // 
            // PrivotecDumpUserControl
            // 
            this.AutoScaleDimensions = new SizeF(7.0f, 14.0f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, Conversions.ToByte("0"));
            this.Margin = new Padding(0);
            this.Name = "PrivotecDumpUserControl";
            this.Size = new Size(450, 300);
            this.Load += new EventHandler(this.PrivotecDumpUserControl_Load);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTagData)).EndInit();
            this.groupBoxDump.ResumeLayout(false);
            this.groupBoxDump.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Re-enables Dump, Export and the whole input group; ThreadDump calls it through Invoke in
        /// its finally block, so it runs even when the read fails.
        /// </summary>
        private void EnableControls() {
            Module1.SetControlEnabledThreadSafe(this.buttonDump, true);
            Module1.SetControlEnabledThreadSafe(this.buttonExport, true);
            Module1.SetControlEnabledThreadSafe(this.groupBoxDump, true);
        }

        /// <summary>
        /// Disabling the group box also disables the inputs inside it, so the values GetDataFields
        /// copied can't be edited during a dump, and Dump can't start a second thread.
        /// </summary>
        private void DisableControls() {
            Module1.SetControlEnabledThreadSafe(this.buttonDump, false);
            Module1.SetControlEnabledThreadSafe(this.buttonExport, false);
            Module1.SetControlEnabledThreadSafe(this.groupBoxDump, false);
        }

        /// <summary>
        /// Places a control in the given cell of the config table and spreads it over columnSpan of
        /// the table's 7 columns; the constructor uses a span of 3 at columns 0 and 4, which leaves
        /// column 3 as the fixed 30-pixel gap.
        /// </summary>
        public void AddControlToTableLayoutPanel(Control control, int column, int row, int columnSpan) {
            this.tableLayoutPanelConfig.Controls.Add(control, column, row);
            this.tableLayoutPanelConfig.SetColumnSpan(control, columnSpan);
        }

        /// <summary>
        /// Replaces all grid columns with ones named and titled "0" to Columns-1. The argument is a
        /// boxed int to fit the object-typed callback delegates, so any other boxed type throws
        /// when unboxed.
        /// </summary>
        private void SetDataGridViewColumns(object Columns) {
            this.dataGridViewTagData.Columns.Clear();
            for (int i = 0, columnCount = (int)Columns; i < columnCount; i++)
                this.dataGridViewTagData.Columns.Add(i.ToString(), i.ToString());
        }

        /// <summary>
        /// A page number divisible by the column count opens a new row whose header is that number
        /// in hex, and the remainder picks the column. With 4 columns, page 4 opens row "0x04" and
        /// page 6 lands in column 2 of it. The first page written must open a row, because
        /// otherwise the last-row index is -1.
        /// </summary>
        private void WriteOndataGridViewTagData(object Bytes, object PageNo, object PageSize) {
            if ((int)PageNo % dataGridViewTagData.Columns.Count == 0) {
                dataGridViewTagData.Rows.Add();
                dataGridViewTagData.Rows[dataGridViewTagData.Rows.Count - 1].HeaderCell.Value = string.Format("0x{0}", ((int)PageNo).ToString("X2"));
            }
            dataGridViewTagData[(int)PageNo % dataGridViewTagData.Columns.Count, dataGridViewTagData.Rows.Count - 1].Value = (string)Bytes;
            dataGridViewTagData.ClearSelection();
        }

        /// <summary>
        /// Clears the rows but keeps the columns built by the constructor, since they decide the
        /// page size and layout of the next dump.
        /// </summary>
        private void ResetDumpProcedure() {
            dataGridViewTagData.Rows.Clear();
        }

        private void PrivotecDumpUserControl_Load(object sender, EventArgs e) {
        }

        /// <summary>
        /// Dump is enabled only while the base reports all registered inputs valid.
        /// </summary>
        protected override void OnValidityChanged(object sender, IxreRix.Events.ValidityChangedEventArgs e) {
            base.OnValidityChanged(sender, e);
            this.buttonDump.Enabled = e.AllValid;
        }

        private void buttonDump_Click(object sender, EventArgs e) {
            // The inputs must be copied on the UI thread before the worker starts, because
            // ThreadDump reads only the fields.
            GetDataFields();
            DisableControls();
            OnBeforeBegin();
            Thread thread = new Thread(ThreadDump);
            thread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            thread.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");
            thread.Start();
        }

        private void GetDataFields() {
            // SelectedValue is the int key of the chosen KeyValuePair, cast to the enum.
            _eAntenna = (PRIVOTEC_Antenna)(int)myComboBoxAntenna.SelectedValue;
            _Password = hexTextBoxPassword.ReadBytes();
            // The key type is read only when the MIFARE rows were added to the table; otherwise
            // _KeyType keeps its previous or default value.
            if (tableLayoutPanelConfig.Contains(myComboBoxKeyType)) {
                _KeyType = (PRIVOTEC_MIFARE_Key)(int)myComboBoxKeyType.SelectedValue;
            }
            _Key = hexTextBoxKey.ReadBytes();
        }

        /// <summary>
        /// Finds the tag's ID first, then reads its pages one by one into the grid, from the
        /// family's first page on until the tag refuses one: past its memory (or, for MIFARE, the
        /// first sector the key does not open). Refusing the first page is an error.
        /// </summary>
        private void ThreadDump() {
            PRIVOTEC_ErrorCodes errorCode = PRIVOTEC_ErrorCodes.NotCalledYet;
            string methodName = string.Empty;
            try {
                MessageBoxManager.Register();
            } catch (NotSupportedException) {
                // MessageBox buttons custom coloring is not supported!
            }
            try {
                // Invoke waits until the UI thread has emptied the grid, so the old rows are gone
                // before any new page is written.
                this.Invoke(new MethodInvoker(ResetDumpProcedure));
                // After a successful search, Privotec.Id is shown as the tag's ID and passed to
                // every page read.
                errorCode = TagIDSearchUserControl.Search(_szCommand, _eAntenna, out methodName);
                if (errorCode == PRIVOTEC_ErrorCodes.Success) {
                    // The ID bytes are shown as space-separated hex pairs, so bytes 0x04 and 0xA1
                    // become "04 A1".
                    Module1.SetLabelTextThreadSafe(myLabelTagCode, "Tag's ID: " + BitConverter.ToString(Privotec.Id).Replace('-', ' '));
                    // MIFARE 1k/4k blocks of 16 bytes take the grid's only column, SR176 blocks
                    // have 2 bytes, every other page 4.
                    int size = _szCommand.Contains("_SR176") ? 2 : dataGridViewTagData.Columns.Count == 1 ? 16 : 4;
                    // HITAG_1 dumps start at page 16 and all others at 0; 16 is a multiple of 4,
                    // so the first page read opens a grid row.
                    int first = _szCommand.Contains("_HITAG_1") ? 16 : 0;
                    // One buffer is reused for every page, and its hex text is built before
                    // Invoke, so the next read does not change a page already shown.
                    byte[] data = new byte[size];
                    // At most 256 pages are read, which keeps every row header within two hex
                    // digits.
                    for (int page = first; page < 256; page++) {
                        errorCode = BlueboxReadPagexxUserControl.TagPage(false, _szCommand, _eAntenna, Privotec.Id, _Password, _KeyType, _Key, page, size, data, out methodName);
                        if (errorCode != PRIVOTEC_ErrorCodes.Success) {
                            // A tag error on the first page, and any other error on any page, is
                            // kept and reported.
                            if (errorCode == PRIVOTEC_ErrorCodes.PRIVOTEC_ERROR_TAG && page > first) {
                                errorCode = PRIVOTEC_ErrorCodes.Success;
                            }
                            break;
                        }
                        // The hex text, page number and size travel boxed as objects through the
                        // three-argument callback.
                        this.Invoke(new ThreadCallBack_3p(WriteOndataGridViewTagData), BitConverter.ToString(data).Replace('-', ' '), page, size);
                    }
                }
            } catch (Exception X) {
                // Any unexpected exception is shown together with its full stack trace, from the
                // worker thread.
                MessageBox.Show(X.Message + "\n\n" + X.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            } finally {
                // This cleanup runs on every path: the base end hook, then re-enabling controls,
                // then the library error report whenever methodName is non-empty, which can
                // include successful runs.
                this.OnAfterEnd();
                this.Invoke(new MethodInvoker(EnableControls));
                if (!string.IsNullOrEmpty(methodName)) {
                    Privotec.ShowLibraryError(methodName, errorCode, this);
                }
            }
        }

        private void buttonExport_Click(object sender, EventArgs e) {
            // The name stamps year, month, day, hour and minute without zero padding, so month 3
            // gives "3". The ReferenceEquals tests on boxed ints are never true, so each part is
            // always its ToString.
            saveFileDialogExport.FileName = string.Format("TagMemory_{0}_{1}_{2}_{3}_{4}.csv", object.ReferenceEquals(DateTime.Now.Year, null) ? null : DateTime.Now.Year.ToString(), object.ReferenceEquals(DateTime.Now.Month, null) ? null : DateTime.Now.Month.ToString(), object.ReferenceEquals(DateTime.Now.Day, null) ? null : DateTime.Now.Day.ToString(), object.ReferenceEquals(DateTime.Now.Hour, null) ? null : DateTime.Now.Hour.ToString(), object.ReferenceEquals(DateTime.Now.Minute, null) ? null : DateTime.Now.Minute.ToString());
            // FileOk fires, and the file is written, only when the user confirms a name.
            saveFileDialogExport.ShowDialog();
        }

        private void saveFileDialogExport_FileOk(object sender, System.ComponentModel.CancelEventArgs e) {
            // This constructor replaces any existing file of that name, and Close in finally
            // releases the file even if a write throws.
            System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(saveFileDialogExport.FileName);
            try {
                // Each grid row becomes one line with every cell followed by ';', so a 4-column
                // row ends in a trailing separator. A cell with no value is written as an empty
                // field.
                for (int i = 0, lastRow = dataGridViewTagData.Rows.Count - 1; i <= lastRow; i++) {
                    // line starts as null; appending to null in C# gives just the appended text,
                    // and with no columns the row is written as an empty line.
                    string line = null;
                    for (int j = 0, lastColumn = dataGridViewTagData.Columns.Count - 1; j <= lastColumn; j++)
                        line += Convert.ToString(dataGridViewTagData[j, i].Value) + ";";
                    streamWriter.WriteLine(line);
                }
            } finally {
                streamWriter.Close();
            }
        }
        /// <summary>
        /// Callback shapes for Invoke; the arguments travel as objects and the target methods unbox
        /// them.
        /// </summary>
        private delegate void ThreadCallBack_1p(object p0);
        private delegate void ThreadCallBack_3p(object p0, object p1, object p2);
    }
}
