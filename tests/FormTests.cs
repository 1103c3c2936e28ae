using System;
using System.IO;
using System.Reflection;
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
            Application.DoEvents();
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

        [Fact]
        public void ConfigurationFileSavesThePagesAndOpenWritesThemBack()
        {
            string file = Path.Combine(Path.GetTempPath(), "bluebox-config.xml");
            Reader.Connect();
            Page(0x05, 0x11); Page(0xC3, 0x22); Page(0x80, 0x33);
            Run(new formOpenSaveBBConfig(file, false, false));
            Assert.Contains("<Config05>1111", File.ReadAllText(file));
            Page(0x05, 0); Page(0xC3, 0); Page(0x80, 0);
            // Without writeAll, the IP page (and the general parameters) stay as they are.
            Run(new formOpenSaveBBConfig(file, true, false));
            Assert.Equal(new[] { 0x11, 0x22, 0 }, new[] { Page(0x05), Page(0xC3), Page(0x80) });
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
