using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IxreRix;
using Xunit;

namespace BLUEBOX.Tests
{
    /// <summary>The tag command, inventory, run and set panels, created as the router does, on the field's tags.</summary>
    [Collection("UI")]
    public class TagCommandTests
    {
        const string Sli = "E004010098765432", Epc = "E2801160600002054CC2A2E5";

        static T Get<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>A tag's memory: hex put at byte offsets of zeros.</summary>
        static string Memory(int length, params object[] at)
        {
            char[] hex = new string('0', 2 * length).ToCharArray();
            for (int i = 0; i < at.Length; i += 2) ((string)at[i + 1]).CopyTo(0, hex, 2 * (int)at[i], ((string)at[i + 1]).Length);
            return new string(hex);
        }

        static T Open<T>(string name, Func<TreeNode, T> create) where T : Control
        {
            T panel = create(new TreeView().Nodes.Add(name, name));
            Form form = new Form { Width = 600, Height = 700 };
            panel.Dock = DockStyle.Fill;
            form.Controls.Add(panel);
            form.Show();
            Ui.DoEvents();
            return panel;
        }

        static PrivotecTagCmdxxUserControl Cmd(string name, string id, params object[] fields)
        {
            PrivotecTagCmdxxUserControl panel = Open(name, n => new PrivotecTagCmdxxUserControl(n));
            Get<TagIDSearchUserControl>(panel, "ucIDSearch").hexTextBoxID.Text = id;
            Set(panel, fields);
            return panel;
        }

        /// <summary>Sets fields by name: a combo's key, a text box's text.</summary>
        static void Set(Control panel, params object[] fields)
        {
            for (int i = 0; i < fields.Length; i += 2)
            {
                Control c = Get<Control>(panel, (string)fields[i]);
                if (c is ComboBox combo) combo.SelectedValue = fields[i + 1];
                else c.Text = (string)fields[i + 1];
            }
        }

        /// <summary>Presses the panel's button, waits for its worker and returns the messages shown.</summary>
        static string[] Press(Control panel, string button = "button1")
        {
            Button b = Get<Button>(panel, button);
            Ui.TakeMessages();
            Ui.Press(b);
            return Ui.TakeMessages();
        }

        static string Text(Control panel, string field) => Get<Control>(panel, field).Text;

        static void Session(Action test, params string[] tags)
        {
            Ui.Field(tags);
            Reader.Connect();
            try { test(); }
            finally
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Close();
                Reader.Disconnect();
            }
        }

        [Fact]
        public void Iso15693LocksShowInTheBlockProtectionAndSystemInfo() => Session(() =>
        {
            var lockPage = Cmd("privotec_lock_page_ISO15693", Sli, "myComboBoxPageNo", 2);
            Assert.Empty(Press(lockPage));
            var status = Cmd("privotec_get_block_protection_status_ICODE_SLI_S", Sli, "myComboBoxPageNo", 2);
            Assert.Empty(Press(status));
            Assert.Equal(new[] { "Locked", "Disabled", "Disabled", "Not locked" }, new[] { "LockBit", "ReadPassword", "WritePassword", "PageProtection" }.Select(s => Text(status, "myLabelProtectionStatus" + s + "Value")));
            Assert.Equal("Protection status:", Text(Cmd("privotec_protect_page_ICODE_SLI_S", Sli), "myLabelProtectionStatus"));
            Set(status, "myComboBoxPageNo", 3);
            Assert.Empty(Press(status));
            Assert.Equal("Not locked", Text(status, "myLabelProtectionStatusLockBitValue"));

            var info = Cmd("privotec_get_system_info_ISO15693", Sli);
            Assert.Empty(Press(info));
            Assert.Equal("0F E0 04 01 00 98 76 54 32 00 00 13 03 19", Text(info, "hexTextBoxSystemInfo"));
            // Past the tag's 20 blocks, a tag error; another ID, no tag; a half-typed ID keeps Send off.
            Set(lockPage, "myComboBoxPageNo", 20);
            Assert.Equal(new[] { "Tag error!" }, Press(lockPage));
            Set(lockPage, "myComboBoxPageNo", 2);
            Get<TagIDSearchUserControl>(lockPage, "ucIDSearch").hexTextBoxID.Text = "E004010000000000";
            Assert.Equal(new[] { "Tag not found!" }, Press(lockPage));
            Get<TagIDSearchUserControl>(lockPage, "ucIDSearch").hexTextBoxID.Text = "E0 0";
            Assert.False(Get<Button>(lockPage, "button1").Enabled);
        }, "25 1 0 " + Sli + " " + Memory(80));

        [Fact]
        public void Iso15693LockedPageRefusesAWriteFromThePagePanel() => Session(() =>
        {
            Assert.Empty(Press(Cmd("privotec_lock_page_ISO15693", Sli, "myComboBoxPageNo", 2)));
            var write = Open("privotec_write_page_ISO15693", n => new PrivotecWritePagexxUserControl(n));
            Get<TagIDSearchUserControl>(write, "ucIDSearch").hexTextBoxID.Text = Sli;
            Set(write, "myComboBoxPageNo", 2, "hexTextBoxData", "01 02 03 04");
            Assert.Equal(new[] { "Tag error!" }, Press(write));
            Set(write, "myComboBoxPageNo", 3);
            Assert.Empty(Press(write));
        }, "12 1 0 " + Sli + " " + Memory(80));

        [Fact]
        public void TitanWritesItsPasswordOnlyWithTheOldOneAndResets() => Session(() =>
        {
            var write = Open("privotec_write_password_TITAN", n => new PrivotecTagCmdxxUserControl(n));
            Set(write, "hexTextBoxOldPassword", "00 00 00 01", "hexTextBoxNewPassword", "11 22 33 44");
            Assert.Equal(new[] { "Tag error!" }, Press(write));
            Set(write, "hexTextBoxOldPassword", "00 00 00 00");
            Assert.Empty(Press(write));
            Assert.Equal(new[] { "Tag error!" }, Press(write));
            Assert.Empty(Press(Open("privotec_reset_TITAN", n => new PrivotecTagCmdxxUserControl(n))));
            var reset = Open("privotec_reset_TITAN_d", n => new PrivotecTagCmdxxUserControl(n));
            Set(reset, "myComboBoxAntenna", 2);
            Assert.Equal(new[] { "Tag not found!" }, Press(reset));
        }, "3 1 0 0102030405060708 00000000");

        [Fact]
        public void SliSPasswordWorksAfterTheRandomNumberAndALockRefusesTheNextWrite() => Session(() =>
        {
            var random = Cmd("privotec_get_random_number_ICODE_SLI_S", "");
            TagIDSearchUserControl search = Get<TagIDSearchUserControl>(random, "ucIDSearch");
            search.buttonSearch.PerformClick();
            Assert.True(Ui.WaitFor(() => search.hexTextBoxID.Text == "E0 04 01 00 98 76 54 32"));
            Ui.WaitFor(() => false, 200);
            Assert.Empty(Press(random));
            string number = Text(random, "hexTextBoxRandomNo");
            Assert.Equal(5, number.Length);
            var login = Cmd("privotec_set_password_ICODE_SLI_S", Sli, "myComboBoxPasswordIdentifier", 2, "hexTextBoxPassword", "00 00 00 01", "hexTextBoxRandomNo", number);
            Assert.Equal(new[] { "Tag error!" }, Press(login));
            Set(login, "hexTextBoxPassword", "00 00 00 00");
            Assert.Empty(Press(login));
            var write = Cmd("privotec_write_password_ICODE_SLI_S", Sli, "myComboBoxPasswordIdentifier", 2, "hexTextBoxPassword", "11 22 33 44");
            Assert.Empty(Press(write));
            Assert.Empty(Press(Cmd("privotec_lock_password_ICODE_SLI_S", Sli, "myComboBoxPasswordIdentifier", 2)));
            Assert.Equal(new[] { "Tag error!" }, Press(write));
        }, "25 1 0 " + Sli + " 00000000");

        [Fact]
        public void Iso18k6cProgramsTheEpcLocksItAndKillsTheTag() => Session(() =>
        {
            var program = Cmd("privotec_program_epc_ISO18K63_n", Epc, "hexTextBoxPassword", "AA BB CC DD", "hexTextBoxEPC", "11 22 33 44");
            Assert.Empty(Press(program));
            Assert.Equal(new[] { "Tag not found!" }, Press(program));
            Get<TagIDSearchUserControl>(program, "ucIDSearch").hexTextBoxID.Text = "11 22 33 44";
            var lockEpc = Cmd("privotec_lock_ISO18K63_n", "11 22 33 44", "hexTextBoxPassword", "AA BB CC DE", "myComboBoxLockEPCMemory", 3);
            Assert.Equal(new[] { "Tag error!" }, Press(lockEpc));
            Set(lockEpc, "hexTextBoxPassword", "AA BB CC DD");
            Assert.Empty(Press(lockEpc));
            Assert.Equal(new[] { "Tag error!" }, Press(program));
            var kill = Cmd("privotec_kill_ISO18K63_n", "11 22 33 44", "hexTextBoxPassword", "11 22 33 44");
            Assert.Empty(Press(kill));
            Assert.Equal(new[] { "Tag not found!" }, Press(kill));
        }, "21 1 0 " + Epc + " 11223344AABBCCDD");

        [Fact]
        public void MonzaQtWritesWhatItReadsAndMagnusShowsTheMatchingRssi() => Session(() =>
        {
            var qt = Cmd("privotec_qt_command_MONZA_4QT_n", Epc, "myComboBoxQTReadWrite", 0x8000);
            Assert.True(Get<ComboBox>(qt, "myComboBoxQTPersistence").Enabled);
            Set(qt, "myComboBoxQTShortRange", 1, "myComboBoxQTMemoryMap", 2);
            Assert.Empty(Press(qt));
            Set(qt, "myComboBoxQTReadWrite", 0, "myComboBoxQTShortRange", 0, "myComboBoxQTMemoryMap", 0);
            Assert.False(Get<ComboBox>(qt, "myComboBoxQTPersistence").Enabled);
            Assert.Empty(Press(qt));
            Assert.Equal(new object[] { 1, 2 }, new[] { "myComboBoxQTShortRange", "myComboBoxQTMemoryMap" }.Select(f => Get<ComboBox>(qt, f).SelectedValue));

            var rssi = Cmd("privotec_read_onchip_rssi_MAGNUS_S3_n", Epc, "myComboBoxMagnusSxRSSIThreeshold", 18);
            Assert.Empty(Press(rssi));
            Assert.Equal("18", Text(rssi, "myTextBoxMagnusSxRSSI"));
            Set(rssi, "myComboBoxMagnusSxRSSIThreeshold", 17);
            Assert.Equal(new[] { "Tag not found!" }, Press(rssi));
        }, "21 1 0 " + Epc + " " + Memory(32, 26, "0012"));

        [Fact]
        public void InventoryListsTheFamilysTagsOnTheAntenna() => Session(() =>
        {
            var inventory = Open("privotec_inventory_ISO15693_d", n => new PrivotecInventoryCmdxxUserControl(n));
            Assert.Empty(Press(inventory, "buttonRequest"));
            DataGridView grid = Get<DataGridView>(inventory, "dataGridViewTagCode");
            Assert.Equal(new[] { "E0 04 01 00 00 00 00 01\rISO15693", "E0 04 01 00 98 76 54 32\rICODE_SLI_S" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[4].Value));
            Set(inventory, "myComboBoxAntenna", 2);
            Assert.Empty(Press(inventory, "buttonRequest"));
            Assert.Equal("Tag Count: 3", Text(inventory, "labelTagCount"));
            Assert.Equal(new[] { "E0 04 01 00 00 00 00 02" }, grid.Rows.Cast<DataGridViewRow>().Where(r => (string)r.Cells[0].Value == "1").Select(r => r.Cells[3].Value));
            Assert.Equal(new[] { "Tag not found!" }, Press(Open("privotec_inventory_ISO14443A", n => new PrivotecInventoryCmdxxUserControl(n)), "buttonRequest"));

            // Stop in infinite mode: the button waits for the worker's end, so no second worker starts.
            Get<CheckBox>(inventory, "checkBoxInfiniteReq").Checked = true;
            Button request = Get<Button>(inventory, "buttonRequest");
            request.PerformClick();
            request.PerformClick();
            Assert.False(request.Enabled);
            Assert.True(Ui.WaitFor(() => request.Enabled && request.Text == "Start"));
        }, "12 1 0 E004010000000001", "12 2 0 E004010000000002", "25 1 0 " + Sli, "21 1 0 " + Epc);

        [Fact]
        public void RunPlotsTheSensorCodeWhilePolling() => Session(() =>
        {
            var run = Open("privotec_read_sensor_code_MAGNUS_S2_n", n => new PrivotecRunCmdxxUserControl(n));
            TagIDSearchUserControl id = Get<TagIDSearchUserControl>(run, "ucIDSearch");
            id.hexTextBoxID.Text = "";
            id.buttonSearch.PerformClick();
            Assert.True(Ui.WaitFor(() => id.hexTextBoxID.Text != ""));
            Assert.Equal("E2 80 11 60 60 00 02 05 4C C2 A2 E5", id.hexTextBoxID.Text);
            var points = Get<ZedGraph.PointPairList>(run, "_MagnusSxSensorCodeList");
            Button button = Get<Button>(run, "buttonRun");
            button.PerformClick();
            Assert.True(Ui.WaitFor(() => points.Count >= 3));
            button.PerformClick();
            Assert.True(Ui.WaitFor(() => !Privotec.CmdThread.IsAlive));
            Assert.Equal("Run", button.Text);
            Assert.All(points, p => Assert.Equal(17, p.Y));
            // Another ID: nothing to plot; a half-typed one keeps Run off.
            id.hexTextBoxID.Text = "AA BB";
            button.PerformClick();
            Ui.WaitFor(() => false, 400);
            button.PerformClick();
            Assert.True(Ui.WaitFor(() => !Privotec.CmdThread.IsAlive));
            Assert.Empty(points);
            id.hexTextBoxID.Text = "E2 8";
            Assert.False(button.Enabled);
        }, "21 1 0 " + Epc + " " + Memory(32, 22, "0011"));

        [Fact]
        public void SetCommandsSwitchTheOutputsTheRfAndTheReadingTest() => Session(() =>
        {
            var output = Open("privotec_set_output_2", n => new PrivotecSetCmdxxUserControl(n));
            Set(output, "myComboBoxOutputPeriod", 2, "myComboBoxPeriod", 0x81);
            Assert.Empty(Press(output));
            Set(output, "myComboBoxOutputPeriod", 1, "myComboBoxPeriod", 1);
            Assert.Empty(Press(output));
            Assert.Equal(0x0300, Status() & 0x0300);
            Assert.True(Ui.WaitFor(() => (Status() & 0x0300) == 0x0200, 3000));
            Set(output, "myComboBoxOutputPeriod", 2, "myComboBoxPeriod", 0x80);
            Assert.Empty(Press(output));
            Assert.Equal(0, Status() & 0x0300);

            var rf = Open("privotec_set_rf_on_off_d", n => new PrivotecSetCmdxxUserControl(n));
            Get<CheckBox>(rf, "myCheckBoxAntenna").Checked = true;
            Press(rf);
            var info = Cmd("privotec_get_system_info_ISO15693", Sli);
            Assert.Equal(new[] { "Tag not found!" }, Press(info));
            Assert.Equal(new[] { "Tag not found!" }, Press(Open("privotec_inventory_ISO15693", n => new PrivotecInventoryCmdxxUserControl(n)), "buttonRequest"));
            Get<MyOnOffUserControl>(rf, "myOnOffUserControl").myRadioButtonOn.Checked = true;
            Assert.Empty(Press(rf));
            Assert.Empty(Press(info));

            var test = Open("privotec_set_rf_reading_test", n => new PrivotecSetCmdxxUserControl(n));
            Ui.WaitFor(() => Get<Button>(test, "button1").Enabled);
            Get<MyOnOffUserControl>(test, "myOnOffUserControl").myRadioButtonOn.Checked = true;
            Assert.Empty(Press(test));
            var again = Open("privotec_set_rf_reading_test", n => new PrivotecSetCmdxxUserControl(n));
            Assert.True(Ui.WaitFor(() => Get<MyOnOffUserControl>(again, "myOnOffUserControl").myRadioButtonOn.Checked));
        }, "12 1 0 " + Sli + " " + Memory(8));

        static unsafe int Status()
        {
            ushort status = 0;
            Assert.Equal(BLUEBOX_ErrorCodes.Success, Module1.BLUEBOX_GetReaderStatus(Privotec.Handle, &status));
            return status;
        }
    }
}
