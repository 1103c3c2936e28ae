using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IxreRix
{
    /// <summary>
    /// A lamp: a round light in ColorOn while Active, else in ColorOff.
    /// </summary>
    public class LedComponent : Control
    {
        private bool _Active;
        private Color _ColorOn = Color.Lime;
        private Color _ColorOff = Color.Red;

        public LedComponent()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public LedComponent(IContainer container) : this()
        {
            container.Add(this);
        }

        public bool Active
        {
            get { return _Active; }
            set { _Active = value; Invalidate(); }
        }

        public Color ColorOn
        {
            get { return _ColorOn; }
            set { _ColorOn = value; Invalidate(); }
        }

        public Color ColorOff
        {
            get { return _ColorOff; }
            set { _ColorOff = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            using (SolidBrush brush = new SolidBrush(_Active ? _ColorOn : _ColorOff))
            {
                e.Graphics.FillEllipse(brush, 1, 1, Width - 3, Height - 3);
            }
            e.Graphics.DrawEllipse(Pens.DimGray, 1, 1, Width - 3, Height - 3);
        }
    }
}
