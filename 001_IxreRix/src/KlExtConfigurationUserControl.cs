/*
 * Shows a configuration panel for a reader's general parameter block and moves the block to and
 * from the reader through library calls on worker threads. The constructor fills each combo with
 * key/text pairs, where each key is the bit pattern that setting takes in the block, and adds
 * timing, coding and flag rows depending on the command string. Loading the control and pressing
 * Read both start a background read, whose result goes through the GeneralParameters setter; that
 * setter marshals UpdateUserControl onto the UI thread to decode the bytes into selections. Write
 * first packs the selections back into the block, and Default asks the library to reset. Each
 * worker ends by calling OnAfterCfg or OnAfterEnd and re-enabling the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IxreRix.Events;
using System.Threading;
using System.Globalization;
using System.Runtime.InteropServices;

namespace IxreRix
{
	public partial class KlExtConfigurationUserControl : MyBaseUserControl
	{
		#region Controls

		private TableLayoutPanel tableLayoutPanelMain;
		private GroupBox groupBoxConfig;
		private Button buttonRead;
		private Button buttonWrite;
		private Button buttonDefault;
		private TableLayoutPanel tableLayoutPanelConfig;
		private MyComboBox myComboBoxAddress;
		private MyComboBox myComboBoxBaudRate;
		private MyComboBox myComboBoxDataBits;
		private MyComboBox myComboBoxStopBits;
		private MyComboBox myComboBoxParity;
		private MyLabel myLabelAddress;
		private MyLabel myLabelBaudRate;
		private MyLabel myLabelDataBits;
		private MyLabel myLabelStopBits;
		private MyLabel myLabelParity;
		private System.ComponentModel.IContainer components;
		private MyLabel myLabelHoldTime;
		private MyComboBox myComboBoxHoldTime;
		private MyLabel myLabelWaitTime;
		private MyComboBox myComboBoxWaitTime;
		private MyLabel myLabelSignalTime;
		private MyComboBox myComboBoxSignalTime;
		private MyLabel myLabelCoding;
		private MyComboBox myComboBoxCoding;
		private MyLabel myLabelFlags;
		/// <summary>
		/// Eight boxes, one per bit of byte 6 of the block; bit 0 is stored inverted.
		/// </summary>
		private MyCheckBox[] myCheckBoxFlags;

		#endregion

		#region Global

		/// <summary>
		/// Command string passed to the constructor; it decides which optional rows are laid out.
		/// </summary>
		private string _szCommand;
		private byte[] _GeneralParameters;
		/// <summary>
		/// Serial settings as shown text, captured when Write is pressed and passed to OnAfterCfg
		/// after a successful write.
		/// </summary>
		private string _Address;
		private string _BaudRate;
		private string _DataBits;
		private string _StopBits;
		private string _Parity;

		#endregion

		#region Construction

		/// <summary>
		/// Builds the controls, fills the lists and lays out rows by Command.
		/// "klext_lf_configuration" adds hold, wait, signal, coding and flag rows at rows 3 to 7.
		/// "klext_hf_configuration" adds the same rows without coding, at rows 3 to 6. Any other
		/// string adds none of them. If any step throws, InitDone stays false, the finally block
		/// disposes the base control, and the exception still reaches the caller.
		/// </summary>
		public KlExtConfigurationUserControl(string Command)
		{
			int flagIndex;

			bool InitDone = false;

			try
			{
				InitializeComponent();
				this.Text = "PRIVOTEC Show";
				_szCommand = Command;
				// The field, not the property: the property's setter Invokes UpdateUserControl,
				// which needs the control's handle and the combo lists below.
				this._GeneralParameters = new byte[7];

				#region Control initialization

				// Address
				myComboBoxAddress.ItemsCollection = new List<KeyValuePair<int, string>>();
				// Address keys run from 0 to 255, so each value of byte 0 has exactly one entry,
				// and its text is the same number.
				for (int i = 0; i <= 255; i++)
				{
					KeyValuePair<int, string> ad = new KeyValuePair<int, string>(i, i.ToString());
					myComboBoxAddress.ItemsCollection.Add(ad);
				}
				myComboBoxAddress.DataSource = new BindingSource(myComboBoxAddress.ItemsCollection, null);
				this.ValidProperties.Add(myComboBoxAddress.Name, true);
				this.myComboBoxAddress.ValidityChanged += new ValidityChangedEventHandler(OnValidityChanged);

				// Baud rate
				myComboBoxBaudRate.ItemsCollection = new List<KeyValuePair<int, string>>();
				// Baud keys are the values of bits 0 to 2 of byte 1. 19200 has key 0, so an
				// all-clear field reads as 19200, while the field values 6 and 7 have no entry.
				KeyValuePair<int, string> br0 = new KeyValuePair<int, string>(1, "1200");
				myComboBoxBaudRate.ItemsCollection.Add(br0);
				KeyValuePair<int, string> br1 = new KeyValuePair<int, string>(2, "2400");
				myComboBoxBaudRate.ItemsCollection.Add(br1);
				KeyValuePair<int, string> br2 = new KeyValuePair<int, string>(3, "4800");
				myComboBoxBaudRate.ItemsCollection.Add(br2);
				KeyValuePair<int, string> br3 = new KeyValuePair<int, string>(4, "9600");
				myComboBoxBaudRate.ItemsCollection.Add(br3);
				KeyValuePair<int, string> br4 = new KeyValuePair<int, string>(0, "19200");
				myComboBoxBaudRate.ItemsCollection.Add(br4);
				KeyValuePair<int, string> br5 = new KeyValuePair<int, string>(5, "38400");
				myComboBoxBaudRate.ItemsCollection.Add(br5);
				myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
				this.ValidProperties.Add(myComboBoxBaudRate.Name, true);
				this.myComboBoxBaudRate.ValidityChanged += new ValidityChangedEventHandler(OnValidityChanged);

				// Data bits
				myComboBoxDataBits.ItemsCollection = new List<KeyValuePair<int, string>>();
				// Data bits live in bit 3 (value 8) of byte 1: set means 7 data bits and clear
				// means 8.
				KeyValuePair<int, string> db0 = new KeyValuePair<int, string>(8, "7");
				myComboBoxDataBits.ItemsCollection.Add(db0);
				KeyValuePair<int, string> db1 = new KeyValuePair<int, string>(0, "8");
				myComboBoxDataBits.ItemsCollection.Add(db1);
				myComboBoxDataBits.DataSource = new BindingSource(myComboBoxDataBits.ItemsCollection, null);
				this.ValidProperties.Add(myComboBoxDataBits.Name, true);
				this.myComboBoxDataBits.ValidityChanged += new ValidityChangedEventHandler(OnValidityChanged);

				// Stop bits
				myComboBoxStopBits.ItemsCollection = new List<KeyValuePair<int, string>>();
				// Stop bits live in bit 4 (value 16): clear is one stop bit, set is two.
				KeyValuePair<int, string> sb0 = new KeyValuePair<int, string>(0, "1");
				myComboBoxStopBits.ItemsCollection.Add(sb0);
				KeyValuePair<int, string> sb1 = new KeyValuePair<int, string>(16, "2");
				myComboBoxStopBits.ItemsCollection.Add(sb1);
				myComboBoxStopBits.DataSource = new BindingSource(myComboBoxStopBits.ItemsCollection, null);
				this.ValidProperties.Add(myComboBoxStopBits.Name, true);
				this.myComboBoxStopBits.ValidityChanged += new ValidityChangedEventHandler(OnValidityChanged);

				// Parity
				myComboBoxParity.ItemsCollection = new List<KeyValuePair<int, string>>();
				// Parity uses bits 5 and 6 (mask 96): 0 is None, 32 is Even, 64 is Odd, and the
				// pattern 96 matches no entry.
				KeyValuePair<int, string> par0 = new KeyValuePair<int, string>(0, "None");
				myComboBoxParity.ItemsCollection.Add(par0);
				KeyValuePair<int, string> par1 = new KeyValuePair<int, string>(32, "Even");
				myComboBoxParity.ItemsCollection.Add(par1);
				KeyValuePair<int, string> par2 = new KeyValuePair<int, string>(64, "Odd");
				myComboBoxParity.ItemsCollection.Add(par2);
				myComboBoxParity.DataSource = new BindingSource(myComboBoxParity.ItemsCollection, null);
				this.ValidProperties.Add(myComboBoxParity.Name, true);
				this.myComboBoxParity.ValidityChanged += new ValidityChangedEventHandler(OnValidityChanged);

				// Hold time
				myLabelHoldTime = new MyLabel();
				this.myLabelHoldTime.Name = "myLabelHoldTime";
				this.myLabelHoldTime.Text = "Hold time:";
				myComboBoxHoldTime = new MyComboBox();
				this.myComboBoxHoldTime.Name = "myComboBoxHoldTime";
				myComboBoxHoldTime.ItemsCollection = new List<KeyValuePair<int, string>>();
				// Hold, wait and signal times each fill a whole byte (2, 3 and 4), but only keys 0
				// to 99 are listed.
				for (int i = 0; i <= 99; i++)
				{
					KeyValuePair<int, string> ht = new KeyValuePair<int, string>(i, string.Format("{0} seconds", i));
					myComboBoxHoldTime.ItemsCollection.Add(ht);
				}
				myComboBoxHoldTime.DataSource = new BindingSource(myComboBoxHoldTime.ItemsCollection, null);
				this.ValidProperties.Add(myComboBoxHoldTime.Name, true);
				this.myComboBoxHoldTime.ValidityChanged += new ValidityChangedEventHandler(OnValidityChanged);

				// Wait time
				myLabelWaitTime = new MyLabel();
				this.myLabelWaitTime.Name = "myLabelWaitTime";
				this.myLabelWaitTime.Text = "Wait time:";
				myComboBoxWaitTime = new MyComboBox();
				this.myComboBoxWaitTime.Name = "myComboBoxWaitTime";
				myComboBoxWaitTime.ItemsCollection = new List<KeyValuePair<int, string>>();
				for (int i = 0; i <= 99; i++)
				{
					KeyValuePair<int, string> wt = new KeyValuePair<int, string>(i, string.Format("{0} seconds", i));
					myComboBoxWaitTime.ItemsCollection.Add(wt);
				}
				myComboBoxWaitTime.DataSource = new BindingSource(myComboBoxWaitTime.ItemsCollection, null);
				this.ValidProperties.Add(myComboBoxWaitTime.Name, true);
				this.myComboBoxWaitTime.ValidityChanged += new ValidityChangedEventHandler(OnValidityChanged);

				// Signal time
				myLabelSignalTime = new MyLabel();
				this.myLabelSignalTime.Name = "myLabelSignalTime";
				this.myLabelSignalTime.Text = "Signal time:";
				myComboBoxSignalTime = new MyComboBox();
				this.myComboBoxSignalTime.Name = "myComboBoxSignalTime";
				myComboBoxSignalTime.ItemsCollection = new List<KeyValuePair<int, string>>();
				for (int i = 0; i <= 99; i++)
				{
					KeyValuePair<int, string> st = new KeyValuePair<int, string>(i, string.Format("{0} seconds", i));
					myComboBoxSignalTime.ItemsCollection.Add(st);
				}
				myComboBoxSignalTime.DataSource = new BindingSource(myComboBoxSignalTime.ItemsCollection, null);
				this.ValidProperties.Add(myComboBoxSignalTime.Name, true);
				this.myComboBoxSignalTime.ValidityChanged += new ValidityChangedEventHandler(OnValidityChanged);

				// Coding
				myLabelCoding = new MyLabel();
				this.myLabelCoding.Name = "myLabelCoding";
				this.myLabelCoding.Text = "Nibble coding:";
				myComboBoxCoding = new MyComboBox();
				this.myComboBoxCoding.Name = "myComboBoxCoding";
				myComboBoxCoding.ItemsCollection = new List<KeyValuePair<int, string>>();
				// Coding keys 0 to 4 are stored as the whole of byte 5.
				KeyValuePair<int, string> msc0 = new KeyValuePair<int, string>(0, "None");
				myComboBoxCoding.ItemsCollection.Add(msc0);
				KeyValuePair<int, string> msc1 = new KeyValuePair<int, string>(1, "Kronotech");
				myComboBoxCoding.ItemsCollection.Add(msc1);
				KeyValuePair<int, string> msc2 = new KeyValuePair<int, string>(2, "Zucchetti");
				myComboBoxCoding.ItemsCollection.Add(msc2);
				KeyValuePair<int, string> msc3 = new KeyValuePair<int, string>(3, "TMC");
				myComboBoxCoding.ItemsCollection.Add(msc3);
				KeyValuePair<int, string> msc4 = new KeyValuePair<int, string>(4, "EURESYS/LINEAR");
				myComboBoxCoding.ItemsCollection.Add(msc4);
				myComboBoxCoding.DataSource = new BindingSource(myComboBoxCoding.ItemsCollection, null);
				this.ValidProperties.Add(myComboBoxCoding.Name, true);
				this.myComboBoxCoding.ValidityChanged += new ValidityChangedEventHandler(OnValidityChanged);

				// Flags
				myLabelFlags = new MyLabel();
				this.myLabelFlags.Name = "myLabelFlags";
				this.myLabelFlags.Text = "Flags:";
				// Only box 0 gets a text and a place on the panel, yet UpdateUserControl and
				// buttonWrite_Click still read and set all eight.
				myCheckBoxFlags = new MyCheckBox[8];
				for (flagIndex = 0; flagIndex <= myCheckBoxFlags.Length - 1; flagIndex++)
				{
					myCheckBoxFlags[flagIndex] = new MyCheckBox();
					this.myCheckBoxFlags[flagIndex].Name = "myCheckBoxFlags_" + flagIndex;
				}
				this.myCheckBoxFlags[0].Text = "Continuous mode";

				#endregion

				int row = 3;
				// Labels go in column 0 and combos in column 3, each spanning two columns, so the
				// 30-pixel column 2 stays as a gap between them.
				if (_szCommand == "klext_lf_configuration")
				{
					AddControlToTableLayoutPanel(myLabelHoldTime, 0, 3, 2);
					AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, 3, 2);
					AddControlToTableLayoutPanel(myLabelWaitTime, 0, 4, 2);
					AddControlToTableLayoutPanel(myComboBoxWaitTime, 3, 4, 2);
					AddControlToTableLayoutPanel(myLabelSignalTime, 0, 5, 2);
					AddControlToTableLayoutPanel(myComboBoxSignalTime, 3, 5, 2);
					AddControlToTableLayoutPanel(myLabelCoding, 0, 6, 2);
					AddControlToTableLayoutPanel(myComboBoxCoding, 3, 6, 2);
					AddControlToTableLayoutPanel(myLabelFlags, 0, 7, 2);
					AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, 7, 2);
					row = 8;
				}
				else if (_szCommand == "klext_hf_configuration")
				{
					// Same order as the branch above but without the coding row, so byte 5 is
					// neither shown nor packed in this mode; row advances 3, 4, 5, 6.
					AddControlToTableLayoutPanel(myLabelHoldTime, 0, row, 2);
					AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, row, 2);
					row = row + 1;
					AddControlToTableLayoutPanel(myLabelWaitTime, 0, row, 2);
					AddControlToTableLayoutPanel(myComboBoxWaitTime, 3, row, 2);
					row = row + 1;
					AddControlToTableLayoutPanel(myLabelSignalTime, 0, row, 2);
					AddControlToTableLayoutPanel(myComboBoxSignalTime, 3, row, 2);
					row = row + 1;
					AddControlToTableLayoutPanel(myLabelFlags, 0, row, 2);
					AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, row, 2);
				}
				InitDone = true;
			}
			finally
			{
				if (!InitDone)
				{
					base.Dispose(true);
				}
			}
		}

		#endregion

		#region Dispose

		/// <summary>
		/// Frees the designer's component container, which the combos and labels created with it
		/// were registered in; Dispose calls it only when disposing is true.
		/// </summary>
		private void InternalDispose()
		{
			if (components != null)
			{
				components.Dispose();
			}
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Builds the fixed part of the layout. A main table holds the Configuration group across
		/// all five columns, with the Read, Write and Default buttons in the middle three columns
		/// below it. An inner five-column table holds the address and serial rows 0 to 2. This
		/// method also wires the button clicks and the Load handler that starts the first read.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
			this.groupBoxConfig = new System.Windows.Forms.GroupBox();
			this.buttonRead = new System.Windows.Forms.Button();
			this.buttonWrite = new System.Windows.Forms.Button();
			this.buttonDefault = new System.Windows.Forms.Button();
			this.tableLayoutPanelConfig = new System.Windows.Forms.TableLayoutPanel();
			this.myComboBoxAddress = new IxreRix.MyComboBox(this.components);
			this.myComboBoxBaudRate = new IxreRix.MyComboBox(this.components);
			this.myComboBoxDataBits = new IxreRix.MyComboBox(this.components);
			this.myComboBoxStopBits = new IxreRix.MyComboBox(this.components);
			this.myComboBoxParity = new IxreRix.MyComboBox(this.components);
			this.myLabelAddress = new IxreRix.MyLabel(this.components);
			this.myLabelBaudRate = new IxreRix.MyLabel(this.components);
			this.myLabelDataBits = new IxreRix.MyLabel(this.components);
			this.myLabelStopBits = new IxreRix.MyLabel(this.components);
			this.myLabelParity = new IxreRix.MyLabel(this.components);
			this.tableLayoutPanelMain.SuspendLayout();
			this.groupBoxConfig.SuspendLayout();
			this.tableLayoutPanelConfig.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanelMain
			// 
			this.tableLayoutPanelMain.ColumnCount = 5;
			this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
			this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
			this.tableLayoutPanelMain.Controls.Add(this.groupBoxConfig, 0, 0);
			this.tableLayoutPanelMain.Controls.Add(this.buttonRead, 1, 1);
			this.tableLayoutPanelMain.Controls.Add(this.buttonWrite, 2, 1);
			this.tableLayoutPanelMain.Controls.Add(this.buttonDefault, 3, 1);
			this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
			this.tableLayoutPanelMain.RowCount = 2;
			this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
			this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20.0F));
			this.tableLayoutPanelMain.Size = new System.Drawing.Size(450, 380);
			this.tableLayoutPanelMain.TabIndex = 0;
			// 
			// groupBoxConfig
			// 
			this.tableLayoutPanelMain.SetColumnSpan(this.groupBoxConfig, 5);
			this.groupBoxConfig.Controls.Add(this.tableLayoutPanelConfig);
			this.groupBoxConfig.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxConfig.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBoxConfig.Location = new System.Drawing.Point(0, 0);
			this.groupBoxConfig.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
			this.groupBoxConfig.Name = "groupBoxConfig";
			this.groupBoxConfig.Padding = new System.Windows.Forms.Padding(10);
			this.groupBoxConfig.Size = new System.Drawing.Size(450, 329);
			this.groupBoxConfig.TabIndex = 0;
			this.groupBoxConfig.TabStop = false;
			this.groupBoxConfig.Text = "Configuration";
			// 
			// buttonRead
			// 
			this.buttonRead.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonRead.Location = new System.Drawing.Point(69, 342);
			this.buttonRead.Name = "buttonRead";
			this.buttonRead.Size = new System.Drawing.Size(100, 35);
			this.buttonRead.TabIndex = 1;
			this.buttonRead.Text = "Read";
			this.buttonRead.UseVisualStyleBackColor = true;
			this.buttonRead.Click += new System.EventHandler(this.buttonRead_Click);
			// 
			// buttonWrite
			// 
			this.buttonWrite.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonWrite.Location = new System.Drawing.Point(175, 342);
			this.buttonWrite.Name = "buttonWrite";
			this.buttonWrite.Size = new System.Drawing.Size(100, 35);
			this.buttonWrite.TabIndex = 2;
			this.buttonWrite.Text = "Write";
			this.buttonWrite.UseVisualStyleBackColor = true;
			this.buttonWrite.Click += new System.EventHandler(this.buttonWrite_Click);
			// 
			// buttonDefault
			// 
			this.buttonDefault.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonDefault.Location = new System.Drawing.Point(281, 342);
			this.buttonDefault.Name = "buttonDefault";
			this.buttonDefault.Size = new System.Drawing.Size(100, 35);
			this.buttonDefault.TabIndex = 3;
			this.buttonDefault.Text = "Default";
			this.buttonDefault.UseVisualStyleBackColor = true;
			this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
			// 
			// tableLayoutPanelConfig
			// 
			this.tableLayoutPanelConfig.AutoScroll = true;
			this.tableLayoutPanelConfig.ColumnCount = 5;
			this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.tableLayoutPanelConfig.Controls.Add(this.myComboBoxAddress, 1, 0);
			this.tableLayoutPanelConfig.Controls.Add(this.myComboBoxBaudRate, 1, 1);
			this.tableLayoutPanelConfig.Controls.Add(this.myComboBoxDataBits, 4, 1);
			this.tableLayoutPanelConfig.Controls.Add(this.myComboBoxStopBits, 1, 2);
			this.tableLayoutPanelConfig.Controls.Add(this.myComboBoxParity, 4, 2);
			this.tableLayoutPanelConfig.Controls.Add(this.myLabelAddress, 0, 0);
			this.tableLayoutPanelConfig.Controls.Add(this.myLabelBaudRate, 0, 1);
			this.tableLayoutPanelConfig.Controls.Add(this.myLabelDataBits, 3, 1);
			this.tableLayoutPanelConfig.Controls.Add(this.myLabelStopBits, 0, 2);
			this.tableLayoutPanelConfig.Controls.Add(this.myLabelParity, 3, 2);
			this.tableLayoutPanelConfig.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelConfig.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tableLayoutPanelConfig.Location = new System.Drawing.Point(10, 25);
			this.tableLayoutPanelConfig.Name = "tableLayoutPanelConfig";
			this.tableLayoutPanelConfig.Padding = new System.Windows.Forms.Padding(6, 5, 6, 5);
			this.tableLayoutPanelConfig.RowCount = 4;
			this.tableLayoutPanelConfig.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelConfig.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelConfig.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelConfig.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelConfig.Size = new System.Drawing.Size(430, 294);
			this.tableLayoutPanelConfig.TabIndex = 1;
			// 
			// myComboBoxAddress
			// 
			this.myComboBoxAddress.DisplayMember = "Value";
			this.myComboBoxAddress.Dock = System.Windows.Forms.DockStyle.Top;
			this.myComboBoxAddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.myComboBoxAddress.FormattingEnabled = true;
			this.myComboBoxAddress.ItemsCollection = null;
			this.myComboBoxAddress.Location = new System.Drawing.Point(86, 8);
			this.myComboBoxAddress.Name = "myComboBoxAddress";
			this.myComboBoxAddress.Size = new System.Drawing.Size(110, 22);
			this.myComboBoxAddress.TabIndex = 1;
			this.myComboBoxAddress.ValueMember = "Key";
			// 
			// myComboBoxBaudRate
			// 
			this.myComboBoxBaudRate.DisplayMember = "Value";
			this.myComboBoxBaudRate.Dock = System.Windows.Forms.DockStyle.Top;
			this.myComboBoxBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.myComboBoxBaudRate.FormattingEnabled = true;
			this.myComboBoxBaudRate.ItemsCollection = null;
			this.myComboBoxBaudRate.Location = new System.Drawing.Point(86, 36);
			this.myComboBoxBaudRate.Name = "myComboBoxBaudRate";
			this.myComboBoxBaudRate.Size = new System.Drawing.Size(110, 22);
			this.myComboBoxBaudRate.TabIndex = 1;
			this.myComboBoxBaudRate.ValueMember = "Key";
			// 
			// myComboBoxDataBits
			// 
			this.myComboBoxDataBits.DisplayMember = "Value";
			this.myComboBoxDataBits.Dock = System.Windows.Forms.DockStyle.Top;
			this.myComboBoxDataBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.myComboBoxDataBits.FormattingEnabled = true;
			this.myComboBoxDataBits.ItemsCollection = null;
			this.myComboBoxDataBits.Location = new System.Drawing.Point(309, 36);
			this.myComboBoxDataBits.Name = "myComboBoxDataBits";
			this.myComboBoxDataBits.Size = new System.Drawing.Size(112, 22);
			this.myComboBoxDataBits.TabIndex = 1;
			this.myComboBoxDataBits.ValueMember = "Key";
			// 
			// myComboBoxStopBits
			// 
			this.myComboBoxStopBits.DisplayMember = "Value";
			this.myComboBoxStopBits.Dock = System.Windows.Forms.DockStyle.Top;
			this.myComboBoxStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.myComboBoxStopBits.FormattingEnabled = true;
			this.myComboBoxStopBits.ItemsCollection = null;
			this.myComboBoxStopBits.Location = new System.Drawing.Point(86, 64);
			this.myComboBoxStopBits.Name = "myComboBoxStopBits";
			this.myComboBoxStopBits.Size = new System.Drawing.Size(110, 22);
			this.myComboBoxStopBits.TabIndex = 1;
			this.myComboBoxStopBits.ValueMember = "Key";
			// 
			// myComboBoxParity
			// 
			this.myComboBoxParity.DisplayMember = "Value";
			this.myComboBoxParity.Dock = System.Windows.Forms.DockStyle.Top;
			this.myComboBoxParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.myComboBoxParity.FormattingEnabled = true;
			this.myComboBoxParity.ItemsCollection = null;
			this.myComboBoxParity.Location = new System.Drawing.Point(309, 64);
			this.myComboBoxParity.Name = "myComboBoxParity";
			this.myComboBoxParity.Size = new System.Drawing.Size(112, 22);
			this.myComboBoxParity.TabIndex = 1;
			this.myComboBoxParity.ValueMember = "Key";
			// 
			// myLabelAddress
			// 
			this.myLabelAddress.AutoSize = true;
			this.myLabelAddress.Dock = System.Windows.Forms.DockStyle.Top;
			this.myLabelAddress.Location = new System.Drawing.Point(9, 5);
			this.myLabelAddress.Name = "myLabelAddress";
			this.myLabelAddress.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.myLabelAddress.Size = new System.Drawing.Size(71, 19);
			this.myLabelAddress.TabIndex = 1;
			this.myLabelAddress.Text = "Address:";
			this.myLabelAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// myLabelBaudRate
			// 
			this.myLabelBaudRate.AutoSize = true;
			this.myLabelBaudRate.Dock = System.Windows.Forms.DockStyle.Top;
			this.myLabelBaudRate.Location = new System.Drawing.Point(9, 33);
			this.myLabelBaudRate.Name = "myLabelBaudRate";
			this.myLabelBaudRate.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.myLabelBaudRate.Size = new System.Drawing.Size(71, 19);
			this.myLabelBaudRate.TabIndex = 1;
			this.myLabelBaudRate.Text = "Baud rate:";
			this.myLabelBaudRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// myLabelDataBits
			// 
			this.myLabelDataBits.AutoSize = true;
			this.myLabelDataBits.Dock = System.Windows.Forms.DockStyle.Top;
			this.myLabelDataBits.Location = new System.Drawing.Point(232, 33);
			this.myLabelDataBits.Name = "myLabelDataBits";
			this.myLabelDataBits.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.myLabelDataBits.Size = new System.Drawing.Size(71, 19);
			this.myLabelDataBits.TabIndex = 1;
			this.myLabelDataBits.Text = "Data bits:";
			this.myLabelDataBits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// myLabelStopBits
			// 
			this.myLabelStopBits.AutoSize = true;
			this.myLabelStopBits.Dock = System.Windows.Forms.DockStyle.Top;
			this.myLabelStopBits.Location = new System.Drawing.Point(9, 61);
			this.myLabelStopBits.Name = "myLabelStopBits";
			this.myLabelStopBits.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.myLabelStopBits.Size = new System.Drawing.Size(71, 19);
			this.myLabelStopBits.TabIndex = 1;
			this.myLabelStopBits.Text = "Stop bits:";
			this.myLabelStopBits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// myLabelParity
			// 
			this.myLabelParity.AutoSize = true;
			this.myLabelParity.Dock = System.Windows.Forms.DockStyle.Top;
			this.myLabelParity.Location = new System.Drawing.Point(232, 61);
			this.myLabelParity.Name = "myLabelParity";
			this.myLabelParity.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.myLabelParity.Size = new System.Drawing.Size(71, 19);
			this.myLabelParity.TabIndex = 1;
			this.myLabelParity.Text = "Parity:";
			this.myLabelParity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// KlExtConfigurationUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7.0F, 14.0F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanelMain);
			this.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "KlExtConfigurationUserControl";
			this.Size = new System.Drawing.Size(450, 380);
            this.Load += new EventHandler(this.PrivotecConfigurationUserControl_Load);
            this.tableLayoutPanelMain.ResumeLayout(false);
			this.groupBoxConfig.ResumeLayout(false);
			this.tableLayoutPanelConfig.ResumeLayout(false);
			this.tableLayoutPanelConfig.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		#region Properties

		/// <summary>
		/// Raw block; its length is 7 after construction and becomes 8 once a read succeeds,
		/// because the read assigns the library's whole buffer.
		/// </summary>
		public byte[] GeneralParameters
		{
			get
			{
				return _GeneralParameters;
			}
			set
			{
				_GeneralParameters = value;
				// The setter redraws the controls through Invoke, so it may be called from a
				// worker thread, once the control has its handle.
				this.Invoke(new MethodInvoker(UpdateUserControl));
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Uses the thread-safe setter because this runs in the workers' finally blocks, off the UI
		/// thread.
		/// </summary>
		private void EnableControls()
		{
			Module1.SetControlEnabledThreadSafe(this.buttonRead, true);
			Module1.SetControlEnabledThreadSafe(this.buttonWrite, true);
			Module1.SetControlEnabledThreadSafe(this.buttonDefault, true);
			Module1.SetControlEnabledThreadSafe(this.groupBoxConfig, true);
		}

		private void DisableControls()
		{
			Module1.SetControlEnabledThreadSafe(this.buttonRead, false);
			Module1.SetControlEnabledThreadSafe(this.buttonWrite, false);
			Module1.SetControlEnabledThreadSafe(this.buttonDefault, false);
			Module1.SetControlEnabledThreadSafe(this.groupBoxConfig, false);
		}

		/// <summary>
		/// Decodes the block into the controls and runs on the UI thread through the
		/// GeneralParameters setter. Each field is masked out of its byte and looked up by key in
		/// its combo; either caught combo exception leaves that combo's current selection as it
		/// was. Example: byte 1 = 52 gives 52 &amp; 7 = 4 (9600), 52 &amp; 8 = 0 (8 data bits), 52
		/// &amp; 16 = 16 (2 stop bits) and 52 &amp; 96 = 32 (Even).
		/// </summary>
		private void UpdateUserControl()
		{
			int i;

			try
			{
				KeyValuePair<int, string> kvAddress = this.myComboBoxAddress.Match(this._GeneralParameters[0]);
				this.myComboBoxAddress.SelectedItem = kvAddress;
			}
			catch (MyComboBoxKeyNotFoundException)
			{
			}
			catch (MyComboBoxValueNotFoundException)
			{
			}

			try
			{
				KeyValuePair<int, string> kvBaudRate = this.myComboBoxBaudRate.Match(this._GeneralParameters[1] & 7);
				this.myComboBoxBaudRate.SelectedItem = kvBaudRate;
			}
			catch (MyComboBoxKeyNotFoundException)
			{
			}
			catch (MyComboBoxValueNotFoundException)
			{
			}

			try
			{
				KeyValuePair<int, string> kvDataBits = this.myComboBoxDataBits.Match(this._GeneralParameters[1] & 8);
				this.myComboBoxDataBits.SelectedItem = kvDataBits;
			}
			catch (MyComboBoxKeyNotFoundException)
			{
			}
			catch (MyComboBoxValueNotFoundException)
			{
			}

			try
			{
				KeyValuePair<int, string> kvStopBits = this.myComboBoxStopBits.Match(this._GeneralParameters[1] & 16);
				this.myComboBoxStopBits.SelectedItem = kvStopBits;
			}
			catch (MyComboBoxKeyNotFoundException)
			{
			}
			catch (MyComboBoxValueNotFoundException)
			{
			}

			try
			{
				KeyValuePair<int, string> kvParity = this.myComboBoxParity.Match(this._GeneralParameters[1] & 96);
				this.myComboBoxParity.SelectedItem = kvParity;
			}
			catch (MyComboBoxKeyNotFoundException)
			{
			}
			catch (MyComboBoxValueNotFoundException)
			{
			}

			// Timing and coding combos are decoded only when the layout branch put them on the
			// panel, the same test PackField uses on write.
			if (tableLayoutPanelConfig.Controls.Contains(this.myComboBoxHoldTime))
			{
				try
				{
					KeyValuePair<int, string> kvHoldTime = this.myComboBoxHoldTime.Match(this._GeneralParameters[2]);
					this.myComboBoxHoldTime.SelectedItem = kvHoldTime;
				}
				catch (MyComboBoxKeyNotFoundException)
				{
				}
				catch (MyComboBoxValueNotFoundException)
				{
				}
			}

			if (tableLayoutPanelConfig.Controls.Contains(this.myComboBoxWaitTime))
			{
				try
				{
					KeyValuePair<int, string> kvWaitTime = this.myComboBoxWaitTime.Match(this._GeneralParameters[3]);
					this.myComboBoxWaitTime.SelectedItem = kvWaitTime;
				}
				catch (MyComboBoxKeyNotFoundException)
				{
				}
				catch (MyComboBoxValueNotFoundException)
				{
				}
			}

			if (tableLayoutPanelConfig.Controls.Contains(this.myComboBoxSignalTime))
			{
				try
				{
					KeyValuePair<int, string> kvSignalTime = this.myComboBoxSignalTime.Match(this._GeneralParameters[4]);
					this.myComboBoxSignalTime.SelectedItem = kvSignalTime;
				}
				catch (MyComboBoxKeyNotFoundException)
				{
				}
				catch (MyComboBoxValueNotFoundException)
				{
				}
			}

			if (tableLayoutPanelConfig.Controls.Contains(this.myComboBoxCoding))
			{
				try
				{
					KeyValuePair<int, string> kvCoding = this.myComboBoxCoding.Match(this._GeneralParameters[5]);
					this.myComboBoxCoding.SelectedItem = kvCoding;
				}
				catch (MyComboBoxKeyNotFoundException)
				{
				}
				catch (MyComboBoxValueNotFoundException)
				{
				}
			}

			// Bit 0 is inverted: a clear bit checks Continuous mode and a set bit unchecks it. For
			// byte 6 = 5, box 0 is unchecked and box 2 is checked.
			if ((byte)(this._GeneralParameters[6] & 1) != 0)
			{
				this.myCheckBoxFlags[0].Checked = false;
			}
			else
			{
				this.myCheckBoxFlags[0].Checked = true;
			}

			// Bits 1 to 7 map straight to boxes 1 to 7; shift binds tighter than &, so the test is
			// byte & (1 << i).
			for (i = 1; i <= myCheckBoxFlags.Length - 1; i++)
			{
				if ((this._GeneralParameters[6] & 1 << i) != 0)
				{
					this.myCheckBoxFlags[i].Checked = true;
				}
				else
				{
					this.myCheckBoxFlags[i].Checked = false;
				}
			}
		}

		/// <summary>
		/// Places a control in the inner table at the given cell and widens it over columnSpan
		/// columns.
		/// </summary>
		private void AddControlToTableLayoutPanel(System.Windows.Forms.Control control, int column, int row, int columnSpan)
		{
			tableLayoutPanelConfig.Controls.Add(control, column, row);
			tableLayoutPanelConfig.SetColumnSpan(control, columnSpan);
		}

		/// <summary>
		/// Thread entry points take no arguments, so each one fixes the write flag for
		/// ThreadParameters.
		/// </summary>
		private void ThreadRead()
		{
			this.ThreadParameters(false);
		}

		private void ThreadWrite()
		{
			this.ThreadParameters(true);
		}

		/// <summary>
		/// Reads the general parameters into the panel, or writes the packed block. The library's
		/// block is 8 bytes, of which the panel uses the first 7. A write that succeeds raises
		/// AfterCfg with the new serial settings, so the main window follows the reader's link;
		/// the TCP settings are not in the block and are passed as null.
		/// </summary>
		private unsafe void ThreadParameters(bool write)
		{
			// rc starts as a not-defined code, so if the library call throws, the finally block
			// takes the OnAfterEnd path and reports that code.
			PRIVOTEC_ErrorCodes rc = PRIVOTEC_ErrorCodes.PRIVOTEC_Error_Not_Defined;

			try
			{
				// A NotSupportedException from the registration is ignored, so the read or write
				// still runs.
				MessageBoxManager.Register();
			}
			catch (NotSupportedException)
			{
			}

			try
			{
				// The library works on eight bytes, so the block is copied into a fresh eight-byte
				// buffer and pinned with fixed for the call. Before the first successful read,
				// byte 7 of that buffer is zero.
				byte[] buffer = new byte[8];
				this._GeneralParameters.CopyTo(buffer, 0);
				fixed (byte* parameters = buffer)
				{
					rc = write ? Module1.BLUEBOX_WriteParameters(Privotec.Handle, parameters) : Module1.BLUEBOX_ReadParameters(Privotec.Handle, parameters);
				}

				if (!write && rc == PRIVOTEC_ErrorCodes.Success)
				{
					// Assigning through the property rather than the field makes the UI thread
					// redraw the controls from the new bytes.
					this.GeneralParameters = buffer;
				}
			}
			catch (Exception ex)
			{
				// Errors from the call are shown from the worker thread, and the finally block
				// still runs afterward.
				MessageBox.Show(ex.Message + "\n\n" + ex.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{
				// Only a successful write reports new settings; a read or any failure ends with
				// OnAfterEnd. The controls are re-enabled before the library result is shown.
				if (write && rc == PRIVOTEC_ErrorCodes.Success)
				{
					this.OnAfterCfg(this._Address, this._BaudRate, this._DataBits, this._StopBits, this._Parity, null, null);
				}
				else
				{
					this.OnAfterEnd();
				}

				this.EnableControls();
				Privotec.ShowLibraryError(write ? "PRIVOTEC_WriteParameters" : "PRIVOTEC_ReadParameters", rc, this);
			}
		}

		/// <summary>
		/// Stores a combo's key under mask in a byte of the block, if the combo is on the panel.
		/// </summary>
		private void PackField(MyComboBox comboBox, int index, int mask)
		{
			if (tableLayoutPanelConfig.Controls.Contains(comboBox))
			{
				// Clears the masked bits and ORs in the combo's key; every listed key lies inside
				// its mask. Example: byte 1 = 132 with Odd (64) picked gives (132 & ~96) | 64 =
				// 196, which keeps bits 7 and 2. With mask 0xFF the byte becomes the key itself.
				this._GeneralParameters[index] = (byte)((this._GeneralParameters[index] & ~mask) | (int)comboBox.SelectedValue);
			}
		}

		/// <summary>
		/// Asks the library to restore its defaults; the block and the panel are left as they were
		/// until the next read.
		/// </summary>
		private unsafe void ThreadDefault()
		{
			PRIVOTEC_ErrorCodes rc = PRIVOTEC_ErrorCodes.PRIVOTEC_Error_Not_Defined;

			MessageBoxManager.Register();
			try
			{
				try
				{
					rc = Module1.BLUEBOX_DefaultParameters(Privotec.Handle);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message + "\n\n" + ex.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			finally
			{
				// This runs even if the library call threw; the caller is told the fixed default
				// serial and network values only when the reset succeeded. It is also the only
				// place that re-enables the buttons after a default request.
				if (rc == PRIVOTEC_ErrorCodes.Success)
				{
					this.OnAfterCfg("255", "19200", "8", "1", "None", "192.168.4.200", "3000");
				}
				else
				{
					this.OnAfterEnd();
				}
				this.EnableControls();
				Privotec.ShowLibraryError("PRIVOTEC_DefaultParameters", rc, this);
			}
		}

		#endregion

		#region Event handling

		/// <summary>
		/// Runs the base bookkeeping, then enables Write only while the event reports all
		/// registered combos valid.
		/// </summary>
		protected override void OnValidityChanged(object sender, ValidityChangedEventArgs e)
		{
			base.OnValidityChanged(sender, e);
			buttonWrite.Enabled = e.AllValid;
		}

		/// <summary>
		/// First read when the control is shown. The controls are disabled and OnBeforeBegin is
		/// called before the worker starts, and ThreadRead's finally block balances both.
		/// </summary>
		private void PrivotecConfigurationUserControl_Load(object sender, EventArgs e)
		{
			this.DisableControls();
			this.OnBeforeBegin();

			System.Threading.Thread t = new System.Threading.Thread(this.ThreadRead);
			// Workers run with en-GB culture for formatting and resources, whatever the user's
			// settings.
			System.Globalization.CultureInfo culture = new CultureInfo("en-GB");
			t.CurrentCulture = culture;
			t.CurrentUICulture = culture;
			// Started after Load: under Mono, InvokeRequired holds once the window is made.
			BeginInvoke(new MethodInvoker(t.Start));
		}

		/// <summary>
		/// Same sequence as Load, but the thread starts at once because the window already exists
		/// by the time a button can be pressed.
		/// </summary>
		private void buttonRead_Click(object sender, EventArgs e)
		{
			this.DisableControls();
			this.OnBeforeBegin();

			System.Threading.Thread t = new System.Threading.Thread(this.ThreadRead);
			System.Globalization.CultureInfo culture = new CultureInfo("en-GB");
			t.CurrentCulture = culture;
			t.CurrentUICulture = culture;
			t.Start();
		}

		/// <summary>
		/// Packs the controls into the block, the inverse of UpdateUserControl: each field on the
		/// panel overwrites its bits and the other bits keep what was read. The serial settings
		/// are kept as text for the AfterCfg event that follows a successful write.
		/// </summary>
		private void buttonWrite_Click(object sender, EventArgs e)
		{
			int i;

			this.PackField(this.myComboBoxAddress, 0, 0xFF);
			this.PackField(this.myComboBoxBaudRate, 1, 7);
			this.PackField(this.myComboBoxDataBits, 1, 8);
			this.PackField(this.myComboBoxStopBits, 1, 16);
			this.PackField(this.myComboBoxParity, 1, 96);
			this.PackField(this.myComboBoxHoldTime, 2, 0xFF);
			this.PackField(this.myComboBoxWaitTime, 3, 0xFF);
			this.PackField(this.myComboBoxSignalTime, 4, 0xFF);
			this.PackField(this.myComboBoxCoding, 5, 0xFF);
			// Byte 6 is rebuilt from scratch rather than merged: an unchecked box 0 sets bit 0,
			// and each checked box i from 1 to 7 sets bit i. Example: box 0 unchecked and box 2
			// checked gives 1 | 4 = 5.
			this._GeneralParameters[6] = (byte)(this.myCheckBoxFlags[0].Checked ? 0 : 1);
			for (i = 1; i <= myCheckBoxFlags.Length - 1; i++)
			{
				if (this.myCheckBoxFlags[i].Checked)
				{
					this._GeneralParameters[6] |= (byte)(1 << i);
				}
			}

			// Captured on the UI thread now, so the worker can pass them to OnAfterCfg without
			// touching controls; these are the shown strings, such as "19200".
			this._Address = this.myComboBoxAddress.Text;
			this._BaudRate = this.myComboBoxBaudRate.Text;
			this._DataBits = this.myComboBoxDataBits.Text;
			this._StopBits = this.myComboBoxStopBits.Text;
			this._Parity = this.myComboBoxParity.Text;
			this.DisableControls();
			this.OnBeforeBegin();

			System.Threading.Thread t = new System.Threading.Thread(this.ThreadWrite);
			System.Globalization.CultureInfo culture = new CultureInfo("en-GB");
			t.CurrentCulture = culture;
			t.CurrentUICulture = culture;
			t.Start();
		}

		/// <summary>
		/// Starts the reset worker with the same disable, OnBeforeBegin and culture steps as a
		/// read.
		/// </summary>
		private void buttonDefault_Click(object sender, EventArgs e)
		{
			this.DisableControls();
			this.OnBeforeBegin();

			System.Threading.Thread t = new System.Threading.Thread(this.ThreadDefault);
			System.Globalization.CultureInfo culture = new CultureInfo("en-GB");
			t.CurrentCulture = culture;
			t.CurrentUICulture = culture;
			t.Start();
		}

		#endregion

		/// <summary>
		/// When disposing, the component container is freed first, and the base dispose still runs
		/// if that throws; finalization passes false straight to the base.
		/// </summary>
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					InternalDispose();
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
