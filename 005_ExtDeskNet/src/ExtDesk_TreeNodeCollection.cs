/*
 * Removes a tree node from its collection while moving its children into the vacated position, in
 * their original order.
 */
using ExtCore;
using System.Windows.Forms;

namespace ExtDeskNet
{
  public static class ExtDesk_TreeNodeCollection
  {
    public static void RemoveWhileKeepingChildren(TreeNodeCollection treenodecollection, ExtDesk_TreeNode treenode)
    {
      // Throws when the node is not in the given collection, before anything is changed.
      int intNodeIndex = treenodecollection.IndexOf(treenode);
      if (intNodeIndex == -1)
      {
        throw new ExtCore_Exception("Error #326477283: ExtDesk_TreeNodeCollection.RemoveWhileKeepingChildren -- node not found.");
      }

      // Remove the node

      treenodecollection.Remove(treenode);

      // Put the children into the treenodecollection

      for (int intChildIndex = treenode.Nodes.Count - 1; intChildIndex >= 0; intChildIndex--)
      {
        ExtDesk_TreeNode childtreenode = (ExtDesk_TreeNode)treenode.Nodes[intChildIndex];
        treenode.Nodes.RemoveAt(intChildIndex);
        // Walking the children from last to first and inserting each at the old index keeps their
        // order: [A, N, B] with N holding [c1, c2] becomes [A, c1, c2, B]. Each child leaves N
        // first, since a TreeNode can sit in only one collection.
        treenodecollection.Insert(intNodeIndex, childtreenode);
      }
    }
  }
}
