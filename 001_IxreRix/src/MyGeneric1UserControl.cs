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
	public class MyGeneric1UserControl : IxreRix.MyBaseUserControl
	{
		/// <summary>
		/// Comments for MyGeneric1UserControl follow; class-level notes are placed above its first
		/// field.
		/// </summary>
		protected System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
		protected System.Windows.Forms.GroupBox groupBoxGeneric1;
		protected System.Windows.Forms.TableLayoutPanel tableLayoutPanelGeneric1;
		protected System.Windows.Forms.Button button1;

		private PRIVOTEC_ErrorCodes _ErrorCode;
		private string _MethodName;
		private Dictionary<System.Windows.Forms.Control, bool> _ControlEnable;

		#region Components Designer generated code
		private System.ComponentModel.Container components = null;

		public MyGeneric1UserControl(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}

		public MyGeneric1UserControl(string groupBoxText, string button1Text)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.Text = "PRIVOTEC Show";
			// Each backslash in the title is shown as " - ", so "A\B" becomes "A - B".
			this.groupBoxGeneric1.Text = groupBoxText.Replace("\\", " - ");
			this.button1.Text = button1Text;

			this._MethodName = String.Empty;
			this._ControlEnable = new Dictionary<System.Windows.Forms.Control, bool>();
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing )
		{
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
			this.groupBoxGeneric1 = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanelGeneric1 = new System.Windows.Forms.TableLayoutPanel();
			this.button1 = new System.Windows.Forms.Button();
			this.tableLayoutPanelMain.SuspendLayout();
			this.groupBoxGeneric1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanelMain
			// 
			this.tableLayoutPanelMain.ColumnCount = 3;
			this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanelMain.Controls.Add(this.groupBoxGeneric1, 0, 0);
			this.tableLayoutPanelMain.Controls.Add(this.button1, 1, 1);
			this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
			this.tableLayoutPanelMain.RowCount = 2;
			this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelMain.Size = new System.Drawing.Size(450, 380);
			this.tableLayoutPanelMain.TabIndex = 4;
			// 
			// groupBoxGeneric1
			// 
			this.tableLayoutPanelMain.SetColumnSpan(this.groupBoxGeneric1, 3);
			this.groupBoxGeneric1.Controls.Add(this.tableLayoutPanelGeneric1);
			this.groupBoxGeneric1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxGeneric1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBoxGeneric1.Location = new System.Drawing.Point(0, 0);
			this.groupBoxGeneric1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
			this.groupBoxGeneric1.Name = "groupBoxGeneric1";
			this.groupBoxGeneric1.Padding = new System.Windows.Forms.Padding(10);
			this.groupBoxGeneric1.Size = new System.Drawing.Size(450, 329);
			this.groupBoxGeneric1.TabIndex = 1;
			this.groupBoxGeneric1.TabStop = false;
			// 
			// tableLayoutPanelGeneric1
			// 
			this.tableLayoutPanelGeneric1.AutoScroll = true;
			this.tableLayoutPanelGeneric1.ColumnCount = 7;
			this.tableLayoutPanelGeneric1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.tableLayoutPanelGeneric1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
			this.tableLayoutPanelGeneric1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
			this.tableLayoutPanelGeneric1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelGeneric1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.tableLayoutPanelGeneric1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
			this.tableLayoutPanelGeneric1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
			this.tableLayoutPanelGeneric1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelGeneric1.Font = new System.Drawing.Font("Tahoma", 9F);
			this.tableLayoutPanelGeneric1.Location = new System.Drawing.Point(10, 25);
			this.tableLayoutPanelGeneric1.Name = "tableLayoutPanelGeneric1";
			this.tableLayoutPanelGeneric1.Padding = new System.Windows.Forms.Padding(6, 5, 6, 5);
			this.tableLayoutPanelGeneric1.RowCount = 1;
			this.tableLayoutPanelGeneric1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelGeneric1.Size = new System.Drawing.Size(430, 294);
			this.tableLayoutPanelGeneric1.TabIndex = 1;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(175, 342);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(100, 35);
			this.button1.TabIndex = 2;
			this.button1.Text = "1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// MyGeneric1UserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanelMain);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "MyGeneric1UserControl";
			this.Size = new System.Drawing.Size(450, 380);
			this.tableLayoutPanelMain.ResumeLayout(false);
			this.groupBoxGeneric1.ResumeLayout(false);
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
		protected virtual void EnableControls()
		{
			// Every control in the grid must have an entry from the last DisableControls; a
			// control added while the inputs are locked has no key, and the lookup throws.
			foreach(Control c in this.tableLayoutPanelGeneric1.Controls)
				Module1.SetControlEnabledThreadSafe(c, this._ControlEnable[c]);
			Module1.SetControlEnabledThreadSafe(this.button1, true);
		}

		protected virtual void DisableControls()
		{
			// A new map is built on every press, so the saved states always come from the latest
			// lock, never an older one.
			this._ControlEnable = new Dictionary<System.Windows.Forms.Control, bool>();
			foreach(Control c in this.tableLayoutPanelGeneric1.Controls)
			{
				this._ControlEnable.Add(c, c.Enabled);
				c.Enabled = false;
			}

			button1.Enabled = false;
		}

		protected virtual void UpdateUserControl()
		{
			// This function will execute after a successfull of void CallFunction1(); 
			// Add any event to reload the grid '
		}
		#endregion

		#region VIRTUAL Subroutines & Functions
		protected virtual void GetDataFields()
		{
			// This function will execute before void CallFunction1(); 
			// Use this function to retrieve data from the textboxes and other controls 
		}
		protected virtual void CallFunction1()
		{
			// write the corresponding Privotec function based on the information supplied by the user
		}
		#endregion

		#region Buttons
		/// <summary>
		/// Runs on the worker thread started by button1_Click, not on the UI thread, so only the
		/// Invoke call below touches the panel through the UI thread.
		/// </summary>
		private void ThreadButton1()
		{
			this.ThreadFunction(new MethodInvoker(this.CallFunction1), new MethodInvoker(this.UpdateUserControl));
		}

		/// <summary>
		/// The body of the panel's worker threads: function makes the library call (setting
		/// ErrorCode and MethodName), update runs on the UI thread after a success.
		/// </summary>
		private void ThreadFunction(MethodInvoker function, MethodInvoker update)
		{
			Exception X = null;
			// This is reset before each call, so an override of CallFunction1 must set ErrorCode
			// to Success, or UpdateUserControl never runs.
			this._ErrorCode = PRIVOTEC_ErrorCodes.NotCalledYet;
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
				// An override sets MethodName to the library call it made; if it stays empty, no
				// library error is shown afterwards.
				function();

				if (this._ErrorCode == PRIVOTEC_ErrorCodes.Success)
					this.Invoke(update);  
			}
			catch(Exception Ex)
			{
				X = Ex;
				// A thrown exception skips UpdateUserControl, but the finally block still unlocks
				// the inputs.
				MessageBox.Show(X.Message + "\n\n" + X.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				this.OnAfterEnd();
				// This restores each field to the enabled state saved by DisableControls, so a
				// field that was disabled before the press stays disabled.
				this.EnableControls();

				if (!String.IsNullOrEmpty(this._MethodName))
					Privotec.ShowLibraryError(this._MethodName, this._ErrorCode, this);
			}
		}

		/// <summary>
		/// The body of the tag panels' search threads: finds the first tag of the command's family
		/// on the antenna chosen in antenna (none when that combo is not placed: the _n commands),
		/// keeps its ID in Privotec.Id and hands it to found on the UI thread.
		/// </summary>
		protected void SearchTagID(string command, MyComboBox antenna, EventHandler found)
		{
			this.ThreadFunction(delegate
			{
				PRIVOTEC_Antenna eAntenna = PRIVOTEC_Antenna.ANTENNA_NONE;
				if (this.tableLayoutPanelGeneric1.Contains(antenna))
					eAntenna = (PRIVOTEC_Antenna)antenna.ItemsCollection[Module1.GetComboBoxSelectedIndexThreadSafe(antenna)].Key;
				this._ErrorCode = TagIDSearchUserControl.Search(command, eAntenna, out this._MethodName);
			}, delegate { found(this, EventArgs.Empty); });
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
			// Column and row are 0 based, and the column comes before the row here, unlike the
			// order in the parameter docs above.
			this.tableLayoutPanelGeneric1.Controls.Add(control, column,row);
			this.tableLayoutPanelGeneric1.SetColumnSpan(control,columnSpan);
		}

		/// <summary>
		/// The key of the item chosen in a combo of the panel, or defaultKey when the command does
		/// not place that combo (which then has no selection).
		/// </summary>
		protected int GetSelectedKey(MyComboBox comboBox, int defaultKey)
		{
			return this.tableLayoutPanelGeneric1.Contains(comboBox) ? (int)comboBox.SelectedValue : defaultKey;
		}

		/// <summary>
		/// Rebuilds the grid of a multi-page panel after its page number, size or count changed:
		/// one row of the page size (when the command places that combo) for each page.
		/// </summary>
		protected void SetDataGridViewRows(HexDataGridView grid, string word, MyComboBox pageNo, MyComboBox pageSize, MyComboBox pageCount)
		{
			if (pageNo.SelectedValue == null || pageCount.SelectedValue == null)
				return;
			grid.MaxBytes = this.GetSelectedKey(pageSize, grid.MaxBytes);
			grid.SetRows(word, (int)pageNo.SelectedValue, (int)pageCount.SelectedValue);
		}
		#endregion

		#region UserControls Events
		protected override void OnValidityChanged(object sender, ValidityChangedEventArgs e)
		{
			base.OnValidityChanged(sender, e);
		
			// A validity change from the fields turns button1 on or off independently of the lock
			// taken during a call.
			this.button1.Enabled = e.AllValid;

		}
		#endregion

		#region Events
		protected virtual void button1_Click(object sender, System.EventArgs e)
		{
			// Field values are read on the UI thread before the worker starts, because the worker
			// does not read the controls itself.
			GetDataFields();

			// First disable controls before calling the Privotec function within a thread!
			DisableControls();
			OnBeforeBegin();

			Thread workerThread = new Thread(new ThreadStart(this.ThreadButton1));
			// The library call runs under the en-GB culture whatever the user's settings are, so
			// number and date formatting on that thread stays fixed.
			workerThread.CurrentCulture = new CultureInfo("en-GB");
			workerThread.CurrentUICulture = new CultureInfo("en-GB");
			workerThread.Start();
		}
		#endregion
	}
}
