/*
 * Draws a half-circle gauge that can be updated from any thread. UpdateValues marshals to the UI
 * thread, stores the values and invalidates the control. OnPaint then redraws from the current
 * properties. Angle maps every value to a clamped angle between 180° and 360°. The three bands,
 * the fill and the needles all use Angle, so they agree on the scale.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BeltaDex.Common
{
    /// <summary>
    /// Half-circle gauge: a scale arc from 0 to CMaxSpeed whose last part shows the attention
    /// (80-95 %) and danger (95-100 %) zones, the arc filled up to Speed, a needle on Speed and,
    /// with UsingSecondSpeed, a mark on SecondSpeed.
    /// </summary>
    public class Speedometer : UserControl
    {
        /// <summary>
        /// Signature of UpdateValues, used to marshal it onto the UI thread.
        /// </summary>
        private delegate void refreshDelegate(double speed, double maxSpeed, double secondSpeed);

        public Color ScaleColor { get; set; } = Color.LightSteelBlue;
        public Color TolScaleColor { get; set; } = Color.DarkGray;
        public Color AttentionColor { get; set; } = Color.Yellow;
        public Color DangerColor { get; set; } = Color.Red;
        public Color SpeedColor { get; set; } = Color.SteelBlue;
        public Color NeedleColor { get; set; } = Color.SteelBlue;
        public double CMaxSpeed { get; set; } = 100;
        public int CThickness { get; set; } = 10;
        public double Speed { get; set; }
        public double SecondSpeed { get; set; }
        public bool UsingSecondSpeed { get; set; }

        public Speedometer()
        {
            // Double buffering keeps redraws from flickering; ResizeRedraw repaints after every
            // resize.
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        /// <summary>
        /// Sets speed, full scale and second speed and redraws; callable from any thread.
        /// </summary>
        public void UpdateValues(double speed, double maxSpeed, double secondSpeed)
        {
            if (InvokeRequired)
            {
                // Invoke waits until the UI thread has run the call.
                Invoke(new refreshDelegate(UpdateValues), speed, maxSpeed, secondSpeed);
                return;
            }
            Speed = speed;
            CMaxSpeed = maxSpeed;
            SecondSpeed = secondSpeed;
            Invalidate();
        }

        /// <summary>
        /// Angle of a value on the arc: 180° at 0, 360° at full scale, clamped.
        /// </summary>
        private float Angle(double value)
        {
            // With CMaxSpeed 100, 50 gives 270° (straight up, as GDI+ angles turn clockwise with y
            // down), 150 clamps to 360°, and CMaxSpeed ≤ 0 puts everything at 180°.
            double ratio = CMaxSpeed > 0 ? value / CMaxSpeed : 0;
            return 180f + 180f * (float)Math.Max(0, Math.Min(1, ratio));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Radius fits half the width and the full height less one band thickness; a
            // non-positive radius means nothing is drawn.
            int radius = Math.Min(Width / 2, Height) - CThickness;
            if (radius <= 0)
                return;
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // The centre sits half a band below the top margin plus the radius, so only the upper
            // half of the circle is used.
            PointF centre = new PointF(Width / 2f, radius + CThickness / 2f);
            RectangleF arc = new RectangleF(centre.X - radius, centre.Y - radius, 2 * radius, 2 * radius);
            // Draws a band of the given colour from one value's angle to another's.
            Action<Color, double, double> band = (color, from, to) =>
            {
                using (Pen pen = new Pen(color, CThickness))
                    g.DrawArc(pen, arc, Angle(from), Angle(to) - Angle(from));
            };
            band(ScaleColor, 0, CMaxSpeed * 0.8);
            band(AttentionColor, CMaxSpeed * 0.8, CMaxSpeed * 0.95);
            band(DangerColor, CMaxSpeed * 0.95, CMaxSpeed);
            // A one-pixel outline just outside the band, across the whole half circle.
            using (Pen pen = new Pen(TolScaleColor, 1))
                g.DrawArc(pen, arc.X - CThickness / 2f, arc.Y - CThickness / 2f, arc.Width + CThickness, arc.Height + CThickness, 180, 180);
            // Semi-transparent fill (alpha 160) at half thickness, sweeping from 0 up to Speed.
            using (Pen pen = new Pen(Color.FromArgb(160, SpeedColor), CThickness / 2f))
                g.DrawArc(pen, arc, 180, Angle(Speed) - 180);
            if (UsingSecondSpeed)
                DrawNeedle(g, centre, radius + CThickness / 2f, Angle(SecondSpeed), TolScaleColor, 1);
            DrawNeedle(g, centre, radius, Angle(Speed), NeedleColor, 2);
        }

        private static void DrawNeedle(Graphics g, PointF centre, float length, float angle, Color color, float width)
        {
            // Cos and sin in screen coordinates with y down, so angles 180° to 360° point upward.
            double rad = angle * Math.PI / 180;
            using (Pen pen = new Pen(color, width))
                g.DrawLine(pen, centre, new PointF(centre.X + (float)(length * Math.Cos(rad)), centre.Y + (float)(length * Math.Sin(rad))));
        }
    }
}
