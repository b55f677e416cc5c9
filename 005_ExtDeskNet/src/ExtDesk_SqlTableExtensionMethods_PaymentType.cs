using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// Extension methods for payment type - db
    /// </summary>
    public static class ExtDesk_SqlTableExtensionMethods_PaymentType
    {
        /// <summary>
        /// This function gets a list of payment types in the form of listbox items.
        /// </summary>
        /// <param name="sqlpaymenttype">Extension object</param>
        /// <param name="flgRefresh">Refresh</param>
        /// <returns></returns>
        public static ExtCore_ArrayList GetListBoxItems(this ExtCore_SqlTable_PaymentType sqlpaymenttype, bool flgRefresh)
        {
            ExtCore_Context context;
            ExtCore_ArrayList arrylistListBoxItems;
            int intIdx;
            ExtDesk_ListBoxItem listboxitem;

            context = sqlpaymenttype.context;

            // Initializations
            arrylistListBoxItems = new ExtCore_ArrayList(sqlpaymenttype.context);

            // Optional refresh
            if (flgRefresh == true)
            {
                // Clearing before the load stops a refresh from appending rows a second time.
                sqlpaymenttype.SqlClear();
                sqlpaymenttype.SqlLoad(null);
            };

            // Loop
            listboxitem = new ExtDesk_ListBoxItem(context, "<not assigned>", 0);
            // The first item is always "<not assigned>" with value 0, so the payment type list is
            // never empty.
            arrylistListBoxItems.Add(listboxitem);

            for (intIdx = 0; intIdx < sqlpaymenttype.dtable.Rows.Count; intIdx++)
            {
                sqlpaymenttype.GetData(intIdx);
                listboxitem = new ExtDesk_ListBoxItem(context, sqlpaymenttype.Description.Text, sqlpaymenttype.PaymentTypeId.Data);
                arrylistListBoxItems.Add(listboxitem);
            };

            // Final processing
            return (arrylistListBoxItems);
        }
    }
}
