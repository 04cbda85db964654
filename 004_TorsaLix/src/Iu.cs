using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TorsaLix
{
    /// <summary>
    /// Base of every widget of a page. A widget keeps its parameters in iu_par (also Iu_par),
    /// its place relative to the page (SizeRelative, LocRelative), shows a preview image
    /// (ChangeImage) inside an optional border, and opens its editor on a double click
    /// (DoubleClickEvent); LaunchEditedEvent reports an edit to the canvas.
    /// </summary>
    public class Iu : UserControl
    {
        public string id;
        public Dictionary<string, object> iu_par = new Dictionary<string, object>();
        private Image shownImage;
        private Color borderColor = Color.Black;
        private int borderSize = 1;
        private bool borderEnable;

        public event Common.NotifyEmpty IuEdited;

        public Iu()
        {
            DoubleBuffered = true;
            BackgroundImageLayout = ImageLayout.Zoom;
            MouseDoubleClick += (s, e) => DoubleClickEvent(s, e);
        }

        public Dictionary<string, object> Iu_par { get => iu_par; set => iu_par = value; }
        public bool IsAbsolutePos { get; set; }
        public bool IsPlaced { get; set; }
        public SizeF SizeRelative { get; set; }
        public PointF LocRelative { get; set; }
        public bool IsIuResizing { get; set; }
        public bool IsIuMoving { get; set; }
        public bool IsIuCopying { get; set; }
        public bool BorderEnable { get => borderEnable; set { borderEnable = value; Invalidate(); } }
        public Color BorderColor { get => borderColor; set { borderColor = value; Invalidate(); } }
        public int BorderSize { get => borderSize; set { borderSize = value; Invalidate(); } }

        /// <summary>Shows img as the widget's preview (BackgroundImage stays the default picture).</summary>
        public void ChangeImage(Image img)
        {
            shownImage = img;
            Invalidate();
        }

        public void LaunchEditedEvent()
        {
            if (IuEdited != null) IuEdited();
        }

        /// <summary>Redraws the preview from iu_par; widgets with a live preview override it.</summary>
        public virtual void SetSpecificImage()
        {
        }

        protected virtual void DoubleClickEvent(object sender, MouseEventArgs e)
        {
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            using (SolidBrush b = new SolidBrush(BackColor)) e.Graphics.FillRectangle(b, ClientRectangle);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (shownImage != null && Width > 0 && Height > 0)
            {
                Rectangle r = ClientRectangle;
                if (BackgroundImageLayout != ImageLayout.Stretch)
                {
                    float k = Math.Min((float)Width / shownImage.Width, (float)Height / shownImage.Height);
                    int w = (int)(shownImage.Width * k), h = (int)(shownImage.Height * k);
                    r = new Rectangle((Width - w) / 2, (Height - h) / 2, w, h);
                }
                e.Graphics.DrawImage(shownImage, r);
            }
            if (borderEnable)
                using (Pen pen = new Pen(borderColor, borderSize))
                    e.Graphics.DrawRectangle(pen, borderSize / 2, borderSize / 2, Width - borderSize, Height - borderSize);
            base.OnPaint(e);
        }
    }
}
