/*
 * Requests a page break. It draws nothing; instead, when asked for its height or width, it sets
 * the engine's newPage flag and copies SkipToOddPage, so the break is signalled during measuring.
 */
using System.Drawing;

namespace ExtDeskNet
{
    public class ExtDesk_i_PrintPrimitiveNewPage : ExtDesk_i_PrintIPrintPrimitive
    {
        public bool SkipToOddPage;

        public ExtDesk_i_PrintPrimitiveNewPage()
        { }

        public ExtDesk_i_PrintPrimitiveNewPage(bool SkipToOddPage)
        {
            this.SkipToOddPage = SkipToOddPage;
        }

        /// <summary>
        /// Both measuring methods set the same flags, so whichever one the engine calls first
        /// triggers the break. The parameterless constructor leaves SkipToOddPage false.
        /// </summary>
        public float CalculateHeight(ExtDesk_i_PrintEngine printengine, Graphics graphics)
        {
            printengine.newPage = true;
            printengine.SkipToOddPage = SkipToOddPage;

            return 0;
        }

        public float CalculateWidth(ExtDesk_i_PrintEngine printengine, Graphics graphics)
        {
            printengine.newPage = true;
            printengine.SkipToOddPage = SkipToOddPage;
            return 0;
        }

        public void Draw(ExtDesk_i_PrintEngine printengine, float floatyPos, float floatxPos, Graphics graphics, Rectangle rectangleBounds)
        { 
          
        }

      
    }
}
