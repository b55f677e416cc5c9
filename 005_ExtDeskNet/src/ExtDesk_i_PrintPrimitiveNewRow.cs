/*
 * Ends a row. It draws nothing, reports a width of -1, and reports as its height either the value
 * given or, by default, one line of the engine's current font.
 */
using System.Drawing;

namespace ExtDeskNet
{
    public class ExtDesk_i_PrintPrimitiveNewRow : ExtDesk_i_PrintIPrintPrimitive
    {
        private int intHeight;

        public ExtDesk_i_PrintPrimitiveNewRow()
        {
            // -1 is the marker that tells CalculateHeight to use the current font height.
            intHeight = -1;
        }

        public ExtDesk_i_PrintPrimitiveNewRow(int intHeight)
        {
            this.intHeight = intHeight;
        }

        public float CalculateHeight(ExtDesk_i_PrintEngine printengine, Graphics graphics)
        {
            if (intHeight == -1)
                return printengine.PrintFont.GetHeight(graphics);
            else
                return intHeight;

        }

        public float CalculateWidth(ExtDesk_i_PrintEngine printengine, Graphics graphics)
        {
            return -1; //Can be used if this function prints a column
        }

        public void Draw(ExtDesk_i_PrintEngine printengine, float floatyPos, float floatxPos, Graphics graphics, Rectangle rectangleBounds)
        { }

      
    }
}
