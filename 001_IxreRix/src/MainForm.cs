using System;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace IxreRix
{
    /// <summary>
    /// Main window of BLUEBOX Show: the connection settings of the reader (interface, the
    /// settings of each interface, address), Connect/Disconnect, and the commands of the connected
    /// reader model, each opening its panel.
    /// </summary>
    public class MainForm : Form
    {
        #region Controls

        internal MenuStrip menuStrip = new MenuStrip();
        internal ToolStripMenuItem openConfigurationToolStripMenuItem = new ToolStripMenuItem("Open configuration file...");
        internal ToolStripMenuItem saveConfigurationToolStripMenuItem = new ToolStripMenuItem("Save configuration file...");
        internal ToolStripMenuItem exitToolStripMenuItem = new ToolStripMenuItem("Exit");
        internal ToolStripMenuItem converterToolStripMenuItem = new ToolStripMenuItem("Converter...");
        internal ToolStripMenuItem settingsToolStripMenuItem = new ToolStripMenuItem("Settings...");
        internal ComboBox comboBoxInterface = new ComboBox();
        internal ComboBox comboBoxPortName = new ComboBox();
        internal ComboBox comboBoxBaudRate = new ComboBox();
        internal ComboBox comboBoxDataBits = new ComboBox();
        internal ComboBox comboBoxStopBits = new ComboBox();
        internal ComboBox comboBoxParity = new ComboBox();
        internal TextBox textBoxIP = new TextBox();
        internal TextBox textBoxPort = new TextBox();
        internal TextBox textBoxAddress = new TextBox();
        internal Button buttonConnect = new Button();
        internal Label labelReader = new Label();
        internal GroupBox groupBoxConnection = new GroupBox();
        internal PrivotecCommandsUserControl commands = new PrivotecCommandsUserControl();

        #endregion Controls

        #region Connection settings

        private string _Interface;
        // The serial settings of RS232 (index 0) and RS485 (index 1).
        private string[] _PortName = new string[2], _Parity = new string[2];
        private int[] _BaudRate = new int[2], _DataBits = new int[2], _StopBits = new int[2];
        private string _TcpIp;
        private int _TcpPort;
        private bool _Connected;

        #endregion Connection settings

        public MainForm(int address, string @interface, string rs232Port, int rs232Baud, int rs232DataBits, int rs232StopBits, string rs232Parity,
                        string rs485Port, int rs485Baud, int rs485DataBits, int rs485StopBits, string rs485Parity, string tcpIp, int tcpPort)
        {
            _PortName = new[] { rs232Port, rs485Port };
            _BaudRate = new[] { rs232Baud, rs485Baud };
            _DataBits = new[] { rs232DataBits, rs485DataBits };
            _StopBits = new[] { rs232StopBits, rs485StopBits };
            _Parity = new[] { rs232Parity, rs485Parity };
            _TcpIp = tcpIp;
            _TcpPort = tcpPort;
            InitializeComponent();
            openConfigurationToolStripMenuItem.Enabled = saveConfigurationToolStripMenuItem.Enabled = false;
            textBoxAddress.Text = address.ToString();
            comboBoxInterface.SelectedItem = comboBoxInterface.Items.Contains(@interface) ? @interface : "RS232";
        }

        private void InitializeComponent()
        {
            ToolStripMenuItem file = new ToolStripMenuItem("File");
            ToolStripMenuItem tools = new ToolStripMenuItem("Tools");
            file.DropDownItems.AddRange(new ToolStripItem[] { openConfigurationToolStripMenuItem, saveConfigurationToolStripMenuItem, new ToolStripSeparator(), exitToolStripMenuItem });
            tools.DropDownItems.AddRange(new ToolStripItem[] { converterToolStripMenuItem, settingsToolStripMenuItem });
            menuStrip.Items.AddRange(new ToolStripItem[] { file, tools });
            openConfigurationToolStripMenuItem.Click += (sender, e) => OpenSaveConfiguration(true);
            saveConfigurationToolStripMenuItem.Click += (sender, e) => OpenSaveConfiguration(false);
            exitToolStripMenuItem.Click += (sender, e) => Close();
            converterToolStripMenuItem.Click += converterToolStripMenuItem_Click;
            settingsToolStripMenuItem.Click += (sender, e) => new SettingsForm().ShowDialog(this);

            comboBoxInterface.Items.AddRange(new object[] { "RS232", "RS485", "TCP" });
            comboBoxPortName.Items.AddRange(SerialPort.GetPortNames());
            comboBoxBaudRate.Items.AddRange(new object[] { "1200", "2400", "4800", "9600", "19200", "38400" });
            comboBoxDataBits.Items.AddRange(new object[] { "7", "8" });
            comboBoxStopBits.Items.AddRange(new object[] { "1", "2" });
            comboBoxParity.Items.AddRange(new object[] { "None", "Even", "Odd" });
            foreach (ComboBox comboBox in new[] { comboBoxInterface, comboBoxBaudRate, comboBoxDataBits, comboBoxStopBits, comboBoxParity })
            {
                comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            }
            comboBoxInterface.SelectedIndexChanged += comboBoxInterface_SelectedIndexChanged;
            buttonConnect.Text = "Connect";
            buttonConnect.Click += buttonConnect_Click;

            TableLayoutPanel connection = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, AutoSize = true };
            string[] captions = { "Interface", "Port", "Baud rate", "Data bits", "Stop bits", "Parity", "IP address", "TCP port", "Address" };
            Control[] fields = { comboBoxInterface, comboBoxPortName, comboBoxBaudRate, comboBoxDataBits, comboBoxStopBits, comboBoxParity, textBoxIP, textBoxPort, textBoxAddress };
            for (int i = 0; i < fields.Length; i++)
            {
                connection.Controls.Add(new Label { Text = captions[i], AutoSize = true, Anchor = AnchorStyles.Left }, 0, i);
                fields[i].Dock = DockStyle.Fill;
                connection.Controls.Add(fields[i], 1, i);
            }
            connection.Controls.Add(buttonConnect, 1, fields.Length);
            labelReader.AutoSize = true;
            connection.Controls.Add(labelReader, 0, fields.Length + 1);
            connection.SetColumnSpan(labelReader, 2);
            groupBoxConnection.Text = "Connection";
            groupBoxConnection.Dock = DockStyle.Left;
            groupBoxConnection.Width = 250;
            groupBoxConnection.Controls.Add(connection);

            commands.BeforeBegin += (sender, e) => BeginInvoke(new Action<bool>(EnableMainControls), false);
            commands.AfterEnd += (sender, e) => BeginInvoke(new Action<bool>(EnableMainControls), true);
            commands.AfterCfg += commands_AfterCfg;
            Controls.Add(commands);
            Controls.Add(groupBoxConnection);
            Controls.Add(menuStrip);
            MainMenuStrip = menuStrip;
            ClientSize = new Size(1100, 720);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "BLUEBOX Show";
            FormClosing += MainForm_FormClosing;
        }

        #region Connection

        /// <summary>The serial settings index of the chosen interface: 0 RS232, 1 RS485, -1 TCP.</summary>
        private int SerialIndex
        {
            get { return (string)comboBoxInterface.SelectedItem == "RS485" ? 1 : (string)comboBoxInterface.SelectedItem == "TCP" ? -1 : 0; }
        }

        /// <summary>
        /// Keeps the fields of the interface shown until now, then shows the chosen one's; while
        /// connected, every field but the button and the reader label stays off.
        /// </summary>
        private void comboBoxInterface_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_Interface != null)
            {
                StoreSettings();
            }
            _Interface = (string)comboBoxInterface.SelectedItem;
            int serial = SerialIndex;
            groupBoxConnection.Controls[0].Controls.Cast<Control>().Where(c => c != buttonConnect && c != labelReader).ToList().ForEach(c => c.Enabled = !_Connected);
            foreach (Control c in new Control[] { comboBoxPortName, comboBoxBaudRate, comboBoxDataBits, comboBoxStopBits, comboBoxParity })
            {
                c.Enabled = serial >= 0 && !_Connected;
            }
            textBoxIP.Enabled = textBoxPort.Enabled = serial < 0 && !_Connected;
            textBoxIP.Text = _TcpIp;
            textBoxPort.Text = _TcpPort.ToString();
            if (serial >= 0)
            {
                comboBoxPortName.Text = _PortName[serial];
                comboBoxBaudRate.SelectedItem = _BaudRate[serial].ToString();
                comboBoxDataBits.SelectedItem = _DataBits[serial].ToString();
                comboBoxStopBits.SelectedItem = _StopBits[serial].ToString();
                comboBoxParity.SelectedItem = _Parity[serial];
            }
        }

        private void StoreSettings()
        {
            int serial = _Interface == "RS485" ? 1 : _Interface == "TCP" ? -1 : 0;
            if (serial >= 0)
            {
                _PortName[serial] = comboBoxPortName.Text;
                _BaudRate[serial] = Convert.ToInt32(comboBoxBaudRate.SelectedItem);
                _DataBits[serial] = Convert.ToInt32(comboBoxDataBits.SelectedItem);
                _StopBits[serial] = Convert.ToInt32(comboBoxStopBits.SelectedItem);
                _Parity[serial] = (string)comboBoxParity.SelectedItem;
            }
            else
            {
                _TcpIp = textBoxIP.Text;
                int.TryParse(textBoxPort.Text, out _TcpPort);
            }
        }

        /// <summary>
        /// The channel settings as the library takes them: "port,baud,data bits,parity letter,stop
        /// bits,5,60000" for a serial interface, "ip:port" for TCP.
        /// </summary>
        private string ChannelSettings()
        {
            int serial = SerialIndex;
            if (serial < 0)
            {
                return _TcpIp + ":" + _TcpPort;
            }
            return string.Format("{0},{1},{2},{3},{4},5,60000", _PortName[serial], _BaudRate[serial], _DataBits[serial], _Parity[serial].Substring(0, 1).ToLower(), _StopBits[serial]);
        }

        private void buttonConnect_Click(object sender, EventArgs e)
        {
            if (_Connected)
            {
                Disconnect();
                return;
            }
            byte address;
            if (!byte.TryParse(textBoxAddress.Text, out address))
            {
                MessageBox.Show("Type a valid device address (0 - 255)!", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            StoreSettings();
            string function = "Init";
            BLUEBOX_ErrorCodes errorCode = Connect(address, ref function);
            if (errorCode != BLUEBOX_ErrorCodes.BLUEBOX_ERROR_NONE)
            {
                Privotec.ShowLibraryError(function, errorCode, this);
                return;
            }
            _Connected = true;
            buttonConnect.Text = "Disconnect";
            converterToolStripMenuItem.Enabled = false;
            openConfigurationToolStripMenuItem.Enabled = saveConfigurationToolStripMenuItem.Enabled = true;
            comboBoxInterface_SelectedIndexChanged(null, EventArgs.Empty);
            labelReader.Text = Privotec.Caption + "\r\nFirmware " + Privotec.get_FwRelease(1);
            FillCommandTree(commands.treeViewCommandList);
        }

        /// <summary>
        /// Opens the channel and identifies the reader: its firmware release and its model (the
        /// Reader row whose Type, Frequency, Range and Channels are the device's). On an error
        /// the library is closed again and function names the call that failed.
        /// </summary>
        private unsafe BLUEBOX_ErrorCodes Connect(byte address, ref string function)
        {
            sbyte* channel = Module1.CreateSByteFromString(SerialIndex < 0 ? "TCP" : (string)comboBoxInterface.SelectedItem);
            sbyte* settings = Module1.CreateSByteFromString(ChannelSettings());
            sbyte* release = Module1.CreateSByteFromString(new string(' ', 64));
            sbyte*[] device = new sbyte*[5];
            for (int i = 0; i < device.Length; i++)
            {
                device[i] = Module1.CreateSByteFromString(new string(' ', 64));
            }
            int major, minor;
            BLUEBOX_ErrorCodes errorCode = Module1.BLUEBOX_Init(Privotec.Handle);
            try
            {
                if (errorCode == BLUEBOX_ErrorCodes.BLUEBOX_ERROR_NONE)
                {
                    function = "SetAddress";
                    errorCode = Module1.BLUEBOX_SetAddress(Privotec.Handle, address);
                }
                if (errorCode == BLUEBOX_ErrorCodes.BLUEBOX_ERROR_NONE)
                {
                    function = "SetChannel";
                    errorCode = Module1.BLUEBOX_SetChannel(Privotec.Handle, channel, settings);
                }
                if (errorCode == BLUEBOX_ErrorCodes.BLUEBOX_ERROR_NONE)
                {
                    function = "Open";
                    errorCode = Module1.BLUEBOX_Open(Privotec.Handle);
                }
                if (errorCode == BLUEBOX_ErrorCodes.BLUEBOX_ERROR_NONE)
                {
                    function = "GetFwRelease";
                    errorCode = Module1.BLUEBOX_GetFwRelease(Privotec.Handle, BLUEBOX_Reader.MAIN_READER, release);
                }
                if (errorCode == BLUEBOX_ErrorCodes.BLUEBOX_ERROR_NONE)
                {
                    function = "GetDevice";
                    errorCode = Module1.BLUEBOX_GetDevice(Privotec.Handle, device[0], device[1], device[2], device[3], &major, &minor, device[4]);
                }
                if (errorCode == BLUEBOX_ErrorCodes.BLUEBOX_ERROR_NONE)
                {
                    Privotec.Clear();
                    Privotec.AddFwRelease(new string(release));
                    Privotec.Caption = new string(device[0]) + " " + new string(device[1]) + " " + new string(device[2]) + " " + new string(device[3]);
                }
                else if (function != "Init")
                {
                    Module1.BLUEBOX_Close(Privotec.Handle);
                    Module1.BLUEBOX_End(Privotec.Handle);
                }
            }
            finally
            {
                Module1.FreeIntPtrSBytePointer(channel);
                Module1.FreeIntPtrSBytePointer(settings);
                Module1.FreeIntPtrSBytePointer(release);
                for (int i = 0; i < device.Length; i++)
                {
                    Module1.FreeIntPtrSBytePointer(device[i]);
                }
            }
            return errorCode;
        }

        /// <summary>Stops the running command and closes its panel, then closes the channel and releases the library.</summary>
        private unsafe void Disconnect()
        {
            commands.CloseCommandView();
            Module1.BLUEBOX_Close(Privotec.Handle);
            Module1.BLUEBOX_End(Privotec.Handle);
            Privotec.Clear();
            _Connected = false;
            buttonConnect.Text = "Connect";
            converterToolStripMenuItem.Enabled = true;
            openConfigurationToolStripMenuItem.Enabled = saveConfigurationToolStripMenuItem.Enabled = false;
            labelReader.Text = "";
            commands.treeViewCommandList.Nodes.Clear();
            comboBoxInterface_SelectedIndexChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// While a command runs (Connect/Disconnect off) closing is refused, as BLUEBOX Test
        /// refuses it while acquisition runs: the command's worker still reports to the window.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!buttonConnect.Enabled)
            {
                MessageBox.Show("A command is running." + "\r" + "\r" + "Stop the command before closing the application", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
                return;
            }
            if (_Connected)
            {
                Disconnect();
            }
        }

        #endregion Connection

        #region Commands

        /// <summary>
        /// The connected model's commands from Privotec.Readers: the Reader row of the device, its
        /// ReaderCommand rows, their Command rows. Each command's Path places it in the tree
        /// ("Configuration\\Serial number"): the node's Name is the command name, its Text the
        /// caption. Protected and private commands show only where the settings enable them, with
        /// Tag true so the tree marks them.
        /// </summary>
        private void FillCommandTree(TreeView tree)
        {
            tree.Nodes.Clear();
            string[] device = Privotec.Caption.Split(' ');
            DataRow reader = Privotec.Readers.Tables["Reader"].Rows.Cast<DataRow>().FirstOrDefault(r =>
                (string)r["Type"] == device[0] && (string)r["Frequency"] == device[1] && (string)r["Range"] == device[2] && (string)r["Channels"] == device[3]);
            if (reader == null)
            {
                return;
            }
            foreach (DataRow command in reader.GetChildRows("Reader_ReaderCommand").Select(rc => rc.GetParentRow("Command_ReaderCommand")).OrderBy(c => Convert.ToInt32(c["ID"])))
            {
                int level = Convert.ToInt32(command["Level"]);
                if ((level == 1 && !Settings.ProtectedEn) || (level == 2 && !Settings.PrivateEn))
                {
                    continue;
                }
                TreeNodeCollection nodes = tree.Nodes;
                foreach (string folder in ((string)command["Path"]).Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    nodes = (nodes[folder] ?? nodes.Add(folder, folder)).Nodes;
                }
                nodes.Add((string)command["Name"], (string)command["Caption"]).Tag = level > 0;
            }
            tree.ExpandAll();
            if (tree.Nodes.Count > 0)
            {
                tree.Nodes[0].EnsureVisible();
            }
        }

        /// <summary>While a command runs, the connection and the menu stay as they are.</summary>
        private void EnableMainControls(bool enabled)
        {
            buttonConnect.Enabled = enabled;
            menuStrip.Enabled = enabled;
        }

        /// <summary>
        /// A command has changed the reader's link settings: the window takes them (the fields
        /// a panel leaves null stay), so the next connection uses them. Raised from worker threads.
        /// </summary>
        private void commands_AfterCfg(object sender, AfterCfgEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new AfterCfgEventHandler(commands_AfterCfg), sender, e);
                return;
            }
            EnableMainControls(true);
            int serial = Math.Max(SerialIndex, 0);
            textBoxAddress.Text = e.Address ?? textBoxAddress.Text;
            _BaudRate[serial] = e.BaudRate != null ? Convert.ToInt32(e.BaudRate) : _BaudRate[serial];
            _DataBits[serial] = e.DataBits != null ? Convert.ToInt32(e.DataBits) : _DataBits[serial];
            _StopBits[serial] = e.StopBits != null ? Convert.ToInt32(e.StopBits) : _StopBits[serial];
            _Parity[serial] = e.Parity ?? _Parity[serial];
            _TcpIp = e.IP ?? _TcpIp;
            _TcpPort = e.Port != null ? Convert.ToInt32(e.Port) : _TcpPort;
            _Interface = null;
            comboBoxInterface_SelectedIndexChanged(null, EventArgs.Empty);
        }

        #endregion Commands

        #region Menu

        /// <summary>
        /// Converter monitor on the connection shown in the window. It opens the channel itself
        /// on the library handle, so it is offered only while the window is disconnected.
        /// </summary>
        private void converterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StoreSettings();
            int serial = Math.Max(SerialIndex, 0);
            ConverterForm converter = new ConverterForm();
            converter.Interface = SerialIndex < 0 ? "TCP" : (string)comboBoxInterface.SelectedItem;
            converter.PortName = _PortName[serial];
            converter.BaudRate = _BaudRate[serial].ToString();
            converter.DataBits = _DataBits[serial].ToString();
            converter.StopBits = _StopBits[serial].ToString();
            converter.Parity = _Parity[serial].Substring(0, 1).ToLower();
            converter.IP = _TcpIp;
            converter.Port = _TcpPort.ToString();
            converter.ShowDialog(this);
        }

        /// <summary>
        /// Save reads the connected reader into a configuration file; Open writes one into it,
        /// all but what would change the link (page 0x80 and the general parameters).
        /// </summary>
        private void OpenSaveConfiguration(bool open)
        {
            FileDialog dialog = open ? (FileDialog)new OpenFileDialog() : new SaveFileDialog();
            dialog.Filter = "BLUEBOX configuration (*.xml)|*.xml|All files (*.*)|*.*";
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                new formOpenSaveBBConfig(dialog.FileName, open, false).ShowDialog(this);
            }
        }

        #endregion Menu
    }
}
