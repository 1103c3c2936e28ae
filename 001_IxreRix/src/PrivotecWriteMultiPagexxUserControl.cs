/*
 * Builds a page that writes one or more consecutive pages or words to a tag, shaping its fields
 * from the tree node's Name. The constructor creates every control in code, then, by the
 * substrings TITAN, ISO15693 and ISO18K63, fills the number and count lists, sets the grid's bytes
 * per row and lays out only the rows that protocol uses; the suffixes _d and _n change the antenna
 * choice. GetDataFields copies the inputs and grid bytes into private fields, and CallFunction1
 * hands them to the TagPages routine shared with BlueboxReadMultiPagexxUserControl. The ID search
 * runs on a worker thread and writes the found ID back through a thread-safe helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IxreRix.Events;
using System.Globalization;
using System.Threading;

namespace IxreRix
{
	public partial class PrivotecWriteMultiPagexxUserControl : MyGeneric1UserControl
	{
		#region Controls...
		private MyLabel myLabelAntenna;
		private MyComboBox myComboBoxAntenna;
		private MyLabel myLabelID;
		private TagIDSearchUserControl ucIDSearch;
		private MyLabel myLabelPassword;
		private HexTextBox hexTextBoxPassword;
		private MyLabel myLabelMemoryBank;
		private MyComboBox myComboBoxMemoryBank;
		private MyLabel myLabelPageNo;
		private MyComboBox myComboBoxPageNo;
		private MyLabel myLabelPageSize;
		private MyComboBox myComboBoxPageSize;
		private MyLabel myLabelPageCount;
		private MyComboBox myComboBoxPageCount;
		private HexDataGridView hexDataGridViewData;
		private DataGridViewTextBoxColumn columnPage;
		private System.ComponentModel.IContainer components;
		#endregion ... Controls
		
		#region Local declarations...
		/// <summary>
		/// Holds the tree node's Name; every later branch tests substrings or suffixes of it, so
		/// renaming a command changes which fields and limits appear.
		/// </summary>
		string _szCommand;
		/// <summary>
		/// _WordPage feeds the labels and SetDataGridViewRows, _WordsPages only the count label;
		/// both switch to the Word/words forms for ISO18K63 and TITAN commands and stay Page/pages
		/// otherwise.
		/// </summary>
		string _WordPage = "Page";
		string _WordsPages = "pages";
		
		/// <summary>
		/// Antenna1 is also the fallback GetDataFields passes to GetSelectedKey; commands ending in
		/// _n replace it with ConnectedAntenna in the constructor.
		/// </summary>
		PRIVOTEC_Antenna _eAntenna = PRIVOTEC_Antenna.Antenna1;
		/// <summary>
		/// These fields are written only by GetDataFields and read only by CallFunction1, so they
		/// carry one snapshot of the inputs from one method to the other.
		/// </summary>
		byte[] _TagCode;
		PRIVOTEC_ISO18K6C_Bank _MemoryBank;
		byte[] _Password;
		int _PageNo;
		int _PageSize;
		int _PageCount;
		byte[] _TagData;
		#endregion ... Local declarations
		
		#region Constructor...
		public PrivotecWriteMultiPagexxUserControl(TreeNode Node)
			: base(Node.FullPath, "Write")
		{
			// Set to true only after the last layout call, so an exception anywhere earlier makes
			// the finally block dispose the partly built control before the exception leaves the
			// constructor.
			bool constructed = false;
			try
			{
				InitializeComponent();
				
				_szCommand = Node.Name;
				// The wording must be settled here, before any control is created, because the
				// label texts below are formatted from _WordPage and _WordsPages once and not
				// updated later.
				if (_szCommand.Contains("ISO18K63") || _szCommand.Contains("TITAN"))
					_WordPage = "Word";
				if (_szCommand.Contains("ISO18K63") || _szCommand.Contains("TITAN"))
					_WordsPages = "words";
				
				#region InitializeComponent...
				myLabelAntenna = new MyLabel();
				myLabelAntenna.Name = "myLabelAntenna";
				myLabelAntenna.Text = "RF antenna #:";
				
				myComboBoxAntenna = new MyComboBox();
				myComboBoxAntenna.Name = "myComboBoxAntenna";
				myComboBoxAntenna.ItemsCollection = new List<KeyValuePair<int, string>>();
				myComboBoxAntenna.ItemsCollection.Add(new KeyValuePair<int, string>(1, "Antenna 1"));
				// Starts with Antenna 1 only; commands ending in _d add Antenna 2 further down and
				// rebind.
				myComboBoxAntenna.DataSource = new BindingSource(myComboBoxAntenna.ItemsCollection, null);
				
				myLabelID = new MyLabel();
				myLabelID.Name = "myLabelID";
				myLabelID.Text = "Tag's ID:";
				
				ucIDSearch = new TagIDSearchUserControl();
				ucIDSearch.Name = "ucIDSearch";
				ucIDSearch.Dock = DockStyle.Top;
				ucIDSearch.buttonSearch.Click += new EventHandler(buttonSearch_Click);
				// Each validated input is registered as valid under its control Name at the start,
				// and OnValidityChanged is wired so later edits can change that entry.
				ValidProperties.Add(ucIDSearch.Name, true);
				ucIDSearch.ErrorName = "Type a valid ID";
				ucIDSearch.ValidityChanged += new ValidityChangedEventHandler(OnValidityChanged);
				
				myLabelPassword = new MyLabel();
				myLabelPassword.Name = "myLabelPassword";
				myLabelPassword.Text = "Password:";
				
				hexTextBoxPassword = new HexTextBox();
				hexTextBoxPassword.Name = "hexTextBoxPassword";
				ValidProperties.Add(hexTextBoxPassword.Name, true);
				hexTextBoxPassword.ErrorName = "Type a valid password";
				hexTextBoxPassword.ValidityChanged += new ValidityChangedEventHandler(OnValidityChanged);
				
				myLabelMemoryBank = new MyLabel();
				myLabelMemoryBank.Name = "myLabelMemoryBank";
				myLabelMemoryBank.Text = "Memory bank:";
				
				myComboBoxMemoryBank = new MyComboBox();
				myComboBoxMemoryBank.Name = "myComboBoxMemoryBank";
				myComboBoxMemoryBank.ItemsCollection = new List<KeyValuePair<int, string>>();
				myComboBoxMemoryBank.ItemsCollection.Add(new KeyValuePair<int, string>(0, "Reserved"));
				myComboBoxMemoryBank.ItemsCollection.Add(new KeyValuePair<int, string>(1, "EPC"));
				myComboBoxMemoryBank.ItemsCollection.Add(new KeyValuePair<int, string>(2, "TID"));
				myComboBoxMemoryBank.ItemsCollection.Add(new KeyValuePair<int, string>(3, "User"));
				myComboBoxMemoryBank.DataSource = new BindingSource(myComboBoxMemoryBank.ItemsCollection, null);
				
				myLabelPageNo = new MyLabel();
				myLabelPageNo.Name = "myLabelPageNo";
				myLabelPageNo.Text = string.Format("{0} number:", _WordPage);
				
				myComboBoxPageNo = new MyComboBox();
				myComboBoxPageNo.Name = "myComboBoxPageNo";
				myComboBoxPageNo.ItemsCollection = new List<KeyValuePair<int, string>>();
				// The list is still empty here; each protocol branch fills it and assigns a new
				// BindingSource, since adding to a plain List raises no change notification that
				// the earlier binding would see.
				myComboBoxPageNo.DataSource = new BindingSource(myComboBoxPageNo.ItemsCollection, null);
				myComboBoxPageNo.SelectedIndexChanged += new EventHandler(myComboBoxPageNo_SelectedIndexChanged);
				
				myLabelPageSize = new MyLabel();
				myLabelPageSize.Name = "myLabelPageSize";
				myLabelPageSize.Text = string.Format("{0} size:", _WordPage);
				
				myComboBoxPageSize = new MyComboBox();
				myComboBoxPageSize.Name = "myComboBoxPageSize";
				myComboBoxPageSize.ItemsCollection = new List<KeyValuePair<int, string>>();
				// Offers 4 or 8 bytes, but the combo is laid out only for ISO15693 commands, and
				// GetDataFields takes the page size from the grid's MaxBytes rather than from this
				// selection.
				myComboBoxPageSize.ItemsCollection.Add(new KeyValuePair<int, string>(4, "4 bytes"));
				myComboBoxPageSize.ItemsCollection.Add(new KeyValuePair<int, string>(8, "8 bytes"));
				myComboBoxPageSize.DataSource = new BindingSource(myComboBoxPageSize.ItemsCollection, null);
				myComboBoxPageSize.SelectedIndexChanged += new EventHandler(myComboBoxPageSize_SelectedIndexChanged);
				
				myLabelPageCount = new MyLabel();
				myLabelPageCount.Name = "myLabelPageCount";
				myLabelPageCount.Text = string.Format("Number of {0}:", _WordsPages);
				
				myComboBoxPageCount = new MyComboBox();
				myComboBoxPageCount.Name = "myComboBoxPageCount";
				myComboBoxPageCount.ItemsCollection = new List<KeyValuePair<int, string>>();
				myComboBoxPageCount.DataSource = new BindingSource(myComboBoxPageCount.ItemsCollection, null);
				myComboBoxPageCount.SelectedIndexChanged += new EventHandler(myComboBoxPageCount_SelectedIndexChanged);
				
				DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
				dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
				dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
				dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
				dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
				dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
				dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
				
				columnPage = new DataGridViewTextBoxColumn();
				columnPage.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				columnPage.Name = "columnPage";
				columnPage.ReadOnly = false;
				
				hexDataGridViewData = new HexDataGridView();
				// Users can edit cells but not add or delete rows, so the row count changes only
				// when code rebuilds the grid.
				hexDataGridViewData.AllowUserToAddRows = false;
				hexDataGridViewData.AllowUserToDeleteRows = false;
				hexDataGridViewData.AllowUserToResizeColumns = false;
				hexDataGridViewData.AllowUserToResizeRows = false;
				hexDataGridViewData.BackgroundColor = System.Drawing.SystemColors.Window;
				hexDataGridViewData.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
				hexDataGridViewData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
				hexDataGridViewData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
				hexDataGridViewData.ColumnHeadersVisible = false;
				hexDataGridViewData.Columns.AddRange(new DataGridViewColumn[] { columnPage });
				hexDataGridViewData.Dock = DockStyle.Fill;
				hexDataGridViewData.Margin = new Padding(3, 15, 3, 3);
				hexDataGridViewData.Name = "hexDataGridViewData";
				hexDataGridViewData.ReadOnly = false;
				hexDataGridViewData.RowHeadersWidth = 120;
				hexDataGridViewData.RowTemplate.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				hexDataGridViewData.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.White;
				hexDataGridViewData.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
				hexDataGridViewData.RowTemplate.Height = 25;
				#endregion ... InitializeComponent
				
				// TITAN: word numbers 0 to 31, counts 1 to 32, 4 bytes per grid row, and one
				// starting row so the grid is never empty before a selection changes.
				if (_szCommand.Contains("TITAN"))
				{
					for (int i = 0; i <= 31; i++)
						myComboBoxPageNo.ItemsCollection.Add(new KeyValuePair<int, string>(i, i.ToString()));
					myComboBoxPageNo.DataSource = new BindingSource(myComboBoxPageNo.ItemsCollection, null);
					
					for (int i = 1; i <= 32; i++)
						myComboBoxPageCount.ItemsCollection.Add(new KeyValuePair<int, string>(i, i.ToString()));
					myComboBoxPageCount.DataSource = new BindingSource(myComboBoxPageCount.ItemsCollection, null);
					
					hexDataGridViewData.MaxBytes = 4;
					hexDataGridViewData.Rows.Add();
					hexDataGridViewData.Rows[0].HeaderCell.Value = "Word nr. 0";
				}
				
				// ISO15693: IDs up to 8 bytes, page numbers 0 to 255, counts 1 to 256 and 4 bytes
				// per grid row.
				if (_szCommand.Contains("ISO15693"))
				{
					ucIDSearch.hexTextBoxID.MaxBytes = 8;
					// The ID box is prefilled from Privotec.Id when that works; a
					// NullReferenceException from it is swallowed, so the box is just left empty.
					try
					{
						ucIDSearch.hexTextBoxID.WriteBytes(Privotec.Id);
					}
					catch (NullReferenceException) {}
					
					for (int i = 0; i <= 255; i++)
						myComboBoxPageNo.ItemsCollection.Add(new KeyValuePair<int, string>(i, i.ToString()));
					myComboBoxPageNo.DataSource = new BindingSource(myComboBoxPageNo.ItemsCollection, null);
					
					for (int i = 1; i <= 256; i++)
						myComboBoxPageCount.ItemsCollection.Add(new KeyValuePair<int, string>(i, i.ToString()));
					myComboBoxPageCount.DataSource = new BindingSource(myComboBoxPageCount.ItemsCollection, null);
					
					hexDataGridViewData.MaxBytes = 4;
					hexDataGridViewData.Rows.Add();
					hexDataGridViewData.Rows[0].HeaderCell.Value = "Page nr. 0";
				}
				
				// ISO18K63: IDs up to 66 bytes, a 4-byte password, word numbers 0 to 1023, counts
				// 1 to 256 and only 2 bytes per grid row; the same swallowed
				// NullReferenceException leaves the ID box empty.
				if (_szCommand.Contains("ISO18K63"))
				{
					ucIDSearch.hexTextBoxID.MaxBytes = 66;
					try
					{
						ucIDSearch.hexTextBoxID.WriteBytes(Privotec.Id);
					}
					catch (NullReferenceException) {}
					
					hexTextBoxPassword.MaxBytes = 4;
					// Gives the password box a full 4-byte starting value so a write can run
					// without typing one.
					hexTextBoxPassword.WriteBytes(new byte[]{ 0x00, 0x00, 0x00, 0x00 });
					
					for (int i = 0; i <= 1023; i++)
						myComboBoxPageNo.ItemsCollection.Add(new KeyValuePair<int, string>(i, i.ToString()));
					myComboBoxPageNo.DataSource = new BindingSource(myComboBoxPageNo.ItemsCollection, null);
					
					for (int i = 1; i <= 256; i++)
						myComboBoxPageCount.ItemsCollection.Add(new KeyValuePair<int, string>(i, i.ToString()));
					myComboBoxPageCount.DataSource = new BindingSource(myComboBoxPageCount.ItemsCollection, null);
					
					hexDataGridViewData.MaxBytes = 2;
					hexDataGridViewData.Rows.Add();
					hexDataGridViewData.Rows[0].HeaderCell.Value = "Word nr. 0";
				}

				// Next free row in the table layout; each placed field pair takes one row and the
				// grid takes the row after the last pair.
				int iRow = 0;
				
				if (_szCommand.EndsWith("_d"))
				{
					myComboBoxAntenna.ItemsCollection.Add(new KeyValuePair<int, string>(2, "Antenna 2"));
					myComboBoxAntenna.DataSource = new BindingSource(myComboBoxAntenna.ItemsCollection, null);
				}
				
				// With _n the antenna label and combo are never placed, so the first protocol
				// field starts on row 0 instead of row 1.
				if (_szCommand.EndsWith("_n"))
					_eAntenna = PRIVOTEC_Antenna.ConnectedAntenna;
				else
				{
					AddControlToTableLayoutPanel(myLabelAntenna, 0, 0, 3);
					AddControlToTableLayoutPanel(myComboBoxAntenna, 4, 0, 3);
					
					iRow = 1;
				}
				
				if (_szCommand.Contains("TITAN"))
				{
					AddControlToTableLayoutPanel(myLabelPageNo, 0, iRow, 3);
					AddControlToTableLayoutPanel(myComboBoxPageNo, 4, iRow, 3);
					iRow++;
					AddControlToTableLayoutPanel(myLabelPageCount, 0, iRow, 3);
					AddControlToTableLayoutPanel(myComboBoxPageCount, 4, iRow, 3);
					iRow++;
				}

				if (_szCommand.Contains("ISO15693"))
				{
					AddControlToTableLayoutPanel(myLabelID, 0, iRow, 3);
					AddControlToTableLayoutPanel(ucIDSearch, 4, iRow, 3);
					iRow++;
					AddControlToTableLayoutPanel(myLabelPageNo, 0, iRow, 3);
					AddControlToTableLayoutPanel(myComboBoxPageNo, 4, iRow, 3);
					iRow++;
					AddControlToTableLayoutPanel(myLabelPageSize, 0, iRow, 3);
					AddControlToTableLayoutPanel(myComboBoxPageSize, 4, iRow, 3);
					iRow++;
					AddControlToTableLayoutPanel(myLabelPageCount, 0, iRow, 3);
					AddControlToTableLayoutPanel(myComboBoxPageCount, 4, iRow, 3);
					iRow++;
				}

				if (_szCommand.Contains("ISO18K63"))
				{
					AddControlToTableLayoutPanel(myLabelID, 0, iRow, 3);
					AddControlToTableLayoutPanel(ucIDSearch, 4, iRow, 3);
					iRow++;
					AddControlToTableLayoutPanel(myLabelPassword, 0, iRow, 3);
					AddControlToTableLayoutPanel(hexTextBoxPassword, 4, iRow, 3);
					iRow++;
					AddControlToTableLayoutPanel(myLabelMemoryBank, 0, iRow, 3);
					AddControlToTableLayoutPanel(myComboBoxMemoryBank, 4, iRow, 3);
					iRow++;
					AddControlToTableLayoutPanel(myLabelPageNo, 0, iRow, 3);
					AddControlToTableLayoutPanel(myComboBoxPageNo, 4, iRow, 3);
					iRow++;
					AddControlToTableLayoutPanel(myLabelPageCount, 0, iRow, 3);
					AddControlToTableLayoutPanel(myComboBoxPageCount, 4, iRow, 3);
					iRow++;
				}
				
				// Example for ISO18K63 without _n: antenna on row 0, ID 1, password 2, memory bank
				// 3, word number 4, count 5, grid 6; with _n everything moves up one and the grid
				// lands on row 5.
				AddControlToTableLayoutPanel(hexDataGridViewData, 0, iRow, 7);
				constructed = true;
			}
			finally
			{
				// Only the base disposal runs on this path, not DisposeComponents.
				if (!constructed)
					base.Dispose(true);
			}
		}
		#endregion ... Constructor
		
		#region Dispose...
		void DisposeComponents()
		{
			if (components != null)
				components.Dispose();
		}
		
		/// <summary>
		/// Sets just the control's own font, scaling and size; all child controls are created in
		/// the constructor instead.
		/// </summary>
		void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "PrivotecWriteMultiPagexxUserControl";
			this.Size = new System.Drawing.Size(450, 300);
			this.ResumeLayout(false);
		}
		#endregion ... Dispose
		
		#region Control events...
		void buttonSearch_Click(object sender, EventArgs e)
		{
			// Controls are disabled and OnBeforeBegin is raised on the UI thread before the search
			// thread starts.
			DisableControls();
			OnBeforeBegin();
			Thread t = new Thread(ThreadSearch);
			// Fixes the worker's culture to en-GB so formatting and parsing on it do not depend on
			// the machine's regional settings.
			t.CurrentCulture = new CultureInfo("en-GB");
			t.CurrentUICulture = new CultureInfo("en-GB");
			t.Start();
		}

		void ThreadSearch()
		{
			// Runs on the worker thread; SearchTagID gets the antenna combo and
			// UIDsForm_UIDAvailable as the handler for a found ID.
			SearchTagID(_szCommand, myComboBoxAntenna, new EventHandler(UIDsForm_UIDAvailable));
		}

		// The page number, size and count rebuild the grid: one row a page, zeros in the new rows
		void myComboBoxPageNo_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetDataGridViewRows(hexDataGridViewData, _WordPage, myComboBoxPageNo, myComboBoxPageSize, myComboBoxPageCount);
		}

		void myComboBoxPageSize_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetDataGridViewRows(hexDataGridViewData, _WordPage, myComboBoxPageNo, myComboBoxPageSize, myComboBoxPageCount);
		}

		void myComboBoxPageCount_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetDataGridViewRows(hexDataGridViewData, _WordPage, myComboBoxPageNo, myComboBoxPageSize, myComboBoxPageCount);
		}
		#endregion ... Control events

		#region Overrides...
		protected override void GetDataFields()
		{
			// Each GetSelectedKey call takes a fallback key: the current antenna, the Reserved
			// bank, page 0 and a count of 1.
			_eAntenna = (PRIVOTEC_Antenna)GetSelectedKey(myComboBoxAntenna, (int)_eAntenna);
			// The ID and password boxes are read for every command, including TITAN where neither
			// is laid out, so whatever they hold is passed on.
			_TagCode = ucIDSearch.hexTextBoxID.ReadBytes();
			_Password = hexTextBoxPassword.ReadBytes();
			_MemoryBank = (PRIVOTEC_ISO18K6C_Bank)GetSelectedKey(myComboBoxMemoryBank, (int)PRIVOTEC_ISO18K6C_Bank.Reserved);
			_PageNo = GetSelectedKey(myComboBoxPageNo, 0);
			// The size per page or word is the grid's MaxBytes: 4 for TITAN and ISO15693, 2 for
			// ISO18K63, as set in the constructor.
			_PageSize = hexDataGridViewData.MaxBytes;
			_PageCount = GetSelectedKey(myComboBoxPageCount, 1);
			// Rows.Count - 1 is the last row index; with only the one row added in the constructor
			// it is 0.
			_TagData = hexDataGridViewData.ReadBytes(0, 0, hexDataGridViewData.Rows.Count - 1);
		}

		protected override void CallFunction1()
		{
			string szMethodName;
			// Relies on GetDataFields having filled every field first; the routine is called with
			// true as its first argument and returns the name of the method it used through
			// szMethodName.
			ErrorCode = BlueboxReadMultiPagexxUserControl.TagPages(true, _szCommand, _eAntenna, _TagCode, _Password, _MemoryBank, _PageNo, _PageSize, _PageCount, _TagData, out szMethodName);
			MethodName = szMethodName;
		}
		#endregion ... Overrides
		
		#region Form events invokers...
		/// <summary>
		/// The handler is handed to SearchTagID on the worker thread, so the box is written through
		/// the thread-safe helper rather than directly.
		/// </summary>
		void UIDsForm_UIDAvailable(object sender, EventArgs e)
		{
			// Copies Privotec.Id into the tag ID box once an ID becomes available.
			Module1.WriteHexTextBoxBytesThreadSafe(ucIDSearch.hexTextBoxID, Privotec.Id);
		}
		#endregion ... Form events invokers
		
		protected override void Dispose(bool disposing)
		{
			// The finally block makes base.Dispose(true) run even if DisposeComponents throws;
			// without disposing, only the base class is told to release its own resources.
			if (disposing)
				try
				{
					DisposeComponents();
				}
				finally
				{
					base.Dispose(true);
				}
			else
				base.Dispose(false);
		}
	}
}
