using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IxreRix;
using Xunit;

namespace BLUEBOX.Tests
{
    /// <summary>
    /// The configuration-page panels, created as the command router creates them, against the
    /// simulated reader's pages. Byte specs are "page@offset:hex ..."; field specs are
    /// "ControlName=value;..." with "#key" for a combo, "+"/"-" for a check box, else the text.
    /// </summary>
    [Collection("UI")]
    public unsafe class ConfigurationPageTests : IDisposable
    {
        static int Done;
        static Thread Worker;
        readonly List<Form> forms = new List<Form>();

        public ConfigurationPageTests()
        {
            Reader.Connect();
            Ui.TakeMessages();
        }

        public void Dispose()
        {
            forms.ForEach(f => f.Close());
            Reader.Disconnect();
        }

        MyConfigurationUserControl Open(string type, string node)
        {
            MyConfigurationUserControl panel = (MyConfigurationUserControl)Activator.CreateInstance(typeof(MyConfigurationUserControl).Assembly.GetType("IxreRix." + type), node);
            panel.Dock = DockStyle.Fill;
            // Raised by the panel's worker, which then re-enables the panel and shows any error.
            panel.AfterEnd += (s, e) => { Worker = Thread.CurrentThread; Interlocked.Increment(ref Done); };
            panel.AfterCfg += (s, e) => { Worker = Thread.CurrentThread; Interlocked.Increment(ref Done); };
            Form form = new Form { ClientSize = new Size(500, 700) };
            form.Controls.Add(panel);
            forms.Add(form);
            int before = Done;
            form.Show();
            Assert.True(Ui.WaitFor(() => Done > before && !Worker.IsAlive));
            return panel;
        }

        static void Run(Control panel, string button)
        {
            int before = Done;
            ((Button)Find(panel, button)).PerformClick();
            Assert.True(Ui.WaitFor(() => Done > before && !Worker.IsAlive));
        }

        static Control Find(Control panel, string name)
        {
            return panel.Controls.Find(name, true).Single();
        }

        static string Value(Control c)
        {
            return c is MyComboBox combo ? "#" + combo.SelectedValue : c is CheckBox box ? (box.Checked ? "+" : "-") : c.Text.TrimEnd('\0');
        }

        static void Set(Control panel, string fields)
        {
            foreach (string[] f in fields.Split(';').Select(f => f.Split(new[] { '=' }, 2)))
            {
                Control c = Find(panel, f[0]);
                if (c is MyComboBox combo) combo.SelectedItem = combo.Match(int.Parse(f[1].Substring(1)));
                else if (c is CheckBox box) box.Checked = f[1] == "+";
                else c.Text = f[1];
            }
        }

        static void AssertShows(Control panel, string fields)
        {
            foreach (string[] f in fields.Split(';').Select(f => f.Split(new[] { '=' }, 2)))
                Assert.Equal(f[0] + "=" + f[1], f[0] + "=" + Value(Find(panel, f[0])));
        }

        /// <summary>Patches the pages by the spec; a page not there yet starts as filler (zeros on
        /// the text pages 193 and up).</summary>
        static Dictionary<int, byte[]> Patch(Dictionary<int, byte[]> pages, string spec)
        {
            foreach (string[] p in spec.Split(' ').Select(p => p.Split('@', ':')))
            {
                int page = int.Parse(p[0]);
                if (!pages.ContainsKey(page)) pages[page] = Enumerable.Repeat(page >= 193 ? (byte)0 : (byte)0x5A, 240).ToArray();
                for (int i = 0; i < p[2].Length / 2; i++) pages[page][int.Parse(p[1]) + i] = Convert.ToByte(p[2].Substring(2 * i, 2), 16);
            }
            return pages;
        }

        /// <summary>Reads (data null) or writes a page: copy "RAM", "ROM" or "" for the plain call.</summary>
        static byte[] Page(int page, string copy, byte[] data = null)
        {
            byte[] buffer = data ?? new byte[240];
            BLUEBOX_ErrorCodes code;
            fixed (byte* b = buffer)
            {
                int* h = Privotec.Handle;
                code = copy == "RAM" ? (data == null ? Module1.BLUEBOX_ReadRAMConfiguration(h, page, b) : Module1.BLUEBOX_WriteRAMConfiguration(h, page, b))
                     : copy == "ROM" ? (data == null ? Module1.BLUEBOX_ReadROMConfiguration(h, page, b) : Module1.BLUEBOX_WriteROMConfiguration(h, page, b))
                     : Module1.BLUEBOX_WriteConfiguration(h, page, b);
            }
            Assert.Equal(BLUEBOX_ErrorCodes.BLUEBOX_ERROR_NONE, code);
            return buffer;
        }

        static void NoMessages()
        {
            string[] messages = Ui.TakeMessages();
            Assert.True(messages.Length == 0, string.Join("|", messages));
        }

        /// <summary>Writes the pages of the spec (filler elsewhere) to the given copy.</summary>
        static Dictionary<int, byte[]> Store(string spec, string copy = "")
        {
            Dictionary<int, byte[]> pages = Patch(new Dictionary<int, byte[]>(), spec);
            foreach (KeyValuePair<int, byte[]> page in pages) Page(page.Key, copy, page.Value);
            return pages;
        }

        static string Hex(byte[] bytes)
        {
            return BitConverter.ToString(bytes);
        }

        [Theory]
        [InlineData("PrivotecServerConfigurationUserControl", "x_remote_configuration_2_with_http",
            "129@0:1F90C0A8010A05 129@7:00500A00000169 193@0:2F696E646578 194@0:2F6175746F",
            "myTextBoxTCPPort=8080;myTextBoxIPAddress=192.168.1.10;myComboBoxConnectionTimeout=#5;myTextBoxAutoConnTCPPort=80;myTextBoxAutoConnIPAddress=10.0.0.1;myComboBoxAutoConnConnectionTimeout=#105;myTextBoxHTTPPostPage=/index;myTextBoxAutoConnHTTPPostPage=/auto",
            "myTextBoxTCPPort=3001;myTextBoxIPAddress=192.168.4.15;myComboBoxConnectionTimeout=#130;myTextBoxAutoConnTCPPort=065535;myTextBoxAutoConnIPAddress=10.1.2.3;myComboBoxAutoConnConnectionTimeout=#99;myTextBoxHTTPPostPage=/new;myTextBoxAutoConnHTTPPostPage=/a",
            "129@0:0BB9C0A8040F82 129@7:FFFF0A01020363 193@0:2F6E65770000 194@0:2F61000000")]
        [InlineData("PrivotecAutoConnConfigurationUserControl", "x_auto_connection_configuration", "10@0:012C0F",
            "myTextBoxBufferThreshold=300;myComboBoxTimeInterval=#15", "myTextBoxBufferThreshold=65535;myComboBoxTimeInterval=#0", "10@0:FFFF00")]
        [InlineData("BlueboxProfibusConfigurationUserControl", "x_profibus_configuration", "14@0:7F05",
            "myComboBoxAddress=#127;myComboBoxBufferSize=#5", "myComboBoxAddress=#3;myComboBoxBufferSize=#1", "14@0:0301")]
        [InlineData("BlueboxProfinetConfigurationUserControl", "x_profinet_configuration", "15@1:04 195@0:53746174696F6E",
            "myComboBoxBufferSize=#4;myTextBoxStationName=Station", "myComboBoxBufferSize=#2", "15@1:02")]
        [InlineData("PrivotecWiegandConfigurationUserControl", "x_wiegand_configuration", "12@0:012107",
            "myComboBoxFormat=#1;myComboBoxWidth=#2;myComboBoxInterval=#1;myComboBoxStartAddress=#7",
            "myComboBoxFormat=#0;myComboBoxWidth=#1;myComboBoxInterval=#2;myComboBoxStartAddress=#200", "12@0:0012C8")]
        [InlineData("PrivotecCanBusConfigurationUserControl", "x_canbus_configuration_with_canopen", "131@0:7F04000A03E8",
            "myComboBoxAddress=#127;myComboBoxBaudRate=#4;myTextBoxInhibitTimeEMCY=10;myTextBoxProducerHeartbeat=1000",
            "myComboBoxAddress=#1;myComboBoxBaudRate=#8;myTextBoxInhibitTimeEMCY=65535;myTextBoxProducerHeartbeat=256", "131@0:0108FFFF0100")]
        [InlineData("PrivotecKeyboardConfigurationUserControl", "x_desktop_lf_keyboard_configuration_with_stxetx_with_enc.d10.k20_with_manipulation", "6@0:0C0D02402A050A",
            "myComboBoxIntracharTimeout=#12;myComboBoxEndOfMessage=#13;myComboBoxCoding=#2;myTextBoxStartOfText=@;myTextBoxEndOfText=*;myComboBoxMessageIndex=#5;myComboBoxMessageLength=#10",
            "myComboBoxIntracharTimeout=#0;myComboBoxEndOfMessage=#9;myComboBoxCoding=#1;myTextBoxStartOfText=A;myTextBoxEndOfText=;myComboBoxMessageIndex=#255;myComboBoxMessageLength=#0", "6@0:0009014100FF00")]
        [InlineData("PrivotecSptConfigurationUserControl", "x_spontaneous_configuration_with_mode2_ser_eth_with_fmt6_with_enc.d10_with_manipulation", "9@0:02A60603A5",
            "myComboBoxSptMode=#2;myCheckBoxInterfaces_0=+;myCheckBoxInterfaces_1=-;myComboBoxSptFormat=#6;myComboBoxMsgCoding=#3;myCheckBoxManipulation_0=+;myCheckBoxManipulation_1=-;myCheckBoxManipulation_2=+",
            "myComboBoxSptMode=#1;myCheckBoxInterfaces_0=-;myCheckBoxInterfaces_1=+;myComboBoxSptFormat=#0;myComboBoxMsgCoding=#0;myCheckBoxManipulation_0=-;myCheckBoxManipulation_1=+", "9@0:01A50000A6")]
        [InlineData("PrivotecIOConfigurationUserControl", "x_single_io_configuration_with_debounce_with_extend_with_gate_with_relay1", "5@0:01020A6E1900",
            "myComboBoxInput1Mode=#1;myComboBoxInput2Mode=#2;myComboBoxExtendTime=#10;myComboBoxGateTime=#110;myComboBoxDebounceTime=#25;myComboBoxRelay1Time=#0",
            "myComboBoxInput1Mode=#0;myComboBoxInput2Mode=#1;myComboBoxExtendTime=#199;myComboBoxGateTime=#0;myComboBoxDebounceTime=#101;myComboBoxRelay1Time=#5", "5@0:0001C7006505")]
        [InlineData("PrivotecNewRfConfigurationUserControl", "x_oem_uhf_mid_dual_new_rf_configuration_with_brazil_with_standby_with_rssi_maxrssi_with_rdcount", "2@0:021B05F1 2@5:0A6E 1@0:3CF6",
            "myComboBoxRfRegion=#2;myComboBoxRfPower=#27;myComboBoxRfSensitivity=#60;myComboBoxRfChannel=#5;myCheckBoxAntennas_0=+;myCheckBoxAntennas_1=-;myComboBoxRfChannelAllocationTime=#10;myComboBoxRfChannelPauseTime=#110;FlagsCheckBox_0=+;FlagsCheckBox_1=+;FlagsCheckBox_2=+;FlagsCheckBox_3=-",
            "myComboBoxRfRegion=#3;myComboBoxRfChannel=#50;myComboBoxRfPower=#0;myComboBoxRfSensitivity=#87;myCheckBoxAntennas_0=-;myCheckBoxAntennas_1=+;myComboBoxRfChannelAllocationTime=#0;myComboBoxRfChannelPauseTime=#199;FlagsCheckBox_0=-;FlagsCheckBox_1=-;FlagsCheckBox_3=+",
            "2@0:030032F2 2@5:00C7 1@0:57FD")]
        [InlineData("PrivotecNewEpcC1G2ConfigurationUserControl", "x_new_epc_c1g2_configuration_with_640kHz_with_search_mode_with_epc_filter_with_afi",
            "4@0:D40603 4@4:0C013C 2@4:7B 130@0:11223344030000010208FD4F0305 128@0:04A1A2A3A4A5A6A7A8",
            "myComboBoxInventoryMode=#4;myComboBoxSearchMode=#64;myComboBoxRADInfo=#16;myComboBoxQValue=#112;myComboBoxSession=#8;myComboBoxQInitial=#64;myComboBoxQFinal=#15;myTextBoxAddress=258;hexTextBoxEpcFilter=A1 A2 A3 A4 A5 A6 A7 A8;myCheckBoxUseAfi=+;myComboBoxAfi=#60;myCheckBoxEpcInfo_1=-",
            "myComboBoxInventoryMode=#1;myComboBoxSearchMode=#0;myComboBoxRADInfo=#32;myComboBoxLinkFrequency=#0;myComboBoxBitCoding=#1;myComboBoxEpcSize=#62;myComboBoxQAlgorithm=#0;myComboBoxQValue=#240;myComboBoxSession=#4;myComboBoxTarget=#0;myComboBoxQInitial=#16;myComboBoxQFinal=#2;myComboBoxQAdjustRounds=#0;myComboBoxInventoryCycles=#1;myComboBoxBank=#2;myTextBoxAddress=65540;myComboBoxLength=#32;myComboBoxEpcFilterSize=#8;hexTextBoxEpcFilter=01 02 03 04 05 06 07 08;hexTextBoxPassword=DE AD BE EF;myCheckBoxUseAfi=-;myComboBoxAfi=#255;myCheckBoxEpcInfo_0=-;myCheckBoxEpcInfo_1=+",
            "4@0:A10001 4@4:3E00FF 2@4:F4 130@0:DEADBEEF020001000420FE120001 128@0:080102030405060708")]
        [InlineData("PrivotecPowerConfigurationUserControl", "x_dyn_power_configuration", "7@0:02810A",
            "myComboBoxMode=#2;myComboBoxPowerStep=#129;comboBoxTimeStep=#10", "myComboBoxMode=#1;myComboBoxPowerStep=#177;comboBoxTimeStep=#99", "7@0:01B163")]
        [InlineData("PrivotecTuningConfigurationUserControl", "x_tuning_configuration", "13@0:00FA0032",
            "myComboBoxMaxTuneSteps=#0;myComboBoxMaxTuneFreqHops=#250;myComboBoxHysteresisIndex=#50",
            "myComboBoxMaxTuneSteps=#250;myComboBoxMaxTuneFreqHops=#1;myComboBoxMinTuneFreqHops=#2;myComboBoxHysteresisIndex=#10", "13@0:FA01020A")]
        public void PanelShowsItsPagesAndWritesBackExactlyItsChangedFields(string type, string node, string before, string shown, string edits, string after)
        {
            Dictionary<int, byte[]> pages = Store(before);
            MyConfigurationUserControl panel = Open(type, node);
            AssertShows(panel, shown);
            Assert.True(Find(panel, "buttonWrite").Enabled);

            Set(panel, edits);
            Run(panel, "buttonWrite");
            Patch(pages, after);
            foreach (KeyValuePair<int, byte[]> page in pages) Assert.Equal(page.Key + ": " + Hex(page.Value), page.Key + ": " + Hex(Page(page.Key, "ROM")));
            NoMessages();
        }

        [Fact]
        public void RamRomComboChoosesTheCopyReadAndWritten()
        {
            Store("13@0:01020314", "RAM");
            byte[] rom = Store("13@0:05060728", "ROM")[13];
            MyConfigurationUserControl panel = Open("PrivotecTuningConfigurationUserControl", "x_tuning_configuration_ramrom");
            ComboBox ramRom = (ComboBox)Find(panel, "comboBoxRAMROM");
            Assert.True(ramRom.Visible);
            AssertShows(panel, "myComboBoxMaxTuneSteps=#5;myComboBoxHysteresisIndex=#40");

            ramRom.SelectedIndex = 0;
            Run(panel, "buttonRead");
            AssertShows(panel, "myComboBoxMaxTuneSteps=#1;myComboBoxHysteresisIndex=#20");
            Set(panel, "myComboBoxMaxTuneSteps=#9");
            Run(panel, "buttonWrite");
            Assert.Equal("09-02-03-14", Hex(Page(13, "RAM").Take(4).ToArray()));
            Assert.Equal(Hex(rom), Hex(Page(13, "ROM")));
        }

        [Fact]
        public void DefaultRestoresTheFactoryPages()
        {
            Store("128@0:0050");
            Page(7, "", new byte[240]);
            MyConfigurationUserControl panel = Open("PrivotecEthernetConfigurationUserControl", "x_ip_configuration");
            AfterCfgEventArgs cfg = null;
            panel.AfterCfg += (s, e) => cfg = e;
            Run(panel, "buttonDefault");
            Assert.Equal("192.168.4.200:3000", cfg.IP + ":" + cfg.Port);
            Assert.Equal("0B-B8-C0-A8-04-C8-FF-FF-FF-00-00-00-00-00-00", Hex(Page(128, "ROM").Take(15).ToArray()));
            Assert.Equal("00-01-0A", Hex(Page(7, "ROM").Take(3).ToArray()));
            Run(panel, "buttonRead");
            AssertShows(panel, "myTextBoxTCPPort=3000;myTextBoxIPAddress=192.168.4.200;myTextBoxSubnetMask=255.255.255.0;myTextBoxGateway=0.0.0.0");
            NoMessages();
        }

        [Fact]
        public void MacRowShowsTheReadersOwnMacAddress()
        {
            Store("254@0:02ABCDEF0007");
            Assert.Equal("02:AB:CD:EF:00:07", Find(Open("PrivotecEthernetConfigurationUserControl", "x_ip_configuration_with_mac"), "myTextBoxMACAddress").Text);

            Reader.Disconnect();
            Reader.Connect(2);
            Assert.Equal("00:1B:5F:00:00:02", Find(Open("PrivotecEthernetConfigurationUserControl", "x_ip_configuration_with_mac"), "myTextBoxMACAddress").Text);
            NoMessages();
        }

        [Fact]
        public void InvalidFieldsKeepWriteDisabled()
        {
            Store("129@0:00000000000001");
            MyConfigurationUserControl panel = Open("PrivotecServerConfigurationUserControl", "x_remote_configuration");
            Control write = Find(panel, "buttonWrite");
            Assert.True(write.Enabled);
            Set(panel, "myTextBoxIPAddress=1x2x3x4");
            Assert.False(write.Enabled);
            Set(panel, "myTextBoxTCPPort=65536");
            Assert.False(write.Enabled);
            Set(panel, "myTextBoxIPAddress=1.2.3.4");
            Assert.False(write.Enabled);
            Set(panel, "myTextBoxTCPPort=65535");
            Assert.True(write.Enabled);
        }

        [Fact]
        public void LibraryErrorShowsItsMessageAndThePanelComesBack()
        {
            MyConfigurationUserControl panel = Open("PrivotecTuningConfigurationUserControl", "x_tuning_configuration");
            Assert.Equal(BLUEBOX_ErrorCodes.BLUEBOX_ERROR_NONE, Module1.BLUEBOX_SetAddress(Privotec.Handle, 7));
            Run(panel, "buttonWrite");
            Assert.Equal(new[] { "Communication timeout error!" }, Ui.TakeMessages());

            // A failed Default does not tell its defaults as the reader's link.
            AfterCfgEventArgs cfg = null;
            panel.AfterCfg += (s, e) => cfg = e;
            Module1.BLUEBOX_Close(Privotec.Handle);
            foreach (string button in new[] { "buttonRead", "buttonDefault" })
            {
                Run(panel, button);
                Assert.Equal(new[] { "Connection error!" }, Ui.TakeMessages());
                Assert.True(new[] { "buttonWrite", "buttonDefault", "myComboBoxMaxTuneSteps" }.All(c => Find(panel, c).Enabled));
            }
            Assert.Null(cfg);
        }
    }
}
