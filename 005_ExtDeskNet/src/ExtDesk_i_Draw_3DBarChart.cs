/*
 * Draws a bar chart with a legend from labelled values added through Add. Create_Bitmap draws onto
 * a new bitmap at offset zero, and Create_PrintObj draws onto a caller's Graphics at a given
 * offset. Both then call Draw3D, which writes the title, calls GetBrushes to make one brush per
 * item, stacks one-pixel parallelogram slices into a bar whose height is that item's percentage of
 * the total, and lists the labels in a boxed legend. The xPos and yPos fields carry the offset
 * into every coordinate Draw3D draws.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;

using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_i_Draw_3DBarChart
    {
        public ExtCore_Context context { get; set; }
        
        /// <summary>
        /// Offset added to every point Draw3D draws; Create_Bitmap sets it to zero and
        /// Create_PrintObj sets it from its arguments.
        /// </summary>
        private float xPos;
        private float yPos;
        
        /// <summary>
        /// Create_Bitmap takes the bitmap size from these fields, and Draw3D uses intWidth as the
        /// legend box width.
        /// </summary>
        public int intHeight;
        public int intWidth;
        public ArrayList _BarItemList;
        /// <summary>
        /// Holds one brush per bar, matched to _BarItemList by index; GetBrushes rebuilds it on
        /// every Draw3D call.
        /// </summary>
        private ArrayList colors;
        /// <summary>
        /// When blank or null, Draw3D overwrites it with a placeholder title.
        /// </summary>
        public string ChartTitle;

        public ExtDesk_i_Draw_3DBarChart(ExtCore_Context context)
        {
            this.context = context;
        }

        /// <summary>
        /// The list is created on the first Add, so a null list means nothing has been added yet.
        /// </summary>
        public void Add(string strText, decimal decItem)
        {
            ExtDesk_i_Draw_BarChartItem NewBarItem = new ExtDesk_i_Draw_BarChartItem(context, strText, decItem);

            if (_BarItemList == null)
            {
                _BarItemList = new ArrayList();
            }

            _BarItemList.Add(NewBarItem);
        }

        public Bitmap Create_Bitmap()
        {
            yPos = 0;
            xPos = 0;
            int intWidth = 500;
            int intHeight = 400;
            // The bitmap's size comes from the intWidth and intHeight fields, which must be
            // positive because Bitmap rejects zero sizes; the fill below uses the local 500 by 400
            // values instead.
            Bitmap bmpImage = new Bitmap(this.intWidth, this.intHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics graphics = Graphics.FromImage(bmpImage);
            SolidBrush brush = new SolidBrush(Color.AntiqueWhite);
            graphics.FillRectangle(brush, 1, 1, intWidth, intHeight);
            brush.Dispose();

            Draw3D(graphics);

            return bmpImage;
        }

        public void Create_PrintObj(ArrayList arraylistBarItem, float floatyPosTemp, float floatxPosTemp, Graphics graphics, Rectangle rectangleBounds, int intHeight)
        {
            yPos = floatyPosTemp;
            xPos = floatxPosTemp;

            Draw3D(graphics);
        } //Create_PrintObj

        /// <summary>
        /// Draws the title, then either a no-data message or the bars followed by the legend, all
        /// shifted by xPos and yPos.
        /// </summary>
        public void Draw3D(Graphics graphics)
        {
            ExtDesk_i_Draw_BarChartItem NewBarChartItem;
            decimal decSum;
            decSum = 0;
            float floatPerCent;
            SolidBrush brushTemp;
            Font fontBarChart = ExtDesk_Font.Arial_10pt_Regular;
            SolidBrush brushBlack = new SolidBrush(Color.Black);

            if (ChartTitle == null || ChartTitle.Trim() == "")
            {
                ChartTitle = "(No Chart Title)";
            }

            fontBarChart = ExtDesk_Font.Arial_12pt_Regular;
            graphics.DrawString(ChartTitle, fontBarChart, brushBlack, 20 + xPos, 5 + yPos);
            // With no items, only the title and this message are drawn.
            if (_BarItemList == null)
            {
                graphics.DrawString("****No Data to Display****", fontBarChart, brushBlack, 50 + xPos, 50 + yPos);
                return;
            }

            fontBarChart = ExtDesk_Font.Arial_8pt_Regular;

            // Must run before the loops below, which read colors[i] for each item.
            GetBrushes();
            Random random = new Random();

            Point point1 = new Point(90, 145);
            Point point2 = new Point(110, 145);
            Point point3 = new Point(115, 155);
            Point point4 = new Point(95, 155);
            Point[] datapoints = { point1, point2, point3, point4 };

            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            int BarWidth = 0;
            int intCurBarWidth = 30;
            float FullHeight = 0f;

            // The total is used to turn each value into a percentage.
            for (int i = 0; i < _BarItemList.Count; i++)
            {
                NewBarChartItem = (ExtDesk_i_Draw_BarChartItem)_BarItemList[i];
                decSum = decSum + NewBarChartItem.decItems;
            }

            // A zero total becomes 1 to avoid dividing by zero; each bar then gets a percentage of
            // 0, which is raised to 1 below.
            if (decSum == 0)
            {
                decSum = 1;
            }

            for (int i = 0; i < _BarItemList.Count; i++)
            {
                // Bars start 20 pixels in and then move right by 30, giving 20, 50 and 80 for
                // three bars.
                if (i == 0)
                {
                    intCurBarWidth = 20;
                } 
                else
                {
                    intCurBarWidth = intCurBarWidth + 30;
                }

                //build the datapoints for 3dbar
                point1 = datapoints[0];
                // Each slice is a parallelogram: the top edge runs from x to x+20 at y 145, and
                // the bottom edge runs from x+5 to x+25 at y 155, shifted by the offset.
                point1.X = intCurBarWidth + (int)xPos;
                point1.Y = 145 + (int)yPos;
                point2 = datapoints[1];
                point2.X = intCurBarWidth + 20 + (int)xPos;
                point2.Y = 145 + (int)yPos;
                point3 = datapoints[2];
                point3.X = intCurBarWidth + 25 + (int)xPos;
                point3.Y = 155 + (int)yPos;
                point4 = datapoints[3];
                point4.X = intCurBarWidth + 5 + (int)xPos;
                point4.Y = 155 + (int)yPos;
                datapoints[0] = point1;
                datapoints[1] = point2;
                datapoints[2] = point3;
                datapoints[3] = point4;

                brushTemp = (SolidBrush)colors[i];
                NewBarChartItem = (ExtDesk_i_Draw_BarChartItem)_BarItemList[i];
                BarWidth = 0;

                // For example, values 30 and 10 give 75 and 25 percent, and each percent becomes
                // one pixel of bar height.
                floatPerCent = (float)(NewBarChartItem.decItems / decSum) * 100;
                BarWidth = 0;
                // Zero or negative values are raised to 1 percent, so every bar gets at least one
                // slice.
                if (floatPerCent <= 0)
                {
                    floatPerCent = 1;
                }

                // Each pass paints a slice and then moves all four points up one pixel; 12.5
                // percent paints 12 hatched slices and a thirteenth solid one, because only that
                // last step passes the percentage.
                while (BarWidth < floatPerCent)
                {
                    BarWidth++;
                    if (floatPerCent >= BarWidth)
                    {
                        graphics.FillPolygon(new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.Percent50, brushTemp.Color), datapoints);
                    }
                    else
                    {
                        graphics.FillPolygon(brushTemp, datapoints);
                    }

                    point1 = datapoints[0];
                    point1.Y--;
                    point2 = datapoints[1];
                    point2.Y--;
                    point3 = datapoints[2];
                    point3.Y--;
                    point4 = datapoints[3];
                    point4.Y--;
                    datapoints[0] = point1;
                    datapoints[1] = point2;
                    datapoints[2] = point3;
                    datapoints[3] = point4;
                }

                // Adds one line height per item, which sets the height of the legend box.
                FullHeight += fontBarChart.GetHeight(graphics);
            }

            int intxPosLabel = 20 + (int)xPos;
            int intyPosLabel = 160 + 5 + (int)yPos; ;
            int intWidthLabel = intWidth;
            int intHeightLabel = 0;
            brushTemp = new SolidBrush(Color.Aqua);

            StringFormat stringformat = new StringFormat();
            stringformat.Trimming = StringTrimming.EllipsisPath;
            stringformat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit;

            // The legend box is intWidth wide and 25 pixels taller than the summed line heights.
            graphics.DrawRectangle(new Pen(Color.Black, 2), (float)intxPosLabel, (float)intyPosLabel, (float)intWidthLabel, FullHeight + 25);

            for (int i = 0; i < _BarItemList.Count; i++)
            {
                brushTemp = (SolidBrush)colors[i];
                NewBarChartItem = (ExtDesk_i_Draw_BarChartItem)_BarItemList[i];

                // Draws an 8 by 8 colour swatch for each item, one font line below the previous
                // one.
                graphics.FillRectangle(brushTemp, 5 + intxPosLabel, intyPosLabel + fontBarChart.Height * i + 5, 8, 8);

                // The first row's rectangle is one line high, and row i is i lines high, so row 2
                // is two lines high.
                if (i == 0)
                {
                    intHeightLabel = fontBarChart.Height;
                }
                else
                {
                    intHeightLabel = fontBarChart.Height * i;
                }

                RectangleF RectangleTemp = new RectangleF(20 + intxPosLabel, intyPosLabel + fontBarChart.Height * i + 1, intWidthLabel - 28, intHeightLabel + 1);
                graphics.DrawString(NewBarChartItem.Text, fontBarChart, brushBlack, RectangleTemp, stringformat);
            }
        }

        /// <summary>
        /// Gives each bar a random colour; the first component is drawn below 255/(i+1), so for
        /// item 4 it falls between 0 and 50.
        /// </summary>
        public void GetBrushes()
        {
            colors = new ArrayList();
            int i;
            Random random = new Random();

            for (i = 0; i < _BarItemList.Count; i++)
            {
                //Generate a random color
                colors.Add(new SolidBrush(Color.FromArgb(random.Next(255 / (i + 1)), random.Next(255), random.Next(255))));
                Brush brushTemp = (SolidBrush)colors[i];

                //If colors are the same, generate new colors
                if (i > 0)
                {
                    int j = 0;
                    while (j < i)
                    {
                        // On a match, the brush is regenerated with full-range components and the
                        // scan restarts from the first brush.
                        if (brushTemp == (SolidBrush)colors[j])
                        {
                            colors[i] = new SolidBrush(Color.FromArgb(random.Next(255), random.Next(255), random.Next(255)));
                            brushTemp = (SolidBrush)colors[i];
                            j = 0;
                        }
                        else
                        {
                            j++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// While the text is wider than intLegendWidth, drops one trailing character at a time
        /// until the remaining text fits, then returns it with "..." appended; if every character
        /// is removed, it returns "...".
        /// </summary>
        public string MakeBarString(string strText, Font fontPrint, Graphics graphics, int intLegendWidth)
        {
            if (MeasureStringWidth(strText, fontPrint, graphics) > intLegendWidth)
            {
                string strNew;
                do
                {
                    strText = strText.Substring(0, strText.Length - 1);
                    strNew = strText + "...";
                    if (strNew.Length == 3)
                    {
                        strText = strNew;
                        break;
                    }
                } while (MeasureStringWidth(strText, fontPrint, graphics) > intLegendWidth);

                strText = strNew;

            } //if

            return strText;
        }

        public int MeasureStringWidth(string strText, Font fontPrint, Graphics graphics)
        {
            // The float width is rounded to the nearest integer.
            return Convert.ToInt32(graphics.MeasureString(strText, fontPrint).Width);
        }
    }
}
