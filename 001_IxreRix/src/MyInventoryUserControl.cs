/*
 * An inventory panel that runs a request on a background thread and lists tag rows in a grid that
 * can be cleared or exported to CSV. buttonRequest_Click calls GetDataFields and DisableControls,
 * then starts ThreadRequest, which calls CallFunction once, or repeatedly while _IsRunning stays
 * true in infinite mode. After each call the ErrorCode picks the next step: success or lost
 * connection runs UpdateUserControl on the UI thread through Invoke, and any other code ends the
 * loop. CallFunction, GetDataFields and UpdateUserControl are empty virtual hooks here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using System.IO;

using Microsoft.VisualBasic;

namespace IxreRix
{
	public partial class MyInventoryUserControl : MyBaseUserControl
	{
		public MyInventoryUserControl(IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		} //New

		public MyInventoryUserControl(string groupBoxText)
		{
			InitializeComponent();
			// Backslashes become " - ", so "A\B" is shown as "A - B".
			this.groupBoxGeneric1.Text = groupBoxText.Replace(@"\", " - ");

			_IsRunning = false;

			_MethodName = string.Empty;

			_ControlEnable = new Dictionary<Control, bool>();
		} //New

		/// <summary>
		/// Read by the worker loop and written from both threads; clearing it ends the loop after
		/// the current pass.
		/// </summary>
		private bool _IsRunning;
		private string _MethodName;
		private BLUEBOX_ErrorCodes _ErrorCode;
		private Dictionary<Control, bool> _ControlEnable;
		#region "Public Members"
		public BLUEBOX_ErrorCodes ErrorCode
		{
					get
			{
				return _ErrorCode;
			} //Get
			set
			{
				_ErrorCode = value;
			} //Set
		} //ErrorCode

		public string MethodName
		{
					get
			{
				return _MethodName;
			} //Get
			set
			{
				_MethodName = value;
			} //Set
		} //MethodName
		#endregion

		/// <summary>
		/// Runs through Invoke when the worker ends; in infinite mode it turns the button text from
		/// "Stop" back to "Start".
		/// </summary>
		protected virtual void EnableControls()
		{

			if (checkBoxInfiniteReq.Checked == true)
			{
				buttonRequest.Text = "Start";
			} //If

			buttonRequest.Enabled = true;
			checkBoxInfiniteReq.Enabled = true;
			buttonExport.Enabled = true;
			buttonClear.Enabled = true;
		} //EnableControls

		protected virtual void DisableControls()
		{
			// In infinite mode Request stays enabled so a second click can stop the loop.
			if (!checkBoxInfiniteReq.Checked)
			{
				buttonRequest.Enabled = false;
			}
			checkBoxInfiniteReq.Enabled = false;
			buttonExport.Enabled = false;
			buttonClear.Enabled = false;
		} //DisableControls

		protected virtual void UpdateUserControl()
		{
		} //UpdateUserControl

		protected virtual void GetDataFields()
		{
		} //GetDataFields

		protected virtual void CallFunction()
		{
		}

		private void ThreadRequest()
		{
			Exception ex = null;
			// Starting from a failure code means that if CallFunction sets no code, the switch
			// default stops the loop and that code is reported.
			_ErrorCode = BLUEBOX_ErrorCodes.BLUEBOX_ERROR_FAILED_TO_INIT_CONTROL;
			_MethodName = string.Empty;

			try
			{
				MessageBoxManager.Register();
			}
			catch (NotSupportedException)
			{

			}

			try
			{
				{
					// A do-while makes CallFunction run at least once; with _IsRunning false
					// (single request) there is exactly one pass.
					do
					{
						CallFunction();

						switch (ErrorCode)
						{
							case BLUEBOX_ErrorCodes.BLUEBOX_ERROR_LOST_CONNECTION:
								this.Invoke(new MethodInvoker(UpdateUserControl));
								break;

							case BLUEBOX_ErrorCodes.BLUEBOX_ERROR_NONE:
								this.Invoke(new MethodInvoker(UpdateUserControl));
								break;

							default:
								this._IsRunning = false;
								break;
						}

						// Pauses 10 ms between passes.
						System.Threading.Thread.Sleep(10);
					} while (_IsRunning);
				}
			}
			catch (Exception exc)
			{
				ex = exc;
				MessageBox.Show($"{ex.Message}\n\n{ex.ToString()}", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				_IsRunning = false;

				// A lost connection is reported as no error; the loop has already refreshed the
				// display for it.
				if (_ErrorCode == BLUEBOX_ErrorCodes.BLUEBOX_ERROR_LOST_CONNECTION)
				{
					_ErrorCode = BLUEBOX_ErrorCodes.BLUEBOX_ERROR_NONE;
				}

				// Called on the worker thread, not through Invoke.
				OnAfterEnd();

				this.Invoke(new MethodInvoker(EnableControls));

				// Gets the method name and code left by the last CallFunction pass.
				Privotec.ShowLibraryError(_MethodName, _ErrorCode, this);
			}
		} //ThreadRequest

		/// <summary>
		/// Places a control in the 7-column inventory table at the given cell.
		/// </summary>
		public void AddControlToTableLayoutPanel(Control control, int column, int row, int columnSpan)
		{
			tableLayoutPanelInventory.Controls.Add(control, column, row);
			tableLayoutPanelInventory.SetColumnSpan(control, columnSpan);
		}

		protected virtual void buttonRequest_Click(object sender, System.EventArgs e)
		{
			const bool INFINITY_OPTION = true;

			// A click while running clears the flag and disables the button until EnableControls
			// runs after the loop exits.
			if (_IsRunning)
			{
				_IsRunning = false;
				buttonRequest.Enabled = false;
			}
			else
			{
				GetDataFields();
				DisableControls();

				if (checkBoxInfiniteReq.Checked == INFINITY_OPTION)
				{
					_IsRunning = true;
					buttonRequest.Text = "Stop";
				}

				OnBeforeBegin();

				Thread myThread = new Thread(ThreadRequest);
				// The worker formats and parses with en-GB regardless of the machine culture.
				myThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
				myThread.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");
				myThread.Start();
			}
		} //buttonRequest_Click

		private void checkBoxInfiniteReq_CheckedChanged(object sender, System.EventArgs e)
		{
			const bool INFINITY_OPTION = true;
			// The button reads "Start" in infinite mode and "Request" otherwise.
			if (checkBoxInfiniteReq.Checked == INFINITY_OPTION)
			{
				buttonRequest.Text = "Start";
			}
			else
			{
				buttonRequest.Text = "Request";
			} //If
		} //checkBoxInfiniteReq_CheckedChanged

		private void buttonClear_Click(object sender, System.EventArgs e)
		{
			dataGridViewTagCode.Rows.Clear();
			labelTagCount.Text = "Tag Count: 0";
		}

		private void buttonExport_Click(object sender, System.EventArgs e)
		{
			// Parts are not zero-padded: month 3, day 7, hour 9 and minute 5 give "_3_7_9_5.csv"
			// after the year.
			saveFileDialogExport.FileName = string.Format("Iventory_{0}_{1}_{2}_{3}_{4}.csv",
				new object[] { DateTime.Now.Year.ToString(),
							   DateTime.Now.Month.ToString(),
							   DateTime.Now.Day.ToString(),
							   DateTime.Now.Hour.ToString(),
							   DateTime.Now.Minute.ToString() });
			saveFileDialogExport.ShowDialog();
		}

		private void saveFileDialogExport_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Runs only after the user confirms a name; the writer is closed in finally even if a
			// row fails.
			StreamWriter writer = new StreamWriter(saveFileDialogExport.FileName);
			try
			{
				string line;
				writer.WriteLine("Tag Code;Tag Type;Antenna;Read Count");
				// Rows go out in grid order with fields matching the header, hidden columns
				// included.
				for (int i = 0; i < dataGridViewTagCode.Rows.Count; i++)
				{
					line = $"{dataGridViewTagCode[columnTagCode.Index, i].Value.ToString()}";
					line += $";{dataGridViewTagCode[columnTagType.Index, i].Value.ToString()}";
					// Only the first character of the antenna cell is written, so "12" becomes
					// "1".
					line += $";{dataGridViewTagCode[columnAntenna.Index, i].Value.ToString().Substring(0, 1)}";
					line += $";{dataGridViewTagCode[columnReadCount.Index, i].Value.ToString()}";
					writer.WriteLine(line);
				}
			}
			finally
			{
				writer.Close();
			}
		}
		#region Dispose method

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					if (components != null)
						components.Dispose();
				}
				finally
				{
					// The base is disposed even if disposing the components throws.
					base.Dispose(disposing);
				}
			}
			else
			{
				base.Dispose(disposing);
			}
		}
		#endregion
	}

	#region User Control Designer Generated UI-Layout Functions
	partial class MyInventoryUserControl
	{
		//Required By the Designer
		private System.ComponentModel.Container components = null;

		//NOTE: The following procedure is required by the Designer
		//It can be modified using the Designer.  
		//Do not modify it using the code editor.

		#region Windows Form Designer generated code
		protected System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
		protected System.Windows.Forms.GroupBox groupBoxGeneric1;
		protected System.Windows.Forms.TableLayoutPanel tableLayoutPanelInventory;
		protected System.Windows.Forms.SaveFileDialog saveFileDialogExport;
		protected System.Windows.Forms.Button buttonRequest;
		protected System.Windows.Forms.CheckBox checkBoxInfiniteReq;
		protected System.Windows.Forms.Button buttonClear;
		protected System.Windows.Forms.Button buttonExport;
		protected System.Windows.Forms.Label labelTagCount;
		protected System.Windows.Forms.DataGridView dataGridViewTagCode;
		protected System.Windows.Forms.DataGridViewTextBoxColumn columnFlag;
		protected System.Windows.Forms.DataGridViewTextBoxColumn columnTagType;
		protected System.Windows.Forms.DataGridViewTextBoxColumn columnAntenna;
		protected System.Windows.Forms.DataGridViewTextBoxColumn columnTagCode;
		protected System.Windows.Forms.DataGridViewTextBoxColumn columnDescription;
		protected System.Windows.Forms.DataGridViewTextBoxColumn columnReadCount;

		/// <summary>
		/// A 4-column main table holds the group box across the top row and the four buttons below
		/// it; inside, a 7-column table holds the grid and the tag count label, and of the six grid
		/// columns only Antenna and Description are visible.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			tableLayoutPanelMain = new TableLayoutPanel();
			buttonExport = new Button();
			buttonClear = new Button();
			checkBoxInfiniteReq = new CheckBox();
			buttonRequest = new Button();
			groupBoxGeneric1 = new GroupBox();
			tableLayoutPanelInventory = new TableLayoutPanel();
			dataGridViewTagCode = new DataGridView();
			columnFlag = new DataGridViewTextBoxColumn();
			columnTagType = new DataGridViewTextBoxColumn();
			columnAntenna = new DataGridViewTextBoxColumn();
			columnTagCode = new DataGridViewTextBoxColumn();
			columnDescription = new DataGridViewTextBoxColumn();
			columnReadCount = new DataGridViewTextBoxColumn();
			labelTagCount = new Label();
			saveFileDialogExport = new SaveFileDialog();
			tableLayoutPanelMain.SuspendLayout();
			groupBoxGeneric1.SuspendLayout();
			tableLayoutPanelInventory.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)dataGridViewTagCode).BeginInit();
			SuspendLayout();
			// 
			// tableLayoutPanelMain
			// 
			tableLayoutPanelMain.ColumnCount = 4;
			tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanelMain.Controls.Add(buttonExport, 3, 1);
			tableLayoutPanelMain.Controls.Add(buttonClear, 2, 1);
			tableLayoutPanelMain.Controls.Add(checkBoxInfiniteReq, 1, 1);
			tableLayoutPanelMain.Controls.Add(buttonRequest, 0, 1);
			tableLayoutPanelMain.Controls.Add(groupBoxGeneric1, 0, 0);
			tableLayoutPanelMain.Dock = DockStyle.Fill;
			tableLayoutPanelMain.Location = new Point(0, 0);
			tableLayoutPanelMain.Margin = new Padding(0);
			tableLayoutPanelMain.Name = "tableLayoutPanelMain";
			tableLayoutPanelMain.RowCount = 2;
			tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanelMain.RowStyles.Add(new RowStyle());
			tableLayoutPanelMain.Size = new Size(450, 380);
			tableLayoutPanelMain.TabIndex = 5;
			// 
			// buttonExport
			// 
			buttonExport.Dock = DockStyle.Fill;
			buttonExport.Location = new Point(347, 342);
			buttonExport.Name = "buttonExport";
			buttonExport.Size = new Size(100, 35);
			buttonExport.TabIndex = 7;
			buttonExport.Text = "Export";
			buttonExport.UseVisualStyleBackColor = true;
			buttonExport.Click += buttonExport_Click;
			// 
			// buttonClear
			// 
			buttonClear.Dock = DockStyle.Fill;
			buttonClear.Location = new Point(241, 342);
			buttonClear.Name = "buttonClear";
			buttonClear.Size = new Size(100, 35);
			buttonClear.TabIndex = 6;
			buttonClear.Text = "Clear";
			buttonClear.UseVisualStyleBackColor = true;
			buttonClear.Click += buttonClear_Click;
			// 
			// checkBoxInfiniteReq
			// 
			checkBoxInfiniteReq.AutoSize = true;
			checkBoxInfiniteReq.Dock = DockStyle.Fill;
			checkBoxInfiniteReq.Location = new Point(112, 344);
			checkBoxInfiniteReq.Margin = new Padding(6, 5, 6, 5);
			checkBoxInfiniteReq.Name = "checkBoxInfiniteReq";
			checkBoxInfiniteReq.Size = new Size(120, 31);
			checkBoxInfiniteReq.TabIndex = 4;
			checkBoxInfiniteReq.Text = "Infinite Request";
			checkBoxInfiniteReq.UseVisualStyleBackColor = true;
			checkBoxInfiniteReq.CheckedChanged += checkBoxInfiniteReq_CheckedChanged;
			// 
			// buttonRequest
			// 
			buttonRequest.Dock = DockStyle.Fill;
			buttonRequest.Location = new Point(3, 342);
			buttonRequest.Name = "buttonRequest";
			buttonRequest.Size = new Size(100, 35);
			buttonRequest.TabIndex = 3;
			buttonRequest.Text = "Request";
			buttonRequest.UseVisualStyleBackColor = true;
			buttonRequest.Click += buttonRequest_Click;
			// 
			// groupBoxGeneric1
			// 
			tableLayoutPanelMain.SetColumnSpan(groupBoxGeneric1, 4);
			groupBoxGeneric1.Controls.Add(tableLayoutPanelInventory);
			groupBoxGeneric1.Dock = DockStyle.Fill;
			groupBoxGeneric1.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			groupBoxGeneric1.Location = new Point(0, 0);
			groupBoxGeneric1.Margin = new Padding(0, 0, 0, 10);
			groupBoxGeneric1.Name = "groupBoxGeneric1";
			groupBoxGeneric1.Padding = new Padding(10);
			groupBoxGeneric1.Size = new Size(450, 329);
			groupBoxGeneric1.TabIndex = 1;
			groupBoxGeneric1.TabStop = false;
			// 
			// tableLayoutPanelInventory
			// 
			tableLayoutPanelInventory.AutoScroll = true;
			tableLayoutPanelInventory.ColumnCount = 7;
			tableLayoutPanelInventory.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
			tableLayoutPanelInventory.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15F));
			tableLayoutPanelInventory.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15F));
			tableLayoutPanelInventory.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
			tableLayoutPanelInventory.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
			tableLayoutPanelInventory.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15F));
			tableLayoutPanelInventory.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15F));
			tableLayoutPanelInventory.Controls.Add(dataGridViewTagCode, 0, 1);
			tableLayoutPanelInventory.Controls.Add(labelTagCount, 0, 2);
			tableLayoutPanelInventory.Dock = DockStyle.Fill;
			tableLayoutPanelInventory.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			tableLayoutPanelInventory.Location = new Point(10, 25);
			tableLayoutPanelInventory.Margin = new Padding(0);
			tableLayoutPanelInventory.Name = "tableLayoutPanelInventory";
			tableLayoutPanelInventory.RowCount = 3;
			tableLayoutPanelInventory.RowStyles.Add(new RowStyle());
			tableLayoutPanelInventory.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanelInventory.RowStyles.Add(new RowStyle());
			tableLayoutPanelInventory.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			tableLayoutPanelInventory.Size = new Size(430, 294);
			tableLayoutPanelInventory.TabIndex = 1;
			// 
			// dataGridViewTagCode
			// 
			dataGridViewTagCode.AllowUserToAddRows = false;
			dataGridViewTagCode.AllowUserToDeleteRows = false;
			dataGridViewTagCode.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
			dataGridViewTagCode.BackgroundColor = System.Drawing.SystemColors.ControlLight;
			dataGridViewTagCode.BorderStyle = BorderStyle.Fixed3D;
			dataGridViewTagCode.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
			dataGridViewTagCode.ColumnHeadersHeight = 30;
			dataGridViewTagCode.ColumnHeadersVisible = false;
			dataGridViewTagCode.Columns.AddRange(new DataGridViewColumn[] { columnFlag, columnTagType, columnAntenna, columnTagCode, columnDescription, columnReadCount });
			tableLayoutPanelInventory.SetColumnSpan(dataGridViewTagCode, 7);
			dataGridViewTagCode.Dock = DockStyle.Fill;
			dataGridViewTagCode.GridColor = System.Drawing.SystemColors.ControlLight;
			dataGridViewTagCode.Location = new Point(10, 10);
			dataGridViewTagCode.Margin = new Padding(10);
			dataGridViewTagCode.Name = "dataGridViewTagCode";
			dataGridViewTagCode.ReadOnly = true;
			dataGridViewTagCode.RowHeadersVisible = false;
			dataGridViewTagCode.RowTemplate.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewTagCode.RowTemplate.DefaultCellStyle.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			dataGridViewTagCode.RowTemplate.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
			dataGridViewTagCode.RowTemplate.DividerHeight = 10;
			dataGridViewTagCode.RowTemplate.Height = 65;
			dataGridViewTagCode.RowTemplate.ReadOnly = true;
			dataGridViewTagCode.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			dataGridViewTagCode.Size = new Size(410, 240);
			dataGridViewTagCode.TabIndex = 5;
			// 
			// columnFlag
			// 
			columnFlag.HeaderText = "Flag";
			columnFlag.Name = "columnFlag";
			columnFlag.ReadOnly = true;
			columnFlag.Visible = false;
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
			// columnReadCount
			// 
			columnReadCount.HeaderText = "Read Count";
			columnReadCount.Name = "columnReadCount";
			columnReadCount.ReadOnly = true;
			columnReadCount.Visible = false;
			// 
			// labelTagCount
			// 
			labelTagCount.AutoSize = true;
			tableLayoutPanelInventory.SetColumnSpan(labelTagCount, 7);
			labelTagCount.Dock = DockStyle.Fill;
			labelTagCount.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			labelTagCount.Location = new Point(10, 270);
			labelTagCount.Margin = new Padding(10);
			labelTagCount.Name = "labelTagCount";
			labelTagCount.Size = new Size(410, 14);
			labelTagCount.TabIndex = 4;
			labelTagCount.Text = "Tag Count: 0";
			labelTagCount.TextAlign = ContentAlignment.BottomCenter;
			// 
			// saveFileDialogExport
			// 
			saveFileDialogExport.Filter = "CSV files (*.csv)|*.csv";
			saveFileDialogExport.InitialDirectory = "c:\\";
			saveFileDialogExport.RestoreDirectory = true;
			saveFileDialogExport.SupportMultiDottedExtensions = true;
			saveFileDialogExport.FileOk += saveFileDialogExport_FileOk;
			// 
			// MyInventoryUserControl
			// 
			Controls.Add(tableLayoutPanelMain);
			Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			Margin = new Padding(0);
			Name = "MyInventoryUserControl";
			Size = new Size(450, 380);
			tableLayoutPanelMain.ResumeLayout(false);
			tableLayoutPanelMain.PerformLayout();
			groupBoxGeneric1.ResumeLayout(false);
			tableLayoutPanelInventory.ResumeLayout(false);
			tableLayoutPanelInventory.PerformLayout();
			((System.ComponentModel.ISupportInitialize)dataGridViewTagCode).EndInit();
			ResumeLayout(false);
		}
		#endregion
	}
	#endregion
}
