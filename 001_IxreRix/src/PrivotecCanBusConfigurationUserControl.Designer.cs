using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using IxreRix.Events;
using System.Windows.Forms;

namespace IxreRix
{
    public partial class PrivotecCanBusConfigurationUserControl : MyConfigurationUserControl
    {
        public PrivotecCanBusConfigurationUserControl(string Command)
            : base(_arrPageNo, _strPageName)
        {
            InitializeComponent();

            _szCommand = Command;

            myLabelAddress = new MyLabel();
            myLabelAddress.Name = "myLabelAddress";
            myLabelAddress.Text = "CAN bus device address (*):";
            myComboBoxAddress = new MyComboBox();
            myComboBoxAddress.Name = "myComboBoxAddress";
            myComboBoxAddress.ItemsCollection = new List<KeyValuePair<int, string>>();
            myComboBoxAddress.DataSource = new BindingSource(myComboBoxAddress.ItemsCollection, null);
            ValidProperties.Add(myComboBoxAddress.Name, true);
            myComboBoxAddress.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(this.OnValidityChanged);

            myLabelBaudRate = new MyLabel();
            myLabelBaudRate.Name = "myLabelBaudRate";
            myLabelBaudRate.Text = "CAN bus baud rate (*):";
            myComboBoxBaudRate = new MyComboBox();
            myComboBoxBaudRate.Name = "myComboBoxBaudRate";
            myComboBoxBaudRate.ItemsCollection = new List<KeyValuePair<int, string>>();
            myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
            ValidProperties.Add(myComboBoxBaudRate.Name, true);
            myComboBoxBaudRate.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(this.OnValidityChanged);

            myLabelInhibitTimeEMCY = new MyLabel();
            myLabelInhibitTimeEMCY.Name = "myLabelInhibitTimeEMCY";
            myLabelInhibitTimeEMCY.Text = "CANopen inhibit time EMCY (100us step, 0 to disable) (*):";

            myTextBoxInhibitTimeEMCY = new MyTextBox();
            myTextBoxInhibitTimeEMCY.Name = "myTextBoxInhibitTimeEMCY";
            myTextBoxInhibitTimeEMCY.Text = "0";
            myTextBoxInhibitTimeEMCY.ErrorMatch = @"^0*([0-9]|[1-8][0-9]|9[0-9]|[1-8][0-9]{2}|9[0-8][0-9]|99[0-9]|[1-8][0-9]{3}|9[0-8][0-9]{2}|99[0-8][0-9]|999[0-9]|[1-5][0-9]{4}|6[0-4][0-9]{3}|65[0-4][0-9]{2}|655[0-2][0-9]|6553[0-5])$";
            myTextBoxInhibitTimeEMCY.ErrorName = "CANopen inhibit time EMCY  must be in the range 0-65535";
            ValidProperties.Add(myTextBoxInhibitTimeEMCY.Name, true);
            myTextBoxInhibitTimeEMCY.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(this.OnValidityChanged);

            myLabelProducerHeartbeat = new MyLabel();
            myLabelProducerHeartbeat.Name = "myLabelProducerHeartbeat";
            myLabelProducerHeartbeat.Text = "CANopen producer heartbeat (1ms step, 0 to disable) (*):";

            myTextBoxProducerHeartbeat = new MyTextBox();
            myTextBoxProducerHeartbeat.Name = "myTextBoxProducerHeartbeat";
            myTextBoxProducerHeartbeat.Text = "0";
            myTextBoxProducerHeartbeat.ErrorMatch = @"^0*([0-9]|[1-8][0-9]|9[0-9]|[1-8][0-9]{2}|9[0-8][0-9]|99[0-9]|[1-8][0-9]{3}|9[0-8][0-9]{2}|99[0-8][0-9]|999[0-9]|[1-5][0-9]{4}|6[0-4][0-9]{3}|65[0-4][0-9]{2}|655[0-2][0-9]|6553[0-5])$";
            myTextBoxProducerHeartbeat.ErrorName = "CANopen producer heartbeat must be in the range 0-65535";
            ValidProperties.Add(myTextBoxProducerHeartbeat.Name, true);
            myTextBoxProducerHeartbeat.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(this.OnValidityChanged);

            if (_szCommand.Contains("_ramrom"))
            {
                comboBoxRAMROM.Visible = true;
            }

            int i = 0;

            if (_szCommand.Contains("_with_j1939"))
            {
                for (int j = 0; j <= 253; j++)
                {
                    KeyValuePair<int, string> pair;

                    pair = new KeyValuePair<int, string>(j, j.ToString());

                    myComboBoxAddress.ItemsCollection.Add(pair);
                }
                myComboBoxAddress.DataSource = new BindingSource(myComboBoxAddress.ItemsCollection, null);

                KeyValuePair<int, string> Pair2;

                Pair2 = new KeyValuePair<int, string>(5, "250 kbit/s");
                myComboBoxBaudRate.ItemsCollection.Add(Pair2);

                Pair2 = new KeyValuePair<int, string>(6, "500 kbit/s");
                myComboBoxBaudRate.ItemsCollection.Add(Pair2);

                myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
            }

            if (_szCommand.Contains("_with_canopen"))
            {
                for (int j = 1; j <= 127; j++)
                {
                    KeyValuePair<int, string> pair;

                    pair = new KeyValuePair<int, string>(j, j.ToString());

                    myComboBoxAddress.ItemsCollection.Add(pair);
                }
                myComboBoxAddress.DataSource = new BindingSource(myComboBoxAddress.ItemsCollection, null);
                if (_szCommand.StartsWith("telvitia_"))
                {
                    KeyValuePair<int, string> Pair2;
                    Pair2 = new KeyValuePair<int, string>(1, "20 kbit/s");
                    myComboBoxBaudRate.ItemsCollection.Add(Pair2);

                    Pair2 = new KeyValuePair<int, string>(2, "50 kbit/s");
                    myComboBoxBaudRate.ItemsCollection.Add(Pair2);

                    Pair2 = new KeyValuePair<int, string>(3, "100 kbit/s");
                    myComboBoxBaudRate.ItemsCollection.Add(Pair2);

                    Pair2 = new KeyValuePair<int, string>(4, "125 kbit/s");
                    myComboBoxBaudRate.ItemsCollection.Add(Pair2);

                    Pair2 = new KeyValuePair<int, string>(5, "250 kbit/s");
                    myComboBoxBaudRate.ItemsCollection.Add(Pair2);

                    Pair2 = new KeyValuePair<int, string>(6, "500 kbit/s");
                    myComboBoxBaudRate.ItemsCollection.Add(Pair2);

                    Pair2 = new KeyValuePair<int, string>(7, "800 kbit/s");
                    myComboBoxBaudRate.ItemsCollection.Add(Pair2);

                    Pair2 = new KeyValuePair<int, string>(8, "1000 kbit/s");
                    myComboBoxBaudRate.ItemsCollection.Add(Pair2);

                }
                else
                {
                    KeyValuePair<int, string> Pair2;
                    Pair2 = new KeyValuePair<int, string>(0, "10 kbit/s");
                    myComboBoxBaudRate.ItemsCollection.Add(Pair2);

                    Pair2 = new KeyValuePair<int, string>(1, "20 kbit/s");
                    myComboBoxBaudRate.ItemsCollection.Add(Pair2);

                    Pair2 = new KeyValuePair<int, string>(2, "50 kbit/s");
                    myComboBoxBaudRate.ItemsCollection.Add(Pair2);

                    Pair2 = new KeyValuePair<int, string>(3, "100 kbit/s");
                    myComboBoxBaudRate.ItemsCollection.Add(Pair2);

                    Pair2 = new KeyValuePair<int, string>(4, "125 kbit/s");
                    myComboBoxBaudRate.ItemsCollection.Add(Pair2);

                    Pair2 = new KeyValuePair<int, string>(5, "250 kbit/s");
                    myComboBoxBaudRate.ItemsCollection.Add(Pair2);

                    Pair2 = new KeyValuePair<int, string>(6, "500 kbit/s");
                    myComboBoxBaudRate.ItemsCollection.Add(Pair2);

                    Pair2 = new KeyValuePair<int, string>(8, "1000 kbit/s");
                    myComboBoxBaudRate.ItemsCollection.Add(Pair2);

                }
                myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
            }

            if (!_szCommand.StartsWith("brarerio_rfrw_"))
            {
                AddControlToTableLayoutPanel(myLabelAddress, 0, 0, 3);
                AddControlToTableLayoutPanel(myComboBoxAddress, 4, 0, 3);
                i = 1;
            }
            AddControlToTableLayoutPanel(myLabelBaudRate, 0, i, 3);
            AddControlToTableLayoutPanel(myComboBoxBaudRate, 4, i, 3);
            i++;

            if (_szCommand.Contains("_with_canopen"))
            {
                AddControlToTableLayoutPanel(myLabelInhibitTimeEMCY, 0, i, 3);
                AddControlToTableLayoutPanel(myTextBoxInhibitTimeEMCY, 4, i, 3);
                i++;
                AddControlToTableLayoutPanel(myLabelProducerHeartbeat, 0, i, 3);
                AddControlToTableLayoutPanel(myTextBoxProducerHeartbeat, 4, i, 3);
                i++;
            }

            if (_szCommand.Contains("_ramrom"))
            {
                AddControlToTableLayoutPanel(myLabelRAMROMWarning, 0, i, 7);
            }
            else
            {
                AddControlToTableLayoutPanel(myLabelOnlyROMWarning, 0, i, 7);
            }
        }

        static PrivotecCanBusConfigurationUserControl()
        {
            _arrPageNo = new int[] { 131 };
            _strPageName = "CAN Bus Configuration";
        }

        #region Component Designer generated code

        /// <summary>
        /// Metodo necessario per il supporto della finestra - non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PrivotecCanBusConfigurationUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PrivotecCanBusConfigurationUserControl";
            this.Size = new System.Drawing.Size(450, 380);
            this.ResumeLayout(false);

        }

        #endregion

        protected override void UpdateUserControl()
        {
            if (tableLayoutPanelConfig.Controls.Contains(myComboBoxAddress))
            {
                try
                {
                    KeyValuePair<int, string> eKeyValuePairSearch;

                    eKeyValuePairSearch = myComboBoxAddress.Match(Configuration[0][0]);

                    myComboBoxAddress.SelectedItem = eKeyValuePairSearch;
                }
                catch (MyComboBoxKeyNotFoundException)
                {

                }
                catch (MyComboBoxValueNotFoundException)
                {

                }
            }

            try
            {
                KeyValuePair<int, string> eKeyValuePairSearch;

                eKeyValuePairSearch = myComboBoxBaudRate.Match(Configuration[0][1]);

                myComboBoxBaudRate.SelectedItem = eKeyValuePairSearch;
            }
            catch (MyComboBoxKeyNotFoundException)
            {

            }
            catch (MyComboBoxValueNotFoundException)
            {

            }

            if (tableLayoutPanelConfig.Controls.Contains(myTextBoxInhibitTimeEMCY))
            {
                int high = Configuration[0][2] << 8;
                int inhibitTime = Configuration[0][3] | high;
                myTextBoxInhibitTimeEMCY.Text = inhibitTime.ToString("D");
            }
            if (tableLayoutPanelConfig.Controls.Contains(myTextBoxProducerHeartbeat))
            {
                int high = Configuration[0][4] << 8;
                int heartbeat = Configuration[0][5] | high;
                myTextBoxProducerHeartbeat.Text = heartbeat.ToString("D");
            }
        }

        protected override void GetDataFields()
        {
            if (tableLayoutPanelConfig.Controls.Contains(myComboBoxAddress))
            {
                Configuration[0][0] = Convert.ToByte(myComboBoxAddress.SelectedValue);
            }

            Configuration[0][1] = Convert.ToByte(myComboBoxBaudRate.SelectedValue);

            if (tableLayoutPanelConfig.Controls.Contains(myTextBoxInhibitTimeEMCY))
            {
                UInt16 inhibitTime = Convert.ToUInt16(myTextBoxInhibitTimeEMCY.Text);
                Configuration[0][2] = (byte)(inhibitTime >> 8);
                Configuration[0][3] = (byte)inhibitTime;
            }
            if (tableLayoutPanelConfig.Controls.Contains(myTextBoxProducerHeartbeat))
            {
                UInt16 heartbeat = Convert.ToUInt16(myTextBoxProducerHeartbeat.Text);
                Configuration[0][4] = (byte)(heartbeat >> 8);
                Configuration[0][5] = (byte)heartbeat;
            }
        }
    }
}
