using System;
using System.Windows.Forms;

namespace IxreRix
{
    public partial class PrivotecReadIDxxUserControl
    {
        private PRIVOTEC_TagType _TagType;
        private byte[] _TagCode;

        protected override void GetDataFields()
        {
            _eAntenna = (PRIVOTEC_Antenna)(int)myComboBoxAntenna.SelectedValue;
        }

        /// <summary>
        /// Reads the type and the ID of the tag on the antenna; the ID box's size is the family's ID.
        /// </summary>
        protected override void CallFunction1()
        {
            string szMethodName;
            _TagCode = new byte[hexTextBoxID.MaxBytes];
            ErrorCode = TagIDSearchUserControl.ReadID(_szCommand, _eAntenna, out _TagType, _TagCode, out szMethodName);
            MethodName = szMethodName;
        }

        protected override void UpdateUserControl()
        {
            myTextBoxTagType.Text = _TagType.ToString().Replace('_', ' ');
            hexTextBoxID.WriteBytes(_TagCode);
        }
    }
}
