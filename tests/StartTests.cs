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
            // The start gave its handle block back to the heap: the other tests take a new one.
            unsafe { Privotec.Handle = null; }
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
                Assert.Equal("INDUSTRIAL UHF LONG QUAD\r\nFirmware 3.02", main.labelReader.Text);
                TreeNode[] nodes = main.commands.treeViewCommandList.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).ToArray();
                Assert.Contains(nodes, n => n.Name == "privotec_industrial_uhf_long_quad_configuration" && n.FullPath == "Configuration\\General parameters");
                Assert.DoesNotContain(nodes, n => n.Name.StartsWith("klext_"));
                // Protected and private commands show only where the settings enable them.
                Assert.DoesNotContain(nodes, n => n.Name == "privotec_generic_command");
                // A live panel polls the reader until Disconnect, which stops it and closes the panel.
                main.commands.treeViewCommandList.SelectedNode = nodes.Single(n => n.Name == "privotec_get_temperature");
                Control view = main.commands.Controls[0].Controls.Cast<Control>().Single(c => c.Name == "panelCommandView");
                Assert.True(Ui.WaitFor(() => Privotec.CmdThread.IsAlive));
                main.buttonConnect.PerformClick();
                Assert.Empty(main.commands.treeViewCommandList.Nodes);
                Assert.Empty(view.Controls);
                Assert.False(Privotec.CmdThread.IsAlive);
                Assert.All(main.groupBoxConnection.Controls[0].Controls.OfType<Label>(), label => Assert.True(label.Enabled));

                // A reader that is not on this machine: the library's connection error.
                main.textBoxIP.Text = "10.0.0.1";
                main.buttonConnect.PerformClick();
                Assert.Equal(new[] { "Connection error!" }, Ui.TakeMessages());
                Assert.Equal("Connect", main.buttonConnect.Text);
            });
        }

        [Fact]
        public void ASelectedCommandOpensItsPanelAndTheMenusOpenTheirWindows()
        {
            Ui.TakeMessages();
            // Protected commands (the RF tests) show.
            RunMain("[General]\r\nInterface=TCP\r\n[TCP]\r\nAddress=127.0.0.1\r\n[Login]\r\nProtected=1\r\n", main =>
            {
                main.settingsToolStripMenuItem.PerformClick();
                main.converterToolStripMenuItem.PerformClick();
                Assert.Equal(new[] { "Application Settings: ", "PRIVOTEC Converter: " }, Ui.TakeMessages().Select(m => m.Substring(0, m.IndexOf(": ") + 2)));
                main.buttonConnect.PerformClick();
                Assert.False(main.converterToolStripMenuItem.Enabled);
                main.saveConfigurationToolStripMenuItem.PerformClick();
                main.openConfigurationToolStripMenuItem.PerformClick();
                Assert.Equal(new[] { "Save As: ", "Open: " }, Ui.TakeMessages().Select(m => m.Substring(0, m.IndexOf(": ") + 2)));
                TreeView tree = main.commands.treeViewCommandList;
                // Each configuration command of the model reads the reader's own blocks in their layout.
                foreach (TreeNode node in tree.Nodes["Configuration"].Nodes)
                {
                    tree.SelectedNode = node;
                    Assert.True(Ui.WaitFor(() => tree.Enabled));
                }
                Assert.Empty(Ui.TakeMessages());
                tree.SelectedNode = tree.Nodes.Find("privotec_uhf_rf_region", true).Single();
                Control view = main.commands.Controls[0].Controls.Cast<Control>().Single(c => c.Name == "panelCommandView");
                Assert.IsType<BlueboxUHFRFRegionUserControl>(view.Controls.Cast<Control>().Single());
                Assert.True(Ui.WaitFor(() => tree.Enabled));
                // Default gives the link its defaults: the window takes them, its fields stay off while connected.
                ((Button)view.Controls.Find("buttonDefault", true).Single()).PerformClick();
                Assert.True(Ui.WaitFor(() => main.textBoxIP.Text == "192.168.4.200") && !main.textBoxIP.Enabled);
                Assert.True(Ui.WaitFor(() => tree.Enabled));
                // The quad reader's panels offer its four antennas: RF on/off and the RF tests, the tuning sets, the RF settings, the input modes.
                Func<string, Control> panel = path =>
                {
                    tree.SelectedNode = tree.Nodes[path.Split('\\')[0]].Nodes.Cast<TreeNode>().Single(n => n.FullPath == path);
                    Assert.True(Ui.WaitFor(() => tree.Enabled));
                    return view.Controls[0];
                };
                Assert.Equal(new[] { 4, 4, 4 }, new[] { "Set\\RF on/off", "Status\\RF power test", "Status\\RF sensitivity test" }
                    .Select(path => ((ComboBox)panel(path).Controls.Find("myComboBoxAntenna", true).Single()).Items.Count));
                Assert.Equal(1 + 4 * 4, ((DataGridView)panel("Status\\Tuning info").Controls.Find("dataGridViewTuning", true).Single()).ColumnCount);
                Control rf = panel("Configuration\\RF settings");
                Assert.Equal(4, Enumerable.Range(0, 8).Count(i => rf.Controls.Find("myCheckBoxAntennas_" + i, true).Length > 0));
                ComboBox modes = (ComboBox)panel("Configuration\\Inputs and outputs").Controls.Find("myComboBoxInput1Mode", true).Single();
                Assert.Equal(new[] { "Disabled", "ON -> Activate antenna 1 - 4 - OFF -> Deactivate antenna 1 - 4", "OFF -> Activate antenna 1 - 4 - ON -> Deactivate antenna 1 - 4" },
                    modes.Items.Cast<object>().Select(modes.GetItemText));
                Assert.Empty(Ui.TakeMessages());
                // The window stays while an infinite data request runs; after Stop it closes.
                tree.SelectedNode = tree.Nodes.Find("privotec_data_request", true).Single();
                ((CheckBox)view.Controls.Find("checkBoxInfiniteReq", true).Single()).Checked = true;
                Button request = (Button)view.Controls.Find("buttonRequest", true).Single();
                request.PerformClick();
                Assert.True(Ui.WaitFor(() => !main.buttonConnect.Enabled));
                main.Close();
                bool stayed = main.Visible;
                request.PerformClick();
                Assert.True(stayed);
                Assert.Equal(new[] { "A command is running.\r\rStop the command before closing the application" }, Ui.TakeMessages());
                Assert.True(Ui.WaitFor(() => main.buttonConnect.Enabled));
                main.Close();
                Assert.True(main.IsDisposed);
            });
        }

        [Fact]
        public void EveryCommandOfTheDatabaseOpensAPanelAndTogetherTheyReachEveryPanel()
        {
            System.Data.DataTable commands = new System.Data.DataTable();
            using (System.Data.Odbc.OdbcDataAdapter adapter = new System.Data.Odbc.OdbcDataAdapter("SELECT Name, Caption, Path FROM Command", "Driver=SQLite3;Database=" + Path.GetFullPath("BLUEBOX.db")))
            {
                adapter.Fill(commands);
            }
            Ui.Field("21 1 0 E2801160600002054CC2A2E5");
            Reader.Connect();
            Form host = new Form { Size = new System.Drawing.Size(1000, 700) };
            PrivotecCommandsUserControl router = new PrivotecCommandsUserControl();
            host.Controls.Add(router);
            host.Show();
            Control view = router.Controls[0].Controls.Cast<Control>().Single(c => c.Name == "panelCommandView");
            System.Collections.Generic.HashSet<Type> opened = new System.Collections.Generic.HashSet<Type>();
            try
            {
                foreach (System.Data.DataRow command in commands.Rows)
                {
                    // As in the main window's tree: the panels take their titles from the node's path.
                    string name = (string)command["Name"];
                    TreeNode folder = router.treeViewCommandList.Nodes.Add((string)command["Path"]);
                    router.treeViewCommandList.SelectedNode = folder.Nodes.Add(name, (string)command["Caption"]);
                    Assert.True(view.Controls.Count == 1, name + " opens no panel");
                    opened.Add(view.Controls[0].GetType());
                    // The panel has its command's fields: general parameters past the link, formats to write, a dump's columns.
                    Control panel = view.Controls[0];
                    Assert.False(panel is PrivotecConfigurationUserControl && panel.Controls.Find("myLabelFlags", true).Length == 0, name + " shows only the link");
                    Assert.False(panel.Controls.Find("myComboBoxTagType", true).Any(c => ((ComboBox)c).Items.Count == 0), name + " offers no format");
                    Assert.False(panel.Controls.Find("dataGridViewTagData", true).Any(g => ((DataGridView)g).ColumnCount == 0), name + " has no columns");
                    Ui.WaitFor(() => router.treeViewCommandList.Enabled, 3000);
                }
            }
            finally
            {
                router.treeViewCommandList.SelectedNode = router.treeViewCommandList.Nodes.Add("none", "none");
                host.Close();
                Reader.Disconnect();
                Ui.TakeMessages();
            }
            Type[] bases = { typeof(PrivotecCommandsUserControl), typeof(TagIDSearchUserControl), typeof(MyOnOffUserControl), typeof(MyConfigurationUserControl),
                             typeof(MyGeneric1UserControl), typeof(MyGeneric2UserControl), typeof(MyStatusUserControl), typeof(MyRunUserControl), typeof(MyInventoryUserControl) };
            Type[] panels = typeof(MainForm).Assembly.GetTypes().Where(t => typeof(UserControl).IsAssignableFrom(t) && !t.IsAbstract && t != typeof(MyBaseUserControl) && !bases.Contains(t)).ToArray();
            Assert.Empty(panels.Except(opened).Select(t => t.Name));
        }
    }
}
