/*
 * Fills a desktop combo box from the filing status rows already loaded in dtable, in table order,
 * using each row's Description as the shown text and its FilingStatusId as the value.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    // Extension methods for TrlCore_SqlTable_FilingStatus

    public static class TrlDesk_SqlTableExtensionMethods_FilingStatus_Extend
    {
        public static void LoadComboBox_FilingStatus(this TrlCore_SqlTable_FilingStatus sqlfilingstatus, ExtDesk_ComboBox combobox)
        {
            TrlCore_Context context = sqlfilingstatus.context;

            // Nothing is reloaded here, so an empty dtable leaves the combo box unchanged, and any
            // items already in it stay.
            for (int i = 0; i < sqlfilingstatus.dtable.Rows.Count; i++)
            {
                sqlfilingstatus.GetData(i);
                combobox.Add(sqlfilingstatus.Description.Text, sqlfilingstatus.FilingStatusId.Data);
            }
        }

    }
}
