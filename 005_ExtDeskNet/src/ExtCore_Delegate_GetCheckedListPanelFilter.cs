/*
 * Parameterless factory signature that returns an ExtDesk_Panel_CheckedListPanelFilter object.
 */
namespace ExtDeskNet
{
	public delegate ExtDesk_Panel_CheckedListPanelFilter ExtCore_Delegate_GetCheckedListPanelFilter();
}
