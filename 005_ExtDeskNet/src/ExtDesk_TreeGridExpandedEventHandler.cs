/*
 * Sender-plus-args handler signature whose args type is ExtDesk_TreeGridExpandedEventArgs.
 */
namespace ExtDeskNet
{
	public delegate void ExtDesk_TreeGrid_ExpandedEventHandler(object sender, ExtDesk_TreeGridExpandedEventArgs treegridexpandedeventargs);
}
