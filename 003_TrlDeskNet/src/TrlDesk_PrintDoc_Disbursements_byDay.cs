/*
 * Builds a printed disbursements report for a chosen date range, one group per calendar day. Each
 * row's day index is the whole days between DateFrom and its expenditure date. Each run of
 * consecutive rows with the same index gets a "bodybytime" heading with day number and date,
 * per-expenditure "body" lines with a joined payee name, and a "body_total"; a "footer" holds the
 * overall total. Cancelling returns true, and the dialog is freed in every case.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet;
public class TrlDesk_PrintDoc_Disbursements_byDay : TrlDesk_PrintDocument
{
    public bool newHeader;
    public decimal decamount;
    public decimal decbalance;
    public int Id;

    public Bitmap? newBmp;
    public string? bodystyle;
    public string? checknumber;
    public string? CompanyName;
    public string? date;
    public string? Email;
    public string? FirstName;
    public string? LastName;
    public string? Memo;
    public string? TimeName;
    public new TrlCore_Context context
    {
        get
        {
            return base.context;
        }
    }

    public bool newPage = false;

    public TrlDesk_PrintDoc_Disbursements_byDay(TrlCore_Context context)
        : base(context)
    {
        ReportId = 53181;
        ReportPreferenceVersion = 1;

        ProcessPreferences();

    }//print_doc_...() ---------------------------------

    public static void Launch(System.Object sender, System.EventArgs eventargs)
    {
        TrlCore_Context context = (TrlCore_Context)sender.GetContext();
        TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_Disbursements_byDay(context));
    }//TrlDesk_PrintDoc_Disbursements_byDay.Launch() ---

    public override Boolean Run()
    {
        TrlDesk_Compact_Report_DateStartStop formDatexxx;
        decimal decTmpTotal;
        decimal decTotal;

        int intTimeNumber;

        string strPayeeName;

        DateTime dtDateStart;
        DateTime dtDateValue;
        TimeSpan aTimeSpan;


        formDatexxx = new TrlDesk_Compact_Report_DateStartStop(context, null);
        formDatexxx.LaunchAsModalDialog();
        try
        {
            if (formDatexxx.DialogResult == DialogResult.Cancel)
            {
                this.Cancel = true;
                return true;
            }//if

            decTotal = 0;
            decTmpTotal = 0;

            TrlDesk_Card_Reports_Data dataxxx = new TrlDesk_Card_Reports_Data(context, formDatexxx);
            // Grouping only merges adjacent rows, so it follows the order in which this call
            // leaves the rows.
            dataxxx.Rpt_Disbursements_byTime();

            TrlDesk_PrintObj_Disbursements_byDay newPrintObjxxx;
            newPrintObjxxx = new TrlDesk_PrintObj_Disbursements_byDay(context);
            newPrintObjxxx.bodystyle = "header";
            newPrintObjxxx.dtBegin = formDatexxx.DateFrom;
            newPrintObjxxx.dtEnd = formDatexxx.DateTo;
            this.AddPrintObjects(newPrintObjxxx);

            // Day numbering is anchored to the dialog's start date, not to the first row found.
            dtDateStart = formDatexxx.DateFrom;
            int entrynumber = 0;
            while (entrynumber < dataxxx.sqlexpenditure.dtable.Rows.Count)
            {
                dataxxx.sqlexpenditure.GetData(entrynumber);
                dtDateValue = dataxxx.sqlexpenditure.ExpenditureDate.Data;
                aTimeSpan = dtDateValue.Subtract(dtDateStart);
                // Example: DateFrom 1 March and a row on 3 March give 2 days, so the heading reads
                // "Day: 3"; a row on the start date is "Day: 1".
                intTimeNumber = aTimeSpan.Days;

                newPrintObjxxx = new TrlDesk_PrintObj_Disbursements_byDay(context);
                newPrintObjxxx.bodystyle = "bodybytime";
                newPrintObjxxx.TimeName = "Day: " + (intTimeNumber + 1).ToString() + "    Date: " + dataxxx.sqlexpenditure.ExpenditureDate.Data.ToString("MM/dd/yyyy");
                this.AddPrintObjects(newPrintObjxxx);

                // The span is recomputed for each newly loaded row below, so a row on a later day
                // ends the group and the outer loop reloads it as the start of the next.
                while (intTimeNumber == aTimeSpan.Days)
                {
                    // Parts are joined with single spaces before trimming, so only outer spaces
                    // go. Company "C", no first name and last "B" gives "C  B" with two inner
                    // spaces, while no company gives "A B".
                    strPayeeName = dataxxx.sqlpayee.CompanyName.Text + ' ' + dataxxx.sqlpayee.FirstName.Text + ' ' + dataxxx.sqlpayee.LastName.Text;
                    strPayeeName = strPayeeName.Trim();
                    newPrintObjxxx = new TrlDesk_PrintObj_Disbursements_byDay(context);
                    newPrintObjxxx.bodystyle = "body";

                    // Each amount feeds both the day subtotal and the report total.
                    decTmpTotal += dataxxx.sqlexpenditure.Amount.Data;
                    decTotal += dataxxx.sqlexpenditure.Amount.Data;
                    newPrintObjxxx.decamount = dataxxx.sqlexpenditure.Amount.Data;
                    newPrintObjxxx.checknumber = dataxxx.sqlexpenditure.CheckNumber.Text;
                    newPrintObjxxx.date = dataxxx.sqlexpenditure.ExpenditureDate.Data.ToString("MM/dd/yyyy");
                    newPrintObjxxx.CompanyName = strPayeeName;
                    newPrintObjxxx.Memo = dataxxx.sqlexpenditure.Memo.Text;
                    this.AddPrintObjects(newPrintObjxxx);
                    entrynumber++;
                    if (entrynumber < dataxxx.sqlexpenditure.dtable.Rows.Count) dataxxx.sqlexpenditure.GetData(entrynumber);
                    else
                    {
                        // Leaves at the last row so GetData never reads past the table.
                        break;
                    }//if
                    dtDateValue = dataxxx.sqlexpenditure.ExpenditureDate.Data;
                    aTimeSpan = dtDateValue.Subtract(dtDateStart);
                }//while-------------

                newPrintObjxxx = new TrlDesk_PrintObj_Disbursements_byDay(context);
                newPrintObjxxx.bodystyle = "body_total";
                newPrintObjxxx.decamount = decTmpTotal;
                this.AddPrintObjects(newPrintObjxxx);
                // Reset so the next day's subtotal starts at zero.
                decTmpTotal = 0;
            }//while----------------------

            newPrintObjxxx = new TrlDesk_PrintObj_Disbursements_byDay(context);
            newPrintObjxxx.bodystyle = "footer";
            newPrintObjxxx.decamount = decTotal;
            this.AddPrintObjects(newPrintObjxxx);
        }
        finally
        {
            formDatexxx.FreeResources();
        }

        return false;
    }//Run---------------------------
}//class
