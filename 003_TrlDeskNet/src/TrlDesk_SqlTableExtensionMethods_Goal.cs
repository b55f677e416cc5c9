/*
 * Returns list box items for the goal table, one per row in dtable order, each pairing
 * GoalDescription text with its GoalId. An optional clear-and-load step runs before the rows are
 * read.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    // Extension methods for TrlCore_SqlTable_Goal

    public static class TrlDesk_SqlTableExtensionMethods_Goal
    {
        public static ExtCore_ArrayList GetListBoxItems_Goal
            (this TrlCore_SqlTable_Goal sqlgoal, bool flgRefresh)
        {
            TrlCore_Context context = sqlgoal.context;
            ExtCore_ArrayList arylst = new ExtCore_ArrayList(context);

            // SqlClear must come before SqlLoad here; otherwise the reload would start from the
            // rows already held.
            if (flgRefresh)
            {
                sqlgoal.SqlClear();
                sqlgoal.SqlLoad((ExtCore_SqlConn)null);
            }

            // No placeholder item is added, so an empty table yields an empty list.
            for (int i = 0; i < sqlgoal.dtable.Rows.Count; i++)
            {
                sqlgoal.GetData(i);
                ExtDesk_ListBoxItem item = new ExtDesk_ListBoxItem(context, sqlgoal.GoalDescription.Text, sqlgoal.GoalId.Data);
                arylst.Add(item);
            }

            return arylst;
        }
    }
}
