/*
 * A WinForms control that asks a reader library, on a worker thread, for the tags in its field and
 * keeps a grid of them. Each round adds rows for new tags and raises the read count of rows seen
 * again. Rows seen this round turn green and rows not seen turn red. The Request button runs one
 * request; with the infinite box checked it starts a loop that runs until Stop or a library error,
 * and _IsRunning is the flag the UI thread and the worker share for this. The static RequestTags
 * turns the library's native tag list into string rows and frees it, and RunJob wraps a job so its
 * end callback and error report always run. The grid can be cleared or exported to a
 * semicolon-separated file.
 */
using System;
using System.IO;
using System.Threading;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;

namespace IxreRix
{
	public partial class PrivotecDataRequestUserControl : MyBaseUserControl
	{
		/// <summary>
		/// Set true only when a request starts in infinite mode. The worker loops while it stays
		/// true, and a second click or the job's end clears it.
		/// </summary>
		private bool _IsRunning;
		/// <summary>
		/// Rows by 4 strings filled by the worker from the last request, in the order type, code,
		/// input, antenna. UpdateUserControl reads it on the UI thread.
		/// </summary>
		private System.Array _TagArray;

		public PrivotecDataRequestUserControl() : base()
		{
			try
			{
				InitializeComponent();

				_IsRunning = false;
			}
			catch
			{
				// If building the controls throws, the base is disposed before the exception goes
				// on, so a half-built control frees what it holds.
				base.Dispose(true);
				throw;
			}
		}

		#region init and dispose method

		private void InitializeComponent()
		{
			this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
			this.buttonRequest = new System.Windows.Forms.Button();
			this.checkBoxInfiniteReq = new System.Windows.Forms.CheckBox();
			this.buttonExport = new System.Windows.Forms.Button();
			this.buttonClear = new System.Windows.Forms.Button();
			this.groupBoxRequest = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanelRequest = new System.Windows.Forms.TableLayoutPanel();
			this.dataGridViewTagCode = new System.Windows.Forms.DataGridView();
			this.labelTagCount = new System.Windows.Forms.Label();
			this.saveFileDialogExport = new System.Windows.Forms.SaveFileDialog();
			this.columnFlag = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.columnTagType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.columnAntenna = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.columnTagCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.columnDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.columnReadCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.columnInput = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tableLayoutPanelMain.SuspendLayout();
			this.groupBoxRequest.SuspendLayout();
			this.tableLayoutPanelRequest.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewTagCode)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanelMain
			// 
			this.tableLayoutPanelMain.ColumnCount = 4;
			this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelMain.Controls.Add(this.buttonRequest, 0, 1);
			this.tableLayoutPanelMain.Controls.Add(this.checkBoxInfiniteReq, 1, 1);
			this.tableLayoutPanelMain.Controls.Add(this.buttonExport, 3, 1);
			this.tableLayoutPanelMain.Controls.Add(this.buttonClear, 2, 1);
			this.tableLayoutPanelMain.Controls.Add(this.groupBoxRequest, 0, 0);
			this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
			this.tableLayoutPanelMain.RowCount = 2;
			this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelMain.Size = new System.Drawing.Size(450, 300);
			this.tableLayoutPanelMain.TabIndex = 0;
			// 
			// buttonRequest
			// 
			this.buttonRequest.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonRequest.Location = new System.Drawing.Point(3, 262);
			this.buttonRequest.Name = "buttonRequest";
			this.buttonRequest.Size = new System.Drawing.Size(100, 35);
			this.buttonRequest.TabIndex = 2;
			this.buttonRequest.Text = "Request";
			this.buttonRequest.UseVisualStyleBackColor = true;
			this.buttonRequest.Click += new System.EventHandler(this.buttonRequest_Click);
			// 
			// checkBoxInfiniteReq
			// 
			this.checkBoxInfiniteReq.AutoSize = true;
			this.checkBoxInfiniteReq.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkBoxInfiniteReq.Location = new System.Drawing.Point(112, 264);
			this.checkBoxInfiniteReq.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
			this.checkBoxInfiniteReq.Name = "checkBoxInfiniteReq";
			this.checkBoxInfiniteReq.Size = new System.Drawing.Size(120, 31);
			this.checkBoxInfiniteReq.TabIndex = 3;
			this.checkBoxInfiniteReq.Text = "Infinite Request";
			this.checkBoxInfiniteReq.UseVisualStyleBackColor = true;
			this.checkBoxInfiniteReq.CheckedChanged += new System.EventHandler(this.checkBoxInfiniteReq_CheckedChanged);
			// 
			// buttonExport
			// 
			this.buttonExport.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonExport.Location = new System.Drawing.Point(347, 262);
			this.buttonExport.Name = "buttonExport";
			this.buttonExport.Size = new System.Drawing.Size(100, 35);
			this.buttonExport.TabIndex = 4;
			this.buttonExport.Text = "Export";
			this.buttonExport.UseVisualStyleBackColor = true;
			this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
			// 
			// buttonClear
			// 
			this.buttonClear.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonClear.Location = new System.Drawing.Point(241, 262);
			this.buttonClear.Name = "buttonClear";
			this.buttonClear.Size = new System.Drawing.Size(100, 35);
			this.buttonClear.TabIndex = 5;
			this.buttonClear.Text = "Clear";
			this.buttonClear.UseVisualStyleBackColor = true;
			this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
			// 
			// groupBoxRequest
			// 
			this.tableLayoutPanelMain.SetColumnSpan(this.groupBoxRequest, 4);
			this.groupBoxRequest.Controls.Add(this.tableLayoutPanelRequest);
			this.groupBoxRequest.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxRequest.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBoxRequest.Location = new System.Drawing.Point(0, 0);
			this.groupBoxRequest.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
			this.groupBoxRequest.Name = "groupBoxRequest";
			this.groupBoxRequest.Padding = new System.Windows.Forms.Padding(10);
			this.groupBoxRequest.Size = new System.Drawing.Size(450, 249);
			this.groupBoxRequest.TabIndex = 6;
			this.groupBoxRequest.TabStop = false;
			this.groupBoxRequest.Text = "Data Request";
			// 
			// tableLayoutPanelRequest
			// 
			this.tableLayoutPanelRequest.AutoScroll = true;
			this.tableLayoutPanelRequest.ColumnCount = 1;
			this.tableLayoutPanelRequest.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelRequest.Controls.Add(this.dataGridViewTagCode, 0, 0);
			this.tableLayoutPanelRequest.Controls.Add(this.labelTagCount, 0, 1);
			this.tableLayoutPanelRequest.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelRequest.Location = new System.Drawing.Point(10, 25);
			this.tableLayoutPanelRequest.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelRequest.Name = "tableLayoutPanelRequest";
			this.tableLayoutPanelRequest.Padding = new System.Windows.Forms.Padding(10);
			this.tableLayoutPanelRequest.RowCount = 2;
			this.tableLayoutPanelRequest.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelRequest.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelRequest.Size = new System.Drawing.Size(430, 214);
			this.tableLayoutPanelRequest.TabIndex = 0;
			// 
			// dataGridViewTagCode
			// 
			this.dataGridViewTagCode.AllowUserToAddRows = false;
			this.dataGridViewTagCode.AllowUserToDeleteRows = false;
			this.dataGridViewTagCode.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
			this.dataGridViewTagCode.BackgroundColor = System.Drawing.SystemColors.ControlLight;
			this.dataGridViewTagCode.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dataGridViewTagCode.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
			this.dataGridViewTagCode.ColumnHeadersHeight = 30;
			this.dataGridViewTagCode.ColumnHeadersVisible = false;
			this.dataGridViewTagCode.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnFlag,
            this.columnTagType,
            this.columnAntenna,
            this.columnTagCode,
            this.columnDescription,
            this.columnReadCount,
            this.columnInput});
			this.dataGridViewTagCode.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewTagCode.GridColor = System.Drawing.SystemColors.ControlLight;
			this.dataGridViewTagCode.Location = new System.Drawing.Point(20, 20);
			this.dataGridViewTagCode.Margin = new System.Windows.Forms.Padding(10);
			this.dataGridViewTagCode.Name = "dataGridViewTagCode";
			this.dataGridViewTagCode.ReadOnly = true;
			this.dataGridViewTagCode.RowHeadersVisible = false;
			this.dataGridViewTagCode.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.dataGridViewTagCode.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dataGridViewTagCode.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewTagCode.RowTemplate.DividerHeight = 10;
			this.dataGridViewTagCode.RowTemplate.Height = 65;
			this.dataGridViewTagCode.RowTemplate.ReadOnly = true;
			this.dataGridViewTagCode.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewTagCode.Size = new System.Drawing.Size(390, 140);
			this.dataGridViewTagCode.TabIndex = 2;
			// 
			// labelTagCount
			// 
			this.labelTagCount.AutoSize = true;
			this.labelTagCount.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelTagCount.Location = new System.Drawing.Point(20, 180);
			this.labelTagCount.Margin = new System.Windows.Forms.Padding(10);
			this.labelTagCount.Name = "labelTagCount";
			this.labelTagCount.Size = new System.Drawing.Size(390, 14);
			this.labelTagCount.TabIndex = 3;
			this.labelTagCount.Text = "Tag Count: 0";
			this.labelTagCount.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// saveFileDialogExport
			// 
			this.saveFileDialogExport.Filter = "CSV files (*.csv)|*.csv";
			this.saveFileDialogExport.InitialDirectory = "c:\\";
			this.saveFileDialogExport.RestoreDirectory = true;
			this.saveFileDialogExport.SupportMultiDottedExtensions = true;
			this.saveFileDialogExport.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialogExport_FileOk);
			// 
			// columnFlag
			// 
			this.columnFlag.HeaderText = "Flag";
			this.columnFlag.Name = "columnFlag";
			this.columnFlag.ReadOnly = true;
			this.columnFlag.Visible = false;
			// 
			// columnTagType
			// 
			this.columnTagType.HeaderText = "Tag Type";
			this.columnTagType.Name = "columnTagType";
			this.columnTagType.ReadOnly = true;
			this.columnTagType.Visible = false;
			// 
			// columnAntenna
			// 
			this.columnAntenna.HeaderText = "Antenna";
			this.columnAntenna.Name = "columnAntenna";
			this.columnAntenna.ReadOnly = true;
			this.columnAntenna.Width = 25;
			// 
			// columnTagCode
			// 
			this.columnTagCode.HeaderText = "Tag Code";
			this.columnTagCode.Name = "columnTagCode";
			this.columnTagCode.ReadOnly = true;
			this.columnTagCode.Visible = false;
			// 
			// columnDescription
			// 
			this.columnDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.columnDescription.HeaderText = "Description";
			this.columnDescription.Name = "columnDescription";
			this.columnDescription.ReadOnly = true;
			// 
			// columnReadCount
			// 
			this.columnReadCount.HeaderText = "Read Count";
			this.columnReadCount.Name = "columnReadCount";
			this.columnReadCount.ReadOnly = true;
			this.columnReadCount.Visible = false;
			// 
			// columnInput
			// 
			this.columnInput.HeaderText = "Input";
			this.columnInput.Name = "columnInput";
			this.columnInput.ReadOnly = true;
			this.columnInput.Visible = false;
			// 
			// PrivotecDataRequestUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanelMain);
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "PrivotecDataRequestUserControl";
			this.Size = new System.Drawing.Size(450, 300);
			this.tableLayoutPanelMain.ResumeLayout(false);
			this.tableLayoutPanelMain.PerformLayout();
			this.groupBoxRequest.ResumeLayout(false);
			this.tableLayoutPanelRequest.ResumeLayout(false);
			this.tableLayoutPanelRequest.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewTagCode)).EndInit();
			this.ResumeLayout(false);

		}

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
					// Runs in finally so the base is disposed even if components.Dispose throws.
					base.Dispose(disposing);
				}
			}
			else
			{
				base.Dispose(disposing);
			}
		}
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
		private System.Windows.Forms.Button buttonRequest;
		private System.Windows.Forms.CheckBox checkBoxInfiniteReq;
		private System.Windows.Forms.Button buttonExport;
		private System.Windows.Forms.Button buttonClear;
		private System.Windows.Forms.SaveFileDialog saveFileDialogExport;
		private System.Windows.Forms.GroupBox groupBoxRequest;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRequest;
		private System.Windows.Forms.DataGridView dataGridViewTagCode;
		private System.Windows.Forms.Label labelTagCount;
		private System.Windows.Forms.DataGridViewTextBoxColumn columnFlag;
		private System.Windows.Forms.DataGridViewTextBoxColumn columnTagType;
		private System.Windows.Forms.DataGridViewTextBoxColumn columnAntenna;
		private System.Windows.Forms.DataGridViewTextBoxColumn columnTagCode;
		private System.Windows.Forms.DataGridViewTextBoxColumn columnDescription;
		private System.Windows.Forms.DataGridViewTextBoxColumn columnReadCount;
		private System.Windows.Forms.DataGridViewTextBoxColumn columnInput;
		private System.ComponentModel.Container components = null;

		#endregion init and dispose method

		#region controls state management

		private void EnableControls()
		{
			// The button showed "Stop" during an infinite loop, so its "Start" label is put back
			// here at the end of each job.
			if (checkBoxInfiniteReq.Checked == true)
			{
				buttonRequest.Text = "Start";
			}

			buttonRequest.Enabled = true;
			checkBoxInfiniteReq.Enabled = true;
			buttonExport.Enabled = true;
			buttonClear.Enabled = true;
		}

		private void DisableControls()
		{
			// In infinite mode the request button stays enabled, because it is the only way to
			// stop the loop.
			if (checkBoxInfiniteReq.Checked == false)
			{
				buttonRequest.Enabled = false;
			}

			checkBoxInfiniteReq.Enabled = false;
			buttonExport.Enabled = false;
			buttonClear.Enabled = false;
		}

		#endregion controls state management

		#region misc

		/// <summary>
		/// Works in three passes: reset every flag to "0", merge the new tags, then colour each row
		/// by its flag, so a row left at "0" was not seen this round.
		/// </summary>
		private void UpdateUserControl()
		{
			int i = 0;

			if (0 < dataGridViewTagCode.Rows.Count)
			{
				do
				{
					dataGridViewTagCode[columnFlag.Index, i].Value = "0";

					++i;
				}while (i < dataGridViewTagCode.Rows.Count);
			}

			if (_TagArray.GetLength(0) > 0)
			{
				i = 0;

				if (0 < _TagArray.GetLength(0))
				{
					do
					{
						int j = 0;

						if (0 < dataGridViewTagCode.Rows.Count)
						{
							do
							{
								// A row matches only when antenna, code and type are all equal, so
								// the same code on two antennas gives two rows.
								if ((string.Compare(dataGridViewTagCode[columnAntenna.Index, j].Value.ToString(), _TagArray.GetValue(i, 3).ToString()) == 0) &&
									(string.Compare(dataGridViewTagCode[columnTagCode.Index, j].Value.ToString(), _TagArray.GetValue(i, 1).ToString()) == 0) &&
										(string.Compare(dataGridViewTagCode[columnTagType.Index, j].Value.ToString(), _TagArray.GetValue(i, 0).ToString()) == 0))
								{
									break;
								}
		
								++j;
							}while (j < dataGridViewTagCode.Rows.Count);
						}

						// j equals Rows.Count only when the search found no match, which includes
						// an empty grid. The tag then becomes a new row with flag "1" and count
						// "1".
						if (j == dataGridViewTagCode.Rows.Count)
						{
							string desc = _TagArray.GetValue(i, 1) + "\r" + _TagArray.GetValue(i, 0);
							// Values follow column order: flag, type, antenna, code, description,
							// read count, input.
							dataGridViewTagCode.Rows.Add("1", _TagArray.GetValue(i, 0), _TagArray.GetValue(i, 3), _TagArray.GetValue(i, 1), desc, "1", _TagArray.GetValue(i, 2));
						}
						else
						{
							dataGridViewTagCode[columnFlag.Index, j].Value = "1";

							// Counts are stored as text, so "3" is parsed, incremented and written
							// back as "4".
							int count = Convert.ToInt32(dataGridViewTagCode[columnReadCount.Index, j].Value) + 1;
							dataGridViewTagCode[columnReadCount.Index, j].Value = count.ToString();
						}

						++i;
					}while (i < _TagArray.GetLength(0));
				}
			}

			i = 0;

			if (0 < dataGridViewTagCode.Rows.Count)
			{
				do
				{
					if (dataGridViewTagCode[columnFlag.Index, i].Value == "0")
					{
						dataGridViewTagCode.Rows[i].DefaultCellStyle.BackColor = Color.IndianRed;
					}
					else
					{
						dataGridViewTagCode.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
					}
	
					++i;
				}while (i < dataGridViewTagCode.Rows.Count);
			}

			dataGridViewTagCode.ClearSelection();

			int tagCount = dataGridViewTagCode.RowCount;
			labelTagCount.Text = "Tag Count: " + tagCount.ToString();
		}

		/// <summary>
		/// Shape shared by the library's request functions: handle in, a pointer to a native tag
		/// array and its count out.
		/// </summary>
		internal unsafe delegate BLUEBOX_ErrorCodes TagRequest(int* handle, BLUEBOX_Tag** tags, int* count);

		/// <summary>
		/// Requests tags with the library function given (DataRequest, QueueRequest) and returns
		/// them as the tag grids hold them, one row each: tag type, tag code (the ID in hex),
		/// input, antenna. No tag is an empty answer, not an error.
		/// </summary>
		internal static unsafe BLUEBOX_ErrorCodes RequestTags(TagRequest request, out string[][] rows)
		{
			BLUEBOX_Tag* tags = null;
			// Starts at 0, so if the call leaves it untouched the result is an empty array.
			int count = 0;
			BLUEBOX_ErrorCodes errorCode = request(Privotec.Handle, &tags, &count);

			rows = new string[count][];
			for (int i = 0; i < count; i++)
			{
				byte[] id = Module1.CreateByteArrayFromPointer((void*)tags[i].Id, tags[i].Length);
				// BitConverter gives "0A-1B" for bytes 0x0A, 0x1B; with the dashes replaced the
				// code reads "0A 1B".
				rows[i] = new string[] { ((BLUEBOX_TagType)tags[i].TagType).ToString(), BitConverter.ToString(id).Replace("-", " "), tags[i].Input.ToString(), tags[i].Antenna.ToString() };
			}
			// The IDs were already copied into managed strings, so the native array can be freed
			// here.
			Module1.BLUEBOX_FreeTagsMemory(Privotec.Handle, &tags, count);

			return errorCode == BLUEBOX_ErrorCodes.PRIVOTEC_ERROR_TAGNOTFOUND ? BLUEBOX_ErrorCodes.Success : errorCode;
		}

		#endregion misc

		#region thread

		/// <summary>
		/// Runs a data panel's job on its worker thread: an exception is shown in a box; at the
		/// end, whatever happened, the panel's end (AfterEnd, its controls back) and the library
		/// error of the job's function, if any.
		/// </summary>
		internal static void RunJob(Control panel, string function, Func<BLUEBOX_ErrorCodes> job, MethodInvoker end)
		{
			// Stays NotCalledYet if the job throws before returning, and that value goes to
			// ShowLibraryError.
			BLUEBOX_ErrorCodes errorCode = BLUEBOX_ErrorCodes.NotCalledYet;

			try
			{
				// Register may throw NotSupportedException; that case is ignored and the job still
				// runs.
				MessageBoxManager.Register();
			}
			catch (NotSupportedException)
			{
			}

			try
			{
				errorCode = job();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message + "\n\n" + ex.ToString(), panel.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// The end callback runs before the error report, so the controls come back before
				// any library error box.
				end();
				Privotec.ShowLibraryError(function, errorCode, panel);
			}
		}

		/// <summary>
		/// Requests the tags in the field and shows them, once or, in infinite mode, until Stop or
		/// an error.
		/// </summary>
		private unsafe void ThreadRequest()
		{
			RunJob(this, "DataRequest", delegate
			{
				BLUEBOX_ErrorCodes errorCode;
				do
				{
					string[][] rows;

					// No tag in the field turns every row red, and an infinite request goes on.
					errorCode = RequestTags(Module1.BLUEBOX_DataRequest, out rows);
					if (errorCode != BLUEBOX_ErrorCodes.Success)
					{
						break;
					}

					_TagArray = new string[rows.Length, 4];
					for (int i = 0; i < rows.Length; i++)
					{
						for (int j = 0; j < 4; j++)
						{
							_TagArray.SetValue(rows[i][j], i, j);
						}
					}

					// Invoke blocks the worker until the grid update ends on the UI thread, so
					// _TagArray is not replaced while it is read.
					this.Invoke(new MethodInvoker(UpdateUserControl));
					// The application setting "Beep on tag read".
					if (Settings.BeepBuzzer && rows.Length > 0)
					{
						System.Media.SystemSounds.Beep.Play();
					}
					Thread.Sleep(10);
				} while (_IsRunning);
				return errorCode;
			}, delegate
			{
				// Cleared here as well, so after an error break the next click starts a new job
				// instead of acting as Stop.
				_IsRunning = false;
				OnAfterEnd();
				this.Invoke(new MethodInvoker(EnableControls));
			});
		}

		#endregion thread

		#region controls events handler

		private void buttonRequest_Click(object sender, EventArgs e)
		{
			if (_IsRunning == false)
			{
				Thread th;

				DisableControls();

				if (checkBoxInfiniteReq.Checked == true)
				{
					_IsRunning = true;
					buttonRequest.Text = "Stop";
				}

				OnBeforeBegin();

				th = new Thread(new ThreadStart(this.ThreadRequest));
			
				// The worker thread gets a fixed culture whatever the user's regional settings
				// are.
				th.CurrentCulture = new CultureInfo("en-GB");
				th.CurrentUICulture = new CultureInfo("en-GB");

				th.Start();
			}
			else
			{
				// A click while running clears the flag, and the button waits for the worker's end.
				_IsRunning = false;
				buttonRequest.Enabled = false;
			}
		}

		private void checkBoxInfiniteReq_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxInfiniteReq.Checked == true)
			{
				buttonRequest.Text = "Start";
			}
			else
			{
				buttonRequest.Text = "Request";
			}
		}

		private void buttonClear_Click(object sender, EventArgs e)
		{
			// Clearing the rows means the next request starts the read counts again from 1.
			dataGridViewTagCode.Rows.Clear();
			labelTagCount.Text = "Tag Count: 0";
		}

		private void buttonExport_Click(object sender, EventArgs e)
		{
			object[] myArgs = new object[5] { DateTime.Now.Year.ToString(), DateTime.Now.Month.ToString(), DateTime.Now.Day.ToString(), DateTime.Now.Hour.ToString(), DateTime.Now.Minute.ToString() };
			// Date parts are not zero-padded, so a month of 3 is written as "3".
			saveFileDialogExport.FileName = string.Format("TagList_{0}_{1}_{2}_{3}_{4}.csv", myArgs);

			saveFileDialogExport.ShowDialog();
		}

		private void saveFileDialogExport_FileOk(object sender, CancelEventArgs e)
		{
			// FileOk runs only after the user confirms a file name in the dialog.
			StreamWriter writer = new StreamWriter(saveFileDialogExport.FileName);

			try
			{
				writer.WriteLine("Tag ID;Tag Type;Antenna;Input;Read Count");

				int i = 0;
				while (i < dataGridViewTagCode.Rows.Count)
				{
					string tagLine = dataGridViewTagCode[columnTagCode.Index, i].Value.ToString();

					tagLine += ";" + dataGridViewTagCode[columnTagType.Index, i].Value.ToString();
					// Only the first character of the antenna and input values is written.
					tagLine += ";" + dataGridViewTagCode[columnAntenna.Index, i].Value.ToString().Substring(0, 1);
					tagLine += ";" + dataGridViewTagCode[columnInput.Index, i].Value.ToString().Substring(0, 1);
					tagLine += ";" + dataGridViewTagCode[columnReadCount.Index, i].Value.ToString();
					writer.WriteLine(tagLine);

					++i;
				}
			}
			finally
			{				
				// Closed in finally so the file is released even if a row throws.
				writer.Close();
			}
		}

		#endregion controls events handler
	}
}
