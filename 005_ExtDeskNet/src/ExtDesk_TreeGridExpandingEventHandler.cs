/*
 * Sender-plus-args handler signature whose args type is ExtDesk_TreeGridExpandingEventArgs.
 */
namespace ExtDeskNet
{
	public delegate void ExtDesk_TreeGrid_ExpandingEventHandler(object sender, ExtDesk_TreeGridExpandingEventArgs treegridexpandingeventargs);
}
