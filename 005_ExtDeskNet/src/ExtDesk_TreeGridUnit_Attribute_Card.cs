/*
 * Shows attributes as a tree grid with checkboxes, checks the leaves that already have an
 * assignment row, keeps each node's Include, Date and Value cells consistent while the user edits,
 * and writes the differences back to the assignment table. Prepare configures the grid and its
 * columns and then calls BuildTree. BuildTree adds the root rows, BuildTree_Detail recurses
 * through the children, assignment rows are applied afterwards, and BuildTree_Formatting fixes
 * which cells are read-only. OnCellValueChanged reacts to checkbox toggles, keeps the parents'
 * checked-child counts in step, and sets UpdatesHaveOccurred. Update_NoOverride compares each
 * leaf's Include value with its OriginalValue to choose an update, insert or delete, and Reset
 * copies the current values into OriginalValue. Tag is read back as the attribute key and Tag2
 * holds the assignment row's identity.
 */
using ExtCore;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
// ReSharper disable All

namespace ExtDeskNet {
  public class ExtDesk_TreeGridUnit_Attribute_Card : ExtDesk_TreeGridUnit_Attribute {

    // Properties

    public  bool AttributeSet_ManuallyEntered { get; set; } = false;
    public  bool SpecialProcessing_ManuallyEntered { get; set; }

    /// <summary>
    /// When false, SetColumns makes the Include, Date and Value columns read-only, so it has to be
    /// set before Prepare.
    /// </summary>
    public bool AllowAttributeAssignment { get; set; } = true;
    /// <summary>
    /// Used only when SetColumns creates the Value column; that column also gets Fill auto-size
    /// mode.
    /// </summary>
    public  int ColumnWidth_Value { get; set; } = 300;

    /// <summary>
    /// These headings are read once in SetColumns, so changing them after Prepare has no effect on
    /// the grid.
    /// </summary>
    public  string Heading_Include { get; set; } = "Include";
    public  string Heading_Tree { get; set; } = "Tree";
    public  string Heading_Value { get; set; } = "Value";
    public  string Heading_Hidden { get; set; } = "H";

    /// <summary>
    /// When true, Prepare sets the row height to the font height plus 6, and every node copies that
    /// height while the tree is built.
    /// </summary>
    public bool UseCondensedFormat { get; set; }

    /// <summary>
    /// If this returns true for an attribute identity, that attribute gets no node. For a folder,
    /// none of its descendants are reached either, and any assignment row for it is ignored in the
    /// second pass of BuildTree.
    /// </summary>
    public ExtCore_Delegate_IsAttributeDisabled Event_IsAttributeDisabled { get; set; }

    /// <summary>
    /// Invoked after every cell change handled by OnCellValueChanged; RegisterUpdate combines
    /// further delegates onto it.
    /// </summary>
    public ExtCore_Delegate_NoParms UpdateEvent_DoNotRename { get; set; }


    /// <summary>
    /// Sets the toolbar and button defaults; the checked-only and hidden filters start from the
    /// context's global settings.
    /// </summary>
    public ExtDesk_TreeGridUnit_Attribute_Card(ExtCore_Context context)
      : base(context) {

      DisableDeleteWhenChecked = true;
      ShowToolStrip_Top = true;
      ShowToolStrip_Right = false;

      ShowCheckedOnlyButton = true;
      ShowHiddenButton = true;

      ShowCheckedOnly = context.@global.ShowCheckedAttributesOnly;
      ShowHidden = context.@global.ShowHiddenAttributes;

    }

    /// <summary>
    /// While hidden attributes are not shown and there are unsaved edits, the hide request is
    /// refused with a warning; otherwise the base class handles it.
    /// </summary>
    public override void ActionHideFolder(object sender, EventArgs evArgs) {
      if (!ShowHidden && UpdatesHaveOccurred) {
        ExtCore_Util.DisplayWarning(context, "Please press 'Save' before attempting to hide an attribute folder.");
        return;
      }

      base.ActionHideFolder(sender, evArgs);
    }

    /// <summary>
    /// Same guard as ActionHideFolder, applied to a single attribute.
    /// </summary>
    public override void ActionHideItem(object sender, EventArgs evArgs) {

      if (!ShowHidden && UpdatesHaveOccurred) {
        ExtCore_Util.DisplayWarning(context, "Please press 'Save' before attempting to hide an attribute.");
        return;
      }

      base.ActionHideItem(sender, evArgs);
    }

    // Public Methods

    public override void ActionShowCheckedOnly() {
      // Any unsaved edit blocks this toggle, whatever the ShowHidden state, unlike the two hide
      // actions above.
      if (UpdatesHaveOccurred) {
        ExtCore_Util.DisplayWarning(context, "Please press 'Save' before attempting to change the Show Checked Only state.");
        return;
      }

      base.ActionShowCheckedOnly();
    }

    public override void ActionShowHidden() {

      // Same rule as the checked-only toggle: save first, then change the filter.
      if (UpdatesHaveOccurred) {
        ExtCore_Util.DisplayWarning(context, "Please press 'Save' before attempting to change the Show Hidden state.");
        return;
      }

      base.ActionShowHidden();
    }

    /// <summary>
    /// Fills the grid in two passes: the attribute structure first, then the assignment rows as
    /// checked state. Read-only formatting is applied last.
    /// </summary>
    public void BuildTree() {

      // The handlers are detached so that the programmatic SetValue and Check calls below don't
      // run OnCellValueChanged, which would change parent counters, fire update delegates and set
      // UpdatesHaveOccurred. They are attached again at the end.
      treegridview.Deregister_CurrentCellDirtyStateChanged(OnCellDirty);
      treegridview.Deregister_CellValueChanged(OnCellValueChanged);

      ExtDesk_TreeGridNode treegridnode;

      // The view is sorted by parent key, which lets BuildTree_Detail use FindRows(parentKey) to
      // get each folder's children.
      DataView dataview = sqltableAttribute.CreateDataView("", sqltableAttribute.descintegerParentKey.GridColName);

      int intI = 0;
      // Only rows whose parent key is 0 are handled here; deeper rows are reached through the
      // BuildTree_Detail recursion.
      for (; intI < sqltableAttribute.dataview.Count; intI++) {
        sqltableAttribute.GetDataThruView(intI);

        // root level

        if (sqltableAttribute.descintegerParentKey.Data == 0) {

          // The empty branch skips a disabled root together with its whole subtree.
          if ((this.Event_IsAttributeDisabled != null) && this.Event_IsAttributeDisabled(this.context, sqltableAttribute.descintegerIdentity.Data)) {
          }
          else {
            treegridnode = this.Nodes.Add(sqltableAttribute.descstrName.Text, sqltableAttribute.descintegerIdentity.Data);

            // Writes a marker line to the console text file for tracing.
            ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "base.sqltableAttribute.descstrName.Text:  " + sqltableAttribute.descstrName.Text, "Ext/TreeGridUnit/Attribute/Card.BuildTree [012530.022964] Line 23");

            treegridnode.IsFolder = sqltableAttribute.descboolIsFolder.Data;

            treegridnode.Height = this.treegridview.RowTemplate.Height;

            if (treegridnode.IsFolder) {
              treegridnode.ImageIndex = 0;
            }
            else {
              treegridnode.ImageIndex = 2;
            }

            // Every node starts unchecked; the real checked state comes from the assignment pass
            // below.
            treegridnode.SetValue(IncludeColumn, false);

            // The Date column exists only when the assignment table has a date-set descriptor; the
            // same test guards every use of CalendarDateSetColumn in this class.
            if ((object)(sqltableAttributeAssignment.descdatetimeSet) != null) {
              treegridnode.SetValue(CalendarDateSetColumn, System.DBNull.Value);
            }

            if (!(treegridnode.IsRoot) && sqltableAttribute.descboolExpanded.Data) {
              treegridnode.ImageIndex = 0;
              treegridnode.Expand();
            }

            // Only folders look up children; leaf rows are never passed to FindRows.
            if (treegridnode.IsFolder) {
              this.BuildTree_Detail(dataview, treegridnode, sqltableAttribute.descintegerIdentity.Data);
            }
          }
        }
      }

      treegridnode = null;

      intI = 0;
      // Each assignment row is matched to its node by attribute key. Rows whose attribute got no
      // node (disabled, hidden or filtered out) return null and are skipped, and rows that point
      // at folders are ignored.
      for (; intI < sqltableAttributeAssignment.dtable.Rows.Count; intI++) {
        sqltableAttributeAssignment.GetData(intI);

        if ((this.Event_IsAttributeDisabled != null) && this.Event_IsAttributeDisabled(this.context, sqltableAttributeAssignment.descintegerAttributeKey.Data)) {
        }
        else {
          treegridnode = treegridview.FindNode(this.Nodes, sqltableAttributeAssignment.descintegerAttributeKey.Data);
          if (treegridnode == null) {
            Console.WriteLine("sqlvoterattribute - TreeGridNode == null");
            continue;
          }

          if (treegridnode.IsFolder) {
          }
          else {

            // SetOriginalCheckValue makes this loaded state the baseline, so Update_NoOverride
            // treats the leaf as an existing assignment: checked and originally checked means
            // update, not insert.
            treegridnode.Check(true);
            treegridnode.SetOriginalCheckValue();

            if ((object)(sqltableAttributeAssignment.descdatetimeSet) != null) {
              if (sqltableAttributeAssignment.descdatetimeSet.NullValue) {
                treegridnode.SetValue(CalendarDateSetColumn, System.DBNull.Value);
              }
              else {
                treegridnode.SetValue(CalendarDateSetColumn, sqltableAttributeAssignment.descdatetimeSet.Data);
              }
            }

            treegridnode.SetValue(ValueColumn, sqltableAttributeAssignment.descstrText.Text);

            // Tag2 keeps the assignment identity, which Update_NoOverride needs to find, update or
            // delete this row.
            treegridnode.Tag2 = sqltableAttributeAssignment.descintegerIdentity.Data;
          }
        }
      }

      // Runs after the checks are applied because a leaf's Value cell is editable only when its
      // Include box ends up checked.
      BuildTree_Formatting(this.Nodes);

      treegridview.Register_CurrentCellDirtyStateChanged(OnCellDirty);
      treegridview.Register_CellValueChanged(OnCellValueChanged);
    }

    /// <summary>
    /// Adds the children of intParent under treegridnodeParent, in the order given by the
    /// name-column comparer, and recurses into subfolders.
    /// </summary>
    public void BuildTree_Detail(DataView dataview, ExtDesk_TreeGridNode treegridnodeParent, int intParent) {

      ExtDesk_TreeGridNode treegridnode;

      // FindRows depends on the view's sort being the parent key, as set up in BuildTree.
      DataRowView[] datarowviews = dataview.FindRows(intParent);

      ExtDesk_TreeGridUnit_DataRowViews_Sort sort = new ExtDesk_TreeGridUnit_DataRowViews_Sort(context);
      sort.ColumnName = sqltableAttribute.descstrName.GridColName;
      System.Array.Sort(datarowviews, sort);

      foreach (DataRowView datarowview in datarowviews) {
        // GetData reloads the shared descriptors, and the recursive call overwrites them again;
        // that is why intKey is copied out before anything else.
        sqltableAttribute.GetData(datarowview);

        int intKey = sqltableAttribute.descintegerIdentity.Data;

        if ((this.Event_IsAttributeDisabled != null) && this.Event_IsAttributeDisabled(this.context, intKey)) {
          continue;
        }

        // With hidden attributes not shown, a profile row flagged Hide drops the node and its
        // subtree. With them shown, the node is kept and marked "H" below.
        if (sqltableAttributeProfile != null) {
          if (!ShowHidden) {
            sqltableAttributeProfile.FindRowUsingViewKeys(intKey);
            if (sqltableAttributeProfile.drow != null) {
              if (sqltableAttributeProfile.descboolHide.Data) {
                continue;
              }
            }
          }
        }

        // In checked-only mode, a leaf without an assignment row is skipped. Folders are always
        // added and then removed below if nothing survived inside them.
        if (ShowCheckedOnly) {
          sqltableAttributeAssignment.FindRow(sqltableAttributeAssignment.descintegerAttributeKey, intKey);
          if (!sqltableAttribute.descboolIsFolder.Data && sqltableAttributeAssignment.drow == null) {
            continue;
          }
        }

        string name = sqltableAttribute.descstrName.Text;

        treegridnode = treegridnodeParent.Nodes.Add(name, sqltableAttribute.descintegerIdentity.Data);

        if (sqltableAttributeProfile != null) {
          if (ShowHidden) {
            sqltableAttributeProfile.FindRowUsingViewKeys(intKey);
            if (sqltableAttributeProfile.drow != null) {
              if (sqltableAttributeProfile.descboolHide.Data) {
                treegridnode.SetValue(HiddenColumn, "H");
              }
            }
          }
        }

        treegridnode.Height = this.treegridview.RowTemplate.Height;

        treegridnode.IsFolder = sqltableAttribute.descboolIsFolder.Data;
        if (treegridnode.IsFolder) {
          treegridnode.ImageIndex = 0;
        }
        else {
          treegridnode.ImageIndex = 2;
        }

        treegridnode.SetValue(IncludeColumn, false);

        if ((object)(sqltableAttributeAssignment.descdatetimeSet) != null) {
          treegridnode.SetValue(CalendarDateSetColumn, System.DBNull.Value);
        }

        // Value starts read-only; BuildTree_Formatting makes it editable again for leaves that end
        // up checked.
        treegridnode.SetReadOnly(ValueColumn, true);

        if (!(treegridnode.IsRoot) && sqltableAttribute.descboolExpanded.Data) {
          treegridnode.Expand();
        }

        if (treegridnode.IsFolder) {
          BuildTree_Detail(dataview, treegridnode, sqltableAttribute.descintegerIdentity.Data);
          // Because the recursion runs first, empty subfolders are removed before their parent is
          // tested. For example, a folder whose only child is an unassigned leaf, or an empty
          // subfolder, is removed as well.
          if ((this.ShowCheckedOnly) && (treegridnode.Nodes.Count == 0)) {
            treegridnode._parent.Nodes.Remove(treegridnode);
          }
        }
      }
    }

    /// <summary>
    /// Walks the whole subtree. Folders get read-only Include and Value cells. Leaves get an
    /// editable Include cell and a Value cell that is editable only while Include is checked.
    /// </summary>
    public void BuildTree_Formatting(ExtDesk_TreeGridNodeCollection treegridnodecollection) {

      for (int intI = 0; intI < treegridnodecollection.Count; intI++) {

        ExtDesk_TreeGridNode treegridnode = (ExtDesk_TreeGridNode)treegridnodecollection[intI];

        DataGridViewCell treeviewcell = treegridnode.cells[0];

        ExtDesk_DataGridViewCheckBoxCell include_cell = (ExtDesk_DataGridViewCheckBoxCell)treegridnode.cells[IncludeColumn.Index];

        if ((object)(sqltableAttributeAssignment.descdatetimeSet) != null) {
          ExtDesk_DataGridViewCalendarCell calendar_cell = (ExtDesk_DataGridViewCalendarCell)treegridnode.cells[CalendarDateSetColumn.Index];
        }

        ExtDesk_DataGridViewTextBoxCell text_cell = (ExtDesk_DataGridViewTextBoxCell)treegridnode.cells[ValueColumn.Index];

        if (treegridnode.IsFolder) {
          include_cell.ReadOnly = true;
          text_cell.ReadOnly = true;
        }
        else {
          include_cell.ReadOnly = false;
          // The cast needs a bool in the cell, which BuildTree provides by setting false on every
          // node it creates.
          if ((bool)include_cell.Value) {
            text_cell.ReadOnly = false;
          }
          else {
            text_cell.ReadOnly = true;
          }
        }
        BuildTree_Formatting(treegridnode.Nodes);
      }
    }



    /// <summary>
    /// Handles a change to any cell. Only checkbox columns run the include logic, but every change
    /// fires the update delegate and sets UpdatesHaveOccurred.
    /// </summary>
    public void OnCellValueChanged(object sender, DataGridViewCellEventArgs datagridviewcelleventargs) {
      // The CellFormatting guard stops reentry. This handler writes the date and value cells and
      // checks or unchecks parents, and those writes would raise CellValueChanged again; the
      // finally block clears the guard even on an early return or an exception.
      if (CellFormatting) {
        return;
      }

      CellFormatting = true;
      try {
        // Negative indexes come from header cells, which have no node.
        if (datagridviewcelleventargs.ColumnIndex < 0) {
          return;
        }

        if (datagridviewcelleventargs.RowIndex < 0) {
          return;
        }

        DataGridViewColumn datagridviewcolumn = treegridview.Columns[datagridviewcelleventargs.ColumnIndex];

        ExtDesk_TreeGridNode treegridnode = (ExtDesk_TreeGridNode)treegridview.Rows[datagridviewcelleventargs.RowIndex];

        ExtDesk_DataGridViewCheckBoxCell include_cell = treegridnode.GetIncludeCell();
        ExtDesk_DataGridViewCalendarCell calendar_cell = null;
        ExtDesk_DataGridViewTextBoxCell text_cell = treegridnode.GetTreeCell();

        if (datagridviewcolumn is ExtDesk_DataGridViewCheckBoxColumn) {

          ExtDesk_DataGridViewCheckBoxCell cbcell = treegridnode.GetIncludeCell();

          if ((object)(sqltableAttributeAssignment.descdatetimeSet) != null) {
            calendar_cell = (ExtDesk_DataGridViewCalendarCell)treegridnode.cells[CalendarDateSetColumn.Index];
          }

          ExtDesk_DataGridViewTextBoxCell buttoncell = (ExtDesk_DataGridViewTextBoxCell)treegridnode.cells[ValueColumn.Index];

          if ((bool)cbcell.Value) {

            if ((object)(sqltableAttributeAssignment.descdatetimeSet) != null) {
              // The date is restored from OriginalValue when one exists. A leaf that was not
              // originally assigned and has no stored date gets the current time; for example,
              // checking a never-assigned leaf fills Date with now.
              if ((bool)include_cell.OriginalValue) {
                if (calendar_cell.OriginalValue != System.DBNull.Value) {
                  calendar_cell.Value = calendar_cell.OriginalValue;
                }
              }
              else {
                if (calendar_cell.OriginalValue != System.DBNull.Value) {
                  calendar_cell.Value = calendar_cell.OriginalValue;
                }
                else {
                  calendar_cell.Value = DateTime.Now;
                }
              }
            }

            // An empty value is refilled from OriginalValue, which may hold the text saved when
            // the box was last unchecked.
            if ((buttoncell.Value != null) && (buttoncell.Value.ToString() == "")) {
              buttoncell.Value = buttoncell.OriginalValue;
            }

            buttoncell.ReadOnly = false;

            treegridnode.SetFontHighlight();

            // The parent's counter is incremented and checked against a full recount, and a
            // mismatch throws. The first checked child (count 1) also checks the folder; a second
            // check brings the count to 2 and changes nothing else.
            if ((treegridnode.Parent != null) && !(treegridnode.Parent.IsRoot)) {

              treegridnode.Parent.NumberChildNodesChecked++;

              if (treegridnode.Parent.NumberChildNodesChecked != treegridnode.Parent.CalculateChildNodesChecked()) {
                throw new ExtCore_Exception("- Attribute = " + text_cell.Value + ", treegridnode.Parent.NumberChildNodesChecked = " + treegridnode.Parent.NumberChildNodesChecked + ", treegridnode.Parent.CalculateChildNodesChecked = " + treegridnode.Parent.CalculateChildNodesChecked());
              }

              if (treegridnode.Parent.NumberChildNodesChecked == 1) {
                treegridnode.Parent.Check(true);
              }
            }
          }
          else {

            treegridnode.SetFontRegular();

            // The typed text is kept in OriginalValue only when that was empty, so a recheck can
            // restore it. If OriginalValue already held the loaded text, an edit made before
            // unchecking is lost.
            if ((buttoncell.OriginalValue != null) && (buttoncell.OriginalValue.ToString() == "")) {
              buttoncell.OriginalValue = buttoncell.Value;
            }

            if ((object)(sqltableAttributeAssignment.descdatetimeSet) != null) {
              calendar_cell.Value = System.DBNull.Value;
            }

            buttoncell.Value = "";
            buttoncell.ReadOnly = true;

            if ((treegridnode.Parent != null) && !(treegridnode.Parent.IsRoot)) {

              // Mirror of the check path: the count is decremented and verified, and when it
              // reaches 0 the folder is unchecked. For example, 2 checked children unchecked one
              // at a time give 1 and then 0.
              treegridnode.Parent.NumberChildNodesChecked--;

              if (treegridnode.Parent.NumberChildNodesChecked != treegridnode.Parent.CalculateChildNodesChecked()) {
                throw new ExtCore_Exception("- Attribute = " + text_cell.Value + ", treegridnode.Parent.NumberChildNodesChecked = " + treegridnode.Parent.NumberChildNodesChecked + ", treegridnode.Parent.CalculateChildNodesChecked = " + treegridnode.Parent.CalculateChildNodesChecked());
              }

              if (treegridnode.Parent.NumberChildNodesChecked == 0) {
                treegridnode.Parent.Uncheck(true);
              }
            }
          }
        }

        this.Invalidate();

        if (UpdateEvent_DoNotRename != null) {
          UpdateEvent_DoNotRename();
        }

        UpdatesHaveOccurred = true;

      }
      finally {
        CellFormatting = false;
      }
    }

    /// <summary>
    /// The order matters. The columns must exist before BuildTree sets values through them, and
    /// SetColumns reads sqltableAttributeAssignment, so SpecifyAttributeAssignmentTable must
    /// already have been called.
    /// </summary>
    public void Prepare() {

      VerifyParameters();

      Prepare_TreeGridUnit();

      treegridview.MultiSelect = false;

      treegridview.AllowUserToAddRows = false;
      treegridview.AllowUserToDeleteRows = false;

      treegridview.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
      // With programmatic edit mode, cells enter edit mode only when code starts the edit.
      treegridview.EditMode = DataGridViewEditMode.EditProgrammatically;

      if (this.UseCondensedFormat) {
        // For example, a 13-pixel font gives rows 19 pixels high.
        treegridview.RowTemplate.Height = this.Font.Height + 6;
      }
      treegridview.RowHeadersWidth = 24;

      SetImages();
      SetCellStyles();
      SetColumns();

      RegisterEvents();

      BuildTree();
    }

    /// <summary>
    /// Rebuilds from the current table contents and filters; any unsaved grid state is discarded
    /// with the cleared nodes.
    /// </summary>
    public override void RebuildTree() {
      Nodes.Clear();
      BuildTree();
    }

    /// <summary>
    /// The same delegate is added to UpdateEvent_DoNotRename and also registered with the grid's
    /// node-updated notification.
    /// </summary>
    public void RegisterUpdate(ExtCore_Delegate_NoParms delegatenoparms) {
      UpdateEvent_DoNotRename = (ExtCore_Delegate_NoParms)Delegate.Combine(UpdateEvent_DoNotRename, delegatenoparms);
      treegridview.RegisterNodeUpdated(delegatenoparms);
    }

    public void Reset() {
      Reset(Nodes);
    }

    /// <summary>
    /// Copies each leaf's current Include, Date and Value into OriginalValue so the next
    /// Update_NoOverride finds no differences. Folders are only recursed into.
    /// </summary>
    public void Reset(ExtDesk_TreeGridNodeCollection treegridnodecollection) {

      ExtDesk_DataGridViewCheckBoxCell include_cell;
      ExtDesk_DataGridViewCalendarCell calendar_cell;
      ExtDesk_DataGridViewTextBoxCell text_cell;

      for (int intI = 0; intI < treegridnodecollection.Count; intI++) {
        ExtDesk_TreeGridNode treegridnode = (ExtDesk_TreeGridNode)treegridnodecollection[intI];
        if (treegridnode.IsFolder) {
          if (treegridnode.Nodes.Count != 0) {
            Reset(treegridnode.Nodes);
          }
        }
        else {
          include_cell = treegridnode.GetIncludeCell();
          include_cell.OriginalValue = include_cell.Value;

          if ((object)(sqltableAttributeAssignment.descdatetimeSet) != null) {
            calendar_cell = treegridnode.GetCalendarDateSetCell();
            calendar_cell.OriginalValue = calendar_cell.Value;
          }

          text_cell = treegridnode.GetValueCell();
          text_cell.OriginalValue = text_cell.Value;
        }
      }
    }

    /// <summary>
    /// Creates the columns in order: Tree, an optional "H" column (only with a profile table), a
    /// frozen Include column, an optional Date column and a Fill-width Value column.
    /// </summary>
    public void SetColumns() {

      this.treegridview.CreateColumnTreeGrid(this.Heading_Tree);

      if (sqltableAttributeProfile != null) {

        HiddenColumn = treegridview.CreateColumnTextBox("H", 25);
        HiddenColumn.DividerWidth = 0;
        HiddenColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        HiddenColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
        HiddenColumn.ReadOnly = true;
        // The H column is still created when hidden attributes are not shown, so the later column
        // indexes stay the same.
        if (!ShowHidden) {
          HiddenColumn.Visible = false;
        }
      }

      IncludeColumn = treegridview.CreateCheckBoxColumn(1, null, Heading_Include, 50);
      IncludeColumn.ReadOnly = false;
      if (!AllowAttributeAssignment) {
        IncludeColumn.ReadOnly = true;
      }

      IncludeColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
      IncludeColumn.Frozen = true;

      if ((object)(sqltableAttributeAssignment.descdatetimeSet) != null) {
        CalendarDateSetColumn = treegridview.CreateCalendarColumn(2, null, "Date", 100);
        CalendarDateSetColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
        if (!AllowAttributeAssignment) {
          CalendarDateSetColumn.ReadOnly = true;
        }
      }

      ValueColumn = treegridview.CreateColumnTextBox(Heading_Value, ColumnWidth_Value);
      // A ValueColumnMaxLength of 0 leaves the grid's default input length in place.
      if (ValueColumnMaxLength != 0) {
        ValueColumn.MaxInputLength = ValueColumnMaxLength;
      }
      ValueColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      if (!AllowAttributeAssignment) {
        ValueColumn.ReadOnly = true;
      }
    }

    /// <summary>
    /// Must be called before Prepare, since SetColumns and BuildTree read the table stored here. A
    /// table whose generic type code differs is rejected.
    /// </summary>
    public void SpecifyAttributeAssignmentTable(ExtCore_SqlTable sqltable) {
      if (sqltable.GenericTableType != 9168) {
        throw new ExtCore_Exception("- table has not been prepared as generic table type \"AttributeAssignment\".  Need to call PrepareAsGenericAttributeAssignmentTable method.");
      }

      sqltableAttributeAssignment = sqltable;
    }

    public void Update_NoOverride(ExtCore_SqlConn sqlconn, int intOwnerKey) {
      Update_NoOverride(sqlconn, this.Nodes, intOwnerKey);
    }

    /// <summary>
    /// For each leaf, the pair (current Include, original Include) picks the action. Checked and
    /// originally checked: update if the date or value changed. Checked and not originally checked:
    /// insert. Originally checked but now unchecked: delete. Neither: nothing.
    /// </summary>
    public void Update_NoOverride(ExtCore_SqlConn sqlconn, ExtDesk_TreeGridNodeCollection treegridnodecollection, int intOwnerKey) {

      ExtDesk_TreeGridNode treegridnode;
      ExtDesk_DataGridViewTextBoxCell text_cell;
      ExtDesk_DataGridViewCalendarCell calendar_cell = null;

      for (int intI = 0; intI < treegridnodecollection.Count; intI++) {
        treegridnode = (ExtDesk_TreeGridNode)treegridnodecollection[intI];
        if (treegridnode.IsFolder) {
          if (treegridnode.Nodes.Count != 0) {
            Update_NoOverride(sqlconn, treegridnode.Nodes, intOwnerKey);
          }
        }
        else {
          text_cell = treegridnode.GetTreeCell();
          ExtDesk_DataGridViewCheckBoxCell include_cell = treegridnode.GetIncludeCell();

          // Fetched for every leaf, but only used where the date descriptor exists.
          calendar_cell = treegridnode.GetCalendarDateSetCell();

          ExtDesk_DataGridViewTextBoxCell button_cell = treegridnode.GetValueCell();
          if ((bool)include_cell.Value && (bool)include_cell.OriginalValue) {
            if (treegridnode.Tag2 == null) {
              throw new ExtCore_Exception();
            }
            int intID = (int)(treegridnode.Tag2);

            sqltableAttributeAssignment.FindRow(intID);
            if (sqltableAttributeAssignment.drow == null) {
              throw new ExtCore_Exception(); // shouldn't happen
            }

            bool boolUpdateExecuted = false;

            if ((object)(sqltableAttributeAssignment.descdatetimeSet) != null) {
              if (calendar_cell.Value != calendar_cell.OriginalValue) {
                sqltableAttributeAssignment.descdatetimeSet.Assign(calendar_cell.Value);
                boolUpdateExecuted = true;
              }
            }

            // Nulls are turned into "" so the comparison below and the string cast both have a
            // value to work with.
            if (button_cell.Value == null) {
              button_cell.Value = "";
            }

            if (button_cell.OriginalValue == null) {
              button_cell.OriginalValue = "";
            }

            if (button_cell.Value != button_cell.OriginalValue) {
              sqltableAttributeAssignment.descstrText.Text = (string)button_cell.Value;
              boolUpdateExecuted = true;
            }

            // An update is sent only if something changed; the original values are then refreshed
            // so the next save doesn't resend it.
            if (boolUpdateExecuted) {
              try {
                sqltableAttributeAssignment.SqlUpdate(sqlconn, intID);
              }
              catch (Exception exceptionObj) { // occurs when deleted from another client
                // A "0 rows were updated" message is taken to mean the row is gone. It is inserted
                // again with the attribute key from Tag, the owner key, the date if set and the
                // right-trimmed text, and Tag2 takes the new identity. Any other error is
                // rethrown.
                if (exceptionObj.GetMessage().IndexOf("0 rows were updated") != -1) {
                  sqltableAttributeAssignment.SqlInitialize();
                  int intKey = (int)(treegridnode.Tag);
                  sqltableAttributeAssignment.descintegerAttributeKey.Data = intKey;
                  sqltableAttributeAssignment.descintegerOwnerKey.Data = intOwnerKey;
                  if ((object)(sqltableAttributeAssignment.descdatetimeSet) != null) {
                    if (calendar_cell.Value != null) {
                      if (calendar_cell.Value != System.DBNull.Value) {
                        sqltableAttributeAssignment.descdatetimeSet.Data = (System.DateTime)(calendar_cell.Value);
                      }
                    }
                  }
                  string strValue = (string)button_cell.Value;
                  if (strValue == null) {
                    strValue = "";
                  }
                  strValue = strValue.TrimEnd();
                  if (strValue != "") {
                    sqltableAttributeAssignment.descstrText.Text = strValue;
                  }
                  sqltableAttributeAssignment.SqlInsert(sqlconn);
                  sqltableAttributeAssignment.descintegerIdentity.Modified = true; // force identity value to update
                  sqltableAttributeAssignment.SetData();
                  treegridnode.Tag2 = sqltableAttributeAssignment.descintegerIdentity.Data;
                }
                else {
                  throw;
                }
              }

              if ((object)(sqltableAttributeAssignment.descdatetimeSet) != null) {
                calendar_cell.OriginalValue = calendar_cell.Value;
              }
              button_cell.OriginalValue = button_cell.Value;
            }
          }
          else if ((bool)include_cell.Value && !(bool)include_cell.OriginalValue) {
            int intKey = (int)(treegridnode.Tag);
            if (SpecialProcessing_ManuallyEntered) {
              if (intKey == 23) {
                AttributeSet_ManuallyEntered = true;
              }
            }
            sqltableAttributeAssignment.SqlInitialize();
            sqltableAttributeAssignment.descintegerAttributeKey.Data = intKey;
            sqltableAttributeAssignment.descintegerOwnerKey.Data = intOwnerKey;
            if ((object)(sqltableAttributeAssignment.descdatetimeSet) != null) {
              if (calendar_cell.Value != null) {
                if (calendar_cell.Value != System.DBNull.Value) {
                  sqltableAttributeAssignment.descdatetimeSet.Data = (System.DateTime)(calendar_cell.Value);
                  calendar_cell.OriginalValue = calendar_cell.Value;
                }
              }
            }
            string strValue = (string)button_cell.Value;
            if (strValue == null) {
              strValue = "";
            }
            strValue = strValue.TrimEnd();
            if (strValue != "") {
              sqltableAttributeAssignment.descstrText.Text = strValue;
              button_cell.OriginalValue = button_cell.Value;
            }
            include_cell.OriginalValue = include_cell.Value;
            try {
              sqltableAttributeAssignment.SqlInsert(sqlconn);
              treegridnode.Tag2 = sqltableAttributeAssignment.descintegerIdentity.Data;
            }
            catch (Exception exceptionObj) {
              // A message containing UQ_CL means a row for this attribute and owner already
              // exists. That row is read, its text is updated if there is any, and its identity
              // goes into Tag2.
              if (exceptionObj.GetMessage().IndexOf("UQ_CL") != -1) { // specific error message for AttributeAssignment

                ExtCore_SqlTable sqltableTemp = sqltableAttributeAssignment.GetInstance();
                sqltableTemp.AltWhere(sqltableTemp.descintegerAttributeKey, "=", intKey);
                sqltableTemp.AltWhereAnd(sqltableTemp.descintegerOwnerKey, "=", intOwnerKey);
                sqltableTemp.SqlRead(sqlconn);
                if (strValue != "") {
                  sqltableTemp.descstrText.Text = strValue;
                  sqltableTemp.SqlUpdate(sqlconn, sqltableTemp.descintegerIdentity.Data);
                }
                treegridnode.Tag2 = sqltableTemp.descintegerIdentity.Data;
              }
              else {
                throw;
              }
            }
            sqltableAttributeAssignment.CreateDataRow();
          }
          else if ((bool)include_cell.OriginalValue && !(bool)include_cell.Value) {
            int intID = (int)(treegridnode.Tag2);
            sqltableAttributeAssignment.FindRow(intID);
            if (sqltableAttributeAssignment.drow == null) {
              throw new ExtCore_Exception(); // shouldn't happen
            }
            sqltableAttributeAssignment.AllowZeroRowsDeleted = true;
            try {
              sqltableAttributeAssignment.SqlDelete(sqlconn, intID);
            }
            finally {
              sqltableAttributeAssignment.AllowZeroRowsDeleted = false;
            }
            include_cell.OriginalValue = include_cell.Value;
            treegridnode.Tag2 = null;
            sqltableAttributeAssignment.DeleteCurrentDataRow();
          }
        }
      }
    }
  }
}
