/*
 * Fills a combo box with the occupation types for one state. The state code is first resolved to a
 * StateId through the shared global state table, then each occupation row is kept only if its
 * StateId matches.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    // Extension methods for TrlCore_SqlTable_StateOccupationType

    public static class TrlDesk_SqlTableExtensionMethods_StateOccupationType
    {
        public static void LoadComboBox
            (this TrlCore_SqlTable_StateOccupationType sqlstateoccupationtype, ExtDesk_ComboBox combobox, string strState)
        {
            TrlCore_Context context = sqlstateoccupationtype.context;

            TrlCore_SqlTable_State sqlstate = context.global.sqlstate;
            // FindRow runs on the global sqlstate object, so it leaves that shared table
            // positioned on the found state for any later code that reads it.
            sqlstate.FindRow(sqlstate.StateCode, strState);

            // An unknown state code aborts with an ExtCore_Exception before any item is added to
            // the combo box.
            if (sqlstate.drow == null) throw new ExtCore_Exception(null);

            for (int irow = 0; irow < sqlstateoccupationtype.dtable.Rows.Count; irow++)
            {
                sqlstateoccupationtype.GetData(irow);
                // For example, if the found state's StateId is 12, only rows whose StateId is 12
                // are added.
                if (sqlstateoccupationtype.StateId.Data != sqlstate.StateId.Data) continue;

                combobox.Add(sqlstateoccupationtype.Description.Text, sqlstateoccupationtype.StateOccupationTypeId.Data);
            }
        }
    }
}
