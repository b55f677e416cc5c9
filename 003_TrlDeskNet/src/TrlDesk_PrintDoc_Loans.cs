/*
 * Builds a loan report from a date range the user picks. Run loads the loan, lender, election,
 * account and payment data, then adds print objects in order: a header with the date range; for
 * each lender, a name and address block, each loan with its payments (or a no-payments line), and
 * a footer with that lender's subtotals; and last, a report footer with grand totals. Each print
 * object's bodystyle chooses how it is formatted. Totals are summed while the rows are walked, so
 * the loan rows must arrive grouped by lender. Launch runs Run and shows the result in a print
 * preview card unless the user cancelled.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Data;

using ExtCore;
using ExtDeskNet;
using TrlDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  public partial class TrlDesk_PrintDoc_Loans : TrlDesk_PrintDocument
  {
    /// <summary>
    /// lenderId, PaymentNumber and the decLdr...Total fields hold Run's state for the current
    /// lender and loan; the other fields are counterparts of those set on each
    /// TrlDesk_PrintObj_Loans.
    /// </summary>
    public bool guaranteed;
    public decimal decAmount;
    public decimal decBalance;
    public decimal decInterest;
    public decimal decInterestTotal;
    public decimal decLdrBalance;
    public decimal decLdrInterestTotal;
    public decimal decLdrLoanTotal;
    public decimal decLdrPaymentTotal;
    public decimal decLdrPrincipalTotal;
    public decimal decLoanTotal;
    public decimal decPaymentTotal;
    public decimal decPrincipal;
    public decimal decPrincipalTotal;
    public int lenderId;
    public int PaymentNumber;
    public DateTime date;
    public DateTime dtBegin;
    public DateTime dtEnd;
    public string account;
    public string bodystyle;
    public string checknumber;
    public string cityStateZip;
    public string description;
    public string election;
    public string LenderName;
    public string street;
    public string street2;
    public TrlCore_SqlTable_ZipCode sqlZipCode;
    

    public TrlCore_Context context
    {
      get { return (TrlCore_Context)base.context; }
    }

    public TrlDesk_PrintDoc_Loans(TrlCore_Context context)
      : base(context)
    {
      // Used only by FindCityStateZip to turn a lender's zip code into a city, state and zip line.
      sqlZipCode = new TrlCore_SqlTable_ZipCode(context, true);

      ReportId = 53212;
      ReportPreferenceVersion = 1;

      // Called only after ReportId and ReportPreferenceVersion are set.
      base.ProcessPreferences();

    }//TrlDesk_PrintDoc_Loans

    public string FindCityStateZip(string strZip)
    {
      Int32 intZip = 0;

      // An empty zip returns an empty line without a lookup.
      if (strZip == "")
        return "";

      else
      {
        // Conditional is switched on only for this Read and off again right after it.
        sqlZipCode.Conditional = true;
        intZip = sqlZipCode.Read(strZip);
        sqlZipCode.Conditional = false;
        // Read returning 0 is taken as a found row, giving City + ", " + State + " " + zip; any
        // other result gives an empty line.
        if (intZip == 0)
          return sqlZipCode.City.Text + ", " + sqlZipCode.State.Text + " " + strZip;
        else
          return "";
      }


    }

    public static void Launch(object sender, EventArgs eventargs)
    {
      TrlCore_Context context = (TrlCore_Context)sender.GetContext();
      TrlDesk_PrintDoc_Loans report = new TrlDesk_PrintDoc_Loans(context);
      ExtDesk_Form form = (ExtDesk_Form)sender;
      // Run returns true when the date dialog was cancelled, and then no preview is shown.
      if (report.Run())
        return;
      // Otherwise the filled report becomes the document of a print preview card shown from the
      // sending form.
      ExtDesk_Card_PrintPreview prtprvw = new ExtDesk_Card_PrintPreview(context, form, "");
      prtprvw.ctlPrintPreview.Document = report;
      form.CallDialogDepending(prtprvw);
    }//Launch

    /// <summary>
    /// Returns true (and sets Cancel) if the date dialog is cancelled, false once every print
    /// object has been added; the dialog's FreeResources runs on both paths.
    /// </summary>
    public bool Run()
    {
      TrlDesk_Card_Reports_Data rptData;
      TrlDesk_Compact_Report_DateStartStop expDates = new TrlDesk_Compact_Report_DateStartStop(context, null);
      expDates.LaunchAsModalDialog();

      try
      {
        if (expDates.DialogResult == DialogResult.Cancel)
        {
          this.Cancel = true;
          return true;
        }

        // These locals hold the report's grand totals; the payment grand total is kept in the
        // decPaymentTotal field.
        decimal decLoanTotal = 0;
        decimal decInterestTotal = 0;
        decimal decPrincipalTotal = 0;
        rptData = new TrlDesk_Card_Reports_Data(context, expDates);
        rptData.Rpt_Loans();

        TrlDesk_PrintObj_Loans pObjs = new TrlDesk_PrintObj_Loans(context);
        pObjs.bodystyle = "header";
        pObjs.dtBegin = expDates.DateFrom;
        pObjs.dtEnd = expDates.DateTo;
        AddPrintObjects(pObjs);

        //Goes through each lender
        for (int i = 0; i < rptData.sqlloan.dtable.Rows.Count; )
        {
          // The for has no increment: the while below advances i past every loan row of this
          // lender, so each pass starts on the first row of the next lender.
          rptData.sqlloan.GetData(i);
          lenderId = rptData.sqlloan.LenderId.Data;
          decLdrLoanTotal = 0;
          decLdrInterestTotal = 0;
          decLdrPrincipalTotal = 0;
          decLdrPaymentTotal = 0;
          pObjs = new TrlDesk_PrintObj_Loans(context);
          pObjs.bodystyle = "payeeName";
          // Uses the company name when there is one, otherwise first and last name.
          if (rptData.sqllender.CompanyName.Text != "")
            pObjs.LenderName = rptData.sqllender.CompanyName.Text;
          else
            pObjs.LenderName = rptData.sqllender.FirstName.Text + " " + rptData.sqllender.LastName.Text;
          pObjs.street = rptData.sqllender.Street.Text;
          pObjs.street2 = rptData.sqllender.Street2.Text;
          pObjs.cityStateZip = FindCityStateZip(rptData.sqllender.ZipCode.Text);
          AddPrintObjects(pObjs);

          // Keeps printing loans while the current row has the same LenderId, so one lender's
          // loans must be adjacent rows.
          while (lenderId == rptData.sqlloan.LenderId.Data)
          {
            pObjs = new TrlDesk_PrintObj_Loans(context);
            pObjs.bodystyle = "payeeHeader";
            AddPrintObjects(pObjs);

            // Each loan amount is added to both the grand and lender totals before its payments
            // are read.
            decLoanTotal += rptData.sqlloan.Amount.Data;
            decLdrLoanTotal += rptData.sqlloan.Amount.Data;

            pObjs = new TrlDesk_PrintObj_Loans(context);
            pObjs.bodystyle = "body";
            pObjs.decAmount = rptData.sqlloan.Amount.Data;
            pObjs.checknumber = rptData.sqlloan.CheckNumber.Text;
            pObjs.date = rptData.sqlloan.Date.Data;
            pObjs.election = rptData.sqlelection.ElectionName.Text;
            pObjs.description = rptData.sqlloan.Description.Text;
            pObjs.guaranteed = rptData.sqlloan.Guarantors.Data;
            AddPrintObjects(pObjs);

            pObjs = new TrlDesk_PrintObj_Loans(context);
            pObjs.bodystyle = "paymentHeader";
            AddPrintObjects(pObjs);

            PaymentNumber = 0;
            // Every payment row is scanned from index 0 for each loan.
            for (int i2 = 0; i2 < rptData.sqlloanpayment.dtable.Rows.Count; i2++)
            {
              rptData.sqlloanpayment.GetData(i2);
              if (rptData.sqlloan.LoanId.Data == rptData.sqlloanpayment.LoanId.Data)
              {
                pObjs = new TrlDesk_PrintObj_Loans(context);
                pObjs.bodystyle = "payments";
                pObjs.date = rptData.sqlloanpayment.Date.Data;
                pObjs.decAmount = rptData.sqlloanpayment.AmountTotal.Data;
                pObjs.decPrincipal = rptData.sqlloanpayment.AmountPrincipal.Data;
                pObjs.decInterest = rptData.sqlloanpayment.AmountInterest.Data;
                pObjs.account = rptData.sqlaccount.BankName.Text;
                pObjs.checknumber = rptData.sqlloanpayment.CheckNumber.Text;
                pObjs.description = rptData.sqlloanpayment.Description.Text;
                decPaymentTotal += rptData.sqlloanpayment.AmountTotal.Data;
                decInterestTotal += rptData.sqlloanpayment.AmountInterest.Data;
                decPrincipalTotal += rptData.sqlloanpayment.AmountPrincipal.Data;
                decLdrPaymentTotal += rptData.sqlloanpayment.AmountTotal.Data;
                decLdrInterestTotal += rptData.sqlloanpayment.AmountInterest.Data;
                decLdrPrincipalTotal += rptData.sqlloanpayment.AmountPrincipal.Data;
                AddPrintObjects(pObjs);
                PaymentNumber = PaymentNumber + 1;
              }
              else
              {
                // The scan stops at the first payment whose LoanId is greater than this loan's.
                // For loan 5 with payment LoanIds 3, 5, 5, 7: row 3 is skipped, both 5s are
                // printed, and 7 ends the scan.
                if (rptData.sqlloan.LoanId.Data.CompareTo(rptData.sqlloanpayment.LoanId.Data) < 0)
                {
                  break;
                }
              }
            }//next loan payment

            // PaymentNumber counts the payments printed for this loan; none gives a noPayments
            // line.
            if (PaymentNumber == 0)
            {
              pObjs = new TrlDesk_PrintObj_Loans(context);
              pObjs.bodystyle = "noPayments";
              AddPrintObjects(pObjs);
            }

            // Loads the next row so the while test sees the next loan's LenderId; past the last
            // row the loop breaks.
            ++i;
            if (i < rptData.sqlloan.dtable.Rows.Count)
              rptData.sqlloan.GetData(i);
            else
            {
              break;
            }
          }//wend

          pObjs = new TrlDesk_PrintObj_Loans(context);
          pObjs.bodystyle = "lenderFooter";
          pObjs.decLdrLoanTotal = decLdrLoanTotal;
          pObjs.decLdrPaymentTotal = decLdrPaymentTotal;
          pObjs.decLdrInterestTotal = decLdrInterestTotal;
          pObjs.decLdrPrincipalTotal = decLdrPrincipalTotal;
          // Lender balance is loans minus principal paid, with interest left out. Loans of 1000
          // with payments of 300 principal and 50 interest give a balance of 700.
          pObjs.decLdrBalance = decLdrLoanTotal - decLdrPrincipalTotal;
          AddPrintObjects(pObjs);
        }//next lender

        pObjs = new TrlDesk_PrintObj_Loans(context);
        pObjs.bodystyle = "footer";
        pObjs.decLoanTotal = decLoanTotal;
        pObjs.decPaymentTotal = decPaymentTotal;
        pObjs.decInterestTotal = decInterestTotal;
        pObjs.decPrincipalTotal = decPrincipalTotal;
        // Grand balance uses the same rule over every lender.
        pObjs.decBalance = decLoanTotal - decPrincipalTotal;
        AddPrintObjects(pObjs);
      }//Try
      finally
      {
        expDates.FreeResources();
      }//Finalize


      return false;
    }


  }
}
