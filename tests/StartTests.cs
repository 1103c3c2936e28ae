using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IxreRix;
using Xunit;

namespace BLUEBOX.Tests
{
    [Collection("UI")]
    public class StartTests
    {
        static readonly string Ini = Path.Combine(Application.StartupPath, "BLUEBOX Show.ini");

        /// <summary>Runs the program's start with the INI given (none: null); act runs on its main window.</summary>
        static void RunMain(string ini, Action<MainForm> act)
        {
            File.Delete(Ini);
            if (ini != null)
            {
                File.WriteAllText(Ini, ini);
            }
            // The program reads its INI and database beside the running executable (the test host).
            File.Copy("BLUEBOX.db", Path.Combine(Application.StartupPath, "BLUEBOX.db"), true);
            Privotec.Readers = new System.Data.DataSet();
            Exception failure = null;
            int result = -1;
            // A program's start runs once on its thread: each run gets a thread of its own.
            System.Threading.Thread thread = new System.Threading.Thread(() =>
            {
                Timer timer = new Timer { Interval = 200 };
                timer.Tick += (sender, e) =>
                {
                    MainForm main = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
                    if (main == null || !main.Visible) return;
                    timer.Stop();
                    try { act(main); } catch (Exception ex) { failure = ex; }
                    main.Close();
                };
                timer.Start();
                result = Module1.Main(new string[0]);
                timer.Dispose();
            });
            thread.SetApartmentState(System.Threading.ApartmentState.STA);
            thread.Start();
            thread.Join();
            Assert.Equal(0, result);
            if (failure != null) throw new Exception("In the main window", failure);
        }

        [Fact]
        public void StartShowsTheIniSettingsOrTheDefaults()
        {
            RunMain("[General]\r\nAddress=7\r\nInterface=TCP\r\n[RS232]\r\nPort Name=/dev/x\r\n[TCP]\r\nAddress=127.0.0.1\r\nPort=3001\r\n", main =>
            {
                Assert.Equal("7", main.textBoxAddress.Text);
                Assert.Equal("TCP", main.comboBoxInterface.SelectedItem);
                Assert.Equal("127.0.0.1", main.textBoxIP.Text);
                Assert.Equal("3001", main.textBoxPort.Text);
                main.comboBoxInterface.SelectedItem = "RS232";
                Assert.Equal("/dev/x", main.comboBoxPortName.Text);
            });
            RunMain(null, main =>
            {
                Assert.Equal("255", main.textBoxAddress.Text);
                Assert.Equal(new object[] { "RS232", "COM1", "19200", "8", "1", "None" },
                    new object[] { main.comboBoxInterface.SelectedItem, main.comboBoxPortName.Text, main.comboBoxBaudRate.SelectedItem, main.comboBoxDataBits.SelectedItem, main.comboBoxStopBits.SelectedItem, main.comboBoxParity.SelectedItem });
            });
        }

        [Fact]
        public void ConnectShowsTheModelsCommandsAndDisconnectEmptiesThem()
        {
            Ui.TakeMessages();
            RunMain("[General]\r\nInterface=TCP\r\n[TCP]\r\nAddress=127.0.0.1\r\n", main =>
            {
                main.buttonConnect.PerformClick();
                Assert.Empty(Ui.TakeMessages());
                Assert.Equal("Disconnect", main.buttonConnect.Text);
                TreeNode[] nodes = main.treeViewCommands.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).ToArray();
                Assert.Contains(nodes, n => n.Name == "privotec_industrial_uhf_long_quad_configuration" && n.FullPath == "Configuration\\General parameters");
                Assert.DoesNotContain(nodes, n => n.Name.StartsWith("klext_"));
                // Protected and private commands show only where the settings enable them.
                Assert.DoesNotContain(nodes, n => n.Name == "privotec_generic_command");
                main.buttonConnect.PerformClick();
                Assert.Empty(main.treeViewCommands.Nodes);

                // A reader that is not on this machine: the library's connection error.
                main.textBoxIP.Text = "10.0.0.1";
                main.buttonConnect.PerformClick();
                Assert.Equal(new[] { "Connection error!" }, Ui.TakeMessages());
                Assert.Equal("Connect", main.buttonConnect.Text);
            });
        }
    }
}
