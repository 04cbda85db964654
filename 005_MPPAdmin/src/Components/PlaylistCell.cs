/*
 * Draws a fixed-size tile for one playlist file and tells its host about clicks and drags. The
 * Icon, Duration and GetSelected setters repaint the tile at once, and GetSelected only changes
 * colours. The cell never selects itself; the handler of PlaylistCellSelected decides. A left
 * press raises that event before any drag can start, so a dragged cell has already been reported
 * as selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MPPAdmin.Components
{
    /// <summary>
    /// One entry of a playlist in PlaylistEdit: icon, name and duration. A click selects it, a drag
    /// hands the cell on so that PlaylistEdit can move it.
    /// </summary>
    public class PlaylistCell : Control
    {
        public delegate void PlaylistCellNotify(PlaylistCell cell);
        public event PlaylistCellNotify PlaylistCellSelected;

        private Image icon;
        private string duration = "";
        private bool selected;
        private Point downPoint;

        public int FileType { get; set; }

        public Image Icon { get => icon; set { icon = value; Invalidate(); } }

        public string FileName { get => Text; set => Text = value; }

        /// <summary>"hh:mm:ss", or "" when the file has none</summary>
        public string Duration { get => duration; set { duration = value ?? ""; Invalidate(); } }

        public bool GetSelected { get => selected; set { selected = value; Invalidate(); } }

        public PlaylistCell()
        {
            Size = new Size(110, 96);
            Margin = new Padding(4);
            // Double buffering keeps OnPaint, which redraws the whole tile, from flickering on
            // each Invalidate.
            DoubleBuffered = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(selected ? Common.Common.systemColorLightBlue : Color.White);
            using (Pen border = new Pen(selected ? Common.Common.systemColorBlue : Common.Common.systemColorGray))
                e.Graphics.DrawRectangle(border, 0, 0, Width - 1, Height - 1);
            if (icon != null)
                e.Graphics.DrawImage(icon, (Width - 40) / 2, 4, 40, 40);
            // The name gets the band between icon and duration and is cut with an ellipsis when
            // too long; the duration is drawn below it in grey.
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(2, 46, Width - 4, 30), ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
            TextRenderer.DrawText(e.Graphics, duration, Font, new Rectangle(2, 74, Width - 4, 20), Color.DimGray,
                TextFormatFlags.HorizontalCenter);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The press point is kept for every button, so OnMouseMove can measure the drag
            // distance from it.
            downPoint = e.Location;
            if (e.Button == MouseButtons.Left)
                PlaylistCellSelected?.Invoke(this);
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Size drag = SystemInformation.DragSize;
            // A drag starts only once the pointer leaves the system drag rectangle: with a 4×4
            // DragSize, a move of 5 pixels starts it. The cell itself is the drag data.
            if (e.Button == MouseButtons.Left && (Math.Abs(e.X - downPoint.X) > drag.Width || Math.Abs(e.Y - downPoint.Y) > drag.Height))
                DoDragDrop(this, DragDropEffects.Move);
        }
    }
}
