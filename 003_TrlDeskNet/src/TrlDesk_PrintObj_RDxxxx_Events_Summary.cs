/*
 * Builds and prints a per-event summary of contributions, invoices and payments for a date range
 * the user picks. Run shows the date filter dialog and loads report data through
 * TrlDesk_Card_Reports_Data. It then adds new instances of this class to the engine: one header,
 * body rows for the events, and one footer with grand totals. Print lays out whichever of these
 * its bodyStyle names. A first pass gives contributions-only rows to events that have no invoice;
 * a second pass walks the invoices and adds each event's matching payments and contributions. Each
 * table is read by calling GetData with a row index and then reading its Data or Text members.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_RDxxxx_Events_Summary : ExtDesk_i_PrintIprintable
    {
        public TrlCore_Context context { get; set; }

        public bool newHeader;
        public decimal decContributionTotal = 0;
        public decimal decInvoiceTotal = 0;
        public decimal decPaymentTotal = 0;

        public ArrayList ArrayChart;

        public System.Drawing.Bitmap ChartBmp;
        public DateTime DtBegin;
        public DateTime DtEnd;
        public string bodyStyle;
        public string Company;
        public string CompanyName;
        public string Date;
        public string EventName;

        public TrlDesk_PrintObj_RDxxxx_Events_Summary(TrlCore_Context context)
        {
            this.context = context;
        }


        /// <summary>
        /// Loads each invoice row in turn and returns true at the first one whose EventId equals
        /// that of the contribution row currently loaded. An empty invoice table returns false. The
        /// contribution row is left as it was, but the invoice table is left on the row where the
        /// scan stopped.
        /// </summary>
        public bool EventHasInvoices(TrlDesk_Card_Reports_Data cardreportsdata)
        {
            for (int intIndex = 0; intIndex < ((DataTable)cardreportsdata.Xsqlinvoice.dtable).Rows.Count; intIndex++)
            {
                cardreportsdata.Xsqlinvoice.GetData(intIndex);

                if (cardreportsdata.Xsqlinvoice.EventId.Data == cardreportsdata.sqlcontribution.EventId.Data) return true;
            }
            return false;
        }

        public void Print(ExtDesk_i_PrintElement printelement)
        {
            switch (bodyStyle)
            {
                // The dates use the "d" format string, the current culture's short date pattern.
                case "header":
                    printelement.AddText("Event Expense Totals - " + DtBegin.ToString("d") + " to " + DtEnd.ToString("d"));
                    printelement.AddHorizontalRule();
                    printelement.AddColumnText("Event", 200);
                    printelement.AddColumnText("Contribution Total", 150);
                    printelement.AddColumnText("Invoice Total", 120);
                    printelement.AddColumnText("Payment Total", 120);
                    break;
                case "body":
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText(EventName, 200);
                    printelement.AddColumnDecimal(decContributionTotal, 135);
                    printelement.AddColumnDecimal(decInvoiceTotal, 120);
                    printelement.AddColumnDecimal(decPaymentTotal, 120);
                    break;
                // Prints a label row and then a value row; the empty 200-wide cell first keeps the
                // Event column blank, so the totals fall under the amount headings.
                case "footer":
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("", 200);
                    printelement.AddColumnText("Total Contributions", 150);
                    printelement.AddColumnText("Total Invoices", 120);
                    printelement.AddColumnText("Total Payments", 120);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("", 200);
                    printelement.AddColumnDecimal(decContributionTotal, 135);
                    printelement.AddColumnDecimal(decInvoiceTotal, 120);
                    printelement.AddColumnDecimal(decPaymentTotal, 120);
                    break;
                case "barchart":
                    printelement.AddBarChart(ArrayChart);
                    break;
                case "piechart":
                    printelement.AddPieChart(ArrayChart);
                    break;
                case "piechart3d":
                    printelement.AddPieChart3D(ArrayChart);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns the engine it was given. If the dialog is cancelled it sets Cancel on the engine
        /// and adds no pieces.
        /// </summary>
        public ExtDesk_i_PrintEngine Run(ExtDesk_i_PrintEngine _engine)
        {
            // The dialog supplies DateFrom and DateTo for the header and is also passed to
            // TrlDesk_Card_Reports_Data along with the context.
            TrlDesk_Compact_Report_DateStartStop Form_Filter = new TrlDesk_Compact_Report_DateStartStop(context, null);

            Form_Filter.LaunchAsModalDialog();
            if (Form_Filter.DialogResult == DialogResult.Cancel)
            {
                // The message starts with a source location built by ExtCore_Debug.GetSourceLoc
                // and ends with "- Form Canceled".
                MessageBox.Show(ExtCore_Debug.GetSourceLoc("Run", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_PrintObj\\TrlDesk_PrintObj_RDxxxx_Events_Summary.CS", 134) + "- Form Canceled");
                _engine.Cancel = true;
                return _engine;
            }

            decimal decValue = 0;
            decimal decValueContribution = 0;
            decimal decValue2 = 0;
            decimal decContributionTotalx = 0;
            decimal decInvoiceTotalx = 0;
            decimal decPaymentTotalx = 0;
            string strLastSVendorName = "";

            TrlDesk_Card_Reports_Data cardreportsdata = new TrlDesk_Card_Reports_Data(context, Form_Filter);

            // This is called before either pass reads the contribution, invoice, expenditure and
            // event tables.
            cardreportsdata.Rpt_byEvent_Summary();

            // The header piece carries only the date range; each later piece is a separate new
            // instance.
            TrlDesk_PrintObj_RDxxxx_Events_Summary obj = new TrlDesk_PrintObj_RDxxxx_Events_Summary(context);

            obj.bodyStyle = "header";
            obj.DtBegin = Form_Filter.DateFrom;
            obj.DtEnd = Form_Filter.DateTo;
            _engine.AddPrintObjects(obj);

            //Contributions

            int intCount = 0;

            // First pass over contributions: each group of adjacent rows with the same EventId
            // becomes one body row with zero invoice and payment totals. Rows whose event has
            // invoices are skipped here, because the second pass covers those events.
            for (int intIndex = 0; intIndex < ((DataTable)cardreportsdata.sqlcontribution.dtable).Rows.Count; intIndex++)
            {
                cardreportsdata.sqlcontribution.GetData(intIndex);

                if (EventHasInvoices(cardreportsdata)) continue;

                // The event name is taken from sqleventctr as it stands when the group starts.
                intCount = cardreportsdata.sqlcontribution.EventId.Data;
                strLastSVendorName = cardreportsdata.sqleventctr.EventName.Text;
                decValueContribution = 0;

                // Adds the loaded row's amount to the event's value and to the
                // decContributionTotal field, then loads the next row, while the EventId stays the
                // same. At the end of the table it breaks after the last row has been counted.
                while (intCount == cardreportsdata.sqlcontribution.EventId.Data)
                {
                    intIndex++;
                    decValueContribution = decValueContribution + cardreportsdata.sqlcontribution.Amount.Data;
                    // The grand contribution total builds up in this instance's field rather than
                    // in a local, so the footer starts from the value the field holds when Run
                    // begins, which is 0 for a new instance.
                    decContributionTotal = decContributionTotal + cardreportsdata.sqlcontribution.Amount.Data;
                    if (intIndex < ((DataTable)cardreportsdata.sqlcontribution.dtable).Rows.Count)
                        cardreportsdata.sqlcontribution.GetData(intIndex);
                    else
                        break;
                }

                obj = new TrlDesk_PrintObj_RDxxxx_Events_Summary(context);

                obj.bodyStyle = "body";
                obj.EventName = strLastSVendorName;
                obj.decInvoiceTotal = 0;
                obj.decPaymentTotal = 0;
                obj.decContributionTotal = decValueContribution;
                _engine.AddPrintObjects(obj);
            }

            //Invoices
            for (int intIndex = 0; intIndex < ((DataTable)cardreportsdata.Xsqlinvoice.dtable).Rows.Count;)
            {
                // Second pass: the for statement has no increment. The inner while advances
                // intIndex past each run of invoices, so each outer iteration handles one event.
                cardreportsdata.Xsqlinvoice.GetData(intIndex);
                // The event key is read from sqlevent, not from the invoice members; the while
                // below compares against sqlevent after each invoice GetData.
                intCount = cardreportsdata.sqlevent.EventId.Data;
                decValue = 0;
                decValueContribution = 0;
                decValue2 = 0;

                // Scans every expenditure row and adds the amounts whose sqlevent2 EventId matches
                // to this event's payment value and to the payment grand total.
                for (int intCount1 = 0; intCount1 < ((DataTable)cardreportsdata.sqlexpenditure.dtable).Rows.Count; intCount1++)
                {
                    cardreportsdata.sqlexpenditure.GetData(intCount1);
                    if (intCount == cardreportsdata.sqlevent2.EventId.Data)
                    {
                        decValue2 = decValue2 + cardreportsdata.sqlexpenditure.Amount.Data;
                        decPaymentTotalx = decPaymentTotalx + cardreportsdata.sqlexpenditure.Amount.Data;
                    }
                }

                // Scans every contribution row and adds the amounts whose sqleventctr EventId
                // matches; they also go into the same decContributionTotal field that the first
                // pass added to.
                for (int intCount2 = 0; intCount2 < ((DataTable)cardreportsdata.sqlcontribution.dtable).Rows.Count; intCount2++)
                {
                    cardreportsdata.sqlcontribution.GetData(intCount2);
                    if (intCount == cardreportsdata.sqleventctr.EventId.Data)
                    {
                        decValueContribution = decValueContribution + cardreportsdata.sqlcontribution.Amount.Data;
                        decContributionTotal = decContributionTotal + cardreportsdata.sqlcontribution.Amount.Data;
                    }
                }

                // Sums FinalAmount over the adjacent invoice rows of this event and keeps the
                // event name from sqlevent for the body row.
                while (intCount == cardreportsdata.sqlevent.EventId.Data)
                {
                    if (intCount == cardreportsdata.sqlevent.EventId.Data)
                    {
                        decValue = decValue + cardreportsdata.Xsqlinvoice.FinalAmount.Data;
                        decInvoiceTotalx = decInvoiceTotalx + cardreportsdata.Xsqlinvoice.FinalAmount.Data;
                        strLastSVendorName = cardreportsdata.sqlevent.EventName.Text;
                    }

                    // This increment is the only thing that moves the outer loop. At the end of
                    // the table the loop breaks, and the outer condition then fails because
                    // intIndex equals the row count.
                    intIndex++;
                    if (intIndex < ((DataTable)cardreportsdata.Xsqlinvoice.dtable).Rows.Count)
                        cardreportsdata.Xsqlinvoice.GetData(intIndex);
                    else
                        break;
                }

                obj = new TrlDesk_PrintObj_RDxxxx_Events_Summary(context);
                obj.bodyStyle = "body";
                obj.EventName = strLastSVendorName;
                obj.decInvoiceTotal = decValue;
                obj.decPaymentTotal = decValue2;
                obj.decContributionTotal = decValueContribution;
                _engine.AddPrintObjects(obj);
            }
            // The footer takes the contribution total from the field and the invoice and payment
            // totals from the locals.
            obj = new TrlDesk_PrintObj_RDxxxx_Events_Summary(context);
            obj.bodyStyle = "footer";
            obj.decContributionTotal = decContributionTotal;
            obj.decInvoiceTotal = decInvoiceTotalx;
            obj.decPaymentTotal = decPaymentTotalx;
            _engine.AddPrintObjects(obj);

            return _engine;
        }

    }
}
