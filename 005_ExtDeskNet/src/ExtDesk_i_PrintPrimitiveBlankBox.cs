/*
 * Print primitive that draws nothing, reports height 0 and reports its given width. In an
 * element's Draw it shifts the following primitives right without moving anything down, e.g. to
 * indent a check box placed after it.
 */
using System.Drawing;

namespace ExtDeskNet
{

    public class ExtDesk_i_PrintPrimitiveBlankBox : ExtDesk_i_PrintIPrintPrimitive
    {
        private int intHeight;
        private int intWidth;

        public ExtDesk_i_PrintPrimitiveBlankBox(int intWidthParm, int intHeightParm)
        {
            intWidth = intWidthParm;
            intHeight = intHeightParm;
        }

        public float CalculateHeight(ExtDesk_i_PrintEngine printengine, Graphics graphics)
        {
            return 0;
        }

        public float CalculateWidth(ExtDesk_i_PrintEngine printengine, Graphics graphics)
        {
            return intWidth;
        }

        public void Draw(ExtDesk_i_PrintEngine printengine, float floatyPos, float floatxPos, Graphics graphics, Rectangle rectangleBounds)
        {
        }
    }
}
