/*
 * A read-only, programmatically sorted column that uses the dropdown cell as its template and
 * keeps an ExtDesk_DataGridViewColumnExt in Tag for its header menu. CreateMenu builds the sort,
 * count, summarize, hide and rename items also found in the decimal and image columns. It adds a
 * numeric statistics item only for decimal or integer value types. Dispose releases the header
 * cell together with the column.
 */
using ExtCore;

using System.Windows.Forms;

namespace ExtDeskNet
{
    public class ExtDesk_DataGridViewDropDownColumn : ExtDesk_DataGridViewTextBoxColumn
    {
        public ExtCore_Delegate_DecimalChanged DecimalChanged;

        public ExtDesk_DataGridViewDropDownColumn(ExtCore_Context context) : base(context)
        {
            // Tag must keep this extension object, because the menu code reaches it through
            // Extension.
            Tag = new ExtDesk_DataGridViewColumnExt(context, this);
            // Every row's cell is cloned from this template and carries the context along.
            CellTemplate = new ExtDesk_DataGridViewDropDownCell(context);
            SortMode = DataGridViewColumnSortMode.Programmatic;
            ReadOnly = true;
        }

        public ExtDesk_ContextMenuStrip CreateMenu()
        {
            ExtDesk_ContextMenuStrip extDesk_ContextMenuStrip;
            ExtDesk_DataGridUnit datagridunit = datagridview.datagridunit;
            extDesk_ContextMenuStrip = new ExtDesk_ContextMenuStrip(context);
            // Set before the CreateMenuItem_ calls, which take no menu argument.
            Extension.Menu = extDesk_ContextMenuStrip;
            Extension.CreateMenuItem_Sort();
            extDesk_ContextMenuStrip.CreateDivider();
            Extension.CreateMenuItem_Count();
            Extension.CreateMenuItem_Summarize();
            extDesk_ContextMenuStrip.CreateDivider();
            Extension.CreateMenuItem_Hide();
            extDesk_ContextMenuStrip.CreateDivider();
            Extension.menuitemUpdateHeading = extDesk_ContextMenuStrip.CreateMenuItem(null, "Rename...", "Rename the column heading.", this, datagridunit.OnClickUpdateColumnHeading);
            // ValueType.Name is compared in lower case, so Decimal and Int32 both pass. For other
            // types the statistics divider and item are left out.
            if (ValueType.Name.ToLower() == "decimal" || ValueType.Name.ToLower() == "int32")
            {
                extDesk_ContextMenuStrip.CreateDivider();
                extDesk_ContextMenuStrip.CreateMenuItem("Display Numeric Statistics", null, new System.EventHandler(OnNumericStats)).Image = ExtDesk_Icon.statistics16;
            }
            Extension.CreateMenuItem_ActivateBy();
            return extDesk_ContextMenuStrip;
        }

        /// <summary>
        /// Disposes the header cell only on explicit disposal, then lets the base finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (HeaderCell != null))
            {
                HeaderCell.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
