/*
 * Both public extensions build the same closed path with RoundedPath, then fill or stroke it and
 * dispose the path; a radius of zero or less falls back to a plain rectangle.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MPPAdmin.Components
{
    /// <summary>
    /// Rounded rectangles drawn on a Graphics; r is the corner radius in pixels.
    /// </summary>
    public static class GraphicsExtensions
    {
        static GraphicsPath RoundedPath(int x, int y, int w, int h, int r)
        {
            GraphicsPath path = new GraphicsPath();
            int d = 2 * r;
            if (d <= 0)
            {
                path.AddRectangle(new Rectangle(x, y, w, h));
                return path;
            }
            // Each corner is a quarter ellipse in a d×d box, added clockwise from the top-left at
            // 180°; with x=0, w=100, r=10 the top-right box starts at x=80.
            path.AddArc(x, y, d, d, 180, 90);
            path.AddArc(x + w - d, y, d, d, 270, 90);
            path.AddArc(x + w - d, y + h - d, d, d, 0, 90);
            path.AddArc(x, y + h - d, d, d, 90, 90);
            path.CloseFigure();
            return path;
        }

        public static void FillRoundedRectangle(this Graphics g, Brush brush, int x, int y, int w, int h, int r)
        {
            using (GraphicsPath path = RoundedPath(x, y, w, h, r))
                g.FillPath(brush, path);
        }

        public static void DrawRoundedRectangle(this Graphics g, Pen pen, int x, int y, int w, int h, int r)
        {
            using (GraphicsPath path = RoundedPath(x, y, w, h, r))
                g.DrawPath(pen, path);
        }
    }
}
