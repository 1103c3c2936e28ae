namespace IxreRix
{
	#region Imports

	using System;
	using System.Drawing;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;
	using IxreRix.Events;

	#endregion

	public partial class PrivotecWriteROUserControl : MyGeneric1UserControl
	{
		#region Fields

		// Components
		private MyLabel		myLabelAntenna;
		private MyComboBox	myComboBoxAntenna;
		private MyLabel		myLabelTagType;
		private MyComboBox	myComboBoxTagType;
		private MyLabel		myLabelID;
		private HexTextBox	hexTextBoxID;

		// Container for components
		private Container	components	= null;

		// Extra members
		private string				_szCommand;
		private PRIVOTEC_Antenna	    _eAntenna;
		private PRIVOTEC_TagType		_TagType;
		private byte[]				_TagCode;

		#endregion

		#region Methods

		// Constructor
		public PrivotecWriteROUserControl(TreeNode node) : base(node.FullPath, "Write")
		{
			try
			{
				// Required for Windows Form Designer support
				InitializeComponent();

				// The tree node's name selects which tag types and antennas this panel offers, so
				// node names must keep the suffixes tested below.
				_szCommand = node.Name;

				// Extra initializations
				_eAntenna = PRIVOTEC_Antenna.PRIVOTEC_AN1;

				// Create Antenna combo box
				myLabelAntenna = new MyLabel();
				myLabelAntenna.Name = "myLabelAntenna";
				myLabelAntenna.Text = "RF antenna #:";

				myComboBoxAntenna = new MyComboBox();
				myComboBoxAntenna.Name = "myComboBoxAntenna";
				myComboBoxAntenna.ItemsCollection = new List <KeyValuePair<int, string>>();
				myComboBoxAntenna.ItemsCollection.Add(new KeyValuePair<int, string>(1, "Antenna 1"));
				myComboBoxAntenna.DataSource = new BindingSource(myComboBoxAntenna.ItemsCollection, null);

				// Create the tag type combo box
				myLabelTagType = new MyLabel();
				myLabelTagType.Name = "myLabelTagType";
				myLabelTagType.Text = "Tag type:";
				myComboBoxTagType = new MyComboBox();
				myComboBoxTagType.Name = "myComboBoxTagType";
				myComboBoxTagType.ItemsCollection = new List <KeyValuePair<int, string>>();

				// Each matching suffix appends its own entries. A name that matches two suffixes
				// would list the sizes twice. A name that matches none leaves the tag type list
				// empty and unbound.
				if (_szCommand.Contains("_EM4305"))
				{
                    myComboBoxTagType.ItemsCollection.Add(new KeyValuePair<int, string>(1, "PRIVOTEC SHORT"));
                    myComboBoxTagType.ItemsCollection.Add(new KeyValuePair<int, string>(2, "PRIVOTEC MEDIUM"));
                    myComboBoxTagType.ItemsCollection.Add(new KeyValuePair<int, string>(3, "PRIVOTEC LARGE"));
					myComboBoxTagType.DataSource = new BindingSource(myComboBoxTagType.ItemsCollection, null);
				}
                if (_szCommand.Contains("_T5557"))
                {
                    myComboBoxTagType.ItemsCollection.Add(new KeyValuePair<int, string>(1, "PRIVOTEC SHORT"));
                    myComboBoxTagType.ItemsCollection.Add(new KeyValuePair<int, string>(2, "PRIVOTEC MEDIUM"));
                    myComboBoxTagType.ItemsCollection.Add(new KeyValuePair<int, string>(3, "PRIVOTEC LARGE"));
                    myComboBoxTagType.DataSource = new BindingSource(myComboBoxTagType.ItemsCollection, null);
                }
                if (_szCommand.Contains("_Q5"))
                {
                    myComboBoxTagType.ItemsCollection.Add(new KeyValuePair<int, string>(1, "PRIVOTEC SHORT"));
                    myComboBoxTagType.ItemsCollection.Add(new KeyValuePair<int, string>(2, "PRIVOTEC MEDIUM"));
                    myComboBoxTagType.ItemsCollection.Add(new KeyValuePair<int, string>(3, "PRIVOTEC LARGE"));
                    myComboBoxTagType.DataSource = new BindingSource(myComboBoxTagType.ItemsCollection, null);
                }

                // HITAG_S offers only the short and medium formats, not the large one.
                if (_szCommand.Contains("_HITAG_S"))
                {
                    myComboBoxTagType.ItemsCollection.Add(new KeyValuePair<int, string>(1, "PRIVOTEC SHORT"));
                    myComboBoxTagType.ItemsCollection.Add(new KeyValuePair<int, string>(2, "PRIVOTEC MEDIUM"));
                    myComboBoxTagType.DataSource = new BindingSource(myComboBoxTagType.ItemsCollection, null);
                }


				// The tag type starts out marked valid, keyed by control name, so control names
				// must be unique within this panel.
				ValidProperties.Add(myComboBoxTagType.Name, true);
				myComboBoxTagType.ValidityChanged += new ValidityChangedEventHandler(OnValidityChanged);

                // Attach the event
				myComboBoxTagType.SelectedValueChanged += new EventHandler(myComboBoxTagType_SelectedValueChanged);

				// Create the tag ID combo box
				myLabelID = new MyLabel();
				myLabelID.Name = "myLabelID";
				myLabelID.Text = "Tag code:";
                
				hexTextBoxID = new HexTextBox();
				hexTextBoxID.Name = "hexTextBoxID";
				ValidProperties.Add(hexTextBoxID.Name, true);
				hexTextBoxID.ErrorName = "Type a valid code";
				hexTextBoxID.ValidityChanged += new ValidityChangedEventHandler(OnValidityChanged);

				// FINALLY DO THIS
				if(_szCommand.EndsWith("_d"))
				{
					myComboBoxAntenna.ItemsCollection.Add(new KeyValuePair<int, string>(2, "Antenna 2"));
					// The list is rebound so the combo box shows the entry added after the first
					// binding.
					myComboBoxAntenna.DataSource = new BindingSource(myComboBoxAntenna.ItemsCollection, null);
				}


				// Rows 0 to 2 hold antenna, tag type and code, with the label in column 0 and the
				// input in column 4.
				AddControlToTableLayoutPanel(myLabelAntenna,		0,	0,	3);
				AddControlToTableLayoutPanel(myComboBoxAntenna,		4,	0,	3);
				AddControlToTableLayoutPanel(myLabelTagType,		0,	1,	3);
				AddControlToTableLayoutPanel(myComboBoxTagType,		4,	1,	3);
				AddControlToTableLayoutPanel(myLabelID,				0,	2,	3);
				AddControlToTableLayoutPanel(hexTextBoxID,			4,	2,	3);
			}
			catch
			{
				// A half-built panel is disposed before the exception goes on to the caller, so
				// its components are released either way.
				Dispose();
				throw;
			}
		}

		// The code is as long as its format: 4 bytes SHORT, 5 MEDIUM, 8 LARGE
		private void myComboBoxTagType_SelectedValueChanged(object sender, EventArgs e)
		{
			if (myComboBoxTagType.SelectedValue == null || hexTextBoxID == null)
				return;

			switch ((int)myComboBoxTagType.SelectedValue)
			{
				case 1: hexTextBoxID.MaxBytes = 4; break;
				case 2: hexTextBoxID.MaxBytes = 5; break;
				case 3: hexTextBoxID.MaxBytes = 8; break;
			}
		}

		protected override void GetDataFields()
		{
			_eAntenna = (PRIVOTEC_Antenna)(int)myComboBoxAntenna.SelectedValue;
			_TagType = (PRIVOTEC_TagType)(int)(myComboBoxTagType.SelectedValue ?? 0);
			// A shorter code is completed with zeros to the format's length
			_TagCode = hexTextBoxID.ReadBytes();
			Array.Resize(ref _TagCode, hexTextBoxID.MaxBytes);
		}

		protected override unsafe void CallFunction1()
		{
			fixed (byte* pCode = _TagCode)
			{
				if (_szCommand.Contains("_EM4305")) { MethodName = "Write_EM4305"; ErrorCode = Module1.BLUEBOX_Write_EM4305(Privotec.Handle, _eAntenna, pCode, (int)_TagType); }
				if (_szCommand.Contains("_T5557")) { MethodName = "Write_T5557"; ErrorCode = Module1.BLUEBOX_Write_T5557(Privotec.Handle, _eAntenna, pCode, (int)_TagType); }
				if (_szCommand.Contains("_Q5")) { MethodName = "Write_Q5"; ErrorCode = Module1.BLUEBOX_Write_Q5(Privotec.Handle, _eAntenna, pCode, (int)_TagType); }
				if (_szCommand.Contains("_HITAG_2")) { MethodName = "Write_HITAG2"; ErrorCode = Module1.BLUEBOX_Write_HITAG2(Privotec.Handle, _eAntenna, pCode, (int)_TagType); }
				if (_szCommand.Contains("_HITAG_S")) { MethodName = "Write_HITAGS"; ErrorCode = Module1.BLUEBOX_Write_HITAGS(Privotec.Handle, _eAntenna, pCode, (int)_TagType); }
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		private void DisposeComponents()
		{
			if (components != null) 
			{
				components.Dispose();
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// PrivotecWriteROUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "PrivotecWriteROUserControl";
			this.Size = new System.Drawing.Size(450, 300);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// With disposing set, components are released first. The return inside try still runs the finally
		/// block, so the base class is disposed exactly once on either path.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					DisposeComponents();
					return;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			base.Dispose(false);
		}

		#endregion
	}
}
