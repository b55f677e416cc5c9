/*
 * Adds every response type row in dtable to a combo box, in table order, with
 * ResponseTypeDescription as the text and ResponseTypeId as the value.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    // Extension methods for TrlCore_SqlTable_ResponseType

    public static class TrlDesk_SqlTableExtensionMethods_ResponseType
    {

        // LoadComboBox

        public static void LoadComboBox(
                 this TrlCore_SqlTable_ResponseType sqlresponsetype, ExtDesk_ComboBox combobox)
        {
            TrlCore_Context context = sqlresponsetype.context;

            // Rows come from dtable as already loaded. No reload is done, and existing combo box
            // items are left in place.
            for (int ndx = 0; ndx < sqlresponsetype.dtable.Rows.Count; ndx++)
            {
                sqlresponsetype.GetData(ndx);
                combobox.Add(sqlresponsetype.ResponseTypeDescription.Text, sqlresponsetype.ResponseTypeId.Data);
            }
        }

    }
}
