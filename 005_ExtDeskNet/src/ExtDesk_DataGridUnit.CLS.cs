/*
 * Keeps a one-row summary grid of column totals under the main grid, and attaches caller handlers
 * to the grid's most recently added column. Per-row, per-column calls add each value into totals
 * kept on that column's extension. PrepareSummaryGrid_CreateTotalRow builds the total row once and
 * links percent and quotient cells to their numerator and denominator cells.
 * PrepareSummaryGrid_Refresh then calculates, sizes and aligns, in that order, and sizing hands
 * the summary grid whatever body height the record rows leave unused. Each Register method acts on
 * datagridview.LastDataGridViewColumn, so it must run right after its column is created, and it
 * throws if that column is missing or of the wrong kind.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
  public partial class ExtDesk_DataGridUnit : ExtDesk_Panel, ExtCore_IDataGridUnit
  {
    #region Methods - not Virtual

    /// <summary>
    /// Adds one grid row's cell value for column intCol into that column's extension totals. The
    /// running total is chosen by the value's runtime type, not by the column's ValueType. For
    /// example, int values 3 and 4 raise intTotal to 7, and a true bool adds 1 to intTotal. False,
    /// null and values of any other type leave every total unchanged.
    /// </summary>
    public void PrepareSummaryGrid_Calculate_Row_Column(ExtDesk_DataGridViewRow datagridviewrow, int intCol)
    {
      DataGridViewColumn datagridviewcolumn = datagridview.GetColumn(intCol);
      // Columns not flagged ShowTotal are skipped here, so their extension totals are never
      // touched.
      if (!datagridviewcolumn.GetExtension().ShowTotal) return;
      object val = datagridviewrow.GetCellValue(intCol);
      if (val == null) return;
      if (val is decimal) datagridviewcolumn.GetExtension().decTotal += (decimal)val;
      else if (val is int) datagridviewcolumn.GetExtension().intTotal += (int)val;
      else if (val is long) datagridviewcolumn.GetExtension().lngTotal += (long)val;
      else if ((val is bool) && (bool)val) datagridviewcolumn.GetExtension().intTotal++;
    }

    // ----------------------------------------------------------------------------------------------------
    public void PrepareSummaryGrid_Calculate_Row_Column(DataRow datarow, int intCol)
    {
      // Same accumulation as the grid-row overload, but the value is read from a DataRow by the
      // column's DataPropertyName, so the column must be data-bound to a column of that row's
      // table.
      DataGridViewColumn datagridviewcolumn = datagridview.GetColumn(intCol);
      if (!datagridviewcolumn.GetExtension().ShowTotal) return;
      object val = datarow[datagridviewcolumn.DataPropertyName];
      // A missing DataRow value comes back as DBNull rather than null. DBNull matches none of the
      // type tests below, so it also adds nothing.
      if (val == null) return;
      if (val is decimal) datagridviewcolumn.GetExtension().decTotal += (decimal)val;
      else if (val is int) datagridviewcolumn.GetExtension().intTotal += (int)val;
      else if (val is long) datagridviewcolumn.GetExtension().lngTotal += (long)val;
      else if ((val is bool) && (bool)val) datagridviewcolumn.GetExtension().intTotal++;
    }

    // ----------------------------------------------------------------------------------------------------
    public void PrepareSummaryGrid_CreateTotalRow()
    {
      // The total row may be built only once per unit; a second call throws instead of adding
      // another row to the summary grid.
      if (datagridviewrowTotal != null) throw new ExtCore_Exception();
      datagridviewrowTotal = new ExtDesk_DataGridViewRow(context);
      for (int i = 0; i < datagridview.Columns.Count; i++)
      {
        DataGridViewColumn datagridviewcolumn = datagridview.GetColumn(i);
        object val;

        // Percent and quotient cells start at decimal zero. Their values come from the numerator
        // and denominator cells linked in the second loop, not from a summed total.
        if (datagridviewcolumn.GetExtension().ShowPercent) val = decimal.Zero;
        else if (datagridviewcolumn.GetExtension().ShowQuotient) val = decimal.Zero;
        else if (datagridviewcolumn.GetExtension().ShowTotal)
        {
          // Total cells start at a value matching the column's ValueType. Bool columns get an int
          // 0 because true values are counted into intTotal. Columns of other types, and columns
          // with no total, get a null cell.
          if (datagridviewcolumn.ValueType == typeof(decimal)) val = new decimal(99999, 0, 0, false, 2);
          else if (datagridviewcolumn.ValueType == typeof(int)) val = 0;
          else if (datagridviewcolumn.ValueType == typeof(long)) val = 0L;
          else if (datagridviewcolumn.ValueType == typeof(bool)) val = 0;
          else val = null;
        }
        else val = null;

        // Every column gets exactly one cell, including columns without a total, so cell indexes
        // in the total row match the main grid's column indexes.
        ExtDesk_DataGridViewTextBoxCell cell = datagridviewrowTotal.AddTextBoxCell(val);

        // The column extension keeps a reference to its total cell, so later steps can write the
        // total without searching the row.
        datagridviewcolumn.GetExtension().datagridviewtextboxcellTotal = cell;
      }

      // ---------- now set cells controlled by other cells

      for (int i = 0; i < datagridview.Columns.Count; i++)
      {
        // A second pass is needed because a percent or quotient column can refer to a numerator or
        // denominator column to its right. Those cells exist only after the first loop has created
        // every cell.
        DataGridViewColumn datagridviewcolumn = datagridview.GetColumn(i);
        if (datagridviewcolumn.GetExtension().ShowPercent)
        {
          // Looks up the numerator and denominator cells by the referenced columns' Index, which
          // depends on the one-cell-per-column layout above. It fails if the referenced columns
          // were never set on the extension.
          datagridviewcolumn.GetExtension().datagridviewtextboxcellNumerator = (ExtDesk_DataGridViewTextBoxCell)(datagridviewrowTotal.GetCell(datagridviewcolumn.GetExtension().datagridviewtextboxcolumnNumerator.Index));
          datagridviewcolumn.GetExtension().datagridviewtextboxcellDenominator = (ExtDesk_DataGridViewTextBoxCell)(datagridviewrowTotal.GetCell(datagridviewcolumn.GetExtension().datagridviewtextboxcolumnDenominator.Index));
        }
        else if (datagridviewcolumn.GetExtension().ShowQuotient)
        {
          datagridviewcolumn.GetExtension().datagridviewtextboxcellNumerator = (ExtDesk_DataGridViewTextBoxCell)(datagridviewrowTotal.GetCell(datagridviewcolumn.GetExtension().datagridviewtextboxcolumnNumerator.Index));
          datagridviewcolumn.GetExtension().datagridviewtextboxcellDenominator = (ExtDesk_DataGridViewTextBoxCell)(datagridviewrowTotal.GetCell(datagridviewcolumn.GetExtension().datagridviewtextboxcolumnDenominator.Index));
        }
      }

      // ---------- now add the row to the summary gridview

      datagridviewrowTotal.HeaderCell = new ExtDesk_DataGridViewRowHeaderCell_Icon(context, ExtDesk_Icon.symbol_ascii_char229_16);
      // The header cell shows only an icon, so the tooltip is the only text that labels this row
      // as the total.
      datagridviewrowTotal.HeaderCell.ToolTipText = "Total";
      datagridviewSummary.Rows.Add(datagridviewrowTotal);
      // The summary grid starts out just tall enough for the single total row plus 5 pixels.
      // PrepareSummaryGrid_Size may later make it taller.
      datagridviewSummary.Height = datagridviewrowTotal.Height + 5;
    }

    // ----------------------------------------------------------------------------------------------------
    public void PrepareSummaryGrid_Refresh(bool flgAdjustBase)
    {
      // Totals are calculated before sizing and aligning, so the later steps work on the current
      // values.
      PrepareSummaryGrid_Calculate();
      PrepareSummaryGrid_Size(flgAdjustBase);
      PrepareSummaryGrid_Align();
    }
    /// <summary>
    /// Same sequence, but with the parameterless sizing call, which passes flgAdjustBase as true.
    /// </summary>
    public void PrepareSummaryGrid_Refresh()
    {
      PrepareSummaryGrid_Calculate();
      PrepareSummaryGrid_Size();
      PrepareSummaryGrid_Align();
    }

    // ----------------------------------------------------------------------------------------------------
    public void PrepareSummaryGrid_Size()
    {
      // Defaults to allowing the first displayed row to move upward while fitting word-wrapped
      // rows.
      PrepareSummaryGrid_Size(true);
    }
    /// <summary>
    /// Sets the summary grid's height so the main grid is only as tall as its rows need, and the
    /// summary grid takes the rest of panelBody. It returns early with no change when there is no
    /// summary grid, or when neither a dataview nor a datatable is set.
    /// </summary>
    public void PrepareSummaryGrid_Size(bool flgAdjustBase)
    {
      if (datagridviewSummary == null) return;

      // ----- determine how many record rows to display

      int intRecordCount;
      // The record count comes from the dataview when there is one, so the count reflects its
      // filtered rows rather than every table row.
      if (dataview == null)
      {
        if (datatable == null) { return; }
        intRecordCount = datatable.Rows.Count;
      }
      else intRecordCount = dataview.Count;

      // ----- note: the splitter has a height

      int intAvailableHeight = panelBody.Height - PreferredSummaryHeight - splitter.Height;
      // PreferredSummaryHeight is the summary grid's minimum; any body height the records do not
      // use is added to it below.
      int intPanelHeight = PreferredSummaryHeight;
      int intRowHeight = datagridview.RowTemplate.Height;

      bool flgFitAll = false;

      // Rows are measured one by one only when word wrap is on, the rows together are shorter than
      // the available height by template height, and a row is actually displayed. A
      // FirstDisplayedScrollingRowIndex of -1 means no row is displayed, so the uniform-height
      // estimate is used instead.
      if (WordWrapActive && Rows.Count * intRowHeight < intAvailableHeight
          && datagridview.FirstDisplayedScrollingRowIndex != -1) flgFitAll = true;


      // ----- if word wrap is active, rows may not be a uniform height, resize them all to fit

      if (flgFitAll)
      {
        // ----- start with header row

        int intRowsHeight = datagridview.ColumnHeadersHeight;
        int intRow = datagridview.FirstDisplayedScrollingRowIndex;

        // Each pass sums the header height and the rows from intRow downward. If they still leave
        // space and flgAdjustBase allows it, the pass moves intRow up one row and measures again,
        // so rows above the scroll position can fill the gap.
        while (true)
        {
          for (int i = intRow; i < datagridview.RowCount; i++)
          {
            ExtDesk_DataGridViewRow ExtDeskrow = datagridview.GetRow(i);
            intRowsHeight += ExtDeskrow.Height;
            // Stops summing as soon as the available height is exceeded; rows further down cannot
            // change the outcome.
            if (intRowsHeight > intAvailableHeight) break;
          }

          intRowsHeight += 5; // margin of error

          if (intRowsHeight >= intAvailableHeight) break;
          // Without permission to adjust the base, or with no row above the first one measured,
          // the current sum is final.
          if (!flgAdjustBase || intRow <= 0) break;

          int intPrevRow = intRow - 1;
          ExtDesk_DataGridViewRow rowPrev = datagridview.GetRow(intPrevRow);
          // The row above is resized before its Height is read in the test below. Because rowPrev
          // refers to the same row object, the test sees the resized height.
          ResizeRowSimple(intPrevRow);

          // If adding the row above would fill the space, the loop stops without moving up. The
          // panel then grows only by the gap left after the rows below it.
          if (intRowsHeight + rowPrev.Height >= intAvailableHeight) break;

          intRowsHeight = datagridview.ColumnHeadersHeight;
          intRow = intPrevRow;
        }

        // ----- determine if P1 should be taller

        if (intRowsHeight < intAvailableHeight) intPanelHeight += intAvailableHeight - intRowsHeight;
      }

      // ----- all rows are the same height, adjust P1's height according to the number of rows

      else
      {
        // ---- start with header rows

        int intColumnHeadersHeight = datagridview.ColumnHeadersHeight;
        // The header height is clamped to MinimumColumnHeadersHeight and, when
        // MaximumColumnHeadersHeight is nonzero, to that maximum. A zero maximum means no upper
        // limit.
        if (intColumnHeadersHeight < MinimumColumnHeadersHeight) intColumnHeadersHeight = MinimumColumnHeadersHeight;
        if (MaximumColumnHeadersHeight != 0 && intColumnHeadersHeight > MaximumColumnHeadersHeight)
          intColumnHeadersHeight = MaximumColumnHeadersHeight;

        // With a uniform row height the row space is simply height times count. For example, a
        // 25-pixel header, 22-pixel rows and 10 records give 25 + 220 + 5 = 250. With 566
        // available, 316 is added to the summary height.
        int intRowsHeight = intColumnHeadersHeight + intRowHeight * intRecordCount;
        intRowsHeight += 5; // margin of error

        if (intRowsHeight < intAvailableHeight) intPanelHeight += intAvailableHeight - intRowsHeight;
      }

      // Height is assigned only when it changes, which avoids a layout pass on every call.
      if (datagridviewSummary.Height != intPanelHeight)
        datagridviewSummary.Height = intPanelHeight;
    }

    // ----------------------------------------------------------------------------------------------------
    public static void PrepareSummaryGrid_Size_Static(ExtDesk_DataGridUnit datagridunit)
    {
      // Static wrapper that calls the parameterless sizing method on a given unit and ignores a
      // null unit.
      if (datagridunit == null) return;
      datagridunit.PrepareSummaryGrid_Size();
    }

    #endregion
    // ====================================================================================================
    #region Methods - virtual - expected to be potentially extended

    public virtual void PrepareTable()
    {
      // The base version only reports an error that includes the source location; it does no table
      // setup of its own.
      ExtDesk_Util.DisplayError($"{ExtCore_Debug.GetSourceLoc()} - this method should have been overridden.");
    }

    // ----------------------------------------------------------------------------------------------------
    public virtual void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
    {
      // Tags the toolstrip with the source location before adding the standard buttons. Overrides
      // that call the base get both steps.
      toolstrip.Text = ExtCore_Debug.GetSourceLoc();
      CreateToolStripButtons();
      return;
    }

    // ----------------------------------------------------------------------------------------------------
    public ExtCore_DialogResult RaiseOpeningRecord()
    {
      // With no handler registered, opening a record proceeds as Yes.
      if (EventHandler_OpeningRecord != null) return EventHandler_OpeningRecord();
      else return ExtCore_DialogResult.Yes;
    }

    // ====================================================================================================
    public void RegisterBoolChanged(ExtCore_Delegate_BoolChanged boolchangedhandler)
    {
      // Acts on the last column added to the grid, so it must be called right after creating a
      // checkbox column.
      if (datagridview.LastDataGridViewColumn == null) throw new ExtCore_Exception("Column must be created before registering BoolChanged handler.");
      if (!(datagridview.LastDataGridViewColumn is ExtDesk_DataGridViewCheckBoxColumn))
        throw new ExtCore_Exception("Last column is not a bool column.  Unable to register BoolChanged handler.");

      ExtDesk_DataGridViewCheckBoxColumn boolcolumn = (ExtDesk_DataGridViewCheckBoxColumn)datagridview.LastDataGridViewColumn;
      // Handlers are added with +=, so repeated calls stack several handlers on the same column.
      boolcolumn.BoolChanged += boolchangedhandler;
      // Clearing ReadOnlyPrescribedOpt marks a column with a change handler as editable rather
      // than read-only.
      boolcolumn.GetExtension().ReadOnlyPrescribedOpt = false;
    }

    // ----------------------------------------------------------------------------------------------------
    public void RegisterCellContextMenuStripNeeded(DataGridViewCellContextMenuStripNeededEventHandler datagridviewcellmenustripneededeventhandler)
    {
      // Adds the handler to the unit's context-menu event with +=; any number can be registered,
      // and no column is required.
      CellContextMenuStripNeededEventHandler += datagridviewcellmenustripneededeventhandler;
    }

    // ----------------------------------------------------------------------------------------------------
    public void RegisterClickHandler(ExtDesk_Delegate_DataGridViewLinkCell delegatedatagridviewlinkcell)
    {
      if (datagridview.LastDataGridViewColumn == null) throw new ExtCore_Exception("Column must be created before registering Click handler");
      if (!(datagridview.LastDataGridViewColumn is ExtDesk_DataGridViewLinkColumn)) throw new ExtCore_Exception("Column is not a link column.  Unable to register Click handler.");

      ExtDesk_DataGridViewLinkColumn ExtDeskdatagridviewlinkcolumn = (ExtDesk_DataGridViewLinkColumn)datagridview.LastDataGridViewColumn;
      // Assignment replaces any click handler already set on this link column, unlike the stacking
      // used for bool changes.
      ExtDeskdatagridviewlinkcolumn.OnClick = delegatedatagridviewlinkcell;
    }

    // ----------------------------------------------------------------------------------------------------
    public void RegisterComboBoxChanged_RemoveThisPRH(ExtCore_Delegate_TextChanged textchangedhandler)
    {
      // Requires the last added column to be a combo box column, and clears that column's
      // ReadOnlyPrescribedOpt.
      if (datagridview.LastDataGridViewColumn == null) throw new ExtCore_Exception("Column must be created before registering TextChanged handler.");
      if (!(datagridview.LastDataGridViewColumn is ExtDesk_DataGridViewComboBoxColumn))
        throw new ExtCore_Exception("Last column is not a text column.  Unable to register TextChanged handler.");

      ExtDesk_DataGridViewComboBoxColumn datagridviewcombobox = (ExtDesk_DataGridViewComboBoxColumn)datagridview.LastDataGridViewColumn;
      datagridviewcombobox.GetExtension().ReadOnlyPrescribedOpt = false;
    }

    // ----------------------------------------------------------------------------------------------------
    public void RegisterDataError(DataGridViewDataErrorEventHandler datagridviewdataerroreventhandler)
    {
      // Forwards the handler to the grid's own data-error registration.
      datagridview.Register_DataError(datagridviewdataerroreventhandler);
    }

    // ----------------------------------------------------------------------------------------------------
    public void RegisterDecimalChanged(ExtCore_Delegate_DecimalChanged decimalchangedhandler)
    {
      if (datagridview.LastDataGridViewColumn == null) throw new ExtCore_Exception("Column must be created before registering DecimalChanged handler.");
      if (!(datagridview.LastDataGridViewColumn is ExtDesk_DataGridViewDecimalColumn))
        throw new ExtCore_Exception("Last column is not a decimal column.  Unable to register DecimalChanged handler.");

      ExtDesk_DataGridViewDecimalColumn decimalcolumn = (ExtDesk_DataGridViewDecimalColumn)datagridview.LastDataGridViewColumn;
      // Assignment keeps only the latest decimal handler for the column.
      decimalcolumn.DecimalChanged = decimalchangedhandler;
      decimalcolumn.GetExtension().ReadOnlyPrescribedOpt = false;
    }

    // ----------------------------------------------------------------------------------------------------
    public void RegisterDragDrop(DragEventHandler drageventhandler)
    {
      datagridview.RegisterDragDrop(drageventhandler);
    }

    // ----------------------------------------------------------------------------------------------------
    public void RegisterDragOver(DragEventHandler drageventhandler)
    {
      datagridview.RegisterDragOver(drageventhandler);
    }

    // ----------------------------------------------------------------------------------------------------
    public void RegisterMouseDown(MouseEventHandler mouseeventhandler)
    {
      datagridview.RegisterMouseDown(mouseeventhandler);
    }

    // ----------------------------------------------------------------------------------------------------
    public void RegisterMouseMove(MouseEventHandler mouseeventhandler)
    {
      datagridview.RegisterMouseMove(mouseeventhandler);
    }

    // ----------------------------------------------------------------------------------------------------
    public void RegisterMouseUp(MouseEventHandler mouseeventhandler)
    {
      datagridview.RegisterMouseUp(mouseeventhandler);
    }

    // ====================================================================================================
    public void RegisterObjectComboBoxChanged(ExtCore_Delegate_ObjectValueChanged ObjectValueChangedHandler)
    {
      if (datagridview.LastDataGridViewColumn == null) throw new ExtCore_Exception("Column must be created before registering ObjectValueChangedHandler handler.");
      if (!(datagridview.LastDataGridViewColumn is ExtDesk_DataGridViewComboBoxColumn))
        throw new ExtCore_Exception("Last column is not a ComboBox Column.  Unable to register ObjectValueChangedHandler handler.");

      ExtDesk_DataGridViewComboBoxColumn datagridviewcombobox = (ExtDesk_DataGridViewComboBoxColumn)datagridview.LastDataGridViewColumn;
      // The handler replaces any earlier object-value handler on the last combo box column, and
      // the column is made editable.
      datagridviewcombobox.ObjectValueChanged = ObjectValueChangedHandler;
      datagridviewcombobox.GetExtension().ReadOnlyPrescribedOpt = false;
    }

    // ----------------------------------------------------------------------------------------------------
    public void RegisterOpenExisting(ExtCore_Delegate_OpenExisting_String openexistingstringhandler)
    {
      if (datagridview.LastDataGridViewColumn == null) throw new ExtCore_Exception("Column must be created before registering OpenExisting handler");
      if (!(datagridview.LastDataGridViewColumn is ExtDesk_DataGridViewLinkColumn)) throw new ExtCore_Exception("Column is not a text box column.  Unable to register OpenExisting handler.");

      ExtDesk_DataGridViewLinkColumn ExtDeskdatagridviewlinkcolumn = (ExtDesk_DataGridViewLinkColumn)datagridview.LastDataGridViewColumn;
      // A link column accepts only one open handler. Any typed handler already present makes this
      // registration throw, with the column name in the message.
      if (ExtDeskdatagridviewlinkcolumn.OpenExisting_Integer != null
          || ExtDeskdatagridviewlinkcolumn.OpenExisting_Long != null
          || ExtDeskdatagridviewlinkcolumn.OpenExisting_Object != null
          || ExtDeskdatagridviewlinkcolumn.OpenExisting_String != null
          || ExtDeskdatagridviewlinkcolumn.OpenExisting_TwoIntegers != null) throw new ExtCore_Exception("link event already registered for column \"" + ExtDeskdatagridviewlinkcolumn.Name + "\"");
      ExtDeskdatagridviewlinkcolumn.OpenExisting_String = openexistingstringhandler;
      // For the string handler, the reference column is the link column's own DataPropertyName,
      // not a caller-given name.
      ExtDeskdatagridviewlinkcolumn.OpenExisting_ColumnReference = ExtDeskdatagridviewlinkcolumn.DataPropertyName;
    }

    // ----------------------------------------------------------------------------------------------------
    public void RegisterOpenExisting(ExtCore_Delegate_OpenExisting openexistinghandler)
    {
      // Uses the last column's Name as the reference column; the overload it calls checks that
      // this is a link column.
      RegisterOpenExisting(datagridview.LastDataGridViewColumn.Name, openexistinghandler);
    }

    // ----------------------------------------------------------------------------------------------------
    public void RegisterOpenExisting(ExtCore_Delegate_OpenExisting_Integer openexistingintegerhandler)
    {
      RegisterOpenExisting(datagridview.LastDataGridViewColumn.Name, openexistingintegerhandler);
    }

    // ----------------------------------------------------------------------------------------------------
    public void RegisterOpeningRecord(ExtCore_Delegate_OpeningRecord handler)
    {
      // Throws if any subscriber is already counted by GetSubscriberCount_OpenObject, so
      // opening-record handlers are registered before those.
      if (GetSubscriberCount_OpenObject() != 0) throw new ExtCore_Exception();
      EventHandler_OpeningRecord += handler;
      // The same handler is added to the unit's event and to sqltable, so both places hold it.
      sqltable.RegisterOpeningRecord(handler);
    }

    // ----------------------------------------------------------------------------------------------------
    public void RegisterOpenExisting(ExtCore_Delegate_OpenExisting_Long openexistinglonghandler)
    {
      RegisterOpenExisting(datagridview.LastDataGridViewColumn.Name, openexistinglonghandler);
    }

    // ----------------------------------------------------------------------------------------------------
    public void RegisterOpenExisting(ExtCore_DescObj descobjx, ExtCore_Delegate_OpenExisting openexistinghandler)
    {
      // The reference column is the description object's SqlGridColName.
      string tableref = descobjx.SqlGridColName;
      RegisterOpenExisting(tableref, openexistinghandler);
    }

    // ----------------------------------------------------------------------------------------------------
    public void RegisterOpenExisting(ExtCore_DescObj descobjx, ExtCore_Delegate_OpenExisting_Integer openexistingintegerhandler)
    {
      string tableref = descobjx.SqlGridColName;
      RegisterOpenExisting(tableref, openexistingintegerhandler);
    }

    // ----------------------------------------------------------------------------------------------------
    public void RegisterOpenExisting(ExtCore_DescObj descobjx, ExtCore_Delegate_OpenExisting_TwoIntegers openexistingtwointegershandler)
    {
      string tableref = null;
      // Unlike the other DescObj overloads, a null description object is accepted here and passes
      // a null column reference on.
      if (descobjx != null) tableref = descobjx.SqlGridColName;
      RegisterOpenExisting(tableref, openexistingtwointegershandler);
    }

    // ----------------------------------------------------------------------------------------------------
    public void RegisterOpenExisting(ExtCore_DescObj descobjx, ExtCore_Delegate_OpenExisting_Long openexistinglonghandler)
    {
      string tableref = descobjx.SqlGridColName;
      RegisterOpenExisting(tableref, openexistinglonghandler);
    }

    // ----------------------------------------------------------------------------------------------------
    public void RegisterOpenExisting(ExtCore_DescObj descobjx, ExtCore_Delegate_OpenExisting_Object openexistingobjecthandler)
    {
      string tableref = descobjx.SqlGridColName;
      RegisterOpenExisting(tableref, openexistingobjecthandler);
    }

    // ----------------------------------------------------------------------------------------------------
    public void RegisterOpenExisting(string strColumn, ExtCore_Delegate_OpenExisting openexistinghandler)
    {
      // Every string-column overload validates the same precondition: the most recently added
      // column must be a link column.
      if (datagridview.LastDataGridViewColumn == null) throw new ExtCore_Exception("Column must be created before registering OpenExisting handler");
      if (!(datagridview.LastDataGridViewColumn is ExtDesk_DataGridViewLinkColumn)) throw new ExtCore_Exception("Column is not a link column.  Unable to register OpenExisting handler.");

      ExtDesk_DataGridViewLinkColumn ExtDeskdatagridviewlinkcolumn = (ExtDesk_DataGridViewLinkColumn)datagridview.LastDataGridViewColumn;
      // A column can hold at most one open handler; this check also covers the untyped handler
      // before assigning it.
      if (ExtDeskdatagridviewlinkcolumn.OpenExisting != null
          || ExtDeskdatagridviewlinkcolumn.OpenExisting_Integer != null
          || ExtDeskdatagridviewlinkcolumn.OpenExisting_Long != null
          || ExtDeskdatagridviewlinkcolumn.OpenExisting_Object != null
          || ExtDeskdatagridviewlinkcolumn.OpenExisting_String != null
          || ExtDeskdatagridviewlinkcolumn.OpenExisting_TwoIntegers != null) throw new ExtCore_Exception("link event already registered for column \"" + ExtDeskdatagridviewlinkcolumn.Name + "\"");
      // The reference column is stored with the handler; strColumn is recorded as given, without
      // checking that such a column exists.
      ExtDeskdatagridviewlinkcolumn.OpenExisting_ColumnReference = strColumn;
      ExtDeskdatagridviewlinkcolumn.OpenExisting = openexistinghandler;
    }

    // ----------------------------------------------------------------------------------------------------
    public void RegisterOpenExisting(string strColumn, ExtCore_Delegate_OpenExisting_Integer openexistingintegerhandler)
    {
      if (datagridview.LastDataGridViewColumn == null) throw new ExtCore_Exception("Column must be created before registering OpenExisting handler");
      if (!(datagridview.LastDataGridViewColumn is ExtDesk_DataGridViewLinkColumn)) throw new ExtCore_Exception("Column is not a link column.  Unable to register OpenExisting handler.");

      ExtDesk_DataGridViewLinkColumn ExtDeskdatagridviewlinkcolumn = (ExtDesk_DataGridViewLinkColumn)datagridview.LastDataGridViewColumn;
      // Same single-handler rule for the integer handler; a second registration on the column
      // throws.
      if (ExtDeskdatagridviewlinkcolumn.OpenExisting_Integer != null
          || ExtDeskdatagridviewlinkcolumn.OpenExisting_Long != null
          || ExtDeskdatagridviewlinkcolumn.OpenExisting_Object != null
          || ExtDeskdatagridviewlinkcolumn.OpenExisting_String != null
          || ExtDeskdatagridviewlinkcolumn.OpenExisting_TwoIntegers != null) throw new ExtCore_Exception("link event already registered for column \"" + ExtDeskdatagridviewlinkcolumn.Name + "\"");
      ExtDeskdatagridviewlinkcolumn.OpenExisting_ColumnReference = strColumn;
      ExtDeskdatagridviewlinkcolumn.OpenExisting_Integer = openexistingintegerhandler;
    }

    // ----------------------------------------------------------------------------------------------------
    public void RegisterOpenExisting(string strColumn, ExtCore_Delegate_OpenExisting_TwoIntegers openexistingtwointegershandler)
    {
      if (datagridview.LastDataGridViewColumn == null) throw new ExtCore_Exception("Column must be created before registering OpenExisting handler");
      if (!(datagridview.LastDataGridViewColumn is ExtDesk_DataGridViewLinkColumn)) throw new ExtCore_Exception("Column is not a link column.  Unable to register OpenExisting handler.");

      ExtDesk_DataGridViewLinkColumn ExtDeskdatagridviewlinkcolumn = (ExtDesk_DataGridViewLinkColumn)datagridview.LastDataGridViewColumn;
      // The two-integer handler follows the same single-handler check and stores strColumn, which
      // may be null when reached from the DescObj overload.
      if (ExtDeskdatagridviewlinkcolumn.OpenExisting_Integer != null
        || ExtDeskdatagridviewlinkcolumn.OpenExisting_Long != null
        || ExtDeskdatagridviewlinkcolumn.OpenExisting_Object != null
        || ExtDeskdatagridviewlinkcolumn.OpenExisting_String != null
        || ExtDeskdatagridviewlinkcolumn.OpenExisting_TwoIntegers != null) throw new ExtCore_Exception("link event already registered for column \"" + ExtDeskdatagridviewlinkcolumn.Name + "\"");
      ExtDeskdatagridviewlinkcolumn.OpenExisting_ColumnReference = strColumn;
      ExtDeskdatagridviewlinkcolumn.OpenExisting_TwoIntegers = openexistingtwointegershandler;
    }

    // ----------------------------------------------------------------------------------------------------
    public void RegisterOpenExisting(string strColumn, ExtCore_Delegate_OpenExisting_Long openexistinglonghandler)
    {
      if (datagridview.LastDataGridViewColumn == null) throw new ExtCore_Exception("Column must be created before registering OpenExisting handler");
      if (!(datagridview.LastDataGridViewColumn is ExtDesk_DataGridViewLinkColumn)) throw new ExtCore_Exception("Column is not a link column.  Unable to register OpenExisting handler.");

      ExtDesk_DataGridViewLinkColumn ExtDeskdatagridviewlinkcolumn = (ExtDesk_DataGridViewLinkColumn)datagridview.LastDataGridViewColumn;
      // The long handler is stored under the same one-handler-per-column rule as the other typed
      // handlers.
      if (ExtDeskdatagridviewlinkcolumn.OpenExisting_Integer != null
        || ExtDeskdatagridviewlinkcolumn.OpenExisting_Long != null
        || ExtDeskdatagridviewlinkcolumn.OpenExisting_Object != null
        || ExtDeskdatagridviewlinkcolumn.OpenExisting_String != null
        || ExtDeskdatagridviewlinkcolumn.OpenExisting_TwoIntegers != null) throw new ExtCore_Exception("link event already registered for column \"" + ExtDeskdatagridviewlinkcolumn.Name + "\"");
      ExtDeskdatagridviewlinkcolumn.OpenExisting_ColumnReference = strColumn;
      ExtDeskdatagridviewlinkcolumn.OpenExisting_Long = openexistinglonghandler;
    }

    #endregion // ---------------------------------------------------------------------------------------
  }
}
