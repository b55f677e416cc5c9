/*
 * Draws a bar chart of labeled decimal values, either into a new bitmap or onto a caller's
 * Graphics at an offset, and also declares plain data holders for checks, address labels and
 * badges. Callers add items with Add and set ChartTitle. For the bitmap path they also set
 * intWidth and intHeight. Create_Bitmap and Create_PrintObj each store the drawing offset in xPos
 * and yPos and then hand off to Draw3D. Draw3D sums the values, calls GetBrushes so colors holds
 * one random brush per item, stacks one-pixel-high parallelograms for each bar, and then draws a
 * legend box underneath. MakeBarString and MeasureStringWidth shorten text with a trailing
 * ellipsis to fit a width.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Drawing.Printing;
using System.Xml.Linq;
using ExtCore;
using ExtDeskNet;

namespace ExtDraw
{
	/// <summary>
	/// Summary for Draw_3DBarChart
	/// </summary>
	public class ExtDraw_i_Draw_3DBarChart
	{
		// constructor and destructor

		public ExtDraw_i_Draw_3DBarChart(ExtCore_Context context) {
			this.context = context;
		}
		
		// properties

		public ExtCore_Context context { get; set; }

		/// <summary>
		/// Drawing offset added to every coordinate in Draw3D; Create_Bitmap resets it to zero and
		/// Create_PrintObj sets it from its arguments.
		/// </summary>
		private float xPos = 0;
		private float yPos = 0;

		/// <summary>
		/// Size of the bitmap made by Create_Bitmap; intWidth is also the width of the legend box
		/// in Draw3D.
		/// </summary>
		public int intHeight = 0;
		public int intWidth = 0;

		/// <summary>
		/// Items in insertion order; this stays null until the first Add, and Draw3D treats null as
		/// no data.
		/// </summary>
		public System.Collections.ArrayList _BarItemList = null;
		/// <summary>
		/// Built by GetBrushes with the same count and order as _BarItemList, so index i in both
		/// lists refers to the same bar.
		/// </summary>
		private System.Collections.ArrayList colors = null;

		public string ChartTitle = null;
		// functions

		public void Add(string strText, decimal decItem)
		{
			// Appends in call order, creating the list on first use; that order sets each bar's
			// position from left to right and its legend row.
			ExtDraw_i_Draw_BarChartItem objBarChartItem = new ExtDraw_i_Draw_BarChartItem(context, strText,decItem);
			if(_BarItemList == null)
			{
				_BarItemList = new System.Collections.ArrayList();
			}
			_BarItemList.Add(objBarChartItem);
		}

		public Bitmap Create_Bitmap() {
			yPos = 0;
			xPos = 0;

			int intWidthTemp = 500;
			int intHeightTemp = 400; 
			// intWidth and intHeight must be positive here, because Bitmap rejects a zero size;
			// the background fill below covers a fixed 500 by 400 area starting at (1,1).
			Bitmap bitmap = new Bitmap(intWidth, intHeight, PixelFormat.Format32bppArgb);
			Graphics graphics = Graphics.FromImage(bitmap);

			SolidBrush mySolidBrush = new SolidBrush(Color.AntiqueWhite);
			graphics.FillRectangle(mySolidBrush,1,1,intWidthTemp,intHeightTemp);
			mySolidBrush.Dispose();

			Draw3D(graphics);

			return bitmap;
		}

		public void Create_PrintObj(ArrayList arraylistBarItem, float floatyPosTemp, float floatxPosTemp, Graphics graphics, Rectangle rectangleBounds, int intHeight) {
			// Draws onto the caller's Graphics with the chart origin at (floatxPosTemp,
			// floatyPosTemp); Draw3D reads the chart's own _BarItemList.
			yPos = floatyPosTemp;
			xPos = floatxPosTemp;
			Draw3D(graphics);
		}

		public void Draw3D(Graphics graphics) {
			ExtDraw_i_Draw_BarChartItem objBarChartItem;

			int intCount = 0;
			decimal decTotal = 0;
			float fltValue = 0;

			SolidBrush myBrush;

			System.Drawing.Font fontTitle = ExtDesk_Font.Arial_10pt_Regular;
			SolidBrush solidBrushBlack = new SolidBrush(System.Drawing.Color.Black);

			// A null or blank title is replaced, so a title line is always drawn.
			if (ChartTitle == null || ChartTitle.Trim() == "")
            {
				ChartTitle = "(No Chart Title)";
			}

			fontTitle = ExtDesk_Font.Arial_12pt_Regular;
			graphics.DrawString(ChartTitle, fontTitle, solidBrushBlack, (20+xPos),(5 +yPos));

			// With no items, only the title and a message are drawn.
			if(_BarItemList == null)
			{
				graphics.DrawString("****No Data to Display****", fontTitle, solidBrushBlack, (50 + xPos), (50 + yPos));
				return;
			}

			fontTitle = ExtDesk_Font.Arial_8pt_Regular;

			GetBrushes();

			Random rand = new Random();

			Point a = new Point(90, 145);
			Point b = new Point(110, 145);
			Point c = new Point(115, 155);
			Point d = new Point(95, 155);

			Point[] points = { a, b, c, d };

			graphics.SmoothingMode = SmoothingMode.AntiAlias;

			int intBarLeft = 30;

			float fltLegendHeight = 0;

			for(int intListTemp=0; intListTemp < _BarItemList.Count; intListTemp++)
			{
				objBarChartItem = (ExtDraw_i_Draw_BarChartItem)_BarItemList[intListTemp];
				decTotal = decTotal + objBarChartItem.decItems;
			}

			// A zero total is replaced by 1 so the percentage division below cannot divide by
			// zero.
			if(decTotal == 0)
			{
				decTotal = 1;
			}

			for (int intListTemp=0; intListTemp < _BarItemList.Count; intListTemp++)
			{
				// The first bar starts at 20 and each later one 30 pixels to the right, which
				// leaves a 5-pixel gap after each 25-pixel-wide parallelogram.
				if(intListTemp == 0)
				{
					intBarLeft = 20;
				}
				else
				{
					intBarLeft = intBarLeft + 30;
				}
				// Rebuilds the base parallelogram: the top edge runs from left to left+20 at y
				// 145, and the bottom edge is shifted 5 pixels right at y 155, which gives the
				// slanted face.
				a = points[0];
				a.X = intBarLeft + (int)xPos;
				a.Y = 145 + (int)yPos;
				b = points[1];
				b.X = intBarLeft + 20 + (int)xPos;
				b.Y = 145 + (int)yPos;
				c = points[2];
				c.X = intBarLeft + 25 + (int)xPos;
				c.Y = 155 + (int)yPos;
				d = points[3];
				d.X = intBarLeft + 5 + (int)xPos;
				d.Y = 155 + (int)yPos;

				points[0] = a;
				points[1] = b;
				points[2] = c;
				points[3] = d;

				myBrush = (SolidBrush)colors[intListTemp];

				objBarChartItem = (ExtDraw_i_Draw_BarChartItem)_BarItemList[intListTemp];

				intCount = 0;

				// Converts the item's share of the total to a percentage, which becomes the bar
				// height in pixels. Example: values 30 and 10 give a total of 40, so the bars are
				// 75 and 25 pixels tall.
				fltValue = (float)(objBarChartItem.decItems / decTotal) * 100;

				intCount = 0;

				// A zero or negative share is drawn as a one-pixel bar so every item stays
				// visible.
				if(fltValue <= 0)
				{
					fltValue = 1;
				}

				// Each pass fills the parallelogram and then moves it up one pixel, so the stacked
				// copies form the block. The hatch test is true on every pass except a final
				// partial one: for 2.5, passes 1 and 2 use the hatch brush and pass 3 the plain
				// brush, giving 3 layers.
				while (intCount < fltValue)
				{
					intCount ++;
					if(fltValue >= intCount)
					{
						HatchBrush hBrush = new HatchBrush(HatchStyle.Percent50, myBrush.Color);
						graphics.FillPolygon((Brush)hBrush, points);
					}
					else
					{
						graphics.FillPolygon(myBrush, points);
					}
					a = points[0];
					a.Y = a.Y - 1;
					b = points[1];
					b.Y = b.Y - 1;
					c = points[2];
					c.Y = c.Y - 1;
					d = points[3];
					d.Y = d.Y - 1;

					points[0] = a;
					points[1] = b;
					points[2] = c;
					points[3] = d;
				}
		
				// Adds one text line per item; this sum sizes the legend box.
				fltLegendHeight = fltLegendHeight + fontTitle.GetHeight(graphics);
			}

			// The legend starts 10 pixels below the bottom of the bar bases, which sit at y 155.
			int intPosX = 20 + (int)xPos;
			int intPosY = 165 + (int)yPos;
			int intWidthTemp = intWidth;

			int intHeightTemp = 0;

			myBrush = new SolidBrush(Color.Aqua);

			// Keeps item text on one line, cutting out the middle and putting an ellipsis there
			// instead of wrapping.
			StringFormat stringFormatTemp = new StringFormat();
			stringFormatTemp.Trimming = StringTrimming.EllipsisPath;
			stringFormatTemp.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit;

			// The box height is the summed line heights plus 25 pixels of padding.
			graphics.DrawRectangle(new System.Drawing.Pen(System.Drawing.Color.Black,2), intPosX, intPosY, intWidthTemp, fltLegendHeight + 25);
          
			for(int intListTemp=0; intListTemp < _BarItemList.Count; intListTemp++)
			{
				myBrush = (SolidBrush)colors[intListTemp];

				objBarChartItem = (ExtDraw_i_Draw_BarChartItem)_BarItemList[intListTemp];

				// Draws an 8 by 8 color swatch one font height per row, using the brush with the
				// same index as the bar.
				graphics.FillRectangle(myBrush, 5 + intPosX, fontTitle.Height * intListTemp + 5 + intPosY, 8, 8);

				// The text rectangle is one line high for the first row and otherwise the row
				// index times the line height.
				if(intListTemp == 0)
				{
					intHeightTemp = fontTitle.Height;
				}
				else
				{
					intHeightTemp = fontTitle.Height * intListTemp;
				}

				RectangleF rectangleFItem = new RectangleF(20 + intPosX
					, fontTitle.Height * intListTemp + intPosY + 1
					, intWidthTemp - 28
					, intHeightTemp + 1);

				graphics.DrawString(objBarChartItem.Text
					, fontTitle, solidBrushBlack
					, rectangleFItem
					, stringFormatTemp);
			}
		}

		/// <summary>
		/// Fills colors with one brush per item in _BarItemList; Draw3D calls this before indexing
		/// colors.
		/// </summary>
		public void GetBrushes()
		{
			colors = new System.Collections.ArrayList();

			int intCounter = 0;
			Random rand = new Random();

			for (intCounter = 0; intCounter < _BarItemList.Count; intCounter++)
			{
				// rand.Next(n) returns 0 to n-1, so the red channel is capped lower for later
				// items: below 255 for the first, below 127 for the second and below 85 for the
				// third.
				colors.Add(new SolidBrush(System.Drawing.Color.FromArgb(rand.Next(255 / (intCounter + 1)), rand.Next(255), rand.Next(255))));
				System.Drawing.Brush tempBrush = (SolidBrush)colors[intCounter];

				if(intCounter > 0)
				{
					int intCounterTemp = 0;
					// Scans the earlier brushes. When the new one compares equal under ==, it is
					// replaced by a fully random color and the scan restarts from index 0, so the
					// replacement is checked against every earlier entry.
					while (intCounterTemp < intCounter)
					{
						if (tempBrush == (SolidBrush)colors[intCounterTemp])
						{
							colors[intCounter] = new SolidBrush(Color.FromArgb(rand.Next(255), rand.Next(255), rand.Next(255)));
							tempBrush = (SolidBrush)colors[intCounter];
							intCounterTemp = 0;
						}
						else
						{
							intCounterTemp++;
						}
					}
				}
			}
		}

		public string MakeBarString(string strText, System.Drawing.Font fontPrint, Graphics graphics, int intLegendWidth)
		{
			// Text that already fits is returned unchanged.
			if(MeasureStringWidth(strText, fontPrint, graphics) > intLegendWidth)
			{
				string strValue;
				do
				{
					strText = strText.Substring(0, strText.Length-1);
					strValue = strText + "...";
					// Once every character has been removed, the result is just "...".
					if(strValue.Length == 3)
					{
						strText = strValue;
						return strText;
					}
				}   while (MeasureStringWidth(strText, fontPrint, graphics) > intLegendWidth);
				// The loop ends once the shortened text without the ellipsis fits, and the
				// ellipsis is added back here. Example: if only "Hello" of "Hello World" fits, the
				// result is "Hello...".
				strText = strValue;
			}
			return strText;
		 }

        public int MeasureStringWidth(string strText, System.Drawing.Font fontPrint, Graphics graphics)
        {
			// MeasureString returns a float; Convert.ToInt32 rounds it to the nearest whole pixel,
			// with halves going to the even number.
			return Convert.ToInt32(graphics.MeasureString(strText, fontPrint).Width);
		}
	}

	/// <summary>
	/// Summary for Draw_BarChartItem
	/// </summary>
	public class ExtDraw_i_Draw_BarChartItem
	{
		// constructor and destructor

		public ExtDraw_i_Draw_BarChartItem(ExtCore_Context context) {
			this.context = context;
		}
		public ExtDraw_i_Draw_BarChartItem(ExtCore_Context context, string strText, decimal decItem) {
			this.context = context;
			Text = strText;
			decItems = decItem;
		}
		
		// properties

		public ExtCore_Context context { get; set; }

		/// <summary>
		/// The value whose share of the chart total sets this item's bar height.
		/// </summary>
		public decimal decItems = 0;

		/// <summary>
		/// Holds child items for this item's own Add and is created on first use; it is separate
		/// from the chart's _BarItemList.
		/// </summary>
		public ExtCore_ArrayList _BarItemList = null;

		public string Text = null;
		// functions

		public void Add(string strText, decimal decItem)
		{
			ExtDraw_i_Draw_BarChartItem objBarChartItem = new ExtDraw_i_Draw_BarChartItem(context, strText, decItem);
			if(_BarItemList == null)
			{
				_BarItemList = new ExtCore_ArrayList(context);
			}
			_BarItemList.Add(objBarChartItem);
		}
	}

	/// <summary>
	/// Summary for Draw_CheckItem
	/// </summary>
	public class ExtDraw_i_Draw_CheckItem
	{
		/// <summary>
		/// Plain field holder for check data; the parameter constructor fills only the payer name
		/// and address and leaves every other field at its default.
		/// </summary>
		public ExtDraw_i_Draw_CheckItem() {
			
		}
		public ExtDraw_i_Draw_CheckItem(string strName, string strStreet1, string strStreet2, string strStreet3, string strCityStateZip) {
			PayerName = strName;
			PayerStreet1 = strStreet1;
			PayerStreet2 = strStreet2;
			PayerStreet3 = strStreet3;
			PayerCityStateZip = strCityStateZip;
		}
		
		// properties

		public bool ShowAccountNumber = false;
		public bool ShowBankName = false;
		public bool ShowCheckMemo = false;
		public bool ShowCheckNumber = false;
		public bool ShowPayeeAddress = false;
		public bool ShowPayerName = false;

		public decimal CheckAmount = 0;

		public int Format = 0;
		public int FormatCheckPosition = 0;
		/// <summary>
		/// The default size is 780 by 300, with X and Y at 0.
		/// </summary>
		public int Height = 300;
		public int Width = 780;
		public int X = 0;
		public int Y = 0;

		public System.DateTime CheckDate;

		public string BankAddress = null;
		public string BankCityStateZip = null;
		public string BankName = null;
		public string CheckMemo = null;
		public string CheckNameOnCheck = null;
		public string CheckNumber = null;
		public string PayeeCityStateZip = null;
		public string PayeeName = null;
		public string PayeeStreet1 = null;
		public string PayeeStreet2 = null;
		public string PayerCityStateZip = null;
		public string PayerName = null;
		public string PayerStreet1 = null;
		public string PayerStreet2 = null;
		public string PayerStreet3 = null;
	}

	public class ExtDraw_i_Draw_LabelAddress
	{
		public System.Collections.ArrayList _LabelItemList = null;

		public string CityStateZip = null;
		public string Name = null;
		public string Street1 = null;
		public string Street2 = null;
		public string Street3 = null;
		public string Nation = null;


		/// <summary>
		/// Address data holder; only the six-parameter constructor sets Nation, and neither
		/// constructor sets _LabelItemList.
		/// </summary>
		public ExtDraw_i_Draw_LabelAddress()
		{
			
		}
		public ExtDraw_i_Draw_LabelAddress(string strName, string strStreet1, string strStreet2, string strStreet3, string strCityStateZip)
		{
			Name = strName;
			Street1 = strStreet1;
			Street2 = strStreet2;
			Street3 = strStreet3;
			CityStateZip = strCityStateZip;
		}
		public ExtDraw_i_Draw_LabelAddress(string strName, string strStreet1, string strStreet2, string strStreet3, string strCityStateZip, string strCountry)
		{
			Name = strName;
			Street1 = strStreet1;
			Street2 = strStreet2;
			Street3 = strStreet3;
			CityStateZip = strCityStateZip;
			Nation = strCountry;
		}
	}

	/// <summary>
	/// Summary for LabelBadge
	/// </summary>
	public class ExtDraw_i_Draw_LabelBadge
	{
		public ExtDraw_i_Draw_LabelBadge()
		{
			
		}
		/// <summary>
		/// The parameters are stored out of order: strCityStateZip goes to Line1, strName to Line2,
		/// and the three street values to Line3 through Line5.
		/// </summary>
		public ExtDraw_i_Draw_LabelBadge(string strName, string strStreet1, string strStreet2, string strStreet3, string strCityStateZip)
		{
			Line2 = strName;
			Line3 = strStreet1;
			Line4 = strStreet2;
			Line5 = strStreet3;
			Line1 = strCityStateZip;
		}
		
		// properties

		public System.Drawing.Font FontLine1 = ExtDesk_Font.Arial_18pt_Regular;
		public System.Drawing.Font FontLine2 = ExtDesk_Font.Arial_14pt_Regular;
		public System.Drawing.Font FontLine3 = ExtDesk_Font.Arial_10pt_Regular;
		public System.Drawing.Font FontLine4 = ExtDesk_Font.Arial_8pt_Regular;
		public System.Drawing.Font FontLine5 = ExtDesk_Font.Arial_8pt_Regular;

		public string Line1 = null;
		public string Line2 = null;
		public string Line3 = null;
		public string Line4 = null;
		public string Line5 = null;
	}
}
