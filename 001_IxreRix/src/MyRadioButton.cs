/*
 * A RadioButton preset for stacking in a panel. It sizes to its text, docks to the top and has 5
 * pixels of padding above, set the same way by both constructors.
 */
using System.Windows.Forms;


using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.Win32;

namespace IxreRix
{
    public class MyRadioButton : RadioButton
    {
        #region Constructor, Destructor, Initializer

        /// <summary>
        /// Registers with the designer container so the button is disposed with it; the explicit
        /// base() call adds nothing to the default.
        /// </summary>
        public MyRadioButton(System.ComponentModel.IContainer container):base()
        {
            container.Add(this);
            InitializeComponent();
            this.AutoSize = true;
            this.Dock = DockStyle.Top;
            this.Padding = new Padding(0, 5, 0, 0);
        }
        public MyRadioButton()
        {
            InitializeComponent();
            this.AutoSize = true;
            this.Dock = DockStyle.Top;
            this.Padding = new Padding(0, 5, 0, 0);
        }

        // Destructor
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on an explicit Dispose, and the finally
            // block makes the base dispose run even if that throws.
            if (disposing)
            {
                try
                {
                    if (components != null)
                        components.Dispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        #region Fields

        private System.ComponentModel.Container components = null;
        #endregion
    }
}
