using System;
using System.Text;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// Helpers shared by the grid columns.
    /// </summary>
    public static class ExtDesk_DataGridViewColumn
    {
        /// <summary>
        /// Appends one cell value to a comma-separated export line. Null and DBNull add nothing;
        /// dates and numbers use the column's display format; text is put in double quotes with
        /// inner quotes doubled.
        /// </summary>
        public static void AppendExportValue(ExtCore_Context context, StringBuilder stringbuilder, DataGridViewColumn datagridviewcolumn, object value)
        {
            if (value == null || value is DBNull)
            {
                return;
            }
            string strFormat = datagridviewcolumn.DefaultCellStyle.Format;
            if (value is DateTime || value is decimal || value is int || value is long || value is double)
            {
                stringbuilder.Append(string.IsNullOrEmpty(strFormat) ? value.ToString() : ((IFormattable)value).ToString(strFormat, null).Replace(",", ""));
            }
            else if (value is bool)
            {
                stringbuilder.Append(((bool)value) ? "1" : "0");
            }
            else
            {
                stringbuilder.Append("\"").Append(value.ToString().Replace("\"", "\"\"")).Append("\"");
            }
        }
    }
}
