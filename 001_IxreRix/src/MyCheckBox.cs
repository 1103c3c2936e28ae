/*
 * A CheckBox preset for stacking in a panel. It sizes to its text, docks to the top with 5 pixels
 * of padding above, and aligns its text left and vertically centred. Both constructors apply the
 * same settings.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Microsoft.Win32;

namespace IxreRix
{
    public class MyCheckBox : CheckBox
    {
        #region Constructor, Destructor, Initializer

        /// <summary>
        /// Registers with the designer container so the checkbox is disposed along with it.
        /// </summary>
        public MyCheckBox(System.ComponentModel.IContainer container) 
        {
            container.Add(this);
            InitializeComponent();
            this.AutoSize = true;
            this.Dock = DockStyle.Top;
            this.Padding = new Padding(0, 5, 0, 0);
            this.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        }
        public MyCheckBox()
        {
           InitializeComponent();
            this.AutoSize = true;
            this.Dock = DockStyle.Top;
            this.Padding = new Padding(0, 5, 0, 0);
            this.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        }

        // Destructor
        protected override void Dispose(bool disposing)
        {
            // Only an explicit Dispose releases the components container, and the finally block
            // makes the base dispose run even if that throws.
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
