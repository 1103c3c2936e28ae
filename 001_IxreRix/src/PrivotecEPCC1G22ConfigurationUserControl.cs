/*
 * Builds a panel that reads, writes or resets a 14-byte EPC C1G2 2 parameter block on a device
 * through Module1 calls, and shows a live preview of the ID the settings describe. The constructor
 * creates the field controls but places them in the layout only for the listed command strings;
 * the Contains checks elsewhere use that placement to decide what to pack and preview. Load and
 * the Read button start a worker thread that fills EPCC1G22Parameters and marshals
 * UpdateEPCC1G22Parameters back to the UI thread. Write packs the controls into that same buffer
 * before its thread starts. Every operation disables the controls and raises BeforeBegin first,
 * then re-enables them and raises AfterEnd or AfterCfg from the worker thread.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;

namespace IxreRix
{
    public partial class PrivotecEPCC1G22ConfigurationUserControl : UserControl
    {
        /// <summary>
        /// Row 0 holds the group box; the constructor replaces its height of 100 with one computed
        /// from the config rows.
        /// </summary>
        private TableLayoutPanel tableLayoutPanelMain;
        private GroupBox groupBoxConfig;
        /// <summary>
        /// Starts with a single 40-pixel row; the constructor adds seven more when the command is
        /// recognised. Membership of a control in this panel is what buttonWrite_Click and
        /// UpdateIDLength test.
        /// </summary>
        private TableLayoutPanel tableLayoutPanelConfig;
        private Button buttonRead;
        private Button buttonWrite;
        private Button buttonDefault;
        private ToolTip ConfigToolTip;
        private System.ComponentModel.IContainer components;
        private Label labelPassword;
        private HexTextBox hexTextBoxPassword;
        private Label labelBank;
        /// <summary>
        /// Each row maps a bank code (Id, the byte stored at offset 4) to its display text. Lookups
        /// go by the combo box text, because the codes are not consecutive.
        /// </summary>
        private DataTable dataTableBank;
        private ComboBox comboBoxBank;
        private Label labelAddress;
        private TextBox textBoxAddress;
        private Label labelBlocks;
        /// <summary>
        /// Filled with the integers 0 to 32, so SelectedIndex equals the block count and is stored
        /// directly as a byte.
        /// </summary>
        private ComboBox comboBoxBlocks;
        private Label labelEPC;
        /// <summary>
        /// Index i corresponds to bit i of byte 10: 0 is PC, 1 is EPC, 2 is CRC.
        /// </summary>
        private CheckBox[] checkBoxEPC;
        private Label labelInfo;

        public event BeforeBeginEventHandler BeforeBegin;

        protected virtual void OnBeforeBegin()
        {
            // Copying to a local means a handler removed by another thread after the null check is
            // still safe to call.
            BeforeBeginEventHandler handler = BeforeBegin;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        public event AfterEndEventHandler AfterEnd;

        protected virtual void OnAfterEnd()
        {
            // Raised from the worker threads' finally blocks, so handlers run off the UI thread.
            AfterEndEventHandler handler = AfterEnd;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        public event AfterCfgEventHandler AfterCfg;

        /// <summary>
        /// All values are passed as strings and wrapped in AfterCfgEventArgs for subscribers.
        /// </summary>
        protected virtual void OnAfterCfg(string Address, string BaudRate, string DataBits, string StopBits, string Parity, string IP, string Port)
        {
            AfterCfgEventHandler handler = AfterCfg;
            if (handler != null)
            {
                handler(this, new AfterCfgEventArgs(Address, BaudRate, DataBits, StopBits, Parity, IP, Port));
            }
        }

        #region PRIVATE_FIELDS
        /// <summary>
        /// Shared between the UI thread, which packs it before a write, and the worker, which hands
        /// it to the device. Layout: bytes 0-3 password, 4 bank code, 5-8 address in big-endian
        /// order, 9 block count, 10 PC/EPC/CRC bit mask. Bytes 11-13 are left zero by the packing
        /// and not shown after a read.
        /// </summary>
        private byte[] EPCC1G22Parameters;
        #endregion

        #region PUBLIC_INSTANCE_METHODS
        /// <summary>
        /// Command selects which fields appear; any other string leaves the config panel empty and
        /// the bank table without rows.
        /// </summary>
        public PrivotecEPCC1G22ConfigurationUserControl(string Command)
        {
            // Set only after every step succeeds; if an exception escapes first, the finally block
            // disposes the partly built control before the exception propagates.
            bool constructed = false;
            try
            {
                InitializeComponent();

                this.Text = "PRIVOTEC Show";

                // Pinned and passed to the device calls in ThreadParameters, which expect 14
                // bytes.
                EPCC1G22Parameters = new byte[14];

                try
                {
                    //------------------------- PASSWORD

                    labelPassword = new Label();
                    labelPassword.AutoSize = true;
                    labelPassword.Dock = DockStyle.Bottom;
                    labelPassword.Margin = new Padding(3, 0, 3, 8);
                    labelPassword.Name = "labelPassword";
                    labelPassword.TabIndex = 1;
                    labelPassword.Text = "Password:";
                    labelPassword.TextAlign = ContentAlignment.MiddleLeft;

                    hexTextBoxPassword = new HexTextBox();
                    hexTextBoxPassword.Dock = DockStyle.Bottom;
                    hexTextBoxPassword.Name = "hexTextBoxPassword";
                    hexTextBoxPassword.TabIndex = 1;
                    // Four bytes, which buttonWrite_Click copies to offsets 0-3.
                    hexTextBoxPassword.MaxBytes = 4;
                    hexTextBoxPassword.Text = "00 00 00 00";
                    hexTextBoxPassword.TextAlign = HorizontalAlignment.Center;

                    //------------------------- BANK

                    labelBank = new Label();
                    labelBank.AutoSize = true;
                    labelBank.Dock = DockStyle.Bottom;
                    labelBank.Margin = new Padding(3, 0, 3, 8);
                    labelBank.Name = "labelBank";
                    labelBank.TabIndex = 1;
                    labelBank.Text = "Bank:";
                    labelBank.TextAlign = ContentAlignment.MiddleLeft;

                    // Create an unbound DataTable to hold the BankMode List;
                    // BankMode List will be the data source for the ComboBox.
                    dataTableBank = new DataTable("InventoryMode");
                    // Id is Int32 so that SelectedValue can be compared with the int cast in
                    // UpdateEPCC1G22Parameters.
                    dataTableBank.Columns.Add("Id", System.Type.GetType("System.Int32"));
                    dataTableBank.Columns.Add("Value", System.Type.GetType("System.String"));

                    // Create a ComboBox.
                    comboBoxBank = new ComboBox();
                    comboBoxBank.Dock = DockStyle.Bottom;
                    comboBoxBank.DropDownStyle = ComboBoxStyle.DropDownList;
                    comboBoxBank.Name = "comboBoxBank";
                    comboBoxBank.TabIndex = 1;

                    // Set the DataSource to the DataTable.  
                    comboBoxBank.DataSource = dataTableBank;

                    // Set the DisplayMember and ValueMember properties.
                    comboBoxBank.DisplayMember = "Value";
                    comboBoxBank.ValueMember = "Id";

                    // Each input's change handler calls UpdateIDLength, so the preview label
                    // follows every edit.
                    comboBoxBank.SelectedIndexChanged += comboBoxBank_SelectedIndexChanged;

                    //------------------------- ADDRESS

                    labelAddress = new Label();
                    labelAddress.AutoSize = true;
                    labelAddress.Dock = DockStyle.Bottom;
                    labelAddress.Margin = new Padding(3, 0, 3, 8);
                    labelAddress.Name = "labelAddress";
                    labelAddress.TabIndex = 1;
                    labelAddress.Text = "Address:";
                    labelAddress.TextAlign = ContentAlignment.MiddleLeft;

                    textBoxAddress = new TextBox();
                    textBoxAddress.Dock = DockStyle.Bottom;
                    textBoxAddress.Name = "textBoxAddress";
                    textBoxAddress.TabIndex = 1;
                    textBoxAddress.Text = "0";

                    // The handler filters keystrokes to digits and backspace, so Convert.ToUInt32
                    // in buttonWrite_Click mostly sees digits; an empty box still fails there.
                    textBoxAddress.KeyPress += textBoxAddress_KeyPress;

                    //------------------------- LENGTH

                    labelBlocks = new Label();
                    labelBlocks.AutoSize = true;
                    labelBlocks.Dock = DockStyle.Bottom;
                    labelBlocks.Margin = new Padding(3, 0, 3, 8);
                    labelBlocks.Name = "labelBlocks";
                    labelBlocks.TabIndex = 1;
                    labelBlocks.Text = "Blocks Nr.:";
                    labelBlocks.TextAlign = ContentAlignment.MiddleLeft;

                    comboBoxBlocks = new ComboBox();
                    comboBoxBlocks.Dock = DockStyle.Bottom;
                    comboBoxBlocks.DropDownStyle = ComboBoxStyle.DropDownList;
                    comboBoxBlocks.Name = "comboBoxBlocks";
                    comboBoxBlocks.TabIndex = 1;

                    // 33 items, 0 through 32 inclusive.
                    for (int i = 0; i <= 32; i++)
                    {
                        comboBoxBlocks.Items.Add(i);
                    }

                    comboBoxBlocks.SelectedIndexChanged += comboBoxBlocks_SelectedIndexChanged;

                    //------------------------- EPC

                    labelEPC = new Label();
                    labelEPC.AutoSize = true;
                    labelEPC.Dock = DockStyle.Bottom;
                    labelEPC.Margin = new Padding(3, 0, 3, 8);
                    labelEPC.Name = "labelEPC";
                    labelEPC.TabIndex = 1;
                    labelEPC.Text = "EPC Bank:";
                    labelEPC.TextAlign = ContentAlignment.MiddleLeft;

                    // Every box shares one CheckedChanged handler; the texts below follow the bit
                    // order of byte 10.
                    checkBoxEPC = new CheckBox[3];
                    for (int n = 0; n < checkBoxEPC.Length; n++)
                    {
                        checkBoxEPC[n] = new CheckBox();
                        checkBoxEPC[n].AutoSize = true;
                        checkBoxEPC[n].Dock = DockStyle.Bottom;
                        checkBoxEPC[n].Name = "checkBoxEPC_" + n;
                        checkBoxEPC[n].TabIndex = 1;
                        checkBoxEPC[n].TextAlign = ContentAlignment.MiddleLeft;
                        checkBoxEPC[n].CheckedChanged += checkBoxEPC_CheckedChanged;
                    }
                    checkBoxEPC[2].Text = "CRC";
                    checkBoxEPC[1].Text = "EPC";
                    checkBoxEPC[0].Text = "PC";

                    //------------------------- ID

                    labelInfo = new Label();
                    labelInfo.AutoSize = true;
                    labelInfo.Dock = DockStyle.Bottom;
                    labelInfo.Margin = new Padding(3, 0, 3, 8);
                    labelInfo.Name = "labelInfo";
                    labelInfo.TabIndex = 1;
                    labelInfo.Text = "==> ID = ";
                    labelInfo.TextAlign = ContentAlignment.MiddleCenter;

                    // Only these commands fill the bank list and place the controls; for any other
                    // command the packing and preview skip every field.
                    if (Command == "bbgen2_basic_uhf_short_single_epc_c1g2_2_configuration" ||
                        Command == "privotec_oem_uhf_epc_c1g2_2_configuration" ||
                        Command == "bbgen2_industrial_uhf_mid_single_epc_c1g2_2_configuration" ||
                        Command == "bbgen2_industrial_uhf_long_quad_epc_c1g2_2_configuration" ||
                        Command == "bbgen2_desktop_uhf_epc_c1g2_2_configuration" ||
                        Command == "privotec_cx_uhf_long_dual_epc_c1g2_2_configuration" ||
                        Command == "privotec_cx_uhf_long_single_epc_c1g2_2_configuration" ||
                        Command == "privotec_cx_uhf_mid_single_epc_c1g2_2_configuration")
                    {
                        tableLayoutPanelConfig.Controls.Add(labelPassword, 0, 0);

                        tableLayoutPanelConfig.Controls.Add(hexTextBoxPassword, 1, 0);
                        tableLayoutPanelConfig.SetColumnSpan(hexTextBoxPassword, 4);

                        // Codes 0, 2 and 3 are added; 1 is not offered. This is why the code looks
                        // banks up by text instead of using SelectedIndex.
                        DataRow dataRow = dataTableBank.NewRow();
                        dataRow["Id"] = 0;
                        dataRow["Value"] = "Reserved";
                        dataTableBank.Rows.Add(dataRow);

                        dataRow = dataTableBank.NewRow();
                        dataRow["Id"] = 2;
                        dataRow["Value"] = "TID";
                        dataTableBank.Rows.Add(dataRow);

                        dataRow = dataTableBank.NewRow();
                        dataRow["Id"] = 3;
                        dataRow["Value"] = "User";
                        dataTableBank.Rows.Add(dataRow);

                        tableLayoutPanelConfig.Controls.Add(labelBank, 0, 1);
                        tableLayoutPanelConfig.Controls.Add(comboBoxBank, 1, 1);


                        tableLayoutPanelConfig.Controls.Add(labelAddress, 0, 2);
                        tableLayoutPanelConfig.Controls.Add(textBoxAddress, 1, 2);

                        tableLayoutPanelConfig.Controls.Add(labelBlocks, 3, 2);
                        tableLayoutPanelConfig.Controls.Add(comboBoxBlocks, 4, 2);

                        tableLayoutPanelConfig.Controls.Add(labelEPC, 0, 3);
                        tableLayoutPanelConfig.Controls.Add(checkBoxEPC[0], 1, 3);
                        tableLayoutPanelConfig.Controls.Add(checkBoxEPC[1], 1, 4);
                        tableLayoutPanelConfig.Controls.Add(checkBoxEPC[2], 1, 5);

                        tableLayoutPanelConfig.Controls.Add(labelInfo, 0, 6);
                        tableLayoutPanelConfig.SetColumnSpan(labelInfo, 5);

                        // Row 0 carries the password field; the six fixed rows and the final
                        // filler row are added below.
                        tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        // After these seven additions RowCount is 8 and RowStyles holds 8 entries;
                        // the last one, at Percent 100, takes the leftover space.
                        tableLayoutPanelConfig.RowCount = tableLayoutPanelConfig.RowCount + 1;
                        tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));

                        tableLayoutPanelConfig.RowCount = tableLayoutPanelConfig.RowCount + 1;
                        tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));

                        tableLayoutPanelConfig.RowCount = tableLayoutPanelConfig.RowCount + 1;
                        tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));

                        tableLayoutPanelConfig.RowCount = tableLayoutPanelConfig.RowCount + 1;
                        tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 25));

                        tableLayoutPanelConfig.RowCount = tableLayoutPanelConfig.RowCount + 1;
                        tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 25));

                        tableLayoutPanelConfig.RowCount = tableLayoutPanelConfig.RowCount + 1;
                        tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));

                        tableLayoutPanelConfig.RowCount = tableLayoutPanelConfig.RowCount + 1;
                        tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));

                    }

                    //------------------------- GENERIC PURPOSE

                    float controlPanelHeight = 50;
                    for (int n = 0; n < tableLayoutPanelConfig.RowStyles.Count - 1; n++)
                    {
                        controlPanelHeight += tableLayoutPanelConfig.RowStyles[n].Height;
                    }

                    // Sizes the group box row of the main table so the buttons sit directly under
                    // the config fields.
                    tableLayoutPanelMain.RowStyles[0].Height = controlPanelHeight;
                }
                catch (Exception ex)
                {
                    // Layout errors are reported but do not abort construction; constructed is
                    // still set, so the control survives with whatever layout was built.
                    MessageBox.Show(ex.Message + "\n\n" + ex.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }
        #endregion

        #region PRIVATE_METHODS

        /// <summary>
        /// components owns the ToolTip; the finally block runs base disposal even if that step
        /// throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// The main table has five columns: Read, Write and Default sit in the three fixed
        /// 100-pixel columns of row 1, and the group box spans all five columns of row 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxConfig = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelConfig = new System.Windows.Forms.TableLayoutPanel();
            this.buttonRead = new System.Windows.Forms.Button();
            this.buttonWrite = new System.Windows.Forms.Button();
            this.buttonDefault = new System.Windows.Forms.Button();
            this.ConfigToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanelMain.SuspendLayout();
            this.groupBoxConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 5;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelMain.Controls.Add(this.groupBoxConfig, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.buttonRead, 1, 1);
            this.tableLayoutPanelMain.Controls.Add(this.buttonWrite, 2, 1);
            this.tableLayoutPanelMain.Controls.Add(this.buttonDefault, 3, 1);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 3;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(450, 300);
            this.tableLayoutPanelMain.TabIndex = 2;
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
            this.groupBoxConfig.Size = new System.Drawing.Size(450, 90);
            this.groupBoxConfig.TabIndex = 1;
            this.groupBoxConfig.TabStop = false;
            this.groupBoxConfig.Text = "EPC C1G2 2 Configuration";
            // 
            // tableLayoutPanelConfig
            // 
            this.tableLayoutPanelConfig.ColumnCount = 5;
            this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanelConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelConfig.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanelConfig.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanelConfig.Name = "tableLayoutPanelConfig";
            this.tableLayoutPanelConfig.Padding = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.tableLayoutPanelConfig.RowCount = 1;
            this.tableLayoutPanelConfig.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanelConfig.Size = new System.Drawing.Size(444, 69);
            this.tableLayoutPanelConfig.TabIndex = 0;
            // 
            // buttonRead
            // 
            this.buttonRead.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonRead.Location = new System.Drawing.Point(78, 103);
            this.buttonRead.Name = "buttonRead";
            this.buttonRead.Size = new System.Drawing.Size(94, 34);
            this.buttonRead.TabIndex = 2;
            this.buttonRead.Text = "Read";
            this.buttonRead.UseVisualStyleBackColor = true;
            this.buttonRead.Click += new System.EventHandler(this.buttonRead_Click);
            // 
            // buttonWrite
            // 
            this.buttonWrite.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonWrite.Location = new System.Drawing.Point(178, 103);
            this.buttonWrite.Name = "buttonWrite";
            this.buttonWrite.Size = new System.Drawing.Size(94, 34);
            this.buttonWrite.TabIndex = 3;
            this.buttonWrite.Text = "Write";
            this.buttonWrite.UseVisualStyleBackColor = true;
            this.buttonWrite.Click += new System.EventHandler(this.buttonWrite_Click);
            // 
            // buttonDefault
            // 
            this.buttonDefault.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonDefault.Location = new System.Drawing.Point(278, 103);
            this.buttonDefault.Name = "buttonDefault";
            this.buttonDefault.Size = new System.Drawing.Size(94, 34);
            this.buttonDefault.TabIndex = 4;
            this.buttonDefault.Text = "Default";
            this.buttonDefault.UseVisualStyleBackColor = true;
            this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
            // 
            // PrivotecEPCC1G22ConfigurationUserControl
            // 
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PrivotecEPCC1G22ConfigurationUserControl";
            this.Size = new System.Drawing.Size(450, 300);
            this.Load += new System.EventHandler(this.PrivotecCfgUserControl_Load);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.groupBoxConfig.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Performs the same read as buttonRead_Click automatically when the control first loads,
        /// so the fields show the device's current values.
        /// </summary>
        private void PrivotecCfgUserControl_Load(object sender, EventArgs e)
        {
            try
            {
                DisableControls();
                OnBeforeBegin();

                Thread threadRead = new Thread(ThreadRead);
                // Both thread cultures are fixed, so number and text formatting on the worker does
                // not depend on the user's locale; every thread start in this class does the same.
                threadRead.CurrentCulture = new CultureInfo("en-GB");
                threadRead.CurrentUICulture = new CultureInfo("en-GB");
                // Started after Load: under Mono, InvokeRequired holds once the window is made.
                BeginInvoke(new MethodInvoker(threadRead.Start));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n\n" + ex.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        /// <summary>
        /// Uses the thread-safe helper because the workers call this from their finally blocks;
        /// disabling the group box also disables every config field inside it.
        /// </summary>
        private void EnableControls()
        {
            Module1.SetControlEnabledThreadSafe(buttonRead, true);
            Module1.SetControlEnabledThreadSafe(buttonWrite, true);
            Module1.SetControlEnabledThreadSafe(buttonDefault, true);

            Module1.SetControlEnabledThreadSafe(groupBoxConfig, true);
        }

        private void DisableControls()
        {
            Module1.SetControlEnabledThreadSafe(buttonRead, false);
            Module1.SetControlEnabledThreadSafe(buttonWrite, false);
            Module1.SetControlEnabledThreadSafe(buttonDefault, false);

            Module1.SetControlEnabledThreadSafe(groupBoxConfig, false);
        }

        
        private unsafe void ThreadDefault()
        {
            Exception ex = null;
            // Starts as a non-success code, so if the call throws, the finally block takes the
            // failure path and reports this code.
            PRIVOTEC_ErrorCodes errorCode = PRIVOTEC_ErrorCodes.MAX_NUMBER_OF_PRIVOTEC_INSTANCES_REACHED;
            MessageBoxManager.Register();
            try
            {
                errorCode = Module1.BLUEBOX_DefaultConfiguration(Privotec.Handle);
            }
            catch (Exception e)
            {
                ex = e;
                MessageBox.Show(ex.Message + "\n\n" + ex.ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs even when the call throws. AfterCfg tells the defaults only when the reset
                // succeeded, else AfterEnd; the controls are always re-enabled.
                if (errorCode == PRIVOTEC_ErrorCodes.Success)
                {
                    // On success, subscribers receive this fixed set of values as the device's new
                    // configuration in place of AfterEnd.
                    OnAfterCfg("255", "19200", "8", "1", "None", "192.168.4.200", "3000");
                }
                else
                {
                    OnAfterEnd();
                }
                EnableControls();
                // Called after the controls are re-enabled, and with either outcome's error code.
                Privotec.ShowLibraryError("PRIVOTEC_DefaultParameters", errorCode, this);
            }
        }

        /// <summary>
        /// ThreadStart wrapper for reading; it takes no arguments, so the direction is fixed here.
        /// </summary>
        private void ThreadRead()
        {
            ThreadParameters(false);
        }

        private void ThreadWrite()
        {
            ThreadParameters(true);
        }

        /// <summary>
        /// Reads the EPC C1G2 2 block into the panel's controls, or writes the block
        /// buttonWrite_Click packed.
        /// </summary>
        private unsafe void ThreadParameters(bool write)
        {
            // A non-success start value, so an exception before the device call still reaches
            // ShowLibraryError as a failure.
            PRIVOTEC_ErrorCodes errorCode = PRIVOTEC_ErrorCodes.MAX_NUMBER_OF_PRIVOTEC_INSTANCES_REACHED;
            try
            {
                // A NotSupportedException from registration is swallowed so the transfer still
                // runs.
                MessageBoxManager.Register();
            }
            catch (NotSupportedException)
            {
                // just ignore the exception
            }
            try
            {
                // Pins the buffer so the native call gets a stable pointer; the pointer is valid
                // only inside this block.
                fixed (byte* parameters = EPCC1G22Parameters)
                {
                    errorCode = write ? Module1.BLUEBOX_WriteEPCC1G22Parameters(Privotec.Handle, parameters) : Module1.BLUEBOX_ReadEPCC1G22Parameters(Privotec.Handle, parameters);
                }
                if (!write && errorCode == PRIVOTEC_ErrorCodes.Success)
                {
                    // Invoke is synchronous, so the controls are updated on their owning thread
                    // before this worker moves on to its finally block. A write leaves the fields
                    // as they are.
                    Invoke(new MethodInvoker(UpdateEPCC1G22Parameters));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n\n" + ex.ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on success, failure or exception: AfterEnd first, then the controls come
                // back, then any library error is shown.
                OnAfterEnd();
                EnableControls();
                Privotec.ShowLibraryError(write ? "PRIVOTEC_WriteEPCC1G22Parameters" : "PRIVOTEC_ReadEPCC1G22Parameters", errorCode, this);
            }
        }

        /// <summary>
        /// Shows the block in the controls, the inverse of buttonWrite_Click's packing.
        /// </summary>
        private void UpdateEPCC1G22Parameters()
        {
            // Decodes the buffer in the same layout that buttonWrite_Click encodes.
            hexTextBoxPassword.WriteBytes(new byte[] { EPCC1G22Parameters[0], EPCC1G22Parameters[1], EPCC1G22Parameters[2], EPCC1G22Parameters[3] });
            // Matches against the Int32 Id column, so the byte is cast to int and not boxed as a
            // byte.
            comboBoxBank.SelectedValue = (int)EPCC1G22Parameters[4];
            // Rebuilds the big-endian address; bytes 00 00 01 02 give 258. The uint cast keeps a
            // high byte of 0x80 or more from showing as a negative int.
            textBoxAddress.Text = ((uint)(EPCC1G22Parameters[5] << 24 | EPCC1G22Parameters[6] << 16 | EPCC1G22Parameters[7] << 8 | EPCC1G22Parameters[8])).ToString();
            // The block byte must be 0 to 32 to match an item index.
            comboBoxBlocks.SelectedIndex = EPCC1G22Parameters[9];
            for (int i = 0; i < checkBoxEPC.Length; i++)
            {
                // Bit i of the mask sets box i; a mask of 5 checks PC and CRC.
                checkBoxEPC[i].Checked = (EPCC1G22Parameters[10] & (1 << i)) != 0;
            }

            // Called once here, after all fields are set, so the final preview reflects the whole
            // block.
            UpdateIDLength();
        }

        /// <summary>
        /// Builds the preview text from the fields that are in the panel: the checked PC, EPC and
        /// CRC parts, then a bank tag. For example, with PC and EPC checked, TID, address 4 and 3
        /// blocks, end = 3*2+4-1 = 9, giving "==&gt; ID =
        /// &lt;PC&gt;&lt;EPC&gt;&lt;TID:4&gt;...&lt;TID:9&gt;".
        /// </summary>
        private void UpdateIDLength()
        {
            string reqId = "==> ID = ";

            if (tableLayoutPanelConfig.Controls.Contains(checkBoxEPC[0]) && checkBoxEPC[0].Checked)
            {
                reqId += "<PC>";
            }

            if (tableLayoutPanelConfig.Controls.Contains(checkBoxEPC[1]) && checkBoxEPC[1].Checked)
            {
                reqId += "<EPC>";
            }

            if (tableLayoutPanelConfig.Controls.Contains(checkBoxEPC[2]) && checkBoxEPC[2].Checked)
            {
                reqId += "<CRC>";
            }

            if (tableLayoutPanelConfig.Controls.Contains(comboBoxBank))
            {
                // Resolves the bank code from the displayed text through the table, matching the
                // packing in buttonWrite_Click.
                byte currentBankCode = Convert.ToByte(dataTableBank.Select(String.Format("Value = '{0}'", comboBoxBank.Text))[0]["Id"]);
                uint start;
                switch ((PRIVOTEC_EPC_C1G2_2_BankTypes)currentBankCode)
                {
                    case PRIVOTEC_EPC_C1G2_2_BankTypes.RESERVED:
                        // A range is shown only for more than one block with a numeric address; 0
                        // or 1 blocks, or an address that fails to parse, show the start tag
                        // alone.
                        if (comboBoxBlocks.SelectedIndex > 1 && uint.TryParse(textBoxAddress.Text, out start))
                        {
                            // Each block spans two address units, so the last unit is start +
                            // blocks*2 - 1.
                            uint end = Convert.ToUInt32(comboBoxBlocks.SelectedIndex * 2) + start - 1;
                            reqId += "<Reserved:" + textBoxAddress.Text + ">...<Reserved:" + end + ">";
                        }
                        else
                        {
                            reqId += "<Reserved:" + textBoxAddress.Text + ">";
                        }
                        break;

                    case PRIVOTEC_EPC_C1G2_2_BankTypes.TID:
                        // A block count of 0 has a special meaning only for TID, shown as Auto;
                        // for the other banks it falls into the single-tag branch.
                        if (comboBoxBlocks.SelectedIndex == 0)
                        {
                            reqId += "<TID:Auto>";
                        }
                        else if (comboBoxBlocks.SelectedIndex > 1 && uint.TryParse(textBoxAddress.Text, out start))
                        {
                            uint end = Convert.ToUInt32(comboBoxBlocks.SelectedIndex * 2) + start - 1;
                            reqId += "<TID:" + textBoxAddress.Text + ">...<TID:" + end + ">";
                        }
                        else
                        {
                            reqId += "<TID:" + textBoxAddress.Text + ">";
                        }
                        break;

                    case PRIVOTEC_EPC_C1G2_2_BankTypes.USR:
                        if (comboBoxBlocks.SelectedIndex > 1 && uint.TryParse(textBoxAddress.Text, out start))
                        {
                            uint end = Convert.ToUInt32(comboBoxBlocks.SelectedIndex * 2) + start - 1;
                            reqId += "<User:" + textBoxAddress.Text + ">...<User:" + end + ">";
                        }
                        else
                        {
                            reqId += "<User:" + textBoxAddress.Text + ">";
                        }
                        break;

                    // An unrecognised bank code adds no bank tag.
                    default:
                        break;
                }
            }
            
            labelInfo.Text = reqId;
        }
        #endregion

        #region EVENT_HANDLER        
        /// <summary>
        /// Disables the controls and raises BeforeBegin on the UI thread before the worker starts,
        /// so it pairs with the AfterEnd raised in the worker's finally block.
        /// </summary>
        private void buttonRead_Click(object sender, EventArgs e)
        {
            try
            {
                DisableControls();
                OnBeforeBegin();

                Thread threadRead = new Thread(ThreadRead);
                threadRead.CurrentCulture = new CultureInfo("en-GB");
                threadRead.CurrentUICulture = new CultureInfo("en-GB");
                threadRead.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n\n" + ex.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonWrite_Click(object sender, EventArgs e)
        {
            try
            {
                // clear parameters
                Array.Clear(EPCC1G22Parameters, 0, EPCC1G22Parameters.Length);

                // set password
                if (tableLayoutPanelConfig.Controls.Contains(hexTextBoxPassword))
                {
                    // ReadBytes supplies the four password bytes for offsets 0-3.
                    Array.Copy(hexTextBoxPassword.ReadBytes(), EPCC1G22Parameters, 4);
                }

                // set bank
                if (tableLayoutPanelConfig.Controls.Contains(comboBoxBank))
                {
                    // The display text selects the row; its Id becomes the bank byte.
                    DataRow[] dataRow = dataTableBank.Select(String.Format("Value = '{0}'", comboBoxBank.Text));
                    EPCC1G22Parameters[4] = Convert.ToByte(dataRow[0]["Id"]);
                }

                // set address
                if (tableLayoutPanelConfig.Controls.Contains(textBoxAddress))
                {
                    // Throws on an empty box or a value above uint range; the catch below then
                    // reports it, and no thread starts because the controls are disabled only
                    // after packing.
                    uint value = Convert.ToUInt32(textBoxAddress.Text);
                    // Big-endian split: 258 becomes 00 00 01 02 at offsets 5-8.
                    EPCC1G22Parameters[5] = Convert.ToByte((value >> 24) & 0xff);
                    EPCC1G22Parameters[6] = Convert.ToByte((value >> 16) & 0xff);
                    EPCC1G22Parameters[7] = Convert.ToByte((value >> 8) & 0xff);
                    EPCC1G22Parameters[8] = Convert.ToByte((value) & 0xff);
                }

                // set block length
                if (tableLayoutPanelConfig.Controls.Contains(comboBoxBlocks))
                {
                    // The index is the block count, 0 to 32.
                    EPCC1G22Parameters[9] = (byte)comboBoxBlocks.SelectedIndex;
                }

                // set pemask
                const bool SET = true;
                for (int i = 0; i < checkBoxEPC.Length; i++)
                {
                    if (tableLayoutPanelConfig.Controls.Contains(checkBoxEPC[i]))
                    {
                        // Bit i for each checked box: PC and CRC checked give 1|4 = 5.
                        Int32 mask = checkBoxEPC[i].Checked == SET ? 1 << i : 0;
                        EPCC1G22Parameters[10] |= (byte)mask;
                    }
                }
                             
                // Disabling comes after packing, so a packing error leaves the panel usable.
                DisableControls();
                OnBeforeBegin();

                Thread threadWrite = new Thread(ThreadWrite);
                threadWrite.CurrentCulture = new CultureInfo("en-GB");
                threadWrite.CurrentUICulture = new CultureInfo("en-GB");
                threadWrite.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n\n" + ex.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Starts ThreadDefault on its own thread; it ends with AfterCfg on success or AfterEnd on
        /// failure.
        /// </summary>
        private void buttonDefault_Click(object sender, EventArgs e)
        {
            try
            {
                DisableControls();
                OnBeforeBegin();

                Thread thread = new Thread(ThreadDefault);
                thread.CurrentCulture = new CultureInfo("en-GB");
                thread.CurrentUICulture = new CultureInfo("en-GB");
                thread.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n\n" + ex.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Keeps the preview label current whenever the selected bank changes.
        /// </summary>
        private void comboBoxBank_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateIDLength();
        }

        private void textBoxAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            String keyCode = "0123456789";
            // Rejects any character other than a digit or backspace (0x08) by marking the key as
            // handled.
            if (!keyCode.Contains(e.KeyChar.ToString()) && e.KeyChar != 0x08)
            {
                e.Handled = true;
            }

            this.UpdateIDLength();
        }

        /// <summary>
        /// The block count changes the end address in the preview, so the label is rebuilt.
        /// </summary>
        private void comboBoxBlocks_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateIDLength();
        }

        /// <summary>
        /// Shared by all three boxes; the preview reads every box, so the sender is not needed.
        /// </summary>
        private void checkBoxEPC_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateIDLength();
        }
        #endregion
    }
}
