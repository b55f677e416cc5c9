/*
 * Holds a location and a size for one painted item.
 */
using System.Windows.Forms;
using System.Drawing;
namespace ExtDeskNet
{
	public class ExtDesk_PaintItem
	{
		public Point ItemLocation { get; set; }
		public Size ItemSize { get; set; }
		public ExtDesk_PaintItem ()			//  Drawing
		{
		}
	}
}
