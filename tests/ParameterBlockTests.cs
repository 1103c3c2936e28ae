using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IxreRix;
using Xunit;

namespace BLUEBOX.Tests
{
    /// <summary>
    /// The parameter-block panels as the command router creates them, against the simulated
    /// reader: read, write, default, the date/time clock and the library error path.
    /// </summary>
    [Collection("UI")]
    public unsafe class ParameterBlockTests : IDisposable
    {
        unsafe delegate BLUEBOX_ErrorCodes Block(int* handle, byte* data);

        readonly Form _form = new Form { Size = new System.Drawing.Size(600, 500) };
        AfterCfgEventArgs _cfg;
        int _ends;

        public ParameterBlockTests()
        {
            Reader.Connect();
            Ui.TakeMessages();
        }

        /// <summary>Back to the defaults through TCP, which reaches the reader whatever its serial link.</summary>
        public void Dispose()
        {
            _form.Dispose();
            Channel("TCP", "127.0.0.1:3000");
            Module1.BLUEBOX_DefaultParameters(Privotec.Handle);
            Reader.Disconnect();
        }

        static void Channel(string channel, string settings)
        {
            sbyte* name = Module1.CreateSByteFromString(channel), text = Module1.CreateSByteFromString(settings);
            Module1.BLUEBOX_Close(Privotec.Handle);
            Assert.Equal(BLUEBOX_ErrorCodes.BLUEBOX_ERROR_NONE, Module1.BLUEBOX_SetChannel(Privotec.Handle, name, text));
            Assert.Equal(BLUEBOX_ErrorCodes.BLUEBOX_ERROR_NONE, Module1.BLUEBOX_Open(Privotec.Handle));
            Module1.FreeIntPtrSBytePointer(name);
            Module1.FreeIntPtrSBytePointer(text);
        }

        static void Serial(string settings) => Channel("RS232", Ui.SerialPort() + "," + settings + ",5,60000");

        static BLUEBOX_ErrorCodes Call(Block call, byte[] data)
        {
            fixed (byte* pointer = data) return call(Privotec.Handle, pointer);
        }

        static byte[] Read(Block call, int size)
        {
            byte[] data = new byte[size];
            Assert.Equal(BLUEBOX_ErrorCodes.BLUEBOX_ERROR_NONE, Call(call, data));
            return data;
        }

        static T Get<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        static void Select(ComboBox comboBox, string text)
        {
            comboBox.SelectedIndex = comboBox.FindStringExact(text);
            Assert.Equal(text, comboBox.Text);
        }

        /// <summary>Shows the panel as the router does and waits for its first read.</summary>
        T Open<T>(string command, string busy = "groupBoxConfig") where T : Control
        {
            T panel = (T)Activator.CreateInstance(typeof(T), command);
            Listen(panel);
            panel.Dock = DockStyle.Fill;
            _form.Controls.Add(panel);
            _form.Show();
            Done(panel, busy, 0);
            return panel;
        }

        void Listen(Control panel)
        {
            panel.GetType().GetEvent("AfterEnd").AddEventHandler(panel, new AfterEndEventHandler((s, e) => _ends++));
            panel.GetType().GetEvent("AfterCfg").AddEventHandler(panel, new AfterCfgEventHandler((s, e) => { _cfg = e; _ends++; }));
        }

        void Done(Control panel, string busy, int ends)
        {
            Assert.True(Ui.WaitFor(() => _ends > ends && Get<Control>(panel, busy).Enabled), "ends " + _ends + ", messages " + string.Join("|", Ui.Messages));
        }

        void Click(Control panel, string button, string busy = "groupBoxConfig")
        {
            int ends = _ends;
            _cfg = null;
            Get<Button>(panel, button).PerformClick();
            Done(panel, busy, ends);
        }

        static string[] Link(AfterCfgEventArgs e) => new[] { e.Address, e.BaudRate, e.DataBits, e.StopBits, e.Parity };

        static readonly string[] DefaultLink = { "255", "19200", "8", "1", "None" };
        static readonly byte[] DefaultGeneral = { 0xFF, 0x48, 0x10, 0, 0, 0, 0, 0 };

        [Fact]
        public void GeneralParametersAreShownWrittenAsTheNewLinkAndDefaulted()
        {
            Assert.Equal(BLUEBOX_ErrorCodes.BLUEBOX_ERROR_NONE, Call(Module1.BLUEBOX_WriteParameters, new byte[] { 0xFF, 0x48, 0x10, 7, 0x01, 105, 0x40, 0x33 }));
            var panel = Open<PrivotecConfigurationUserControl>("privotec_industrial_uhf_short_single_configuration");
            MyCheckBox[] uhf = Get<MyCheckBox[]>(panel, "myCheckBoxUHFTagType"), flags = Get<MyCheckBox[]>(panel, "myCheckBoxFlags");
            Assert.Equal(new[] { "255", "19200", "8", "1", "None", "5 minutes" },
                new[] { "Address", "BaudRate", "DataBits", "StopBits", "Parity", "FilterTime" }.Select(n => Get<ComboBox>(panel, "myComboBox" + n).Text));
            Assert.Equal(new[] { true, false, true, true, false }, new[] { uhf[0], uhf[1], flags[0], flags[6], flags[7] }.Select(c => c.Checked));

            Select(Get<ComboBox>(panel, "myComboBoxBaudRate"), "9600");
            Select(Get<ComboBox>(panel, "myComboBoxParity"), "Even");
            Select(Get<ComboBox>(panel, "myComboBoxFilterTime"), "10 seconds");
            uhf[1].Checked = flags[7].Checked = true;
            flags[0].Checked = false;
            Click(panel, "buttonWrite");
            Assert.Equal(new[] { "255", "9600", "8", "1", "Even" }, Link(_cfg));
            // The reader now answers at the new link only; the bytes of fields not on the panel stay.
            Assert.Equal(BLUEBOX_ErrorCodes.PRIVOTEC_ERROR_COMMSTOP, Call(Module1.BLUEBOX_ReadParameters, new byte[8]));
            Serial("9600,8,e,1");
            Assert.Equal(new byte[] { 0xFF, 0x38, 0x11, 7, 0x03, 10, 0xC1, 0x33 }, Read(Module1.BLUEBOX_ReadParameters, 8));

            Click(panel, "buttonDefault");
            Assert.Equal(DefaultLink, Link(_cfg));
            Serial("19200,8,n,1");
            Assert.Equal(DefaultGeneral, Read(Module1.BLUEBOX_ReadParameters, 8));
            Assert.Empty(Ui.TakeMessages());

            // An LF reader leaves the factory with a gain its panel offers: a changed field can be written.
            _form.Controls.Clear();
            Assert.Equal(BLUEBOX_ErrorCodes.BLUEBOX_ERROR_NONE, Module1.BLUEBOX_SetAddress(Privotec.Handle, 4));
            var lf = Open<PrivotecConfigurationUserControl>("privotec_industrial_lf_short_single_configuration");
            Assert.Equal("x1", Get<ComboBox>(lf, "myComboBoxLFGain").Text);
            Select(Get<ComboBox>(lf, "myComboBoxAddress"), "21");
            Assert.True(Get<Button>(lf, "buttonWrite").Enabled);
        }

        [Fact]
        public void KlExtShowsAndWritesItsOwnLayout()
        {
            // The KL EXT reader as it leaves the factory: 19200 8 N 1 (0x00 in its layout).
            Assert.Equal(BLUEBOX_ErrorCodes.BLUEBOX_ERROR_NONE, Module1.BLUEBOX_SetAddress(Privotec.Handle, 3));
            var panel = Open<KlExtConfigurationUserControl>("klext_lf_configuration");
            string[] combos = { "Address", "BaudRate", "DataBits", "StopBits", "Parity", "HoldTime", "WaitTime", "SignalTime", "Coding" };
            Assert.Equal(new[] { "3", "19200", "8", "1", "None", "0 seconds", "0 seconds", "0 seconds", "None" },
                combos.Select(n => Get<ComboBox>(panel, "myComboBox" + n).Text));
            Assert.True(Get<MyCheckBox[]>(panel, "myCheckBoxFlags")[0].Checked);

            Select(Get<ComboBox>(panel, "myComboBoxBaudRate"), "9600");
            Select(Get<ComboBox>(panel, "myComboBoxParity"), "Even");
            Select(Get<ComboBox>(panel, "myComboBoxHoldTime"), "9 seconds");
            Select(Get<ComboBox>(panel, "myComboBoxSignalTime"), "7 seconds");
            Select(Get<ComboBox>(panel, "myComboBoxCoding"), "TMC");
            Get<MyCheckBox[]>(panel, "myCheckBoxFlags")[0].Checked = false;
            Click(panel, "buttonWrite");
            Assert.Equal(new[] { "3", "9600", "8", "1", "Even" }, Link(_cfg));
            // The reader now answers at the new link only.
            Assert.Equal(BLUEBOX_ErrorCodes.PRIVOTEC_ERROR_COMMSTOP, Call(Module1.BLUEBOX_ReadParameters, new byte[8]));
            Serial("9600,8,e,1");
            Assert.Equal(new byte[] { 3, 0x24, 9, 0, 7, 3, 1, 0 }, Read(Module1.BLUEBOX_ReadParameters, 8));

            Click(panel, "buttonDefault");
            Assert.Equal(DefaultLink, Link(_cfg));
            Assert.Empty(Ui.TakeMessages());
        }

        [Fact]
        public void EpcC1G2BlockIsShownWrittenAndDefaulted()
        {
            const string command = "bbgen2_industrial_uhf_mid_single_quatatro_epc_c1g2_configuration_from_1.08";
            Assert.Equal(BLUEBOX_ErrorCodes.BLUEBOX_ERROR_NONE, Call(Module1.BLUEBOX_WriteEPCC1G2Parameters, new byte[] { 1, 5, 3, 40, 4, 1, 0xA5 }));
            var panel = Open<PrivotecEPCC1G2ConfigurationUserControl>(command);
            string[] combos = { "InventoryMode", "LinkFrequency", "Coding", "ModulationIndex", "EPCSize" };
            Assert.Equal(new[] { "Fast Single Tag", "320 kHz", "Miller 8", "40", "4 bytes" }, combos.Select(n => Get<ComboBox>(panel, n + "ComboBox").Text));
            Assert.True(Get<CheckBox>(panel, "AFICheckBox").Checked);
            Assert.Equal("A5", Get<HexTextBox>(panel, "AFIHexTextBox").Text);

            Select(Get<ComboBox>(panel, "InventoryModeComboBox"), "Standard Multi Tag");
            Select(Get<ComboBox>(panel, "LinkFrequencyComboBox"), "40 kHz");
            Select(Get<ComboBox>(panel, "CodingComboBox"), "FM0");
            Select(Get<ComboBox>(panel, "EPCSizeComboBox"), "Dynamic");
            Get<ComboBox>(panel, "ModulationIndexComboBox").SelectedIndex = 100;
            Get<CheckBox>(panel, "AFICheckBox").Checked = false;
            Click(panel, "buttonWrite");
            Assert.Equal(new byte[] { 2, 0, 0, 100, 0, 0, 0xA5 }, Read(Module1.BLUEBOX_ReadEPCC1G2Parameters, 7));

            Click(panel, "buttonDefault");
            Assert.Equal(DefaultLink, Link(_cfg));
            Assert.Equal(new byte[] { 2, 2, 1, 100, 0, 0, 0 }, Read(Module1.BLUEBOX_ReadEPCC1G2Parameters, 7));
            Assert.Empty(Ui.TakeMessages());
        }

        [Fact]
        public void EpcC1G22BlockIsShownWrittenAndDefaulted()
        {
            Assert.Equal(BLUEBOX_ErrorCodes.BLUEBOX_ERROR_NONE, Call(Module1.BLUEBOX_WriteEPCC1G22Parameters, new byte[] { 0x11, 0x22, 0x33, 0x44, 3, 0, 0, 1, 2, 4, 0x05, 0, 0, 0 }));
            var panel = Open<PrivotecEPCC1G22ConfigurationUserControl>("privotec_oem_uhf_epc_c1g2_2_configuration");
            CheckBox[] parts = Get<CheckBox[]>(panel, "checkBoxEPC");
            Assert.Equal(new[] { "11 22 33 44", "User", "258", "4" }, new[] { "hexTextBoxPassword", "comboBoxBank", "textBoxAddress", "comboBoxBlocks" }.Select(n => Get<Control>(panel, n).Text));
            Assert.Equal(new[] { true, false, true }, parts.Select(c => c.Checked));
            Assert.Equal("==> ID = <PC><CRC><User:258>...<User:265>", Get<Label>(panel, "labelInfo").Text);

            Get<HexTextBox>(panel, "hexTextBoxPassword").Text = "00 00 00 01";
            Select(Get<ComboBox>(panel, "comboBoxBank"), "TID");
            // A cleared address with several blocks shows the bank without a range.
            Get<TextBox>(panel, "textBoxAddress").Text = "";
            Get<ComboBox>(panel, "comboBoxBlocks").SelectedIndex = 3;
            Assert.Equal("==> ID = <PC><CRC><TID:>", Get<Label>(panel, "labelInfo").Text);
            Get<TextBox>(panel, "textBoxAddress").Text = "7";
            Get<ComboBox>(panel, "comboBoxBlocks").SelectedIndex = 0;
            parts[1].Checked = true;
            parts[2].Checked = false;
            Click(panel, "buttonWrite");
            Assert.Equal(new byte[] { 0, 0, 0, 1, 2, 0, 0, 0, 7, 0, 0x03, 0, 0, 0 }, Read(Module1.BLUEBOX_ReadEPCC1G22Parameters, 14));

            Click(panel, "buttonDefault");
            Assert.Equal(DefaultLink, Link(_cfg));
            Assert.Equal(new byte[] { 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0x02, 0, 0, 0 }, Read(Module1.BLUEBOX_ReadEPCC1G22Parameters, 14));
            Assert.Empty(Ui.TakeMessages());
        }

        [Fact]
        public void SerialNumberIsShownWrittenAsPackedBcdAndDefaulted()
        {
            const string busy = "myTextBoxSerialNumber";
            var panel = Open<PrivotecSerialNumberUserControl>("privotec_serial_number", busy);
            TextBox box = Get<TextBox>(panel, busy);
            Assert.Equal("000000000001", box.Text);

            box.Text = "123456789012";
            Click(panel, "buttonWrite", busy);
            Assert.Equal(new byte[] { 0x12, 0x34, 0x56, 0x78, 0x90, 0x12 }, Read(Module1.BLUEBOX_ReadSerialNumber, 6));
            Click(panel, "buttonRead", busy);
            Assert.Equal("123456789012", box.Text);

            Click(panel, "buttonDefault", busy);
            Assert.Equal(DefaultLink, Link(_cfg));
            Assert.Equal(new byte[] { 0, 0, 0, 0, 0, 1 }, Read(Module1.BLUEBOX_ReadSerialNumber, 6));
            Assert.Empty(Ui.TakeMessages());
        }

        static DateTime Shown(Label label) => DateTime.ParseExact(label.Text, "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);

        static void Stop()
        {
            Privotec.EventStopCmdThread.Set();
            Assert.True(Privotec.EventCmdThreadStopped.WaitOne(5000));
        }

        [Fact]
        public void DateTimePanelShowsTheReaderClockTickingAndSetMovesIt()
        {
            var panel = new BlueboxDateTimeUserControl("privotec_date_time");
            _form.Controls.Add(panel);
            _form.Show();
            Label label = Get<Label>(panel, "labelDateTime");
            Assert.True(Ui.WaitFor(() => label.Text != "--/--/---- --:--:--"));
            DateTime first = Shown(label);
            Assert.InRange((DateTime.Now - first).TotalSeconds, -2, 2);
            Assert.True(Ui.WaitFor(() => Shown(label) > first, 3000));

            Get<DateTimePicker>(panel, "dateTimePicker").Value = new DateTime(2001, 2, 3, 4, 5, 6);
            Get<Button>(panel, "buttonSet").PerformClick();
            Assert.True(Ui.WaitFor(() => label.Text.StartsWith("03/02/2001 04:05:") && Shown(label).Second > 6, 4000));
            Stop();
            Assert.True(Get<Button>(panel, "buttonSet").Enabled);
            Assert.Empty(Ui.TakeMessages());

            sbyte* now = Module1.CreateSByteFromString(DateTime.Now.ToString("yyyyMMddHHmmss"));
            Assert.Equal(BLUEBOX_ErrorCodes.BLUEBOX_ERROR_NONE, Module1.BLUEBOX_SetDateTime(Privotec.Handle, now));
            Module1.FreeIntPtrSBytePointer(now);
        }

        /// <summary>The message boxes shown, once they are all closed (their worker has ended).</summary>
        static string[] Boxes()
        {
            Assert.True(Ui.WaitFor(() => Ui.Messages.Count > 0 && !Application.OpenForms.Cast<Form>().Any(f => f.Modal)));
            Ui.WaitFor(() => false, 200);
            return Ui.TakeMessages();
        }

        [Theory]
        [InlineData(typeof(PrivotecConfigurationUserControl), "privotec_industrial_uhf_short_single_configuration", "groupBoxConfig")]
        [InlineData(typeof(KlExtConfigurationUserControl), "klext_hf_configuration", "groupBoxConfig")]
        [InlineData(typeof(PrivotecEPCC1G2ConfigurationUserControl), "privotec_oem_uhf_epc_c1g2_configuration", "groupBoxConfig")]
        [InlineData(typeof(PrivotecEPCC1G22ConfigurationUserControl), "privotec_cx_uhf_mid_single_epc_c1g2_2_configuration", "groupBoxConfig")]
        [InlineData(typeof(PrivotecSerialNumberUserControl), "privotec_serial_number", "myTextBoxSerialNumber")]
        [InlineData(typeof(BlueboxDateTimeUserControl), "privotec_date_time", "buttonSet")]
        public void LibraryErrorIsShownAndThePanelComesBackEnabled(Type type, string command, string busy)
        {
            Module1.BLUEBOX_Close(Privotec.Handle);
            Control panel = (Control)Activator.CreateInstance(type, command);
            _form.Controls.Add(panel);
            _form.Show();
            if (type == typeof(BlueboxDateTimeUserControl))
            {
                // The clock's poll fails and ends; then Set fails.
                Assert.Equal(new[] { "Connection error!" }, Boxes());
                Assert.True(Privotec.EventCmdThreadStopped.WaitOne(5000));
                Get<Button>(panel, "buttonSet").PerformClick();
            }
            Assert.Equal(new[] { "Connection error!" }, Boxes());
            Assert.True(Get<Control>(panel, busy).Enabled);
            if (type != typeof(BlueboxDateTimeUserControl))
            {
                // A failed Default ends without telling its defaults as the reader's link.
                Listen(panel);
                Click(panel, "buttonDefault", busy);
                Assert.Null(_cfg);
                Assert.Equal(new[] { "Connection error!" }, Boxes());
            }
            Assert.Equal(BLUEBOX_ErrorCodes.BLUEBOX_ERROR_NONE, Module1.BLUEBOX_Open(Privotec.Handle));
        }
    }
}
