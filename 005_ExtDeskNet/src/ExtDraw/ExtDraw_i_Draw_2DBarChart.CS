using System;
using System.Linq;
using System.Collections;
using System.Drawing;

namespace ExtDraw
{
	public class ExtDraw_i_Draw_2DBarChart
	{

		#region "Constants"

		private const int BMP_HEIGHT = 450;
		private const int BMP_WIDTH = 650;

		private const int CHART_LEFT_MARGIN = 40;
		private const int CHART_RIGHT_MARGIN = 10;
		private const int CHART_TOP_MARGIN = 10;
		private const int CHART_BOTTOM_MARGIN = 15;
		private int CHART_HEIGHT;
		private int CHART_WIDTH;

		private const int SCALE_INCREMENT = 250; //Task dependent
		private const int BAR_LABEL_SPACE = 15; //to let bar label grow upward;
		#endregion

		#region "Variables"
		private ArrayList barColumns;
		private System.Drawing.Bitmap _bitmap;
		private System.Drawing.Graphics chart;
		#endregion
		#region "Colors"
		public readonly Pen LINE_COLOR = new Pen(Color.Black, 1);

		public readonly SolidBrush TEXT_COLOR = new SolidBrush(Color.Black);
		#endregion
		#region "Constructors"
		public ExtDraw_i_Draw_2DBarChart()
		{
			CHART_HEIGHT = 425;
			CHART_WIDTH = 600;
		}
		#endregion
		#region "Methods"

		public void Add(decimal decItem)
		{
			if (barColumns == null)
			{
				barColumns = new ArrayList();
			}
			barColumns.Add(decItem);
		}

		//Make a chart area (650 X 450) has border and background color
		public void DrawChartBackground()
		{

			Color noBackgroundColor = System.Drawing.Color.Transparent;
			SolidBrush tabBrush = new SolidBrush(Color.Cornsilk);
			SolidBrush axiswindowBrush = new SolidBrush(Color.LightGray);

			chart.Clear(noBackgroundColor);

			chart.FillRectangle(tabBrush, 0, 0, BMP_WIDTH, BMP_HEIGHT);
			chart.DrawRectangle(LINE_COLOR, 0, 0, 649, 449);

			chart.FillRectangle(axiswindowBrush, CHART_LEFT_MARGIN, CHART_TOP_MARGIN, CHART_WIDTH, CHART_HEIGHT);
			chart.DrawRectangle(LINE_COLOR, CHART_LEFT_MARGIN, CHART_TOP_MARGIN, CHART_WIDTH, CHART_HEIGHT);

		}

		//Size the bars and display them in the chart.
		public void DrawChartBars(float barHeightRatio)
		{
			float barHorizPos = 0;
			float barVertDim = 0;
			//Determine the horizontal dimension to use for the bars.
			int barHorizDim = (int)Math.Floor((double)(CHART_WIDTH / (2 + barColumns.Count)));
			if (barHorizDim <= 0)
			{
				barHorizDim = 5;
			}
			SolidBrush[] barColors = new[]{ new SolidBrush(Color.LightSteelBlue), 
												new SolidBrush(Color.MediumVioletRed), 
												new SolidBrush(Color.CadetBlue),  
												new SolidBrush(Color.Honeydew), 
												new SolidBrush(Color.DarkMagenta)
											};
			int sizeOfBarColorsArray = barColors.Length;

			int j = 0;
			int colorCnt = 0;
			barHorizPos = barHorizDim;
			//loop through the values
			for (j = 0; j <= barColumns.Count - 1; j++)
			{
				decimal decValue = (decimal)barColumns[j];
				barVertDim = Convert.ToSingle(decValue) * barHeightRatio;
				if (barVertDim <= 0)
				{
					barVertDim = 3;
				}

				//Draw a rectangle
				chart.FillRectangle(barColors[colorCnt], barHorizPos + CHART_LEFT_MARGIN, (BMP_HEIGHT - CHART_BOTTOM_MARGIN) - barVertDim, barHorizDim, barVertDim); //Uses colors from the array
				chart.DrawRectangle(LINE_COLOR, barHorizPos + CHART_LEFT_MARGIN, (BMP_HEIGHT - CHART_BOTTOM_MARGIN) - barVertDim, barHorizDim, barVertDim); //This prevents the data charted from "bleeding out" the top of the bar
				chart.DrawString((barVertDim.ToString() + " - " + Convert.ToString(barColumns[j])), ExtDeskNet.ExtDesk_Font.Arial_10pt_Regular, TEXT_COLOR, barHorizPos + 40, ((BMP_HEIGHT - CHART_BOTTOM_MARGIN) - barVertDim) - BAR_LABEL_SPACE); //THIS PRINTS THE VALUE

				//Bump the color counter and reset if needed
				colorCnt += 1;
				if (colorCnt > sizeOfBarColorsArray - 1)
				{
					colorCnt = 0;
				}
				//Bump the horizontal position
				barHorizPos += barHorizDim;
			}

		}

		//Draw the scale increments and number them for labels
		public void DrawScaleElements(int numberOfHorizontalScaleLines, float verticalScaleRatio, int maximumScaleValue)
		{
			//Draw the lines at their vertically scaled locations on the chart (along the vertical dimension)
			int j = 0;
			for (j = 1; j <= numberOfHorizontalScaleLines - 1; j++)
			{
				chart.DrawLine(LINE_COLOR, 40, 10 + (j * verticalScaleRatio), CHART_LEFT_MARGIN + CHART_WIDTH, 10 + (j * verticalScaleRatio));
			}
			System.Drawing.Font arial_7 = ExtDeskNet.ExtDesk_Font.Arial_10pt_Regular;
			for (j = 0; j <= numberOfHorizontalScaleLines; j++)
			{
				int scaleIncr = maximumScaleValue - j * SCALE_INCREMENT;
				chart.DrawString(scaleIncr.ToString(), arial_7, TEXT_COLOR, 5, 5 + j * verticalScaleRatio);
			}

		}

		/// <summary>
		/// Builds the chart bitmap from the added values.
		/// </summary>
		/// <returns></returns>
		public System.Drawing.Bitmap getChart()
		{

			_bitmap = new Bitmap(BMP_WIDTH, BMP_HEIGHT); //This is where the chart picture is stored, its pixel format = 650 by 450
			chart = System.Drawing.Graphics.FromImage(_bitmap); //This is what interfaces with the bitmap above so the pixels can be manipulated

			//--BEGIN----DATA-VARIABLES-MANIPULATION------
			int highBarValue = 0;
			int maximumScaleValue = 0;
			int numberOfHorizontalScaleLines = 0;
			float verticalScaleRatio = 0;
			float barHeightRatio = 0;

			//VarHighestValue
			highBarValue = GetHighBarValue();

			//maximumScaleValue
			maximumScaleValue = GetMaximumScaleValue(maximumScaleValue, highBarValue, SCALE_INCREMENT);

			//numberOfHorizontalScaleLines
			numberOfHorizontalScaleLines = maximumScaleValue / SCALE_INCREMENT;
			if (numberOfHorizontalScaleLines == 0)
			{
				numberOfHorizontalScaleLines = 2;
			}

			//verticalScaleRatio
			verticalScaleRatio = (float)CHART_HEIGHT / numberOfHorizontalScaleLines;

			//barHeightRatio
			barHeightRatio = (float)CHART_HEIGHT / maximumScaleValue;
			if (barHeightRatio == 0)
			{
				barHeightRatio = 1;
			}
			//--END---DATA-VARIABLES-MANIPULATION---------


			//Call functions here to draw a chart
			DrawChartBackground();
			//Print the vertical scale lines and their increments
			DrawScaleElements(numberOfHorizontalScaleLines, verticalScaleRatio, maximumScaleValue);
			//Print the graph bars
			DrawChartBars(barHeightRatio);

			chart.Dispose();

			return _bitmap;



		}

		public int GetHighBarValue()
		{
			int highBarValue = 0;
			for (int j = 0; j <= barColumns.Count - 1; j++)
			{
				decimal decValue = (decimal)barColumns[j];
				if (decValue > highBarValue)
				{
					highBarValue = (int)decValue;
				}
			}
			return highBarValue;
		}

		public int GetMaximumScaleValue(int maximumScaleValue, int highBarValue, int scaleIncrement)
		{
			//Add scaleIncrement to make sure that that the bars stop before they reach the top of the chart
			//   i e the value of the longest bar will not be at the top of the graph.

			maximumScaleValue = (int)Math.Ceiling((double)(highBarValue / scaleIncrement)) * scaleIncrement;

			if ((maximumScaleValue - highBarValue) < BAR_LABEL_SPACE)
			{
				//to let bar label grow upward
				maximumScaleValue = maximumScaleValue + scaleIncrement;
			}
			return maximumScaleValue;
		}

		#endregion

	}
}
