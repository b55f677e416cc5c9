/*
 * Builds a printed disbursements report for a chosen date range, grouped by calendar month. Run
 * loads rows through Rpt_Disbursements_byTime. Each run of consecutive rows in the same month gets
 * a "bodybytime" heading, one "body" line per expenditure and a "body_total" subtotal, and a
 * "footer" holds the overall total. Cancelling the dialog sets Cancel and returns true; the dialog
 * is freed in every case.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet;
public class TrlDesk_PrintDoc_Disbursement_byMonth_PymtType : TrlDesk_PrintDocument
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
    public string? PaymentType;
    public string? TimeName;
    public new TrlCore_Context context
    {
        get
        {
            return base.context;
        }
    }

    public bool newPage = false;

    public TrlDesk_PrintDoc_Disbursement_byMonth_PymtType(TrlCore_Context context)
        : base(context)
    {
        ReportId = 53184;
        ReportPreferenceVersion = 1;

        ProcessPreferences();

    }//print_doc_...() ---------------------------------

    public static void Launch(System.Object sender, System.EventArgs eventargs)
    {
        TrlCore_Context context = (TrlCore_Context)sender.GetContext();
        TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_Disbursement_byMonth_PymtType(context));
    }//Launch() ----

    public override Boolean Run()
    {
        TrlDesk_Compact_Report_DateStartStop formDatexxx;
        decimal decTmpTotal;
        decimal decTotal;

        int intTimeNumber = 0;

        DateTime dtDateStart;
        DateTime dtDateValue;
        string strTimeName = "";


        formDatexxx = new TrlDesk_Compact_Report_DateStartStop(context, null);
        formDatexxx.LaunchAsModalDialog();
        try
        {
            if (formDatexxx.DialogResult == DialogResult.Cancel)
            {
                this.Cancel = true;
                return true;
            }//if

            // Both totals are locals, so each Run starts from zero.
            decTotal = 0;
            decTmpTotal = 0;

            TrlDesk_Card_Reports_Data dataxxx = new TrlDesk_Card_Reports_Data(context, formDatexxx);
            // Grouping only merges adjacent rows, so it follows the order in which this call
            // leaves the rows.
            dataxxx.Rpt_Disbursements_byTime();

            TrlDesk_PrintObj_Disbursements_byMonth newPrintObjxxx;
            newPrintObjxxx = new TrlDesk_PrintObj_Disbursements_byMonth(context);
            newPrintObjxxx.bodystyle = "header";
            newPrintObjxxx.dtBegin = formDatexxx.DateFrom;
            newPrintObjxxx.dtEnd = formDatexxx.DateTo;
            this.AddPrintObjects(newPrintObjxxx);

            dtDateStart = formDatexxx.DateTo;
            int entrynumber = 0;
            while (entrynumber < dataxxx.sqlexpenditure.dtable.Rows.Count)
            {
                dataxxx.sqlexpenditure.GetData(entrynumber);
                dtDateValue = dataxxx.sqlexpenditure.ExpenditureDate.Data;
                // Groups on the month number alone, and the year shown comes from the group's
                // first row. A row dated 3 March 2024 gives "Month/Year: 3/2024", with no zero
                // padding.
                intTimeNumber = dtDateValue.Month;
                strTimeName = dtDateValue.Year.ToString();
                newPrintObjxxx = new TrlDesk_PrintObj_Disbursements_byMonth(context);
                newPrintObjxxx.bodystyle = "bodybytime";
                newPrintObjxxx.TimeName = "Month/Year: " + intTimeNumber.ToString() + '/' + strTimeName;
                this.AddPrintObjects(newPrintObjxxx);

                // The condition reads the month of the row just loaded, so a new month ends the
                // group with entrynumber on its first row, which the outer loop reloads.
                while (intTimeNumber == dataxxx.sqlexpenditure.ExpenditureDate.Data.Month)
                {

                    newPrintObjxxx = new TrlDesk_PrintObj_Disbursements_byMonth(context);
                    newPrintObjxxx.bodystyle = "body";

                    // Each amount goes into both the month subtotal and the report total.
                    decTmpTotal += dataxxx.sqlexpenditure.Amount.Data;
                    decTotal += dataxxx.sqlexpenditure.Amount.Data;
                    newPrintObjxxx.decamount = dataxxx.sqlexpenditure.Amount.Data;
                    newPrintObjxxx.checknumber = dataxxx.sqlexpenditure.CheckNumber.Text;
                    // The slash in this format is the culture's date separator, so output can
                    // differ by locale.
                    newPrintObjxxx.date = dataxxx.sqlexpenditure.ExpenditureDate.Data.ToString("MM/dd/yyyy");
                    // Only the payee's company name is printed here.
                    newPrintObjxxx.CompanyName = dataxxx.sqlpayee.CompanyName.Text;
                    newPrintObjxxx.Memo = dataxxx.sqlexpenditure.Memo.Text;
                    this.AddPrintObjects(newPrintObjxxx);
                    entrynumber++;
                    if (entrynumber < dataxxx.sqlexpenditure.dtable.Rows.Count) dataxxx.sqlexpenditure.GetData(entrynumber);
                    else
                    {
                        // Stops at the last row so GetData is never asked for a row past the
                        // table.
                        break;
                    }//if
                }//while-----------------------

                newPrintObjxxx = new TrlDesk_PrintObj_Disbursements_byMonth(context);
                newPrintObjxxx.bodystyle = "body_total";
                newPrintObjxxx.decamount = decTmpTotal;
                this.AddPrintObjects(newPrintObjxxx);
                // Reset so the next month's subtotal starts from zero.
                decTmpTotal = 0;

            }//while---------------

            newPrintObjxxx = new TrlDesk_PrintObj_Disbursements_byMonth(context);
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
