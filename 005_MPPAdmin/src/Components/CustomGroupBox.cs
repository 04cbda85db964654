/*
 * Paints the group box's frame itself. Two rounded rectangles start half the caption's height
 * down, with the light one a pixel inside the dark one, and the caption is drawn over the top
 * edge.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MPPAdmin.Components
{
    /// <summary>
    /// A group box whose frame is a rounded rectangle in BorderColor, with a lighter inner line in
    /// BorderColorLight; 003 and 004 use it too.
    /// </summary>
    public class CustomGroupBox : GroupBox
    {
        public Color BorderColor { get; set; } = Color.Black;

        public Color BorderColorLight { get; set; } = Color.Gray;

        public int BorderRadius { get; set; } = 0;

        protected override void OnPaint(PaintEventArgs e)
        {
            Size textSize = TextRenderer.MeasureText(Text, Font);
            // The frame's top sits at the caption's middle: a 16-pixel-high caption puts it at 8.
            int top = textSize.Height / 2;
            e.Graphics.Clear(BackColor);
            using (Pen light = new Pen(BorderColorLight))
                e.Graphics.DrawRoundedRectangle(light, 1, top + 1, Width - 3, Height - top - 3, BorderRadius);
            using (Pen dark = new Pen(BorderColor))
                e.Graphics.DrawRoundedRectangle(dark, 0, top, Width - 2, Height - top - 2, BorderRadius);
            if (!string.IsNullOrEmpty(Text))
            {
                Rectangle textRect = new Rectangle(8, 0, textSize.Width, textSize.Height);
                // Filling the caption's rectangle with BackColor first hides the frame line under
                // the text.
                using (SolidBrush back = new SolidBrush(BackColor))
                    e.Graphics.FillRectangle(back, textRect);
                TextRenderer.DrawText(e.Graphics, Text, Font, textRect, ForeColor);
            }
        }
    }
}
