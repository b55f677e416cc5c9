/*
 * Reserves a fixed 400-unit band and draws a 3D pie chart of the item list into it, through an
 * ExtDesk_i_Draw_PieChart built from the context. It takes no width.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Drawing.Text;


namespace ExtDeskNet
{
    public class ExtDesk_i_PrintPrimitivePieChart3D : ExtDesk_i_PrintIPrintPrimitive
    {
        private int intHeight;
        public ArrayList _PieItemList;

        #region ExtCore Intialisation Attribute
        public ExtCore.ExtCore_Context context { get; set; }

        public ExtDesk_i_PrintPrimitivePieChart3D(ExtCore.ExtCore_Context context, ArrayList arraylistItemChart)
        {
            this.context = context;
            intHeight = 400;
            _PieItemList = arraylistItemChart;
       
        }

        #endregion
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
            // A new drawer is made on each Draw call and gets the band's position, the page bounds
            // and its 400-unit height.
            ExtDesk_i_Draw_PieChart drawpiechart = new ExtDesk_i_Draw_PieChart(context);
            drawpiechart.Create_Printobj3d(_PieItemList, floatyPos, floatxPos, graphics, rectangleBounds, intHeight);
        }
    }
}
