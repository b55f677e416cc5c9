/*
 * Print primitive that shows a checked or unchecked box image, chosen at construction from two
 * embedded bitmaps. It reports 2 units more than the image height, so stacked boxes keep a gap.
 * Its width is reported as 0, so the cursor does not move. Draw paints the image at its natural
 * size at the given position.
 */
using System.Drawing;
using System.Reflection;

namespace ExtDeskNet
{

    public class ExtDesk_i_PrintPrimitiveCheckBox : ExtDesk_i_PrintIPrintPrimitive
    {
        private bool newBool;
        private Bitmap newBmp;
        private Assembly Assembly = Assembly.GetCallingAssembly();

        public ExtDesk_i_PrintPrimitiveCheckBox(bool flgAddBool)
        {
            newBool = flgAddBool;
            // The bitmap is loaded once per primitive and reused for every Draw call.
            if (newBool)
            {
                newBmp = new Bitmap(ExtDesk_Resource.GetStream("checkbox_true.bmp"));
            }
            else
            {
                newBmp = new Bitmap(ExtDesk_Resource.GetStream("checkbox_false.bmp"));
            }


        }

        public float CalculateHeight(ExtDesk_i_PrintEngine printengine, Graphics graphics)
        {
            return newBmp.Height + 2;
        }

        public float CalculateWidth(ExtDesk_i_PrintEngine printengine, Graphics graphics)
        {
            return 0;
        }

        public void Draw(ExtDesk_i_PrintEngine printengine, float floatyPos, float floatxPos, Graphics graphics, Rectangle rectangleBounds)
        {
            graphics.DrawImage(newBmp, floatxPos, floatyPos, newBmp.Width, newBmp.Height);
        }
    }
}
