using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;

namespace ExtDeskNet
{
    /// <summary>
    /// Draws a 650 by 450 bitmap with one bar per added value on a scale in steps of 250.
    /// </summary>
    public class ExtDesk_i_Draw_2DBarChart
    {
        //bitmap size
        const int BMP_HEIGHT = 450;
        const int BMP_WIDTH = 650;

        //chart size
        const int CHART_LEFT_MARGIN = 40;
        const int CHART_RIGHT_MARGIN = 10;
        const int CHART_TOP_MARGIN = 10;
        const int CHART_BOTTOM_MARGIN = 15;
        /// <summary>
        /// The plot area is 600 wide and 425 tall after the margins.
        /// </summary>
        int CHART_HEIGHT;
        int CHART_WIDTH;

        //scale size
        const int SCALE_INCREMENT = 250; //scale increment in dollars

        //bar label space
        const int BAR_LABEL_SPACE = 15; //space needed above the tallest bar to display the value

        //collection to hold bar values entered
        private ArrayList barColumns;

        //the bitmap object
        private Bitmap _bitmap;

        //graphics object;
        private Graphics chart;

        //colors used
        public readonly Pen LINE_COLOR = new Pen(Color.Black, 1);
        public readonly SolidBrush TEXT_COLOR = new SolidBrush(Color.Black);

        //constructor, initializes the chart size
        public ExtDesk_i_Draw_2DBarChart()
        {
            CHART_HEIGHT = BMP_HEIGHT - CHART_TOP_MARGIN - CHART_BOTTOM_MARGIN;
            CHART_WIDTH = BMP_WIDTH - CHART_LEFT_MARGIN - CHART_RIGHT_MARGIN;
        }

        /// <summary>
        /// Add must be called at least once before getChart, since the list stays null until then.
        /// </summary>
        public void Add(decimal decItem)
        {
            if (barColumns == null)
            {
                barColumns = new ArrayList();
            }
            
            barColumns.Add(decItem);
        }

        //draws the back ground of the chart
        public void DrawChartBackground()
        {
            //define the colors
            Color MARGIN_COLOR = Color.Transparent;
            SolidBrush BACKGROUND_COLOR = new SolidBrush(Color.Cornsilk);
            SolidBrush CHART_COLOR = new SolidBrush(Color.LightGray);

            //erase the background
            chart.Clear(MARGIN_COLOR);

            //back background and borders
            chart.FillRectangle(BACKGROUND_COLOR, 0, 0, BMP_WIDTH, BMP_HEIGHT);

            chart.DrawRectangle(LINE_COLOR, 0, 0, BMP_WIDTH - 1, BMP_HEIGHT - 1);

            //draw the chart backgrond and borders
            chart.FillRectangle(CHART_COLOR, CHART_LEFT_MARGIN, CHART_TOP_MARGIN, CHART_WIDTH, CHART_HEIGHT);

            chart.DrawRectangle(LINE_COLOR, CHART_LEFT_MARGIN, CHART_TOP_MARGIN, CHART_WIDTH, CHART_HEIGHT);
        }

        /// <summary>
        /// Bars are spaced one bar width apart, starting one width in, with no gap between bars.
        /// </summary>
        public void DrawChartBars(float barHeightRatio)
        {
            //current x coord of next bar
            float currentX = 0;

            //height of next bar we draw
            float barHeight = 0;

            //width of bars
            int barWidth = (int)Math.Floor((double)(CHART_WIDTH / (2 + barColumns.Count)));

            // More than 598 bars gives width 0, so 5 is used instead.
            if (barWidth <= 0)
            {
                barWidth = 5;
            }

            //different colors of bars
            SolidBrush[] barColors = new SolidBrush[5];
            barColors[0] = new SolidBrush(Color.LightSteelBlue);
            barColors[1] = new SolidBrush(Color.MediumVioletRed);
            barColors[2] = new SolidBrush(Color.CadetBlue);
            barColors[3] = new SolidBrush(Color.Honeydew);
            barColors[4] = new SolidBrush(Color.DarkMagenta);
            int numColors = barColors.Length;

            //loop counter
            int loop = 0;

            //index to array of bar colors
            int colorIndex = 0;

            //iterate through our ArrayList, draiwng 1 bar for each item
            currentX = barWidth;

            for (loop = 0; loop <= barColumns.Count-1; loop++)
            {
                //get the next item from our list
                decimal barItem = (decimal)barColumns[loop];

                //compute the height of the bar
                Convert.ToSingle((double)barItem);
                // The value is scaled by pixels per unit; 500 at ratio 0.567 gives about 283
                // pixels.
                barHeight = Convert.ToSingle(barItem) * barHeightRatio;

                //make sure area under small bars filled in
                if (barHeight <= 0)
                {
                    // Zero or negative values still show a 3 pixel stub.
                    barHeight = 3f;
                }

                //draw this bar
                chart.FillRectangle(barColors[colorIndex], currentX + CHART_LEFT_MARGIN, (float)(CHART_HEIGHT + CHART_TOP_MARGIN) - barHeight, (float)barWidth, barHeight);
                chart.DrawRectangle(LINE_COLOR, currentX + CHART_LEFT_MARGIN, (float)(CHART_HEIGHT + CHART_TOP_MARGIN) - barHeight, (float)barWidth, barHeight);

                //draw the height of the bar above it
                chart.DrawString(barHeight.ToString() + " - " + Convert.ToString(barColumns[loop]),
                                 ExtDesk_Font.Arial_10pt_Regular,
                                 TEXT_COLOR,
                                 currentX + CHART_LEFT_MARGIN,
                                 (float)(CHART_HEIGHT + CHART_TOP_MARGIN) - barHeight -BAR_LABEL_SPACE);

                //increment color index
                colorIndex = colorIndex + 1;
                // Five colors cycle, so the sixth bar reuses the first color.
                if (colorIndex > (numColors - 1))
                {
                    colorIndex = 0;
                }

                //increment to next bar position
                currentX = currentX + barWidth;
            }
        }

        public void DrawScaleElements(int numberOfHorizontalScaleLines, float verticalScaleRatio, int maximumScaleValue)
        {
            //draw horizontal lines
            int loop = 0;

            // Scale lines start at 1 because the bottom of the chart border already serves as a
            // line.
            for (loop = 1; loop <= numberOfHorizontalScaleLines-1; loop++)
            {
                //start at 1, we dont need to draw a line at the bottom of the chart
                //we need a number of lines, not including the bottom one

                chart.DrawLine(LINE_COLOR, (float)CHART_LEFT_MARGIN, (float)(CHART_TOP_MARGIN + loop * verticalScaleRatio), (float)(CHART_LEFT_MARGIN + CHART_WIDTH), (float)(CHART_TOP_MARGIN + loop * verticalScaleRatio));
            }

            //draw scale markings
            Font labelFont = ExtDesk_Font.Arial_10pt_Regular;
            int scaleValue;

            // The labels include both ends, so there is one more label than the number of steps.
            for (loop = 0; loop <= numberOfHorizontalScaleLines; loop++)
            {
                //draw the scale, we mark scale from top to bottom, we start at the top with the biggest value
                scaleValue = maximumScaleValue - loop * SCALE_INCREMENT;
                chart.DrawString(scaleValue.ToString(), labelFont, TEXT_COLOR, 5, 5 + loop * verticalScaleRatio);
            }
        }

        /// <summary>
        /// Each call makes a new bitmap; the caller owns and must dispose it.
        /// </summary>
        public Bitmap getChart()
        {
            //create the graphics onject
            _bitmap = new Bitmap(BMP_WIDTH, BMP_HEIGHT);
            chart = Graphics.FromImage(_bitmap);

            //scale measurements
            int highBarValue = 0;
            int maximumScaleValue = 0;
            int numberOfHorizontalScaleLines = 0;
            float verticalScaleRatio = 0;
            float barHeightRatio = 0;

            //how big is the biggest bar, determines how tall our scale will be
            highBarValue = GetHighBarValue();

            //what is the maximum scale value? This is determined from the talelst bar
            maximumScaleValue = GetMaximumScaleValue(maximumScaleValue, highBarValue, SCALE_INCREMENT);

            //how many scale lines? We need number = maxScaleValue / scale increment - but we will not draw a line at the bottom
            //of the chart, we already draw our tox and bottom border for the chart
            numberOfHorizontalScaleLines = maximumScaleValue / SCALE_INCREMENT;

            // A zero maximum gives no lines, so 2 is used to avoid division by zero below.
            if (numberOfHorizontalScaleLines == 0)
            {
                numberOfHorizontalScaleLines = 2;
            }

            //how far apart will the horizontal lines be?
            verticalScaleRatio = CHART_HEIGHT / numberOfHorizontalScaleLines;

            //what is the ratio of pixels to values
            barHeightRatio = (float)CHART_HEIGHT / maximumScaleValue;

            // A maximum of 0 makes this ratio infinite, not zero, so this check only catches an
            // underflowed result.
            if (barHeightRatio == 0)
            {
                barHeightRatio = 1;
            }

            //OK, we are ready to draw the chart now
            //1-draw back ground of whole image and the chart itself
            DrawChartBackground();

            //draw the scale, including horizontal lines
            DrawScaleElements(numberOfHorizontalScaleLines, verticalScaleRatio, maximumScaleValue);

            //draw the bars
            DrawChartBars(barHeightRatio);

            //done, dercompose the graphics object
            chart.Dispose();

            return _bitmap;
        }

        //iterates through our bar values collection and returns the greatest bar value
        public int GetHighBarValue()
        {
            // Starts at 0, so when every value is negative the result is 0; fractions are cut
            // toward zero.
            int highValue = 0;
            for (int loop = 0; loop <= barColumns.Count-1; loop++)
            {
                decimal barItem = (decimal)barColumns[loop];

                if (barItem > highValue)
                {
                    highValue = (int)barItem;
                }
            }

            return highValue;
        }

        //determines the maximum scale value, this is display above the top of the chart rectangle.
        //the user gives a value for scale increment (We use 250 above).
        //The maximum scale value first has to be a multiple of this increment.
        //Next the high bar value has to be at least 15 smaller than the max scale value (for dispaly reasons, we use 15)
        //if it is not meet this requirement we add on more scale increment to make the max scale value.
        //for example: if high bar value is 500 and the user provides a scale increment of 250 we will
        //determine a max scale value of 500. But, the bar value much be at least 15 smaller than the max scale value
        //to draw above the bar (tool close to the top of the chart rectangle) so we will add on the scale incrememnt
        //of 250 to make the highest scale limit 750 (250*3)
        public int GetMaximumScaleValue(int maximumScaleValue, int highBarValue, int scaleIncrement)
        {
            //get the max scale value, must be multiple of scale value
            maximumScaleValue = (int)Math.Ceiling((double)(highBarValue / scaleIncrement)) * scaleIncrement;

            //adjust if less than 15 pixels above max bar vlaue
            if ((maximumScaleValue - highBarValue) < BAR_LABEL_SPACE)
            {
                maximumScaleValue = maximumScaleValue + scaleIncrement;
            }

            return maximumScaleValue;
        }
    } //class end
} //namespace end
