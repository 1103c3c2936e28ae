/*
 * A Windows Forms panel lets the user pick a peripheral register from a fixed address list, and
 * optionally a device number, then read its two-byte value or write up to two hex bytes to it
 * through native calls on Module1. The constructor builds the child controls in code and places
 * them in the inherited table layout, adding a device row only when the command string ends in
 * "_2". The overrides numbered 1 serve reading and those numbered 2 serve writing, as their
 * MethodName values show, and the write side reuses the read side's field gathering and display.
 * All steps share the device index, register address and two-byte value buffer kept in fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace IxreRix
{
    /// <summary>
    /// Keeps the chosen device, register and value in fields between the data-gathering,
    /// native-call and display overrides, so each call step depends on its gathering step having
    /// filled those fields first.
    /// </summary>
    public class BlueboxReadWritePeripheralRegisterUserControl : MyGeneric2UserControl
    {
        private MyLabel myLabelDeviceIndex;
        private MyComboBox myComboBoxDeviceIndex;
        private MyLabel myLabelRegisterAddress;
        private MyComboBox myComboBoxRegisterAddress;
        private MyLabel myLabelRegisterValue;
        private HexTextBox hexTextBoxRegisterValue;
        private System.ComponentModel.Container components;
        private bool _fPassThrough;
        /// <summary>
        /// Starts at 1 and keeps that value whenever the device list is not in the layout.
        /// </summary>
        private byte _bDeviceIndex;
        private byte _bRegisterAddress;
        /// <summary>
        /// The read path fills it with the native call's answer, and GetDataFields2 fills it before
        /// a write, with the typed bytes right-aligned so index 1 holds the low byte.
        /// </summary>
        private byte[] _abRegisterValue; // 2 bytes

        // Construstor.
        public BlueboxReadWritePeripheralRegisterUserControl(String Command) : base("", "Read", "Write")
        {
            // Becomes true only after the last layout step, so the finally block can tell a
            // finished construction from one that threw part way.
            bool fSuccess = false;

            try
            {
                InitializeComponent();

                _fPassThrough = Command.Contains("_pass_through_");

                _bDeviceIndex = 1;

                // Labels.
                //	
                // myLabelRegisterAddress
                //	
                myLabelRegisterAddress = new MyLabel();
                myLabelRegisterAddress.Name = "myLabelRegisterAddress";
                myLabelRegisterAddress.Text = "Register address:";
                //	
                // myComboBoxRegisterAddress.
                //	
                myComboBoxRegisterAddress = new MyComboBox();
                myComboBoxRegisterAddress.Name = "myComboBoxRegisterAddress";
                // Each item pairs a register address as the key with a display name. The addresses
                // are even and have gaps, for example 0x1A then 0x20, and the largest, 0x4A, fits
                // in the byte cast used in GetDataFields1.
                myComboBoxRegisterAddress.ItemsCollection = new List<KeyValuePair<int, String>>();
                myComboBoxRegisterAddress.ItemsCollection.Add(
                    (new KeyValuePair<int, String>(0x0, "ENDURANCE")));
                myComboBoxRegisterAddress.ItemsCollection.Add(
                    (new KeyValuePair<int, String>(0x2, "SUPPLY_OUT")));
                myComboBoxRegisterAddress.ItemsCollection.Add(
                    (new KeyValuePair<int, String>(0x4, "XACCL_OUT")));
                myComboBoxRegisterAddress.ItemsCollection.Add(
                    (new KeyValuePair<int, String>(0x6, "YACCL_OUT")));
                myComboBoxRegisterAddress.ItemsCollection.Add(
                    (new KeyValuePair<int, String>(0x8, "AUX_ADC")));
                myComboBoxRegisterAddress.ItemsCollection.Add(
                    (new KeyValuePair<int, String>(0xA, "TEMP_OUT")));
                myComboBoxRegisterAddress.ItemsCollection.Add(
                    (new KeyValuePair<int, String>(0xC, "XINCL_OUT")));
                myComboBoxRegisterAddress.ItemsCollection.Add(
                    (new KeyValuePair<int, String>(0xE, "YINCL_OUT")));
                myComboBoxRegisterAddress.ItemsCollection.Add(
                    (new KeyValuePair<int, String>(0x10, "ROT_OUT")));
                myComboBoxRegisterAddress.ItemsCollection.Add(
                    (new KeyValuePair<int, String>(0x12, "XACCL_NULL")));
                myComboBoxRegisterAddress.ItemsCollection.Add(
                    (new KeyValuePair<int, String>(0x14, "YACCL_NULL")));
                myComboBoxRegisterAddress.ItemsCollection.Add(
                    (new KeyValuePair<int, String>(0x16, "XINCL_NULL")));
                myComboBoxRegisterAddress.ItemsCollection.Add(
                    (new KeyValuePair<int, String>(0x18, "YINVL_NULL")));
                myComboBoxRegisterAddress.ItemsCollection.Add(
                    (new KeyValuePair<int, String>(0x1A, "ROT_NULL")));
                myComboBoxRegisterAddress.ItemsCollection.Add(
                    (new KeyValuePair<int, String>(0x20, "ALM_MAG1")));
                myComboBoxRegisterAddress.ItemsCollection.Add(
                    (new KeyValuePair<int, String>(0x22, "ALM_MAG2")));
                myComboBoxRegisterAddress.ItemsCollection.Add(
                    (new KeyValuePair<int, String>(0x24, "ALM_SMPL1")));
                myComboBoxRegisterAddress.ItemsCollection.Add(
                    (new KeyValuePair<int, String>(0x26, "ALM_SMPL2")));
                myComboBoxRegisterAddress.ItemsCollection.Add(
                    (new KeyValuePair<int, String>(0x28, "ALM_CTRL")));
                myComboBoxRegisterAddress.ItemsCollection.Add(
                    (new KeyValuePair<int, String>(0x30, "AUX_DAC")));
                myComboBoxRegisterAddress.ItemsCollection.Add(
                    (new KeyValuePair<int, String>(0x32, "GPIO_CTRL")));
                myComboBoxRegisterAddress.ItemsCollection.Add(
                    (new KeyValuePair<int, String>(0x34, "MSC_CTRL")));
                myComboBoxRegisterAddress.ItemsCollection.Add(
                    (new KeyValuePair<int, String>(0x36, "SMPL_PRD")));
                myComboBoxRegisterAddress.ItemsCollection.Add(
                    (new KeyValuePair<int, String>(0x38, "AVG_CNT")));
                myComboBoxRegisterAddress.ItemsCollection.Add(
                    (new KeyValuePair<int, String>(0x3A, "SLP_CNT")));
                myComboBoxRegisterAddress.ItemsCollection.Add(
                    (new KeyValuePair<int, String>(0x3C, "STATUS")));
                myComboBoxRegisterAddress.ItemsCollection.Add(
                    (new KeyValuePair<int, String>(0x3E, "COMMAND")));
                myComboBoxRegisterAddress.ItemsCollection.Add(
                    (new KeyValuePair<int, String>(0x4A, "PROD_ID")));
                // Bound only after every item is added, so the list shows all registers at once.
                myComboBoxRegisterAddress.DataSource =
                    new BindingSource(myComboBoxRegisterAddress.ItemsCollection, null);
                //	
                // myLabelDeviceIndex
                //	
                myLabelDeviceIndex = new MyLabel();
                myLabelDeviceIndex.Name = "myLabelDeviceIndex";
                myLabelDeviceIndex.Text = "Device #:";
                //	
                // myComboBoxDeviceIndex.
                //	
                myComboBoxDeviceIndex = new MyComboBox();
                myComboBoxDeviceIndex.Name = "myComboBoxDeviceIndex";
                myComboBoxDeviceIndex.ItemsCollection = new List<KeyValuePair<int, String>>();
                myComboBoxDeviceIndex.ItemsCollection.Add(
                    (new KeyValuePair<int, String>(1, "1")));
                myComboBoxDeviceIndex.DataSource =
                    new BindingSource(myComboBoxDeviceIndex.ItemsCollection, null);
                // A command ending in "_2" offers a second device. Otherwise device 1 is the only
                // choice.
                if (Command.EndsWith("_2"))
                {
                    myComboBoxDeviceIndex.ItemsCollection.Add(
                        (new KeyValuePair<int, String>(2, "2")));
                    // A BindingSource over a List<T> gets no notice of later additions, so a new
                    // one is bound to make item 2 appear.
                    myComboBoxDeviceIndex.DataSource =
                        new BindingSource(myComboBoxDeviceIndex.ItemsCollection, null);
                }
                //	
                // myLabelRegisterValue.
                //	
                myLabelRegisterValue = new MyLabel();
                myLabelRegisterValue.Name = "myLabelRegisterValue";
                myLabelRegisterValue.Text = "Register value:";
                //	
                // hexTextBoxRegisterValue.
                //	
                hexTextBoxRegisterValue = new HexTextBox();
                hexTextBoxRegisterValue.Name = "hexTextBoxRegisterValue";
                // GetDataFields2 needs ReadBytes to return at most two bytes, because a third
                // would make the copy offset 2 - length negative and Array.Copy would throw.
                hexTextBoxRegisterValue.MaxBytes = 2;
                groupBoxGeneric2.Text = "Read/Write ADIS16209 Register";
                // Set up Table Layout Panel.
                int i = 0;
                if (Command.EndsWith("_2"))
                {
                    AddControlToTableLayoutPanel(myLabelDeviceIndex, 0, 0, 3);
                    AddControlToTableLayoutPanel(myComboBoxDeviceIndex, 4, 0, 3);
                    i = 1;
                }
                AddControlToTableLayoutPanel(myLabelRegisterAddress, 0, i, 3);
                AddControlToTableLayoutPanel(myComboBoxRegisterAddress, 4, i, 3);
                i++;
                AddControlToTableLayoutPanel(myLabelRegisterValue, 0, i, 3);
                AddControlToTableLayoutPanel(hexTextBoxRegisterValue, 4, i, 3);

                fSuccess = true;
            }
            finally
            {
                // On an exception the partly built control is disposed through the base class, and
                // the exception still propagates to the caller.
                if (!fSuccess)
                {
                    // Only dispose of ourselves if we failed to instantiate.
                    // Otherwise, error will be thrown.
                    base.Dispose(true);
                }
            }
        }

        private void DisposeComponents()
        {
            // Copied to a local before the null check, so the check and the Dispose call use the
            // same reference.
            System.ComponentModel.Container container = components;
            if (container != null)
            {
                ((IDisposable)container).Dispose();
            }
        }

        /// <summary>
        /// Sets font, scaling, margin and size between SuspendLayout and ResumeLayout(false), so
        /// they apply as one batch without forcing an immediate layout pass. The constructor calls
        /// it before creating any child controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // BlueboxReadWritePeripheralRegisterUserControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "BlueboxReadWritePeripheralRegisterUserControl";
            this.Size = new System.Drawing.Size(450, 380);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The device list is in the layout only with two devices; otherwise device 1 stays.
        /// </summary>
        protected override void GetDataFields1()
        {
            if (tableLayoutPanelGeneric2.Contains(myComboBoxDeviceIndex))
            {
                // SelectedValue must be a boxed int for this unboxing cast, or it throws
                // InvalidCastException. The key is then narrowed to a byte.
                _bDeviceIndex = (byte)(int)myComboBoxDeviceIndex.SelectedValue;
            }
            _bRegisterAddress = (byte)(int)myComboBoxRegisterAddress.SelectedValue;
        }

        /// <summary>
        /// The typed bytes are the register's low end: "0A" writes 0x000A.
        /// </summary>
        protected override void GetDataFields2()
        {
            // The hex bytes are read first, then GetDataFields1 supplies the device and register,
            // so both actions pick the target the same way.
            byte[] abValue = hexTextBoxRegisterValue.ReadBytes();
            GetDataFields1();
            // A new array starts as zeros, so bytes the user did not type become leading zeros.
            _abRegisterValue = new byte[2];
            // With one typed byte 0x0A, the copy starts at index 2 - 1 = 1 and gives {0x00, 0x0A}.
            // With two bytes the offset is 0 and they are copied unchanged. With no bytes nothing
            // is copied and zero is written.
            Array.Copy(abValue, 0, _abRegisterValue, 2 - abValue.Length, abValue.Length);
        }

        protected override unsafe void CallFunction1()
        {
            MethodName = "ReadPeripheralRegister";
            // Each read starts from a fresh zeroed buffer, so the display shows what the native
            // call leaves there and never a value from an earlier write.
            _abRegisterValue = new byte[2];
            // fixed pins the array while its address goes to native code, so the garbage collector
            // cannot move it during the call.
            fixed (byte* pValue = _abRegisterValue)
                ErrorCode = Module1.BLUEBOX_ReadPeripheralRegister(Privotec.Handle, _bDeviceIndex, _bRegisterAddress, pValue);
        }

        /// <summary>
        /// The reader answers the register as it reads after the write (read-only bits keep their
        /// value).
        /// </summary>
        protected override unsafe void CallFunction2()
        {
            MethodName = "WritePeripheralRegister";
            // Pins the buffer GetDataFields2 filled. Any bytes the native call leaves in it are
            // what UpdateUserControl2 then shows.
            fixed (byte* pValue = _abRegisterValue)
                ErrorCode = Module1.BLUEBOX_WritePeripheralRegister(Privotec.Handle, _bDeviceIndex, _bRegisterAddress, pValue);
        }

        protected override void UpdateUserControl2()
        {
            // After a write, the panel shows the buffer exactly as after a read.
            UpdateUserControl1();
        }

        protected override void UpdateUserControl1()
        {
            // Writes to the text box only when it is in the table layout.
            if (tableLayoutPanelGeneric2.Contains(hexTextBoxRegisterValue))
            {
                hexTextBoxRegisterValue.WriteBytes(_abRegisterValue);
            }
        }

        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The finally block runs base.Dispose(true) even if disposing the components
                // throws. The return keeps the non-disposing call below from also running.
                try
                {
                    DisposeComponents();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            // Reached only when disposing is false, for example from a finalizer, where only the
            // base class cleans up.
            base.Dispose(false);
        }
    }
}
