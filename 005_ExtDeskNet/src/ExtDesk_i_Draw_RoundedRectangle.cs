using System.Drawing;
using System.Drawing.Drawing2D;

namespace ExtDeskNet
{
    /// <summary>
    /// Paths of rounded rectangles.
    /// </summary>
    public static class ExtDesk_i_Draw_RoundedRectangle
    {
        /// <summary>
        /// A rounded rectangle whose top edge is left open for intGapWidth pixels after the top-left
        /// corner, where a group box caption sits. The path is open (not closed) at the gap.
        /// </summary>
        public static GraphicsPath CreateOpenTop(Rectangle rectangle, int intRadius, int intGapWidth)
        {
            GraphicsPath path = new GraphicsPath();
            int d = intRadius * 2;
            int xGapEnd = rectangle.X + intRadius + intGapWidth + 4;
            if (xGapEnd > rectangle.Right - intRadius)
            {
                xGapEnd = rectangle.Right - intRadius;
            }
            path.AddLine(xGapEnd, rectangle.Y, rectangle.Right - intRadius, rectangle.Y);
            path.AddArc(rectangle.Right - d, rectangle.Y, d, d, 270, 90);
            path.AddLine(rectangle.Right, rectangle.Y + intRadius, rectangle.Right, rectangle.Bottom - intRadius);
            path.AddArc(rectangle.Right - d, rectangle.Bottom - d, d, d, 0, 90);
            path.AddLine(rectangle.Right - intRadius, rectangle.Bottom, rectangle.X + intRadius, rectangle.Bottom);
            path.AddArc(rectangle.X, rectangle.Bottom - d, d, d, 90, 90);
            path.AddLine(rectangle.X, rectangle.Bottom - intRadius, rectangle.X, rectangle.Y + intRadius);
            path.AddArc(rectangle.X, rectangle.Y, d, d, 180, 90);
            path.AddLine(rectangle.X + intRadius, rectangle.Y, rectangle.X + intRadius + 2, rectangle.Y);
            return path;
        }
    }
}
