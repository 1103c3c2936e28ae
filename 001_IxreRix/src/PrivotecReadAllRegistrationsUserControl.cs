using System.Windows.Forms;

namespace IxreRix
{
    public partial class PrivotecReadAllRegistrationsUserControl : MyBaseUserControl
    {
        /// <summary>
        /// Matches AddDataGridViewRowMethod's signature; grid rows must be added on the UI thread.
        /// </summary>
        private delegate void AddDataGridViewRow(string[] Row);

        private PrivotecReadAllRegistrationsUserControl.AddDataGridViewRow AddDataGridViewRowDelegate;
    }
}
