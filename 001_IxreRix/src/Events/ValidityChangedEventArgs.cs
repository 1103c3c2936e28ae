/*
 * Event data reporting whether one control's content is valid, fixed when the object is built.
 * AllValid starts false and can be set afterwards by any holder of the object; HexTextBox never
 * sets it.
 */
using System;

namespace IxreRix.Events
{
    public class ValidityChangedEventArgs : EventArgs
    {
        #region Class Variables
        private bool _IsValid;
        private bool _AllValid;
        #endregion Class Variables

        #region Properties
        public bool IsValid
        {
            get
            {
                return _IsValid;
            }
        }

        public bool AllValid
        {
            get
            {
                return _AllValid;
            }
            set
            {
                _AllValid = value;
            }
        }

        #endregion Properties

        #region Methods
        public ValidityChangedEventArgs(bool isValid)
        {
            _IsValid = isValid;
        }
        #endregion Methods
    }
}
