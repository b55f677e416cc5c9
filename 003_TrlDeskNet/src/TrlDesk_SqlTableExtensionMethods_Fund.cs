/*
 * Builds a fresh list of list box items from the fund table, one item per row, pairing the
 * FundName text with the FundId value. The table can be reloaded first, and the caller gets the
 * list back rather than a filled control.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    // Extension methods for TrlCore_SqlTable_Fund

    public static class TrlDesk_SqlTableExtensionMethods_Fund
    {
        public static ExtCore_ArrayList GetListBoxItems_Fund
            (this TrlCore_SqlTable_Fund sqlfund, bool flgRefresh)
        {
            ExtCore_ArrayList arylst = new ExtCore_ArrayList(sqlfund.context);

            // With flgRefresh, SqlClear runs and then SqlLoad, before dtable is read. Without it,
            // the rows already in dtable are used as they stand.
            if (flgRefresh)
            {
                sqlfund.SqlClear();
                sqlfund.SqlLoad((ExtCore_SqlConn)null);
            }

            for (int i = 0; i < sqlfund.dtable.Rows.Count; i++)
            {
                // GetData(i) runs before the name and id are read, so each item takes its values
                // from row i.
                sqlfund.GetData(i);
                ExtDesk_ListBoxItem item = new ExtDesk_ListBoxItem(sqlfund.context, sqlfund.FundName.Text, sqlfund.FundId.Data);
                arylst.Add(item);
            }

            return arylst;
        }
    }
}
