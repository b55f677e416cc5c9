/*
 * Models one node of a tree shown as rows in a DataGridView: each node is itself a grid row that
 * keeps a parent link, a child collection created on first use, a cached depth and sibling index,
 * and an optional image. Showing and hiding rows is left to the owning grid through SiteNode,
 * UnSiteNode, ExpandNode and CollapseNode. The node only calls them when its parent is sited or is
 * the root, and is expanded. Three checkbox columns (include, include date, include value) each
 * have matching Check and Uncheck methods. These set the cell while the grid's skip-event flag is
 * on, raise the grid's callbacks, restyle the tree cell, and keep the parent's count of checked
 * children for that column. A parent is checked when its first child is checked and unchecked when
 * its last one is. Stored counts are compared with freshly recomputed ones, and any mismatch
 * throws ExtCore_Exception.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text; 
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
 
using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// Subclasses DataGridViewRow so a sited node is one grid row. The _isSited flag records
    /// whether the grid has placed it, and the add, insert and remove methods only touch the grid
    /// when the parent is sited or is the root.
    /// </summary>
    public class ExtDesk_TreeGridNode : DataGridViewRow
    {
        #region [Protected Members]
        #endregion  // Protected Members

        #region [Public Variables]
        /// <summary>
        /// Set by AddChildNode and both InsertChildNode overloads, and cleared to null by
        /// RemoveChildNode. Parent returns it and Level walks it upward.
        /// </summary>
        public ExtDesk_TreeGridNode _parent;
        /// <summary>
        /// Explicit image. The Image setter clears _imageIndex to -1 when this is non-null, and the
        /// ImageIndex setter clears this when given any index other than -1, so at most one of the
        /// two is in effect.
        /// </summary>
        public Image _image;
        public ExtCore_Context context { get; set; }
        public Object Tag2;
        public Object Tag3;
        public Object Tag4;
        #endregion // Public Variables

        #region [Public Properties]
        /// <summary>
        /// Stored flags that the constructor sets to false. The computed IsFirstSibling and
        /// IsLastSibling below do not read them.
        /// </summary>
        public bool _isFirstSibling { get; set; }
        public bool _isLastSibling { get; set; }
        public bool _isSited { get; set; }
        /// <summary>
        /// Unboxes the include cell's Value to bool, so a cell whose Value is still null makes this
        /// read throw rather than return false.
        /// </summary>
        public bool Checked
        {
            get { return GetIncludeValue(); }
        }
        public bool Checked_IncludeDate
        {
            get { return GetIncludeDateValue(); }
        }
        public bool Checked_IncludeValue
        {
            get { return GetIncludeValueValue(); }
        }

        /// <summary>
        /// Becomes true once cells have been built, either by the cells property calling
        /// CreateCells or by Sited. After that the cells property returns Cells directly.
        /// </summary>
        private bool childCellsCreated { get; set; }
        /// <summary>
        /// Tests childrenNodes first, so a node whose Nodes was never read reports false without
        /// creating an empty collection as a side effect.
        /// </summary>
        public virtual bool HasChildren
        {
            get
            {
                if (childrenNodes != null && Nodes.Count != 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// The context-only constructor starts this at false, and the grid-owner constructor
        /// overrides it to true. AddChildNode and InsertChildNode only site new children while it
        /// is true.
        /// </summary>
        public bool IsExpanded { get; set; }

        /// <summary>
        /// True only at cached index 0. Reading it can trigger the _owner.IndexOf lookup inside
        /// IndexWithinParent.
        /// </summary>
        public bool IsFirstSibling
        {
            get
            {
                if (IndexWithinParent == 0)
                { return true; }
                return false;
            }
        }
        public bool IsFolder { get; set; }
        /// <summary>
        /// A node with no parent, or whose parent has no children, counts as last. Otherwise it
        /// compares against the parent's last index; for example, with three siblings, index 2
        /// gives true and index 1 gives false.
        /// </summary>
        public bool IsLastSibling
        {
            get
            {
                ExtDesk_TreeGridNode treegridnodeParent = Parent;
                if (treegridnodeParent != null && treegridnodeParent.HasChildren)
                {
                    if (IndexWithinParent == treegridnodeParent.Nodes.Count - 1)
                    {
                        return true;
                    }
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// The root is exempt from checked-count upkeep: Check and Uncheck never touch a root
        /// parent's counters, and VerifyChildNodeCheckedCount skips the comparison for it.
        /// AddChildNode also treats a root like a sited parent.
        /// </summary>
        public bool IsRoot { get; set; }
        public bool IsSited
        {
            get { return _isSited; }
        }
        /// <summary>
        /// Filled once by cells_CollectionChanged. The Image and ImageIndex setters call
        /// UpdateStyle on it when the node is sited, so it must be cached before the node is sited.
        /// </summary>
        private ExtDesk_TreeGridCell _treeCell { get; set; }
        public ExtDesk_TreeGridNode Parent
        {
            get { return _parent; }
        }

        /// <summary>
        /// The collection this node sits in. IndexWithinParent calls IndexOf on it while the cached
        /// index is -1, so it must be set before that first read.
        /// </summary>
        public ExtDesk_TreeGridNodeCollection _owner { get; set; }
        /// <summary>
        /// Stays null until Nodes is first read. HasChildren relies on that null to answer without
        /// allocating.
        /// </summary>
        public ExtDesk_TreeGridNodeCollection childrenNodes { get; set; }
        /// <summary>
        /// Creates the collection on first read, passing the shared context and this node as its
        /// owner.
        /// </summary>
        public ExtDesk_TreeGridNodeCollection Nodes
        {
            get
            {
                if (childrenNodes == null)
                {
                    childrenNodes = new ExtDesk_TreeGridNodeCollection(context, this);
                }
                return childrenNodes;
            }
            set
            {

            }
        }

        /// <summary>
        /// Owning grid, copied onto each child by AddChildNode and InsertChildNode and pushed to
        /// deeper descendants by UpdateChildNodes. It is used for column lookups, siting, callbacks
        /// and fonts, so those members need it to be non-null.
        /// </summary>
        public ExtDesk_TreeGridView _grid { get; set; }
        #endregion

        #region [Protected Properties]
        #endregion  // Protected Properties

        #region [Private Properties]
        #endregion

        #region [Private Variables]

        /// <summary>
        /// -1 means no index image. The constructor starts it there, and the Image setter resets it
        /// there when a non-null image is assigned.
        /// </summary>
        public int _imageIndex { get; set; }
        /// <summary>
        /// Cached position among siblings; -1 means not yet computed. SetIndexOfChildren overwrites
        /// it for every child after Insert and Remove.
        /// </summary>
        private int _IndexWithinParent { get; set; }
        /// <summary>
        /// Cached depth; -1 means not yet computed. Insert and SetLevelOfChildren assign it
        /// directly instead of recomputing.
        /// </summary>
        public int _level { get; set; }
        #endregion // Private Variables

        #region [Public Properties]
        /// <summary>
        /// Any index other than -1 drops the explicit image. When sited, the setter restyles the
        /// cached tree cell and repaints the row only if it is currently displayed.
        /// </summary>
        public int ImageIndex
        {
            get
            {
                return _imageIndex;
            }
            set
            {
                _imageIndex = value;
                if (_imageIndex != -1)
                {
                    _image = null;
                }
                if (_isSited)
                {
                    _treeCell.UpdateStyle(); // forces update of treecell's style.
                    if (Displayed)
                    {
                        _grid.InvalidateRow(RowIndex);
                    }
                }
            }
        }
        /// <summary>
        /// Computed once by searching _owner and then cached. Changes to the sibling list are only
        /// reflected after the setter runs, which SetIndexOfChildren does for all children.
        /// </summary>
        public int IndexWithinParent
        {
            get
            {
                if (_IndexWithinParent == -1)
                {
                    _IndexWithinParent = _owner.IndexOf(this);
                }
                return _IndexWithinParent;
            }
            set
            {
                _IndexWithinParent = value;
            }
        }

        /// <summary>
        /// Counts ancestors by walking Parent until null, so a root is 0, its child 1 and a
        /// grandchild 2. The result is cached, so later reparenting needs _level reset or
        /// reassigned.
        /// </summary>
        public int Level
        {
            get
            {
                if (_level == -1)
                {
                    int intLevel = 0;
                    for (ExtDesk_TreeGridNode treegridnode = Parent; treegridnode != null; treegridnode = treegridnode.Parent)
                    { intLevel++; }
                    _level = intLevel;
                }
                return _level;
            }
        }
        /// <summary>
        /// Per-column counts of direct children whose checkbox is set. The Check and Uncheck
        /// methods of each child raise and lower them, and the verify methods compare them against
        /// a recount.
        /// </summary>
        public int NumberChildNodesChecked { get; set; }
        public int NumberChildNodesChecked_IncludeDate { get; set; }
        public int NumberChildNodesChecked_IncludeValue { get; set; }
        /// <summary>
        /// Uses DataGridViewRow.Index, which is -1 while the row is not in a DataGridView.
        /// </summary>
        public int RowIndex
        {
            get
            {
                return this.Index;
            }
        }

        /// <summary>
        /// While the row is not yet attached to a DataGridView and cells were never built, creates
        /// them from the owning grid's columns. It returns null when there is no owning grid at
        /// all.
        /// </summary>
        public DataGridViewCellCollection cells
        {
            get
            {
                // NOTE: The or'ed (||) condition of an empty DataGridView is not initialized if not
                // displayed. The row's DataGridView is also not initialized. This causes a null reference
                // exception when accessing the cell collection of an empty treeview. -- 021616
                //
                if (!childCellsCreated && DataGridView == null)
                {

                    // Without an owning grid there are no columns to build cells from, so callers
                    // such as SetValue(string), Sited and UnSited must handle this null.
                    if (_grid == null)
                    {
                        return null;
                    }
                    // need to wait until initialization for AccessibilityInfo or an issue with how
                    // collection is creating cells.
                    CreateCells(_grid);
                    childCellsCreated = true;
                }
                return Cells;
            }
        }
        /// <summary>
        /// An explicit image wins. Otherwise the index is looked up in the grid's ImageList, and a
        /// missing list or an index past its end gives null; for example, index 3 with two images
        /// returns null.
        /// </summary>
        public Image Image
        {
            get
            {
                if (_image == null && _imageIndex != -1)
                {
                    if (ImageList != null && _imageIndex < ImageList.Images.Count)
                    {
                        return ImageList.Images[_imageIndex];
                    }
                    else
                    {
                        return null;
                    }
                }
                return _image;
            }
            set
            {
                _image = value; // do not validate (can be null)
                if (_image != null)
                {
                    _imageIndex = -1; // you can only set one of the other to have a value
                }
                if (_isSited)
                {
                    _treeCell.UpdateStyle(); // forces update of treecell's style.
                    if (Displayed)
                    {
                        _grid.InvalidateRow(RowIndex); //force refresh of data grid area.
                    }
                }
            }
        }

        /// <summary>
        /// Taken from the owning grid each time, so a node without a grid has no list and Image
        /// falls back to the explicit image only.
        /// </summary>
        public ImageList ImageList
        {
            get
            {
                if (_grid != null)
                {
                    return _grid.ImageList;
                }
                return null;
            }
        }

        public ISite Site { get; set; }
        #endregion // Public Properties

        #region [Private Properties]
        #endregion // Private Properties

        #region [Constructors]
        /// <summary>
        /// Runs the context constructor first, then attaches the grid and overrides its IsExpanded
        /// default of false.
        /// </summary>
        public ExtDesk_TreeGridNode(ExtCore_Context context, ExtDesk_TreeGridView treegridviewOwner)
            :
            this(context)
        {
            _grid = treegridviewOwner;
            this.IsExpanded = true; // default value is true.
        }

        /// <summary>
        /// Given a random value by the constructor. Clone resets it to -1, so clones do not share
        /// their source's value.
        /// </summary>
        public int UniqueValue = -1;
        private System.Random rndSeed { get; set; } = new System.Random();
        /// <summary>
        /// Sets the -1 sentinels that IndexWithinParent, Level and ImageIndex rely on for lazy
        /// computation.
        /// </summary>
        public ExtDesk_TreeGridNode(ExtCore_Context context)
        {
            this.context = context; 
            _IndexWithinParent = -1;
            _level = -1;
            IsExpanded = false;
            UniqueValue = rndSeed.Next();
            _isSited = false;
            _isFirstSibling = false;
            _isLastSibling = false;
            _imageIndex = -1;
        }
        #endregion // Constructors

        #region [Destructors]
        #endregion // Destructors

        #region [Public Methods]
        /// <summary>
        /// Links the child to this parent and grid, pushes the grid down to the child's
        /// descendants, then asks the grid to site it. Siting happens only if this node is sited or
        /// is the root, is expanded, and the child is not already sited. The method does not add
        /// the child to Nodes.
        /// </summary>
        public virtual bool AddChildNode(ExtDesk_TreeGridNode treegridnode)
        {
            treegridnode._parent = this;
            treegridnode._grid = _grid;

            // NOTE: _grid is not set for the root.
            if (_grid != null)
            {
                UpdateChildNodes(treegridnode);
            }
            // NOTE: if the root is not sited, do not do anything to its children. This keeps the root pristine
            // so that it can be added to any type of TreeGrid view!
            if (_isSited || IsRoot)
            {
                if (this.IsExpanded && !treegridnode._isSited)
                {
                    _grid.SiteNode(treegridnode);
                }
            }
            return true;
        }

        /// <summary>
        /// Recounts direct children only, not grandchildren, by reading each child's include
        /// checkbox. A child whose cell Value is null makes the count throw.
        /// </summary>
        public int CalculateChildNodesChecked()
        {
            int intChecked = 0;
            foreach (ExtDesk_TreeGridNode treegridnodeChild in Nodes)
            {
                if (treegridnodeChild.Checked)
                {
                    intChecked++;
                }
            }

            return intChecked;
        }

        /// <summary>
        /// Same recount as CalculateChildNodesChecked, but over the include-date checkbox, for
        /// comparison with NumberChildNodesChecked_IncludeDate.
        /// </summary>
        public int CalculateChildNodesChecked_IncludeDate()
        {
            int intChecked = 0;
            foreach (ExtDesk_TreeGridNode treegridnodeChild in Nodes)
            {
                if (treegridnodeChild.Checked_IncludeDate)
                {
                    intChecked++;
                }
            }

            return intChecked;
        }

        /// <summary>
        /// Same recount over the include-value checkbox, for comparison with
        /// NumberChildNodesChecked_IncludeValue.
        /// </summary>
        public int CalculateChildNodesChecked_IncludeValue()
        {
            int intChecked = 0;
            foreach (ExtDesk_TreeGridNode treegridnodeChild in Nodes)
            {
                if (treegridnodeChild.Checked_IncludeValue)
                {
                    intChecked++;
                }
            }

            return intChecked;
        }

        /// <summary>
        /// Handler hooked in CreateCellsInstance that caches the tree cell the first time the cell
        /// collection reports an Add or Refresh. After that it returns at once.
        /// </summary>
        public void cells_CollectionChanged(object sender, CollectionChangeEventArgs collectionchangeeventargs)
        {
            if (_treeCell != null)
            {
                // already cached, no need for other processing.
                return;
            }
            if (collectionchangeeventargs.Action == CollectionChangeAction.Add ||
                collectionchangeeventargs.Action == CollectionChangeAction.Refresh)
            {
                ExtDesk_TreeGridCell treegridcell = null;
                // A null Element (typical of Refresh) means no single cell was named, so the row's
                // cells are scanned and the first one passing the type test is taken.
                if (collectionchangeeventargs.Element == null)
                {
                    foreach (DataGridViewCell datagridviewcell in Cells)
                    {
                        if (datagridviewcell.GetType().IsAssignableFrom(typeof(ExtDesk_TreeGridCell)))
                        {
                            treegridcell = (ExtDesk_TreeGridCell)datagridviewcell;
                            break;
                        }
                    }
                }
                else
                {
                    // A named element is cast directly, so an Add of any cell type that is not an
                    // ExtDesk_TreeGridCell throws here.
                    treegridcell = (ExtDesk_TreeGridCell)collectionchangeeventargs.Element;
                }
                if (treegridcell != null)
                {
                    _treeCell = treegridcell;
                }
            }
        }

        /// <summary>
        ///     Mark this checkbox node as 'checked' while grid event processing is suspended, and
        ///     update the checked count of the parent node, checking the parent as well when this
        ///     is its first checked child.
        /// </summary>
        /// <param name="flgUpdateParent"></param>
        public void Check(bool flgUpdateParent)
        {
            ExtDesk_DataGridViewCheckBoxCell datagridviewcheckboxcell = GetIncludeCell();
            ExtDesk_DataGridViewTextBoxCell datagridviewtextboxcell = GetTreeCell();
            // An already checked box returns without touching counts or raising callbacks. A null
            // Value makes this unboxing throw.
            if ((bool)datagridviewcheckboxcell.Value)
            {
                return;
            }

            // Only true is accepted: false throws before anything changes, so the flgUpdateParent
            // branches below always run.
            if (!flgUpdateParent)
            {
                throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_TreeGrid\\ExtDesk_TreeGridNode.CS", nameof (Check), 426);
            }
            // The grid's skip-event flag stays on for the whole update, and the finally block
            // clears it even when a count check throws.
            _grid.SetSkipEventProcessing(true);
            try
            {
                if (flgUpdateParent)
                {
                    // Before changing anything, the parent's stored count must already match a
                    // recount, or the method throws with this node still unchecked.
                    if (Parent != null && Parent.IsRoot == false)
                    {
                        if (Parent.NumberChildNodesChecked != Parent.CalculateChildNodesChecked())
                        {
                            throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_TreeGrid\\ExtDesk_TreeGridNode.CS", nameof (Check), 444);
                        }
                    }
                }

                // The box is set before the callbacks run, so handlers see the node as checked.
                // NodeUpdated additionally requires the grid's ProcessNodeUpdatedHandler to be on.
                datagridviewcheckboxcell.Value = true;
                if (_grid.ProcessNodeUpdatedHandler && _grid.NodeUpdated != null)
                {
                    _grid.NodeUpdated();
                }
                if (_grid.NodeChecked != null)
                {
                    _grid.NodeChecked(this);
                } // notify grid
                this.SetFontHighlight();
                if (flgUpdateParent)
                {
                    if (Parent != null && !Parent.IsRoot)
                    {
                        // Raises the count and re-verifies it. For example, a parent with three
                        // leaves and one checked goes from 1 to 2, and the recount sees 2 because
                        // this box is already true.
                        Parent.NumberChildNodesChecked++;
                        if (Parent.NumberChildNodesChecked != Parent.CalculateChildNodesChecked())
                        {
                            throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_TreeGrid\\ExtDesk_TreeGridNode.CS", nameof (Check), 474);
                        }
                        // When this is the parent's first checked child (count now 1), the parent
                        // is checked too. This recursion climbs until it reaches a root parent or
                        // an ancestor that is already checked and returns early.
                        if (Parent.NumberChildNodesChecked == 1)
                        {
                            Parent.Check(flgUpdateParent);
                        }
                    }
                }
                // Grid-wide check of every include count after each successful check.
                _grid.VerifyChildNodeCheckedCount();
            }
            finally
            {
                _grid.SetSkipEventProcessing(false);
            }
        }

        /// <summary>
        /// Mirrors Check for the include-date box, with three differences: a null Value counts as
        /// unchecked, there is no recount before the change, and there is no grid-wide verify
        /// afterwards.
        /// </summary>
        public void Check_IncludeDate(bool flgUpdateParent)
        {
            ExtDesk_DataGridViewCheckBoxCell datagridviewcheckboxcell = GetIncludeDateCell();
            ExtDesk_DataGridViewTextBoxCell datagridviewtextboxcell = GetTreeCell();
            if (datagridviewcheckboxcell.Value != null)
            {
                if ((bool)datagridviewcheckboxcell.Value)
                {
                    return;
                }
            }

            if (!flgUpdateParent)
            {
                throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_TreeGrid\\ExtDesk_TreeGridNode.CS", nameof (Check_IncludeDate), 501);
            }
            _grid.SetSkipEventProcessing(true);
            try
            {
                // The box is set first, then the callbacks fire and the tree cell is bolded.
                datagridviewcheckboxcell.Value = true;
                if (_grid.ProcessNodeUpdatedHandler && _grid.NodeUpdated != null)
                {
                    _grid.NodeUpdated();
                }
                if (_grid.NodeChecked_IncludeDate != null)
                {
                    _grid.NodeChecked_IncludeDate(this);
				} // notify grid
                this.SetFontHighlight();
                if (flgUpdateParent)
                {
                    if (Parent != null && !Parent.IsRoot)
                    {
                        // Same first-child rule as Check: when the parent's date count becomes 1,
                        // the parent's date box is checked recursively.
                        Parent.NumberChildNodesChecked_IncludeDate++;
                        if (Parent.NumberChildNodesChecked_IncludeDate != Parent.CalculateChildNodesChecked_IncludeDate())
                        {
                            throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_TreeGrid\\ExtDesk_TreeGridNode.CS", nameof (Check_IncludeDate), 528);
                        }
						if (Parent.NumberChildNodesChecked_IncludeDate == 1)
						{
							Parent.Check_IncludeDate(flgUpdateParent);
						} 
                    }
                }
            }
            finally
            {
                _grid.SetSkipEventProcessing(false);
            }
        }

        /// <summary>
        /// Mirrors Check_IncludeDate for the include-value box. That box lives in the grid's
        /// IncludeNote column and is reported through NodeChecked_IncludeNote.
        /// </summary>
        public void Check_IncludeValue(bool flgUpdateParent)
        {
            ExtDesk_DataGridViewCheckBoxCell datagridviewcheckboxcell = GetIncludeValueCell();
            ExtDesk_DataGridViewTextBoxCell datagridviewtextboxcell = GetTreeCell();

            if (datagridviewcheckboxcell.Value != null)
            {
                if ((bool)datagridviewcheckboxcell.Value)
                {
                    return;
                }
            }

            if (!flgUpdateParent)
            {
                throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_TreeGrid\\ExtDesk_TreeGridNode.CS", nameof (Check_IncludeValue), 555);
            }
            _grid.SetSkipEventProcessing(true);
            try
            {
                datagridviewcheckboxcell.Value = true;
                if (_grid.ProcessNodeUpdatedHandler && _grid.NodeUpdated != null)
                {
                    _grid.NodeUpdated();
                }
                if (_grid.NodeChecked_IncludeNote != null)
                {
                    _grid.NodeChecked_IncludeNote(this);
				} // notify grid
                this.SetFontHighlight();
                if (flgUpdateParent)
                {
                    if (Parent != null && !Parent.IsRoot)
                    {
                        // Raises and re-verifies the parent's value count. A count of 1 means this
                        // was the first checked child, so the parent's value box is checked as
                        // well.
                        Parent.NumberChildNodesChecked_IncludeValue++;
                        if (Parent.NumberChildNodesChecked_IncludeValue != Parent.CalculateChildNodesChecked_IncludeValue())
                        {
                            throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_TreeGrid\\ExtDesk_TreeGridNode.CS", nameof (Check_IncludeValue), 582);
                        }
						if (Parent.NumberChildNodesChecked_IncludeValue == 1)
						{
							Parent.Check_IncludeValue(flgUpdateParent); 
						}
                    }
                }
            }
            finally
            {
                _grid.SetSkipEventProcessing(false);
            }
        }

        /// <summary>
        /// Walks the subtree depth first, recursing into folders and checking each unchecked leaf
        /// with parent updates. Folders themselves get checked only through that upward
        /// propagation. The grid-wide verification before and after each leaf stops at the first
        /// inconsistent count.
        /// </summary>
        public void CheckAllChildren()
        {
			_grid.VerifyChildNodeCheckedCount();
			foreach (ExtDesk_TreeGridNode treegridnodeT in Nodes)
            {
                if (treegridnodeT.IsFolder)
                {
                    treegridnodeT.CheckAllChildren();
                }
                else
                {
                    if (!treegridnodeT.Checked)
                    {
						_grid.VerifyChildNodeCheckedCount();
						treegridnodeT.Check(true);
						_grid.VerifyChildNodeCheckedCount();
					}
                }
            }
			_grid.VerifyChildNodeCheckedCount();
		}

        /// <summary>
        /// Removes from the last index down so earlier indexes stay valid. For example, three
        /// children are removed at 2, then 1, then 0.
        /// </summary>
        public virtual bool ClearNodes()
        {
            if (HasChildren)
            {
                for (int intIndex = Nodes.Count - 1; intIndex >= 0; intIndex--)
                {
                    // NOTE: this is a sitting function, since all children must be sited
                    // before we added them, they must all be unsited before we remove them.
                    // NOTE: No need to remove the child nodes. This will occur when its parent
                    // is itself removed from its parent node.
                    Nodes.RemoveAt(intIndex);
                }
            }
            return true;
        }

        /// <summary>
        /// Copies level, grid, parent, index and expand state onto the row clone. The image is only
        /// copied when no index is set, because the Image setter would otherwise reset the copied
        /// index to -1.
        /// </summary>
        public override object Clone()
        {
            ExtDesk_TreeGridNode treegridnode = (ExtDesk_TreeGridNode)base.Clone();
            treegridnode.UniqueValue = -1;
            treegridnode._level = this._level;
            treegridnode._grid = _grid;
            treegridnode._parent = this.Parent;
            treegridnode._imageIndex = this._imageIndex;
            if (treegridnode._imageIndex == -1)
            {
                treegridnode.Image = this.Image;
            }
            treegridnode.IsExpanded = this.IsExpanded;
            return treegridnode;
        }

        /// <summary>
        /// Delegates entirely to the grid, so calling it on a node without a grid throws.
        /// </summary>
        public virtual bool Collapse()
        {
            return _grid.CollapseNode(this);
        }

        /// <summary>
        /// Hooks the new cell collection so cells_CollectionChanged can cache the tree cell as
        /// cells are added.
        /// </summary>
        protected override DataGridViewCellCollection CreateCellsInstance()
        {
            DataGridViewCellCollection cells = base.CreateCellsInstance();
            cells.CollectionChanged += new CollectionChangeEventHandler(cells_CollectionChanged);
            return cells;
        }

        /// <summary>
        /// Casts the tree cell's Value to string, so a non-string value makes this throw.
        /// </summary>
        public void Debug(string strLocation)
        {
            ExtDesk_DataGridViewTextBoxCell treegridtextcell = GetTreeCell();
            Console.WriteLine(strLocation + " - Node = " + (string)treegridtextcell.Value);
        }

        /// <summary>
        /// Without a grid it only records the flag, so children added later are sited once the node
        /// is in a grid. With a grid, the grid decides and returns the result.
        /// </summary>
        public virtual bool Expand()
        {
            if (_grid != null)
            {
                return _grid.ExpandNode(this);
            }
            this.IsExpanded = true;
            return true;
        }

        /// <summary>
        /// Finds the cell by the grid column's index, so the grid must have a calendar date-limit
        /// column.
        /// </summary>
        public ExtDesk_DataGridViewCalendarCell GetCalendarDateLimitCell()
        {
            return (ExtDesk_DataGridViewCalendarCell)Cells[_grid.CalendarDateLimitColumn.Index];
        }

        public object GetCalendarDateLimitValue()
        {
            ExtDesk_DataGridViewCalendarCell treegridcalendarcell = this.GetCalendarDateLimitCell();
            return treegridcalendarcell.Value;
        }

        /// <summary>
        /// Cast and index come from the grid's calendar date-set column. The null test only catches
        /// an empty cell slot, because a wrong cell type already fails at the cast.
        /// </summary>
        public ExtDesk_DataGridViewCalendarCell GetCalendarDateSetCell()
        {
            ExtDesk_DataGridViewCalendarCell datagridviewcalendarcell = (ExtDesk_DataGridViewCalendarCell)this.Cells[_grid.CalendarDateSetColumn.Index];
            if (datagridviewcalendarcell == null)
            {
                throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_TreeGrid\\ExtDesk_TreeGridNode.CS", nameof (GetCalendarDateSetCell), 705);
            }
            return datagridviewcalendarcell;
        }
        public object GetCalendarDateSetValue()
        {
            ExtDesk_DataGridViewCalendarCell treegridcalendarcell = this.GetCalendarDateSetCell();
            return treegridcalendarcell.Value;
        }

        /// <summary>
        /// Every include-box read and write goes through here. It needs the grid and its
        /// IncludeColumn to exist.
        /// </summary>
        public ExtDesk_DataGridViewCheckBoxCell GetIncludeCell()
        {
            ExtDesk_DataGridViewCheckBoxCell datagridviewcheckboxcellnet = (ExtDesk_DataGridViewCheckBoxCell)this.Cells[_grid.IncludeColumn.Index];
            if (datagridviewcheckboxcellnet == null)
            {
                throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_TreeGrid\\ExtDesk_TreeGridNode.CS", nameof (GetIncludeCell), 722);
            }
            return datagridviewcheckboxcellnet;
        }
        public ExtDesk_DataGridViewCheckBoxCell GetIncludeDateCell()
        {
            ExtDesk_DataGridViewCheckBoxCell datagridviewcheckboxcellnet = (ExtDesk_DataGridViewCheckBoxCell)this.Cells[_grid.IncludeDateColumn.Index];
            if (datagridviewcheckboxcellnet == null)
            {
                throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_TreeGrid\\ExtDesk_TreeGridNode.CS", nameof (GetIncludeDateCell), 732);
            }
            return datagridviewcheckboxcellnet;
        }
        /// <summary>
        /// Unboxes the date cell's Value, so a null Value throws here while Check_IncludeDate
        /// treats null as unchecked.
        /// </summary>
        public bool GetIncludeDateValue()
        {
            ExtDesk_DataGridViewCheckBoxCell datagridviewcheckboxcellnet = GetIncludeDateCell();
            if (datagridviewcheckboxcellnet == null)
            {
                throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_TreeGrid\\ExtDesk_TreeGridNode.CS", nameof (GetIncludeDateValue), 742);
            }
            return (bool)datagridviewcheckboxcellnet.Value;
        }
        /// <summary>
        /// Backs the Checked property and every include recount. A null cell Value throws on the
        /// unboxing.
        /// </summary>
        public bool GetIncludeValue()
        {
            ExtDesk_DataGridViewCheckBoxCell datagridviewcheckboxcellnet = GetIncludeCell();
            return (bool)datagridviewcheckboxcellnet.Value;
        }
        /// <summary>
        /// The include-value box sits in the grid's IncludeNote column.
        /// </summary>
        public ExtDesk_DataGridViewCheckBoxCell GetIncludeValueCell()
        {
            ExtDesk_DataGridViewCheckBoxCell datagridviewcheckboxcellnet = (ExtDesk_DataGridViewCheckBoxCell)this.Cells[_grid.IncludeNoteColumn.Index];
            if (datagridviewcheckboxcellnet == null)
            {
                throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_TreeGrid\\ExtDesk_TreeGridNode.CS", nameof (GetIncludeValueCell), 759);
            }
            return datagridviewcheckboxcellnet;
        }
        public bool GetIncludeValueValue()
        {
            ExtDesk_DataGridViewCheckBoxCell datagridviewcheckboxcellnet = GetIncludeValueCell();
            return (bool)datagridviewcheckboxcellnet.Value;
        }

        /// <summary>
        /// The tree column's cell holds the node's label and carries the bold or regular font set
        /// by SetFontHighlight and SetFontRegular.
        /// </summary>
        public ExtDesk_DataGridViewTextBoxCell GetTreeCell()
        {
            return (ExtDesk_DataGridViewTextBoxCell)this.Cells[_grid.treegridcolumnTree.Index];
        }
        /// <summary>
        /// Calls ToString on the value, so an unset label makes this throw.
        /// </summary>
        public string GetTreeValue()
        {
            return GetTreeCell().Value.ToString();
        }
        /// <summary>
        /// The value text lives in the grid's NoteColumn. Uncheck clears it and makes it read-only.
        /// </summary>
        public ExtDesk_DataGridViewTextBoxCell GetValueCell()
        {
            ExtDesk_DataGridViewTextBoxCell datagridviewtextcellnet= (ExtDesk_DataGridViewTextBoxCell)this.Cells[_grid.NoteColumn.Index];
            if (datagridviewtextcellnet == null)
            {
                throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_TreeGrid\\ExtDesk_TreeGridNode.CS", nameof (GetValueCell), 803);
            }
            return datagridviewtextcellnet;
        }
        public Object GetValueValue()
        {
            ExtDesk_DataGridViewTextBoxCell datagridviewtextcellnet = this.GetValueCell();
            return datagridviewtextcellnet.Value;
        }

        /// <summary>
        /// Counts this row plus, for an expanded folder only, each child's own visible count. For
        /// example, an expanded folder holding two leaves and a collapsed folder with five children
        /// gives 1 + 1 + 1 + 1 = 4.
        /// </summary>
        public int GetVisibleRowsCount()
        {
            int intI;
            int intCount = 0;
            intCount = 1; // always count self
            if (IsFolder && IsExpanded)
            {
                for (intI = 0; intI < Nodes.Count; intI++)
                {
                    ExtDesk_TreeGridNode treegridnode = (ExtDesk_TreeGridNode)this.Nodes[intI];
                    intCount += treegridnode.GetVisibleRowsCount();
                }
            }
            return intCount;
        }

        /// <summary>
        /// Adds the item through the collection's named insert, renumbers every child's cached
        /// index, then sets the item one level below this node and pushes levels to its
        /// descendants. It reads the raw _level, so with the unset -1 the item gets 0.
        /// </summary>
        public void Insert(ExtDesk_TreeGridNode treegridnodeItem, string strName)
        {

            Nodes.Insert(treegridnodeItem, strName);
            SetIndexOfChildren();

            treegridnodeItem._level = _level + 1;
            treegridnodeItem.SetLevelOfChildren();
        }

        /// <summary>
        /// Like AddChildNode, but siting passes the position, and it does not check whether the
        /// child is already sited.
        /// </summary>
        public virtual bool InsertChildNode(int IndexWithinParent, ExtDesk_TreeGridNode treegridnode)
        {
            treegridnode._parent = this;
            treegridnode._grid = _grid;

            // NOTE: _grid is not set for the Root node.
            if (_grid != null)
            {
                UpdateChildNodes(treegridnode);
            }
            // NOTE: if the root is not sited, do not do anything to its children. This keeps the root pristine
            // so that it can be added to any type of TreeGrid view!
            if (_isSited || IsRoot)
            {
                if (this.IsExpanded)
                {
                    _grid.SiteNode(treegridnode, IndexWithinParent);
                }
            }
            return true;
        }
        /// <summary>
        /// Same as the other overload, except the grid receives the row position intIndexWithinGrid
        /// instead of the sibling index.
        /// </summary>
        public virtual bool InsertChildNode(int IndexWithinParent, int intIndexWithinGrid, ExtDesk_TreeGridNode treegridnode)
        {
            treegridnode._parent = this;
            treegridnode._grid = _grid;
            
            // NOTE: _grid is not set for the Root node.
            if (_grid != null)
            {
                UpdateChildNodes(treegridnode);
            }
            // NOTE: if the root is not sited, do not do anything to its children. This keeps the root pristine
            // so that it can be added to any type of TreeGrid view!
            if (_isSited || IsRoot)
            {
                if (this.IsExpanded)
                {
                    _grid.SiteNode(treegridnode, intIndexWithinGrid);
                }
            }
            return true;
        }

        /// <summary>
        /// Only non-folder nodes are checkable. Folders change state through child propagation.
        /// </summary>
        public bool IsCheckable()
        {
            if (IsFolder)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Unsites the child and clears its links before removing it from the collection, then
        /// renumbers the remaining siblings' cached indexes.
        /// </summary>
        public void Remove(ExtDesk_TreeGridNode treegridnode)
        {
            
            RemoveChildNode(treegridnode);
            Nodes.Remove(treegridnode);
            SetIndexOfChildren();
        }

        /// <summary>
        /// Asks the grid to unsite the child only when this node is the root or sited and is
        /// expanded, then detaches the child from grid and parent. The method does not touch Nodes.
        /// </summary>
        public virtual bool RemoveChildNode(ExtDesk_TreeGridNode treegridnode)
        {
            // UnSite the grid.
            if (IsRoot || _isSited)
            {
                if (this.IsExpanded)
                {
                    _grid.UnSiteNode(treegridnode);
                }
            }

            // Unassign treenode from this parent object.
            treegridnode._grid = null;
            treegridnode._parent = null;

            return true;
        }

        /// <summary>
        /// Bolds the label if any of the three boxes is set and shows it regular otherwise,
        /// treating null values as unset. The date and value boxes are only read when the grid has
        /// an IncludeDateColumn.
        /// </summary>
        public void SetFont()
        {
            ExtDesk_DataGridViewCheckBoxCell include, includedate, includenote;
            bool flgSomethingImportant = false;
            include = GetIncludeCell();
            if (include.Value != null && (bool)include.Value)
            {
                flgSomethingImportant = true;
            }
            if (_grid.IncludeDateColumn != null)
            {
                includedate = GetIncludeDateCell();
                if (includedate.Value != null && (bool)includedate.Value)
                {
                    flgSomethingImportant = true;
                }
                includenote = GetIncludeValueCell();
                if (includenote.Value != null && (bool)includenote.Value)
                {
                    flgSomethingImportant = true;
                }
            }

            if (flgSomethingImportant)
            {
                (this).SetFontHighlight();
            }
            else
            {
                (this).SetFontRegular();
            }
        }
        /// <summary>
        /// Builds a new bold Font from the grid's font on each call and applies the grid's
        /// highlight color to the tree cell.
        /// </summary>
        public void SetFontHighlight()
        {
            ExtDesk_DataGridViewTextBoxCell treegridtextcell = (this).GetTreeCell();
            treegridtextcell.Style.ForeColor = _grid.FontHighLightColor;
            treegridtextcell.Style.Font = new Font(_grid.Font, FontStyle.Bold);
        }

        /// <summary>
        /// Restores black text and a regular-weight copy of the grid's font.
        /// </summary>
        public void SetFontRegular()
        {
            ExtDesk_DataGridViewTextBoxCell treegridtextcell = (this).GetTreeCell();
            treegridtextcell.Style.ForeColor = Color.Black;
            treegridtextcell.Style.Font = new Font(_grid.Font, FontStyle.Regular);
        }
        /// <summary>
        /// Goes through the ImageIndex property so the explicit image is cleared and a sited row is
        /// restyled.
        /// </summary>
        public void SetImageIndex(int intIndex)
        {
            this.ImageIndex = intIndex;
        }

        /// <summary>
        /// Writes the include box through SetValue, which sets both Value and OriginalValue but
        /// does not change any parent counts or raise check callbacks.
        /// </summary>
        public void SetIncludeValue(bool flgValue)
        {
            Console.WriteLine("ExtDesk_TreeGridNode.SetIncludeValue [012817.105968] Line 4");
            this.SetValue(_grid.IncludeColumn, flgValue);
            Console.WriteLine("ExtDesk_TreeGridNode.SetIncludeValue [012817.105968] Line 6");
        }

        /// <summary>
        /// Overwrites every child's cached index with its actual position 0 to n-1.
        /// </summary>
        public void SetIndexOfChildren()
        {
            for (int intI = 0; intI < Nodes.Count; intI++)
            {
                ((ExtDesk_TreeGridNode)Nodes[intI]).IndexWithinParent = intI;
            }
        }

        /// <summary>
        /// Assigns each child this node's level plus one. It recurses only into folders, so
        /// children under a non-folder node keep their old levels.
        /// </summary>
        public void SetLevelOfChildren()
        {
            ExtDesk_TreeGridNode treegridnode;
            for (int intI = 0; intI < Nodes.Count; intI++)
            {
                treegridnode = ((ExtDesk_TreeGridNode)Nodes[intI]);
                treegridnode._level = this._level + 1;
                if (treegridnode.IsFolder)
                {
                    treegridnode.SetLevelOfChildren(); // recurse
                }
            }
        }

        /// <summary>
        /// Records the current include value as the baseline while the grid's skip-event flag is
        /// on.
        /// </summary>
        public void SetOriginalCheckValue()
        {
            ExtDesk_DataGridViewCheckBoxCell datagridviewcheckboxcell = GetIncludeCell();
            _grid.SetSkipEventProcessing(true);
            try
            {
                datagridviewcheckboxcell.OriginalValue = datagridviewcheckboxcell.Value;
            }
            finally
            {
                _grid.SetSkipEventProcessing(false);
            }
        }

        /// <summary>
        /// Quietly ignores columns whose index is outside this row's cells, including -1 for a
        /// column that is not in a grid.
        /// </summary>
        public void SetReadOnly(DataGridViewColumn datagridviewcolumn, bool flgValue)
        {
            if (datagridviewcolumn.Index >= Cells.Count) { return; }
            if (datagridviewcolumn.Index < 0) { return; }
            Cells[datagridviewcolumn.Index].ReadOnly = flgValue;
        }

        /// <summary>
        ///     Sets the Name column value.
        /// </summary>
        /// <param name="strValue"></param>
        public void SetTreeValue(string strValue)
        {
            SetValue(_grid.treegridcolumnTree, strValue);
        }

        /// <summary>
        ///     Sets a value string for the desired column in the current treegrid node. The column is found by its
        ///     own properties.
        /// </summary>
        /// <param name="datagridviewcolumn"></param>
        /// <param name="objValue"></param>
        public void SetValue(DataGridViewColumn datagridviewcolumn, Object objValue)
        {
            // The skip-event flag is on for the write and cleared in finally, even though
            // exceptions are swallowed.
            _grid.SetSkipEventProcessing(true);
            try
            {
                DataGridViewCell datagridviewcell = Cells[datagridviewcolumn.Index];
                Type typeCell = datagridviewcell.GetType();

                // begin processing for supported cell types
                // NOTE: removed check for Value being null so that it can be set for a value of null.
                // this should be officially supported.
                if (typeCell.IsAssignableFrom(typeof(ExtDesk_DataGridViewCheckBoxCell)))
                {
                    ExtDesk_DataGridViewCheckBoxCell datagridviewcheckboxcell = (ExtDesk_DataGridViewCheckBoxCell)datagridviewcell;
                    datagridviewcheckboxcell.OriginalValue = objValue;
                    datagridviewcheckboxcell.Value = objValue;
                }
                else if (typeCell.IsAssignableFrom(typeof(ExtDesk_DataGridViewTextBoxCell)))
                {
                    ExtDesk_DataGridViewTextBoxCell datagridviewtextboxcell = (ExtDesk_DataGridViewTextBoxCell)datagridviewcell;
                    datagridviewtextboxcell.OriginalValue = objValue;
                    datagridviewtextboxcell.Value = objValue;
                }
                else if (datagridviewcell is ExtDesk_DataGridViewCalendarCell)
                {
                    ExtDesk_DataGridViewCalendarCell treegridcalendarcell = (ExtDesk_DataGridViewCalendarCell)datagridviewcell;
                    treegridcalendarcell.OriginalValue = objValue;
                    treegridcalendarcell.Value = objValue;
                }
                else
                {
                    datagridviewcell.Value = objValue;
                }
                return;
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                _grid.SetSkipEventProcessing(false);
            }
        }

        // WARNING: This variant of SetValue for checkbox does NOT drive the check event handlers.
        public void SetValue(DataGridViewCheckBoxColumn datagridviewcheckboxcolumnnet, bool flgValue)
        {
            // Sets both the original and current value to the flag, so the box reads as
            // unmodified.
            _grid.SetSkipEventProcessing(true);
            try
            {
                ExtDesk_DataGridViewCheckBoxCell datagridviewcheckboxcell = (ExtDesk_DataGridViewCheckBoxCell)Cells[datagridviewcheckboxcolumnnet.Index];
                datagridviewcheckboxcell.OriginalValue = flgValue;
                datagridviewcheckboxcell.Value = flgValue;
                return;
            }
            catch (Exception)
            {
                Console.WriteLine("ExtDesk_TreeGridNode.SetValue [012817.023849] Line 72");
                return;
            }
            finally
            {
                _grid.SetSkipEventProcessing(false);
            }
        }

        /// <summary>
        /// With flgModified, OriginalValue is set to the opposite of the new value so the cell
        /// compares as changed. For example, true with flgModified gives Value true and
        /// OriginalValue false.
        /// </summary>
        public void SetValue(DataGridViewCheckBoxColumn datagridviewcheckboxcolumnnet, bool flgValue, bool flgModified)
        {
            _grid.SetSkipEventProcessing(true);
            try
            {
                ExtDesk_DataGridViewCheckBoxCell datagridviewcheckboxcell = (ExtDesk_DataGridViewCheckBoxCell)Cells[datagridviewcheckboxcolumnnet.Index];
                datagridviewcheckboxcell.Value = flgValue;
                if (flgModified)
                {
                    datagridviewcheckboxcell.OriginalValue = !flgValue;
                }
                else
                {
                    datagridviewcheckboxcell.OriginalValue = flgValue;
                }
                return;
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                _grid.SetSkipEventProcessing(false);
            }
        }
        /// <summary>
        /// Writes the first cell through the cells property, which builds cells for an unattached
        /// row. If that property returns null for want of a grid, the write throws.
        /// </summary>
        public void SetValue(string strLabel)
        {
            _grid.SetSkipEventProcessing(true);
            try
            {
                cells[0].Value = strLabel;
            }
            finally
            {
                _grid.SetSkipEventProcessing(false);
            }
        }
        /// <summary>
        /// Unlike the other SetValue overloads, it leaves the grid's skip-event flag untouched, so
        /// the grid's handlers run on this Value change. Any exception is caught and only logged.
        /// </summary>
        public void SetValue_DriveEvent(DataGridViewCheckBoxColumn datagridviewcheckboxcolumnnet, bool flgValue)
        {
            Console.WriteLine("ExtDesk_TreeGridNode.SetValue_DriveEvent [012817.112970] Line 6");
            try
            {
                ExtDesk_DataGridViewCheckBoxCell datagridviewcheckboxcell = (ExtDesk_DataGridViewCheckBoxCell)Cells[datagridviewcheckboxcolumnnet.Index];
                Console.WriteLine("ExtDesk_TreeGridNode.SetValue_DriveEvent [012817.112970] Line 11 - current value = " + datagridviewcheckboxcell.Value?.ToString() + ", set to " + flgValue.ToString());
                datagridviewcheckboxcell.OriginalValue = flgValue;
                datagridviewcheckboxcell.Value = flgValue;
                Console.WriteLine("ExtDesk_TreeGridNode.SetValue_DriveEvent [012817.112970] Line 14");
            }
            catch (Exception)
            {
                Console.WriteLine("ExtDesk_TreeGridNode.SetValue_DriveEvent [012817.112970] Line 18");
            }
            Console.WriteLine("ExtDesk_TreeGridNode.SetValue_DriveEvent [012817.112970] Line 25");
        }

        /// <summary>
        /// Follows the WinForms ShouldSerialize naming pattern so only one of Image and ImageIndex
        /// is persisted: the explicit image when no index is set.
        /// </summary>
        bool ShouldSerializeImage()
        {
            if (_imageIndex == -1 && _image != null)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Persists the index only when it is set and no explicit image exists.
        /// </summary>
        bool ShouldSerializeImageIndex()
        {
            if (_imageIndex != -1 && _image == null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Marks the node sited and its cells as created, then notifies each tree cell it holds.
        /// </summary>
        public virtual void Sited()
        {
            _isSited = true; 
            childCellsCreated = true;
            foreach (DataGridViewCell datagridividwcell in this.cells)
            {
                if (datagridividwcell is ExtDesk_TreeGridCell)
                {
                    ((ExtDesk_TreeGridCell)datagridividwcell).Sited();
                }
            }
        }

        public override string ToString()
        {
            // The result shows the row index, which is -1 for a node not in a grid.
            StringBuilder sb = new StringBuilder(36);
            sb.Append("TreeGridNode { Index=");
            sb.Append(RowIndex.ToString(System.Globalization.CultureInfo.CurrentCulture));
            sb.Append(" }");
            return sb.ToString();
        }

        public void TraceConsole(string strLocation)
        {
            // Uses GetTreeValue, so an unset label throws.
            Console.WriteLine(strLocation + " - " + GetTreeValue());
        }

        public void Uncheck(bool flgUpdateParent)
        {
            ExtDesk_DataGridViewCheckBoxCell include;
            ExtDesk_DataGridViewTextBoxCell datagridviewtextboxcell = null;

            include = this.GetIncludeCell();
            this.GetTreeCell();
            // Unchecking a box that is not checked throws, unlike Check, which just returns.
            if (!(bool)include.Value)
            {
                throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_TreeGrid\\ExtDesk_TreeGridNode.CS", nameof (Uncheck), 1261);
            }
            // The value text cell is only fetched when the grid has a NoteColumn.
            if (_grid.NoteColumn != null)
            {
                datagridviewtextboxcell = GetValueCell();
            }
            // The skip-event flag is set inside the try, so the finally block clears it even if
            // setting it fails partway.
            try
            {
                _grid.SetSkipEventProcessing(true);
                include.Value = false;
                if (_grid.ProcessNodeUpdatedHandler && _grid.NodeUpdated != null)
                {
                    _grid.NodeUpdated();
                }
                // Unchecking clears both calendar cells to DBNull and locks them.
                if (_grid.CalendarDateSetColumn != null)
                {
                    ExtDesk_DataGridViewCalendarCell datagridviewcalendarcell = (ExtDesk_DataGridViewCalendarCell)Cells[_grid.CalendarDateSetColumn.Index];
                    datagridviewcalendarcell.Value = DBNull.Value;
                    datagridviewcalendarcell.ReadOnly = true;
                }
                if (_grid.CalendarDateLimitColumn != null)
                {
                    ExtDesk_DataGridViewCalendarCell datagridviewcalendarcell = (ExtDesk_DataGridViewCalendarCell)Cells[_grid.CalendarDateLimitColumn.Index];
                    datagridviewcalendarcell.Value = DBNull.Value;
                    datagridviewcalendarcell.ReadOnly = true;
                }
                if (_grid.NodeUnchecked != null)
                {
                    _grid.NodeUnchecked(this);
                }
                // The value text is cleared and locked after the callbacks have run.
                if (datagridviewtextboxcell != null)
                {
                    datagridviewtextboxcell.Value = "";
                    datagridviewtextboxcell.ReadOnly = true;
                }
                // SetFont recomputes the style because another of the three boxes may still be set
                // and keep the label bold.
                this.SetFont();
                if (flgUpdateParent)
                {
                    if (Parent != null && !Parent.IsRoot)
                    {
                        // A parent count already below 1 cannot be decremented and throws.
                        if (Parent.NumberChildNodesChecked < 1)
                        {
                            throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_TreeGrid\\ExtDesk_TreeGridNode.CS", nameof (Uncheck), 1317);
                        }
                        Parent.NumberChildNodesChecked--;
                        if (Parent.NumberChildNodesChecked != Parent.CalculateChildNodesChecked())
                        {
                            throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_TreeGrid\\ExtDesk_TreeGridNode.CS", nameof (Uncheck), 1321);
                        }
                        // When this was the last checked child (count now 0), the parent is
                        // unchecked too. The parent's own box must be checked at that point, or
                        // its Uncheck throws.
                        if (Parent.NumberChildNodesChecked == 0)
                        {
                            Parent.Uncheck(flgUpdateParent);
                        }
                    }
                }
            }
            finally
            {
                _grid.SetSkipEventProcessing(false);
            }
        }

        /// <summary>
        /// Mirrors Uncheck for the include-date box, but leaves the calendar and value cells alone.
        /// </summary>
        public void Uncheck_IncludeDate(bool flgUpdateParent)
        {
            ExtDesk_DataGridViewCheckBoxCell datagridviewcheckboxcell = this.GetIncludeDateCell();
            ExtDesk_DataGridViewTextBoxCell datagridviewtextboxcell = this.GetTreeCell();

            if (!(bool)datagridviewcheckboxcell.Value)
            {
                throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_TreeGrid\\ExtDesk_TreeGridNode.CS", nameof (Uncheck_IncludeDate), 1340);
            }
            try
            {
                _grid.SetSkipEventProcessing(true);
                datagridviewcheckboxcell.Value = false;
                if (_grid.ProcessNodeUpdatedHandler && _grid.NodeUpdated != null)
                {
                    _grid.NodeUpdated();
                }
                if (_grid.NodeUnchecked_IncludeDate != null)
                {
                    _grid.NodeUnchecked_IncludeDate(this);
                }
                this.SetFont();
                if (flgUpdateParent)
                {
                    if (Parent != null && !Parent.IsRoot)
                    {
                        if (Parent.NumberChildNodesChecked_IncludeDate < 1)
                        {
                            throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_TreeGrid\\ExtDesk_TreeGridNode.CS", nameof (Uncheck_IncludeDate), 1370);
                        }
                        // Lowers and re-verifies the parent's date count. Reaching 0 unchecks the
                        // parent's date box recursively.
                        Parent.NumberChildNodesChecked_IncludeDate--;
                        if (Parent.NumberChildNodesChecked_IncludeDate != Parent.CalculateChildNodesChecked_IncludeDate())
                        {
                            throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_TreeGrid\\ExtDesk_TreeGridNode.CS", nameof (Uncheck_IncludeDate), 1374);
                        }
                        if (Parent.NumberChildNodesChecked_IncludeDate == 0)
                        {
                            Parent.Uncheck_IncludeDate(flgUpdateParent);
                        }
                    }
                }
            }
            finally
            {
                _grid.SetSkipEventProcessing(false);
            }
        }

        /// <summary>
        /// Mirrors Uncheck_IncludeDate for the include-value box in the IncludeNote column,
        /// reported through NodeUnchecked_IncludeNote.
        /// </summary>
        public void Uncheck_IncludeValue(bool flgUpdateParent)
        {
            ExtDesk_DataGridViewCheckBoxCell datagridviewcheckboxcell = (ExtDesk_DataGridViewCheckBoxCell)this.GetIncludeValueCell();
            ExtDesk_DataGridViewTextBoxCell datagridviewtextboxcell = this.GetTreeCell();

            if (!(bool)datagridviewcheckboxcell.Value)
            {
                throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_TreeGrid\\ExtDesk_TreeGridNode.CS", nameof (Uncheck_IncludeValue), 1393);
            }
            try
            {
                _grid.SetSkipEventProcessing(true);
                datagridviewcheckboxcell.Value = false;
                if (_grid.ProcessNodeUpdatedHandler && _grid.NodeUpdated != null)
                {
                    _grid.NodeUpdated();
                }
                if (_grid.NodeUnchecked_IncludeNote != null)
                {
                    _grid.NodeUnchecked_IncludeNote(this);
                }
                this.SetFont();
                if (flgUpdateParent)
                {
                    if (Parent != null && !Parent.IsRoot)
                    {
                        if (Parent.NumberChildNodesChecked_IncludeValue < 1)
                        {
                            throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_TreeGrid\\ExtDesk_TreeGridNode.CS", nameof (Uncheck_IncludeValue), 1423);
                        }
                        // Lowers and re-verifies the parent's value count. At 0 the parent's value
                        // box is unchecked recursively.
                        Parent.NumberChildNodesChecked_IncludeValue--;
                        if (Parent.NumberChildNodesChecked_IncludeValue != Parent.CalculateChildNodesChecked_IncludeValue())
                        {
                            throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_TreeGrid\\ExtDesk_TreeGridNode.CS", nameof (Uncheck_IncludeValue), 1427);
                        }
                        if (Parent.NumberChildNodesChecked_IncludeValue == 0)
                        {
                            Parent.Uncheck_IncludeValue(flgUpdateParent);
                        }
                    }
                }
            }
            finally
            {
                _grid.SetSkipEventProcessing(false);
            }
        }

        /// <summary>
        /// Recurses into folders and unchecks each checked leaf with parent updates, so folders
        /// clear once their last checked child does. There is no grid-wide verification here.
        /// </summary>
        public void UncheckAllChildren()
        {
            foreach (ExtDesk_TreeGridNode treegridnodeT in Nodes)
            {
                if (treegridnodeT.IsFolder)
                {
                    treegridnodeT.UncheckAllChildren();
                }
                else
                {
                    if (treegridnodeT.Checked)
                    {
                        treegridnodeT.Uncheck(true);
                    }
                }
            }
        }

        /// <summary>
        /// Same walk over the include-date box.
        /// </summary>
        public void UncheckAllChildren_IncludeDate()
        {
            foreach (ExtDesk_TreeGridNode treegridnodeT in Nodes)
            {
                if (treegridnodeT.IsFolder)
                {
                    treegridnodeT.UncheckAllChildren_IncludeDate();
                }
                else
                {
                    if (treegridnodeT.Checked_IncludeDate)
                    {
                        treegridnodeT.Uncheck_IncludeDate(true);
                    }
                }
            }
        }

        /// <summary>
        /// Same walk over the include-value box.
        /// </summary>
        public void UncheckAllChildren_IncludeValue()
        {
            foreach (ExtDesk_TreeGridNode treegridnodeT in Nodes)
            {
                if (treegridnodeT.IsFolder)
                {
                    treegridnodeT.UncheckAllChildren_IncludeValue();
                }
                else
                {
                    if (treegridnodeT.Checked_IncludeValue)
                    {
                        treegridnodeT.Uncheck_IncludeValue(true);
                    }
                }
            }
        }

        /// <summary>
        /// Notifies each tree cell before clearing the sited flag. It reads cells through the cells
        /// property, which returns null when there is no grid.
        /// </summary>
        public virtual void UnSited()
        {
            foreach (DataGridViewCell datagridividwcell in this.cells)
            {
                if (datagridividwcell is ExtDesk_TreeGridCell)
                {
                    ((ExtDesk_TreeGridCell)datagridividwcell).Unsited();
                }
            }
            _isSited = false;
        }
        #endregion // Public Methods

        #region [Protected Methods]
        #endregion  // Protected Methods
        
        #region [Private Methods]
        /// <summary>
        /// Recursively copies the node's grid onto every descendant that has children, folder or
        /// not.
        /// </summary>
        private void UpdateChildNodes(ExtDesk_TreeGridNode treegridnode)
        {
            if (treegridnode.HasChildren)
            {
                foreach (ExtDesk_TreeGridNode treegridnodeChild in treegridnode.Nodes)
                {
                    treegridnodeChild._grid = treegridnode._grid;
                    UpdateChildNodes(treegridnodeChild);
                }
            }
        }

        /// <summary>
        /// Recurses into folder children first, then counts this node's checked direct children and
        /// compares the total with the stored count. The root is skipped, so it throws at the first
        /// non-root node whose count disagrees.
        /// </summary>
        public void VerifyChildNodeCheckedCount()
        {
            int intCount = 0;
            ExtDesk_DataGridViewTextBoxCell datagridviewtextboxcell;
            if (!IsRoot)
            {
                datagridviewtextboxcell = GetTreeCell();
            }
            foreach (ExtDesk_TreeGridNode treegridnodeT in Nodes)
            {
                if (treegridnodeT.IsFolder)
                {
                    treegridnodeT.VerifyChildNodeCheckedCount();
                }
                if (treegridnodeT.Checked)
                {
                    intCount++;
                }
            }
            if (!IsRoot && intCount != NumberChildNodesChecked)
            {
                throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_TreeGrid\\ExtDesk_TreeGridNode.CS", nameof (VerifyChildNodeCheckedCount), 1537);
            }
        }
        /// <summary>
        /// Same recursive verification over the include-date box and its count.
        /// </summary>
        public void VerifyChildNodeCheckedCount_IncludeDate()
        {
            int intCount = 0;
            ExtDesk_DataGridViewTextBoxCell datagridviewtextboxcell;
            if (!IsRoot)
            {
                datagridviewtextboxcell = GetTreeCell();
            }
            foreach (ExtDesk_TreeGridNode treegridnodeT in Nodes)
            {
                if (treegridnodeT.IsFolder)
                {
                    treegridnodeT.VerifyChildNodeCheckedCount_IncludeDate();
                }
                if (treegridnodeT.Checked_IncludeDate)
                {
                    intCount++;
                }
            }
            if (!IsRoot && intCount != NumberChildNodesChecked_IncludeDate)
            {
                throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_TreeGrid\\ExtDesk_TreeGridNode.CS", nameof (VerifyChildNodeCheckedCount_IncludeDate), 1562);
            }
        }

        /// <summary>
        /// Same recursive verification over the include-value box and its count.
        /// </summary>
        public void VerifyChildNodeCheckedCount_IncludeValue()
        {
            int intCount = 0;
            ExtDesk_DataGridViewTextBoxCell datagridviewtextboxcell;
            if (!IsRoot)
            {
                datagridviewtextboxcell = GetTreeCell();
            }
            foreach (ExtDesk_TreeGridNode treegridnodeT in Nodes)
            {
                if (treegridnodeT.IsFolder)
                {
                    treegridnodeT.VerifyChildNodeCheckedCount_IncludeValue();
                }
                if (treegridnodeT.Checked_IncludeValue)
                {
                    intCount++;
                }
            }
            if (!IsRoot && intCount != NumberChildNodesChecked_IncludeValue)
            {
                throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_TreeGrid\\ExtDesk_TreeGridNode.CS", nameof (VerifyChildNodeCheckedCount_IncludeValue), 1587);
            }
        }
        #endregion // Private Methods

    }
}
