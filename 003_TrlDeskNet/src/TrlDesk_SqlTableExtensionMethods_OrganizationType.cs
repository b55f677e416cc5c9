/*
 * Supplies organization types either as a returned list of list box items or by filling a combo
 * box. The list version can clear and reload the table, and it puts a "<not assigned>" entry with
 * id 0 first. The combo box version adds only the rows already in dtable.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    // Extension methods for TrlCore_SqlTable_OrganizationType

    public static class TrlDesk_SqlTableExtensionMethods_OrganizationType
    {
        public static ExtCore_ArrayList GetListBoxItems
            (this TrlCore_SqlTable_OrganizationType sqlorganizationtype, bool flgRefresh)
        {
            TrlCore_Context context = sqlorganizationtype.context;
            ExtCore_ArrayList arylst = new ExtCore_ArrayList(context);

            // The refresh runs SqlClear before SqlLoad, so the items below come from the reloaded
            // rows.
            if (flgRefresh)
            {
                sqlorganizationtype.SqlClear();
                sqlorganizationtype.SqlLoad((ExtCore_SqlConn)null);
            }

            // The id-0 placeholder always sits first. For example, three rows produce four items,
            // with the real rows at indexes 1 to 3.
            ExtDesk_ListBoxItem itemx = new ExtDesk_ListBoxItem(context, "<not assigned>", 0);
            arylst.Add(itemx);

            for (int i = 0; i < sqlorganizationtype.dtable.Rows.Count; i++)
            {
                sqlorganizationtype.GetData(i);
                ExtDesk_ListBoxItem item = new ExtDesk_ListBoxItem(context, sqlorganizationtype.OrganizationTypeDescription.Text, sqlorganizationtype.OrganizationTypeId.Data);
                arylst.Add(item);
            }

            return arylst;
        }

        /// <summary>
        /// This method has no placeholder and no refresh, so a combo box built here has no id-0
        /// entry.
        /// </summary>
        public static void LoadComboBox(this TrlCore_SqlTable_OrganizationType sqlorganizationtype, ExtDesk_ComboBox combobox)
        {
            TrlCore_Context context = sqlorganizationtype.context;

            for (int i = 0; i < sqlorganizationtype.dtable.Rows.Count; i++)
            {
                sqlorganizationtype.GetData(i);
                combobox.Add(sqlorganizationtype.OrganizationTypeDescription.Text, sqlorganizationtype.OrganizationTypeId.Data);
            }
        }
    }
}
