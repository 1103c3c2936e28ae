/*
 * Builds one page for editing a reader's RF settings, where the command string given to the
 * constructor decides which value ranges the lists offer and which rows appear. The constructor
 * creates the labels, combo boxes and check boxes and fills the fixed lists. It picks the power
 * and sensitivity ranges from tokens in the command, then places only the wanted controls into the
 * table layout panel one row at a time. UpdateUserControl copies bytes from Configuration into
 * every control on the panel, and GetDataFields writes them back; in both, being on the panel is
 * the test of whether a field applies. Choosing a region rebuilds the channel list through the
 * SelectedValueChanged handler, so the region must be settled before a channel can be matched.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using IxreRix.Events;

namespace IxreRix
{
    public partial class PrivotecNewRfConfigurationUserControl : MyConfigurationUserControl
    {
        //-----------------------------------------------------------------------------
        static int[] _arrPageNo = { 2, 1 };
        //-----------------------------------------------------------------------------
        static string _strPageName = "RF Configuration";
        //-----------------------------------------------------------------------------

        private MyLabel myLabelRfRegion;
        /// <summary>
        /// Keys are region codes stored in Configuration[0][0]: 0 Custom, 1 North America, 2
        /// Europe, 3 Brazil; changing the selection refills the channel list.
        /// </summary>
        private MyComboBox myComboBoxRfRegion;

        private MyLabel myLabelRfPower;
        /// <summary>
        /// Keys equal the power in dBm and are stored unchanged in Configuration[0][1].
        /// </summary>
        private MyComboBox myComboBoxRfPower;

        private MyLabel myLabelRfSensitivity;
        /// <summary>
        /// Keys are the positive magnitude of the sensitivity, shown with a minus sign, and are
        /// stored in Configuration[1][0].
        /// </summary>
        private MyComboBox myComboBoxRfSensitivity;

        private MyLabel myLabelRfChannel;
        /// <summary>
        /// Starts empty; only the region handler fills it, with 1-based channel numbers that go to
        /// Configuration[0][2].
        /// </summary>
        private MyComboBox myComboBoxRfChannel;

        private MyLabel myLabelAntennas;
        /// <summary>
        /// Box i stands for bit i of the antenna mask in Configuration[0][3]; at most the first
        /// four are ever placed on the panel.
        /// </summary>
        private MyCheckBox[] myCheckBoxAntennas;

        private MyLabel myLabelRfChannelAllocationTime;
        /// <summary>
        /// Keys 0 to 199 without 100, stored in Configuration[0][5]; key 0 is "Default".
        /// </summary>
        private MyComboBox myComboBoxRfChannelAllocationTime;

        private MyLabel myLabelRfChannelPauseTime;
        /// <summary>
        /// Same key scheme as the allocation time, stored in Configuration[0][6].
        /// </summary>
        private MyComboBox myComboBoxRfChannelPauseTime;

        /// <summary>
        /// Index i is bit i of Configuration[1][1]; only indices 0 to 3 get a caption or a place on
        /// the panel.
        /// </summary>
        private MyCheckBox[] myCheckBoxFlags;

        private MyLabel myLabelNeedToResetWarning;
        private MyLabel myLabelCustomRfRegionWarning;

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Holds the command string; every layout choice below is a substring test on it.
        /// </summary>
        private string _szCommand = null;
        //-----------------------------------------------------------------------------
        public PrivotecNewRfConfigurationUserControl(string Command)
            : base(_arrPageNo, _strPageName)
        {
            // If any step fails, the catch disposes the half-built control and rethrows, so the
            // caller gets the exception and no object.
            try
            {
                // Sets this control's font, scaling and size before any child control is created.
                InitializeComponent();


                // Must be set before the first Contains test; a null Command makes that test
                // throw, and the catch then disposes and rethrows.
                _szCommand = Command;
                // 
                // MyLabelRfRegion
                // 
                this.myLabelRfRegion = new MyLabel();
                this.myLabelRfRegion.Name = "myLabelRfRegion";
                this.myLabelRfRegion.Text = "RF geographical region (*):";
                // 
                // MyComboBoxRfRegion
                // 
                this.myComboBoxRfRegion = new MyComboBox();
                this.myComboBoxRfRegion.Name = "myComboBoxRfRegion";
                // The list is the combo's item store; the BindingSource over it is rebuilt after
                // each fill so the combo shows the added items, since a plain List raises no
                // change events.
                this.myComboBoxRfRegion.ItemsCollection = new List<KeyValuePair<int, string>>();
                this.myComboBoxRfRegion.DataSource = new BindingSource(this.myComboBoxRfRegion.ItemsCollection, null);
                // Registers the combo as valid under its Name, and the next line routes its
                // validity changes to the shared handler.
                this.ValidProperties.Add(this.myComboBoxRfRegion.Name, true);
                this.myComboBoxRfRegion.ValidityChanged += new ValidityChangedEventHandler(OnValidityChanged);
                // Only the region combo has this handler; it is the single place where the channel
                // list gets items.
                this.myComboBoxRfRegion.SelectedValueChanged += new System.EventHandler(this.myComboBoxRfRegion_SelectedValueChanged);
                // 
                // MyLabelRfPower
                // 
                this.myLabelRfPower = new MyLabel();
                this.myLabelRfPower.Name = "myLabelRfPower";
                this.myLabelRfPower.Text = "RF output power:";
                // 
                // MyComboBoxRfPower
                // 
                this.myComboBoxRfPower = new MyComboBox();
                this.myComboBoxRfPower.Name = "myComboBoxRfPower";
                this.myComboBoxRfPower.ItemsCollection = new List<KeyValuePair<int, string>>();
                this.myComboBoxRfPower.DataSource = new BindingSource(this.myComboBoxRfPower.ItemsCollection, null);
                this.ValidProperties.Add(this.myComboBoxRfPower.Name, true);
                this.myComboBoxRfPower.ValidityChanged += new ValidityChangedEventHandler(OnValidityChanged);
                // 
                // MyLabelRfSensitivity
                // 
                this.myLabelRfSensitivity = new MyLabel();
                this.myLabelRfSensitivity.Name = "myLabelRfSensitivity";
                this.myLabelRfSensitivity.Text = "RF input sensitivity:";
                // 
                // MyComboBoxRfSensitivity
                // 
                this.myComboBoxRfSensitivity = new MyComboBox();
                this.myComboBoxRfSensitivity.Name = "myComboBoxRfSensitivity";
                this.myComboBoxRfSensitivity.ItemsCollection = new List<KeyValuePair<int, string>>();
                this.myComboBoxRfSensitivity.DataSource = new BindingSource(this.myComboBoxRfSensitivity.ItemsCollection, null);
                this.ValidProperties.Add(this.myComboBoxRfSensitivity.Name, true);
                this.myComboBoxRfSensitivity.ValidityChanged += new ValidityChangedEventHandler(OnValidityChanged);
                // 
                // MyLabelRfChannel
                // 
                this.myLabelRfChannel = new MyLabel();
                this.myLabelRfChannel.Name = "myLabelRfChannel";
                this.myLabelRfChannel.Text = "RF Channel:";
                // 
                // MyComboBoxRfChannel
                // 
                this.myComboBoxRfChannel = new MyComboBox();
                this.myComboBoxRfChannel.Name = "myComboBoxRfChannel";
                this.myComboBoxRfChannel.ItemsCollection = new List<KeyValuePair<int, string>>();
                this.myComboBoxRfChannel.DataSource = new BindingSource(this.myComboBoxRfChannel.ItemsCollection, null);
                this.ValidProperties.Add(this.myComboBoxRfChannel.Name, true);
                this.myComboBoxRfChannel.ValidityChanged += new ValidityChangedEventHandler(OnValidityChanged);
                // 
                // MyLabelAntennas
                // 
                this.myLabelAntennas = new MyLabel();
                this.myLabelAntennas.Name = "myLabelAntennas";
                this.myLabelAntennas.Text = "Antennas:";
                // 
                // MyCheckBoxAntennas
                // 

                this.myCheckBoxAntennas = new MyCheckBox[8];
                // Names carry the zero-based index while captions are one-based, so box 0 reads
                // "Antenna 1".
                for (int i = 0; i < this.myCheckBoxAntennas.Length; i++)
                {
                    this.myCheckBoxAntennas[i] = new MyCheckBox();
                    this.myCheckBoxAntennas[i].Name = "myCheckBoxAntennas_" + i;
                    this.myCheckBoxAntennas[i].Text = string.Format("Antenna {0}", i + 1);
                }
                // 
                // MyLabelRfAllocationTime
                // 
                this.myLabelRfChannelAllocationTime = new MyLabel();
                this.myLabelRfChannelAllocationTime.Name = "myLabelRfAllocationTime";
                this.myLabelRfChannelAllocationTime.Text = "RF channel max allocation time:";

                // 
                // MyComboBoxRfAllocationTime
                // 
                this.myComboBoxRfChannelAllocationTime = new MyComboBox();
                this.myComboBoxRfChannelAllocationTime.Name = "myComboBoxRfChannelAllocationTime";
                this.myComboBoxRfChannelAllocationTime.ItemsCollection = new List<KeyValuePair<int, string>>();
                this.myComboBoxRfChannelAllocationTime.DataSource = new BindingSource(this.myComboBoxRfChannelAllocationTime.ItemsCollection, null);
                // Key 0 comes first, so it is the first entry of the list.
                KeyValuePair<int, string> rfChannelAllocationTimeDefaultItem = new KeyValuePair<int, string>(0, "Default");
                this.myComboBoxRfChannelAllocationTime.ItemsCollection.Add(rfChannelAllocationTimeDefaultItem);
                // Keys 1 to 99 show hundredths of a second: key 7 gives "0.07 seconds", key 25
                // gives "0.25 seconds".
                for (int i = 1; i < 100; i++)
                {
                    KeyValuePair<int, string> rfChannelAllocationTimeItem = new KeyValuePair<int, string>(i, string.Format("{0} seconds", (float)((float)i / 100.0)));
                    this.myComboBoxRfChannelAllocationTime.ItemsCollection.Add(rfChannelAllocationTimeItem);
                }
                // Keys 101 to 199 show tenths above 100: key 110 gives (110-100)/10 = "1 seconds",
                // key 199 gives "9.9 seconds". Key 100 is not in the list, so a stored 100 finds
                // no match.
                for (int i = 101; i < 200; i++)
                {
                    KeyValuePair<int, string> rfChannelAllocationTimeItem = new KeyValuePair<int, string>(i, string.Format("{0} seconds", (i - 100) / 10.0F));
                    this.myComboBoxRfChannelAllocationTime.ItemsCollection.Add(rfChannelAllocationTimeItem);
                }
                this.ValidProperties.Add(this.myComboBoxRfChannelAllocationTime.Name, true);
                this.myComboBoxRfChannelAllocationTime.ValidityChanged += new ValidityChangedEventHandler(OnValidityChanged);
                // 
                // MyLabelRfChannelPauseTime
                // 
                this.myLabelRfChannelPauseTime = new MyLabel();
                this.myLabelRfChannelPauseTime.Name = "myLabelRfPauseTime";
                this.myLabelRfChannelPauseTime.Text = "RF channel min pause time:";
                // 
                // MyComboBoxRfChannelPauseTime
                // 
                this.myComboBoxRfChannelPauseTime = new MyComboBox();
                this.myComboBoxRfChannelPauseTime.Name = "myComboBoxRfChannelPauseTime";
                this.myComboBoxRfChannelPauseTime.ItemsCollection = new List<KeyValuePair<int, string>>();
                this.myComboBoxRfChannelPauseTime.DataSource = new BindingSource(this.myComboBoxRfChannelPauseTime.ItemsCollection, null);
                // Builds the same three key bands as the allocation time: 0 for Default,
                // hundredths for 1 to 99, and tenths for 101 to 199.
                KeyValuePair<int, string> rfChannelPauseTimeDefaultItem = new KeyValuePair<int, string>(0, "Default");
                this.myComboBoxRfChannelPauseTime.ItemsCollection.Add(rfChannelPauseTimeDefaultItem);
                for (int i = 1; i < 100; i++)
                {
                    KeyValuePair<int, string> rfChannelPauseTimeItem = new KeyValuePair<int, string>(i, string.Format("{0} seconds", (float)((float)i / 100.0)));
                    this.myComboBoxRfChannelPauseTime.ItemsCollection.Add(rfChannelPauseTimeItem);
                }
                for (int i = 101; i < 200; i++)
                {
                    KeyValuePair<int, string> rfChannelPauseTimeItem = new KeyValuePair<int, string>(i, string.Format("{0} seconds", (i - 100) / 10.0F));
                    this.myComboBoxRfChannelPauseTime.ItemsCollection.Add(rfChannelPauseTimeItem);
                }
                this.ValidProperties.Add(this.myComboBoxRfChannelPauseTime.Name, true);
                this.myComboBoxRfChannelPauseTime.ValidityChanged += new ValidityChangedEventHandler(OnValidityChanged);
                // 
                // MyCheckBoxFlags
                // 
                this.myCheckBoxFlags = new MyCheckBox[8];
                for (int i = 0; i < this.myCheckBoxFlags.Length; i++)
                {
                    this.myCheckBoxFlags[i] = new MyCheckBox();
                    this.myCheckBoxFlags[i].Name = "FlagsCheckBox_" + i;
                }
                // Each caption sits at the index of its bit in Configuration[1][1]: bit 0 standby,
                // bit 1 RSSI, bit 2 read count, bit 3 max RSSI.
                this.myCheckBoxFlags[3].Text = "Get max RSSI information (*)";
                this.myCheckBoxFlags[2].Text = "Get tag read count information (*)";
                this.myCheckBoxFlags[1].Text = "Get RSSI information (*)";
                this.myCheckBoxFlags[0].Text = "RF chip standby mode";
                
                // 
                // myLabelCustomRfRegionWarning
                // 
                this.myLabelCustomRfRegionWarning = new MyLabel();
                // Placed only for "_with_custom" commands, on its own full-width row under the
                // region.
                this.myLabelCustomRfRegionWarning.Dock = DockStyle.Fill;
                this.myLabelCustomRfRegionWarning.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.myLabelCustomRfRegionWarning.ForeColor = System.Drawing.Color.Red;
                this.myLabelCustomRfRegionWarning.Margin = new System.Windows.Forms.Padding(15);
                this.myLabelCustomRfRegionWarning.Name = "myLabelCustomRfRegionWarning";
                this.myLabelCustomRfRegionWarning.Text = "Custom RF region is only for test purposes! Do not set it in normal operation!";
                this.myLabelCustomRfRegionWarning.TextAlign = ContentAlignment.TopCenter;

                // The tokens are wrapped in underscores, so "_shortmid_" matches neither "_short_"
                // nor "_mid_", and "_longlong_" does not match "_long_". Each block appends to the
                // same list without clearing it, so a command with two of these tokens gets both
                // ranges. With none of them, the power list stays empty.
                if ((_szCommand.Contains("_short_") == true))
                {
                    for (int i = 0; i <= 20; i++)
                    {
                        KeyValuePair<int, string> rfPowerItem = new KeyValuePair<int, string>(i, string.Format("{0} dBm", i));
                        this.myComboBoxRfPower.ItemsCollection.Add(rfPowerItem);
                    }
                    this.myComboBoxRfPower.DataSource = new BindingSource(this.myComboBoxRfPower.ItemsCollection, null);
                }
                // Gives keys 0 to 24, which is 25 entries.
                if ((_szCommand.Contains("_shortmid_") == true))
                {
                    for (int i = 0; i <= 24; i++)
                    {
                        KeyValuePair<int, string> rfPowerItem = new KeyValuePair<int, string>(i, string.Format("{0} dBm", i));
                        this.myComboBoxRfPower.ItemsCollection.Add(rfPowerItem);
                    }
                    this.myComboBoxRfPower.DataSource = new BindingSource(this.myComboBoxRfPower.ItemsCollection, null);
                }
                // Gives keys 0 to 27 dBm.
                if ((_szCommand.Contains("_mid_") == true))
                {
                    for (int i = 0; i <= 27; i++)
                    {
                        KeyValuePair<int, string> rfPowerItem = new KeyValuePair<int, string>(i, string.Format("{0} dBm", i));
                        this.myComboBoxRfPower.ItemsCollection.Add(rfPowerItem);
                    }
                    this.myComboBoxRfPower.DataSource = new BindingSource(this.myComboBoxRfPower.ItemsCollection, null);
                }
                // Gives keys 0 to 30 dBm.
                if ((_szCommand.Contains("_long_") == true))
                {
                    for (int i = 0; i <= 30; i++)
                    {
                        KeyValuePair<int, string> rfPowerItem = new KeyValuePair<int, string>(i, string.Format("{0} dBm", i));
                        this.myComboBoxRfPower.ItemsCollection.Add(rfPowerItem);
                    }
                    this.myComboBoxRfPower.DataSource = new BindingSource(this.myComboBoxRfPower.ItemsCollection, null);
                }
                // Gives keys 0 to 33 dBm, the widest of the power ranges.
                if ((_szCommand.Contains("_longlong_") == true))
                {
                    for (int i = 0; i <= 33; i++)
                    {
                        KeyValuePair<int, string> rfPowerItem = new KeyValuePair<int, string>(i, string.Format("{0} dBm", i));
                        this.myComboBoxRfPower.ItemsCollection.Add(rfPowerItem);
                    }
                    this.myComboBoxRfPower.DataSource = new BindingSource(this.myComboBoxRfPower.ItemsCollection, null);
                }
                // For "_oem_uhf_" the range depends on the same range tokens: short gives 58 to
                // 81, mid 51 to 87, long 49 to 85. Key 70 shows as "-70 dBm".
                if ((_szCommand.Contains("_oem_uhf_") == true))
                {
                    if ((_szCommand.Contains("_short_") == true))
                    {
                        for (int i = 58; i <= 81; i++)
                        {
                            KeyValuePair<int, string> rfSensitivityItem = new KeyValuePair<int, string>(i, string.Format("-{0} dBm", i));
                            this.myComboBoxRfSensitivity.ItemsCollection.Add(rfSensitivityItem);
                        }
                        this.myComboBoxRfSensitivity.DataSource = new BindingSource(this.myComboBoxRfSensitivity.ItemsCollection, null);
                    }
                    if ((_szCommand.Contains("_mid_") == true))
                    {
                        for (int i = 51; i <= 87; i++)
                        {
                            KeyValuePair<int, string> rfSensitivityItem = new KeyValuePair<int, string>(i, string.Format("-{0} dBm", i));
                            this.myComboBoxRfSensitivity.ItemsCollection.Add(rfSensitivityItem);
                        }
                        this.myComboBoxRfSensitivity.DataSource = new BindingSource(this.myComboBoxRfSensitivity.ItemsCollection, null);
                    }
                    if ((_szCommand.Contains("_long_") == true))
                    {
                        for (int i = 49; i <= 85; i++)
                        {
                            KeyValuePair<int, string> rfSensitivityItem = new KeyValuePair<int, string>(i, string.Format("-{0} dBm", i));
                            this.myComboBoxRfSensitivity.ItemsCollection.Add(rfSensitivityItem);
                        }
                        this.myComboBoxRfSensitivity.DataSource = new BindingSource(this.myComboBoxRfSensitivity.ItemsCollection, null);
                    }
                }
                // This range, 51 to 87, is added whatever range token is present.
                if ((_szCommand.Contains("_gen2_m30_") == true))
                {
                    for (int i = 51; i <= 87; i++)
                    {
                        KeyValuePair<int, string> rfSensitivityItem = new KeyValuePair<int, string>(i, string.Format("-{0} dBm", i));
                        this.myComboBoxRfSensitivity.ItemsCollection.Add(rfSensitivityItem);
                    }
                    this.myComboBoxRfSensitivity.DataSource = new BindingSource(this.myComboBoxRfSensitivity.ItemsCollection, null);
                }
                // For "_cx_uhf_" only mid, long and longlong add entries; a command with no other
                // matching token leaves the sensitivity list empty.
                if ((_szCommand.Contains("_cx_uhf_") == true))
                {
                    if ((_szCommand.Contains("_mid_") == true))
                    {
                        for (int i = 49; i <= 85; i++)
                        {
                            KeyValuePair<int, string> rfSensitivityItem = new KeyValuePair<int, string>(i, string.Format("-{0} dBm", i));
                            this.myComboBoxRfSensitivity.ItemsCollection.Add(rfSensitivityItem);
                        }
                        this.myComboBoxRfSensitivity.DataSource = new BindingSource(this.myComboBoxRfSensitivity.ItemsCollection, null);
                    }
                    if ((_szCommand.Contains("_long_") == true))
                    {
                        for (int i = 49; i <= 85; i++)
                        {
                            KeyValuePair<int, string> rfSensitivityItem = new KeyValuePair<int, string>(i, string.Format("-{0} dBm", i));
                            this.myComboBoxRfSensitivity.ItemsCollection.Add(rfSensitivityItem);
                        }
                        this.myComboBoxRfSensitivity.DataSource = new BindingSource(this.myComboBoxRfSensitivity.ItemsCollection, null);
                    }
                    if ((_szCommand.Contains("_longlong_") == true))
                    {
                        for (int i = 51; i <= 87; i++)
                        {
                            KeyValuePair<int, string> rfSensitivityItem = new KeyValuePair<int, string>(i, string.Format("-{0} dBm", i));
                            this.myComboBoxRfSensitivity.ItemsCollection.Add(rfSensitivityItem);
                        }
                        this.myComboBoxRfSensitivity.DataSource = new BindingSource(this.myComboBoxRfSensitivity.ItemsCollection, null);
                    }
                }

                // Custom is added first so it heads the list, ahead of Europe and North America.
                if ((_szCommand.Contains("_with_custom") == true))
                {
                    KeyValuePair<int, string> rfRegionCustomItem = new KeyValuePair<int, string>(0, "Custom");
                    this.myComboBoxRfRegion.ItemsCollection.Add(rfRegionCustomItem);
                    this.myComboBoxRfRegion.DataSource = new BindingSource(this.myComboBoxRfRegion.ItemsCollection, null);
                }
                // Europe and North America are always offered, in this order.
                KeyValuePair<int, string> rfRegionItem2 = new KeyValuePair<int, string>(2, "Europe (ETSI compliant region)");
                this.myComboBoxRfRegion.ItemsCollection.Add(rfRegionItem2);

                KeyValuePair<int, string> rfRegionItem1 = new KeyValuePair<int, string>(1, "North America (FCC compliant region)");
                this.myComboBoxRfRegion.ItemsCollection.Add(rfRegionItem1);
                this.myComboBoxRfRegion.DataSource = new BindingSource(this.myComboBoxRfRegion.ItemsCollection, null);

                // Brazil, when enabled, goes to the end of the list.
                if ((_szCommand.Contains("_with_brazil") == true))
                {
                    KeyValuePair<int, string> rfRegionItem3 = new KeyValuePair<int, string>(3, "Brazil (FCC subset compliant region)");
                    this.myComboBoxRfRegion.ItemsCollection.Add(rfRegionItem3);
                    this.myComboBoxRfRegion.DataSource = new BindingSource(this.myComboBoxRfRegion.ItemsCollection, null);
                }
                // The RAM/ROM selector is shown under the same token that later chooses the
                // RAM/ROM warning instead of the ROM-only one.
                if ((_szCommand.Contains("_ramrom") == true))
                {
                    this.comboBoxRAMROM.Visible = true;
                }

                PageEnable[1] = true;

                // Tracks the next free row. Labels go in column 0 and inputs in column 4; the last
                // argument is 3 for paired cells and 7 for full-width rows.
                int CurrentConfigurationRow = 0;

                AddControlToTableLayoutPanel(this.myLabelRfRegion, 0, 0, 3);
                if ((_szCommand.Contains("_with_custom") == true)) AddControlToTableLayoutPanel(this.myComboBoxRfRegion, 4, 0, 3);
                else AddControlToTableLayoutPanel(this.myComboBoxRfRegion, 4, 0, 3);

                CurrentConfigurationRow = 1;

                // The warning takes row 1 and pushes everything below down by one. For
                // "_with_custom_dual_" the layout is region 0, warning 1, power 2, sensitivity 3,
                // channel 4, antenna 1 at 5, antenna 2 at 6, allocation time 7 and pause time 8.
                if ((_szCommand.Contains("_with_custom") == true))
                {
                    AddControlToTableLayoutPanel(this.myLabelCustomRfRegionWarning, 0, 1, 7);
                    CurrentConfigurationRow = 2;
                }
                AddControlToTableLayoutPanel(this.myLabelRfPower, 0, CurrentConfigurationRow, 3);
                AddControlToTableLayoutPanel(this.myComboBoxRfPower, 4, CurrentConfigurationRow, 3);
                CurrentConfigurationRow++;
                AddControlToTableLayoutPanel(this.myLabelRfSensitivity, 0, CurrentConfigurationRow, 3);
                AddControlToTableLayoutPanel(this.myComboBoxRfSensitivity, 4, CurrentConfigurationRow, 3);
                CurrentConfigurationRow++;
                AddControlToTableLayoutPanel(this.myLabelRfChannel, 0, CurrentConfigurationRow, 3);
                AddControlToTableLayoutPanel(this.myComboBoxRfChannel, 4, CurrentConfigurationRow, 3);
                CurrentConfigurationRow++;
                AddControlToTableLayoutPanel(this.myLabelAntennas, 0, CurrentConfigurationRow, 3);
                // The first antenna box always shares the row of the "Antennas:" label; extra
                // boxes get their own rows in the input column.
                AddControlToTableLayoutPanel(this.myCheckBoxAntennas[0], 4, CurrentConfigurationRow, 3);
                CurrentConfigurationRow++;
                // "_dual_" adds antenna 2 and "_quad_" adds antennas 2 to 4. Antennas 5 to 8 are
                // never placed, so their mask bits are never read or written here.
                if ((_szCommand.Contains("_dual_") == true))
                {
                    AddControlToTableLayoutPanel(this.myCheckBoxAntennas[1], 4, CurrentConfigurationRow, 3);
                    CurrentConfigurationRow++;
                }
                if ((_szCommand.Contains("_quad_") == true))
                {
                    AddControlToTableLayoutPanel(this.myCheckBoxAntennas[1], 4, CurrentConfigurationRow, 3);
                    CurrentConfigurationRow++;
                    AddControlToTableLayoutPanel(this.myCheckBoxAntennas[2], 4, CurrentConfigurationRow, 3);
                    CurrentConfigurationRow++;
                    AddControlToTableLayoutPanel(this.myCheckBoxAntennas[3], 4, CurrentConfigurationRow, 3);
                    CurrentConfigurationRow++;
                }
                AddControlToTableLayoutPanel(this.myLabelRfChannelAllocationTime, 0, CurrentConfigurationRow, 3);
                AddControlToTableLayoutPanel(this.myComboBoxRfChannelAllocationTime, 4, CurrentConfigurationRow, 3);
                CurrentConfigurationRow++;
                AddControlToTableLayoutPanel(this.myLabelRfChannelPauseTime, 0, CurrentConfigurationRow, 3);
                AddControlToTableLayoutPanel(this.myComboBoxRfChannelPauseTime, 4, CurrentConfigurationRow, 3);
                CurrentConfigurationRow++;

                // Each flag row is added only for its token, so the number of rows below depends
                // on the command.
                if ((_szCommand.Contains("_with_standby") == true))
                {
                    AddControlToTableLayoutPanel(this.myCheckBoxFlags[0], 0, CurrentConfigurationRow, 7);
                    CurrentConfigurationRow++;
                }

                if ((_szCommand.Contains("_with_rssi") == true))
                {
                    AddControlToTableLayoutPanel(this.myCheckBoxFlags[1], 0, CurrentConfigurationRow, 7);
                    CurrentConfigurationRow++;
                    // Max RSSI is only offered inside the RSSI branch, so "_maxrssi" alone adds
                    // nothing.
                    if ((_szCommand.Contains("_maxrssi") == true))
                    {
                        AddControlToTableLayoutPanel(this.myCheckBoxFlags[3], 0, CurrentConfigurationRow, 7);
                        CurrentConfigurationRow++;
                    }
                }

                if ((_szCommand.Contains("_with_rdcount") == true))
                {
                    AddControlToTableLayoutPanel(this.myCheckBoxFlags[2], 0, CurrentConfigurationRow, 7);
                    CurrentConfigurationRow++;
                }

                // The closing warning row uses the current row without advancing it, since nothing
                // follows.
                if ((_szCommand.Contains("_ramrom") == true))
                {
                    AddControlToTableLayoutPanel(this.myLabelRAMROMWarning, 0, CurrentConfigurationRow, 7);
                }
                else
                {
                    AddControlToTableLayoutPanel(this.myLabelOnlyROMWarning, 0, CurrentConfigurationRow, 7);
                }


            }
            catch
            {
                // Disposes through the base class and rethrows the same exception object with its
                // stack trace.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Sets the control's font, scaling and size inside a suspended layout, so the layout is
        /// done once at ResumeLayout.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PrivotecNewRfConfigurationUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PrivotecNewRfConfigurationUserControl";
            this.Size = new System.Drawing.Size(450, 380);
            this.ResumeLayout(false);

        }

        //-----------------------------------------------------------------------------

        protected override void UpdateUserControl()
        {
            int Index;
            byte val;
            int value;
            // Each field loads only if its control is on the panel. If Match finds no item for the
            // stored value, one of its two exceptions is swallowed and the combo keeps its current
            // selection.
            if (this.tableLayoutPanelConfig.Contains(this.myComboBoxRfRegion) == true)
            {
                try
                {
                    KeyValuePair<int, string> item = myComboBoxRfRegion.Match((int)Configuration[0][0]);
                    myComboBoxRfRegion.SelectedItem = item;
                }
                catch (MyComboBoxKeyNotFoundException)
                {
                }
                catch (MyComboBoxValueNotFoundException)
                {
                }
            }
            if (this.tableLayoutPanelConfig.Contains(this.myComboBoxRfPower) == true)
            {
                try
                {
                    KeyValuePair<int, string> item = myComboBoxRfPower.Match((int)Configuration[0][1]);
                    myComboBoxRfPower.SelectedItem = item;
                }
                catch (MyComboBoxKeyNotFoundException)
                {
                }
                catch (MyComboBoxValueNotFoundException)
                {
                }
            }
            if (this.tableLayoutPanelConfig.Contains(this.myComboBoxRfSensitivity) == true)
            {
                try
                {
                    KeyValuePair<int, string> item = myComboBoxRfSensitivity.Match((int)Configuration[1][0]);
                    myComboBoxRfSensitivity.SelectedItem = item;
                }
                catch (MyComboBoxKeyNotFoundException)
                {
                }
                catch (MyComboBoxValueNotFoundException)
                {
                }
            }
            // The channel loads after the region because selecting a region rebuilds the channel
            // list; doing it the other way would lose the channel selection.
            if (this.tableLayoutPanelConfig.Contains(this.myComboBoxRfChannel) == true)
            {
                try
                {
                    KeyValuePair<int, string> item = myComboBoxRfChannel.Match((int)Configuration[0][2]);
                    myComboBoxRfChannel.SelectedItem = item;
                }
                catch (MyComboBoxKeyNotFoundException)
                {
                }
                catch (MyComboBoxValueNotFoundException)
                {
                }
            }

            // Example: mask 0x05 checks antennas 1 and 3 (indices 0 and 2); boxes that are not
            // placed are left alone.
            for (Index = 0; Index < 8; Index++)
            {
                if (this.tableLayoutPanelConfig.Controls.Contains(this.myCheckBoxAntennas[Index]) == true)
                {
                    val = ((Configuration[0][3] & (1 << Index)) == 0x00 ? (byte)0x00 : (byte)0x01);
                    this.myCheckBoxAntennas[Index].Checked = (val == 0x00 ? false : true);
                }
            }
            if (this.tableLayoutPanelConfig.Contains(this.myComboBoxRfChannelAllocationTime) == true)
            {
                try
                {
                    KeyValuePair<int, string> item = myComboBoxRfChannelAllocationTime.Match((int)Configuration[0][5]);
                    myComboBoxRfChannelAllocationTime.SelectedItem = item;
                }
                catch (MyComboBoxKeyNotFoundException)
                {
                }
                catch (MyComboBoxValueNotFoundException)
                {
                }
            }
            if (this.tableLayoutPanelConfig.Contains(this.myComboBoxRfChannelPauseTime) == true)
            {
                try
                {
                    KeyValuePair<int, string> item = myComboBoxRfChannelPauseTime.Match((int)Configuration[0][6]);
                    myComboBoxRfChannelPauseTime.SelectedItem = item;
                }
                catch (MyComboBoxKeyNotFoundException)
                {
                }
                catch (MyComboBoxValueNotFoundException)
                {
                }
            }

            if (this.tableLayoutPanelConfig.Controls.Contains(this.myCheckBoxFlags[0]) == true)
            {
                // The XOR with all ones inverts the value, so standby is checked when bit 0 is
                // clear. With 0x06 standby is checked, RSSI and read count are checked, and max
                // RSSI is not.
                value = (int)(((Configuration[1][1] ^ 0xFFFFFFFF) & 1));
                this.myCheckBoxFlags[0].Checked = (value == 0) ? false : true;
            }
            if (this.tableLayoutPanelConfig.Controls.Contains(this.myCheckBoxFlags[1]) == true)
            {
                byte Value;
                // The mask isolates one bit and the shift moves it to position 0; the same pattern
                // is used for bits 2 and 3 below.
                Value = (byte)((Configuration[1][1] & 2) >> 1);
                this.myCheckBoxFlags[1].Checked = (Value == 0x00) ? false : true;
            }
            if (this.tableLayoutPanelConfig.Controls.Contains(this.myCheckBoxFlags[2]) == true)
            {
                byte Value;
                Value = (byte)((Configuration[1][1] & 4) >> 2);
                this.myCheckBoxFlags[2].Checked = (Value == 0x00) ? false : true;
            }
            if (this.tableLayoutPanelConfig.Controls.Contains(this.myCheckBoxFlags[3]) == true)
            {
                byte Value;
                Value = (byte)((Configuration[1][1] & 8) >> 3);
                this.myCheckBoxFlags[3].Checked = (Value == 0x00) ? false : true;
            }
        }
        /// <summary>
        /// Stores the fields shown back where UpdateUserControl reads them. Bits of antennas and
        /// flags not on the panel keep their value as read.
        /// </summary>
        protected override void GetDataFields()
        {
            int Index;
            // All keys fit a byte, the largest being 199; if nothing is selected, SelectedValue is
            // null and Convert.ToByte gives 0.
            if (this.tableLayoutPanelConfig.Contains(this.myComboBoxRfRegion) == true)
                Configuration[0][0] = Convert.ToByte(this.myComboBoxRfRegion.SelectedValue);
            if (this.tableLayoutPanelConfig.Contains(this.myComboBoxRfPower) == true)
                Configuration[0][1] = Convert.ToByte(this.myComboBoxRfPower.SelectedValue);
            if (this.tableLayoutPanelConfig.Contains(this.myComboBoxRfSensitivity) == true)
                Configuration[1][0] = Convert.ToByte(this.myComboBoxRfSensitivity.SelectedValue);
            if (this.tableLayoutPanelConfig.Contains(this.myComboBoxRfChannel) == true)
                Configuration[0][2] = Convert.ToByte(this.myComboBoxRfChannel.SelectedValue);
            // Each placed box passes the byte index 3, its single-bit mask and all ones or zero to
            // SetConfigurationBits.
            for (Index = 0; Index < 8; Index++)
            {
                if (this.tableLayoutPanelConfig.Controls.Contains(this.myCheckBoxAntennas[Index]) == true)
                    SetConfigurationBits(Configuration[0], 3, 1 << Index, this.myCheckBoxAntennas[Index].Checked ? 0xFF : 0x00);
            }
            if (this.tableLayoutPanelConfig.Contains(this.myComboBoxRfChannelAllocationTime) == true)
                Configuration[0][5] = Convert.ToByte(this.myComboBoxRfChannelAllocationTime.SelectedValue);
            if (this.tableLayoutPanelConfig.Contains(this.myComboBoxRfChannelPauseTime) == true)
                Configuration[0][6] = Convert.ToByte(this.myComboBoxRfChannelPauseTime.SelectedValue);
            // Only flags 0 to 3 are checked, since 4 to 7 are never placed. For standby (Index 0)
            // a checked box gives true != true, which is false, and writes 0x00, clearing bit 0. A
            // checked RSSI box gives true != false and writes 0xFF.
            for (Index = 0; Index < 4; Index++)
            {
                // Flag i is bit i of Configuration[1][1]; standby (flag 0) is stored inverted.
                if (this.tableLayoutPanelConfig.Controls.Contains(this.myCheckBoxFlags[Index]) == true)
                    SetConfigurationBits(Configuration[1], 1, 1 << Index, (this.myCheckBoxFlags[Index].Checked != (Index == 0)) ? 0xFF : 0x00);
            }
        }

        /// <summary>
        /// Fills the channel list for the chosen region: North America and Brazil (keys 1 and 3)
        /// have 50 channels 0.5 MHz apart from 902.75 MHz, Europe (key 2) 10 channels 0.2 MHz
        /// apart from 865.7 MHz, and Custom none.
        /// </summary>
        private void myComboBoxRfRegion_SelectedValueChanged(object sender, EventArgs e)
        {
            // A null selection converts to 0, which gives zero channels, the same as Custom.
            int region = Convert.ToInt32(this.myComboBoxRfRegion.SelectedValue);
            int channels = (region == 2) ? 10 : ((region == 1) || (region == 3)) ? 50 : 0;
            // The same list object is cleared and refilled, and a new BindingSource over it then
            // makes the combo show the new entries.
            this.myComboBoxRfChannel.ItemsCollection.Clear();
            for (int i = 1; i <= channels; i++)
            {
                // North America and Brazil use 902.75 + 0.5·(i−1): channel 1 is 902.75 MHz and
                // channel 50 is 927.25 MHz. Europe uses 865.7 + 0.2·(i−1), starting at 865.7 MHz.
                // The number is formatted with the current culture.
                double frequency = (region == 2) ? ((i - 1) * 0.2) + 865.7 : ((i - 1) * 0.5) + 902.75;
                this.myComboBoxRfChannel.ItemsCollection.Add(new KeyValuePair<int, string>(i, string.Format("{0} - {1} MHz", i, frequency)));
            }
            this.myComboBoxRfChannel.DataSource = new BindingSource(this.myComboBoxRfChannel.ItemsCollection, null);
        }

        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose, not when called from a
            // finalizer.
            if (disposing)
            {
                try
                {
                    // The finally makes sure the base class still disposes even if releasing the
                    // components throws.
                    if (this.components != null) this.components.Dispose();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                // When called from a finalizer, only the base class cleanup runs.
                base.Dispose(disposing);
            }
        }
    }
}
