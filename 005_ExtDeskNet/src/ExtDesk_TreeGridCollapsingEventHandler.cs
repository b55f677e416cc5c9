/*
 * Sender-plus-args handler signature whose args type is ExtDesk_TreeGridCollapsingEventArgs.
 */
namespace ExtDeskNet
{
	public delegate void ExtDesk_TreeGrid_CollapsingEventHandler(object sender, ExtDesk_TreeGridCollapsingEventArgs treegridcollapsingeventargs);
}
