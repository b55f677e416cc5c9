/*
 * Void callback signature that receives a context followed by one tree node.
 */
using ExtCore;

namespace ExtDeskNet
{
	public delegate void ExtDesk_Delegate_TreeNodeContext(ExtCore_Context context, ExtDesk_TreeNode treenode);
}
