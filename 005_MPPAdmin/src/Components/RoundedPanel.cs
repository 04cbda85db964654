/*
 * A panel that paints itself as a rounded rectangle with an optional one-pixel border. It is
 * filled either with PanelColor or with a linear gradient that stays PanelColor up to
 * GradientPosition and then blends into GradientSecondColor. BackColor is pinned to transparent so
 * the area outside the rounded corners shows what lies behind. Every appearance setter except
 * GradientPosition and BackColor calls Invalidate, so a GradientPosition change appears only at
 * the next repaint.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MPPAdmin.Components
{
    public class RoundedPanel : Panel
    {
        /// <summary>
        /// Corner radius passed to both the rounded fill and the outline.
        /// </summary>
        private int radius = 20;
        private Color backColor = Color.Black;
        private Color borderColor = Color.White;
        private bool drawBorder;
        private Color gradientSecondColor = Color.Blue;
        /// <summary>
        /// Gradient angle in degrees for LinearGradientBrush; 90 runs the blend from top to bottom.
        /// </summary>
        private int gradientValue = 90;
        private bool gradientEnable = false;
        /// <summary>
        /// Fraction along the gradient where blending starts; by default the first two thirds are
        /// plain PanelColor.
        /// </summary>
        private float gradientPosition = 2.0f / 3.0f;

        public int Radius
        {
            get
            {
                return this.radius;
            }
            set
            {
                this.radius = value;
                this.Invalidate();
            }
        }

        public Color PanelColor
        {
            get { return backColor; }
            set
            {
                // Repaints only when the colour actually changes.
                if (backColor != value)
                {
                    backColor = value;
                    Invalidate();
                }
            }
        }

        public Color BorderColor
        {
            get
            {
                return borderColor;
            }
            set
            {
                borderColor = value;
                Invalidate();
            }
        }

        public bool DrawBorderEnable
        {
            get
            {
                return drawBorder;
            }
            set
            {
                drawBorder = value;
                Invalidate();
            }
        }

        public Color GradientSecondColor
        {
            get { return this.gradientSecondColor; }
            set
            {
                this.gradientSecondColor = value;
                Invalidate();
            }
        }

        public int GradientValue
        {
            get { return this.gradientValue; }
            set
            {
                this.gradientValue = value;
                Invalidate();
            }
        }

        public bool GradientEnable
        {
            get { return this.gradientEnable; }
            set
            {
                this.gradientEnable = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The setter ignores its value and always stores Transparent.
        /// </summary>
        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = System.Drawing.Color.Transparent; }
        }

        public float GradientPosition
        {
            get { return this.gradientPosition; }
            set
            {
                this.gradientPosition = value;
            }
        }

        public RoundedPanel()
        {
            BackColor = Color.Transparent;
            this.Width = 50;
            this.Height = 20;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics gfx = e.Graphics;

            gfx.SmoothingMode = SmoothingMode.AntiAlias;

            if (gradientEnable)
            {
                // The start and end colours given here have no effect once InterpolationColors is
                // set below.
                using (LinearGradientBrush linearBrush = new LinearGradientBrush(this.ClientRectangle, Color.Transparent, Color.Transparent, gradientValue))
                {
                    ColorBlend cblend = new ColorBlend();
                    // Three stops: PanelColor at 0 and at gradientPosition, and
                    // GradientSecondColor at 1, so the colour changes only past gradientPosition.
                    cblend.Positions = new float[] { 0.0f, gradientPosition, 1.0f };
                    cblend.Colors = new Color[] { this.PanelColor, this.PanelColor, gradientSecondColor };
                    linearBrush.InterpolationColors = cblend;

                    gfx.FillRoundedRectangle(linearBrush, 0, 0, this.Width, this.Height, radius);
                }
            }
            else
            {
                using (SolidBrush brush = new SolidBrush(this.PanelColor))
                {
                    gfx.FillRoundedRectangle(brush, 0, 0, this.Width, this.Height, radius);
                }
            }

            if (DrawBorderEnable)
            {
                // The outline is one pixel narrower than the control so its right edge stays
                // inside the client area.
                gfx.DrawRoundedRectangle(new Pen(borderColor, 1), 0, 0, this.Width - 1, this.Height, radius);
            }

            // Called after the custom drawing so Paint event handlers draw on top of the rounded
            // shape.
            base.OnPaint(e);
        }
    }
}
