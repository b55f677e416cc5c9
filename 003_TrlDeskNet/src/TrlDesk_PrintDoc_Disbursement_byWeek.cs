/*
 * Builds a printed disbursements report for a chosen date range, grouped into seven-day weeks
 * counted from the range's start date. Each row's week index is the whole days since DateFrom
 * divided by 7. Each run of consecutive rows with the same index gets a "bodybytime" heading,
 * per-expenditure "body" lines and a "body_total", and a "footer" holds the overall total.
 * Cancelling returns true, and the dialog is freed in every case.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet;
public class TrlDesk_PrintDoc_Disbursement_byWeek : TrlDesk_PrintDocument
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

    public TrlDesk_PrintDoc_Disbursement_byWeek(TrlCore_Context context)
        : base(context)
    {
        ReportId = 53185;
        ReportPreferenceVersion = 1;

        ProcessPreferences();

    }//print_doc_...() ---------------------------------

    public static void Launch(System.Object sender, System.EventArgs eventargs)
    {
        TrlCore_Context context = (TrlCore_Context)sender.GetContext();
        TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_Disbursement_byWeek(context));
    }//Launch() ----

    public override Boolean Run()
    {
        TrlDesk_Compact_Report_DateStartStop formDatexxx;
        decimal decTmpTotal;
        decimal decTotal;

        int intTimeNumber;

        DateTime dtDateValue;

        TimeSpan aTimeSpan;
        DateTime dtDateStart;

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
            dataxxx.Rpt_Disbursements_byTime();

            TrlDesk_PrintObj_Disbursements_byWeek newPrintObjxxx;
            newPrintObjxxx = new TrlDesk_PrintObj_Disbursements_byWeek(context);
            newPrintObjxxx.bodystyle = "header";
            newPrintObjxxx.dtBegin = formDatexxx.DateFrom;
            newPrintObjxxx.dtEnd = formDatexxx.DateTo;
            this.AddPrintObjects(newPrintObjxxx);

            // Week numbering is anchored to the dialog's start date, not to the first row found.
            dtDateStart = formDatexxx.DateFrom;
            int entrynumber = 0;
            while (entrynumber < dataxxx.sqlexpenditure.dtable.Rows.Count)
            {
                dataxxx.sqlexpenditure.GetData(entrynumber);
                dtDateValue = dataxxx.sqlexpenditure.ExpenditureDate.Data;
                // TimeSpan.Days counts whole days only, so time of day never moves a row into
                // another week.
                aTimeSpan = dtDateValue.Subtract(dtDateStart);
                // Example: DateFrom 1 January and a row on 9 January give 8 days, and 8 / 7 = 1
                // with integer division, so the heading reads "Week: 2"; days 0 to 6 form week 1.
                intTimeNumber = aTimeSpan.Days / 7;

                newPrintObjxxx = new TrlDesk_PrintObj_Disbursements_byWeek(context);
                newPrintObjxxx.bodystyle = "bodybytime";
                newPrintObjxxx.TimeName = "Week: " + (intTimeNumber + 1).ToString();
                this.AddPrintObjects(newPrintObjxxx);

                // The span is recomputed for each newly loaded row at the end of the body. Without
                // that, the condition would keep testing the first row and every later row would
                // land in one week.
                while (intTimeNumber == aTimeSpan.Days / 7)
                {
                    newPrintObjxxx = new TrlDesk_PrintObj_Disbursements_byWeek(context);
                    newPrintObjxxx.bodystyle = "body";

                    // Each amount feeds both the week subtotal and the report total.
                    decTmpTotal += dataxxx.sqlexpenditure.Amount.Data;
                    decTotal += dataxxx.sqlexpenditure.Amount.Data;
                    newPrintObjxxx.decamount = dataxxx.sqlexpenditure.Amount.Data;
                    newPrintObjxxx.checknumber = dataxxx.sqlexpenditure.CheckNumber.Text;
                    newPrintObjxxx.date = dataxxx.sqlexpenditure.ExpenditureDate.Data.ToString("MM/dd/yyyy");
                    // Only the payee's company name is printed.
                    newPrintObjxxx.CompanyName = dataxxx.sqlpayee.CompanyName.Text;
                    newPrintObjxxx.Memo = dataxxx.sqlexpenditure.Memo.Text;
                    this.AddPrintObjects(newPrintObjxxx);
                    entrynumber++;

                    if (entrynumber < dataxxx.sqlexpenditure.dtable.Rows.Count) dataxxx.sqlexpenditure.GetData(entrynumber);
                    else
                    {
                        // At the table's end the loop leaves before recomputing the span, and the
                        // outer loop condition then ends.
                        break;
                    }//if

                    dtDateValue = dataxxx.sqlexpenditure.ExpenditureDate.Data;
                    aTimeSpan = dtDateValue.Subtract(dtDateStart);
                }//while--------------

                newPrintObjxxx = new TrlDesk_PrintObj_Disbursements_byWeek(context);
                newPrintObjxxx.bodystyle = "body_total";
                newPrintObjxxx.decamount = decTmpTotal;
                this.AddPrintObjects(newPrintObjxxx);
                // Reset so the next week's subtotal starts at zero.
                decTmpTotal = 0;
            }//while-------------------

            newPrintObjxxx = new TrlDesk_PrintObj_Disbursements_byWeek(context);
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
