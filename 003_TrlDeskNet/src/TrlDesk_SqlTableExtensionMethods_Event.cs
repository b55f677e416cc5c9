/*
 * Builds the list-box choices for picking an accounting event.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public static class TrlDesk_SqlTableExtensionMethods_Event
    {
        //************************************************
        //**    GetListBoxItems_Accounting
        //************************************************
        public static ExtCore_ArrayList GetListBoxItems_Accounting(this TrlCore_SqlTable_Event sqlevent, bool flgRefresh)
        {
            ExtCore_ArrayList listboxitems = new ExtCore_ArrayList(sqlevent.context);

            // With flgRefresh the cached rows are cleared and reloaded before the list is built.
            if (flgRefresh)
            {
                sqlevent.SqlClear();
                sqlevent.SqlLoad(null);
            } //if

            // The first entry is always "<not assigned>" with value 0, so the list is never empty
            // and 0 stands for no event.
            ExtDesk_ListBoxItem listboxitem = new ExtDesk_ListBoxItem(sqlevent.context, "<not assigned>", 0);
            listboxitems.Add(listboxitem);

            for (int i = 0; i < sqlevent.dtable.Rows.Count; i++)
            {
                sqlevent.GetData(i);

                // Rows whose AccountingEvent flag is false are left out.
                if (!sqlevent.AccountingEvent.Data) continue;

                listboxitem = new ExtDesk_ListBoxItem(sqlevent.context, sqlevent.EventName.Text, sqlevent.EventId.Data);
                listboxitems.Add(listboxitem);
            } //for

            return listboxitems;
        } //GetListBoxItems_Accounting
    } //class
} //Namespace
