/*
 * A WinForms panel that wraps an ExtDesk_DataGridView, exposes many display and toolbar flags and
 * optional callback hooks, and passes several properties (word wrap, enabled, read-only, current
 * cell, columns, rows, initial sort mode) straight through to the inner grid. ActionApply walks
 * sqltable's data view, and for each changed row that passes a conditional read by identity,
 * ActionApply_Row compares edited and original values, then writes an update plus any ApplyAfter
 * SQL in one audited batch. ActionExport asks for a file, remembers the chosen folder under
 * registry key 43488, and either hands off to the Excel exporter or writes a comma-separated
 * heading followed by rows. The rows come from the visible grid when sqltable is null and from the
 * table otherwise, and a comment transaction records table exports. The datagridview property must
 * be assigned before any pass-through member is used, because none of them checks it for null.
 */
using ExtCore;

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Debug = ExtCore.ExtCore_Debug;

namespace ExtDeskNet
{
  public partial class ExtDesk_DataGridUnit : ExtDesk_Panel, ExtCore_IDataGridUnit
  {
    public ExtDesk_DataGridViewTextBoxCell datagridviewtextboxcellDebug;
    public bool AllowEdit { get; set; } = false;
    public bool AllowExport { get; set; } = true;
    public bool AllowFormatDefault { get; set; } = false;
    public bool AllowFormatSave { get; set; } = false;
    public bool Debug { get; set; } = false;
    public bool OwnerCreateNewFlag { get; set; } = false;
    public bool LaunchPrintPreviewAsModalDialog { get; set; } = false;
    public bool ShowUpDownArrows { get; set; }
    /// <summary>
    /// Reads and writes the inner grid's flag directly, so the value lives on datagridview and not
    /// on this panel.
    /// </summary>
    public bool WordWrapActive
    {
      get
      {
        return datagridview.WordWrapActive;
      }
      set
      {
        datagridview.WordWrapActive = value;
      }
    }
    /// <summary>
    /// Seeded in the constructor from context.global.WordWrapSetting, so each new unit starts from
    /// the global setting.
    /// </summary>
    public bool WordWrapSetting { get; set; }
    public bool Enabled
    {
      get
      {
        return datagridview.Enabled;
      }
      set
      {
        datagridview.Enabled = value;
      }
    }
    public bool HandlerActive_RecordCreated { get; set; } = false;
    public bool HandlerActive_RecordUpdated { get; set; } = false;
    public bool HandlerActive_RecordDeleted { get; set; } = false;
    public bool HandlerActive_RecordDeleted_Before { get; set; } = false;
    public bool HandlerActive_SaveOnNew { get; set; } = false;
    public bool HandlersPrepared { get; set; } = false;
    public bool IgnoreCurrentCellChangedEvent { get; set; } = false;
    public bool MultiSelect { get; set; }
    public bool PrepareToolStripManually { get; set; } = false;
    public bool ProcessingMouseUp { get; set; } = false;
    public bool ReadOnly
    {
      get
      {
        return datagridview.ReadOnly;
      }
      set
      {
        datagridview.ReadOnly = value;
      }
    }
    public bool ReadOnlyOptAlt { get; set; } = true;
    public bool SearchPanelAvailable { get; set; }
    public bool ShowChartButton { get; set; }
    public bool ShowIncludeColumn { get; set; } = false;
    public bool ShowListButton { get; set; } = false;
    public bool ShowMapButton { get; set; } = false;
    public bool ShowNewButton { get; set; } = false;
    public bool ShowDeleteButton { get; set; } = false;
    public bool ShowRefreshButton { get; set; }
    /// <summary>
    /// Write-only switch that sets the sort, format, filter and wrap button flags to the same value
    /// in one assignment; those four flags can still be changed one by one afterwards.
    /// </summary>
    public bool ShowSortFilterFormatButtons
    {
      set
      {
        ShowSortButton = value;
        ShowFormatButton = value;
        ShowFilterButton = value;
        ShowWrapButton = value;
      }
    }
    public bool ShowSortButton { get; set; } = false;
    public bool ShowFormatButton { get; set; } = false;
    public bool ShowFilterButton { get; set; } = false;
    public bool ShowWrapButton { get; set; } = false;
    public bool ShowSummary { get; set; } = false;
    public bool ShowSummary_Average { get; set; } = false;
    public bool ShowSummary_Maximum { get; set; } = false;
    public bool ShowSummary_Minimum { get; set; } = false;
    public bool ShowSummary_Total { get; set; } = false;
    public bool ShowToolStrip { get; set; }
    public bool SystemFormatLoadCompleted { get; set; }
    public bool SyncRow { get; set; } = false;
    public ExtCore_List<DataGridViewColumn> HideUndoLog { get; set; }
    public ExtDesk_DataGridView datagridview { get; set; }
    public ExtDesk_DataGridView datagridviewSummary { get; set; }
    public ExtDesk_MapBrowserPanel MapBrowserPanel { get; set; }
    public ExtDesk_DataGridViewCheckBoxColumn DataGridViewCheckBoxColumnInclude { get; set; }
    public ExtDesk_DataGridViewColumnHeaderCellCheckBox datagridviewcolumnheadercellcheckbox { get; set; }
    public ExtDesk_DataGridViewRow datagridviewrowTotal { get; set; }
    public ExtCore_DataTable datatable { get; set; }
    public DataGridViewCell CurrentCell
    {
      get
      {
        return datagridview.CurrentCell;
      }
      set
      {
        datagridview.CurrentCell = value;
      }
    }
    public DataGridViewCellContextMenuStripNeededEventHandler CellContextMenuStripNeededEventHandler { get; set; }
    public DataGridViewCellFormattingEventHandler CellFormatting { get; set; }
    public DataGridViewColumnCollection Columns
    {
      get
      {
        return datagridview.Columns;
      }
    }
    /// <summary>
    /// Gives -1 when the grid has no current row, so callers can test for "no selection" without
    /// checking for null themselves.
    /// </summary>
    public int CurrentRowIndex
    {
      get
      {
        if ( datagridview.CurrentRow == null )
        {
          return -1;
        }
        else
        {
          return datagridview.CurrentRow.Index;
        }
      }
    }
    public DataGridViewColumnSortMode InitialSortMode
    {
      get
      {
        return datagridview.InitialSortMode;
      }
      set
      {
        datagridview.InitialSortMode = value;
      }
    }
    public int MaximumColumnHeadersHeight { get; set; }
    public int MinimumColumnHeadersHeight { get; set; }
    public DataGridViewRowCollection Rows
    {
      get
      {
        return datagridview.Rows;
      }
    }
    public DataGridViewRowContextMenuStripNeededEventHandler RowContextMenuStripNeededEventHAndler { get; set; }
#nullable enable

    /// <summary>
    /// All delegates from here on are optional hooks; the code below calls ApplyAfter only after
    /// checking it for null.
    /// </summary>
    public ExtCore_Delegate_CurrentRowChanged? CurrentRowChanged { get; set; }
    public ExtCore_Delegate_NoParms? EventHandler_SetHeading { get; set; }
    public ExtCore_Delegate_NoParms? EventHandler_SetSqlSelect { get; set; }
    public ExtCore_Delegate_NoParms_ReturnBoolxxx? EventHandler_SaveOnNew { get; set; }
    public ExtCore_Delegate_IsAttributeDeletable? EventHandler_IsAttributeDeletable { get; set; }
    public ExtCore_Delegate_IsAttributeInUse? EventHandler_IsAttributeInUse { get; set; }
    public ExtCore_Delegate_RecordCreated? EventHandler_RecordCreated { get; set; }
    public ExtCore_Delegate_RecordUpdated? EventHandler_RecordUpdated { get; set; }
    public ExtCore_Delegate_RecordDeleted? EventHandler_RecordDeleted { get; set; }
    public ExtCore_Delegate_RecordDeleted? EventHandler_RecordDeleted_Before { get; set; }

    public DragEventHandler? DragDrop { get; set; }
    public DragEventHandler? DragOver { get; set; }

    public MouseEventHandler? MouseDown { get; set; }
    public MouseEventHandler? MouseMove { get; set; }
    public MouseEventHandler? MouseUp { get; set; }

    public object? DragSourceObject { get; set; }
    public Rectangle rectangleDragFromMouseDown { get; set; }  // the point in the view where the mouse is down and the mouse is moved sufficiently to initiate a drag/drop

    public ExtCore_Delegate_BoolChanged? BoolChanged { get; set; }
    public ExtCore_Delegate_DataRow? ApplyAfter { get; set; }
    public ExtCore_Delegate_DecimalChanged? DecimalChanged { get; set; }
    public ExtCore_Delegate_NoParms? EnsureSelected { get; set; }
    public ExtCore_Delegate_NoParms? RefreshOccurred { get; set; }
    public ExtCore_Delegate_NoParms? UpdateEvent { get; set; }
    public ExtCore_Delegate_OpenExisting_TwoIntegers? OpenExisting_TwoIntegers { get; set; }
    public event ExtCore_Delegate_OpeningRecord? EventHandler_OpeningRecord;
    public ExtCore_Delegate_OpenExisting? OpenExisting { get; set; }
    public ExtCore_Delegate_OpenExisting? SelectExisting { get; set; }
    public ExtCore_Delegate_TextChanged? TextChanged { get; set; }

    public ExtDesk_Label labelCaption { get; set; }

    /// <summary>
    /// The getter reads the label's text directly, while the setter goes through SetCaptionText, so
    /// setting and then reading may not give back the same string.
    /// </summary>
    public string CaptionText
    {
      get
      {
        return labelCaption.Text;
      }
      set
      {
        SetCaptionText(value);
      }
    }
    public string PrintCaptionText { get; set; }
    public ExtDesk_Panel panelBody { get; set; }
    public ExtDesk_Panel_Form? panelformOwner { get; set; }

    public ExtDesk_Splitter splitter { get; set; }

    /// <summary>
    /// ActionExport uses this to choose between grid export and table export; ActionApply and
    /// ActionApply_Row dereference it with no null check, so they need it set.
    /// </summary>
    public ExtCore_SqlTable? sqltable { get; set; } // this being null is a critical test to branching the code

    public ExtCore_SqlTable_FormatDetail sqlformatdetail { get; set; }
    public ExtCore_SqlTable_FormatHeader sqlformatheader { get; set; }

    public ExtDesk_ToolStrip toolstrip { get; set; }
    public ExtDesk_ToolStripButton toolstripbuttonEdit { get; set; }
    public ExtDesk_ToolStripButton toolstripbuttonExport { get; set; }
    public ExtDesk_ToolStripButton toolstripbuttonExcelExport { get; set; }
    public ExtDesk_ToolStripButton toolstripbuttonList { get; set; }
    public ExtDesk_ToolStripButton toolstripbuttonMap { get; set; }
    public ExtDesk_ToolStripButton toolstripbuttonNew { get; set; }
    public ExtDesk_ToolStripButton toolstripbuttonDelete { get; set; }
    public ExtDesk_ToolStripButton toolstripbuttonRefresh { get; set; }
    public ExtDesk_ToolStripButton toolstripbuttonPivot { get; set; }
    public ExtDesk_ToolStripButton toolstripbuttonPrint { get; set; }
    public ExtDesk_ToolStripButton toolstripbuttonMoveDown { get; set; }
    public ExtDesk_ToolStripButton toolstripbuttonMoveUp { get; set; }
    public ExtDesk_ToolStripButton toolstripbuttonSort { get; set; }
    public ExtDesk_ToolStripButton toolstripbuttonWrap { get; set; }
    public ExtDesk_ToolStripDropDownButton toolstripdropdownbuttonFormat { get; set; }
    public ExtDesk_ToolStripLabel toolstriplabelFormatName { get; set; }
    public ExtDesk_ToolStripMenuItem menuitemGridUnitPropertiesStrip { get; set; }
    public ExtDesk_ToolStripMenuItem menuitemGridViewPropertiesStrip { get; set; }
    public ExtDesk_ToolStripMenuItem menuitemExport { get; set; }
    public ExtDesk_ToolStripMenuItem menuitemPrint { get; set; }
    public ExtDesk_ToolStripMenuItem menuitemInclude { get; set; }
    public ExtDesk_ToolStripMenuItem menuitemExclude { get; set; }
    public ExtDesk_ToolStripMenuItem menuitemFormatAssignDefault { get; set; }
    public ExtDesk_ToolStripMenuItem menuitemFormatSave { get; set; }
    public ExtDesk_ToolStripMenuItem menuitemFormatSaveAs { get; set; }
    public ExtDesk_ToolStripMenuItem menuitemFormatSelectSaved { get; set; }
    public ExtDesk_ToolStripPanel toolstrippanel { get; set; }
    public DataView dataview { get; set; }

    public int DragSourceColIndex { get; set; }
    public int DragSourceRowIndex { get; set; }
    public int FormatHeaderId { get; set; }
    public string FormatName { get; set; } = "";
    public int HeadingLinesCount { get; set; }

    public int LocationId { get; set; }
    public int PreferredSummaryHeight { get; set; }
    public int RowNumber { get; set; }
    /// <summary>
    /// Used as the comment transaction text after a table export; when
    /// flgShowRecordCountOnTransDescExport is true, a record count line is appended to it.
    /// </summary>
    public string strTransactionDescriptionExport { get; set; } = "Data Grid Unit Export";
    public string strTransactionDescriptionPrint { get; set; } = "Data Grid Unit Print";
    public bool SupportHistory { get; set; } = true;
    public bool flgShowRecordCountOnTransDescExport { get; set; } = true;
    public bool flgShowRecordCountOnTransDescPrint { get; set; } = true;
    public bool ShowCaption { get; set; } = true;
    public bool ShowExportButton { get; set; } = true;
    public bool ShowPivotButton { get; set; } = true;
    public bool ShowPrintButton { get; set; } = true;
    public string CaptionTextBeforeIncludeCount { get; set; } = "";
    public string ExportName { get; set; } = "Export";
    public int WidthWhenCompletelyVisible { get; set; }

    /// <summary>
    /// Only copies the global word-wrap setting here; the grid, toolbar and other parts are
    /// assigned through their properties.
    /// </summary>
    public ExtDesk_DataGridUnit( ExtCore_Context context ) : base( context )
    {
      WordWrapSetting = context.global.WordWrapSetting;
    }

    /// <summary>
    /// Returns false only when the user cancels the progress window. Rows that fail the identity
    /// check or have nothing to write are skipped silently, and the method still returns true.
    /// </summary>
    public bool ActionApply()
    {
      DataRow datarow;
      bool flgReturn = true;
      int intRowsSaved = 0;
      DataRowState enumState;
      // The progress window is sized by ViewRowCount but advanced only for changed rows, so it may
      // close before reaching its maximum.
      frmParent.ProgressOpen( sqltable.ViewRowCount );

      // A separate instance that selects only the identity column, used to check each row by
      // identity without disturbing the main sqltable's loaded values.
      ExtCore_SqlTable sqltableCheck = sqltable.GetInstance();
      sqltableCheck.SelectColumn( sqltableCheck.descintegerIdentity );

      try
      {
        for ( int i = 0; i < sqltable.dataview.Count; i++ )
        {
          // Positions sqltable on view row i. ActionApply_Row then reads sqltable.drow and expects
          // sqltable's descriptors to match that row's current values.
          sqltable.GetDataThruView( i );

          datarow = sqltable.drow;
          enumState = datarow.RowState;

          // Unchanged rows are skipped and do not advance the progress window.
          if ( enumState != DataRowState.Unchanged )
          {
            frmParent.ProgressStep();

            if ( frmParent.ProgressCancel )
            {
              flgReturn = false;

              break;
            }

            // Short-circuit order matters here: ActionApply_Row runs only when the conditional
            // read on the row's identity returns 0.
            if ( sqltableCheck.SqlReadConditional( null, sqltable.descintegerIdentity.Data ) == 0 && ActionApply_Row( datarow ) )
            {
              intRowsSaved = intRowsSaved + 1;
            }
          }
        }
      }
      finally
      {
        // Runs on every exit path, including a cancel or an exception thrown by ActionApply_Row.
        frmParent.ProgressClose();
      }
      return flgReturn;
    }

    /// <summary>
    /// Compares each selected column's original value with its edited value, using the descriptors
    /// as the edited values. It marks changed descriptors Modified, builds the update SQL and any
    /// ApplyAfter SQL, and commits both in one audit transaction. Returns false when there is
    /// nothing to write.
    /// </summary>
    public bool ActionApply_Row( DataRow datarow )
    {
      ExtCore_SqlConn sqlconn = null;
      ExtCore_DescObj descobj;
      ExtCore_DescString descstr;
      ExtCore_DescBool descbool;
      ExtCore_DescDecimal descdecimal;
      ExtCore_DescInteger descinteger;
      ExtCore_DescDateTime descdatetime;
      string strTransactionDescription;
      bool flgModified = false;
      string strValueOld;
      string strValueNew;
      bool flgValueOld;
      bool flgValueNew;
      decimal decValueOld;
      decimal decValueNew;
      int intValueOld;
      int intValueNew;
      DateTime dtValueOld;
      object objecttemp1;
      object objecttemp2;
      string strSql = "";
      string strSqlCustom = "";

      // Only descriptors with Selected set take part; every other column is neither checked nor
      // marked Modified.
      for ( int i = 0; i < sqltable.FullSelectList.Count; i++ )
      {
        descobj = sqltable.FullSelectList[i];
        if ( descobj.Selected )
        {
          if ( descobj is ExtCore_DescString ) // strings
          {
            descstr = (ExtCore_DescString)descobj;
            // Encrypted string columns are skipped entirely, so a change to one never sets
            // flgModified.
            if ( descstr.Encrypt == false ) // can't compare encrypted strings!
            {
              objecttemp1 = datarow[descstr.DataTableCol]; // after the edit
              if ( objecttemp1 == DBNull.Value )
              {
                strValueNew = "";
              }
              else
              {
                strValueNew = (string)objecttemp1;
                // Trailing whitespace is trimmed unless the value ends in a newline: "abc  "
                // becomes "abc", but "abc \n" is kept as it is. The original value gets the same
                // treatment below, so the two compare alike.
                if ( !strValueNew.EndsWith( "\n" ) )
                {
                  strValueNew = strValueNew.TrimEnd();
                }
              }

              // The descriptor must already hold the edited value; a mismatch means sqltable was
              // not loaded from this row, and the method throws before anything is written.
              if ( descstr.Text != strValueNew )
              {
                throw new ExtCore_Exception( "descstr.Text = \"" + descstr.Text + "\", strValueNew = \"" + strValueNew + "\"" );
              }

              objecttemp2 = datarow[descstr.DataTableCol, DataRowVersion.Original]; // before the edit
              if ( objecttemp2 == DBNull.Value )
              {
                strValueOld = "";
              }
              else
              {
                strValueOld = (string)objecttemp2;
                if ( !strValueOld.EndsWith( "\n" ) )
                {
                  strValueOld = strValueOld.TrimEnd();
                }
              }

              // A change is detected by comparing the descriptor, which equals the edited value,
              // with the original value.
              if ( descstr.Text != strValueOld )
              {
                descstr.Modified = true;
                flgModified = true;
              }
            }
          }
          else if ( descobj is ExtCore_DescBool ) // bools
          {
            descbool = (ExtCore_DescBool)descobj;
            objecttemp1 = datarow[descbool.DataTableCol]; // after the edit 
            if ( objecttemp1 == DBNull.Value )
            {
              // DBNull counts as false, so a change from null to false is not seen as a
              // modification.
              flgValueNew = false;
            }
            else
            {
              flgValueNew = (Boolean)objecttemp1;
            }
            if ( descbool.Data != flgValueNew )
            {
              throw new ExtCore_Exception();
            }

            objecttemp2 = datarow[descbool.DataTableCol, DataRowVersion.Original]; // before the edit 
            if ( objecttemp2 == DBNull.Value )
            {
              flgValueOld = false;
            }
            else
            {
              flgValueOld = (Boolean)objecttemp2;
            }

            if ( descbool.Data != flgValueOld )
            {
              descbool.Modified = true;
              flgModified = true;
            }
          }
          else if ( descobj is ExtCore_DescDecimal ) // decimals
          {
            descdecimal = (ExtCore_DescDecimal)descobj;

            objecttemp1 = datarow[descdecimal.DataTableCol]; // after the edit 
            if ( objecttemp1 == DBNull.Value )
            {
              // DBNull counts as 0, so a change from null to 0 is not treated as a modification.
              decValueNew = 0;
            }
            else
            {
              decValueNew = (decimal)objecttemp1;
            }
            if ( descdecimal.Data != decValueNew )
            {
              throw new ExtCore_Exception();
            }

            objecttemp2 = datarow[descdecimal.DataTableCol, DataRowVersion.Original]; // before the edit 
            if ( objecttemp2 == DBNull.Value )
            {
              decValueOld = 0;
            }
            else
            {
              decValueOld = (decimal)objecttemp2;
            }
            if ( descdecimal.Data != decValueOld )
            {
              descdecimal.Modified = true;
              flgModified = true;
            }
          }
          else if ( descobj is ExtCore_DescInteger ) // integers
          {
            descinteger = (ExtCore_DescInteger)descobj;
            objecttemp1 = datarow[descinteger.DataTableCol]; // after the edit 
            if ( objecttemp1 == DBNull.Value )
            {
              intValueNew = 0;
            }
            else if ( descinteger.Size == 1 )
            {
              intValueNew = (byte)objecttemp1;
            }
            else if ( descinteger.Size == 2 )
            {
              intValueNew = (short)objecttemp1;
            }
            else
            {
              intValueNew = (int)objecttemp1;
            }
            if ( descinteger.Data != intValueNew )
            {
              throw new ExtCore_Exception();
            }

            objecttemp2 = datarow[descinteger.DataTableCol, DataRowVersion.Original]; // before the edit 
            if ( objecttemp2 == DBNull.Value )
            {
              intValueOld = 0;
            }
            else if ( descinteger.Size == 1 )
            {
              intValueOld = (byte)objecttemp2;
            }
            else if ( descinteger.Size == 2 )
            {
              intValueOld = (short)objecttemp2;
            }
            else
            {
              intValueOld = (int)objecttemp2;
            }
            if ( descinteger.Data != intValueOld )
            {
              descinteger.Modified = true;
              flgModified = true;
            }
          }
          else if ( descobj is ExtCore_DescDateTime ) // date/times
          {
            descdatetime = (ExtCore_DescDateTime)descobj;
            objecttemp2 = datarow[descdatetime.DataTableCol, DataRowVersion.Original]; // before the edit 
            objecttemp1 = datarow[descdatetime.DataTableCol]; // after the edit 
            // When either side is null: a null edited value requires descdatetime.NullValue;
            // otherwise the edited value must equal Data. The test at the end compares object
            // references. DBNull.Value is a single instance, so two nulls compare equal and
            // nothing is modified. A null against a boxed date compares unequal, so the column is
            // marked Modified.
            if ( objecttemp1 == DBNull.Value || objecttemp2 == DBNull.Value )
            {
              if ( objecttemp1 == DBNull.Value )
              {
                if ( !descdatetime.NullValue )
                {
                  throw new ExtCore_Exception();
                }
              }
              else
              {
                if ( (System.DateTime)objecttemp1 != descdatetime.Data )
                {
                  throw new ExtCore_Exception();
                }
              }
              if ( objecttemp1 != objecttemp2 )
              {
                descdatetime.Modified = true;
                flgModified = true;
              }
            }
            else
            {
              // Both sides hold dates here, so the descriptor is compared by value with the
              // original date.
              dtValueOld = (DateTime)objecttemp2; // before the edit 
              if ( (System.DateTime)objecttemp1 != descdatetime.Data )
              {
                throw new ExtCore_Exception();
              }
              if ( descdatetime.Data != dtValueOld )
              {
                descdatetime.Modified = true;
                flgModified = true;
              }
            }
          }
        }
      }

      // The WHERE clause is built from the identity before SqlUpdate_Batch, which writes only when
      // at least one column changed.
      if ( flgModified )
      {
        sqltable.strWhere = sqltable.GetSql_IdentityForUpdate();
        strSql = sqltable.SqlUpdate_Batch();
      }

      // ApplyAfter can add its own SQL even when no column changed, and that alone is enough to
      // start a transaction.
      if ( ApplyAfter != null )
      {
        strSqlCustom = ApplyAfter( datarow );
      }
      // With nothing to write, AcceptChanges is not called, so the row keeps its changed state and
      // is visited again on the next ActionApply.
      if ( strSql == "" && strSqlCustom == "" )
      {
        return false;
      }

      strTransactionDescription = "Update " + sqltable.DisplayName + " Record: " + sqltable.GetDescription();
      // The update and the custom SQL go into one batch, audited under the table id and the row's
      // identity, and are committed together below.
      sqltable.BeginBatchAuditTran( ref sqlconn, sqltable.TableId, sqltable.descintegerIdentity.Data, strTransactionDescription );
      if ( strSql != "" )
      {
        sqltable.BatchBuild( strSql );
      }
      if ( strSqlCustom != "" )
      {
        sqltable.BatchBuild( strSqlCustom );
      }
      sqltable.CommitBatchAuditTran( ref sqlconn );

      // Makes the current values the new originals so the row reads as Unchanged and later
      // ActionApply calls skip it.
      datarow.AcceptChanges();

      return true;
    }

    /// <summary>
    /// Does nothing here; a derived class can override it to carry out deletion.
    /// </summary>
    public virtual void ActionDelete()
    {
    }

    /// <summary>
    /// Returns quietly when the dialog is cancelled or the path fails validation. Excel export
    /// stops after the Excel writer returns. The comma-separated path shows a message on
    /// completion, on cancel, or when the file cannot be created.
    /// </summary>
    public void ActionExport()
    {
      int n, n100, intRows = 0;
      bool flgCancel;
      string strPath, strBefore, strString, strTransactionDescription;
      StreamWriter writer;
      SaveFileDialog dialog = new SaveFileDialog();
      DialogResult result;

      // The starting folder defaults to the current directory, and the value stored under registry
      // key 43488 replaces it when present.
      strBefore = System.IO.Directory.GetCurrentDirectory();
      strBefore = ExtCore_User.GetRegistry( context, 43488, strBefore );
      // On the application server, a stored folder under C:\Users\ is dropped so the dialog opens
      // with no initial directory.
      if ( context.global.IsRunningOnAppServer() && strBefore.StartsWith( "C:\\Users\\" ) )
      {
        strBefore = "";
      }
      n100 = 100;    // rows between progress updates

      // Prepare savefiledialog 
      dialog.InitialDirectory = strBefore;
      // The default name always ends in .xlsx, whichever filter ends up selected.
      dialog.FileName = ExportName + ".xlsx";

      // Prepare filters
      ExtDesk_FileDialogFilter dialogfilter = new ExtDesk_FileDialogFilter();
      dialogfilter.AddFilterItem( "csv files (*.csv)", "*.csv*", ".csv" );
      dialogfilter.AddFilterItem( "Excel files (*.xls, *.xlsx)", "*.xls*", ".xlsx" ); // note pattern matching ,*,
      // Called right after the Excel entry is added; the result is later compared with
      // dialog.FilterIndex to choose the Excel export path.
      int intFilterIndex = dialogfilter.SetFilterIndex();
      dialogfilter.AddFilterItem( "text files (*.txt)", "*.txt*", ".txt" );
      dialogfilter.AddFilterItem( "All files (*.*)", "*.*", null );
      dialog.SetDialogFilter( dialogfilter ); // Apply filter toSaveFileDialog

      // Ask the user for a file name
      result = dialog.ShowDialog();
      if ( result != DialogResult.OK )
      {
        return;
      }

      (int intErrorId, string strPathAndName) = dialog.GetValidatedPath();
      // A nonzero error id from path validation ends the export with no message.
      n = intErrorId;
      if ( n != 0 )
      {
        return;
      }

      // Update registry keeping of filename - path may be updated by user
      strPath = Path.GetDirectoryName( strPathAndName );
      // The registry is written only when the user moved to a different folder, so the next export
      // starts there.
      if ( dialog.InitialDirectory != strPath )
      {
        ExtCore_User.SetRegistry( context, 43488, strPath );
      }

      // if .xls or .xlsx extension selected
      if ( dialog.FilterIndex == intFilterIndex )
      {
        ExtDesk_Excel excel = new ExtDesk_Excel( context );
        excel.Export( this, strPathAndName );
        return;
      }

      // attempt to open the selected file
      try
      {
        // CreateText creates the file or overwrites an existing one; any failure, such as a lock
        // held by another process, is shown to the user instead of being thrown.
        FileInfo file = new FileInfo( strPathAndName );
        writer = file.CreateText();
      }
      catch( Exception )
      {
        MessageBox.Show( "Error attempting to create file \"" + strPathAndName + "\" - may already be opened by another process." );
        return;
      }

      // Any failure while writing is rethrown with the source location and stack trace, and the
      // finally block still flushes and closes the writer.
      try
      {
        // create progress popup
        ExtDesk_Compact_Progress compact_progress = new ExtDesk_Compact_Progress( context, this, Rows.Count / n100 + 1 );

        // Put up the progress indicator
        compact_progress.Launch();
        compact_progress.Step( "Creating file..." );

        // The heading line comes first, using the same display columns as the grid rows.
        ActionExport_Heading( writer );

        // attempt to write out the file line by line
        try
        {
          if ( sqltable == null ) // export the grid directly
          {
            // loop through the grid - export what the user sees
            ActionExport_Grid( writer, n100, out intRows, out flgCancel, compact_progress );
          }
          else // export the sqltable - ignore invisible columns
          {
            ActionExport_Table( writer, n100, out intRows, out flgCancel, compact_progress );
          }
        }
        finally
        {
          compact_progress.Close();
        }

      }
      catch( Exception exception )
      {
        throw new Exception( ExtCore_Debug.GetSourceLoc() + "Error attempting to write file.  Error = " + exception.GetMessage() + "\n" + exception.StackTrace );
      }
      finally
      {
        writer.Flush();
        writer.Close();
      }

      // After a cancel, the rows already written stay in the closed file, and no comment
      // transaction is created.
      if ( flgCancel )
      {
        MessageBox.Show( "Export cancelled" );
        return;
      }

      // Only table exports are recorded as comment transactions; grid exports skip this step.
      if ( sqltable != null )
      {
        if ( flgShowRecordCountOnTransDescExport )
        {
          strTransactionDescription = strTransactionDescriptionExport + "\nRecord Count:" + intRows.ToString();
        }
        else
        {
          strTransactionDescription = strTransactionDescriptionExport;
        }
        // A prefix is added when the table's database differs from
        // context.global.sqldatabasePrimary.
        if ( sqltable.sqldatabase != context.global.sqldatabasePrimary ) // the primary database is assumed
        {
          strTransactionDescription = "Foreign Database:sqltable.sqldatabase.Name/n" + strTransactionDescription;
        }

        // If the comment transaction fails, the success message is not shown, even though the file
        // has already been written.
        if ( CreateCommentTransaction( strTransactionDescription ) != SqlResult.OK )
        {
          return;
        }
      }

      MessageBox.Show( "Contents of grid exported to file \"" + strPathAndName + "\" -- " + intRows.ToString() + " rows written." );
    }

    /// <summary>
    /// Exports the rows as the grid shows them, using the columns from GetDisplayColumns(false).
    /// Cancel is checked before each row. On cancel, intRowsCreated holds only the rows already
    /// written.
    /// </summary>
    public void ActionExport_Grid( StreamWriter writer, int intStep, out int intRowsCreated, out bool flgCancel, ExtDesk_Compact_Progress frmProgress )
    {
      string strProgress;

      // One builder is reused for every row and cleared at the start of each row, which avoids
      // allocating a new one per row.
      StringBuilder stringbuilder = new StringBuilder( 16000 );

      DataGridViewColumn[] datagridviewcolumns = GetDisplayColumns( false );

      intRowsCreated = 0;

      flgCancel = false;

      for ( int i = 0; i < Rows.Count; i++ )
      {
        if ( frmProgress.Cancel )
        {
          flgCancel = true;

          return;
        }

        ActionExport_Grid_Row( writer, i, stringbuilder, datagridviewcolumns );

        intRowsCreated = intRowsCreated + 1;

        // Progress is reported every intStep rows; for example, with intStep 100 and 250 rows, it
        // reports at 100 and 200, and the last 50 rows are not reported.
        if ( intRowsCreated % intStep == 0 )
        {
          strProgress = "Exporting grid contents, " + intRowsCreated.ToString() + " of " + Rows.Count.ToString() + " written.";
          frmProgress.Step( strProgress );
        }
      }
    }

    public void ActionExport_Grid_Row( StreamWriter writer, int intRow, StringBuilder stringbuilder, DataGridViewColumn[] datagridviewcolumns )
    {
      DataGridViewColumn datagridviewcolumn;
      object value;

      stringbuilder.Length = 0;

      // The cast requires every grid row to be an ExtDesk_DataGridViewRow; any other row type
      // throws InvalidCastException.
      ExtDesk_DataGridViewRow ExtDesk_DataGridViewRow = (ExtDesk_DataGridViewRow)datagridview.Rows[intRow];

      for ( int col = 0; col < datagridviewcolumns.Length; col++ )
      {
        datagridviewcolumn = datagridviewcolumns[col];

        // A comma is added only after the builder holds text, so a line never starts with a comma.
        if ( stringbuilder.Length != 0 )
        {
          stringbuilder.Append( "," );
        }

        // Cells are looked up by each column's Index, so output order follows the array from
        // GetDisplayColumns and not the grid's column positions.
        value = ExtDesk_DataGridViewRow.Cells[datagridviewcolumn.Index].Value;

        // Turning each value into text, including any quoting, is left to
        // ExtDesk_DataGridViewColumn.AppendExportValue.
        ExtDesk_DataGridViewColumn.AppendExportValue( context, stringbuilder, datagridviewcolumn, value );
      }

      writer.WriteLine( stringbuilder.ToString() );
    }

    /// <summary>
    /// Builds one comma-separated line of header texts, each passed through
    /// ExtCore_String.GetLiteralDouble, using the same GetDisplayColumns(false) call as the grid
    /// rows so the headers line up with their values.
    /// </summary>
    public void ActionExport_Heading( StreamWriter writer )
    {
      DataGridViewColumn[] datagridviewcolumns = GetDisplayColumns( false );
      DataGridViewColumn datagridviewcolumn;
      string strRow = "";

      for ( int i = 0; i < datagridviewcolumns.Length; i++ )
      {
        datagridviewcolumn = datagridviewcolumns[i];

        if ( strRow.Length != 0 )
        {
          strRow = strRow + ",";
        }

        strRow = strRow + ExtCore_String.GetLiteralDouble( context, datagridviewcolumn.HeaderText );
      }

      writer.WriteLine( strRow );
    }
  }
}
