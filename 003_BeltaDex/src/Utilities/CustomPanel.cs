using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BeltaDex.Utilities
{
    /// <summary>
    /// Panel with an optional vertical shade from Color1Shade to Color2Shade behind its controls
    /// and an optional shadow along its right and bottom edges.
    /// </summary>
    public class CustomPanel : Panel
    {
        private const int shadowSize = 3;

        public Color Color1Shade { get; set; } = Color.White;
        public Color Color2Shade { get; set; } = Color.Black;
        public bool PaintShadedBck { get; set; }
        public bool PaintShadow { get; set; }

        public CustomPanel()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (Width <= shadowSize || Height <= shadowSize)
                return;
            Rectangle area = new Rectangle(0, 0, Width - shadowSize, Height - shadowSize);
            if (PaintShadow)
            {
                using (SolidBrush shadow = new SolidBrush(Color.FromArgb(60, Color.Black)))
                {
                    e.Graphics.FillRectangle(shadow, shadowSize, Height - shadowSize, Width - shadowSize, shadowSize);
                    e.Graphics.FillRectangle(shadow, Width - shadowSize, shadowSize, shadowSize, Height - shadowSize);
                }
            }
            if (PaintShadedBck)
            {
                // The dark end is kept faint so the controls on top stay readable.
                using (LinearGradientBrush shade = new LinearGradientBrush(area, Color1Shade, Color.FromArgb(40, Color2Shade), LinearGradientMode.Vertical))
                    e.Graphics.FillRectangle(shade, area);
            }
        }
    }
}
