/*
 * Shows and edits a 14-digit serial number stored as 14 character bytes at the start of
 * Configuration[0]. The constructor builds a plain Windows Forms label and a text box that must
 * hold exactly 14 digits. It registers the box in ValidProperties with its ValidityChanged handler
 * and adds both controls, plus myLabelOnlyROMWarning, to the base table layout. UpdateUserControl
 * turns bytes 0-13 into characters for the box, and GetDataFields writes each character's code
 * back into the same bytes.
 */
using System;
using System.Windows.Forms;


namespace IxreRix
{
    public class PrivotecUsbSerialNumberUserControl : MyConfigurationUserControl
    {
        /// <summary>
        /// A single page number is passed to the base, and only Configuration[0] is used below.
        /// </summary>
        private static int[] _arrPageNo = new int[] { 255 };
        private static string _strPageName = "USB Serial Number";

        private System.Windows.Forms.Label labelSerialNumber;
        private MyTextBox myTextBoxSerialNumber;

        private System.ComponentModel.Container components = null;

        public PrivotecUsbSerialNumberUserControl(string Command)
            : base(_arrPageNo, _strPageName)
        {
            bool InitSuccessful = false;
            try
            {
            InitializeComponent();

            #region Create labels and textboxes
            // This is a standard Label rather than a MyLabel, so its docking, margins, padding and
            // alignment are all set here.
            labelSerialNumber = new System.Windows.Forms.Label();
            labelSerialNumber.AutoSize = true;
            labelSerialNumber.Dock = System.Windows.Forms.DockStyle.Top;
            labelSerialNumber.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            labelSerialNumber.Name = "labelSerialNumber";
            labelSerialNumber.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            labelSerialNumber.Text = "USB Serial Number (*):";
            labelSerialNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            myTextBoxSerialNumber = new MyTextBox();
            myTextBoxSerialNumber.Dock = System.Windows.Forms.DockStyle.Top;
            myTextBoxSerialNumber.Name = "myTextBoxSerialNumber";
            // The pattern requires exactly 14 digit characters, the same count that GetDataFields
            // reads one character at a time.
            myTextBoxSerialNumber.ErrorMatch = @"^\d{14}$";
            myTextBoxSerialNumber.ErrorName = "The USB serial number must be in the range 00000000000000-99999999999999";
            ValidProperties.Add(myTextBoxSerialNumber.Name, true);
            myTextBoxSerialNumber.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(this.OnValidityChanged);
            #endregion

            #region Add controls to TableLayoutPanel
            AddControlToTableLayoutPanel(labelSerialNumber, 0, 0, 3);
            AddControlToTableLayoutPanel(myTextBoxSerialNumber, 4, 0, 3);

            AddControlToTableLayoutPanel(myLabelOnlyROMWarning, 0, 1, 7);
            #endregion
            InitSuccessful = true;
            }
            finally
            {
                if (!InitSuccessful)
                    Dispose(true);
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        private void DisposeComponents()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PrivotecUsbSerialNumberConfigurationUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(0);
            this.Name = "PrivotecUsbSerialNumberConfigurationUserControl";
            this.Size = new System.Drawing.Size(450, 380);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Each of bytes 0-13 becomes one character, so byte 0x31 shows as "1". serialNumber starts as
        /// null, and concatenating onto null yields just the appended text.
        /// </summary>
        protected override void UpdateUserControl()
        {
            #region Group: USB Serial Number
            // USB Serial Number
            string serialNumber = null;
            // Exactly 14 bytes are read, the length the box's pattern requires. For example, bytes
            // 0x39 0x38 give "98" as the first two characters.
            for (int i = 0; i < 14; i++)
            {
                serialNumber += System.Char.ToString((char)Configuration[0][i]);
            }
            myTextBoxSerialNumber.Text = serialNumber;
            #endregion
        }

   		/// <summary>
   		/// This reverses UpdateUserControl: character i of the text is written to byte i.
   		/// </summary>
   		protected override void GetDataFields()
        {
            string sernum = myTextBoxSerialNumber.Text;
            for (int i = 0; i < 14; i++)
            {
                // char.Parse on a one-character substring returns that character, and the cast
                // keeps its code, so "7" is stored as 0x37. A text shorter than 14 characters
                // makes Substring throw.
                byte ss = (byte)(char.Parse(sernum.Substring(i, 1)));
                Configuration[0][i] = ss;
            }
        }

        /// <summary>
        /// The designer container is released before the base class disposes, and the finally block
        /// runs the base call even if that release throws. When disposing is false, only the base
        /// runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DisposeComponents();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
                base.Dispose(disposing);
        }
    }
}
