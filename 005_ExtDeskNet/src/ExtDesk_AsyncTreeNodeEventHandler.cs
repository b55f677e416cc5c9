/*
 * Async callback signature that receives a single tree node and completes with an integer.
 */
using System.Threading.Tasks;

namespace ExtDeskNet
{
	public delegate Task<int> AsyncTreeNodeEventHandler(ExtDesk_TreeNode treenode);
}
