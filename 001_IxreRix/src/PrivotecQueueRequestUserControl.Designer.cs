using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IxreRix
{
    public partial class PrivotecQueueRequestUserControl
    {
        private TableLayoutPanel tableLayoutPanelMain;
        private Button buttonRequest;
        private Button buttonExport;
        private SaveFileDialog saveFileDialogExport;
        private GroupBox groupBoxRequest;
        private TableLayoutPanel tableLayoutPanelRequest;
        private DataGridView dataGridViewTagCode;
        private Label labelTagCount;
        private DataGridViewTextBoxColumn columnTagType;
        private DataGridViewTextBoxColumn columnAntenna;
        private DataGridViewTextBoxColumn columnTagCode;
        private DataGridViewTextBoxColumn columnDescription;
        private DataGridViewTextBoxColumn columnInput;
        private Container components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            tableLayoutPanelMain = new TableLayoutPanel();
            buttonRequest = new Button();
            buttonExport = new Button();
            groupBoxRequest = new GroupBox();
            tableLayoutPanelRequest = new TableLayoutPanel();
            dataGridViewTagCode = new DataGridView();
            labelTagCount = new Label();
            saveFileDialogExport = new SaveFileDialog();
            columnTagType = new DataGridViewTextBoxColumn();
            columnAntenna = new DataGridViewTextBoxColumn();
            columnTagCode = new DataGridViewTextBoxColumn();
            columnDescription = new DataGridViewTextBoxColumn();
            columnInput = new DataGridViewTextBoxColumn();
            tableLayoutPanelMain.SuspendLayout();
            groupBoxRequest.SuspendLayout();
            tableLayoutPanelRequest.SuspendLayout();
            ((ISupportInitialize)dataGridViewTagCode).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            tableLayoutPanelMain.ColumnCount = 3;
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelMain.Controls.Add(buttonRequest, 0, 1);
            tableLayoutPanelMain.Controls.Add(buttonExport, 2, 1);
            tableLayoutPanelMain.Controls.Add(groupBoxRequest, 0, 0);
            tableLayoutPanelMain.Dock = DockStyle.Fill;
            tableLayoutPanelMain.Location = new Point(0, 0);
            tableLayoutPanelMain.Margin = new Padding(0);
            tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            tableLayoutPanelMain.RowCount = 2;
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            tableLayoutPanelMain.Size = new Size(450, 300);
            tableLayoutPanelMain.TabIndex = 3;
            // 
            // buttonRequest
            // 
            buttonRequest.Dock = DockStyle.Fill;
            buttonRequest.Location = new Point(3, 262);
            buttonRequest.Name = "buttonRequest";
            buttonRequest.Size = new Size(100, 35);
            buttonRequest.TabIndex = 2;
            buttonRequest.Text = "Request";
            buttonRequest.UseVisualStyleBackColor = true;
            buttonRequest.Click += new EventHandler(buttonRequest_Click);
            // 
            // buttonExport
            // 
            buttonExport.Dock = DockStyle.Fill;
            buttonExport.Location = new Point(347, 262);
            buttonExport.Name = "buttonExport";
            buttonExport.Size = new Size(100, 35);
            buttonExport.TabIndex = 3;
            buttonExport.Text = "Export";
            buttonExport.UseVisualStyleBackColor = true;
            buttonExport.Click += new EventHandler(buttonExport_Click);
            // 
            // groupBoxRequest
            // 
            tableLayoutPanelMain.SetColumnSpan(groupBoxRequest, 3);
            groupBoxRequest.Controls.Add(tableLayoutPanelRequest);
            groupBoxRequest.Dock = DockStyle.Fill;
            groupBoxRequest.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            groupBoxRequest.Location = new Point(0, 0);
            groupBoxRequest.Margin = new Padding(0, 0, 0, 10);
            groupBoxRequest.Name = "groupBoxRequest";
            groupBoxRequest.Padding = new Padding(10);
            groupBoxRequest.Size = new Size(450, 249);
            groupBoxRequest.TabIndex = 4;
            groupBoxRequest.TabStop = false;
            groupBoxRequest.Text = "Queue Request";
            // 
            // tableLayoutPanelRequest
            // 
            tableLayoutPanelRequest.AutoScroll = true;
            tableLayoutPanelRequest.ColumnCount = 1;
            tableLayoutPanelRequest.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelRequest.Controls.Add(dataGridViewTagCode, 0, 0);
            tableLayoutPanelRequest.Controls.Add(labelTagCount, 0, 1);
            tableLayoutPanelRequest.Dock = DockStyle.Fill;
            tableLayoutPanelRequest.Location = new Point(10, 25);
            tableLayoutPanelRequest.Margin = new Padding(0);
            tableLayoutPanelRequest.Name = "tableLayoutPanelRequest";
            tableLayoutPanelRequest.Padding = new Padding(10);
            tableLayoutPanelRequest.RowCount = 2;
            tableLayoutPanelRequest.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelRequest.RowStyles.Add(new RowStyle());
            tableLayoutPanelRequest.Size = new Size(430, 214);
            tableLayoutPanelRequest.TabIndex = 0;
            // 
            // dataGridViewTagCode
            // 
            dataGridViewTagCode.AllowUserToAddRows = false;
            dataGridViewTagCode.AllowUserToDeleteRows = false;
            dataGridViewTagCode.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            dataGridViewTagCode.BackgroundColor = SystemColors.ControlLight;
            dataGridViewTagCode.BorderStyle = BorderStyle.Fixed3D;
            dataGridViewTagCode.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            dataGridViewTagCode.ColumnHeadersHeight = 30;
            dataGridViewTagCode.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewTagCode.ColumnHeadersVisible = false;
            dataGridViewTagCode.Columns.AddRange(new DataGridViewColumn[] { columnTagType, columnAntenna, columnTagCode, columnDescription, columnInput });
            dataGridViewTagCode.Dock = DockStyle.Fill;
            dataGridViewTagCode.GridColor = SystemColors.ControlLight;
            dataGridViewTagCode.Location = new Point(20, 20);
            dataGridViewTagCode.Margin = new Padding(10);
            dataGridViewTagCode.Name = "dataGridViewTagCode";
            dataGridViewTagCode.ReadOnly = true;
            dataGridViewTagCode.RowHeadersVisible = false;
            dataGridViewTagCode.RowTemplate.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewTagCode.RowTemplate.DefaultCellStyle.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewTagCode.RowTemplate.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dataGridViewTagCode.RowTemplate.DividerHeight = 10;
            dataGridViewTagCode.RowTemplate.Height = 65;
            dataGridViewTagCode.RowTemplate.ReadOnly = true;
            dataGridViewTagCode.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewTagCode.Size = new Size(390, 140);
            dataGridViewTagCode.TabIndex = 2;
            // 
            // labelTagCount
            // 
            labelTagCount.AutoSize = true;
            labelTagCount.Dock = DockStyle.Fill;
            labelTagCount.Location = new Point(20, 180);
            labelTagCount.Margin = new Padding(10);
            labelTagCount.Name = "labelTagCount";
            labelTagCount.Size = new Size(390, 14);
            labelTagCount.TabIndex = 3;
            labelTagCount.Text = "Tag Count: 0";
            labelTagCount.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // saveFileDialogExport
            // 
            saveFileDialogExport.Filter = "CSV files (*.csv)|*.csv";
            saveFileDialogExport.InitialDirectory = "c:\\";
            saveFileDialogExport.RestoreDirectory = true;
            saveFileDialogExport.SupportMultiDottedExtensions = true;
            saveFileDialogExport.FileOk += new CancelEventHandler(saveFileDialogExport_FileOk);
            // 
            // columnTagType
            // 
            columnTagType.HeaderText = "Tag Type";
            columnTagType.Name = "columnTagType";
            columnTagType.ReadOnly = true;
            columnTagType.Visible = false;
            // 
            // columnAntenna
            // 
            columnAntenna.HeaderText = "Antenna";
            columnAntenna.Name = "columnAntenna";
            columnAntenna.ReadOnly = true;
            columnAntenna.Width = 25;
            // 
            // columnTagCode
            // 
            columnTagCode.HeaderText = "Tag Code";
            columnTagCode.Name = "columnTagCode";
            columnTagCode.ReadOnly = true;
            columnTagCode.Visible = false;
            // 
            // columnDescription
            // 
            columnDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            columnDescription.HeaderText = "Description";
            columnDescription.Name = "columnDescription";
            columnDescription.ReadOnly = true;
            // 
            // columnInput
            // 
            columnInput.HeaderText = "Input";
            columnInput.Name = "columnInput";
            columnInput.ReadOnly = true;
            columnInput.Visible = false;
            // 
            // PrivotecQueueRequestUserControl
            // 
            AutoScaleDimensions = new SizeF(7F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanelMain);
            Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Margin = new Padding(0);
            Name = "PrivotecQueueRequestUserControl";
            Size = new Size(450, 300);
            Load += new EventHandler(PrivotecQueueRequestUserControl_Load);
            tableLayoutPanelMain.ResumeLayout(false);
            groupBoxRequest.ResumeLayout(false);
            tableLayoutPanelRequest.ResumeLayout(false);
            tableLayoutPanelRequest.PerformLayout();
            ((ISupportInitialize)dataGridViewTagCode).EndInit();
            ResumeLayout(false);
        }
    }
}
