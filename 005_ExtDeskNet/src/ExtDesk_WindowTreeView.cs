/*
 * Keeps a tree of window nodes in step with the forms shown by the main form. Each
 * ExtDesk_WindowTreeNode and its ExtDesk_Form point at each other through WindowForm and
 * WindowTreeNode. Insert creates a node under the parent form's node, or at the root for the main
 * form, links it, selects it and attaches a Rename menu. Remove picks a neighbour to select, takes
 * the node out, unlinks it, and then activates that neighbour's form or launches it if it is a
 * placeholder. Placeholder nodes have no form, only a launch handler. The Verify methods throw or
 * report when the links, images or selection drift apart.
 */
using ExtCore;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;

namespace ExtDeskNet
{
   /// <summary>Implements a tree view control in which the nodes represent document child windows.</summary>
   public class ExtDesk_WindowTreeView : ExtDesk_TreeView
   {
      // properties

      public bool SelectingWindow { get; set; }

      // construction

      public ExtDesk_WindowTreeView(ExtCore_Context context) : base(context) { }

      public ExtDesk_WindowTreeView(ExtCore_Context context, bool IsXPThemed) : base(context, IsXPThemed) { }

      // methods

      public ExtDesk_WindowTreeNode Create(string strText, ExtDesk_Form form)
      {
         var treenode = (ExtDesk_WindowTreeNode)Create(strText);
         // LinkNodeAndForm throws if either side is already linked, so a form can get only one
         // node.
         LinkNodeAndForm(treenode, form);
         treenode.Status = ExtDesk_WindowTreeNodeStatus.FormCreated;
         return treenode;
      }

      /// <summary>
      /// Supplies ExtDesk_WindowTreeNode instances; the casts in this class expect nodes of that
      /// type.
      /// </summary>
      public override ExtDesk_TreeNode CreateNodeInstance() => new ExtDesk_WindowTreeNode(this.context);

      public ExtDesk_WindowTreeNode CreatePlaceholder(string strText, AsyncEventHandler eventhandler)
      {
         // Placeholder nodes get no form link, and VerifyNodes requires their WindowForm to stay
         // null.
         var treenode = (ExtDesk_WindowTreeNode)Create(strText, null, null, null);
         treenode.LaunchEventHandler = eventhandler;
         treenode.Status = ExtDesk_WindowTreeNodeStatus.Placeholder;
         return treenode;
      }

      public ExtDesk_WindowTreeNode CreatePlaceholder(string strText, Image image, AsyncEventHandler eventhandler)
      {
         var treenode = (ExtDesk_WindowTreeNode)Create(strText, image);
         treenode.LaunchEventHandler = eventhandler;
         treenode.Status = ExtDesk_WindowTreeNodeStatus.Placeholder;
         return treenode;
      }

      public void DelinkNodeAndForm(ExtDesk_WindowTreeNode node, ExtDesk_Form form)
      {
         // All three checks throw with no message; children must be removed first, the same rule
         // Remove enforces.
         if (node.WindowForm == null)
         {
            throw new ExtCore_Exception(strMessage: null);
         }

         if (form.WindowTreeNode == null)
         {
            throw new ExtCore_Exception(strMessage: null);
         }

         if (node.Nodes.Count != 0)
         {
            throw new ExtCore_Exception(strMessage: null);
         }

         node.WindowForm = null;
         form.WindowTreeNode = null;
      }

      public ExtDesk_WindowTreeNode Insert(ExtDesk_Form formParent, ExtDesk_Panel_Form panelformNew)
      {
         // A panel form gets its node only through the ExtDesk_Form that hosts it.
         if (panelformNew.formContainer == null)
         {
            throw new ExtCore_Exception("ExtDesk_Panel_Form object is not attached to an ExtDesk_Form object.");
         }

         else return Insert(formParent, panelformNew.formContainer);
      }

      public ExtDesk_WindowTreeNode Insert(ExtDesk_Form formParent, ExtDesk_Form formNew)
      {
         ExtDesk_WindowTreeNode treenode;

         var formMain = globalDesk.formMain;
         // A null parent is treated as the main form, so the new window becomes a root node.
         if (formParent == null)
         {
            formParent = globalDesk.formMain;
         }

         // Children of the main form become root nodes; any other parent nests the new node under
         // its own node.
         if (formParent == globalDesk.formMain)
         {
            treenode = Create(formNew.Text, formNew);
         }

         else
         {
            var nodeParent = formParent.WindowTreeNode;
            // A parent form that was never inserted yields null, and no node is created.
            if (nodeParent == null)
            {
               return null;
            }

            treenode = nodeParent.Create(formNew.Text, formNew);

            // A count of 1 means this is the first child, so the parent is expanded only then;
            // later inserts leave the user's collapse state alone.
            if (nodeParent.Nodes.Count == 1)
            {
               nodeParent.Expand();
            }
         }

         // Confirms the two-way link just made, throwing if either direction is wrong.
         VerifyNodeFormLinkage(treenode, formNew);

         if (formNew.panelform != null && formNew.panelform.TreeNodeImage != null)
         {
            treenode.SetImage(formNew.panelform.TreeNodeImage);
         }

         SelectedNode = treenode;

         // create context menu

         var menu = new ExtDesk_ContextMenuStrip(context);
         treenode.ContextMenuStrip = menu;

         // The Rename item is given the node and routes its click to the main form's title-update
         // handler.
         menu.CreateMenuItem(ExtDesk_Icon.popup_menu_16, "Rename...", treenode, formMain.OnClick_UpdateWindowTitle);


         return treenode;
      }

      public void LinkNodeAndForm(ExtDesk_WindowTreeNode node, ExtDesk_Form form)
      {
         // Both sides must be unlinked first; a second link attempt throws instead of overwriting.
         if (node.WindowForm != null)
         {
            throw new ExtCore_Exception(strMessage: null);
         }

         if (form.WindowTreeNode != null)
         {
            throw new ExtCore_Exception(strMessage: null);
         }

         node.WindowForm = form;
         form.WindowTreeNode = node;
      }

      public async Task<int> Remove(ExtDesk_Panel_Form panelForm)
      {
         if (panelForm.formContainer == null)
         {
            throw new ExtCore_Exception("ExtDesk_Panel_Form object is not attached to an ExtDesk_Form object.");
         }

         // Awaits the form overload; both overloads return 0 whenever they do not throw.
         await Remove(panelForm.formContainer);
         return 0;
      }

      public async Task<int> Remove(ExtDesk_Form form)
      {
         var formMain = globalDesk.formMain;
         // In modeless style the method returns at once without touching the tree.
         if (globalDesk.WindowManagementStyle == ExtDesk_Enum_WindowManagementStyle.Modeless)
         {
            return 0;
         }

         if (form.WindowTreeNode == null)
         {
            throw new ExtCore_Exception($"Window \"{form.Text}\" had not been inserted in window list");
         }

         var treenode = form.WindowTreeNode;
         // Both link directions must agree before the node is removed.
         if (treenode.WindowForm != form)
         {
            throw new ExtCore_Exception($"WindowTreeNode object is not pointing at the EstDesk_Form object");
         }

         // Child windows must be closed first, otherwise removing this node would drop its whole
         // subtree.
         if (treenode.Nodes.Count != 0)
         {
            throw new ExtCore_Exception($"Error -- Window \"{form.Text}\" has child windows.  OnFormClosing logic should have detected this condition and prevented the form close operation.");
         }

         // pick another node to be selected when this one is deleted

         ExtDesk_WindowTreeNode nodeNext;

         // Chooses the node to select next. A root node selects its previous sibling, and a child
         // node does the same. Example: removing the second of three root nodes selects the first.
         if (treenode.Parent == null)
         {
            // The first root has no previous sibling, so its next sibling is taken; that is null
            // when it is the only root.
            if (treenode == this.Nodes[0])
            {
               if (Nodes.Count == 0)
                  nodeNext = null;
               else
                  nodeNext = treenode.NextNode;
            }

            else
               nodeNext = treenode.PrevNode;
         }

         else
         {
            // The first child has no previous sibling, so selection falls back to its parent.
            if (treenode == treenode.Parent.Nodes[0])
            {
               nodeNext = treenode.Parent;
            }

            else
               nodeNext = treenode.PrevNode;
         }

         // remove from tree view

         if (treenode.Parent == null)
         {
            // Root nodes live in this control's Nodes, and child nodes live in their parent's
            // Nodes.
            Nodes.Remove(treenode);
         }

         else
         {
            treenode.Parent.Nodes.Remove(treenode);
         }

         // Clear other references to help garbage collection.  This is pointless because the node, itself,
         // is garbage as soon as it is remove from it's Parent's Nodes conllection, above.  The garbage collector
         // will handle this correctly without the following references being set to null.

         treenode.EventHandler_DragDrop = null;
         treenode.Tag = null;
         treenode.TagAlternate = null;
         treenode.TagAlternate2 = null;
         treenode.TagAlternate3 = null;
         // The context menu created in Insert is disposed together with the node.
         if (treenode.ContextMenuStrip != null)
         {
            treenode.ContextMenuStrip.Dispose();
            treenode.ContextMenuStrip = null;
         }

         // Unlinking follows the removal from the tree; the link checks still pass because only
         // event handlers, tags and the menu were cleared.
         DelinkNodeAndForm(treenode, form);

         if (nodeNext != null)
         {
            SelectedNode = nodeNext;

            // A placeholder neighbour is turned into a real window by awaiting its launch handler
            // and is then marked FormCreated; otherwise its existing form is activated.
            if (nodeNext.Status == ExtDesk_WindowTreeNodeStatus.Placeholder)
            {
               await nodeNext.LaunchEventHandler(nodeNext, new EventArgs());
               nodeNext.Status = ExtDesk_WindowTreeNodeStatus.FormCreated;
            }

            else
            {
               formMain.ActivateMDIChild(nodeNext.WindowForm);
            }
         }

         return 0;
      }

      /// <summary>
      /// Checks the whole tree, starting from the root nodes.
      /// </summary>
      public void Verify() => VerifyNodes(Nodes);

      public void VerifyImagesNotDisposed()
      {
         // Only runs in developer mode, and reports each disposed image in a message box instead
         // of throwing.
         if (context.global.Developer)
         {
            // i is the image's index in the ImageList, used in the error message.
            int i = 0;
            foreach (Image image in ImageList.Images)
            {
               if (image.IsDisposed())
               {
                  ExtDesk_MessageBox.DisplayError(ExtCore_Debug.GetSourceLoc() + $" - image {i} in WindowTreeNode is disposed");
               }

               i++;
            }
         }
      }
      
      public void VerifyNodeFormLinkage(ExtDesk_WindowTreeNode node, ExtDesk_Form form)
      {
         // The checks run in order, so the exception names the first broken condition: nulls
         // first, then each link direction.
         if (node == null)
         {
            throw new ExtCore_Exception("node == null");
         }

         if (form == null)
         {
            throw new ExtCore_Exception("form == null");
         }

         if (node.WindowForm == null)
         {
            throw new ExtCore_Exception("node.WindowForm == null");
         }

         if (form.WindowTreeNode == null)
         {
            throw new ExtCore_Exception("form.WindowTreeNode == null");
         }

         if (node.WindowForm != form)
         {
            throw new ExtCore_Exception("node.WindowForm != form");
         }

         if (form.WindowTreeNode != node)
         {
            throw new ExtCore_Exception("form.WindowTreeNode != node");
         }
      }

      public void VerifyNodes(System.Windows.Forms.TreeNodeCollection nodes)
      {
         // The foreach casts each node, so any node that is not an ExtDesk_WindowTreeNode throws
         // InvalidCastException.
         foreach (ExtDesk_WindowTreeNode node in nodes)
         {
            if (node.Status == ExtDesk_WindowTreeNodeStatus.Placeholder)
            {
               if (node.WindowForm != null)
               {
                  throw new ExtCore_Exception(strMessage: "node.WindowForm != null");
               }

               // fine, placeholder nodes don't have a WindowForm and are not verified using VerifyNodeFormLinkage method
            }

            else
            {
               // Non-placeholder nodes must have a complete two-way link with their own form.
               VerifyNodeFormLinkage(node, node.WindowForm);
            }

            // Recursing into each child collection checks the whole subtree.
            if (node.Nodes.Count != 0)
            {
               VerifyNodes(node.Nodes);
            }
         }
      }

      public void VerifySelectedNodeInSyncWithMdiChild()
      {
         var formMain = globalDesk.formMain;
         // make sure selected treenode is linked to the form assigned to the active mdi child

         if (this.SelectedNode != null)
         {
            // A selected node with no active MDI child counts as out of sync.
            if (formMain.ActiveMdiChild == null)
            {
               throw new ExtCore_Exception(strMessage: null);
            }

            var nodeSelected = (ExtDesk_WindowTreeNode)SelectedNode;
            // A mismatch reports both window titles, for example "Report" != "Chart".
            if (formMain.ActiveMdiChild != nodeSelected.WindowForm)
            {
               string s1 = nodeSelected.WindowForm.Text;
               string s2 = formMain.ActiveMdiChild.Text;
               throw new ExtCore_Exception($"\"{s1}\" != \"{s2}\"");
            }
         }
      }
   }

}
