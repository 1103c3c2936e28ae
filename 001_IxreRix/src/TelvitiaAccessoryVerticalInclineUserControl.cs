/*
 * Shows the vertical incline angles and status words of an accessory with up to two inclinometers,
 * and lets the user calibrate, reset or test them. On Load, a background thread polls the readings
 * through Privotec.PollCmdThread and writes them into the value labels. Each button disables the
 * controls, asks the polling thread to suspend and waits for it, then starts a worker thread that
 * sets bits in one register of both inclinometers. The worker withdraws the suspend request,
 * signals resume (and also stop on failure), then re-enables the controls. The polling thread and
 * its five events are shared state on Privotec, so the order of Set and Reset calls across these
 * methods matters.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Globalization;

namespace IxreRix
{
	public partial class TelvitiaAccessoryVerticalInclineUserControl : MyBaseUserControl
	{
		TableLayoutPanel tableLayoutPanelMain;
		GroupBox groupBoxGet;
		protected TableLayoutPanel tableLayoutPanelGroupBox;
		MyLabel myLabelAccessoryVerticalInclineAngleKey;
		MyLabel myLabelAccessoryVerticalInclineAngleValue;
		MyLabel myLabelAccessoryVerticalInclineAngle1Key;
		MyLabel myLabelAccessoryVerticalInclineAngle1Value;
		MyLabel myLabelAccessoryVerticalInclineStatus1Key;
		MyLabel myLabelAccessoryVerticalInclineStatus1Value;
		MyLabel myLabelAccessoryVerticalInclineStatus2Key;
		MyLabel myLabelAccessoryVerticalInclineStatus2Value;
		MyLabel myLabelAccessoryVerticalInclineAngle2Key;
		MyLabel myLabelAccessoryVerticalInclineAngle2Value;
		protected Button buttonCalibrateAccessoryVerticalInclineOffset;
		protected Button buttonTestAccessoryInclinometer;
		protected Button buttonResetAccessoryVerticalInclineOffset;
		MyLabel myLabelVerticalIncline2Warning;

		private System.ComponentModel.IContainer components = null;
		private bool _fPassThrough;

		/// <summary>
		/// If InitializeComponent or Contains throws (a null Command does), fConstructed stays
		/// false and the finally block disposes the half-built control before the exception leaves.
		/// </summary>
		public TelvitiaAccessoryVerticalInclineUserControl(string Command)
		{
			bool fConstructed = false;
			try
			{
				InitializeComponent();
				_fPassThrough = Command.Contains("_pass_through_");
				fConstructed = true;
			}
			finally
			{
				if (fConstructed == false)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Builds a five-column main grid whose two 50% edge columns centre the three buttons in
		/// row 1. The inner grid puts keys at column 0 and values at column 4, each spanning three
		/// columns, with column 3 a fixed 30-pixel gap. Values show "--" until the first successful
		/// poll.
		/// </summary>
		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
			this.buttonTestAccessoryInclinometer = new System.Windows.Forms.Button();
			this.buttonResetAccessoryVerticalInclineOffset = new System.Windows.Forms.Button();
			this.buttonCalibrateAccessoryVerticalInclineOffset = new System.Windows.Forms.Button();
			this.groupBoxGet = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanelGroupBox = new System.Windows.Forms.TableLayoutPanel();
			this.myLabelVerticalIncline2Warning = new MyLabel(this.components);
			this.myLabelAccessoryVerticalInclineStatus2Key = new MyLabel(this.components);
			this.myLabelAccessoryVerticalInclineStatus2Value = new MyLabel(this.components);
			this.myLabelAccessoryVerticalInclineAngle2Key = new MyLabel(this.components);
			this.myLabelAccessoryVerticalInclineAngle2Value = new MyLabel(this.components);
			this.myLabelAccessoryVerticalInclineStatus1Key = new MyLabel(this.components);
			this.myLabelAccessoryVerticalInclineStatus1Value = new MyLabel(this.components);
			this.myLabelAccessoryVerticalInclineAngle1Key = new MyLabel(this.components);
			this.myLabelAccessoryVerticalInclineAngle1Value = new MyLabel(this.components);
			this.myLabelAccessoryVerticalInclineAngleKey = new MyLabel(this.components);
			this.myLabelAccessoryVerticalInclineAngleValue = new MyLabel(this.components);
			this.tableLayoutPanelMain.SuspendLayout();
			this.groupBoxGet.SuspendLayout();
			this.tableLayoutPanelGroupBox.SuspendLayout();
			this.SuspendLayout();
			this.tableLayoutPanelMain.ColumnCount = 5;
			this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanelMain.Controls.Add(this.buttonTestAccessoryInclinometer, 3, 1);
			this.tableLayoutPanelMain.Controls.Add(this.buttonResetAccessoryVerticalInclineOffset, 2, 1);
			this.tableLayoutPanelMain.Controls.Add(this.buttonCalibrateAccessoryVerticalInclineOffset, 1, 1);
			this.tableLayoutPanelMain.Controls.Add(this.groupBoxGet, 0, 0);
			this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
			this.tableLayoutPanelMain.RowCount = 2;
			this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelMain.Size = new System.Drawing.Size(450, 380);
			this.tableLayoutPanelMain.TabIndex = 2;
			// buttonTestAccessoryInclinometer
			this.buttonTestAccessoryInclinometer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonTestAccessoryInclinometer.Location = new System.Drawing.Point(281, 342);
			this.buttonTestAccessoryInclinometer.Name = "buttonTestAccessoryInclinometer";
			this.buttonTestAccessoryInclinometer.Size = new System.Drawing.Size(100, 35);
			this.buttonTestAccessoryInclinometer.TabIndex = 5;
			this.buttonTestAccessoryInclinometer.Text = "Test";
			this.buttonTestAccessoryInclinometer.UseVisualStyleBackColor = true;
			this.buttonTestAccessoryInclinometer.Click += new System.EventHandler(this.buttonTestAccessoryInclinometer_Click);
			// buttonResetAccessoryVerticalInclineOffset
			this.buttonResetAccessoryVerticalInclineOffset.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonResetAccessoryVerticalInclineOffset.Location = new System.Drawing.Point(175, 342);
			this.buttonResetAccessoryVerticalInclineOffset.Name = "buttonResetAccessoryVerticalInclineOffset";
			this.buttonResetAccessoryVerticalInclineOffset.Size = new System.Drawing.Size(100, 35);
			this.buttonResetAccessoryVerticalInclineOffset.TabIndex = 4;
			this.buttonResetAccessoryVerticalInclineOffset.Text = "Reset";
			this.buttonResetAccessoryVerticalInclineOffset.UseVisualStyleBackColor = true;
			this.buttonResetAccessoryVerticalInclineOffset.Click += new System.EventHandler(this.buttonResetAccessoryVerticalInclineOffset_Click);
			// buttonCalibrateAccessoryVerticalInclineOffset
			this.buttonCalibrateAccessoryVerticalInclineOffset.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonCalibrateAccessoryVerticalInclineOffset.Location = new System.Drawing.Point(69, 342);
			this.buttonCalibrateAccessoryVerticalInclineOffset.Name = "buttonCalibrateAccessoryVerticalInclineOffset";
			this.buttonCalibrateAccessoryVerticalInclineOffset.Size = new System.Drawing.Size(100, 35);
			this.buttonCalibrateAccessoryVerticalInclineOffset.TabIndex = 3;
			this.buttonCalibrateAccessoryVerticalInclineOffset.Text = "Calibrate";
			this.buttonCalibrateAccessoryVerticalInclineOffset.UseVisualStyleBackColor = true;
			this.buttonCalibrateAccessoryVerticalInclineOffset.Click += new System.EventHandler(this.buttonCalibrateAccessoryVerticalInclineOffset_Click);
			// groupBoxGet
			this.tableLayoutPanelMain.SetColumnSpan(this.groupBoxGet, 5);
			this.groupBoxGet.Controls.Add(this.tableLayoutPanelGroupBox);
			this.groupBoxGet.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxGet.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBoxGet.Location = new System.Drawing.Point(0, 0);
			this.groupBoxGet.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
			this.groupBoxGet.Name = "groupBoxGet";
			this.groupBoxGet.Padding = new System.Windows.Forms.Padding(10);
			this.groupBoxGet.Size = new System.Drawing.Size(450, 329);
			this.groupBoxGet.TabIndex = 1;
			this.groupBoxGet.TabStop = false;
			this.groupBoxGet.Text = "Accessory Vertical Incline Angle";
			this.tableLayoutPanelGroupBox.AutoScroll = true;
			this.tableLayoutPanelGroupBox.ColumnCount = 7;
			this.tableLayoutPanelGroupBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.tableLayoutPanelGroupBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
			this.tableLayoutPanelGroupBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
			this.tableLayoutPanelGroupBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelGroupBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.tableLayoutPanelGroupBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
			this.tableLayoutPanelGroupBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
			this.tableLayoutPanelGroupBox.Controls.Add(this.myLabelVerticalIncline2Warning, 0, 5);
			this.tableLayoutPanelGroupBox.Controls.Add(this.myLabelAccessoryVerticalInclineStatus2Key, 0, 4);
			this.tableLayoutPanelGroupBox.Controls.Add(this.myLabelAccessoryVerticalInclineStatus2Value, 4, 4);
			this.tableLayoutPanelGroupBox.Controls.Add(this.myLabelAccessoryVerticalInclineAngle2Key, 0, 3);
			this.tableLayoutPanelGroupBox.Controls.Add(this.myLabelAccessoryVerticalInclineAngle2Value, 4, 3);
			this.tableLayoutPanelGroupBox.Controls.Add(this.myLabelAccessoryVerticalInclineStatus1Key, 0, 2);
			this.tableLayoutPanelGroupBox.Controls.Add(this.myLabelAccessoryVerticalInclineStatus1Value, 4, 2);
			this.tableLayoutPanelGroupBox.Controls.Add(this.myLabelAccessoryVerticalInclineAngle1Key, 0, 1);
			this.tableLayoutPanelGroupBox.Controls.Add(this.myLabelAccessoryVerticalInclineAngle1Value, 4, 1);
			this.tableLayoutPanelGroupBox.Controls.Add(this.myLabelAccessoryVerticalInclineAngleKey, 0, 0);
			this.tableLayoutPanelGroupBox.Controls.Add(this.myLabelAccessoryVerticalInclineAngleValue, 4, 0);
			this.tableLayoutPanelGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelGroupBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tableLayoutPanelGroupBox.Location = new System.Drawing.Point(10, 25);
			this.tableLayoutPanelGroupBox.Name = "tableLayoutPanelGroupBox";
			this.tableLayoutPanelGroupBox.Padding = new System.Windows.Forms.Padding(6, 5, 6, 5);
			this.tableLayoutPanelGroupBox.RowCount = 6;
			this.tableLayoutPanelGroupBox.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelGroupBox.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelGroupBox.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelGroupBox.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelGroupBox.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelGroupBox.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelGroupBox.Size = new System.Drawing.Size(430, 294);
			this.tableLayoutPanelGroupBox.TabIndex = 3;
			this.myLabelVerticalIncline2Warning.AutoSize = true;
			this.tableLayoutPanelGroupBox.SetColumnSpan(this.myLabelVerticalIncline2Warning, 7);
			this.myLabelVerticalIncline2Warning.Dock = System.Windows.Forms.DockStyle.Top;
			this.myLabelVerticalIncline2Warning.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myLabelVerticalIncline2Warning.ForeColor = System.Drawing.Color.Red;
			this.myLabelVerticalIncline2Warning.Location = new System.Drawing.Point(9, 285);
			this.myLabelVerticalIncline2Warning.Name = "myLabelVerticalIncline2Warning";
			this.myLabelVerticalIncline2Warning.Padding = new System.Windows.Forms.Padding(15);
			this.myLabelVerticalIncline2Warning.Size = new System.Drawing.Size(395, 62);
			this.myLabelVerticalIncline2Warning.TabIndex = 10;
			this.myLabelVerticalIncline2Warning.Text = "(*) Vertical Incline Angle and Status #2 is populated only in dual inclinometer v" +
			    "ersion";
			this.myLabelVerticalIncline2Warning.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.myLabelAccessoryVerticalInclineStatus2Key.AutoSize = true;
			this.tableLayoutPanelGroupBox.SetColumnSpan(this.myLabelAccessoryVerticalInclineStatus2Key, 3);
			this.myLabelAccessoryVerticalInclineStatus2Key.Dock = System.Windows.Forms.DockStyle.Top;
			this.myLabelAccessoryVerticalInclineStatus2Key.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myLabelAccessoryVerticalInclineStatus2Key.Location = new System.Drawing.Point(9, 229);
			this.myLabelAccessoryVerticalInclineStatus2Key.Name = "myLabelAccessoryVerticalInclineStatus2Key";
			this.myLabelAccessoryVerticalInclineStatus2Key.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.myLabelAccessoryVerticalInclineStatus2Key.Size = new System.Drawing.Size(178, 56);
			this.myLabelAccessoryVerticalInclineStatus2Key.TabIndex = 8;
			this.myLabelAccessoryVerticalInclineStatus2Key.Text = "Vertical Incline Status #2 (*)";
			this.myLabelAccessoryVerticalInclineStatus2Key.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.myLabelAccessoryVerticalInclineStatus2Value.AutoSize = true;
			this.tableLayoutPanelGroupBox.SetColumnSpan(this.myLabelAccessoryVerticalInclineStatus2Value, 3);
			this.myLabelAccessoryVerticalInclineStatus2Value.Dock = System.Windows.Forms.DockStyle.Top;
			this.myLabelAccessoryVerticalInclineStatus2Value.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myLabelAccessoryVerticalInclineStatus2Value.Location = new System.Drawing.Point(223, 229);
			this.myLabelAccessoryVerticalInclineStatus2Value.Name = "myLabelAccessoryVerticalInclineStatus2Value";
			this.myLabelAccessoryVerticalInclineStatus2Value.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.myLabelAccessoryVerticalInclineStatus2Value.Size = new System.Drawing.Size(181, 33);
			this.myLabelAccessoryVerticalInclineStatus2Value.TabIndex = 9;
			this.myLabelAccessoryVerticalInclineStatus2Value.Text = "--";
			this.myLabelAccessoryVerticalInclineStatus2Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.myLabelAccessoryVerticalInclineAngle2Key.AutoSize = true;
			this.tableLayoutPanelGroupBox.SetColumnSpan(this.myLabelAccessoryVerticalInclineAngle2Key, 3);
			this.myLabelAccessoryVerticalInclineAngle2Key.Dock = System.Windows.Forms.DockStyle.Top;
			this.myLabelAccessoryVerticalInclineAngle2Key.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myLabelAccessoryVerticalInclineAngle2Key.Location = new System.Drawing.Point(9, 173);
			this.myLabelAccessoryVerticalInclineAngle2Key.Name = "myLabelAccessoryVerticalInclineAngle2Key";
			this.myLabelAccessoryVerticalInclineAngle2Key.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.myLabelAccessoryVerticalInclineAngle2Key.Size = new System.Drawing.Size(178, 56);
			this.myLabelAccessoryVerticalInclineAngle2Key.TabIndex = 6;
			this.myLabelAccessoryVerticalInclineAngle2Key.Text = "Vertical Incline Angle #2 (*)";
			this.myLabelAccessoryVerticalInclineAngle2Key.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.myLabelAccessoryVerticalInclineAngle2Value.AutoSize = true;
			this.tableLayoutPanelGroupBox.SetColumnSpan(this.myLabelAccessoryVerticalInclineAngle2Value, 3);
			this.myLabelAccessoryVerticalInclineAngle2Value.Dock = System.Windows.Forms.DockStyle.Top;
			this.myLabelAccessoryVerticalInclineAngle2Value.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myLabelAccessoryVerticalInclineAngle2Value.Location = new System.Drawing.Point(223, 173);
			this.myLabelAccessoryVerticalInclineAngle2Value.Name = "myLabelAccessoryVerticalInclineAngle2Value";
			this.myLabelAccessoryVerticalInclineAngle2Value.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.myLabelAccessoryVerticalInclineAngle2Value.Size = new System.Drawing.Size(181, 33);
			this.myLabelAccessoryVerticalInclineAngle2Value.TabIndex = 7;
			this.myLabelAccessoryVerticalInclineAngle2Value.Text = "--";
			this.myLabelAccessoryVerticalInclineAngle2Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.myLabelAccessoryVerticalInclineStatus1Key.AutoSize = true;
			this.tableLayoutPanelGroupBox.SetColumnSpan(this.myLabelAccessoryVerticalInclineStatus1Key, 3);
			this.myLabelAccessoryVerticalInclineStatus1Key.Dock = System.Windows.Forms.DockStyle.Top;
			this.myLabelAccessoryVerticalInclineStatus1Key.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myLabelAccessoryVerticalInclineStatus1Key.Location = new System.Drawing.Point(9, 117);
			this.myLabelAccessoryVerticalInclineStatus1Key.Name = "myLabelAccessoryVerticalInclineStatus1Key";
			this.myLabelAccessoryVerticalInclineStatus1Key.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.myLabelAccessoryVerticalInclineStatus1Key.Size = new System.Drawing.Size(178, 56);
			this.myLabelAccessoryVerticalInclineStatus1Key.TabIndex = 4;
			this.myLabelAccessoryVerticalInclineStatus1Key.Text = "Vertical Incline Status #1";
			this.myLabelAccessoryVerticalInclineStatus1Key.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.myLabelAccessoryVerticalInclineStatus1Value.AutoSize = true;
			this.tableLayoutPanelGroupBox.SetColumnSpan(this.myLabelAccessoryVerticalInclineStatus1Value, 3);
			this.myLabelAccessoryVerticalInclineStatus1Value.Dock = System.Windows.Forms.DockStyle.Top;
			this.myLabelAccessoryVerticalInclineStatus1Value.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myLabelAccessoryVerticalInclineStatus1Value.Location = new System.Drawing.Point(223, 117);
			this.myLabelAccessoryVerticalInclineStatus1Value.Name = "myLabelAccessoryVerticalInclineStatus1Value";
			this.myLabelAccessoryVerticalInclineStatus1Value.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.myLabelAccessoryVerticalInclineStatus1Value.Size = new System.Drawing.Size(181, 33);
			this.myLabelAccessoryVerticalInclineStatus1Value.TabIndex = 5;
			this.myLabelAccessoryVerticalInclineStatus1Value.Text = "--";
			this.myLabelAccessoryVerticalInclineStatus1Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.myLabelAccessoryVerticalInclineAngle1Key.AutoSize = true;
			this.tableLayoutPanelGroupBox.SetColumnSpan(this.myLabelAccessoryVerticalInclineAngle1Key, 3);
			this.myLabelAccessoryVerticalInclineAngle1Key.Dock = System.Windows.Forms.DockStyle.Top;
			this.myLabelAccessoryVerticalInclineAngle1Key.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myLabelAccessoryVerticalInclineAngle1Key.Location = new System.Drawing.Point(9, 61);
			this.myLabelAccessoryVerticalInclineAngle1Key.Name = "myLabelAccessoryVerticalInclineAngle1Key";
			this.myLabelAccessoryVerticalInclineAngle1Key.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.myLabelAccessoryVerticalInclineAngle1Key.Size = new System.Drawing.Size(178, 56);
			this.myLabelAccessoryVerticalInclineAngle1Key.TabIndex = 2;
			this.myLabelAccessoryVerticalInclineAngle1Key.Text = "Vertical Incline Angle #1";
			this.myLabelAccessoryVerticalInclineAngle1Key.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.myLabelAccessoryVerticalInclineAngle1Value.AutoSize = true;
			this.tableLayoutPanelGroupBox.SetColumnSpan(this.myLabelAccessoryVerticalInclineAngle1Value, 3);
			this.myLabelAccessoryVerticalInclineAngle1Value.Dock = System.Windows.Forms.DockStyle.Top;
			this.myLabelAccessoryVerticalInclineAngle1Value.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myLabelAccessoryVerticalInclineAngle1Value.Location = new System.Drawing.Point(223, 61);
			this.myLabelAccessoryVerticalInclineAngle1Value.Name = "myLabelAccessoryVerticalInclineAngle1Value";
			this.myLabelAccessoryVerticalInclineAngle1Value.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.myLabelAccessoryVerticalInclineAngle1Value.Size = new System.Drawing.Size(181, 33);
			this.myLabelAccessoryVerticalInclineAngle1Value.TabIndex = 3;
			this.myLabelAccessoryVerticalInclineAngle1Value.Text = "--";
			this.myLabelAccessoryVerticalInclineAngle1Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.myLabelAccessoryVerticalInclineAngleKey.AutoSize = true;
			this.tableLayoutPanelGroupBox.SetColumnSpan(this.myLabelAccessoryVerticalInclineAngleKey, 3);
			this.myLabelAccessoryVerticalInclineAngleKey.Dock = System.Windows.Forms.DockStyle.Top;
			this.myLabelAccessoryVerticalInclineAngleKey.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myLabelAccessoryVerticalInclineAngleKey.Location = new System.Drawing.Point(9, 5);
			this.myLabelAccessoryVerticalInclineAngleKey.Name = "myLabelAccessoryVerticalInclineAngleKey";
			this.myLabelAccessoryVerticalInclineAngleKey.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.myLabelAccessoryVerticalInclineAngleKey.Size = new System.Drawing.Size(178, 56);
			this.myLabelAccessoryVerticalInclineAngleKey.TabIndex = 0;
			this.myLabelAccessoryVerticalInclineAngleKey.Text = "Vertical Incline Angle";
			this.myLabelAccessoryVerticalInclineAngleKey.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.myLabelAccessoryVerticalInclineAngleValue.AutoSize = true;
			this.tableLayoutPanelGroupBox.SetColumnSpan(this.myLabelAccessoryVerticalInclineAngleValue, 3);
			this.myLabelAccessoryVerticalInclineAngleValue.Dock = System.Windows.Forms.DockStyle.Top;
			this.myLabelAccessoryVerticalInclineAngleValue.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myLabelAccessoryVerticalInclineAngleValue.Location = new System.Drawing.Point(223, 5);
			this.myLabelAccessoryVerticalInclineAngleValue.Name = "myLabelAccessoryVerticalInclineAngleValue";
			this.myLabelAccessoryVerticalInclineAngleValue.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.myLabelAccessoryVerticalInclineAngleValue.Size = new System.Drawing.Size(181, 33);
			this.myLabelAccessoryVerticalInclineAngleValue.TabIndex = 1;
			this.myLabelAccessoryVerticalInclineAngleValue.Text = "--";
			this.myLabelAccessoryVerticalInclineAngleValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanelMain);
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "TelvitiaAccessoryVerticalInclineUserControl";
			this.Size = new System.Drawing.Size(450, 380);
			this.Load += new System.EventHandler(this.TelvitiaAccessoryVerticalInclineUserControl_Load);
			this.tableLayoutPanelMain.ResumeLayout(false);
			this.groupBoxGet.ResumeLayout(false);
			this.tableLayoutPanelGroupBox.ResumeLayout(false);
			this.tableLayoutPanelGroupBox.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Runs on the worker thread at the end of ThreadSetRegisterBits, while DisableControls
		/// runs on the UI thread in the click handlers.
		/// </summary>
		private void EnableControls()
		{
			Module1.SetControlEnabledThreadSafe(buttonCalibrateAccessoryVerticalInclineOffset, true);
			Module1.SetControlEnabledThreadSafe(buttonResetAccessoryVerticalInclineOffset    , true);
			Module1.SetControlEnabledThreadSafe(buttonTestAccessoryInclinometer              , true);
			Module1.SetControlEnabledThreadSafe(groupBoxGet, true);
		}

		private void DisableControls()
		{
			Module1.SetControlEnabledThreadSafe(buttonCalibrateAccessoryVerticalInclineOffset, false);
			Module1.SetControlEnabledThreadSafe(buttonResetAccessoryVerticalInclineOffset    , false);
			Module1.SetControlEnabledThreadSafe(buttonTestAccessoryInclinometer              , false);
			Module1.SetControlEnabledThreadSafe(groupBoxGet, false);
		}

		private void TelvitiaAccessoryVerticalInclineUserControl_Load(object sender, System.EventArgs e)
		{
			// The events live on Privotec, so they are cleared before the new polling thread
			// starts. Otherwise a stop or suspend signal left set by an earlier run would act on
			// this thread at once.
			Privotec.EventCmdThreadStopped.Reset();
			Privotec.EventStopCmdThread.Reset();
			Privotec.EventSuspendCmdThread.Reset();
			Privotec.EventCmdThreadSuspended.Reset();
			Privotec.EventResumeCmdThread.Reset();
			// Kept on Privotec so the click handlers can check IsAlive. The en-GB culture fixes
			// the number format in ThreadGet, for example a '.' decimal separator.
			Privotec.CmdThread = new System.Threading.Thread(ThreadGet);
			Privotec.CmdThread.CurrentCulture   = new CultureInfo("en-GB");
			Privotec.CmdThread.CurrentUICulture = new CultureInfo("en-GB");
			// Started after Load: under Mono, InvokeRequired holds once the window is made.
			BeginInvoke(new MethodInvoker(Privotec.CmdThread.Start));
		}

		private void buttonCalibrateAccessoryVerticalInclineOffset_Click(object sender, EventArgs e)
		{
			// Controls are disabled before the wait below, so no click starts a second job while
			// this one waits or runs.
			DisableControls();
			// When no polling thread exists or it has already ended, the wait is skipped and the
			// action still runs.
			if (Privotec.CmdThread != null && Privotec.CmdThread.IsAlive)
			{
				Privotec.EventSuspendCmdThread.Set();
				if (Privotec.CmdThread.IsAlive)
				{
					// Can't use WaitOne() because it blocks the main thread. 
					while (!Privotec.EventCmdThreadSuspended.WaitOne(100, true))
					{
						Application.DoEvents();
						// Leaves the 100 ms wait loop if the polling thread ends instead of
						// acknowledging, so a dead thread can't hold the UI in this loop.
						if (!Privotec.CmdThread.IsAlive)
							break;
					}
				}
			}
			// OnBeforeBegin runs on the UI thread before the worker starts; its counterpart
			// OnAfterEnd runs at the end of ThreadSetRegisterBits.
			OnBeforeBegin();
			Thread thdCalibrate = new Thread(ThreadCalibrate);
			thdCalibrate.CurrentCulture   = new CultureInfo("en-GB");
			thdCalibrate.CurrentUICulture = new CultureInfo("en-GB");
			thdCalibrate.Start();
		}

		private void buttonResetAccessoryVerticalInclineOffset_Click(object sender, EventArgs e)
		{
			DisableControls();
			// Same suspend-and-wait sequence as the Calibrate handler; only the worker method
			// differs.
			if (Privotec.CmdThread != null && Privotec.CmdThread.IsAlive)
			{
				Privotec.EventSuspendCmdThread.Set();
				if (Privotec.CmdThread.IsAlive)
				{
					// Can't use WaitOne() because it blocks the main thread. 
					while (!Privotec.EventCmdThreadSuspended.WaitOne(100, true))
					{
						Application.DoEvents();
						if (!Privotec.CmdThread.IsAlive)
							break;
					}
				}
			}
			OnBeforeBegin();
			Thread thdReset = new Thread(ThreadReset);
			thdReset.CurrentCulture   = new CultureInfo("en-GB");
			thdReset.CurrentUICulture = new CultureInfo("en-GB");
			thdReset.Start();
		}

		private void buttonTestAccessoryInclinometer_Click(object sender, EventArgs e)
		{
			DisableControls();
			if (Privotec.CmdThread != null && Privotec.CmdThread.IsAlive)
			{
				Privotec.EventSuspendCmdThread.Set();
				if (Privotec.CmdThread.IsAlive)
				{
					// Can't use WaitOne() because it blocks the main thread. 
					while (!Privotec.EventCmdThreadSuspended.WaitOne(100, true))
					{
						Application.DoEvents();
						if (!Privotec.CmdThread.IsAlive)
							break;
					}
				}
			}
			OnBeforeBegin();
			Thread thdTest = new Thread(ThreadTest);
			thdTest.CurrentCulture   = new CultureInfo("en-GB");
			thdTest.CurrentUICulture = new CultureInfo("en-GB");
			thdTest.Start();
		}

		private unsafe void ThreadGet()
		{
			// Each call of the delegate is one poll. On Success all five labels are updated;
			// otherwise they keep their last text. Either way, the GetLibraryError result is
			// returned to PollCmdThread. Example: dAngle 1.234 shows "1.23°" and usStatus1 10
			// shows "0x000A".
			Privotec.PollCmdThread(this, delegate
			{
				double dAngle, dAngle1, dAngle2;
				ushort usStatus1, usStatus2;
				PRIVOTEC_ErrorCodes eErrorCode = Module1.BLUEBOX_GetVerticalIncline(Privotec.Handle, &dAngle, &dAngle1, &usStatus1, &dAngle2, &usStatus2);
				if (eErrorCode == PRIVOTEC_ErrorCodes.Success)
				{
					Module1.SetLabelTextThreadSafe(myLabelAccessoryVerticalInclineAngleValue, string.Format("{0:0.00}°", dAngle));
					Module1.SetLabelTextThreadSafe(myLabelAccessoryVerticalInclineAngle1Value, string.Format("{0:0.00}°", dAngle1));
					Module1.SetLabelTextThreadSafe(myLabelAccessoryVerticalInclineStatus1Value, string.Format("0x{0:X4}", usStatus1));
					Module1.SetLabelTextThreadSafe(myLabelAccessoryVerticalInclineAngle2Value, string.Format("{0:0.00}°", dAngle2));
					Module1.SetLabelTextThreadSafe(myLabelAccessoryVerticalInclineStatus2Value, string.Format("0x{0:X4}", usStatus2));
				}
				return Privotec.GetLibraryError("GetVerticalIncline", eErrorCode);
			});
		}

		// Calibrate: each inclinometer nulls its outputs (ADIS16209 GLOB_CMD bit 0, autonull).
		private void ThreadCalibrate()
		{
			ThreadSetRegisterBits(0x3E, 0x0001);
		}

		// Reset: each inclinometer gets its factory nulls back (GLOB_CMD bit 1).
		private void ThreadReset()
		{
			ThreadSetRegisterBits(0x3E, 0x0002);
		}

		// Test: each inclinometer runs its self-test (MSC_CTRL bit 8).
		private void ThreadTest()
		{
			ThreadSetRegisterBits(0x34, 0x0100);
		}

		/// <summary>
		/// Sets bits in one register of inclinometers 1 and 2 (read, OR, write), then lets the
		/// suspended polling resume, or ends it when the action failed.
		/// </summary>
		private unsafe void ThreadSetRegisterBits(byte bAddress, ushort usBits)
		{
			string szMethodName = string.Empty;
			PRIVOTEC_ErrorCodes eErrorCode = PRIVOTEC_ErrorCodes.Success;
			// The high byte comes first: the OR below puts usBits >> 8 into [0] and the low byte
			// into [1]. For 0x0100, [0] gains 0x01 and [1] is unchanged. Device 2 reuses the
			// buffer after its own read refills it.
			byte[] abValue = new byte[2];
			try
			{
				MessageBoxManager.Register();
			}
			catch (NotSupportedException)
			{
			}
			// If Register throws NotSupportedException, that exception is ignored and the action
			// goes on.
			try
			{
				fixed (byte* pValue = abValue)
				{
					// The loop stops at the first failed read or write, so a failure on device 1
					// leaves device 2 untouched. szMethodName holds the last call made, and
					// ShowLibraryError reports that name.
					for (byte bDevice = 1; bDevice <= 2 && eErrorCode == PRIVOTEC_ErrorCodes.Success; bDevice++)
					{
						szMethodName = "ReadPeripheralRegister";
						eErrorCode = Module1.BLUEBOX_ReadPeripheralRegister(Privotec.Handle, bDevice, bAddress, pValue);
						if (eErrorCode == PRIVOTEC_ErrorCodes.Success)
						{
							abValue[0] |= (byte)(usBits >> 8);
							abValue[1] |= (byte)usBits;
							szMethodName = "WritePeripheralRegister";
							eErrorCode = Module1.BLUEBOX_WritePeripheralRegister(Privotec.Handle, bDevice, bAddress, pValue);
						}
					}
				}
			}
			catch (Exception X)
			{
				// An exception leaves eErrorCode unchanged, so if no library call had failed,
				// polling resumes rather than stops.
				MessageBox.Show(X.Message + "\n\n" + X.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// The suspend request is withdrawn before the resume, or polling would park again. A
				// failed action ends the polling too, so its error is shown once.
				if (eErrorCode != PRIVOTEC_ErrorCodes.Success)
				{
					Privotec.EventStopCmdThread.Set();
				}
				Privotec.EventSuspendCmdThread.Reset();
				Privotec.EventCmdThreadSuspended.Reset();
				Privotec.EventResumeCmdThread.Set();
				EnableControls();
				OnAfterEnd();
				// Called last, after polling has been released and the controls are enabled again.
				Privotec.ShowLibraryError(szMethodName, eErrorCode, this);
			}
		}

		/// <summary>
		/// components owns the MyLabel instances created with it in InitializeComponent. The
		/// finally block still runs base.Dispose if disposing them throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					if (components != null)
					{
						components.Dispose();
					}
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
			else
			{
				base.Dispose(disposing);
			}
		}
	}
}
