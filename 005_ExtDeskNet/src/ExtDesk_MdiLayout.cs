/*
 * Uses the same numbers as the four WinForms MdiLayout members, from Cascade at 0 through
 * ArrangeIcons at 3.
 */
using System.Windows.Forms;

namespace ExtDeskNet
{
	public enum ExtDesk_MdiLayout
	{
		ArrangeIcons = 3,
		Cascade = 0,
		TileHorizontal = 1,
		TileVertical = 2
	}
}
