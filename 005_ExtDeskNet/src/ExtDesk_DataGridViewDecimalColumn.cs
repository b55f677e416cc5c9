/*
 * A grid column whose cells hold decimals. It is built read-only with programmatic sorting and
 * carries an ExtDesk_DataGridViewColumnExt in Tag, which supplies its context-menu items and
 * caption updates. CreateMenu assembles the header menu through that extension, and OnNumericStats
 * routes a statistics request by the column's value type.
 */
using ExtCore;

using System;
using System.Windows.Forms;

namespace ExtDeskNet
{
    public class ExtDesk_DataGridViewDecimalColumn : ExtDesk_DataGridViewTextBoxColumn
    {
        public ExtCore_Delegate_DecimalChanged DecimalChanged;

        /// <summary>
        /// Works only while Tag still holds the extension object set in the constructor; any other
        /// Tag value makes this cast throw.
        /// </summary>
        public ExtDesk_DataGridViewColumnExt Extension => (ExtDesk_DataGridViewColumnExt)Tag;

        public ExtDesk_DataGridView datagridview => (ExtDesk_DataGridView)DataGridView;

        public ExtDesk_DataGridViewDecimalColumn(ExtCore_Context context) : base(context)
        {
            Tag = new ExtDesk_DataGridViewColumnExt(context, this);
            ValueType = typeof(decimal);
            CellTemplate = new ExtDesk_DataGridViewDecimalCell(context);
            // Header clicks do not sort on their own; sorting has to be driven by code, such as
            // the menu's sort item.
            SortMode = DataGridViewColumnSortMode.Programmatic;
            // Cells cannot be edited while the column stays read-only, even though the cell
            // supplies an editing control.
            ReadOnly = true;
        }

        public ExtDesk_ContextMenuStrip CreateMenu()
        {
            ExtDesk_ContextMenuStrip extDesk_ContextMenuStrip;
            ExtDesk_DataGridUnit datagridunit = datagridview.datagridunit;
            extDesk_ContextMenuStrip = new ExtDesk_ContextMenuStrip(context);
            // The menu is stored on the extension before the CreateMenuItem_ calls, which take no
            // menu argument.
            Extension.Menu = extDesk_ContextMenuStrip;
            Extension.CreateMenuItem_Sort();
            extDesk_ContextMenuStrip.CreateDivider();
            Extension.CreateMenuItem_Count();
            Extension.CreateMenuItem_Summarize();
            extDesk_ContextMenuStrip.CreateDivider();
            Extension.CreateMenuItem_Hide();
            extDesk_ContextMenuStrip.CreateDivider();
            // The rename item routes clicks to the grid unit's heading-update handler and passes
            // this column as the fourth argument.
            Extension.menuitemUpdateHeading = extDesk_ContextMenuStrip.CreateMenuItem(null, "Rename...", "Rename the column heading.", this, datagridunit.OnClickUpdateColumnHeading);
            extDesk_ContextMenuStrip.CreateDivider();
            Extension.CreateMenuItem_Derivation();
            Extension.CreateMenuItem_ActivateBy();
            return extDesk_ContextMenuStrip;
        }

        /// <summary>
        /// Empty, so deregistering this column does nothing at this level.
        /// </summary>
        public override void Deregister()
        {
        }

        public void OnNumericStats(object sender, EventArgs eventargs)
        {
            // Matches on the lower-cased type name: typeof(decimal) gives "decimal" and
            // typeof(int) gives "int32". Any other value type throws ExtCore_Exception.
            if (ValueType.Name.ToLower() == "decimal")
            {
                OnNumericStats_Decimal();
            }
            else if (ValueType.Name.ToLower() == "int32")
            {
                OnNumericStats_Integer();
            }
            else
            {
                throw new ExtCore_Exception(null, "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridView\\ExtDesk_DataGridViewDecimalColumn.CS", "OnNumericStats", 119);
            }
        }

        public void UpdateMenuText_Caption(string strText)
        {
            // Hands the caption change to the extension object held in Tag.
            Extension.UpdateMenuText_Caption(strText);
        }
    }
}
