/*
 * Part of a grid panel class that wraps a DataGridView over a data table, an optional DataView and
 * an sqltable with an optional Include checkbox column. Column helpers look up, freeze, hide, size
 * and validate columns by index, display order or join path, with duplicate checks that throw an
 * ExtCore_Exception listing every column. Row helpers read cell values and count rows, either
 * through the view when one exists or from the table. The Include logic counts checked rows,
 * clears them in bulk, writes single-row clicks back to sqltable and keeps the header checkbox and
 * summary grid in step. Filter creates the shared DataView on first use, so the counting methods
 * give different results before and after any filtering.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;


namespace ExtDeskNet{
/////////////////////////////////////////////
// Class ExtDesk_DataGridUnit
/////////////////////////////////////////////
public partial class ExtDesk_DataGridUnit : ExtDesk_Panel, ExtCore.ExtCore_IDataGridUnit
{

/////////////////////////////////////////////
// Method EnableColumnEdit
/////////////////////////////////////////////
public void EnableColumnEdit()
 {
  // Include checkbox columns are skipped so their ReadOnly flag stays as set elsewhere. Every
  // other column goes back to its prescribed ReadOnly option.
  for (int i=0; i<datagridview.Columns.Count; i++)
   {
    DataGridViewColumn datagridviewcolumn = datagridview.GetColumn(i);
    if (datagridviewcolumn is ExtDesk_DataGridViewCheckBoxColumn)
     {
      if (((ExtDesk_DataGridViewCheckBoxColumn)datagridviewcolumn).IncludeColumn) continue;
     }
    datagridviewcolumn.ReadOnly = datagridviewcolumn.GetExtension().ReadOnlyPrescribedOpt;
   }
  // Repaints the grid so the changed ReadOnly states show at once.
  datagridview.Invalidate();
 }


/////////////////////////////////////////////
// Method EnableEdit
/////////////////////////////////////////////
public void EnableEdit()
 {
  // Turns editing on for the whole grid: the New button is enabled and the alternate read-only
  // option is cleared.
  SetEnableState_NewButton(true);
  ReadOnlyOptAlt=false;
 }


/////////////////////////////////////////////
// Method EnsureColumnNotAlreadyDefined
/////////////////////////////////////////////
public void EnsureColumnNotAlreadyDefined(string strJoinPath, int intId)
 {

  // If no intId, this is probably the include, which doesn't have one
  if (intId == 0)
   {
    return;
   }
 
  // Only columns whose AdditionalInstanceId is 0 count as duplicates here. Use the three-argument
  // overload to check a specific extra instance of the same ID and join path.
  for (int i=0; i<datagridview.Columns.Count; i++)
   {
    DataGridViewColumn Column = datagridview.GetColumn(i);
    if (Column.GetExtension().ID                == intId       &&
        Column.GetExtension().AdditionalInstanceId == 0           &&
        Column.GetExtension().JoinPath          == strJoinPath   )
     {
      // The message ends with GetDebugMessage_Columns output, one line per existing column, so the
      // clashing definition can be found.
      throw new ExtCore.ExtCore_Exception("Column already defined, strJoinPath = \"" + strJoinPath + "\", intId = " + intId +
                               ", HeaderText = \"" + Column.HeaderText + "\"\n" + 
                               GetDebugMessage_Columns());
     }
   }
 }


/////////////////////////////////////////////
// Method EnsureColumnNotAlreadyDefined
/////////////////////////////////////////////
public void EnsureColumnNotAlreadyDefined(string strJoinPath, int intId, int intAdditionalInstanceId)
 {

  // If no intId, this is probably the include, which doesn't have one
  if (intId == 0)
   {
    return;
   }
 
  for (int i=0; i<datagridview.Columns.Count; i++)
   {
    DataGridViewColumn Column = datagridview.GetColumn(i);
    // A duplicate needs all three values to match. For example, ID 7 with instance 1 and ID 7 with
    // instance 2 on the same join path can coexist.
    if (Column.GetExtension().ID                == intId                 &&
        Column.GetExtension().AdditionalInstanceId == intAdditionalInstanceId &&
        Column.GetExtension().JoinPath          == strJoinPath             )
     {
      throw new ExtCore.ExtCore_Exception("Column already defined, strJoinPath = \"" + strJoinPath + "\", intId = " + intId +
                               ", HeaderText = \"" + Column.HeaderText + "\"\n" + 
                               GetDebugMessage_Columns());
     }
   }
 }


/////////////////////////////////////////////
// Method ExcludeAll
/////////////////////////////////////////////
public void ExcludeAll()
 {

  // Each guard exits without changes: there is no table, no Include column, the Include column is
  // not selected, or the grid has no Include checkbox column.
  if (sqltable == null)       {return;}
  if (sqltable.Include == null) {return;}
  if (!sqltable.Include.Selected) {return;}
  if (DataGridViewCheckBoxColumnInclude == null) {return;}

  ExtCore.ExtCore_ArrayList datarows = sqltable.GetPhysicalRowsThruView();
  // Processing is raised for the whole bulk change and lowered in finally, so it is reset even if
  // a row write throws.
  DataGridViewCheckBoxColumnInclude.Processing = true;
  try
   {
    foreach (System.Data.DataRow datarow in datarows)
     {
      // Only rows that are currently true are written, which avoids redundant changes on rows
      // already excluded.
      if ((bool)datarow[sqltable.Include.DataTableCol]) 
       {
        datarow[sqltable.Include.DataTableCol]=false;
       }
     }    
   }
  finally
   {
    DataGridViewCheckBoxColumnInclude.Processing = false;
   }
  // After the bulk edit, sqltable is reinitialized and the summary grid totals are recalculated so
  // they reflect the cleared rows.
  sqltable.SqlInitialize();
  PrepareSummaryGrid_Calculate();
 }


/////////////////////////////////////////////
// Method Filter
/////////////////////////////////////////////
public void Filter(string strFilter)
 {
  // The view is created lazily on the first filter call. It starts with an empty filter, no sort
  // and only current rows, and is then bound to the grid and shared with sqltable so both see the
  // same filtered rows.
  if (dataview == null) 
   {
    // If DataSource is null inside datagridview, then data will not show up in datagridview
    dataview = new System.Data.DataView(this.datatable, "", "", DataViewRowState.CurrentRows);
    this.datagridview.DataSource = dataview;
    sqltable.dataview = dataview;
   }
  // Setting RowFilter on the existing view changes what the grid, the counters and sqltable see
  // from now on.
  dataview.RowFilter = strFilter;
 }


/////////////////////////////////////////////
// Method Find_ByDisplayIndex
/////////////////////////////////////////////
public DataGridViewColumn Find_ByDisplayIndex(int intDisplayIndex)
 {

  // Linear scan in column-collection order. Returns null when no column has that display position,
  // and GetDisplayColumns uses that null to stop.
  for (int i=0; i<datagridview.Columns.Count; i++)
   {
    DataGridViewColumn column = datagridview.GetColumn(i);
    if (column.DisplayIndex == intDisplayIndex) {return column;}
   }
  return null;
 }


/////////////////////////////////////////////
// Method FindColumnIndex
/////////////////////////////////////////////
public int FindColumnIndex(string strName)
 {
  DataGridViewColumn Column=datagridview.GetColumn(strName);
  // Returns -1 when the name is not found, which GetColumnValue turns into an exception.
  if (Column==null) {return -1;}
  return Column.Index;
 }


/////////////////////////////////////////////
// Method FindIncludeCheckedTriState
/////////////////////////////////////////////
public void FindIncludeCheckedTriState()
 {
  // Does nothing when the grid has no header checkbox cell.
  if (datagridviewcolumnheadercellcheckbox != null)
   {
    datagridviewcolumnheadercellcheckbox.FindIncludeCheckTriState(dataview);
   }
 }


/////////////////////////////////////////////
// Method Freeze
/////////////////////////////////////////////
public void Freeze()
 {
  // Acts on the most recently created column, so call it right after adding that column.
  if (datagridview.LastDataGridViewColumn == null)
   {
    throw new ExtCore.ExtCore_Exception("Column must be created before freezing it");
   }
  // In WinForms, freezing a column also pins every column before it in display order. The 1-pixel
  // divider marks the frozen edge.
  datagridview.LastDataGridViewColumn.Frozen = true;
  datagridview.LastDataGridViewColumn.DividerWidth = 1;
 }
 

/////////////////////////////////////////////
// Method GetActiveRowCount
/////////////////////////////////////////////
public int GetActiveRowCount()
 {
  // Without sqltable the count is 0. Without a view, the table's active row count is used. Once a
  // view exists, only rows passing its filter are counted.
  if (sqltable == null) {return 0;}
  if (dataview == null)
   {
    return datatable.ActiveRowCount;
   }
  return dataview.Count;
 }
 

/////////////////////////////////////////////
// Method GetCell
/////////////////////////////////////////////
public DataGridViewCell GetCell(int intCol, int intRow)
 {
  // Both indexes are checked against the grid first, so bad input throws an ExtCore_Exception that
  // states the valid count. For example, intCol 5 on a 5-column grid is rejected.
  if ((intCol < 0) || (intCol >= datagridview.Columns.Count))
   {
    throw new ExtCore.ExtCore_Exception("requested column number " + intCol + " is invalid.  Number columns in datagridview = " + datagridview.Columns.Count + ".");
   }
  if ((intRow < 0) || (intRow >= datagridview.RowCount))
   {
    throw new ExtCore.ExtCore_Exception("requested row number " + intRow + " is invalid.  Number rows in datagridview = " + datagridview.RowCount + ".");
   }
  return datagridview.GetCell(intCol,intRow);
 }
 

/////////////////////////////////////////////
// Method GetCell
/////////////////////////////////////////////
public DataGridViewCell GetCell(string strColumn, int intRow)
 {
  // Only the row index is validated here; the column name is passed straight to the grid lookup.
  if ((intRow < 0) || (intRow >= datagridview.RowCount))
   {
    throw new ExtCore.ExtCore_Exception("requested row number " + intRow + " is invalid.  Number rows in datagridview = " + datagridview.RowCount + ".");
   }
  return datagridview.GetCell(strColumn,intRow);
 }
 

/////////////////////////////////////////////
// Method GetCellValue
/////////////////////////////////////////////
public object GetCellValue(int intCol, int intRow)
 {
  return GetCell(intCol,intRow).Value;
 }
 

/////////////////////////////////////////////
// Method GetCellValue
/////////////////////////////////////////////
public object GetCellValue(string strColumn, int intRow)
 {
  return GetCell(strColumn,intRow).Value;
 }
 

/////////////////////////////////////////////
// Method GetCellValue_AsString
/////////////////////////////////////////////
public string GetCellValue_AsString(string strColumn, int intRow)
 {
  // Converts a cell value to text for display. DBNull becomes an empty string, DateTime uses the
  // short date pattern ("d") of the current culture, and any other type becomes its type name in
  // angle brackets, such as "<System.Decimal>".
  object o = GetCellValue(strColumn,intRow);
  string str;
  if (o is string) {str = (string) o;}
  else if (o is int) {str = ((int)o).ToString();}
  else if (o is long) {str = ((long)o).ToString();}
  else if (o is DateTime) {str = ((DateTime)o).ToString("d");}
  else if (o is DBNull) {str = "";}
  else {Type type = o.GetType(); str = "<" + type.ToString() + ">";}
  return str;
 }
 

/////////////////////////////////////////////
// Method GetColumn
/////////////////////////////////////////////
public DataGridViewColumn GetColumn(int intIndex)
 {
  return datagridview.GetColumn(intIndex);
 }
 

/////////////////////////////////////////////
// Method GetColumn
/////////////////////////////////////////////
public DataGridViewColumn GetColumn(string strColumn)
 {
  return datagridview.GetColumn(strColumn);
 }
 

/////////////////////////////////////////////
// Method GetColumnHeading
/////////////////////////////////////////////
public string GetColumnHeading(string strName)
 {
  return GetColumn(strName).HeaderText;
 }
 

/////////////////////////////////////////////
// Method GetColumnMappingName
/////////////////////////////////////////////
public string GetColumnMappingName(int intIndex)
 {
  return GetColumn(intIndex).DataPropertyName;
 }
 

/////////////////////////////////////////////
// Method GetColumnValue
/////////////////////////////////////////////
public object GetColumnValue(string strName)
 {
  // Reads the named column in the grid's current row. This relies on datagridview.CurrentRow being
  // set.
  int intIndex = FindColumnIndex(strName);
  if (intIndex == -1)
   {
    throw new ExtCore.ExtCore_Exception("Column \"" + strName + "\" not in datagridview.");
   }
  return GetCellValue(intIndex,datagridview.CurrentRow.Index);
 }


/////////////////////////////////////////////
// Method GetCompletelyVisibleDisplayWidth
/////////////////////////////////////////////
public int GetCompletelyVisibleDisplayWidth()
 {
  int intWidth = 0;
  
  // The single-argument call binds to the one-parameter overload, so true means buttons are
  // included while hidden columns are still left out. The sum is the width of every visible column
  // in display order.
  foreach (DataGridViewColumn datagridviewcolumn in GetDisplayColumns(true))
   {
    intWidth += datagridviewcolumn.Width;
   }
  return intWidth;
 }


/////////////////////////////////////////////
// Method GetCompletelyVisibleWidth
/////////////////////////////////////////////
public int GetCompletelyVisibleWidth()
 {
  int intWidth=0;

  // Unlike GetCompletelyVisibleDisplayWidth, this sums every entry of this.Columns with no filter
  // on visibility or column type.
  foreach (DataGridViewColumn datagridviewcolumn in this.Columns)
   {
    intWidth += datagridviewcolumn.Width;
   }
  return intWidth;
 }


/////////////////////////////////////////////
// Method GetDebugMessage_Columns
/////////////////////////////////////////////
public string GetDebugMessage_Columns()
 {
  int i;
  string str="";
  for (i=0; i<datagridview.Columns.Count; i++)
   {
    var Column = datagridview.GetColumn(i);
    // Lists each column's index, join path, ID, header and visibility. It is used in the
    // duplicate-column exceptions.
    str += "- intIndex = " + i + ", Join Path = \"" + Column.GetExtension().JoinPath + "\", intId = " + Column.GetExtension().ID + 
                             ", HeaderText = \"" + Column.HeaderText + "\", Visible = " + Column.Visible + "\n";
   }
  return str;
 }


/////////////////////////////////////////////
// Method GetDisplayColumns
/////////////////////////////////////////////
public DataGridViewColumn[] GetDisplayColumns(bool flgIncludeButtons = false)
 {
  // Shortcut that always excludes hidden columns.
  return GetDisplayColumns(false,flgIncludeButtons);
 }


/////////////////////////////////////////////
// Method GetDisplayColumns
/////////////////////////////////////////////
public DataGridViewColumn[] GetDisplayColumns(bool flgIncludeHidden, bool flgIncludeButtons = false)
 {
  ExtCore.ExtCore_ArrayList array = new ExtCore.ExtCore_ArrayList(context);

  // Find out how many display columns are already defined
  for (int i=0; i<1000; i++)
   {
    DataGridViewColumn column = Find_ByDisplayIndex(i);
    if (column == null) {break;}
    if (!flgIncludeButtons)
     {
      if (column is ExtDesk_DataGridViewButtonColumn)
       {
        continue;
       }
     }
    if (!flgIncludeHidden)
     {
      if (!column.Visible)
       {
        continue;
       }
     }
    array.Add(column);
   }
   
  // Copies the collected columns into a typed array in display order.
  DataGridViewColumn[] columns = new DataGridViewColumn[array.Count];
  for (int i=0; i<array.Count; i++)
   {
    columns[i] = (DataGridViewColumn) array[i];
   }
  
  return columns;
 }

/////////////////////////////////////////////
// Method GetFirstVisibleColumnNumber
/////////////////////////////////////////////
public int GetFirstVisibleColumnNumber()
 {
  return datagridview.GetFirstVisibleColumnNumber();
 }


/////////////////////////////////////////////
// Method GetIncludeCheckStatus
/////////////////////////////////////////////
public CheckBoxState GetIncludeCheckStatus()
 {
  // Three-way result. If none are included the box is unchecked. If all active rows are included
  // it is checked. Anything else, such as 3 of 10, is mixed. With 0 rows it is unchecked.
  int intTotal    = GetActiveRowCount();
  int intIncluded = GetIncludeCount();
  if (intIncluded == 0)       {return CheckBoxState.UncheckedNormal;}
  if (intIncluded == intTotal){return CheckBoxState.CheckedNormal;}
                               return CheckBoxState.MixedNormal;
 }
 

/////////////////////////////////////////////
// Method GetIncludeCount
/////////////////////////////////////////////
public int GetIncludeCount()
 {
  if (sqltable == null) {return 0;}
  // With no Include column, or one that is not selected, every active row counts as included, so
  // the header reads as fully checked.
  if (sqltable.Include == null)
   {
    if (dataview == null)
     {
      return datatable.ActiveRowCount;
     }
    return dataview.Count;
   }
  if (!sqltable.Include.Selected)
   {
    if (dataview == null)
     {
      return datatable.ActiveRowCount;
     }
    return dataview.Count;
   }
  // Without a total row the count is done by hand: through the view when one exists, otherwise
  // over the physical table.
  if (datagridviewrowTotal ==  null)
   {
    if (dataview == null)
     {
      return GetIncludeCountByCountingPhysical();
     }
    return GetIncludeCountByCountingLogical();
   }
  if (DataGridViewCheckBoxColumnInclude ==  null)
   {
    if (dataview == null)
     {
      return datatable.ActiveRowCount;
     }
    return dataview.Count;
   }
  // Normal case: the figure is read from the total row's cell under the Include checkbox column.
  object o = (int) datagridviewrowTotal.GetCellValue(DataGridViewCheckBoxColumnInclude.Index);
  if (!(o is int))
   {
    throw new ExtCore.ExtCore_Exception(null);
   }
  return (int) o;
 }


/////////////////////////////////////////////
// Method GetIncludeCountByCountingLogical
/////////////////////////////////////////////
public int GetIncludeCountByCountingLogical()
 {
  int intCount=0;
  if (sqltable == null) {return 0;}
  if (sqltable.Include == null) {return 0;}
  if (!sqltable.Include.Selected) {return 0;}
  // Logical counting walks the view, so only rows passing the current filter are counted. A view
  // must already exist.
  if (dataview == null)
   {
    throw new ExtCore.ExtCore_Exception(null);
   }
  
  for (int i=0; i<dataview.Count; i++)
   {
    if ((bool) dataview[i].Row[sqltable.Include.DataTableCol])
     {
      intCount++;
     }
   }
  return intCount;
 }


/////////////////////////////////////////////
// Method GetIncludeCountByCountingPhysical
/////////////////////////////////////////////
public int GetIncludeCountByCountingPhysical()
 {
  int intCount=0;
  if (sqltable == null) {return 0;}
  if (sqltable.Include == null) {return 0;}
  if (!sqltable.Include.Selected) {return 0;}
  
  for (int i=0; i<this.datatable.Rows.Count; i++)
   {
    System.Data.DataRow row = this.datatable.Rows[i];
    // Deleted rows are skipped because ADO.NET throws when reading a deleted row's current values.
    if (row.RowState == System.Data.DataRowState.Deleted) {continue;}     
    if ((bool) row[sqltable.Include.DataTableCol])
     {
      intCount++;
     }
   }
  return intCount;
 }


/////////////////////////////////////////////
// Method GetMapBrowserPanel
/////////////////////////////////////////////
public virtual void GetMapBrowserPanel()
 {
  // Virtual, so derived grids can supply their own map browser panel.
  MapBrowserPanel = new ExtDesk_MapBrowserPanel(context);
 }


/////////////////////////////////////////////
// Method GetRowCount
/////////////////////////////////////////////
public int GetRowCount()
 {
  // Without a view this uses Rows.Count, whereas GetActiveRowCount uses ActiveRowCount.
  if (dataview == null)
   {
    return datatable.Rows.Count;
   }
  return dataview.Count;
 }
 

/////////////////////////////////////////////
// Method GetSelectionIncludeCheckStatus
/////////////////////////////////////////////
public CheckBoxState GetSelectionIncludeCheckStatus()
 {
  // Only meaningful for a multi-row selection; fewer than two selected rows throws.
  if (datagridview.SelectedRows.Count < 2)
   {
    throw new ExtCore.ExtCore_Exception(null);
   }
  bool flgFoundIncludedRow   = false;                   
  bool flgFoundUnincludedRow = false;                   
  var rows = datagridview.SelectedRows;
  for (int i=0; i<rows.Count; i++)
   {
    // The grid row index is used directly as a position in dataview, which assumes the grid rows
    // follow the view's order.
    int intRow = ((ExtDesk_DataGridViewRow) rows[i]).Index;
    if ((bool) this.dataview[intRow].Row[sqltable.Include.DataTableCol])
     {
      flgFoundIncludedRow = true;
     }
    else
     {
      flgFoundUnincludedRow = true;
     }
   }
  // For example, three selected rows with two checked and one unchecked give MixedNormal. All
  // checked gives CheckedNormal, and all unchecked gives UncheckedNormal.
  if (flgFoundIncludedRow  && flgFoundUnincludedRow) {return CheckBoxState.MixedNormal;}
  if (flgFoundIncludedRow) {return CheckBoxState.CheckedNormal;}
  return CheckBoxState.UncheckedNormal;
 }


/////////////////////////////////////////////
// Method GetSubscriberCount_OpenObject
/////////////////////////////////////////////
public int GetSubscriberCount_OpenObject()
 {
  if (EventHandler_OpeningRecord == null) {return 0;}
  // Counts the delegates attached to EventHandler_OpeningRecord. It is 0 when nothing is attached.
  var subscribers = this.EventHandler_OpeningRecord.GetInvocationList();
  if (subscribers == null) {return 0;}
  return subscribers.Count();
 }


/////////////////////////////////////////////
// Method Hide
/////////////////////////////////////////////
public void Hide()
 {
  // Like Freeze, this acts on the most recently created column and throws if there is none.
  if (datagridview.LastDataGridViewColumn == null)
   {
    throw new ExtCore.ExtCore_Exception("Column must be created before freezing it");
   }
  datagridview.LastDataGridViewColumn.Visible = false;
 }
 

/////////////////////////////////////////////
// Method InvalidateCell
/////////////////////////////////////////////
public void InvalidateCell(int intCol, int intRow)
 {
  datagridview.InvalidateCell(intCol,intRow);
 }
 

/////////////////////////////////////////////
// Method InvalidateCell
/////////////////////////////////////////////
public void InvalidateCell(ExtCore.ExtCore_DescObj descobj, int intRow)
 {
  // Finds the cell through the descriptor's grid column name, then repaints only that cell.
  DataGridViewCell datagridviewcell = datagridview.GetCell(descobj.GridColName,intRow);
  datagridview.InvalidateCell(datagridviewcell);
 }
 

/////////////////////////////////////////////
// Method IsAutoSizeRowsNeeded
/////////////////////////////////////////////
public bool IsAutoSizeRowsNeeded()
 {
  return datagridview.IsAutoSizeRowsNeeded();
 }


/////////////////////////////////////////////
// Method IsDataPresent
/////////////////////////////////////////////
public override bool IsDataPresent()
 {
  // True only when the underlying table exists and has at least one active row.
  if (sqltable == null)           {return false;}
  if (sqltable.dtable == null)   {return false;}
  if (sqltable.dtable.ActiveRowCount != 0) {return true;}
  return false;
 }

/////////////////////////////////////////////
// Method IsHideUndoLogEmpty
/////////////////////////////////////////////
public bool IsHideUndoLogEmpty()
 {
  // A log that was never created counts as empty.
  if (HideUndoLog == null)          {return true;}
  if (HideUndoLog.Count == 0) {return true;}
  return false;
 }

/////////////////////////////////////////////
// Method LoadData
/////////////////////////////////////////////
public virtual void LoadData()
 {
  // Derived grids must override this; the base version always throws.
  throw new ExtCore.ExtCore_Exception("Method should have been overridden");
 }


/////////////////////////////////////////////
// Method LoadFormatDropDown
/////////////////////////////////////////////
public void LoadFormatDropDown()
 {
  // Only the click handler is registered here. The menu is built on the first click, while it has
  // no items, and later clicks just reopen it.
  toolstripdropdownbuttonFormat.RegisterClick(delegate(object sender, EventArgs eventargs)
   {
    if (toolstripdropdownbuttonFormat.DropDownItems.Count == 0)
     {
      toolstriplabelFormatName = toolstripdropdownbuttonFormat.AddLabel(FormatName, "Name of format used to layout grid.");
      toolstriplabelFormatName.SetFontBold();
      toolstripdropdownbuttonFormat.CreateDivider();
      toolstripdropdownbuttonFormat.Add("Columns...",    "Add or remove columns, apply formatting, or specify column attributes.", ExtDesk_Icon.table16,   OnClickFormat);
      this.menuitemFormatSelectSaved = toolstripdropdownbuttonFormat.Add("Select saved...", "Select a previously saved format to apply to this display grid", ExtDesk_Icon.select16, OnClickSelectFormat);        
      toolstripdropdownbuttonFormat.CreateDivider();
      this.menuitemFormatSave                  = toolstripdropdownbuttonFormat.Add("Save",           "Save the current format",                              ExtDesk_Icon.save16  , OnClickSaveFormat);        
      // Save starts disabled while FormatHeaderId is 0. Save As stays available.
      if (this.FormatHeaderId == 0) {menuitemFormatSave.Enabled = false;}
      this.menuitemFormatSaveAs                = toolstripdropdownbuttonFormat.Add("Save As...",     "Save the current format under a specified name",       ExtDesk_Icon.save_as_16, OnClickSaveAsFormat);    
      toolstripdropdownbuttonFormat.CreateDivider();
      this.menuitemFormatAssignDefault = toolstripdropdownbuttonFormat.Add("Assign as default...", "Assign a default format to be used when displaying information in this grid", ExtDesk_Icon.table16, OnClickAssignDefault);      
      // Runs after all items exist, because it may adjust the stored menu item fields set just
      // above.
      SetEnableState_FormatItems();
     }
    toolstripdropdownbuttonFormat.ShowDropDown();
   }
  );
 }


/////////////////////////////////////////////
// Method OnBoolChanged_Dummy
/////////////////////////////////////////////
public void OnBoolChanged_Dummy(int intRow, int intCol, bool flgValue)
 {
 }


/////////////////////////////////////////////
// Method OnCancelRowEdit
/////////////////////////////////////////////
public void OnCancelRowEdit(object sender, ExtCore.ExtCore_QuestionEventArgs questioneventargs)
 {
 }


/////////////////////////////////////////////
// Method OnCellClick_Include
/////////////////////////////////////////////
public void OnCellClick_Include(int intRow, int intCol, bool flgChecked)
 {
  // The clicked view row is loaded into sqltable, its Include value is replaced, and SetData
  // writes it back.
  sqltable.GetDataThruView(intRow);
  sqltable.Include.Data = flgChecked;
  sqltable.SetData();
  if (datagridviewcolumnheadercellcheckbox != null)
   {
    var checkstate = GetIncludeCheckStatus();
    // Here _checked is always set true; a partial selection is shown only through _checkedParts,
    // which is true just for the mixed state.
    datagridviewcolumnheadercellcheckbox._checked = true;
    if (checkstate == CheckBoxState.MixedNormal)
     {
      datagridviewcolumnheadercellcheckbox._checkedParts = true;
     }
    else
     {
      datagridviewcolumnheadercellcheckbox._checkedParts = false;
     }
    // Only the header cell is repainted, so it reflects the new include state.
    datagridview.InvalidateCell(datagridviewcolumnheadercellcheckbox);
   }
  PrepareSummaryGrid_Calculate();
 }


/////////////////////////////////////////////
// Method OnCellClick_Include_DataRow
/////////////////////////////////////////////
public void OnCellClick_Include_DataRow(System.Data.DataRow datarow, int intCol, bool flgChecked)
 {
  // Same as OnCellClick_Include, but the row is given directly as a DataRow rather than as a view
  // index.
  sqltable.GetData(datarow);
  sqltable.Include.Data = flgChecked;
  sqltable.SetData();
  // The summary is recalculated before the header status is read, and GetIncludeCount can take its
  // figure from the total row.
  PrepareSummaryGrid_Calculate();
  if (datagridviewcolumnheadercellcheckbox != null)
   {
    var checkstate = GetIncludeCheckStatus();
    // Maps all three states onto the header: mixed sets both flags, fully checked sets only
    // _checked, and none checked clears both.
    if (checkstate == CheckBoxState.MixedNormal)
     {
      datagridviewcolumnheadercellcheckbox._checked = true;
      datagridviewcolumnheadercellcheckbox._checkedParts = true;
     }
    else
     {
      if (checkstate == CheckBoxState.CheckedNormal)
       {
        datagridviewcolumnheadercellcheckbox._checked = true;
       }
      else
       {
        datagridviewcolumnheadercellcheckbox._checked = false;
       }
      datagridviewcolumnheadercellcheckbox._checkedParts = false;
     }
    datagridview.InvalidateCell(datagridviewcolumnheadercellcheckbox);
   }
 }
}
}
