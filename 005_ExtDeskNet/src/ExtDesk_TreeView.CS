using System.Windows.Forms;
using System.Drawing;
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_TreeView : TreeView
    {
        public ExtCore_Context context { get; set; }
        public ExtDesk_Global globalDesk { get; set; }

        public ExtDesk_Control_Extension Extension { get { return (ExtDesk_Control_Extension)base.Tag; } }

        public bool xxxPerformLockProcessing { get; set; } = true;

        public Object Tag { get { return Extension.Tag; } set { Extension.Tag = value; } }
        public ExtDesk_ContextMenuStrip ContextMenuStrip { get { return base.ContextMenuStrip as ExtDesk_ContextMenuStrip; } set { base.ContextMenuStrip = value; } }
        public ExtDesk_ToolStripMenuItem MenuItemPropertiesStrip { get; set; }

        public System.Drawing.Rectangle rectangleDragFromMouseDown { get; set; }
        public object DragSourceObject { get; set; }

        public bool IgnoreCollapseExpand { get; set; }

        public bool LinkOnSingleClick { get; set; }

        public bool CollapseExpandOccurred { get; set; }

        private bool HandlerActive_AfterCheck { get; set; }
        private bool HandlerActive_AfterSelect { get; set; }
        private bool HandlerActive_BeforeCheck { get; set; }
        private bool HandlerActive_TreeNodeMouseClick { get; set; }

        public bool IsXPThemed;

        private List<Image> OurImageList { get; set; }
        public bool Processing { get; set; }
        public bool ProcessingLeave { get; set; }
        public bool SkipEventProcessing { get; set; }

        public ExtDesk_ContextMenuStrip _TreeNodeContextMenuStrip { get; set; }

        public ExtCore_Delegate_OpenExisting_Object ClickDelegate { get; set; }

        public int CheckCount
        {
            get
            {
                int checkcount = 0;
                checkcount = GetCheckCount(Nodes, checkcount);
                return checkcount;
            }
        }

        public TreeViewEventHandler EventHandler_AfterSelect { get; set; }
        private TreeNodeMouseClickEventHandler EventHandler_TreeNodeMouseClick { get; set; }

        public Font HeadingFont { get; set; }

        public Font LinkFont { get; set; }

        private TreeViewCancelEventHandler EventHandler_BeforeCheck { get; set; }
        private TreeViewEventHandler EventHandler_AfterCheck { get; set; }

        public ExtDesk_TreeView(ExtCore_Context context, bool IsXPThemed)
        {
            this.context = context;

            this.globalDesk = context.GlobalDesk();
            base.Tag = new ExtDesk_Control_Extension(context, this);

            this.IsXPThemed = IsXPThemed;

            this.HeadingFont = ExtDesk_Font.SegoeUI_8pt_Bold;
            this.LinkFont = ExtDesk_Font.SegoeUI_8pt_Regular;

            if (context.global.Application.RenderWithVisualStyles)
            {
                ShowLines = false;
                HotTracking = true;
                FullRowSelect = true;
                ItemHeight += 2;
                ResizeRedraw = false;
            }

            this.ImageList = new ImageList();
            this.OurImageList = new List<Image>();

            this.AllowDrop = true;
            DoubleBuffered = true;

            SetupContextMenu();
        }

        public ExtDesk_TreeView(ExtCore_Context context)
        {
            this.context = context;
            this.globalDesk = context.GlobalDesk();

            base.Tag = new ExtDesk_Control_Extension(context, this);

            this.HeadingFont = ExtDesk_Font.SegoeUI_8pt_Bold;
            this.LinkFont = ExtDesk_Font.SegoeUI_8pt_Regular;

            if (context.global.Application.RenderWithVisualStyles)
            {
                this.ShowLines = false;
                this.HotTracking = true;
                this.FullRowSelect = true;
                this.ItemHeight += 2;
                this.ResizeRedraw = false;
            }

            this.ImageList = new ImageList();

            this.AllowDrop = true;

            SetupContextMenu();
        }

        public int AddImage(Image image)
        {
            if (OurImageList == null)
            {
                OurImageList = new List<Image>();
            }

            return ImageList.Add(OurImageList, image);
        }

        public int AddImageIfNeeded(Image image)
        {
            if (OurImageList == null)
            {
                OurImageList = new List<Image>();
            }

            return ImageList.AddIfNeeded(OurImageList, image);
        }

        public void CheckAll()
        {
            SetChecked(Nodes, true);
        }

        public ExtDesk_TreeNode Create(string strText)
        {
            return Create(strText, null, null, (Image)null);
        }

        public ExtDesk_TreeNode Create(string strText, Image image)
        {
            return Create(strText, null, null, image);
        }

        public ExtDesk_TreeNode Create(string strText, Object objTag)
        {
            return Create(strText, objTag, null, (Image)null);
        }

        public ExtDesk_TreeNode Create(string strText, Object objTag, Image image)
        {
            return Create(strText, objTag, null, image);
        }

        public ExtDesk_TreeNode Create(string strText, Object objTag, Object objTagAlternate)
        {
            return Create(strText, objTag, objTagAlternate, (Image)null);
        }

        public ExtDesk_TreeNode Create(string strText, Object objTag, Object objTagAlternate, Image image)
        {
            ExtDesk_TreeNode treenode = CreateNodeInstance();
            treenode.Text = strText;
            treenode.Tag = objTag;
            treenode.TagAlternate = objTagAlternate;

            if (treenode.IsLink())
            {
                treenode.ForeColor = Color.Blue;
                treenode.NodeFont = LinkFont;
            }

            if (image is object)
            {
                treenode.ImageIndex = AddImageIfNeeded(image);
                treenode.SelectedImageIndex = treenode.ImageIndex;
            }

            this.Nodes.Add(treenode);

            return treenode;
        }

        public ExtDesk_ContextMenuStrip CreateContextMenuStrip()
        {
            var treeviewcontextmenustrip = new ExtDesk_ContextMenuStrip(context);

            if (context.global.Developer)
            {
                MenuItemPropertiesStrip = treeviewcontextmenustrip.CreateMenuItem("[Internal] TreeView Properties...", null, OnControlProperties);
                MenuItemPropertiesStrip.Image = ExtDesk_Icon.properties16;
            }
            return treeviewcontextmenustrip;
        }

        public ExtDesk_TreeNode CreateGroup(string strText)
        {
            return CreateGroup(strText, null, (Image)null);
        }

        public ExtDesk_TreeNode CreateGroup(string strText, Image image)
        {
            return CreateGroup(strText, null, image);
        }

        public ExtDesk_TreeNode CreateGroup(string strText, Object objTag)
        {
            return CreateGroup(strText, objTag, (Image)null);
        }

        public ExtDesk_TreeNode CreateGroup(string strText, Object objTag, Image image)
        {
            return CreateGroup(strText, objTag, null, image);
        }

        public ExtDesk_TreeNode CreateGroup(string strText, Object objTag, Object objTagAlternate, Image image)
        {
            ExtDesk_TreeNode treenode = CreateNodeInstance();
            strText = strText + "        ";
            treenode.Text = strText;
            treenode.Tag = objTag;
            treenode.NodeFont = HeadingFont;
            treenode.IsFolder = true;

            if (image is object)
            {
                treenode.ImageIndex = AddImageIfNeeded((Bitmap)image);
                treenode.SelectedImageIndex = treenode.ImageIndex;
            }

            this.Nodes.Add(treenode);

            return treenode;
        }

        protected override void CreateHandle()
        {
            base.CreateHandle();

            if (Application.RenderWithVisualStyles)
            {
                ExtWinFNet.ExtWinF_DLL_Kernel32.Managed_SetWindowTheme(this.Handle, "explorer", null);
            }
        }

        public virtual ExtDesk_TreeNode CreateNodeInstance()
        {
            return new ExtDesk_TreeNode(context);
        }

        protected override void Dispose(bool disposing)
        {
            if (IsDisposed)
                return;
            if (disposing)
            {
                Extension.Deregister();

                if (HandlerActive_AfterCheck)
                {
                    EventHandler_AfterCheck = (TreeViewEventHandler)Delegate.Remove(EventHandler_AfterCheck, EventHandler_AfterCheck);
                    AfterCheck -= Wrap_AfterCheck;
                    HandlerActive_AfterCheck = false;
                }

                if (HandlerActive_AfterSelect)
                {
                    EventHandler_AfterSelect = (TreeViewEventHandler)Delegate.Remove(EventHandler_AfterSelect, EventHandler_AfterSelect);
                    AfterSelect -= Wrap_AfterSelect;
                    HandlerActive_AfterSelect = false;
                }

                if (HandlerActive_BeforeCheck)
                {
                    EventHandler_BeforeCheck = (TreeViewCancelEventHandler)Delegate.Remove(EventHandler_BeforeCheck, EventHandler_BeforeCheck);
                    BeforeCheck -= Wrap_BeforeCheck;
                    HandlerActive_BeforeCheck = false;
                }

                if (HandlerActive_TreeNodeMouseClick)
                {
                    EventHandler_TreeNodeMouseClick = (TreeNodeMouseClickEventHandler)Delegate.Remove(EventHandler_TreeNodeMouseClick, EventHandler_TreeNodeMouseClick);
                    NodeMouseClick -= Wrap_TreeNodeMouseClick;
                    HandlerActive_TreeNodeMouseClick = false;
                }

                DisposeNodeCollection(Nodes);
            }

            base.Dispose(disposing);
        }

        private void DisposeNodeCollection(TreeNodeCollection treenodecollection)
        {
            foreach (ExtDesk_TreeNode node in treenodecollection)
            {
                if (node.Nodes != null)
                {
                    DisposeNodeCollection(node.Nodes);
                }

                if (node.ContextMenuStrip != null)
                {
                    node.ContextMenuStrip.Dispose();
                    node.ContextMenuStrip = null;
                }
            }
        }

        public ExtDesk_TreeNode FindNode(TreeNodeCollection treenodecollection, int intId)
        {
            for (int i = 0, loopTo = treenodecollection.Count - 1; i <= loopTo; i++)
            {
                ExtDesk_TreeNode? treenode = (ExtDesk_TreeNode)treenodecollection[i];

                if ((int)treenode.Tag == intId)
                {
                    return treenode;
                }

                if (treenodecollection.Count > 0)
                {
                    treenode = FindNode(treenode.Nodes, intId);
                    if (treenode is object)
                    {
                        return treenode;
                    }
                }
            }

            return null;
        }

        public ExtDesk_TreeNode FindNode(int intId)
        {
            return FindNode(Nodes, intId);
        }

        public int GetCheckCount(TreeNodeCollection treenodecollection, int IntWork)
        {
            for (int i = 0, loopTo = treenodecollection.Count - 1; i <= loopTo; i++)
            {
                ExtDesk_TreeNode? treenode = (ExtDesk_TreeNode)treenodecollection[i];
                if (treenode.Checked)
                {
                    IntWork = IntWork + 1;
                }

                IntWork = GetCheckCount(treenode.Nodes, IntWork);
            }

            return IntWork;
        }

        protected override void OnAfterSelect(TreeViewEventArgs treevieweventargs)
        {
            if (this.Extension.PerformLockProcessing && context.global.Processing)
            {
                return;
            }

            if (this.Extension.PerformLockProcessing)
            {
                context.global.Processing = true;
            }

            try
            {
                base.OnAfterSelect(treevieweventargs);

                if (treevieweventargs.Action == TreeViewAction.ByMouse)
                {
                    var node = (ExtDesk_TreeNode)treevieweventargs.Node;

                    if (node.Tag is not null && node.Tag is EventHandler)
                    {
                        EventHandler treenodeclick = (EventHandler)node.Tag;
                    }
                }
            }
            catch (Exception exception)
            {
                if (context.global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                else
                {
                    ExtCore_Util.ProcessException(context, exception);
                }
            }
            finally
            {
                if (this.Extension.PerformLockProcessing)
                {
                    context.global.Processing = false;
                }
            }
        }

        protected override void OnBeforeCollapse(TreeViewCancelEventArgs treeviewcanceleventargs)
        {
            if (this.Extension.PerformLockProcessing && context.global.Processing)
            {
                treeviewcanceleventargs.Cancel = true;
                return;
            }

            if (this.Extension.PerformLockProcessing)
            {
                context.global.Processing = true;
            }

            try
            {
                base.OnBeforeCollapse(treeviewcanceleventargs);

                CollapseExpandOccurred = true;
            }
            catch (Exception exception)
            {
                if (context.global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                else
                {
                    ExtCore_Util.ProcessException(context, exception);
                }
            }
            finally
            {
                if (this.Extension.PerformLockProcessing)
                {
                    context.global.Processing = false;
                }
            }
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs treeviewcanceleventargs)
        {
            if (this.Extension.PerformLockProcessing && context.global.Processing)
            {
                treeviewcanceleventargs.Cancel = true;
                return;
            }

            if (this.Extension.PerformLockProcessing)
            {
                context.global.Processing = true;
            }

            try
            {
                var node = (ExtDesk_TreeNode)treeviewcanceleventargs.Node;

                if (node.EventHandler_BeforeExpand is object)
                {
                    node.EventHandler_BeforeExpand(this, treeviewcanceleventargs);
                }

                base.OnBeforeExpand(treeviewcanceleventargs);

                CollapseExpandOccurred = true;
            }
            catch (Exception exception)
            {
                if (context.global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                else
                {
                    ExtCore_Util.ProcessException(context, exception);
                }
            }
            finally
            {
                if (this.Extension.PerformLockProcessing)
                {
                    context.global.Processing = false;
                }
            }
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs treeviewcanceleventargs)
        {
            if (this.Extension.PerformLockProcessing && context.global.Processing)
            {
                treeviewcanceleventargs.Cancel = true;
                return;
            }

            if (this.Extension.PerformLockProcessing)
            {
                context.global.Processing = true;
            }

            try
            {
                if (SelectedNode is not null)
                {
                    var node = (ExtDesk_TreeNode)SelectedNode;
                }

                base.OnBeforeSelect(treeviewcanceleventargs);

                if (SelectedNode is not null)
                {
                    var node = (ExtDesk_TreeNode)SelectedNode;
                }
            }
            catch (Exception exception)
            {
                if (context.global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                else
                {
                    ExtCore_Util.ProcessException(context, exception);
                }
            }
            finally
            {
                if (this.Extension.PerformLockProcessing)
                {
                    context.global.Processing = false;
                }
            }
        }

        public void OnControlProperties(Object sender, EventArgs eventargs)
        {
            var propertygrid = new ExtDesk_Compact_PropertyGrid(context, (ExtDesk_Form)this.TopLevelControl, this);
            propertygrid.LaunchAsModalDialog();

            propertygrid.FreeResources();
        }

        protected override void OnMouseDown(MouseEventArgs mouseeventargs)
        {
            if (context.global.ShutdownRequested_UnableToReconnect)
            {
                return;
            }

            if (this.Extension.PerformLockProcessing && context.global.Processing)
            {
                return;
            }

            if (this.Extension.PerformLockProcessing)
            {
                context.global.Processing = true;
            }

            try
            {
                if (!LinkOnSingleClick)
                {
                    return;
                }

                CollapseExpandOccurred = false;

                var node = (ExtDesk_TreeNode)GetNodeAt(mouseeventargs.X, mouseeventargs.Y);
                if (node is null)
                {
                    rectangleDragFromMouseDown = Rectangle.Empty;
                    DragSourceObject = null;
                    return;
                }

                System.Drawing.Size dragsize = SystemInformation.DragSize;
                rectangleDragFromMouseDown = new Rectangle(new Point(mouseeventargs.X - dragsize.Width / 2, mouseeventargs.Y - dragsize.Height / 2), dragsize);
                DragSourceObject = node;

                globalDesk.DragSourceObject = DragSourceObject;

            }

            catch (Exception exception)
            {
                if (context.global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                else
                {
                    ExtCore_Util.ProcessException(context, exception);
                }
            }
            finally
            {
                if (this.Extension.PerformLockProcessing)
                {
                    context.global.Processing = false;
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs mouseeventargs)
        {
            if (context.global.ShutdownRequested_UnableToReconnect)
            {
                return;
            }

            if (this.Extension.PerformLockProcessing && context.global.Processing)
            {
                if (Cursor != Cursors.Default)
                {
                    Cursor = Cursors.Default;
                }
                return;
            }

            if (this.Extension.PerformLockProcessing)
            {
                context.global.Processing = true;
            }

            try
            {
                var node = (ExtDesk_TreeNode)GetNodeAt(mouseeventargs.X, mouseeventargs.Y);
                if (node is null)
                {
                    if (Cursor != Cursors.Default)
                    {
                        Cursor = Cursors.Default;
                    }
                }
                else if (node.Tag is null)
                {
                    if (Cursor != Cursors.Default)
                    {
                        Cursor = Cursors.Default;
                    }
                }
                else
                {
                    if (mouseeventargs.Button == MouseButtons.Left
                        && node.Tag is ExtDesk_Delegate_GetDashboardInstance)
                    {
                        Rectangle dragsize = rectangleDragFromMouseDown;
                        if (dragsize != Rectangle.Empty && dragsize.Contains(mouseeventargs.X, mouseeventargs.Y) == false)
                        {
                            DoDragDrop(DragSourceObject, DragDropEffects.Copy | DragDropEffects.Move);
                            return;
                        }
                    }

                    if (node.Tag is EventHandler || node.Tag is AsyncEventHandler
                        || node.Tag is ExtDesk_Delegate_GetDashboardInstance
                        || node.Tag is ExtDesk_Delegate_TreeNode
                        || node.Tag is AsyncTreeNodeEventHandler
                        || node.Tag is ExtDesk_Form)
                    {
                        if (Cursor != Cursors.Hand)
                        {
                            Cursor = Cursors.Hand;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                if (context.global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                else
                {
                    ExtCore_Util.ProcessException(context, exception);
                }
            }
            finally
            {
                if (this.Extension.PerformLockProcessing)
                {
                    context.global.Processing = false;
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs mouseeventargs)
        {
            if (context.global.ShutdownRequested_UnableToReconnect)
            {
                return;
            }

            if (Processing)
            {
                return;
            }

            if (this.Extension.PerformLockProcessing && context.global.Processing)
            {
                return;
            }

            try
            {
                Processing = true;

                if (this.Extension.PerformLockProcessing)
                {
                    context.global.Processing = true;
                }

                base.OnMouseUp(mouseeventargs);

                rectangleDragFromMouseDown = Rectangle.Empty;
                DragSourceObject = null;

                if (CollapseExpandOccurred)
                {
                    CollapseExpandOccurred = false;
                    return;
                }

                if (!LinkOnSingleClick)
                {
                    return;
                }

                var node = (ExtDesk_TreeNode)GetNodeAt(mouseeventargs.X, mouseeventargs.Y);
                if (node is null)
                {
                    return;
                }

                if (node.Tag is not null && mouseeventargs.Button == MouseButtons.Right && node.TagAlternate is MouseEventHandler)
                {
                    if (node.ForeColor != Color.Purple)
                    {
                        node.ForeColor = Color.Purple;
                    }

                    var treenodeclick = (MouseEventHandler)node.TagAlternate;

                    if (this.TopLevelControl is ExtDesk_Form)
                    {
                        treenodeclick(this.TopLevelControl, mouseeventargs);
                    }
                    else
                    {
                        treenodeclick(globalDesk.MdiParent, mouseeventargs);
                    }
                }
            }
            catch (Exception exception)
            {
                if (context.global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                else
                {
                    ExtCore_Util.ProcessException(context, exception);
                }
            }
            finally
            {
                Processing = false;

                if (this.Extension.PerformLockProcessing)
                {
                    context.global.Processing = false;
                }
            }
        }

        protected override async void OnNodeMouseClick(TreeNodeMouseClickEventArgs treenodemouseclickeventargs)
        {
            var treenode = (ExtDesk_TreeNode)treenodemouseclickeventargs.Node;

            if (Processing)
            {
                return;
            }

            if (this.Extension.PerformLockProcessing && context.global.Processing)
            {
                return;
            }

            try
            {
                Processing = true;

                if (this.Extension.PerformLockProcessing)
                {
                    context.global.Processing = true;
                }

                base.OnNodeMouseClick(treenodemouseclickeventargs);

                if (treenode.Tag is ExtDesk_Delegate_TreeNode)
                {
                    if (treenode.ForeColor != Color.DarkBlue)
                    {
                        treenode.ForeColor = Color.DarkBlue;
                    }

                    ExtDesk_Delegate_TreeNode treenodeclick = (ExtDesk_Delegate_TreeNode)treenode.Tag;
                    treenodeclick.Invoke(treenode);
                }
                else if (treenode.Tag is ExtDesk_Delegate_TreeNodeContext)
                {
                    if (treenode.ForeColor != Color.DarkBlue)
                    {
                        treenode.ForeColor = Color.DarkBlue;
                    }

                    ExtDesk_Delegate_TreeNodeContext treenodeclick = (ExtDesk_Delegate_TreeNodeContext)treenode.Tag;
                    treenodeclick.Invoke(context, treenode);
                }
                else if (treenode.Tag is AsyncTreeNodeEventHandler)
                {
                    if (treenode.ForeColor != Color.DarkBlue)
                    {
                        treenode.ForeColor = Color.DarkBlue;
                    }

                    var treenodeclick = (AsyncTreeNodeEventHandler)treenode.Tag;
                    await treenodeclick(treenode);
                }
                else if (treenode.Tag is EventHandler)
                {
                    if (treenode.ForeColor != Color.DarkBlue)
                    {
                        treenode.ForeColor = Color.DarkBlue;
                    }

                    var treenodeclick = (EventHandler)treenode.Tag;

                    if (this.TopLevelControl is ExtDesk_Form)
                    {
                        treenodeclick(this.TopLevelControl, treenodemouseclickeventargs);
                    }
                    else
                    {
                        treenodeclick(globalDesk.MdiParent, treenodemouseclickeventargs);
                    }
                }
                else if (treenode.Tag is AsyncEventHandler)
                {
                    if (treenode.ForeColor != Color.DarkBlue)
                    {
                        treenode.ForeColor = Color.DarkBlue;
                    }

                    var treenodeclick = (AsyncEventHandler)treenode.Tag;

                    if (this.TopLevelControl is ExtDesk_Form)
                    {
                        await treenodeclick(this.TopLevelControl, treenodemouseclickeventargs);
                    }
                    else
                    {
                        await treenodeclick(globalDesk.MdiParent, treenodemouseclickeventargs);
                    }
                }
                else if (treenode.Tag is ExtDesk_Delegate_GetDashboardInstance)
                {
                    ExtCore_Util.DisplayInformation(context, "To create an instance of this item on your dashboard, please drag it to the desired location.");
                }
                else if (ClickDelegate is object)
                {
                    ClickDelegate(treenode.Tag);
                }
            }
            catch (Exception exception)
            {
                if (context.global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                else
                {
                    ExtCore_Util.ProcessException(context, exception);
                }
            }
            finally
            {
                Processing = false;

                if (this.Extension.PerformLockProcessing)
                {
                    context.global.Processing = false;
                }
            }
        }

        public void RegisterAfterCheck(TreeViewEventHandler treevieweventhandler)
        {
            if (HandlerActive_AfterCheck)
            {
                throw new ExtCore_Exception();
            }

            EventHandler_AfterCheck = (TreeViewEventHandler)Delegate.Combine(EventHandler_AfterCheck, treevieweventhandler);
            AfterCheck += Wrap_AfterCheck;
            HandlerActive_AfterCheck = true;
        }

        public void RegisterAfterSelect(TreeViewEventHandler treevieweventhandler)
        {
            if (HandlerActive_AfterSelect)
            {
                throw new ExtCore_Exception();
            }

            EventHandler_AfterSelect = (TreeViewEventHandler)Delegate.Combine(EventHandler_AfterSelect, treevieweventhandler);
            AfterSelect += Wrap_AfterSelect;
            HandlerActive_AfterSelect = true;

        }

        public void RegisterBeforeCheck(TreeViewCancelEventHandler treeviewcanceleventhandler)
        {
            if (HandlerActive_BeforeCheck)
            {
                throw new ExtCore_Exception();
            }

            EventHandler_BeforeCheck = (TreeViewCancelEventHandler)Delegate.Combine(EventHandler_BeforeCheck, treeviewcanceleventhandler);
            BeforeCheck += Wrap_BeforeCheck;
            HandlerActive_BeforeCheck = true;
        }

        public void RegisterTreeNodeMouseClick(TreeNodeMouseClickEventHandler treenodemouseclickeventhandler)
        {
            if (HandlerActive_TreeNodeMouseClick)
            {
                throw new ExtCore_Exception();
            }

            EventHandler_TreeNodeMouseClick = (TreeNodeMouseClickEventHandler)Delegate.Combine(EventHandler_TreeNodeMouseClick, treenodemouseclickeventhandler);
            NodeMouseClick += Wrap_TreeNodeMouseClick;
            HandlerActive_TreeNodeMouseClick = true;
        }

        public void SetChecked(TreeNodeCollection treenodecollection, bool flgChecked)
        {
            for (int i = 0, loopTo = treenodecollection.Count - 1; i <= loopTo; i++)
            {
                var treenode = (ExtDesk_TreeNode)treenodecollection[i];
                treenode.Checked = flgChecked;
                SetChecked(treenode.Nodes, flgChecked);
            }
        }

        public void SetupContextMenu()
        {
            if (context.global.Developer)
            {
                this.SetContextMenuStrip(CreateContextMenuStrip());
            }
        }

        public void UnCheckAll()
        {
            SetChecked(Nodes, false);
        }

        public void Wrap_AfterCheck(object sender, TreeViewEventArgs treevieweventargs)
        {
            try
            {
                EventHandler_AfterCheck(sender, treevieweventargs);
            }
            catch (Exception exception) when (!context.global.ShutdownRequested_UnableToReconnect)
            {
                ExtCore_Util.ProcessException_Core(context, exception);
            }
        }

        public void Wrap_AfterSelect(object sender, TreeViewEventArgs treevieweventargs)
        {
            try
            {
                EventHandler_AfterSelect(sender, treevieweventargs);
            }
            catch (Exception exception) when (!context.global.ShutdownRequested_UnableToReconnect)
            {
                ExtCore_Util.ProcessException_Core(context, exception);
            }
        }

        public void Wrap_BeforeCheck(object sender, TreeViewCancelEventArgs treeviewcanceleventargs)
        {
            try
            {
                EventHandler_BeforeCheck(sender, treeviewcanceleventargs);
            }
            catch (Exception exception) when (!context.global.ShutdownRequested_UnableToReconnect)
            {
                ExtCore_Util.ProcessException_Core(context, exception);
            }
        }

        public void Wrap_TreeNodeMouseClick(object sender, TreeNodeMouseClickEventArgs treenodemouseclickeventargs)
        {
            try
            {
                EventHandler_TreeNodeMouseClick(sender, treenodemouseclickeventargs);
            }
            catch (Exception exception) when (!context.global.ShutdownRequested_UnableToReconnect)
            {
                ExtCore_Util.ProcessException_Core(context, exception);
            }
        }
    }
}
