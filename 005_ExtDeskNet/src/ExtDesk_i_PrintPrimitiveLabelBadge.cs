/*
 * Prints a badge label of up to five lines, each with its own font, centred across the label
 * width, with the lines as a block centred in the label height. Line heights are estimated first
 * to find the block's top offset; each non-blank line is then drawn in a rectangle of its
 * estimated height, and the offset moves down by that height. It reports the label width and zero
 * height, and leaves the engine's font set to the last line drawn.
 */
using System;

using System.Drawing;
using System.Drawing.Text;

namespace ExtDeskNet
{
	public class ExtDesk_i_PrintPrimitiveLabelBadge : ExtDesk_i_PrintIPrintPrimitive
	{
		private ExtDesk_i_Draw_LabelBadge labelbadge;
		
		private int intHeight;
		private int intWidth;


		public ExtDesk_i_PrintPrimitiveLabelBadge(int intWidthParm, int intHeightParm, ExtDesk_i_Draw_LabelBadge labelBadge )
		{
			labelbadge = labelBadge;
			intWidth = intWidthParm;
			intHeight = intHeightParm;
		}
		public float CalculateHeight(ExtDesk_i_PrintEngine printengine,Graphics graphics)
		{
			return 0;
		}
		public  float CalculateWidth(ExtDesk_i_PrintEngine printengine,Graphics graphics)
		{
			return intWidth;
		}
		public void Draw(ExtDesk_i_PrintEngine printengine,float floatyPos,float floatxPos,Graphics graphics,Rectangle rectangleBounds)
		{
			
			int intPrintOnLine;
	
			int intPrintHeight = 0;
			int intPrintCounter = 0;

			RectangleF rf;
			// FitBlackBox, with centre alignment on both axes, keeps each line centred inside its
			// own rectangle.
			StringFormat sf = new StringFormat(StringFormatFlags.FitBlackBox);
			sf.LineAlignment = StringAlignment.Center;
			sf.Alignment = StringAlignment.Center;

			if(labelbadge == null)
				return;
		
			
			// This is the top margin for centring, less 1; e.g. a label 100 high with 60 of lines
			// gives (100-60)/2-1 = 19. Integer division drops any half unit.
			intPrintOnLine = (intHeight - EstimateTotalHeight(printengine,graphics))/2 - 1;

			// Lines taller than the label would give a negative margin, so drawing starts at the
			// top instead.
			if(intPrintOnLine < 0)
				intPrintOnLine = 0;

			// Lines that are blank after trimming are skipped and take no space. Because of Trim,
			// the Line fields must not be null.
			if(labelbadge.Line1.Trim() != "")
			{
				printengine.PrintFont = labelbadge.FontLine1;
				intPrintHeight = EstimateLineHeight(printengine,graphics,labelbadge.Line1,labelbadge.FontLine1);
				rf = new Rectangle((int)floatxPos,(int)floatyPos + intPrintOnLine,intWidth,intPrintHeight);

				graphics.DrawString(labelbadge.Line1,printengine.PrintFont,printengine.PrintBrush,
					rf,sf);

				intPrintOnLine = intPrintOnLine + intPrintHeight;
			}

			if(labelbadge.Line2.Trim() != "")
			{
				printengine.PrintFont = labelbadge.FontLine2;
				intPrintHeight = EstimateLineHeight(printengine,graphics,labelbadge.Line2,labelbadge.FontLine2);
				rf = new Rectangle((int)floatxPos,(int)floatyPos + intPrintOnLine,intWidth,intPrintHeight);

				graphics.DrawString(labelbadge.Line2,printengine.PrintFont,printengine.PrintBrush,
					rf,sf);

				intPrintOnLine = intPrintOnLine + intPrintHeight;
			}

			if(labelbadge.Line3.Trim() != "")
			{
				printengine.PrintFont = labelbadge.FontLine3;
				intPrintHeight = EstimateLineHeight(printengine,graphics,labelbadge.Line3,labelbadge.FontLine3);
				rf = new Rectangle((int)floatxPos,(int)floatyPos + intPrintOnLine,intWidth,intPrintHeight);

				graphics.DrawString(labelbadge.Line3,printengine.PrintFont,printengine.PrintBrush,
					rf,sf);

				intPrintOnLine = intPrintOnLine + intPrintHeight;
			}

			if(labelbadge.Line4.Trim() != "")
			{
				printengine.PrintFont = labelbadge.FontLine4;
				intPrintHeight = EstimateLineHeight(printengine,graphics,labelbadge.Line4,labelbadge.FontLine4);
				rf = new Rectangle((int)floatxPos,(int)floatyPos + intPrintOnLine,intWidth,intPrintHeight);

				graphics.DrawString(labelbadge.Line4,printengine.PrintFont,printengine.PrintBrush,
					rf,sf);

				intPrintOnLine = intPrintOnLine + intPrintHeight;
			}


			if(labelbadge.Line5.Trim() != "")
			{
				printengine.PrintFont = labelbadge.FontLine5;
				intPrintHeight = EstimateLineHeight(printengine,graphics,labelbadge.Line5,labelbadge.FontLine5);
				rf = new Rectangle((int)floatxPos,(int)floatyPos + intPrintOnLine,intWidth,intPrintHeight);

				graphics.DrawString(labelbadge.Line5,printengine.PrintFont,printengine.PrintBrush,
					rf,sf);

				intPrintOnLine = intPrintOnLine + intPrintHeight;
			}

		}



		/// <summary>
		/// A line that measures wider than the label is taken to wrap onto two lines with 2 units
		/// between them; e.g. font height 15 gives 32 instead of 15. Null or empty text takes no
		/// height. The printengine argument is not read.
		/// </summary>
		public int EstimateLineHeight(ExtDesk_i_PrintEngine printengine,Graphics graphics,string str,Font font)
		{ 
			int intPrintHeight = 0;
			int intPrintExtra = 2;

			if(str == null || str == String.Empty)
			{
				intPrintHeight = 0;
			}
			else if(MeasureStringWidth(str,font,graphics) > intWidth)
			{
				intPrintHeight = font.Height + 
					(font.Height + intPrintExtra);
			}
			else
			{
				intPrintHeight = font.Height;
			}

			return intPrintHeight;
		}

		/// <summary>
		/// Sums the five line estimates. A line of only spaces is not empty, so it counts here,
		/// although Draw skips it.
		/// </summary>
		public int EstimateTotalHeight(ExtDesk_i_PrintEngine printengine,Graphics graphics)
		{
			int intTotalHeight = 0;

			intTotalHeight = intTotalHeight +
				EstimateLineHeight(printengine,graphics,labelbadge.Line1,labelbadge.FontLine1);

			intTotalHeight = intTotalHeight + 
				EstimateLineHeight(printengine,graphics,labelbadge.Line2,labelbadge.FontLine2);

			intTotalHeight = intTotalHeight + 
				EstimateLineHeight(printengine,graphics,labelbadge.Line3,labelbadge.FontLine3);

			intTotalHeight = intTotalHeight + 
				EstimateLineHeight(printengine,graphics,labelbadge.Line4,labelbadge.FontLine4);

			intTotalHeight = intTotalHeight +
				EstimateLineHeight(printengine,graphics,labelbadge.Line5,labelbadge.FontLine5);

		
			return intTotalHeight;

		}


		/// <summary>
		/// Measures in the engine's current font; the overload below measures in a given font, and
		/// the line estimates use that one.
		/// </summary>
		public int MeasureStringWidth(string strText,ExtDesk_i_PrintEngine printengine,Graphics graphics)
		{
			return Convert.ToInt32(graphics.MeasureString(strText, printengine.PrintFont).Width);
		}
		public int MeasureStringWidth(string strText,Font font,Graphics graphics)
		{
			return Convert.ToInt32(graphics.MeasureString(strText, font).Width);
		}

	

	}// END OF CLASS
}
