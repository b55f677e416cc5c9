/*
 * Print primitive that reserves a fixed box for a bar chart and hands the drawing to a chart
 * object. Its measures are the stored height and width. Draw passes the position, graphics, bounds
 * and height to the chart's Create_PrintObj, together with the chart's own item list.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
namespace ExtDeskNet
{
    public class ExtDesk_i_PrintPrimitiveBarChart : ExtDesk_i_PrintIPrintPrimitive
    {
        private ExtDesk_i_Draw_3DBarChart BarChart = null;
        private int intHeight;
        private int intWidth;

        public ArrayList _BarItemList;
        /// <summary>
        /// List form: the height is fixed at 400 and the width stays 0, so the element's cursor
        /// does not move across.
        /// </summary>
        public ExtDesk_i_PrintPrimitiveBarChart(ArrayList ItemChartarray)
        {
            intHeight = 400;
            _BarItemList = ItemChartarray;
        }

        /// <summary>
        /// Chart form copies the chart's size when constructed; later changes to the chart's
        /// intWidth or intHeight are not picked up.
        /// </summary>
        public ExtDesk_i_PrintPrimitiveBarChart(ExtDesk_i_Draw_3DBarChart BarChart)
        {
            intWidth  = BarChart.intWidth;
            intHeight = BarChart.intHeight;
            this.BarChart = BarChart;
        }

        public float CalculateHeight(ExtDesk_i_PrintEngine printengine, Graphics graphics)
        {
            return intHeight;
        }

        public float CalculateWidth(ExtDesk_i_PrintEngine printengine, Graphics graphics)
        {
            return intWidth;
        }

        public void Draw(ExtDesk_i_PrintEngine printengine, float floatyPos, float floatxPos, Graphics graphics, Rectangle rectangleBounds)
        {
            BarChart.Create_PrintObj(BarChart._BarItemList, floatyPos, floatxPos, graphics, rectangleBounds, intHeight);
        }
    }
}
