using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BLUEBOX_Test;
using Xunit;

namespace BLUEBOX.Tests
{
    [Collection("UI")]
    public class BLUEBOXTestTests
    {
        static MainForm Open()
        {
            File.Delete(Path.Combine(Application.StartupPath, "BLUEBOX Test.ini"));
            MainForm form = new MainForm();
            form.Show();
            form.PortNameComboBox.Items.Add(Ui.SerialPort());
            form.PortNameComboBox.SelectedIndex = form.PortNameComboBox.Items.Count - 1;
            Ui.TakeMessages();
            return form;
        }

        static string[][] Rows(MainForm form)
        {
            return form.TagDataGridView.Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value.ToString()).ToArray()).ToArray();
        }

        [Fact]
        public void PollingShowsEachTagOnceAndCountsItsReads()
        {
            Ui.Field("21 1 0 E2801160600002054CC2A2E5", "12 2 1 04A1B2C3D4E5F607");
            MainForm form = Open();
            form.AddressTextBox.Text = "255";
            form.StartButton.PerformClick();
            Assert.Equal("Stop", form.StartButton.Text);
            Assert.False(form.RS232GroupBox.Enabled);
            Assert.True(Ui.WaitFor(() => Rows(form).Length == 2 && Rows(form).All(r => int.Parse(r[4]) > 2)));
            string[][] rows = Rows(form);
            Assert.Equal(new[] { "1", "0", "ISO 18000-6C", "E2 80 11 60 60 00 02 05 4C C2 A2 E5" }, rows[0].Take(4));
            Assert.Equal(new[] { "2", "1", "ISO 15693", "04 A1 B2 C3 D4 E5 F6 07" }, rows[1].Take(4));
            form.StartButton.PerformClick();
            Assert.True(Ui.WaitFor(() => form.StartButton.Text == "Start"));
            Assert.True(form.AddressGroupBox.Enabled && form.RS232GroupBox.Enabled);
            Assert.Empty(Ui.TakeMessages());
            form.Close();
        }

        [Fact]
        public void BadAddressStartsNothing()
        {
            MainForm form = Open();
            form.AddressTextBox.Text = "300";
            form.StartButton.PerformClick();
            Assert.Equal(new[] { "Type a valid device address (0 - 255)!" }, Ui.TakeMessages());
            Assert.Equal("Start", form.StartButton.Text);
            form.Close();
        }

        [Fact]
        public void LibraryFailuresShowTheirMessageAndStartNothing()
        {
            MainForm form = Open();
            form.AddressTextBox.Text = "1";
            form.PortNameComboBox.Items.Add("/dev/no-such-port");
            form.PortNameComboBox.SelectedItem = "/dev/no-such-port";
            form.StartButton.PerformClick();
            Assert.True(Ui.WaitFor(() => Ui.Messages.Count > 0));
            Assert.Equal(new[] { "BLUEBOXLib.dll: Connection error!" }, Ui.TakeMessages());

            // The reader listens at 19200 baud: at 9600 it never answers.
            form.PortNameComboBox.SelectedIndex = 0;
            form.BaudRateComboBox.SelectedItem = "9600";
            form.StartButton.PerformClick();
            Assert.True(Ui.WaitFor(() => Ui.Messages.Count > 0));
            Assert.Equal(new[] { "BLUEBOXLib.dll: Communication error!" }, Ui.TakeMessages());
            Assert.Equal("Start", form.StartButton.Text);
            Assert.True(form.RS232GroupBox.Enabled);
            form.Close();
        }

        [Fact]
        public void SettingsAreSavedOnCloseAndRestoredAtStart()
        {
            Ui.Field("21 1 0 E280");
            MainForm form = Open();
            form.StartButton.PerformClick();
            form.Close();
            Assert.Equal(new[] { "Acquisition is running.\r\rStop the acquisition before closing the application" }, Ui.TakeMessages());
            Assert.False(form.IsDisposed);
            form.StartButton.PerformClick();
            Assert.True(Ui.WaitFor(() => form.StartButton.Text == "Start"));
            form.AddressTextBox.Text = "7";
            form.ParityComboBox.SelectedItem = "Even";
            form.StopBitsComboBox.SelectedItem = "2";
            form.Close();
            Assert.True(form.IsDisposed);

            MainForm again = new MainForm();
            again.Show();
            Assert.Equal("7", again.AddressTextBox.Text);
            Assert.Equal("Even", again.ParityComboBox.SelectedItem);
            Assert.Equal("2", again.StopBitsComboBox.SelectedItem);
            Assert.Equal("19200", again.BaudRateComboBox.SelectedItem);
            again.Close();
        }

        [Fact]
        public void AboutShowsTheLibraryReleaseAndExitCloses()
        {
            MainForm form = Open();
            form.AboutToolStripMenuItem.PerformClick();
            Assert.Contains(Ui.TakeMessages(), m => m.StartsWith("About BLUEBOX Test: ") && m.Contains("BLUEBOXLib.dll: 1.0.0 stand-in"));
            form.ExitToolStripMenuItem.PerformClick();
            Assert.True(Ui.WaitFor(() => form.IsDisposed || !form.Visible));
            // Exit leaves a quit message queued: a modal loop takes it, so later dialogs run.
            new Form().ShowDialog();
        }
    }
}
