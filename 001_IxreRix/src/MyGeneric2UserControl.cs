/*
 * A Windows Forms panel with two buttons, each running its own overridable library call on a
 * background thread. A click gathers input through GetDataFields1 or GetDataFields2. It then
 * disables the inner table's controls and both buttons, remembering each control's prior Enabled
 * state, raises OnBeforeBegin and starts a worker thread. The worker runs CallFunction1 or
 * CallFunction2, which are expected to set _ErrorCode and _MethodName. On Success, the matching
 * UpdateUserControl runs on the UI thread through Invoke. Afterwards OnAfterEnd is raised, the
 * controls are restored and the library error display is called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using IxreRix.Events;

namespace IxreRix
{
	/// <summary>
	/// Summary description for UserControl.
	/// </summary>
	public class MyGeneric2UserControl : IxreRix.MyBaseUserControl
	{
		protected System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
		protected System.Windows.Forms.GroupBox groupBoxGeneric2;
		protected System.Windows.Forms.TableLayoutPanel tableLayoutPanelGeneric2;
		protected System.Windows.Forms.Button button1;
		protected System.Windows.Forms.Button button2;

		/// <summary>
		/// Set by the CallFunction overrides on the worker thread; the worker compares it with
		/// Success to decide whether the UI refresh runs.
		/// </summary>
		private PRIVOTEC_ErrorCodes _ErrorCode;
		private string _MethodName;
		/// <summary>
		/// Holds the Enabled state of each inner-table control, captured by DisableControls and
		/// read back by EnableControls. A control added to the table while a call runs has no
		/// entry, so the lookup in EnableControls would throw KeyNotFoundException.
		/// </summary>
		private Dictionary<System.Windows.Forms.Control, bool> _ControlEnable;

		#region Components Designer generated code
		private System.ComponentModel.Container components = null;

		public MyGeneric2UserControl(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}

		public MyGeneric2UserControl(string groupBoxText, string button1Text, string button2Text)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.Text = "PRIVOTEC Show";
			// Backslashes in the caption become " - ", so "Tags\Read" shows as "Tags - Read".
			this.groupBoxGeneric2.Text = groupBoxText.Replace("\\", " - ");
			this.button1.Text = button1Text;
			this.button2.Text = button2Text;

			this._MethodName = String.Empty;
			this._ControlEnable = new Dictionary<System.Windows.Forms.Control, bool>();
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing )
		{
			// Both branches end in base.Dispose; only a disposing call also releases the
			// components container, which InitializeComponent never creates, so it is null here.
			if (disposing)
			{
				if (components != null)
					components.Dispose();

				base.Dispose(disposing);
			}
			else
			{
				base.Dispose(disposing);
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
			this.groupBoxGeneric2 = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanelGeneric2 = new System.Windows.Forms.TableLayoutPanel();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.tableLayoutPanelMain.SuspendLayout();
			this.groupBoxGeneric2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanelMain
			// 
			this.tableLayoutPanelMain.ColumnCount = 4;
			this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanelMain.Controls.Add(this.groupBoxGeneric2, 0, 0);
			this.tableLayoutPanelMain.Controls.Add(this.button1, 1, 1);
			this.tableLayoutPanelMain.Controls.Add(this.button2, 2, 1);
			this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
			this.tableLayoutPanelMain.RowCount = 2;
			this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanelMain.Size = new System.Drawing.Size(450, 380);
			this.tableLayoutPanelMain.TabIndex = 4;
			// 
			// groupBoxGeneric2
			// 
			this.tableLayoutPanelMain.SetColumnSpan(this.groupBoxGeneric2, 4);
			this.groupBoxGeneric2.Controls.Add(this.tableLayoutPanelGeneric2);
			this.groupBoxGeneric2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxGeneric2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBoxGeneric2.Location = new System.Drawing.Point(0, 0);
			this.groupBoxGeneric2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
			this.groupBoxGeneric2.Name = "groupBoxGeneric2";
			this.groupBoxGeneric2.Padding = new System.Windows.Forms.Padding(10);
			this.groupBoxGeneric2.Size = new System.Drawing.Size(450, 329);
			this.groupBoxGeneric2.TabIndex = 1;
			this.groupBoxGeneric2.TabStop = false;
			// 
			// tableLayoutPanelGeneric2
			// 
			this.tableLayoutPanelGeneric2.AutoScroll = true;
			this.tableLayoutPanelGeneric2.ColumnCount = 7;
			this.tableLayoutPanelGeneric2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.tableLayoutPanelGeneric2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
			this.tableLayoutPanelGeneric2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
			this.tableLayoutPanelGeneric2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelGeneric2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.tableLayoutPanelGeneric2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
			this.tableLayoutPanelGeneric2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
			this.tableLayoutPanelGeneric2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelGeneric2.Font = new System.Drawing.Font("Tahoma", 9F);
			this.tableLayoutPanelGeneric2.Location = new System.Drawing.Point(10, 25);
			this.tableLayoutPanelGeneric2.Name = "tableLayoutPanelGeneric2";
			this.tableLayoutPanelGeneric2.Padding = new System.Windows.Forms.Padding(6, 5, 6, 5);
			this.tableLayoutPanelGeneric2.RowCount = 1;
			this.tableLayoutPanelGeneric2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelGeneric2.Size = new System.Drawing.Size(430, 294);
			this.tableLayoutPanelGeneric2.TabIndex = 1;
			// 
			// button1
			// 
			this.button1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.button1.Location = new System.Drawing.Point(122, 342);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(100, 35);
			this.button1.TabIndex = 2;
			this.button1.Text = "1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.button2.Location = new System.Drawing.Point(228, 342);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(100, 35);
			this.button2.TabIndex = 3;
			this.button2.Text = "2";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// MyGeneric2UserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanelMain);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "MyGeneric2UserControl";
			this.Size = new System.Drawing.Size(450, 380);
			this.tableLayoutPanelMain.ResumeLayout(false);
			this.groupBoxGeneric2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Public Properties 
		public PRIVOTEC_ErrorCodes ErrorCode
		{
			get
			{
				return this._ErrorCode;
			}
			set
			{
				this._ErrorCode = value;
			}
		}
		public string MethodName
		{
			get
			{
				return this._MethodName;
			}
			set
			{
				this._MethodName = value;
			}
		}

		#endregion

		#region Public Methods
		/// <summary>
		/// Called on the worker thread from a finally block, hence the thread-safe setter. Each
		/// inner control gets back the state saved by DisableControls, while both buttons are
		/// re-enabled whatever that state was.
		/// </summary>
		protected virtual void EnableControls()
		{
			foreach(Control c in this.tableLayoutPanelGeneric2.Controls)
				Module1.SetControlEnabledThreadSafe(c, this._ControlEnable[c]);
			Module1.SetControlEnabledThreadSafe(this.button1, true);
			Module1.SetControlEnabledThreadSafe(this.button2, true);
		}

		protected virtual void DisableControls()
		{
			// A new dictionary on each call, so the states saved are those at this click. This
			// method sets Enabled directly, so it must run on the UI thread before the worker
			// starts.
			this._ControlEnable = new Dictionary<System.Windows.Forms.Control, bool>();
			foreach(Control c in this.tableLayoutPanelGeneric2.Controls)
			{
				this._ControlEnable.Add(c, c.Enabled);
				c.Enabled = false;
			}

			button1.Enabled = false;
			button2.Enabled = false;
		}

		protected virtual void UpdateUserControl1()
		{
			// This function will execute after a successfull of void CallFunction1(); 
			// Add any event to reload the grid '
		}
		protected virtual void UpdateUserControl2()
		{
			// This function will execute after a successfull of void CallFunction2(); 
			// Add any event to reload the grid '
		}
		#endregion

		#region VIRTUAL Subroutines & Functions
		protected virtual void GetDataFields1()
		{
			// This function will execute before void CallFunction1(); 
			// Use this function to retrieve data from the textboxes and other controls 
		}
		protected virtual void GetDataFields2()
		{
			// This function will execute before void CallFunction2(); 
			// Use this function to retrieve data from the textboxes and other controls 
		}
		protected virtual void CallFunction1()
		{
			// write the corresponding Privotec function based on the information supplied by the user
		}
		protected virtual void CallFunction2()
		{
			// write the corresponding Privotec function based on the information supplied by the user
		}
		#endregion

		#region Buttons
		/// <summary>
		/// Body of the worker thread started by button1_Click.
		/// </summary>
		protected virtual void ThreadButton1()
		{
			Exception X = null;
			this._MethodName = String.Empty;
			try 
			{
				// Registration is attempted on every run; a NotSupportedException is swallowed so
				// that message boxes still appear with default styling.
				MessageBoxManager.Register();
			}
			catch(NotSupportedException)
			{
				// MessageBox buttons custom coloring is not supported!
			}

			try
			{
				this.CallFunction1();

				// Invoke blocks the worker until UpdateUserControl1 finishes on the UI thread, so
				// the refresh completes before EnableControls runs.
				if (this._ErrorCode == PRIVOTEC_ErrorCodes.Success)
					this.Invoke(new MethodInvoker(this.UpdateUserControl1));  
			}
			catch(Exception Ex)
			{
				X = Ex;
				MessageBox.Show(X.Message + "\n\n" + X.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// The finally block runs after both success and an exception, so OnAfterEnd is
				// always raised and the controls are always restored.
				this.OnAfterEnd();
				this.EnableControls();

				// Called with whatever _MethodName and _ErrorCode the call left, including an
				// empty name when CallFunction1 set none.
				Privotec.ShowLibraryError(this._MethodName, this._ErrorCode, this);
			}
		}
		/// <summary>
		/// Same flow as ThreadButton1, but for the second call and its refresh.
		/// </summary>
		protected virtual void ThreadButton2()
		{
			Exception X = null;
			this._MethodName = String.Empty;
			try 
			{
				MessageBoxManager.Register();
			}
			catch(NotSupportedException)
			{
				// MessageBox buttons custom coloring is not supported!
			}

			try
			{
				this.CallFunction2();

				if (this._ErrorCode == PRIVOTEC_ErrorCodes.Success)
					this.Invoke(new MethodInvoker(this.UpdateUserControl2));
			}
			catch(Exception Ex)
			{
				X = Ex;
				MessageBox.Show(X.Message + "\n\n" + X.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				this.OnAfterEnd();
				this.EnableControls();

				Privotec.ShowLibraryError(this._MethodName, this._ErrorCode, this);
			}
		}
		#endregion

		#region Utility Functions
		/// <summary>
		/// Adds a control to our TableLayoutPanel 
		/// </summary>
		/// <param name="control">The control to add</param>
		/// <param name="row">The row (0 based) to add</param>
		/// <param name="column">The column (0 based) to add</param>
		/// <param name="columnSpan">How many columns to take up</param>
		public void AddControlToTableLayoutPanel(Control control, int column, int row, int columnSpan)
		{
			this.tableLayoutPanelGeneric2.Controls.Add(control, column,row);
			this.tableLayoutPanelGeneric2.SetColumnSpan(control,columnSpan);
		}
		#endregion

		#region Events
		protected virtual void button1_Click(object sender, System.EventArgs e)
		{
			// Inputs are read on the UI thread before the worker starts, so the worker does not
			// touch controls to get them.
			GetDataFields1();

			// First disable controls before calling the Privotec function within a thread!
			DisableControls();
			OnBeforeBegin();

			Thread workerThread = new Thread(new ThreadStart(this.ThreadButton1));
			// The worker gets en-GB culture, so number and date formatting inside the call does
			// not follow the machine's regional settings.
			workerThread.CurrentCulture = new CultureInfo("en-GB");
			workerThread.CurrentUICulture = new CultureInfo("en-GB");
			workerThread.Start();
		}
		protected virtual void button2_Click(object sender, System.EventArgs e)
		{
			GetDataFields2();

			// First disable controls before calling the Privotec function within a thread!
			DisableControls();
			OnBeforeBegin();

			Thread workerThread = new Thread(new ThreadStart(this.ThreadButton2));
			workerThread.CurrentCulture = new CultureInfo("en-GB");
			workerThread.CurrentUICulture = new CultureInfo("en-GB");
			workerThread.Start();
		}
		#endregion
	}
}
