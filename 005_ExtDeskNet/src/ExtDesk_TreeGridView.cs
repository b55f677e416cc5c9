using System;
using System.Drawing;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// A grid whose rows are the nodes of a tree: each ExtDesk_TreeGridNode is one row, its
    /// children follow it while it is expanded, and the tree column (an ExtDesk_TreeGridColumn)
    /// indents each node by its level and draws the expand/collapse box. Nodes hangs under an
    /// invisible root. Besides the tree column a grid may carry an include check box column, a
    /// date check box column and a note column, with delegates called when a node is checked or
    /// unchecked in them.
    /// </summary>
    public class ExtDesk_TreeGridView : ExtDesk_DataGridView
    {
        private ExtDesk_TreeGridNode root;

        public ExtDesk_TreeGridColumn treegridcolumnTree { get; set; }
        public ExtDesk_DataGridViewCheckBoxColumn IncludeColumn { get; set; }
        public ExtDesk_DataGridViewCheckBoxColumn IncludeDateColumn { get; set; }
        public ExtDesk_DataGridViewCheckBoxColumn IncludeNoteColumn { get; set; }
        public ExtDesk_DataGridViewCalendarColumn CalendarDateSetColumn { get; set; }
        public ExtDesk_DataGridViewCalendarColumn CalendarDateLimitColumn { get; set; }
        public ExtDesk_DataGridViewTextBoxColumn NoteColumn { get; set; }
        public ExtDesk_DataGridViewTextBoxColumn HiddenColumn { get; set; }

        public ImageList ImageList { get; set; }
        public bool ShowLines { get; set; } = true;
        public Color FontHighLightColor { get; set; } = Color.Blue;
        public int ColumnWidth_Tree { get; set; } = 300;
        public bool UpdateParentNodesWhenSettingCheckState { get; set; } = true;

        public bool ProcessNodeUpdatedHandler { get; set; }
        public ExtCore_Delegate_NoParms NodeUpdated;
        public ExtDesk_Delegate_TreeGridNode NodeChecked;
        public ExtDesk_Delegate_TreeGridNode NodeUnchecked;
        public ExtDesk_Delegate_TreeGridNode NodeChecked_IncludeDate;
        public ExtDesk_Delegate_TreeGridNode NodeUnchecked_IncludeDate;
        public ExtDesk_Delegate_TreeGridNode NodeChecked_IncludeNote;
        public ExtDesk_Delegate_TreeGridNode NodeUnchecked_IncludeNote;

        public event ExtDesk_TreeGrid_ExpandingEventHandler NodeExpanding;
        public event ExtDesk_TreeGrid_ExpandedEventHandler NodeExpanded;
        public event ExtDesk_TreeGrid_CollapsingEventHandler NodeCollapsing;
        public event ExtDesk_TreeGrid_CollapsedEventHandler NodeCollapsed;

        public ExtDesk_TreeGridView(ExtCore_Context context) : base(context)
        {
            root = new ExtDesk_TreeGridNode(context, this);
            root.IsRoot = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            RowHeadersVisible = false;
            ImageList = new ImageList();
        }

        /// <summary>
        /// The top-level nodes.
        /// </summary>
        public ExtDesk_TreeGridNodeCollection Nodes
        {
            get { return root.Nodes; }
        }

        public void RegisterNodeUpdated(ExtCore_Delegate_NoParms delegatenoparms)
        {
            NodeUpdated += delegatenoparms;
        }

        // ----- columns

        public ExtDesk_TreeGridColumn CreateColumnTreeGrid(string strHeading)
        {
            treegridcolumnTree = new ExtDesk_TreeGridColumn(context);
            treegridcolumnTree.HeaderText = strHeading;
            treegridcolumnTree.Name = "Tree";
            treegridcolumnTree.Width = ColumnWidth_Tree;
            treegridcolumnTree.SortMode = DataGridViewColumnSortMode.NotSortable;
            Columns.Add(treegridcolumnTree);
            return treegridcolumnTree;
        }

        public ExtDesk_DataGridViewTextBoxColumn CreateColumnTextBox(string strHeading, int intWidth)
        {
            ExtDesk_DataGridViewTextBoxColumn column = new ExtDesk_DataGridViewTextBoxColumn(context);
            column.HeaderText = strHeading;
            column.Name = strHeading;
            column.Width = intWidth;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            Columns.Add(column);
            return column;
        }

        // ----- placing nodes in the grid

        /// <summary>
        /// Inserts the node's row after its previous sibling (and that sibling's shown
        /// descendants), or after its parent when it is the first child; then its children when it
        /// is expanded.
        /// </summary>
        public void SiteNode(ExtDesk_TreeGridNode treegridnode)
        {
            int intRowIndex;
            ExtDesk_TreeGridNode treegridnodeCurrent;
            treegridnode._grid = this;
            ExtDesk_TreeGridNode treegridnodeParent = treegridnode.Parent;
            int intIndexWithinParent = treegridnodeParent.Nodes.IndexOf(treegridnode);
            if (intIndexWithinParent > 0)
            {
                treegridnodeCurrent = (ExtDesk_TreeGridNode)treegridnodeParent.Nodes[intIndexWithinParent - 1];
            }
            else
            {
                treegridnodeCurrent = treegridnodeParent.IsRoot ? null : treegridnodeParent;
            }

            if (treegridnodeCurrent != null && treegridnodeCurrent._isSited)
            {
                if (treegridnodeCurrent == treegridnodeParent)
                {
                    intRowIndex = treegridnodeCurrent.RowIndex + 1;
                }
                else
                {
                    intRowIndex = treegridnodeCurrent.RowIndex + 1;
                    while (intRowIndex < Rows.Count && ((ExtDesk_TreeGridNode)Rows[intRowIndex]).Level > treegridnodeCurrent.Level)
                    {
                        intRowIndex++;
                    }
                }
            }
            else
            {
                intRowIndex = treegridnodeParent.IsRoot ? Rows.Count : treegridnodeParent.RowIndex + 1;
                if (treegridnodeParent.IsRoot && intIndexWithinParent == 0)
                {
                    intRowIndex = 0;
                }
            }
            SiteNode(treegridnode, intRowIndex);
        }

        /// <summary>
        /// Puts the node's row at intRowIndex of the grid, then its children when it is expanded.
        /// </summary>
        public void SiteNode(ExtDesk_TreeGridNode treegridnode, int intRowIndex)
        {
            treegridnode._grid = this;
            if (intRowIndex < Rows.Count)
            {
                Rows.Insert(intRowIndex, treegridnode);
            }
            else
            {
                Rows.Add(treegridnode);
            }
            treegridnode._isSited = true;
            ExtDesk_TreeGridCell treegridcell = GetTreeGridCell(treegridnode);
            if (treegridcell != null)
            {
                treegridcell.Sited();
            }
            if (treegridnode.IsExpanded && treegridnode.HasChildren)
            {
                foreach (ExtDesk_TreeGridNode treegridnodeChild in treegridnode.Nodes)
                {
                    if (!treegridnodeChild._isSited)
                    {
                        SiteNode(treegridnodeChild);
                    }
                }
            }
        }

        /// <summary>
        /// Takes the node's row (and those of its shown descendants) out of the grid.
        /// </summary>
        public void UnSiteNode(ExtDesk_TreeGridNode treegridnode)
        {
            if (!treegridnode._isSited)
            {
                return;
            }
            if (treegridnode.IsExpanded && treegridnode.HasChildren)
            {
                foreach (ExtDesk_TreeGridNode treegridnodeChild in treegridnode.Nodes)
                {
                    UnSiteNode(treegridnodeChild);
                }
            }
            ExtDesk_TreeGridCell treegridcell = GetTreeGridCell(treegridnode);
            if (treegridcell != null)
            {
                treegridcell.Unsited();
            }
            Rows.Remove(treegridnode);
            treegridnode._isSited = false;
        }

        public ExtDesk_TreeGridCell GetTreeGridCell(ExtDesk_TreeGridNode treegridnode)
        {
            if (treegridcolumnTree == null || treegridnode.Cells.Count <= treegridcolumnTree.Index)
            {
                return null;
            }
            return treegridnode.Cells[treegridcolumnTree.Index] as ExtDesk_TreeGridCell;
        }

        public ExtDesk_TreeGridNode GetNodeForRow(int intRowIndex)
        {
            if (intRowIndex < 0 || intRowIndex >= Rows.Count)
            {
                return null;
            }
            return Rows[intRowIndex] as ExtDesk_TreeGridNode;
        }

        // ----- expanding and collapsing

        public bool ExpandNode(ExtDesk_TreeGridNode treegridnode)
        {
            if (treegridnode.IsExpanded)
            {
                return false;
            }
            ExtDesk_TreeGridExpandingEventArgs expandingeventargs = new ExtDesk_TreeGridExpandingEventArgs(context, treegridnode);
            NodeExpanding?.Invoke(this, expandingeventargs);
            if (expandingeventargs.Cancel)
            {
                return false;
            }
            SuspendLayout();
            try
            {
                treegridnode.IsExpanded = true;
                if (treegridnode._isSited || treegridnode.IsRoot)
                {
                    foreach (ExtDesk_TreeGridNode treegridnodeChild in treegridnode.Nodes)
                    {
                        if (!treegridnodeChild._isSited)
                        {
                            SiteNode(treegridnodeChild);
                        }
                    }
                }
            }
            finally
            {
                ResumeLayout();
            }
            NodeExpanded?.Invoke(this, new ExtDesk_TreeGridExpandedEventArgs(context, treegridnode));
            InvalidateTreeCell(treegridnode);
            return true;
        }

        public bool CollapseNode(ExtDesk_TreeGridNode treegridnode)
        {
            if (!treegridnode.IsExpanded)
            {
                return false;
            }
            ExtDesk_TreeGridCollapsingEventArgs collapsingeventargs = new ExtDesk_TreeGridCollapsingEventArgs(context, treegridnode);
            NodeCollapsing?.Invoke(this, collapsingeventargs);
            if (collapsingeventargs.Cancel)
            {
                return false;
            }
            SuspendLayout();
            try
            {
                foreach (ExtDesk_TreeGridNode treegridnodeChild in treegridnode.Nodes)
                {
                    UnSiteNode(treegridnodeChild);
                }
                treegridnode.IsExpanded = false;
            }
            finally
            {
                ResumeLayout();
            }
            NodeCollapsed?.Invoke(this, new ExtDesk_TreeGridCollapsedEventArgs(context, treegridnode));
            InvalidateTreeCell(treegridnode);
            return true;
        }

        private void InvalidateTreeCell(ExtDesk_TreeGridNode treegridnode)
        {
            if (treegridnode._isSited && !treegridnode.IsRoot)
            {
                InvalidateRow(treegridnode.RowIndex);
            }
        }

        // ----- finding and counting nodes (a node's Tag holds its id)

        public ExtDesk_TreeGridNode FindNode(int intId)
        {
            return FindNode(Nodes, intId);
        }

        public ExtDesk_TreeGridNode FindNode(ExtDesk_TreeGridNodeCollection treegridnodecollection, int intId)
        {
            foreach (ExtDesk_TreeGridNode treegridnode in treegridnodecollection)
            {
                if (treegridnode.Tag is int && (int)treegridnode.Tag == intId)
                {
                    return treegridnode;
                }
                if (treegridnode.HasChildren)
                {
                    ExtDesk_TreeGridNode treegridnodeFound = FindNode(treegridnode.Nodes, intId);
                    if (treegridnodeFound != null)
                    {
                        return treegridnodeFound;
                    }
                }
            }
            return null;
        }

        public int GetCheckCount()
        {
            return GetCheckCount(Nodes, 0);
        }

        /// <summary>
        /// Adds to intCount the nodes checked in the include column, through the whole tree.
        /// </summary>
        public int GetCheckCount(ExtDesk_TreeGridNodeCollection treegridnodecollection, int intCount)
        {
            foreach (ExtDesk_TreeGridNode treegridnode in treegridnodecollection)
            {
                if (treegridnode.Checked)
                {
                    intCount++;
                }
                if (treegridnode.HasChildren)
                {
                    intCount = GetCheckCount(treegridnode.Nodes, intCount);
                }
            }
            return intCount;
        }

        /// <summary>
        /// Like GetCheckCount, but a node counts when it is checked in any of the include, date and
        /// note columns the grid has.
        /// </summary>
        public int GetCheckCountAllThreeColumns(ExtDesk_TreeGridNodeCollection treegridnodecollection, int intCount)
        {
            foreach (ExtDesk_TreeGridNode treegridnode in treegridnodecollection)
            {
                if (treegridnode.Checked
                    || (IncludeDateColumn != null && treegridnode.Checked_IncludeDate)
                    || (IncludeNoteColumn != null && treegridnode.Checked_IncludeValue))
                {
                    intCount++;
                }
                if (treegridnode.HasChildren)
                {
                    intCount = GetCheckCountAllThreeColumns(treegridnode.Nodes, intCount);
                }
            }
            return intCount;
        }

        public bool IfAnyChecked()
        {
            return IfAnyChecked(Nodes);
        }

        public bool IfAnyChecked(ExtDesk_TreeGridNodeCollection treegridnodecollection)
        {
            return GetCheckCountAllThreeColumns(treegridnodecollection, 0) > 0;
        }

        public void UnCheckAll()
        {
            root.UncheckAllChildren();
        }

        public void UnCheckAll_IncludeDate()
        {
            root.UncheckAllChildren_IncludeDate();
        }

        public void UnCheckAll_IncludeNote()
        {
            root.UncheckAllChildren_IncludeValue();
        }

        /// <summary>
        /// Checks through the tree that every node's count of checked children is right.
        /// </summary>
        public void VerifyChildNodeCheckedCount()
        {
            root.VerifyChildNodeCheckedCount();
        }
    }
}
