/*
 * Adds a private delegate taking two object arguments to this partial class.
 */
using System.Windows.Forms;

namespace IxreRix
{
    public partial class PrivotecRfConfigurationUserControl : UserControl
    {
        private delegate void ThreadCallBack_2p(object param1, object param2);
    }
}
