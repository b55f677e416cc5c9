/*
 * Base event data holding a context and a node; the node is fixed at construction, while the
 * context stays settable.
 */
using ExtCore;
namespace ExtDeskNet;
public class ExtDesk_TreeGridEventBase
{
	private ExtDesk_TreeGridNode _node;

	public ExtCore_Context context { get; set; } = null;

	public ExtDesk_TreeGridNode node => _node;

	public ExtDesk_TreeGridEventBase(ExtCore_Context context,ExtDesk_TreeGridNode node)
	{
		this.context = context;
		_node = node;
	}
}
