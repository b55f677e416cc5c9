/*
 * Builds list box items for recurrence types in two forms: every row, or only rows whose Enabled
 * flag is true. Both forms can clear and reload the table first. Both put a "<not assigned>" item
 * with id 0 at the front, then use DescriptionDefault as the text and RecurrenceTypeId as the
 * value.
 */
using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    // Extension methods for TrlCore_SqlTable_RecurrenceType

    public static class TrlDesk_SqlTableExtensionMethods_RecurrenceType
    {
        public static ExtCore_ArrayList GetListBoxItems_All
            (this TrlCore_SqlTable_RecurrenceType sqlrecurrencetype, bool flgRefresh)
        {
            ExtCore_ArrayList arylst = new ExtCore_ArrayList(sqlrecurrencetype.context);

            // With flgRefresh, SqlClear and then SqlLoad run before any row is read.
            if (flgRefresh)
            {
                sqlrecurrencetype.SqlClear();
                sqlrecurrencetype.SqlLoad((ExtCore_SqlConn)null);
            }

            // The placeholder is added before the loop, so it always comes first, even when dtable
            // is empty.
            ExtDesk_ListBoxItem item = new ExtDesk_ListBoxItem(sqlrecurrencetype.context, "<not assigned>", 0);
            arylst.Add(item);

            for (int i = 0; i < sqlrecurrencetype.dtable.Rows.Count; i++)
            {
                sqlrecurrencetype.GetData(i);
                // The item variable is reused for each row, but each Add receives a new object.
                item = new ExtDesk_ListBoxItem(sqlrecurrencetype.context, sqlrecurrencetype.DescriptionDefault.Text, sqlrecurrencetype.RecurrenceTypeId.Data);
                arylst.Add(item);
            }

            return arylst;
        }

        /// <summary>
        /// This works the same as GetListBoxItems_All, except that disabled rows are skipped.
        /// </summary>
        public static ExtCore_ArrayList GetListBoxItems_Enabled
            (this TrlCore_SqlTable_RecurrenceType sqlrecurrencetype, bool flgRefresh)
        {
            ExtCore_ArrayList arylst = new ExtCore_ArrayList(sqlrecurrencetype.context);

            if (flgRefresh)
            {
                sqlrecurrencetype.SqlClear();
                sqlrecurrencetype.SqlLoad((ExtCore_SqlConn)null);
            }

            ExtDesk_ListBoxItem item = new ExtDesk_ListBoxItem(sqlrecurrencetype.context, "<not assigned>", 0);
            arylst.Add(item);

            for (int i = 0; i < sqlrecurrencetype.dtable.Rows.Count; i++)
            {
                sqlrecurrencetype.GetData(i);
                // Rows with Enabled false are dropped. If every row is disabled, the result holds
                // only the placeholder, so its count is 1.
                if (!sqlrecurrencetype.Enabled.Data) continue;

                item = new ExtDesk_ListBoxItem(sqlrecurrencetype.context, sqlrecurrencetype.DescriptionDefault.Text, sqlrecurrencetype.RecurrenceTypeId.Data);
                arylst.Add(item);
            }

            return arylst;
        }
    }
}
