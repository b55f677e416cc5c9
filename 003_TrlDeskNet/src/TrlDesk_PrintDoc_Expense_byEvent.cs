/*
 * Prints invoice and payment totals per event for a chosen date range, ending with a grand-total
 * footer. Invoice rows are grouped into runs of consecutive rows with the same event id read from
 * sqlevent, so the query's row order decides the grouping. For each run the code sums the
 * invoices' final amounts, scans every expenditure row for payments on that event, and queues one
 * body line. A header with the dialog's dates comes first.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_PrintDoc_Expense_byEvent : TrlDesk_PrintDocument
    {
        //Internal to class
        public bool newHeader = true;
        public decimal decInvoiceTotal = 0;
        public decimal decPaymentTotal = 0;
        public ArrayList ArrayChart;
        public Bitmap ChartBmp;
        // Data To be Printed
        public string bodyStyle = "";
        public string Company = "";
        public string CompanyName = "";
        public string Date = "";
        public string EventName = "";

        public new TrlCore_Context context
        {
            get { return base.context; }
        }

        public TrlDesk_PrintDoc_Expense_byEvent(TrlCore_Context context)
            : base(context)
        {
            // Set before ProcessPreferences so that call runs with this report's id and version.
            ReportId = 53190;
            ReportPreferenceVersion = 1;
            ProcessPreferences();
        }

        //Entry point of class
        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_Expense_byEvent(context));
        }

        //Present the User Interface to the User
        //Retrieve and organize Data
        //Add Print Objects
        override public Boolean Run()
        {
            TrlDesk_Compact_Report_DateStartStop FormPeriod = new TrlDesk_Compact_Report_DateStartStop(context, null);

            FormPeriod.LaunchAsModalDialog();

            try
            {
                // Check the User Response
                if (FormPeriod.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    // Cancelling marks the document cancelled and returns true; the finally still
                    // frees the dialog.
                    Cancel = true;
                    return true;
                }
                decimal decInvoice;
                decInvoice = 0;
                decimal decPayment;
                decPayment = 0;
                decimal decPaymentTotal;
                decPaymentTotal = 0;
                // These locals hide the decPaymentTotal and decInvoiceTotal fields, so the footer
                // totals start at zero on each call.
                decimal decInvoiceTotal;
                decInvoiceTotal = 0;

                string thisEventName = "";
                TrlDesk_Card_Reports_Data sqldata = new TrlDesk_Card_Reports_Data(context, FormPeriod);

                //sql to read all qualifing data
                sqldata.Rpt_Expense_byEvent();

                // First print object tells printer to start a new Report
                TrlDesk_PrintObj_Expense_byEvent xDrawingObject = new TrlDesk_PrintObj_Expense_byEvent(context);
                xDrawingObject.bodyStyle = "header";
                xDrawingObject.DtBegin = FormPeriod.DateFrom;
                xDrawingObject.DtEnd = FormPeriod.DateTo;
                AddPrintObjects(xDrawingObject);

               Int32 eventId = 0;
                // j advances only inside the while loop. Its first check always passes because
                // eventId was just read from the same row, so each iteration consumes at least one
                // invoice row.
                for (Int32 j = 0; j < sqldata.Xsqlinvoice.dtable.Rows.Count; )
                {
                    sqldata.Xsqlinvoice.GetData(j);
                    // The event id is read from sqlevent after invoice row j is loaded, and the
                    // grouping below compares the same column.
                    eventId = sqldata.sqlevent.EventId.Data;
                    decInvoice = 0;
                    decPayment = 0;
                    // compute total payment for this event
                    for (Int32 i = 0; i < sqldata.sqlexpenditure.dtable.Rows.Count; i++)
                    {
                        sqldata.sqlexpenditure.GetData(i);
                        if (eventId == sqldata.sqlevent2.EventId.Data)
                        {
                            decPayment += sqldata.sqlexpenditure.Amount.Data;
                            decPaymentTotal += sqldata.sqlexpenditure.Amount.Data;
                        }
                    }
                    // Example: invoice rows for events 3, 3, 8 with final amounts 120, 30 and 60
                    // print 150 for event 3 and leave j at 2. Then 60 prints for event 8, and at
                    // Rows.Count the loop breaks after adding the last amount.
                    while (eventId == sqldata.sqlevent.EventId.Data)
                    {

                        if (eventId == sqldata.sqlevent.EventId.Data)
                        {
                            decInvoice += sqldata.Xsqlinvoice.FinalAmount.Data;
                            decInvoiceTotal += sqldata.Xsqlinvoice.FinalAmount.Data;
                            thisEventName = sqldata.sqlevent.EventName.Text;
                        }

                        j++;
                        if (j < sqldata.Xsqlinvoice.dtable.Rows.Count)
                            sqldata.Xsqlinvoice.GetData(j);
                        else
                            break;
                    }
                    xDrawingObject = new TrlDesk_PrintObj_Expense_byEvent(context);
                    xDrawingObject.bodyStyle = "body";
                    // The event name comes from the last row of the run.
                    xDrawingObject.EventName = thisEventName;
                    xDrawingObject.decInvoiceTotal = decInvoice;              
                    xDrawingObject.decPaymentTotal = decPayment;
                    AddPrintObjects(xDrawingObject);
                }
                // The footer prints the grand totals gathered from every run.
                xDrawingObject = new TrlDesk_PrintObj_Expense_byEvent(context);
                xDrawingObject.bodyStyle = "footer";
                xDrawingObject.decInvoiceTotal = decInvoiceTotal;
                xDrawingObject.decPaymentTotal = decPaymentTotal;
                AddPrintObjects(xDrawingObject);
            }
            finally
            {
                FormPeriod.FreeResources();
            }
            return false;
        }

    }
}
