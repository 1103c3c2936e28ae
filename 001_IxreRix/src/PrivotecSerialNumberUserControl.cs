/*
 * Reads and writes the reader's twelve-digit serial number through a six-byte buffer, using Read,
 * Write and Default buttons. Each action, including the automatic read on Load, follows one
 * pattern. On the UI thread the fields are disabled and OnBeforeBegin is called, then a worker
 * thread with en-GB culture calls the library. The worker's finally block calls OnAfterEnd, or
 * OnAfterCfg after a successful default, re-enables the fields through Invoke and passes the
 * result code to ShowLibraryError. _abSerialNumber is shared by the worker and UpdateUserControl,
 * which turns it back into box text.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Globalization;
using System.Net.NetworkInformation;

namespace IxreRix
{
    public partial class PrivotecSerialNumberUserControl : MyBaseUserControl
    {
        private TableLayoutPanel tableLayoutPanelMain;
        private GroupBox groupBoxConfig;
        private TableLayoutPanel tableLayoutPanelConfig;
        private Button buttonRead;
        private Button buttonWrite;
        private Button buttonDefault;
        private MyLabel myLabelSerialNumber;
        private MyTextBox myTextBoxSerialNumber;
        private MyLabel myLabelWarning;
        private System.ComponentModel.IContainer components;
        private bool _fPassThrough;
        /// <summary>
        /// Six bytes, either filled by a read or replaced from the box text before a write; pinned
        /// for the native call in ThreadSerialNumber.
        /// </summary>
        byte[] _abSerialNumber;

        public PrivotecSerialNumberUserControl(string Command)
        {
            try
            {
                InitializeComponent();
                _fPassThrough = Command.Contains("_pass_through_");
                _abSerialNumber = new byte[6];
                // Exactly twelve decimal digits, so only digits reach the hex conversion used on
                // write; MaxLength 12 in InitializeComponent also limits typing.
                myTextBoxSerialNumber.ErrorMatch = @"^\d{12}$";
                myTextBoxSerialNumber.ErrorName = "Serial number must be in the range 000000000000-999999999999";
                // The default text of twelve zeros already matches, so the entry starts valid.
                ValidProperties.Add(myTextBoxSerialNumber.Name, true);
                myTextBoxSerialNumber.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(OnValidityChanged);
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxConfig = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelConfig = new System.Windows.Forms.TableLayoutPanel();
            this.myLabelSerialNumber = new MyLabel(components);
            this.myTextBoxSerialNumber = new MyTextBox(components);
            this.myLabelWarning = new MyLabel(components);
            this.buttonRead = new System.Windows.Forms.Button();
            this.buttonWrite = new System.Windows.Forms.Button();
            this.buttonDefault = new System.Windows.Forms.Button();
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
            this.tableLayoutPanelMain.TabIndex = 0;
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
            this.groupBoxConfig.TabIndex = 0;
            this.groupBoxConfig.TabStop = false;
            this.groupBoxConfig.Text = "Serial Number";
            // 
            // tableLayoutPanelConfig
            // 
            this.tableLayoutPanelConfig.ColumnCount = 5;
            this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanelConfig.Controls.Add(this.myLabelSerialNumber, 0, 0);
            this.tableLayoutPanelConfig.Controls.Add(this.myTextBoxSerialNumber, 3, 0);
            this.tableLayoutPanelConfig.Controls.Add(this.myLabelWarning, 0, 1);
            this.tableLayoutPanelConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelConfig.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanelConfig.Location = new System.Drawing.Point(10, 25);
            this.tableLayoutPanelConfig.Name = "tableLayoutPanelConfig";
            this.tableLayoutPanelConfig.Padding = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.tableLayoutPanelConfig.RowCount = 2;
            this.tableLayoutPanelConfig.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelConfig.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelConfig.Size = new System.Drawing.Size(430, 214);
            this.tableLayoutPanelConfig.TabIndex = 0;
            // 
            // myLabelSerialNumber
            // 
            this.myLabelSerialNumber.AutoSize = true;
            this.tableLayoutPanelConfig.SetColumnSpan(this.myLabelSerialNumber, 2);
            this.myLabelSerialNumber.Dock = System.Windows.Forms.DockStyle.Top;
            this.myLabelSerialNumber.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myLabelSerialNumber.Location = new System.Drawing.Point(10, 5);
            this.myLabelSerialNumber.Name = "myLabelSerialNumber";
            this.myLabelSerialNumber.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.myLabelSerialNumber.Size = new System.Drawing.Size(186, 19);
            this.myLabelSerialNumber.TabIndex = 0;
            this.myLabelSerialNumber.Text = "Serial Number (*):";
            this.myLabelSerialNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // myTextBoxSerialNumber
            // 
            this.tableLayoutPanelConfig.SetColumnSpan(this.myTextBoxSerialNumber, 2);
            this.myTextBoxSerialNumber.Dock = System.Windows.Forms.DockStyle.Top;
            this.myTextBoxSerialNumber.Location = new System.Drawing.Point(232, 8);
            this.myTextBoxSerialNumber.MaxLength = 12;
            this.myTextBoxSerialNumber.Name = "myTextBoxSerialNumber";
            this.myTextBoxSerialNumber.Size = new System.Drawing.Size(188, 22);
            this.myTextBoxSerialNumber.TabIndex = 0;
            this.myTextBoxSerialNumber.Text = "000000000000";
            // 
            // myLabelWarning
            // 
            this.myLabelWarning.AutoSize = true;
            this.tableLayoutPanelConfig.SetColumnSpan(this.myLabelWarning, 5);
            this.myLabelWarning.Dock = System.Windows.Forms.DockStyle.Top;
            this.myLabelWarning.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myLabelWarning.ForeColor = System.Drawing.Color.Red;
            this.myLabelWarning.Location = new System.Drawing.Point(10, 33);
            this.myLabelWarning.Name = "myLabelWarning";
            this.myLabelWarning.Padding = new System.Windows.Forms.Padding(15);
            this.myLabelWarning.Size = new System.Drawing.Size(410, 62);
            this.myLabelWarning.TabIndex = 1;
            this.myLabelWarning.Text = "(*) Changing the parameter takes effect only after reboot!";
            this.myLabelWarning.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // buttonRead
            // 
            this.buttonRead.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonRead.Location = new System.Drawing.Point(69, 262);
            this.buttonRead.Name = "buttonRead";
            this.buttonRead.Size = new System.Drawing.Size(100, 35);
            this.buttonRead.TabIndex = 1;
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
            this.buttonWrite.TabIndex = 2;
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
            this.buttonDefault.TabIndex = 3;
            this.buttonDefault.Text = "Default";
            this.buttonDefault.UseVisualStyleBackColor = true;
            this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
            // 
            // PrivotecSerialNumberUserControl
            // 
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Font = new System.Drawing.Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PrivotecSerialNumberUserControl";
            this.Size = new System.Drawing.Size(450, 300);
            this.Load += new System.EventHandler(this.PrivotecSerialNumberUserControl_Load);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.groupBoxConfig.ResumeLayout(false);
            this.tableLayoutPanelConfig.ResumeLayout(false);
            this.tableLayoutPanelConfig.PerformLayout();
            this.ResumeLayout(false);

        }

        void EnableControls()
        {
            foreach (Control ctr in tableLayoutPanelConfig.Controls)
            {
                ctr.Enabled = true;
            }
        }

        /// <summary>
        /// Only the rows in tableLayoutPanelConfig are affected; the Read, Write and Default
        /// buttons sit in tableLayoutPanelMain and stay enabled.
        /// </summary>
        void DisableControls()
        {
            foreach (Control ctr in tableLayoutPanelConfig.Controls)
            {
                ctr.Enabled = false;
            }
        }

        void UpdateUserControl()
        {
            myTextBoxSerialNumber.Text = Module1.ConvertByteArrayToBCDString(_abSerialNumber);
        }

        void ThreadRead()
        {
            ThreadSerialNumber(false);
        }

        void ThreadWrite()
        {
            ThreadSerialNumber(true);
        }

        /// <summary>
        /// Reads the serial number into the box, or writes the box's twelve digits as six bytes
        /// of packed BCD (the digits read as hex are exactly that). The fields are enabled again
        /// on the UI thread.
        /// </summary>
        unsafe void ThreadSerialNumber(bool write)
        {
            // Starting at UNKNOWN means ShowLibraryError gets a failure code rather than Success
            // if an exception stops the thread before the library call.
            PRIVOTEC_ErrorCodes errorCode = PRIVOTEC_ErrorCodes.PRIVOTEC_EC_UNKNOWN;

            try
            {
                // A NotSupportedException from registration is ignored, so the read or write goes
                // ahead without it.
                MessageBoxManager.Register();
            }
            catch (NotSupportedException)
            {
                // just ignore the exception
            }

            try
            {
                if (write)
                {
                    _abSerialNumber = Module1.ConvertHexStringToByteArray(Module1.GetTextBoxTextThreadSafe(myTextBoxSerialNumber));
                }

                // fixed pins the buffer while the native call reads or fills it through the
                // pointer.
                fixed (byte* serialNumber = _abSerialNumber)
                {
                    errorCode = write ? Module1.BLUEBOX_WriteSerialNumber(Privotec.Handle, serialNumber) : Module1.BLUEBOX_ReadSerialNumber(Privotec.Handle, serialNumber);
                }

                if (!write && errorCode == PRIVOTEC_ErrorCodes.Success)
                {
                    // This runs on the worker, so the box update is sent to the UI thread; a
                    // failed read leaves the box text unchanged.
                    Invoke(new MethodInvoker(UpdateUserControl));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n\n" + ex.ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Inside finally, so it also runs after an exception: OnAfterEnd closes the
                // OnBeforeBegin call made by the Load or click handler, and the fields are enabled
                // again.
                OnAfterEnd();
                Invoke(new MethodInvoker(EnableControls));
                Privotec.ShowLibraryError(write ? "PRIVOTEC_WriteSerialNumber" : "PRIVOTEC_ReadSerialNumber", errorCode, this);
            }
        }

        unsafe void ThreadDefault()
        {
            PRIVOTEC_ErrorCodes errorCode = PRIVOTEC_ErrorCodes.PRIVOTEC_EC_UNKNOWN;

            try
            {
                MessageBoxManager.Register();
            }
            catch (NotSupportedException)
            {
                // just ignore the exception
            }

            try
            {
                errorCode = Module1.BLUEBOX_DefaultParameters(Privotec.Handle);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n\n" + ex.ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Only a successful reset reports settings through OnAfterCfg; its IP address and
                // port match the defaults shown by the Ethernet page.
                if (errorCode == PRIVOTEC_ErrorCodes.Success)
                {
                    OnAfterCfg("255", "19200", "8", "1", "None", "192.168.4.200", "3000");
                }
                else
                {
                    OnAfterEnd();
                }
                Invoke(new MethodInvoker(EnableControls));
                Privotec.ShowLibraryError("PRIVOTEC_DefaultParameters", errorCode, this);
            }
        }

        protected override void OnValidityChanged(Object sender, IxreRix.Events.ValidityChangedEventArgs e)
        {
            base.OnValidityChanged(sender, e);
            // Write is allowed only while every registered field, here the serial number box, is
            // valid.
            buttonWrite.Enabled = e.AllValid;
        }

        private void PrivotecSerialNumberUserControl_Load(object sender, EventArgs e)
        {
            DisableControls();
            OnBeforeBegin();
            // Each worker gets en-GB culture, so culture-sensitive formatting on it does not
            // depend on the machine's settings.
            Thread thread = new Thread(ThreadRead);
            thread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            thread.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");
            // Started after Load: under Mono, InvokeRequired holds once the window is made.
            BeginInvoke(new MethodInvoker(thread.Start));
        }

        private void buttonRead_Click(object sender, EventArgs e)
        {
            // The fields stay disabled until the worker's finally block re-enables them, so the
            // box cannot be edited during the library call.
            DisableControls();
            OnBeforeBegin();
            Thread thread = new Thread(ThreadRead);
            thread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            thread.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");
            thread.Start();
        }

        private void buttonWrite_Click(object sender, EventArgs e)
        {
            DisableControls();
            OnBeforeBegin();
            Thread thread = new Thread(ThreadWrite);
            thread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            thread.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");
            thread.Start();
        }

        private void buttonDefault_Click(object sender, EventArgs e)
        {
            DisableControls();
            OnBeforeBegin();
            Thread thread = new Thread(ThreadDefault);
            thread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            thread.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");
            thread.Start();
        }

        protected override void Dispose(Boolean disposing)
        {
            // components is disposed first; the finally block still lets the base release its
            // resources if that throws.
            if (disposing)
            {
                try
                {
                    if (components != null) components.Dispose();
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
