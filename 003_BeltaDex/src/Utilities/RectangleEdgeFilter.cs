/*
 * Bit flags selecting rectangle corners; each is a distinct power of two, so they combine with OR,
 * and All equals 15.
 */
using System.Drawing.Drawing2D;

namespace BeltaDex.Utilities
{
    public enum RectangleEdgeFilter
    {
        None        = 0,
        TopLeft     = 1,
        TopRight    = 2,
        BottomLeft  = 4,
        BottomRight = 8,
        All         = TopLeft | TopRight | BottomLeft | BottomRight
    }

}
