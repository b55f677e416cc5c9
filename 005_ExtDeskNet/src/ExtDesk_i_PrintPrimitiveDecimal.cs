/*
 * Prints a decimal right-aligned inside a column of fixed width, in the engine's current font and
 * brush, and takes one font line of height.
 */
using System;
using System.Drawing;


namespace ExtDeskNet
{
	public class ExtDesk_i_PrintPrimitiveDecimal : ExtDesk_i_PrintIPrintPrimitive
	{
		decimal newdecimal;
		int intWidth;
		string Text;

		public ExtDesk_i_PrintPrimitiveDecimal(decimal decAdd,int intAddWidth)
		{
			newdecimal = decAdd;
			intWidth = intAddWidth;
		}
		public float CalculateHeight(ExtDesk_i_PrintEngine printengine,Graphics graphics)
		{
			return printengine.PrintFont.GetHeight(graphics);
		}
		public  float CalculateWidth(ExtDesk_i_PrintEngine printengine,Graphics graphics)
		{
			return 0; //Can be used if this function prints a column
		}
		public void Draw(ExtDesk_i_PrintEngine printengine,float floatyPos,float floatxPos,Graphics graphics,Rectangle rectangleBounds)
		{
			// Group separators and two decimals; with no zero before the point, 1234.5 gives
			// "1,234.50" and 0.5 gives ".50".
			Text = newdecimal.ToString("###,###,###.00");
			Text = Text.Trim();

			//adjust postion for right justift 
			int intWidth;
			float floatxPosCell;
			floatxPosCell = floatxPos;

			intWidth = MeasureStringWidth(Text,printengine,graphics);
			
			// The right edge is the cell start plus the column width less a 10-unit margin; e.g.
			// start 100, width 80 and text 40 give x 130.
			floatxPos = floatxPos + this.intWidth;
			floatxPos = floatxPos - 10;
			floatxPos = floatxPos - intWidth;
			// Text wider than the column would start left of the cell, so x is held at 10 units
			// left of the cell start at most.
			if(floatxPos < floatxPosCell - 10)
			{
				floatxPos = floatxPosCell - 10;
			}


			graphics.DrawString(printengine.ReplaceTokens(Text),printengine.PrintFont,printengine.PrintBrush,
						floatxPos,floatyPos,new StringFormat());
		}

		public int MeasureStringWidth(string strText,ExtDesk_i_PrintEngine printengine,Graphics graphics)
		{
			return Convert.ToInt32(graphics.MeasureString(strText, printengine.PrintFont).Width);
		}

	}
}
