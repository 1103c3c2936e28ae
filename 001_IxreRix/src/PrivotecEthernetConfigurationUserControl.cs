/*
 * Edits the reader's network settings held in one configuration page. In Configuration[0] the TCP
 * port sits high byte first in bytes 0–1, the IP address in bytes 2–5, the subnet mask in 6–9 and
 * the gateway in 10–13. The command string picks the rows: "_with_mac" adds a read-only MAC row
 * that ThreadRead fills, "_modbus_tcp_" and "_profinet_" drop the port row, "_profinet_" also
 * locks the address boxes, and "_ramrom" shows the RAM/ROM selector with its own warning.
 * UpdateUserControl turns the bytes into box text and GetDataFields turns box text back into
 * bytes. Both touch only rows placed in tableLayoutPanelConfig, so the bytes of an absent row keep
 * whatever they already held.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Net;

namespace IxreRix
{
    public class PrivotecEthernetConfigurationUserControl : MyConfigurationUserControl
    {
        MyLabel myLabelIPAddress;
        MyLabel myLabelTCPPort;
        MyLabel myLabelSubnetMask;
        MyLabel myLabelGateway;
        MyTextBox myTextBoxIPAddress;
        MyTextBox myTextBoxTCPPort;
        MyTextBox myTextBoxSubnetMask;
        MyTextBox myTextBoxGateway;
        MyLabel myLabelMACAddress;
        MyTextBox myTextBoxMACAddress;
        MyLabel myLabelWarning;

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Static because the constructor hands it to the base constructor, where instance fields
        /// cannot yet be referenced; its single entry is the page number passed on.
        /// </summary>
        static int[] _arrPageNo = new int[] { 128 };
        /// <summary>
        /// Kept after construction because ThreadRead and OnValidityChanged test the same
        /// substrings again.
        /// </summary>
        String _szCommand;
        static String _strPageName = "IP Configuration";

        public PrivotecEthernetConfigurationUserControl(String Command)
            : base(_arrPageNo, _strPageName)
        {
            try
            {
                InitializeComponent();
                _szCommand = Command;

                Int32 nRows;
                myLabelMACAddress = new MyLabel();
                myLabelMACAddress.Name = "myLabelMACAddress";
                myLabelMACAddress.Text = "MAC Address (*):";
                myTextBoxMACAddress = new MyTextBox();
                myTextBoxMACAddress.Name = "myTextBoxMACAddress";
                // Display only: the MAC box has no pattern and no validity entry, and neither
                // UpdateUserControl nor GetDataFields touches it; ThreadRead fills it.
                myTextBoxMACAddress.ReadOnly = true;
                myLabelIPAddress = new MyLabel();
                myLabelIPAddress.Name = "myLabelIPAddress";
                myLabelIPAddress.Text = "IP Address (*):";
                myTextBoxIPAddress = new MyTextBox();
                myTextBoxIPAddress.Name = "myTextBoxIPAddress";
                myTextBoxIPAddress.Text = "192.168.4.200";
                myTextBoxIPAddress.ErrorMatch = @"^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\.){3}([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$";
                myTextBoxIPAddress.ErrorName = "Type a valid IP address (es. 192.168.4.200)";
                // Starts as valid because the default text already matches; OnValidityChanged then
                // drives the Write button from these entries.
                ValidProperties.Add(myTextBoxIPAddress.Name, true);
                myTextBoxIPAddress.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(OnValidityChanged);
                myLabelTCPPort = new MyLabel();
                myLabelTCPPort.Name = "myLabelTCPPort";
                myLabelTCPPort.Text = "TCP Port (*):";
                myTextBoxTCPPort = new MyTextBox();
                myTextBoxTCPPort.Name = "myTextBoxTCPPort";
                myTextBoxTCPPort.Text = "3000";
                // Accepts 0–65535 after any run of leading zeros, e.g. 03000 passes and 65536
                // fails; Convert.ToUInt16 in GetDataFields reads 03000 as 3000.
                myTextBoxTCPPort.ErrorMatch = @"^0*([0-9]|[1-8][0-9]|9[0-9]|[1-8][0-9]{2}|9[0-8][0-9]|99[0-9]|[1-8][0-9]{3}|9[0-8][0-9]{2}|99[0-8][0-9]|999[0-9]|[1-5][0-9]{4}|6[0-4][0-9]{3}|65[0-4][0-9]{2}|655[0-2][0-9]|6553[0-5])$";
                myTextBoxTCPPort.ErrorName = "TCP port must be in the range 0-65535";
                ValidProperties.Add(myTextBoxTCPPort.Name, true);
                myTextBoxTCPPort.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(OnValidityChanged);
                myLabelSubnetMask = new MyLabel();
                myLabelSubnetMask.Name = "myLabelSubnetMask";
                myLabelSubnetMask.Text = "Subnet Mask (*):";
                myTextBoxSubnetMask = new MyTextBox();
                myTextBoxSubnetMask.Name = "myTextBoxSubnetMask";
                myTextBoxSubnetMask.Text = "255.255.255.0";
                myTextBoxSubnetMask.ErrorMatch = @"^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\.){3}([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$";
                myTextBoxSubnetMask.ErrorName = "Type a valid subnet mask (es. 255.255.255.0)";
                ValidProperties.Add(myTextBoxSubnetMask.Name, true);
                myTextBoxSubnetMask.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(OnValidityChanged);
                myLabelGateway = new MyLabel();
                myLabelGateway.Name = "myLabelGateway";
                myLabelGateway.Text = "Gateway Address (*):";
                myTextBoxGateway = new MyTextBox();
                myTextBoxGateway.Name = "myTextBoxGateway";
                myTextBoxGateway.Text = "0.0.0.0";
                myTextBoxGateway.ErrorMatch = @"^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\.){3}([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$";
                myTextBoxGateway.ErrorName = "Type a valid gateway address (es. 192.168.4.15)";
                ValidProperties.Add(myTextBoxGateway.Name, true);
                myTextBoxGateway.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(OnValidityChanged);

                // With "_profinet_" the addresses can be shown but not edited; OnValidityChanged
                // also keeps Write disabled for such commands.
                if (_szCommand.Contains("_profinet_"))
                {
                    myTextBoxIPAddress.ReadOnly = true;
                    myTextBoxSubnetMask.ReadOnly = true;
                    myTextBoxGateway.ReadOnly = true;
                }

                if (_szCommand.Contains("_ramrom"))
                {
                    comboBoxRAMROM.Visible = true;
                }

                // nRows is the next free row, so each optional row pushes the later ones down:
                // with "_with_mac" and neither port-hiding flag, MAC, IP, port, subnet, gateway
                // and warning take rows 0–5; with "_modbus_tcp_" and no MAC they take IP 0, subnet
                // 1, gateway 2, warning 3.
                nRows = 0;
                if (_szCommand.Contains("_with_mac"))
                {
                    AddControlToTableLayoutPanel(myLabelMACAddress, 0, 0, 3);
                    AddControlToTableLayoutPanel(myTextBoxMACAddress, 4, 0, 3);
                    nRows = 1;
                }
                AddControlToTableLayoutPanel(myLabelIPAddress, 0, nRows, 3);
                AddControlToTableLayoutPanel(myTextBoxIPAddress, 4, nRows, 3);
                nRows++;

                // Leaving the port row out also makes UpdateUserControl and GetDataFields skip
                // bytes 0–1.
                if (!_szCommand.Contains("_modbus_tcp_") && !_szCommand.Contains("_profinet_"))
                {
                    AddControlToTableLayoutPanel(myLabelTCPPort, 0, nRows, 3);
                    AddControlToTableLayoutPanel(myTextBoxTCPPort, 4, nRows, 3);
                    nRows++;
                }

                AddControlToTableLayoutPanel(myLabelSubnetMask, 0, nRows, 3);
                AddControlToTableLayoutPanel(myTextBoxSubnetMask, 4, nRows, 3);
                nRows++;
                AddControlToTableLayoutPanel(myLabelGateway, 0, nRows, 3);
                AddControlToTableLayoutPanel(myTextBoxGateway, 4, nRows, 3);
                nRows++;
                // Only one of the two warning labels is placed, spanning the full row under the
                // last field.
                if(_szCommand.Contains("_ramrom"))
                {
                    AddControlToTableLayoutPanel(myLabelRAMROMWarning, 0, nRows, 7);
                }
                else
                {
                    AddControlToTableLayoutPanel(myLabelOnlyROMWarning, 0, nRows, 7);
                }
            }
            catch
            {
                // Releases whatever was built before the failure, then rethrows so the caller
                // still sees the original exception.
                Dispose(true);
                throw;
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PrivotecEthernetConfigurationUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PrivotecEthernetConfigurationUserControl";
            this.Size = new System.Drawing.Size(450, 380);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Each present row is rebuilt from Configuration[0]; address bytes print as decimal parts
        /// joined by dots, e.g. bytes 192, 168, 4, 200 at indexes 2–5 give 192.168.4.200.
        /// </summary>
        protected override void UpdateUserControl()
        {
            if (tableLayoutPanelConfig.Controls.Contains(myTextBoxIPAddress))
                myTextBoxIPAddress.Text = string.Format("{0}.{1}.{2}.{3}",
                        Configuration[0][2].ToString("D"),
                        Configuration[0][3].ToString("D"),
                        Configuration[0][4].ToString("D"),
                        Configuration[0][5].ToString("D"));

            if (tableLayoutPanelConfig.Controls.Contains(myTextBoxTCPPort))
            {
                Int32 Temp;
                // High byte first: bytes 0x0B and 0xB8 give (11 << 8) | 184 = 3000.
                Temp = (((Int32)Configuration[0][0]) << 8);
                Temp = Temp | (((Int32)Configuration[0][1]));
                myTextBoxTCPPort.Text = Temp.ToString("D");
            }

            if (tableLayoutPanelConfig.Controls.Contains(myTextBoxSubnetMask))
                myTextBoxSubnetMask.Text = string.Format("{0}.{1}.{2}.{3}",
                        Configuration[0][6].ToString("D"),
                        Configuration[0][7].ToString("D"),
                        Configuration[0][8].ToString("D"),
                        Configuration[0][9].ToString("D"));

            if (tableLayoutPanelConfig.Controls.Contains(myTextBoxGateway))
                myTextBoxGateway.Text = string.Format("{0}.{1}.{2}.{3}",
                        Configuration[0][10].ToString("D"),
                        Configuration[0][11].ToString("D"),
                        Configuration[0][12].ToString("D"),
                        Configuration[0][13].ToString("D"));
        }

        protected override void GetDataFields()
        {
            if (tableLayoutPanelConfig.Controls.Contains(myTextBoxTCPPort))
            {
                // The reverse of the read: 3000 splits into 3000 >> 8 = 11 and a low byte of 184,
                // since the Byte cast keeps only the low eight bits.
                UInt16 TempPort = Convert.ToUInt16(myTextBoxTCPPort.Text);
                Configuration[0][0] = (Byte)(TempPort >> 8);
                Configuration[0][1] = (Byte)(TempPort);
            }

            IPAddress TempIp;

            if (tableLayoutPanelConfig.Controls.Contains(myTextBoxIPAddress))
            {
                // An IPv4 address gives four bytes in written order, so the copy fills exactly
                // indexes 2–5, as the later copies fill 6–9 and 10–13.
                TempIp = IPAddress.Parse(myTextBoxIPAddress.Text);
                Array.Copy(TempIp.GetAddressBytes(), 0, Configuration[0], 2, TempIp.GetAddressBytes().Length);
            }

            if (tableLayoutPanelConfig.Controls.Contains(myTextBoxSubnetMask))
            {
                TempIp = IPAddress.Parse(myTextBoxSubnetMask.Text);
                Array.Copy(TempIp.GetAddressBytes(), 0, Configuration[0], 6, TempIp.GetAddressBytes().Length);
            }

            if (tableLayoutPanelConfig.Controls.Contains(myTextBoxGateway))
            {
                TempIp = IPAddress.Parse(myTextBoxGateway.Text);
                Array.Copy(TempIp.GetAddressBytes(), 0, Configuration[0], 10, TempIp.GetAddressBytes().Length);
            }
        }

        /// <summary>
        /// With the "_with_mac" row, the reader's MAC address is read first and shown as
        /// colon-separated hex pairs (00:27:0E:2A:B9:AA); then the page is read as usual.
        /// </summary>
        protected override unsafe void ThreadRead()
        {
            if (_szCommand.Contains("_with_mac"))
            {
                Byte[] Mac = new Byte[6];
                PRIVOTEC_ErrorCodes eErrorCode;
                // The array is pinned so the garbage collector cannot move it while the native
                // call writes through the pointer.
                fixed (Byte* pMac = Mac)
                {
                    eErrorCode = Module1.BLUEBOX_ReadMACAddress(Privotec.Handle, pMac);
                }
                // A failed read clears the box, so an address from an earlier read is not left on
                // screen.
                Module1.SetTextBoxTextThreadSafe(myTextBoxMACAddress, eErrorCode == PRIVOTEC_ErrorCodes.Success ? BitConverter.ToString(Mac).Replace('-', ':') : "");
                // The result code is handed over on every MAC read, success included.
                Privotec.ShowLibraryError("PRIVOTEC_ReadMACAddress", eErrorCode, this);
            }
            // The configuration page is read after the MAC, whether or not the MAC read succeeded.
            base.ThreadRead();
        }

        protected override void OnValidityChanged(Object sender, IxreRix.Events.ValidityChangedEventArgs e)
        {
            base.OnValidityChanged(sender, e);
            // Any command containing "_profinet" keeps Write off whatever the validity; otherwise
            // Write follows whether every registered field is valid.
            if (_szCommand.Contains("_profinet"))
            {
                buttonWrite.Enabled = false;
            }
            else
            {
                buttonWrite.Enabled = e.AllValid;
            }
        }

        protected override void Dispose(Boolean disposing)
        {
            // components is disposed first; the finally block still lets the base release its
            // resources if that throws.
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
