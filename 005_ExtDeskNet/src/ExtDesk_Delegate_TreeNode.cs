/*
 * Void callback signature that receives one tree node.
 */
namespace ExtDeskNet
{
	public delegate void ExtDesk_Delegate_TreeNode(ExtDesk_TreeNode treenode);
}
