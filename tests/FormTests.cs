using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using IxreRix;
using Xunit;

namespace BLUEBOX.Tests
{
    [Collection("UI")]
    public class FormTests
    {
        static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static T Shown<T>(T form) where T : Form
        {
            form.Show();
            Ui.DoEvents();
            return form;
        }

        static void Run(formOpenSaveBBConfig form)
        {
            form.Show();
            Assert.True(Ui.WaitFor(() => form.IsDisposed));
        }

        /// <summary>Fills a configuration page of the reader with one byte, or (fill -1) reads its first byte.</summary>
        static unsafe int Page(int page, int fill = -1)
        {
            byte[] data = new byte[240];
            for (int i = 0; fill >= 0 && i < data.Length; i++) data[i] = (byte)fill;
            fixed (byte* p = data)
                Assert.Equal(BLUEBOX_ErrorCodes.Success, fill >= 0 ? Module1.BLUEBOX_WriteConfiguration(Privotec.Handle, page, p) : Module1.BLUEBOX_ReadConfiguration(Privotec.Handle, page, p));
            return data[0];
        }

        /// <summary>Sets byte 3 of the reader's general parameters (not the link's), or (value -1) reads it.</summary>
        static unsafe int Parameter3(int value = -1)
        {
            byte[] data = new byte[8];
            fixed (byte* p = data)
            {
                Assert.Equal(BLUEBOX_ErrorCodes.Success, Module1.BLUEBOX_ReadParameters(Privotec.Handle, p));
                data[3] = value >= 0 ? (byte)value : data[3];
                Assert.Equal(BLUEBOX_ErrorCodes.Success, Module1.BLUEBOX_WriteParameters(Privotec.Handle, p));
            }
            return data[3];
        }

        [Fact]
        public void ConfigurationFileSavesThePagesAndOpenWritesThemBack()
        {
            string file = Path.Combine(Path.GetTempPath(), "bluebox-config.xml");
            Reader.Connect();
            Page(0x05, 0x11); Page(0xC3, 0x22); Page(0x80, 0x33);
            Run(new formOpenSaveBBConfig(file, false, false));
            Assert.Contains("<Config05>1111", File.ReadAllText(file));
            Page(0x05, 0); Page(0xC3, 0); Page(0x80, 0); Parameter3(5);
            // Without writeAll, the IP page and the general parameters stay as they are.
            Run(new formOpenSaveBBConfig(file, true, false));
            Assert.Equal(new[] { 0x11, 0x22, 0, 5 }, new[] { Page(0x05), Page(0xC3), Page(0x80), Parameter3() });
            Run(new formOpenSaveBBConfig(file, true, true));
            Assert.Equal(new[] { 0x33, 0 }, new[] { Page(0x80), Parameter3() });
            Assert.Empty(Ui.TakeMessages());
            Reader.Disconnect();
        }

        [Fact]
        public void ConfigurationFileShowsALibraryErrorAndSavesNothing()
        {
            string file = Path.Combine(Path.GetTempPath(), "bluebox-config-none.xml");
            File.Delete(file);
            Reader.Connect();
            Reader.Disconnect();
            Run(new formOpenSaveBBConfig(file, false, true));
            Assert.Contains(Ui.TakeMessages(), m => m.Contains("ReadConfiguration"));
            Assert.False(File.Exists(file));
        }

        static string[][] Rows(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray()).ToArray();
        }

        [DllImport("BLUEBOXLib.dll")]
        static extern unsafe int bluebox_status_set(int* handle, ushort inputs);

        /// <summary>Sets the input lines of the converter (the reader at address 2).</summary>
        static unsafe void Inputs(ushort inputs)
        {
            Reader.Connect(2);
            bluebox_status_set(Privotec.Handle, inputs);
            Reader.Disconnect();
        }

        [Fact]
        public unsafe void ConverterListsTagsPerAddressFollowsTheIOAndExports()
        {
            Ui.Field("21 1 0 E2801160600002054CC2A2E5", "12 2 1 04A1B2C3D4E5F607");
            Inputs(0x0002);
            ConverterForm form = Shown(new ConverterForm { PortName = Ui.SerialPort() });
            DataGridView devices = Get<DataGridView>(form, "DeviceDataGridView"), tags = Get<DataGridView>(form, "TagDataGridView");
            devices.Rows.Add("255");
            devices.Rows.Add("2");
            Get<Button>(form, "StartButton").PerformClick();
            Assert.True(Ui.WaitFor(() => tags.Rows.Count == 4));
            Ui.WaitFor(() => false, 500);
            Assert.Equal(new[] { "255 1 ISO18K6C E2801160600002054CC2A2E5", "255 2 ISO15693 04A1B2C3D4E5F607", "2 1 ISO18K6C E2801160600002054CC2A2E5", "2 2 ISO15693 04A1B2C3D4E5F607" },
                Rows(tags).Select(r => string.Join(" ", r)));
            Assert.Equal("2 1.00 CONVERTER UHF LONG QUAD", string.Join(" ", Rows(devices)[1].Take(3)));
            Assert.True(Get<TableLayoutPanel>(form, "IOTableLayoutPanel").Enabled);

            Assert.Equal(new[] { false, true }, new[] { "InputLedComponent1", "InputLedComponent2" }.Select(led => Get<LedComponent>(form, led).Active));
            LedComponent out1 = Get<LedComponent>(form, "OutputLedComponent1");
            Get<Button>(form, "OnButton").PerformClick();
            Assert.True(Ui.WaitFor(() => out1.Active));
            Get<Button>(form, "OffButton").PerformClick();
            Assert.True(Ui.WaitFor(() => !out1.Active));

            Get<Button>(form, "StartButton").PerformClick();
            Assert.True(Ui.WaitFor(() => Get<Button>(form, "StartButton").Text == "Start"));
            Assert.False(Get<TableLayoutPanel>(form, "IOTableLayoutPanel").Enabled);

            SaveFileDialog export = Get<SaveFileDialog>(form, "ExportSaveFileDialog");
            export.FileName = Path.Combine(Path.GetTempPath(), "bluebox-tags.csv");
            File.Delete(export.FileName);
            typeof(FileDialog).GetMethod("OnFileOk", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(export, new object[] { new System.ComponentModel.CancelEventArgs() });
            Assert.Equal(new[] { "Address;Tag ID;Tag Type;Antenna", "255;E2801160600002054CC2A2E5;ISO18K6C;1" }, File.ReadAllLines(export.FileName).Take(2));
            Assert.Equal(5, File.ReadAllLines(export.FileName).Length);
            Assert.Empty(Ui.TakeMessages());
            form.Close();
            Inputs(0);
        }

        [Fact]
        public unsafe void ConverterShowsTheErrorOfAnAddressWithoutReaderAndStops()
        {
            if (Privotec.Handle == null) Privotec.Handle = (int*)Marshal.AllocHGlobal(4);
            ConverterForm form = Shown(new ConverterForm { PortName = Ui.SerialPort() });
            Get<DataGridView>(form, "DeviceDataGridView").Rows.Add("7");
            Get<Button>(form, "StartButton").PerformClick();
            Assert.True(Ui.WaitFor(() => Get<Button>(form, "StartButton").Text == "Start"));
            Assert.Equal(new[] { Privotec.GetLibraryError("GetFwRelease", BLUEBOX_ErrorCodes.PRIVOTEC_ERROR_COMMSTOP) }, Ui.TakeMessages());
            Assert.False(Get<TableLayoutPanel>(form, "IOTableLayoutPanel").Enabled);
            form.Close();
        }

        [Fact]
        public void SettingsBeepSticksAfterOkAndIsDroppedAfterCancel()
        {
            Settings.BeepBuzzer = false;
            foreach (string button in new[] { "OkButton", "CancButton" })
            {
                SettingsForm form = Shown(new SettingsForm());
                Get<CheckBox>(form, "BeepCheckBox").Checked = button == "CancButton" ? false : true;
                Get<Button>(form, button).PerformClick();
                Assert.Equal(button == "OkButton" ? DialogResult.OK : DialogResult.Cancel, form.DialogResult);
                Assert.True(Settings.BeepBuzzer);
                form.Dispose();
            }
            Assert.True(Get<CheckBox>(Shown(new SettingsForm()), "BeepCheckBox").Checked);
        }
    }
}
