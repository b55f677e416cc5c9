/*
 * Draws a horizontal line across the full width of the bounds, with a pen as thick as the given
 * height (default 1). It reserves that height plus 4 units.
 */
using System.Drawing;


namespace ExtDeskNet
{
	public class ExtDesk_i_PrintPrimitiveHorizontalRule : ExtDesk_i_PrintIPrintPrimitive
	{
		float newlineheight;
		public ExtDesk_i_PrintPrimitiveHorizontalRule()
		{
			newlineheight = 1;
		}
		public ExtDesk_i_PrintPrimitiveHorizontalRule(float floatHeight)
		{
			newlineheight = floatHeight;
		}
		public float CalculateHeight(ExtDesk_i_PrintEngine printengine,Graphics graphics)
		{
			return newlineheight + 4;
		}
		public  float CalculateWidth(ExtDesk_i_PrintEngine printengine,Graphics graphics)
		{
			return 0; //Can be used if this function prints a column
		}
		public void Draw(ExtDesk_i_PrintEngine printengine,float floatyPos,float floatxPos,Graphics graphics,Rectangle rectangleBounds)
		{
		
			Pen drawPen = new Pen(printengine.PrintBrush,newlineheight);
			
			// A 1-unit line sits 2 units down, centred in its 5-unit band; other thicknesses sit
			// their own thickness down, e.g. thickness 3 is drawn at y+3 within a 7-unit band.
			if(newlineheight == 1)
			{
				graphics.DrawLine(drawPen,rectangleBounds.Left,floatyPos + 2,
					rectangleBounds.Right,floatyPos + 2);
			}
			else
			{
				graphics.DrawLine(drawPen,rectangleBounds.Left,floatyPos + newlineheight,
					rectangleBounds.Right,floatyPos + newlineheight);
			}


			
		}
	}
}
