/*
 * Turns the loaded notify-reason rows into UI choices. GetListBoxItems builds a list of list-box
 * items and can reload from SQL first when asked. LoadComboBox_NotifyReason adds the same
 * description and id pairs straight to a combo box. Both walk the table's rows in order, loading
 * each into the table's fields before reading them.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public static class TrlDesk_SqlTableExtensionMethods_ContributionNotifyReason
    {
        //************************************************
        //**    GetListBoxItems
        //************************************************
        public static ExtCore_ArrayList GetListBoxItems(this TrlCore_SqlTable_ContributionNotifyReason sqlcontributionnotifyreason, bool flgRefresh)
        {
            TrlCore_Context context = sqlcontributionnotifyreason.context;

            // With flgRefresh the rows are reloaded, with no connection passed; otherwise the
            // cached rows are used as they are.
            if (flgRefresh) sqlcontributionnotifyreason.SqlLoad(null, true);

            ExtCore_ArrayList listboxitems = new ExtCore_ArrayList(context);
            for (int i = 0; i < sqlcontributionnotifyreason.dtable.Rows.Count; i++)
            {
                sqlcontributionnotifyreason.GetData(i);
                ExtDesk_ListBoxItem listboxitem = new ExtDesk_ListBoxItem(context, sqlcontributionnotifyreason.Description.Text, sqlcontributionnotifyreason.NotifyReasonId.Data);
                listboxitems.Add(listboxitem);
            } //for

            // An empty table gives an empty list, not null.
            return listboxitems;
        } //GetListBoxItems

        //****************************
        //**    LoadComboBox_NotifyReason
        //****************************
        public static void LoadComboBox_NotifyReason(this TrlCore_SqlTable_ContributionNotifyReason sqlcontributionnotifyreason, ExtDesk_ComboBox combobox)
        {
            TrlCore_Context context = sqlcontributionnotifyreason.context;

            // There is no reload here, so the combo box shows whatever rows were last loaded.
            for (int i = 0; i < sqlcontributionnotifyreason.dtable.Rows.Count; i++)
            {
                sqlcontributionnotifyreason.GetData(i);
                combobox.Add(sqlcontributionnotifyreason.Description.Text, sqlcontributionnotifyreason.NotifyReasonId.Data);
            } //while
        } //LoadComboBox_NotifyReason
    } //class
} //Namespace
