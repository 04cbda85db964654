using System.Drawing;
using System.Windows.Forms;

namespace MPPAdmin.Components
{
    /// <summary>
    /// One device file in a FileList: its type icon above its name. Name is the device file name,
    /// Filename the name shown (without extension). Dragging it hands the icon itself on, which
    /// PlaylistEdit appends to the playlist.
    /// </summary>
    public class FileIcon : Control
    {
        private Image icon;
        private bool selected;
        private Point downPoint;

        public Image Icon { get => icon; set { icon = value; Invalidate(); } }

        public string Filename { get => Text; set => Text = value; }

        public int FileType { get; set; }

        public bool Selected { get => selected; set { selected = value; Invalidate(); } }

        public FileIcon()
        {
            Size = new Size(96, 80);
            DoubleBuffered = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(selected ? Common.Common.systemColorLightBlue : Color.White);
            if (icon != null)
                e.Graphics.DrawImage(icon, (Width - 40) / 2, 4, 40, 40);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(0, 48, Width, Height - 48), ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            downPoint = e.Location;
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Size drag = SystemInformation.DragSize;
            if (e.Button == MouseButtons.Left && (System.Math.Abs(e.X - downPoint.X) > drag.Width || System.Math.Abs(e.Y - downPoint.Y) > drag.Height))
                DoDragDrop(this, DragDropEffects.Move | DragDropEffects.Copy);
        }
    }
}
