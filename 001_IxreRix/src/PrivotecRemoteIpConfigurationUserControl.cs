/*
 * Builds a panel for the spontaneous message server and, optionally, the auto connection server,
 * each with IP address, TCP port, optional HTTP POST page and connection-open timeout. The
 * constructor creates all controls, registers each input in ValidProperties with
 * OnValidityChanged, and places rows chosen by substrings of the command. UpdateUserControl fills
 * the inputs from the inherited Configuration bytes: spontaneous port 0–1 high byte first, IP 2–5,
 * timeout key 6, auto-connection port 7–8, IP 9–12 and timeout key 13. Both timeout combos share
 * one key scheme where 1–99 mean seconds and 101–199 mean minutes.
 */
namespace IxreRix
{
    using IxreRix.Events;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public class PrivotecRemoteIpConfigurationUserControl : MyConfigurationUserControl
    {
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
        /// Command string from the constructor; "_with_http" adds the POST page rows and "_2" adds
        /// the auto-connection section.
        /// </summary>
        private string _Command;

        public PrivotecRemoteIpConfigurationUserControl(string Command) : base(0x81, "Remote IP Configuration", true)
        {
            // Becomes true after the last layout call; any exception before that makes the finally
            // block dispose the partly built control.
            bool flag = false;
            try
            {
                this.InitializeComponent();
                this._Command = Command;
                this.myLabelIPAddress = new MyLabel();
                this.myLabelIPAddress.Name = "myLabelIPAddress";
                this.myLabelIPAddress.Text = "Spontaneous message server IP address:";
                this.myTextBoxIPAddress = new MyTextBox();
                this.myTextBoxIPAddress.Name = "myTextBoxIPAddress";
                this.myTextBoxIPAddress.Text = "0.0.0.0";
                this.myTextBoxIPAddress.ErrorMatch = @"^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5]).){3}([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$";
                this.myTextBoxIPAddress.ErrorName = "Type a valid IP address (es. 192.168.4.200)";
                // Every input starts valid under its Name key, including auto-connection ones that
                // may never be placed.
                this.ValidProperties.Add(this.myTextBoxIPAddress.Name, true);
                this.myTextBoxIPAddress.ValidityChanged += new ValidityChangedEventHandler(this.OnValidityChanged);
                this.myLabelTCPPort = new MyLabel();
                this.myLabelTCPPort.Name = "myLabelTCPPort";
                this.myLabelTCPPort.Text = "Spontaneous message server TCP port:";
                this.myTextBoxTCPPort = new MyTextBox();
                this.myTextBoxTCPPort.Name = "myTextBoxTCPPort";
                this.myTextBoxTCPPort.Text = "0";
                // Leading zeros allowed, then 0–65535; the default "0" passes.
                this.myTextBoxTCPPort.ErrorMatch = @"^0*([0-9]|[1-8][0-9]|9[0-9]|[1-8][0-9]{2}|9[0-8][0-9]|99[0-9]|[1-8][0-9]{3}|9[0-8][0-9]{2}|99[0-8][0-9]|999[0-9]|[1-5][0-9]{4}|6[0-4][0-9]{3}|65[0-4][0-9]{2}|655[0-2][0-9]|6553[0-5])$";
                this.myTextBoxTCPPort.ErrorName = "TCP port must be in the range 0-65535";
                this.ValidProperties.Add(this.myTextBoxTCPPort.Name, true);
                this.myTextBoxTCPPort.ValidityChanged += new ValidityChangedEventHandler(this.OnValidityChanged);
                this.myLabelHTTPPostPage = new MyLabel();
                this.myLabelHTTPPostPage.Name = "myLabelHTTPPostPage";
                this.myLabelHTTPPostPage.Text = "Spontaneous message HTTP POST page:";
                this.myTextBoxHTTPPostPage = new MyTextBox();
                this.myTextBoxHTTPPostPage.Name = "myTextBoxHTTPPostPage";
                // Any 0 to 240 characters, so an empty page is valid and 241 or more fail.
                this.myTextBoxHTTPPostPage.ErrorMatch = "^.{0,240}$";
                this.myTextBoxHTTPPostPage.ErrorName = "Type a valid HTTP POST page (max 240 chars)";
                this.ValidProperties.Add(this.myTextBoxHTTPPostPage.Name, true);
                this.myTextBoxHTTPPostPage.ValidityChanged += new ValidityChangedEventHandler(this.OnValidityChanged);
                this.myLabelConnectionTimeout = new MyLabel();
                this.myLabelConnectionTimeout.Name = "myLabelConnectionTimeout";
                this.myLabelConnectionTimeout.Text = "Max connection open timeout:";
                this.myComboBoxConnectionTimeout = new MyComboBox();
                this.myComboBoxConnectionTimeout.Name = "myComboBoxConnectionTimeout";
                // Keys are the bytes kept in Configuration and values are the shown text. This
                // first loop adds keys 1–99, read as that many seconds.
                this.myComboBoxConnectionTimeout.ItemsCollection = new List<KeyValuePair<int, string>>();
                for (int i = 1; i <= 99; i++)
                {
                    KeyValuePair<int, string> item = new KeyValuePair<int, string>(i, string.Format("{0} seconds", i));
                    this.myComboBoxConnectionTimeout.ItemsCollection.Add(item);
                }
                // Keys 0x65–0xC7 (101–199) mean minutes as key minus 100: 101 shows "1 minutes",
                // 199 shows "99 minutes". Keys 0 and 100 get no item.
                for (int j = 0x65; j <= 0xc7; j++)
                {
                    KeyValuePair<int, string> pair2 = new KeyValuePair<int, string>(j, string.Format("{0} minutes", j - 100));
                    this.myComboBoxConnectionTimeout.ItemsCollection.Add(pair2);
                }
                // Bound after both loops, so the combo starts with all 198 pairs.
                this.myComboBoxConnectionTimeout.DataSource = new BindingSource(this.myComboBoxConnectionTimeout.ItemsCollection, null);
                this.ValidProperties.Add(this.myComboBoxConnectionTimeout.Name, true);
                this.myComboBoxConnectionTimeout.ValidityChanged += new ValidityChangedEventHandler(this.OnValidityChanged);
                this.myLabelAutoConnIPAddress = new MyLabel();
                this.myLabelAutoConnIPAddress.Name = "myLabelAutoConnIPAddress";
                this.myLabelAutoConnIPAddress.Text = "Auto connection server IP address:";
                this.myTextBoxAutoConnIPAddress = new MyTextBox();
                this.myTextBoxAutoConnIPAddress.Name = "myTextBoxAutoConnIPAddress";
                this.myTextBoxAutoConnIPAddress.Text = "0.0.0.0";
                this.myTextBoxAutoConnIPAddress.ErrorMatch = @"^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5]).){3}([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$";
                this.myTextBoxAutoConnIPAddress.ErrorName = "Type a valid IP address (es. 192.168.4.200)";
                this.ValidProperties.Add(this.myTextBoxAutoConnIPAddress.Name, true);
                this.myTextBoxAutoConnIPAddress.ValidityChanged += new ValidityChangedEventHandler(this.OnValidityChanged);
                this.myLabelAutoConnTCPPort = new MyLabel();
                this.myLabelAutoConnTCPPort.Name = "myLabelAutoConnTCPPort";
                this.myLabelAutoConnTCPPort.Text = "Auto connection server TCP port:";
                this.myTextBoxAutoConnTCPPort = new MyTextBox();
                this.myTextBoxAutoConnTCPPort.Name = "myTextBoxAutoConnTCPPort";
                this.myTextBoxAutoConnTCPPort.Text = "0";
                this.myTextBoxAutoConnTCPPort.ErrorMatch = @"^0*([0-9]|[1-8][0-9]|9[0-9]|[1-8][0-9]{2}|9[0-8][0-9]|99[0-9]|[1-8][0-9]{3}|9[0-8][0-9]{2}|99[0-8][0-9]|999[0-9]|[1-5][0-9]{4}|6[0-4][0-9]{3}|65[0-4][0-9]{2}|655[0-2][0-9]|6553[0-5])$";
                this.myTextBoxAutoConnTCPPort.ErrorName = "TCP port must be in the range 0-65535";
                this.ValidProperties.Add(this.myTextBoxAutoConnTCPPort.Name, true);
                this.myTextBoxAutoConnTCPPort.ValidityChanged += new ValidityChangedEventHandler(this.OnValidityChanged);
                this.myLabelAutoConnHTTPPostPage = new MyLabel();
                this.myLabelAutoConnHTTPPostPage.Name = "myLabelAutoConnHTTPPostPage";
                this.myLabelAutoConnHTTPPostPage.Text = "Auto connection HTTP POST page:";
                this.myTextBoxAutoConnHTTPPostPage = new MyTextBox();
                this.myTextBoxAutoConnHTTPPostPage.Name = "myTextBoxAutoConnHTTPPostPage";
                this.myTextBoxAutoConnHTTPPostPage.ErrorMatch = "^.{0,240}$";
                this.myTextBoxAutoConnHTTPPostPage.ErrorName = "Type a valid HTTP POST page (max 240 chars)";
                this.ValidProperties.Add(this.myTextBoxAutoConnHTTPPostPage.Name, true);
                this.myTextBoxAutoConnHTTPPostPage.ValidityChanged += new ValidityChangedEventHandler(this.OnValidityChanged);
                this.myLabelAutoConnConnectionTimeout = new MyLabel();
                this.myLabelAutoConnConnectionTimeout.Name = "myLabelAutoConnConnectionTimeout";
                this.myLabelAutoConnConnectionTimeout.Text = "Max connection open timeout:";
                this.myComboBoxAutoConnConnectionTimeout = new MyComboBox();
                this.myComboBoxAutoConnConnectionTimeout.Name = "myComboBoxAutoConnConnectionTimeout";
                // Same key scheme and 198 items as the first timeout combo, so one byte value
                // means the same duration in both.
                this.myComboBoxAutoConnConnectionTimeout.ItemsCollection = new List<KeyValuePair<int, string>>();
                for (int k = 1; k <= 99; k++)
                {
                    KeyValuePair<int, string> pair3 = new KeyValuePair<int, string>(k, string.Format("{0} seconds", k));
                    this.myComboBoxAutoConnConnectionTimeout.ItemsCollection.Add(pair3);
                }
                for (int m = 0x65; m <= 0xc7; m++)
                {
                    KeyValuePair<int, string> pair4 = new KeyValuePair<int, string>(m, string.Format("{0} minutes", m - 100));
                    this.myComboBoxAutoConnConnectionTimeout.ItemsCollection.Add(pair4);
                }
                this.myComboBoxAutoConnConnectionTimeout.DataSource = new BindingSource(this.myComboBoxAutoConnConnectionTimeout.ItemsCollection, null);
                this.ValidProperties.Add(this.myComboBoxAutoConnConnectionTimeout.Name, true);
                this.myComboBoxAutoConnConnectionTimeout.ValidityChanged += new ValidityChangedEventHandler(this.OnValidityChanged);
                // The spontaneous server IP and port always take rows 0 and 1; later rows are
                // counted in row.
                base.AddControlToTableLayoutPanel(myLabelIPAddress, 0, 0, 3);
                base.AddControlToTableLayoutPanel(myTextBoxIPAddress, 4, 0, 3);
                base.AddControlToTableLayoutPanel(myLabelTCPPort, 0, 1, 3);
                base.AddControlToTableLayoutPanel(myTextBoxTCPPort, 4, 1, 3);
                int row = 2;
                // "_with_http" inserts the POST page at row 2 and pushes the timeout to row 3.
                if (this._Command.Contains("_with_http"))
                {
                    base.AddControlToTableLayoutPanel(myLabelHTTPPostPage, 0, 2, 3);
                    base.AddControlToTableLayoutPanel(myTextBoxHTTPPostPage, 4, 2, 3);
                    row = 3;
                }
                base.AddControlToTableLayoutPanel(myLabelConnectionTimeout, 0, row, 3);
                base.AddControlToTableLayoutPanel(myComboBoxConnectionTimeout, 4, row, 3);
                row = row + 1;
                // Any command containing "_2" anywhere gets the auto-connection section. With both
                // substrings the rows run IP 0, port 1, page 2, timeout 3, auto IP 4, auto port 5,
                // auto page 6, auto timeout 7; without "_with_http" the auto section uses rows
                // 3–5.
                if (this._Command.Contains("_2"))
                {
                    base.AddControlToTableLayoutPanel(myLabelAutoConnIPAddress, 0, row, 3);
                    base.AddControlToTableLayoutPanel(myTextBoxAutoConnIPAddress, 4, row, 3);
                    row = row + 1;
                    base.AddControlToTableLayoutPanel(myLabelAutoConnTCPPort, 0, row, 3);
                    base.AddControlToTableLayoutPanel(myTextBoxAutoConnTCPPort, 4, row, 3);
                    row = row + 1;
                    if (this._Command.Contains("_with_http"))
                    {
                        base.AddControlToTableLayoutPanel(myLabelAutoConnHTTPPostPage, 0, row, 3);
                        base.AddControlToTableLayoutPanel(myTextBoxAutoConnHTTPPostPage, 4, row, 3);
                        row = row + 1;
                    }
                    base.AddControlToTableLayoutPanel(myLabelAutoConnConnectionTimeout, 0, row, 3);
                    base.AddControlToTableLayoutPanel(myComboBoxAutoConnConnectionTimeout, 4, row, 3);
                }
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
            base.Name = "PrivotecRemoteIpConfigurationUserControl";
            this.Size = new System.Drawing.Size(450, 380);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Loads Configuration into the inputs. The spontaneous IP, port and timeout are written
        /// without a layout check because the constructor always places those rows; auto-connection
        /// inputs are refreshed only if placed.
        /// </summary>
        protected override void UpdateUserControl()
        {
            this.myTextBoxIPAddress.Text = string.Format("{0}.{1}.{2}.{3}", new object[] { base.Configuration[2].ToString("D"), base.Configuration[3].ToString("D"), base.Configuration[4].ToString("D"), base.Configuration[5].ToString("D") });
            // Port bytes high first: 0x01 and 0xF6 give 256 + 246 = 502.
            int num = (base.Configuration[0] << 8) | base.Configuration[1];
            this.myTextBoxTCPPort.Text = num.ToString("D");
            try
            {
                // The stored byte is looked up as a combo key; either not-found exception from
                // Match is swallowed, leaving the current selection in place.
                KeyValuePair<int, string> item = this.myComboBoxConnectionTimeout.Match(base.Configuration[6]);
                this.myComboBoxConnectionTimeout.SelectedItem = item;
            }
            catch (MyComboBoxKeyNotFoundException)
            {
            }
            catch (MyComboBoxValueNotFoundException)
            {
            }
            if (tableLayoutPanelConfig.Controls.Contains(myTextBoxAutoConnIPAddress))
            {
                // The auto-connection IP sits at 9–12, after its port at 7–8, the reverse of the
                // spontaneous order where port 0–1 precedes IP 2–5.
                this.myTextBoxAutoConnIPAddress.Text = string.Format("{0}.{1}.{2}.{3}", new object[] { base.Configuration[9].ToString("D"), base.Configuration[10].ToString("D"), base.Configuration[11].ToString("D"), base.Configuration[12].ToString("D") });
            }
            if (tableLayoutPanelConfig.Controls.Contains(myTextBoxAutoConnTCPPort))
            {
                // Same high-byte-first rule: bytes 7 and 8 holding 0x0B and 0xB8 give 3000.
                int num2 = (base.Configuration[7] << 8) | base.Configuration[8];
                this.myTextBoxAutoConnTCPPort.Text = num2.ToString("D");
            }
            // Only tried when the auto section was placed, that is, for commands containing "_2";
            // otherwise byte 13 is ignored.
            if (tableLayoutPanelConfig.Controls.Contains(myComboBoxAutoConnConnectionTimeout))
            {
                try
                {
                    KeyValuePair<int, string> pair2 = this.myComboBoxAutoConnConnectionTimeout.Match(base.Configuration[13]);
                    this.myComboBoxAutoConnConnectionTimeout.SelectedItem = pair2;
                }
                catch (MyComboBoxKeyNotFoundException)
                {
                }
                catch (MyComboBoxValueNotFoundException)
                {
                }
            }
        }

        /// <summary>
        /// The return inside try still runs the finally, so base.Dispose(true) follows component
        /// disposal, and base.Dispose(false) runs only when disposing is false.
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
