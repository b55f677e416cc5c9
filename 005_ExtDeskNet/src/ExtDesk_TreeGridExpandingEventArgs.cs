/*
 * Cancellable event data for a node about to expand; handlers can set Cancel, which starts false,
 * and the node is read-only after construction.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace ExtDeskNet;
public class ExtDesk_TreeGridExpandingEventArgs : CancelEventArgs
{
	private ExtDesk_TreeGridNode _node;
	
	public ExtCore.ExtCore_Context context { get; set; } =null;

	public ExtDesk_TreeGridNode Node => _node;

	public ExtDesk_TreeGridExpandingEventArgs(ExtCore.ExtCore_Context context, ExtDesk_TreeGridNode Node)
	{
		this.context = context;
		_node = Node;
	}
}
