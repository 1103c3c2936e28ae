using System;
using System.Windows.Forms;

namespace IxreRix
{
    /// <summary>
    /// Main window of BLUEBOX Show: the connection settings of the reader (interface, the
    /// settings of each interface, address), Connect/Disconnect, and the reader's commands.
    /// </summary>
    public class MainForm : Form
    {
        private int _Address;
        private string _Interface;
        private string _RS232PortName, _RS485PortName, _RS232Parity, _RS485Parity, _TcpIp;
        private int _RS232BaudRate, _RS232DataBits, _RS232StopBits, _RS485BaudRate, _RS485DataBits, _RS485StopBits, _TcpPort;

        public MainForm(int address, string @interface, string rs232Port, int rs232Baud, int rs232DataBits, int rs232StopBits, string rs232Parity,
                        string rs485Port, int rs485Baud, int rs485DataBits, int rs485StopBits, string rs485Parity, string tcpIp, int tcpPort)
        {
            _Address = address;
            _Interface = @interface;
            _RS232PortName = rs232Port;
            _RS232BaudRate = rs232Baud;
            _RS232DataBits = rs232DataBits;
            _RS232StopBits = rs232StopBits;
            _RS232Parity = rs232Parity;
            _RS485PortName = rs485Port;
            _RS485BaudRate = rs485Baud;
            _RS485DataBits = rs485DataBits;
            _RS485StopBits = rs485StopBits;
            _RS485Parity = rs485Parity;
            _TcpIp = tcpIp;
            _TcpPort = tcpPort;
            Text = "BLUEBOX Show";
        }
    }
}
