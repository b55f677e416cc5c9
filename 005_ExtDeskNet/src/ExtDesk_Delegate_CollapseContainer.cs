/*
 * Void callback signature that receives one collapse-container panel.
 */
namespace ExtDeskNet
{
	public delegate void ExtDesk_Delegate_CollapseContainer(ExtDesk_Panel_CollapseContainer panelcollapsecontainer);
}
