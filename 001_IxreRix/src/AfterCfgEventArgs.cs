/*
 * Event data carrying seven configuration values as plain strings: an address, the serial settings
 * baud rate, data bits, stop bits and parity, and an IP and port. The values are set only by the
 * constructor, and the properties only read them back, so a handler cannot change what the sender
 * passed.
 */
using System;

namespace IxreRix
{
    public class AfterCfgEventArgs : EventArgs
    {
        #region Class Variables
        private string _Address;
        private string _BaudRate;
        private string _DataBits;
        private string _StopBits;
        private string _Parity;
        private string _IP;
        private string _Port;

        #endregion Class Variables

        #region Properties

        public string Address
        {
            get
            {
                return _Address;
            }
        }

        public string BaudRate
        {
            get
            {
                return _BaudRate;
            }
        }

        public string DataBits
        {
            get
            {
                return _DataBits;
            }
        }

        public string StopBits
        {
            get
            {
                return _StopBits;
            }
        }

        public string Parity
        {
            get
            {
                return _Parity;
            }
        }

        public string IP
        {
            get
            {
                return _IP;
            }
        }

        public string Port
        {
            get
            {
                return _Port;
            }
        }

        #endregion Properties

        #region Methods
        /// <summary>
        /// Copies each argument into its field exactly as given, with no parsing, trimming or
        /// checks. A null or empty argument is stored and later returned unchanged by its property.
        /// </summary>
        public AfterCfgEventArgs(string Address, string BaudRate, string DataBits,
                                 string StopBits, string Parity, string IP, string Port)
        {
            _Address = Address;
            _BaudRate = BaudRate;
            _DataBits = DataBits;
            _StopBits = StopBits;
            _Parity = Parity;
            _IP = IP;
            _Port = Port;
        }
        #endregion Methods
    }
}
