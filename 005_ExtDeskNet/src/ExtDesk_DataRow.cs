/*
 * Copies a date range selector's two dates into two DataRow columns and reports through flgUpdated
 * whether anything was written. A checked picker stands for its date value, and an unchecked one
 * stands for DBNull. Each column is written only when its stored value differs.
 */
namespace ExtDeskNet
{
    using System;
    using System.Data;          // For ADO.NET objects
    using System.Windows.Forms;

    public static class ExtDesk_DataRow
    {
        public static void AssignIfDifferent_DateRangeSelector(
            DataRow datarow,
            string strColumnFrom, string strColumnTo, 
            ExtDesk_DateRangeSelector daterangeselector,
            out bool flgUpdated)
        {
            object objDateFrom = datarow[strColumnFrom];
            object objDateTo   = datarow[strColumnTo];
            // The From half assigns flgUpdated on every path, as an out parameter requires. The To
            // half only ever sets it to true, so the result is true if either column was written.
            // Example: From unchanged gives false, then To going from DBNull to a date gives true,
            // and the method reports true.
            if (daterangeselector.ctlDateFrom.Checked)
            {
                if (objDateFrom is DBNull)
                {
                    datarow[strColumnFrom] = daterangeselector.ctlDateFrom.Value;
                    flgUpdated = true;
                }
                else
                {
                    DateTime dateExisting = (DateTime)objDateFrom;
                    // DateTime equality compares ticks, so a difference only in time of day still
                    // counts as a change.
                    if (dateExisting == daterangeselector.ctlDateFrom.Value)
                    {
                        flgUpdated = false;
                    }
                    else
                    {
                        datarow[strColumnFrom] = daterangeselector.ctlDateFrom.Value;
                        flgUpdated = true;
                    }
                }
            }
            else
            {
                if (objDateFrom is DBNull)
                {
                    flgUpdated = false;
                }
                else
                {
                    datarow[strColumnFrom] = System.DBNull.Value;
                    flgUpdated = true;
                }
            }
            if (daterangeselector.ctlDateTo.Checked)
            {
                if (objDateTo is DBNull)
                {
                    datarow[strColumnTo] = daterangeselector.ctlDateTo.Value;
                    flgUpdated = true;
                }
                else
                {
                    DateTime dateExisting = (DateTime)objDateTo;
                    if (dateExisting != daterangeselector.ctlDateTo.Value)
                    {
                        datarow[strColumnTo] = daterangeselector.ctlDateTo.Value;
                        flgUpdated = true;
                    }
                }
            }
            else
            {
                // An unchecked To picker clears the column only when it holds a value. Otherwise
                // flgUpdated keeps whatever the From half set.
                if (!(objDateTo is DBNull))
                {
                    datarow[strColumnTo] = System.DBNull.Value;
                    flgUpdated = true;
                }
            }
        }
    }
}
