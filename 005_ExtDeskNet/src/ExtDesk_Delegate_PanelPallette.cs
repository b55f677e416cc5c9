/*
 * Void callback signature that receives one ExtDesk_Panel_Pallette.
 */
namespace ExtDeskNet
{
	public delegate void ExtDesk_Delegate_PanelPallette(ExtDesk_Panel_Pallette panelpallette);
}
