/*
 * Runs an RF power test or an RF sensitivity test for a chosen antenna and channel. The node name
 * given to the constructor selects the mode and the number of antennas offered. On Load, the
 * controls are disabled and a worker thread reads configuration page 2. That thread keeps the
 * first 7 bytes, and byte 0 of them picks the channel table. The controls are enabled again when
 * it finishes. GetDataFields, CallFunction1, UpdateUserControl and button1_Click override
 * base-class hooks to read the combos, call the library with a pinned result, and show the reading
 * in dBm.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace IxreRix
{
    /// <summary>
    /// Summary description for PrivotecRfPowerTestConfigurationUserControl.
    /// </summary>
    public partial class PrivotecRfPowerTestConfigurationUserControl : MyGeneric1UserControl
    {
        private MyLabel myLabelAntenna;
        private MyComboBox myComboBoxAntenna;
        private MyLabel myLabelRfChannel;
        private MyComboBox myComboBoxRfChannel;
        private MyLabel myLabelRfPower;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		/// <summary>
		/// This holds the node name. Its "_power", "_sensitivity", "_d" and "_q" parts steer the
		/// constructor, CallFunction1, UpdateUserControl and button1_Click.
		/// </summary>
		String       	_szCommand;
		/// <summary>
		/// ThreadRead fills these 7 bytes from the configuration page, and UpdateNewRfParameters
		/// uses byte 0 to choose the channel table.
		/// </summary>
		byte[]		_abNewRfParameters;
		int          	_iAntenna;
		int          	_iChannel;
		/// <summary>
		/// The library writes this through a pointer pinned in CallFunction1, and UpdateUserControl
		/// displays it.
		/// </summary>
		int          	_iRfPower;

		public PrivotecRfPowerTestConfigurationUserControl(TreeNode node) : base(node.FullPath, "Run")
		{
			try
			{
				// This call is required by the designer.
				this.InitializeComponent();
				
				this._szCommand = node.Name;

                this._iAntenna = 1;

                // These locals shadow the fields of the same name. Each new control is assigned to
                // both, so later methods reach it through the fields.
                MyLabel myLabelAntenna;
                MyComboBox myComboBoxAntenna;
                MyLabel myLabelRfChannel;
                MyComboBox myComboBoxRfChannel;

                MyLabel myLabelRfPower;

                byte[] b = new byte[7];
                this._abNewRfParameters = b;
                System.Array.Clear(b, 0, 7);

                myLabelAntenna = new MyLabel();
				this.myLabelAntenna = myLabelAntenna;
                myLabelAntenna.Name = "myLabelAntenna";
				myLabelAntenna.Text = "RF antenna #:";

                myComboBoxAntenna = new MyComboBox();
                this.myComboBoxAntenna = myComboBoxAntenna;
                myComboBoxAntenna.Name = "myComboBoxAntenna";
                // The integer keys are what GetDataFields reads back as SelectedValue.
                myComboBoxAntenna.ItemsCollection = new List<KeyValuePair<int, string>>();
                KeyValuePair<int, string> kvp = new KeyValuePair<int, string>(1, "Antenna 1");
                myComboBoxAntenna.ItemsCollection.Add(kvp);
                myComboBoxAntenna.DataSource = new BindingSource(myComboBoxAntenna.ItemsCollection, null);

                myLabelRfChannel = new MyLabel();
                this.myLabelRfChannel = myLabelRfChannel;
                myLabelRfChannel.Name = "myLabelRfChannel";
                myLabelRfChannel.Text = "RF channel #:";

                myComboBoxRfChannel = new MyComboBox();
                this.myComboBoxRfChannel = myComboBoxRfChannel;
                myComboBoxRfChannel.Name = "myComboBoxRfChannel";
                myComboBoxRfChannel.ItemsCollection = new List<KeyValuePair<int, string>>();
                // The channel list stays empty until ThreadRead has read the configuration and
                // UpdateNewRfParameters has filled it.
                myComboBoxRfChannel.DataSource = new BindingSource(myComboBoxRfChannel.ItemsCollection, null);

                myLabelRfPower = new MyLabel();
                this.myLabelRfPower = myLabelRfPower;
                myLabelRfPower.Name = "myLabelRfPower";
                // "_power" is tested first, so a name containing both parts runs in power mode. A
                // name containing neither throws, and the catch below disposes the panel before
                // rethrowing.
                if (this._szCommand.Contains("_power"))
                {
                    myLabelRfPower.Text = "RF power: xx dBm";
                }
                else if (this._szCommand.Contains("_sensitivity"))
                {
                    myLabelRfPower.Text = "RF sensitivity: xx dBm";
                }
                else
                {
                    throw new ArgumentException();
                }
                myLabelRfPower.Font = new System.Drawing.Font(myLabelRfPower.Name, 24, myLabelRfPower.Font.Style, myLabelRfPower.Font.Unit);
                myLabelRfPower.Padding = new Padding(0, 20, 0, 0);
                myLabelRfPower.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

                // A name ending in "_d" offers antennas 1 and 2. One ending in "_q" offers
                // antennas 1 to 4. The DataSource is rebound so the combo shows the enlarged list.
                if (this._szCommand.EndsWith("_d"))
                {
                    KeyValuePair<int, string> kvp2 = new KeyValuePair<int, string>(2, "Antenna 2");
                    myComboBoxAntenna.ItemsCollection.Add(kvp2);
                    myComboBoxAntenna.DataSource = new BindingSource(myComboBoxAntenna.ItemsCollection, null);
                }

                if (this._szCommand.EndsWith("_q"))
                {
                    KeyValuePair<int, string> kvp2 = new KeyValuePair<int, string>(2, "Antenna 2");
                    myComboBoxAntenna.ItemsCollection.Add(kvp2);
                    KeyValuePair<int, string> kvp3 = new KeyValuePair<int, string>(3, "Antenna 3");
                    myComboBoxAntenna.ItemsCollection.Add(kvp3);
                    KeyValuePair<int, string> kvp4 = new KeyValuePair<int, string>(4, "Antenna 4");
                    myComboBoxAntenna.ItemsCollection.Add(kvp4);
                    myComboBoxAntenna.DataSource = new BindingSource(myComboBoxAntenna.ItemsCollection, null);
                }
                
                this.AddControlToTableLayoutPanel(myLabelAntenna, 0, 0, 3);
                this.AddControlToTableLayoutPanel(myComboBoxAntenna, 4, 0, 3);
                this.AddControlToTableLayoutPanel(myLabelRfChannel, 0, 1, 3);
                this.AddControlToTableLayoutPanel(myComboBoxRfChannel, 4, 1, 3);
                this.AddControlToTableLayoutPanel(myLabelRfPower, 0, 2, 7);
			}
            catch
            {
                this.Dispose(true);
                throw;
            }
        }

        private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// PrivotecRfPowerTestConfigurationUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new Padding(0);
			this.Name = "PrivotecRfPowerTestConfigurationUserControl";
			this.Size = new System.Drawing.Size(450, 300);
			this.Load += new System.EventHandler(this.PrivotecRfPowerTestConfigurationUserControl_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Builds the channel list from byte 0. A value of 1 or 3 gives 50 channels, 0.5 MHz apart,
		/// starting at 902.75 MHz, so channel 50 is 902.75 + 49 × 0.5 = 927.25 MHz. A value of 2
		/// gives 10 channels, 0.2 MHz apart, starting at 865.7 MHz, so channel 10 is 867.5 MHz. Any
		/// other value leaves the list empty.
		/// </summary>
		private void UpdateNewRfParameters()
		{
			int bInitRFChannel = (int)this._abNewRfParameters[0];
            if (bInitRFChannel != 1)
            {
                if (bInitRFChannel != 2)
                {
                    if (bInitRFChannel != 3)
                    {
                        this.myComboBoxRfChannel.ItemsCollection.Clear();
                    }
                    else
                    {
                        this.myComboBoxRfChannel.ItemsCollection.Clear();
                        for (int j = 1; j <= 50; j++)
                        {
                            KeyValuePair<int, string> kvp = new KeyValuePair<int, string>(j, string.Format("{0} - {1} MHz", j, (((j - 1) * 0.5) + 902.75)));
                            this.myComboBoxRfChannel.ItemsCollection.Add(kvp);
                        }
                    }
                }
                else
                {
                    this.myComboBoxRfChannel.ItemsCollection.Clear();
                    for (int j = 1; j <= 10; j++)
                    {
                        KeyValuePair<int, string> kvp = new KeyValuePair<int, string>(j, string.Format("{0} - {1} MHz", j, (((j - 1) * 0.2) + 865.7)));
                        this.myComboBoxRfChannel.ItemsCollection.Add(kvp);
                    }
                }
            }
            else
            {
                this.myComboBoxRfChannel.ItemsCollection.Clear();
                for (int j = 1; j <= 50; j++)
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>(j, string.Format("{0} - {1} MHz", j, (((j - 1) * 0.5) + 902.75)));
                    this.myComboBoxRfChannel.ItemsCollection.Add(kvp);
                }
            }
            // The list is rebound after editing so the combo picks up the new items.
            this.myComboBoxRfChannel.DataSource = new BindingSource(this.myComboBoxRfChannel.ItemsCollection, null);
        }

        private void PrivotecRfPowerTestConfigurationUserControl_Load(object sender, EventArgs e)
        {
            // DisableControls and OnBeforeBegin pair with the OnAfterEnd and EnableControls calls
            // in the finally block of ThreadRead.
            this.DisableControls();
            this.OnBeforeBegin();
            Thread t = new Thread(ThreadRead);
            // The worker thread uses en-GB culture whatever the machine's settings are.
            t.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            t.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");
            // Started after Load: under Mono, InvokeRequired holds once the window is made.
            BeginInvoke(new MethodInvoker(t.Start));
        }

        /// <summary>
        /// Reads the RF configuration page (page 2) on the panel's Load, for the channel list of
        /// its region, then gives the controls back.
        /// </summary>
        private unsafe void ThreadRead()
        {
            try
            {
                // Where registration throws NotSupportedException, the read still goes ahead.
                MessageBoxManager.Register();
            }
            catch (NotSupportedException)
            {
            }

            // A configuration page is 240 bytes long; the panel keeps its first 7.
            byte[] abParameters = new byte[240];
            // The name is set before the call so the error report in the finally block names this
            // call.
            this.MethodName = "ReadConfiguration";
            try
            {
                // The buffer is pinned while the library writes page 2 into it.
                fixed (byte* pParameters = abParameters)
                    this.ErrorCode = Module1.BLUEBOX_ReadConfiguration(Privotec.Handle, 2, pParameters);
                if (this.ErrorCode == PRIVOTEC_ErrorCodes.Success)
                {
                    // Only a successful read updates the parameters. Invoke runs the list rebuild
                    // on the UI thread and waits for it to finish.
                    Array.Copy(abParameters, this._abNewRfParameters, 7);
                    this.Invoke(new MethodInvoker(this.UpdateNewRfParameters));
                }
            }
            catch (Exception X)
            {
                MessageBox.Show(X.Message + "\n\n" + X.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.OnAfterEnd();
                this.EnableControls();
                // This runs on every path, after the controls have been enabled again.
                Privotec.ShowLibraryError(this.MethodName, this.ErrorCode, this);
            }
        }

        /// <summary>
        /// An empty channel list gives channel 0, which the reader refuses.
        /// </summary>
        protected override void GetDataFields()
        {
            // Choosing "Antenna 3", for example, gives 3.
            this._iAntenna = Convert.ToInt32(this.myComboBoxAntenna.SelectedValue);
            this._iChannel = Convert.ToInt32(this.myComboBoxRfChannel.SelectedValue);
        }

        protected override unsafe void CallFunction1()
        {
            // The result field is pinned for the native call. A name without "_power" runs the
            // sensitivity test, since the constructor has already required "_sensitivity" in that
            // case.
            fixed (int* pRfPower = &this._iRfPower)
            {
                if (this._szCommand.Contains("_power"))
                {
                    this.MethodName = "RfPowerTest";
                    this.ErrorCode = Module1.BLUEBOX_RfPowerTest(Privotec.Handle, this._iAntenna, this._iChannel, pRfPower);
                }
                else
                {
                    this.MethodName = "RfSensitivityTest";
                    this.ErrorCode = Module1.BLUEBOX_RfSensitivityTest(Privotec.Handle, this._iAntenna, this._iChannel, pRfPower);
                }
            }
        }

        protected override void UpdateUserControl()
        {
            // A reading of -12, for example, shows as "RF power: -12 dBm".
            this.myLabelRfPower.Text = string.Format(this._szCommand.Contains("_power") ? "RF power: {0} dBm" : "RF sensitivity: {0} dBm", this._iRfPower);
        }

        protected override void button1_Click(object sender, EventArgs e)
        {
            // The label goes back to its placeholder before the run, so the previous reading is
            // not left on display.
            if (this._szCommand.Contains("_power"))
            {
                this.myLabelRfPower.Text = "RF power: xx dBm";
            }
            else if (this._szCommand.Contains("_sensitivity"))
            {
                this.myLabelRfPower.Text = "RF sensitivity: xx dBm";
            }

            base.button1_Click(sender, e);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing, the base dispose runs even if disposing the components throws.
            if(disposing)
            {
                try
                {
                    if(components != null){components.Dispose();}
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
