/*
 * A panel whose window is created with a transparent extended style. It paints its back colour
 * and, when enabled, a rectangular border of the chosen colour and thickness drawn entirely inside
 * its client area.
 */
using System.Windows.Forms;
using System.Drawing;

namespace TorsaLix.Utilities
{
    public class TransparentPanel : Panel
    {
        protected bool borderEnable = false;
        protected int borderThick;
        protected Color borderColor = Color.Transparent;

        public TransparentPanel()
        {
        }

        public bool BorderEnable { get => borderEnable; set => borderEnable = value; }
        public int BorderThick { get => borderThick; set => borderThick = value; }
        public Color BorderColor { get => borderColor; set => borderColor = value; }

        protected override CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;
                // 0x20 is the Win32 WS_EX_TRANSPARENT extended style, added to the base styles
                // when the window handle is created.
                cp.ExStyle |= 0x20;
                return cp;
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // Only the invalidated region is filled, using BackColor.
            e.Graphics.FillRectangle(new SolidBrush(BackColor), e.ClipRectangle);
            if ( borderEnable)
            {
                using (Pen pen = new Pen(borderColor, borderThick))
                {
                    // A pen strokes centred on its path, so insetting by half the thickness keeps
                    // the stroke inside. Thickness 4 on a 100x50 panel draws (2,2,96,46), covering
                    // 0 to 100 across.
                    e.Graphics.DrawRectangle(pen, new Rectangle(borderThick / 2, borderThick / 2, ClientRectangle.Width - borderThick, ClientRectangle.Height - borderThick));
                }
            }
        }
    }
}
