/*
 * Shows an attribute tree in a grid with an Include checkbox per item, lets the user tick leaf
 * attributes, and writes one assignment row per ticked leaf. Prepare configures the grid, creates
 * the columns and then calls BuildTree, which walks the attribute table from the top-level rows
 * down through each folder's children. OnCellValueChanged keeps each parent's checked-child
 * counter in step with its children and raises the update delegate, and Insert later reads the
 * same Include cells to write the rows. The CellFormatting flag is shared between the handler and
 * UnCheckAll so that bulk or programmatic changes don't re-enter the handler.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_TreeGridUnit_Attribute_CreateNew : ExtDesk_TreeGridUnit_Attribute
    {
        public bool                SpecialProcessing_ManuallyEntered
        {
          get;
          set;
        }
        /// <summary>
        /// When false, SetColumns makes the Include column read-only so nothing can be ticked.
        /// </summary>
        public bool AllowAttributeAssignment { get; set; } = true;
        public int ColumnWidth_Value { get; set; } = 300;
        public string Heading_Include { get; set; } = "Include";
        public string Heading_Tree    { get; set; } = "Tree";

        /// <summary>
        /// Multicast delegate raised after every handled cell change; RegisterUpdate appends to it
        /// rather than replacing it.
        /// </summary>
        public ExtCore_Delegate_NoParms UpdateEvent_DoNotRename
        {
          get;
          set;
        }

        /// <summary>
        /// When true, Prepare sets the row template height to the font height plus 6 before the
        /// tree is built, so every node picks up the smaller height.
        /// </summary>
        public bool UseCondensedFormat
        {
          get;
          set;
        }

        /// <summary>
        /// Sets toolbar and button visibility only; the grid itself is not configured until Prepare
        /// is called.
        /// </summary>
        public ExtDesk_TreeGridUnit_Attribute_CreateNew(ExtCore_Context context) : base(context)
        {
            DisableDeleteWhenChecked = true;

            ShowToolStrip_Top = false;
            ShowToolStrip_Right = true;
            ShowSelectAllButton = false;
            ShowClearAllButton = true;
            ShowCheckedOnlyButton = false;
            ShowHiddenButton = true;

            ShowHidden = false;
        }

        /// <summary>
        /// Routes Clear-All through UnCheckAll so the per-cell handler is suppressed during the
        /// bulk change.
        /// </summary>
        public override void ActionClearAll()
        {
            UnCheckAll();
        }

        /// <summary>
        /// Hiding is refused while hidden items are filtered out and unsaved changes exist; the
        /// user must save first.
        /// </summary>
        public override void ActionHideFolder(object sender, EventArgs evArgs)
        {
            if (!ShowHidden                       &&
                UpdatesHaveOccurred)
            {
                ExtCore_Util.DisplayWarning(context,
                    "Please press 'Save' before attempting to hide an attribute folder.");
                return;
            }

            base.ActionHideFolder(sender, evArgs);
        }

        public override void ActionHideItem(object sender, EventArgs evArgs)
        {
            if (!ShowHidden    &&
                UpdatesHaveOccurred)
            {
                ExtCore_Util.DisplayWarning(context,
                    "Please press 'Save' before attempting to hide an attribute.");
                return;
            }

            base.ActionHideItem(sender, evArgs);
        }

        /// <summary>
        /// The Show-Hidden state can only change when no item is ticked; any nonzero check count
        /// aborts with a warning.
        /// </summary>
        public override void ActionShowHidden()
        {
            if (treegridview.GetCheckCount(treegridview.Nodes, 0) != 0)
            {
                ExtCore_Util.DisplayWarning(context,
                    "Changing the Show-Hidden state must be performed before any attribute items are checked.  " +
                    "Please clear all items (you can press the Clear-All icon) and then retry.");
                return;
            }

            base.ActionShowHidden();
        }

        /// <summary>
        /// Both cell handlers are detached while nodes are created, so the initial Include values
        /// of false don't run OnCellValueChanged or mark updates; they are reattached at the end.
        /// </summary>
        public void BuildTree()
        {
            treegridview.Deregister_CurrentCellDirtyStateChanged(OnCellDirty);
            treegridview.Deregister_CellValueChanged(OnCellValueChanged);

            ExtDesk_TreeGridNode    treegridnode;
            // BuildTree_Detail looks up each folder's children in this view with FindRows by the
            // parent's identity, so the view is keyed on the parent column.
            DataView                dataviewChild = sqltableAttribute.CreateDataView("", sqltableAttribute.descintegerParentKey.GridColName);

            for (int x = 0;x < sqltableAttribute.dataview.Count;x++)
            {
                sqltableAttribute.GetDataThruView(x);
                // A parent key of 0 marks a top-level attribute; every other row is reached
                // through recursion from its folder.
                if (sqltableAttribute.descintegerParentKey.Data == 0)
                {
                    treegridnode              = Nodes.Add(sqltableAttribute.descstrName.Text, sqltableAttribute.descintegerIdentity.Data);

                    ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context,
                        "base.sqltableAttribute.descstrName.Text:  " + sqltableAttribute.descstrName.Text,
                        "Ext/TreeGridUnit/Attribute/CreateNew.BuildTree [016266.134236] Line 23");

                    treegridnode.IsFolder     = sqltableAttribute.descboolIsFolder.Data;
                    treegridnode.Height       = treegridview.RowTemplate.Height;
                    if (treegridnode.IsFolder)
                    {
                        treegridnode.ImageIndex = 0;
                    }
                    else
                    {
                        treegridnode.ImageIndex = 2;
                    }
                    treegridnode.SetValue(IncludeColumn             ,false);
                    // The date-set cell is cleared only when that column exists and the assignment
                    // table has the set descriptor.
                    if (CalendarDateSetColumn != null && sqltableAttributeAssignment.descdatetimeSet != null)
                    {
                        treegridnode.SetValue(CalendarDateSetColumn, DBNull.Value);
                    }
                    if (!treegridnode.IsRoot && sqltableAttribute.descboolExpanded.Data)
                    {
                        treegridnode.ImageIndex = 0;
                        treegridnode.Expand();
                    }

                    // Recursion comes last because BuildTree_Detail reloads sqltableAttribute's
                    // current-row values; the next loop iteration reloads row x before reading
                    // them again.
                    if (treegridnode.IsFolder)
                    {
                        BuildTree_Detail(dataviewChild, treegridnode, sqltableAttribute.descintegerIdentity.Data);
                    }
                }
            }

            treegridnode = null;
            // Formatting runs over the finished tree, so read-only flags reach every level.
            BuildTree_Formatting(Nodes);
            treegridview.Register_CurrentCellDirtyStateChanged(OnCellDirty);
            treegridview.Register_CellValueChanged(OnCellValueChanged);
        }

        /// <summary>
        /// Adds the children of one folder, sorted by name, and recurses into child folders. Each
        /// child row is loaded into sqltableAttribute's shared descriptors, so values must be read
        /// before the recursive call overwrites them.
        /// </summary>
        public void BuildTree_Detail(DataView dataview, ExtDesk_TreeGridNode treegridnodeParent, int intParent)
        {
            ExtDesk_TreeGridNode     treegridnodeChild;
            DataRowView[]            dataview_array = dataview.FindRows(intParent);
            ExtDesk_TreeGridUnit_DataRowViews_Sort
                                     pSort          = new ExtDesk_TreeGridUnit_DataRowViews_Sort(context);
            pSort.ColumnName = sqltableAttribute.descstrName.GridColName;
            Array.Sort(dataview_array, pSort);

            foreach (DataRowView dataviewChild in dataview_array)
            {
                sqltableAttribute.GetData(dataviewChild);
                int intChild = sqltableAttribute.descintegerIdentity.Data;

                // Ignore hidden attributes.  The attribute assigner shouldn't see these.

                if (sqltableAttributeProfile != null
                &&  !ShowHidden)
                {
                    sqltableAttributeProfile.FindRowUsingViewKeys(intChild);
                    if (sqltableAttributeProfile.drow != null
                    &&  sqltableAttributeProfile.descboolHide.Data)
                    {
                        continue;
                    }
                }

                string strNodeText = sqltableAttribute.descstrName.Text;
                treegridnodeChild = treegridnodeParent.Nodes.Add(strNodeText, sqltableAttribute.descintegerIdentity.Data);

                // Process this item since we've shown it in the tree.

                if (sqltableAttributeProfile != null
                &&  ShowHidden)
                {
                    sqltableAttributeProfile.FindRowUsingViewKeys(intChild);
                    if (sqltableAttributeProfile.drow != null
                    && sqltableAttributeProfile.descboolHide.Data)
                    {
                        treegridnodeChild.SetValue(HiddenColumn, "H");
                    }
                }

                treegridnodeChild.Height       = treegridview.RowTemplate.Height;
                treegridnodeChild.IsFolder     = sqltableAttribute.descboolIsFolder.Data;
                if (treegridnodeChild.IsFolder)
                {
                    treegridnodeChild.ImageIndex = 0;
                }
                else
                {
                    treegridnodeChild.ImageIndex = 2;
                }
                treegridnodeChild.SetValue(IncludeColumn           ,false);
                if (!treegridnodeChild.IsRoot && sqltableAttribute.descboolExpanded.Data)
                {
                    treegridnodeChild.Expand();
                }

                if (treegridnodeChild.IsFolder)
                {
                    // The recursive call is the last use of the shared row data in this iteration,
                    // since it replaces it with the grandchild rows.
                    BuildTree_Detail(dataview, treegridnodeChild, sqltableAttribute.descintegerIdentity.Data);
                }
            }
        }

        /// <summary>
        /// Folder rows get a read-only Include checkbox and leaves an editable one, so only leaves
        /// can be ticked by the user; folders are ticked only through the parent logic in
        /// OnCellValueChanged.
        /// </summary>
        public void BuildTree_Formatting(ExtDesk_TreeGridNodeCollection treegridnodecollection)
        {
            ExtDesk_TreeGridNode             treegridnode;
            ExtDesk_DataGridViewCheckBoxCell treegridcheckboxcell;
            for (int x = 0;x < treegridnodecollection.Count;x++)
            {
                treegridnode        =    (ExtDesk_TreeGridNode)treegridnodecollection[x];
                treegridcheckboxcell = (ExtDesk_DataGridViewCheckBoxCell)treegridnode.cells[IncludeColumn.Index];

                if (treegridnode.IsFolder)
                {
                    treegridcheckboxcell.ReadOnly = true;
                }
                else
                {
                    treegridcheckboxcell.ReadOnly = false;
                }

                BuildTree_Formatting(treegridnode.Nodes);
            }
        }

        /// <summary>
        /// Entry point that starts the recursive insert from the top-level nodes, using one owner
        /// key and one timestamp for every row written.
        /// </summary>
        public void Insert(ExtCore_SqlConn sqlconn, int intOwnerKey, DateTime datetimeNow)
        {
            Insert(sqlconn, Nodes, intOwnerKey, datetimeNow);
        }

        public void Insert(ExtCore_SqlConn sqlconn, ExtDesk_TreeGridNodeCollection treegridnodecollection, int intOwnerKey, DateTime datetimeNow)
        {
            ExtDesk_TreeGridNode             treegridnode;
            int                              intTag;
            for (int x = 0;x < treegridnodecollection.Count;x++)
            {
                treegridnode =    (ExtDesk_TreeGridNode)treegridnodecollection[x];
                // Folders are never inserted themselves; only their ticked leaf descendants are.
                if (treegridnode.IsFolder)
                {
                    if (treegridnode.Nodes.Count != 0)
                    {
                        Insert(sqlconn, treegridnode.Nodes, intOwnerKey, datetimeNow);
                    }
                }
                else
                {
                    if ((bool)treegridnode.GetIncludeCell().Value)
                    {
                        // The node's tag holds the attribute identity given to Nodes.Add when the
                        // tree was built; a tag of 23 is not written.
                        intTag = (int)treegridnode.Tag;

                        if (intTag != 23)
                        {
                            // The assignment record is reinitialised before each insert so no
                            // field carries over from the previous row.
                            sqltableAttributeAssignment.SqlInitialize();
                            sqltableAttributeAssignment.descintegerAttributeKey.Data = intTag;
                            sqltableAttributeAssignment.descintegerOwnerKey.Data     = intOwnerKey;
                            sqltableAttributeAssignment.descdatetimeSet.Data         = datetimeNow;
                            sqltableAttributeAssignment.SqlInsert(sqlconn);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps each parent's count of ticked children up to date as leaves are ticked or cleared.
        /// Example: a folder with three leaves, none ticked; ticking one takes the count from 0 to
        /// 1 and ticks the folder, and clearing it takes it back to 0 and clears the folder.
        /// </summary>
        public new void OnCellValueChanged(object sender, DataGridViewCellEventArgs datagridviewcelleventargs)
        {
            // Re-entry guard: Check and Uncheck on the parent change cells and would raise this
            // handler again; UnCheckAll also sets the flag to mute it.
            if (CellFormatting)
            {
                return;
            }
            CellFormatting = true;

            // The early returns below still pass through finally, so the guard flag is always
            // cleared.
            try
            {
                // Header cells report index -1 and are ignored.
                if (datagridviewcelleventargs.ColumnIndex < 0)
                {
                    return;
                }
                if (datagridviewcelleventargs.RowIndex < 0)
                {
                    return;
                }

                DataGridViewColumn dataGridViewColumn = treegridview.Columns[datagridviewcelleventargs.ColumnIndex];
                ExtDesk_DataGridViewTextBoxCell treeCell;
                ExtDesk_TreeGridNode treegridnode = (ExtDesk_TreeGridNode)treegridview.Rows[datagridviewcelleventargs.RowIndex];

                ExtDesk_DataGridViewCheckBoxCell includeCell = treegridnode.GetIncludeCell();
                treeCell = treegridnode.GetTreeCell();

                if (dataGridViewColumn is ExtDesk_DataGridViewCheckBoxColumn)
                {
                    if ((bool)treegridnode.GetIncludeCell().Value)
                    {
                        treegridnode.SetFontHighlight();

                        // The parent counter is kept only for non-root parents; top-level leaves
                        // have no counter to update.
                        if (treegridnode.Parent != null && !treegridnode.Parent.IsRoot)
                        {
                            treegridnode.Parent.NumberChildNodesChecked++; 
                            // The incremented counter is checked against a full recount of the
                            // children, and any mismatch throws instead of continuing with a wrong
                            // count.
                            if (treegridnode.Parent.NumberChildNodesChecked != treegridnode.Parent.CalculateChildNodesChecked())
                            {
                                throw new ExtCore_Exception(
                                      "- Attribute = " + treeCell.Value
                                    + ", treegridnode.Parent.NumberChildNodesChecked = "    + treegridnode.Parent.NumberChildNodesChecked
                                    + ", treegridnode.Parent.CalculateChildNodesChecked = " + treegridnode.Parent.CalculateChildNodesChecked(),
                                    "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_TreeGrid\\ExtDesk_TreeGridUnit_Attribute_CreateNew.CS",
                                    "OnCellValueChanged", 321);
                            }
                            // Only the transition from 0 to 1 ticks the parent; further ticks just
                            // raise the count.
                            if (treegridnode.Parent.NumberChildNodesChecked == 1)
                            {
                                treegridnode.Parent.Check(true);
                            }
                        }
                    }
                    else
                    {
                        treegridnode.SetFontRegular();

                        if (treegridnode.Parent != null && !treegridnode.Parent.IsRoot)
                        {
                            treegridnode.Parent.NumberChildNodesChecked--;
                            if (treegridnode.Parent.NumberChildNodesChecked != treegridnode.Parent.CalculateChildNodesChecked())
                            {
                                throw new ExtCore_Exception(
                                      "- Attribute = " + treeCell.Value
                                    + ", treegridnode.Parent.NumberChildNodesChecked = "    + treegridnode.Parent.NumberChildNodesChecked
                                    + ", treegridnode.Parent.CalculateChildNodesChecked = " + treegridnode.Parent.CalculateChildNodesChecked(),
                                    "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_TreeGrid\\ExtDesk_TreeGridUnit_Attribute_CreateNew.CS",
                                    "OnCellValueChanged", 337);
                            }
                            // Only the drop to 0 clears the parent, so a folder stays ticked while
                            // any child is ticked.
                            if (treegridnode.Parent.NumberChildNodesChecked == 0)
                            {
                                treegridnode.Parent.Uncheck(true);
                            }
                        }
                    }
                }

                Invalidate();

                // Listeners are told after every handled change, including ones in columns other
                // than Include.
                if (UpdateEvent_DoNotRename != null)
                {
                    UpdateEvent_DoNotRename();
                }

                // This flag is what makes the hide actions demand a save first.
                UpdatesHaveOccurred = true;
            }
            finally
            {
                CellFormatting = false;
            }
        }

        /// <summary>
        /// Call order matters: the row height must be set before BuildTree copies it into each
        /// node, and SetColumns must run before BuildTree, which writes into IncludeColumn and
        /// HiddenColumn.
        /// </summary>
        public void Prepare()
        {
            base.VerifyParameters();
            Prepare_TreeGridUnit();

            treegridview.MultiSelect                = false;
            treegridview.AllowUserToAddRows         = false;
            treegridview.AllowUserToDeleteRows      = false;
            treegridview.CellBorderStyle            = DataGridViewCellBorderStyle.SingleVertical;
            treegridview.EditMode                   = DataGridViewEditMode.EditProgrammatically;

            if (UseCondensedFormat)
            {
                treegridview.RowTemplate.Height     = Font.Height + 6;
            }
            treegridview.RowHeadersWidth            = 24;

            SetImages();
            SetCellStyles();
            SetColumns();
            RegisterEvents();
            BuildTree();
            return;
        }

        /// <summary>
        /// Discards every node and rebuilds from the tables, so all ticks are lost.
        /// </summary>
        public override void RebuildTree()
        {
            Nodes.Clear();
            BuildTree();
        }

        /// <summary>
        /// Adds the delegate to this unit's update delegate and also to the grid's node-updated
        /// notification.
        /// </summary>
        public void RegisterUpdate(ExtCore_Delegate_NoParms delegatenoparms)
        {
            UpdateEvent_DoNotRename = (ExtCore_Delegate_NoParms)Delegate.Combine(UpdateEvent_DoNotRename, delegatenoparms);
            treegridview.RegisterNodeUpdated(delegatenoparms);
        }

        public void SetColumns()
        {
            treegridview.CreateColumnTreeGrid(Heading_Tree);
            treegridview.treegridcolumnTree.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            // The Hidden column exists only when a profile table is set; it is created but kept
            // invisible unless Show-Hidden is on.
            if (sqltableAttributeProfile != null)
            {
                HiddenColumn                                     = treegridview.CreateColumnTextBox("H", 25);
                HiddenColumn.DividerWidth                        = 0;
                HiddenColumn.DefaultCellStyle.Alignment          = DataGridViewContentAlignment.MiddleCenter;
                HiddenColumn.HeaderCell.Style.Alignment          = DataGridViewContentAlignment.MiddleCenter;
                HiddenColumn.ReadOnly                            = true;
                if (!ShowHidden)
                {
                    HiddenColumn.Visible                         = false;
                }
            }


            IncludeColumn                                        = treegridview.CreateCheckBoxColumn(1, null, Heading_Include, 50);
            IncludeColumn.ReadOnly                               = false;
            if (!AllowAttributeAssignment)
            {
                IncludeColumn.ReadOnly                           = true;
            }
            IncludeColumn.SortMode                               = DataGridViewColumnSortMode.NotSortable;
        }

        /// <summary>
        /// Accepts only a table whose generic type matches the attribute-assignment type set up
        /// beforehand; anything else throws before the field is assigned.
        /// </summary>
        public void SpecifyAttributeAssignmentTable(ExtCore_SqlTable sqltable)
        {
            if (sqltable.GenericTableType != 9168)
            {
                throw new ExtCore_Exception("- table has not been prepared as generic table type \"AttributeAssignment\".  Need to call PrepareAsGenericAttributeAssignmentTable method.",
                    "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_TreeGrid\\ExtDesk_TreeGridUnit_Attribute_CreateNew.CS",
                    "SpecifyAttributeAssignmentTable", 423);
            }

            sqltableAttributeAssignment = sqltable;
        }

        /// <summary>
        /// The guard is raised around the grid's bulk uncheck so OnCellValueChanged returns at once
        /// for each cell, then a single count-changed notification is sent if anyone is listening.
        /// </summary>
        public void UnCheckAll()
        {
            CellFormatting = true;
            treegridview.UnCheckAll();
            CellFormatting = false;

            IncludeCountChanged?.Invoke();
        }
    }
}
