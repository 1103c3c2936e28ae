using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using IxreRix;
using Xunit;

namespace BLUEBOX.Tests
{
    /// <summary>
    /// The status, live and accessory panels, created as the command router creates them, on the
    /// simulated reader: live panels follow the reader's state until stopped as the router stops
    /// them; one-shot panels send their fields and show the answer.
    /// </summary>
    [Collection("UI")]
    public unsafe class StatusPanelTests : IDisposable
    {
        [DllImport("BLUEBOXLib.dll")]
        static extern int bluebox_status_set(int* handle, ushort inputs);

        readonly Form form = new Form { Width = 700, Height = 700 };

        public StatusPanelTests()
        {
            Ui.Field("21 1 0 E200AA 0102030400050000BEEF", "21 2 0 E200BB");
            Reader.Connect();
            Assert.Equal(BLUEBOX_ErrorCodes.Success, Module1.BLUEBOX_HardwareTest(Privotec.Handle, 15, 15, 15));
            form.Show();
            Ui.TakeMessages();
        }

        public void Dispose()
        {
            try
            {
                Stop();
            }
            finally
            {
                form.Close();
                Reader.Disconnect();
            }
        }

        /// <summary>Shows the panel in place of the one before, as the router does.</summary>
        T Show<T>(T panel) where T : Control
        {
            panel.Dock = DockStyle.Fill;
            form.Controls.Clear();
            form.Controls.Add(panel);
            return panel;
        }

        /// <summary>Another node is chosen: the router stops the command thread and waits for it.</summary>
        static void Stop()
        {
            if (Privotec.CmdThread == null || !Privotec.CmdThread.IsAlive) return;
            Privotec.EventStopCmdThread.Set();
            Assert.True(Ui.WaitFor(() => Privotec.EventCmdThreadStopped.WaitOne(0)));
            Assert.True(Privotec.CmdThread.Join(2000));
        }

        static TreeNode Node(string name)
        {
            return new TreeView().Nodes.Add(name, "Reader");
        }

        static T Get<T>(object o, string name)
        {
            for (Type t = o.GetType(); ; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(o);
            }
        }

        static string Text(object o, string name)
        {
            return Get<Control>(o, name).Text;
        }

        /// <summary>Clicks once the button is on (a worker gives its buttons back one by one) and
        /// waits for the end of the worker it starts.</summary>
        static void Click(object panel, string button = "button1")
        {
            Button b = Get<Button>(panel, button);
            Assert.True(Ui.WaitFor(() => b.Enabled));
            Ui.Press(b);
        }

        /// <summary>The message boxes shown, once one has come (a worker shows its error last) and
        /// gone (a modal box keeps the other windows off).</summary>
        static string[] Messages()
        {
            Ui.WaitFor(() => { lock (Ui.Messages) return Ui.Messages.Count > 0; });
            Ui.WaitFor(() => { try { return !Application.OpenForms.Cast<Form>().Any(f => f.Modal); } catch (InvalidOperationException) { return false; } });
            return Ui.TakeMessages();
        }

        static void Close()
        {
            Assert.Equal(BLUEBOX_ErrorCodes.Success, Module1.BLUEBOX_Close(Privotec.Handle));
        }

        [Fact]
        public void ReaderStatusLightsFollowTheInputsUntilAnotherNodeIsChosen()
        {
            bluebox_status_set(Privotec.Handle, 0);
            LedComponent[] leds = Get<LedComponent[]>(Show(new PrivotecReaderStatusUserControl("telvitia_ms_reader_status")), "ledStatus");
            Assert.True(Ui.WaitFor(() => leds[15].Enabled && !leds[15].Active && !leds[14].Active && leds[2].Active));
            Assert.False(leds[0].Enabled);
            bluebox_status_set(Privotec.Handle, 1);
            Assert.True(Ui.WaitFor(() => leds[15].Active && !leds[14].Active));
            Stop();
            bluebox_status_set(Privotec.Handle, 2);
            LedComponent[] klext = Get<LedComponent[]>(Show(new KlExtReaderStatusUserControl("klext_reader_status")), "ledStatus");
            Assert.True(Ui.WaitFor(() => klext[6].Active && !klext[7].Active));
            Assert.True(leds[15].Active && !leds[14].Active);
            Assert.Empty(Ui.TakeMessages());
        }

        [Fact]
        public void RfTestsShowThePowerAndSensitivityOfTheTunedAntennaOnAChannelOfTheRegion()
        {
            byte[] rf = new byte[240];
            rf[0] = 2; // Europe: 10 channels from 865.7 MHz (the RF configuration page's region)
            fixed (byte* p = rf) Assert.Equal(BLUEBOX_ErrorCodes.Success, Module1.BLUEBOX_WriteConfiguration(Privotec.Handle, 2, p));
            PrivotecRfPowerTestConfigurationUserControl power = Show(new PrivotecRfPowerTestConfigurationUserControl(Node("privotec_uhf_rf_power_test_q")));
            ComboBox channels = Get<ComboBox>(power, "myComboBoxRfChannel");
            Assert.True(Ui.WaitFor(() => channels.Items.Count == 10 && Get<Button>(power, "button1").Enabled));
            Assert.Equal("10 - 867.5 MHz", channels.GetItemText(channels.Items[9]));
            channels.SelectedValue = 10;
            Get<ComboBox>(power, "myComboBoxAntenna").SelectedValue = 2;
            Click(power);
            Assert.Equal("RF power: 27 dBm", Text(power, "myLabelRfPower"));
            Module1.BLUEBOX_HardwareTest(Privotec.Handle, 0, 15, 15);
            Get<ComboBox>(power, "myComboBoxAntenna").SelectedValue = 1;
            Click(power);
            Assert.Equal("RF power: 24 dBm", Text(power, "myLabelRfPower")); // 2.9 dB lost to the mismatch

            Module1.BLUEBOX_HardwareTest(Privotec.Handle, 15, 15, 15);
            PrivotecRfPowerTestConfigurationUserControl sensitivity = Show(new PrivotecRfPowerTestConfigurationUserControl(Node("privotec_uhf_rf_sensitivity_test")));
            Assert.True(Ui.WaitFor(() => Get<Button>(sensitivity, "button1").Enabled));
            Click(sensitivity);
            Assert.Equal("RF sensitivity: -80 dBm", Text(sensitivity, "myLabelRfPower"));
            Assert.Empty(Ui.TakeMessages());

            Close();
            power = Show(new PrivotecRfPowerTestConfigurationUserControl(Node("privotec_uhf_rf_power_test")));
            Assert.Equal(new[] { "Connection error!" }, Messages());
            Assert.True(Get<Button>(power, "button1").Enabled && Get<ComboBox>(power, "myComboBoxAntenna").Enabled);
        }

        [Fact]
        public void HardwareTestSendsTheTunerWhoseFaultsTheHardwareStatusShows()
        {
            PrivotecHardwareTestUserControl test = Show(new PrivotecHardwareTestUserControl(Node("privotec_cx_uhf_hardware_test")));
            Get<TrackBar>(test, "trackBarTunerCin").Value = 0;
            Get<TrackBar>(test, "trackBarTunerCout").Value = 20;
            Click(test);
            int frequency, reflected;
            byte cin, cser, cout;
            Assert.Equal(BLUEBOX_ErrorCodes.Success, Module1.BLUEBOX_GetTuningInfo(Privotec.Handle, 1, &frequency, &cin, &cser, &cout, &reflected));
            Assert.Equal(new byte[] { 0, 15, 20 }, new[] { cin, cser, cout });

            LedComponent[] leds = Get<LedComponent[]>(Show(new PrivotecHardwareStatusUserControl("privotec_cx_uhf_2w_hardware_status")), "ledStatus");
            // A set bit is a fault (light off): TUNE C IN at its end stop, RF POWER mismatched.
            Assert.True(Ui.WaitFor(() => leds[25].Enabled && !leds[25].Active && !leds[26].Active));
            Assert.True(leds[24].Active && leds[23].Active && leds[20].Active && !leds[22].Enabled);
            Module1.BLUEBOX_HardwareTest(Privotec.Handle, 15, 15, 15);
            Assert.True(Ui.WaitFor(() => leds[25].Active && leds[26].Active));
            Stop();

            Show(test);
            Close();
            Click(test);
            Assert.Equal(new[] { "Connection error!" }, Messages());
            Assert.True(Get<TrackBar>(test, "trackBarTunerCin").Enabled);
        }

        [Fact]
        public void TemperatureRisesWhileTheRfIsOnAndALibraryErrorStopsIt()
        {
            Label label = Get<Label>(Show(new PrivotecTemperatureUserControl("privotec_get_temperature")), "labelTemperature");
            Func<double> shown = () => double.Parse(label.Text.Split(' ')[0]);
            Module1.BLUEBOX_RfOnOff(Privotec.Handle, 0);
            Assert.True(Ui.WaitFor(() => label.Text.EndsWith(" °C") && label.Text != "-- °C"));
            double before = shown();
            Module1.BLUEBOX_RfOnOff(Privotec.Handle, 1);
            Assert.True(Ui.WaitFor(() => shown() > before + 0.2));
            Close();
            Assert.True(Ui.WaitFor(() => Privotec.EventCmdThreadStopped.WaitOne(0)));
            Assert.Equal(new[] { "Connection error!" }, Messages());
        }

        [Fact]
        public void TuningInfoFillsEachAntennasOwnColumnsAndFollowsTheTuner()
        {
            DataGridView grid = Get<DataGridView>(Show(new PrivotecUhfTuningInfoUserControl(Node("privotec_uhf_tuning_info_d"))), "dataGridViewTuning");
            Func<int, string, object> cell = (row, column) => grid[column, row].Value;
            // Antenna 2 reports 865.9 MHz before antenna 1 does: only its own columns are filled.
            Assert.True(Ui.WaitFor(() => grid.Rows.Count == 2 && cell(1, "ColumnCin2") != null));
            Assert.Equal(new object[] { "865900", null, "15", "15", "15" }, new[] { 0, 1, 5, 6, 7 }.Select(i => grid[i, 1].Value));
            Assert.True(Ui.WaitFor(() => grid.Rows.Count == 10 && grid.Rows.Cast<DataGridViewRow>().All(r => r.Cells[1].Value != null && r.Cells[5].Value != null)));
            // Antenna 1 resonates at 866 MHz, antenna 2 1.5 MHz up: 27 dBm less the return loss.
            Assert.Equal(new object[] { "866100", "2", "5" }, new[] { 0, 4, 8 }.Select(i => grid[i, 2].Value));
            Module1.BLUEBOX_HardwareTest(Privotec.Handle, 20, 15, 15);
            Assert.True(Ui.WaitFor(() => grid.Rows.Cast<DataGridViewRow>().All(r => (string)r.Cells[1].Value == "20" && (string)r.Cells[5].Value == "20")));
            Assert.Equal(new object[] { "866100", "12", "17" }, new[] { 0, 4, 8 }.Select(i => grid[i, 2].Value));
            Assert.Empty(Ui.TakeMessages());
        }

        [Fact]
        public void BenchmarksFollowTheTagsInTheFieldAndTheTuner()
        {
            PrivotecBenchmarksUserControl panel = Show(new PrivotecBenchmarksUserControl(Node("privotec_uhf_benchmarks")));
            Func<string[]> shown = () => new[] { "labelInventories", "labelQueries", "labelReadsSuccess", "labelResponseRate" }.Select(n => Text(panel, n)).ToArray();
            // Two tags: 4 slots a round of 6 ms, both tags answer each round.
            Assert.True(Ui.WaitFor(() => shown().SequenceEqual(new[] { "166", "664", "332", "50 %" })));
            Module1.BLUEBOX_HardwareTest(Privotec.Handle, 0, 15, 15);
            Assert.True(Ui.WaitFor(() => shown().SequenceEqual(new[] { "166", "664", "42", "6 %" })));
            Ui.Field("21 1 0 E200AA");
            Module1.BLUEBOX_Open(Privotec.Handle);
            Assert.True(Ui.WaitFor(() => shown().SequenceEqual(new[] { "250", "500", "32", "6 %" })));
        }

        [Fact]
        public void ReflectedPowerSweepPlotsEachPointAfreshAndReadsTheChosenAntennasRssi()
        {
            PrivotecUhfReflectedPowerUserControl panel = Show(new PrivotecUhfReflectedPowerUserControl(Node("privotec_uhf_reflected_power_rssi_q")));
            Get<NumericUpDown>(panel, "numericUpDownStartFrequency").Value = 860;
            Get<NumericUpDown>(panel, "numericUpDownStopFrequency").Value = 870;
            Get<NumericUpDown>(panel, "numericUpDownStepFrequency").Value = 1;
            Click(panel);
            ZedGraph.PointPairList power = Get<ZedGraph.PointPairList>(panel, "_tPowerList");
            Assert.Equal(11, power.Count);
            Assert.Equal(11, Get<ZedGraph.PointPairList>(panel, "_tIList").Count);
            Assert.Equal(866, power.OrderBy(p => p.Y).First().X);
            Assert.Equal(2, power.Min(p => p.Y), 6);

            Get<CheckBox>(panel, "myCheckBoxAntenna").Checked = true;
            Get<ComboBox>(panel, "myComboBoxAntenna").SelectedValue = 2;
            Get<ComboBox>(panel, "myComboBoxMode").SelectedValue = 1;
            Get<NumericUpDown>(panel, "numericUpDownStartFrequency").Value = 865;
            Get<NumericUpDown>(panel, "numericUpDownStopFrequency").Value = 867;
            Click(panel);
            Assert.Equal(new[] { 865.0, 866, 867 }, power.Select(p => p.X));
            Assert.All(power, p => Assert.Equal(-80, p.Y));
            Assert.Empty(Ui.TakeMessages());
        }

        [Fact]
        public void CylerenCountersCountCommandsAndRomWritesAndReset()
        {
            CylerenHfWorkCyclesUserControl work = Show(new CylerenHfWorkCyclesUserControl("cyleren_hf_work_cycles"));
            TextBox counter = Get<TextBox>(work, "myTextBoxCounter");
            Assert.True(Ui.WaitFor(() => counter.Text != "" && Get<Button>(work, "button1").Enabled));
            uint before = uint.Parse(counter.Text);
            ushort status;
            for (int i = 0; i < 5; i++) Module1.BLUEBOX_GetReaderStatus(Privotec.Handle, &status);
            Click(work);
            Assert.Equal((before + 6).ToString(), counter.Text);
            Click(work, "button2");
            Assert.Equal("0", counter.Text);
            Click(work);
            Assert.Equal("1", counter.Text);

            CylerenHfWriteCyclesUserControl write = Show(new CylerenHfWriteCyclesUserControl("cyleren_hf_write_cycles"));
            counter = Get<TextBox>(write, "myTextBoxCounter");
            Assert.True(Ui.WaitFor(() => counter.Text != "" && Get<Button>(write, "button1").Enabled));
            before = uint.Parse(counter.Text);
            byte* page = stackalloc byte[240];
            Module1.BLUEBOX_WriteRAMConfiguration(Privotec.Handle, 3, page);
            Module1.BLUEBOX_WriteConfiguration(Privotec.Handle, 3, page);
            Click(write);
            Assert.Equal((before + 1).ToString(), counter.Text);
            Close();
            Click(write, "button2");
            Assert.Equal(new[] { "Connection error!" }, Messages());
            Assert.True(Get<Button>(write, "button1").Enabled);
            Assert.Equal((before + 1).ToString(), counter.Text);
        }

        [Fact]
        public void AccessoryTagCodeFollowsTheAccessoryTagInTheField()
        {
            TelvitiaAccessoryTagCodeUserControl panel = Show(new TelvitiaAccessoryTagCodeUserControl("telvitia_rf_accessory_tag_code"));
            string[] names = { "Family", "Model", "Code", "Number", "SerialNumber" };
            Func<string[]> shown = () => names.Select(n => Text(panel, "myLabelAccessory" + n + "Value")).ToArray();
            Assert.True(Ui.WaitFor(() => shown().SequenceEqual(new[] { "1", "2", "772", "5", "0000BEEF" })));
            Ui.Field("21 1 0 E200CC 0A0B0100FFFF12345678");
            Module1.BLUEBOX_Open(Privotec.Handle);
            Assert.True(Ui.WaitFor(() => shown().SequenceEqual(new[] { "10", "11", "256", "65535", "12345678" })));
            Ui.Field();
            Module1.BLUEBOX_Open(Privotec.Handle);
            Assert.True(Ui.WaitFor(() => shown().All(t => t == "--")));
            Assert.True(Privotec.CmdThread.IsAlive);
            Assert.Empty(Ui.TakeMessages());
        }

        [Fact]
        public void VerticalInclineFollowsTheNullsWhichItsActionsSetAndPollingResumes()
        {
            TelvitiaAccessoryVerticalInclineUserControl panel = Show(new TelvitiaAccessoryVerticalInclineUserControl("telvitia_rf_accessory_vertical_incline"));
            string[] names = { "Angle", "Angle1", "Status1", "Angle2", "Status2" };
            Func<string[]> shown = () => names.Select(n => Text(panel, "myLabelAccessoryVerticalIncline" + n + "Value")).ToArray();
            Click(panel, "buttonResetAccessoryVerticalInclineOffset");
            Assert.True(Ui.WaitFor(() => shown().Skip(1).SequenceEqual(new[] { "12.50°", "0x0000", "12.75°", "0x0000" })));
            Click(panel, "buttonCalibrateAccessoryVerticalInclineOffset");
            Assert.True(Ui.WaitFor(() => shown().SequenceEqual(new[] { "0.00°", "0.00°", "0x0000", "0.00°", "0x0000" })));
            Click(panel, "buttonTestAccessoryInclinometer");
            byte[] value = { 0xFE, 0x20 }; // ROT_NULL -480: 20 x 0.025 degrees left after the -500 of the calibration
            fixed (byte* p = value) Module1.BLUEBOX_WritePeripheralRegister(Privotec.Handle, 1, 0x1A, p);
            Assert.True(Ui.WaitFor(() => shown().Take(2).SequenceEqual(new[] { "0.25°", "0.50°" })));
            Click(panel, "buttonResetAccessoryVerticalInclineOffset");
            Assert.True(Ui.WaitFor(() => shown()[1] == "12.50°"));
            Assert.Empty(Ui.TakeMessages());
            Close();
            Click(panel, "buttonCalibrateAccessoryVerticalInclineOffset");
            Assert.True(Ui.WaitFor(() => !Privotec.CmdThread.IsAlive));
            Assert.Equal(new[] { "Connection error!" }, Messages());
            Assert.True(Ui.WaitFor(() => Get<GroupBox>(panel, "groupBoxGet").Enabled));
        }

        [Fact]
        public void PeripheralRegisterPanelReadsAndWritesOneInclinometerRegister()
        {
            BlueboxReadWritePeripheralRegisterUserControl panel = Show(new BlueboxReadWritePeripheralRegisterUserControl("privotec_accessory_peripheral_register_2"));
            TextBox value = Get<TextBox>(panel, "hexTextBoxRegisterValue");
            Get<ComboBox>(panel, "myComboBoxDeviceIndex").SelectedValue = 2;
            Get<ComboBox>(panel, "myComboBoxRegisterAddress").SelectedValue = 0x1A;
            value.Text = "28";
            Click(panel, "button2");
            Assert.Equal("00 28", value.Text);
            Get<ComboBox>(panel, "myComboBoxRegisterAddress").SelectedValue = 0x10;
            Click(panel);
            Assert.Equal("02 26", value.Text); // 12.75 degrees (510 x 0.025) plus the null, 40
            Get<ComboBox>(panel, "myComboBoxRegisterAddress").SelectedValue = 0x4A;
            value.Text = "00 00";
            Click(panel, "button2");
            Assert.Equal("3F 51", value.Text); // PROD_ID 16209, read-only

            panel = Show(new BlueboxReadWritePeripheralRegisterUserControl("privotec_accessory_peripheral_register"));
            Get<ComboBox>(panel, "myComboBoxRegisterAddress").SelectedValue = 0x1A;
            Get<TextBox>(panel, "hexTextBoxRegisterValue").Text = "12 34";
            Click(panel, "button2");
            byte[] device2 = new byte[2];
            fixed (byte* p = device2) Module1.BLUEBOX_ReadPeripheralRegister(Privotec.Handle, 2, 0x1A, p);
            Assert.Equal(new byte[] { 0x00, 0x28 }, device2); // the one device is device 1
            Assert.Empty(Ui.TakeMessages());
        }
    }
}
