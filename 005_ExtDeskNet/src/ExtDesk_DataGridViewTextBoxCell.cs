/*
 * A text cell that rewrites its value just before painting, using translator callbacks held by its
 * owning column. Paint chooses at most one translation path in a fixed order: the integer
 * translator, then the long translator, then decimal values, then the string translator. DBNull
 * values skip translation entirely. Translation cast errors are replaced by visible error text in
 * the cell. The column's SetCellStyle callback may then restyle the cell before the base class
 * paints the possibly replaced value. Any other error goes to the core exception handler unless a
 * shutdown after a failed reconnect is under way.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;
using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_DataGridViewTextBoxCell : DataGridViewTextBoxCell
    {
        public char ch;
        public KeyEventArgs KeyEventArgs;
        public Keys negativeSignKey;
        public NumberFormatInfo numberFormatInfo;
        protected object _OriginalValue;
        public ExtCore_Context context { get; set; }
        public object formattedValue;
        public string negativeSignStr;

        public object OriginalValue
        {
            get { return _OriginalValue; }
            set { _OriginalValue = value; }
        }

        public Color DefaultBackColor = Color.Empty;
        public Color DefaultForeColor = Color.Empty;

        public ExtDesk_DataGridViewTextBoxCell(ExtCore_Context context)
        {
            this.context = context;
        }
        public ExtDesk_DataGridViewTextBoxCell()
        {
        }

        /// <summary>
        /// The copy receives the same context and original value as this cell.
        /// </summary>
        public override object Clone()
        {
            ExtDesk_DataGridViewTextBoxCell datagridviewtextboxcell;
            datagridviewtextboxcell = (ExtDesk_DataGridViewTextBoxCell)base.Clone();
            datagridviewtextboxcell.context = context;
            datagridviewtextboxcell._OriginalValue = _OriginalValue;
            return datagridviewtextboxcell;
        }
        public ExtDesk_DataGridViewTextBoxColumn GetDataGridViewTextBoxColumn()
        {
            // The owning column is looked up by ColumnIndex in the grid's column list, so the cell
            // must belong to a grid and its column must be an ExtDesk_DataGridViewTextBoxColumn.
            return (ExtDesk_DataGridViewTextBoxColumn)DataGridView.Columns[ColumnIndex];
        }
        protected override void Paint(Graphics graphics, Rectangle rclClipBounds, Rectangle rclCellBounds,
            int intRow, DataGridViewElementStates datagridviewelementstates, object objValue, object objValueFormatted, string strError,
            DataGridViewCellStyle datagridviewcellstyle, DataGridViewAdvancedBorderStyle datagridviewadvancedborderstyle, DataGridViewPaintParts datagridviewpaintparts)
        {
            int intInteger;
            Type typeWork;

            try
            {
                ExtDesk_DataGridViewTextBoxColumn tbcol;

                tbcol = GetDataGridViewTextBoxColumn();

                // A DBNull value skips every translator and goes straight to styling and the base
                // paint.
                if (!(objValue is System.DBNull))
                {
                    // When the integer translator is set it takes priority, whatever the value's
                    // type; a null value is shown as the literal text "<null>".
                    if (tbcol.TranslateIntegerEvent != null)
                    {
                        try
                        {
                            if (objValue == null)
                            {
                                objValue = "<null>";
                                objValueFormatted = objValue;
                            }
                            else
                            {
                                // Byte and short values are widened; anything else must be a boxed
                                // int. If it is not, the catch shows the type name, so a long
                                // value displays "... objvalue type = System.Int64".
                                if (objValue is byte)
                                {
                                    intInteger = Convert.ToInt32((byte)objValue);
                                }
                                else if (objValue is short)
                                {
                                    intInteger = Convert.ToInt32((short)objValue);
                                }
                                else
                                {
                                    intInteger = (int)objValue;
                                }
                                objValue = tbcol.TranslateIntegerEvent(intInteger);
                                objValueFormatted = objValue;
                            }
                        }
                        catch (Exception)
                        {
                            typeWork = objValue.GetType();
                            objValue = "Cast (to int) error in ExtDesk_DataGridViewTextBoxCell.Paint, objvalue type = " + typeWork.ToString();
                            objValueFormatted = objValue;
                        }
                    }
                    else if (tbcol.TranslateLongEvent != null)
                    {
                        try
                        {
                            // Unboxing requires a boxed long here; any other type, including int,
                            // produces the long cast error text.
                            objValue = tbcol.TranslateLongEvent((long)objValue);
                            objValueFormatted = objValue;
                        }
                        catch (Exception)
                        {
                            objValue = "Cast (to long) error in ExtDesk_DataGridViewTextBoxCell.Paint";
                            objValueFormatted = objValue;
                        }
                    }



                    else if (objValue is decimal)
                    {
                        if (tbcol.TranslateDecimalEvent != null)
                        {
                            try
                            {
                                objValue = tbcol.TranslateDecimalEvent((decimal)objValue);
                                objValueFormatted = objValue;
                            }
                            catch (Exception)
                            {
                                objValue = "Cast (to decimal) error in ExtDesk_DataGridViewTextBoxCell.Paint";
                                objValueFormatted = objValue;
                            }
                        }
                        // The zero test runs on the value after any translation. A zero, such as
                        // 0.00, blanks only the formatted text while the value itself is kept.
                        if (tbcol.SuppressZeroValue)
                        {
                            if ((decimal)objValue == 0)
                            {
                                objValueFormatted = "";
                            }
                        }
                    }
                    else if (tbcol.TranslateStringEvent != null)
                    {
                        // The string translator applies only to values that are not decimal; the
                        // value must be a string or null, or this cast throws into the outer
                        // handler.
                        objValue = tbcol.TranslateStringEvent((string)objValue);
                        objValueFormatted = objValue;
                    }

                } // not DBNull
                ExtDesk_DataGridViewTextBoxColumn datagridviewtextboxcell;
                datagridviewtextboxcell = (ExtDesk_DataGridViewTextBoxColumn)OwningColumn;
                // The column's style callback runs on every paint, after translation and just
                // before the base paint.
                if (datagridviewtextboxcell.SetCellStyle != null)
                {
                    datagridviewtextboxcell.SetCellStyle(this);
                }
                base.Paint(graphics, rclClipBounds, rclCellBounds, intRow, datagridviewelementstates, objValue, objValueFormatted, strError, datagridviewcellstyle, datagridviewadvancedborderstyle, datagridviewpaintparts);
            }
            catch (Exception exception)
            {
                // During a shutdown after a failed reconnect the exception is rethrown; otherwise
                // it goes to the core handler.
                if (context.global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                ExtCore_Util.ProcessException_Core(context, exception);
            }
        }
    }
}
