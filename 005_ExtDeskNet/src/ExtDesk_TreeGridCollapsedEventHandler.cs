/*
 * Sender-plus-args handler signature whose args type is ExtDesk_TreeGridCollapsedEventArgs.
 */
namespace ExtDeskNet
{
	public delegate void ExtDesk_TreeGrid_CollapsedEventHandler(object sender, ExtDesk_TreeGridCollapsedEventArgs treegridcollapsedeventargs);
}
