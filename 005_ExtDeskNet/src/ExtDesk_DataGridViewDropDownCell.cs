/*
 * A grid cell whose stored value is an integer id. A combo box shows it while editing, and an
 * optional translator supplies the text shown while painting. InitializeEditingControl passes the
 * cell's id to the ExtDesk_ComboBox editing control, which selects the matching item. The control
 * returns the chosen id, and ParseFormattedValue turns it back into the cell's int value through
 * its string form. Paint keeps the stored id and swaps only the displayed text. Like the decimal
 * cell, it rethrows paint errors only when the shutdown flag is set.
 */
using ExtCore;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ExtDeskNet
{
    public class ExtDesk_DataGridViewDropDownCell : DataGridViewTextBoxCell
    {
        public ExtCore_Context context { get; set; }

        public Color DefaultBackColor = Color.Empty;

        public Color DefaultForeColor = Color.Empty;

        private ExtDesk_ComboBox _combobox;

        /// <summary>
        /// New rows start with id zero.
        /// </summary>
        public override object DefaultNewRowValue => 0;

        public override Type EditType => typeof(ExtDesk_DataGridViewDropDownEditingControl);

        /// <summary>
        /// The getter always reports int, whatever was assigned; the setter still passes the value
        /// to the base.
        /// </summary>
        public override Type ValueType
        {
            get
            {
                return typeof(int);
            }
            set
            {
                base.ValueType = value;
            }
        }

        public ExtDesk_DataGridViewDropDownCell(ExtCore_Context context)
        {
            this.context = context;
        }

        public ExtDesk_DataGridViewDropDownCell()
        {
        }

        /// <summary>
        /// The base clone copies only base-cell state, so context is copied for the editing and
        /// paint code below.
        /// </summary>
        public override object Clone()
        {
            ExtDesk_DataGridViewDropDownCell obj;
            obj = (ExtDesk_DataGridViewDropDownCell)base.Clone();
            obj.context = context;
            return obj;
        }

        public ExtDesk_DataGridViewDropDownColumn GetDataGridViewDropDownColumn()
        {
            // Finds the column by ColumnIndex; the cast throws if that column is not the dropdown
            // column type.
            return (ExtDesk_DataGridViewDropDownColumn)DataGridView.Columns[ColumnIndex];
        }

        public override void InitializeEditingControl(
            int rowIndex,
            object initialFormattedValue,
            DataGridViewCellStyle datagridviewcellstyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, datagridviewcellstyle);
            // The grid's editing control must derive from ExtDesk_ComboBox. It is completed with
            // this cell's context and kept in _combobox.
            ExtDesk_ComboBox combobox = (ExtDesk_ComboBox)DataGridView.EditingControl;
            combobox.CompleteInitialization(context, null);
            _combobox = combobox;
            // Only a non-null int Value is accepted: OriginalValue records the id and SetIndex_Id
            // selects the matching item, so Value 4 selects the item whose id is 4. Null or any
            // other type, such as DBNull or a string, falls through to the ExtCore_Exception
            // below.
            if (Value != null)
            {
                if (Value.GetType() == typeof(int))
                {
                    combobox.OriginalValue = (int)Value;
                    combobox.SetIndex_Id((int)Value);
                    return;
                }
            }
            throw new ExtCore_Exception(null, "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridView\\ExtDesk_DataGridViewDropDownCell.cs", "InitializeEditingControl", 98);
        }

        protected override void Paint(
            Graphics graphics,
            Rectangle rclClipBounds,
            Rectangle rclCellBounds,
            int intRow,
            DataGridViewElementStates datagridviewelementstates,
            object objValue,
            object objValueFormatted,
            string strError,
            DataGridViewCellStyle datagridviewcellstyle,
            DataGridViewAdvancedBorderStyle datagridviewadvancedborderstyle,
            DataGridViewPaintParts datagridviewpaintparts)
        {
            try
            {
                ExtDesk_DataGridViewDropDownColumn extDesk_DataGridViewDropDownColumn;
                extDesk_DataGridViewDropDownColumn = GetDataGridViewDropDownColumn();
                if (!(objValue is System.DBNull))
                {
                    if (objValue is int)
                    {
                        if (extDesk_DataGridViewDropDownColumn.TranslateIntegerEvent != null)
                        {
                            // Only the formatted value changes, so the cell keeps its int id while
                            // the translator's text is drawn. Without a translator the number
                            // itself is shown.
                            objValueFormatted = extDesk_DataGridViewDropDownColumn.TranslateIntegerEvent((int)objValue);
                        }
                    }
                    else if (objValue is string)
                    {
                        // A string value is only reported on the console and is painted unchanged.
                        Console.WriteLine(ExtCore_Debug.GetSourceLoc("Paint", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridView\\ExtDesk_DataGridViewDropDownCell.cs", 126) + " - objValue is String");
                    }
                }
                base.Paint(graphics, rclClipBounds, rclCellBounds, intRow, datagridviewelementstates, objValue, objValueFormatted, strError, datagridviewcellstyle, datagridviewadvancedborderstyle, datagridviewpaintparts);
            }
            catch (Exception ex)
            {
                // Rethrows during shutdown; otherwise the error goes to ProcessException and
                // painting returns.
                if (context.global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                ExtCore_Util.ProcessException(context, ex);
            }
        }

        public override object ParseFormattedValue(
            object formattedValue,
            DataGridViewCellStyle cellStyle,
            TypeConverter formattedValueTypeConverter,
            TypeConverter valueTypeConverter)
        {
            // The editing control's formatted value is an int id. Turning it into a string first
            // lets the base parse it with the type converters into the cell's int ValueType, so 7
            // becomes "7" and then 7 again. A null formatted value throws here.
            return base.ParseFormattedValue(formattedValue.ToString(), cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }
    }
}
