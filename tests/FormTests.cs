using System;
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
