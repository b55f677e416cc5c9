/*
 * Void callback signature that receives one tab page.
 */
namespace ExtDeskNet
{
	public delegate void ExtDesk_Delegate_TabPage(ExtDesk_TabPage tabpage);
}
