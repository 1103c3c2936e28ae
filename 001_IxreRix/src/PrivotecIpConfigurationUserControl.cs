/*
 * Builds an Ethernet settings panel whose rows depend on substrings of the command string, and
 * moves values between its text boxes and the inherited Configuration byte array. The constructor
 * creates each label and box, registers every validated box in ValidProperties with
 * OnValidityChanged, then places only the rows the command selects. UpdateUserControl fills boxes
 * from Configuration and GetDataFields writes them back; both touch only boxes placed in
 * tableLayoutPanelConfig, so bytes for omitted rows are neither shown nor changed. Byte layout:
 * port in 0–1 high byte first, IP in 2–5, mask in 6–9, gateway in 10–13.
 */
namespace IxreRix
{
    using IxreRix.Events;
    using System;
    using System.Net;
    using System.Windows.Forms;

    public class PrivotecIpConfigurationUserControl : MyConfigurationUserControl
    {
        private MyLabel myLabelIPAddress;
        private MyLabel myLabelTCPPort;
        private MyLabel myLabelSubnetMask;
        private MyLabel myLabelGateway;
        private MyTextBox myTextBoxIPAddress;
        private MyTextBox myTextBoxTCPPort;
        private MyTextBox myTextBoxSubnetMask;
        private MyTextBox myTextBoxGateway;
        private MyLabel myLabelMACAddress;
        private MyTextBox myTextBoxMACAddress;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Command string from the constructor; its substrings pick which rows appear and which
        /// boxes are read-only, and one exact value keeps the write button off.
        /// </summary>
        private string _Command;

        public PrivotecIpConfigurationUserControl(string Command) : base(0x80, "Ethernet Configuration", true)
        {
            // Set true only after the last layout call; if anything before it throws, the finally
            // block disposes the partly built control before the exception leaves the constructor.
            bool flag = false;
            try
            {
                this.InitializeComponent();
                this._Command = Command;
                this.myLabelMACAddress = new MyLabel();
                this.myLabelMACAddress.Name = "myLabelMACAddress";
                this.myLabelMACAddress.Text = "MAC Address:";
                this.myTextBoxMACAddress = new MyTextBox();
                this.myTextBoxMACAddress.Name = "myTextBoxMACAddress";
                this.myTextBoxMACAddress.ReadOnly = true;
                this.myLabelIPAddress = new MyLabel();
                this.myLabelIPAddress.Name = "myLabelIPAddress";
                this.myLabelIPAddress.Text = "IP Address:";
                this.myTextBoxIPAddress = new MyTextBox();
                this.myTextBoxIPAddress.Name = "myTextBoxIPAddress";
                this.myTextBoxIPAddress.Text = "192.168.4.200";
                this.myTextBoxIPAddress.ErrorMatch = @"^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5]).){3}([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$";
                this.myTextBoxIPAddress.ErrorName = "Type a valid IP address (es. 192.168.4.200)";
                // Each validated box starts as valid under its own Name key, matching its default
                // text.
                this.ValidProperties.Add(this.myTextBoxIPAddress.Name, true);
                this.myTextBoxIPAddress.ValidityChanged += new ValidityChangedEventHandler(this.OnValidityChanged);
                this.myLabelTCPPort = new MyLabel();
                this.myLabelTCPPort.Name = "myLabelTCPPort";
                this.myLabelTCPPort.Text = "TCP Port:";
                this.myTextBoxTCPPort = new MyTextBox();
                this.myTextBoxTCPPort.Name = "myTextBoxTCPPort";
                this.myTextBoxTCPPort.Text = "3000";
                // Accepts optional leading zeros then 0–65535, so "03000" passes and later
                // converts to 3000, while "65536" fails.
                this.myTextBoxTCPPort.ErrorMatch = @"^0*([0-9]|[1-8][0-9]|9[0-9]|[1-8][0-9]{2}|9[0-8][0-9]|99[0-9]|[1-8][0-9]{3}|9[0-8][0-9]{2}|99[0-8][0-9]|999[0-9]|[1-5][0-9]{4}|6[0-4][0-9]{3}|65[0-4][0-9]{2}|655[0-2][0-9]|6553[0-5])$";
                this.myTextBoxTCPPort.ErrorName = "TCP port must be in the range 0-65535";
                this.ValidProperties.Add(this.myTextBoxTCPPort.Name, true);
                this.myTextBoxTCPPort.ValidityChanged += new ValidityChangedEventHandler(this.OnValidityChanged);
                this.myLabelSubnetMask = new MyLabel();
                this.myLabelSubnetMask.Name = "myLabelSubnetMask";
                this.myLabelSubnetMask.Text = "Subnet Mask:";
                this.myTextBoxSubnetMask = new MyTextBox();
                this.myTextBoxSubnetMask.Name = "myTextBoxSubnetMask";
                this.myTextBoxSubnetMask.Text = "255.255.255.0";
                this.myTextBoxSubnetMask.ErrorMatch = @"^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5]).){3}([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$";
                this.myTextBoxSubnetMask.ErrorName = "Type a valid subnet mask (es. 255.255.255.0)";
                this.ValidProperties.Add(this.myTextBoxSubnetMask.Name, true);
                this.myTextBoxSubnetMask.ValidityChanged += new ValidityChangedEventHandler(this.OnValidityChanged);
                this.myLabelGateway = new MyLabel();
                this.myLabelGateway.Name = "myLabelGateway";
                this.myLabelGateway.Text = "Gateway Address:";
                this.myTextBoxGateway = new MyTextBox();
                this.myTextBoxGateway.Name = "myTextBoxGateway";
                this.myTextBoxGateway.Text = "0.0.0.0";
                this.myTextBoxGateway.ErrorMatch = @"^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5]).){3}([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$";
                this.myTextBoxGateway.ErrorName = "Type a valid gateway address (es. 192.168.4.15)";
                this.ValidProperties.Add(this.myTextBoxGateway.Name, true);
                this.myTextBoxGateway.ValidityChanged += new ValidityChangedEventHandler(this.OnValidityChanged);
                // Profinet commands lock the address, mask and gateway boxes; the port row is also
                // left out for them further down.
                if (this._Command.Contains("_profinet_"))
                {
                    this.myTextBoxIPAddress.ReadOnly = true;
                    this.myTextBoxSubnetMask.ReadOnly = true;
                    this.myTextBoxGateway.ReadOnly = true;
                }
                // Next free layout row; each placed pair bumps it so rows stay contiguous. For a
                // command containing both "_with_mac" and "_profinet_": MAC 0, IP 1, subnet 2,
                // gateway 3.
                int row = 0;
                if (this._Command.Contains("_with_mac"))
                {
                    base.AddControlToTableLayoutPanel(myLabelMACAddress, 0, 0, 3);
                    base.AddControlToTableLayoutPanel(myTextBoxMACAddress, 4, 0, 3);
                    row = 1;
                }
                base.AddControlToTableLayoutPanel(myLabelIPAddress, 0, row, 3);
                base.AddControlToTableLayoutPanel(myTextBoxIPAddress, 4, row, 3);
                row = row + 1;
                // The port row is skipped for Modbus TCP and Profinet commands, which also makes
                // UpdateUserControl and GetDataFields leave bytes 0–1 alone.
                if (!this._Command.Contains("_modbus_tcp_") && !this._Command.Contains("_profinet_"))
                {
                    base.AddControlToTableLayoutPanel(myLabelTCPPort, 0, row, 3);
                    base.AddControlToTableLayoutPanel(myTextBoxTCPPort, 4, row, 3);
                    row = row + 1;
                }
                base.AddControlToTableLayoutPanel(myLabelSubnetMask, 0, row, 3);
                base.AddControlToTableLayoutPanel(myTextBoxSubnetMask, 4, row, 3);
                row = row + 1;
                base.AddControlToTableLayoutPanel(myLabelGateway, 0, row, 3);
                base.AddControlToTableLayoutPanel(myTextBoxGateway, 4, row, 3);
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Sets font, margin, name and a 450×380 size between SuspendLayout and
        /// ResumeLayout(false), so these changes trigger no immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            base.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 14f);
            this.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Margin = new System.Windows.Forms.Padding(0);
            base.Name = "PrivotecIpConfigurationUserControl";
            this.Size = new System.Drawing.Size(450, 380);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Copies Configuration into the placed boxes, one decimal number per byte; boxes not found
        /// in tableLayoutPanelConfig are not touched.
        /// </summary>
        protected override void UpdateUserControl()
        {
            if (tableLayoutPanelConfig.Controls.Contains(myTextBoxIPAddress))
            {
                this.myTextBoxIPAddress.Text = string.Format("{0}.{1}.{2}.{3}", new object[] { base.Configuration[2].ToString("D"), base.Configuration[3].ToString("D"), base.Configuration[4].ToString("D"), base.Configuration[5].ToString("D") });
            }
            if (tableLayoutPanelConfig.Controls.Contains(myTextBoxTCPPort))
            {
                // Port is stored high byte first: bytes 0x0B and 0xB8 give (11 << 8) | 184 = 3000.
                int num = (base.Configuration[0] << 8) | base.Configuration[1];
                this.myTextBoxTCPPort.Text = num.ToString("D");
            }
            if (tableLayoutPanelConfig.Controls.Contains(myTextBoxSubnetMask))
            {
                this.myTextBoxSubnetMask.Text = string.Format("{0}.{1}.{2}.{3}", new object[] { base.Configuration[6].ToString("D"), base.Configuration[7].ToString("D"), base.Configuration[8].ToString("D"), base.Configuration[9].ToString("D") });
            }
            if (tableLayoutPanelConfig.Controls.Contains(myTextBoxGateway))
            {
                this.myTextBoxGateway.Text = string.Format("{0}.{1}.{2}.{3}", new object[] { base.Configuration[10].ToString("D"), base.Configuration[11].ToString("D"), base.Configuration[12].ToString("D"), base.Configuration[13].ToString("D") });
            }
        }

        /// <summary>
        /// Reverse of UpdateUserControl: parses each placed box and writes its bytes into
        /// Configuration at the same offsets, while bytes for omitted rows keep their earlier
        /// values. Convert.ToUInt16 and IPAddress.Parse throw on text they cannot read, so the
        /// boxes need readable contents before this runs.
        /// </summary>
        protected override void GetDataFields()
        {
            if (tableLayoutPanelConfig.Controls.Contains(myTextBoxTCPPort))
            {
                ushort num = Convert.ToUInt16(this.myTextBoxTCPPort.Text);
                // 3000 splits into 3000 >> 8 = 11 (0x0B) for byte 0, and the byte cast keeps only
                // the low 184 (0xB8) for byte 1.
                base.Configuration[0] = (byte) (num >> 8);
                base.Configuration[1] = (byte) num;
            }
            if (tableLayoutPanelConfig.Controls.Contains(myTextBoxIPAddress))
            {
                IPAddress address = IPAddress.Parse(this.myTextBoxIPAddress.Text);
                // An IPv4 address yields four bytes, filling offsets 2–5 here.
                Array.Copy(address.GetAddressBytes(), 0, base.Configuration, 2, address.GetAddressBytes().Length);
            }
            if (tableLayoutPanelConfig.Controls.Contains(myTextBoxSubnetMask))
            {
                IPAddress address2 = IPAddress.Parse(this.myTextBoxSubnetMask.Text);
                Array.Copy(address2.GetAddressBytes(), 0, base.Configuration, 6, address2.GetAddressBytes().Length);
            }
            if (tableLayoutPanelConfig.Controls.Contains(myTextBoxGateway))
            {
                IPAddress address3 = IPAddress.Parse(this.myTextBoxGateway.Text);
                Array.Copy(address3.GetAddressBytes(), 0, base.Configuration, 10, address3.GetAddressBytes().Length);
            }
        }

        /// <summary>
        /// Runs the base handling, then sets the write button: always disabled for the one exact
        /// Profinet-with-MAC command, otherwise enabled only when e.AllValid is true.
        /// </summary>
        protected override void OnValidityChanged(object sender, ValidityChangedEventArgs e)
        {
            base.OnValidityChanged(sender, e);
            if (this._Command == "bbgen2_industrial_profinet_ip_configuration_with_mac")
            {
                this.buttonWrite.Enabled = false;
            }
            else
            {
                this.buttonWrite.Enabled = e.AllValid;
            }
        }

        /// <summary>
        /// Disposes the components container, then the base in the finally block; the return inside
        /// try still runs that finally, so base.Dispose(false) is reached only when disposing is
        /// false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (this.components != null)
                    {
                        this.components.Dispose();
                    }
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            base.Dispose(false);
        }
    }
}
