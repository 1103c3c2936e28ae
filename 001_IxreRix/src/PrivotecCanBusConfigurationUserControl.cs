/*
 * Declares the CAN bus page's state: a static page number and name passed to the base constructor,
 * the label and input controls built at construction, and the command text. Dispose frees
 * components when non-null, then the base.
 */
using IxreRix.Events;

namespace IxreRix
{
    partial class PrivotecCanBusConfigurationUserControl
    {
		static int[] _arrPageNo;
		static string _strPageName;

		private MyLabel myLabelAddress;
		private MyComboBox myComboBoxAddress;
		private MyLabel myLabelBaudRate;
		private MyComboBox myComboBoxBaudRate;
		private MyLabel myLabelInhibitTimeEMCY;
		private MyTextBox myTextBoxInhibitTimeEMCY;
		private MyLabel myLabelProducerHeartbeat;
		private MyTextBox myTextBoxProducerHeartbeat;

		/// <summary>
		/// Command text; substrings such as "_with_canopen" decide which rows and list items the
		/// constructor adds.
		/// </summary>
		private string _szCommand;

		/// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
