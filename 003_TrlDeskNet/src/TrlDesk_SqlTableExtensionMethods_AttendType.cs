/*
 * Fills a combo box from the attend-type rows already loaded in the table, adding one entry per
 * row with the description as text and the id as value.
 */
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public static class TrlDesk_SqlTableExtensionMethods_AttendType
    {
        //****************************
        //**    LoadComboBox
        //****************************
        public static void LoadComboBox(this TrlCore_SqlTable_AttendType sqlattendtype, ExtDesk_ComboBox combobox)
        {
            TrlCore_Context context = sqlattendtype.context;

            for (int i = 0; i < sqlattendtype.dtable.Rows.Count; i++)
            {
                // GetData(i) loads row i into the fields read on the next line.
                sqlattendtype.GetData(i);
                combobox.Add(sqlattendtype.Description.Text, sqlattendtype.AttendTypeId.Data);
            } //while
        } //LoadComboBox
    } //class
} //Namespace
