/*
 * A grid row that carries the context and offers index-based helpers for reading and writing its
 * cells. The context constructor sets a fixed height. AddTextBoxCell appends text cells that share
 * the row's context, and Clone passes the context on to the copy.
 */
using System;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_DataGridViewRow : DataGridViewRow
    {
        public int RowSizeControl;
        public ExtCore_Context context { get; set; }

        public ExtDesk_DataGridViewRow(ExtCore_Context context)
        {
            this.context = context;

            int intRowSize;

            intRowSize = 13;
            // The height comes to 13 + 8 = 21 pixels.
            Height = (intRowSize + 8);
        }
        public ExtDesk_DataGridViewRow()
        {
        }
        public ExtDesk_DataGridViewTextBoxCell AddTextBoxCell(object objValue)
        {
            ExtDesk_DataGridViewTextBoxCell obj;

            obj = new ExtDesk_DataGridViewTextBoxCell(context);
            obj.Value = objValue;
            // The cell is appended at the end, so its index equals the cell count before the call.
            Cells.Add(obj);
            return obj;
        }
        public override object Clone()
        {
            ExtDesk_DataGridViewRow datagridviewrow;

            datagridviewrow = (ExtDesk_DataGridViewRow)base.Clone();
            datagridviewrow.context = context;
            return datagridviewrow;
        }
        /// <summary>
        /// These helpers index Cells directly, so an index outside 0 to Cells.Count - 1 throws from
        /// the collection.
        /// </summary>
        public DataGridViewCell GetCell(int intIndex)
        {
            return Cells[intIndex];
        }
        public object GetCellValue(int intIndex)
        {
            return Cells[intIndex].Value;
        }
        public void SetCellFormat(int intIndex, string strFormat)
        {
            Cells[intIndex].Style.Format = strFormat;
        }
        public void SetCellSelected(int intIndex, bool flgSelect)
        {
            Cells[intIndex].Selected = flgSelect;
        }
        public void SetCellValue(int intIndex, object objValue)
        {
            Cells[intIndex].Value = objValue;
        }
        public void SetCellValueType(int intIndex, Type typeObj)
        {
            Cells[intIndex].ValueType = typeObj;
        }
    }
}
