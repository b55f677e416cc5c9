/*
 * A read-only text column whose cells are phone cells. Its header menu offers a numeric total and,
 * in developer mode, a grid properties item. The statistics handler adds up the column's values
 * across all grid rows as either decimal or int and shows the total in an information message; any
 * other value type throws.
 */
using System;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_DataGridViewPhoneColumn : ExtDesk_DataGridViewTextBoxColumn
    {
        public ExtDesk_DataGridViewPhoneColumn(ExtCore_Context context) : base(context)
        {
            // The base constructor has already installed an ordinary text cell template through
            // SetCellTemplate; this line replaces it with a phone cell template.
            CellTemplate = new ExtDesk_DataGridViewPhoneCell(context);
            ReadOnly = true;
        }
        public ExtDesk_ContextMenuStrip CreateHeaderContextMenu()
        {
            ExtDesk_ContextMenuStrip contextmenustrip;
            ExtDesk_DataGridView datagridview;

            datagridview = (ExtDesk_DataGridView)DataGridView;

            contextmenustrip = new ExtDesk_ContextMenuStrip(context);

            // The new menu is stored on the extension through the HeaderContextMenuStrip property
            // before any items are added.
            HeaderContextMenuStrip = contextmenustrip;

            // ValueType must be non-null here; it is matched by lowercased type name, so only
            // Decimal and Int32 columns get the statistics item.
            if (ValueType.Name.ToLower().Equals("decimal") ||
                ValueType.Name.ToLower().Equals("int32"))
            {
                contextmenustrip.CreateMenuItem(
                    "Display Numeric Statistics", null, OnNumericStats).Image =
                    ExtDesk_Icon.statistics16;
            }

            if (context.global.Developer)
            {
                // A divider is added only when an item already exists above it. For example, a
                // string column in developer mode gets the properties item with no divider in
                // front of it.
                if (contextmenustrip.Items.Count > 0)
                {
                    contextmenustrip.CreateDivider();
                }
                contextmenustrip.CreateMenuItem("[Internal] DataGridView Properties...", null, datagridview.OnControlProperties).Image =
                    ExtDesk_Icon.properties16;
            }

            return contextmenustrip;
        }
        public override void Deregister()
        {
        }
        public void OnNumericStats(object sender, EventArgs eventargs)
        {
            // The handler dispatches on the column's value type name, using the same test as the
            // menu builder.
            if (ValueType.Name.ToLower().Equals("decimal"))
            {
                OnNumericStats_Decimal();
            }
            else if (ValueType.Name.ToLower().Equals("int32"))
            {
                OnNumericStats_Integer();
            }
            else
            {
                throw new ExtCore_Exception((string)null);
            }
        }
        public void OnNumericStats_Decimal()
        {
            decimal decTotal;
            string strMessage;

            decTotal = 0;
            // The loop reads this column's value in every row by Index and skips null and DBNull.
            // For example, 1.50, DBNull and 2.25 give "Total = 3.75", formatted to 2 places.
            for (int i = 0; (i < datagridview.RowCount); i = (i + 1))
            {
                object objCellValue;

                objCellValue = datagridview.GetCellValue(Index, i);
                if (objCellValue != null && !(objCellValue is System.DBNull))
                {
                    decimal decValue;

                    decValue = (decimal)objCellValue;
                    decTotal = (decTotal + decValue);
                }

            }
            strMessage = ("Total = " + ExtCore_Decimal.GetFormatted(context, decTotal, 2));
            ExtCore_Util.DisplayInformation(context, strMessage);
        }
        public void OnNumericStats_Integer()
        {
            int intTotal;
            string strMessage;

            intTotal = 0;
            for (int i = 0; (i < datagridview.RowCount); i = (i + 1))
            {
                object objCellValue;

                objCellValue = datagridview.GetCellValue(Index, i);
                if (objCellValue != null && !(objCellValue is System.DBNull))
                {
                    int intValue;

                    // Unboxing requires each value to be a boxed int; a value of any other numeric
                    // type makes this cast throw.
                    intValue = (int)objCellValue;
                    intTotal = (intTotal + intValue);
                }

            }
            strMessage = ("Total = " + ExtCore_Int32.GetFormatted(context, intTotal));
            ExtCore_Util.DisplayInformation(context, strMessage);
        }
    }
}
