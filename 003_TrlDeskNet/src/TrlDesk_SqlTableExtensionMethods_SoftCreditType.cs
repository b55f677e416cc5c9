/*
 * Returns list box items for soft credit types. A "<not specified>" entry with id 0 comes first,
 * followed by one item per row pairing Description with SoftCreditTypeId. The table can be
 * reloaded before reading.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    // Extension methods for TrlCore_SqlTable_SoftCreditType

    public static class TrlDesk_SqlTableExtensionMethods_SoftCreditType
    {
        public static ExtCore_ArrayList GetListBoxItems
            (this TrlCore_SqlTable_SoftCreditType sqlsoftcredittype, bool flgRefresh)
        {
            TrlCore_Context context = sqlsoftcredittype.context;

            // Refresh uses the SqlLoad overload that takes true, with no SqlClear beforehand.
            if (flgRefresh) sqlsoftcredittype.SqlLoad((ExtCore_SqlConn)null, true);

            ExtCore_ArrayList arylst = new ExtCore_ArrayList(context);

            // The placeholder text here is "<not specified>", not the "<not assigned>" used
            // elsewhere. Code that compares texts should match it exactly.
            ExtDesk_ListBoxItem itemx = new ExtDesk_ListBoxItem(context, "<not specified>", 0);
            arylst.Add(itemx);

            for (int i = 0; i < sqlsoftcredittype.dtable.Rows.Count; i++)
            {
                sqlsoftcredittype.GetData(i);
                ExtDesk_ListBoxItem item = new ExtDesk_ListBoxItem(context, sqlsoftcredittype.Description.Text, sqlsoftcredittype.SoftCreditTypeId.Data);
                arylst.Add(item);
            }

            return arylst;
        }
    }
}
