using System.Drawing;
using System.Windows.Forms;

namespace MPPAdmin.Components
{
    /// <summary>
    /// A ListView that draws the insertion mark of a drag: a line above item LineBefore or below
    /// item LineAfter (-1 = none).
    /// </summary>
    public class ListViewEx : ListView
    {
        private const int WM_PAINT = 0x000F;

        public int LineBefore { get; set; } = -1;

        public int LineAfter { get; set; } = -1;

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg != WM_PAINT)
                return;
            int y;
            if (LineBefore >= 0 && LineBefore < Items.Count)
                y = Items[LineBefore].GetBounds(ItemBoundsPortion.Entire).Top;
            else if (LineAfter >= 0 && LineAfter < Items.Count)
                y = Items[LineAfter].GetBounds(ItemBoundsPortion.Entire).Bottom;
            else
                return;
            using (Graphics g = CreateGraphics())
            using (Pen pen = new Pen(Common.Common.systemColorBlue, 2))
                g.DrawLine(pen, 0, y, Width, y);
        }
    }
}
