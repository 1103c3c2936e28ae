namespace IxreRix
{
	#region Imports

	using System;
	using System.Drawing;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Globalization;
	using IxreRix.Events;
	using System.Threading;

	#endregion

	public partial class PrivotecLoginxxUserControl : MyGeneric1UserControl
	{
		#region Fields

		// Components
		private MyLabel					myLabelAntenna;
		private MyComboBox				myComboBoxAntenna;
		private MyLabel					myLabelID;
		private TagIDSearchUserControl	ucIDSearch;
		private MyLabel					myLabelPassword;
		private HexTextBox				hexTextBoxPassword;

		// Container for components
		private Container	components	= null;

		// Extra members
		private string				_szCommand;
		private PRIVOTEC_Antenna	    _eAntenna;
		private byte[]				_TagCode;
		private byte[]				_TagPassword;

		#endregion

		#region Methods

		// Constructor
		public PrivotecLoginxxUserControl(TreeNode node) : base(node.FullPath, "Send")
		{
			try
			{
				// Required for Windows Form Designer support
				InitializeComponent();

				// The node name decides the password length, the default password and whether the
				// tag ID row is shown.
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

				// Create the tag ID combo box
				myLabelID = new MyLabel();
				myLabelID.Name = "myLabelID";
				myLabelID.Text = "Tag ID:";

				ucIDSearch = new TagIDSearchUserControl();
				ucIDSearch.Name = "ucIDSearch";
				ucIDSearch.Dock = DockStyle.Top;
				ucIDSearch.buttonSearch.Click += new EventHandler(buttonSearch_Click);
				ucIDSearch.ErrorName = "Type a valid ID";
				// The ID search and the password start out marked valid, keyed by control name.
				ValidProperties.Add(ucIDSearch.Name, true);
				ucIDSearch.ValidityChanged += new ValidityChangedEventHandler(OnValidityChanged);

				myLabelPassword = new MyLabel();
				myLabelPassword.Name = "myLabelPassword";
				myLabelPassword.Text = "Password:";

				hexTextBoxPassword = new HexTextBox();
				hexTextBoxPassword.Name = "hexTextBoxPassword";
				ValidProperties.Add(hexTextBoxPassword.Name, true);
				hexTextBoxPassword.ErrorName = "Type a valid password";
				hexTextBoxPassword.ValidityChanged += new ValidityChangedEventHandler(OnValidityChanged);

				// HITAG_2 limits both ID and password to 4 bytes and prefills a fixed 4-byte
				// password.
				if(_szCommand.Contains("_HITAG_2"))
				{
					ucIDSearch.hexTextBoxID.MaxBytes = 4;
					hexTextBoxPassword.MaxBytes = 4;

					_TagPassword = new byte[4];
					_TagPassword[0] = 0x4D;
					_TagPassword[1] = 0x49;
					_TagPassword[2] = 0x4B;
					_TagPassword[3] = 0x52;

					hexTextBoxPassword.WriteBytes(_TagPassword);
				}

				// TITAN limits only the password, prefilled with four zero bytes. Its ID length is
				// left as the search control sets it.
				if(_szCommand.Contains("_TITAN"))
				{
					hexTextBoxPassword.MaxBytes = 4;

					_TagPassword = new byte[4];
					_TagPassword[0] = 0x00;
					_TagPassword[1] = 0x00;
					_TagPassword[2] = 0x00;
					_TagPassword[3] = 0x00;

					hexTextBoxPassword.WriteBytes(_TagPassword);
				}



				// FINALLY DO THIS
				if(_szCommand.EndsWith("_d"))
				{
					myComboBoxAntenna.ItemsCollection.Add(new KeyValuePair<int, string>(2, "Antenna 2"));
					// The list is rebound so the combo box shows the entry added after the first
					// binding.
					myComboBoxAntenna.DataSource = new BindingSource(myComboBoxAntenna.ItemsCollection, null);
				}


				AddControlToTableLayoutPanel(myLabelAntenna,	0,	0,	3);
				AddControlToTableLayoutPanel(myComboBoxAntenna,	4,	0,	3);

				// The tag ID row appears only for HITAG_2. Otherwise the password moves up to row
				// 1 so no gap is left.
				int iRow = 1;

				if(_szCommand.Contains("_HITAG_2"))
				{
					AddControlToTableLayoutPanel(myLabelID,			0,	1,	3);
					AddControlToTableLayoutPanel(ucIDSearch,		4,	1,	3);
					iRow = 2;
				}

				AddControlToTableLayoutPanel(myLabelPassword,	0,	iRow, 3);
				AddControlToTableLayoutPanel(hexTextBoxPassword,	4,	iRow, 3);
			}
			catch
			{
				// A half-built panel is disposed before the exception goes on to the caller.
				Dispose();
				throw;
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
			// PrivotecLoginxxUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "PrivotecLoginxxUserControl";
			this.Size = new System.Drawing.Size(450, 300);
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonSearch_Click(object sender, EventArgs e)
		{
			// The controls are disabled before the search thread starts, so a second search cannot
			// begin while one is running.
			DisableControls();
			OnBeforeBegin();

			Thread threadSearch = new Thread(new ThreadStart(ThreadSearch));
			// A fixed culture keeps text formatting on the search thread independent of the user's
			// regional settings.
			threadSearch.CurrentCulture = new CultureInfo("en-GB");
			threadSearch.CurrentUICulture = new CultureInfo("en-GB");
			threadSearch.Start();
		}

		private void ThreadSearch()
		{
			SearchTagID(_szCommand, myComboBoxAntenna, new EventHandler(UIDsForm_UIDAvailable));
		}

		private void UIDsForm_UIDAvailable(object sender, EventArgs e)
		{
			Module1.WriteHexTextBoxBytesThreadSafe(ucIDSearch.hexTextBoxID, Privotec.Id);
		}

		protected override void GetDataFields()
		{
			_eAntenna = (PRIVOTEC_Antenna)(int)myComboBoxAntenna.SelectedValue;
			_TagCode = ucIDSearch.hexTextBoxID.ReadBytes();
			_TagPassword = hexTextBoxPassword.ReadBytes();
		}

		protected override unsafe void CallFunction1()
		{
			fixed (byte* pCode = _TagCode, pPassword = _TagPassword)
			{
				if(_szCommand.Contains("_HITAG_2")) { MethodName = "Login_HITAG2"; ErrorCode = Module1.BLUEBOX_Login_HITAG2(Privotec.Handle, _eAntenna, pCode, pPassword); }
				if(_szCommand.Contains("_TITAN")) { MethodName = "Login_TITAN"; ErrorCode = Module1.BLUEBOX_Login_TITAN(Privotec.Handle, _eAntenna, pPassword); }
			}
		}

		/// <summary>
		/// With disposing set, components are released first. The return inside try still runs the finally
		/// block, so the base class is disposed exactly once.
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
