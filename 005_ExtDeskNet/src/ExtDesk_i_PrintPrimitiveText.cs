/*
 * Prints one string as a single line in the engine's current font and brush, after the engine
 * replaces tokens in it. It reserves one font line of height and no width.
 */
using System.Drawing;

namespace ExtDeskNet
{
    public class ExtDesk_i_PrintPrimitiveText : ExtDesk_i_PrintIPrintPrimitive
    {
        string Text;

        public ExtDesk_i_PrintPrimitiveText(string strBuffer)
        {
            Text = strBuffer;
        }

        public float CalculateHeight(ExtDesk_i_PrintEngine printengine, Graphics graphics)
        {
            return printengine.PrintFont.GetHeight(graphics);
        }

        public float CalculateWidth(ExtDesk_i_PrintEngine printengine, Graphics graphics)
        {
            return 0; //Can be used if this function prints a column
        }

        public void Draw(ExtDesk_i_PrintEngine printengine, float floatyPos, float floatxPos, Graphics graphics, Rectangle rectangleBounds)
        {
            // The x position comes from the left edge of the bounds, so floatxPos is not used and
            // the text always starts at the margin.
            graphics.DrawString(printengine.ReplaceTokens(Text), printengine.PrintFont, printengine.PrintBrush,
                        rectangleBounds.Left, floatyPos, new StringFormat());
        }
    }
}
