/*
 * Fills a combo box with the senate district names for one state. It scans all district rows and
 * keeps those whose linked sqlstate StateCode exactly equals strState, wrapping the adds in
 * BeginUpdate and EndUpdate.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    // Extension methods for TrlCore_SqlTable_StateSenateDistrict

    public static class TrlDesk_SqlTableExtensionMethods_StateSenateDistrict
    {
        // LoadCombobox     

        public static void LoadCombobox
            (this TrlCore_SqlTable_StateSenateDistrict sqlstatesenatedistrict, ExtDesk_ComboBox combobox, string strState)
        {
            TrlCore_Context context = sqlstatesenatedistrict.context;

            combobox.BeginUpdate();
            try
            {
                for (int irow = 0; irow < sqlstatesenatedistrict.dtable.Rows.Count; irow++)
                {
                    sqlstatesenatedistrict.GetData(irow);

                    // This is an ordinal, case-sensitive match against the StateCode read after
                    // GetData. A null or unmatched strState adds nothing.
                    if (sqlstatesenatedistrict.sqlstate.StateCode.Text != strState) continue;

                    // Only SenateDistrict text is added, with no id, as with the house districts.
                    combobox.Add((sqlstatesenatedistrict.SenateDistrict.Text));
                }
            }
            finally
            {
                combobox.EndUpdate();
            }
        }

    }
}
