/*
 * Copies the memorial type rows already held in dtable into a combo box, in table order, with
 * Description as the text and MemorialTypeId as the value.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    // Extension methods for TrlCore_SqlTable_MemorialType

    public static class TrlDesk_SqlTableExtensionMethods_MemorialType
    {
        public static void LoadComboBox_MemorialType(this TrlCore_SqlTable_MemorialType sqlmemorialtype, ExtDesk_ComboBox combobox)
        {
            TrlCore_Context context = sqlmemorialtype.context;

            // An empty dtable adds nothing, and existing combo box items are kept.
            for (int i = 0; i < sqlmemorialtype.dtable.Rows.Count; i++)
            {
                sqlmemorialtype.GetData(i);
                combobox.Add(sqlmemorialtype.Description.Text, sqlmemorialtype.MemorialTypeId.Data);
            }
        }

    }
}
