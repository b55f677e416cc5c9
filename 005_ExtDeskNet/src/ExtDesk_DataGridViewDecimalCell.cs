/*
 * A grid cell for decimal values. When editing begins it sets up the grid's editing control, an
 * ExtDesk_DecimalBox, with the owning column's decimal positions and allows negative values. When
 * painting it can swap the number for whatever the column's decimal translator returns. The cell
 * finds its column through the grid's Columns collection by ColumnIndex, so it has to sit in an
 * ExtDesk_DataGridViewDecimalColumn or the cast throws. Paint errors are handed to
 * ExtCore_Util.ProcessException, unless the global shutdown flag is set, in which case they
 * propagate.
 */
using ExtCore;

using System;
using System.Drawing;
using System.Windows.Forms;

namespace ExtDeskNet
{
    public class ExtDesk_DataGridViewDecimalCell : DataGridViewTextBoxCell
    {
        public ExtCore_Context context { get; set; }

        public Color DefaultBackColor = Color.Empty;

        public Color DefaultForeColor = Color.Empty;

        /// <summary>
        /// Rows added from the grid's new-row line start at zero.
        /// </summary>
        public override object DefaultNewRowValue => 0;

        /// <summary>
        /// When editing begins, the grid creates or reuses a control of this type and then calls
        /// InitializeEditingControl on the cell being edited.
        /// </summary>
        public override Type EditType => typeof(ExtDesk_DataGridViewDecimalEditingControl);

        public ExtDesk_DataGridViewDecimalCell(ExtCore_Context context)
        {
            this.context = context;
        }

        public ExtDesk_DataGridViewDecimalCell()
        {
        }

        /// <summary>
        /// The base clone copies only base-cell state, so context is copied here. Every row's cell
        /// is cloned from the column's template and needs the context that Paint's error handling
        /// reads.
        /// </summary>
        public override object Clone()
        {
            ExtDesk_DataGridViewDecimalCell obj;
            obj = (ExtDesk_DataGridViewDecimalCell)base.Clone();
            obj.context = context;
            return obj;
        }

        /// <summary>
        /// Looks the column up by ColumnIndex; the cast throws InvalidCastException if that column
        /// is of another type.
        /// </summary>
        public ExtDesk_DataGridViewDecimalColumn GetDataGridViewDecimalColumn()
        {
            return (ExtDesk_DataGridViewDecimalColumn)OwningColumn.DataGridView.Columns[ColumnIndex];
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle datagridviewcellstyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, datagridviewcellstyle);
            // The same editing control is viewed twice. As the grid editing-control type it
            // receives CompleteInitialization, and as ExtDesk_DecimalBox it receives the decimal
            // settings below.
            ExtDesk_DataGridViewDecimalEditingControl ExtDesk_DataGridViewDecimalEditingControl = (ExtDesk_DataGridViewDecimalEditingControl)DataGridView.EditingControl;
            ExtDesk_DataGridViewDecimalEditingControl.CompleteInitialization(context, null);
            ExtDesk_DecimalBox ExtDesk_DecimalBox = (ExtDesk_DecimalBox)OwningColumn.DataGridView.EditingControl;
            ExtDesk_DataGridViewDecimalColumn extDesk_DataGridViewDecimalColumn;
            extDesk_DataGridViewDecimalColumn = GetDataGridViewDecimalColumn();
            // Decimal positions are read from the column at every edit start, so a change on the
            // column applies to the next edit. The -1 check runs after the assignment, so a column
            // still at -1 makes editing fail with ExtCore_Exception.
            ExtDesk_DecimalBox.DecimalPositions = extDesk_DataGridViewDecimalColumn.DecimalPositions;
            ExtDesk_DecimalBox.AllowNegative = true;
            if (ExtDesk_DecimalBox.DecimalPositions == -1)
            {
                throw new ExtCore_Exception("\nDecimalPositions == -1 and has not been set for editing.", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridView\\ExtDesk_DataGridViewDecimalCell.CS", "InitializeEditingControl", 82);
            }
        }

        protected override void Paint(Graphics graphics, Rectangle rclClipBounds, Rectangle rclCellBounds, int intRow, DataGridViewElementStates datagridviewelementstates, object objValue, object objValueFormatted, string strError, DataGridViewCellStyle datagridviewcellstyle, DataGridViewAdvancedBorderStyle datagridviewadvancedborderstyle, DataGridViewPaintParts datagridviewpaintparts)
        {
            try
            {
                ExtDesk_DataGridViewDecimalColumn extDesk_DataGridViewDecimalColumn;
                extDesk_DataGridViewDecimalColumn = GetDataGridViewDecimalColumn();
                // DBNull and non-decimal values skip translation and are painted as the grid
                // formatted them.
                if (!(objValue is System.DBNull))
                {
                    if (objValue is decimal)
                    {
                        if (extDesk_DataGridViewDecimalColumn.TranslateDecimalEvent != null)
                        {
                            // Both the raw and the formatted value are replaced, so base.Paint
                            // draws whatever the translator returns instead of the number.
                            objValue = extDesk_DataGridViewDecimalColumn.TranslateDecimalEvent((decimal)objValue);
                            objValueFormatted = objValue;
                        }
                    }
                }
                base.Paint(graphics, rclClipBounds, rclCellBounds, intRow, datagridviewelementstates, objValue, objValueFormatted, strError, datagridviewcellstyle, datagridviewadvancedborderstyle, datagridviewpaintparts);
            }
            catch (Exception ex)
            {
                // With the shutdown flag set, the exception is rethrown with its original stack.
                // Otherwise it goes to ProcessException and Paint returns normally.
                if (context.global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                ExtCore_Util.ProcessException(context, ex);
            }
        }
    }
}
