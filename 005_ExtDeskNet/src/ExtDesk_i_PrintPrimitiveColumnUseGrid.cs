/*
 * Toggles grid lines for a column layout: when the engine draws this primitive, it copies the
 * constructor flag onto the engine's ShowGridLine setting. It reserves no height or width.
 */
using System.Drawing;

namespace ExtDeskNet
{
	// for use in grid column layout
	public class ExtDesk_i_PrintPrimitiveColumnUseGrid : ExtDesk_i_PrintIPrintPrimitive
	{
		bool ShowGridLines;
		public ExtDesk_i_PrintPrimitiveColumnUseGrid(bool flgValue)
		{
			ShowGridLines = flgValue;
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
			printengine.ShowGridLine = ShowGridLines;
		}
	}

}
