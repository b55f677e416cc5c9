/*
 * Builds a month-by-month financial statement for a date range the user picks. A modal date panel
 * supplies the range, and a report data view loads contribution, contribution-refund, expenditure,
 * expenditure-refund, loan, loan-payment, receipt and transfer rows. Run walks each month in the
 * range and sums every table's amounts whose date falls in that month. Each month becomes a
 * "body2" print object, and a "body3" year-total object follows each December and the final month.
 * The public decimal fields are running accumulators shared across loop iterations, so Run zeroes
 * them before use and again after each row it emits.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using FecDisclosure;
using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{

public class TrlDesk_PrintDoc_Statement_YearEnd : TrlDesk_PrintDocument
{
	public TrlCore.TrlCore_Context context { get { return base.context; } }

    public bool newHeader = false;
    /// <summary>
    /// Paired accumulators: the plain field sums the month being processed and the Ttl field sums
    /// the current calendar year. Run zeroes the plain ones after each month row and the Ttl ones
    /// after each year-total row.
    /// </summary>
    public decimal contributions;
    public decimal contributionsTtl;
    public decimal ctrRefunds;
    public decimal ctrRefundsTtl;
    public decimal decInvoiceTotal;
    public decimal decPaymentTotal;
    public decimal expenditures;
    public decimal expendituresTtl;
    public decimal expRefunds;
    public decimal expRefundsTtl;
    public decimal lnPayments;
    public decimal lnPaymentsTtl;
    public decimal loans;
    public decimal loansTtl;
    public decimal Receipts;
    public decimal ReceiptsTtl;
    public decimal TransfersIn;
    public decimal TransfersInTtl;
    public decimal TransfersOut;
    public decimal TransfersOutTtl;

    /// <summary>
    /// Index 0 is empty so a DateTime.Month value (1 to 12) indexes the abbreviation directly.
    /// </summary>
    private string[] rptYear = { "", "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };

    public ExtDesk_i_Draw_3DBarChart Barchart = null;
    public ArrayList ArrayChart = null;
    public Bitmap ChartBmp = null;
    public DateTime dtBegin;
    public DateTime dtEnd;
    public string bodyStyle;
    public string Company;
    public string CompanyName;
    public string Date;
    public string ExpenseCategory;
    public string month;
    public string year;

    /// <summary>
    /// ReportId and ReportPreferenceVersion are assigned first so they are already set when
    /// ProcessPreferences runs.
    /// </summary>
    public TrlDesk_PrintDoc_Statement_YearEnd (TrlCore_Context context) : base (context)
    {
        ReportId = 53221;
        ReportPreferenceVersion = 1;
        ProcessPreferences();
        return;
    }

    /// <summary>
    /// Event-handler signature; the context comes from the sender and a fresh document is handed to
    /// the base Launch.
    /// </summary>
    public static void Launch (object sender, EventArgs eventargs)
    {
        TrlCore_Context context = (TrlCore_Context) sender.GetContext();
        TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_Statement_YearEnd(context));
        return;
    }

    public override bool Run()
    {
        // The panel is shown modally, so the code below runs only after the user closes it.
        TrlDesk_Compact_Report_DateStartStop panel = new TrlDesk_Compact_Report_DateStartStop (context, null, "yyyy");
        panel.Prepare();
        panel.LaunchAsModalDialog();

        // The finally block frees the panel's resources on the cancel return, the normal return
        // and any exception.
        try {

        // A cancelled dialog sets Cancel and returns true; the normal path returns false after
        // building the print objects.
        if (panel.DialogResult == DialogResult.Cancel) {
            Cancel = true;
            return true;
        }

        TrlDesk_Card_Reports_Data view = new TrlDesk_Card_Reports_Data(context, panel);
        // Rpt_Statement_YearEnd fills the view's sql tables that the month loop reads, so it must
        // run before the loop.
        view.Rpt_Statement_YearEnd ();

        contributions = 0.0M;
        contributionsTtl = 0.0M;
        ctrRefunds = 0.0M;
        ctrRefundsTtl = 0.0M;
        expenditures = 0.0M;
        expendituresTtl = 0.0M;
        expRefunds = 0.0M;
        expRefundsTtl = 0.0M;
        lnPayments = 0.0M;
        lnPaymentsTtl = 0.0M;
        loans = 0.0M;
        loansTtl = 0.0M;
        Receipts = 0.0M;
        ReceiptsTtl = 0.0M;
        TransfersIn = 0.0M;
        TransfersInTtl = 0.0M;
        TransfersOut = 0.0M;
        TransfersOutTtl = 0.0M;

        int intMonth1 = 0;
        int intMonth2 = 0;
        int intYear1 = 0;
        int intYear2 = 0;
        int intYear3 = 0;
        int intTotal = 0;
        int intI = 0;
        int intj = 0;

        intMonth1 = panel.DateFrom.Month;
        intYear1 = panel.DateFrom.Year;
        intMonth2 = panel.DateTo.Month;
        intYear2 = panel.DateTo.Year;
        intYear3 = intYear2 - intYear1;

        // intTotal counts month steps after the first month. Mar 2020 to Feb 2021 gives (12-3)+2 =
        // 11, so 12 months print. Nov 2019 to Feb 2021 gives (12-11)+2 + 12*1 = 15, so 16 months.
        // Jan to Dec of one year gives 12-1 = 11.
        if (intYear3 > 0 ) {
            intTotal = (12 - intMonth1) + intMonth2;
            if (intYear3 > 1) {
                intTotal = intTotal + (12 * (intYear3 - 1));
            }
        } else {
            intTotal = intMonth2 - intMonth1;
        }

        TrlDesk_PrintObj_Statement_YearEnd printobject14 = new TrlDesk_PrintObj_Statement_YearEnd (context);
        printobject14.bodyStyle = "header";
        printobject14.dtBegin = panel.DateFrom;
        printobject14.dtEnd = panel.DateTo;
        AddPrintObjects (printobject14);
        String MonthName;

        // intMonth1 and intYear1 act as the cursor for the month being summed, and the loop runs
        // intTotal+1 times. If intTotal is negative, for example when the end month precedes the
        // start month in one year, only the header object is added.
        while (intI <= intTotal) {
            // Every row of each table is scanned once per month, matching both month and year, so
            // work grows as months times rows.
            for (intj = 0; intj < view.sqlcontribution.dtable.Rows.Count; intj++) {
                view.sqlcontribution.GetData (intj);
                if (view.sqlcontribution.ContributionDate.Data.Month == intMonth1 && view.sqlcontribution.ContributionDate.Data.Year == intYear1) {
                    contributions = contributions + view.sqlcontribution.Amount.Data;
                    contributionsTtl = contributionsTtl + view.sqlcontribution.Amount.Data;
                }
            }
            for (intj = 0; intj < view.sqlcontributionrefund.dtable.Rows.Count; intj++) {
                view.sqlcontributionrefund.GetData (intj);
                if (view.sqlcontributionrefund.Date.Data.Month == intMonth1 && view.sqlcontributionrefund.Date.Data.Year == intYear1) {
                    ctrRefunds = ctrRefunds + view.sqlcontributionrefund.Amount.Data;
                    ctrRefundsTtl = ctrRefundsTtl + view.sqlcontributionrefund.Amount.Data;
                }
            }
            for (intj = 0; intj < view.sqlexpenditure.dtable.Rows.Count; intj++) {
                view.sqlexpenditure.GetData (intj);
                if (view.sqlexpenditure.ExpenditureDate.Data.Month == intMonth1 && view.sqlexpenditure.ExpenditureDate.Data.Year == intYear1) {
                    expenditures = expenditures + view.sqlexpenditure.Amount.Data;
                    expendituresTtl = expendituresTtl + view.sqlexpenditure.Amount.Data;
                }
            }
            for (intj = 0; intj < view.sqlexpenditurerefund.dtable.Rows.Count; intj++) {
                view.sqlexpenditurerefund.GetData (intj);
                if (view.sqlexpenditurerefund.Date.Data.Month == intMonth1 && view.sqlexpenditurerefund.Date.Data.Year == intYear1) {
                    expRefunds = expRefunds + view.sqlexpenditurerefund.Amount.Data;
                    expRefundsTtl = expRefundsTtl + view.sqlexpenditurerefund.Amount.Data;
                }
            }
            for (intj = 0; intj < view.sqlloan.dtable.Rows.Count; intj++) {
                view.sqlloan.GetData (intj);
                if (view.sqlloan.Date.Data.Month == intMonth1 && view.sqlloan.Date.Data.Year == intYear1) {
                    loans = loans + view.sqlloan.Amount.Data;
                    loansTtl = loansTtl + view.sqlloan.Amount.Data;
                }
            }
            // Loan payments are summed from AmountTotal, while the other tables use Amount.
            for (intj = 0; intj < view.sqlloanpayment.dtable.Rows.Count; intj++) {
                view.sqlloanpayment.GetData (intj);
                if (view.sqlloanpayment.Date.Data.Month == intMonth1 && view.sqlloanpayment.Date.Data.Year == intYear1) {
                    lnPayments = lnPayments + view.sqlloanpayment.AmountTotal.Data;
                    lnPaymentsTtl = lnPaymentsTtl + view.sqlloanpayment.AmountTotal.Data;
                }
            }
            for (intj = 0; intj < view.sqlreceipt.dtable.Rows.Count; intj++) {
                view.sqlreceipt.GetData (intj);
                if (view.sqlreceipt.Date.Data.Month == intMonth1 && view.sqlreceipt.Date.Data.Year == intYear1) {
                    Receipts = Receipts + view.sqlreceipt.Amount.Data;
                    ReceiptsTtl = ReceiptsTtl + view.sqlreceipt.Amount.Data;
                }
            }
            for (intj = 0; intj < view.sqltransferin.dtable.Rows.Count; intj++) {
                view.sqltransferin.GetData (intj);
                if (view.sqltransferin.TransferDate.Data.Month == intMonth1 && view.sqltransferin.TransferDate.Data.Year == intYear1) {
                    TransfersIn = TransfersIn + view.sqltransferin.Amount.Data;
                    TransfersInTtl = TransfersInTtl + view.sqltransferin.Amount.Data;
                }
            }
            for (intj = 0; intj < view.sqltransferout.dtable.Rows.Count; intj++) {
                view.sqltransferout.GetData (intj);
                if (view.sqltransferout.Date.Data.Month == intMonth1 && view.sqltransferout.Date.Data.Year == intYear1) {
                    TransfersOut = TransfersOut + view.sqltransferout.Amount.Data;
                    TransfersOutTtl = TransfersOutTtl + view.sqltransferout.Amount.Data;
                }
            }

            TrlDesk_PrintObj_Statement_YearEnd printobject15 = new TrlDesk_PrintObj_Statement_YearEnd (context);
            printobject15.bodyStyle = "body2";

            // The label uses the last two digits of the four-digit year, so March 2021 prints as
            // "Mar 21'".
            MonthName = intYear1.ToString();
            MonthName = MonthName.Substring(2,2);
            printobject15.month = rptYear[intMonth1] + " " + MonthName + "'"; 
            printobject15.contributions = contributions;
            printobject15.ctrRefunds = ctrRefunds;
            printobject15.expenditures = expenditures;
            printobject15.expRefunds = expRefunds;
            printobject15.loans = loans;
            printobject15.lnPayments = lnPayments;
            printobject15.Receipts = Receipts;
            printobject15.TransfersIn = TransfersIn;
            printobject15.TransfersOut = TransfersOut;

            // The monthly values were already copied into the decimal fields of printobject15, so
            // zeroing here does not change the row being added.
            contributions = 0.0M;
            ctrRefunds = 0.0M;
            expenditures = 0.0M;
            expRefunds = 0.0M;
            loans = 0.0M;
            lnPayments = 0.0M;
            Receipts = 0.0M;
            TransfersIn = 0.0M;
            TransfersOut = 0.0M;
            // Advancing before the checks below means intMonth1 reaches 13 right after December
            // and intI exceeds intTotal right after the final month.
            intMonth1 = intMonth1 + 1;
            intI = intI + 1;
            AddPrintObjects (printobject15);
            // The final-month check comes first, so a range ending in December yields one total
            // row, not two. A range ending mid-year still gets a total row for that partial year,
            // labelled with intYear1.
            if (intI > intTotal) {
                printobject15 = new TrlDesk_PrintObj_Statement_YearEnd (context);
                printobject15.bodyStyle = "body3";
                printobject15.year = intYear1.ToString() ;
                printobject15.contributionsTtl = contributionsTtl;
                printobject15.ctrRefundsTtl = ctrRefundsTtl;
                printobject15.expendituresTtl = expendituresTtl;
                printobject15.expRefundsTtl = expRefundsTtl;
                printobject15.loansTtl = loansTtl;
                printobject15.lnPaymentsTtl = lnPaymentsTtl;
                printobject15.ReceiptsTtl = ReceiptsTtl;
                printobject15.TransfersInTtl = TransfersInTtl;
                printobject15.TransfersOutTtl = TransfersOutTtl;
                AddPrintObjects (printobject15);
                contributionsTtl = 0.0M;
                ctrRefundsTtl = 0.0M;
                expendituresTtl = 0.0M;
                expRefundsTtl = 0.0M;
                loansTtl = 0.0M;
                lnPaymentsTtl = 0.0M;
                ReceiptsTtl = 0.0M;
                TransfersInTtl = 0.0M;
                TransfersOutTtl = 0.0M;
                intMonth1 = 1;
                intYear1 = intYear1 + 1;
            } else if(intMonth1 > 12) {
                printobject15 = new TrlDesk_PrintObj_Statement_YearEnd (context);
                printobject15.bodyStyle = "body3";
                printobject15.year = intYear1.ToString ();
                printobject15.contributionsTtl = contributionsTtl;
                printobject15.ctrRefundsTtl = ctrRefundsTtl;
                printobject15.expendituresTtl = expendituresTtl;
                printobject15.expRefundsTtl = expRefundsTtl;
                printobject15.loansTtl = loansTtl;
                printobject15.lnPaymentsTtl = lnPaymentsTtl;
                printobject15.ReceiptsTtl = ReceiptsTtl;
                printobject15.TransfersInTtl = TransfersInTtl;
                printobject15.TransfersOutTtl = TransfersOutTtl;
                AddPrintObjects (printobject15);
                contributionsTtl = 0.0M;
                ctrRefundsTtl = 0.0M;
                expendituresTtl = 0.0M;
                expRefundsTtl = 0.0M;
                loansTtl = 0.0M;
                lnPaymentsTtl = 0.0M;
                ReceiptsTtl = 0.0M;
                TransfersInTtl = 0.0M;
                TransfersOutTtl = 0.0M;
                intMonth1 = 1;
                intYear1 = intYear1 + 1;
            }
        }

        }
        finally {
            panel.FreeResources();
        }
        // Reached only when the dialog was not cancelled.
        return false;
    }
}

}
