/*
 * Compares projected and actual figures for each event the data object returns after the user
 * picks in a choice dialog. Rpt_byEvent_ProjectedVsActual fills the event, expenditure and
 * contribution tables. For every event row, Run scans all expenditure and contribution rows and
 * sums those whose linked event id matches. One "body" print object per event follows a single
 * "header", with estimates, actuals and differences; no footer is added.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet;
public class TrlDesk_PrintDoc_Events_ActualVsProjected : TrlDesk_PrintDocument
{
    public bool newHeader;
    public decimal decContributions;
    public decimal decContributionsDifference;
    public decimal decContributionsEstimate;
    public decimal decContributionTotal;
    public decimal decCost;
    public decimal decCostDifference;
    public decimal decCostEstimate;
    public decimal decCostTotal;
    public decimal decInvoiceTotal;
    public decimal decPaymentTotal;
    public ArrayList? ArrayChart;
    public Bitmap? ChartBmp;
    public DateTime DtBegin;
    public DateTime DtEnd;
    public string? bodyStyle;
    public string? Company;
    public string? CompanyName;
    public string? Date;
    public string? EventName;
    public new TrlCore_Context context
    {
        get
        {
            return base.context;
        }
    }

    public TrlDesk_PrintDoc_Events_ActualVsProjected(TrlCore_Context context)
        : base(context)
    {
        ReportId = 53187;
        ReportPreferenceVersion = 1;

        ProcessPreferences();

    }//print_doc_...() ---------------------------------

    public static void Launch(System.Object sender, System.EventArgs eventargs)
    {
        TrlCore_Context context = (TrlCore_Context)sender.GetContext();
        TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_Events_ActualVsProjected(context));
    }//ACTIVATION --------------------------------------

    public override Boolean Run()
    {
        TrlDesk_Compact_Report_Choice formDatexxx;
        decimal decTmpTotal;
        int intTmp;

        formDatexxx = new TrlDesk_Compact_Report_Choice(context, null, "Event");
        formDatexxx.LaunchAsModalDialog();

        try
        {
            if (formDatexxx.DialogResult == DialogResult.Cancel)
            {
                this.Cancel = true;
                // Cancel returns true before any table is read, and the finally block still frees
                // the dialog.
                return true;
            }//if

            decTmpTotal = 0;
            intTmp = 0;

            TrlDesk_Card_Reports_Data dataxxx = new TrlDesk_Card_Reports_Data(context, formDatexxx);
            dataxxx.Rpt_byEvent_ProjectedVsActual();

            TrlDesk_PrintObj_Events_ActualVsProjected newPrintObjxxx;
            newPrintObjxxx = new TrlDesk_PrintObj_Events_ActualVsProjected(context);
            newPrintObjxxx.bodyStyle = "header";
            this.AddPrintObjects(newPrintObjxxx);

            // The inner scans run over the full tables for each event, so work grows with events
            // times rows.
            for (int cnt = 0; cnt < dataxxx.sqlevent.dtable.Rows.Count; cnt++)
            {
                dataxxx.sqlevent.GetData(cnt);
                intTmp = dataxxx.sqlevent.EventId.Data;
                decTmpTotal = 0;
                // Both sums restart for every event; decCost is a field reused as the per-event
                // accumulator.
                decCost = 0;

                for (int i = 0; i < dataxxx.sqlexpenditure.dtable.Rows.Count; i++)
                {
                    dataxxx.sqlexpenditure.GetData(i);
                    // Matching reads sqleventexp after loading an expenditure row, so it relies on
                    // GetData also moving that link table's fields.
                    if (intTmp == dataxxx.sqleventexp.EventId.Data)
                        decCost += dataxxx.sqlexpenditure.Amount.Data;
                }//for

                for (int i = 0; i < dataxxx.sqlcontribution.dtable.Rows.Count; i++)
                {
                    dataxxx.sqlcontribution.GetData(i);
                    // Same pattern for contributions through sqleventctr. Matching amounts go into
                    // the event's sum and into decContributionTotal, which runs across all events
                    // and is never reset in Run.
                    if (intTmp == dataxxx.sqleventctr.EventId.Data)
                    {
                        decTmpTotal += dataxxx.sqlcontribution.Amount.Data;
                        decContributionTotal += dataxxx.sqlcontribution.Amount.Data;
                    }//if
                }//for-----------------------

                newPrintObjxxx = new TrlDesk_PrintObj_Events_ActualVsProjected(context);
                newPrintObjxxx.bodyStyle = "body";
                newPrintObjxxx.EventName = dataxxx.sqlevent.EventName.Text;
                newPrintObjxxx.decContributionsEstimate = dataxxx.sqlevent.EstimatedContributions.Data;
                newPrintObjxxx.decCostEstimate = dataxxx.sqlevent.EstimatedCost.Data;
                newPrintObjxxx.decCost = decCost;
                newPrintObjxxx.decContributions = decTmpTotal;
                // Contributions difference is actual minus estimate and cost difference is
                // estimate minus actual, so a positive number means more raised or less spent.
                // Contributions estimated at 1000 with 1200 actual give 200; cost estimated at 500
                // with 650 actual gives -150.
                newPrintObjxxx.decContributionsDifference = decTmpTotal - dataxxx.sqlevent.EstimatedContributions.Data;
                newPrintObjxxx.decCostDifference = dataxxx.sqlevent.EstimatedCost.Data - decCost;
                this.AddPrintObjects(newPrintObjxxx);
            }//for---------------
        }
        finally
        {
            formDatexxx.FreeResources();
        }
        return false;
    }//Run---------------------------
}//class
