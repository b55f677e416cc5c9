/*
 * Value type that groups a control with its column, row, dock style and list view item. Assigning
 * it copies these fields, but Control and Item still refer to the same objects.
 */
using System.Windows.Forms;

namespace ExtDeskNet
{
	public struct ExtDesk_EmbeddedControl
	{
		public int Column;

		public int Row;

		public Control Control;

		public DockStyle DockControl;

		public ListViewItem Item;
	}
}
