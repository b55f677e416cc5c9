/*
 * Adds every jurisdiction type row already present in dtable to a combo box, using
 * JurisdictionTypeDescription as the text and JurisdictionTypeId as the value. It neither reloads
 * the table nor clears the combo box.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    // Extension methods for TrlCore_SqlTable_JurisdictionType

    public static class TrlDesk_SqlTableExtensionMethods_JurisdictionType
    {
        // LoadComboBox

        public static void LoadComboBox(
                 this TrlCore_SqlTable_JurisdictionType sqljurisdictiontype, ExtDesk_ComboBox combobox)
        {
            TrlCore_Context context = sqljurisdictiontype.context;

            // Each pass calls GetData(ndx) before reading the description and id, so the fields
            // belong to that row.
            for (int ndx = 0; ndx < sqljurisdictiontype.dtable.Rows.Count; ndx++)
            {
                sqljurisdictiontype.GetData(ndx);
                combobox.Add(sqljurisdictiontype.JurisdictionTypeDescription.Text, sqljurisdictiontype.JurisdictionTypeId.Data);
            }
        }

    }
}
