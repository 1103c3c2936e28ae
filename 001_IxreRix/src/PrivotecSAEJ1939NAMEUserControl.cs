using System;
using System.Windows.Forms;


namespace IxreRix
{
    /// <summary>
    /// Configuration page for the reader's eight-byte SAE J1939 NAME, stored at page 132.
    /// </summary>
    public class PrivotecSAEJ1939NAMEUserControl : MyConfigurationUserControl
    {
        private static int[] _arrPageNo = new int[] { 132 };
        private static string _strPageName = "SAE J1939 NAME";

        private MyLabel myLabelNAME;
        private MyTextBox myTextBoxNAME;

        public PrivotecSAEJ1939NAMEUserControl(string Command)
            : base(_arrPageNo, _strPageName)
        {
            myLabelNAME = new MyLabel();
            myLabelNAME.Name = "myLabelNAME";
            myLabelNAME.Text = "SAE J1939 NAME (*):";

            myTextBoxNAME = new MyTextBox();
            myTextBoxNAME.Name = "myTextBoxNAME";
            // Exactly eight hex pairs, which GetDataFields relies on.
            myTextBoxNAME.ErrorMatch = @"^[0-9A-Fa-f]{16}$";
            myTextBoxNAME.ErrorName = "Type the NAME as 16 hex digits (es. 0123456789ABCDEF)";
            ValidProperties.Add(myTextBoxNAME.Name, true);
            myTextBoxNAME.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(this.OnValidityChanged);

            AddControlToTableLayoutPanel(myLabelNAME, 0, 0, 3);
            AddControlToTableLayoutPanel(myTextBoxNAME, 4, 0, 3);

            AddControlToTableLayoutPanel(myLabelOnlyROMWarning, 0, 1, 7);
        }

        /// <summary>
        /// Writes bytes 0-7 as uppercase hex pairs, byte 0 first.
        /// </summary>
        protected override void UpdateUserControl()
        {
            myTextBoxNAME.Text = BitConverter.ToString(Configuration[0], 0, 8).Replace("-", "");
        }

        /// <summary>
        /// Parses the hex pairs back into bytes 0-7.
        /// </summary>
        protected override void GetDataFields()
        {
            Array.Copy(Module1.ConvertHexStringToByteArray(myTextBoxNAME.Text), Configuration[0], 8);
        }
    }
}
