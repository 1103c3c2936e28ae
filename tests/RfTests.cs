using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IxreRix;
using Xunit;

namespace BLUEBOX.Tests
{
    /// <summary>
    /// The RF parameter panels (RF, RF 2, UHF RF, UHF region) and the Bluetooth page, each made as
    /// the command router makes it and driven through its controls against the simulated reader.
    /// </summary>
    [Collection("UI")]
    public unsafe class RfTests
    {
        unsafe delegate BLUEBOX_ErrorCodes BlockCall(int* handle, byte* data);

        // The reader at address 255 keeps the per-antenna RF defaults (INDUSTRIAL UHF, of any firmware).
        static readonly byte[] ReaderDefaults = { 0x01, 0x2C, 0x03, 0xE8, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0 };

        /// <summary>A panel shown in a form; Ends counts its workers that ended, Worker the last.</summary>
        class Panel
        {
            public Control Control;
            public Form Form = new Form();
            public int Ends;
            public Thread Worker;
            public AfterCfgEventArgs Cfg;
            public List<string> Messages = new List<string>();

            public Panel(Control control)
            {
                Control = control;
                control.GetType().GetEvent("AfterEnd").AddEventHandler(control, new AfterEndEventHandler((o, e) => { Worker = Thread.CurrentThread; Ends++; }));
                control.GetType().GetEvent("AfterCfg").AddEventHandler(control, new AfterCfgEventHandler((o, e) => { Cfg = e; Worker = Thread.CurrentThread; Ends++; }));
                Form.Controls.Add(control);
                Form.Show();
                Wait(0);
            }

            public T Get<T>(string name)
            {
                for (Type t = Control.GetType(); t != null; t = t.BaseType)
                {
                    FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                    if (f != null) return (T)f.GetValue(Control);
                }
                throw new MissingFieldException(name);
            }

            /// <summary>
            /// Waits for the end of the next worker, which gives the controls back and then shows
            /// its error box, if any, until the box is closed.
            /// </summary>
            void Wait(int ends)
            {
                Assert.True(Ui.WaitFor(() => Ends > ends && !Worker.IsAlive));
                Messages.AddRange(Ui.TakeMessages());
            }

            public void Click(string button)
            {
                int ends = Ends;
                Get<Button>(button).PerformClick();
                Wait(ends);
            }

            public void Close()
            {
                Form.Close();
                Form.Dispose();
            }
        }

        static byte[] Call(BlockCall call, byte[] data)
        {
            fixed (byte* p = data) Assert.Equal(BLUEBOX_ErrorCodes.Success, call(Privotec.Handle, p));
            return data;
        }

        static void Run(Action test, byte address = 255)
        {
            Reader.Connect(address);
            Ui.TakeMessages();
            try { test(); }
            finally { Reader.Disconnect(); }
        }

        [Fact]
        public void RfPanelShowsWritesAndDefaultsTheUhfBlock()
        {
            Run(() =>
            {
                Call(Module1.BLUEBOX_WriteRfParameters, new byte[] { 1, 25, 0, 0x05, 0x2D, 3, 102, 0xAA, 0xAA, 0xAA, 0xAA, 0xAA, 0xAA, 0xAA, 0xAA, 0xAA });
                Panel p = new Panel(new PrivotecRfConfigurationUserControl("privotec_industrial_uhf_long_quad_rf_configuration_from_2.00"));
                CheckBox[] antennas = p.Get<CheckBox[]>("UhfAntennaCheckBox");
                LedComponent[] leds = p.Get<LedComponent[]>("UhfAntennaStatusLed");
                Func<string, ComboBox> combo = name => p.Get<ComboBox>(name);
                Assert.Equal(new[] { "North America (FCC compliant region)", "25 dBm", "0", "2", "S3", "B", "3", "2" },
                    new[] { "UhfRegionComboBox", "UhfPowerComboBox", "UhfChannelComboBox", "UhfQValueComboBox", "UhfSessionComboBox", "UhfTargetComboBox", "UhfAllocTimeComboBox", "UhfPauseTimeComboBox" }.Select(n => combo(n).Text));
                Assert.False(combo("UhfChannelComboBox").Enabled);
                Assert.Equal(new[] { true, false, true, false }, antennas.Select(a => a.Checked));
                Assert.Equal(new[] { true, false, true, false }, leds.Select(l => l.Active));
                Assert.True(p.Get<RadioButton>("UhfAllocTimeMSecondsRadioButton").Checked && p.Get<RadioButton>("UhfPauseTimeSecondsRadioButton").Checked);

                combo("UhfRegionComboBox").SelectedIndex = 0;
                Assert.True(combo("UhfChannelComboBox").Enabled);
                combo("UhfChannelComboBox").SelectedIndex = 2;
                Assert.Equal("866.9 MHz", p.Get<Label>("UhfFrequencyLabel").Text);
                combo("UhfPowerComboBox").SelectedIndex = 30;
                antennas[0].Checked = false;
                antennas[1].Checked = antennas[3].Checked = true;
                combo("UhfQValueComboBox").SelectedIndex = 5;
                combo("UhfSessionComboBox").SelectedIndex = 1;
                combo("UhfTargetComboBox").SelectedIndex = 0;
                p.Get<RadioButton>("UhfAllocTimeSecondsRadioButton").PerformClick();
                combo("UhfAllocTimeComboBox").SelectedIndex = 4;
                p.Get<RadioButton>("UhfPauseTimeMSecondsRadioButton").PerformClick();
                combo("UhfPauseTimeComboBox").SelectedIndex = 1;
                p.Click("buttonWrite");
                Assert.Equal(new byte[] { 2, 30, 3, 0x0E, 0x54, 104, 1, 0xAA, 0xAA, 0xAA, 0xAA, 0xAA, 0xAA, 0xAA, 0xAA, 0xAA },
                    Call(Module1.BLUEBOX_ReadRfParameters, new byte[16]));

                p.Click("buttonDefault");
                Assert.Equal(ReaderDefaults, Call(Module1.BLUEBOX_ReadRfParameters, new byte[16]));
                Assert.Equal("255", p.Cfg.Address);
                Assert.Empty(p.Messages);
                p.Close();
            });
        }

        [Fact]
        public void RfPanelOfALongRangeHfReaderCountsPowerFromOneWatt()
        {
            Run(() =>
            {
                Call(Module1.BLUEBOX_WriteRfParameters, new byte[] { 48, 3, 2, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0 });
                Panel p = new Panel(new PrivotecRfConfigurationUserControl("privotec_industrial_hf_long_quad_rf_configuration"));
                Assert.Equal(new[] { "FSK", "3", "2" }, new[] { "HfModulationComboBox", "HfPowerComboBox", "HfChannelComboBox" }.Select(n => p.Get<ComboBox>(n).Text));
                p.Get<ComboBox>("HfModulationComboBox").SelectedIndex = 0;
                p.Get<ComboBox>("HfPowerComboBox").SelectedIndex = 0;
                p.Click("buttonWrite");
                Assert.Equal(new byte[] { 32, 1, 2, 0 }, Call(Module1.BLUEBOX_ReadRfParameters, new byte[16]).Take(4));
                p.Close();
            });
        }

        [Fact]
        public void Rf2PanelShowsWritesAndDefaultsTheSensitivity()
        {
            Run(() =>
            {
                Call(Module1.BLUEBOX_WriteRf2Parameters, new byte[] { 60, 0, 0, 0, 0, 0, 0 });
                Panel p = new Panel(new PrivotecRf2ConfigurationUserControl("bbgen2_industrial_uhf_long_quad_rf_2_configuration"));
                ComboBox sensitivity = p.Get<ComboBox>("UhfSensitivityComboBox");
                Assert.Equal("-60", sensitivity.Text);
                sensitivity.SelectedIndex = 80 - 49;
                p.Click("buttonWrite");
                Assert.Equal(new byte[] { 80, 0, 0, 0, 0, 0, 0 }, Call(Module1.BLUEBOX_ReadRf2Parameters, new byte[7]));
                p.Click("buttonDefault");
                Assert.Equal(new byte[] { 70, 0, 0, 0, 0, 0, 0 }, Call(Module1.BLUEBOX_ReadRf2Parameters, new byte[7]));
                Assert.Equal("255", p.Cfg.Address);
                Assert.Empty(p.Messages);
                p.Close();
            });
        }

        [Fact]
        public void UhfRfPanelShowsWritesAndDefaultsThePerAntennaBlock()
        {
            Run(() =>
            {
                Call(Module1.BLUEBOX_WriteRfParameters, new byte[] { 0x01, 0x2C, 0x03, 0xE8, 0, 0, 0, 0, 0x00, 0x96, 0x01, 0xF4, 0, 0, 0, 0 });
                Panel p = new Panel(new PrivotecUhfRfConfigurationUserControl("privotec_industrial_uhf_long_quad_rf_configuration"));
                MyCheckBox[] antennas = p.Get<MyCheckBox[]>("myCheckBoxAntenna");
                MyTextBox[] power = p.Get<MyTextBox[]>("myTextBoxAntennaPower"), dwell = p.Get<MyTextBox[]>("myTextBoxAntennaDwellTime");
                Assert.Equal(new[] { true, false, true, false }, antennas.Select(a => a.Checked));
                Assert.Equal(new[] { "300", "0", "150", "0", "1000", "0", "500", "0" }, power.Concat(dwell).Select(t => t.Text));
                antennas[0].Checked = false;
                antennas[1].Checked = true;
                power[1].Text = "200";
                dwell[1].Text = "65535";
                p.Click("buttonWrite");
                Assert.Equal(new byte[] { 0, 0, 0, 0, 0x00, 0xC8, 0xFF, 0xFF, 0x00, 0x96, 0x01, 0xF4, 0, 0, 0, 0 }, Call(Module1.BLUEBOX_ReadRfParameters, new byte[16]));
                p.Click("buttonDefault");
                Assert.Equal(ReaderDefaults, Call(Module1.BLUEBOX_ReadRfParameters, new byte[16]));
                Assert.Empty(p.Messages);
                p.Close();
            });
        }

        [Fact]
        public void UhfRegionPanelShowsWritesAndDefaultsByteZeroOfTheRfConfigurationPage()
        {
            Run(() =>
            {
                byte[] page = Enumerable.Repeat((byte)9, 240).ToArray(), block = { 0x01, 0x2C, 0x03, 0xE8, 0, 0, 0, 0, 0x00, 0x96, 0x01, 0xF4, 0, 0, 0, 0 };
                page[0] = 3;
                Call((h, d) => Module1.BLUEBOX_WriteConfiguration(h, 2, d), page);
                Call(Module1.BLUEBOX_WriteRfParameters, block);
                Panel p = new Panel(new BlueboxUHFRFRegionUserControl("privotec_uhf_rf_region"));
                MyComboBox region = p.Get<MyComboBox>("myComboBoxRFRegion");
                Assert.Equal("Brazil (FCC subset compliant region)", region.Text);
                region.SelectedIndex = 2;
                p.Click("buttonWrite");
                page[0] = 1;
                Assert.Equal(page, Call((h, d) => Module1.BLUEBOX_ReadConfiguration(h, 2, d), new byte[240]));
                // The antennas' power and dwell times stay as they were.
                Assert.Equal(block, Call(Module1.BLUEBOX_ReadRfParameters, new byte[16]));
                p.Click("buttonDefault");
                Assert.Equal(new byte[] { 2, 20, 1, 0 }, Call((h, d) => Module1.BLUEBOX_ReadConfiguration(h, 2, d), new byte[240]).Take(4));
                Assert.Equal(ReaderDefaults, Call(Module1.BLUEBOX_ReadRfParameters, new byte[16]));
                Assert.Empty(p.Messages);
                p.Close();
            });
        }

        [Fact]
        public void BluetoothPanelShowsItsMacAndRoundTripsPage11()
        {
            Run(() =>
            {
                byte[] page = new byte[240];
                page[0] = 1;
                for (int i = 0; i < 6; i++) page[i + 1] = (byte)"123456"[i];
                page[7] = 0x77;
                Call((h, d) => Module1.BLUEBOX_WriteConfiguration(h, 11, d), page);
                Panel p = new Panel(new BlueboxBluetoothConfigurationUserControl("bbgen2_desktop_uhf_bluetooth_configuration_with_mac"));
                MyComboBox mode = p.Get<MyComboBox>("myComboBoxBLEEncryptionPairingMode");
                MyCheckBox key = p.Get<MyCheckBox>("myCheckBoxBLEEncryptionKey");
                MyTextBox pin = p.Get<MyTextBox>("myTextBoxBLEEncryptionKey");
                Assert.Equal(new[] { "00:1B:DC:B1:0E:01", "Secure", "123456" }, new[] { p.Get<MyTextBox>("myTextBoxMACAddress").Text, mode.Text, pin.Text });
                Assert.True(key.Checked);

                mode.SelectedIndex = 2;
                pin.Text = "654321";
                p.Click("buttonWrite");
                byte[] read = Call((h, d) => Module1.BLUEBOX_ReadConfiguration(h, 11, d), new byte[240]);
                Assert.Equal(new byte[] { 2, (byte)'6', (byte)'5', (byte)'4', (byte)'3', (byte)'2', (byte)'1', 0x77 }, read.Take(8));
                key.Checked = false;
                p.Click("buttonWrite");
                read = Call((h, d) => Module1.BLUEBOX_ReadConfiguration(h, 11, d), new byte[240]);
                Assert.Equal(new byte[] { 2, 0, 0, 0, 0, 0, 0, 0x77 }, read.Take(8));
                Assert.Empty(p.Messages);
                p.Close();
            });
        }

        [Fact]
        public void EachPanelShowsALibraryErrorAndComesBackEnabled()
        {
            // No reader answers address 7: every call times out.
            Run(() =>
            {
                foreach (Control panel in new Control[] {
                    new PrivotecRfConfigurationUserControl("privotec_industrial_uhf_long_quad_rf_configuration_from_2.00"),
                    new PrivotecRf2ConfigurationUserControl("bbgen2_industrial_uhf_long_quad_rf_2_configuration"),
                    new PrivotecUhfRfConfigurationUserControl("privotec_industrial_uhf_long_quad_rf_configuration"),
                    new BlueboxUHFRFRegionUserControl("privotec_uhf_rf_region"),
                    new BlueboxBluetoothConfigurationUserControl("bbgen2_desktop_uhf_bluetooth_configuration_with_mac") })
                {
                    Panel p = new Panel(panel);
                    Assert.True(Ui.WaitFor(() => { p.Messages.AddRange(Ui.TakeMessages()); return p.Messages.Count > 0; }));
                    Assert.Equal(new[] { "Communication timeout error!" }, p.Messages);
                    Assert.True(p.Get<GroupBox>("groupBoxConfig").Enabled && p.Get<TableLayoutPanel>("tableLayoutPanelConfig").Controls.Cast<Control>().First().Enabled);
                    // A failed Default does not tell its defaults as the reader's link.
                    p.Click("buttonDefault");
                    Assert.Null(p.Cfg);
                    Assert.Equal(new[] { "Communication timeout error!", "Communication timeout error!" }, p.Messages);
                    p.Close();
                }
            }, 7);
        }
    }
}
