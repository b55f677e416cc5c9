/*
 * Builds a printed disbursements report for a chosen date range, grouped by calendar month. Run
 * loads rows through Rpt_Disbursements_byTime. Each run of consecutive rows in the same month gets
 * a "bodybytime" heading, one "body" line per expenditure with a joined payee name, and a
 * "body_total" subtotal, and a "footer" holds the overall total. Cancelling the dialog sets Cancel
 * and returns true; the dialog is freed in every case.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet;
public class TrlDesk_PrintDoc_Disbursements_byMonth : TrlDesk_PrintDocument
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

    public TrlDesk_PrintDoc_Disbursements_byMonth(TrlCore_Context context)
        : base(context)
    {
        ReportId = 53182;
        ReportPreferenceVersion = 1;

        ProcessPreferences();

    }//print_doc_...() ---------------------------------

    public static void Launch(System.Object sender, System.EventArgs eventargs)
    {
        TrlCore_Context context = (TrlCore_Context)sender.GetContext();
        TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_Disbursements_byMonth(context));
    }//TrlDesk_PrintDoc_Disbursements_byMonth.Launch() ----

    public override Boolean Run()
    {
        TrlDesk_Compact_Report_DateStartStop formDatexxx;
        decimal decTmpTotal;
        decimal decTotal;

        int intTimeNumber = 0;

        DateTime dtDateStart;
        DateTime dtDateValue;
        string strPayeeName = "";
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
            dataxxx.Rpt_Disbursements_byTime();

            TrlDesk_PrintObj_Disbursements_byMonth newPrintObjxxx;
            newPrintObjxxx = new TrlDesk_PrintObj_Disbursements_byMonth(context);
            newPrintObjxxx.bodystyle = "header";
            newPrintObjxxx.dtBegin = formDatexxx.DateFrom;
            newPrintObjxxx.dtEnd = formDatexxx.DateTo;
            this.AddPrintObjects(newPrintObjxxx);

            dtDateStart = formDatexxx.DateFrom;
            int entrynumber = 0;
            while (entrynumber < dataxxx.sqlexpenditure.dtable.Rows.Count)
            {
                dataxxx.sqlexpenditure.GetData(entrynumber);
                dtDateValue = dataxxx.sqlexpenditure.ExpenditureDate.Data;
                // Only the month number is the group key, and the heading's year comes from the
                // group's first row, e.g. 5 November 2023 gives "Month/Year: 11/2023".
                intTimeNumber = dtDateValue.Month;
                strTimeName = dtDateValue.Year.ToString();
                newPrintObjxxx = new TrlDesk_PrintObj_Disbursements_byMonth(context);
                newPrintObjxxx.bodystyle = "bodybytime";
                newPrintObjxxx.TimeName = "Month/Year: " + intTimeNumber.ToString() + '/' + strTimeName;
                this.AddPrintObjects(newPrintObjxxx);

                // Compares the month of the row just loaded, so a row in another month ends the
                // group with entrynumber on it, and the outer loop reloads it to open the next
                // group.
                while (intTimeNumber == dataxxx.sqlexpenditure.ExpenditureDate.Data.Month)
                {

                    // Parts are joined with single spaces and then trimmed at the ends only, so an
                    // empty middle part leaves a double space inside the name.
                    strPayeeName = dataxxx.sqlpayee.CompanyName.Text + ' ' + dataxxx.sqlpayee.FirstName.Text + ' ' + dataxxx.sqlpayee.LastName.Text;
                    strPayeeName = strPayeeName.Trim();
                    newPrintObjxxx = new TrlDesk_PrintObj_Disbursements_byMonth(context);
                    newPrintObjxxx.bodystyle = "body";

                    // Each amount feeds both the month subtotal and the report total.
                    decTmpTotal += dataxxx.sqlexpenditure.Amount.Data;
                    decTotal += dataxxx.sqlexpenditure.Amount.Data;
                    newPrintObjxxx.decamount = dataxxx.sqlexpenditure.Amount.Data;
                    newPrintObjxxx.checknumber = dataxxx.sqlexpenditure.CheckNumber.Text;
                    // "MM/dd/yyyy" pads month and day to two digits, unlike the heading.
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
                }//while-----------------------
                newPrintObjxxx = new TrlDesk_PrintObj_Disbursements_byMonth(context);
                newPrintObjxxx.bodystyle = "body_total";
                newPrintObjxxx.decamount = decTmpTotal;
                this.AddPrintObjects(newPrintObjxxx);
                // Reset so the next month's subtotal starts at zero.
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
