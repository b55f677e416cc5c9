/*
 * Builds a printed report of disbursement totals per payee, limited to an amount range chosen in a
 * modal dialog. Run parses the range, has the reports data object load expenditure rows, and sums
 * each run of consecutive rows that share a payee id. Each total inside the range becomes a "body"
 * print object. These sit between a "header", which carries the dates and findAmountRange's
 * caption, and a "reportfooter" with the grand total. findCityStateZip supplies each payee's
 * address line from the zip-code table opened in the constructor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet;
public class TrlDesk_PrintDoc_Disbursement_byAmount : TrlDesk_PrintDocument
{
    public bool newHeader;
    public decimal decamount;
    public decimal decbalance;
    /// <summary>
    /// Sum of the payee totals that passed the range check; Run only adds to it and never resets
    /// it.
    /// </summary>
    public decimal decGrandTotal;
    public decimal maximum;
    /// <summary>
    /// Left at its default of zero when the From box says "minimum", so the lower check becomes
    /// total &gt;= 0.
    /// </summary>
    public decimal minimum;
    public int Id;

    public int payeeId;
    public Bitmap? newBmp;

    public DateTime dtBegin;
    public DateTime dtEnd;

    public string? bodystyle;
    public string? Category;
    public string? checknumber;
    public string? cityStateZip;
    public string? date;
    public string? Description;
    public string? Email;
    public string? FirstName;
    public string? LastName;
    public string? Memo;
    public string? payeeName;
    public string? strAmountRange;
    public string? Street;
    public string? Street2;
    public string? strZip;
    public string? Type;
    public TrlCore_SqlTable_ZipCode sqlZipCode;
    public new TrlCore_Context context
    {
        get
        {
            return base.context;
        }
    }

    public bool newPage = false;

    public TrlDesk_PrintDoc_Disbursement_byAmount(TrlCore_Context context)
        : base(context)
    {
        sqlZipCode = new TrlCore_SqlTable_ZipCode(context, true);
        ReportId = 53183;
        ReportPreferenceVersion = 1;

        ProcessPreferences();

    }//print_doc_...() ---------------------------------

    /// <summary>
    /// Determine how to concatenate the amounts from and to
    /// </summary>
    /// <param name="formDatexxx">This is the form with the amount from and amount to in it.</param>
    public string findAmountRange(TrlDesk_Compact_Report_Amount formDatexxx)
    {
        // Each box holds a number or its keyword. From "50" with To "maximum" gives "Over $50",
        // From "10" with To "20" gives "From $10 To $20", and both keywords give an empty caption.
        strAmountRange = "";
        if (formDatexxx.ctlAmountFrom.Text == "minimum" && formDatexxx.ctlAmountTo.Text == "maximum")
            strAmountRange = "";
        else if (formDatexxx.ctlAmountFrom.Text != "minimum" && formDatexxx.ctlAmountTo.Text != "maximum")
            strAmountRange = "From $" + formDatexxx.ctlAmountFrom.Text + " To $" + formDatexxx.ctlAmountTo.Text;
        else if (formDatexxx.ctlAmountTo.Text == "maximum")
            strAmountRange = "Over $" + formDatexxx.ctlAmountFrom.Text;
        else if (formDatexxx.ctlAmountFrom.Text == "minimum")
            strAmountRange = "Under $" + formDatexxx.ctlAmountTo.Text;
        else
        {;}//skip
        return strAmountRange;
    }//findAmountRange() -------------------------------------

    public string findCityStateZip(string strZip)
    {
        int intRec = 0;
        if (strZip == "")
            return "";
        else
        {
            // Conditional is on only for this Read and is switched off straight after it.
            sqlZipCode.Conditional = true;
            intRec = sqlZipCode.Read(strZip);
            sqlZipCode.Conditional = false;
            // A Read result of 0 counts as found and yields text shaped like "City, ST 12345" from
            // the table's City and State; an empty zip or any other result gives an empty string.
            if (intRec == 0)
            {
                return sqlZipCode.City.Text + ", " + sqlZipCode.State.Text + ' ' + strZip;
            }
            else
                return "";
        }//if
    }//findCityStateZip() -----------

    public static void Launch(System.Object sender, System.EventArgs eventargs)
    {
        // Builds a fresh instance with the sender's context and hands it to the base Launch.
        TrlCore_Context context = (TrlCore_Context)sender.GetContext();
        TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_Disbursement_byAmount(context));
    }//Launch() ----

    public override Boolean Run()
    {
        TrlDesk_Compact_Report_Amount formDatexxx;
        decimal decTmpTotal;

        formDatexxx = new TrlDesk_Compact_Report_Amount(context, null);

        // The dialog is shown before the try, so the finally block frees it on the cancel path, on
        // the normal path, and if parsing or loading throws.
        formDatexxx.LaunchAsModalDialog();
        try
        {
            if (formDatexxx.DialogResult == DialogResult.Cancel)
            {
                this.Cancel = true;
                return true;
            }//if

            decTmpTotal = 0;
            // Text that is neither the keyword nor a number makes decimal.Parse throw.
            if (formDatexxx.ctlAmountFrom.Text != "minimum")
                minimum = decimal.Parse(formDatexxx.ctlAmountFrom.Text);
            if (formDatexxx.ctlAmountTo.Text != "maximum")
                maximum = decimal.Parse(formDatexxx.ctlAmountTo.Text);

            TrlDesk_Card_Reports_Data dataxxx = new TrlDesk_Card_Reports_Data(context, formDatexxx);
            dataxxx.Rpt_Disbursements_byAmount();

            TrlDesk_PrintObj_Disbursements_byAmount newPrintObjxxx;
            newPrintObjxxx = new TrlDesk_PrintObj_Disbursements_byAmount(context);
            newPrintObjxxx.bodystyle = "header";
            newPrintObjxxx.dtBegin = formDatexxx.DateFrom;
            newPrintObjxxx.dtEnd = formDatexxx.DateTo;
            newPrintObjxxx.strAmountRange = findAmountRange(formDatexxx);
            this.AddPrintObjects(newPrintObjxxx);

            int entrynumber = 0;
            while (entrynumber < dataxxx.sqlexpenditure.dtable.Rows.Count)
            {
                // Loading an expenditure row also moves the sqlpayee fields read below. Grouping
                // relies on this and on a payee's rows being adjacent, since a payee whose rows
                // are split gets separate lines.
                dataxxx.sqlexpenditure.GetData(entrynumber);
                payeeId = dataxxx.sqlpayee.PayeeId.Data;
                decTmpTotal = 0;
                payeeName = "";
                // Parts are joined with single spaces and trimmed, e.g. no company, first "A",
                // last "B" gives "A B".
                if (dataxxx.sqlpayee.CompanyName.Text != "") payeeName = dataxxx.sqlpayee.CompanyName.Text;
                if (dataxxx.sqlpayee.FirstName.Text != "") payeeName = (payeeName + " " + dataxxx.sqlpayee.FirstName.Text).Trim();
                if (dataxxx.sqlpayee.LastName.Text != "") payeeName = (payeeName + " " + dataxxx.sqlpayee.LastName.Text).Trim();
                Street = dataxxx.sqlpayee.Street.Text;
                Street2 = dataxxx.sqlpayee.Street2.Text;
                cityStateZip = findCityStateZip(dataxxx.sqlpayee.ZipCode.Text);
                // When a row for another payee loads, this loop exits with entrynumber on that
                // row, and the outer loop reloads it to start the next group; the break stops at
                // the table's end.
                while (payeeId == dataxxx.sqlpayee.PayeeId.Data)
                {
                    decTmpTotal = decTmpTotal + dataxxx.sqlexpenditure.Amount.Data;
                    entrynumber++;
                    if (entrynumber < dataxxx.sqlexpenditure.dtable.Rows.Count) dataxxx.sqlexpenditure.GetData(entrynumber);
                    else
                    {
                        break;
                    }//if
                }//while-------------

                // With a To bound both limits are inclusive: for 100 to 500 a total of 500 prints
                // and 500.01 does not. Without one only the lower bound applies.
                if (formDatexxx.ctlAmountTo.Text != "maximum")
                {
                    if (decTmpTotal >= minimum && decTmpTotal <= maximum)
                    {
                        decGrandTotal += decTmpTotal;
                        newPrintObjxxx = new TrlDesk_PrintObj_Disbursements_byAmount(context);
                        newPrintObjxxx.bodystyle = "body";
                        newPrintObjxxx.payeeName = payeeName;
                        newPrintObjxxx.Street = Street;
                        newPrintObjxxx.Street2 = Street2;
                        newPrintObjxxx.cityStateZip = cityStateZip;
                        newPrintObjxxx.decamount = decTmpTotal;
                        this.AddPrintObjects(newPrintObjxxx);
                    }//if
                }
                else if (decTmpTotal >= minimum)
                {
                    decGrandTotal += decTmpTotal;
                    newPrintObjxxx = new TrlDesk_PrintObj_Disbursements_byAmount(context);
                    newPrintObjxxx.bodystyle = "body";
                    newPrintObjxxx.payeeName = payeeName;
                    newPrintObjxxx.Street = Street;
                    newPrintObjxxx.Street2 = Street2;
                    newPrintObjxxx.cityStateZip = cityStateZip;
                    newPrintObjxxx.decamount = decTmpTotal;
                    this.AddPrintObjects(newPrintObjxxx);
                }//if
                else
                {
                    ;//do Nothing
                }//if

            }//while-------------------

            // The footer total covers only the payees that were printed.
            newPrintObjxxx = new TrlDesk_PrintObj_Disbursements_byAmount(context);
            newPrintObjxxx.bodystyle = "reportfooter";
            newPrintObjxxx.decGrandTotal = decGrandTotal;
            this.AddPrintObjects(newPrintObjxxx);
        }
        finally
        {
            formDatexxx.FreeResources();
        }

        return false;
    }//Run---------------------------
}//class
