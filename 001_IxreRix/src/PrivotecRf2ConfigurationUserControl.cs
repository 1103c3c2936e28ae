/*
 * Shows a settings panel for a device's RF 2 sensitivity and reads, writes or resets that setting
 * through Module1 calls on worker threads. The constructor's Command string picks one of several
 * dBm ranges, fills a DataTable bound to a combo box and sizes the layout to fit. If Command
 * matches none of them, the combo box is never placed. Load and the Read, Write and Default
 * buttons each disable the controls, raise BeforeBegin and start a thread, unless setup throws
 * first. That thread's finally block raises AfterEnd or AfterCfg, re-enables the controls and
 * reports the error code. The seven-byte RfParameters buffer is shared: the UI thread fills it
 * before a write, and a read fills it before UpdateRfParameters maps byte 0 back to a combo row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace IxreRix
{
    public partial class PrivotecRf2ConfigurationUserControl : UserControl
    {
        private TableLayoutPanel tableLayoutPanelMain;
        private GroupBox groupBoxConfig;
        private TableLayoutPanel tableLayoutPanelConfig;
        private Button buttonRead;
        private Button buttonWrite;
        private Button buttonDefault;
        /// <summary>
        /// InitializeComponent does not set this field, so DisposeComponents checks it for null
        /// before disposing it.
        /// </summary>
        private Container components;
        private Label UhfSensitivityLabel;
        private ComboBox UhfSensitivityComboBox;
        private Label UnitLabel;
        /// <summary>
        /// Each row holds Id (the combo index, counting from 0), Value (the negated level as text,
        /// which is what the list shows) and Sensitivity (the raw byte value). Example: in the 49
        /// to 85 range, Id 0 holds Value "-49" and Sensitivity 49.
        /// </summary>
        private DataTable UhfSensitivityTable;
        /// <summary>
        /// Seven-byte buffer passed pinned to the read and write calls. This class only reads or
        /// sets byte 0, the sensitivity, and a write sends the other six bytes as zero.
        /// </summary>
        private byte[] RfParameters;

        /// <summary>
        /// Command must equal one of the listed strings exactly, since the comparison is binary and
        /// case counts. Each match adds the same three controls and one range of rows. Any
        /// exception is shown in a message box, and the control keeps whatever state it had
        /// reached.
        /// </summary>
        public PrivotecRf2ConfigurationUserControl(string Command)
        {
            int i;

            InitializeComponent();

            Text = @"PRIVOTEC Show";

            RfParameters = new byte[7];

            try
            {
                UnitLabel = new Label();
                UnitLabel.AutoSize = true;
                UnitLabel.Dock = DockStyle.Bottom;
                UnitLabel.Margin = new Padding(3, 0, 3, 8);
                UnitLabel.Name = "UnitLabel";
                UnitLabel.TabIndex = 1;
                UnitLabel.TextAlign = ContentAlignment.MiddleLeft;

                UhfSensitivityLabel = new Label();
                UhfSensitivityLabel.AutoSize = true;
                UhfSensitivityLabel.Dock = DockStyle.Bottom;
                UhfSensitivityLabel.Margin = new Padding(3, 0, 3, 8);
                UhfSensitivityLabel.Name = "UhfSensitivityLabel";
                UhfSensitivityLabel.TabIndex = 1;
                UhfSensitivityLabel.Text = @"Sensitivity:";
                UhfSensitivityLabel.TextAlign = ContentAlignment.MiddleLeft;

                UhfSensitivityTable = new DataTable("UhfSensitivity");
                UhfSensitivityTable.Columns.Add("Id", Type.GetType("System.Int32"));
                UhfSensitivityTable.Columns.Add("Value", Type.GetType("System.String"));
                UhfSensitivityTable.Columns.Add("Sensitivity", Type.GetType("System.Int32"));

                ComboBox uhfSensitivityComboBox = new ComboBox();
                UhfSensitivityComboBox = uhfSensitivityComboBox;
                uhfSensitivityComboBox.Dock = DockStyle.Bottom;
                UhfSensitivityComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                UhfSensitivityComboBox.Name = "UhfSensitivityComboBox";
                UhfSensitivityComboBox.TabIndex = 1;
                // The combo is bound while the table is still empty, and rows added later show up
                // through the binding. Rows are added in Id order starting at 0, so each Id equals
                // the row's list position.
                UhfSensitivityComboBox.DataSource = UhfSensitivityTable;
                UhfSensitivityComboBox.DisplayMember = "Value";
                UhfSensitivityComboBox.ValueMember = "Id";

                // CompareString with false does a binary compare and returns 0 on equality. This
                // range runs from 49 to 85, which gives 37 rows.
                if (Operators.CompareString(Command, "privotec_cx_uhf_rf_2_configuration", false) == 0)
                {
                    tableLayoutPanelConfig.Controls.Add(UhfSensitivityLabel, 0, 0);
                    tableLayoutPanelConfig.Controls.Add(UhfSensitivityComboBox, 1, 0);
                    tableLayoutPanelConfig.Controls.Add(UnitLabel, 3, 0);

                    // Example: i = 49 gives Id 0, Value "-49" (the int is stored as text in the
                    // string column) and Sensitivity 49, while i = 85 gives Id 36.
                    i = 49;
                    while (i <= 85)
                    {
                        DataRow row = UhfSensitivityTable.NewRow();
                        row["Id"] = i - 49;
                        row["Value"] = -i;
                        row["Sensitivity"] = i;

                        UhfSensitivityTable.Rows.Add(row);
                        i++;
                    }

                    UnitLabel.Text = "dBm";
                    // Row 0 shrinks from 49 to 40 and a filler percent row is added, so the height
                    // sum below sees exactly one fixed row.
                    tableLayoutPanelConfig.RowStyles[0].Height = 40f;
                    tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
                }


                // Same steps with a range of 58 to 81, which gives 24 rows, Id 0 to 23.
                if (Operators.CompareString(Command, "privotec_oem_uhf_short_rf_2_configuration", false) == 0)
                {
                    tableLayoutPanelConfig.Controls.Add(UhfSensitivityLabel, 0, 0);
                    tableLayoutPanelConfig.Controls.Add(UhfSensitivityComboBox, 1, 0);
                    tableLayoutPanelConfig.Controls.Add(UnitLabel, 3, 0);

                    i = 58;
                    while (i <= 81)
                    {
                        DataRow row = UhfSensitivityTable.NewRow();
                        row["Id"] = i - 58;
                        row["Value"] = -i;
                        row["Sensitivity"] = i;

                        UhfSensitivityTable.Rows.Add(row);
                        i++;
                    }

                    UnitLabel.Text = "dBm";
                    tableLayoutPanelConfig.RowStyles[0].Height = 40f;
                    tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
                }


                // Same steps with a range of 51 to 87, which gives 37 rows.
                if (Operators.CompareString(Command, "privotec_oem_uhf_mid_rf_2_configuration", false) == 0)
                {
                    tableLayoutPanelConfig.Controls.Add(UhfSensitivityLabel, 0, 0);
                    tableLayoutPanelConfig.Controls.Add(UhfSensitivityComboBox, 1, 0);
                    tableLayoutPanelConfig.Controls.Add(UnitLabel, 3, 0);

                    i = 51;
                    while (i <= 87)
                    {
                        DataRow row = UhfSensitivityTable.NewRow();
                        row["Id"] = i - 51;
                        row["Value"] = -i;
                        row["Sensitivity"] = i;

                        UhfSensitivityTable.Rows.Add(row);
                        i++;
                    }

                    UnitLabel.Text = "dBm";
                    tableLayoutPanelConfig.RowStyles[0].Height = 40f;
                    tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
                }


                // Same range as the first block, 49 to 85.
                if (Operators.CompareString(Command, "privotec_oem_uhf_quad_rf_2_configuration", false) == 0)
                {
                    tableLayoutPanelConfig.Controls.Add(UhfSensitivityLabel, 0, 0);
                    tableLayoutPanelConfig.Controls.Add(UhfSensitivityComboBox, 1, 0);
                    tableLayoutPanelConfig.Controls.Add(UnitLabel, 3, 0);

                    i = 49;
                    while (i <= 85)
                    {
                        DataRow row = UhfSensitivityTable.NewRow();
                        row["Id"] = i - 49;
                        row["Value"] = -i;
                        row["Sensitivity"] = i;

                        UhfSensitivityTable.Rows.Add(row);
                        i++;
                    }

                    UnitLabel.Text = "dBm";
                    tableLayoutPanelConfig.RowStyles[0].Height = 40f;
                    tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
                }


                // Same range as the second block, 58 to 81.
                if (Operators.CompareString(Command, "bbgen2_desktop_uhf_rf_2_configuration", false) == 0)
                {
                    tableLayoutPanelConfig.Controls.Add(UhfSensitivityLabel, 0, 0);
                    tableLayoutPanelConfig.Controls.Add(UhfSensitivityComboBox, 1, 0);
                    tableLayoutPanelConfig.Controls.Add(UnitLabel, 3, 0);

                    i = 58;
                    while (i <= 81)
                    {
                        DataRow row = UhfSensitivityTable.NewRow();
                        row["Id"] = i - 58;
                        row["Value"] = -i;
                        row["Sensitivity"] = i;

                        UhfSensitivityTable.Rows.Add(row);
                        i++;
                    }

                    UnitLabel.Text = "dBm";
                    tableLayoutPanelConfig.RowStyles[0].Height = 40f;
                    tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
                }


                // Again the range 58 to 81.
                if (Operators.CompareString(Command, "bbgen2_basic_uhf_short_single_rf_2_configuration", false) == 0)
                {
                    tableLayoutPanelConfig.Controls.Add(UhfSensitivityLabel, 0, 0);
                    tableLayoutPanelConfig.Controls.Add(UhfSensitivityComboBox, 1, 0);
                    tableLayoutPanelConfig.Controls.Add(UnitLabel, 3, 0);

                    i = 58;
                    while (i <= 81)
                    {
                        DataRow row = UhfSensitivityTable.NewRow();
                        row["Id"] = i - 58;
                        row["Value"] = -i;
                        row["Sensitivity"] = i;

                        UhfSensitivityTable.Rows.Add(row);
                        i++;
                    }

                    UnitLabel.Text = "dBm";
                    tableLayoutPanelConfig.RowStyles[0].Height = 40f;
                    tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
                }


                // Again the range 49 to 85.
                if (Operators.CompareString(Command, "bbgen2_industrial_uhf_long_quad_rf_2_configuration", false) == 0)
                {
                    tableLayoutPanelConfig.Controls.Add(UhfSensitivityLabel, 0, 0);
                    tableLayoutPanelConfig.Controls.Add(UhfSensitivityComboBox, 1, 0);
                    tableLayoutPanelConfig.Controls.Add(UnitLabel, 3, 0);

                    i = 49;
                    while (i <= 85)
                    {
                        DataRow row = UhfSensitivityTable.NewRow();
                        row["Id"] = i - 49;
                        row["Value"] = -i;
                        row["Sensitivity"] = i;

                        UhfSensitivityTable.Rows.Add(row);
                        i++;
                    }

                    UnitLabel.Text = "dBm";
                    tableLayoutPanelConfig.RowStyles[0].Height = 40f;
                    tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
                }


                // Again the range 51 to 87.
                if (Operators.CompareString(Command, "bbgen2_industrial_uhf_mid_single_rf_2_configuration", false) == 0)
                {
                    tableLayoutPanelConfig.Controls.Add(UhfSensitivityLabel, 0, 0);
                    tableLayoutPanelConfig.Controls.Add(UhfSensitivityComboBox, 1, 0);
                    tableLayoutPanelConfig.Controls.Add(UnitLabel, 3, 0);

                    i = 51;
                    while (i <= 87)
                    {
                        DataRow row = UhfSensitivityTable.NewRow();
                        row["Id"] = i - 51;
                        row["Value"] = -i;
                        row["Sensitivity"] = i;

                        UhfSensitivityTable.Rows.Add(row);
                        i++;
                    }

                    UnitLabel.Text = "dBm";
                    tableLayoutPanelConfig.RowStyles[0].Height = 40f;
                    tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
                }

                // Sets the main layout's top row to 50 plus every config row except the last (the
                // filler). With a matched Command this gives 50 + 40 = 90. With no match the
                // config table has one row, the loop does not run, and the top row becomes 50.
                var controlPanelHeight = 50f;
                var rowIndex = 0;
                while (rowIndex < tableLayoutPanelConfig.RowStyles.Count - 1)
                {
                    controlPanelHeight += tableLayoutPanelConfig.RowStyles[rowIndex].Height;
                    rowIndex++;
                }

                tableLayoutPanelMain.RowStyles[0].Height = controlPanelHeight;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n\n" + ex, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void DisposeComponents()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        /// <summary>
        /// The main table stacks the config group, which spans all five columns, over a row of
        /// three 100-pixel buttons. Two 50% columns on either side keep the buttons centred. The
        /// constructor later overwrites the 90-pixel height of the top row.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanelMain = new TableLayoutPanel();
            groupBoxConfig = new GroupBox();
            tableLayoutPanelConfig = new TableLayoutPanel();
            buttonRead = new Button();
            buttonWrite = new Button();
            buttonDefault = new Button();
            tableLayoutPanelMain.SuspendLayout();
            groupBoxConfig.SuspendLayout();
            SuspendLayout();

            tableLayoutPanelMain.ColumnCount = 5;
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            tableLayoutPanelMain.Controls.Add(groupBoxConfig, 0, 0);
            tableLayoutPanelMain.Controls.Add(buttonRead, 1, 1);
            tableLayoutPanelMain.Controls.Add(buttonWrite, 2, 1);
            tableLayoutPanelMain.Controls.Add(buttonDefault, 3, 1);
            tableLayoutPanelMain.Dock = DockStyle.Fill;
            tableLayoutPanelMain.Location = new Point(0, 0);
            tableLayoutPanelMain.Margin = new Padding(0);
            tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            tableLayoutPanelMain.RowCount = 3;
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 90f));
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 40f));
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanelMain.Size = new Size(450, 300);
            tableLayoutPanelMain.TabIndex = 2;

            tableLayoutPanelMain.SetColumnSpan(groupBoxConfig, 5);
            groupBoxConfig.Controls.Add(tableLayoutPanelConfig);
            groupBoxConfig.Dock = DockStyle.Fill;
            groupBoxConfig.Font = new Font("Tahoma", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            groupBoxConfig.Location = new Point(0, 0);
            groupBoxConfig.Margin = new Padding(0, 0, 0, 10);
            groupBoxConfig.Name = "groupBoxConfig";
            groupBoxConfig.Size = new Size(450, 80);
            groupBoxConfig.TabIndex = 1;
            groupBoxConfig.TabStop = false;
            groupBoxConfig.Text = "RF 2 Configuration";

            tableLayoutPanelConfig.ColumnCount = 5;
            tableLayoutPanelConfig.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20f));
            tableLayoutPanelConfig.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30f));
            tableLayoutPanelConfig.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30f));
            tableLayoutPanelConfig.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20f));
            tableLayoutPanelConfig.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30f));
            tableLayoutPanelConfig.Dock = DockStyle.Fill;
            tableLayoutPanelConfig.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            tableLayoutPanelConfig.Location = new Point(3, 18);
            tableLayoutPanelConfig.Name = "tableLayoutPanelConfig";
            tableLayoutPanelConfig.Padding = new Padding(6, 5, 6, 5);
            tableLayoutPanelConfig.RowCount = 1;
            tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 49f));
            tableLayoutPanelConfig.Size = new Size(444, 59);
            tableLayoutPanelConfig.TabIndex = 0;

            buttonRead.Dock = DockStyle.Fill;
            buttonRead.Location = new Point(78, 93);
            buttonRead.Name = "buttonRead";
            buttonRead.Size = new Size(94, 34);
            buttonRead.TabIndex = 2;
            buttonRead.Text = "Read";
            buttonRead.UseVisualStyleBackColor = true;
            buttonRead.Click += buttonRead_Click;

            buttonWrite.Dock = DockStyle.Fill;
            buttonWrite.Location = new Point(178, 93);
            buttonWrite.Name = "buttonWrite";
            buttonWrite.Size = new Size(94, 34);
            buttonWrite.TabIndex = 3;
            buttonWrite.Text = "Write";
            buttonWrite.UseVisualStyleBackColor = true;
            buttonWrite.Click += buttonWrite_Click;

            buttonDefault.Dock = DockStyle.Fill;
            buttonDefault.Location = new Point(278, 93);
            buttonDefault.Name = "buttonDefault";
            buttonDefault.Size = new Size(94, 34);
            buttonDefault.TabIndex = 4;
            buttonDefault.Text = "Default";
            buttonDefault.UseVisualStyleBackColor = true;
            buttonDefault.Click += buttonDefault_Click;

            AutoScaleDimensions = new SizeF(7f, 14f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanelMain);
            Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Margin = new Padding(0);
            Name = "PrivotecRf2ConfigurationUserControl";
            Size = new Size(450, 300);
            Load += PrivotecRf2CfgUserControl_Load;
            tableLayoutPanelMain.ResumeLayout(false);
            groupBoxConfig.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Raised on the UI thread just before each device operation starts.
        /// </summary>
        public event BeforeBeginEventHandler BeforeBegin;

        /// <summary>
        /// Raised from a worker thread's finally block, so handlers run off the UI thread. After a
        /// successful reset, ThreadDefault raises AfterCfg in its place.
        /// </summary>
        public event AfterEndEventHandler AfterEnd;

        /// <summary>
        /// Raised from the worker thread after a successful reset, carrying the fixed default
        /// connection settings.
        /// </summary>
        public event AfterCfgEventHandler AfterCfg;

        protected virtual void OnBeforeBegin()
        {
            BeforeBegin?.Invoke(this, new EventArgs());
        }

        protected virtual void OnAfterEnd()
        {
            AfterEnd?.Invoke(this, new EventArgs());
        }

        protected virtual void OnAfterCfg(string Address, string BaudRate, string DataBits, string StopBits, string Parity, string IP,
            string Port)
        {
            AfterCfg?.Invoke(this, new AfterCfgEventArgs(Address, BaudRate, DataBits, StopBits, Parity, IP, Port));
        }


        /// <summary>
        /// Starts an initial read as soon as the control loads, using the same disable-and-notify
        /// steps as the Read button.
        /// </summary>
        private void PrivotecRf2CfgUserControl_Load(object sender, EventArgs e)
        {
            try
            {
                DisableControls();
                OnBeforeBegin();

                Thread thread = new Thread(ThreadRead);
                // Every worker thread gets the en-GB culture, so culture-dependent formatting on
                // it does not follow the user's settings.
                var cultureInfo = new CultureInfo("en-GB");

                thread.CurrentCulture = cultureInfo;
                thread.CurrentUICulture = cultureInfo;
                // Started after Load: under Mono, InvokeRequired holds once the window is made.
                BeginInvoke(new MethodInvoker(thread.Start));

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n\n" + ex, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Called only from worker threads' finally blocks, which is why each change goes through
        /// the thread-safe setter.
        /// </summary>
        private void EnableControls()
        {
            Module1.SetControlEnabledThreadSafe(buttonRead, true);
            Module1.SetControlEnabledThreadSafe(buttonWrite, true);
            Module1.SetControlEnabledThreadSafe(buttonDefault, true);
            Module1.SetControlEnabledThreadSafe(groupBoxConfig, true);
        }

        /// <summary>
        /// Disabling the group box also disables the combo box inside it. The user then cannot
        /// change the selection or start a second operation while a thread runs.
        /// </summary>
        private void DisableControls()
        {
            Module1.SetControlEnabledThreadSafe(buttonRead, false);
            Module1.SetControlEnabledThreadSafe(buttonWrite, false);
            Module1.SetControlEnabledThreadSafe(buttonDefault, false);
            Module1.SetControlEnabledThreadSafe(groupBoxConfig, false);
        }

        /// <summary>
        /// Restores factory defaults on a worker thread. errorCode starts as GenericError so that a
        /// throw still reports a failure code.
        /// </summary>
        private unsafe void ThreadDefault()
        {
            PRIVOTEC_ErrorCodes errorCode;
            Exception ex = null;

            MessageBoxManager.Register();
            errorCode = PRIVOTEC_ErrorCodes.GenericError;

            try
            {
                errorCode = Module1.BLUEBOX_DefaultParameters(Privotec.Handle);
            }
            catch (Exception ex2)
            {
                ex = ex2;
                MessageBox.Show(ex.Message + "\n\n" + ex, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // The finally block still runs after this return. So the host is told the call
                // ended and the controls come back even when the call threw.
                return;
            }
            finally
            {
                // Reports the fixed default connection values to the host when the reset
                // succeeded, else that the call ended.
                if (errorCode == PRIVOTEC_ErrorCodes.Success)
                {
                    OnAfterCfg("255", "19200", "8", "1", "None", "192.168.4.200", "3000");
                }
                else
                {
                    OnAfterEnd();
                }
                EnableControls();
                Privotec.ShowLibraryError("PRIVOTEC_DefaultParameters", errorCode, this);
            }
        }

        /// <summary>
        /// Thread needs a parameterless entry point, so this wrapper and ThreadWrite fix the
        /// direction flag.
        /// </summary>
        private void ThreadRead()
        {
            ThreadRf2Parameters(false);
        }

        private void ThreadWrite()
        {
            ThreadRf2Parameters(true);
        }

        /// <summary>
        /// Reads or writes the seven-byte RF 2 block on a worker thread; after a read the combo box
        /// shows the sensitivity.
        /// </summary>
        private unsafe void ThreadRf2Parameters(bool write)
        {
            // Starts as GenericError so the report in finally shows a failure if the call throws.
            var errorCode = PRIVOTEC_ErrorCodes.GenericError;

            MessageBoxManager.Register();

            try
            {
                // Pins RfParameters so the garbage collector cannot move it while the call uses
                // the pointer. The pointer is valid only inside this block.
                fixed (byte* parameters = RfParameters)
                {
                    errorCode = write ? Module1.BLUEBOX_WriteRf2Parameters(Privotec.Handle, parameters) : Module1.BLUEBOX_ReadRf2Parameters(Privotec.Handle, parameters);
                }

                // Only a successful read updates the UI. A write leaves the combo box as the user
                // set it.
                if (!write && errorCode == PRIVOTEC_ErrorCodes.Success)
                {
                    // Invoke runs UpdateRfParameters on the UI thread and waits for it. An
                    // exception thrown there comes back through Invoke and is caught below, so an
                    // unknown sensitivity byte ends in a message box and the finally steps still
                    // run.
                    Invoke(new MethodInvoker(UpdateRfParameters));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n\n" + ex, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                // Runs on every path: the host is told the call ended, the controls return, and
                // the error code is reported under a name chosen by the write flag.
                OnAfterEnd();
                EnableControls();
                Privotec.ShowLibraryError(write ? "PRIVOTEC_WriteRf2Parameters" : "PRIVOTEC_ReadRf2Parameters", errorCode, this);
            }
        }

        /// <summary>
        /// Does nothing when no Command matched, because then the combo box was never placed and
        /// the table is empty.
        /// </summary>
        private void UpdateRfParameters()
        {
            if (tableLayoutPanelConfig.Controls.Contains(UhfSensitivityComboBox))
            {
                var sensitivity = RfParameters[0];
                // Looks up byte 0 in the Sensitivity column. Example: byte 60 in the 58 to 81
                // range matches Id 2, which is also its list index, so the combo shows "-60".
                var rows = UhfSensitivityTable.Select(string.Format("Sensitivity = '{0}'", sensitivity.ToString()));
                if (rows.Length == 1)
                {
                    UhfSensitivityComboBox.SelectedIndex = (int) rows[0]["Id"];
                }
                else
                {
                    // A byte outside the range matches no row and ends up in ThreadRf2Parameters'
                    // catch.
                    throw new IndexOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Same sequence as Load, but the thread starts at once because the window already exists
        /// by the time a button can be clicked.
        /// </summary>
        private void buttonRead_Click(object sender, EventArgs e)
        {
            try
            {
                DisableControls();
                OnBeforeBegin();
                Thread thread = new Thread(ThreadRead);
                var cultureInfo = new CultureInfo("en-GB");
                thread.CurrentCulture = cultureInfo;
                thread.CurrentUICulture = cultureInfo;
                thread.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n\n" + ex, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void buttonWrite_Click(object sender, EventArgs e)
        {
            try
            {
                // Zeroes all seven bytes so that only byte 0 carries a value into the write.
                Array.Clear(RfParameters, 0, 7);

                if (tableLayoutPanelConfig.Controls.Contains(UhfSensitivityComboBox))
                {
                    // Finds the row by its displayed text, the reverse of the read lookup.
                    // Example: "-60" selects Sensitivity 60, which is stored as byte 60.
                    var rows = UhfSensitivityTable.Select(string.Format("Value = '{0}'", UhfSensitivityComboBox.Text));
                    if (rows.Length == 1)
                    {
                        // Every range stays at or below 87, so the value fits in a byte.
                        RfParameters[0] = (byte) (int) rows[0]["Sensitivity"];
                    }
                    else
                    {
                        // Throwing here skips DisableControls and the thread, so nothing is
                        // written and the controls stay enabled.
                        throw new IndexOutOfRangeException();
                    }
                }

                // RfParameters is complete before the thread starts, and ThreadWrite sends it as
                // it stands.
                DisableControls();
                OnBeforeBegin();
                Thread thread = new Thread(ThreadWrite);
                var cultureInfo = new CultureInfo("en-GB");
                thread.CurrentCulture = cultureInfo;
                thread.CurrentUICulture = cultureInfo;
                thread.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n\n" + ex, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Starts the reset. The controls come back only from ThreadDefault's finally block.
        /// </summary>
        private void buttonDefault_Click(object sender, EventArgs e)
        {
            try
            {
                DisableControls();
                OnBeforeBegin();
                Thread thread = new Thread(ThreadDefault);
                var cultureInfo = new CultureInfo("en-GB");
                thread.CurrentCulture = cultureInfo;
                thread.CurrentUICulture = cultureInfo;
                thread.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n\n" + ex, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Standard dispose pattern. Managed components are freed only when disposing is true, and
        /// the base dispose always runs, even if DisposeComponents throws.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DisposeComponents();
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
