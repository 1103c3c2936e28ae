/*
 * Edits remote server settings spread over three configuration arrays. Configuration[0] holds the
 * port, IPv4 address and timeout key for one server at byte 0 and, optionally, a second server at
 * byte 7. Configuration[1] and Configuration[2] each hold one zero-padded ASCII POST page. The
 * Command string decides which rows exist: "_with_http" adds the POST page rows and sets entries
 * of PageEnable, "_2" adds the auto connection server, and "_ramrom" shows comboBoxRAMROM and
 * chooses the warning label. UpdateUserControl and GetDataFields both test whether a control sits
 * in tableLayoutPanelConfig, so only the rows the constructor placed are read from or written to
 * the bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;


namespace IxreRix
{
    public class PrivotecServerConfigurationUserControl : MyConfigurationUserControl
    {
        /// <summary>
        /// Three page numbers are passed to the base. Per the comment on GetServerFields,
        /// Configuration[0] is page 129, and Configuration[1] and Configuration[2] hold the two
        /// POST page texts.
        /// </summary>
        private static int[] _arrPageNo = new int[] { 129, 193, 194 };
        private static string _strPageName = "Remote IP Configuration";

        private MyLabel myLabelIPAddress;
        private MyLabel myLabelTCPPort;
        private MyTextBox myTextBoxIPAddress;
        private MyTextBox myTextBoxTCPPort;
        private MyLabel myLabelConnectionTimeout;
        private MyComboBox myComboBoxConnectionTimeout;

        private MyLabel myLabelAutoConnIPAddress;
        private MyLabel myLabelAutoConnTCPPort;
        private MyTextBox myTextBoxAutoConnIPAddress;
        private MyTextBox myTextBoxAutoConnTCPPort;
        private MyLabel myLabelAutoConnConnectionTimeout;
        private MyComboBox myComboBoxAutoConnConnectionTimeout;

        private MyLabel myLabelHTTPPostPage;
        private MyTextBox myTextBoxHTTPPostPage;
        private MyLabel myLabelAutoConnHTTPPostPage;
        private MyTextBox myTextBoxAutoConnHTTPPostPage;

        private System.ComponentModel.Container components = null;
        /// <summary>
        /// The command is kept for the Contains tests in the constructor. Contains matches the
        /// substring anywhere, so any command that includes "_2" also gets the second server's
        /// rows.
        /// </summary>
        private string _szCommand;

        public PrivotecServerConfigurationUserControl(string Command)
            : base(_arrPageNo, _strPageName)
        {
            bool InitSuccessful = false;
            try
            {
            InitializeComponent();

            _szCommand = Command;

            // This is the next free row of the layout. Optional rows move everything after them
            // down by one.
            int RowNumber = 0;

            #region Create labels and textboxes
            myLabelIPAddress = new MyLabel();
            myLabelIPAddress.Name = "myLabelIPAddress";
            myLabelIPAddress.Text = "Spontaneous message server IP address (*):";

            myTextBoxIPAddress = new MyTextBox();
            myTextBoxIPAddress.Name = "myTextBoxIPAddress";
            myTextBoxIPAddress.Text = "0.0.0.0";
            myTextBoxIPAddress.ErrorMatch = @"^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\.){3}([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$";
            myTextBoxIPAddress.ErrorName = "Type a valid IP address (es. 192.168.4.200)";
            ValidProperties.Add(myTextBoxIPAddress.Name, true);
            myTextBoxIPAddress.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(this.OnValidityChanged);

            myLabelTCPPort = new MyLabel();
            myLabelTCPPort.Name = "myLabelTCPPort";
            myLabelTCPPort.Text = "Spontaneous message server TCP port (*):";

            myTextBoxTCPPort = new MyTextBox();
            myTextBoxTCPPort.Name = "myTextBoxTCPPort";
            myTextBoxTCPPort.Text = "0";
            // Any number of leading zeros is allowed, then a value from 0 to 65535 spelled out as
            // digit ranges. "0080" and "65535" pass, but "65536" fails, so Convert.ToUInt16 in
            // GetServerFields receives only values that fit.
            myTextBoxTCPPort.ErrorMatch = @"^0*([0-9]|[1-8][0-9]|9[0-9]|[1-8][0-9]{2}|9[0-8][0-9]|99[0-9]|[1-8][0-9]{3}|9[0-8][0-9]{2}|99[0-8][0-9]|999[0-9]|[1-5][0-9]{4}|6[0-4][0-9]{3}|65[0-4][0-9]{2}|655[0-2][0-9]|6553[0-5])$";
            myTextBoxTCPPort.ErrorName = "TCP port must be in the range 0-65535";
            ValidProperties.Add(myTextBoxTCPPort.Name, true);
            myTextBoxTCPPort.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(this.OnValidityChanged);

            myLabelHTTPPostPage = new MyLabel();
            myLabelHTTPPostPage.Name = "myLabelHTTPPostPage";
            myLabelHTTPPostPage.Text = "Spontaneous message HTTP POST page (*):";

            myTextBoxHTTPPostPage = new MyTextBox();
            myTextBoxHTTPPostPage.Name = "myTextBoxHTTPPostPage";
            // Any text of up to 240 characters passes, including an empty one.
            myTextBoxHTTPPostPage.ErrorMatch = @"^.{0,240}$";
            myTextBoxHTTPPostPage.ErrorName = "Type a valid HTTP POST page (max 240 chars)";
            ValidProperties.Add(myTextBoxHTTPPostPage.Name, true);
            myTextBoxHTTPPostPage.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(this.OnValidityChanged);

            myLabelConnectionTimeout = new MyLabel();
            myLabelConnectionTimeout.Name = "myLabelConnectionTimeout";
            myLabelConnectionTimeout.Text = "Max connection open timeout (*):";

            myComboBoxConnectionTimeout = new MyComboBox();
            myComboBoxConnectionTimeout.Name = "myComboBoxConnectionTimeout";
            // Keys 1-99 mean that many seconds, and keys 101-199 mean the key minus 100 in
            // minutes, so key 130 shows "30 minutes". No item exists for 0, 100 or anything above
            // 199. The key is the value stored at byte 6 of the server's block.
            myComboBoxConnectionTimeout.ItemsCollection = new List<KeyValuePair<int, string>>();
            for (int i = 1; i <= 99; i++)
            {
                KeyValuePair<int, string> kvp = new KeyValuePair<int, string>(i, String.Format("{0} seconds", i));
                myComboBoxConnectionTimeout.ItemsCollection.Add(kvp);
            }
            for (int i = 101; i <= 199; i++)
            {
                KeyValuePair<int, string> kvp = new KeyValuePair<int, string>(i, String.Format("{0} minutes", i - 100));
                myComboBoxConnectionTimeout.ItemsCollection.Add(kvp);
            }
            // The list is bound only after all 198 items have been added.
            myComboBoxConnectionTimeout.DataSource = new BindingSource(myComboBoxConnectionTimeout.ItemsCollection, null);
            ValidProperties.Add(myComboBoxConnectionTimeout.Name, true);
            myComboBoxConnectionTimeout.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(this.OnValidityChanged);

            myLabelAutoConnIPAddress = new MyLabel();
            myLabelAutoConnIPAddress.Name = "myLabelAutoConnIPAddress";
            myLabelAutoConnIPAddress.Text = "Auto connection server IP address (*):";

            myTextBoxAutoConnIPAddress = new MyTextBox();
            myTextBoxAutoConnIPAddress.Name = "myTextBoxAutoConnIPAddress";
            myTextBoxAutoConnIPAddress.Text = "0.0.0.0";
            myTextBoxAutoConnIPAddress.ErrorMatch = @"^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\.){3}([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$";
            myTextBoxAutoConnIPAddress.ErrorName = "Type a valid IP address (es. 192.168.4.200)";
            ValidProperties.Add(myTextBoxAutoConnIPAddress.Name, true);
            myTextBoxAutoConnIPAddress.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(this.OnValidityChanged);

            myLabelAutoConnTCPPort = new MyLabel();
            myLabelAutoConnTCPPort.Name = "myLabelAutoConnTCPPort";
            myLabelAutoConnTCPPort.Text = "Auto connection server TCP port (*):";

            myTextBoxAutoConnTCPPort = new MyTextBox();
            myTextBoxAutoConnTCPPort.Name = "myTextBoxAutoConnTCPPort";
            myTextBoxAutoConnTCPPort.Text = "0";
            myTextBoxAutoConnTCPPort.ErrorMatch = @"^0*([0-9]|[1-8][0-9]|9[0-9]|[1-8][0-9]{2}|9[0-8][0-9]|99[0-9]|[1-8][0-9]{3}|9[0-8][0-9]{2}|99[0-8][0-9]|999[0-9]|[1-5][0-9]{4}|6[0-4][0-9]{3}|65[0-4][0-9]{2}|655[0-2][0-9]|6553[0-5])$";
            myTextBoxAutoConnTCPPort.ErrorName = "TCP port must be in the range 0-65535";
            ValidProperties.Add(myTextBoxAutoConnTCPPort.Name, true);
            myTextBoxAutoConnTCPPort.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(this.OnValidityChanged);

            myLabelAutoConnHTTPPostPage = new MyLabel();
            myLabelAutoConnHTTPPostPage.Name = "myLabelAutoConnHTTPPostPage";
            myLabelAutoConnHTTPPostPage.Text = "Auto connection HTTP POST page (*):";

            myTextBoxAutoConnHTTPPostPage = new MyTextBox();
            myTextBoxAutoConnHTTPPostPage.Name = "myTextBoxAutoConnHTTPPostPage";
            myTextBoxAutoConnHTTPPostPage.ErrorMatch = @"^.{0,240}$";
            myTextBoxAutoConnHTTPPostPage.ErrorName = "Type a valid HTTP POST page (max 240 chars)";
            ValidProperties.Add(myTextBoxAutoConnHTTPPostPage.Name, true);
            myTextBoxAutoConnHTTPPostPage.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(this.OnValidityChanged);

            myLabelAutoConnConnectionTimeout = new MyLabel();
            myLabelAutoConnConnectionTimeout.Name = "myLabelAutoConnConnectionTimeout";
            myLabelAutoConnConnectionTimeout.Text = "Max connection open timeout (*):";

            // The second timeout uses the same seconds and minutes keys as the first, but it is
            // stored at byte 13.
            myComboBoxAutoConnConnectionTimeout = new MyComboBox();
            myComboBoxAutoConnConnectionTimeout.Name = "myComboBoxAutoConnConnectionTimeout";
            myComboBoxAutoConnConnectionTimeout.ItemsCollection = new List<KeyValuePair<int, string>>();
            for (int i = 1; i <= 99; i++)
            {
                KeyValuePair<int, string> kvp = new KeyValuePair<int, string>(i, String.Format("{0} seconds", i));
                myComboBoxAutoConnConnectionTimeout.ItemsCollection.Add(kvp);
            }
            for (int i = 101; i <= 199; i++)
            {
                KeyValuePair<int, string> kvp = new KeyValuePair<int, string>(i, String.Format("{0} minutes", i - 100));
                myComboBoxAutoConnConnectionTimeout.ItemsCollection.Add(kvp);
            }
            myComboBoxAutoConnConnectionTimeout.DataSource = new BindingSource(myComboBoxAutoConnConnectionTimeout.ItemsCollection, null);
            ValidProperties.Add(myComboBoxAutoConnConnectionTimeout.Name, true);
            myComboBoxAutoConnConnectionTimeout.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(this.OnValidityChanged);

            // comboBoxRAMROM is made visible only for commands containing "_ramrom". The same test
            // near the end of the constructor picks the warning label.
            if (_szCommand.Contains("_ramrom"))
            {
                comboBoxRAMROM.Visible = true;
            }

            #endregion

            #region Add controls to TableLayoutPanel
            AddControlToTableLayoutPanel(myLabelIPAddress, 0, 0, 3);
            AddControlToTableLayoutPanel(myTextBoxIPAddress, 4, 0, 3);

            AddControlToTableLayoutPanel(myLabelTCPPort, 0, 1, 3);
            AddControlToTableLayoutPanel(myTextBoxTCPPort, 4, 1, 3);

            // PageEnable[1] has the same index as Configuration[1], where this POST page is
            // stored. The POST rows take row 2 and push the timeout down to row 3.
            if (_szCommand.Contains("_with_http"))
            {
                PageEnable[1] = true;

                AddControlToTableLayoutPanel(myLabelHTTPPostPage, 0, 2, 3);
                AddControlToTableLayoutPanel(myTextBoxHTTPPostPage, 4, 2, 3);
                RowNumber = 3;
            }
            else
            {
                RowNumber = 2;
            }

            // With "_with_http" the timeout sits on row 3, and without it on row 2. After the
            // increment, RowNumber again points at the next free row.
            AddControlToTableLayoutPanel(myLabelConnectionTimeout, 0, RowNumber, 3);
            AddControlToTableLayoutPanel(myComboBoxConnectionTimeout, 4, RowNumber, 3);
            RowNumber++;

            // When the command has both "_2" and "_with_http", the rows are IP 4, port 5, POST
            // page 6 and timeout 7, and the warning lands on row 8.
            if (_szCommand.Contains("_2"))
            {
                AddControlToTableLayoutPanel(myLabelAutoConnIPAddress, 0, RowNumber, 3);
                AddControlToTableLayoutPanel(myTextBoxAutoConnIPAddress, 4, RowNumber, 3);
                RowNumber++;
                
                AddControlToTableLayoutPanel(myLabelAutoConnTCPPort, 0, RowNumber, 3);
                AddControlToTableLayoutPanel(myTextBoxAutoConnTCPPort, 4, RowNumber, 3);
                RowNumber++;
                
                if (_szCommand.Contains("_with_http"))
                {
                    // The second POST page is enabled only when the second server is shown too, so
                    // "_with_http" alone never sets PageEnable[2].
                    PageEnable[2] = true;

                    AddControlToTableLayoutPanel(myLabelAutoConnHTTPPostPage, 0, RowNumber, 3);
                    AddControlToTableLayoutPanel(myTextBoxAutoConnHTTPPostPage, 4, RowNumber, 3);
                    RowNumber++;
                }

                AddControlToTableLayoutPanel(myLabelAutoConnConnectionTimeout, 0, RowNumber, 3);
                AddControlToTableLayoutPanel(myComboBoxAutoConnConnectionTimeout, 4, RowNumber, 3);
                RowNumber++;
            }

            // The warning gets a third argument of 7 instead of the 3 used by the field rows, and
            // it goes on the first row after the last field. Only "_ramrom" decides which label is
            // used.
            if (_szCommand.Contains("_ramrom"))
                AddControlToTableLayoutPanel(myLabelRAMROMWarning, 0, RowNumber, 7);
            else
                AddControlToTableLayoutPanel(myLabelOnlyROMWarning, 0, RowNumber, 7);
            #endregion
            // This is set only after every step above has run. If any step throws, the finally
            // block disposes the partly built control before the exception leaves the constructor.
            InitSuccessful = true;
            }
            finally
            {
                if (!InitSuccessful)
                    Dispose(true);
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        private void DisposeComponents()
        {
            if(components != null)
            {
                components.Dispose();
            }
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PrivotecServerConfigurationUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(0);
            this.Name = "PrivotecServerConfigurationUserControl";
            this.Size = new System.Drawing.Size(450, 380);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// The fields are read in the same layout that GetServerFields writes. Within a server
        /// block the port is at offsets 0-1, the IP address at 2-5 and the timeout key at 6, and
        /// the second block starts 7 bytes later.
        /// </summary>
        protected override void UpdateUserControl()
        {
            #region Group: Spontaneous message server Configuration
            // IP Address
            myTextBoxIPAddress.Text = String.Format("{0}.{1}.{2}.{3}",
                Configuration[0][2].ToString("D"),
                Configuration[0][3].ToString("D"),
                Configuration[0][4].ToString("D"),
                Configuration[0][5].ToString("D"));

            // TCP Port
            int portHigh = Configuration[0][0] << 8;
            // The port is stored high byte first. For example, bytes 0x1F at offset 0 and 0x90 at
            // offset 1 give 0x1F90, which is 8080.
            int port = (Configuration[0][1] | portHigh);
            myTextBoxTCPPort.Text = port.ToString("D");

            // Connection Timeout
            try
            {
                // If Match throws either of the two exception types caught below, the combo box
                // keeps its previous selection and the rest of the update still runs.
                KeyValuePair<int, string> kvp = myComboBoxConnectionTimeout.Match((int)Configuration[0][6]);
                myComboBoxConnectionTimeout.SelectedItem = kvp;
            }
            catch (MyComboBoxKeyNotFoundException)
            {
                // Nothing to do
            }
            catch (MyComboBoxValueNotFoundException)
            {
                // Nothing to do
            }

            // POST page text is shown only when the constructor placed this row, so
            // Configuration[1] is read only for commands containing "_with_http".
            if (tableLayoutPanelConfig.Controls.Contains(myTextBoxHTTPPostPage))
            {
                // The text ends at the first zero byte, so the padding after the page is not shown.
                myTextBoxHTTPPostPage.Text = System.Text.Encoding.ASCII.GetString(Configuration[1]).Split('\0')[0];
            }
            #endregion

            #region Group: Auto connection server Configuration
            // IP Address
            if (tableLayoutPanelConfig.Controls.Contains(myTextBoxAutoConnIPAddress))
            {
                // Bytes 9-12 hold the second IP address, 7 bytes after the first one at 2-5.
                myTextBoxAutoConnIPAddress.Text = String.Format("{0}.{1}.{2}.{3}",
                    Configuration[0][ 9].ToString("D"),
                    Configuration[0][10].ToString("D"),
                    Configuration[0][11].ToString("D"),
                    Configuration[0][12].ToString("D"));
            }

            // TCP Port
            if (tableLayoutPanelConfig.Controls.Contains(myTextBoxAutoConnTCPPort))
            {
                // This port is also stored high byte first, at offsets 7 and 8.
                int autoConnPortHigh = Configuration[0][7] << 8;
                int autoConnPort = (Configuration[0][8] | autoConnPortHigh);
                myTextBoxAutoConnTCPPort.Text = autoConnPort.ToString("D");
            }

            // Connection Timeout
            if (tableLayoutPanelConfig.Controls.Contains(myComboBoxAutoConnConnectionTimeout))
            {
                try
                {
                    // The second server's timeout key is at byte 13.
                    KeyValuePair<int, string> kvp = myComboBoxAutoConnConnectionTimeout.Match((int)Configuration[0][13]);
                    myComboBoxAutoConnConnectionTimeout.SelectedItem = kvp;
                }
                catch (MyComboBoxKeyNotFoundException)
                {
                    // Nothing to do
                }
                catch (MyComboBoxValueNotFoundException)
                {
                    // Nothing to do
                }
            }

            if (tableLayoutPanelConfig.Controls.Contains(myTextBoxAutoConnHTTPPostPage))
            {
                // The text stops at the first zero byte, as for the first POST page, but is read
                // from Configuration[2].
                myTextBoxAutoConnHTTPPostPage.Text = System.Text.Encoding.ASCII.GetString(Configuration[2]).Split('\0')[0];
            }
            #endregion
        }

        /// <summary>
        /// Packs the fields shown back into the bytes UpdateUserControl reads them from; a POST
        /// page goes to its own page as ASCII, zero-padded.
        /// </summary>
        protected override void GetDataFields()
        {
            #region Group: Spontaneous message server Configuration
            // This call always runs, because the constructor places the first server's IP, port
            // and timeout rows for every command.
            GetServerFields(0, myTextBoxTCPPort, myTextBoxIPAddress, myComboBoxConnectionTimeout);
            if (tableLayoutPanelConfig.Controls.Contains(myTextBoxHTTPPostPage))
            {
                GetPostPage(myTextBoxHTTPPostPage, Configuration[1]);
            }
            #endregion

            #region Group: Auto connection server Configuration
            // The IP row stands for the whole second server. Its port and timeout rows are added
            // in the same "_2" block, so testing this one control is enough.
            if (tableLayoutPanelConfig.Controls.Contains(myTextBoxAutoConnIPAddress))
            {
                GetServerFields(7, myTextBoxAutoConnTCPPort, myTextBoxAutoConnIPAddress, myComboBoxAutoConnConnectionTimeout);
            }
            if (tableLayoutPanelConfig.Controls.Contains(myTextBoxAutoConnHTTPPostPage))
            {
                GetPostPage(myTextBoxAutoConnHTTPPostPage, Configuration[2]);
            }
            #endregion
        }

        /// <summary>
        /// One server on page 129 from byte index: port (high byte first), IP address at index +
        /// 2, timeout key at index + 6.
        /// </summary>
        private void GetServerFields(int index, MyTextBox port, MyTextBox ip, MyComboBox timeout)
        {
            // The decimal text becomes a 16-bit value that is split high byte first. For example,
            // "8080" is 0x1F90, so 0x1F goes to index and 0x90 to index + 1. Text outside 0-65535
            // makes ToUInt16 throw OverflowException.
            UInt16 value = Convert.ToUInt16(port.Text);
            Configuration[0][index] = (byte)(value >> 8);
            Configuration[0][index + 1] = (byte)value;
            // For an IPv4 address GetAddressBytes returns four bytes, and they are copied to index
            // + 2 through index + 5.
            Array.Copy(System.Net.IPAddress.Parse(ip.Text).GetAddressBytes(), 0, Configuration[0], index + 2, 4);
            // The combo box's SelectedValue is stored as one byte at index + 6, the byte that
            // UpdateUserControl looks up with Match.
            Configuration[0][index + 6] = Convert.ToByte(timeout.SelectedValue);
        }

        private static void GetPostPage(MyTextBox page, byte[] configuration)
        {
            // Clearing first leaves zero bytes after a new text that is shorter than the old one,
            // which the '\0' split in UpdateUserControl relies on to end the page.
            Array.Clear(configuration, 0, configuration.Length);
            // Each character becomes one byte, starting at offset 0. ASCIIEncoding writes '?' for
            // characters outside ASCII.
            System.Text.Encoding.ASCII.GetBytes(page.Text, 0, page.Text.Length, configuration, 0);
        }

        /// <summary>
        /// The designer container is released before the base class disposes, and the finally block
        /// runs the base call even if that release throws. When disposing is false, only the base
        /// runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DisposeComponents();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
                base.Dispose(disposing);
        }
    }
}
