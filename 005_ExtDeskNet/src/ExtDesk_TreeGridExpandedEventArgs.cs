/*
 * Event data for an expanded node; EventNode starts as the inherited node but is settable, so it
 * can later differ.
 */
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet;
public class ExtDesk_TreeGridExpandedEventArgs : ExtDesk_TreeGridEventBase
{
	public ExtDesk_TreeGridNode EventNode { get; set; }=null;

	public ExtDesk_TreeGridExpandedEventArgs(ExtCore_Context context,ExtDesk_TreeGridNode Node)
		:base(context,Node)
	{
		EventNode = Node;
	}
}
