/*
 * Void handler signature that receives one ExtDesk_NavigateBarButtonCancelEventArgs object.
 */
namespace ExtDeskNet
{
	public delegate void ExtDesk_Nav_OnButtonSelectingEventHandler(ExtDesk_NavigateBarButtonCancelEventArgs Args);
}
