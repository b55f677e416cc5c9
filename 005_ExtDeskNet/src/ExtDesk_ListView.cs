/*
 * Extends the WinForms ListView with child controls laid over cells in Details view, click-to-sort
 * columns, drag-start tracking, and a routine that deletes a metric configuration from SQL tables.
 * The event wrappers and mouse overrides share a reentrancy guard: context.global.Processing, and
 * in some paths the per-control Extension.Processing, is set before work runs and cleared in
 * finally, and a wrapped event that arrives while the flag is set is dropped. AddEmbeddedControl
 * records child controls in _embeddedControls, and WndProc repositions them on message 15 through
 * GetSubItemBounds, which reads the on-screen column order from GetColumnOrder. The Register
 * methods combine caller handlers into delegate properties and hook the underlying event once,
 * tracked by HandlerActive flags that Dispose uses to unhook.
 */
#undef DEBUG
#pragma warning disable 1591

namespace ExtDeskNet
{
   using ExtCore;
   using System;
   using System.Collections;
   using System.Drawing;
   using System.Runtime.InteropServices;
   using System.Windows.Forms;

   public class ExtDesk_ListView : ListView
   {
   public const int LVM_GETCOLUMNORDERARRAY = 4155;
   public ExtCore_Context context { get; set; }
   public ExtDesk_Global globalDesk { get; set; }

   /// <summary>
   /// Holds ExtDesk_EmbeddedControl entries. WndProc, _EmbeddedControl_Click, GetEmbeddedControl
   /// and RemoveEmbeddedControl all read them.
   /// </summary>
   private ExtCore_ArrayList _embeddedControls { get; set; }

   public System.Windows.Forms.ColumnHeader columnheaderCreateDate { get; set; }
   public System.Windows.Forms.ColumnHeader columnheaderName { get; set; }
   public System.Windows.Forms.ColumnHeader columnheaderSubject { get; set; }

   /// <summary>
   /// OnMouseDown sets this and OnMouseUp clears it. OnMouseMove passes it to DoDragDrop as the
   /// dragged data.
   /// </summary>
   public System.Object DragSourceObject { get; set; }
   public System.Windows.Forms.ColumnClickEventHandler EventHandler_ColumnClick { get; set; }
   public System.EventHandler EventHandler_SelectedIndexChanged { get; set; }
   public AsyncEventHandler AsyncEventHandler_SelectedIndexChanged { get; set; }
   public bool HandlerActive_ColumnClick { get; set; }
   public bool HandlerActive_SelectedIndexChanged { get; set; }
   /// <summary>
   /// The small area around the last press on an item. Moving outside it with the left button held
   /// starts a drag, and Rectangle.Empty means no drag is pending.
   /// </summary>
   public System.Drawing.Rectangle rectangleDragFromMouseDown { get; set; }
   /// <summary>
   /// Starts at -1 so the first header click, on any column index from 0 up, builds a new sorter
   /// instead of toggling.
   /// </summary>
   public int CurrentSortColumn { get; set; } = -1;
   public ExtDesk_ListView_ColumnSorter Sorter { get; set; }

// Constructor / Dispose

   public ExtDesk_ListView(ExtCore_Context context)
   {
      this.context = context;
         globalDesk = context.GlobalDesk();

      // The extension object lives in base.Tag. The Tag property below is redirected to
      // Extension.Tag, so callers setting Tag never overwrite the extension.
      base.Tag = new ExtDesk_Control_Extension(context, this);

      _embeddedControls = new ExtCore_ArrayList(context);

      // Headers must be clickable for ColumnClick to fire, which the sorting in OnColumnClick
      // depends on.
      HeaderStyle = ColumnHeaderStyle.Clickable;

      SetupContextMenu();
      return;
   }

// Properties

   public ExtDesk_Control_Extension Extension => (ExtDesk_Control_Extension)base.Tag;

   /// <summary>
   /// Hides ListView.Tag. Code that reaches the base Tag through a ListView or Control reference
   /// gets the extension object instead.
   /// </summary>
   public new System.Object Tag{
      get => Extension.Tag;
      set => Extension.Tag = value;
   }

// Methods -- Public [Alphabetical]

   private void _EmbeddedControl_Click(System.Object sender, System.EventArgs eventargs)
   {
      // Moves the selection to the row that owns the clicked control. Clearing first leaves
      // exactly one selected item, which GetItem requires.
      foreach(ExtDesk_EmbeddedControl embeddedControl in _embeddedControls)
      {
         if(embeddedControl.Control == (Control)sender){
            SelectedItems.Clear();
            embeddedControl.Item.Selected = true;
         }
      }

      return;
   }

   public void AddEmbeddedControl(Control control, int intColumn, int intRow)
   {
      AddEmbeddedControl(control, intColumn, intRow, DockStyle.Fill);
      return;
   }

   /// <summary>
   /// Column and row must be below Columns.Count and Items.Count at call time. The ListViewItem is
   /// captured now, and WndProc positions the control against that item, while Row is only used by
   /// GetEmbeddedControl lookups.
   /// </summary>
   public void AddEmbeddedControl(Control control, int intColumn, int intRow, DockStyle DockControl)
   {
   ExtDesk_EmbeddedControl embeddedcontrol;

      if(control==null){
         throw new System.ArgumentNullException();
      }

      if((intColumn>=Columns.Count) || (intRow>=Items.Count)){
         throw new System.ArgumentOutOfRangeException();
      }

      embeddedcontrol.Control = control;
      embeddedcontrol.Column = intColumn;
      embeddedcontrol.Row = intRow;
      embeddedcontrol.DockControl = DockControl;
      embeddedcontrol.Item = Items[intRow];

     _embeddedControls.Add(embeddedcontrol);

      // RemoveEmbeddedControl unhooks this handler, so a control added twice would keep one
      // subscription after a single removal.
      control.Click += new System.EventHandler(_EmbeddedControl_Click);

      // Adding to Controls makes the control a child drawn over the list. Its bounds are set later
      // in WndProc, not here.
      Controls.Add(control);

      return;
   }

   public ColumnHeader AddHeader(string strLabel, int intWidth)
   {
      return AddHeader(strLabel, intWidth, HorizontalAlignment.Left);
   }

   public ColumnHeader AddHeader(string strLabel, int intWidth, HorizontalAlignment horizontalalignment)
   {
   ColumnHeader header;

      header = new ColumnHeader();

      header.Width = intWidth;
      header.Text = strLabel;
      header.TextAlign = horizontalalignment;

      Columns.Add(header);

      return header;
   }

   public ExtDesk_ContextMenuStrip CreateContextMenu()
   {
   ExtDesk_ContextMenuStrip menuitems;

      menuitems = new ExtDesk_ContextMenuStrip(context);

      // The properties entry exists only in developer mode, so for other users the menu is empty.
      if(context.global.Developer){
         menuitems.CreateMenuItem("[Internal] Listview Properties...", null, new EventHandler(OnClickProperties));
      }

      return menuitems;
   }

   protected override void CreateHandle()
   {
      base.CreateHandle();
      return;
   }

   /// <summary>
   /// Reads the header row named by the selected item's Tag, which must be a boxed int. It refuses
   /// when the row is missing, in use or published, and asks for confirmation. It then deletes the
   /// child column and period-group rows and the header inside one audit transaction, and removes
   /// the list item only after the commit.
   /// </summary>
   public void DeleteListItem_MetricHeader()
   {
   ListViewItem SelectedListItem;
   ExtCore_SqlConn sqlconn = null;

      SelectedListItem = GetItem();
      if (SelectedListItem == null){
         return;
      }

      ExtCore_SqlTable_MetricColumn sqltable_Column;
      ExtCore_SqlTable_MetricHeader sqltable_Header;
      ExtCore_SqlTable_MetricPeriodGroup sqltable_PeriodGroup;

      string strAuditDescr;

      // GetItem returns null with nothing selected, which is handled above, and throws when more
      // than one item is selected.
      int intMetricHeaderId = (int)SelectedListItem.Tag;

      sqltable_Header = new ExtCore_SqlTable_MetricHeader(context, context.global.sqldatabasePrimary);
      sqltable_Header.SelectColumn(sqltable_Header.MetricHeaderId);
      sqltable_Header.SelectColumn(sqltable_Header.UseCount);
      sqltable_Header.SelectColumn(sqltable_Header.Name);
      sqltable_Header.SelectColumn(sqltable_Header.PublishForClientUse);

      // A nonzero return is treated as the row not being found.
      if(sqltable_Header.SqlReadConditional(null, intMetricHeaderId) != 0){
         ExtDesk_Util.DisplayError("Metric configuration \"" + SelectedListItem.Text + "\" appears to have already been deleted.");
         return;
      }

      if(sqltable_Header.UseCount.Data != 0){
         ExtDesk_Util.DisplayError("Metric configuration \"" + sqltable_Header.Name.Text + "\" is currently in use -- cannot be deleted.");
         return;
      }

      if(sqltable_Header.PublishForClientUse.Data){
         ExtDesk_Util.DisplayError("Metric configuration \"" + sqltable_Header.Name.Text + "\" is currently published for client use -- cannot be deleted.");
         return;
      }

      if(ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel("Metric configuration \"" + SelectedListItem.Text + "\" will be deleted.") == DialogResult.Cancel){
         return;
      }

      sqltable_Column      = new ExtCore_SqlTable_MetricColumn(context, context.global.sqldatabasePrimary);
      sqltable_PeriodGroup = new ExtCore_SqlTable_MetricPeriodGroup(context, context.global.sqldatabasePrimary);

      strAuditDescr = "Delete Metric Confiuration: " + sqltable_Header.Name.Text + " [" + sqltable_Header.MetricHeaderId.Data.ToString() + "]";

      // The transaction opened here supplies sqlconn to each delete. The child rows go first, then
      // the header they belong to, and CommitAuditTran closes it through the same ref.
      sqltable_Header.BeginAuditTran(ref sqlconn, 49981, sqltable_Header.MetricHeaderId.Data, strAuditDescr);

      sqltable_Column.DeleteRowsForHeader(sqlconn, sqltable_Header.MetricHeaderId.Data);
      sqltable_PeriodGroup.DeleteRowsForHeader(sqlconn, sqltable_Header.MetricHeaderId.Data);

      sqltable_Header.SqlDelete(sqlconn, sqltable_Header.MetricHeaderId.Data);

      sqltable_Header.CommitAuditTran(ref sqlconn);

      Items.Remove(SelectedListItem);
      return;
   }

   protected override void Dispose(bool disposing)
   {
      // Makes repeated Dispose calls return early instead of deregistering twice.
      if(IsDisposed){
         return;
      }

      if(disposing){
         Extension.Deregister();

         // Unhooks only what RegisterColumnClick hooked, and drops the combined handlers so they
         // are not kept alive by this control.
         if(HandlerActive_ColumnClick){
            EventHandler_ColumnClick = null;
            ColumnClick -= WrapOnColumnClick;
            HandlerActive_ColumnClick = false;
         }

         if(HandlerActive_SelectedIndexChanged){
            EventHandler_SelectedIndexChanged = null;
            SelectedIndexChanged -= WrapOnSelectedIndexChanged;
            HandlerActive_SelectedIndexChanged = false;
         }
      }

      base.Dispose(disposing);

      return;
   }

   public void DeselectAll()
   {
   int var;

      for(var=0; var<SelectedItems.Count; ++var)
      {
         SelectedItems[var].Selected = false;
      }

      return;
   }

   /// <summary>
   /// Linear scan that returns the first item whose Tag equals intValue, or null. Every item
   /// checked before a match needs a boxed int Tag, or the cast throws.
   /// </summary>
   public ListViewItem FindItemById(int intValue)
   {
   int var;

      for(var=0; var<Items.Count; ++var)
      {
      ListViewItem listviewitem = Items[var];
         if((int)(listviewitem.Tag) == intValue){
            return listviewitem;
         }
      }

      return null;
   }

   /// <summary>
   /// Asks the native list for its column order. Slot i of the result holds the index of the column
   /// shown at position i, so with the last of three columns dragged to the front the result is
   /// [2,0,1]. The unmanaged buffer holds one 4-byte int per column and is freed on every return
   /// path.
   /// </summary>
   protected int[] GetColumnOrder()
   {
   IntPtr p = Marshal.AllocHGlobal(4 * Columns.Count);
   IntPtr r;
   try
      {
      r = ExtDesk_DLL_User32.SendMessage(Handle, LVM_GETCOLUMNORDERARRAY, new IntPtr(Columns.Count), p);
      }
   catch (Exception exception) when (exception is DllNotFoundException || exception is EntryPointNotFoundException)
      {
      // Without user32 the order comes from the columns' own DisplayIndex.
      Marshal.FreeHGlobal(p);
      int[] arrayOrder = new int[Columns.Count];
      // Inverts DisplayIndex. Column i shown at position d goes in slot d, so DisplayIndex values
      // 1,2,0 for columns 0,1,2 give [2,0,1].
      for (int i = 0; i < Columns.Count; i++) arrayOrder[Columns[i].DisplayIndex] = i;
      return arrayOrder;
      }

      // A zero reply means the control did not fill the buffer, and null tells GetSubItemBounds to
      // return an empty rectangle.
      if (r.ToInt32() == 0){
         Marshal.FreeHGlobal(p);
         return null;
      }

   int[] array;

      array = new int[Columns.Count];
      Marshal.Copy(p, array, 0, Columns.Count);

      Marshal.FreeHGlobal(p);

      return array;
   }

   /// <summary>
   /// Returns the first control registered at that cell, or null when none is.
   /// </summary>
   public Control GetEmbeddedControl(int intColumn, int intRow)
   {
      foreach(ExtDesk_EmbeddedControl embeddedControl in _embeddedControls)
      {
         if(embeddedControl.Row == intRow && embeddedControl.Column == intColumn){
            return embeddedControl.Control;
         }
      }

      return null;
   }

   public ListViewItem GetItem()
   {
      if(SelectedItems.Count == 0){
         return null;
      }

      if(SelectedItems.Count > 1){
         throw new ExtCore_Exception("Too many items selected -- multi-select on lists here not supported.");
      }

      return SelectedItems[0];
   }

   /// <summary>
   /// Returns the sub-item text trimmed. Column 0 is the item's own text.
   /// </summary>
   public string GetItemValue(int intRow, int intSubItem)
   {
      return Items[intRow].SubItems[intSubItem].Text.Trim();
   }

   /// <summary>
   /// Walks the columns in display order, adding the widths of those shown before the target to the
   /// item's left edge. With order [2,0,1], widths 50,80,100 for columns 0,1,2, item left 0 and
   /// target 1, it adds 100 and 50, then stops at column 1, giving left 150 and width 80.
   /// </summary>
   protected Rectangle GetSubItemBounds(ListViewItem listviewitem, int intSubItem)
   {
   Rectangle rectSubItem;

      rectSubItem = Rectangle.Empty;

      if(listviewitem == null){
         throw new System.ArgumentNullException("Item");
      }

   int[] order = GetColumnOrder();

      if (order == null){
         return rectSubItem;
      }

      // Rejects sub-item indexes past the last column before the walk can index beyond the order
      // array.
      if (intSubItem >= order.Length) {
         throw new System.IndexOutOfRangeException("SubItem " + intSubItem.ToString() + " out of range");
      }

   // Retrieve the bounds of the entire Listview Items.
   Rectangle recentiredBounds = listviewitem.GetBounds(ItemBoundsPortion.Entire);
   int iSubItemLeft = recentiredBounds.Left;

   ColumnHeader colheaderHeader;

   int var;

      for(var=0; var < order.Length; ++var){
         colheaderHeader = Columns[order[var]];
         if(colheaderHeader.Index == intSubItem){
            break;
         }
         iSubItemLeft = iSubItemLeft + colheaderHeader.Width;
      }

      // After the break, var is the target's display slot, so this reads the target column's
      // width.
      colheaderHeader = Columns[order[var]];

      rectSubItem = new Rectangle(iSubItemLeft, recentiredBounds.Top, colheaderHeader.Width, recentiredBounds.Height);

      return rectSubItem;
   }

   /// <summary>
   /// Inserts before the first item whose Text sorts after the new one, by culture-sensitive
   /// string.CompareTo. Equal texts land after the existing ones, and an empty list or a text that
   /// sorts last goes to the end.
   /// </summary>
   public void InsertInSequence(ListViewItem listviewitemInsert)
   {
   int var;

      for(var=0; var<Items.Count; ++var){
         if(Items[var].Text.CompareTo(listviewitemInsert.Text) > 0){
            Items.Insert(var, listviewitemInsert);
            return;
         }
      }

      Items.Add(listviewitemInsert);
      return;
   }

   public void OnClickProperties(System.Object sender, System.EventArgs eventargs)
   {
   ExtDesk_Compact_PropertyGrid propertygrid;

      // Assumes the top-level control is an ExtDesk_Form. FreeResources runs after the modal
      // dialog closes.
      propertygrid = new ExtDesk_Compact_PropertyGrid(context, (ExtDesk_Form)TopLevelControl, this);
      propertygrid.LaunchAsModalDialog();
      propertygrid.FreeResources();
   }

   /// <summary>
   /// Clicking a new column makes a fresh ascending sorter for it, and clicking the same column
   /// again toggles the direction. For example, column 2, then 2 again, then 0 gives ascending,
   /// descending, then ascending on 0. Sorting and Sorter.Order are always set together.
   /// </summary>
   public void OnColumnClick(System.Object sender, System.Windows.Forms.ColumnClickEventArgs columnclickeventargs)
   {
      if(columnclickeventargs.Column != CurrentSortColumn){
         Sorter = new ExtDesk_ListView_ColumnSorter(columnclickeventargs.Column);
         ListViewItemSorter = Sorter;
         CurrentSortColumn = columnclickeventargs.Column;
         Sorting = SortOrder.Ascending;
         Sorter.Order = SortOrder.Ascending;
      }else{
         switch(Sorting)
         {
            case SortOrder.None:
            case SortOrder.Ascending:
               Sorting = SortOrder.Descending;
               Sorter.Order = SortOrder.Descending;
               break;

            case SortOrder.Descending:
               Sorting = SortOrder.Ascending;
               Sorter.Order = SortOrder.Ascending;
               break;

            default:
               throw new ExtCore_Exception("Unexpected sorting condition");
         }
      }

      // Reorders the items with the current ListViewItemSorter.
      Sort();
      return;
   }

   /// <summary>
   /// Skips the call when this control is already busy, or when it locks globally and the global
   /// flag is set. Both flags are cleared in finally even if the handler throws.
   /// </summary>
   public void OnDoubleClick(System.Object sender, System.EventArgs eventargs)
   {
      if(Extension.Processing){
         return;
      }

      if(Extension.PerformLockProcessing){
         if(context.global.Processing){
            return;
         }
      }

      try{
         Extension.Processing = true;
         if(Extension.PerformLockProcessing){
            context.global.Processing = true;
         }

         Extension.EventHandler_DoubleClick(sender, eventargs);

         return;
      }catch(System.Exception exception){
         // During a requested shutdown the exception propagates, and otherwise it is reported and
         // swallowed.
         if(context.global.ShutdownRequested_UnableToReconnect){
            throw;
         }

         ExtCore_Util.ProcessException(context, exception);

         return;
      }finally{
         Extension.Processing = false;
         if(Extension.PerformLockProcessing){
            context.global.Processing = false;
         }
      }
   }

   /// <summary>
   /// Records a drag-start area the size of the system drag size, centred on the press. With a 4x4
   /// drag size at (100,50) it is (98,48,4,4). A press on empty space clears any pending drag.
   /// </summary>
   protected override void OnMouseDown(MouseEventArgs mouseeventargs)
   {
   ListViewItem listviewitem;

      base.OnMouseDown(mouseeventargs);

      if(context.global.ShutdownRequested_UnableToReconnect){
         return;
      }

      if(Extension.PerformLockProcessing){
         if(context.global.Processing){
            return;
         }
         context.global.Processing = true;
      }

      try{
         listviewitem = GetItemAt(mouseeventargs.X, mouseeventargs.Y);

         if(listviewitem == null){
            rectangleDragFromMouseDown = Rectangle.Empty;
            DragSourceObject = null;
            return;
         }

      Size dragSize = SystemInformation.DragSize;

         rectangleDragFromMouseDown = new Rectangle(new Point (mouseeventargs.X - (dragSize.Width / 2), mouseeventargs.Y - (dragSize.Height / 2)), dragSize);
            DragSourceObject = this;

         // Also published on globalDesk, so the object being dragged is known outside this
         // control.
         globalDesk.DragSourceObject = DragSourceObject;

         return;
      }catch(System.Exception exception){
         if(context.global.ShutdownRequested_UnableToReconnect){
            throw;
         }

         ExtCore_Util.ProcessException(context, exception);

         return;
      }finally{
         if(Extension.PerformLockProcessing){
            context.global.Processing = false;
         }
      }
   }

   /// <summary>
   /// Resets the cursor and starts a drag once the left button moves outside the press area over an
   /// item whose Tag is an int. Items with a null Tag never start one.
   /// </summary>
   protected override void OnMouseMove(MouseEventArgs mouseeventargs)
   {
   ListViewItem listviewitem;

      base.OnMouseMove(mouseeventargs);

      if(context.global.ShutdownRequested_UnableToReconnect){
         return;
      }

      if(Extension.PerformLockProcessing){
         if(context.global.Processing){
            if(Cursor != Cursors.Default){
               Cursor = Cursors.Default;
            }
            return;
         }
         context.global.Processing = true;
      }

      try{
         listviewitem = GetItemAt(mouseeventargs.X, mouseeventargs.Y);
         if(listviewitem == null){
            if(Cursor != Cursors.Default){
               Cursor = Cursors.Default;
            }
            return;
         }

         if(listviewitem.Tag == null){
            if(Cursor != Cursors.Default){
               Cursor = Cursors.Default;
            }
         }else{
            if((mouseeventargs.Button == MouseButtons.Left) && ((listviewitem.Tag is int))){
               Rectangle Rectangle = rectangleDragFromMouseDown;
               if(Rectangle != System.Drawing.Rectangle.Empty &&!Rectangle.Contains(mouseeventargs.X, mouseeventargs.Y)){
                  // DoDragDrop returns only when the drag ends, so with locking on, the global
                  // Processing flag stays set for the whole drag.
                  DoDragDrop(DragSourceObject, DragDropEffects.Copy | DragDropEffects.Move);
               }
            }
         }

         return;
      }catch(System.Exception exception){
         if(context.global.ShutdownRequested_UnableToReconnect){
            throw;
         }

         ExtCore_Util.ProcessException(context, exception);

         return;
      }finally{
         if(Extension.PerformLockProcessing){
            context.global.Processing = false;
         }
      }
   }

   /// <summary>
   /// Clears the drag state on release so a later move without a new press cannot start a drag. The
   /// hit test after that has no effect on the result.
   /// </summary>
   protected override void OnMouseUp(MouseEventArgs mouseeventargs)
   {
      base.OnMouseUp(mouseeventargs);

      if(context.global.ShutdownRequested_UnableToReconnect){
         return;
      }

      if(Extension.Processing){
         return;
      }

      if(Extension.PerformLockProcessing){
         if(context.global.Processing){
            return;
         }
      }

      try{
         Extension.Processing = true;
         if(Extension.PerformLockProcessing){
            context.global.Processing = true;
         }

         rectangleDragFromMouseDown = Rectangle.Empty;
         DragSourceObject = null;

         ListViewItem listviewitem = GetItemAt(mouseeventargs.X, mouseeventargs.Y);
         if(listviewitem == null){
            return;
         }

         return;
      }catch(System.Exception exception){
         if(context.global.ShutdownRequested_UnableToReconnect){
            throw;
         }

         ExtCore_Util.ProcessException(context, exception);

         return;
      }finally{
         Extension.Processing = false;
         if(Extension.PerformLockProcessing){
            context.global.Processing = false;
         }
      }
   }

   /// <summary>
   /// Calls the combined handler directly, without the Processing guard that
   /// WrapOnSelectedIndexChanged applies.
   /// </summary>
   public void OnSelectedIndexChanged(System.Object sender, System.EventArgs eventargs)
   {
      try{
         EventHandler_SelectedIndexChanged(sender, eventargs);
         return;
      }catch(System.Exception exception){
         if(context.global.ShutdownRequested_UnableToReconnect){
            throw;
         }

         ExtCore_Util.ProcessException(context, exception);
      }
      return;
   }

   public void PrepareSorting()
   {
      RegisterColumnClick(new System.Windows.Forms.ColumnClickEventHandler(OnColumnClick));
      return;
   }

   public void RegisterColumnClick(ColumnClickEventHandler columnclickeventhandler)
   {
      // Delegate.Combine with a null first argument yields just the new handler. Registering the
      // same handler twice runs it twice per click.
      EventHandler_ColumnClick = (System.Windows.Forms.ColumnClickEventHandler)System.Delegate.Combine(EventHandler_ColumnClick, columnclickeventhandler);

      if(!HandlerActive_ColumnClick){
         ColumnClick += WrapOnColumnClick;
         HandlerActive_ColumnClick = true;
      }
      return;
   }

   public void RegisterSelectedIndexChanged(System.EventHandler eventhandler)
   {
      EventHandler_SelectedIndexChanged = (System.EventHandler)System.Delegate.Combine(EventHandler_SelectedIndexChanged, eventhandler);

      // One flag covers both the sync and async registrations, so whichever registers first is the
      // only wrapper hooked to SelectedIndexChanged.
      if(!HandlerActive_SelectedIndexChanged){
         SelectedIndexChanged += new System.EventHandler(WrapOnSelectedIndexChanged);
         HandlerActive_SelectedIndexChanged = true;
      }
      return;
   }

   public void RegisterSelectedIndexChanged(AsyncEventHandler asynceventhandler)
   {
      AsyncEventHandler_SelectedIndexChanged = (AsyncEventHandler)System.Delegate.Combine(AsyncEventHandler_SelectedIndexChanged, asynceventhandler);

      if(!HandlerActive_SelectedIndexChanged){
         SelectedIndexChanged += WrapOnSelectedIndexChangedAsync;
         HandlerActive_SelectedIndexChanged = true;
      }
      return;
   }

   public void RemoveEmbeddedControl(Control control)
   {
   int var;

      if(control==null){
         throw new System.ArgumentNullException();
      }

      for(var=0; var<_embeddedControls.Count; ++var){
         if(((ExtDesk_EmbeddedControl)_embeddedControls[var]).Control == control){
            // A new delegate instance still removes the earlier subscription, because delegates
            // compare equal by target and method.
            control.Click -= new System.EventHandler(_EmbeddedControl_Click);
            Controls.Remove(control);
            _embeddedControls.RemoveAt(var);
            return;
         }
      }

      // Throws when the control was never added, leaving _embeddedControls and Controls unchanged.
      throw new System.Exception("Control not found!");
   }

   public void SetupContextMenu()
   {
      if(context.global.Developer){
         this.SetContextMenuStrip(CreateContextMenu());
      }
   }

   protected override void WndProc(ref Message message)
   {
   Rectangle r;

      // On message 15 in Details view, each embedded control is placed over its cell before the
      // base handler runs. A cell whose top is within one font height of the client top is treated
      // as under the header and hidden.
      if (message.Msg == 15 && View == View.Details){
         foreach (ExtDesk_EmbeddedControl ec in _embeddedControls){
            r = GetSubItemBounds(ec.Item, ec.Column);
            if (HeaderStyle != ColumnHeaderStyle.None && r.Top < Font.Height){
               ec.Control.Visible = false;
            }else{
               ec.Control.Visible = true;
               // Fits the control inside the cell rectangle by dock style. For Bottom with a
               // 20-pixel cell and a 15-pixel control, the rectangle moves down 5 and becomes 15
               // high.
               switch(ec.DockControl){
                  case DockStyle.Top:
                     r.Height = ec.Control.Height;
                     break;
                  case DockStyle.Left:
                     r.Width = ec.Control.Width;
                     break;
                  case DockStyle.Bottom:
                     r.Offset(0, r.Height - ec.Control.Height);
                     r.Height = ec.Control.Height;
                     break;
                  case DockStyle.Right:
                     r.Offset(r.Width - ec.Control.Width, 0);
                     r.Width = ec.Control.Width;
                     break;
                  case DockStyle.None:
                     r.Size = ec.Control.Size;
                     break;
                  case DockStyle.Fill:
                     break;
               }

               // Combo boxes keep their own height and check boxes are nudged 2 pixels right,
               // whatever the dock style.
               if (ec.Control is ExtDesk_ComboBox){
                  r = new Rectangle(r.Location.X, r.Location.Y, r.Size.Width, ec.Control.Size.Height);
               }

               if (ec.Control is ExtDesk_CheckBox){
                  r = new Rectangle(r.Location.X + 2, r.Location.Y, r.Size.Width - 2, ec.Control.Size.Height);
               }

               ec.Control.Bounds = r;
            }
         }
      }

      base.WndProc(ref message);
   }

   /// <summary>
   /// Drops the click when events are being skipped or any guarded work is running, and clears the
   /// global flag in finally so one failing handler does not block later events.
   /// </summary>
   public void WrapOnColumnClick(System.Object sender, System.Windows.Forms.ColumnClickEventArgs columnclickeventargs){
      if(Extension.SkipEventProcessing){
         return;
      }

      if(context.global.Processing){
         return;
      }

      try{
         context.global.Processing = true;

         EventHandler_ColumnClick(sender, columnclickeventargs);
         return;
      }catch(System.Exception exception){
         if(context.global.ShutdownRequested_UnableToReconnect){
            throw;
         }

         ExtCore_Util.ProcessException_Core(context, exception);
         return;
      }finally{
         context.global.Processing = false;
      }
   }

   public void WrapOnSelectedIndexChanged(System.Object sender, System.EventArgs eventargs){
      if(Extension.SkipEventProcessing){
         return;
      }

      if(context.global.Processing){
         return;
      }

      try{
         context.global.Processing = true;

         EventHandler_SelectedIndexChanged(sender, eventargs);
         return;
      }catch(System.Exception exception){
         if(context.global.ShutdownRequested_UnableToReconnect){
            throw;
         }

         ExtCore_Util.ProcessException_Core(context, exception);
         return;
      }finally{
         context.global.Processing = false;
      }
   }

   /// <summary>
   /// Being async void, the global flag stays set until the awaited handler completes, so wrapped
   /// events arriving meanwhile are dropped. The finally still clears it after failure.
   /// </summary>
   public async void WrapOnSelectedIndexChangedAsync(System.Object sender, System.EventArgs eventargs){
      if(Extension.SkipEventProcessing){
         return;
      }

      if(context.global.Processing){
         return;
      }

      try{
         context.global.Processing = true;

         await AsyncEventHandler_SelectedIndexChanged(sender, eventargs);
         return;
      }catch(System.Exception exception){
         if(context.global.ShutdownRequested_UnableToReconnect){
            throw;
         }

         ExtCore_Util.ProcessException_Core(context, exception);
         return;
      }finally{
         context.global.Processing = false;
      }
   }
   }

   /// <summary>
   /// Compares two ListViewItems on one sub-item column for ListView.Sort. It tries the texts as
   /// dates first and falls back to case-insensitive text, then applies Order.
   /// </summary>
   public class ExtDesk_ListView_ColumnSorter : IComparer
   {
   private int ColumnToSort { get; set; }
   private CaseInsensitiveComparer ObjectCompare { get; set; }
   public SortOrder Order { get; set; }

// Constructor / Dispose

   public ExtDesk_ListView_ColumnSorter(int intCol)
   {
      ColumnToSort = intCol;
      // With Order left at None, Compare returns the ascending result.
      Order = SortOrder.None;
      ObjectCompare = new CaseInsensitiveComparer();
   }

// Methods -- Public [Alphabetical]


   public int Compare(object objx, object objy)
   {
   int var;

   ListViewItem listviewitemx = (ListViewItem)objx;
   ListViewItem listviewitemy = (ListViewItem)objy;

   // Both items need a sub-item at ColumnToSort, or the indexer throws before any comparison.
   ListViewItem.ListViewSubItem subitemx = listviewitemx.SubItems[ColumnToSort];
   ListViewItem.ListViewSubItem subitemy = listviewitemy.SubItems[ColumnToSort];

      try{
      // Both texts must parse as dates in the current culture. If either fails, the catch compares
      // the raw texts case-insensitively instead, so "apple" sorts before "Banana".
      DateTime x = System.DateTime.Parse(subitemx.Text);
      DateTime y = System.DateTime.Parse(subitemy.Text);

         var = System.DateTime.Compare(x, y);
      }catch(System.Exception){
         var = ObjectCompare.Compare(subitemx.Text, subitemy.Text);
      }

      if(Order == SortOrder.Ascending){
         return var;
      }

      if(Order == SortOrder.Descending){
         // Negating reverses the order, so Descending sorts the same column from largest to
         // smallest.
         return -var;
      }

      return var;
   }

   }
}
