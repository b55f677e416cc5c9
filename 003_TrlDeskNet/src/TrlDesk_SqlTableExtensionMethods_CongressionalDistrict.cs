/*
 * Fills a combo box with the congressional district codes of a single state, taken from rows
 * already loaded in the table.
 */
using ExtDeskNet;
using System.Data;
using TrlCore;

namespace TrlDeskNet
{
    public static class TrlDesk_SqlTableExtensionMethods_CongressionalDistrict
    {
        //****************************
        //**    LoadComboBox
        //****************************
        public static void LoadComboBox(this TrlCore_SqlTable_CongressionalDistrict sqlcongressionaldistrict, ExtDesk_ComboBox combobox, string strState)
        {
            TrlCore_Context context = sqlcongressionaldistrict.context;

            DataTable dtable = sqlcongressionaldistrict.dtable;

            for (int i = 0; i < dtable.Rows.Count; i++)
            {
                sqlcongressionaldistrict.GetData(i);
                // The comparison is an exact, case-sensitive string match on the related state
                // code, and rows from other states are skipped. Each entry carries only the
                // district text, with no id value.
                if (sqlcongressionaldistrict.sqlstate.StateCode.Text != strState)
                    continue;

                combobox.Add(sqlcongressionaldistrict.CD.Text);
            } //while    
        } //LoadComboBox
    } //class
} //Namespace
