/*
 * A WinForms base control that reads, writes or resets numbered device configuration pages, each
 * held as a 240-byte buffer. Load and the buttons save and disable the controls, call
 * OnBeforeBegin, then start a worker thread. ThreadPages walks the enabled pages and calls the
 * plain, RAM or ROM library function chosen by the combo box. After a successful read it runs
 * UpdateUserControl on the UI thread, and before a write GetDataFields fills the buffers. Derived
 * controls add fields through AddControlToTableLayoutPanel and override these two hooks; the
 * worker and UI share the buffers, the error code and the saved enable states.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using CIniFile;

using IxreRix.Events;

namespace IxreRix
{
    public partial class MyConfigurationUserControl : IxreRix.MyBaseUserControl
    {
        #region Constructors

        /// <summary>
        /// Designer constructor: adding to the container ties disposal to it, but the page arrays
        /// and buffers stay unset, since only the other constructor builds them.
        /// </summary>
        public MyConfigurationUserControl(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        /// <summary>
        /// One 240-byte buffer and one enable flag per page number; pageNo needs at least one entry
        /// because index 0 is set. Example: pageNo {3, 4} gives two zeroed buffers and enable
        /// {true, false}, so reads and writes touch only page 3 until PageEnable changes.
        /// </summary>
        public MyConfigurationUserControl(int[] pageNo, string pageName)
        {
            InitializeComponent();

            this.Text = "PRIVOTEC Show";

            groupBoxConfig.Text = pageName;

            // Index 1 is "ROM" in the item list; the combo box starts hidden, and while hidden
            // ThreadPages ignores this choice and uses the plain functions.
            comboBoxRAMROM.SelectedIndex = 1;

            _arrPageNo = pageNo;

            _arrPageEnable = new bool[pageNo.Length];
            _arrPageEnable[0] = true;

            _lstConfiguration = new List<byte[]>();

            for (int i = 0; i < _arrPageNo.Length; i++)
            {
                _lstConfiguration.Add(new byte[240]);
            }

            for (int i = 0; i < _arrPageNo.Length; i++)
            {
                Array.Clear(_lstConfiguration[i], 0, _lstConfiguration[i].Length);
            }

            // Both warning labels are built here but placed nowhere; a derived control can add
            // them with AddControlToTableLayoutPanel.
            myLabelRAMROMWarning = new MyLabel();
            myLabelRAMROMWarning.Dock = DockStyle.Fill;
            myLabelRAMROMWarning.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            myLabelRAMROMWarning.ForeColor = System.Drawing.Color.Red;
            myLabelRAMROMWarning.Margin = new Padding(15);
            myLabelRAMROMWarning.Name = "myLabelRAMROMWarning";
            myLabelRAMROMWarning.Text = "(*) Writing the parameter takes effect only if done in ROM! Changing the parameter takes effect only after reboot!";
            myLabelRAMROMWarning.TextAlign = ContentAlignment.TopCenter;

            myLabelOnlyROMWarning = new MyLabel();
            myLabelOnlyROMWarning.Dock = DockStyle.Fill;
            myLabelOnlyROMWarning.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            myLabelOnlyROMWarning.ForeColor = System.Drawing.Color.Red;
            myLabelOnlyROMWarning.Margin = new Padding(15);
            myLabelOnlyROMWarning.Name = "myLabelOnlyROMWarning";
            myLabelOnlyROMWarning.Text = "(*) Changing the parameter takes effect only after reboot!";
            myLabelOnlyROMWarning.TextAlign = ContentAlignment.TopCenter;
        }

        #endregion Constructors

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxConfig = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelConfig = new System.Windows.Forms.TableLayoutPanel();
            this.buttonRead = new System.Windows.Forms.Button();
            this.buttonWrite = new System.Windows.Forms.Button();
            this.buttonDefault = new System.Windows.Forms.Button();
            this.comboBoxRAMROM = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanelMain.SuspendLayout();
            this.groupBoxConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 6;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelMain.Controls.Add(this.groupBoxConfig, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.buttonRead, 2, 1);
            this.tableLayoutPanelMain.Controls.Add(this.buttonWrite, 3, 1);
            this.tableLayoutPanelMain.Controls.Add(this.buttonDefault, 4, 1);
            this.tableLayoutPanelMain.Controls.Add(this.comboBoxRAMROM, 1, 1);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 2;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(450, 380);
            this.tableLayoutPanelMain.TabIndex = 5;
            this.tableLayoutPanelMain.SetColumnSpan(this.groupBoxConfig, 6);
            // 
            // groupBoxConfig
            // 
            this.groupBoxConfig.Controls.Add(this.tableLayoutPanelConfig);
            this.groupBoxConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxConfig.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxConfig.Location = new System.Drawing.Point(0, 0);
            this.groupBoxConfig.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.groupBoxConfig.Name = "groupBoxConfig";
            this.groupBoxConfig.Padding = new System.Windows.Forms.Padding(10);
            this.groupBoxConfig.Size = new System.Drawing.Size(450, 328);
            this.groupBoxConfig.TabIndex = 1;
            this.groupBoxConfig.TabStop = false;
            // 
            // tableLayoutPanelConfig
            // 
            this.tableLayoutPanelConfig.AutoScroll = true;
            this.tableLayoutPanelConfig.AutoSize = true;
            this.tableLayoutPanelConfig.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelConfig.ColumnCount = 7;
            this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tableLayoutPanelConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelConfig.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanelConfig.Location = new System.Drawing.Point(10, 25);
            this.tableLayoutPanelConfig.Name = "tableLayoutPanelConfig";
            this.tableLayoutPanelConfig.Padding = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.tableLayoutPanelConfig.RowCount = 1;
            this.tableLayoutPanelConfig.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelConfig.Size = new System.Drawing.Size(430, 293);
            this.tableLayoutPanelConfig.TabIndex = 1;
            // 
            // buttonRead
            // 
            this.buttonRead.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonRead.Location = new System.Drawing.Point(119, 341);
            this.buttonRead.Name = "buttonRead";
            this.buttonRead.Size = new System.Drawing.Size(100, 36);
            this.buttonRead.TabIndex = 3;
            this.buttonRead.Text = "Read";
            this.buttonRead.UseVisualStyleBackColor = true;
            this.buttonRead.Click += new System.EventHandler(this.buttonRead_Click);
            // 
            // buttonWrite
            // 
            this.buttonWrite.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonWrite.Location = new System.Drawing.Point(225, 341);
            this.buttonWrite.Name = "buttonWrite";
            this.buttonWrite.Size = new System.Drawing.Size(100, 36);
            this.buttonWrite.TabIndex = 4;
            this.buttonWrite.Text = "Write";
            this.buttonWrite.UseVisualStyleBackColor = true;
            this.buttonWrite.Click += new System.EventHandler(this.buttonWrite_Click);
            // 
            // buttonDefault
            // 
            this.buttonDefault.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonDefault.Location = new System.Drawing.Point(331, 341);
            this.buttonDefault.Name = "buttonDefault";
            this.buttonDefault.Size = new System.Drawing.Size(100, 36);
            this.buttonDefault.TabIndex = 5;
            this.buttonDefault.Text = "Default";
            this.buttonDefault.UseVisualStyleBackColor = true;
            this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
            // 
            // comboBoxRAMROM
            // 
            this.comboBoxRAMROM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxRAMROM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRAMROM.FormattingEnabled = true;
            this.comboBoxRAMROM.Items.AddRange(new object[] {
            "RAM",
            "ROM"});
            this.comboBoxRAMROM.Location = new System.Drawing.Point(26, 348);
            this.comboBoxRAMROM.Margin = new System.Windows.Forms.Padding(10);
            this.comboBoxRAMROM.Name = "comboBoxRAMROM";
            this.comboBoxRAMROM.Size = new System.Drawing.Size(80, 22);
            this.comboBoxRAMROM.TabIndex = 2;
            this.comboBoxRAMROM.Visible = false;
            // 
            // MyConfigurationUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MyConfigurationUserControl";
            this.Size = new System.Drawing.Size(450, 380);
            this.Load += new System.EventHandler(this.MyConfigurationUserControl_Load);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.groupBoxConfig.ResumeLayout(false);
            this.groupBoxConfig.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code

        #region Protected Methods

        /// <summary>
        /// Lets the worker thread read the combo box's Visible through Invoke, so the value is
        /// taken on the UI thread.
        /// </summary>
        private delegate bool IsControlVisibleDelegate(Control c);

        private bool IsControlVisible(Control c)
        {
            return c.Visible;
        }

        private delegate bool IsRAMSelectedIndexDelegate(ComboBox cb);

        private bool IsRAMSelectedIndex(ComboBox cb)
        {
            // True only for index 0 ("RAM"); index 1 and -1 (no selection) both count as ROM.
            return cb.SelectedIndex == 0 ? true : false;
        }

        #endregion Protected Methods

        #region Public Properties

        /// <summary>
        /// Written by the worker threads and read by ShowLibraryError after each operation.
        /// </summary>
        public PRIVOTEC_ErrorCodes ErrorCode
        {
            get
            {
                return _eErrorCode;
            }
            set
            {
                _eErrorCode = value;
            }
        }

        /// <summary>
        /// Read by index alongside the page numbers, so a replacement array must have at least as
        /// many entries as pages.
        /// </summary>
        public bool[] PageEnable
        {
            get
            {
                return _arrPageEnable;
            }
            set
            {
                _arrPageEnable = value;
            }
        }

        /// <summary>
        /// Exposes the live buffer list; ThreadPages pins entry i for page i, so a replacement
        /// needs one buffer per page number.
        /// </summary>
        public List<byte[]> Configuration
        {
            get
            {
                return _lstConfiguration;
            }
            set
            {
                _lstConfiguration = value;
            }
        }

        /// <summary>
        /// The enable states captured by DisableControls and restored by EnableControls.
        /// </summary>
        public Dictionary<Control, bool> ControlEnable
        {
            get
            {
                return _dicControlEnable;
            }
            set
            {
                _dicControlEnable = value;
            }
        }

        #endregion Public Properties

        #region Protected Methods

        /// <summary>
        /// Looks up every config control in the saved dictionary, so it must follow DisableControls
        /// with no controls added in between, or the lookup throws. Goes through
        /// SetControlEnabledThreadSafe because it runs on the worker thread; the combo box and
        /// buttons come back on unconditionally.
        /// </summary>
        protected virtual void EnableControls()
        {
            foreach (Control c in tableLayoutPanelConfig.Controls)
            {
                Module1.SetControlEnabledThreadSafe(c, _dicControlEnable[c]);
            }

            Module1.SetControlEnabledThreadSafe(comboBoxRAMROM, true);
            Module1.SetControlEnabledThreadSafe(buttonRead, true);
            Module1.SetControlEnabledThreadSafe(buttonWrite, true);
            Module1.SetControlEnabledThreadSafe(buttonDefault, true);
        }

        /// <summary>
        /// Records each config control's Enabled before clearing it, so one a derived control had
        /// disabled stays disabled afterwards. Sets Enabled directly, so it must run on the UI
        /// thread.
        /// </summary>
        protected virtual void DisableControls()
        {
            _dicControlEnable = new Dictionary<Control, bool>();

            foreach (Control c in tableLayoutPanelConfig.Controls)
            {
                _dicControlEnable.Add(c, c.Enabled);
                c.Enabled = false;
            }

            comboBoxRAMROM.Enabled = false;
            buttonRead.Enabled = false;
            buttonWrite.Enabled = false;
            buttonDefault.Enabled = false;
        }

        /// <summary>
        /// Hook run on the UI thread after every enabled page was read successfully, to copy buffer
        /// bytes into the fields; does nothing here.
        /// </summary>
        protected virtual void UpdateUserControl()
        {
        }

        /// <summary>
        /// Hook run on the UI thread before a write, to copy field values into the buffers; does
        /// nothing here.
        /// </summary>
        protected virtual void GetDataFields()
        {
        }

        /// <summary>
        /// Sets the bits of page[index] under mask to those of value, keeping the others: for
        /// fields that share a byte (GetDataFields).
        /// </summary>
        protected static void SetConfigurationBits(byte[] page, int index, int mask, int value)
        {
            // Example: page[index] = 0xAC, mask 0x0F, value 0x05 gives (0xAC & 0xF0) | 0x05 =
            // 0xA5; bits of value outside mask are dropped.
            page[index] = (byte)((page[index] & ~mask) | (value & mask));
        }

        protected virtual unsafe void ThreadDefault()
        {
            Exception exception = null;

            // Set before the call so that a thrown exception leaves PRIVOTEC_EC_UNKNOWN for
            // ShowLibraryError to report.
            _eErrorCode = PRIVOTEC_ErrorCodes.PRIVOTEC_EC_UNKNOWN;

            try
            {
                // A NotSupportedException from registering is swallowed so the reset still runs.
                MessageBoxManager.Register();
            }
            catch (NotSupportedException)
            {
                // just ignore the exception
            }

            try
            {
                // Resets the device as a whole; the page buffers and fields are left as they were.
                _eErrorCode = Module1.BLUEBOX_DefaultConfiguration(Privotec.Handle);
            }
            catch (Exception ex)
            {
                exception = ex;

                MessageBox.Show(exception.Message + "\n\n" + exception.ToString(),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // This runs in finally, so the controls come back on success and on failure
                // alike; OnAfterCfg gets these fixed values only on success.
                if (_eErrorCode == PRIVOTEC_ErrorCodes.Success)
                {
                    OnAfterCfg("255", "19200", "8", "1", "None",
                        "192.168.4.200", "3000");
                }
                else
                {
                    OnAfterEnd();
                }
                EnableControls();

                Privotec.ShowLibraryError("PRIVOTEC_DefaultParameters", _eErrorCode, this);
            }
        }

        /// <summary>
        /// Reads every enabled page into its buffer (RAM or ROM copy as the combo box says, where
        /// it is shown) and shows the values; stops at the first error.
        /// </summary>
        protected virtual void ThreadRead()
        {
            ThreadPages(false);
        }

        /// <summary>
        /// Writes every enabled page buffer whole, as GetDataFields has patched it.
        /// </summary>
        protected virtual void ThreadWrite()
        {
            ThreadPages(true);
        }

        /// <summary>
        /// write picks the direction; function names the call for the error report. Example: combo
        /// box shown, "ROM" selected, write gives "WriteROMConfiguration"; hidden combo box on a
        /// read gives "ReadConfiguration".
        /// </summary>
        private unsafe void ThreadPages(bool write)
        {
            string function = null;
            _eErrorCode = PRIVOTEC_ErrorCodes.PRIVOTEC_EC_UNKNOWN;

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
                // Both values are read once, before the loop, so changing the combo box mid-run
                // does not switch functions between pages.
                bool visible = (bool)Invoke(new IsControlVisibleDelegate(IsControlVisible), comboBoxRAMROM);
                bool ram = (bool)Invoke(new IsRAMSelectedIndexDelegate(IsRAMSelectedIndex), comboBoxRAMROM);
                function = (write ? "Write" : "Read") + (!visible ? "" : ram ? "RAM" : "ROM") + "Configuration";
                // Set to Success so the loop can start; with every page disabled it stays Success
                // and a read still updates the fields.
                _eErrorCode = PRIVOTEC_ErrorCodes.Success;

                // The condition stops at the first non-Success code, leaving later pages
                // untouched.
                for (int i = 0; i < _arrPageNo.Length && _eErrorCode == PRIVOTEC_ErrorCodes.Success; i++)
                {
                    if (!_arrPageEnable[i])
                    {
                        continue;
                    }
                    // fixed pins the buffer so the garbage collector cannot move it while the
                    // native call uses the pointer.
                    fixed (byte* page = _lstConfiguration[i])
                    {
                        if (!visible)
                        {
                            _eErrorCode = write ? Module1.BLUEBOX_WriteConfiguration(Privotec.Handle, _arrPageNo[i], page) : Module1.BLUEBOX_ReadConfiguration(Privotec.Handle, _arrPageNo[i], page);
                        }
                        else if (ram)
                        {
                            _eErrorCode = write ? Module1.BLUEBOX_WriteRAMConfiguration(Privotec.Handle, _arrPageNo[i], page) : Module1.BLUEBOX_ReadRAMConfiguration(Privotec.Handle, _arrPageNo[i], page);
                        }
                        else
                        {
                            _eErrorCode = write ? Module1.BLUEBOX_WriteROMConfiguration(Privotec.Handle, _arrPageNo[i], page) : Module1.BLUEBOX_ReadROMConfiguration(Privotec.Handle, _arrPageNo[i], page);
                        }
                    }
                }

                // Pages read before a failure keep their new bytes in the buffers, but the fields
                // are refreshed only when all succeeded.
                if (!write && _eErrorCode == PRIVOTEC_ErrorCodes.Success)
                {
                    Invoke(new MethodInvoker(UpdateUserControl));
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message + "\n\n" + exception.ToString(),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on success, error and exception; if Invoke threw before function was set,
                // the report name is just "PRIVOTEC_".
                OnAfterEnd();
                EnableControls();
                Privotec.ShowLibraryError("PRIVOTEC_" + function, _eErrorCode, this);
            }
        }

        #endregion Protected Methods

        #region Public Methods

        /// <summary>
        /// Suspending layout makes the add and the column span take effect in one layout pass.
        /// </summary>
        public void AddControlToTableLayoutPanel(Control control, int column, int row, int columnSpan)
        {
            tableLayoutPanelConfig.SuspendLayout();
            tableLayoutPanelConfig.Controls.Add(control, column, row);
            tableLayoutPanelConfig.SetColumnSpan(control, columnSpan);
            tableLayoutPanelConfig.ResumeLayout();
        }

        #endregion Public Methods

        #region Event-Handling Methods

        protected override void OnValidityChanged(object sender, ValidityChangedEventArgs e)
        {
            base.OnValidityChanged(sender, e);

            // Write is allowed only while the base reports every field valid.
            buttonWrite.Enabled = e.AllValid;
        }

        /// <summary>
        /// Starts the first read automatically, with controls disabled as for a button click.
        /// </summary>
        protected virtual void MyConfigurationUserControl_Load(object sender, EventArgs e)
        {
            DisableControls();
            OnBeforeBegin();

            Thread thread = new Thread(ThreadRead);
            // The worker runs under en-GB so culture-dependent formatting done on it does not
            // follow the user's settings.
            thread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            thread.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");
            // Started after Load: under Mono, InvokeRequired holds once the window is made.
            BeginInvoke(new MethodInvoker(thread.Start));
        }

        protected virtual void buttonRead_Click(object sender, EventArgs e)
        {
            DisableControls();
            OnBeforeBegin();

            Thread thread = new Thread(ThreadRead);
            thread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            thread.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");
            thread.Start();
        }

        /// <summary>
        /// GetDataFields runs first, on the UI thread and before anything is disabled, so the
        /// buffers hold the field values when the worker writes them.
        /// </summary>
        protected virtual void buttonWrite_Click(object sender, EventArgs e)
        {
            GetDataFields();
            DisableControls();
            OnBeforeBegin();

            Thread thread = new Thread(ThreadWrite);
            thread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            thread.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");
            thread.Start();
        }

        /// <summary>
        /// Resets the device on a worker thread; on success ThreadDefault passes fixed values to
        /// OnAfterCfg instead of calling OnAfterEnd.
        /// </summary>
        protected virtual void buttonDefault_Click(object sender, EventArgs e)
        {
            DisableControls();
            OnBeforeBegin();

            Thread thread = new Thread(ThreadDefault);
            thread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            thread.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");
            thread.Start();
        }

        #endregion Event-Handling Methods

        #region Helper Methods

        /// <summary>
        /// Disposes the designer container only on an explicit dispose; the base dispose runs in
        /// finally so it happens even if that throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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

        #endregion Helper Methods

        #region Protected Fields

        protected System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;

        protected System.Windows.Forms.GroupBox groupBoxConfig;

        protected System.Windows.Forms.TableLayoutPanel tableLayoutPanelConfig;

        protected System.Windows.Forms.Button buttonRead;

        protected System.Windows.Forms.Button buttonWrite;

        protected System.Windows.Forms.Button buttonDefault;

        protected System.Windows.Forms.ComboBox comboBoxRAMROM;

        protected MyLabel myLabelRAMROMWarning;

        protected MyLabel myLabelOnlyROMWarning;

        #endregion Protected Fields

        #region Private Fields

        private System.ComponentModel.Container components;

        /// <summary>
        /// Device page numbers; index i matches the enable flag and buffer at index i.
        /// </summary>
        private int[] _arrPageNo;

        private bool[] _arrPageEnable;

        /// <summary>
        /// One buffer per page, shared between the UI-thread hooks and the worker thread.
        /// </summary>
        private List<byte[]> _lstConfiguration;

        private PRIVOTEC_ErrorCodes _eErrorCode;

        private Dictionary<Control, bool> _dicControlEnable;

        #endregion Private Fields
    }
}
