/*
 * Switches the engine's current font when drawn, so later primitives that read
 * printengine.PrintFont use it. It takes no height or width.
 */
using System.Drawing;


namespace ExtDeskNet
{
	public class ExtDesk_i_PrintPrimitiveFont : ExtDesk_i_PrintIPrintPrimitive
	{
		private Font PrintFont; 
		
		public ExtDesk_i_PrintPrimitiveFont(Font font)
		{
			PrintFont = font;
		}
		public float CalculateHeight(ExtDesk_i_PrintEngine printengine,Graphics graphics)
		{
			return 0;
		}
		public  float CalculateWidth(ExtDesk_i_PrintEngine printengine,Graphics graphics)
		{
			return 0;
		}
		public void Draw(ExtDesk_i_PrintEngine printengine,float floatyPos,float floatxPos,Graphics graphics,Rectangle rectangleBounds)
		{
			printengine.PrintFont = PrintFont;
		}
	}
}
