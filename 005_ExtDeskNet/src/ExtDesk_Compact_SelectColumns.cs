/*
 * Builds a dialog where the user picks columns from a chosen table and from the tables joined to
 * it, with one checked column list per table. Selecting a table in ctlTables calls LoadJoinTree.
 * With no joins it builds a single column panel. Otherwise it walks the join list recursively,
 * creating one panel per table, attaching it to a tree node and showing only the panel of the
 * selected node. Every panel is kept in GroupPanelColumnsList, so check counts and checked items
 * are summed across all tables. The Process button is enabled only while at least one column is
 * checked, and check requests first pass the 200-column limit tests.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Threading.Tasks;
using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_Compact_SelectColumns : ExtDesk_Panel_Process
    {
        //
        // Public Fields
        //

        public ExtCore_ArrayList GroupPanelColumnsList { get; set; }
        public ExtCore_DataTable DatatableFormat { get; set; }
        /// <summary>
        /// Refers to the panel of the table whose columns are being shown; LoadJoinTree and
        /// OnSelect_Join reassign it.
        /// </summary>
        public ExtDesk_GroupPanel_GeneralExport_Columns GroupPanelColumns { get; set; }
        public ExtDesk_ListBox ctlTables { get; set; }
        public ExtDesk_Panel PanelColumns { get; set; }
        /// <summary>
        /// Set from the Tag of the selected list item; ActionCancel also uses it to stop a load
        /// that is running.
        /// </summary>
        public ExtCore_SqlTable sqltableCurrent { get; set; }
        public ExtDesk_TreeView ctlJoin { get; set; }
        /// <summary>
        /// The count compared against the 200-column limit; the two limit checks read it but never
        /// change it.
        /// </summary>
        public int NumberColumnsAlreadyExisting { get; set; }

        //
        // Constructors
        //

        public ExtDesk_Compact_SelectColumns(ExtCore_Context context, Control controlOwner)
            : base(context, controlOwner)
        {
            WindowId = 52792;
            WindowPreferenceVersion = 1;
            // Created empty here so that Dispose, GetCheckCount and GetCheckedItems can iterate it
            // before any table has been selected.
            GroupPanelColumnsList = new ExtCore_ArrayList(context);
        }

        //
        // Public Methods
        //

        public override async Task<int> ActionCancel()
        {
            if (Button_Process.Extension.Processing)  // currently processing --- cancel running process
            {
                // This only signals the load to stop; the dialog stays open because the method
                // returns before StandardCancel.
                sqltableCurrent.CancelLoad = true;
                return 0;
            }

            StandardCancel();
            return 0;
        }

        public override DialogResult ActionProcess(object sender, EventArgs evArgs)
        {
            Button_Cancel.Extension.PerformLockProcessing = false;
            Button_Process.Enabled = false;
            try
            {
            }
            finally
            {
                Button_Cancel.Extension.PerformLockProcessing = true;
                Button_Process.Enabled = true;
            }
            return DialogResult.OK;
        }

        /// <summary>
        /// Handler attached to EventHandler_AllowFurtherChecks on each panel's list box; returning
        /// false refuses the check. The test is strictly greater than 200, so a count of exactly
        /// 200 still passes.
        /// </summary>
        public bool AllowFurtherChecks()
        {
            // We limit the number of columns that can be requested in a general export. 
            // The following limit works with the currently used Generic Class which was pre-declared with 200 columns.  
            // Increasing this limit would require the Generic Class to be extended (declared with > 200 columns).  

            if (NumberColumnsAlreadyExisting > 200)
            {
                ExtDesk_Util.DisplayError("A maximum of 200 columns can be selected for display.  ");
                return false;
            }

            return true;
        }


        /// <summary>
        /// Handler for EventHandler_PendingCheckAll, where intCount is the number of columns the
        /// Check-All would add. Example: 190 existing plus 15 gives 205, which is refused; 190 plus
        /// 10 gives 200, which is allowed.
        /// </summary>
        public bool AllowFurtherChecks_CheckAll(int intCount)
        {
            // If user is using the CHECK ALL button

            // We limit the number of columns that can be requested in a general export. 
            // The following limit works with the currently used Generic Class which was pre-declared with 200 columns.  
            // Increasing this limit would require the Generic Class to be extended (declared with > 200 columns).  

            if (NumberColumnsAlreadyExisting + intCount > 200)
            {
                ExtDesk_Util.DisplayError(string.Concat("A maximum of 200 columns can be selected for display.  ",
                                                 "The Check-All function would cause the column count to exceed this limit, and so cannot be used. ",
                                                 "You can however select individual columns up to the limit.  "));
                return false;
            }

            return true;
        }


        /// <summary>
        /// Lays out two columns on a Columns tab: the left holds the sorted table list above the
        /// join tree, and the right holds PanelColumns, which shows one column panel at a time. The
        /// panel created here is only a placeholder; it is never added to GroupPanelColumnsList,
        /// and selecting a table clears PanelColumns and replaces it.
        /// </summary>
        public void CreatePage_Columns(ExtDesk_TabControl tabcontrol)
        {
            ExtDesk_GroupPanel groupPanel;

            ExtDesk_TabPage tabpage = tabcontrol.CreateTabPage("Columns");

            ExtDesk_Layout layout = tabpage.OpenLayout();
            layout.OpenColumn();
            layout.y = layout.y + 5;
            groupPanel = layout.OpenGroupPanel("Table", ExtDesk_Icon.table24, 300, 150);
            layout.y = layout.y + 5;
            ctlTables = layout.CreateListBox(230, 130);
            // Changing the selected table rebuilds the join tree and every column panel.
            ctlTables.RegisterSelectedIndexChanged(OnSelectedIndexChanged_Table);
            ctlTables.AnchorAllSides();
            ctlTables.Sorted = true;
            layout.NewLine();
            layout.CloseGroupPanel();
            groupPanel.HeaderOnly = true;
            groupPanel.AnchorAllButRight();

            layout.y = layout.y + 5;
            groupPanel = layout.OpenGroupPanel("Joined Tables", ExtDesk_Icon.connect24, 300, 156);
            layout.y = layout.y + 5;
            ctlJoin = layout.CreateTreeView(230, 126);
            ctlJoin.LinkOnSingleClick = true;
            layout.CloseGroupPanel();
            groupPanel.HeaderOnly = true;
            groupPanel.AnchorBottomLeft();

            layout.CloseColumn();

            layout.OpenColumn();
            layout.y = layout.y + 5;
            PanelColumns = layout.CreatePanel(400, 320);
            PanelColumns.AnchorAllSides();
            GroupPanelColumns = new ExtDesk_GroupPanel_GeneralExport_Columns(context, PanelColumns.Width, PanelColumns.Height);
            PanelColumns.Controls.Add(GroupPanelColumns);
            GroupPanelColumns.Prepare();

            layout.NewLine();
            layout.CloseColumn();

            tabpage.CloseLayout();
        }

        /// <summary>
        /// Panels taken out of PanelColumns by Controls.Clear are no longer children of this form,
        /// so they are disposed explicitly from GroupPanelColumnsList rather than through the
        /// control tree.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (IsDisposed)
                return;

            if (disposing)
            {
                foreach (ExtDesk_GroupPanel_GeneralExport_Columns x in (ArrayList)GroupPanelColumnsList)
                {
                    x.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sums CheckCount over every table's panel, not only the visible one; for example, 3
        /// checked in the root table and 2 in a joined table give 5.
        /// </summary>
        public int GetCheckCount()
        {
            int intAccum;
            ExtDesk_GroupPanel_GeneralExport_Columns groupPanelColumns;

            intAccum = 0;
            for (int i = 0; i < ((ArrayList)GroupPanelColumnsList).Count; i++)
            {
                groupPanelColumns = (ExtDesk_GroupPanel_GeneralExport_Columns)((ArrayList)GroupPanelColumnsList)[i];
                intAccum = intAccum + groupPanelColumns.ctlColumns.CheckCount;
            }
            return intAccum;
        }


        /// <summary>
        /// Concatenates each panel's checked items in list order, which is the root table first and
        /// then the joined tables in the depth-first order in which LoadJoinTree added them.
        /// </summary>
        public ExtCore_ArrayList GetCheckedItems()
        {
            ExtCore_ArrayList arraylist_new;
            ExtCore_ArrayList arraylist_2;
            ExtDesk_GroupPanel_GeneralExport_Columns groupPanelColumns;

            arraylist_new = new ExtCore_ArrayList(context);
            for (int i = 0; i < ((ArrayList)GroupPanelColumnsList).Count; i++)
            {
                groupPanelColumns = ((ExtDesk_GroupPanel_GeneralExport_Columns)((ArrayList)GroupPanelColumnsList)[i]);
                arraylist_2 = groupPanelColumns.ctlColumns.GetCheckedItems();
                arraylist_new.AddArrayList(arraylist_2);
            }
            return arraylist_new;
        }

        /// <summary>
        /// Creates the table's property descriptors, virtual ones included, then adds each field
        /// that passes the stacked filters below, and shows the list once the loop ends.
        /// </summary>
        private void LoadColumns(ExtCore_SqlTable sqltable, ExtDesk_CheckedListPanel checkedlistpanel)
        {
            sqltable.CreatePropertyDescriptorsIncludingVirtual();
            ExtCore_DescObj descobj;
            for (int i = 0; i < sqltable.FieldList.Count; i++)
            {
                descobj = sqltable.FieldList[i];

                // The first filter drops hidden fields, fields with a nonzero GroupTableId, fields
                // marked to skip on select-all, image fields and names starting with Misc, Reuse
                // or Retired_. Names starting with UserVirtual pass only for the two column ids
                // listed.
                if (!descobj.Hidden && descobj.GroupTableId == 0 && !descobj.SkipWhenSelectingAll
                    && !(descobj is ExtCore_DescImage) && !descobj.DisplayName.StartsWith("Misc") && !descobj.DisplayName.StartsWith("Reuse")
                    && !descobj.DisplayName.StartsWith("Retired_")
                    && (!descobj.DisplayName.StartsWith("UserVirtual") || descobj.ColumnId == 52777 || descobj.ColumnId == 52773))  // special virtual columns that need to be included in SelectColumns
                    
                    // do not display "legacy"(obsolete/old) columns in the column selection; if they are already in the saved preference list 
                    //     they will still be displayed in the output grid
                    if (!descobj.Legacy && !descobj.Retired && !descobj.Depricate && context.global.FilterDescriptor(sqltable, descobj))
                    {
                        // and agency encrypted table column                        
                        if (!(descobj is ExtCore_DescString && ((ExtCore_DescString)descobj).Encrypt))
                        {
                            // Only add columns allowed by the security constraints in this particular form
                            if (descobj.IsDerived && (
                                (descobj is ExtCore_DescDecimal || descobj is ExtCore_DescInteger)
                                    && (descobj.SupportsUserFilter || (descobj.AllowDerivationUpdate))))
                            {
                                // Reached only by derived decimal or integer fields that support
                                // user filtering or allow derivation update, that are not legacy,
                                // retired or deprecated, that FilterDescriptor accepts, and that
                                // are not encrypted strings.
                                checkedlistpanel.AddFullInSequence(descobj.DisplayLabel, descobj.ColumnId, descobj, false);
                            }

                        }
                    }
            }
            checkedlistpanel.ShowAll();
        }

        /// <summary>
        /// Rebuilds the tree and the panel list for sqltableCurrent. The list is cleared first so a
        /// previously selected table's panels no longer count toward checks. With no joins the tree
        /// is disabled and one panel is shown directly; otherwise the recursive overload builds the
        /// nodes and the root node's panel is shown.
        /// </summary>
        public void LoadJoinTree()
        {
            ctlJoin.Nodes.Clear();
            ((ArrayList)GroupPanelColumnsList).Clear();

            if (sqltableCurrent.JoinList.Count == 0)
            {
                ctlJoin.Enabled = false;
                GroupPanelColumns = new ExtDesk_GroupPanel_GeneralExport_Columns(context, PanelColumns.Width, PanelColumns.Height);
                GroupPanelColumns.sqltable = sqltableCurrent;
                PanelColumns.Controls.Add(GroupPanelColumns);
                GroupPanelColumns.Prepare();
                // These three handlers match the ones wired in the recursive overload, so the 200
                // limit and the Process button state apply to this single panel too.
                GroupPanelColumns.ctlColumns.checkedlistbox.EventHandler_AllowFurtherChecks += AllowFurtherChecks;
                GroupPanelColumns.ctlColumns.EventHandler_PendingCheckAll += AllowFurtherChecks_CheckAll;
                GroupPanelColumns.ctlColumns.RegisterCheckedCountChanged(OnCheckCountChanged);

                LoadColumns(sqltableCurrent, GroupPanelColumns.ctlColumns);
                GroupPanelColumns.ctlColumns.SetEnabledStatus();
                ((ArrayList)GroupPanelColumnsList).Add(GroupPanelColumns);

                GroupPanelColumns.ctlColumns.RegisterItemCheckUser_Before(OnItemCheck_Before);
                GroupPanelColumns.ctlColumns.RegisterItemCheckUser_After(OnItemCheck_After);
            }
            else
            {
                ctlJoin.Enabled = true;

                ExtDesk_TreeNode treenode;
                treenode = LoadJoinTree(sqltableCurrent, ctlJoin.Nodes);
                ctlJoin.SelectedNode = treenode;
                // The recursive overload leaves PanelColumns empty, so the root table's panel,
                // stored on its node, is added here.
                PanelColumns.Controls.Add((ExtDesk_GroupPanel)treenode.TagAlternate2);
            }
        }

        /// <summary>
        /// Creates one node and one column panel for sqltable, appends both, then recurses into
        /// each joined table and returns this table's node.
        /// </summary>
        public ExtDesk_TreeNode LoadJoinTree(ExtCore_SqlTable sqltable, TreeNodeCollection treenodecollection)
        {
            ExtCore_SqlJoin sqljoin;
            ExtDesk_TreeNode treenode;

            treenode = new ExtDesk_TreeNode(context);
            treenode.Text = sqltable.DisplayName;
            treenode.ImageIndex = ctlJoin.AddImageIfNeeded(ExtDesk_Icon.table16);
            // GroupPanelColumns serves as the working variable here; the recursive calls below
            // overwrite it, so this panel is kept in a local and restored afterwards.
            GroupPanelColumns = new ExtDesk_GroupPanel_GeneralExport_Columns(context, PanelColumns.Width, PanelColumns.Height);
            ExtDesk_GroupPanel_GeneralExport_Columns grouppanelColumns_keep = GroupPanelColumns;
            GroupPanelColumns.sqltable = sqltable;
            // The panel sits in PanelColumns only while Prepare runs; PanelColumns is then emptied
            // so that no panel is shown until one is selected.
            PanelColumns.Controls.Add(GroupPanelColumns);
            GroupPanelColumns.Prepare();
            GroupPanelColumns.Text = string.Concat("Columns [", sqltable.DisplayName, "]");
            PanelColumns.Controls.Clear();
            GroupPanelColumns.ctlColumns.checkedlistbox.EventHandler_AllowFurtherChecks += AllowFurtherChecks;
            GroupPanelColumns.ctlColumns.EventHandler_PendingCheckAll += AllowFurtherChecks_CheckAll;
            GroupPanelColumns.ctlColumns.RegisterCheckedCountChanged(OnCheckCountChanged);

            // Tag holds the selection callback, TagAlternate the table and TagAlternate2 this
            // table's panel; OnSelect_Join and LoadJoinTree() read the panel back from
            // TagAlternate2.
            treenode.Tag = new ExtDesk_Delegate_TreeNode(OnSelect_Join);
            treenode.TagAlternate = sqltable;
            treenode.TagAlternate2 = GroupPanelColumns;
            LoadColumns(sqltable, GroupPanelColumns.ctlColumns);
            GroupPanelColumns.ctlColumns.SetEnabledStatus();
            ((ArrayList)GroupPanelColumnsList).Add(GroupPanelColumns);
            treenodecollection.Add(treenode);
            GroupPanelColumns.ctlColumns.RegisterItemCheckUser_Before(OnItemCheck_Before);
            GroupPanelColumns.ctlColumns.RegisterItemCheckUser_After(OnItemCheck_After);

            // Each joined table gets its own node under this one, so panels enter
            // GroupPanelColumnsList in pre-order, for example root, join A, A's own joins, then
            // join B.
            for (int i = 0; i < sqltable.JoinList.Count; i++)
            {
                sqljoin = sqltable.JoinList[i];
                LoadJoinTree(sqljoin.sqltable, treenode.Nodes);
            }
            GroupPanelColumns = grouppanelColumns_keep;
            // Only nodes that have children are expanded.
            if (sqltable.JoinList.Count != 0)
            {
                treenode.Expand();
            }
            return treenode;
        }

        /// <summary>
        /// The table is stored as the item's tag, which OnSelectedIndexChanged_Table casts back to
        /// ExtCore_SqlTable.
        /// </summary>
        public void LoadTables_Single(ExtCore_SqlTable sqltable)
        {
            ctlTables.Add(sqltable.DisplayName, null, 0, sqltable);
        }

        /// <summary>
        /// Registered on every panel, so checking a single column in any table's panel enables
        /// Process, and unchecking the last column anywhere disables it.
        /// </summary>
        public void OnCheckCountChanged(object sender, EventArgs eventargs)
        {
            if (GetCheckCount() == 0)
            {
                Button_Process.Enabled = false;
            }
            else
            {
                Button_Process.Enabled = true;
            }
        }

        public void OnItemCheck_After(object sender, ItemCheckEventArgs itemcheckeventargs)
        {
            ExtDesk_CheckedListBox checkedlistbox;

            checkedlistbox = (ExtDesk_CheckedListBox)sender;
        }

        public void OnItemCheck_Before(object sender, ItemCheckEventArgs itemcheckeventargs)
        {
            ExtDesk_CheckedListBox checkedlistbox;

            checkedlistbox = (ExtDesk_CheckedListBox)sender;
        }


        /// <summary>
        /// Called through the delegate stored in each node's Tag. It swaps the shown panel for the
        /// node's stored panel and sizes it to PanelColumns both before and after adding it,
        /// logging the size each time. Check state is kept because the panel is reused rather than
        /// rebuilt.
        /// </summary>
        public virtual void OnSelect_Join(ExtDesk_TreeNode treenode)
        {
            PanelColumns.Controls.Clear();
            GroupPanelColumns = (ExtDesk_GroupPanel_GeneralExport_Columns)treenode.TagAlternate2;
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - grouppanelColumns.Width-" + GroupPanelColumns.Width + " - grouppanelColumns.Height-" + GroupPanelColumns.Height);
            GroupPanelColumns.Width = PanelColumns.Width;
            GroupPanelColumns.Height = PanelColumns.Height;
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - grouppanelColumns.Width-" + GroupPanelColumns.Width + " - grouppanelColumns.Height-" + GroupPanelColumns.Height);
            PanelColumns.Controls.Add(GroupPanelColumns);
            GroupPanelColumns.Width = PanelColumns.Width;
            GroupPanelColumns.Height = PanelColumns.Height;
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - grouppanelColumns.Width-" + GroupPanelColumns.Width + " - grouppanelColumns.Height-" + GroupPanelColumns.Height);
        }

        public void OnSelectedIndexChanged_Table(object sender, EventArgs evArgs)
        {
            ExtDesk_ListBoxItem listboxitem;

            listboxitem = ctlTables.GetItem();
            sqltableCurrent = (ExtCore_SqlTable)listboxitem.Tag;
            // Removes the previous table's panel before LoadJoinTree shows the new one.
            PanelColumns.Controls.Clear();
            LoadJoinTree();
            // Process stays disabled after the rebuild until OnCheckCountChanged enables it again.
            Button_Process.Enabled = false;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Column Selection";
            SupportsResizing = true;
            layout.OpenSection();

            // The tab control fills the resizable section at 700 by 340, and CreatePage_Columns
            // fills its only page.
            var tabcontrol = new ExtDesk_TabControl(context);
            tabcontrol.AnchorAllSides();
            layout.PlaceControl(tabcontrol, 700, 340);

            CreatePage_Columns(tabcontrol);

            layout.CloseSection();

            // select the first table, cause this form chosen to be opened only with a single table selected in table-list
            if (ctlTables.Items.Count == 1)
                ctlTables.SelectedIndex = 0;
        }

        public override void PrepareControls_After()
        {
            SetControlsEnableState();
        }

        public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
        {
        }

        public void SetControlsEnableState()
        {
        }
    }
}
