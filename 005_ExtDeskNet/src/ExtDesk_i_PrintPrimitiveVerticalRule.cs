/*
 * Draws a one-unit vertical line at the current x position, from the top to the bottom of the
 * bounds, in the engine's brush. It reserves no height or width.
 */
using System.Drawing;

namespace ExtDeskNet
{
    public class ExtDesk_i_PrintPrimitiveVerticalRule : ExtDesk_i_PrintIPrintPrimitive
    {
        public ExtDesk_i_PrintPrimitiveVerticalRule()
        {
        }

        public float CalculateHeight(ExtDesk_i_PrintEngine printengine, Graphics graphics)
        {
            return 0;
        }

        public float CalculateWidth(ExtDesk_i_PrintEngine printengine, Graphics graphics)
        {
            return 0; //Can be used if this function prints a column
        }

        public void Draw(ExtDesk_i_PrintEngine printengine, float floatyPos, float floatxPos, Graphics graphics, Rectangle rectangleBounds)
        {
            Pen drawPen = new Pen(printengine.PrintBrush, 1);

            graphics.DrawLine(drawPen, floatxPos, rectangleBounds.Top,
                    floatxPos, rectangleBounds.Bottom);

        }
    }
}
