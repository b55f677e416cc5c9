/*
 * Returns one list box item per product row, pairing Description text with the ProductId value,
 * with an optional reload beforehand.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    // Extension methods for TrlCore_SqlTable_Product

    public static class TrlDesk_SqlTableExtensionMethods_Product
    {

        // GetListBoxItems

        public static ExtCore_ArrayList GetListBoxItems
            (this TrlCore_SqlTable_Product sqlproduct, bool flgRefresh)
        {
            // Refresh calls the two-argument SqlLoad overload with true and no SqlClear first,
            // unlike the clear-and-load pattern used for funds and goals.
            if (flgRefresh) sqlproduct.SqlLoad((ExtCore_SqlConn)null, true);

            ExtCore_ArrayList arylst = new ExtCore_ArrayList(sqlproduct.context);

            // No placeholder is added, so an empty table returns an empty list.
            for (int i = 0; i < sqlproduct.dtable.Rows.Count; i++)
            {
                sqlproduct.GetData(i);
                ExtDesk_ListBoxItem item = new ExtDesk_ListBoxItem(
                    sqlproduct.context, sqlproduct.Description.Text, sqlproduct.ProductId.Data);
                arylst.Add(item);
            }

            return arylst;
        }
    }
}
