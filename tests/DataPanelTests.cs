using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IxreRix;
using Xunit;

namespace BLUEBOX.Tests
{
    /// <summary>Data request, queue request, registrations, generic command and J1939 NAME panels.</summary>
    [Collection("UI")]
    public unsafe class DataPanelTests : IDisposable
    {
        const string Epc = "E2 80 11 60 60 00 02 05 4C C2 A2 E5", Iso = "E0 04 01 00 12 34 56 78";
        Form form;

        public DataPanelTests()
        {
            Ui.Field("21 1 0 E2801160600002054CC2A2E5", "12 2 1 E004010012345678");
            Reader.Connect();
            // Empties what earlier tests left in the reader: its queue and its registrations.
            BLUEBOX_Tag* tags; int count, number;
            Module1.BLUEBOX_QueueRequest(Privotec.Handle, &tags, &count);
            Module1.BLUEBOX_FreeTagsMemory(Privotec.Handle, &tags, count);
            Module1.BLUEBOX_ReadNumberOfRegistrations(Privotec.Handle, &number);
            Module1.BLUEBOX_CancelOlderRegistration(Privotec.Handle, number);
            Ui.TakeMessages();
        }

        public void Dispose()
        {
            form?.Close();
            Reader.Disconnect();
        }

        static T Get<T>(object o, string name)
        {
            for (Type t = o.GetType(); ; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null) return (T)f.GetValue(o);
            }
        }

        T Show<T>(T panel) where T : Control
        {
            form = new Form { Size = new Size(600, 500) };
            panel.Dock = DockStyle.Fill;
            form.Controls.Add(panel);
            form.Show();
            return panel;
        }

        /// <summary>Clicks the button and waits until the worker has enabled the panel's buttons again.</summary>
        static void Click(Control panel, string button)
        {
            Get<Button>(panel, button).PerformClick();
            Assert.True(Ui.WaitFor(() => Buttons(panel).All(b => b.Enabled)), button);
        }

        static IEnumerable<Button> Buttons(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => Buttons(c).Concat(c is Button b ? new[] { b } : new Button[0]));
        }

        static string[][] Rows(object panel, string grid)
        {
            return Get<DataGridView>(panel, grid).Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value.ToString()).ToArray()).ToArray();
        }

        static void DataRequest()
        {
            BLUEBOX_Tag* tags; int count;
            Assert.Equal(BLUEBOX_ErrorCodes.Success, Module1.BLUEBOX_DataRequest(Privotec.Handle, &tags, &count));
            Module1.BLUEBOX_FreeTagsMemory(Privotec.Handle, &tags, count);
        }

        [Fact]
        public void DataRequestCountsTheReadsOfEachTagShowsTheGoneOnesAndExportsThem()
        {
            var panel = Show(new PrivotecDataRequestUserControl());
            Click(panel, "buttonRequest");
            Click(panel, "buttonRequest");
            // Flag, type, antenna, code, description, read count, input.
            Assert.Equal(new[] { new[] { "1", "ISO18K6C", "1", Epc, Epc + "\rISO18K6C", "2", "0" }, new[] { "1", "ISO15693", "2", Iso, Iso + "\rISO15693", "2", "1" } }, Rows(panel, "dataGridViewTagCode"));
            Assert.Equal("Tag Count: 2", Get<Label>(panel, "labelTagCount").Text);

            string csv = Path.GetTempFileName();
            Get<SaveFileDialog>(panel, "saveFileDialogExport").FileName = csv;
            panel.GetType().GetMethod("saveFileDialogExport_FileOk", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[] { null, null });
            Assert.Equal(new[] { "Tag ID;Tag Type;Antenna;Input;Read Count", Epc + ";ISO18K6C;1;0;2", Iso + ";ISO15693;2;1;2" }, File.ReadAllLines(csv));

            // With the RF off no tag answers: an empty read, no error; the rows stay, in red.
            Module1.BLUEBOX_RfOnOff(Privotec.Handle, 0);
            Click(panel, "buttonRequest");
            Module1.BLUEBOX_RfOnOff(Privotec.Handle, 1);
            Assert.Equal(new[] { "0", "0" }, Rows(panel, "dataGridViewTagCode").Select(r => r[0]));
            Assert.All(Get<DataGridView>(panel, "dataGridViewTagCode").Rows.Cast<DataGridViewRow>(), r => Assert.Equal(Color.IndianRed, r.DefaultCellStyle.BackColor));
            Assert.Empty(Ui.TakeMessages());
        }

        [Fact]
        public void InfiniteDataRequestCountsUntilStop()
        {
            var panel = Show(new PrivotecDataRequestUserControl());
            Get<CheckBox>(panel, "checkBoxInfiniteReq").Checked = true;
            Button request = Get<Button>(panel, "buttonRequest");
            request.PerformClick();
            Assert.Equal("Stop", request.Text);
            Assert.True(Ui.WaitFor(() => Rows(panel, "dataGridViewTagCode").Length == 2 && int.Parse(Rows(panel, "dataGridViewTagCode")[1][5]) > 3));
            request.PerformClick();
            Assert.False(request.Enabled);
            Assert.True(Ui.WaitFor(() => request.Text == "Start" && Get<Button>(panel, "buttonClear").Enabled));
            string count = Rows(panel, "dataGridViewTagCode")[1][5];
            Ui.WaitFor(() => false, 200);
            Assert.Equal(count, Rows(panel, "dataGridViewTagCode")[1][5]);
        }

        [Fact]
        public void QueueRequestListsTheQueuedTagsOnce()
        {
            DataRequest();
            DataRequest();
            var panel = Show(new PrivotecQueueRequestUserControl());
            // The panel requests the queue as it loads.
            Assert.True(Ui.WaitFor(() => Rows(panel, "dataGridViewTagCode").Length == 2 && Buttons(panel).All(b => b.Enabled)));
            // Type, antenna, code, description, input.
            Assert.Equal(new[] { new[] { "ISO18K6C", "1", Epc, Epc + "\rISO18K6C", "0" }, new[] { "ISO15693", "2", Iso, Iso + "\rISO15693", "1" } }, Rows(panel, "dataGridViewTagCode"));
            Click(panel, "buttonRequest");
            Assert.Empty(Rows(panel, "dataGridViewTagCode"));
            Assert.Equal("Tag Count: 0", Get<Label>(panel, "labelTagCount").Text);
            Assert.Empty(Ui.TakeMessages());
        }

        [Fact]
        public void RegistrationsAreCountedReadReReadAndReset()
        {
            DataRequest();
            var panel = Show(new PrivotecReadAllRegistrationsUserControl());
            Label counter = Get<Label>(panel, "labelCounter");
            Click(panel, "buttonReadNum");
            Assert.Equal("Records: 2", counter.Text);
            Click(panel, "buttonReadAll");
            string[][] rows = Rows(panel, "dataGridViewData");
            Assert.Equal(new[] { new[] { "ISO18K6C", Epc }, new[] { "ISO15693", Iso } }, rows.Select(r => new[] { r[0], r[2] }));
            Assert.InRange(DateTime.Now - DateTime.ParseExact(rows[0][1], "dd/MM/yyyy HH:mm:ss", null), TimeSpan.Zero, TimeSpan.FromMinutes(1));
            // Read All gives only the registrations not read yet; Re-Read gives them all again.
            DataRequest();
            Click(panel, "buttonReadAll");
            Assert.Equal(new[] { Epc, Iso }, Rows(panel, "dataGridViewData").Select(r => r[2]));
            Click(panel, "buttonReRead");
            Assert.Equal(4, Rows(panel, "dataGridViewData").Length);
            Assert.Equal("Records: 4", counter.Text);
            Click(panel, "buttonResetAll");
            Assert.Equal("Records: 0", counter.Text);
            int number = -1;
            Module1.BLUEBOX_ReadNumberOfRegistrations(Privotec.Handle, &number);
            Assert.Equal(0, number);
            Assert.Empty(Ui.TakeMessages());
            // A failing call is reported under its function's name.
            Module1.BLUEBOX_Close(Privotec.Handle);
            Click(panel, "buttonReadAll");
            Assert.True(Ui.WaitFor(() => Ui.Messages.Count > 0));
            Assert.Equal(new[] { "Connection error!" }, Ui.TakeMessages());
        }

        [Fact]
        public void GenericCommandShowsTheReadersReplyOrTheError()
        {
            var panel = Show(new PrivotecGenericCommandUserControl());
            var sendForm = panel.Controls.OfType<SendCommandForm>().Single();
            string Send(string command)
            {
                Get<TextBox>(sendForm, "textBoxCommand").Text = command;
                Click(sendForm, "buttonSend");
                return Get<Label>(sendForm, "labelReply").Text;
            }
            Assert.Equal("3.02", Send("version"));
            Assert.Equal("255", Send("ADDRESS"));
            Assert.Equal("PRIVOTECLib.dll Error.\n\nPRIVOTECLib::GenericCommand: Invalid parameters error!", Send(""));
            Assert.Equal("PRIVOTECLib.dll Error.\n\nPRIVOTECLib::GenericCommand: Command not supported by the reader!", Send("REBOOT"));
        }

        [Fact]
        public void J1939NameIsReadWrittenAndReadBack()
        {
            var panel = Show(new PrivotecSAEJ1939NAMEUserControl("privotec_sae_j1939_name"));
            TextBox name = Get<TextBox>(panel, "myTextBoxNAME");
            // The panel reads its page as it loads.
            Assert.True(Ui.WaitFor(() => name.Text == "0000000000000000" && Buttons(panel).All(b => b.Enabled)));
            name.Text = "0123456789abcdef";
            Click(panel, "buttonWrite");
            byte[] page = new byte[240];
            fixed (byte* p = page) Module1.BLUEBOX_ReadConfiguration(Privotec.Handle, 132, p);
            Assert.Equal(new byte[] { 0x01, 0x23, 0x45, 0x67, 0x89, 0xAB, 0xCD, 0xEF, 0 }, page.Take(9));
            name.Text = "";
            Click(panel, "buttonRead");
            Assert.Equal("0123456789ABCDEF", name.Text);
            Assert.Empty(Ui.TakeMessages());
        }
    }
}
