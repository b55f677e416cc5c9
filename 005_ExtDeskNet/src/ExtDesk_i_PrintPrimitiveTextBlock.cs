/*
 * Prints a block of wrapped text in the engine's current font, indented by a left padding and kept
 * within a maximum width. Its height is measured before drawing, so the engine can reserve room
 * for every wrapped line.
 */
using System.Drawing;
using System.Text;

namespace ExtDeskNet
{
    public class ExtDesk_i_PrintPrimitiveTextBlock : ExtDesk_i_PrintIPrintPrimitive
    {
        private int intMaxWidth;
        private int intPaddingLeft;
        private string Text;

        public ExtDesk_i_PrintPrimitiveTextBlock(string strBuffer, int intWidth, int intPadLeftParm)
        {
            intPaddingLeft = intPadLeftParm;
            intMaxWidth = intWidth;
            Text = strBuffer;
        }

        public float CalculateHeight(ExtDesk_i_PrintEngine printengine, Graphics graphics)
        {
            StringFormat sf = new StringFormat(StringFormatFlags.FitBlackBox);
            // The height comes from GDI+ measuring the text with wrapping inside a box the size of
            // the page, using the same FitBlackBox flag as Draw.
            SizeF size = printengine.pageBounds.Size;

            SizeF sizeRequired = graphics.MeasureString(Text, printengine.PrintFont, size, sf);

            return sizeRequired.Height;
        }

        public float CalculateWidth(ExtDesk_i_PrintEngine printengine, Graphics graphics)
        {
            return 0; //Can be used if this function prints a column
        }

        public void Draw(ExtDesk_i_PrintEngine printengine, float floatyPos, float floatxPos, Graphics graphics, Rectangle rectangleBounds)
        {
            // The drawing box starts intPaddingLeft in from the left of the bounds and is
            // intMaxWidth minus that padding wide; e.g. width 300 and padding 20 give a 280-wide
            // box at Left+20. It runs from floatyPos for the full height of the bounds.
            RectangleF rf = new RectangleF(rectangleBounds.Left + intPaddingLeft, floatyPos,
                        intMaxWidth - intPaddingLeft, rectangleBounds.Height);

            graphics.DrawString(Text, printengine.PrintFont, printengine.PrintBrush, rf,
                        new StringFormat(StringFormatFlags.FitBlackBox));
        }

        public void GetLineCount(ExtDesk_i_PrintEngine printengine, Graphics graphics)
        {
            StringBuilder sbuilder = new StringBuilder(Text);
        }

        public int GetLineCount_v2(ExtDesk_i_PrintEngine printengine, Graphics graphics)
        {
            return 0; 
        }
    }
}
