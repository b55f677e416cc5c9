/*
 * Builds the by-event summary report. After the user picks a date range, it queries the report
 * data and queues a header, one body line per event, and a footer with grand totals. Events that
 * have contributions but no invoices are printed first, with zero invoice and payment amounts.
 * Events with invoices follow, each with its invoice, payment and contribution sums. Both passes
 * group consecutive rows that share an event id, so the row order returned by Rpt_byEvent_Summary
 * decides the grouping.
 */
using System;
using System.Collections;
using System.Drawing;
using ExtCore;
using ExtDeskNet;
using TrlCore;
namespace TrlDeskNet
{
    public class TrlDesk_PrintDoc_Event_Summary : TrlDesk_PrintDocument
    {
        //Internal to class
        public bool newHeader = true;
        /// <summary>
        /// Grand contribution total for the footer. Run adds to this field in both passes, and
        /// nothing in Run resets it.
        /// </summary>
        public decimal decContributionTotal = 0;
        public decimal decInvoiceTotal = 0;
        public decimal decPaymentTotal = 0;
        public ArrayList ArrayChart;
        public Bitmap ChartBmp;
        public DateTime DtBegin = System.DateTime.Today;
        public DateTime DtEnd = System.DateTime.Today;

        // Data To be Printed
        public string bodyStyle = "";
        public string Company = "";
        public string CompanyName = "";
        public string Date = "";
        public string EventName = "";

        /// <summary>
        /// Hides the inherited context member and returns base.context as a TrlCore_Context.
        /// </summary>
        public new TrlCore_Context context
        {
            get { return base.context; }
        }

        public TrlDesk_PrintDoc_Event_Summary(TrlCore_Context context)
            : base(context)
        {
            // ReportId and ReportPreferenceVersion are set first, so they are in place when
            // ProcessPreferences runs.
            ReportId = 53186;
            ReportPreferenceVersion = 1;
            ProcessPreferences();
        }
        /// <summary>
        /// Scans every invoice row for one whose EventId equals the EventId of the contribution row
        /// currently loaded. It returns true on the first match and false when there are no invoice
        /// rows or none match. It moves the invoice cursor through GetData, so after a call the
        /// loaded invoice row is the match or the last row.
        /// </summary>
        public Boolean EventHasInvoices(TrlDesk_Card_Reports_Data dataxxx)
        {
            for (Int32 j = 0; j < dataxxx.Xsqlinvoice.dtable.Rows.Count; j++)
            {
                dataxxx.Xsqlinvoice.GetData(j);
                if (dataxxx.Xsqlinvoice.EventId.Data == dataxxx.sqlcontribution.EventId.Data)
                    return true;
            }
            return false;
        }
        //Entry point of class
        public static void Launch(object sender, EventArgs eventargs)
        {
            // An explicit cast, so a context of any other type throws InvalidCastException here.
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_Event_Summary(context));
        }

        //Present the User Interface to the User
        //Retrieve and organize Data
        //Add Print Objects
        override public Boolean Run()
        {
            // The dialog is shown before the try block. The finally below still frees its
            // resources on the cancel path and on any exception thrown while the report is built.
            TrlDesk_Compact_Report_DateStartStop FormPeriod = new TrlDesk_Compact_Report_DateStartStop(context, null);

            FormPeriod.LaunchAsModalDialog();

            try
            {
                // Check the User Response
                if (FormPeriod.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    // Cancel returns true with the Cancel flag set. A completed run returns false
                    // at the end.
                    Cancel = true;
                    return true;
                }
                decimal decInvoice;
                decInvoice = 0;
                decimal decPayment;
                decPayment = 0;
                decimal decContribution;
                decContribution = 0;
                // These locals hide the decPaymentTotal and decInvoiceTotal fields, so those
                // footer totals start at zero on each call, while the contribution total lives in
                // the field.
                decimal decPaymentTotal;
                decPaymentTotal = 0;
                decimal decInvoiceTotal;
                decInvoiceTotal = 0;

                string thisEventName = "";
                TrlDesk_Card_Reports_Data sqldata = new TrlDesk_Card_Reports_Data(context, FormPeriod);

                //sql to read all qualifing data
                sqldata.Rpt_byEvent_Summary();
                // First print object tells printer to start a new Report
                TrlDesk_PrintObj_Events_Summary xDrawingObject = new TrlDesk_PrintObj_Events_Summary(context);
                xDrawingObject.bodyStyle = "header";
                // The header carries the date range chosen in the dialog.
                xDrawingObject.DtBegin = FormPeriod.DateFrom;
                xDrawingObject.DtEnd = FormPeriod.DateTo;
                AddPrintObjects(xDrawingObject);
               //print the events with contributions 
                Int32 eventId = 0;
                // In this first pass, count advances by one for a contribution row whose event has
                // invoices. For an event without invoices it advances through that event's whole
                // run of rows. Invoiced events are skipped here because the second pass prints
                // their contributions.
                for (Int32 count = 0; count < sqldata.sqlcontribution.dtable.Rows.Count; )
                {
                    sqldata.sqlcontribution.GetData(count);
                    if (EventHasInvoices(sqldata))
                    {
                    }
                    else
                    {
                       eventId = sqldata.sqlcontribution.EventId.Data;
                        thisEventName = sqldata.sqleventctr.EventName.Text;
                        decContribution = 0;
                        // Sums consecutive rows with the same EventId. Example: contribution rows
                        // for events 4, 4, 6 with 25 and 15 on the 4s give one line of 40 for
                        // event 4 and leave count at 2, on the event 6 row, which the next
                        // iteration reloads. On the last row count reaches Rows.Count, and the
                        // loop breaks after that row's amount has been added.
                        while (eventId == sqldata.sqlcontribution.EventId.Data)
                        {
                            count++;
                            decContribution += sqldata.sqlcontribution.Amount.Data;
                            decContributionTotal += sqldata.sqlcontribution.Amount.Data;
                            if (count < sqldata.sqlcontribution.dtable.Rows.Count)
                                sqldata.sqlcontribution.GetData(count);
                            else
                                break;
                        }
                        xDrawingObject = new TrlDesk_PrintObj_Events_Summary(context);
                        xDrawingObject.bodyStyle = "body";
                        xDrawingObject.EventName = thisEventName;
                        // Events with no invoices print zero invoice and payment amounts.
                        xDrawingObject.decInvoiceTotal = 0;  
                        xDrawingObject.decPaymentTotal = 0;
                        xDrawingObject.decContributionTotal = decContribution;
                        AddPrintObjects(xDrawingObject);
                        // Skips the count++ below, since the while loop has already moved count
                        // past this event's rows.
                        continue;
                    }
                    count++;
                }
                // In the second pass, j advances only inside the while loop. Its first check
                // always passes because eventId was just read from the same row, so each iteration
                // consumes at least one invoice row.
                for (Int32 j = 0; j < sqldata.Xsqlinvoice.dtable.Rows.Count; )
                {
                    sqldata.Xsqlinvoice.GetData(j);
                    // The event id is read from sqlevent after invoice row j is loaded, and the
                    // grouping below compares the same column.
                    eventId = sqldata.sqlevent.EventId.Data;
                    decInvoice = 0;
                    decPayment = 0;
                    decContribution = 0;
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
                    // Contributions for invoiced events are summed from all contribution rows,
                    // matched through sqleventctr. This is why the first pass skipped these
                    // events.
                    for (Int32 i = 0; i < sqldata.sqlcontribution.dtable.Rows.Count; i++)
                    {
                        sqldata.sqlcontribution.GetData(i);
                        if (eventId == sqldata.sqleventctr.EventId.Data)
                        {
                            decContribution += sqldata.sqlcontribution.Amount.Data;
                            decContributionTotal += sqldata.sqlcontribution.Amount.Data;
                        }
                    }
                    // Example: invoice rows for events 7, 7, 9 with final amounts 100, 50 and 30
                    // give a line of 150 for event 7 and leave j at 2. The next outer iteration
                    // then gives 30 for event 9, and at Rows.Count the loop breaks after adding
                    // the last amount.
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
                    xDrawingObject = new TrlDesk_PrintObj_Events_Summary(context);
                    xDrawingObject.bodyStyle = "body";
                    xDrawingObject.EventName = thisEventName;
                    xDrawingObject.decInvoiceTotal = decInvoice;
                    xDrawingObject.decPaymentTotal = decPayment;
                    xDrawingObject.decContributionTotal = decContribution;
                    AddPrintObjects(xDrawingObject);
                }
                // The footer prints the grand totals gathered across both passes.
                xDrawingObject = new TrlDesk_PrintObj_Events_Summary(context);
                xDrawingObject.bodyStyle = "footer";
                xDrawingObject.decContributionTotal = decContributionTotal;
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
