/*
 * Void callback signature taking a destination tree-grid node first, then a source node.
 */
namespace ExtDeskNet
{
	public delegate void ExtDesk_Delegate_AttributeMerge(ExtDesk_TreeGridNode treegridnodeDest, ExtDesk_TreeGridNode treegridnodeSource);
}
