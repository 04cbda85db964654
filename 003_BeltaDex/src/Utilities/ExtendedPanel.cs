/*
 * Paints a colour fill with adjustable transparency beneath the panel's own painting. The Opacity
 * setter clamps the value and repaints, and OnPaint turns it into an alpha, unless FullOpacity,
 * which is on by default, forces 255.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BeltaDex.Utilities
{
    /// <summary>
    /// Panel filled with BaseColor at Opacity percent (0-100) over what lies behind it, or fully
    /// when FullOpacity is set.
    /// </summary>
    public class ExtendedPanel : Panel
    {
        private int opacity = 100;

        public Color BaseColor { get; set; } = SystemColors.Control;
        public bool FullOpacity { get; set; } = true;

        public int Opacity
        {
            get { return opacity; }
            set { opacity = value < 0 ? 0 : (value > 100 ? 100 : value); Invalidate(); }
        }

        public ExtendedPanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Integer arithmetic: Opacity 50 gives 50*255/100 = 127, and Opacity 0 gives a fully
            // clear fill.
            int alpha = FullOpacity ? 255 : opacity * 255 / 100;
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(alpha, BaseColor)))
                e.Graphics.FillRectangle(brush, ClientRectangle);
            base.OnPaint(e);
        }
    }
}
