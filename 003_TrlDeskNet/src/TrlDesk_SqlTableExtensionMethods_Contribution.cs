/*
 * Fills a combo box with memorial types for a contribution form.
 */
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public static class TrlDesk_SqlTableExtensionMethods_Contribution
    {
        //****************************
        //**    LoadComboBox_MemorialType
        //****************************
        public static void LoadComboBox_MemorialType(this TrlCore_SqlTable_Contribution sqlcontribution, ExtDesk_ComboBox combobox)
        {
            TrlCore_Context context = sqlcontribution.context;
            // The rows come from the database's memorial-type table, not from the contribution
            // table. Each entry uses the description as text and MemorialTypeId as value, and
            // nothing is reloaded first.
            TrlCore_SqlTable_MemorialType sqlmemorialtype = sqlcontribution.sqldatabase.sqlmemorialtype;

            for (int i = 0; i < sqlmemorialtype.dtable.Rows.Count; i++)
            {
                sqlmemorialtype.GetData(i);
                combobox.Add(sqlmemorialtype.Description.Text, sqlmemorialtype.MemorialTypeId.Data);
            } //while
        } //LoadComboBox_MemorialType
    } //class
} //Namespace
