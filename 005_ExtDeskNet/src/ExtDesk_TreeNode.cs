/*
 * A tree-view node that carries the application context and several extra tag slots, and that
 * builds its own child nodes. The short overloads of Create and GetNew forward to full-argument
 * versions, passing null for anything not given; CreateGroup and AttachGroup each do their work in
 * one version. Fonts and image indexes come from the owning ExtDesk_TreeView. So a node must
 * already be in such a tree before it builds a group, or a child with a tag or an image. New nodes
 * come from the virtual CreateInstance, so a subclass can supply its own node type for every child
 * built here.
 */
using ExtCore;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ExtDeskNet
{
  public class ExtDesk_TreeNode : TreeNode
  {
    /// <summary>
    /// Passed to every child built through CreateInstance, so a whole subtree shares one context.
    /// </summary>
    public ExtCore.ExtCore_Context context { get; set; }
    /// <summary>
    /// Looked up once from the context in the constructor; reassigning context later does not
    /// update it.
    /// </summary>
    public ExtDesk_Global globalDesk { get; set; }
    /// <summary>
    /// Extra tag slot filled by GetNew alongside Tag; unlike Tag, it plays no part in IsLink or
    /// link styling.
    /// </summary>
    public object TagAlternate { get; set; }
    public object TagAlternate2 { get; set; }
    public object TagAlternate3 { get; set; }
    public bool OriginalCheckedValue { get; set; }
    public bool Visited { get; set; }
    public bool IsFolder { get; set; }
    /// <summary>
    /// Holds every handler added through RegisterBeforeExpand as one combined delegate; it is null
    /// until the first registration.
    /// </summary>
    public TreeViewCancelEventHandler EventHandler_BeforeExpand { get; set; }
    public DragEventHandler EventHandler_DragDrop { get; set; }

    // Constructor

    public ExtDesk_TreeNode(ExtCore.ExtCore_Context context)
    {
      this.context = context;
      this.globalDesk = ExtCore_Context_ExtensionMethods.GlobalDesk(context);
    }

    /// <summary>
    /// Same as the context-only constructor, except that the base TreeNode also receives the
    /// display text.
    /// </summary>
    public ExtDesk_TreeNode(ExtCore.ExtCore_Context context, string strName) : base(strName)
    {
      this.context = context;
      this.globalDesk = ExtCore_Context_ExtensionMethods.GlobalDesk(context);
    }

    // Methods 

    public ExtDesk_TreeNode AttachGroup(ExtDesk_TreeNode treenode, string strText)
    {
      return AttachGroup(treenode, strText, null, null);
    }

    public ExtDesk_TreeNode AttachGroup(ExtDesk_TreeNode treenode, string strText, Image image)
    {
      return AttachGroup(treenode, strText, null, image);
    }

    /// <summary>
    /// Adopts a node the caller already created, where CreateGroup builds a new one. The text gets
    /// a trailing space and the heading font, so "Reports" shows as "Reports ". Unlike CreateGroup,
    /// it leaves IsFolder untouched. This node must already be in an ExtDesk_TreeView, since the
    /// font is read from it.
    /// </summary>
    public ExtDesk_TreeNode AttachGroup(ExtDesk_TreeNode treenode, string strText, object objTag, Image image)
    {
      ExtDesk_TreeView treeview = (ExtDesk_TreeView)this.TreeView;

      strText = strText + " ";

      treenode.Text = strText;
      treenode.Tag = objTag;
      treenode.NodeFont = treeview.HeadingFont;
      if (image != null)
      {
        // The normal and selected indexes are set the same, so the icon does not change when the
        // node is selected.
        treenode.ImageIndex = treeview.AddImageIfNeeded((Bitmap)image);
        treenode.SelectedImageIndex = treenode.ImageIndex;
      }
      this.Nodes.Add(treenode);
      return treenode;
    }

    /// <summary>
    /// Each short Create overload forwards to one of the two five-argument versions, with null for
    /// the missing tag slots and image; any delegate passed second ends up stored in Tag.
    /// </summary>
    public ExtDesk_TreeNode Create(string strText)
    {
      return Create(strText, null, null, null, null);
    }

    public ExtDesk_TreeNode Create(string strText, Image image)
    {
      return Create(strText, null, null, null, image);
    }

    public ExtDesk_TreeNode Create(string strText, object objTag)
    {
      return Create(strText, objTag, null, null, null);
    }

    public ExtDesk_TreeNode Create(string strText, EventHandler eventhandler)
    {
      return Create(strText, eventhandler, null, null, null);
    }

    public ExtDesk_TreeNode Create(string strText, object objTag, Image image)
    {
      return Create(strText, objTag, null, null, image);
    }

    public ExtDesk_TreeNode Create(string strText, EventHandler eventhandler, Image image)
    {
      return Create(strText, eventhandler, null, null, image);
    }

    public ExtDesk_TreeNode Create(string strText, AsyncEventHandler asynceventhandler, Image image)
    {
      return Create(strText, asynceventhandler, null, null, image);
    }
    public ExtDesk_TreeNode Create(string strText, object objTag, object objTagAlternate)
    {
      return Create(strText, objTag, objTagAlternate, null, null);
    }

    public ExtDesk_TreeNode Create(string strText, object objTag, object objTagAlternate, Image image)
    {
      return Create(strText, objTag, objTagAlternate, null, image);
    }

    public ExtDesk_TreeNode Create(string strText, EventHandler eventhandler, object objTagAlternate, Image image)
    {
      return Create(strText, eventhandler, objTagAlternate, null, image);
    }
    public ExtDesk_TreeNode Create(string strText, ExtDesk_Delegate_GetDashboardInstance delegategetdashboardinstance, object objTagAlternate, Image image)
    {
      return Create(strText, delegategetdashboardinstance, objTagAlternate, null, image);
    }
    public ExtDesk_TreeNode Create(string strText, ExtDesk_Delegate_TreeNode eventhandlertreenode, object objTagAlternate, Image image)
    {
      return Create(strText, eventhandlertreenode, objTagAlternate, null, image);
    }
    public ExtDesk_TreeNode Create(string strText, ExtDesk_Delegate_TreeNodeContext eventhandlertreenodecontext, object objTagAlternate, Image image)
    {
      return Create(strText, eventhandlertreenodecontext, objTagAlternate, null, image);
    }
    public ExtDesk_TreeNode Create(string strText, AsyncTreeNodeEventHandler asynctreenodeeventhandler, object objTagAlternate, Image image)
    {
      return Create(strText, asynctreenodeeventhandler, objTagAlternate, null, image);
    }
    
    public ExtDesk_TreeNode Create(string strText, object objTag, object objTagAlternate, object objTagAlternate2)
    {
      return Create(strText, objTag, objTagAlternate, objTagAlternate2, null);
    }
    
    /// <summary>
    /// Builds the node with GetNew, appends it as the last child, then styles it as a link if the
    /// new node's virtual IsLink says so. GetNew styles only by a non-null tag, so this check also
    /// covers subclasses from CreateInstance that override IsLink. Styling is skipped while this
    /// node has no TreeView.
    /// </summary>
    public ExtDesk_TreeNode Create(string strText, object objTag, object objTagAlternate, object objTagAlternate2, Image image)
    {
      ExtDesk_TreeNode treenode = GetNew(strText, objTag, objTagAlternate, objTagAlternate2, image);
      this.Nodes.Add(treenode);

      if (treenode.IsLink() == true && this.TreeView != null)
      {
        ExtDesk_TreeView treeview = (ExtDesk_TreeView)this.TreeView;

        treenode.ForeColor = System.Drawing.Color.Blue;
        treenode.NodeFont = treeview.LinkFont;
      }
      return treenode;
    }

    /// <summary>
    /// Twin of the object version above, but the EventHandler is stored in Tag, so under the base
    /// IsLink the node is a link whenever the handler is non-null.
    /// </summary>
    public ExtDesk_TreeNode Create(string strText, EventHandler eventhandler, object objTagAlternate, object objTagAlternate2, Image image)
    {
      ExtDesk_TreeNode treenode = GetNew(strText, eventhandler, objTagAlternate, objTagAlternate2, image);
      this.Nodes.Add(treenode);

      if (treenode.IsLink() == true && this.TreeView != null)
      {
        ExtDesk_TreeView treeview = (ExtDesk_TreeView)this.TreeView;

        treenode.ForeColor = System.Drawing.Color.Blue;
        treenode.NodeFont = treeview.LinkFont;
      }
      return treenode;
    }

    public ExtDesk_TreeNode CreateGroup(string strText)
    {
      return CreateGroup(strText, null, null);
    }

    public ExtDesk_TreeNode CreateGroup(string strText, Image image)
    {
      return CreateGroup(strText, null, image);
    }

    /// <summary>
    /// Builds a folder node through CreateInstance with a trailing space in its text and the
    /// heading font, marks IsFolder, and appends it. Tag is stored, but no link colour is applied
    /// even when objTag is non-null.
    /// </summary>
    public ExtDesk_TreeNode CreateGroup(string strText, object objTag, Image image)
    {
      ExtDesk_TreeNode treenode = CreateInstance();
      ExtDesk_TreeView treeview = (ExtDesk_TreeView)this.TreeView;

      strText = strText + " ";

      treenode.Text = strText;
      treenode.Tag = objTag;
      treenode.NodeFont = treeview.HeadingFont;
      treenode.IsFolder = true;
      if (image != null)
      {
        treenode.ImageIndex = treeview.AddImageIfNeeded((Bitmap)image);
        treenode.SelectedImageIndex = treenode.ImageIndex;
      }
      this.Nodes.Add(treenode);
      return treenode;
    }

    /// <summary>
    /// Factory used by CreateGroup and GetNew; an override lets children be of a subclass type, all
    /// built with this node's context.
    /// </summary>
    public virtual ExtDesk_TreeNode CreateInstance()
    {
      return (new ExtDesk_TreeNode(context));
    }

    /// <summary>
    /// The short GetNew overloads forward to the two five-argument versions in the same way as
    /// Create, with null for anything not given.
    /// </summary>
    public ExtDesk_TreeNode GetNew(string strText)
    {
      return GetNew(strText, null, null, null, null);
    }

    public ExtDesk_TreeNode GetNew(string strText, Image image)
    {
      return GetNew(strText, null, null, null, image);
    }

    public ExtDesk_TreeNode GetNew(string strText, object objTag)
    {
      return GetNew(strText, objTag, null, null, null);
    }

    public ExtDesk_TreeNode GetNew(string strText, EventHandler eventhandler)
    {
      return GetNew(strText, eventhandler, null, null, null);
    }

    public ExtDesk_TreeNode GetNew(string strText, object objTag, Image image)
    {
      return GetNew(strText, objTag, null, null, image);
    }

    public ExtDesk_TreeNode GetNew(string strText, EventHandler eventhandler, Image image)
    {
      return GetNew(strText, eventhandler, null, null, image);
    }

    public ExtDesk_TreeNode GetNew(string strText, object objTag, object objTagAlternate)
    {
      return GetNew(strText, objTag, objTagAlternate, null, null);
    }

    public ExtDesk_TreeNode GetNew(string strText, object objTag, object objTagAlternate, Image image)
    {
      return GetNew(strText, objTag, objTagAlternate, null, image);
    }

    public ExtDesk_TreeNode GetNew(string strText, EventHandler eventhandler, object objTagAlternate, Image image)
    {
      return GetNew(strText, eventhandler, objTagAlternate, null, image);
    }
    
    public ExtDesk_TreeNode GetNew(string strText, ExtDesk_Delegate_TreeNode eventhandlertreenode, object objTagAlternate, Image image)
    {
      return GetNew(strText, eventhandlertreenode, objTagAlternate, null, image);
    }
    
    public ExtDesk_TreeNode GetNew(string strText, object objTag, object objTagAlternate, object objTagAlternate2)
    {
      return GetNew(strText, objTag, objTagAlternate, objTagAlternate2, null);
    }
    
    /// <summary>
    /// Builds a detached node: it is not added to Nodes, so the caller places it, and TagAlternate3
    /// stays null. For example, GetNew("Open", tag, null, null, null) gives a blue node in the
    /// tree's link font with no image.
    /// </summary>
    public ExtDesk_TreeNode GetNew(string strText, object objTag, object objTagAlternate, object objTagAlternate2, Image image)
    {
      // The tree is dereferenced only when a tag or image is given, so a plain GetNew("x") works
      // on a node outside any tree.
      ExtDesk_TreeView treeview = (ExtDesk_TreeView)this.TreeView;

      ExtDesk_TreeNode treenode = CreateInstance();

      treenode.Text = strText;
      treenode.Tag = objTag;
      treenode.TagAlternate = objTagAlternate;
      treenode.TagAlternate2 = objTagAlternate2;
      if (objTag != null)
      {
        treenode.ForeColor = System.Drawing.Color.Blue;
        treenode.NodeFont = treeview.LinkFont;
      }
      if (image != null)
      {
        treenode.ImageIndex = treeview.AddImageIfNeeded((Bitmap)image);
        treenode.SelectedImageIndex = treenode.ImageIndex;
      }
      return treenode;
    }

    /// <summary>
    /// EventHandler twin of the method above: the handler is stored as Tag, and a non-null handler
    /// gets link styling.
    /// </summary>
    public ExtDesk_TreeNode GetNew(string strText, EventHandler eventhandler, object objTagAlternate, object objTagAlternate2, Image image)
    {
      ExtDesk_TreeView treeview = (ExtDesk_TreeView)this.TreeView;

      ExtDesk_TreeNode treenode = CreateInstance();

      treenode.Text = strText;
      treenode.Tag = eventhandler;
      treenode.TagAlternate = objTagAlternate;
      treenode.TagAlternate2 = objTagAlternate2;
      if (eventhandler != null)
      {
        treenode.ForeColor = System.Drawing.Color.Blue;
        treenode.NodeFont = treeview.LinkFont;
      }
      if (image != null)
      {
        treenode.ImageIndex = treeview.AddImageIfNeeded((Bitmap)image);
        treenode.SelectedImageIndex = treenode.ImageIndex;
      }
      return treenode;
    }

    /// <summary>
    /// A node is a link exactly when its Tag is non-null. Create re-checks this on each new node,
    /// so an override changes which nodes it styles.
    /// </summary>
    public virtual bool IsLink()
    {
      if (this.Tag == null) { return false; }
      return true;
    }

    /// <summary>
    /// Appends to any handlers already registered; Delegate.Combine with a null first argument
    /// returns the second, so the first call simply stores it. Registering the same handler twice
    /// puts it in the invocation list twice.
    /// </summary>
    public void RegisterBeforeExpand(TreeViewCancelEventHandler treeviewcanceleventhandler)
    {
      this.EventHandler_BeforeExpand = (TreeViewCancelEventHandler)Delegate.Combine(EventHandler_BeforeExpand, treeviewcanceleventhandler);
    }

    /// <summary>
    /// Splices this node out of the tree and moves its children into its place among its siblings.
    /// </summary>
    public void RemoveWhileKeepingChildren()
    {
      TreeNodeCollection treenodecollection;

      // A root node has no Parent, so its siblings live in the TreeView's own Nodes; either way
      // this node must be in a tree.
      if (this.Parent == null)
      {
        treenodecollection = this.TreeView.Nodes;
      }
      else
      {
        treenodecollection = this.Parent.Nodes;
      }
      ExtDesk_TreeNodeCollection.RemoveWhileKeepingChildren(treenodecollection, this);
    }
    
    public void SetImage(Image image)
    {
      // Uses the index the owning tree returns for the image and sets the selected index to match.
      this.ImageIndex = (this.TreeView as ExtDesk_TreeView).AddImageIfNeeded(image);
      this.SelectedImageIndex = this.ImageIndex;
    }
  }
}
