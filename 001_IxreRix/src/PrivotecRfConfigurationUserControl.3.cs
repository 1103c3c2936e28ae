using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace IxreRix
{
    public partial class PrivotecRfConfigurationUserControl : UserControl
    {
        /// <summary>
        /// Standard dispose pattern. The base dispose always runs, even if Dispose_ throws.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            if (b)
            {
                try
                {
                    Dispose_();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Takes two untyped arguments so that a worker thread can pass them through one callback,
        /// such as an Invoke back to the UI thread.
        /// </summary>
        private delegate void ThreadCallBack_2p(object param1, object param2);
    }
}
