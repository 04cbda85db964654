using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorsaLix
{
    /// <summary>
    /// An icon with its label under it, as the campaign and schedule menus list their files;
    /// a click raises ClickEvent, a double click DoubleClickEvent (sender: the icon).
    /// </summary>
    public class PreviewIcon : UserControl
    {
        private Image icon;
        private string label = "";
        private BorderStyle border;

        public event EventHandler ClickEvent;
        public event EventHandler DoubleClickEvent;

        public PreviewIcon()
        {
            Size = new Size(90, 90);
            Margin = new Padding(4);
            DoubleBuffered = true;
        }

        public Image Icon { get => icon; set { icon = value; Invalidate(); } }
        public string Label { get => label; set { label = value; Invalidate(); } }
        // drawn in OnPaint: Mono makes a new window when BorderStyle changes, so a right-click
        // that selects the icon sent its context menu request to the old one (no menu showed)
        public BorderStyle Border { get => border; set { border = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (border != BorderStyle.None) ControlPaint.DrawBorder(e.Graphics, ClientRectangle, ForeColor, ButtonBorderStyle.Solid);
            if (icon != null) e.Graphics.DrawImage(icon, new Rectangle((Width - 48) / 2, 6, 48, 48));
            TextRenderer.DrawText(e.Graphics, label, Font, new Rectangle(0, 58, Width, Height - 58), ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (ClickEvent != null) ClickEvent(this, e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (DoubleClickEvent != null) DoubleClickEvent(this, e);
        }
    }
}
