/*
 * Shows and edits a six-byte MAC address held in bytes 0-5 of Configuration[0], the only
 * configuration array this control touches. The constructor builds a label and a text box checked
 * by a regular expression. It registers the box in ValidProperties and hooks its ValidityChanged
 * event to OnValidityChanged, then places both controls in the base table layout with
 * myLabelOnlyROMWarning below them. UpdateUserControl writes the bytes into the box as
 * colon-separated hex, and GetDataFields parses the box text back into the same six bytes.
 */
using System;
using System.Windows.Forms;


namespace IxreRix
{
    public class PrivotecMacAddressUserControl : MyConfigurationUserControl
    {
        /// <summary>
        /// A single page number is passed to the base constructor, and only Configuration[0] is
        /// used below.
        /// </summary>
        private static int[] _arrPageNo = new int[] { 254 };
        private static string _strPageName = "MAC Address";

        private MyLabel myLabelMACAddress;
        private MyTextBox myTextBoxMACAddress;

        private System.ComponentModel.Container components = null;

        public PrivotecMacAddressUserControl(string Command)
            : base(_arrPageNo, _strPageName)
        {
            bool InitSuccessful = false;
            try
            {
            InitializeComponent();

            #region Create labels and textboxes
            myLabelMACAddress = new MyLabel();
            myLabelMACAddress.Name = "myLabelMACAddress";
            myLabelMACAddress.Text = "MAC Address (*):";

            myTextBoxMACAddress = new MyTextBox();
            myTextBoxMACAddress.Name = "myTextBoxMACAddress";
            // The pattern is two hex digits and a colon five times, then two final hex digits, so
            // a matching text is exactly 17 characters long. GetDataFields depends on that layout
            // when it reads digit pairs at offsets 0, 3, 6, 9, 12 and 15.
            myTextBoxMACAddress.ErrorMatch = @"^([0-9A-Fa-f]{2}[:]){5}([0-9A-Fa-f]{2})$";
            myTextBoxMACAddress.ErrorName = "Type a valid MAC address (es. 00:27:0e:2a:b9:aa)";
            // The box is entered under its Name with an initial state of true, and the handler
            // hooked on the next line reports later changes for the same control.
            ValidProperties.Add(myTextBoxMACAddress.Name, true);
            myTextBoxMACAddress.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(this.OnValidityChanged);
            #endregion

            #region Add controls to TableLayoutPanel
            // The second argument is the row: the label and box share row 0, and the warning below
            // takes row 1.
            AddControlToTableLayoutPanel(myLabelMACAddress, 0, 0, 3);
            AddControlToTableLayoutPanel(myTextBoxMACAddress, 4, 0, 3);

            AddControlToTableLayoutPanel(myLabelOnlyROMWarning, 0, 1, 7);
            #endregion
            // This is set only after every step above has run. If any step throws, the finally
            // block disposes the partly built control before the exception leaves the constructor.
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
            if(components != null)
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
            // PrivotecMacAddressConfigurationUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(0);
            this.Name = "PrivotecMacAddressConfigurationUserControl";
            this.Size = new System.Drawing.Size(450, 380);
            this.ResumeLayout(false);
        }
        #endregion

        protected override void UpdateUserControl()
        {
            #region Group: Mac Address
            // X2 pads each byte to two uppercase hex digits. For example, bytes 0x0A 0x1B 0x2C
            // 0x3D 0x4E 0x5F give "0A:1B:2C:3D:4E:5F", which is 17 characters and matches the
            // box's pattern.
            myTextBoxMACAddress.Text = String.Format("{0}:",
                Configuration[0][0].ToString("X2"));
            for (int i = 1; i < 5; ++i)
            {
                myTextBoxMACAddress.Text += String.Format("{0}:",
                    Configuration[0][i].ToString("X2"));
            }
            myTextBoxMACAddress.Text += String.Format("{0}",
                Configuration[0][5].ToString("X2"));

            #endregion
        }

   		protected override void GetDataFields()
        {
            int NewCfgIndex = 0;
            // i takes the values 0, 3, 6, 9, 12 and 15, stepping over each colon. For example,
            // "4e" at offset 12 parses in base 16 to 78 and is stored in byte 4. Text that is
            // shorter than 17 characters, or that has non-hex digits at those offsets, makes
            // Substring or ToByte throw.
            for (int i = 0; i < 18; i = i + 3)
            {
                Configuration[0][NewCfgIndex] = (System.Convert.ToByte(myTextBoxMACAddress.Text.Substring(i,2),16));
                ++NewCfgIndex;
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
