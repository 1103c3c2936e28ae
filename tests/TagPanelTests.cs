using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IxreRix;
using Xunit;

namespace BLUEBOX.Tests
{
    /// <summary>The tag panels (read ID, write RO, login, pages, multi pages, dump) on the field's tags.</summary>
    [Collection("UI")]
    public class TagPanelTests : IDisposable
    {
        const string Mikr = "4D494B52";

        public TagPanelTests()
        {
            Ui.TakeMessages();
        }

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray()) form.Close();
            Reader.Disconnect();
        }

        static T Get<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>The panel of the command, created as the router does, in a shown form.</summary>
        static T Show<T>(string command) where T : Control
        {
            TreeNode node = new TreeView().Nodes.Add("Tags").Nodes.Add(command, command);
            T panel = (T)Activator.CreateInstance(typeof(T), node);
            Form form = new Form { Width = 500, Height = 500 };
            form.Controls.Add(panel);
            form.Show();
            Ui.DoEvents();
            return panel;
        }

        /// <summary>Presses the button and waits for its worker.</summary>
        static void Press(Button button)
        {
            Assert.True(button.Enabled);
            Ui.Press(button);
        }

        /// <summary>The message boxes shown, once closed (a modal box turns the panel's buttons off).</summary>
        static string[] Messages()
        {
            Ui.WaitFor(() => Ui.Messages.Count > 0, 3000);
            Ui.WaitFor(() => !Application.OpenForms.Cast<Form>().Any(f => f.Modal));
            return Ui.TakeMessages();
        }

        static Button Action(Control panel) => Get<Button>(panel, "button1");
        static HexTextBox Id(Control panel) => Get<TagIDSearchUserControl>(panel, "ucIDSearch").hexTextBoxID;
        static MyComboBox Combo(Control panel, string name) => Get<MyComboBox>(panel, "myComboBox" + name);

        static void Search(Control panel)
        {
            Press(Get<TagIDSearchUserControl>(panel, "ucIDSearch").buttonSearch);
        }

        [Fact]
        public void ReadIdShowsTheTypeAndIdOfTheTagOnTheChosenAntenna()
        {
            Ui.Field("1 1 0 01020304", "26 2 0 0A0B0C0D");
            Reader.Connect();
            PrivotecReadIDxxUserControl panel = Show<PrivotecReadIDxxUserControl>("privotec_read_id_EM4305");
            Press(Action(panel));
            Assert.Equal("BLUEBOX SHORT", Get<MyTextBox>(panel, "myTextBoxTagType").Text);
            Assert.Equal("01 02 03 04", Get<HexTextBox>(panel, "hexTextBoxID").Text);

            panel = Show<PrivotecReadIDxxUserControl>("privotec_read_id_HITAG_1_d");
            Press(Action(panel));
            Assert.Equal(new[] { "Tag not found!" }, Messages());
            Combo(panel, "Antenna").SelectedValue = 2;
            Press(Action(panel));
            Assert.Equal("HITAG1", Get<MyTextBox>(panel, "myTextBoxTagType").Text);
            Assert.Equal("0A 0B 0C 0D", Get<HexTextBox>(panel, "hexTextBoxID").Text);
        }

        [Fact]
        public void WriteRoProgramsTheCodeInTheChosenFormatAndRefusesALongerCode()
        {
            Ui.Field("1 1 0 01020304");
            Reader.Connect();
            PrivotecWriteROUserControl panel = Show<PrivotecWriteROUserControl>("privotec_write_T5557");
            Get<HexTextBox>(panel, "hexTextBoxID").Text = "11 22 33 44 55 66 77 88";
            Assert.False(Action(panel).Enabled);
            Combo(panel, "TagType").SelectedValue = 3;
            Press(Action(panel));

            PrivotecReadIDxxUserControl read = Show<PrivotecReadIDxxUserControl>("privotec_read_id_T5557");
            Press(Action(read));
            Assert.Equal("BLUEBOX LARGE", Get<MyTextBox>(read, "myTextBoxTagType").Text);
            Assert.Equal("11 22 33 44 55 66 77 88", Get<HexTextBox>(read, "hexTextBoxID").Text);
        }

        [Fact]
        public void LoginFindsTheTagAndChecksItsPassword()
        {
            Ui.Field("26 1 0 0A0B0C0D 00000000" + Mikr);
            Reader.Connect();
            PrivotecLoginxxUserControl panel = Show<PrivotecLoginxxUserControl>("privotec_login_HITAG_2");
            Search(panel);
            Assert.Equal("0A 0B 0C 0D", Id(panel).Text);
            Press(Action(panel));
            Assert.Empty(Ui.TakeMessages());
            Get<HexTextBox>(panel, "hexTextBoxPassword").Text = "00 00 00 00";
            Press(Action(panel));
            Assert.Equal(new[] { "Tag error!" }, Messages());
        }

        [Fact]
        public void BlockWrittenIsReadBackWithTheSectorKey()
        {
            // NTAG213 tags (ISO 14443A too) on both antennas, first in the field: Search takes the MIFARE 1k tag only
            Ui.Field("11 1 0 04D1E2F3A4B5C6", "11 2 0 04D1E2F3A4B5C7", "9 1 0 04A1B2C3 " + new string('0', 96) + "FFFFFFFFFFFFFF078069FFFFFFFFFFFF");
            Reader.Connect();
            PrivotecWritePagexxUserControl write = Show<PrivotecWritePagexxUserControl>("privotec_write_block_MIFARE_1k");
            Assert.False(Action(write).Enabled);
            Search(write);
            Assert.Equal("04 A1 B2 C3", Id(write).Text);
            Combo(write, "PageNo").SelectedValue = 1;
            Get<HexTextBox>(write, "hexTextBoxData").Text = "00 11 22 33 44 55 66 77 88 99 AA BB CC DD EE FF";
            Press(Action(write));

            BlueboxReadPagexxUserControl read = Show<BlueboxReadPagexxUserControl>("privotec_read_block_MIFARE_1k_d");
            Combo(read, "Antenna").SelectedValue = 2;
            Search(read);
            Assert.Equal(new[] { "Tag not found!" }, Messages());
            Combo(read, "Antenna").SelectedValue = 1;
            Id(read).Text = "04 A1 B2 C3";
            Combo(read, "PageNo").SelectedValue = 1;
            Press(Action(read));
            Assert.Equal("00 11 22 33 44 55 66 77 88 99 AA BB CC DD EE FF", Get<HexTextBox>(read, "hexTextBoxData").Text);
            Get<HexTextBox>(read, "hexTextBoxKey").Text = "00 00 00 00 00 00";
            Press(Action(read));
            Assert.Equal(new[] { "Tag error!" }, Messages());
        }

        [Fact]
        public unsafe void Iso15693PagesWrittenAreReadBackInRowsOfThePageSizeAndTheAfiIsWritten()
        {
            Ui.Field("12 1 0 E004010012345678 " + new string('0', 64));
            Reader.Connect();
            PrivotecWriteMultiPagexxUserControl write = Show<PrivotecWriteMultiPagexxUserControl>("privotec_write_multi_page_ISO15693");
            Search(write);
            Assert.Equal("E0 04 01 00 12 34 56 78", Id(write).Text);
            HexDataGridView grid = Get<HexDataGridView>(write, "hexDataGridViewData");
            Combo(write, "PageSize").SelectedValue = 8;
            Combo(write, "PageNo").SelectedValue = 1;
            Combo(write, "PageCount").SelectedValue = 2;
            Assert.Equal(new[] { "Page nr. 1", "Page nr. 2" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.HeaderCell.Value));
            Assert.Equal("00 00 00 00 00 00 00 00", grid[0, 1].Value);
            grid[0, 0].Value = "01 02 03 04 05 06 07 08";
            Press(Action(write));

            BlueboxReadMultiPagexxUserControl read = Show<BlueboxReadMultiPagexxUserControl>("privotec_read_multi_page_ISO15693");
            Combo(read, "PageSize").SelectedValue = 4;
            Combo(read, "PageNo").SelectedValue = 2;
            Combo(read, "PageCount").SelectedValue = 3;
            Press(Action(read));
            grid = Get<HexDataGridView>(read, "hexDataGridViewData");
            Assert.Equal(new object[] { "01 02 03 04", "05 06 07 08", "00 00 00 00" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));

            PrivotecWritePagexxUserControl afi = Show<PrivotecWritePagexxUserControl>("privotec_write_AFI_ISO15693");
            Get<HexTextBox>(afi, "hexTextBoxData").Text = "07";
            Press(Action(afi));
            BLUEBOX_Tag* tags;
            int count;
            Assert.Equal(BLUEBOX_ErrorCodes.PRIVOTEC_ERROR_TAGNOTFOUND, Module1.BLUEBOX_Inventory_ISO15693(Privotec.Handle, BLUEBOX_Antenna.ANTENNA_1, 1, 8, &tags, &count));
            Assert.Equal(BLUEBOX_ErrorCodes.Success, Module1.BLUEBOX_Inventory_ISO15693(Privotec.Handle, BLUEBOX_Antenna.ANTENNA_1, 1, 7, &tags, &count));
            Module1.BLUEBOX_FreeTagsMemory(Privotec.Handle, &tags, count);
        }

        [Fact]
        public void Iso18K6CUserWordsWrittenAreReadBack()
        {
            Ui.Field("21 1 0 E2801160600002054CC2A2E5 " + new string('0', 2048));
            Reader.Connect();
            PrivotecWriteMultiPagexxUserControl write = Show<PrivotecWriteMultiPagexxUserControl>("privotec_block_write_ISO18K63_n");
            Search(write);
            Assert.Equal("E2 80 11 60 60 00 02 05 4C C2 A2 E5", Id(write).Text);
            Combo(write, "MemoryBank").SelectedValue = 3;
            Combo(write, "PageNo").SelectedValue = 127;
            Get<HexDataGridView>(write, "hexDataGridViewData")[0, 0].Value = "BE EF";
            Press(Action(write));

            BlueboxReadMultiPagexxUserControl read = Show<BlueboxReadMultiPagexxUserControl>("privotec_read_ISO18K63_n");
            Combo(read, "MemoryBank").SelectedValue = 3;
            Combo(read, "PageNo").SelectedValue = 127;
            Press(Action(read));
            Assert.Equal("BE EF", Get<HexDataGridView>(read, "hexDataGridViewData")[0, 0].Value);
        }

        [Fact]
        public void DumpShowsTheIdAndEveryPageOfTheTag()
        {
            Ui.Field("26 1 0 0A0B0C0D 00000000" + Mikr + "0102030405060708090A0B0C0D0E0F101112131415161718");
            Reader.Connect();
            PrivotecDumpUserControl dump = Show<PrivotecDumpUserControl>("privotec_dump_HITAG_2");
            Press(Get<Button>(dump, "buttonDump"));
            Assert.Empty(Ui.TakeMessages());
            Assert.Equal("Tag's ID: 0A 0B 0C 0D", Get<MyLabel>(dump, "myLabelTagCode").Text);
            DataGridView grid = Get<DataGridView>(dump, "dataGridViewTagData");
            Assert.Equal(new[] { "0x00", "0x04" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.HeaderCell.Value));
            Assert.Equal(new object[] { "00 00 00 00", "4D 49 4B 52", "01 02 03 04", "05 06 07 08" }, grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
            Assert.Equal("15 16 17 18", grid[3, 1].Value);

            Get<HexTextBox>(dump, "hexTextBoxPassword").Text = "00 00 00 00";
            Press(Get<Button>(dump, "buttonDump"));
            Assert.Equal(new[] { "Tag error!" }, Messages());
            Assert.Equal(0, grid.Rows.Count);
        }

        [Fact]
        public void DumpExportWritesTheEmptyCellsOfAShortLastRow()
        {
            Ui.Field("26 1 0 0A0B0C0D 00000000" + Mikr + "0102030405060708090A0B0C");
            Reader.Connect();
            PrivotecDumpUserControl dump = Show<PrivotecDumpUserControl>("privotec_dump_HITAG_2");
            Press(Get<Button>(dump, "buttonDump"));
            string csv = System.IO.Path.GetTempFileName();
            Get<SaveFileDialog>(dump, "saveFileDialogExport").FileName = csv;
            dump.GetType().GetMethod("saveFileDialogExport_FileOk", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dump, new object[] { null, null });
            Assert.Equal(new[] { "00 00 00 00;4D 49 4B 52;01 02 03 04;05 06 07 08;", "09 0A 0B 0C;;;;" }, System.IO.File.ReadAllLines(csv));
        }
    }
}
