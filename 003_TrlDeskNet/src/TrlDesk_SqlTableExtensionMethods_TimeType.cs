/*
 * Adds each time type row already in dtable to a combo box, with Description as the text and
 * TimeTypeId as the value.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    // Extension methods for TrlCore_SqlTable_TimeType

    public static class TrlDesk_SqlTableExtensionMethods_TimeType
    {
        // LoadComboBox

        public static void LoadComboBox_TimeType(this TrlCore_SqlTable_TimeType sqltimetype, ExtDesk_ComboBox combobox)
        {
            TrlCore_Context context = sqltimetype.context;

            // The table is not reloaded here, so an empty dtable leaves the combo box as it was.
            for (int i = 0; i < sqltimetype.dtable.Rows.Count; i++)
            {
                sqltimetype.GetData(i);
                combobox.Add(sqltimetype.Description.Text, sqltimetype.TimeTypeId.Data);
            }
        }
    }
}
