/*
 * Shows four benchmark counters read from the reader library in a two-column grid of labels. On
 * Load, the shared Privotec thread events are cleared, a new command thread running ThreadRead is
 * stored in Privotec.CmdThread, and its Start is posted to the UI thread. ThreadRead hands
 * Privotec.PollCmdThread a delegate that fills the four uint fields through pinned pointers. On
 * success, it marshals UpdateUserControl onto the UI thread to copy the fields into the labels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxreRix
{
	/// <summary>
	/// Summary description for PrivotecBenchmarksUserControl.
	/// </summary>
	public partial class PrivotecBenchmarksUserControl : MyBaseUserControl
	{
		private TableLayoutPanel tableLayoutPanelMain;
		private GroupBox groupBoxMain;
		private TableLayoutPanel tableLayoutPanelConfig;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label labelInventories;
		private Label labelQueries;
		private Label labelReadsSuccess;
		private Label labelResponseRate;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		/// <summary>
		/// The native call writes these on the command thread, and UpdateUserControl reads them on
		/// the UI thread.
		/// </summary>
		private uint _ulInventories;
		private uint _ulQueries;
		private uint _ulReadsSuccess;
		private uint _ulResponseRate;

		public PrivotecBenchmarksUserControl(TreeNode node)
		{
			try
			{
				// This call is required by the designer.
				this.InitializeComponent();
			}
            catch
            {
                // If building the controls fails, the partly built panel is disposed before the
                // exception goes on to the caller.
                this.Dispose(true);
                throw;
            }
        }

        private void InitializeComponent()
		{
			this.tableLayoutPanelMain = new TableLayoutPanel();
			this.groupBoxMain = new GroupBox();
			this.tableLayoutPanelConfig = new TableLayoutPanel();
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.labelInventories = new Label();
			this.labelQueries = new Label();
			this.labelReadsSuccess = new Label();
			this.labelResponseRate = new Label();
			this.tableLayoutPanelMain.SuspendLayout();
			this.groupBoxMain.SuspendLayout();
			this.tableLayoutPanelConfig.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanelMain
			// 
			this.tableLayoutPanelMain.ColumnCount = 1;
			this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanelMain.Controls.Add(this.groupBoxMain, 0, 0);
			this.tableLayoutPanelMain.Dock = DockStyle.Fill;
			this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanelMain.Margin = new Padding(0);
			this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
			this.tableLayoutPanelMain.RowCount = 1;
			this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.tableLayoutPanelMain.Size = new System.Drawing.Size(450, 380);
			this.tableLayoutPanelMain.TabIndex = 4;
			// 
			// groupBoxMain
			// 
			this.groupBoxMain.Controls.Add(this.tableLayoutPanelConfig);
			this.groupBoxMain.Dock = DockStyle.Fill;
			this.groupBoxMain.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBoxMain.Location = new System.Drawing.Point(0, 0);
			this.groupBoxMain.Margin = new Padding(0, 0, 0, 10);
			this.groupBoxMain.Name = "groupBoxMain";
			this.groupBoxMain.Padding = new Padding(10);
			this.groupBoxMain.Size = new System.Drawing.Size(450, 370);
			this.groupBoxMain.TabIndex = 1;
			this.groupBoxMain.TabStop = false;
			this.groupBoxMain.Text = "Benchmarks";
			// 
			// tableLayoutPanelConfig
			// 
			this.tableLayoutPanelConfig.AutoScroll = true;
			this.tableLayoutPanelConfig.ColumnCount = 2;
			this.tableLayoutPanelConfig.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanelConfig.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanelConfig.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanelConfig.Controls.Add(this.label2, 0, 1);
			this.tableLayoutPanelConfig.Controls.Add(this.label3, 0, 2);
			this.tableLayoutPanelConfig.Controls.Add(this.label4, 0, 3);
			this.tableLayoutPanelConfig.Controls.Add(this.labelInventories, 1, 0);
			this.tableLayoutPanelConfig.Controls.Add(this.labelQueries, 1, 1);
			this.tableLayoutPanelConfig.Controls.Add(this.labelReadsSuccess, 1, 2);
			this.tableLayoutPanelConfig.Controls.Add(this.labelResponseRate, 1, 3);
			this.tableLayoutPanelConfig.Dock = DockStyle.Fill;
			this.tableLayoutPanelConfig.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tableLayoutPanelConfig.Location = new System.Drawing.Point(10, 25);
			this.tableLayoutPanelConfig.Name = "tableLayoutPanelConfig";
			this.tableLayoutPanelConfig.Padding = new Padding(6, 5, 6, 5);
			this.tableLayoutPanelConfig.RowCount = 4;
			this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelConfig.Size = new System.Drawing.Size(430, 335);
			this.tableLayoutPanelConfig.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Dock = DockStyle.Top;
			this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(9, 5);
			this.label1.Name = "label1";
			this.label1.Padding = new Padding(0, 10, 0, 10);
			this.label1.Size = new System.Drawing.Size(203, 39);
			this.label1.TabIndex = 0;
			this.label1.Text = "Inventories / sec";
			this.label1.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Dock = DockStyle.Top;
			this.label2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(9, 44);
			this.label2.Name = "label2";
			this.label2.Padding = new Padding(0, 10, 0, 10);
			this.label2.Size = new System.Drawing.Size(203, 39);
			this.label2.TabIndex = 1;
			this.label2.Text = "Queries / sec";
			this.label2.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Dock = DockStyle.Top;
			this.label3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(9, 83);
			this.label3.Name = "label3";
			this.label3.Padding = new Padding(0, 10, 0, 10);
			this.label3.Size = new System.Drawing.Size(203, 39);
			this.label3.TabIndex = 2;
			this.label3.Text = "Reads success / sec";
			this.label3.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Dock = DockStyle.Top;
			this.label4.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(9, 122);
			this.label4.Name = "label4";
			this.label4.Padding = new Padding(0, 10, 0, 10);
			this.label4.Size = new System.Drawing.Size(203, 39);
			this.label4.TabIndex = 3;
			this.label4.Text = "Response rate";
			this.label4.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// labelInventories
			// 
			this.labelInventories.AutoSize = true;
			this.labelInventories.Dock = DockStyle.Top;
			this.labelInventories.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelInventories.Location = new System.Drawing.Point(218, 5);
			this.labelInventories.Name = "labelInventories";
			this.labelInventories.Padding = new Padding(0, 10, 0, 10);
			this.labelInventories.Size = new System.Drawing.Size(203, 39);
			this.labelInventories.TabIndex = 4;
			this.labelInventories.Text = "0";
			this.labelInventories.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// labelQueries
			// 
			this.labelQueries.AutoSize = true;
			this.labelQueries.Dock = DockStyle.Top;
			this.labelQueries.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelQueries.Location = new System.Drawing.Point(218, 44);
			this.labelQueries.Name = "labelQueries";
			this.labelQueries.Padding = new Padding(0, 10, 0, 10);
			this.labelQueries.Size = new System.Drawing.Size(203, 39);
			this.labelQueries.TabIndex = 5;
			this.labelQueries.Text = "0";
			this.labelQueries.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// labelReadsSuccess
			// 
			this.labelReadsSuccess.AutoSize = true;
			this.labelReadsSuccess.Dock = DockStyle.Top;
			this.labelReadsSuccess.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelReadsSuccess.Location = new System.Drawing.Point(218, 83);
			this.labelReadsSuccess.Name = "labelReadsSuccess";
			this.labelReadsSuccess.Padding = new Padding(0, 10, 0, 10);
			this.labelReadsSuccess.Size = new System.Drawing.Size(203, 39);
			this.labelReadsSuccess.TabIndex = 6;
			this.labelReadsSuccess.Text = "0";
			this.labelReadsSuccess.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// labelResponseRate
			// 
			this.labelResponseRate.AutoSize = true;
			this.labelResponseRate.Dock = DockStyle.Top;
			this.labelResponseRate.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelResponseRate.Location = new System.Drawing.Point(218, 122);
			this.labelResponseRate.Name = "labelResponseRate";
			this.labelResponseRate.Padding = new Padding(0, 10, 0, 10);
			this.labelResponseRate.Size = new System.Drawing.Size(203, 39);
			this.labelResponseRate.TabIndex = 7;
			this.labelResponseRate.Text = "0 %";
			this.labelResponseRate.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// PrivotecBenchmarksUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanelMain);
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new Padding(0);
			this.Name = "PrivotecBenchmarksUserControl";
			this.Size = new System.Drawing.Size(450, 380);
			this.Load += new System.EventHandler(this.PrivotecBenchmarksUserControl_Load);
			this.tableLayoutPanelMain.ResumeLayout(false);
			this.groupBoxMain.ResumeLayout(false);
			this.tableLayoutPanelConfig.ResumeLayout(false);
			this.tableLayoutPanelConfig.PerformLayout();
			this.ResumeLayout(false);
		}

        private void UpdateUserControl()
        {
            this.labelInventories.Text = this._ulInventories.ToString();
            this.labelQueries.Text = this._ulQueries.ToString();
            this.labelReadsSuccess.Text = this._ulReadsSuccess.ToString();
            // A rate of 87, for example, is shown as "87 %".
            this.labelResponseRate.Text = string.Format("{0} %", this._ulResponseRate);
        }

        private unsafe void ThreadRead()
        {
            Privotec.PollCmdThread(this, delegate
            {
                PRIVOTEC_ErrorCodes eErrorCode;
                // The fixed statement pins the four fields so the garbage collector cannot move
                // them while the library writes through the pointers.
                fixed (uint* pInventories = &_ulInventories, pQueries = &_ulQueries, pReadsSuccess = &_ulReadsSuccess, pResponseRate = &_ulResponseRate)
                    eErrorCode = Module1.BLUEBOX_GetBenchmarks(Privotec.Handle, pInventories, pQueries, pReadsSuccess, pResponseRate);
                // Invoke is synchronous, so the delegate does not return until the labels hold the
                // new values.
                if (eErrorCode == PRIVOTEC_ErrorCodes.Success)
                    this.Invoke(new MethodInvoker(this.UpdateUserControl));
                // The error code becomes the delegate's result on every path, including success.
                return Privotec.GetLibraryError("GetBenchmarks", eErrorCode);
            });
        }

		private void PrivotecBenchmarksUserControl_Load(object sender, EventArgs e)
        {
			// The five shared events are cleared first, so the new thread does not start with a
			// signal left from an earlier run.
			Privotec.EventCmdThreadStopped.Reset();
			Privotec.EventStopCmdThread.Reset();
			Privotec.EventSuspendCmdThread.Reset();
			Privotec.EventCmdThreadSuspended.Reset();
			Privotec.EventResumeCmdThread.Reset();
			Privotec.CmdThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.ThreadRead));
			// The command thread uses en-GB culture whatever the machine's settings are.
			Privotec.CmdThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            Privotec.CmdThread.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");
            // Started after Load: under Mono, InvokeRequired holds once the window is made.
            BeginInvoke(new MethodInvoker(Privotec.CmdThread.Start));
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing, the base dispose runs even if disposing the components throws.
            if(disposing)
            {
                try
                {
                    if(components != null){components.Dispose();}
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
	}
}
