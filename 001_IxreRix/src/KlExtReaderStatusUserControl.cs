/*
 * Shows reader status flags as LEDs: CallFunction reads a 16-bit status word through
 * Module1.BLUEBOX_GetReaderStatus into _UShortStatus, and UpdateUserControl maps its low eight
 * bits onto the base class's ledStatus array. The two overrides share only that field, so
 * UpdateUserControl shows the value the last CallFunction stored.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxreRix
{
    /// <summary>
    /// UserControl derived from MyStatusUserControl that contains KL_EXT_READER conert command status items
    /// </summary>
    public class KlExtReaderStatusUserControl : MyStatusUserControl
    {
        private System.ComponentModel.IContainer components;
        private string _szCommand;
        private ushort _UShortStatus;
        /// <summary>
        /// Label Index describes bit 7 - Index of the status word.
        /// </summary>
        public KlExtReaderStatusUserControl(string Command)
            : base(8, "Reader Status")
        {
            this.InitializeComponent();
            this._szCommand = Command;

            this.myLabelStatus[0].Text = "EEPROM params";
            this.myLabelStatus[1].Text = "Reserved";
            this.myLabelStatus[2].Text = "RF";
            this.myLabelStatus[3].Text = "Continuous mode";
            this.myLabelStatus[4].Text = "Solder jumper 4"; 
            this.myLabelStatus[5].Text = "Solder jumper 3"; 
            this.myLabelStatus[6].Text = "Solder jumper 2"; 
            this.myLabelStatus[7].Text = "Solder jumper 1";
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // KlExtReaderStatusUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "KlExtReaderStatusUserControl";
            this.Size = new System.Drawing.Size(450, 400);
            this.ResumeLayout(false);
        }
        protected override unsafe void CallFunction()
        {
            this.MethodName = "GetReaderStatus";
            // Pinning keeps the field's address fixed while the native call writes the status into
            // it.
            fixed (ushort* pStatus = &this._UShortStatus)
                this.ErrorCode = Module1.BLUEBOX_GetReaderStatus(Privotec.Handle, pStatus);
        }
        protected override void UpdateUserControl()
        {
            for (int Index = 0; Index < this.ledStatus.Length; Index++)
            {
                // Index 0 tests bit 7 and index 7 tests bit 0; for status 0x81 only EEPROM params
                // and Solder jumper 1 light up, and bits 8 to 15 are never shown.
                if ((this._UShortStatus & (((ushort)0x0001) << (7 - Index))) != 0)
                {
                    ledStatus[Index].Active = true;
                }
                else
                {
                    ledStatus[Index].Active = false;
                }

                // This loop never sets Enabled to false, so the Reserved LED keeps whatever state
                // the base gave it.
                if (String.Compare(this.myLabelStatus[Index].Text, "Reserved") != 0)
                {
                    this.ledStatus[Index].Enabled = true;
                }
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The finally disposes the base control even if disposing components throws.
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
                base.Dispose(false);
        }
    }
}
