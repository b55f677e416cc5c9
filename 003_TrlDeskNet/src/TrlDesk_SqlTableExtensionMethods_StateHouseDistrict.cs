/*
 * Fills a combo box with the house district names belonging to one state. It walks every district
 * row and keeps those whose linked sqlstate has a StateCode equal to strState. The adds are
 * wrapped in BeginUpdate and EndUpdate so that EndUpdate runs even if a row throws.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    // Extension methods for TrlCore_SqlTable_StateHouseDistrict

    public static class TrlDesk_SqlTableExtensionMethods_StateHouseDistrict
    {
        public static void LoadComboBox
            (this TrlCore_SqlTable_StateHouseDistrict sqlstatehousedistrict, ExtDesk_ComboBox combobox, string strState)
        {
            TrlCore_Context context = sqlstatehousedistrict.context;

            combobox.BeginUpdate();
            try
            {
                for (int irow = 0; irow < sqlstatehousedistrict.dtable.Rows.Count; irow++)
                {
                    sqlstatehousedistrict.GetData(irow);

                    // The state code is read from the table's sqlstate member after GetData. The
                    // comparison is an exact, case-sensitive string match, so "ny" does not match
                    // "NY".
                    if (sqlstatehousedistrict.sqlstate.StateCode.Text != strState) continue;

                    // Only the district text is added, with no id value, so callers get names
                    // alone.
                    combobox.Add((sqlstatehousedistrict.HouseDistrict.Text));
                }
            }
            finally
            {
                combobox.EndUpdate();
            }
        }
    }
}
