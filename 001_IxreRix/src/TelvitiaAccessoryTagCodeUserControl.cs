/*
 * Shows the five fields of an accessory tag code that a device library reads. On Load, the control
 * resets the shared Privotec thread events and starts a worker thread running ThreadGet. ThreadGet
 * hands a delegate to Privotec.PollCmdThread, and each call of that delegate reads a 10-byte tag
 * code. The delegate decodes the bytes into the value labels through thread-safe setters, or
 * writes "--" when the read does not succeed.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;

namespace IxreRix
{
	public partial class TelvitiaAccessoryTagCodeUserControl : MyBaseUserControl
    {
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
		private System.Windows.Forms.GroupBox groupBoxGet;
		protected System.Windows.Forms.TableLayoutPanel tableLayoutPanelGroupBox;
		private MyLabel myLabelAccessoryFamilyKey;
		private MyLabel myLabelAccessoryFamilyValue;
		private MyLabel myLabelAccessoryModelKey;
		private MyLabel myLabelAccessoryModelValue;
		private MyLabel myLabelAccessoryCodeKey;
		private MyLabel myLabelAccessoryCodeValue;
		private MyLabel myLabelAccessorySerialNumberKey;
		private MyLabel myLabelAccessorySerialNumberValue;
		private MyLabel myLabelAccessoryNumberKey;
		private MyLabel myLabelAccessoryNumberValue;
		
		//Required designer variable.
		private System.ComponentModel.IContainer components = null;
		private bool _fPassThrough;
		
		public TelvitiaAccessoryTagCodeUserControl(string Command)
		{
			// Stays false if InitializeComponent or Contains throws, for example on a null
			// Command, so the finally block releases the partly built control before the exception
			// propagates.
			bool fInitialized = false;
			try
			{
				//This call is required by the Windows.Forms Designer.
				this.InitializeComponent();
				_fPassThrough = Command.Contains("_pass_through_");
				fInitialized = true;
			}
			finally
			{
				if (!fInitialized) { base.Dispose(true); }
			}
		}
		
		private void DisposeComponents()
		{
			System.ComponentModel.IContainer container = components;
			if (container != null)
			{
				container.Dispose();
			}
		}
		
		//UserControl overrides dispose to clean up the component list.
		protected override void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			// The finally block makes base.Dispose run even when disposing the component container
			// throws.
			if (disposing)
			{
				try { DisposeComponents(); }
				finally {  base.Dispose(true); }
			}
			else { base.Dispose(false); }
		}

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
			this.groupBoxGet = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanelGroupBox = new System.Windows.Forms.TableLayoutPanel();
			this.myLabelAccessorySerialNumberKey = new MyLabel(this.components);
			this.myLabelAccessorySerialNumberValue = new MyLabel(this.components);
			this.myLabelAccessoryNumberKey = new MyLabel(this.components);
			this.myLabelAccessoryNumberValue = new MyLabel(this.components);
			this.myLabelAccessoryCodeKey = new MyLabel(this.components);
			this.myLabelAccessoryCodeValue = new MyLabel(this.components);
			this.myLabelAccessoryModelKey = new MyLabel(this.components);
			this.myLabelAccessoryModelValue = new MyLabel(this.components);
			this.myLabelAccessoryFamilyKey = new MyLabel(this.components);
			this.myLabelAccessoryFamilyValue = new MyLabel(this.components);
			this.tableLayoutPanelMain.SuspendLayout();
			this.groupBoxGet.SuspendLayout();
			this.tableLayoutPanelGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanelMain
			// 
			this.tableLayoutPanelMain.ColumnCount = 3;
			this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanelMain.Controls.Add(this.groupBoxGet, 0, 0);
			this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
			this.tableLayoutPanelMain.RowCount = 1;
			this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanelMain.Size = new System.Drawing.Size(450, 380);
			this.tableLayoutPanelMain.TabIndex = 2;
			// 
			// groupBoxGet
			// 
			this.tableLayoutPanelMain.SetColumnSpan(this.groupBoxGet, 3);
			this.groupBoxGet.Controls.Add(this.tableLayoutPanelGroupBox);
			this.groupBoxGet.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxGet.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBoxGet.Location = new System.Drawing.Point(0, 0);
			this.groupBoxGet.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
			this.groupBoxGet.Name = "groupBoxGet";
			this.groupBoxGet.Padding = new System.Windows.Forms.Padding(10);
			this.groupBoxGet.Size = new System.Drawing.Size(450, 370);
			this.groupBoxGet.TabIndex = 1;
			this.groupBoxGet.TabStop = false;
			this.groupBoxGet.Text = "Accessory Tag Code";
			// 
			// tableLayoutPanelGroupBox
			// 
			this.tableLayoutPanelGroupBox.AutoScroll = true;
			this.tableLayoutPanelGroupBox.ColumnCount = 7;
			this.tableLayoutPanelGroupBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.tableLayoutPanelGroupBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
			this.tableLayoutPanelGroupBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
			this.tableLayoutPanelGroupBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelGroupBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.tableLayoutPanelGroupBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
			this.tableLayoutPanelGroupBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
			this.tableLayoutPanelGroupBox.Controls.Add(this.myLabelAccessorySerialNumberKey, 0, 4);
			this.tableLayoutPanelGroupBox.Controls.Add(this.myLabelAccessorySerialNumberValue, 4, 4);
			this.tableLayoutPanelGroupBox.Controls.Add(this.myLabelAccessoryNumberKey, 0, 3);
			this.tableLayoutPanelGroupBox.Controls.Add(this.myLabelAccessoryNumberValue, 4, 3);
			this.tableLayoutPanelGroupBox.Controls.Add(this.myLabelAccessoryCodeKey, 0, 2);
			this.tableLayoutPanelGroupBox.Controls.Add(this.myLabelAccessoryCodeValue, 4, 2);
			this.tableLayoutPanelGroupBox.Controls.Add(this.myLabelAccessoryModelKey, 0, 1);
			this.tableLayoutPanelGroupBox.Controls.Add(this.myLabelAccessoryModelValue, 4, 1);
			this.tableLayoutPanelGroupBox.Controls.Add(this.myLabelAccessoryFamilyKey, 0, 0);
			this.tableLayoutPanelGroupBox.Controls.Add(this.myLabelAccessoryFamilyValue, 4, 0);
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
			this.tableLayoutPanelGroupBox.Size = new System.Drawing.Size(430, 335);
			this.tableLayoutPanelGroupBox.TabIndex = 3;
			// 
			// myLabelAccessorySerialNumberKey
			// 
			this.myLabelAccessorySerialNumberKey.AutoSize = true;
			this.tableLayoutPanelGroupBox.SetColumnSpan(this.myLabelAccessorySerialNumberKey, 3);
			this.myLabelAccessorySerialNumberKey.Dock = System.Windows.Forms.DockStyle.Top;
			this.myLabelAccessorySerialNumberKey.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myLabelAccessorySerialNumberKey.Location = new System.Drawing.Point(9, 137);
			this.myLabelAccessorySerialNumberKey.Name = "myLabelAccessorySerialNumberKey";
			this.myLabelAccessorySerialNumberKey.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.myLabelAccessorySerialNumberKey.Size = new System.Drawing.Size(187, 56);
			this.myLabelAccessorySerialNumberKey.TabIndex = 8;
			this.myLabelAccessorySerialNumberKey.Text = "Accessory Serial Number";
			this.myLabelAccessorySerialNumberKey.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// myLabelAccessorySerialNumberValue
			// 
			this.myLabelAccessorySerialNumberValue.AutoSize = true;
			this.tableLayoutPanelGroupBox.SetColumnSpan(this.myLabelAccessorySerialNumberValue, 3);
			this.myLabelAccessorySerialNumberValue.Dock = System.Windows.Forms.DockStyle.Top;
			this.myLabelAccessorySerialNumberValue.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myLabelAccessorySerialNumberValue.Location = new System.Drawing.Point(232, 137);
			this.myLabelAccessorySerialNumberValue.Name = "myLabelAccessorySerialNumberValue";
			this.myLabelAccessorySerialNumberValue.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.myLabelAccessorySerialNumberValue.Size = new System.Drawing.Size(189, 33);
			this.myLabelAccessorySerialNumberValue.TabIndex = 9;
			this.myLabelAccessorySerialNumberValue.Text = "--";
			this.myLabelAccessorySerialNumberValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// myLabelAccessoryNumberKey
			// 
			this.myLabelAccessoryNumberKey.AutoSize = true;
			this.tableLayoutPanelGroupBox.SetColumnSpan(this.myLabelAccessoryNumberKey, 3);
			this.myLabelAccessoryNumberKey.Dock = System.Windows.Forms.DockStyle.Top;
			this.myLabelAccessoryNumberKey.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myLabelAccessoryNumberKey.Location = new System.Drawing.Point(9, 104);
			this.myLabelAccessoryNumberKey.Name = "myLabelAccessoryNumberKey";
			this.myLabelAccessoryNumberKey.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.myLabelAccessoryNumberKey.Size = new System.Drawing.Size(187, 33);
			this.myLabelAccessoryNumberKey.TabIndex = 6;
			this.myLabelAccessoryNumberKey.Text = "Accessory Number";
			this.myLabelAccessoryNumberKey.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// myLabelAccessoryNumberValue
			// 
			this.myLabelAccessoryNumberValue.AutoSize = true;
			this.tableLayoutPanelGroupBox.SetColumnSpan(this.myLabelAccessoryNumberValue, 3);
			this.myLabelAccessoryNumberValue.Dock = System.Windows.Forms.DockStyle.Top;
			this.myLabelAccessoryNumberValue.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myLabelAccessoryNumberValue.Location = new System.Drawing.Point(232, 104);
			this.myLabelAccessoryNumberValue.Name = "myLabelAccessoryNumberValue";
			this.myLabelAccessoryNumberValue.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.myLabelAccessoryNumberValue.Size = new System.Drawing.Size(189, 33);
			this.myLabelAccessoryNumberValue.TabIndex = 7;
			this.myLabelAccessoryNumberValue.Text = "--";
			this.myLabelAccessoryNumberValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// myLabelAccessoryCodeKey
			// 
			this.myLabelAccessoryCodeKey.AutoSize = true;
			this.tableLayoutPanelGroupBox.SetColumnSpan(this.myLabelAccessoryCodeKey, 3);
			this.myLabelAccessoryCodeKey.Dock = System.Windows.Forms.DockStyle.Top;
			this.myLabelAccessoryCodeKey.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myLabelAccessoryCodeKey.Location = new System.Drawing.Point(9, 71);
			this.myLabelAccessoryCodeKey.Name = "myLabelAccessoryCodeKey";
			this.myLabelAccessoryCodeKey.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.myLabelAccessoryCodeKey.Size = new System.Drawing.Size(187, 33);
			this.myLabelAccessoryCodeKey.TabIndex = 4;
			this.myLabelAccessoryCodeKey.Text = "Accessory Code";
			this.myLabelAccessoryCodeKey.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// myLabelAccessoryCodeValue
			// 
			this.myLabelAccessoryCodeValue.AutoSize = true;
			this.tableLayoutPanelGroupBox.SetColumnSpan(this.myLabelAccessoryCodeValue, 3);
			this.myLabelAccessoryCodeValue.Dock = System.Windows.Forms.DockStyle.Top;
			this.myLabelAccessoryCodeValue.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myLabelAccessoryCodeValue.Location = new System.Drawing.Point(232, 71);
			this.myLabelAccessoryCodeValue.Name = "myLabelAccessoryCodeValue";
			this.myLabelAccessoryCodeValue.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.myLabelAccessoryCodeValue.Size = new System.Drawing.Size(189, 33);
			this.myLabelAccessoryCodeValue.TabIndex = 5;
			this.myLabelAccessoryCodeValue.Text = "--";
			this.myLabelAccessoryCodeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// myLabelAccessoryModelKey
			// 
			this.myLabelAccessoryModelKey.AutoSize = true;
			this.tableLayoutPanelGroupBox.SetColumnSpan(this.myLabelAccessoryModelKey, 3);
			this.myLabelAccessoryModelKey.Dock = System.Windows.Forms.DockStyle.Top;
			this.myLabelAccessoryModelKey.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myLabelAccessoryModelKey.Location = new System.Drawing.Point(9, 38);
			this.myLabelAccessoryModelKey.Name = "myLabelAccessoryModelKey";
			this.myLabelAccessoryModelKey.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.myLabelAccessoryModelKey.Size = new System.Drawing.Size(187, 33);
			this.myLabelAccessoryModelKey.TabIndex = 2;
			this.myLabelAccessoryModelKey.Text = "Accessory Model";
			this.myLabelAccessoryModelKey.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// myLabelAccessoryModelValue
			// 
			this.myLabelAccessoryModelValue.AutoSize = true;
			this.tableLayoutPanelGroupBox.SetColumnSpan(this.myLabelAccessoryModelValue, 3);
			this.myLabelAccessoryModelValue.Dock = System.Windows.Forms.DockStyle.Top;
			this.myLabelAccessoryModelValue.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myLabelAccessoryModelValue.Location = new System.Drawing.Point(232, 38);
			this.myLabelAccessoryModelValue.Name = "myLabelAccessoryModelValue";
			this.myLabelAccessoryModelValue.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.myLabelAccessoryModelValue.Size = new System.Drawing.Size(189, 33);
			this.myLabelAccessoryModelValue.TabIndex = 3;
			this.myLabelAccessoryModelValue.Text = "--";
			this.myLabelAccessoryModelValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// myLabelAccessoryFamilyKey
			// 
			this.myLabelAccessoryFamilyKey.AutoSize = true;
			this.tableLayoutPanelGroupBox.SetColumnSpan(this.myLabelAccessoryFamilyKey, 3);
			this.myLabelAccessoryFamilyKey.Dock = System.Windows.Forms.DockStyle.Top;
			this.myLabelAccessoryFamilyKey.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myLabelAccessoryFamilyKey.Location = new System.Drawing.Point(9, 5);
			this.myLabelAccessoryFamilyKey.Name = "myLabelAccessoryFamilyKey";
			this.myLabelAccessoryFamilyKey.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.myLabelAccessoryFamilyKey.Size = new System.Drawing.Size(187, 33);
			this.myLabelAccessoryFamilyKey.TabIndex = 0;
			this.myLabelAccessoryFamilyKey.Text = "Accessory Family";
			this.myLabelAccessoryFamilyKey.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// myLabelAccessoryFamilyValue
			// 
			this.myLabelAccessoryFamilyValue.AutoSize = true;
			this.tableLayoutPanelGroupBox.SetColumnSpan(this.myLabelAccessoryFamilyValue, 3);
			this.myLabelAccessoryFamilyValue.Dock = System.Windows.Forms.DockStyle.Top;
			this.myLabelAccessoryFamilyValue.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myLabelAccessoryFamilyValue.Location = new System.Drawing.Point(232, 5);
			this.myLabelAccessoryFamilyValue.Name = "myLabelAccessoryFamilyValue";
			this.myLabelAccessoryFamilyValue.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.myLabelAccessoryFamilyValue.Size = new System.Drawing.Size(189, 33);
			this.myLabelAccessoryFamilyValue.TabIndex = 1;
			this.myLabelAccessoryFamilyValue.Text = "--";
			this.myLabelAccessoryFamilyValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TelvitiaAccessoryTagCodeUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanelMain);
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "TelvitiaAccessoryTagCodeUserControl";
			this.Size = new System.Drawing.Size(450, 380);
			this.Load += new System.EventHandler(this.TelvitiaAccessoryTagCodeUserControl_Load);
			this.tableLayoutPanelMain.ResumeLayout(false);
			this.groupBoxGet.ResumeLayout(false);
			this.tableLayoutPanelGroupBox.ResumeLayout(false);
			this.tableLayoutPanelGroupBox.PerformLayout();
			this.ResumeLayout(false);
		}
		
		private void TelvitiaAccessoryTagCodeUserControl_Load(System.Object sender, System.EventArgs e)
		{
			// Clears the shared thread-control events before the new thread exists, so signals
			// left set by an earlier thread are not seen by this one.
			Privotec.EventCmdThreadStopped.Reset();
			Privotec.EventStopCmdThread.Reset();
			Privotec.EventSuspendCmdThread.Reset();
			Privotec.EventCmdThreadSuspended.Reset();
			Privotec.EventResumeCmdThread.Reset();
			Privotec.CmdThread = new System.Threading.Thread(this.ThreadGet);
			// Fixes the worker's culture to en-GB so strings it formats do not follow the user's
			// locale.
			Privotec.CmdThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
			Privotec.CmdThread.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");
			Privotec.CmdThread.Start();
		}

		/// <summary>
		/// Polls the accessory's tag code: family, model, code, number (high byte first) and serial
		/// number. Without an accessory tag in the field the values show "--" until one comes.
		/// </summary>
		private unsafe void ThreadGet()
		{
			// Layout: byte 0 family, 1 model, 2–3 code, 4–5 number (high byte first), 6–9 serial
			// number.
			byte[] abCode = new byte[10];
			Privotec.PollCmdThread(this, delegate
			{
				PRIVOTEC_ErrorCodes eErrorCode;
				// Pins the array so the native call can write into it through the pointer.
				fixed (byte* pCode = abCode)
					eErrorCode = Module1.BLUEBOX_GetAccessoryTagCode(Privotec.Handle, pCode);
				bool fFound = eErrorCode == PRIVOTEC_ErrorCodes.Success;
				Module1.SetLabelTextThreadSafe(myLabelAccessoryFamilyValue, fFound ? abCode[0].ToString() : "--");
				Module1.SetLabelTextThreadSafe(myLabelAccessoryModelValue, fFound ? abCode[1].ToString() : "--");
				// Example: bytes 0x01 and 0x2C give 1 << 8 | 44 = 300.
				Module1.SetLabelTextThreadSafe(myLabelAccessoryCodeValue, fFound ? (abCode[2] << 8 | abCode[3]).ToString() : "--");
				Module1.SetLabelTextThreadSafe(myLabelAccessoryNumberValue, fFound ? (abCode[4] << 8 | abCode[5]).ToString() : "--");
				// Bytes 0A 1B 2C 3D become "0A-1B-2C-3D", then "0A1B2C3D" once the dashes are
				// removed.
				Module1.SetLabelTextThreadSafe(myLabelAccessorySerialNumberValue, fFound ? BitConverter.ToString(abCode, 6, 4).Replace("-", "") : "--");
				// Tag-not-found is passed on as Success, so a missing tag is not reported as an
				// error while its labels show "--".
				return Privotec.GetLibraryError("GetAccessoryTagCode", eErrorCode == PRIVOTEC_ErrorCodes.PRIVOTEC_ERROR_TAGNOTFOUND ? PRIVOTEC_ErrorCodes.Success : eErrorCode);
			});
		}
	}
}
