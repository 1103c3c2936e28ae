using System;
using System.Windows.Forms;

namespace IxreRix
{
    public partial class PrivotecUhfRfConfigurationUserControl : MyBaseUserControl
    {
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.GroupBox groupBoxConfig;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelConfig;
        private System.Windows.Forms.Button buttonRead;
        private System.Windows.Forms.Button buttonWrite;
        private System.Windows.Forms.Button buttonDefault;
        private MyLabel myLabelPowerInfo;
        private MyLabel myLabelDwellTimeInfo;

        private System.ComponentModel.IContainer components = null;

        MyCheckBox[] myCheckBoxAntenna;
        MyTextBox[] myTextBoxAntennaPower, myTextBoxAntennaDwellTime;

        string _szCommand;
        byte[] _RFParameters;
        int k_factor;

        public PrivotecUhfRfConfigurationUserControl(string Command)
        {
            InitializeComponent();
            _szCommand = Command;
            _RFParameters = new byte[16];
            
            myCheckBoxAntenna = new MyCheckBox[4];
            for (int k=0;k<myCheckBoxAntenna.Length;k++)
            {
                myCheckBoxAntenna[k] = new MyCheckBox();
                myCheckBoxAntenna[k].Name = "myCheckBoxAntenna_" + k;
                myCheckBoxAntenna[k].Text = "Antenna " + (k +1);
                myCheckBoxAntenna[k].Checked = false;
                myCheckBoxAntenna[k].CheckedChanged+=new EventHandler(myCheckBoxAntenna_CheckedChanged);
            }
            myTextBoxAntennaPower = new MyTextBox[4];
            for (int k=0;k<myTextBoxAntennaPower.Length;k++)
            {
                myTextBoxAntennaPower[k] = new MyTextBox();
                myTextBoxAntennaPower[k].Name = "myTextBoxAntennaPower_" + k;
                myTextBoxAntennaPower[k].Text = "300";
                myTextBoxAntennaPower[k].ErrorMatch = @"^0*([0-9]|[1-9][0-9]|[1-2][0-9]{2}|300)$";
                myTextBoxAntennaPower[k].ErrorName = "Power must be in the range 0-300";
                ValidProperties.Add(myTextBoxAntennaPower[k].Name, true);
                myTextBoxAntennaPower[k].ValidityChanged+=new Events.ValidityChangedEventHandler(OnValidityChanged);
                myTextBoxAntennaPower[k].TextAlign = HorizontalAlignment.Center;
                myTextBoxAntennaPower[k].Enabled = false;
            }
            myTextBoxAntennaDwellTime = new MyTextBox[4];
            for (int k=0;k<myTextBoxAntennaDwellTime.Length;k++)
            {
                myTextBoxAntennaDwellTime[k] = new MyTextBox();
                myTextBoxAntennaDwellTime[k].Name = "myTextBoxAntennaDwellTime_" + k;
                myTextBoxAntennaDwellTime[k].Text = "1000";
                myTextBoxAntennaDwellTime[k].ErrorMatch = @"^0*([0-9]|[1-8][0-9]|9[0-9]|[1-8][0-9]{2}|9[0-8][0-9]|99[0-9]|[1-8][0-9]{3}|9[0-8][0-9]{2}|99[0-8][0-9]|999[0-9]|[1-5][0-9]{4}|6[0-4][0-9]{3}|65[0-4][0-9]{2}|655[0-2][0-9]|6553[0-5])$";
                myTextBoxAntennaDwellTime[k].ErrorName = "Dwell time must be in the range 0-65535";
                ValidProperties.Add(myTextBoxAntennaDwellTime[k].Name, true);
                myTextBoxAntennaDwellTime[k].ValidityChanged+=new Events.ValidityChangedEventHandler(OnValidityChanged);
                myTextBoxAntennaDwellTime[k].TextAlign = HorizontalAlignment.Center;
                myTextBoxAntennaDwellTime[k].Enabled = false;
            }
            
            int row = 1;
            if (_szCommand == "privotec_industrial_uhf_short_single_rf_configuration")
            {
                AddControlToTableLayoutPanel(myCheckBoxAntenna[0], 0, row, 1);
                AddControlToTableLayoutPanel(myTextBoxAntennaPower[0], 1, row, 1);
                AddControlToTableLayoutPanel(myTextBoxAntennaDwellTime[0], 3, row, 1);
                row=2;
            }
            if (_szCommand == "privotec_industrial_uhf_long_quad_rf_configuration" || _szCommand == "privotec_portal_uhf_rf_configuration")
            {
                for (int k=0;k<4;k++)
                {
                    AddControlToTableLayoutPanel(myCheckBoxAntenna[k], 0, row, 1);
                    AddControlToTableLayoutPanel(myTextBoxAntennaPower[k], 1, row, 1);
                    AddControlToTableLayoutPanel(myTextBoxAntennaDwellTime[k], 3, row, 1);
                    ++row;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxConfig = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelConfig = new System.Windows.Forms.TableLayoutPanel();
            this.buttonRead = new System.Windows.Forms.Button();
            this.buttonWrite = new System.Windows.Forms.Button();
            this.buttonDefault = new System.Windows.Forms.Button();
            this.myLabelPowerInfo = new IxreRix.MyLabel(this.components);
            this.myLabelDwellTimeInfo = new IxreRix.MyLabel(this.components);
            this.tableLayoutPanelMain.SuspendLayout();
            this.groupBoxConfig.SuspendLayout();
            this.tableLayoutPanelConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 5;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelMain.Controls.Add(this.groupBoxConfig, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.buttonRead, 1, 1);
            this.tableLayoutPanelMain.Controls.Add(this.buttonWrite, 2, 1);
            this.tableLayoutPanelMain.Controls.Add(this.buttonDefault, 3, 1);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 2;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(450, 300);
            this.tableLayoutPanelMain.TabIndex = 1;
            // 
            // groupBoxConfig
            // 
            this.tableLayoutPanelMain.SetColumnSpan(this.groupBoxConfig, 5);
            this.groupBoxConfig.Controls.Add(this.tableLayoutPanelConfig);
            this.groupBoxConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxConfig.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxConfig.Location = new System.Drawing.Point(0, 0);
            this.groupBoxConfig.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.groupBoxConfig.Name = "groupBoxConfig";
            this.groupBoxConfig.Padding = new System.Windows.Forms.Padding(10);
            this.groupBoxConfig.Size = new System.Drawing.Size(450, 249);
            this.groupBoxConfig.TabIndex = 1;
            this.groupBoxConfig.TabStop = false;
            this.groupBoxConfig.Text = "RF Configuration";
            // 
            // tableLayoutPanelConfig
            // 
            this.tableLayoutPanelConfig.AutoScroll = true;
            this.tableLayoutPanelConfig.ColumnCount = 4;
            this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 37.5F));
            this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 37.5F));
            this.tableLayoutPanelConfig.Controls.Add(this.myLabelPowerInfo, 1, 0);
            this.tableLayoutPanelConfig.Controls.Add(this.myLabelDwellTimeInfo, 3, 0);
            this.tableLayoutPanelConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelConfig.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanelConfig.Location = new System.Drawing.Point(10, 25);
            this.tableLayoutPanelConfig.Name = "tableLayoutPanelConfig";
            this.tableLayoutPanelConfig.Padding = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.tableLayoutPanelConfig.RowCount = 1;
            this.tableLayoutPanelConfig.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelConfig.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelConfig.Size = new System.Drawing.Size(430, 214);
            this.tableLayoutPanelConfig.TabIndex = 0;
            // 
            // buttonRead
            // 
            this.buttonRead.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonRead.Location = new System.Drawing.Point(69, 262);
            this.buttonRead.Name = "buttonRead";
            this.buttonRead.Size = new System.Drawing.Size(100, 35);
            this.buttonRead.TabIndex = 2;
            this.buttonRead.Text = "Read";
            this.buttonRead.UseVisualStyleBackColor = true;
            this.buttonRead.Click += new System.EventHandler(this.buttonRead_Click);
            // 
            // buttonWrite
            // 
            this.buttonWrite.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonWrite.Location = new System.Drawing.Point(175, 262);
            this.buttonWrite.Name = "buttonWrite";
            this.buttonWrite.Size = new System.Drawing.Size(100, 35);
            this.buttonWrite.TabIndex = 3;
            this.buttonWrite.Text = "Write";
            this.buttonWrite.UseVisualStyleBackColor = true;
            this.buttonWrite.Click += new System.EventHandler(this.buttonWrite_Click);
            // 
            // buttonDefault
            // 
            this.buttonDefault.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonDefault.Location = new System.Drawing.Point(281, 262);
            this.buttonDefault.Name = "buttonDefault";
            this.buttonDefault.Size = new System.Drawing.Size(100, 35);
            this.buttonDefault.TabIndex = 4;
            this.buttonDefault.Text = "Default";
            this.buttonDefault.UseVisualStyleBackColor = true;
            this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
            // 
            // myLabelPowerInfo
            // 
            this.myLabelPowerInfo.AutoSize = true;
            this.myLabelPowerInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.myLabelPowerInfo.Location = new System.Drawing.Point(106, 5);
            this.myLabelPowerInfo.Name = "myLabelPowerInfo";
            this.myLabelPowerInfo.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.myLabelPowerInfo.Size = new System.Drawing.Size(139, 19);
            this.myLabelPowerInfo.TabIndex = 3;
            this.myLabelPowerInfo.Text = "Power [1/10 dBm]";
            this.myLabelPowerInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // myLabelDwellTimeInfo
            // 
            this.myLabelDwellTimeInfo.AutoSize = true;
            this.myLabelDwellTimeInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.myLabelDwellTimeInfo.Location = new System.Drawing.Point(281, 5);
            this.myLabelDwellTimeInfo.Name = "myLabelDwellTimeInfo";
            this.myLabelDwellTimeInfo.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.myLabelDwellTimeInfo.Size = new System.Drawing.Size(140, 19);
            this.myLabelDwellTimeInfo.TabIndex = 4;
            this.myLabelDwellTimeInfo.Text = "Dwell time [ms]";
            this.myLabelDwellTimeInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PrivotecUhfRfConfigurationUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PrivotecUhfRfConfigurationUserControl";
            this.Size = new System.Drawing.Size(450, 300);
            this.Load += new System.EventHandler(this.PrivotecUhfRfConfigurationUserControl_Load);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.groupBoxConfig.ResumeLayout(false);
            this.tableLayoutPanelConfig.ResumeLayout(false);
            this.tableLayoutPanelConfig.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        public byte[] RFParameters { get { return _RFParameters; } set { _RFParameters = value; this.Invoke(new MethodInvoker(UpdateUserControl)); } }
        void EnableControls()
        {
            Module1.SetControlEnabledThreadSafe(buttonRead, true);
            Module1.SetControlEnabledThreadSafe(buttonWrite, true);
            Module1.SetControlEnabledThreadSafe(buttonDefault, true);
            Module1.SetControlEnabledThreadSafe(groupBoxConfig, true);
        }
        void DisableControls()
        {
            Module1.SetControlEnabledThreadSafe(buttonRead, false);
            Module1.SetControlEnabledThreadSafe(buttonWrite, false);
            Module1.SetControlEnabledThreadSafe(buttonDefault, false);
            Module1.SetControlEnabledThreadSafe(groupBoxConfig, false);
        }

        void UpdateUserControl()
        {
            for (int k=0;k<myCheckBoxAntenna.Length;k++)
            {
                UInt16 iPower = (UInt16)(_RFParameters[(k*4)+0]*256 + _RFParameters[(k*4)+1]);
                UInt16 iDwellTime = (UInt16)(_RFParameters[(k*4)+3] + _RFParameters[(k*4)+2]*256);
                if (iPower == 0)
                    myCheckBoxAntenna[k].Checked = false;
                else
                    myCheckBoxAntenna[k].Checked = true;
                myTextBoxAntennaPower[k].Text = (iPower).ToString();
                myTextBoxAntennaDwellTime[k].Text = (iDwellTime).ToString();
            }
        }

        void GetDataFields()
        {
            for (int k=0;k<myCheckBoxAntenna.Length;k++)
            {
                if (tableLayoutPanelConfig.Contains(myCheckBoxAntenna[k]))
                {
                    if (myCheckBoxAntenna[k].Checked == true)
                    {
                        ushort iPower = Convert.ToUInt16(myTextBoxAntennaPower[k].Text);
                        ushort iDwellTime = Convert.ToUInt16(myTextBoxAntennaDwellTime[k].Text);
                        _RFParameters[(k*4)+0] = (byte)(iPower>>8);
                        _RFParameters[(k*4)+1] = (byte)(iPower);
                        _RFParameters[(k*4)+2] = (byte)(iDwellTime>>8);
                        _RFParameters[(k*4)+3] = (byte)(iDwellTime);
                    }
                    else
                    {
                        _RFParameters[(k*4)+0] = 0;
                        _RFParameters[(k*4)+1] = 0;
                        _RFParameters[(k*4)+2] = 0;
                        _RFParameters[(k*4)+3] = 0;
                    }
                }
            }
        }

        void AddControlToTableLayoutPanel(Control control, int column, int row, int columnSpan)
        {
            tableLayoutPanelConfig.Controls.Add(control, column, row);
            tableLayoutPanelConfig.SetColumnSpan(control, columnSpan);
        }

        unsafe void ThreadDefault()
        {
            Exception caughtException = null;
            PRIVOTEC_ErrorCodes err = PRIVOTEC_ErrorCodes.COMMAND_RESPONSE_ERROR;
            MessageBoxManager.Register();
            try
            {
                err = Module1.BLUEBOX_DefaultParameters(Privotec.Handle);
            }
            catch (Exception exc)
            {
                caughtException = exc;
                MessageBox.Show(caughtException.Message + "\n\n" + caughtException.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (err == PRIVOTEC_ErrorCodes.Success)
                {
                    OnAfterCfg("255", "19200", "8", "1", "None", "192.168.4.200", "3000");
                }
                else
                {
                    OnAfterEnd();
                }
                EnableControls();
                Privotec.ShowLibraryError("PRIVOTEC_DefaultParameters", err, this);
            }
        }

        void ThreadRead()
        {
            ThreadRFParameters(false);
        }

        void ThreadWrite()
        {
            ThreadRFParameters(true);
        }

        // The 16-byte RF block, read into the panel (RFParameters shows it) or written from it.
        unsafe void ThreadRFParameters(bool write)
        {
            PRIVOTEC_ErrorCodes err = PRIVOTEC_ErrorCodes.COMMAND_RESPONSE_ERROR;
            byte[] buffer = write ? _RFParameters : new byte[16];
            MessageBoxManager.Register();
            try
            {
                fixed (byte* p = buffer)
                {
                    err = write ? Module1.BLUEBOX_WriteRfParameters(Privotec.Handle, p) : Module1.BLUEBOX_ReadRfParameters(Privotec.Handle, p);
                }
                if (!write && err == PRIVOTEC_ErrorCodes.Success)
                    RFParameters = buffer;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message + "\n\n" + exc.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                OnAfterEnd();
                EnableControls();
                Privotec.ShowLibraryError(write ? "PRIVOTEC_WriteRfParameters" : "PRIVOTEC_ReadRfParameters", err, this);
            }
        }

        protected override void OnValidityChanged(object sender, Events.ValidityChangedEventArgs e)
        {
            base.OnValidityChanged(sender, e);
            buttonWrite.Enabled = e.AllValid;
        }

        private void PrivotecUhfRfConfigurationUserControl_Load(object sender, EventArgs e)
        {
            DisableControls();
            OnBeforeBegin();
            System.Threading.Thread t1 = new System.Threading.Thread(this.ThreadRead);
            t1.CurrentCulture = new System.Globalization.CultureInfo("en-GB"); ;
            t1.CurrentUICulture = new System.Globalization.CultureInfo("en-GB"); ;
            // Started after Load: under Mono, InvokeRequired holds once the window is made.
            BeginInvoke(new MethodInvoker(t1.Start));
        }

        private void buttonRead_Click(object sender, EventArgs e)
        {
            DisableControls();
            OnBeforeBegin();
            System.Threading.Thread t1 = new System.Threading.Thread(this.ThreadRead);
            t1.CurrentCulture = new System.Globalization.CultureInfo("en-GB"); ;
            t1.CurrentUICulture = new System.Globalization.CultureInfo("en-GB"); ;
            t1.Start();
        }

        private void buttonWrite_Click(object sender, EventArgs e)
        {
            GetDataFields();
            DisableControls();
            OnBeforeBegin();
            System.Threading.Thread t1 = new System.Threading.Thread(this.ThreadWrite);
            t1.CurrentCulture = new System.Globalization.CultureInfo("en-GB"); ;
            t1.CurrentUICulture = new System.Globalization.CultureInfo("en-GB"); ;
            t1.Start();
        }

        private void buttonDefault_Click(object sender, EventArgs e)
        {
            DisableControls();
            OnBeforeBegin();
            System.Threading.Thread t1 = new System.Threading.Thread(this.ThreadDefault);
            t1.CurrentCulture = new System.Globalization.CultureInfo("en-GB"); ;
            t1.CurrentUICulture = new System.Globalization.CultureInfo("en-GB"); ;
            t1.Start();
        }

        private void myCheckBoxAntenna_CheckedChanged(object sender, EventArgs e)
        {
            for (int k=0;k<myCheckBoxAntenna.Length;k++)
            {
                if (myCheckBoxAntenna[k].Checked == true)
                {
                    myTextBoxAntennaPower[k].Enabled = true;
                    myTextBoxAntennaDwellTime[k].Enabled = true;
                }
                else
                { 
                    myTextBoxAntennaPower[k].Enabled = false;
                    myTextBoxAntennaDwellTime[k].Enabled = false;
                }
            }
        }
    }
}
