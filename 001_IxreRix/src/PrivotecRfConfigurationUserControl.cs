/*
 * A WinForms panel that reads, edits and writes a reader's RF parameter block. The constructor
 * picks HF, ACT or UHF controls from the Command string and lays them out one line per 30-pixel
 * row. Load and the Read, Write and Default buttons disable the panel, raise BeforeBegin and run
 * the library call on a new thread. A read fills the shared RfParameters array and marshals
 * UpdateRfParameters to the UI thread to turn bytes into selections, while Write first packs the
 * selections into that same array. Each worker raises AfterEnd, or AfterCfg after a successful
 * default, and re-enables the panel in its finally block.
 */
namespace IxreRix
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    public partial class PrivotecRfConfigurationUserControl : UserControl
    {
        /// <summary>
        /// Builds the panel for the reader model that Command names: HF readers get modulation and
        /// power (long range ones in watts, and a channel), the ACT reader its attenuation, UHF
        /// readers region, power, channel, antennas with their LEDs, Q, session, target and the
        /// channel times. A Command of no known family leaves the configuration table empty.
        /// </summary>
        public PrivotecRfConfigurationUserControl(string Command)
        {
            // Must run first: the placing below adds to tableLayoutPanelConfig and resizes
            // tableLayoutPanelMain, both created here.
            InitializeComponent();

            this.Text = "PRIVOTEC Show";

            // The library hands over the reader's whole 16-byte RF block; this panel shows bytes 0
            // to 6 and writes the others back as read.
            RfParameters = new byte[16];

            // Allocated for every model: UpdateRfParameters and buttonWrite_Click walk them whether
            // or not they are placed.
            UhfAntennaCheckBox = new CheckBox[4];
            UhfAntennaStatusLed = new LedComponent[4];

            // Names count from 0 and texts from 1; UpdateUhfAntennaStatus takes the 1-based number
            // and subtracts one.
            for (int i = 0; i < UhfAntennaCheckBox.Length; i++)
            {
                UhfAntennaCheckBox[i] = new CheckBox();
                UhfAntennaCheckBox[i].Dock = DockStyle.Bottom;
                UhfAntennaCheckBox[i].Name = "UhfAntennaCheckBox_" + i;
                UhfAntennaCheckBox[i].Text = "Antenna " + (i + 1);

                UhfAntennaStatusLed[i] = new LedComponent();
                UhfAntennaStatusLed[i].Anchor = AnchorStyles.Bottom;
                UhfAntennaStatusLed[i].Name = "UhfAntennaStatusLed_" + i;
                UhfAntennaStatusLed[i].Size = new Size(16, 16);
            }

            // An exception while building is shown in a message box and construction still
            // completes, leaving the panel as far as it got.
            try
            {
                HfModulationLabel = NewLabel("HfModulationLabel", "Modulation:");
                HfModulationComboBox = NewComboBox("HfModulationComboBox", "ASK", "FSK");
                HfPowerLabel = NewLabel("HfPowerLabel", "Power:");
                HfPowerComboBox = NewComboBox("HfPowerComboBox");
                UnitLabel = NewLabel("UnitLabel", "W");
                HfChannelLabel = NewLabel("HfChannelLabel", "Channel:");
                // Items "1" to "4", so the list index is the channel minus one.
                HfChannelComboBox = NewComboBox("HfChannelComboBox", NumberItems(1, 4, "{0}"));
                ActAttenuationLabel = NewLabel("ActAttenuationLabel", "Attenuation:");
                // 32 items, "0 dB" to "31 dB"; the list index equals the attenuation byte.
                ActAttenuationComboBox = NewComboBox("ActAttenuationComboBox", NumberItems(0, 31, "{0} dB"));
                UhfRegionLabel = NewLabel("UhfRegionLabel", "Region:");
                UhfRegionComboBox = NewComboBox("UhfRegionComboBox", "Europe (ETSI compliant region)", "North America (FCC compliant region)");
                UhfPowerLabel = NewLabel("UhfPowerLabel", "Power:");
                UhfPowerComboBox = NewComboBox("UhfPowerComboBox");
                UhfChannelLabel = NewLabel("UhfChannelLabel", "Channel:");
                UhfChannelComboBox = NewComboBox("UhfChannelComboBox");
                UhfFrequencyLabel = NewLabel("UhfFrequencyLabel", "");
                UhfAntennaLabel = NewLabel("UhfAntennaLabel", "Antennas:");
                UhfQValueLabel = NewLabel("UhfQValueLabel", "Q value:");
                // Items "0" to "15", so the index is the 4-bit Q field read from and written to
                // byte 4.
                UhfQValueComboBox = NewComboBox("UhfQValueComboBox", NumberItems(0, 15, "{0}"));
                UhfSessionLabel = NewLabel("UhfSessionLabel", "Session:");
                UhfSessionComboBox = NewComboBox("UhfSessionComboBox", "S0", "S1", "S2", "S3");
                UhfTargetLabel = NewLabel("UhfTargetLabel", "Target:");
                UhfTargetComboBox = NewComboBox("UhfTargetComboBox", "A", "B");
                UhfAllocTimeLabel = NewLabel("UhfAllocTimeLabel", "Allocation:");
                // Items "0" to "99": the index counts units of whichever radio button is checked.
                UhfAllocTimeComboBox = NewComboBox("UhfAllocTimeComboBox", NumberItems(0, 99, "{0}"));
                UhfAllocTimeMSecondsRadioButton = NewRadioButton("UhfAllocTimeMSecondsRadioButton", "x 100 ms", UhfAllocTimeMSecondsRadioButton_Click);
                UhfAllocTimeSecondsRadioButton = NewRadioButton("UhfAllocTimeSecondsRadioButton", "s", UhfAllocTimeSecondsRadioButton_Click);
                UhfPauseTimeLabel = NewLabel("UhfPauseTimeLabel", "Pause:");
                UhfPauseTimeComboBox = NewComboBox("UhfPauseTimeComboBox", NumberItems(0, 99, "{0}"));
                UhfPauseTimeMSecondsRadioButton = NewRadioButton("UhfPauseTimeMSecondsRadioButton", "x 100 ms", UhfPauseTimeMSecondsRadioButton_Click);
                UhfPauseTimeSecondsRadioButton = NewRadioButton("UhfPauseTimeSecondsRadioButton", "s", UhfPauseTimeSecondsRadioButton_Click);

                // Id is the list index, Value the shown text, Power the parameter byte (dBm).
                UhfPowerTable = new DataTable("UhfPower");
                UhfPowerTable.Columns.Add("Id", typeof(int));
                UhfPowerTable.Columns.Add("Value", typeof(string));
                UhfPowerTable.Columns.Add("Power", typeof(int));
                // Rows are added only for UHF readers, so on other readers this bound list stays
                // empty.
                UhfPowerComboBox.DataSource = UhfPowerTable;
                UhfPowerComboBox.DisplayMember = "Value";
                UhfPowerComboBox.ValueMember = "Id";

                // One table per region, in the region list's order: Id is the list index, Value the
                // channel byte, Label its frequency. North America hops over its whole band: one
                // channel, 0.
                UhfChannelSet = new DataSet("UhfChannel");
                string[][] Frequencies = { new string[] { "865.7 MHz", "866.3 MHz", "866.9 MHz", "867.5 MHz" }, new string[] { "902.75 - 927.25 MHz" } };

                for (int Region = 0; Region < Frequencies.Length; Region++)
                {
                    DataTable Channels = UhfChannelSet.Tables.Add("UhfChannel" + Region);
                    Channels.Columns.Add("Id", typeof(int));
                    Channels.Columns.Add("Value", typeof(string));
                    Channels.Columns.Add("Label", typeof(string));

                    for (int i = 0; i < Frequencies[Region].Length; i++)
                    {
                        Channels.Rows.Add(i, (Region == 0 ? i + 1 : 0).ToString(), Frequencies[Region][i]);
                    }
                }

                // No DataSource yet: the region handlers bind the selected region's table, so the
                // channel list is empty until a region is chosen.
                UhfChannelComboBox.DisplayMember = "Value";
                UhfChannelComboBox.ValueMember = "Id";

                // Counts the lines of controls placed; it sizes the row styles and the group box
                // below. A Command with no matching family keeps it at 0.
                int Row = 0;

                if (Command.Contains("_hf_"))
                {
                    tableLayoutPanelConfig.Controls.Add(HfModulationLabel, 0, 0);
                    tableLayoutPanelConfig.Controls.Add(HfModulationComboBox, 1, 0);
                    tableLayoutPanelConfig.Controls.Add(HfPowerLabel, 0, 1);
                    tableLayoutPanelConfig.Controls.Add(HfPowerComboBox, 1, 1);
                    Row = 2;

                    // Long range readers set their power in watts from 1 W (with UnitLabel placed,
                    // byte 1 is the first entry) and have a channel; the others have levels from 0.
                    if (Command.Contains("_long_"))
                    {
                        HfPowerComboBox.Items.AddRange(NumberItems(1, 8, "{0}"));
                        tableLayoutPanelConfig.Controls.Add(UnitLabel, 2, 1);
                        tableLayoutPanelConfig.Controls.Add(HfChannelLabel, 0, 2);
                        tableLayoutPanelConfig.Controls.Add(HfChannelComboBox, 1, 2);
                        Row = 3;
                    }

                    else
                    {
                        HfPowerComboBox.Items.AddRange(new object[] { "Low", "Medium", "High" });
                    }
                }

                // ACT readers keep attenuation in byte 0, the same byte HF uses for modulation and
                // UHF for region.
                if (Command.Contains("_act_"))
                {
                    tableLayoutPanelConfig.Controls.Add(ActAttenuationLabel, 0, 0);
                    tableLayoutPanelConfig.Controls.Add(ActAttenuationComboBox, 1, 0);
                    Row = 1;
                }

                if (Command.Contains("_uhf_"))
                {
                    // Up to 20 dBm on short range readers, 27 on mid range ones, 30 on the others.
                    int MaxPower = Command.Contains("_short_") ? 20 : Command.Contains("_mid_") ? 27 : 30;

                    // Rows 0 to MaxPower with Id equal to the dBm value; a mid range reader gets
                    // 28 rows, "0 dBm" to "27 dBm".
                    for (int i = 0; i <= MaxPower; i++)
                    {
                        UhfPowerTable.Rows.Add(i, i + " dBm", i);
                    }

                    // bbgen2 readers keep the channel list enabled in every region.
                    if (Command.StartsWith("bbgen2_"))
                    {
                        UhfRegionComboBox.SelectedIndexChanged += new EventHandler(UhfRegionComboBox_SelectedIndexChanged_2);
                        UhfChannelComboBox.SelectedIndexChanged += new EventHandler(UhfChannelComboBox_SelectedIndexChanged_2);
                    }

                    else
                    {
                        // These handlers also disable the channel list, its label and the
                        // frequency label when North America is chosen.
                        UhfRegionComboBox.SelectedIndexChanged += new EventHandler(UhfRegionComboBox_SelectedIndexChanged_1);
                        UhfChannelComboBox.SelectedIndexChanged += new EventHandler(UhfChannelComboBox_SelectedIndexChanged_1);
                    }

                    tableLayoutPanelConfig.Controls.Add(UhfRegionLabel, 0, 0);
                    tableLayoutPanelConfig.Controls.Add(UhfRegionComboBox, 1, 0);
                    tableLayoutPanelConfig.Controls.Add(UhfPowerLabel, 3, 0);
                    tableLayoutPanelConfig.Controls.Add(UhfPowerComboBox, 4, 0);
                    tableLayoutPanelConfig.Controls.Add(UhfChannelLabel, 0, 1);
                    tableLayoutPanelConfig.Controls.Add(UhfChannelComboBox, 1, 1);
                    tableLayoutPanelConfig.Controls.Add(UhfFrequencyLabel, 3, 1);
                    tableLayoutPanelConfig.SetColumnSpan(UhfFrequencyLabel, 2);
                    tableLayoutPanelConfig.Controls.Add(UhfAntennaLabel, 0, 2);

                    // One antenna, two on dual and four on quad readers, each beside its LED.
                    int Antennas = Command.Contains("_quad_") ? 4 : Command.Contains("_dual_") ? 2 : 1;

                    // Row doubles as the loop variable and ends at 2 + Antennas, the first free
                    // line; a quad reader leaves it at 6, a single-antenna one at 3.
                    for (Row = 2; Row < 2 + Antennas; Row++)
                    {
                        tableLayoutPanelConfig.Controls.Add(UhfAntennaCheckBox[Row - 2], 1, Row);
                        tableLayoutPanelConfig.Controls.Add(UhfAntennaStatusLed[Row - 2], 2, Row);
                    }

                    tableLayoutPanelConfig.Controls.Add(UhfQValueLabel, 0, Row);
                    tableLayoutPanelConfig.Controls.Add(UhfQValueComboBox, 1, Row);
                    tableLayoutPanelConfig.Controls.Add(UhfSessionLabel, 3, Row);
                    // Each Row++ closes a line after its last control, so Session shares the Q
                    // line and Row ends one past the pause line: 10 lines for a quad reader, 7 for
                    // a single antenna.
                    tableLayoutPanelConfig.Controls.Add(UhfSessionComboBox, 4, Row++);
                    tableLayoutPanelConfig.Controls.Add(UhfTargetLabel, 0, Row);
                    tableLayoutPanelConfig.Controls.Add(UhfTargetComboBox, 1, Row++);
                    tableLayoutPanelConfig.Controls.Add(UhfAllocTimeLabel, 0, Row);
                    tableLayoutPanelConfig.Controls.Add(UhfAllocTimeComboBox, 1, Row);
                    tableLayoutPanelConfig.Controls.Add(UhfAllocTimeMSecondsRadioButton, 3, Row);
                    tableLayoutPanelConfig.Controls.Add(UhfAllocTimeSecondsRadioButton, 4, Row++);
                    tableLayoutPanelConfig.Controls.Add(UhfPauseTimeLabel, 0, Row);
                    tableLayoutPanelConfig.Controls.Add(UhfPauseTimeComboBox, 1, Row);
                    tableLayoutPanelConfig.Controls.Add(UhfPauseTimeMSecondsRadioButton, 3, Row);
                    tableLayoutPanelConfig.Controls.Add(UhfPauseTimeSecondsRadioButton, 4, Row++);
                }

                // A 30-pixel row per line of controls, then a filling row; the group box grows by
                // the same (50 for its frame and padding).
                tableLayoutPanelConfig.RowStyles.Clear();

                // Worked sizes: ACT gives 1 line and an 80-pixel group row, long range HF 3 lines
                // and 140, a quad UHF reader 10 lines and 350.
                for (int i = 0; i < Row; i++)
                {
                    tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
                }

                tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
                tableLayoutPanelConfig.RowCount = Row + 1;
                // Row 0 of the main table holds the group box; this replaces the designer's fixed
                // height.
                tableLayoutPanelMain.RowStyles[0].Height = 50F + 30F * Row;
            }

            catch (Exception Exc)
            {
                MessageBox.Show(Exc.Message + "\n\n" + Exc.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private static Label NewLabel(string Name, string Text)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Dock = DockStyle.Bottom;
            label.Margin = new Padding(3, 0, 3, 8);
            label.Name = Name;
            label.Text = Text;
            label.TextAlign = ContentAlignment.MiddleLeft;
            return label;
        }

        /// <summary>
        /// DropDownList limits Text to the listed items, which buttonWrite_Click depends on when it
        /// looks up the UHF power text and parses the channel text. With no Items the list starts
        /// empty and is filled later.
        /// </summary>
        private static ComboBox NewComboBox(string Name, params object[] Items)
        {
            ComboBox comboBox = new ComboBox();
            comboBox.Dock = DockStyle.Bottom;
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.Name = Name;
            comboBox.Items.AddRange(Items);
            return comboBox;
        }

        /// <summary>
        /// The time unit buttons of both times share one table, so they do not check themselves:
        /// their Click handlers keep each pair exclusive.
        /// </summary>
        private static RadioButton NewRadioButton(string Name, string Text, EventHandler Click)
        {
            // With AutoCheck off a click changes nothing by itself; the handler passed in sets
            // both buttons of its pair.
            RadioButton radioButton = new RadioButton();
            radioButton.AutoCheck = false;
            radioButton.Dock = DockStyle.Bottom;
            radioButton.Name = Name;
            radioButton.Text = Text;
            radioButton.Click += Click;
            return radioButton;
        }

        /// <summary>
        /// Returns Last - First + 1 formatted strings; NumberItems(0, 31, "{0} dB") gives "0 dB" to
        /// "31 dB".
        /// </summary>
        private static object[] NumberItems(int First, int Last, string Format)
        {
            object[] Items = new object[Last - First + 1];

            for (int i = First; i <= Last; i++)
            {
                Items[i - First] = String.Format(Format, i);
            }

            return Items;
        }

        public event BeforeBeginEventHandler BeforeBegin;
        public event AfterEndEventHandler AfterEnd;
        public event AfterCfgEventHandler AfterCfg;

        /// <summary>
        /// The delegate is copied to a local so a handler removed on another thread between the
        /// null test and the call cannot leave a null to invoke; the same pattern serves AfterEnd
        /// and AfterCfg.
        /// </summary>
        protected virtual void OnBeforeBegin()
        {
            BeforeBeginEventHandler Handler = BeforeBegin;

            if (Handler != null)
            {
                Handler(this, new System.EventArgs());
            }
        }

        protected virtual void OnAfterEnd()
        {
            AfterEndEventHandler Handler = AfterEnd;

            if (Handler != null)
            {
                Handler(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// Wraps the seven link settings, in this order, in AfterCfgEventArgs for AfterCfg
        /// subscribers.
        /// </summary>
        protected virtual void OnAfterCfg(string Address, string BaudRate, string DataBits, string StopBits, string Parity, string IP, string Port)
        {
            AfterCfgEventHandler Handler = AfterCfg;

            if (Handler != null)
            {
                Handler(this, new AfterCfgEventArgs(Address, BaudRate, DataBits, StopBits, Parity, IP, Port));
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxConfig = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelConfig = new System.Windows.Forms.TableLayoutPanel();
            this.buttonRead = new System.Windows.Forms.Button();
            this.buttonWrite = new System.Windows.Forms.Button();
            this.buttonDefault = new System.Windows.Forms.Button();
            this.tableLayoutPanelMain.SuspendLayout();
            this.groupBoxConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 5;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelMain.Controls.Add(this.groupBoxConfig, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.buttonRead, 1, 1);
            this.tableLayoutPanelMain.Controls.Add(this.buttonWrite, 2, 1);
            this.tableLayoutPanelMain.Controls.Add(this.buttonDefault, 3, 1);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 3;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(450, 300);
            this.tableLayoutPanelMain.TabIndex = 1;
            // 
            // groupBoxConfig
            // 
            this.tableLayoutPanelMain.SetColumnSpan(this.groupBoxConfig, 5);
            this.groupBoxConfig.Controls.Add(this.tableLayoutPanelConfig);
            this.groupBoxConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxConfig.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxConfig.Location = new System.Drawing.Point(0, 0);
            this.groupBoxConfig.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.groupBoxConfig.Name = "groupBoxConfig";
            this.groupBoxConfig.Size = new System.Drawing.Size(450, 80);
            this.groupBoxConfig.TabIndex = 1;
            this.groupBoxConfig.TabStop = false;
            this.groupBoxConfig.Text = "RF Configuration";
            // 
            // tableLayoutPanelConfig
            // 
            this.tableLayoutPanelConfig.ColumnCount = 5;
            this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanelConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelConfig.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanelConfig.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanelConfig.Name = "tableLayoutPanelConfig";
            this.tableLayoutPanelConfig.Padding = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.tableLayoutPanelConfig.RowCount = 1;
            this.tableLayoutPanelConfig.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanelConfig.Size = new System.Drawing.Size(444, 59);
            this.tableLayoutPanelConfig.TabIndex = 0;
            // 
            // buttonRead
            // 
            this.buttonRead.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonRead.Location = new System.Drawing.Point(78, 93);
            this.buttonRead.Name = "buttonRead";
            this.buttonRead.Size = new System.Drawing.Size(94, 34);
            this.buttonRead.TabIndex = 2;
            this.buttonRead.Text = "Read";
            this.buttonRead.UseVisualStyleBackColor = true;
            this.buttonRead.Click += new System.EventHandler(this.buttonRead_Click);
            // 
            // buttonWrite
            // 
            this.buttonWrite.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonWrite.Location = new System.Drawing.Point(178, 93);
            this.buttonWrite.Name = "buttonWrite";
            this.buttonWrite.Size = new System.Drawing.Size(94, 34);
            this.buttonWrite.TabIndex = 3;
            this.buttonWrite.Text = "Write";
            this.buttonWrite.UseVisualStyleBackColor = true;
            this.buttonWrite.Click += new System.EventHandler(this.buttonWrite_Click);
            // 
            // buttonDefault
            // 
            this.buttonDefault.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonDefault.Location = new System.Drawing.Point(278, 93);
            this.buttonDefault.Name = "buttonDefault";
            this.buttonDefault.Size = new System.Drawing.Size(94, 34);
            this.buttonDefault.TabIndex = 4;
            this.buttonDefault.Text = "Default";
            this.buttonDefault.UseVisualStyleBackColor = true;
            this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
            // 
            // PrivotecRfConfigurationUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PrivotecRfConfigurationUserControl";
            this.Size = new System.Drawing.Size(450, 300);
            this.Load += new System.EventHandler(this.PrivotecRfConfigurationUserControl_Load);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.groupBoxConfig.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Reads the block once when the panel loads, with the same disable, BeforeBegin and en-GB
        /// thread setup as buttonRead_Click; ThreadRfParameters re-enables the panel when it
        /// finishes.
        /// </summary>
        private void PrivotecRfConfigurationUserControl_Load(object sender, EventArgs e)
        {
            try
            {
                DisableControls();
                OnBeforeBegin();

                Thread ReadThread = new Thread(new ThreadStart(ThreadRead));
                ReadThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
                ReadThread.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");
                // Started after Load: under Mono, InvokeRequired holds once the window is made.
                BeginInvoke(new MethodInvoker(ReadThread.Start));
            }

            catch (Exception Exc)
            {
                MessageBox.Show(Exc.Message + "\n\n" + Exc.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Called from the worker threads' finally blocks, so it runs off the UI thread; disabling
        /// the group box also disables every configuration control inside it.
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
        /// Restores the reader's default parameters on a worker thread, then reports the outcome
        /// through AfterCfg or AfterEnd.
        /// </summary>
        private unsafe void ThreadDefault()
        {
            Exception Exc = null;
            // Starts as a non-success code, so an exception thrown by the library call falls
            // through to OnAfterEnd in finally.
            PRIVOTEC_ErrorCodes Error = PRIVOTEC_ErrorCodes.WRONGPARAM;

            MessageBoxManager.Register();

            try
            {
                Error = Module1.BLUEBOX_DefaultParameters(Privotec.Handle);
            }

            catch (Exception e)
            {
                Exc = e;

                MessageBox.Show(Exc.Message + "\n\n" + Exc.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            finally
            {
                if (Error == PRIVOTEC_ErrorCodes.Success)
                {
                    // A successful default reports fixed link settings through AfterCfg instead of
                    // raising AfterEnd.
                    OnAfterCfg("255", "19200", "8", "1", "None", "192.168.4.200", "3000");
                }
                else
                {
                    OnAfterEnd();
                }

                EnableControls();

                // Called after the panel is re-enabled, with the library function name and the
                // result code, including the code left by an exception.
                Privotec.ShowLibraryError("PRIVOTEC_DefaultParameters", Error, this);
            }
        }

        private void ThreadRead()
        {
            ThreadRfParameters(false);
        }

        private void ThreadWrite()
        {
            ThreadRfParameters(true);
        }

        /// <summary>
        /// Runs the read or write library call on the worker thread; RfParameters is filled by a
        /// read or carries the values buttonWrite_Click packed before a write.
        /// </summary>
        private unsafe void ThreadRfParameters(bool Write)
        {
            PRIVOTEC_ErrorCodes Error = PRIVOTEC_ErrorCodes.WRONGPARAM;

            MessageBoxManager.Register();

            try
            {
                // fixed pins the managed array so its address stays valid while the library reads
                // or writes through the pointer.
                fixed (byte* Parameters = RfParameters)
                {
                    Error = Write ? Module1.BLUEBOX_WriteRfParameters(Privotec.Handle, Parameters) : Module1.BLUEBOX_ReadRfParameters(Privotec.Handle, Parameters);
                }

                if (!Write && Error == PRIVOTEC_ErrorCodes.Success)
                {
                    // Invoke runs UpdateRfParameters on the UI thread and waits for it; an
                    // exception there comes back through Invoke to the catch below, and the LED
                    // updates are then skipped.
                    this.Invoke(new MethodInvoker(UpdateRfParameters));

                    // An antenna's LED is lit (status 0) while the block enables it, off (2) if not.
                    for (int i = 0; i < UhfAntennaStatusLed.Length; i++)
                    {
                        // Example: byte 3 = 0x05 lights antennas 1 and 3 and turns off 2 and 4.
                        this.Invoke(new ThreadCallBack_2p(UpdateUhfAntennaStatus), i + 1, (RfParameters[3] & (1 << i)) != 0 ? 0 : 2);
                    }
                }
            }

            catch (Exception Exc)
            {
                MessageBox.Show(Exc.Message + "\n\n" + Exc.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            finally
            {
                // Runs after reads and writes alike, whether the call succeeded, failed or threw.
                OnAfterEnd();
                EnableControls();
                Privotec.ShowLibraryError(Write ? "PRIVOTEC_WriteRfParameters" : "PRIVOTEC_ReadRfParameters", Error, this);
            }
        }

        /// <summary>
        /// Antenna is 1-based; status 0 lights the LED lime, 1 yellow, and any other value turns it
        /// off. ThreadRfParameters passes only 0 or 2.
        /// </summary>
        private void UpdateUhfAntennaStatus(object Antenna, object Status)
        {
            if ((int)Status == 0)
            {
                Color EnabledLedColorOn = Color.Lime;
                UhfAntennaStatusLed[(int)Antenna - 1].ColorOn = EnabledLedColorOn;
                UhfAntennaStatusLed[(int)Antenna - 1].Active = true;
            }
            else if ((int)Status == 1)
            {
                Color ShortLedColorOn = Color.Yellow;
                UhfAntennaStatusLed[(int)Antenna - 1].ColorOn = ShortLedColorOn;
                UhfAntennaStatusLed[(int)Antenna - 1].Active = true;
            }
            else
            {
                UhfAntennaStatusLed[(int)Antenna - 1].Active = false;
            }

            // Set on every call, whatever the status, so the LED is enabled once a read has
            // reported on it.
            UhfAntennaStatusLed[(int)Antenna - 1].Enabled = true;
        }

        /// <summary>
        /// Turns RfParameters into selections for the placed controls only; a byte with no matching
        /// entry either leaves the selection or throws, as each step notes. Runs on the UI thread
        /// through Invoke.
        /// </summary>
        private void UpdateRfParameters()
        {
            // Byte 0 is 32 for ASK and 48 for FSK; any other value leaves the current selection.
            if (tableLayoutPanelConfig.Controls.Contains(HfModulationComboBox))
            {
                if (RfParameters[0] == 32)
                {
                    HfModulationComboBox.SelectedIndex = HfModulationComboBox.Items.IndexOf("ASK");
                }

                else if (RfParameters[0] == 48)
                {
                    HfModulationComboBox.SelectedIndex = HfModulationComboBox.Items.IndexOf("FSK");
                }
            }

            if (tableLayoutPanelConfig.Controls.Contains(HfPowerComboBox))
            {
                // A placed UnitLabel marks a long range reader whose list starts at 1 W: byte 3
                // selects index 2, "3". Other HF readers map bytes 0 to 2 straight to Low, Medium
                // and High.
                if (tableLayoutPanelConfig.Controls.Contains(UnitLabel))
                {
                    HfPowerComboBox.SelectedIndex = RfParameters[1] - 1;
                }

                else
                {
                    HfPowerComboBox.SelectedIndex = RfParameters[1];
                }
            }

            // Channel byte 1 to 4 selects index 0 to 3.
            if (tableLayoutPanelConfig.Controls.Contains(HfChannelComboBox))
            {
                HfChannelComboBox.SelectedIndex = RfParameters[2] - 1;
            }

            if (tableLayoutPanelConfig.Controls.Contains(UhfRegionComboBox))
            {
                // Byte 0 is 0x01 for North America (index 1) and 0x02 for Europe (index 0). This
                // must come before the channel step, which looks in the selected region's table.
                if (RfParameters[0] == 0x01)
                {
                    UhfRegionComboBox.SelectedIndex = 1;
                }

                else if (RfParameters[0] == 0x02)
                {
                    UhfRegionComboBox.SelectedIndex = 0;
                }
            }

            if (tableLayoutPanelConfig.Controls.Contains(UhfPowerComboBox))
            {
                // Finds the row whose Power equals byte 1: byte 27 selects Id 27, "27 dBm". A byte
                // above the reader's maximum matches no row and throws.
                DataRow[] UhfPower = UhfPowerTable.Select(String.Format("Power = '{0}'", RfParameters[1]));

                if (UhfPower.Length == 1)
                {
                    UhfPowerComboBox.SelectedIndex = (int)UhfPower[0]["Id"];
                }

                else
                {
                    throw new IndexOutOfRangeException();
                }
            }

            if (tableLayoutPanelConfig.Controls.Contains(UhfChannelComboBox))
            {
                // Matches byte 2 against the channel text in the selected region's table: in
                // Europe byte 2 selects Id 1 and shows "866.3 MHz"; in North America only byte 0
                // matches.
                DataRow[] UhfChannel = UhfChannelSet.Tables[UhfRegionComboBox.SelectedIndex].Select(String.Format("Value = '{0}'", RfParameters[2]));

                if (UhfChannel.Length == 1)
                {
                    UhfChannelComboBox.SelectedIndex = (int)UhfChannel[0]["Id"];

                    UhfFrequencyLabel.Text = (string)UhfChannel[0]["Label"];
                }

                else
                {
                    throw new IndexOutOfRangeException();
                }
            }

            // Walks all four check boxes, placed or not, with i as the bit index into the antenna
            // mask.
            int i = 0;

            foreach (CheckBox antenna in UhfAntennaCheckBox)
            {
                if ((RfParameters[3] & (1 << i)) != 0)
                {
                    UhfAntennaCheckBox[i].Checked = true;
                }

                else
                {
                    UhfAntennaCheckBox[i].Checked = false;
                }

                i = i + 1;
            }

            if (tableLayoutPanelConfig.Controls.Contains(UhfQValueComboBox))
            {
                // The upper four bits of byte 4 are Q, bits 2 and 3 the session, bit 0 the target.
                // Example: 0x45 gives Q 4, S1 and target B.
                UhfQValueComboBox.SelectedIndex = RfParameters[4] >> 4;
            }

            if (tableLayoutPanelConfig.Controls.Contains(UhfSessionComboBox))
            {
                UhfSessionComboBox.SelectedIndex = (RfParameters[4] >> 2) & 3;
            }

            if (tableLayoutPanelConfig.Controls.Contains(UhfTargetComboBox))
            {
                UhfTargetComboBox.SelectedIndex = RfParameters[4] & 1;
            }

            // Byte 0 is the attenuation in dB and equals the list index, so values above 31 fall
            // outside the list.
            if (tableLayoutPanelConfig.Controls.Contains(ActAttenuationComboBox))
            {
                ActAttenuationComboBox.SelectedIndex = RfParameters[0];
            }

            if (tableLayoutPanelConfig.Controls.Contains(UhfAllocTimeComboBox))
            {
                // Values below 100 count 100 ms units; 100 and above count seconds offset by 100.
                // Example: 7 selects "7" with "x 100 ms", 105 selects "5" with "s".
                byte AllocationTimeComboBoxIndex = RfParameters[5];

                if (RfParameters[5] < 100)
                {
                    UhfAllocTimeComboBox.SelectedIndex = AllocationTimeComboBoxIndex;
                    UhfAllocTimeSecondsRadioButton.Checked = false;
                    UhfAllocTimeMSecondsRadioButton.Checked = true;
                }

                else
                {
                    UhfAllocTimeComboBox.SelectedIndex = AllocationTimeComboBoxIndex - 100;
                    UhfAllocTimeSecondsRadioButton.Checked = true;
                    UhfAllocTimeMSecondsRadioButton.Checked = false;
                }
            }

            if (tableLayoutPanelConfig.Controls.Contains(UhfPauseTimeComboBox))
            {
                // Same encoding as the allocation time, in byte 6.
                byte PauseTimeComboBoxIndex = RfParameters[6];

                if (RfParameters[6] < 100)
                {
                    UhfPauseTimeComboBox.SelectedIndex = PauseTimeComboBoxIndex;
                    UhfPauseTimeSecondsRadioButton.Checked = false;
                    UhfPauseTimeMSecondsRadioButton.Checked = true;
                }

                else
                {
                    UhfPauseTimeComboBox.SelectedIndex = PauseTimeComboBoxIndex - 100;
                    UhfPauseTimeSecondsRadioButton.Checked = true;
                    UhfPauseTimeMSecondsRadioButton.Checked = false;
                }
            }
        }

        /// <summary>
        /// Rereads the block on demand; unlike Load the thread starts at once, as the window
        /// already exists.
        /// </summary>
        private void buttonRead_Click(object sender, EventArgs e)
        {
            try
            {
                DisableControls();
                OnBeforeBegin();

                Thread ReadThread = new Thread(new ThreadStart(ThreadRead));
                ReadThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
                ReadThread.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");
                ReadThread.Start();
            }

            catch (Exception Exc)
            {
                MessageBox.Show(Exc.Message + "\n\n" + Exc.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Packs the placed controls' selections into RfParameters, then starts the write thread.
        /// Any exception while packing, such as a list with nothing selected, is shown and the
        /// write never starts, leaving the panel enabled.
        /// </summary>
        private void buttonWrite_Click(object sender, EventArgs e)
        {
            try
            {
                // Items[-1] throws when nothing is selected, which stops the write in the catch
                // below.
                if (tableLayoutPanelConfig.Controls.Contains(HfModulationComboBox))
                {
                    if (HfModulationComboBox.Items[HfModulationComboBox.SelectedIndex].ToString() == "ASK")
                    {
                        RfParameters[0] = 32;
                    }

                    if (HfModulationComboBox.Items[HfModulationComboBox.SelectedIndex].ToString() == "FSK")
                    {
                        RfParameters[0] = 48;
                    }
                }

                if (tableLayoutPanelConfig.Controls.Contains(HfPowerComboBox))
                {
                    if (tableLayoutPanelConfig.Controls.Contains(UnitLabel))
                    {
                        // Long range lists start at 1 W, so index 2 ("3") writes byte 3.
                        RfParameters[1] = (byte)(HfPowerComboBox.SelectedIndex + 1);
                    }

                    else
                    {
                        RfParameters[1] = (byte)HfPowerComboBox.SelectedIndex;
                    }
                }

                if (tableLayoutPanelConfig.Controls.Contains(HfChannelComboBox))
                {
                    RfParameters[2] = (byte)(HfChannelComboBox.SelectedIndex + 1);
                }

                if (tableLayoutPanelConfig.Controls.Contains(UhfRegionComboBox))
                {
                    // Index 1 (North America) writes 0x01 and index 0 (Europe) 0x02, the inverse
                    // of the read mapping.
                    if (UhfRegionComboBox.SelectedIndex == 0x01)
                    {
                        RfParameters[0] = 0x01;
                    }

                    else if (UhfRegionComboBox.SelectedIndex == 0x00)
                    {
                        RfParameters[0] = 0x02;
                    }
                }

                if (tableLayoutPanelConfig.Controls.Contains(UhfPowerComboBox))
                {
                    // Looks the displayed text up in Value: "27 dBm" writes 27. An empty selection
                    // matches no row and throws.
                    DataRow[] UhfPower = UhfPowerTable.Select(String.Format("Value = '{0}'", UhfPowerComboBox.Text));

                    if (UhfPower.Length == 1)
                    {
                        RfParameters[1] = (byte)(int)UhfPower[0]["Power"];
                    }

                    else
                    {
                        throw new IndexOutOfRangeException();
                    }
                }

                if (tableLayoutPanelConfig.Controls.Contains(UhfChannelComboBox))
                {
                    // The displayed text is the channel byte itself, "1" to "4" in Europe and "0"
                    // in North America; empty text throws a FormatException.
                    RfParameters[2] = Convert.ToByte(UhfChannelComboBox.Text);
                }

                // Rebuilt from zero: only placed, checked antennas set their bit, so a dual reader
                // with both antennas checked writes 0x03 and the bits of unplaced antennas stay 0.
                RfParameters[3] = 0x00;

                for (int i = 0; i < UhfAntennaCheckBox.Length; i++)
                {
                    if (tableLayoutPanelConfig.Controls.Contains(UhfAntennaCheckBox[i]))
                    {
                        if (UhfAntennaCheckBox[i].Checked)
                        {
                            RfParameters[3] = (byte)(RfParameters[3] | 1 << i);
                        }

                        else
                        {
                            RfParameters[3] = (byte)(RfParameters[3] | 0 << i);
                        }
                    }
                }

                // Also rebuilt from zero: Q 4, session S1 and target B give 0x40 | 0x04 | 0x01 =
                // 0x45, and bit 1 is always cleared.
                RfParameters[4] = 0x00;

                if (tableLayoutPanelConfig.Controls.Contains(UhfQValueComboBox))
                {
                    RfParameters[4] = (byte)(UhfQValueComboBox.SelectedIndex << 4 | RfParameters[4]);
                }

                if (tableLayoutPanelConfig.Controls.Contains(UhfSessionComboBox))
                {
                    RfParameters[4] = (byte)(UhfSessionComboBox.SelectedIndex << 2 | RfParameters[4]);
                }

                if (tableLayoutPanelConfig.Controls.Contains(UhfTargetComboBox))
                {
                    RfParameters[4] = (byte)(UhfTargetComboBox.SelectedIndex | RfParameters[4]);
                }

                // ACT attenuation writes byte 0 directly from the list index, 0 to 31.
                if (tableLayoutPanelConfig.Controls.Contains(ActAttenuationComboBox))
                {
                    RfParameters[0] = (byte)ActAttenuationComboBox.SelectedIndex;
                }

                if (tableLayoutPanelConfig.Controls.Contains(UhfAllocTimeComboBox))
                {
                    // Seconds add 100 to the index: 7 with "s" writes 107, with "x 100 ms" it
                    // writes 7. The largest value is 199.
                    if (UhfAllocTimeMSecondsRadioButton.Checked)
                    {
                        RfParameters[5] = (byte)UhfAllocTimeComboBox.SelectedIndex;
                    }

                    else
                    {
                        RfParameters[5] = (byte)(UhfAllocTimeComboBox.SelectedIndex + 100);

                    }
                }

                if (tableLayoutPanelConfig.Controls.Contains(UhfPauseTimeComboBox))
                {
                    if (UhfPauseTimeMSecondsRadioButton.Checked)
                    {
                        RfParameters[6] = (byte)UhfPauseTimeComboBox.SelectedIndex;
                    }

                    else
                    {
                        RfParameters[6] = (byte)(UhfPauseTimeComboBox.SelectedIndex + 100);
                    }
                }

                // Reached only once packing succeeded; from here the worker owns RfParameters
                // until its finally re-enables the panel.
                DisableControls();
                OnBeforeBegin();

                Thread WriteThread = new Thread(new ThreadStart(ThreadWrite));
                WriteThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
                WriteThread.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");
                WriteThread.Start();
            }

            catch (Exception Exc)
            {
                MessageBox.Show(Exc.Message + "\n\n" + Exc.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Starts ThreadDefault with the panel disabled and the worker thread set to the en-GB
        /// culture.
        /// </summary>
        private void buttonDefault_Click(object sender, EventArgs e)
        {
            try
            {
                DisableControls();
                OnBeforeBegin();

                Thread DefaultThread = new Thread(new ThreadStart(ThreadDefault));
                DefaultThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
                DefaultThread.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");
                DefaultThread.Start();
            }

            catch (Exception Exc)
            {
                MessageBox.Show(Exc.Message + "\n\n" + Exc.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Used for readers other than bbgen2: rebinds the channel list to the chosen region's
        /// table and enables the channel controls for Europe, disabling them for North America.
        /// </summary>
        private void UhfRegionComboBox_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                // Holds only when the channel list is placed, so only on UHF readers.
                if (tableLayoutPanelConfig.Contains(UhfChannelComboBox))
                {
                    UhfChannelComboBox.DataSource = UhfChannelSet.Tables[UhfRegionComboBox.SelectedIndex];

                    // Compares item text, so renaming a region in the constructor needs the same
                    // change here.
                    if (UhfRegionComboBox.Items[UhfRegionComboBox.SelectedIndex].ToString() == "Europe (ETSI compliant region)")
                    {
                        UhfChannelComboBox.Enabled = true;
                        UhfChannelLabel.Enabled = true;;
                        UhfFrequencyLabel.Enabled = true;
                    }

                    else if (UhfRegionComboBox.Items[UhfRegionComboBox.SelectedIndex].ToString() == "North America (FCC compliant region)")
                    {
                        UhfChannelComboBox.Enabled = false;
                        UhfChannelLabel.Enabled = false;
                        UhfFrequencyLabel.Enabled = false;
                    }
                }
            }

            catch (Exception Exc)
            {
                MessageBox.Show(Exc.Message + "\n\n" + Exc.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Looks the selected channel text up in the current region's table to update the frequency
        /// label: "2" in Europe shows "866.3 MHz". A text with no match, including an empty one,
        /// throws and is shown in a message box.
        /// </summary>
        private void UhfChannelComboBox_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                DataRow[] UhfChannel = UhfChannelSet.Tables[UhfRegionComboBox.SelectedIndex].Select(String.Format("Value = '{0}'", UhfChannelComboBox.Text));

                if (UhfChannel.Length == 1)
                {
                    UhfFrequencyLabel.Text = (string)UhfChannel[0]["Label"];
                }

                else
                {
                    throw new IndexOutOfRangeException();
                }
            }

            catch (Exception Exc)
            {
                MessageBox.Show(Exc.Message + "\n\n" + Exc.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// bbgen2 variant: rebinds the channel list on a region change but leaves the channel
        /// controls enabled.
        /// </summary>
        private void UhfRegionComboBox_SelectedIndexChanged_2(object sender, EventArgs e)
        {
            try
            {
                if (tableLayoutPanelConfig.Contains(UhfChannelComboBox))
                {
                    UhfChannelComboBox.DataSource = UhfChannelSet.Tables[UhfRegionComboBox.SelectedIndex];
                }
            }

            catch (Exception Exc)
            {
                MessageBox.Show(Exc.Message + "\n\n" + Exc.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Same lookup as UhfChannelComboBox_SelectedIndexChanged_1, attached for bbgen2 readers.
        /// </summary>
        private void UhfChannelComboBox_SelectedIndexChanged_2(object sender, EventArgs e)
        {
            try
            {
                DataRow[] UhfChannel = UhfChannelSet.Tables[UhfRegionComboBox.SelectedIndex].Select(String.Format("Value = '{0}'", UhfChannelComboBox.Text));

                if (UhfChannel.Length == 1)
                {
                    UhfFrequencyLabel.Text = (string)UhfChannel[0]["Label"];
                }

                else
                {
                    throw new IndexOutOfRangeException();
                }
            }

            catch (Exception Exc)
            {
                MessageBox.Show(Exc.Message + "\n\n" + Exc.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// AutoCheck is off on these buttons, so each click handler checks its own button and
        /// clears its partner to keep the pair exclusive.
        /// </summary>
        private void UhfAllocTimeMSecondsRadioButton_Click(object sender, EventArgs e)
        {
            UhfAllocTimeSecondsRadioButton.Checked = false;
            UhfAllocTimeMSecondsRadioButton.Checked = true;
        }

        private void UhfAllocTimeSecondsRadioButton_Click(object sender, EventArgs e)
        {
            UhfAllocTimeSecondsRadioButton.Checked = true;
            UhfAllocTimeMSecondsRadioButton.Checked = false;
        }

        private void UhfPauseTimeMSecondsRadioButton_Click(object sender, EventArgs e)
        {
            UhfPauseTimeSecondsRadioButton.Checked = false;
            UhfPauseTimeMSecondsRadioButton.Checked = true;
        }

        private void UhfPauseTimeSecondsRadioButton_Click(object sender, EventArgs e)
        {
            UhfPauseTimeSecondsRadioButton.Checked = true;
            UhfPauseTimeMSecondsRadioButton.Checked = false;
        }
    }
}
