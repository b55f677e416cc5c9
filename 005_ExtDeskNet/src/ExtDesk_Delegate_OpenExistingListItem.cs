/*
 * Void callback signature that receives a list box item and a System.Drawing.Point.
 */
using System.Drawing;

namespace ExtDeskNet
{
	public delegate void ExtDesk_Delegate_OpenExistingListItem(ExtDesk_ListBoxItem listboxitem, Point point);
}
