/*
 * Wraps an ExtDesk_CheckedListBox in a panel with an optional caption label, an optional filter
 * label and panel, and a vertical tool strip of buttons for filter, select all, clear all, zoom,
 * show-selected-only, new and refresh. Most members forward straight to the inner list box, which
 * Prepare creates, so the panel must be prepared before it is used. PrepareAfter then builds the
 * tool strip, seeds CheckCount and hooks the item-check callbacks, and Stage enforces that order.
 * CheckCount is a running count kept in step with user clicks by OnItemCheck_After and recomputed
 * after bulk actions, while BypassItemCheckProcessing mutes those callbacks whenever the panel
 * itself changes many items or opens a dialog. Callers attach behaviour through the EventHandler_*
 * properties or the Register* methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
    {
    //======================================================================
    public class ExtDesk_CheckedListPanel : ExtDesk_Panel
        {
        public ExtDesk_Button buttonFilter { get; set; }
        /// <summary>
        /// When true, OnItemCheck_Before and OnItemCheck_After return at once, so CheckCount is not
        /// adjusted and no item-check or count-changed handler runs. The bulk actions, the filter,
        /// new and refresh actions, and the show-all and show-selected views raise it for their
        /// duration.
        /// </summary>
        public bool BypassItemCheckProcessing { get; set; }
        /// <summary>
        /// Running number of checked items. OnItemCheck_After adds or subtracts one per user click.
        /// PrepareAfter, select all and clear all recompute it from GetCheckedItemCount, and
        /// Restore resets it from CheckedItemCount.
        /// </summary>
        public int CheckCount { get; set; }
        public ExtDesk_CheckedListBox checkedlistbox { get; set; }
        /// <summary>
        /// Filter object built lazily on the first OnClickFilter through EventHandler_GetFilter and
        /// reused on later clicks. Restore frees it and sets it back to null, so the next click
        /// builds a fresh one.
        /// </summary>
        public ExtDesk_Panel_CheckedListPanelFilter compactcheckedlistpanelfilter { get; set; }
        /// <summary>
        /// When false, OnClickSelectAll does nothing, SetEnabledStatus disables the select-all
        /// button, and OnItemCheck_After never re-enables it.
        /// </summary>
        public bool                 AllowSelectAll                          { get; set; } = true;
        /// <summary>
        /// Event handler for Check count changes
        /// </summary>
        public EventHandler EventHandler_CheckCountChanged { get; set; }

        /// <summary>
        /// Factory for the filter object, called only when compactcheckedlistpanelfilter is null.
        /// OnClickFilter throws if no factory has been set.
        /// </summary>
        public ExtCore_Delegate_GetCheckedListPanelFilter EventHandler_GetFilter { get; set; }
        /// <summary>
        /// Veto hook run first by OnItemCheck_Before. If it sets NewValue back to CurrentValue,
        /// EventHandler_ItemCheck_Before is skipped for that click.
        /// </summary>
        ItemCheckEventHandler EventHandler_ItemCheck { get; set; }
        /// <summary>
        /// Single-subscriber hook run at the end of OnItemCheck_After, once CheckCount has been
        /// updated. RegisterItemCheckUser_After throws if a handler is already set.
        /// </summary>
        ItemCheckEventHandler EventHandler_ItemCheck_After { get; set; }
        /// <summary>
        /// Single-subscriber hook run by OnItemCheck_Before unless the veto hook cancelled the
        /// change. RegisterItemCheckUser_Before throws if a handler is already set.
        /// </summary>
        ItemCheckEventHandler EventHandler_ItemCheck_Before { get; set; }
        /// <summary>
        /// PrepareAfter adds the New button only if this handler is set when it runs. A handler set
        /// later is invoked by OnClickNew but gets no button.
        /// </summary>
        public EventHandler EventHandler_New { get; set; }
        /// <summary>
        /// Event handler for Pending Check All.
        /// </summary> 
        public ExtCore.ExtCore_Delegate_PendingCheckAll EventHandler_PendingCheckAll { get; set; }

        /// <summary>
        /// If set before PrepareAfter, the refresh button is added even when ShowRefreshButton is
        /// false. OnClickRefresh calls it and falls back to ActionRefresh when it is null.
        /// </summary>
        public EventHandler EventHandler_Refresh { get; set; }
        /// <summary>
        /// Chooses which side of the list the filter label and panel sit on. Prepare reads it only
        /// when ShowFilterPanel is true.
        /// </summary>
        public bool FilterLeftSide { get; set; } = true;
        /// <summary>
        /// Width in pixels of the filter label and panel. When the filter panel is shown, the list
        /// loses this width plus a 2-pixel gap.
        /// </summary>
        public int FilterWidth { get; set; } = 140;
        public ExtDesk_Label labelCaption { get; set; }
        public ExtDesk_Label labelFilter { get; set; }
        /// <summary>
        /// Determines if the BypassItemCheckProcessing flag is or is not turned off after an operation.
        /// </summary> 
        public bool MaintainItemCheckProcessing { get; set; } = false;
        /// <summary>
        /// Starting size applied by Prepare. A caption adds its 18-pixel height plus 2 to the panel
        /// height, so the list itself keeps InitialHeight.
        /// </summary>
        public int InitialHeight { get; set; } = 120;
        public int InitialWidth { get; set; } = 200;
        public ExtDesk_Panel panelFilter { get; set; }
        /// <summary>
        /// True only while OnClickClearAll runs. The finally block resets it even if unchecking
        /// throws.
        /// </summary>
        public bool ProcessingClearAll { get; set; }
        /// <summary>
        /// Read once, when PrepareAfter creates the select-all button. Changing it afterwards does
        /// not update the tooltip.
        /// </summary>
        public string SelectAllToolTipMessage { get; set; } = "Select all";
        /// <summary>
        /// When false, no show-selected-only button is created, and ShowSelectedOnlyMode always
        /// reports false.
        /// </summary>
        public bool ShowSelectedOnlyButton { get; set; } = true;
        public bool ShowCaption { get; set; }
        public bool ShowFilterButton { get; set; }
        public bool ShowFilterPanel { get; set; }
        public bool ShowRefreshButton { get; set; }
        public bool ShowZoomButton { get; set; } = true;
        /// <summary>
        /// Lifecycle marker. Prepare requires Preparation and moves it to AfterPrepare.
        /// PrepareAfter requires it to be past Preparation and not yet AfterPrepareAfter, and sets
        /// AfterPrepareAfter at the end.
        /// </summary>
        public int Stage { get; set; } = (int)ExtCore_CommonConsts.Stage.Preparation;
        public ExtDesk_ToolStrip toolstrip { get; set; }
        public ExtDesk_ToolStripButton toolstripbuttonClearAll { get; set; }
        public ExtDesk_ToolStripButton toolstripbuttonFilter { get; set; }
        public ExtDesk_ToolStripButton toolstripbuttonNew { get; set; }
        public ExtDesk_ToolStripButton toolstripbuttonRefresh { get; set; }
        public ExtDesk_ToolStripButton toolstripbuttonSelectAll { get; set; }
        public ExtDesk_ToolStripButton toolstripbuttonShowSelectedOnly { get; set; }
        public ExtDesk_ToolStripButton toolstripbuttonZoom { get; set; }
        public ExtDesk_ToolStripDropDownButton toolstripdropdownbuttonFilter { get; set; }
        public ExtDesk_ToolStripPanel toolstrippanel { get; set; }
        /// <summary>
        /// Read by PrepareAfter to pick which kind of filter button to create, and by OnClickFilter
        /// to choose between a drop-down host and a modal dialog. Both reads should see the same
        /// value.
        /// </summary>
        public bool UseDropDownStyleFilterButton { get; set; }
        //-------------------------------------------------------------------------

        public bool HorizontalScrollBar
            {
            get
                {
                // Like the other forwarding members, this dereferences checkedlistbox and so needs
                // Prepare to have created the list box.
                return checkedlistbox.HorizontalScrollbar;
                }

            set
                {
                checkedlistbox.HorizontalScrollbar = value;
                }
            }
        //-------------------------------------------------------------------------

        public bool ShowSelectedOnlyMode
            {
            get
                {
                // Reports false when the button is turned off by configuration or has not been
                // created yet by PrepareAfter. Otherwise it is the button's toggle state.
                if (!ShowSelectedOnlyButton)
                    return false;

                if (toolstripbuttonShowSelectedOnly == null)
                    return false;

                return toolstripbuttonShowSelectedOnly.Checked;
                }
            }
        //-------------------------------------------------------------------------

        public bool Sorted
            {
            get
                {
                return checkedlistbox.Sorted;
                }

            set
                {
                checkedlistbox.Sorted = value;
                }
            }
        //-------------------------------------------------------------------------

        public bool TreatZeroAsNull
            {
            get
                {
                return checkedlistbox.TreatZeroAsNull;
                }

            set
                {
                checkedlistbox.TreatZeroAsNull = value;
                }
            }
        //-------------------------------------------------------------------------

        public int CheckedItemCount
            {
            get
                {
                // Count kept by the list box itself. Restore copies it into the panel's own
                // CheckCount.
                return checkedlistbox.CheckedItemCount;
                }
            }
        //-------------------------------------------------------------------------

        public int FilterOutItemCount
            {
            get
                {
                return checkedlistbox.FilterOutItemCount;
                }

            set
                {
                checkedlistbox.FilterOutItemCount = value;
                }
            }
        //-------------------------------------------------------------------------

        /// <summary>
        /// This public property is the ArrayList of all of the items in the list box.
        /// When this class needs to refresh the list in the action "ShowSelectedOnlyMode", then
        /// it only refreshed the Items in the ListBox from the this FullList.
        /// </summary>
        /// <returns></returns>
        public ArrayList FullList
            {
            get
                {
                return checkedlistbox.FullList;
                }
            }
        //-------------------------------------------------------------------------

        public CheckedListBox.ObjectCollection Items
            {
            get
                {
                // The rows currently shown. In show-selected-only mode or under a filter these can
                // be fewer than FullList, and SetCaptionLabel compares the two counts.
                return checkedlistbox.Items;
                }
            }
        //-------------------------------------------------------------------------

        public ExtDesk_CheckedListPanel (ExtCore_Context context) : base(context)
            {
            }
        //-------------------------------------------------------------------------

        public virtual void ActionRefresh ()
            {
            }
        //-------------------------------------------------------------------------

        public ExtDesk_ListBoxItem AddFull (string strText, int intId)
            {
            // This overload always passes false, so the item is added unchecked.
            return checkedlistbox.AddFull(strText, intId, false);
            }
        //-------------------------------------------------------------------------

        public ExtDesk_ListBoxItem AddFull (string strText, int intId, bool flgChecked)
            {
            return checkedlistbox.AddFull(strText, intId, flgChecked);
            }
        //-------------------------------------------------------------------------

        public ExtDesk_ListBoxItem AddFull (string strText, int intId, object objWork, bool flgChecked)
            {
            return checkedlistbox.AddFull(strText, intId, objWork, flgChecked);
            }
        //-------------------------------------------------------------------------

        public ExtDesk_ListBoxItem AddFull (string strText, int intId, string strCode, bool flgChecked)
            {
            return checkedlistbox.AddFull(strText, intId, strCode, flgChecked);
            }
        //-------------------------------------------------------------------------

        public ExtDesk_ListBoxItem AddFull (string strText, int intId, string strCode, object objTag, bool flgChecked)
            {
            return checkedlistbox.AddFull(strText, intId, strCode, objTag, flgChecked);
            }
        //-------------------------------------------------------------------------

        public ExtDesk_ListBoxItem AddFull (string strText, ExtCore_DescBool descbool, bool flgChecked)
            {
            return checkedlistbox.AddFull(strText, descbool, flgChecked);
            }
        //-------------------------------------------------------------------------

        public void AddFull (ExtDesk_ListBoxItem listboxitem)
            {
            checkedlistbox.AddFull(listboxitem);
            }
        //-------------------------------------------------------------------------

        public ExtDesk_ListBoxItem AddFullInSequence (string strText, int intId, bool flgChecked)
            {
            return checkedlistbox.AddFullInSequence(strText, intId, flgChecked);
            }
        //-------------------------------------------------------------------------

        public ExtDesk_ListBoxItem AddFullInSequence (string strText, int intId, object objWork, bool flgChecked)
            {
            return checkedlistbox.AddFullInSequence(strText, intId, objWork, flgChecked);
            }
        //-------------------------------------------------------------------------

        public void CheckAll ()
            {
            // Unlike OnClickSelectAll, this ignores AllowSelectAll and the pending-check-all veto
            // and does not recompute CheckCount.
            checkedlistbox.CheckAll();

            // Raised with a null sender and null event args, so count-changed handlers must cope
            // with nulls.
            if (EventHandler_CheckCountChanged != null)
                EventHandler_CheckCountChanged(null, null);
            }
        //-------------------------------------------------------------------------

        public ExtDesk_ListBoxItem CheckId (int intId)
            {
            return checkedlistbox.CheckId(intId);
            }
        //-------------------------------------------------------------------------

        public void CheckIds (ExtCore_ArrayList arraylistIds)
            {
            checkedlistbox.CheckIds(arraylistIds);
            }
        //-------------------------------------------------------------------------

        public override void Checkpoint ()
            {
            // Saves the list state as the baseline that Restore rolls back to and that
            // SetUserRegistryBool compares against.
            checkedlistbox.Checkpoint();

            // The filter panel exists only when ShowFilterPanel was true at Prepare, so it is
            // checkpointed only then. Restore uses the same test.
            if (ShowFilterPanel)
                panelFilter.Checkpoint();
            }
        //-------------------------------------------------------------------------

        public void CheckpointSecondary ()
            {
            checkedlistbox.CheckpointSecondary();
            }
        //---------------------------------------------------------------------------

        public void ClearFilterOutFlags ()
            {
            checkedlistbox.ClearFilterOutFlags();
            }
        //---------------------------------------------------------------------------

        public void ClearFull ()
            {
            checkedlistbox.ClearFull();
            }
        //-------------------------------------------------------------------------

        public void CopyAll (ExtDesk_CheckedListBox checkedlistboxSource)
            {
            checkedlistbox.CopyAll(checkedlistboxSource);
            }
        //---------------------------------------------------------------------------

        public override ExtDesk_ContextMenuStrip CreateContextMenuStrip ()
            {
            ExtDesk_ContextMenuStrip contextmenustrip;

            // The menu is returned empty unless the developer flag is on. In practice
            // SetupContextMenu attaches a menu only for developers anyway.
            contextmenustrip = new ExtDesk_ContextMenuStrip(context);

            if (context.@global.Developer)
                contextmenustrip.CreateMenuItem("[Internal] CheckedListPanel Properties...", null, new EventHandler(OnControlProperties)).Image = ExtDesk_Icon.properties16;

            return contextmenustrip;
            }
        //---------------------------------------------------------------------------

        protected override void Dispose (bool disposing)
            {
            // Makes repeated Dispose calls return without doing anything.
            if (IsDisposed)
                return;

            if (disposing)
                {
                // Clearing every hook drops this panel's references to subscriber objects before
                // the base class disposes the controls.
                EventHandler_CheckCountChanged = null;
                EventHandler_GetFilter = null;
                EventHandler_ItemCheck = null;
                EventHandler_ItemCheck_Before = null;
                EventHandler_ItemCheck_After = null;
                EventHandler_New = null;
                EventHandler_PendingCheckAll = null;
                EventHandler_Refresh = null;
                }

            base.Dispose(disposing);
            }
        //-------------------------------------------------------------------------

        public int FindIndex_Id (int intId)
            {
            return checkedlistbox.FindIndex_Id(intId);
            }
        //-------------------------------------------------------------------------

        public ExtDesk_ListBoxItem FindItem (int intId)
            {
            return checkedlistbox.FindItem(intId);
            }
        //-------------------------------------------------------------------------

        public ExtDesk_ListBoxItem FindItemByTag (Object objTag, out int intIndex)
            {
            return checkedlistbox.FindItemByTag(objTag, out intIndex);
            }
        //-------------------------------------------------------------------------

        public int GetCheckedItemCount ()
            {
            return checkedlistbox.GetCheckedItemCount();
            }
        //-------------------------------------------------------------------------

        public ExtCore_ArrayList GetCheckedItemIds ()
            {
            return checkedlistbox.GetCheckedItemIds();
            }
        //-------------------------------------------------------------------------

        public ExtCore_ArrayList GetCheckedItems ()
            {
            return checkedlistbox.GetCheckedItems();
            }
        //-------------------------------------------------------------------------

        /// <summary>
        /// Return the internal ExtDesk_CheckedListBox.
        /// </summary> 
        public ExtDesk_CheckedListBox GetCheckedListBox ()
            {
            return checkedlistbox;
            }
        //-------------------------------------------------------------------------

        public ExtDesk_ListBoxItem GetFirstItemChecked ()
            {
            return checkedlistbox.GetFirstItemChecked();
            }
        //-------------------------------------------------------------------------

        public int GetId ()
            {
            return checkedlistbox.GetId();
            }
        //-------------------------------------------------------------------------

        public Boolean GetIDChecked (int intId)
            {
            return checkedlistbox.GetIDChecked(intId);
            }
        //---------------------------------------------------------------------------

        public ExtDesk_ListBoxItem GetItem (int intIndex)
            {
            return checkedlistbox.GetItem(intIndex);
            }
        //-------------------------------------------------------------------------

        public bool GetItemChecked (int intIndex)
            {
            return checkedlistbox.GetItemChecked(intIndex);
            }
        //---------------------------------------------------------------------------

        public virtual string GetSql (string strColumn)
            {
            // Builds the SQL from the inner list box for a single column. Subclasses may override
            // it.
            return checkedlistbox.GetSql(strColumn);
            }
        //---------------------------------------------------------------------------

        public virtual string GetSql (string strColumn1,
                                      string strColumn2)
            {
            // The base two-column version always throws, so any subclass that needs two-column SQL
            // must override it.
            throw new ExtCore_Exception("this method should be overridden");
            }
        //-------------------------------------------------------------------------

        public Boolean IfAllChecked ()
            {
            return checkedlistbox.IfAllChecked();
            }
        //---------------------------------------------------------------------------

        public Boolean IfAllUnchecked ()
            {
            return checkedlistbox.IfAllUnChecked();
            }
        //-------------------------------------------------------------------------

        public Boolean IfAnyChecked ()
            {
            return checkedlistbox.IfAnyChecked();
            }
        //-------------------------------------------------------------------------

        public void LoadApplicationNames ()
            {
            ExtCore_SqlTable_Application tableApplication;

            tableApplication = new ExtCore_SqlTable_Application(context);
            // Only the id and name columns are selected, and rows come back ordered by name, so
            // the list shows names in that order.
            tableApplication.SelectColumn(tableApplication.ApplicationId);
            tableApplication.SelectColumn(tableApplication.ApplicationName);
            tableApplication.SetOrder(tableApplication.ApplicationName);
            tableApplication.SqlLoad(null);

            // GetData is called with each row index before the name and id descriptors are read,
            // and every application is added already checked.
            for (int intI = 0; intI < tableApplication.dtable.Rows.Count; intI++)
                {
                tableApplication.GetData(intI);
                AddFull(tableApplication.ApplicationName.Text, tableApplication.ApplicationId.Data, true);
                }
            }
        //-------------------------------------------------------------------------

        /// <summary>
        /// Load from an SqlTable by using the attached descriptors.
        /// </summary>
        public void LoadSqlTable (ExtCore_SqlTable sqltable,
                                  ExtCore_DescString descstr,
                                  ExtCore_DescInteger descint)
            {
            checkedlistbox.LoadSqlTable(sqltable, descstr, descint);
            }
        //-------------------------------------------------------------------------

        /// <summary>
        /// Load from an SqlTable by using the attached descriptors.
        /// </summary>
        public void LoadSqlTable (ExtCore_SqlTable sqltable,
                                  ExtCore_DescString descstr,
                                  ExtCore_DescInteger descint,
                                  bool flgChecked)
            {
            checkedlistbox.LoadSqlTable(sqltable, descstr, descint, flgChecked);
            }
        //-------------------------------------------------------------------------

        /// <summary>
        /// Load from an SqlTable by using the attached descriptors.
        /// </summary>
        public void LoadSqlTable (ExtCore_SqlTable sqltable,
                                  ExtCore_DescString descstr,
                                  ExtCore_DescInteger descint,
                                  ExtCore_DescBool descboolHide,
                                  bool flgIncludeHidden,
                                  bool flgChecked)
            {
            checkedlistbox.LoadSqlTable(sqltable, descstr, descint, descboolHide, flgIncludeHidden, flgChecked);
            }
        //-------------------------------------------------------------------------

        /// <summary>
        /// Load from an SqlTable by using the attached descriptors, unchecked, leaving out the rows
        /// whose descboolHide is set.
        /// </summary>
        public void LoadSqlTable (ExtCore_SqlTable sqltable,
                                  ExtCore_DescString descstr,
                                  ExtCore_DescInteger descint,
                                  ExtCore_DescBool descboolHide)
            {
            // Shortcut for the six-argument overload with flgIncludeHidden and flgChecked both
            // false.
            checkedlistbox.LoadSqlTable(sqltable, descstr, descint, descboolHide, false, false);
            }
        //-------------------------------------------------------------------------

        /// <summary>
        /// Load from an SqlTable by using the attached descriptors.
        /// </summary>
        public void LoadSqlTable (ExtCore_SqlTable sqltable,
                                  ExtCore_DescString descstr,
                                  ExtCore_DescInteger descint1,
                                  ExtCore_DescInteger descint2)
            {
            checkedlistbox.LoadSqlTable(sqltable, descstr, descint1, descint2);
            }
        //-------------------------------------------------------------------------

        /// <summary>
        /// Load from an SqlTable by using the attached descriptors.
        /// </summary>
        public void LoadSqlTable (ExtCore_SqlTable sqltable,
                                  ExtCore_DescString descstr,
                                  ExtCore_DescInteger descint1,
                                  ExtCore_DescInteger descint2,
                                  bool flgChecked)
            {
            checkedlistbox.LoadSqlTable(sqltable, descstr, descint1, descint2, flgChecked);
            }
        //---------------------------------------------------------------------------

        public void OnCheckedCountChanged (Object sender, EventArgs eventargs)
            {
            // Exceptions thrown by the count-changed handler are reported through
            // ProcessException_Core instead of escaping. The exception is rethrown only when the
            // global shutdown-after-failed-reconnect flag is set.
            try
                {
                EventHandler_CheckCountChanged.Invoke(sender, eventargs);
                }
            catch (Exception exception)
                {
                if (context.@global.ShutdownRequested_UnableToReconnect)
                    throw;

                ExtCore_Util.ProcessException_Core(context, exception);
                }
            }
        //-------------------------------------------------------------------------

        public void OnClickClearAll (Object sender, EventArgs eventargs)
            {
            int intCount;

            // When MaintainItemCheckProcessing is true, the caller owns the bypass flag and this
            // method leaves it unchanged.
            if (!MaintainItemCheckProcessing)
                BypassItemCheckProcessing = true;

            ProcessingClearAll = true;

            try
                {
                // The old count is kept so the event below fires only on a real change. For
                // example, 3 before and 0 after fires it, while 0 before and 0 after does not.
                intCount = CheckCount;
                checkedlistbox.UnCheckAll();
                CheckCount = GetCheckedItemCount();
                SetEnabledStatus();

                // With nothing checked, show-selected-only mode has nothing to show, so the
                // visible rows are cleared rather than left showing now-unchecked items.
                if (CheckCount == 0)
                    {
                    if (toolstripbuttonShowSelectedOnly != null && toolstripbuttonShowSelectedOnly.Checked)
                        checkedlistbox.Clear();

                    checkedlistbox.SelectedIndex = -1;  // to display blank line at the top.
                    }

                if (intCount != CheckCount)
                    {
                    if (EventHandler_CheckCountChanged != null)
                        EventHandler_CheckCountChanged(sender, eventargs);
                    }
                }
            finally
                {
                ProcessingClearAll = false;

                if (!MaintainItemCheckProcessing)
                    BypassItemCheckProcessing = false;
                }
            }
        //-------------------------------------------------------------------------

        public void OnClickFilter (Object sender, EventArgs eventargs)
            {
            // This check sits outside the try, so a missing factory throws to the caller instead
            // of going to ProcessException_Core.
            if (EventHandler_GetFilter == null)
                throw new ExtCore_Exception("a get filter handler has not been defined for this checked list panel");

            try
                {
                // Item checks made while the filter UI is open do not adjust CheckCount. The
                // finally block always clears the flag and ignores MaintainItemCheckProcessing.
                BypassItemCheckProcessing = true;

                if (compactcheckedlistpanelfilter == null)
                    {
                    compactcheckedlistpanelfilter = EventHandler_GetFilter();   // this calls the user's program.
                    // The back-reference is set before Prepare so the filter can reach this panel
                    // while it builds itself.
                    compactcheckedlistpanelfilter.CheckedListPanel = this;
                    compactcheckedlistpanelfilter.Prepare();
                    }
                else
                    {
                    // The cast throws if the top-level control is not an ExtDesk_Form, and that
                    // exception goes to the catch below.
                    compactcheckedlistpanelfilter.formCreator = (ExtDesk_Form)this.TopLevelControl;    // in case the parent was disposed.
                    }

                // Drop-down style hosts the filter control in a new tool-strip drop-down, created
                // on every click and shown at the mouse position. The drop-down is then stored on
                // the filter object.
                if (UseDropDownStyleFilterButton)
                    {
                    ToolStripControlHost toolstripdropdownbutton;
                    // create a new item.
                    toolstripdropdownbutton = new ToolStripControlHost(compactcheckedlistpanelfilter);
                    toolstripdropdownbutton.Size = compactcheckedlistpanelfilter.Size;  // must be same size or more spacing is added, below.

                    ExtDesk_ToolStripDropDown toolstripdropdown;

                    toolstripdropdown = new ExtDesk_ToolStripDropDown(context);
                    // add the created item.         
                    toolstripdropdown.Items.Add(toolstripdropdownbutton);
                    toolstripdropdown.Show(Cursor.Position);

                    compactcheckedlistpanelfilter.ToolStripDropDown = toolstripdropdown;
                    }
                else
                    {
                    // Positions the dialog at the cursor and pulls it back onto the primary
                    // screen. For example, with the screen's right edge at 1920, the cursor at X
                    // 1800 and a width of 300, 2100 exceeds 1920, so X becomes 1920 - 300 - 10 =
                    // 1610 and Y moves down by this panel's height less 50.
                    compactcheckedlistpanelfilter.StartPosition = FormStartPosition.Manual;
                    Rectangle screenbounds = Screen.PrimaryScreen.Bounds;
                    Point point;

                    point = Cursor.Position;

                    if (point.X + compactcheckedlistpanelfilter.Width > screenbounds.Right)
                        {
                        point.X = screenbounds.Right - compactcheckedlistpanelfilter.Width - 10;
                        point.Y += Height;      // move down to a white spot.
                        point.Y -= 50;          // move a small amount up.
                        }

                    // If the dialog would run past the bottom edge, it is placed above the cursor
                    // with a 50-pixel margin. This takes the cursor's Y again and discards the
                    // downward shift made above.
                    if (point.Y + compactcheckedlistpanelfilter.Height > screenbounds.Bottom)
                        point.Y = Cursor.Position.Y - compactcheckedlistpanelfilter.Height - 50;    // move back up.

                    compactcheckedlistpanelfilter.StartLocation = point;

                    // The modal call blocks until the dialog closes, and the filter is then
                    // detached from its container form so the same object can be reopened on the
                    // next click.
                    compactcheckedlistpanelfilter.LaunchAsModalDialog();
                    compactcheckedlistpanelfilter.DetachFromContainerForm();
                    }
                }
            catch (Exception exception)
                {
                if (context.@global.ShutdownRequested_UnableToReconnect)
                    throw;

                ExtCore_Util.ProcessException_Core(context, exception);
                }
            finally
                {
                BypassItemCheckProcessing = false;
                }
            }
        //-------------------------------------------------------------------------

        public void OnClickNew (Object sender, EventArgs eventargs)
            {
            try
                {
                // The bypass flag is raised while the user's handler adds items. It is cleared in
                // finally regardless of MaintainItemCheckProcessing.
                BypassItemCheckProcessing = true;

                if (EventHandler_New != null)
                    EventHandler_New(sender, eventargs);
                }
            catch (Exception exception)
                {
                if (context.@global.ShutdownRequested_UnableToReconnect)
                    throw;

                ExtCore_Util.ProcessException_Core(context, exception);
                }
            finally
                {
                BypassItemCheckProcessing = false;
                }
            }
        //-------------------------------------------------------------------------

        public void OnClickRefresh (Object sender, EventArgs eventargs)
            {
            try
                {
                BypassItemCheckProcessing = true;

                // A registered handler takes precedence, and ActionRefresh runs only when none is
                // set.
                if (EventHandler_Refresh != null)
                    EventHandler_Refresh(sender, eventargs);
                else
                    ActionRefresh();
                }
            catch (Exception exception)
                {
                if (context.@global.ShutdownRequested_UnableToReconnect)
                    throw;

                ExtCore_Util.ProcessException_Core(context, exception);
                }
            finally
                {
                BypassItemCheckProcessing = false;
                }
            }
        //-------------------------------------------------------------------------

        public void OnClickSelectAll (Object sender, EventArgs eventargs)
            {
            if (!AllowSelectAll)
                return;     // if this checked list panel does not want this function.

            if (!MaintainItemCheckProcessing)
                BypassItemCheckProcessing = true;

            try
                {
                // The pending-check-all handler gets the count from GetPendingCheckAllCount and
                // can cancel by returning false. That return still passes through the finally
                // block, so the bypass flag is restored.
                if (EventHandler_PendingCheckAll != null)
                    {
                    Int32 pendingcheckallcount;

                    pendingcheckallcount = checkedlistbox.GetPendingCheckAllCount();

                    if (!EventHandler_PendingCheckAll(pendingcheckallcount))
                        return;
                    }

                checkedlistbox.CheckAll();

                // The count is recomputed in one go, because the per-item callbacks were bypassed
                // during CheckAll.
                CheckCount = GetCheckedItemCount();
                SetEnabledStatus();

                // In show-selected-only mode the view is rebuilt so that the newly checked items
                // appear.
                if (toolstripbuttonShowSelectedOnly != null && toolstripbuttonShowSelectedOnly.Checked)
                    ShowSelected();

                // Unlike clear all, this fires even when the count did not change, for example
                // when everything was already checked.
                if (EventHandler_CheckCountChanged != null)
                    EventHandler_CheckCountChanged(sender, eventargs);

                checkedlistbox.SelectedIndex = -1;  // to display blank line at the top.
                }
            finally
                {
                if (!MaintainItemCheckProcessing)
                    BypassItemCheckProcessing = false;
                }
            }
        //-------------------------------------------------------------------------

        public void OnClickShowSelectedOnly (Object sender, EventArgs eventargs)
            {
            // CheckOnClick has already flipped Checked before Click is raised, so Checked here is
            // the mode just chosen. ShowSelected and ShowAll restore the flag to true, and the
            // line at the end clears it.
            BypassItemCheckProcessing = true;

            if (toolstripbuttonShowSelectedOnly.Checked)
                ShowSelected();
            else
                ShowAll();

            SetEnabledStatus();
            SetCaptionLabel();

            BypassItemCheckProcessing = false;
            }
        //-------------------------------------------------------------------------

        public override void OnClickZoom_After ()
            {
            // Undoes OnClickZoom_Before. The tool strip is taken out of its panel before the panel
            // is moved to the end of Controls, and is put back afterwards.
            toolstripbuttonZoom.Enabled = true;
            toolstrippanel.Controls.Remove(toolstrip);
            Controls.Remove(toolstrippanel);
            Controls.Add(toolstrippanel);           //  put it last in the sequence, so it will be first in the tabindex sequence.
            toolstrippanel.Controls.Add(toolstrip);
            }
        //-------------------------------------------------------------------------

        public override void OnClickZoom_Before ()
            {
            // The zoom button stays disabled while the zoom is active and is re-enabled in
            // OnClickZoom_After.
            toolstripbuttonZoom.Enabled = false;
            }
        //---------------------------------------------------------------------------

        public void OnControlProperties (Object sender, EventArgs eventargs)
            {
            ExtDesk_Compact_PropertyGrid compact_propertygrid;
            ExtDesk_Form form_or_panel;

            // Reached only from the developer context menu. The cast expects the top-level control
            // to be an ExtDesk_Form, and the property grid opens modally on this panel and is
            // freed once it closes.
            form_or_panel = (ExtDesk_Form)TopLevelControl;

            compact_propertygrid = new ExtDesk_Compact_PropertyGrid(context, form_or_panel, this);
            compact_propertygrid.LaunchAsModalDialog();
            compact_propertygrid.FreeResources();
            }
        //---------------------------------------------------------------------------

        public void OnItemCheck_After (Object sender, ItemCheckEventArgs itemcheckeventargs)
            {
            if (BypassItemCheckProcessing)
                return;

            // CurrentValue is the state before the click. For example, with CheckCount at 2,
            // unchecking a checked item gives 1 and checking an unchecked one gives 3. Any state
            // other than Checked counts as becoming checked.
            if (itemcheckeventargs.CurrentValue == CheckState.Checked)  // it is changing to unchecked.
                {
                CheckCount--;

                // After an uncheck there is something left to select, so select all is re-enabled
                // if allowed. After a check there is something to clear, so clear all is enabled.
                if (AllowSelectAll)
                    toolstripbuttonSelectAll.Enabled = true;
                }
            else
                {
                CheckCount++;

                toolstripbuttonClearAll.Enabled = true;
                }

            // Here handlers receive the real sender and ItemCheckEventArgs, whereas CheckAll and
            // UnCheckAll pass nulls.
            if (EventHandler_CheckCountChanged != null)
                EventHandler_CheckCountChanged(sender, itemcheckeventargs);

            if (EventHandler_ItemCheck_After != null)
                EventHandler_ItemCheck_After(sender, itemcheckeventargs);
            }
        //-------------------------------------------------------------------------

        public void OnItemCheck_Before (Object sender, ItemCheckEventArgs itemcheckeventargs)
            {
            if (BypassItemCheckProcessing)
                return;

            // The veto hook runs first. If it sets NewValue equal to CurrentValue, the change is
            // treated as cancelled and the before-hook is skipped.
            if (EventHandler_ItemCheck != null)
                {
                EventHandler_ItemCheck(sender, itemcheckeventargs);

                if (itemcheckeventargs.NewValue == itemcheckeventargs.CurrentValue)
                    return;
                }

            if (EventHandler_ItemCheck_Before != null)
                EventHandler_ItemCheck_Before(sender, itemcheckeventargs);
            }
        //-------------------------------------------------------------------------

        public void Prepare ()
            {
            int intTop = 0;

            // Guards against running Prepare twice, since it creates and adds new child controls
            // each time.
            if (Stage != (int)ExtCore_CommonConsts.Stage.Preparation)
                throw new ExtCore_Exception("Prepare has already been performed.");

            Width = InitialWidth;
            Height = InitialHeight;

            if (ShowCaption)
                {
                labelCaption = new ExtDesk_Label(context);
                labelCaption.Width = Width;
                labelCaption.Height = 18;
                labelCaption.AnchorAllButBottom();
                labelCaption.BorderStyle = BorderStyle.Fixed3D;
                labelCaption.SetFontBold();
                labelCaption.TextAlign = ContentAlignment.MiddleCenter;
                Controls.Add(labelCaption);

                // The caption occupies the top 20 pixels and the panel grows by the same amount.
                // For example, with InitialHeight 120 the panel becomes 140, and the list starts
                // at 20 with height 140 - 20 = 120.
                intTop = labelCaption.Height + 2;
                Height += labelCaption.Height + 2;
                }

            checkedlistbox = new ExtDesk_CheckedListBox(context);
            checkedlistbox.Prepare();

            if (ShowFilterPanel)
                {
                checkedlistbox.Top = intTop;
                // The height starts as the full panel height and is reduced below by the caption
                // height when a caption is shown.
                checkedlistbox.Height = Height;

                labelFilter = new ExtDesk_Label(context);       // a spotter label which shows that we can expand to a filter panel.
                labelFilter.Text = "Filter";
                labelFilter.Top = intTop;
                labelFilter.Width = FilterWidth;
                labelFilter.Height = 18;
                labelFilter.TextAlign = ContentAlignment.MiddleCenter;
                labelFilter.BorderStyle = BorderStyle.Fixed3D;
                Controls.Add(labelFilter);

                panelFilter = new ExtDesk_Panel(context);       // a spotter panel for the filter.
                panelFilter.Top = labelFilter.Bottom;
                // The filter panel sits under its 18-pixel label and fills the remaining height.
                panelFilter.Height = Height - labelFilter.Height;
                panelFilter.Width = FilterWidth;

                // On the left side, the list starts just past the filter. On the right side, the
                // label and panel move to the right edge and the list stays at its default left
                // position.
                if (FilterLeftSide)
                    checkedlistbox.Left = FilterWidth + 2;
                else
                    {
                    labelFilter.Left = Width - FilterWidth;
                    panelFilter.Left = Width - FilterWidth;
                    }

                // The 27 pixels reserve room for the 25-pixel tool-strip panel plus a 2-pixel gap.
                // For example, with Width 200 and FilterWidth 140 the list is 200 - 27 - 140 - 2 =
                // 31 pixels wide.
                checkedlistbox.Width = Width - 27 - FilterWidth - 2;

                panelFilter.BorderStyle = BorderStyle.Fixed3D;
                Controls.Add(panelFilter);

                if (ShowCaption)
                    {
                    checkedlistbox.Height -= labelCaption.Height + 2;

                    if (ShowFilterPanel)
                        panelFilter.Height -= labelCaption.Height + 2;
                    }

                // The list stretches with the panel, while the filter panel stays pinned to its
                // own side.
                checkedlistbox.AnchorAllSides();

                if (FilterLeftSide)
                    panelFilter.AnchorAllButRight();
                else
                    {
                    labelFilter.AnchorRight();
                    panelFilter.AnchorAllButLeft();
                    }
                }
            else
                {
                checkedlistbox.Top = intTop;
                // Without a filter panel, only the 27 pixels for the tool strip and gap are
                // reserved.
                checkedlistbox.Width = Width - 27;
                checkedlistbox.Height = Height;

                if (ShowCaption)
                    checkedlistbox.Height -= labelCaption.Height + 2;

                checkedlistbox.AnchorAllSides();
                }

            Controls.Add(checkedlistbox);

            // Attaches the developer menu, if any, once the child controls exist.
            SetupContextMenu();

            // Stage is advanced before the subclass hook runs, so Prepare_User sees the
            // AfterPrepare stage.
            Stage = (int)ExtCore_CommonConsts.Stage.AfterPrepare;

            Prepare_User();
            }
        //---------------------------------------------------------------------------

        public virtual void Prepare_User ()
            {
            }
        //---------------------------------------------------------------------------

        public void PrepareAfter ()
            {
            // PrepareAfter must follow Prepare, because it uses checkedlistbox, and it may run
            // only once.
            if (Stage == (int)ExtCore_CommonConsts.Stage.Preparation)
                throw new ExtCore_Exception("Prepare has not been issued.");

            if (Stage == (int)ExtCore_CommonConsts.Stage.AfterPrepareAfter)
                throw new ExtCore_Exception("PrepareAfter has already been issued.");


            checkedlistbox.PrepareAfter();

            // The 25-pixel vertical strip is placed 2 pixels right of the list at the same top and
            // height, filling the 27 pixels Prepare reserved.
            toolstrippanel = new ExtDesk_ToolStripPanel(context);
            toolstrippanel.Orientation = Orientation.Vertical;
            toolstrippanel.Width = 25;
            toolstrippanel.Height = checkedlistbox.Height;
            toolstrippanel.Top = checkedlistbox.Top;
            toolstrippanel.Left = checkedlistbox.Right + 2;
            toolstrippanel.AnchorAllButLeft();
            Controls.Add(toolstrippanel);

            toolstrip = new ExtDesk_ToolStrip(context);
            toolstrip.GripStyle = ToolStripGripStyle.Hidden;
            toolstrip.Height = toolstrippanel.Height;   // set these, make it fit the container.
            toolstrip.Width = toolstrippanel.Width;     // set these, make it fit the container.
            toolstrip.AnchorAllSides();
            toolstrippanel.Controls.Add(toolstrip);

            // Drop-down style opens the filter from DropDownOpening, whereas a plain button opens
            // it on Click. Both call OnClickFilter.
            if (ShowFilterButton)
                {
                if (UseDropDownStyleFilterButton)
                    {
                    toolstripdropdownbuttonFilter = toolstrip.AddDropDownButton(null, "Filter list");
                    toolstripdropdownbuttonFilter.Image = ExtDesk_Icon.filter16;
                    toolstripdropdownbuttonFilter.DropDownOpening += new EventHandler(OnClickFilter);
                    }
                else
                    toolstripbuttonFilter = toolstrip.AddButton(null, "Filter list", ExtDesk_Icon.filter16, new EventHandler(OnClickFilter));
                }

            // Select all and clear all are always created. SetEnabledStatus and OnItemCheck_After
            // dereference them, so those need PrepareAfter to have run.
            toolstripbuttonSelectAll = toolstrip.AddButton(null, SelectAllToolTipMessage, ExtDesk_Icon.select_all_16, new EventHandler(OnClickSelectAll));
            toolstripbuttonClearAll = toolstrip.AddButton(null, "Clear all", ExtDesk_Icon.cleanup16, new EventHandler(OnClickClearAll));

            if (ShowZoomButton)
                toolstripbuttonZoom = toolstrip.AddButton(null, "Expand this list into a larger pop-up form", ExtDesk_Icon.search16, new EventHandler(OnClickZoom));

            if (ShowSelectedOnlyButton)
                {
                toolstripbuttonShowSelectedOnly = toolstrip.AddButton(null, "Show selected only", ExtDesk_Icon.select16, new EventHandler(OnClickShowSelectedOnly));
                toolstripbuttonShowSelectedOnly.CheckOnClick = true;
                }

            // The New and Refresh buttons depend on handlers already being set at this point, so
            // register them before calling PrepareAfter.
            if (EventHandler_New != null)
                toolstripbuttonNew = toolstrip.AddButton(null, "Add a new item to list", ExtDesk_Icon.plus16, new EventHandler(OnClickNew));

            if (ShowRefreshButton || EventHandler_Refresh != null)
                toolstripbuttonRefresh = toolstrip.AddButton(null, "Refresh list", ExtDesk_Icon.refresh_square16, new EventHandler(OnClickRefresh));

            SetEnabledStatus();
            // Seeds the running count from items already loaded, before the item-check callbacks
            // start adjusting it.
            CheckCount = GetCheckedItemCount();

            // The callbacks are hooked only now, so item checks made during loading before this
            // point do not change CheckCount.
            checkedlistbox.RegisterItemCheckUser_Before(new ItemCheckEventHandler(OnItemCheck_Before));
            checkedlistbox.RegisterItemCheckUser_After(new ItemCheckEventHandler(OnItemCheck_After));

            PrepareAfter_User();

            // Stage is set after the subclass hook, so an exception in PrepareAfter_User leaves
            // the stage at AfterPrepare.
            Stage = (int)ExtCore_CommonConsts.Stage.AfterPrepareAfter;
            }
        //---------------------------------------------------------------------------

        public virtual void PrepareAfter_User ()
            {
            }
        //-------------------------------------------------------------------------

        public void RefreshFromList (List<String> listStrings)
            {
            checkedlistbox.RefreshFromList(listStrings);
            }
        //---------------------------------------------------------------------------

        public void RefreshFromListBoxItemList (ExtCore_ArrayList arraylist)
            {
            checkedlistbox.RefreshFromListBoxItemList(arraylist);
            }
        //-------------------------------------------------------------------------

        public void RegisterCheckedCountChanged (EventHandler eventhandler)
            {
            // Multicast: each call adds another subscriber, and every subscriber runs when the
            // count changes.
            EventHandler_CheckCountChanged += eventhandler;
            }
        //-------------------------------------------------------------------------

        public void RegisterGetFilter (ExtCore_Delegate_GetCheckedListPanelFilter delegategetcheckedlistpanelfilter)
            {
            // Because this uses +=, several factories can be attached, and invoking the delegate
            // then returns the object from the last one.
            EventHandler_GetFilter += delegategetcheckedlistpanelfilter;
            }
        //---------------------------------------------------------------------------

        public void RegisterItemCheck_Legacy (ItemCheckEventHandler itemcheckeventhandler)
            {
            // The legacy registrations both route to the after-hook and share its
            // single-subscriber rule.
            RegisterItemCheckUser_After(itemcheckeventhandler);
            }
        //-------------------------------------------------------------------------

        public void RegisterItemCheckUser_After (ItemCheckEventHandler itemcheckeventhandler)
            {
            // Allows only one after-hook. A second registration throws, and Dispose is the only
            // code here that clears it.
            if (EventHandler_ItemCheck_After != null)
                throw new ExtCore_Exception();

            EventHandler_ItemCheck_After += itemcheckeventhandler;
            }
        //-------------------------------------------------------------------------

        public void RegisterItemCheckUser_Before (ItemCheckEventHandler itemcheckeventhandler)
            {
            // Allows only one before-hook. A second registration throws.
            if (EventHandler_ItemCheck_Before != null)
                throw new ExtCore_Exception();

            EventHandler_ItemCheck_Before += itemcheckeventhandler;
            }
        //-------------------------------------------------------------------------

        public void RegisterItemCheckUser_Legacy (ItemCheckEventHandler itemcheckeventhandler)
            {
            RegisterItemCheckUser_After(itemcheckeventhandler);
            }
        //-------------------------------------------------------------------------

        public void RegisterNew (EventHandler eventhandler)
            {
            // Multicast. To get the New button, the handler must be present when PrepareAfter
            // runs.
            EventHandler_New += eventhandler;
            }
        //-------------------------------------------------------------------------

        public void RegisterRefresh (EventHandler eventhandler)
            {
            EventHandler_Refresh += eventhandler;
            }
        //-------------------------------------------------------------------------

        public void Reset ()
            {
            // Leaves show-selected-only mode by showing every row first and then unticking the
            // button. Setting Checked from code does not raise Click, so OnClickShowSelectedOnly
            // does not run.
            if (toolstripbuttonShowSelectedOnly != null)
                {
                if (toolstripbuttonShowSelectedOnly.Checked)
                    {
                    ShowAll();
                    toolstripbuttonShowSelectedOnly.Checked = false;
                    }
                }
            }
        //-------------------------------------------------------------------------

        /// <summary>
        /// This will undo the effects of "Checkpoint".  It will set the list back to when the checkpoint 
        /// was set.  This will clear out any hidden flags or work that was done since the last checkpoint.
        /// </summary>
        public override void Restore ()
            {
            checkedlistbox.Restore();
            // Re-synchronizes the running count with the list box after the rollback.
            CheckCount = CheckedItemCount;

            if (ShowFilterPanel)
                panelFilter.Restore();

            if (ShowFilterButton)
                {
                // The filter object is freed and dropped, so the next OnClickFilter asks
                // EventHandler_GetFilter for a new one.
                if (compactcheckedlistpanelfilter != null)
                    {
                    compactcheckedlistpanelfilter.FreeResources();
                    compactcheckedlistpanelfilter = null;

                    if (toolstripbuttonFilter != null)
                        toolstripbuttonFilter.Checked = false;
                    }
                }

            if (ShowSelectedOnlyButton)
                {
                if (toolstripbuttonShowSelectedOnly != null)
                    {
                    // Only the toggle is turned off here. ShowAll is not called, so the visible
                    // rows are whatever the list box's own Restore produced.
                    toolstripbuttonShowSelectedOnly.Checked = false;
                    }
                }

            SetCaptionLabel();
            }
        //---------------------------------------------------------------------------

        public void RestoreSecondary ()
            {
            checkedlistbox.RestoreSecondary();
            }
        //-------------------------------------------------------------------------

        public void SetCaptionLabel ()
            {
            Boolean flgFiltered = false;

            if (!ShowCaption)
                return;

            // Caption is read from the base panel. Without a caption text, the label keeps
            // whatever it showed before.
            if (Caption == null)
                return;

            if (compactcheckedlistpanelfilter != null)
                {
                if (compactcheckedlistpanelfilter.IsFilterActive())
                    flgFiltered = true;
                }

            if (ShowSelectedOnlyMode)
                flgFiltered = true;

            // For example, a caption "Regions" with 3 visible rows out of 10 becomes "Regions [ 3
            // of 10 ]".
            if (flgFiltered)
                labelCaption.Text = Caption + " [ " + Items.Count.ToString() + " of " + FullList.Count.ToString() + " ]";
            else
                labelCaption.Text = Caption;
            }
        //---------------------------------------------------------------------------

        /// <summary>
        /// This is meant to be overridden.  It will call the routine to set, or unset, the check mark
        /// on the compact filter button.  The default action will always unset. 
        /// </summary>
        public virtual void SetCheckedStatus ()
            {
            // Only a plain filter button is updated. With drop-down style, toolstripbuttonFilter
            // is null and nothing changes. Otherwise the button is checked only while a filter
            // object exists and reports itself active.
            if (toolstripbuttonFilter != null)
                {
                if (compactcheckedlistpanelfilter == null)
                    toolstripbuttonFilter.Checked = false;
                else
                    toolstripbuttonFilter.Checked = compactcheckedlistpanelfilter.IsFilterActive();
                }
            }
        //-------------------------------------------------------------------------

        /// <summary>
        /// Set the buttons for select all and clear all.  Select All is only set if "AllowSelectAll" is true.  
        /// Clear All is always set.
        /// </summary>
        public void SetEnabledStatus ()
            {
            // Neither button depends on the current check count. Both are dereferenced, so this
            // needs PrepareAfter to have created them.
            if (AllowSelectAll)
                toolstripbuttonSelectAll.Enabled = true;
            else
                toolstripbuttonSelectAll.Enabled = false;

            toolstripbuttonClearAll.Enabled = true;
            }
        //-------------------------------------------------------------------------

        public void SetFilterOutFlags ()
            {
            checkedlistbox.SetFilterOutFlags();
            }
        //-------------------------------------------------------------------------

        /// <summary>
        /// Set the flgChecked on the full item with the corresponding Id.  Return true if the item was found otherwise false.
        /// This does not make any alteration to the "Items".
        ///
        /// </summary>
        public Boolean SetFullChecked (int intId,
                                       bool flgChecked)
            {
            return checkedlistbox.SetFullChecked(intId, flgChecked);
            }
        //---------------------------------------------------------------------------

        public void SetItemChecked (int intIndex,
                                    Boolean flgValue)
            {
            checkedlistbox.SetItemChecked(intIndex, flgValue);
            }
        //-------------------------------------------------------------------------

        /// <summary>
        /// Create the empty context menu strip and set it to the panel.  See "CreateContextMenuStrip" for adding the 
        /// menu items.
        /// </summary>
        public void SetupContextMenu ()
            {
            if (context.@global.Developer)
                this.SetContextMenuStrip(CreateContextMenuStrip());
            }
        //---------------------------------------------------------------------------

        public void SetUserRegistryBool (int intKey)
            {
            int intI;
            ExtDesk_ListBoxItem listboxitem;

            // Walks FullList, so rows hidden by a filter or by show-selected-only are included.
            // Only items whose Checked differs from the value saved at the last Checkpoint are
            // written, keyed by intKey and the item ID. For example, item 7 unchecked at the
            // checkpoint and checked now writes true for 7.
            for (intI = 0; intI < FullList.Count; intI++)
                {
                listboxitem = (ExtDesk_ListBoxItem)FullList[intI];

                if (listboxitem.Checked != listboxitem.Checkpoint_Checked)
                    ExtCore_User.SetRegistryBool(context, intKey, listboxitem.ID, listboxitem.Checked);
                }
            }
        //---------------------------------------------------------------------------

        /// <summary>
        /// Force a show.  If "ShowSelectedOnlyMode", then call "ShowSelectedOnlyMode".  Otherwise call "ShowAll".
        /// </summary>
        public void Show ()
            {
            Boolean flgShowSelected = false;

            // Without a show-selected-only button, this always falls through to ShowAll.
            if (toolstripbuttonShowSelectedOnly != null && toolstripbuttonShowSelectedOnly.Checked)
                flgShowSelected = true;

            if (flgShowSelected)
                ShowSelected();
            else
                ShowAll();
            }
        //---------------------------------------------------------------------------

        public void ShowAll ()
            {
            // The caller's bypass state is saved and put back rather than cleared, so a caller
            // that raised the flag itself, such as OnClickSelectAll, keeps it raised.
            Boolean flgBypassState = BypassItemCheckProcessing;

            BypassItemCheckProcessing = true;

            checkedlistbox.ShowAll();
            SetCaptionLabel();

            BypassItemCheckProcessing = flgBypassState;
            }
        //---------------------------------------------------------------------------

        public void ShowSelected ()
            {
            // Same save-and-restore of the bypass flag as ShowAll, around the switch to showing
            // only checked rows.
            Boolean flgBypassState = BypassItemCheckProcessing;

            BypassItemCheckProcessing = true;

            checkedlistbox.ShowSelected();
            SetCaptionLabel();

            BypassItemCheckProcessing = flgBypassState;
            }
        //---------------------------------------------------------------------------

        public void UnCheckAll ()
            {
            // Unlike OnClickClearAll, this does not recompute CheckCount, compare old and new
            // counts, or clear the view in show-selected-only mode. It fires the count-changed
            // event with null arguments every time.
            checkedlistbox.UnCheckAll();

            if (EventHandler_CheckCountChanged != null)
                EventHandler_CheckCountChanged(null, null);
            }
        //---------------------------------------------------------------------------

        public ExtDesk_ListBoxItem UnCheckId (int intId)
            {
            return checkedlistbox.UnCheckId(intId);
            }
        }
    //======================================================================
    }      //  namespace ExtDeskNet
