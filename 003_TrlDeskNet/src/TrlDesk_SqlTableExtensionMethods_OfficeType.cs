/*
 * Loads office types into either a checked list panel or a combo box. Both methods can filter on
 * NationId, and both add OfficeDescription as the text and OfficeTypeId as the value. Rows come
 * from dtable as already loaded. Only the combo box version brackets its adds with BeginUpdate and
 * EndUpdate.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    // Extension methods for TrlCore_SqlTable_OfficeType

    public static class TrlDesk_SqlTableExtensionMethods_OfficeType
    {
        // LoadCheckedListPanel

        public static void LoadCheckedListPanel(
                 this TrlCore_SqlTable_OfficeType sqlofficetype,
                 ExtDesk_CheckedListPanel checkedlistpanel,
                 int intNationID)
        {
            TrlCore_Context context = sqlofficetype.context;

            for (int ndx = 0; ndx < sqlofficetype.dtable.Rows.Count; ndx++)
            {
                sqlofficetype.GetData(ndx);
                // An intNationID of 0 disables the filter and adds every row. Any other value
                // keeps only rows with that NationId; for example, 2 skips a row whose NationId is
                // 3.
                if (intNationID != 0)
                {
                    if (sqlofficetype.NationId.Data != intNationID) continue;
                }

                // Each added entry passes true as the third AddFull argument, with no per-row
                // variation.
                checkedlistpanel.AddFull(sqlofficetype.OfficeDescription.Text, sqlofficetype.OfficeTypeId.Data, true);
            }
        }

        // LoadCombobox

        public static void LoadCombobox(
                 this TrlCore_SqlTable_OfficeType sqlofficetype,
                 ExtDesk_ComboBox combobox,
                 int intNationID)
        {
            TrlCore_Context context = sqlofficetype.context;
            // BeginUpdate is paired with EndUpdate in the finally block, so the update is closed
            // even if GetData or Add throws.
            combobox.BeginUpdate();
            try
            {
                for (int ndx = 0; ndx < sqlofficetype.dtable.Rows.Count; ndx++)
                {
                    sqlofficetype.GetData(ndx);
                    // This is the same filter rule as the checked list panel, with 0 meaning no
                    // filter.
                    if (intNationID != 0)
                    {
                        if (sqlofficetype.NationId.Data != intNationID) continue;
                    }

                    combobox.Add(sqlofficetype.OfficeDescription.Text, sqlofficetype.OfficeTypeId.Data);
                }
            }
            finally
            {
                combobox.EndUpdate();
            }
        }

    }
}
