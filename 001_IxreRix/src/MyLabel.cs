using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IxreRix
{
    /// <summary>
    /// Summary description for MyLabel.
    /// </summary>
    public class MyLabel : Label
    {
        private System.ComponentModel.Container components;

        /// <summary>
        /// Auto-sized label docked to the top, with a 3-pixel margin left and right and 5 pixels of
        /// padding above the text.
        /// </summary>
        public MyLabel(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();

            AutoSize = true;
            Dock = DockStyle.Top;
            // Left and right outer margin of three pixels.
            Margin = new Padding(3, 0, 3, 0);//标签左、右外边距（三点宽度）
            // Top inner padding of five pixels.
            Padding = new Padding(0, 5, 0, 0);//标签上（五点高度）
            TextAlign = ContentAlignment.MiddleLeft;
        }

        /// <summary>
        /// Same styling as the container constructor, but the label is not added to any container.
        /// </summary>
        public MyLabel()
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            InitializeComponent();

            AutoSize = true;
            Dock = DockStyle.Top;
            Margin = new Padding(3, 0, 3, 0);//标签左、右外边距（三点宽度）
            Padding = new Padding(0, 5, 0, 0);//标签上（五点高度）
            TextAlign = ContentAlignment.MiddleLeft;
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }
        #endregion Component Designer generated code

        #region Destructor
        /// <summary>
        /// Components are disposed first; the finally block still calls base cleanup if that
        /// throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
                return;
            }
            base.Dispose(false);
        }
        #endregion Destructor
    }
}
