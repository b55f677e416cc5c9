/*
 * Void handler signature that receives one navigate bar button event args object.
 */
namespace ExtDeskNet
{
	public delegate void ExtDesk_Nav_OnButtonAddedRemovedEventHandler(ExtDesk_NavigateBarButtonEventArgs Args);
}
