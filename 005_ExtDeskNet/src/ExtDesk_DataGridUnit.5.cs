/*
 * Handles the grid unit's cell events and its toolbar and menu clicks. Clicks on button and link
 * cells run the first open callback the column has set, with the id read from a grid cell or a
 * table descriptor. Formatting colours cells by whether they are read-only and whether the Edit
 * button is checked. Value changes are passed to typed callbacks, and checkbox summary totals are
 * kept up to date. Menu clicks open dialogs for default assignment, charts, pivot counts and
 * derivation SQL. Content clicks share the global Processing flag on context, and value-change
 * handling uses a Processing flag on each column; most handlers send exceptions to
 * ExtCore_Util.ProcessException_Core unless ShutdownRequested_UnableToReconnect is set, in which
 * case they rethrow.
 */
using ExtCore;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
namespace ExtDeskNet
{
    public partial class ExtDesk_DataGridUnit : ExtDesk_Panel, ExtCore_IDataGridUnit
    {
        /// <summary>
        /// Runs the action for a click on a button or link cell. A callback runs only for these two
        /// column types, and each type has its own dispatch chain with its own in-progress flag,
        /// set for the duration of the call. The shared context.global.Processing flag keeps a
        /// second click from starting while the first is still running. That matters because
        /// DoEvents below pumps messages in the middle of the handler.
        /// </summary>
        public void OnCellContentClick(object sender, DataGridViewCellEventArgs datagridviewcelleventargs)
        {
            // Another handler is already running, for example one reached through the DoEvents
            // pump, so this click is dropped rather than queued.
            if (context.global.Processing)
            {
                return;
            }
            // Set before the try so the outer finally always clears it, including after the early
            // returns for header clicks.
            context.global.Processing = true;
            try
            {
                // Header cells report an index of -1, so clicks on column headers, row headers or
                // the top-left corner do nothing.
                if (datagridviewcelleventargs.ColumnIndex < 0)
                {
                    return;
                }
                if (datagridviewcelleventargs.RowIndex < 0)
                {
                    return;
                }
                DataGridViewColumn dataGridViewColumn = this.datagridview.GetColumn(datagridviewcelleventargs.ColumnIndex);
                // Button column path. The whole grid is disabled while the action runs so nothing
                // else can be clicked, and the finally below restores both the grid and the cell
                // flag.
                if (dataGridViewColumn is ExtDesk_DataGridViewButtonColumn)
                {
                    ExtDesk_DataGridViewButtonColumn extDesk_DataGridViewButtonColumn = (ExtDesk_DataGridViewButtonColumn)dataGridViewColumn;
                    ExtDesk_DataGridViewButtonCell extDesk_DataGridViewButtonCell = (ExtDesk_DataGridViewButtonCell)this.datagridview.GetCell(datagridviewcelleventargs.ColumnIndex, datagridviewcelleventargs.RowIndex);
                    try
                    {
                        this.datagridview.Enabled = false;
                        // The cell is marked and invalidated before DoEvents, so the repaint with
                        // the flag set can happen before a callback that may take a long time.
                        extDesk_DataGridViewButtonCell.ActionInProgress = true;
                        try
                        {
                            // Repaint failures are ignored so they cannot stop the action from
                            // running.
                            this.datagridview.InvalidateCell(extDesk_DataGridViewButtonCell);
                        }
                        catch (Exception)
                        {
                        }
                        ExtCore_Application.DoEvents(context);
                        // Only the first non-null delegate in this chain runs: OnClick, then
                        // Integer, TwoIntegers, Long, String and Object. For example, a column
                        // with both OnClick and OpenExisting_Integer set only ever calls OnClick.
                        if (extDesk_DataGridViewButtonColumn.OnClick != null)
                        {
                            extDesk_DataGridViewButtonColumn.OnClick(extDesk_DataGridViewButtonCell);
                        }
                        else if (extDesk_DataGridViewButtonColumn.OpenExisting_Integer != null)
                        {
                            // This is an unboxing cast, so the referenced cell must hold a boxed
                            // int. A DBNull, long or string value throws InvalidCastException, and
                            // the outer catch handles it.
                            int id = (int)this.GetCellValue(extDesk_DataGridViewButtonColumn.OpenExisting_ColumnReference, datagridviewcelleventargs.RowIndex);
                            extDesk_DataGridViewButtonColumn.OpenExisting_Integer(id);
                        }
                        else if (extDesk_DataGridViewButtonColumn.OpenExisting_TwoIntegers != null)
                        {
                            // For button columns the two-integer callback gets only the row index;
                            // both ids are passed as 0.
                            extDesk_DataGridViewButtonColumn.OpenExisting_TwoIntegers(datagridviewcelleventargs.RowIndex, 0, 0);
                        }
                        else if (extDesk_DataGridViewButtonColumn.OpenExisting_Long != null)
                        {
                            // The cell must hold a boxed long. A boxed int will not unbox to long
                            // and throws here.
                            long longId = (long)this.GetCellValue(extDesk_DataGridViewButtonColumn.OpenExisting_ColumnReference, datagridviewcelleventargs.RowIndex);
                            extDesk_DataGridViewButtonColumn.OpenExisting_Long(longId);
                        }
                        else if (extDesk_DataGridViewButtonColumn.OpenExisting_String != null)
                        {
                            string key = (string)this.GetCellValue(extDesk_DataGridViewButtonColumn.OpenExisting_ColumnReference, datagridviewcelleventargs.RowIndex);
                            extDesk_DataGridViewButtonColumn.OpenExisting_String(key);
                        }
                        else if (extDesk_DataGridViewButtonColumn.OpenExisting_Object != null)
                        {
                            object value = this.GetCellValue(extDesk_DataGridViewButtonColumn.OpenExisting_ColumnReference, datagridviewcelleventargs.RowIndex);
                            extDesk_DataGridViewButtonColumn.OpenExisting_Object(value);
                        }
                        // The return skips the link-column test below, and the finally still
                        // re-enables the grid.
                        return;
                    }
                    finally
                    {
                        extDesk_DataGridViewButtonCell.ActionInProgress = false;
                        this.datagridview.Enabled = true;
                    }
                }
                // Link column path. It uses the same first-set-wins order as the button path, but
                // several branches can take their id from the bound sqltable instead of from the
                // grid.
                if (dataGridViewColumn is ExtDesk_DataGridViewLinkColumn)
                {
                    ExtDesk_DataGridViewLinkColumn extDesk_DataGridViewLinkColumn = (ExtDesk_DataGridViewLinkColumn)dataGridViewColumn;
                    ExtDesk_DataGridViewLinkCell extDesk_DataGridViewLinkCell = (ExtDesk_DataGridViewLinkCell)this.datagridview.GetCell(datagridviewcelleventargs.ColumnIndex, datagridviewcelleventargs.RowIndex);
                    // A second reference to the same cell is kept so the finally can make it
                    // current again after MultiSelect is restored.
                    ExtDesk_DataGridViewLinkCell extDesk_DataGridViewLinkCell2 = extDesk_DataGridViewLinkCell;
                    // The original MultiSelect setting is saved so the finally can put it back
                    // only if this handler changed it.
                    bool multiSelect = this.datagridview.MultiSelect;
                    try
                    {
                        bool useDescInteger;
                        // With multi-select on, it is turned off for the duration of the callback
                        // and the current row is selected, so the callback works with one selected
                        // row.
                        if (this.datagridview.MultiSelect)
                        {
                            this.datagridview.MultiSelect = false;
                            this.datagridview.CurrentRow.Selected = true;
                        }
                        extDesk_DataGridViewLinkCell.LinkInProgress = true;
                        try
                        {
                            this.datagridview.InvalidateCell(extDesk_DataGridViewLinkCell);
                        }
                        catch (Exception)
                        {
                        }
                        ExtCore_Application.DoEvents(context);
                        if (extDesk_DataGridViewLinkColumn.OnClick != null)
                        {
                            extDesk_DataGridViewLinkColumn.OnClick(extDesk_DataGridViewLinkCell);
                        }
                        else if (extDesk_DataGridViewLinkColumn.OpenExisting_Integer != null)
                        {
                            // This runs only when a table and its view both exist. The same null
                            // checks then decide whether the id comes from the descriptor or from
                            // the grid cell.
                            if (this.sqltable != null && this.sqltable.dataview != null)
                            {
                                this.sqltable.GetDataThruView(datagridviewcelleventargs.RowIndex);
                            }
                            useDescInteger = false;
                            // useDescInteger is true only when sqltable, its dataview and
                            // OpenExisting_DescInteger are all non-null. Otherwise the id comes
                            // from the grid cell named by OpenExisting_ColumnReference.
                            if (this.sqltable != null && this.sqltable.dataview != null && extDesk_DataGridViewLinkColumn.OpenExisting_DescInteger != null)
                            {
                                useDescInteger = true;
                            }
                            if (useDescInteger)
                            {
                                ExtCore_DescInteger descint = extDesk_DataGridViewLinkColumn.OpenExisting_DescInteger;
                                int rowIndex = datagridviewcelleventargs.RowIndex;
                                ExtCore_SqlTable sqltable = this.sqltable;
                                object dataValueThruView = sqltable.GetDataValueThruView(descint, rowIndex);
                                // The descriptor value must be a boxed int; anything else throws
                                // InvalidCastException.
                                int id = (int)dataValueThruView;
                                extDesk_DataGridViewLinkColumn.OpenExisting_Integer(id);
                            }
                            else
                            {
                                int id = (int)this.GetCellValue(extDesk_DataGridViewLinkColumn.OpenExisting_ColumnReference, datagridviewcelleventargs.RowIndex);
                                extDesk_DataGridViewLinkColumn.OpenExisting_Integer(id);
                            }
                        }
                        else if (extDesk_DataGridViewLinkColumn.OpenExisting != null)
                        {
                            // The same table-or-grid choice as the Integer branch, but this
                            // callback also receives the row index.
                            if (this.sqltable != null && this.sqltable.dataview != null)
                            {
                                this.sqltable.GetDataThruView(datagridviewcelleventargs.RowIndex);
                            }
                            useDescInteger = false;
                            if (this.sqltable != null && this.sqltable.dataview != null && extDesk_DataGridViewLinkColumn.OpenExisting_DescInteger != null)
                            {
                                useDescInteger = true;
                            }
                            if (useDescInteger)
                            {
                                ExtCore_DescInteger descint2 = extDesk_DataGridViewLinkColumn.OpenExisting_DescInteger;
                                int rowIndex2 = datagridviewcelleventargs.RowIndex;
                                ExtCore_SqlTable sqltable = this.sqltable;
                                object dataValueThruView2 = sqltable.GetDataValueThruView(descint2, rowIndex2);
                                int id = (int)dataValueThruView2;
                                extDesk_DataGridViewLinkColumn.OpenExisting(datagridviewcelleventargs.RowIndex, id);
                            }
                            else
                            {
                                object cellValue = this.GetCellValue(extDesk_DataGridViewLinkColumn.OpenExisting_ColumnReference, datagridviewcelleventargs.RowIndex);
                                int id;
                                // A string cell gives id 0, and an int cell gives its own value.
                                // Any other type, DBNull included, throws ExtCore_Exception. For
                                // example, "ABC" in row 4 leads to OpenExisting(4, 0).
                                if (cellValue is string)
                                {
                                    id = 0;
                                }
                                else
                                {
                                    if (!(cellValue is int))
                                    {
                                        throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS", "OnCellContentClick", 4463);
                                    }
                                    id = (int)cellValue;
                                }
                                extDesk_DataGridViewLinkColumn.OpenExisting(datagridviewcelleventargs.RowIndex, id);
                            }
                        }
                        else if (extDesk_DataGridViewLinkColumn.OpenExisting_TwoIntegers != null)
                        {
                            int firstId;
                            int secondId;
                            // When ApplID equals this particular value and a table is bound, both
                            // ids are read one column further right. For row 3 that means
                            // GetCellValue(1, 3) and GetCellValue(2, 3) instead of columns 0 and
                            // 1. In every other case the ids are read from columns 0 and 1.
                            if (context.global.ApplID == 41934)
                            {
                                if (this.sqltable == null)
                                {
                                    firstId = (int)this.GetCellValue(0, datagridviewcelleventargs.RowIndex);
                                    secondId = (int)this.GetCellValue(1, datagridviewcelleventargs.RowIndex);
                                }
                                else
                                {
                                    firstId = (int)this.GetCellValue(1, datagridviewcelleventargs.RowIndex);
                                    secondId = (int)this.GetCellValue(2, datagridviewcelleventargs.RowIndex);
                                }
                            }
                            else
                            {
                                firstId = (int)this.GetCellValue(0, datagridviewcelleventargs.RowIndex);
                                secondId = (int)this.GetCellValue(1, datagridviewcelleventargs.RowIndex);
                            }
                            extDesk_DataGridViewLinkColumn.OpenExisting_TwoIntegers(datagridviewcelleventargs.RowIndex, firstId, secondId);
                        }
                        else if (extDesk_DataGridViewLinkColumn.OpenExisting_Long != null)
                        {
                            // The cell must hold a boxed long, as in the button path.
                            long longId = (long)this.GetCellValue(extDesk_DataGridViewLinkColumn.OpenExisting_ColumnReference, datagridviewcelleventargs.RowIndex);
                            extDesk_DataGridViewLinkColumn.OpenExisting_Long(longId);
                        }
                        else if (extDesk_DataGridViewLinkColumn.OpenExisting_String != null)
                        {
                            // The cast accepts only a string or null. A DBNull value throws
                            // InvalidCastException.
                            string key = (string)this.GetCellValue(extDesk_DataGridViewLinkColumn.OpenExisting_ColumnReference, datagridviewcelleventargs.RowIndex);
                            extDesk_DataGridViewLinkColumn.OpenExisting_String(key);
                        }
                        else if (extDesk_DataGridViewLinkColumn.OpenExisting_Object != null)
                        {
                            object value = this.GetCellValue(extDesk_DataGridViewLinkColumn.OpenExisting_ColumnReference, datagridviewcelleventargs.RowIndex);
                            extDesk_DataGridViewLinkColumn.OpenExisting_Object(value);
                        }
                        else if (this.OpenExisting != null)
                        {
                            // This is the unit-level fallback, used when the column has no
                            // callback of its own. It uses sqltable without a null check, so this
                            // path needs a bound table. The id is taken from descintegerIdentity
                            // after GetDataThruView has run for the clicked row.
                            this.sqltable.GetDataThruView(datagridviewcelleventargs.RowIndex);
                            int id = this.sqltable.descintegerIdentity.Data;
                            this.OpenExisting(datagridviewcelleventargs.RowIndex, id);
                        }
                        return;
                    }
                    finally
                    {
                        // Runs on every exit from the link path, including exceptions, so the cell
                        // never stays drawn as in progress.
                        extDesk_DataGridViewLinkCell.LinkInProgress = false;
                        try
                        {
                            this.datagridview.InvalidateCell(extDesk_DataGridViewLinkCell);
                        }
                        catch (Exception)
                        {
                        }
                        // MultiSelect is restored only if it was turned off above. The clicked
                        // cell is then made current and its row reselected; failures there are
                        // ignored because the action has already run.
                        if (this.datagridview.MultiSelect != multiSelect)
                        {
                            this.datagridview.MultiSelect = multiSelect;
                            try
                            {
                                this.datagridview.CurrentCell = extDesk_DataGridViewLinkCell2;
                                this.datagridview.CurrentRow.Selected = true;
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // During a shutdown forced by a failed reconnect, the exception is passed on to
                // the caller instead of being handled here.
                if (context.global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                ExtCore_Util.ProcessException_Core(context, ex);
            }
            finally
            {
                // Cleared on every path, so the next click is not blocked.
                context.global.Processing = false;
            }
        }

        /// <summary>
        /// Supplies context menus. A column header can get the column's own menu, and a data cell
        /// is handed to CellContextMenuStripNeededEventHandler if one is set; otherwise no menu is
        /// shown.
        /// </summary>
        public void OnCellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs datagridviewcellmenustripneededeventargs)
        {
            try
            {
                // Row-header cells (column -1) never get a menu.
                if (datagridviewcellmenustripneededeventargs.ColumnIndex < 0)
                {
                    return;
                }
                // RowIndex -1 is the column header row. It gets the menu stored on the column
                // extension, but only when UseButton_GridColumnMenu equals this particular value
                // and the menu exists. SetMenuEnable is called before the menu is handed to the
                // grid.
                if (datagridviewcellmenustripneededeventargs.RowIndex < 0)
                {
                    DataGridViewColumn column = this.datagridview.GetColumn(datagridviewcellmenustripneededeventargs.ColumnIndex);
                    if (context.global.UseButton_GridColumnMenu == 53014 && ExtDesk_DataGridViewColumnExtensionMethods.GetExtension(column).Menu != null)
                    {
                        ExtDesk_DataGridViewColumnExtensionMethods.GetExtension(column).SetMenuEnable();
                        {
                            datagridviewcellmenustripneededeventargs.ContextMenuStrip = (ContextMenuStrip)ExtDesk_DataGridViewColumnExtensionMethods.GetExtension(column).Menu;
                        }
                    }
                    return;
                }
                this.datagridview.GetCell(datagridviewcellmenustripneededeventargs.ColumnIndex, datagridviewcellmenustripneededeventargs.RowIndex);
                // For data cells the menu is chosen by the assigned handler; if none is assigned,
                // the event args are left unchanged.
                if (this.CellContextMenuStripNeededEventHandler != null)
                {
                    this.CellContextMenuStripNeededEventHandler(sender, datagridviewcellmenustripneededeventargs);
                }
            }
            catch (Exception ex)
            {
                if (context.global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                ExtCore_Util.ProcessException_Core(context, ex);
            }
        }

        /// <summary>
        /// A CellFormatting delegate, when set, replaces the default formatting completely; the two
        /// are never combined.
        /// </summary>
        public void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs datagridviewcellformattingeventargs)
        {
            try
            {
                if (this.CellFormatting == null)
                {
                    this.OnCellFormattingDefault(sender, datagridviewcellformattingeventargs);
                }
                else
                {
                    this.CellFormatting(sender, datagridviewcellformattingeventargs);
                }
            }
            catch (Exception ex)
            {
                if (context.global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                ExtCore_Util.ProcessException_Core(context, ex);
            }
        }

        /// <summary>
        /// Default colouring. Editable cells are light green, except include checkbox columns.
        /// Read-only checkbox, decimal and text cells get their own default colours while the Edit
        /// button is missing or unchecked. Any read-only cell not handled that way falls through to
        /// the image-column layout step.
        /// </summary>
        private void OnCellFormattingDefault(object sender, DataGridViewCellFormattingEventArgs datagridviewcellformattingeventargs)
        {
            // Indices outside the grid, including the -1 used for headers, leave the style
            // unchanged.
            if (datagridviewcellformattingeventargs.RowIndex < 0 || datagridviewcellformattingeventargs.RowIndex >= this.datagridview.RowCount)
            {
            }
            else if (datagridviewcellformattingeventargs.ColumnIndex < 0 || datagridviewcellformattingeventargs.ColumnIndex >= this.datagridview.ColumnCount)
            {
            }
            else
            {
                DataGridViewCell cell = this.datagridview.GetCell(datagridviewcellformattingeventargs.ColumnIndex, datagridviewcellformattingeventargs.RowIndex);
                // The cell returned by GetCell must belong to the event's column. A mismatch is
                // tolerated only when the cell reports -1 for both its column and row index; then
                // nothing is formatted.
                if (cell.ColumnIndex != datagridviewcellformattingeventargs.ColumnIndex)
                {
                    if (cell.ColumnIndex != -1 || cell.RowIndex != -1)
                    {
                        // The message lists cell column, event column, cell row and event row. For
                        // example, a cell in column 2 returned for column 3, row 5 gives ": 2, 3,
                        // 5, 5".
                        string[] parts = new string[9]
                        {
                ": ",
                cell.ColumnIndex.ToString(),
                ", ",
                datagridviewcellformattingeventargs.ColumnIndex.ToString(),
                ", ",
                cell.RowIndex.ToString(),
                ", ",
                datagridviewcellformattingeventargs.RowIndex.ToString(),
                ""
                        };
                        throw new ExtCore_Exception(string.Concat(parts), "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS", "OnCellFormattingDefault", 4651);
                    }
                }
                else
                {
                    DataGridViewColumn column = this.datagridview.GetColumn(cell.ColumnIndex);
                    // Editable cells are highlighted light green. Include checkbox columns return
                    // first and keep the style they already have.
                    if (!cell.ReadOnly)
                    {
                        if (column is ExtDesk_DataGridViewCheckBoxColumn && ((ExtDesk_DataGridViewCheckBoxColumn)column).IncludeColumn)
                        {
                            return;
                        }
                        datagridviewcellformattingeventargs.CellStyle.BackColor = Color.LightGreen;
                    }
                    else
                    {
                        // Default colours apply when there is no Edit button or it is unchecked.
                        // While Edit is checked, read-only cells skip them and go on to the image
                        // step.
                        bool useDefaultColors = false;
                        if (toolstripbuttonEdit == null)
                        {
                            useDefaultColors = true;
                        }
                        else
                        {
                            if (!toolstripbuttonEdit.Checked)
                            {
                                useDefaultColors = true;
                            }
                        }
                        ExtDesk_DataGridViewCheckBoxCell extDesk_DataGridViewCheckBoxCell;
                        ExtDesk_DataGridViewDecimalCell extDesk_DataGridViewDecimalCell;
                        ExtDesk_DataGridViewTextBoxCell extDesk_DataGridViewTextBoxCell;
                        // For each cell type, a default colour is applied only if it is not
                        // Color.Empty, so an unset colour leaves the grid's style as it is. The
                        // return then skips the image step.
                        if (cell is ExtDesk_DataGridViewCheckBoxCell)
                        {
                            if (useDefaultColors)
                            {
                                extDesk_DataGridViewCheckBoxCell = (ExtDesk_DataGridViewCheckBoxCell)cell;
                                if (extDesk_DataGridViewCheckBoxCell.DefaultBackColor != Color.Empty)
                                {
                                    datagridviewcellformattingeventargs.CellStyle.BackColor = extDesk_DataGridViewCheckBoxCell.DefaultBackColor;
                                }
                                if (extDesk_DataGridViewCheckBoxCell.DefaultForeColor != Color.Empty)
                                {
                                    datagridviewcellformattingeventargs.CellStyle.ForeColor = extDesk_DataGridViewCheckBoxCell.DefaultForeColor;
                                }
                                return;
                            }
                        }
                        else if (cell is ExtDesk_DataGridViewDecimalCell)
                        {
                            if (useDefaultColors)
                            {
                                extDesk_DataGridViewDecimalCell = (ExtDesk_DataGridViewDecimalCell)cell;
                                if (extDesk_DataGridViewDecimalCell.DefaultBackColor != Color.Empty)
                                {
                                    datagridviewcellformattingeventargs.CellStyle.BackColor = extDesk_DataGridViewDecimalCell.DefaultBackColor;
                                }
                                if (extDesk_DataGridViewDecimalCell.DefaultForeColor != Color.Empty)
                                {
                                    datagridviewcellformattingeventargs.CellStyle.ForeColor = extDesk_DataGridViewDecimalCell.DefaultForeColor;
                                }
                                return;
                            }
                        }
                        else if (cell is ExtDesk_DataGridViewTextBoxCell && useDefaultColors)
                        {
                            extDesk_DataGridViewTextBoxCell = (ExtDesk_DataGridViewTextBoxCell)cell;
                            if (extDesk_DataGridViewTextBoxCell.DefaultBackColor != Color.Empty)
                            {
                                datagridviewcellformattingeventargs.CellStyle.BackColor = extDesk_DataGridViewTextBoxCell.DefaultBackColor;
                            }
                            if (extDesk_DataGridViewTextBoxCell.DefaultForeColor != Color.Empty)
                            {
                                datagridviewcellformattingeventargs.CellStyle.ForeColor = extDesk_DataGridViewTextBoxCell.DefaultForeColor;
                            }
                            return;
                        }
                        // The column is looked up again by the event's index, which equals
                        // cell.ColumnIndex here because the mismatch case was handled above. Image
                        // columns are switched to Zoom so images scale to fit the cell.
                        column = this.datagridview.GetColumn(datagridviewcellformattingeventargs.ColumnIndex);
                        if (column is ExtDesk_DataGridViewImageColumn)
                        {
                            ((ExtDesk_DataGridViewImageColumn)column).ImageLayout = DataGridViewImageCellLayout.Zoom;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Forwards an edited cell value to the callbacks for its column type, then raises
        /// UpdateEvent. Checkbox, decimal and combo-box columns match by is, so subclasses are
        /// included; text box columns must match the exact type. Each column's Processing flag
        /// stops the handler from re-entering when a callback writes to the same column.
        /// </summary>
        public void OnCellValueChanged(object sender, DataGridViewCellEventArgs datagridviewcelleventargs)
        {
            try
            {
                if (datagridviewcelleventargs.ColumnIndex < 0)
                {
                    return;
                }
                if (datagridviewcelleventargs.RowIndex < 0)
                {
                    return;
                }
                DataGridViewColumn dataGridViewColumn = this.datagridview.GetColumn(datagridviewcelleventargs.ColumnIndex);
                if (dataGridViewColumn is ExtDesk_DataGridViewCheckBoxColumn)
                {
                    ExtDesk_DataGridViewCheckBoxColumn processing = (ExtDesk_DataGridViewCheckBoxColumn)dataGridViewColumn;
                    // Setting a cell value from code raises CellValueChanged again, so while this
                    // column is being handled, any nested change on it is ignored.
                    if (processing.Processing)
                    {
                        return;
                    }
                    processing.Processing = true;
                    try
                    {
                        int rowIndex = datagridviewcelleventargs.RowIndex;
                        int columnIndex = datagridviewcelleventargs.ColumnIndex;
                        ExtDesk_DataGridViewCheckBoxCell extDesk_DataGridViewCheckBoxCell = (ExtDesk_DataGridViewCheckBoxCell)this.datagridview.GetCell(columnIndex, rowIndex);
                        // A null checkbox value is stored as false before the unboxing cast below.
                        // The CellValueChanged this raises is ignored because Processing is
                        // already set.
                        if (extDesk_DataGridViewCheckBoxCell.Value == null)
                        {
                            extDesk_DataGridViewCheckBoxCell.Value = false;
                        }
                        // Captured before any callback runs, so BoolChangedAfter gets the value at
                        // the moment of the edit even if an earlier callback changed the cell.
                        bool originalValue = (bool)extDesk_DataGridViewCheckBoxCell.Value;
                        // Callbacks run in a fixed order: unit BoolChanged, column BoolChanged,
                        // BoolChanged_Include, then BoolChangedAfter. All but the last read the
                        // cell's current value.
                        if (this.BoolChanged != null)
                        {
                            this.BoolChanged(rowIndex, columnIndex, (bool)extDesk_DataGridViewCheckBoxCell.Value);
                        }
                        if (processing.BoolChanged != null)
                        {
                            processing.BoolChanged(rowIndex, columnIndex, (bool)extDesk_DataGridViewCheckBoxCell.Value);
                        }
                        if (processing.BoolChanged_Include != null)
                        {
                            // The grid row index is used directly as the index into this.dataview,
                            // so grid rows and view rows must be in the same order.
                            DataRowView dataRowView = this.dataview[rowIndex];
                            DataRow dataRow = dataRowView.Row;
                            processing.BoolChanged_Include(dataRow, columnIndex, (bool)extDesk_DataGridViewCheckBoxCell.Value);
                        }
                        if (processing.BoolChangedAfter != null)
                        {
                            processing.BoolChangedAfter(rowIndex, columnIndex, originalValue);
                        }
                        // The summary total changes by one for each change, based on the cell's
                        // value after the callbacks. For example, a total of 4 becomes 5 when a
                        // box is ticked and 3 when one is cleared. The new value is written to the
                        // summary cell. Include columns are never totalled.
                        if (this.ShowSummary && !processing.IncludeColumn && ExtDesk_DataGridViewColumnExtensionMethods.GetExtension(dataGridViewColumn).ShowTotal == true)
                        {
                            if ((bool)extDesk_DataGridViewCheckBoxCell.Value)
                            {
                                ExtDesk_DataGridViewColumnExtensionMethods.GetExtension(dataGridViewColumn).intTotal++;
                            }
                            else
                            {
                                ExtDesk_DataGridViewColumnExtensionMethods.GetExtension(dataGridViewColumn).intTotal--;
                            }
                            ExtDesk_DataGridViewColumnExtensionMethods.GetExtension(dataGridViewColumn).datagridviewtextboxcellTotal.Value = ExtDesk_DataGridViewColumnExtensionMethods.GetExtension(dataGridViewColumn).intTotal;
                        }
                        if (this.UpdateEvent != null)
                        {
                            this.UpdateEvent();
                        }
                    }
                    finally
                    {
                        processing.Processing = false;
                    }
                }
                else if (dataGridViewColumn.GetType() == typeof(ExtDesk_DataGridViewTextBoxColumn))
                {
                    ExtDesk_DataGridViewTextBoxColumn processing2 = (ExtDesk_DataGridViewTextBoxColumn)dataGridViewColumn;
                    if (processing2.Processing)
                    {
                        return;
                    }
                    processing2.Processing = true;
                    try
                    {
                        string text = null;
                        int rowIndex2 = datagridviewcelleventargs.RowIndex;
                        int columnIndex = datagridviewcelleventargs.ColumnIndex;
                        object value = ((ExtDesk_DataGridViewTextBoxCell)this.datagridview.GetCell(columnIndex, rowIndex2)).Value;
                        // DBNull is read as empty text, but no TextChanged callback fires for it.
                        // Only string, decimal and int values reach the callbacks; any other type
                        // goes straight to UpdateEvent.
                        if (value == DBNull.Value)
                        {
                            text = "";
                        }
                        else if (value is string)
                        {
                            text = (string)value;
                            // Only trailing whitespace is removed, so "abc  " is reported as "abc"
                            // while leading spaces are kept.
                            text = text.TrimEnd();
                            if (this.TextChanged != null)
                            {
                                this.TextChanged(rowIndex2, columnIndex, text);
                            }
                            if (processing2.TextChanged != null)
                            {
                                processing2.TextChanged(rowIndex2, columnIndex, text);
                            }
                        }
                        else if (value is decimal)
                        {
                            decimal decimalValue = (decimal)value;
                            // The text comes from ToString with the current culture, so 1.5m can
                            // come out as "1,5" on a culture that uses a decimal comma.
                            text = decimalValue.ToString();
                            if (this.TextChanged != null)
                            {
                                this.TextChanged(rowIndex2, columnIndex, text);
                            }
                            if (processing2.TextChanged != null)
                            {
                                processing2.TextChanged(rowIndex2, columnIndex, text);
                            }
                        }
                        else if (value is int)
                        {
                            int intValue = (int)value;
                            text = intValue.ToString();
                            if (this.TextChanged != null)
                            {
                                this.TextChanged(rowIndex2, columnIndex, text);
                            }
                            if (processing2.TextChanged != null)
                            {
                                processing2.TextChanged(rowIndex2, columnIndex, text);
                            }
                        }
                        if (this.UpdateEvent != null)
                        {
                            this.UpdateEvent();
                        }
                    }
                    finally
                    {
                        processing2.Processing = false;
                    }
                }
                else if (dataGridViewColumn is ExtDesk_DataGridViewDecimalColumn)
                {
                    ExtDesk_DataGridViewDecimalColumn extDesk_DataGridViewDecimalColumn = (ExtDesk_DataGridViewDecimalColumn)dataGridViewColumn;
                    if (extDesk_DataGridViewDecimalColumn.Processing)
                    {
                        return;
                    }
                    extDesk_DataGridViewDecimalColumn.Processing = true;
                    try
                    {
                        decimal decimalValue;
                        string text;
                        int rowIndex3 = datagridviewcelleventargs.RowIndex;
                        int columnIndex2 = datagridviewcelleventargs.ColumnIndex;
                        object value2 = ((ExtDesk_DataGridViewDecimalCell)this.datagridview.GetCell(columnIndex2, rowIndex3)).Value;
                        // A DBNull or non-decimal value fires no DecimalChanged callback;
                        // UpdateEvent is still raised after the checks.
                        if (value2 == DBNull.Value)
                        {
                            text = "";
                        }
                        else if (value2 is decimal)
                        {
                            decimalValue = (decimal)value2;
                            if (this.DecimalChanged != null)
                            {
                                this.DecimalChanged(rowIndex3, columnIndex2, decimalValue);
                            }
                            if (extDesk_DataGridViewDecimalColumn.DecimalChanged != null)
                            {
                                extDesk_DataGridViewDecimalColumn.DecimalChanged(rowIndex3, columnIndex2, decimalValue);
                            }
                        }
                        if (this.UpdateEvent != null)
                        {
                            this.UpdateEvent();
                        }
                    }
                    finally
                    {
                        extDesk_DataGridViewDecimalColumn.Processing = false;
                    }
                }
                else if (dataGridViewColumn is ExtDesk_DataGridViewComboBoxColumn)
                {
                    // Combo-box changes go only to the column's ObjectValueChanged, with the raw
                    // cell value; there is no unit-level callback for them.
                    ExtDesk_DataGridViewComboBoxColumn processingIndex = (ExtDesk_DataGridViewComboBoxColumn)dataGridViewColumn;
                    if (processingIndex.Processing)
                    {
                        return;
                    }
                    processingIndex.Processing = true;
                    try
                    {
                        int rowIndex4 = datagridviewcelleventargs.RowIndex;
                        int columnIndex3 = datagridviewcelleventargs.ColumnIndex;
                        object value3 = ((ExtDesk_DataGridViewComboBoxCell)this.datagridview.GetCell(columnIndex3, rowIndex4)).Value;
                        if (processingIndex.ObjectValueChanged != null)
                        {
                            processingIndex.ObjectValueChanged(rowIndex4, columnIndex3, value3);
                        }
                        if (this.UpdateEvent != null)
                        {
                            this.UpdateEvent();
                        }
                    }
                    finally
                    {
                        processingIndex.Processing = false;
                    }
                }
            }
            catch (Exception pe)
            {
                // Same rule as the other handlers: rethrow during a forced shutdown, otherwise
                // report the error and go on.
                if (context.global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                ExtCore_Util.ProcessException_Core(context, pe);
            }
        }

        public void OnCellValuePushed(object sender, DataGridViewCellValueEventArgs datagridviewcellvalueeventargs)
        {
        }

        public void OnClickApply(object sender, EventArgs eventargs)
        {
            this.ActionApply();
        }

        /// <summary>
        /// Opens the assign-default dialog with the unit's format header and location and the table
        /// id. It reads sqltable.TableId, so a bound table is required.
        /// </summary>
        public void OnClickAssignDefault(object sender, EventArgs evArgs)
        {
            ExtDesk_Compact_FormatAssignDefault extDesk_Compact_FormatAssignDefault = new ExtDesk_Compact_FormatAssignDefault(context, this);
            extDesk_Compact_FormatAssignDefault.FormatHeaderId = this.FormatHeaderId;
            extDesk_Compact_FormatAssignDefault.TableId = this.sqltable.TableId;
            extDesk_Compact_FormatAssignDefault.LocationId = this.LocationId;
            extDesk_Compact_FormatAssignDefault.LaunchAsModalDialog();
        }

        public void OnClickAssignGlobalDefault(object sender, EventArgs eventargs)
        {
        }

        public void OnClickAssignPersonalDefault(object sender, EventArgs eventargs)
        {
        }

        /// <summary>
        /// A pivot table gets a modeless chart built here, with one series per column and per
        /// column-total descriptor. Any other table opens the modal create-chart dialog, whose
        /// resources are freed once it closes.
        /// </summary>
        public void OnClickChart(object sender, EventArgs evArgs)
        {
            if (!(this.sqltable is ExtCore_SqlTable_Pivot))
            {
                ExtDesk_Compact_CreateChart extDesk_Compact_CreateChart = new ExtDesk_Compact_CreateChart(context, this);
                extDesk_Compact_CreateChart.datagridunit = this;
                extDesk_Compact_CreateChart.sqltable = this.sqltable;
                extDesk_Compact_CreateChart.LaunchAsModalDialog();
                extDesk_Compact_CreateChart.FreeResources();
            }
            else
            {
                ExtCore.ExtCore_SqlTable_Pivot extCore_SqlTable_Pivot = (ExtCore.ExtCore_SqlTable_Pivot)this.sqltable;
                ExtDesk_Chart extDesk_Chart = new ExtDesk_Chart(context);
                ExtDesk_ChartArea extDesk_ChartArea = new ExtDesk_ChartArea(context, "My Chart");
                // The pivot chart uses a 3D area with realistic lighting. An X interval of 1 puts
                // a label on every row category.
                extDesk_ChartArea.BackColor = SystemColors.GradientInactiveCaption;
                extDesk_ChartArea.Area3DStyle.Enable3D = true;
                extDesk_ChartArea.Area3DStyle.LightStyle = System.Windows.Forms.DataVisualization.Charting.LightStyle.Realistic;
                extDesk_ChartArea.AxisX.Interval = 1.0;
                // Y labels use thousands separators, so 1234567 shows as "1,234,567". With this
                // all-# pattern, a value of 0 formats as an empty label.
                extDesk_ChartArea.AxisY.LabelStyle.Format = "###,###,###";
                extDesk_Chart.ChartAreas.Add(extDesk_ChartArea);
                extDesk_Chart.AddLegend("Legend");
                ExtDesk_Compact_Chart extDesk_Compact_Chart = new ExtDesk_Compact_Chart(context, this);
                extDesk_Compact_Chart.chart = extDesk_Chart;
                extDesk_Compact_Chart.sqltable = extCore_SqlTable_Pivot;
                extDesk_Compact_Chart.arraylistRowDescriptors = extCore_SqlTable_Pivot.RowLabelDescriptors;
                extDesk_Compact_Chart.Prepare();
                extDesk_Compact_Chart.SetWindowTitle("Chart - " + this.CaptionText);
                // Data columns are added before total columns. Each series also gets a checked
                // menu item, and its Tag2 holds the chart series built for the same descriptor,
                // with hyphens removed from the label.
                for (int i = 0; i < extCore_SqlTable_Pivot.ColumnDescriptors.Count; i++)
                {
                    ExtCore.ExtCore_DescObj extCore_DescObj = extCore_SqlTable_Pivot.ColumnDescriptors[i];
                    string descobjDisplayLabel = extCore_DescObj.GetDisplayLabelWithoutHyphens();
                    ExtDesk_ToolStripMenuItem extDesk_ToolStripMenuItem = extDesk_Compact_Chart.AddSeries(descobjDisplayLabel, extCore_DescObj);
                    extDesk_ToolStripMenuItem.Checked = true;
                    extDesk_ToolStripMenuItem.Tag2 = extDesk_Chart.AddSeries(descobjDisplayLabel, this.sqltable, extCore_SqlTable_Pivot.RowLabelDescriptors, extCore_DescObj);
                }
                for (int i = 0; i < extCore_SqlTable_Pivot.ColumnTotalDescriptors.Count; i++)
                {
                    ExtCore.ExtCore_DescObj extCore_DescObj2 = extCore_SqlTable_Pivot.ColumnTotalDescriptors[i];
                    string descobjDisplayLabel2 = extCore_DescObj2.GetDisplayLabelWithoutHyphens();
                    ExtDesk_ToolStripMenuItem extDesk_ToolStripMenuItem = extDesk_Compact_Chart.AddSeries(descobjDisplayLabel2, extCore_DescObj2);
                    extDesk_ToolStripMenuItem.Checked = true;
                    extDesk_ToolStripMenuItem.Tag2 = extDesk_Chart.AddSeries(descobjDisplayLabel2, this.sqltable, extCore_SqlTable_Pivot.RowLabelDescriptors, extCore_DescObj2);
                }
                extDesk_Compact_Chart.CompleteSeriesMenu();
                extDesk_Compact_Chart.StartPosition = FormStartPosition.Manual;
                // The window is placed 300 pixels right of and 100 below the panel's screen
                // position, then kept on the primary screen. For example, on a screen whose right
                // edge is at 1920, with an 800-pixel-wide chart and X at 1300: 2100 > 1880, so X
                // becomes 1080.
                System.Drawing.Point point = Parent.PointToScreen(Location);
                point.X += 300;
                point.Y += 100;
                System.Drawing.Rectangle bounds = Screen.PrimaryScreen.Bounds;
                if (point.X + extDesk_Compact_Chart.Width > bounds.Right - 40)
                {
                    point.X = bounds.Right - 40 - extDesk_Compact_Chart.Width;
                    // If the chart is wider than the space left by the right margin, X is held at
                    // 50 and the window may still run off the right edge.
                    if (point.X < 50)
                    {
                        point.X = 50;
                    }
                }
                if (point.Y + extDesk_Compact_Chart.Height > bounds.Bottom - 80)
                {
                    // Moves the window up so its bottom sits 90 pixels above the screen bottom.
                    // For example, bottom 1080, height 600 and Y 700 give 1300 > 1000, so Y
                    // becomes 390. Y has no lower limit, so a very tall chart can start above the
                    // top of the screen.
                    point.Y = bounds.Bottom - 80 - extDesk_Compact_Chart.Height - 10;
                }
                extDesk_Compact_Chart.StartLocation = point;
                extDesk_Compact_Chart.LaunchAsModelessDialog();
            }
        }

        /// <summary>
        /// Opens the pivot dialog already set to count rows by one column. The menu item's Tag must
        /// hold the grid column, and the column must match a selected descriptor of sqltable or
        /// ExtCore_Exception is thrown.
        /// </summary>
        public void OnClickCount(object sender, EventArgs evArgs)
        {
            ExtDesk_ToolStripMenuItem extDesk_ToolStripMenuItem = (ExtDesk_ToolStripMenuItem)sender;
            DataGridViewColumn dataGridViewColumn = (DataGridViewColumn)extDesk_ToolStripMenuItem.Tag;
            ExtDesk_Compact_CreatePivotTable extDesk_Compact_CreatePivotTable = new ExtDesk_Compact_CreatePivotTable(context, this.frmParent);
            extDesk_Compact_CreatePivotTable.sqltableCurrent = this.sqltable;
            extDesk_Compact_CreatePivotTable.datagridunitOwner = this;
            extDesk_Compact_CreatePivotTable.Prepare();
            ExtCore.ExtCore_DescObj extCore_DescObj = this.sqltable.FindSelectedColumnByGridColName(dataGridViewColumn.Name);
            if (extCore_DescObj == null)
            {
                throw new ExtCore.ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS", "OnClickCount", 5157);
            }
            int itemIndex;
            // The descriptor's row-header item is checked both on the item and through
            // SetItemChecked at its index. Count is switched on, the Data tab is shown and locked,
            // and AutoProcess is set before the modal launch.
            ExtDesk_ListBoxItem extDesk_CheckedListPanelItem = extDesk_Compact_CreatePivotTable.checkedlistpanelRowHeader.FindItemByTag(extCore_DescObj, out itemIndex);
            extDesk_CheckedListPanelItem.Checked = true;
            extDesk_Compact_CreatePivotTable.checkedlistpanelRowHeader.SetItemChecked(itemIndex, true);
            extDesk_Compact_CreatePivotTable.ctlIncludeCount.Checked = true;
            extDesk_Compact_CreatePivotTable.tabcontrol.SelectedTab = extDesk_Compact_CreatePivotTable.tabpageData;
            extDesk_Compact_CreatePivotTable.tabcontrol.Enabled = false;
            extDesk_Compact_CreatePivotTable.Text = "Count by " + dataGridViewColumn.HeaderText;
            extDesk_Compact_CreatePivotTable.AutoProcess = true;
            extDesk_Compact_CreatePivotTable.LaunchAsModalDialog();
            extDesk_Compact_CreatePivotTable.FreeResources();
        }

        /// <summary>
        /// Writes grid, header and summary heights to the console. Panel, splitter and summary
        /// heights are written only when ShowSummary is on, as those controls are used only then.
        /// </summary>
        public void OnClickDebug(object sender, EventArgs evArgs)
        {
            ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc("OnClickDebug", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS", 5173) + " - ColumnHeadersHeight = " + this.datagridview.ColumnHeadersHeight);
            ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc("OnClickDebug", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS", 5174) + " - PreferredSummaryHeight = " + this.PreferredSummaryHeight);
            ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc("OnClickDebug", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS", 5175) + " - datagridview.Height = " + this.datagridview.Height);
            if (this.ShowSummary)
            {
                ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc("OnClickDebug", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS", 5179) + " - panelBody.Height = " + this.panelBody.Height);
                ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc("OnClickDebug", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS", 5180) + " - splitter.Height = " + this.splitter.Height);
                ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc("OnClickDebug", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS", 5181) + " - datagridviewSummary.Height = " + this.datagridviewSummary.Height);
            }
        }

        public void OnClickDelete(object sender, EventArgs evArgs)
        {
            this.ActionDelete();
        }

        /// <summary>
        /// Edits the derivation SQL of the column named by the menu item's Tag. A column missing
        /// from the table's selected columns throws. A column that does not allow derivation
        /// updates shows an error and stops.
        /// </summary>
        public void OnClickDerivation(object sender, EventArgs evArgs)
        {
            ExtDesk_Compact_Derivation extDesk_Compact_Derivation = null;
            ExtDesk_ToolStripMenuItem extDesk_ToolStripMenuItem = (ExtDesk_ToolStripMenuItem)sender;
            DataGridViewColumn dataGridViewColumn = (DataGridViewColumn)extDesk_ToolStripMenuItem.Tag;
            ExtCore.ExtCore_DescObj extCore_DescObj = this.sqltable.FindSelectedColumnByGridColName(dataGridViewColumn.Name);
            if (extCore_DescObj == null)
            {
                throw new ExtCore.ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridUnit\\ExtDesk_DataGridUnit.CS", "OnClickDerivation", 5203);
            }
            if (!extCore_DescObj.AllowDerivationUpdate)
            {
                ExtCore_Util.DisplayError(context, "Sorry, this column does not support the updating of its derivation SQL.");
                return;
            }
            extDesk_Compact_Derivation = new ExtDesk_Compact_Derivation(context, this);
            extDesk_Compact_Derivation.SQLText = extCore_DescObj.Derivation;
            extDesk_Compact_Derivation.descobj = extCore_DescObj;
            extDesk_Compact_Derivation.sqltableBase = this.sqltable;
            // The dialog starts with the current derivation. The descriptor is updated only when
            // it closes with OK, and the finally frees the dialog whether it was accepted or
            // cancelled.
            DialogResult dialogResult = extDesk_Compact_Derivation.LaunchAsModalDialog();
            try
            {
                if (dialogResult != DialogResult.OK)
                {
                    return;
                }
                extCore_DescObj.Derivation = extDesk_Compact_Derivation.SQLText;
            }
            finally
            {
                extDesk_Compact_Derivation.FreeResources();
            }
        }
    }
}
