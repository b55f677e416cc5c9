/*
 * Builds, exports and summarizes the columns of a grid unit that displays rows of a bound SQL
 * table. BindToTable sets the grid's data source and keeps the table. The Create*Column families
 * add typed columns; most of them add the new width to WidthWhenCompletelyVisible and record the
 * column as the grid's LastDataGridViewColumn. The ActivateSummary_* methods then configure a
 * summary on that last column. Export maps each displayed column to its table descriptor and lends
 * the grid's format and translate delegates to those descriptors. It then writes one comma-joined
 * line per included view row and clears the delegates afterwards.
 */
using ExtCore;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

#pragma warning disable CS1591
namespace ExtDeskNet
{
    public partial class ExtDesk_DataGridUnit : ExtDesk_Panel, ExtCore_IDataGridUnit
    {
        /// <summary>
        /// Writes every included row of the table's view to writer and reports through frmProgress.
        /// intRowsCreated counts the lines written, and flgCancel is true only when the user
        /// cancelled part-way. Throws before writing anything if a displayed column has no selected
        /// descriptor in sqltable.
        /// </summary>
        public void ActionExport_Table(StreamWriter writer, int intStep, out int intRowsCreated, out bool flgCancel, ExtDesk_Compact_Progress frmProgress)
        {
            StringBuilder stringbuilder;
            int intRow;
            string strText;
            // One builder serves every row; ActionExport_Table_Row resets its Length to 0 before
            // each line, so its capacity is allocated once for the whole export.
            stringbuilder = new StringBuilder(16000);
            ExtDesk_DataGridViewTextBoxColumn datagridviewtextboxcolumn;
            ExtCore_DescObj descobj;
            ExtCore_List<ExtCore_DescObj> list;
            list = new ExtCore_List<ExtCore_DescObj>(this.context);
            // The descriptor list is built in the order GetDisplayColumns returns the columns, and
            // that order becomes the column order of every exported line.
            foreach (DataGridViewColumn datagridviewcolumn in GetDisplayColumns(false))
            {
                descobj = sqltable.FindColumnByGridColName(datagridviewcolumn.DataPropertyName);
                // Each displayed column is matched to a table descriptor by its DataPropertyName.
                // A column with no descriptor, or whose descriptor is not selected, stops the
                // whole export with an exception.
                if (descobj == null)
                {
                    throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS", "ActionExport_Table", 827);
                }
                else if (descobj.Selected == false)
                {
                    throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS", "ActionExport_Table", 829);
                }
                // For text box columns, any non-null translate delegate on the grid column is
                // copied onto the matching descriptor kind, so GetExportValue can use it.
                // Descriptors of any other kind get only the Format.
                if (datagridviewcolumn is ExtDesk_DataGridViewTextBoxColumn)
                {
                    datagridviewtextboxcolumn = (ExtDesk_DataGridViewTextBoxColumn)datagridviewcolumn;
                    // The cell style's Format string is stored on the descriptor and later passed
                    // back to GetExportValue for every row.
                    descobj.Format = datagridviewtextboxcolumn.DefaultCellStyle.Format;
                    if (descobj is ExtCore_DescInteger)
                    {
                        if (datagridviewtextboxcolumn.TranslateIntegerEvent != null)
                        {
                            ((ExtCore_DescInteger)descobj).TranslateIntegerEvent = datagridviewtextboxcolumn.TranslateIntegerEvent;
                        }
                    }
                    else if (descobj is ExtCore_DescLong)
                    {
                        if (datagridviewtextboxcolumn.TranslateLongEvent != null)
                        {
                            ((ExtCore_DescLong)descobj).TranslateLongEvent = datagridviewtextboxcolumn.TranslateLongEvent;
                        }
                    }
                    else if (descobj is ExtCore_DescDecimal)
                    {
                        if (datagridviewtextboxcolumn.TranslateDecimalEvent != null)
                        {
                            ((ExtCore_DescDecimal)descobj).TranslateDecimalEvent = datagridviewtextboxcolumn.TranslateDecimalEvent;
                        }
                    }
                    else if (descobj is ExtCore_DescString)
                    {
                        if (datagridviewtextboxcolumn.TranslateStringEvent != null)
                        {
                            ((ExtCore_DescString)descobj).TranslateStringEvent = new ExtCore_Delegate_TranslateString(datagridviewtextboxcolumn.TranslateStringEvent);
                        }
                    }
                }
                else
                {
                    // Non-text columns get only their cell style Format; no translate delegate is
                    // copied for them.
                    descobj.Format = datagridviewcolumn.DefaultCellStyle.Format;
                }
                list.Add(descobj);
            }
            // Both out values are assigned before the loop, so they hold valid values even when
            // the view has zero rows or the first check cancels.
            intRowsCreated = 0;
            flgCancel = false;
            for (intRow = 0; intRow < sqltable.dataview.Count; intRow++)
            {
                // Cancel is polled before each row. Lines already written stay in the writer, and
                // break still reaches the delegate cleanup loop below.
                if (frmProgress.Cancel)
                {
                    flgCancel = true;
                    break;
                }
                // Loads the view row at this index into the table's descriptors; RowIncluded then
                // decides whether it is written.
                sqltable.GetDataThruView(intRow);
                if (sqltable.RowIncluded == true)
                {
                    ActionExport_Table_Row(writer, intRow, stringbuilder, list);
                    intRowsCreated++;
                    // Progress is stepped once every intStep written rows. With intStep 100, it
                    // steps after the 100th, 200th and later rows. The total shown is
                    // datagridview.RowCount, so a message can read "200 of 950 written" even if
                    // fewer rows end up included.
                    if (intRowsCreated % intStep == 0)
                    {
                        strText = "Exporting grid contents, " + intRowsCreated.ToString() + " of " + datagridview.RowCount.ToString() + " written.";
                        frmProgress.Step(strText);
                    }
                }
            }
            // Every descriptor's translate delegate of its kind is reset to null, including any it
            // held before the export, because the delegates were only lent for this export.
            for (int i = 0; i < list.Count; i++)
            {
                descobj = list[i];
                if (descobj is ExtCore_DescInteger)
                {
                    ((ExtCore_DescInteger)descobj).TranslateIntegerEvent = null;
                }
                else if (descobj is ExtCore_DescLong)
                {
                    ((ExtCore_DescLong)descobj).TranslateLongEvent = null;
                }
                else if (descobj is ExtCore_DescDecimal)
                {
                    ((ExtCore_DescDecimal)descobj).TranslateDecimalEvent = null;
                }
                else if (descobj is ExtCore_DescString)
                {
                    ((ExtCore_DescString)descobj).TranslateStringEvent = null;
                }
            }
        }
        /// <summary>
        /// Rebuilds one output line from the descriptors' current values, which GetDataThruView
        /// must have loaded first. Values are joined with commas in list order, and the line is
        /// written and flushed.
        /// </summary>
        public void ActionExport_Table_Row(StreamWriter writer, int intRow, StringBuilder stringbuilder, ExtCore_List<ExtCore_DescObj> listColumns)
        {
            string strText, strLine;
            stringbuilder.Length = 0;
            for (int i = 0; i < listColumns.Count; i++)
            {
                ExtCore_DescObj obj = listColumns[i];
                if (stringbuilder.Length != 0)
                {
                    stringbuilder.Append(",");
                }
                // Each descriptor formats its own current value using the Format copied from its
                // grid column.
                strText = obj.GetExportValue(obj.Format, true, true);
                stringbuilder.Append(strText);
            }
            strLine = stringbuilder.ToString();
            writer.WriteLine(strLine);
            // Flushing after each line pushes every row to the underlying stream as it is
            // produced, not only when the writer is closed.
            writer.Flush();
        }
        /// <summary>
        /// These three virtual actions do nothing here and are meant to be overridden by derived
        /// grid units.
        /// </summary>
        public virtual void ActionMoveDown()
        {
        }
        public virtual void ActionMoveUp()
        {
        }
        public virtual void ActionNew()
        {
        }
        /// <summary>
        /// Opens the print dialog for this grid unit. TopLevelControl is cast to ExtDesk_Form, so
        /// the unit must be hosted in one, or the cast throws. The form is disposed once ShowDlg
        /// returns.
        /// </summary>
        public void ActionPrint()
        {
            ExtDesk_Form_Print_DataGridUnit frmPrint;
            frmPrint = new ExtDesk_Form_Print_DataGridUnit(context, (ExtDesk_Form)TopLevelControl, this);
            // Passes this unit's choice of whether the print preview opens as a modal dialog on to
            // the print form.
            frmPrint.LaunchPrintPreviewAsModalDialog = LaunchPrintPreviewAsModalDialog;
            frmPrint.ShowDlg();
            frmPrint.Dispose();
        }
        /// <summary>
        /// Raises RefreshOccurred only when a handler is attached; with none, refresh does nothing.
        /// </summary>
        public virtual void ActionRefresh()
        {
            if (RefreshOccurred != null)
            {
                RefreshOccurred();
            }
        }
        /// <summary>
        /// Average is enabled on the last column in addition to Total, because
        /// ActivateSummary_GetLastColumn has already turned Total on.
        /// </summary>
        public void ActivateSummary_Average()
        {
            DataGridViewColumn datagridviewcolumn;
            // ActivateSummary_GetLastColumn throws rather than returning an unusable column, so a
            // checkbox last column gets Total enabled before this method throws.
            datagridviewcolumn = ActivateSummary_GetLastColumn();
            if (datagridviewcolumn == null)
            {
                return;
            }
            if (datagridviewcolumn is ExtDesk_DataGridViewDecimalColumn)
            {
                ((ExtDesk_DataGridViewDecimalColumn)datagridviewcolumn).ActivateSummary_Average();
            }
            else if (datagridviewcolumn is ExtDesk_DataGridViewTextBoxColumn)
            {
                ((ExtDesk_DataGridViewTextBoxColumn)datagridviewcolumn).ActivateSummary_Average();
            }
            else
            {
                throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS", "ActivateSummary_Average", 1004);
            }
        }
        /// <summary>
        /// Returns the grid's most recently created column after enabling its Total summary, and is
        /// shared by every ActivateSummary_* method. It accepts only decimal, text box or checkbox
        /// columns and throws for none or for any other column type.
        /// </summary>
        public DataGridViewColumn ActivateSummary_GetLastColumn()
        {
            ExtDesk_DataGridViewDecimalColumn datagridviewdecimalcolumn;
            ExtDesk_DataGridViewTextBoxColumn datagridviewtextcolumn;
            ExtDesk_DataGridViewCheckBoxColumn datagridviewcheckbox;
            if (datagridview.LastDataGridViewColumn == null)
            {
                throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS", "ActivateSummary_GetLastColumn", 1014);
            }
            else if (datagridview.LastDataGridViewColumn is ExtDesk_DataGridViewDecimalColumn)
            {
                datagridviewdecimalcolumn = (ExtDesk_DataGridViewDecimalColumn)datagridview.LastDataGridViewColumn;
                datagridviewdecimalcolumn.ActivateSummary_Total();
                return datagridviewdecimalcolumn;
            }
            else if (datagridview.LastDataGridViewColumn is ExtDesk_DataGridViewTextBoxColumn)
            {
                datagridviewtextcolumn = (ExtDesk_DataGridViewTextBoxColumn)datagridview.LastDataGridViewColumn;
                datagridviewtextcolumn.ActivateSummary_Total();
                return datagridviewtextcolumn;
            }
            else if (datagridview.LastDataGridViewColumn is ExtDesk_DataGridViewCheckBoxColumn)
            {
                datagridviewcheckbox = (ExtDesk_DataGridViewCheckBoxColumn)datagridview.LastDataGridViewColumn;
                datagridviewcheckbox.ActivateSummary_Total();
                return datagridviewcheckbox;
            }
            else
            {
                throw new ExtCore_Exception("Incorrect column type, cannot perform numerical calculations on non-numeric data."
                , "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS"
                , "ActivateSummary_GetLastColumn"
                , 1045);
            }
        }
        /// <summary>
        /// Maximum is added on top of the Total that ActivateSummary_GetLastColumn enables; only
        /// decimal and text box columns accept it.
        /// </summary>
        public void ActivateSummary_Maximum()
        {
            DataGridViewColumn datagridviewcolumn;
            datagridviewcolumn = ActivateSummary_GetLastColumn();
            if (datagridviewcolumn == null)
            {
                return;
            }
            if (datagridviewcolumn is ExtDesk_DataGridViewDecimalColumn)
            {
                ((ExtDesk_DataGridViewDecimalColumn)datagridviewcolumn).ActivateSummary_Maximum();
            }
            else if (datagridviewcolumn is ExtDesk_DataGridViewTextBoxColumn)
            {
                ((ExtDesk_DataGridViewTextBoxColumn)datagridviewcolumn).ActivateSummary_Maximum();
            }
            else
            {
                throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS", "ActivateSummary_Maximum", 1070);
            }
        }
        /// <summary>
        /// Minimum is added on top of the Total that ActivateSummary_GetLastColumn enables; only
        /// decimal and text box columns accept it.
        /// </summary>
        public void ActivateSummary_Minimum()
        {
            DataGridViewColumn datagridviewcolumn;
            datagridviewcolumn = ActivateSummary_GetLastColumn();
            if (datagridviewcolumn == null)
            {
                return;
            }
            if (datagridviewcolumn is ExtDesk_DataGridViewDecimalColumn)
            {
                ((ExtDesk_DataGridViewDecimalColumn)datagridviewcolumn).ActivateSummary_Minimum();
            }
            else if (datagridviewcolumn is ExtDesk_DataGridViewTextBoxColumn)
            {
                ((ExtDesk_DataGridViewTextBoxColumn)datagridviewcolumn).ActivateSummary_Minimum();
            }
            else
            {
                throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS", "ActivateSummary_Minimum", 1095);
            }
        }
        /// <summary>
        /// Marks the last column, which must be a text box column, to show a percent built from the
        /// two given columns. The columns are stored on its extension, and Total is also enabled by
        /// ActivateSummary_GetLastColumn.
        /// </summary>
        public void ActivateSummary_Percent(ExtDesk_DataGridViewTextBoxColumn datagridviewtextboxcolumnNumerator, ExtDesk_DataGridViewTextBoxColumn datagridviewtextboxcolumnDenominator)
        {
            DataGridViewColumn datagridviewcolumn;
            ExtDesk_DataGridViewTextBoxColumn datagridviewtextboxcolumn;
            datagridviewcolumn = ActivateSummary_GetLastColumn();
            if (datagridviewcolumn == null)
            {
                return;
            }
            if (datagridviewcolumn is ExtDesk_DataGridViewTextBoxColumn)
            {
                datagridviewtextboxcolumn = (ExtDesk_DataGridViewTextBoxColumn)datagridviewcolumn;
                datagridviewtextboxcolumn.GetExtension().ShowPercent = true;
                datagridviewtextboxcolumn.GetExtension().datagridviewtextboxcolumnNumerator = datagridviewtextboxcolumnNumerator;
                datagridviewtextboxcolumn.GetExtension().datagridviewtextboxcolumnDenominator = datagridviewtextboxcolumnDenominator;
            }
            else
            {
                throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS", "ActivateSummary_Percent", 1115);
            }
        }
        /// <summary>
        /// Same as the percent setup, but sets ShowQuotient so the summary shows numerator divided
        /// by denominator from the two stored columns.
        /// </summary>
        public void ActivateSummary_Quotient(ExtDesk_DataGridViewTextBoxColumn datagridviewtextboxcolumnNumerator, ExtDesk_DataGridViewTextBoxColumn datagridviewtextboxcolumnDenominator)
        {
            DataGridViewColumn datagridviewcolumn;
            ExtDesk_DataGridViewTextBoxColumn datagridviewtextboxcolumn;
            datagridviewcolumn = ActivateSummary_GetLastColumn();
            if (datagridviewcolumn == null)
            {
                return;
            }
            if (datagridviewcolumn is ExtDesk_DataGridViewTextBoxColumn)
            {
                datagridviewtextboxcolumn = (ExtDesk_DataGridViewTextBoxColumn)datagridviewcolumn;
                datagridviewtextboxcolumn.GetExtension().ShowQuotient = true;
                datagridviewtextboxcolumn.GetExtension().datagridviewtextboxcolumnNumerator = datagridviewtextboxcolumnNumerator;
                datagridviewtextboxcolumn.GetExtension().datagridviewtextboxcolumnDenominator = datagridviewtextboxcolumnDenominator;
            }
            else
            {
                throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS", "ActivateSummary_Quotient", 1135);
            }
        }
        /// <summary>
        /// Enables Total on the last column; ActivateSummary_GetLastColumn has already done so, so
        /// this call repeats it for the matching column type.
        /// </summary>
        public void ActivateSummary_Total()
        {
            DataGridViewColumn datagridviewcolumn;
            datagridviewcolumn = ActivateSummary_GetLastColumn();
            if (datagridviewcolumn == null)
            {
                return;
            }
            if (datagridviewcolumn is ExtDesk_DataGridViewDecimalColumn)
            {
                ((ExtDesk_DataGridViewDecimalColumn)datagridviewcolumn).ActivateSummary_Total();
            }
            else if (datagridviewcolumn is ExtDesk_DataGridViewTextBoxColumn)
            {
                ((ExtDesk_DataGridViewTextBoxColumn)datagridviewcolumn).ActivateSummary_Total();
            }
            else if (datagridviewcolumn is ExtDesk_DataGridViewCheckBoxColumn)
            {
                ((ExtDesk_DataGridViewCheckBoxColumn)datagridviewcolumn).ActivateSummary_Total();
            }
            else
            {
                throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS", "ActivateSummary_Total", 1167);
            }
        }
        /// <summary>
        /// Appends a column number to every header from index 2 onward, numbering from 1. Index 2
        /// gets " [Col_1]" and index 3 gets " [Col_2]", while the first two columns are left
        /// unchanged. Calling it twice appends the suffix twice.
        /// </summary>
        public void AppendFECColumnNumbers()
        {
            int intNumber;
            for (int i = 2; i < Columns.Count; i++)
            {
                DataGridViewColumn datagridviewcolumn = datagridview.GetColumn(i);
                intNumber = i - 1;
                datagridviewcolumn.HeaderText = datagridviewcolumn.HeaderText + " [Col_" + intNumber.ToString() + "]";
            }
        }
        /// <summary>
        /// The grid is bound to the table's dtable and the table is kept for the descriptor lookups
        /// used by export and column creation.
        /// </summary>
        public void BindToTable(ExtCore_SqlTable sqltable)
        {
            datagridview.DataSource = sqltable.dtable;
            this.sqltable = sqltable;
        }
        /// <summary>
        /// Applies automatic sorting or no sorting to the columns through SetSortMode.
        /// </summary>
        public void ChangeThisJim_SetAllowSorting(bool flgAllowSorting)
        {
            if (flgAllowSorting)
            {
                SetSortMode(System.Windows.Forms.DataGridViewColumnSortMode.Automatic);
            }
            else
            {
                SetSortMode(System.Windows.Forms.DataGridViewColumnSortMode.NotSortable);
            }
        }
        public void ClearLastColumnDummyDivider()
        {
            datagridview.ClearLastColumnDummyDivider();
        }
        /// <summary>
        /// Adds a button column whose cells all show strText, because UseColumnTextForButtonValue
        /// is set. The column is also named strText, so two button columns with the same text share
        /// a name.
        /// </summary>
        public ExtDesk_DataGridViewButtonColumn CreateButtonColumn(string strText
        , int intWidth
        , ExtDesk_Delegate_DataGridViewButtonCell delegatedatagridviewbuttoncell)
        {
            //
            //  Build button column
            //
            ExtDesk_DataGridViewButtonColumn buttoncolumnRead;
            buttoncolumnRead = new ExtDesk_DataGridViewButtonColumn(this.context);
            buttoncolumnRead.Name = strText;
            buttoncolumnRead.Width = intWidth;
            buttoncolumnRead.UseColumnTextForButtonValue = true;
            buttoncolumnRead.Text = strText;
            buttoncolumnRead.FlatStyle = FlatStyle.System;
            //
            //  Attach delegates
            //
            WidthWhenCompletelyVisible = WidthWhenCompletelyVisible + intWidth;
            // The caller's delegate is attached to the column's OnClick, so it receives the button
            // cell clicks.
            buttoncolumnRead.OnClick += delegatedatagridviewbuttoncell;
            //
            //  Add button column to grid
            //
            datagridview.LastDataGridViewColumn = buttoncolumnRead;
            this.datagridview.Columns.Add(buttoncolumnRead);
            return buttoncolumnRead;
        }
        /// <summary>
        /// Creates a date-time column from a descriptor. While the table has no dtable yet, an
        /// unselected descriptor is selected automatically. After dtable exists, an unselected
        /// descriptor throws, and so do a hidden one and any non-date-time descriptor.
        /// </summary>
        public ExtDesk_DataGridViewCalendarColumn CreateCalendarColumn(ExtCore_DescObj descobj, string strHeading, int intWidth)
        {
            if (sqltable.dtable == null && descobj.Selected == false)
            {
                sqltable.SelectColumn(descobj);
            }
            if (descobj.Selected == false)
            {
                throw new ExtCore_Exception("Column \""
                + descobj.Name
                + "\" cannot be created in datagrid because it has not been selected."
                , "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS"
                , "CreateCalendarColumn"
                , 1236);
            }
            else if (descobj.Hidden == true)
            {
                throw new ExtCore_Exception("Column \"" + descobj.Name + "\" cannot be created in datagrid because it was selected with the Hidden attribute."
                , "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS"
                , "CreateCalendarColumn"
                , 1239);
            }
            else if (descobj is ExtCore_DescDateTime)
            {
                ExtDesk_DataGridViewCalendarColumn thisJim;
                // The descriptor's owner join path, id and grid column name feed the full
                // overload, which types the column as DateTime.
                thisJim = CreateCalendarColumn(descobj.OwnerTable.JoinPath
                , descobj.ColumnId
                , descobj.SqlGridColName
                , strHeading
                , intWidth
                , typeof(System.DateTime)
                );
                // The descriptor's merge keyword is copied onto the column extension after
                // creation.
                thisJim.Extension.MergeKeyword = descobj.GetMergeKeyword();
                return thisJim;
            }
            else
            {
                throw new ExtCore_Exception("Column \"" + descobj.Name + "\" is not a descDateTime Object."
                , "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS"
                , "CreateCalendarColumn"
                , 1248);
            }
        }
        /// <summary>
        /// Creates a calendar column for any descriptor type after the same select and hidden
        /// checks as above. The value type is chosen from the descriptor: decimal becomes Decimal,
        /// integer becomes Int32, and every other type falls to the overload that uses String.
        /// </summary>
        public ExtDesk_DataGridViewCalendarColumn CreateCalendarColumn(ExtCore_DescObj descobjx
        , string strHeading
        , int intWidth
        , ExtCore_Delegate_OpenExisting_Object delegateopenexistingobject
        , ExtCore_DescObj descobjRefx)
        {
            if (sqltable.dtable == null && descobjx.Selected == false)
            {
                sqltable.SelectColumn(descobjx);
            }
            if (descobjx.Selected == false)
            {
                throw new ExtCore_Exception("Column \""
                + descobjx.Name
                + "\" cannot be created in datagrid because it has not been selected."
                , "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS"
                , "CreateCalendarColumn"
                , 1264);
            }
            else if (descobjx.Hidden == true)
            {
                throw new ExtCore_Exception("Column \"" + descobjx.Name + "\" cannot be created in datagrid because it was selected with the Hidden attribute."
                , "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS"
                , "CreateCalendarColumn"
                , 1267);
            }
            else
            {
                ExtDesk_DataGridViewCalendarColumn thisJim;
                if (descobjx is ExtCore_DescDecimal)
                {
                    thisJim = CreateCalendarColumn(descobjx.OwnerTable.JoinPath
                    , descobjx.ColumnId
                    , descobjx.SqlGridColName
                    , strHeading
                    , intWidth
                    , typeof(System.Decimal)
                    );
                }
                else if (descobjx is ExtCore_DescInteger)
                {
                    thisJim = CreateCalendarColumn(descobjx.OwnerTable.JoinPath
                    , descobjx.ColumnId
                    , descobjx.SqlGridColName
                    , strHeading
                    , intWidth
                    , typeof(System.Int32)
                    );
                }
                else
                {
                    thisJim = CreateCalendarColumn(descobjx.OwnerTable.JoinPath
                    , descobjx.ColumnId
                    , descobjx.SqlGridColName
                    , strHeading
                    , intWidth
                    );
                }
                thisJim.Extension.MergeKeyword = descobjx.GetMergeKeyword();
                return thisJim;
            }
        }
        /// <summary>
        /// The short overloads forward with a null join path and, unless a type is given, a String
        /// value type. strDisplayName is accepted but not forwarded.
        /// </summary>
        public ExtDesk_DataGridViewCalendarColumn CreateCalendarColumn(int intId, string strName, string strHeading, int intWidth)
        {
            return CreateCalendarColumn(null, intId, strName, strHeading, intWidth, typeof(System.String));
        }
        public ExtDesk_DataGridViewCalendarColumn CreateCalendarColumn(int intId, string strName, string strDisplayName, string strHeading, int intWidth)
        {
            return CreateCalendarColumn(null, intId, strName, strHeading, intWidth, typeof(System.String));
        }
        public ExtDesk_DataGridViewCalendarColumn CreateCalendarColumn(string strJoinPath, int intId, string strName, string strHeading, int intWidth)
        {
            return CreateCalendarColumn(strJoinPath, intId, strName, strHeading, intWidth, typeof(System.String));
        }
        public ExtDesk_DataGridViewCalendarColumn CreateCalendarColumn(int intId, string strName, string strHeading, int intWidth, System.Type typeObj)
        {
            return CreateCalendarColumn(null, intId, strName, strHeading, intWidth, typeObj);
        }
        public ExtDesk_DataGridViewCalendarColumn CreateCalendarColumn(int intId, string strName, string strDisplayName, string strHeading, int intWidth, System.Type typeObj)
        {
            return CreateCalendarColumn(null, intId, strName, strHeading, intWidth, typeObj);
        }
        /// <summary>
        /// Every calendar overload ends here. The (join path, id) pair is checked by
        /// EnsureColumnNotAlreadyDefined before anything is added. A width of 0 hides the column
        /// while still adding nothing to WidthWhenCompletelyVisible.
        /// </summary>
        public ExtDesk_DataGridViewCalendarColumn CreateCalendarColumn(string strJoinPath, int intId, string strName, string strHeading, int intWidth, System.Type typeObj)
        {
            ExtDesk_DataGridViewCalendarColumn datagridviewcalendarcolumn;
            datagridviewcalendarcolumn = new ExtDesk_DataGridViewCalendarColumn(this.context);
            EnsureColumnNotAlreadyDefined(strJoinPath, intId);
            datagridviewcalendarcolumn.DataPropertyName = strName;
            datagridviewcalendarcolumn.Extension.JoinPath = strJoinPath;
            datagridviewcalendarcolumn.Extension.ID = intId;
            datagridviewcalendarcolumn.Name = strName;
            datagridviewcalendarcolumn.SortMode = InitialSortMode;
            datagridviewcalendarcolumn.Width = intWidth;
            datagridviewcalendarcolumn.ValueType = typeObj;
            WidthWhenCompletelyVisible = WidthWhenCompletelyVisible + intWidth;
            if (intWidth == 0)
            {
                datagridviewcalendarcolumn.Visible = false;
            }
            // LastDataGridViewColumn is set before the column joins the grid, so summary calls
            // made right after creation target this column.
            datagridview.LastDataGridViewColumn = datagridviewcalendarcolumn;
            this.datagridview.Columns.Add(datagridviewcalendarcolumn);
            // The header cell is replaced only after the column is in the grid, and then given its
            // own style with the Segoe UI 8pt font. HeaderText is set after the replacement so it
            // lands on the new cell.
            datagridviewcalendarcolumn.HeaderCell = new ExtDesk_DataGridViewColumnHeaderCell(this.context);
            datagridviewcalendarcolumn.HeaderCell.Style = new DataGridViewCellStyle();
            datagridviewcalendarcolumn.HeaderCell.Style.Font = ExtDesk_Font.SegoeUI_8pt_Regular;
            datagridviewcalendarcolumn.HeaderText = strHeading;
            // The column menu is built last, once name, type and header are all in place.
            datagridviewcalendarcolumn.CreateMenu();
            return datagridviewcalendarcolumn;
        }
        /// <summary>
        /// Unlike calendar columns, checkbox columns reject only hidden descriptors; a descriptor
        /// that is still unselected once dtable exists is not rejected here. The column is created
        /// non-updatable.
        /// </summary>
        public ExtDesk_DataGridViewCheckBoxColumn CreateCheckBoxColumn(ExtCore_DescObj descobj, string strHeading, int intWidth)
        {
            if (sqltable.dtable == null && descobj.Selected == false)
            {
                sqltable.SelectColumn(descobj);
            }
            if (descobj.Hidden == true)
            {
                throw new ExtCore_Exception("Column \"" + descobj.Name + "\" cannot be created in datagrid because it was selected with the Hidden attribute."
                , "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS"
                , "CreateCheckBoxColumn"
                , 1351);
            }
            else
            {
                ExtDesk_DataGridViewCheckBoxColumn thisJim;
                thisJim = CreateCheckBoxColumn(descobj.OwnerTable.JoinPath
                , descobj.ColumnId
                , descobj.SqlGridColName
                , strHeading
                , intWidth
                , false
                );
                thisJim.Extension.MergeKeyword = descobj.GetMergeKeyword();
                return thisJim;
            }
        }
        /// <summary>
        /// Same as the overload above, but passes the caller's flgUpdate through to the grid's
        /// checkbox factory.
        /// </summary>
        public ExtDesk_DataGridViewCheckBoxColumn CreateCheckBoxColumn(ExtCore_DescObj descobj, string strHeading, int intWidth, bool flgUpdate)
        {
            if (sqltable.dtable == null && descobj.Selected == false)
            {
                sqltable.SelectColumn(descobj);
            }
            if (descobj.Hidden == true)
            {
                throw new ExtCore_Exception("Column \"" + descobj.Name + "\" cannot be created in datagrid because it was selected with the Hidden attribute."
                , "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS"
                , "CreateCheckBoxColumn"
                , 1369);
            }
            else
            {
                ExtDesk_DataGridViewCheckBoxColumn thisJim;
                thisJim = CreateCheckBoxColumn(descobj.OwnerTable.JoinPath
                , descobj.ColumnId
                , descobj.SqlGridColName
                , strHeading
                , intWidth
                , flgUpdate
                );
                thisJim.Extension.MergeKeyword = descobj.GetMergeKeyword();
                return thisJim;
            }
        }
        /// <summary>
        /// These overloads forward with a null join path and, where none is given, flgUpdate false.
        /// strDisplayName is not forwarded.
        /// </summary>
        public ExtDesk_DataGridViewCheckBoxColumn CreateCheckBoxColumn(int intId, string strName, string strHeading, int intWidth)
        {
            return CreateCheckBoxColumn(intId, strName, strHeading, intWidth, false);
        }
        public ExtDesk_DataGridViewCheckBoxColumn CreateCheckBoxColumn(int intId, string strName, string strDisplayName, string strHeading, int intWidth)
        {
            return CreateCheckBoxColumn(intId, strName, strHeading, intWidth, false);
        }
        public ExtDesk_DataGridViewCheckBoxColumn CreateCheckBoxColumn(int intId, string strName, string strHeading, int intWidth, bool flgUpdate)
        {
            return CreateCheckBoxColumn(null, intId, strName, strHeading, intWidth, flgUpdate);
        }
        public ExtDesk_DataGridViewCheckBoxColumn CreateCheckBoxColumn(int intId, string strName, string strDisplayName, string strHeading, int intWidth, bool flgUpdate)
        {
            return CreateCheckBoxColumn(null, intId, strName, strHeading, intWidth, flgUpdate);
        }
        /// <summary>
        /// Ids of 1000000 and above skip the duplicate check: 999999 is checked, 1000000 is not.
        /// Column construction is handed to the grid's own CreateCheckBoxColumn.
        /// </summary>
        public ExtDesk_DataGridViewCheckBoxColumn CreateCheckBoxColumn(string strJoinPath, int intId, string strName, string strHeading, int intWidth, bool flgUpdate)
        {
            if (intId < 1000000)
            {
                EnsureColumnNotAlreadyDefined(strJoinPath, intId);
            }
            ExtDesk_DataGridViewCheckBoxColumn thisJim;
            thisJim = datagridview.CreateCheckBoxColumn(intId
            , strName
            , strHeading
            , intWidth
            , flgUpdate);
            thisJim.Extension.JoinPath = strJoinPath;
            // Total is enabled on whatever LastDataGridViewColumn is at this point, before the
            // menu is built.
            ActivateSummary_Total();
            thisJim.CreateMenu();
            return thisJim;
        }
        public ExtDesk_DataGridViewCheckBoxColumn CreateCheckBoxColumn_Unbound(string strName, string strHeading, int intWidth)
        {
            return CreateCheckBoxColumn_Unbound(strName, strHeading, intWidth, false);
        }
        /// <summary>
        /// Adds a checkbox column with no DataPropertyName, so it is not bound to a table field. It
        /// runs no duplicate check and builds no menu. Width 0 hides it.
        /// </summary>
        public ExtDesk_DataGridViewCheckBoxColumn CreateCheckBoxColumn_Unbound(string strName, string strHeading, int intWidth, bool flgUpdate)
        {
            ExtDesk_DataGridViewCheckBoxColumn datagridviewcheckbox;
            datagridviewcheckbox = new ExtDesk_DataGridViewCheckBoxColumn(this.context);
            datagridviewcheckbox.Name = strName;
            datagridviewcheckbox.HeaderText = strHeading;
            datagridviewcheckbox.Width = intWidth;
            if (intWidth == 0)
            {
                datagridviewcheckbox.Visible = false;
            }
            this.datagridview.Columns.Add(datagridviewcheckbox);
            WidthWhenCompletelyVisible = WidthWhenCompletelyVisible + intWidth;
            datagridview.LastDataGridViewColumn = datagridviewcheckbox;
            return datagridviewcheckbox;
        }
        /// <summary>
        /// The heading is reused as the column name, so this creates a column bound to a field
        /// named like its heading.
        /// </summary>
        public ExtDesk_DataGridViewComboBoxColumn CreateComboBoxColumn(int intId, string strHeading, int intWidth)
        {
            return CreateComboBoxColumn(intId, strHeading, strHeading, intWidth);
        }
        /// <summary>
        /// Creates a combo box column from a descriptor using its Name, not its SqlGridColName,
        /// with a null join path. It runs no select or hidden checks and then copies the merge
        /// keyword.
        /// </summary>
        public ExtDesk_DataGridViewComboBoxColumn CreateComboBoxColumn(ExtCore_DescObj descobj, string strHeading, int intWidth)
        {
            ExtDesk_DataGridViewComboBoxColumn thisJim;
            thisJim = CreateComboBoxColumn(null
            , descobj.ColumnId
            , descobj.Name
            , strHeading
            , intWidth);
            thisJim.Extension.MergeKeyword = descobj.GetMergeKeyword();
            return thisJim;
        }
        public ExtDesk_DataGridViewComboBoxColumn CreateComboBoxColumn(int intId, string strName, string strHeading, int intWidth)
        {
            return CreateComboBoxColumn(null, intId, strName, strHeading, intWidth);
        }
        /// <summary>
        /// Every bound combo overload ends here. It checks for a duplicate (join path, id), binds
        /// DataPropertyName and applies InitialSortMode. It then adds the width and records the
        /// column as last before adding it to the grid.
        /// </summary>
        public ExtDesk_DataGridViewComboBoxColumn CreateComboBoxColumn(string strJoinPath, int intId, string strName, string strHeading, int intWidth)
        {
            ExtDesk_DataGridViewComboBoxColumn comboboxcolumn;
            comboboxcolumn = new ExtDesk_DataGridViewComboBoxColumn();
            EnsureColumnNotAlreadyDefined(strJoinPath, intId);
            comboboxcolumn.Extension.JoinPath = strJoinPath;
            comboboxcolumn.Extension.ID = intId;
            comboboxcolumn.DataPropertyName = strName;
            comboboxcolumn.Name = strName;
            comboboxcolumn.HeaderText = strHeading;
            comboboxcolumn.Width = intWidth;
            comboboxcolumn.SortMode = InitialSortMode;
            WidthWhenCompletelyVisible = WidthWhenCompletelyVisible + intWidth;
            datagridview.LastDataGridViewColumn = comboboxcolumn;
            datagridview.Columns.Add(comboboxcolumn);
            return comboboxcolumn;
        }
        /// <summary>
        /// Adds a combo box column with no DataPropertyName, id or join path, so it is neither
        /// bound nor checked for duplicates. Its width still counts toward
        /// WidthWhenCompletelyVisible.
        /// </summary>
        public ExtDesk_DataGridViewComboBoxColumn CreateComboBoxColumn_Unbound(string strName, string strHeading, int intWidth)
        {
            ExtDesk_DataGridViewComboBoxColumn comboboxcolumn;
            comboboxcolumn = new ExtDesk_DataGridViewComboBoxColumn();
            comboboxcolumn.Name = strName;
            comboboxcolumn.HeaderText = strHeading;
            comboboxcolumn.Width = intWidth;
            WidthWhenCompletelyVisible = WidthWhenCompletelyVisible + intWidth;
            datagridview.LastDataGridViewColumn = comboboxcolumn;
            datagridview.Columns.Add(comboboxcolumn);
            return comboboxcolumn;
        }
    }
}
#pragma warning restore CS1591
