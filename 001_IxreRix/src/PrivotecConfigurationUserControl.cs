/*
 * Shows the reader's general parameters in a grid of combos and check boxes, and reads, writes or
 * resets them through the native library on worker threads. Load (for the first read) and each
 * button disable the controls, raise OnBeforeBegin and start a thread with en-GB culture. That
 * thread's finally raises OnAfterCfg after a successful write or reset and OnAfterEnd otherwise,
 * then re-enables the controls and reports the error code. A read stores its block through
 * GeneralParameters, which marshals UpdateUserControl onto the UI thread to unpack the bytes.
 * buttonWrite_Click does the inverse packing before the write starts, and fields beyond the serial
 * ones take part only when their control is on tableLayoutPanelConfig.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IxreRix.Events;

namespace IxreRix
{
    public partial class PrivotecConfigurationUserControl : MyBaseUserControl
    {
        /// <summary>
        /// Builds the fixed layout: the group box spans all five columns of row 0, and the two 50%
        /// outer columns of row 1 center the three buttons. Only the serial fields are placed here,
        /// in rows 0 to 2; other fields reach the grid through AddControlToTableLayoutPanel. Every
        /// combo shows Value and yields Key as SelectedValue, which PackField casts to int.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            tableLayoutPanelMain = new TableLayoutPanel();
            groupBoxConfig = new GroupBox();
            tableLayoutPanelConfig = new TableLayoutPanel();
            myComboBoxAddress = new MyComboBox(components);
            myComboBoxBaudRate = new MyComboBox(components);
            myComboBoxDataBits = new MyComboBox(components);
            myComboBoxStopBits = new MyComboBox(components);
            myComboBoxParity = new MyComboBox(components);
            myLabelAddress = new MyLabel(components);
            myLabelBaudRate = new MyLabel(components);
            myLabelDataBits = new MyLabel(components);
            myLabelStopBits = new MyLabel(components);
            myLabelParity = new MyLabel(components);
            buttonRead = new Button();
            buttonWrite = new Button();
            buttonDefault = new Button();
            tableLayoutPanelMain.SuspendLayout();
            groupBoxConfig.SuspendLayout();
            tableLayoutPanelConfig.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            tableLayoutPanelMain.ColumnCount = 5;
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanelMain.Controls.Add(groupBoxConfig, 0, 0);
            tableLayoutPanelMain.Controls.Add(buttonRead, 1, 1);
            tableLayoutPanelMain.Controls.Add(buttonWrite, 2, 1);
            tableLayoutPanelMain.Controls.Add(buttonDefault, 3, 1);
            tableLayoutPanelMain.Dock = DockStyle.Fill;
            tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanelMain.Margin = new Padding(0);
            tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            tableLayoutPanelMain.RowCount = 2;
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            tableLayoutPanelMain.Size = new System.Drawing.Size(450, 380);
            tableLayoutPanelMain.TabIndex = 0;
            // 
            // groupBoxConfig
            // 
            tableLayoutPanelMain.SetColumnSpan(groupBoxConfig, 5);
            groupBoxConfig.Controls.Add(tableLayoutPanelConfig);
            groupBoxConfig.Dock = DockStyle.Fill;
            groupBoxConfig.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            groupBoxConfig.Location = new System.Drawing.Point(0, 0);
            groupBoxConfig.Margin = new Padding(0, 0, 0, 10);
            groupBoxConfig.Name = "groupBoxConfig";
            groupBoxConfig.Padding = new Padding(10);
            groupBoxConfig.Size = new System.Drawing.Size(450, 329);
            groupBoxConfig.TabIndex = 3;
            groupBoxConfig.TabStop = false;
            groupBoxConfig.Text = "Configuration";
            // 
            // tableLayoutPanelConfig
            // 
            tableLayoutPanelConfig.AutoScroll = true;
            tableLayoutPanelConfig.ColumnCount = 5;
            tableLayoutPanelConfig.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            tableLayoutPanelConfig.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            tableLayoutPanelConfig.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            tableLayoutPanelConfig.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            tableLayoutPanelConfig.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            tableLayoutPanelConfig.Controls.Add(myComboBoxAddress, 1, 0);
            tableLayoutPanelConfig.Controls.Add(myComboBoxBaudRate, 1, 1);
            tableLayoutPanelConfig.Controls.Add(myComboBoxDataBits, 4, 1);
            tableLayoutPanelConfig.Controls.Add(myComboBoxStopBits, 1, 2);
            tableLayoutPanelConfig.Controls.Add(myComboBoxParity, 4, 2);
            tableLayoutPanelConfig.Controls.Add(myLabelAddress, 0, 0);
            tableLayoutPanelConfig.Controls.Add(myLabelBaudRate, 0, 1);
            tableLayoutPanelConfig.Controls.Add(myLabelDataBits, 3, 1);
            tableLayoutPanelConfig.Controls.Add(myLabelStopBits, 0, 2);
            tableLayoutPanelConfig.Controls.Add(myLabelParity, 3, 2);
            tableLayoutPanelConfig.Dock = DockStyle.Fill;
            tableLayoutPanelConfig.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            tableLayoutPanelConfig.Location = new System.Drawing.Point(10, 25);
            tableLayoutPanelConfig.Name = "tableLayoutPanelConfig";
            tableLayoutPanelConfig.Padding = new Padding(6, 5, 6, 5);
            tableLayoutPanelConfig.RowCount = 4;
            tableLayoutPanelConfig.RowStyles.Add(new RowStyle());
            tableLayoutPanelConfig.RowStyles.Add(new RowStyle());
            tableLayoutPanelConfig.RowStyles.Add(new RowStyle());
            tableLayoutPanelConfig.RowStyles.Add(new RowStyle());
            tableLayoutPanelConfig.Size = new System.Drawing.Size(430, 294);
            tableLayoutPanelConfig.TabIndex = 0;
            // 
            // myComboBoxAddress
            // 
            myComboBoxAddress.DisplayMember = "Value";
            myComboBoxAddress.Dock = DockStyle.Top;
            myComboBoxAddress.DropDownStyle = ComboBoxStyle.DropDownList;
            myComboBoxAddress.FormattingEnabled = true;
            myComboBoxAddress.ItemsCollection = null;
            myComboBoxAddress.Location = new System.Drawing.Point(86, 8);
            myComboBoxAddress.Name = "myComboBoxAddress";
            myComboBoxAddress.Size = new System.Drawing.Size(110, 22);
            myComboBoxAddress.TabIndex = 1;
            myComboBoxAddress.ValueMember = "Key";
            // 
            // myComboBoxBaudRate
            // 
            myComboBoxBaudRate.DisplayMember = "Value";
            myComboBoxBaudRate.Dock = DockStyle.Top;
            myComboBoxBaudRate.DropDownStyle = ComboBoxStyle.DropDownList;
            myComboBoxBaudRate.FormattingEnabled = true;
            myComboBoxBaudRate.ItemsCollection = null;
            myComboBoxBaudRate.Location = new System.Drawing.Point(86, 36);
            myComboBoxBaudRate.Name = "myComboBoxBaudRate";
            myComboBoxBaudRate.Size = new System.Drawing.Size(110, 22);
            myComboBoxBaudRate.TabIndex = 1;
            myComboBoxBaudRate.ValueMember = "Key";
            // 
            // myComboBoxDataBits
            // 
            myComboBoxDataBits.DisplayMember = "Value";
            myComboBoxDataBits.Dock = DockStyle.Top;
            myComboBoxDataBits.DropDownStyle = ComboBoxStyle.DropDownList;
            myComboBoxDataBits.FormattingEnabled = true;
            myComboBoxDataBits.ItemsCollection = null;
            myComboBoxDataBits.Location = new System.Drawing.Point(309, 36);
            myComboBoxDataBits.Name = "myComboBoxDataBits";
            myComboBoxDataBits.Size = new System.Drawing.Size(112, 22);
            myComboBoxDataBits.TabIndex = 1;
            myComboBoxDataBits.ValueMember = "Key";
            // 
            // myComboBoxStopBits
            // 
            myComboBoxStopBits.DisplayMember = "Value";
            myComboBoxStopBits.Dock = DockStyle.Top;
            myComboBoxStopBits.DropDownStyle = ComboBoxStyle.DropDownList;
            myComboBoxStopBits.FormattingEnabled = true;
            myComboBoxStopBits.ItemsCollection = null;
            myComboBoxStopBits.Location = new System.Drawing.Point(86, 64);
            myComboBoxStopBits.Name = "myComboBoxStopBits";
            myComboBoxStopBits.Size = new System.Drawing.Size(110, 22);
            myComboBoxStopBits.TabIndex = 1;
            myComboBoxStopBits.ValueMember = "Key";
            // 
            // myComboBoxParity
            // 
            myComboBoxParity.DisplayMember = "Value";
            myComboBoxParity.Dock = DockStyle.Top;
            myComboBoxParity.DropDownStyle = ComboBoxStyle.DropDownList;
            myComboBoxParity.FormattingEnabled = true;
            myComboBoxParity.ItemsCollection = null;
            myComboBoxParity.Location = new System.Drawing.Point(309, 64);
            myComboBoxParity.Name = "myComboBoxParity";
            myComboBoxParity.Size = new System.Drawing.Size(112, 22);
            myComboBoxParity.TabIndex = 1;
            myComboBoxParity.ValueMember = "Key";
            // 
            // myLabelAddress
            // 
            myLabelAddress.AutoSize = true;
            myLabelAddress.Dock = DockStyle.Top;
            myLabelAddress.Location = new System.Drawing.Point(9, 5);
            myLabelAddress.Name = "myLabelAddress";
            myLabelAddress.Padding = new Padding(0, 5, 0, 0);
            myLabelAddress.Size = new System.Drawing.Size(71, 19);
            myLabelAddress.TabIndex = 1;
            myLabelAddress.Text = "Address:";
            myLabelAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // myLabelBaudRate
            // 
            myLabelBaudRate.AutoSize = true;
            myLabelBaudRate.Dock = DockStyle.Top;
            myLabelBaudRate.Location = new System.Drawing.Point(9, 33);
            myLabelBaudRate.Name = "myLabelBaudRate";
            myLabelBaudRate.Padding = new Padding(0, 5, 0, 0);
            myLabelBaudRate.Size = new System.Drawing.Size(71, 19);
            myLabelBaudRate.TabIndex = 1;
            myLabelBaudRate.Text = "Baud rate:";
            myLabelBaudRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // myLabelDataBits
            // 
            myLabelDataBits.AutoSize = true;
            myLabelDataBits.Dock = DockStyle.Top;
            myLabelDataBits.Location = new System.Drawing.Point(232, 33);
            myLabelDataBits.Name = "myLabelDataBits";
            myLabelDataBits.Padding = new Padding(0, 5, 0, 0);
            myLabelDataBits.Size = new System.Drawing.Size(71, 19);
            myLabelDataBits.TabIndex = 1;
            myLabelDataBits.Text = "Data bits:";
            myLabelDataBits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // myLabelStopBits
            // 
            myLabelStopBits.AutoSize = true;
            myLabelStopBits.Dock = DockStyle.Top;
            myLabelStopBits.Location = new System.Drawing.Point(9, 61);
            myLabelStopBits.Name = "myLabelStopBits";
            myLabelStopBits.Padding = new Padding(0, 5, 0, 0);
            myLabelStopBits.Size = new System.Drawing.Size(71, 19);
            myLabelStopBits.TabIndex = 1;
            myLabelStopBits.Text = "Stop bits:";
            myLabelStopBits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // myLabelParity
            // 
            myLabelParity.AutoSize = true;
            myLabelParity.Dock = DockStyle.Top;
            myLabelParity.Location = new System.Drawing.Point(232, 61);
            myLabelParity.Name = "myLabelParity";
            myLabelParity.Padding = new Padding(0, 5, 0, 0);
            myLabelParity.Size = new System.Drawing.Size(71, 19);
            myLabelParity.TabIndex = 1;
            myLabelParity.Text = "Parity:";
            myLabelParity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonRead
            // 
            buttonRead.Dock = DockStyle.Fill;
            buttonRead.Location = new System.Drawing.Point(69, 342);
            buttonRead.Name = "buttonRead";
            buttonRead.Size = new System.Drawing.Size(100, 35);
            buttonRead.TabIndex = 0;
            buttonRead.Text = "Read";
            buttonRead.UseVisualStyleBackColor = true;
            buttonRead.Click += new EventHandler(buttonRead_Click);
            // 
            // buttonWrite
            // 
            buttonWrite.Dock = DockStyle.Fill;
            buttonWrite.Location = new System.Drawing.Point(175, 342);
            buttonWrite.Name = "buttonWrite";
            buttonWrite.Size = new System.Drawing.Size(100, 35);
            buttonWrite.TabIndex = 1;
            buttonWrite.Text = "Write";
            buttonWrite.UseVisualStyleBackColor = true;
            buttonWrite.Click += new EventHandler(buttonWrite_Click);
            // 
            // buttonDefault
            // 
            buttonDefault.Dock = DockStyle.Fill;
            buttonDefault.Location = new System.Drawing.Point(281, 342);
            buttonDefault.Name = "buttonDefault";
            buttonDefault.Size = new System.Drawing.Size(100, 35);
            buttonDefault.TabIndex = 2;
            buttonDefault.Text = "Default";
            buttonDefault.UseVisualStyleBackColor = true;
            buttonDefault.Click += new EventHandler(buttonDefault_Click);
            // 
            // PrivotecConfigurationUserControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanelMain);
            Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            Margin = new Padding(0);
            Name = "PrivotecConfigurationUserControl";
            Size = new System.Drawing.Size(450, 380);
            Load += new EventHandler(PrivotecConfigurationUserControl_Load);
            tableLayoutPanelMain.ResumeLayout(false);
            groupBoxConfig.ResumeLayout(false);
            tableLayoutPanelConfig.ResumeLayout(false);
            tableLayoutPanelConfig.PerformLayout();
            ResumeLayout(false);

        }

        /// <summary>
        /// The container owns the combos and labels created with it; the finally makes base.Dispose
        /// run even if disposing them throws.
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
                // On the finalizer path the managed components are left alone.
                base.Dispose(false);
            }
        }

        #region Properties

        /// <summary>
        /// The array is stored, not copied, and Invoke blocks the calling read thread until
        /// UpdateUserControl has refreshed the controls on the UI thread.
        /// </summary>
        public byte[] GeneralParameters
        {
            get { return _abGeneralParameters; }
            set
            {
                _abGeneralParameters = value;
                Invoke(new MethodInvoker(UpdateUserControl));
            }
        }

        #endregion

        /// <summary>
        /// Uses the thread-safe setter because it runs in the worker threads' finally blocks, off
        /// the UI thread.
        /// </summary>
        private void EnableControls()
        {
            Module1.SetControlEnabledThreadSafe(buttonRead, true);
            Module1.SetControlEnabledThreadSafe(buttonWrite, true);
            Module1.SetControlEnabledThreadSafe(buttonDefault, true);
            Module1.SetControlEnabledThreadSafe(groupBoxConfig, true);
        }

        /// <summary>
        /// Runs on the UI thread before each worker starts, so the buttons can't start another
        /// operation until EnableControls runs.
        /// </summary>
        private void DisableControls()
        {
            Module1.SetControlEnabledThreadSafe(buttonRead, false);
            Module1.SetControlEnabledThreadSafe(buttonWrite, false);
            Module1.SetControlEnabledThreadSafe(buttonDefault, false);
            Module1.SetControlEnabledThreadSafe(groupBoxConfig, false);
        }


        private void ThreadRead()
        {
            ThreadParameters(false);
        }

        private void ThreadWrite()
        {
            ThreadParameters(true);
        }

        /// <summary>
        /// Reads the general parameters into the panel, or writes the packed block. The library's
        /// block is 8 bytes, of which the panel uses the first 7. A write that succeeds raises
        /// AfterCfg with the new serial settings (the reader now answers at those), so the main
        /// window follows them; the TCP settings are not in the block and are passed as null.
        /// </summary>
        private unsafe void ThreadParameters(bool write)
        {
            // Starting at UNKNOWN means an exception before or inside the library call counts as
            // failure, so the finally raises OnAfterEnd, not OnAfterCfg.
            PRIVOTEC_ErrorCodes errorCode = PRIVOTEC_ErrorCodes.PRIVOTEC_EC_UNKNOWN;

            try
            {
                // A NotSupportedException from registering is swallowed so the operation still
                // runs.
                MessageBoxManager.Register();
            }
            catch (NotSupportedException)
            {
                // just ignore the exception
            }

            try
            {
                // The current block is copied into a fresh 8-byte array, so a write sends it and a
                // read starts from it.
                byte[] buffer = new byte[8];
                _abGeneralParameters.CopyTo(buffer, 0);
                // fixed pins the array so the native call can use its address without the garbage
                // collector moving it.
                fixed (byte* parameters = buffer)
                {
                    errorCode = write ? Module1.BLUEBOX_WriteParameters(Privotec.Handle, parameters) : Module1.BLUEBOX_ReadParameters(Privotec.Handle, parameters);
                }

                if (!write && errorCode == PRIVOTEC_ErrorCodes.Success)
                {
                    // Only a successful read replaces the block, and assigning through the
                    // property refreshes the controls on the UI thread.
                    GeneralParameters = buffer;
                }
            }
            catch (Exception exception)
            {
                // errorCode keeps whatever the call returned, or UNKNOWN if it never returned, and
                // the finally decides on that value.
                MessageBox.Show(exception.Message + "\n\n" + exception.ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (write && errorCode == PRIVOTEC_ErrorCodes.Success)
                {
                    // The serial strings were set on the UI thread before this thread started, so
                    // they describe what was just written.
                    OnAfterCfg(_szAddress, _szBaudRate, _szDataBits, _szStopBits, _szParity, null, null);
                }
                else
                {
                    OnAfterEnd();
                }

                // Runs on every outcome, after the end event, so the panel is usable again even
                // after a failure.
                EnableControls();
                // Called with the code on every path, success included, once the controls are
                // enabled again.
                Privotec.ShowLibraryError(write ? "PRIVOTEC_WriteParameters" : "PRIVOTEC_ReadParameters", errorCode, this);
            }
        }

        /// <summary>
        /// Asks the library to restore defaults, with the same error and event handling as
        /// ThreadParameters. The block and the controls are not touched, so they keep showing the
        /// previous values until the next read.
        /// </summary>
        private unsafe void ThreadDefault()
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
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message + "\n\n" + exception.ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (errorCode == PRIVOTEC_ErrorCodes.Success)
                {
                    // On success the main window is given fixed settings, including the two TCP
                    // values that a write passes as null.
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
        /// Stores a combo's key under mask in a byte of the block, if the combo is on the panel.
        /// </summary>
        private void PackField(MyComboBox comboBox, int index, int mask)
        {
            // A field not on the panel keeps the bits that were read. The key is ORed in unmasked,
            // so each key must already lie inside mask. For example, byte 1 = 0x53 with baud key
            // 0x70 and mask 0xF0 gives (0x53 & 0x0F) | 0x70 = 0x73.
            if (tableLayoutPanelConfig.Controls.Contains(comboBox))
            {
                _abGeneralParameters[index] = (byte)((_abGeneralParameters[index] & ~mask) | (int)comboBox.SelectedValue);
            }
        }

        /// <summary>
        /// Sets or clears a bit of the block, if the check box is on the panel.
        /// </summary>
        private void PackBit(Control checkBox, int index, int bit, bool set)
        {
            if (tableLayoutPanelConfig.Controls.Contains(checkBox))
            {
                // For example, byte 4 = 0x05 with bit 0x02 set gives 0x07; clearing bit 0x04
                // instead gives 0x01.
                _abGeneralParameters[index] = (byte)(set ? _abGeneralParameters[index] | bit : _abGeneralParameters[index] & ~bit);
            }
        }

        /// <summary>
        /// Unpacks the block into the controls, mirroring buttonWrite_Click. Match throws when a
        /// byte has no matching entry, and those exceptions are swallowed, so that combo keeps its
        /// previous selection and the rest of the update goes on.
        /// </summary>
        private void UpdateUserControl()
        {
            try
            {
                // The serial combos are set without a Contains check because InitializeComponent
                // always places them.
                myComboBoxAddress.SelectedItem = myComboBoxAddress.Match(_abGeneralParameters[0]);
            }
            catch (MyComboBoxKeyNotFoundException)
            {
                // ignored
            }
            catch (MyComboBoxValueNotFoundException)
            {
                // ignored
            }

            try
            {
                // Byte 1 holds two fields: baud rate in the high nibble, matched as 0xN0 rather
                // than shifted, and data bits in the low nibble. For example, 0x73 matches key
                // 0x70 here and key 0x03 below.
                myComboBoxBaudRate.SelectedItem = myComboBoxBaudRate.Match(_abGeneralParameters[1] & 0xF0);
            }
            catch (MyComboBoxKeyNotFoundException)
            {
                // ignored
            }
            catch (MyComboBoxValueNotFoundException)
            {
                // ignored
            }

            try
            {
                myComboBoxDataBits.SelectedItem = myComboBoxDataBits.Match(_abGeneralParameters[1] & 0xF);
            }
            catch (MyComboBoxKeyNotFoundException)
            {
                // ignored
            }
            catch (MyComboBoxValueNotFoundException)
            {
                // ignored
            }

            try
            {
                // Byte 2 splits the same way, with stop bits in the high nibble and parity in the
                // low nibble.
                myComboBoxStopBits.SelectedItem = myComboBoxStopBits.Match(_abGeneralParameters[2] & 240);
            }
            catch (MyComboBoxKeyNotFoundException)
            {
                // ignored
            }
            catch (MyComboBoxValueNotFoundException)
            {
                // ignored
            }

            try
            {
                myComboBoxParity.SelectedItem = myComboBoxParity.Match(_abGeneralParameters[2] & 0xF);
            }
            catch (MyComboBoxKeyNotFoundException)
            {
                // ignored
            }
            catch (MyComboBoxValueNotFoundException)
            {
                // ignored
            }

            // Inhibit, hold, trigger and gate time all read the whole of byte 3, and whichever of
            // them is on the panel shows it.
            if (tableLayoutPanelConfig.Controls.Contains(myComboBoxInhibitTime))
            {
                try
                {
                    myComboBoxInhibitTime.SelectedItem = myComboBoxInhibitTime.Match(_abGeneralParameters[3]);
                }
                catch (MyComboBoxKeyNotFoundException)
                {
                    // ignored
                }
                catch (MyComboBoxValueNotFoundException)
                {
                    // ignored
                }
            }

            if (tableLayoutPanelConfig.Controls.Contains(myComboBoxHoldTime))
            {
                try
                {
                    myComboBoxHoldTime.SelectedItem = myComboBoxHoldTime.Match(_abGeneralParameters[3]);
                }
                catch (MyComboBoxKeyNotFoundException)
                {
                    // ignored
                }
                catch (MyComboBoxValueNotFoundException)
                {
                    // ignored
                }
            }

            if (tableLayoutPanelConfig.Controls.Contains(myComboBoxTriggerTime))
            {
                try
                {
                    myComboBoxTriggerTime.SelectedItem = myComboBoxTriggerTime.Match(_abGeneralParameters[3]);
                }
                catch (MyComboBoxKeyNotFoundException)
                {
                    // ignored
                }
                catch (MyComboBoxValueNotFoundException)
                {
                    // ignored
                }
            }

            if (tableLayoutPanelConfig.Controls.Contains(myComboBoxGateTime))
            {
                try
                {
                    myComboBoxGateTime.SelectedItem = myComboBoxGateTime.Match(_abGeneralParameters[3]);
                }
                catch (MyComboBoxKeyNotFoundException)
                {
                    // ignored
                }
                catch (MyComboBoxValueNotFoundException)
                {
                    // ignored
                }
            }

            // Byte 4 is shared by several optional fields. Nibble coding and new-line use the high
            // nibble, LF gain and code length the low nibble, debounce the whole byte, and the
            // tag-type check boxes single bits.
            if (tableLayoutPanelConfig.Controls.Contains(myComboBoxNibbleCoding))
            {
                try
                {
                    myComboBoxNibbleCoding.SelectedItem = myComboBoxNibbleCoding.Match(_abGeneralParameters[4] & 240);
                }
                catch (MyComboBoxKeyNotFoundException)
                {
                    // ignored
                }
                catch (MyComboBoxValueNotFoundException)
                {
                    // ignored
                }
            }

            if (tableLayoutPanelConfig.Controls.Contains(myComboBoxLFGain))
            {
                try
                {
                    myComboBoxLFGain.SelectedItem = myComboBoxLFGain.Match(_abGeneralParameters[4] & 0xF);
                }
                catch (MyComboBoxKeyNotFoundException)
                {
                    // ignored
                }
                catch (MyComboBoxValueNotFoundException)
                {
                    // ignored
                }
            }

            if (tableLayoutPanelConfig.Controls.Contains(myComboBoxNewLineCh))
            {
                try
                {
                    myComboBoxNewLineCh.SelectedItem = myComboBoxNewLineCh.Match(_abGeneralParameters[4] & 240);
                }
                catch (MyComboBoxKeyNotFoundException)
                {
                    // ignored
                }
                catch (MyComboBoxValueNotFoundException)
                {
                    // ignored
                }
            }

            if (tableLayoutPanelConfig.Controls.Contains(myComboBoxCodeLength))
            {
                try
                {
                    myComboBoxCodeLength.SelectedItem = myComboBoxCodeLength.Match(_abGeneralParameters[4] & 0xF);
                }
                catch (MyComboBoxKeyNotFoundException)
                {
                    // ignored
                }
                catch (MyComboBoxValueNotFoundException)
                {
                    // ignored
                }
            }

            if (tableLayoutPanelConfig.Controls.Contains(myComboBoxDebounceTime))
            {
                try
                {
                    myComboBoxDebounceTime.SelectedItem = myComboBoxDebounceTime.Match(_abGeneralParameters[4]);
                }
                catch (MyComboBoxKeyNotFoundException)
                {
                    // ignored
                }
                catch (MyComboBoxValueNotFoundException)
                {
                    // ignored
                }
            }

            // UHF box n is checked when bit n of byte 4 is set, so 0x05 checks boxes 0 and 2.
            for (int num = 0; num < myCheckBoxUHFTagType.Length; num++)
            {
                if (tableLayoutPanelConfig.Controls.Contains(myCheckBoxUHFTagType[num]))
                {
                    if ((_abGeneralParameters[4] & (1 << num)) != 0)
                    {
                        myCheckBoxUHFTagType[num].Checked = true;
                    }
                    else
                    {
                        myCheckBoxUHFTagType[num].Checked = false;
                    }
                }
            }

            for (int num = 0; num < myCheckBoxHFTagType.Length; num++)
            {
                if (tableLayoutPanelConfig.Controls.Contains(myCheckBoxHFTagType[num]))
                {
                    // HF boxes use bit 4 and up, inverted: a set bit unchecks the box. So 0x10
                    // leaves HF box 0 unchecked and box 1 checked.
                    if ((_abGeneralParameters[4] & (0x10 << num)) != 0)
                    {
                        myCheckBoxHFTagType[num].Checked = false;
                    }
                    else
                    {
                        myCheckBoxHFTagType[num].Checked = true;
                    }
                }
            }

            if (tableLayoutPanelConfig.Controls.Contains(myComboBoxFilterTime))
            {
                try
                {
                    myComboBoxFilterTime.SelectedItem = myComboBoxFilterTime.Match(_abGeneralParameters[5]);
                }
                catch (MyComboBoxKeyNotFoundException)
                {
                    // ignored
                }
                catch (MyComboBoxValueNotFoundException)
                {
                    // ignored
                }
            }

            // Bit 0 of byte 6 is inverted, while the other flags follow their bits directly, with
            // no Contains check on any flag. For example, byte 6 = 0x04 checks flags 0 and 2.
            if ((_abGeneralParameters[6] & 1) != 0)
            {
                myCheckBoxFlags[0].Checked = false;
            }
            else
            {
                myCheckBoxFlags[0].Checked = true;
            }

            for (int num = 1; num < myCheckBoxFlags.Length; num++)
            {
                if ((_abGeneralParameters[6] & (1 << num)) != 0)
                {
                    myCheckBoxFlags[num].Checked = true;
                }
                else
                {
                    myCheckBoxFlags[num].Checked = false;
                }
            }

            // The byte value is used directly as the item index, so byte 4 = 2 selects the third
            // item of timeout combo 1.
            for (int num = 0; num < myComboBoxTimeout.Length; num++)
            {
                if (tableLayoutPanelConfig.Controls.Contains(myComboBoxTimeout[num]))
                {
                    myComboBoxTimeout[num].SelectedIndex = _abGeneralParameters[num + 3];
                }
            }
        }

        /// <summary>
        /// A control's presence in this grid is what switches its packing and unpacking on.
        /// </summary>
        private void AddControlToTableLayoutPanel(Control control, int column, int row, int columnSpan)
        {
            tableLayoutPanelConfig.Controls.Add(control, column, row);
            tableLayoutPanelConfig.SetColumnSpan(control, columnSpan);
        }

        /// <summary>
        /// Write is enabled only while every validated input is valid.
        /// </summary>
        protected override void OnValidityChanged(object sender, ValidityChangedEventArgs e)
        {
            base.OnValidityChanged(sender, e);
            buttonWrite.Enabled = e.AllValid;
        }

        private void PrivotecConfigurationUserControl_Load(object sender, EventArgs e)
        {
            // Load runs the first read so the panel shows the device's block without a click.
            DisableControls();
            OnBeforeBegin();
            var threadRead = new System.Threading.Thread(ThreadRead)
            {
                CurrentCulture = new System.Globalization.CultureInfo("en-GB"),
                CurrentUICulture = new System.Globalization.CultureInfo("en-GB")
            };
            // Started after Load: under Mono, InvokeRequired holds once the window is made.
            BeginInvoke(new MethodInvoker(threadRead.Start));
        }

        /// <summary>
        /// Uses the same sequence as Load, but starts the thread at once.
        /// </summary>
        private void buttonRead_Click(object sender, EventArgs e)
        {
            DisableControls();
            OnBeforeBegin();
            var threadRead = new System.Threading.Thread(ThreadRead)
            {
                CurrentCulture = new System.Globalization.CultureInfo("en-GB"),
                CurrentUICulture = new System.Globalization.CultureInfo("en-GB")
            };
            threadRead.Start();
        }

        /// <summary>
        /// Packs the controls into the block, the inverse of UpdateUserControl: each field on the
        /// panel overwrites its bits and the other bits keep what was read. The serial settings are
        /// kept as text for the AfterCfg event that follows a successful write.
        /// </summary>
        private void buttonWrite_Click(object sender, EventArgs e)
        {
            PackField(myComboBoxAddress, 0, 0xFF);
            PackField(myComboBoxBaudRate, 1, 0xF0);
            PackField(myComboBoxDataBits, 1, 0xF);
            PackField(myComboBoxStopBits, 2, 240);
            PackField(myComboBoxParity, 2, 0xF);
            // All four time fields write the whole of byte 3. Each one not on the panel is
            // skipped, and if several were present the last would win.
            PackField(myComboBoxInhibitTime, 3, 0xFF);
            PackField(myComboBoxHoldTime, 3, 0xFF);
            PackField(myComboBoxTriggerTime, 3, 0xFF);
            PackField(myComboBoxGateTime, 3, 0xFF);
            PackField(myComboBoxNibbleCoding, 4, 240);
            PackField(myComboBoxLFGain, 4, 0xF);
            // Order matters in byte 4: each later call overwrites the bits its mask covers. So
            // debounce, when on the panel, replaces everything packed before it, and the tag-type
            // bits are applied last.
            PackField(myComboBoxNewLineCh, 4, 240);
            PackField(myComboBoxCodeLength, 4, 0xF);
            PackField(myComboBoxDebounceTime, 4, 0xFF);
            for (int num = 0; num < myCheckBoxUHFTagType.Length; num++)
            {
                PackBit(myCheckBoxUHFTagType[num], 4, 1 << num, myCheckBoxUHFTagType[num].Checked);
            }

            for (int num = 0; num < myCheckBoxHFTagType.Length; num++)
            {
                // Inverted as in UpdateUserControl, so a checked HF box clears its bit.
                PackBit(myCheckBoxHFTagType[num], 4, 0x10 << num, !myCheckBoxHFTagType[num].Checked);
            }

            PackField(myComboBoxFilterTime, 5, 0xFF);
            // Every flag is packed, on the panel or not, flag 0 inverted.
            _abGeneralParameters[6] = (byte)(myCheckBoxFlags[0].Checked ? 0 : 1);
            // For example, flags 0 and 2 checked with flag 1 unchecked give byte 6 = 0 | 0x04 =
            // 0x04.
            for (int num = 1; num < myCheckBoxFlags.Length; num++)
            {
                if (myCheckBoxFlags[num].Checked)
                {
                    _abGeneralParameters[6] |= (byte)(1 << num);
                }
            }

            // Timeouts are packed after the fields above, so a timeout combo on the panel
            // overwrites byte 3 + n with its SelectedIndex.
            for (int num = 0; num < myComboBoxTimeout.Length; num++)
            {
                if (tableLayoutPanelConfig.Controls.Contains(myComboBoxTimeout[num]))
                {
                    _abGeneralParameters[num + 3] = (byte)myComboBoxTimeout[num].SelectedIndex;
                }
            }

            // Captured here on the UI thread so the write thread needn't read controls.
            _szAddress = myComboBoxAddress.Text;
            _szBaudRate = myComboBoxBaudRate.Text;
            _szDataBits = myComboBoxDataBits.Text;
            _szStopBits = myComboBoxStopBits.Text;
            _szParity = myComboBoxParity.Text;
            // The worker's finally pairs this OnBeforeBegin with OnAfterCfg or OnAfterEnd and
            // re-enables the controls.
            DisableControls();
            OnBeforeBegin();
            var threadWrite = new System.Threading.Thread(ThreadWrite)
            {
                CurrentCulture = new System.Globalization.CultureInfo("en-GB"),
                CurrentUICulture = new System.Globalization.CultureInfo("en-GB")
            };
            threadWrite.Start();
        }

        /// <summary>
        /// Starts ThreadDefault with the same disable and begin sequence as the other buttons.
        /// </summary>
        private void buttonDefault_Click(object sender, EventArgs e)
        {
            DisableControls();
            OnBeforeBegin();
            var threadDefault = new System.Threading.Thread(ThreadDefault)
            {
                CurrentCulture = new System.Globalization.CultureInfo("en-GB"),
                CurrentUICulture = new System.Globalization.CultureInfo("en-GB")
            };
            threadDefault.Start();
        }
    }
}
