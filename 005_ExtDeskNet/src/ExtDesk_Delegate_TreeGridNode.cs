/*
 * Void callback signature that receives one tree-grid node.
 */
namespace ExtDeskNet
{
	public delegate void ExtDesk_Delegate_TreeGridNode(ExtDesk_TreeGridNode treegridnode);
}
