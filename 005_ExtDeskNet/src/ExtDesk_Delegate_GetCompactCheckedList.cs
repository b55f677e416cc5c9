/*
 * Parameterless factory signature that returns an ExtDesk_Compact_CheckedList object.
 */
namespace ExtDeskNet
{
	public delegate ExtDesk_Compact_CheckedList ExtDesk_Delegate_GetCompactCheckedList();
}
