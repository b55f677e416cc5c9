/*
 * Print primitive that draws a string in a barcode font. A copy of the text in a small font sits
 * on a white patch near the bottom of the bars. Its height is the barcode font height plus 5. Its
 * width is reported as 0, so it does not move the element's horizontal cursor.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;




namespace ExtDeskNet
{
    public class ExtDesk_i_PrintPrimitiveBarCodes : ExtDesk_i_PrintIPrintPrimitive
    {
        private string Text                       = null;
        private Font   BarCodeFont = new Font("Code 3 de 9", 24);

        public ExtDesk_i_PrintPrimitiveBarCodes(string strBuffer)
        {
            Text = strBuffer;
        }

        public float CalculateHeight(ExtDesk_i_PrintEngine printengine, Graphics graphics)
        {
            return BarCodeFont.GetHeight(graphics) + 5;
        }

        public float CalculateWidth(ExtDesk_i_PrintEngine printengine, Graphics graphics)
        {
            return 0;
        }

        public void Draw(ExtDesk_i_PrintEngine printengine, float floatyPos, float floatxPos, Graphics graphics, Rectangle rectangleBounds)
        {
            Font tinyFont = new Font("PT OCR-B", 6);
            var tinyTextHeight  = tinyFont.GetHeight(graphics);
            var regTextHeight = BarCodeFont.GetHeight(graphics);

            // Asterisks are placed around the text before drawing, as delimiters for the barcode
            // symbol.
            Text = "*" + Text + "*";

            graphics.DrawString(Text, BarCodeFont, printengine.PrintBrush, floatxPos, floatyPos, new StringFormat());

            int regTextWidth  = MeasureStringWidth(Text, BarCodeFont, graphics);
            int tinyTextWidth = MeasureStringWidth(Text, tinyFont, graphics);
            // Centres the small text under the bars. Integer division halves each width first,
            // e.g. widths 181 and 41 give 90 - 20 = 70.
            float offset = (regTextWidth / 2) - (tinyTextWidth / 2);

            // Lines the small text up with the bottom of the barcode font's line height.
            float offsetY  =  regTextHeight - tinyTextHeight ;
            // The white box masks the bars behind the small text. It starts 2 below the text's top
            // and is 3 taller than the small font.
            graphics.FillRectangle(printengine.BrushWhite, new Rectangle((int)floatxPos + (int)offset, 2 + (int)floatyPos  + (int)offsetY, tinyTextWidth, (int)tinyTextHeight + 3));

            graphics.DrawString(Text, tinyFont, printengine.PrintBrush, floatxPos + offset, floatyPos + offsetY, new StringFormat());

        }

        public int MeasureStringWidth(string strText, Font font, Graphics graphics)
        {
            // Rounds the measured float width to the nearest int, with ties going to even as
            // Convert.ToInt32 does.
            var sz = graphics.MeasureString(strText, font).Width;
            return Convert.ToInt32(sz);
        }
    }
}
