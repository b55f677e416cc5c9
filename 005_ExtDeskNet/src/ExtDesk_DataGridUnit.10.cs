/*
 * Sets up and adjusts the grid shown by this panel: it loads a saved column layout from the format
 * tables, binds data sources, styles cells, sets toolbar state, sorts rows and builds captions.
 * SelectFormat either rebuilds the system layout (header id 0) or reads a format header and its
 * detail rows in one grouped read on the primary database. It then builds one column per
 * descriptor that comes back, resizes rows, rebuilds the summary grid and records the format
 * through SetFormatName. Row height, word wrap and summary sizing are handled together by
 * SetAutoSizeRowsAsAppropriate, which format loading and sorting call after the columns or the row
 * order change. The sqltable, dataview and datatable fields set by the SetDataSource overloads are
 * what sorting, include handling and the format menu checks read later.
 */
#pragma warning disable IDE1006       // Disable Warning CS-IDE1006, Naming Styles DomainModel not conventional
#pragma warning disable IDE0060       // Disable Warning CS-IDE0060, Remove unused parameter: context

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Data;



//-------------------------------------------------------------------
//
//                           ExtDesk_DataGridUnit
//
//-------------------------------------------------------------------
namespace ExtDeskNet
{
//-------------------------------------------------------------------
//                      Class: "ExtDesk_DataGridUnit"
//-------------------------------------------------------------------
public partial class ExtDesk_DataGridUnit : ExtDesk_Panel, ExtCore.ExtCore_IDataGridUnit
{
/******************************************************************

                          SelectFormat

 ******************************************************************/
public void SelectFormat(int    intFormatHeaderID,
                         string strFormatName)
{
 // Header id 0 means the built-in system layout, and nothing is read from the format tables. Any
 // other id is looked up in the format header table, and a missing row is reported to the user
 // rather than thrown.
 if (intFormatHeaderID == 0)
    {
     // Delete all columns

     DeleteAllColumns();

     // Reset this CheckBox Column

     DataGridViewCheckBoxColumnInclude   = null;
     // Both the include checkbox column and its header cell are cleared together, so the
     // include-header methods below see null and do nothing until a new layout creates them again.
     datagridviewcolumnheadercellcheckbox = null;

     // If event handler not specified

     if (EventHandler_SetHeading == null)
        {
         // With no heading handler attached, the class builds its own default columns; when a
         // handler is attached, it alone decides the columns.
         Prepare_SystemFormat();
        }
     else
        {
         EventHandler_SetHeading();
        }

     // Prepare summary grid if this grid is not in the Source but in the Panel that
     // the source Panel points to as DerivedParent. This will set up the summary control
     // in the new Panel if it is supposed to be there

     if (datagridviewSummary != null)
        {
         // The summary grid is rebuilt only when one exists, so that its columns follow the layout
         // just built.
         PrepareSummaryGrid();
        }

     // Show that no format is being used

     SetFormatName(0, "<System Format>");

     // Force Resize

     datagridview.RowSizeControl++;
     // The system path returns here and skips the row auto-size step that the saved-format path
     // runs.
     return;
    }

 //....................................
 //     Load Format from the Table
 //....................................

 sqlformatheader = new ExtCore.ExtCore_SqlTable_FormatHeader(context, context.global.sqldatabasePrimary,
                                                          true);

 // Both tables are created on the primary database. SetEnableState_FormatItems disables the
 // saved-format menu items when the grid's own table uses another database.
 sqlformatdetail = new ExtCore.ExtCore_SqlTable_FormatDetail(context, context.global.sqldatabasePrimary,
                                                          true);

 ExtCore.ExtCore_SqlGroupRead groupread = new ExtCore.ExtCore_SqlGroupRead(context);
 // A single integer parameter, the header id, is shared by both queued reads: the header select
 // and the detail rows select.
 ExtCore.ExtCore_SqlParm parm = groupread.AddParm_Integer(intFormatHeaderID);

 groupread.Read(sqlformatheader, sqlformatheader.SelectID_New(parm));
 // These Read calls only queue the statements; nothing reaches the database until Send below.
 groupread.Read(sqlformatdetail, sqlformatdetail.SelectRowsForHeader(parm));

 try
    {
     sqlformatheader.DoEvents    = false;
     // Table events are turned off during the send, so loading the rows does not fire the tables'
     // own event handling.
     sqlformatdetail.DoEvents = false; 

     groupread.Send();
    }
 finally
    {
     // Events are turned back on in the finally block, so they are restored even if Send throws.
     sqlformatheader.DoEvents    = true;
     sqlformatdetail.DoEvents = true; 
    }

 if (sqlformatheader.dtable.Rows.Count == 0)
    {
     // In this case the method returns before any column is deleted, so the grid keeps its current
     // layout.
     ExtDesk_Util.DisplayError("Format \"" + strFormatName + "\" not found -- appears to have been deleted.");
     return;
    }

 if (sqlformatheader.dtable.Rows.Count != 1)
    {
     // One id must match exactly one header row; more than one is treated as an error and thrown.
     throw new ExtCore.ExtCore_Exception(null);
    }

 // Ensure Virual Descriptors Created

 if (sqltable.UserVirtualDescriptorsCreated == false)
    {
     // The user virtual descriptors must exist before the detail rows are loaded, because GetData
     // below fills them in.
     sqltable.CreateUserVirtualDescriptors();
    }

 /*...............................................................*/
 //                 Load Data Into Columns
 /*...............................................................*/

 ExtCore.ExtCore_ArrayList arraylistDescObj = OnClickSelectFormat_LoadData();

 // Cancel

 if (arraylistDescObj == null)
    {
     // A null list from the loader means the user cancelled. The old columns are deleted only
     // after this check, so a cancel leaves the grid unchanged.
     return;
    }
 
 // Delete all columns

 DeleteAllColumns();

 // Reset this CheckBox Column

 DataGridViewCheckBoxColumnInclude   = null;
 datagridviewcolumnheadercellcheckbox = null;

 // The descriptor list is indexed in parallel with the detail rows: entry ii belongs to detail row
 // ii. The two must keep the same count and order.
 for (int ii = 0; ii < sqlformatdetail.dtable.Rows.Count; ii++)
 {
  // Note: getData will also set the virtual descriptors to have appropriate data

  sqlformatdetail.GetData(ii);
   
  // GetData(ii) is called first, so the descriptor already carries row ii's settings when its
  // column is built.
  var descobj = (ExtCore.ExtCore_DescObj) arraylistDescObj[ii];

  if (descobj == null)
     {
      // Column with the same physical descriptor is not Selected and, therefore, will not be dispalyed
      continue;
     }

  // Columns are created in detail-row order, so the saved row order becomes the left-to-right
  // column order.
  Prepare_CustomFormat_CreateGridColumn(descobj);
 }

 // Force resize

 datagridview.RowSizeControl++;

 // Reset each rows (height and) wrap flag -- this will also reset datagridview.WordWrapActive Flag only

 SetAutoSizeRowsAsAppropriate();

 // Prepare summary grid if this grid is not in the Source but in the Panel that
 // the source Panel points to as DerivedParent. This will set up the summary control
 // in the new Panel if it is supposed to be there

 if (datagridviewSummary != null)
    {
     // The summary grid is rebuilt after the columns and row sizes are final, so it matches the
     // new layout.
     PrepareSummaryGrid();
    }

 // Show the format being used

 SetFormatName(sqlformatheader.FormatHeaderId.Data, sqlformatheader.Name.Text);
}

/******************************************************************

                      SetAutoFillAllColumns

 ******************************************************************/
public void SetAutoFillAllColumns()
{
 // Fill mode makes every column share the grid's free width by fill weight rather than keep a
 // fixed width.
 foreach(DataGridViewColumn column in Columns)
 {
  column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
 }

 return;
}

/******************************************************************

                  SetAutoSizeRowsAsAppropriate

 ******************************************************************/
public void SetAutoSizeRowsAsAppropriate()
{
 // Remember the first displayed column

 int intFirstColumnIndex;

 // The first visible column is saved now and restored at the end, because changing wrap or row
 // heights can move the horizontal scroll position.
 intFirstColumnIndex = datagridview.FirstDisplayedScrollingColumnIndex;

 // WordWrapSetting

 if (WordWrapSetting == true)
    {
     // With the wrap setting on, wrap is activated first; it is idled again only if no row needs
     // auto-sizing and wrap was active.
     datagridview.ActivateWordWrap();

     // Each branch below that changes WordWrapActive also resizes the displayed rows, resizes the
     // summary grid and turns off user row resizing. This keeps the flag, the row heights and the
     // summary grid in step.
     if (IsAutoSizeRowsNeeded() == true)
        {
         // Already Active

         if (WordWrapActive == true)
            {
             // FirstDisplayedScrollingRowIndex is -1 when no row is displayed, for example an
             // empty grid, so sizing is skipped then.
             if (datagridview.FirstDisplayedScrollingRowIndex != -1)
                {
                 // Only rows from the first displayed row onward are sized, not the whole grid.
                 datagridview.SizeDisplayedRows(datagridview.FirstDisplayedScrollingRowIndex);
                }
         
             PrepareSummaryGrid_Size();

             // WordWrapActive already true
            }
         else
            {
             // Word Wrap

             datagridview.ActivateWordWrap();
             // The flag records the current wrap state; the branches above use it to choose
             // between the already-active and the just-switched paths.
             WordWrapActive = true;

             if (datagridview.FirstDisplayedScrollingRowIndex != -1)
                {
                 datagridview.SizeDisplayedRows(datagridview.FirstDisplayedScrollingRowIndex);
                }

             PrepareSummaryGrid_Size();

             // Row heights now come from the auto-size logic, so manual row resizing is turned
             // off.
             datagridview.AllowUserToResizeRows = false;
            }
        }
     else
        {
         // No need to show all text -- here are all of its columns
         // WordWrapSetting is true

         // Currently active

         if (WordWrapActive == true)
            {
             datagridview.IdleWordWrap();
             // Wrap is set on but no row needs the extra height, so wrap is made idle and the rows
             // go back to normal height.
             WordWrapActive = false;

             if (datagridview.FirstDisplayedScrollingRowIndex != -1)
                {
                 datagridview.SizeDisplayedRows(datagridview.FirstDisplayedScrollingRowIndex);
                }

             PrepareSummaryGrid_Size();

             datagridview.AllowUserToResizeRows = false;
            }
         else
            {
             // Already Idle -- do nothing
            }
        }
    }
 else
    {
     // With the wrap setting off, wrap is always made idle and the rows resized, whatever the
     // previous state.
     datagridview.IdleWordWrap();
     WordWrapActive = false;

     if (datagridview.FirstDisplayedScrollingRowIndex != -1)
        {
         datagridview.SizeDisplayedRows(datagridview.FirstDisplayedScrollingRowIndex);
        }

     PrepareSummaryGrid_Size();

     datagridview.AllowUserToResizeRows = false;
    }

 if (datagridview.FirstDisplayedScrollingColumnIndex != intFirstColumnIndex)
    {
     // The saved column index is put back only when it changed, which avoids an extra scroll.
     datagridview.FirstDisplayedScrollingColumnIndex = intFirstColumnIndex;
    }
}

/******************************************************************

                        SetCaptionText

 ******************************************************************/
public virtual void SetCaptionText(string strTitle)
{
 // In developer mode, the class name is added in brackets when the name returned for this instance
 // differs from this base class's name.
 if (context.global.Developer)
    {
     var type = typeof(ExtDesk_DataGridUnit);

     var strClassName = ExtCore.ExtCore_Type.GetClassName(context, this);

     if (strClassName != type.Name)
        {
         // For example, the title "Orders" becomes "Orders [ ClassName ]", where ClassName is the
         // returned name.
         strTitle = strTitle + " [ " + strClassName + " ]";
        }
    }

 labelCaption.Text = strTitle;
}

/******************************************************************

                      SetCaptionWithCount

 ******************************************************************/
public virtual void SetCaptionWithCount(string strTitle)
{
 // The record count is skipped when OwnerCreateNewFlag is set, so a grid flagged for creating a
 // new owner shows only the title.
 if (OwnerCreateNewFlag == false)
    {
     int intCount = GetRowCount();

     if (intCount == 1)
        {
         // Count 1 gives "Orders [ 1 record found ]"; count 0 or 5 gives "[ 0 records found ]" or
         // "[ 5 records found ]".
         strTitle = strTitle + " [ 1 record found ]";
        }
     else
        {
         strTitle = strTitle + " [ " + intCount.ToString() + " records found ]";
        }
    }

 // The developer class-name suffix is added after the count, so both brackets can appear: "Orders
 // [ 5 records found ] [ ClassName ]".
 if (context.global.Developer)
    {
     var type = typeof(ExtDesk_DataGridUnit);

     var strClassName = ExtCore.ExtCore_Type.GetClassName(context, this);

     if (strClassName != type.Name)
        {
         strTitle = strTitle + " [ " + strClassName + " ]";
        }
    }

 labelCaption.Text = strTitle;
}

/******************************************************************

                       SetCellBackColor

 ******************************************************************/
public void SetCellBackColor(int intCol, int intRow, Color color)
{
 // This sets the colour on the cell's own Style, unlike the SetDefaultCell methods, which set
 // DefaultBackColor on the custom cell classes.
 datagridview.GetCell(intCol, intRow).Style.BackColor = color;
}

public void SetCellBackColor(string strColumn, int intRow, Color color)
{
 datagridview.GetCell(strColumn, intRow).Style.BackColor = color;
}

public void SetCellBackColor(ExtCore.ExtCore_DescObj descobj, int intRow, Color color)
{
 // Unselected descriptors are ignored. Selected ones are matched to their grid column by
 // SqlGridColName.
 if (descobj.Selected == false)
    {
     return;
    }

 SetCellBackColor(descobj.SqlGridColName, intRow, color);
}

/******************************************************************

                       SetCellErrorColor

 ******************************************************************/
public void SetCellErrorColor(int intCol, int intRow)
{
 // An error cell is marked with white text on a red background.
 SetCellBackColor(intCol, intRow, Color.Red);
 SetCellForeColor(intCol, intRow, Color.White);
}

public void SetCellErrorColor(string strColumn, int intRow)
{
 SetCellBackColor(strColumn, intRow, Color.Red);
 SetCellForeColor(strColumn, intRow, Color.White);
}

public void SetCellErrorColor(ExtCore.ExtCore_DescObj descobj, int intRow)
{
 if (descobj.Selected == false)
    {
     return;
    }

 // The descriptor is forwarded by its grid column name to the string overload.
 SetCellErrorColor(descobj.SqlGridColName, intRow);
}

public void SetCellErrorColor_Conditional(string strColumn, int intRow)
{
 // Unlike SetCellErrorColor, any exception is swallowed here, so a column or row that cannot be
 // found does nothing.
 try
 {
  SetCellBackColor(strColumn, intRow, Color.Red);
  SetCellForeColor(strColumn, intRow, Color.White);
 }
 catch (Exception)
 {
 }
}

/******************************************************************

                              SetCellFont

 ******************************************************************/
public void SetCellFont(int intCol, int intRow, Font font)
{
 // The font is set on this one cell's Style only, so other cells in the column keep the column or
 // grid font.
 datagridview.GetCell(intCol, intRow).Style.Font = font;
}

public void SetCellFont(string strColumn, int intRow, Font font)
{
 datagridview.GetCell(strColumn, intRow).Style.Font = font;
}

public void SetCellFont(ExtCore.ExtCore_DescObj descobj,
                        int                     intRow,
                        Font                    font)
{
 // Unselected descriptors are ignored, as in the other descriptor overloads.
 if (descobj.Selected == false)
    {
     return;
    }

 SetCellFont(descobj.SqlGridColName, intRow, font);
}

/******************************************************************

                              SetCellForeColor

 ******************************************************************/
public void SetCellForeColor(int intCol, int intRow, Color color)
{
 // The fore colour is written to the cell Style directly, as SetCellBackColor does for the back
 // colour.
 datagridview.GetCell(intCol, intRow).Style.ForeColor = color;
}

public void SetCellForeColor(string strColumn, int intRow, Color color)
{
 datagridview.GetCell(strColumn, intRow).Style.ForeColor = color;
}

public void SetCellForeColor(ExtCore.ExtCore_DescObj descobj, 
                             int                     intRow, 
                             Color                   color)
{
 if (descobj.Selected == false)
    {
     return;
    }

 // The call goes on to the string overload, which has no exception handling.
 SetCellForeColor(descobj.SqlGridColName, intRow, color);
}

/******************************************************************

                             SetCellValue

 ******************************************************************/
public void SetCellValue(int intCol, int intRow, object objValue)
{
 // This writes straight into the grid cell; with a bound source the value goes through the grid's
 // usual binding.
 datagridview.GetCell(intCol, intRow).Value = objValue;
}

public void SetCellValue(string strColumn, int intRow, object objValue)
{
 datagridview.GetCell(strColumn, intRow).Value = objValue;
}

/******************************************************************

                             SetColumnHeading

 ******************************************************************/
public void SetColumnHeading(string strName,
                             string strHeading,
                             int intWidth)
{
 // The column is found by name; both the header text and the width are set in one call.
 DataGridViewColumn datagridviewcolumn = datagridview.GetColumn(strName);

 datagridviewcolumn.HeaderText = strHeading;
 datagridviewcolumn.Width      = intWidth;
}

public void SetColumnHeading_Date(string strName,
                                  string strHeading)
{
}

public void SetColumnWidth(string strName,
                           int    intWidth)
{
 // Only the width changes. Columns in Fill mode (see SetAutoFillAllColumns) size by fill weight.
 DataGridViewColumn datagridviewcolumn = datagridview.GetColumn(strName);

 datagridviewcolumn.Width = intWidth;
}

/******************************************************************

                        SetControlsEnableState

 ******************************************************************/
public void SetControlsEnableState()
{
 // toolstripbuttonList (if available off)

 if (ShowMapButton == true)
    {
     // These buttons follow the List toggle: all are shown when it is checked and hidden when it
     // is not. Each button is checked for null first.
     if (toolstripbuttonList.Checked == true)
        {
         if (toolstripbuttonEdit != null && 
             toolstripbuttonEdit.Visible == false) 
            {
             toolstripbuttonEdit.Visible = true;
            }

         if (toolstripbuttonSort != null && 
             toolstripbuttonSort.Visible == false) 
            {
             toolstripbuttonSort.Visible = true;
            }

         if (toolstripdropdownbuttonFormat != null && 
             toolstripdropdownbuttonFormat.Visible == false) 
            {
             toolstripdropdownbuttonFormat.Visible = true;
            }

         if (toolstripbuttonWrap != null && 
             toolstripbuttonWrap.Visible == false) 
            {
             toolstripbuttonWrap.Visible = true;
            }

         if (toolstripbuttonExport != null && 
             toolstripbuttonExport.Visible == false) 
            {
             toolstripbuttonExport.Visible = true;
            }

         if (toolstripbuttonPrint != null && 
             toolstripbuttonPrint.Visible == false) 
            {
             toolstripbuttonPrint.Visible = true;
            }

         if (toolstripbuttonPivot != null && 
             toolstripbuttonPivot.Visible == false) 
            {
             toolstripbuttonPivot.Visible = true;
            }
        }
     else
        {
         // The Visible check before each assignment means a button is only set when its state
         // actually changes.
         if (toolstripbuttonEdit != null && 
             toolstripbuttonEdit.Visible == true) 
            {
             toolstripbuttonEdit.Visible = false;
            }
         
         if (toolstripbuttonSort != null && 
             toolstripbuttonSort.Visible == true) 
            {
             toolstripbuttonSort.Visible = false;
            }

         if (toolstripdropdownbuttonFormat != null && 
             toolstripdropdownbuttonFormat.Visible == true) 
            {
             toolstripdropdownbuttonFormat.Visible = false;
            }

         if (toolstripbuttonWrap != null && 
             toolstripbuttonWrap.Visible == true) 
            {
             toolstripbuttonWrap.Visible = false;
            }

         if (toolstripbuttonExport != null && 
             toolstripbuttonExport.Visible == true) 
            {
             toolstripbuttonExport.Visible = false;
            }

         if (toolstripbuttonPrint != null && 
             toolstripbuttonPrint.Visible == true) 
            {
             toolstripbuttonPrint.Visible = false;
            }

         if (toolstripbuttonPivot != null && 
             toolstripbuttonPivot.Visible == true) 
            {
             toolstripbuttonPivot.Visible = false;
            }
        }
    }

 // toolstripbuttonMoveUp

 if (ShowUpDownArrows == true)
    {
     // Example with 3 rows: index 0 gives Up off and Down on; index 1 both on; index 2 Up on and
     // Down off. A single row at index 0 has both off, and no current row (-1) has both off.
     if (CurrentRowIndex == -1)
        {
         toolstripbuttonMoveUp.Enabled   = false;
         toolstripbuttonMoveDown.Enabled = false;
        }
     else if (CurrentRowIndex == 0)
        {
         toolstripbuttonMoveUp.Enabled   = false;

         // Row 0 can also be the last row when the grid has one row, so Down is checked again
         // here.
         if (CurrentRowIndex == Rows.Count - 1)
            {
             toolstripbuttonMoveDown.Enabled = false;
            }
         else
            {
             toolstripbuttonMoveDown.Enabled = true;
            }
        }
     else if (CurrentRowIndex == Rows.Count - 1)
        {
         toolstripbuttonMoveUp.Enabled   = true;
         toolstripbuttonMoveDown.Enabled = false;
        }
     else
        {
         toolstripbuttonMoveUp.Enabled   = true;
         toolstripbuttonMoveDown.Enabled = true;
        }
    }

 return;
}

/******************************************************************

                             SetCurrentCell

 ******************************************************************/
public void SetCurrentCell(int intCol, int intRow)
{
 // The grid's current cell is set first and then selected, so the focus and the highlight point to
 // the same cell.
 datagridview.CurrentCell = datagridview.GetCell(intCol, intRow);
 datagridview.CurrentCell.Selected = true;
}

/******************************************************************

                          SetDataSource

 ******************************************************************/
public void SetDataSource(ExtCore.ExtCore_SqlTable sqltable)
{
 // This overload always deletes the existing columns.
 SetDataSource(sqltable, true);
}

/******************************************************************

                         SetDataSource

 ******************************************************************/
public void SetDataSource(ExtCore.ExtCore_SqlTable sqltable, bool flgDelete)
{
 // Both the table and the inner grid must exist; either one missing is thrown as an error.
 if (sqltable == null)
    {
     throw new ExtCore.ExtCore_Exception("sqltable = null");
    }

 if (datagridview == null)
    {
     throw new ExtCore.ExtCore_Exception("datagridview = null");
    }

 if (sqltable.dataview == null)
    {
     // When the table has no view yet, one is made over its DataTable showing current rows, with
     // no filter and no sort. The grid and this panel then share that view.
     sqltable.dataview = new DataView(sqltable.dtable, "", "", DataViewRowState.CurrentRows);
     sqltable.dataview.RowFilter = "";
    }
       
 datagridview.DataSource = sqltable.dataview;
 // The panel keeps the same view the grid is bound to, so Sort changes what the grid shows.
 this.dataview           = sqltable.dataview;

 // The field is set to the reference returned by GetReference_Static. Below, the name sqltable
 // without "this." means the parameter, not this field.
 this.sqltable = ExtCore.ExtCore_SqlTable.GetReference_Static(context, sqltable);

 // The table gets a link back to this grid control.
 sqltable.GridControl = this;
 datatable            = sqltable.dtable;

 if (flgDelete == true)
    {
     // With flgDelete set, the old columns are cleared so the new layout can be built for this
     // source.
     DeleteAllColumns();
    }
}

/******************************************************************

                       SetDataSource (DataTable)

 ******************************************************************/
public void SetDataSource(ExtCore.ExtCore_DataTable datatable)
{
 datagridview.DataSource = datatable;
 // This overload binds the grid straight to the table and leaves the dataview field unchanged;
 // SetDataView or Sort can build a view later.
 this.datatable          = datatable;

 DeleteAllColumns();
}

/******************************************************************

                            SetDataSource (DataView)

 ******************************************************************/
public void SetDataSource(DataView dataview)
{
 // Only the grid binding changes. The dataview, datatable and sqltable fields are left as they
 // were, and Sort keeps using the dataview field.
 datagridview.DataSource = dataview;
}

/******************************************************************

                           SetDataView

 ******************************************************************/
public void SetDataView()
{
 // A new view is built over the current datatable field with no filter or sort, and the grid is
 // bound to it.
 dataview = new DataView(datatable,
	                          "",
                             "",
					              DataViewRowState.CurrentRows);

 datagridview.DataSource = dataview;
}

/******************************************************************

                       SetDefaultCellBackColor

 ******************************************************************/
public void SetDefaultCellBackColor(int intCol, int intRow, Color color)
{
 // The index overload lets exceptions from GetCell through, while the name overload below swallows
 // them.
 DataGridViewCell datagridviewcell = datagridview.GetCell(intCol, intRow);

 SetDefaultCellBackColor(datagridviewcell, color);

 return;
}

public void SetDefaultCellBackColor(string strColumn, int intRow, Color color)
{
 try
 {
  // Any failure, for example a column name that is not in the current layout, is ignored.
  DataGridViewCell datagridviewcell = datagridview.GetCell(strColumn, intRow);

  SetDefaultCellBackColor(datagridviewcell, color);

  return;
 }
 catch (Exception)
 {
 }
}

public void SetDefaultCellBackColor(ExtCore.ExtCore_DescObj descobj, int intRow, Color color)
{
 if (descobj.Selected == false)
    {
     return;
    }

 // A selected descriptor is forwarded by its column name to the overload that swallows exceptions.
 SetDefaultCellBackColor(descobj.SqlGridColName, intRow, color);
}

public void SetDefaultCellBackColor(DataGridViewCell datagridviewcell, Color color)
{
 // Only the three custom cell types checked here take a default back colour; any other cell type
 // is left unchanged.
 if (datagridviewcell is ExtDesk_DataGridViewCheckBoxCell)
    {
     ((ExtDesk_DataGridViewCheckBoxCell) datagridviewcell).DefaultBackColor = color;
    }
 else if (datagridviewcell is ExtDesk_DataGridViewDecimalCell)
    {
     ((ExtDesk_DataGridViewDecimalCell) datagridviewcell).DefaultBackColor = color;
    }
 else if (datagridviewcell is ExtDesk_DataGridViewTextBoxCell)
    {
     ((ExtDesk_DataGridViewTextBoxCell) datagridviewcell).DefaultBackColor = color;
    }
}

/******************************************************************

                       SetDefaultCellColors

 ******************************************************************/
public void SetDefaultCellColors(int intCol, int intRow, Color colorBack, Color colorFore)
{
 // The cell is found by index, and exceptions from GetCell are not caught here.
 DataGridViewCell datagridviewcell = datagridview.GetCell(intCol, intRow);

 SetDefaultCellColors(datagridviewcell, colorBack, colorFore);
}

public void SetDefaultCellColors(string strColumn, int intRow, Color colorBack, Color colorFore)
{
 try
 {
  // As in the other name-based default overloads, an exception here is swallowed.
  DataGridViewCell datagridviewcell = datagridview.GetCell(strColumn, intRow);

  SetDefaultCellColors(datagridviewcell, colorBack, colorFore);
 }
 catch (Exception)
 {
 }
}

public void SetDefaultCellColors(ExtCore.ExtCore_DescObj descobj, 
                                 int                     intRow, 
                                 Color                   colorBack,
                                 Color                   colorFore)
{
 if (descobj.Selected == false)
    {
     return;
    }

 // Unselected descriptors are skipped; selected ones go through the name overload.
 SetDefaultCellColors(descobj.SqlGridColName, intRow, colorBack, colorFore);
}

public void SetDefaultCellColors(DataGridViewCell datagridviewcell, Color colorBack, Color colorFore)
{
 // The back and fore defaults are set together for each recognised custom cell type; other cell
 // types are left unchanged.
 if (datagridviewcell is ExtDesk_DataGridViewCheckBoxCell)
    {
     var cell =  datagridviewcell as ExtDesk_DataGridViewCheckBoxCell;
     cell.DefaultBackColor = colorBack;
     cell.DefaultForeColor = colorFore;
    }
 else if (datagridviewcell is ExtDesk_DataGridViewDecimalCell)
    {
     var cell = datagridviewcell as ExtDesk_DataGridViewDecimalCell;
     cell.DefaultBackColor = colorBack;
     cell.DefaultForeColor = colorFore;
    }
 else if (datagridviewcell is ExtDesk_DataGridViewTextBoxCell)
    {
     var cell = datagridviewcell as ExtDesk_DataGridViewTextBoxCell;
     cell.DefaultBackColor = colorBack;
     cell.DefaultForeColor = colorFore;
    }
 else if (datagridviewcell is ExtDesk_DataGridViewLinkCell)
    {
     // A link cell is cast through object to the text box cell type, and its defaults are then
     // set.
     var cell = (ExtDesk_DataGridViewTextBoxCell) (object) datagridviewcell;
     cell.DefaultBackColor = colorBack;
     cell.DefaultForeColor = colorFore;
    }
}

/******************************************************************

                       SetDefaultCellForeColor

 ******************************************************************/
public void SetDefaultCellForeColor(int intCol, int intRow, Color color)
{
 // This is the index variant and has no exception handling.
 DataGridViewCell datagridviewcell = datagridview.GetCell(intCol, intRow);

 SetDefaultCellForeColor(datagridviewcell, color);

 return;
}

public void SetDefaultCellForeColor(string strColumn, int intRow, Color color)
{
 try
 {
  // The name lookup and the assignment are inside a try block whose catch ignores every exception.
  DataGridViewCell datagridviewcell = datagridview.GetCell(strColumn, intRow);

  SetDefaultCellForeColor(datagridviewcell, color);

  return;
 }
 catch (Exception)
 {
 }
}

public void SetDefaultCellForeColor(DataGridViewCell datagridviewcell, Color color)
{
 // As with the back colour, only the custom checkbox, decimal and text box cells take a default
 // fore colour.
 if (datagridviewcell is ExtDesk_DataGridViewCheckBoxCell)
    {
     ((ExtDesk_DataGridViewCheckBoxCell) datagridviewcell).DefaultForeColor = color;
    }
 else if (datagridviewcell is ExtDesk_DataGridViewDecimalCell)
    {
     ((ExtDesk_DataGridViewDecimalCell)  datagridviewcell).DefaultForeColor = color;
    }
 else if (datagridviewcell is ExtDesk_DataGridViewTextBoxCell)
    {
     ((ExtDesk_DataGridViewTextBoxCell)  datagridviewcell).DefaultForeColor = color;
    }
}

/******************************************************************

                       SetEnableState_DeleteButton

 ******************************************************************/
public void SetEnableState_DeleteButton(bool flgEnabled)
{
 if (toolstripbuttonDelete != null)
    {
     // The Delete button may not exist, so it is set only when present.
     toolstripbuttonDelete.Enabled = flgEnabled; 
    }
}

/******************************************************************

                        SetEnableState_FormatItems

 ******************************************************************/
public void SetEnableState_FormatItems()
{
 // This runs only when the Format drop-down exists and has items; otherwise the menu item fields
 // are not touched.
 if (toolstripdropdownbuttonFormat != null && 
     toolstripdropdownbuttonFormat.DropDownItems.Count != 0)
    {
     // The database objects are compared by reference. Saved formats are read from the primary
     // database in SelectFormat, so their menu items are disabled for grids on any other database.
     // This method never turns them back on.
     if ((object) sqltable.sqldatabase != (object) context.global.sqldatabasePrimary)
        {
         menuitemFormatSelectSaved.Enabled   = false;
         menuitemFormatSave.Enabled          = false;
         menuitemFormatSaveAs.Enabled        = false;
         menuitemFormatAssignDefault.Enabled = false;
        }
    }
}

/******************************************************************

                        SetEnableState_NewButton

 ******************************************************************/
public void SetEnableState_NewButton(bool flgEnabled)
{
 if (toolstripbuttonNew != null)
    {
     // Enabled is set only when the New button exists.
     toolstripbuttonNew.Enabled = flgEnabled;
    }
}

/******************************************************************

                        SetEnableState_RefreshButton

 ******************************************************************/
public void SetEnableState_RefreshButton(bool flgEnabled)
{
 if (toolstripbuttonRefresh != null)
    {
     // Enabled is set only when the Refresh button exists.
     toolstripbuttonRefresh.Enabled = flgEnabled;
    }
}

/******************************************************************

                         SetFormatName

 ******************************************************************/
public void SetFormatName(int    intFormatHeaderId,
                          string strFormatName)
{
 if (intFormatHeaderId == 0)
    {
     // For id 0 the name passed in is replaced, so SelectFormat's "<System Format>" text is shown
     // as "<SystemFormat>".
     strFormatName = "<SystemFormat>";
    }

 FormatHeaderId = intFormatHeaderId;
 // FormatHeaderId and FormatName are set even when there is no label to show them.
 FormatName     = strFormatName;

 if (toolstriplabelFormatName != null)
    {
     toolstriplabelFormatName.Text = FormatName;
     toolstriplabelFormatName.ToolTipText = strFormatName + " -- name of format used to layout display grid";

     if (FormatHeaderId == 0)
        {
         // Save is enabled only for a stored format, one with a nonzero header id. Save As and the
         // other items are not changed here.
         menuitemFormatSave.Enabled = false;
        }
     else
        {
         menuitemFormatSave.Enabled = true;
        }
    }
}

/******************************************************************

                    SetIncludeByID

 ******************************************************************/
public bool SetIncludeByID(int intId)
{
 // Find row
  
 sqltable.FindRow(intId);
  
 // FindRow leaves its result in sqltable.drow; null means the id was not found, and false is
 // returned.
 if (sqltable.drow == null)
    {
     // Assumption -- perhaps is deleted;
     return false;
    }

 DataRow datarow = sqltable.drow;

 // Already Set

 if ((bool) datarow[sqltable.Include.DataTableCol] == true)
    {
     // The method returns true both when the row was already included and when it has just been
     // set, so true means "found".
     return true;
    }

 // Set To On

 datarow[sqltable.Include.DataTableCol] = true;

 return true;
}

/******************************************************************

                      SetIncludeCheckStatus

 ******************************************************************/
public void SetIncludeCheckStatus()
{
 // The header checkbox shows three states, taken from GetIncludeCheckStatus: mixed sets _checked
 // and _checkedParts; checked sets only _checked; unchecked clears both.
 if (datagridviewcolumnheadercellcheckbox != null)
    {
     var state = GetIncludeCheckStatus();

     if (state == CheckBoxState.MixedNormal)
        {
         datagridviewcolumnheadercellcheckbox._checked      = true;
         datagridviewcolumnheadercellcheckbox._checkedParts = true;
        }
     else
        {
         if (state == CheckBoxState.CheckedNormal)
            {
             datagridviewcolumnheadercellcheckbox._checked = true;
            }
         else
            {
             datagridviewcolumnheadercellcheckbox._checked = false;
            }

         datagridviewcolumnheadercellcheckbox._checkedParts = false;
        }

     // The header cell is invalidated so the grid repaints it with the new flags.
     datagridview.InvalidateCell(datagridviewcolumnheadercellcheckbox);
    }
}

/******************************************************************

                        SetIncludeHeader

 ******************************************************************/
public void SetIncludeHeader(CheckBoxState checkboxstate)
{
 if (datagridviewcolumnheadercellcheckbox != null)
    {
     // _checked is always set to true here. Which state is drawn then depends on _checkedParts, as
     // the comments below describe.
     datagridviewcolumnheadercellcheckbox._checked = true;

     datagridviewcolumnheadercellcheckbox._cbState = checkboxstate;

     if (checkboxstate == CheckBoxState.MixedNormal)
        {
         // This causes Grid to use _cbState

         datagridviewcolumnheadercellcheckbox._checkedParts = true;
        }
     else
        {
         // This causes Grid to use _checked

         datagridviewcolumnheadercellcheckbox._checkedParts = false;
        }

     // The header cell is invalidated so the new state is painted at once.
     datagridview.InvalidateCell(datagridviewcolumnheadercellcheckbox);
    }
}

public void SetIncludeHeader()
{
 if (datagridviewcolumnheadercellcheckbox != null)
    {
     // The state is taken from GetIncludeCheckStatus and passed to the overload above.
     var checkboxstate = GetIncludeCheckStatus();

     SetIncludeHeader(checkboxstate);
    }
}

public void SetIncludeHeader_All()
{
 // The header is forced to fully checked without reading the rows.
 SetIncludeHeader(CheckBoxState.CheckedNormal);
}

/******************************************************************

                  SetLastColumnDummyDividerIfAppropriate

    Set the Last Column if an available blank is left by the last
    column. It would differ based on the width of the grid being
    larger than the completely displayed columns
 
 ******************************************************************/
public void SetLastColumnDummyDividerIfAppropriate()
{
 // Any old divider is cleared first, so it stays only when the width check below still calls for
 // it.
 datagridview.ClearLastColumnDummyDivider();

 // include the vertical scroll if exists -- will assume it does will do when you put in vertical scroll bar if
 // grid can exceed available width
 //
 if (GetCompletelyVisibleDisplayWidth() + datagridview.RowHeadersWidth + datagridview.VerticalScrollBarWidth + 5 > datagridview.Width)
    {
     // Example: 600 px of fully visible columns + 40 row-header + 17 scroll bar + 5 = 662, which
     // is more than a 650 px grid, so the divider is set.
     datagridview.SetLastColumnDummyDivider();
    }
}

/******************************************************************

                             SetReadOnly

 ******************************************************************/
public void SetReadOnly(bool flgTrue)
{
 foreach(DataGridViewColumn column in datagridview.Columns)
 {
  // Every column gets the same flag; no column is left out.
  column.ReadOnly = flgTrue;
 }

 return;
}

/******************************************************************

                            SetRowHeight

 ******************************************************************/
public void SetRowHeight()
{
 for(int ii = 0; ii < datagridview.RowCount; ii++)
 {
  DataGridViewRow datagridviewrow = datagridview.GetRow(ii);

  // Every row gets the same fixed height, the grid font height plus 5; a 15 px font gives 20 px
  // rows.
  datagridviewrow.Height = datagridview.Font.Height + 5;
 }
}

/******************************************************************

                            SetSortMode

 ******************************************************************/
public void SetSortMode(DataGridViewColumnSortMode datagridviewcolumnsortmode)
{
 // The same sort mode is set on every column; NotSortable makes SortAscendingOrDescending return
 // early.
 foreach(DataGridViewColumn column in datagridview.Columns)
 {
  column.SortMode = datagridviewcolumnsortmode;
 }
}

/******************************************************************

                           SetupContextMenu

 ******************************************************************/
public void SetupContextMenu()
{
 // A new context menu is built each time and attached to this panel.
 this.SetContextMenuStrip(CreateContextMenuStrip());
}

/******************************************************************

                             Sort

 ******************************************************************/
public void Sort(string strSort)
{
 // When there is no view yet, one is built over the datatable field so the sort expression has a
 // view to use.
 if (dataview == null)
    {
     SetDataView();
    }

 // The sort is a DataView sort expression, for example "Name ASC".
 dataview.Sort = strSort;

 // The row order changed, so word wrap and row heights are worked out again for the new rows on
 // screen.
 SetAutoSizeRowsAsAppropriate();
}

/******************************************************************

                       SortAscending

 ******************************************************************/
public void SortAscending(DataGridViewColumn datagridviewcolumn)
{
 SortAscendingOrDescending(datagridviewcolumn, ListSortDirection.Ascending);
}

/******************************************************************

                       SortAscendingOrDescending

 ******************************************************************/
public void SortAscendingOrDescending(DataGridViewColumn datagridviewcolumn, ListSortDirection listsortdirection)
{
 bool flgKeepCurrentRowPosition;
 int  intKey = -1;
 int  intRowIndexToReturn = 0;

 // An empty grid or a column set to NotSortable makes the call do nothing.
 if (datagridview.Rows.Count == 0)
    {
     return;
    }

 if (datagridviewcolumn.SortMode == DataGridViewColumnSortMode.NotSortable)
    {
     return;
    }

 //....................................
 //           Store row key
 //....................................

 flgKeepCurrentRowPosition = true;


 // Only when SortPositioning equals this specific value are the checks below made; any other value
 // means the current record is not followed.
 if (context.global.SortPositioning != 199664)
    {
     // Never set to return to selected row
     flgKeepCurrentRowPosition = false;
    }
 else
    {
     // Sorting will selected move to first row

     if (datagridview.SelectedRows.Count != 1)
        {
         // Following the record by its key needs exactly one selected row, a table, an identity
         // descriptor and a current row. If any is missing, the index path is used.
         flgKeepCurrentRowPosition = false;
        }
     else if (sqltable == null)
        {
         flgKeepCurrentRowPosition = false;
        }
     else if (sqltable.descintegerIdentity == null)
        {
         flgKeepCurrentRowPosition = false;
        }
     else if (CurrentRowIndex == -1)
        {
         flgKeepCurrentRowPosition = false;
        }
    }

 // From here on the flag is false, so the key-based branches below are not taken and the row index
 // path is always used.
 flgKeepCurrentRowPosition = false;

 if (flgKeepCurrentRowPosition == true)
    {
     sqltable.GetDataThruView(CurrentRowIndex);

     intKey = sqltable.descintegerIdentity.Data;
    }
 else
    {
     // The index path returns to the same position after the sort, not the same record. With no
     // current row (-1), row 0 is used.
     intRowIndexToReturn = CurrentRowIndex;

     if (intRowIndexToReturn == -1)
        {
         intRowIndexToReturn = 0;
        }
    }

 //....................................
 //             Sort
 //....................................

 datagridview.Sort(datagridviewcolumn, listsortdirection);

 //....................................
 //          Reset position
 //....................................

 if (flgKeepCurrentRowPosition == true)
    {
     // The key path looks up where the remembered identity landed after the sort and scrolls it to
     // the top.
     intRowIndexToReturn = sqltable.FindRowThruView(intKey);

     PositionRow(intRowIndexToReturn);

     datagridview.FirstDisplayedScrollingRowIndex = intRowIndexToReturn;
    }
 else
    {
     // The row at the saved index is selected after sorting and made visible.
     PositionRow(intRowIndexToReturn);

     var row = datagridview.GetRow(intRowIndexToReturn);
     row.Visible = true;
    }

 //....................................
 //          Resize rows
 //....................................

 SetAutoSizeRowsAsAppropriate();
}

/******************************************************************

                       SortDescending

 ******************************************************************/
public void SortDescending(DataGridViewColumn datagridviewcolumn)
{
 SortAscendingOrDescending(datagridviewcolumn, ListSortDirection.Descending);
}

/******************************************************************

                            SortGrid

 ******************************************************************/
public void SortGrid(string strColumn)
{
 DataGridViewColumn dataGridViewColumn;

 // The column is found by name and sorted ascending. Unlike SortAscendingOrDescending, this does
 // not reposition rows or resize them.
 dataGridViewColumn = datagridview.GetColumn(strColumn);

 datagridview.Sort(dataGridViewColumn, ListSortDirection.Ascending);
}

/******************************************************************

                          SpecifyOwner

 ******************************************************************/
public void SpecifyOwner(ExtDesk_Panel_Form  panelform)
{
 // Only the owner reference is stored.
 panelformOwner = panelform;
}

/******************************************************************

                      UpdateCaptionText

 ******************************************************************/
public void UpdateCaptionText()
{
 // The caption is saved once while the cache is empty, so repeated calls do not keep adding
 // prefixes.
 if (CaptionTextBeforeIncludeCount == "")
    {
     CaptionTextBeforeIncludeCount = CaptionText;
    }

 // Example: a base caption "Orders" with 3 included rows gives "[ Included=3] Orders".
 CaptionText = "[ Included=" + GetIncludeCountByCountingPhysical().ToString() + "] " + CaptionTextBeforeIncludeCount;
}
}}
