/*
 * Reserves a fixed 400-unit band and draws a pie chart of the item list into it. It does this by
 * passing the position, page bounds and height to an ExtDesk_i_Draw_PieChart built from the
 * context. It takes no width.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Drawing.Text;


namespace ExtDeskNet
{
    public class ExtDesk_i_PrintPrimitivePieChart : ExtDesk_i_PrintIPrintPrimitive
    {
        private int intHeight;
        public ArrayList _PieItemList;


        #region ExtCore Intialisation Attribute
        public ExtCore.ExtCore_Context context { get; set; }

        public ExtDesk_i_PrintPrimitivePieChart(ExtCore.ExtCore_Context context)
        {
            this.context = context;
        }

        #endregion


        /// <summary>
        /// This constructor sets the items and the 400-unit height. The context constructor sets
        /// only the context, which leaves the height at 0.
        /// </summary>
        public ExtDesk_i_PrintPrimitivePieChart(ArrayList arraylistItemChart)
        {
            intHeight = 400;
            _PieItemList = arraylistItemChart;
        }
      
        public float CalculateHeight(ExtDesk_i_PrintEngine printengine, Graphics graphics)
        {
           
            return intHeight;
        }

        public float CalculateWidth(ExtDesk_i_PrintEngine printengine, Graphics graphics)
        {
            return 0;
        }
        public void Draw(ExtDesk_i_PrintEngine printengine, float floatyPos, float floatxPos, Graphics graphics, Rectangle rectangleBounds)
        {
           System.Windows.Forms.MessageBox.Show("Drawing Prim Graph");
            // A new drawer is made on each call; it gets the band top as floatyPos and the band
            // height as intHeight.
            ExtDesk_i_Draw_PieChart drawpiechart = new ExtDesk_i_Draw_PieChart(context);
            drawpiechart.Create_Printobj(_PieItemList,floatyPos,floatxPos,graphics,rectangleBounds,intHeight);
        }
    }
}
