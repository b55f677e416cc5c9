/*
 * Contract for an item that measures its height and width against a print engine and Graphics,
 * then draws itself at given coordinates within bounds.
 */
using System.Drawing;

namespace ExtDeskNet
{
	public interface ExtDesk_i_PrintIPrintPrimitive
	{
		float CalculateHeight(ExtDesk_i_PrintEngine printengine, Graphics graphics);

		float CalculateWidth(ExtDesk_i_PrintEngine printengine, Graphics graphics);

		/// <summary>
		/// The y position comes before x in this signature, so swapped arguments will still
		/// compile.
		/// </summary>
		void Draw(ExtDesk_i_PrintEngine printengine, float floatyPos, float floatxPos, Graphics graphics, Rectangle rectangleBounds);
	}
}
