/*
 * Void handler that receives navigate bar button event args, with the same shape as the added or
 * removed handler.
 */
namespace ExtDeskNet
{
	public delegate void ExtDesk_Nav_OnButtonSelectedEventHandler(ExtDesk_NavigateBarButtonEventArgs Args);
}
