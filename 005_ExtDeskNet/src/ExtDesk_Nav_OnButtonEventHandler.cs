/*
 * Void handler signature that receives one ExtDesk_NavigateBarButton.
 */
namespace ExtDeskNet
{
	public delegate void ExtDesk_Nav_OnButtonEventHandler(ExtDesk_NavigateBarButton TNavigateBarButton);
}
