/*
 * Each printobject maps to a row in the print preview
 * Set bodystyle according to how the printobject should act.
 * For example, if you are not changing payees, the payeeName
 * is blank
 * */

using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;

using ExtCore;
using ExtDeskNet;
using TrlDeskNet;
using TrlCore;


namespace TrlDeskNet
{
  /// <summary>
  /// This report lists, in detail, the expenditures
  /// to each payee. It is ordered by payee
  /// </summary>
  public partial class TrlDesk_PrintDoc_Payees : TrlDesk_PrintDocument
  {
    /// <summary>
    /// Holds the values for one report row; bodyStyle picks how it is drawn.
    /// </summary>
    public bool NewHeader;
    public decimal decGrandTotal,//Sum of all payments listed in the report
                    decInvoiceTotal,
                    decPayment,
                    decPaymentTotal;//Aggregate of all payments to the current payee
    public int PayeeId;//current payee ID
    public Bitmap ChartBmp;
    public DateTime dtBegin;//From date
    public DateTime dtEnd;//To date
    public string bodyStyle;//Style to use for printobject generated, set for each printobject instance
    public string category;//Cat of current expense
    public string CityStateZip;//City, state zip of current payee
    public string Company;
    public string CompanyName;
    public string Date;//Expense date
    public string description;//invoicedescription
    public string Payee;
    public string payeeName;//CompanyName of current payee
    public string strAmountRange;//String printed on report header describing the amount range limits
    public string Street;//Street of current payee
    public string Street2;//Street2 of current payee
    public string strPyeFooter;//String printed on payee footer describing the amount range filter
    public string type;//Type of current expense
    public TrlCore_SqlTable_ExpenditureCategory sqlExpenseCategory;//Object representing Category table (which has multiple categories)
    public TrlCore_SqlTable_ExpenditureType sqlExpenseType;//Object representing Type table (which has multiple Types).
    public TrlCore_SqlTable_ZipCode sqlZipCode;//Object representing zip code where payee lives


    public TrlCore_Context context
    {
      get { return (TrlCore_Context)base.context; }
    }

    /// <summary>
    /// Notice that in the constructor we set ReportId, ReportPreferenceVersion and
    /// call ProcessPreferences. Whenever you inherit from TrlDesk_PrintDocument
    /// or TrlDesk_PrintDocument_Compact you must do this.
    /// </summary>
    /// <param name="context"></param>
    public TrlDesk_PrintDoc_Payees(TrlCore_Context context)
      : base(context)
    {
      // The lookup tables are created once here and reused for every row.
      sqlExpenseCategory = new TrlCore_SqlTable_ExpenditureCategory(context, true);
      sqlExpenseType = new TrlCore_SqlTable_ExpenditureType(context, true);
      sqlZipCode = new TrlCore_SqlTable_ZipCode(context, true);
      ReportId = 53214;
      ReportPreferenceVersion = 1;

      base.ProcessPreferences();
    }//TrlDesk_PrintDoc_Payees

    /*
     * To get the payments that payee received all togethe
     * and show this on footer
     * */
    public decimal findAggregate(int PayeeId, TrlDesk_Card_Reports_Data dataxxx)
    {
      decPaymentTotal = 0;
      for (int i = 0; i < dataxxx.sqlexpenditure2.dtable.Rows.Count; i++)
      {
        dataxxx.sqlexpenditure2.GetData(i);
        if (PayeeId == dataxxx.sqlexpenditure2.PayeeId.Data)
          decPaymentTotal += dataxxx.sqlexpenditure2.Amount.Data;
      }
      return decPaymentTotal;
    }

    /*
     * Called from Run()
     * formDataxxx refers to the dialog that got the filter options for the report
     * base line text, defaults to no amount filter
     * */
    public string findAmountRange(TrlDesk_Compact_Report_Amount formDatexxx)
    {
      strAmountRange = "";
      if (!formDatexxx.ctlCheckBox.Checked)
        strAmountRange = "Payees' Payments Totaling ";
      else
        strAmountRange = "Expenditures ";

      if (formDatexxx.ctlAmountFrom.Text == "minimum" && formDatexxx.ctlAmountTo.Text == "maximum")
        strAmountRange = "Expenditures";
      else if (formDatexxx.ctlAmountFrom.Text != "minimum" && formDatexxx.ctlAmountTo.Text != "maximum")
        strAmountRange = strAmountRange + "From $" + formDatexxx.ctlAmountFrom.Text +
                         " To $" + formDatexxx.ctlAmountTo.Text;
      else if (formDatexxx.ctlAmountTo.Text == "maximum")
        strAmountRange = strAmountRange + "Over $" + formDatexxx.ctlAmountFrom.Text;
      else if (formDatexxx.ctlAmountFrom.Text == "minimum")
        strAmountRange = strAmountRange + "Under $" + formDatexxx.ctlAmountTo.Text;
      return strAmountRange;
    }

    /*
     * Takes categoryId, returns description(String) 
     * */
    public string FindCategory(Int32 intId)
    {
      category = "";
      category = sqlExpenseCategory.ReturnCategory(intId);
      return category;
    }

    /*
     * Takes zipcode, returns city, state and zip in string
     * */
    public string FindCityStateZip(string strZip)
    {
      Int32 intZip = 0;

      if (strZip == "")
        return "";

      else
      {
        sqlZipCode.Conditional = true;
        intZip = sqlZipCode.Read(strZip);
        sqlZipCode.Conditional = false;
        if (intZip == 0)
          return sqlZipCode.City.Text + ", " + sqlZipCode.State.Text + " " + strZip;
        else
          return "";
      }


    }//FindCityStateZip

    /*
     * Returns a string relating to any filter
     * used to limit the data in the report.
     * Called from Run()
     * */
    public string findPyeFooter(TrlDesk_Compact_Report_Amount formDatexxx)//formdata refers to the dialog that defined the filter options
    {
      strPyeFooter = "";
      if (!formDatexxx.ctlCheckBox.Checked)
        strPyeFooter = "";
      else if (formDatexxx.ctlAmountFrom.Text == "minimum" && formDatexxx.ctlAmountTo.Text == "maximum")
        strPyeFooter = "";
      else if (formDatexxx.ctlAmountFrom.Text != "minimum" && formDatexxx.ctlAmountTo.Text != "maximum")
        strPyeFooter = strPyeFooter + "From $" + formDatexxx.ctlAmountFrom.Text + " To $" + formDatexxx.ctlAmountTo.Text + " ";
      else if (formDatexxx.ctlAmountTo.Text == "maximum")
        strPyeFooter = strPyeFooter + "Over $" + formDatexxx.ctlAmountFrom.Text + " ";
      else if (formDatexxx.ctlAmountFrom.Text == "minimum")
        strPyeFooter = strPyeFooter + "Under $" + formDatexxx.ctlAmountTo.Text + " ";
      return strPyeFooter;
    }

    /*
     * Takes integer, returns text
     */
    public string FindType(Int32 intId)
    {
      // The type table is reloaded on every call, once per printed row.
      sqlExpenseType.SqlLoad(null, true);
      type = "";
      type = sqlExpenseType.FindExpenditureType(intId);
      return type;
    }

    public static void Launch(object sender, EventArgs eventargs)
    {
      TrlCore_Context context = (TrlCore_Context)sender.GetContext();
      TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_Payees(context));
    }//Launch

    public override bool Run()
    {
      /*
      * This method creates a data set of expenditures: sort by
      * payee, expenditure description and date; however,
      * the information needed for the expenditure report also
      * includes payee information. 
      * */
      TrlDesk_Card_Reports_Data rptData;
      TrlDesk_Compact_Report_Amount expDates = new TrlDesk_Compact_Report_Amount(context, null, true, "Single Expenditure");
      expDates.LaunchAsModalDialog();
      //returns true if the report is cancelled

      try
      {
        if (expDates.DialogResult == DialogResult.Cancel)
        {
          this.Cancel = true;
          return true;
        }

        //Next 2 set below if filtering payments on amount range: From/To
        decimal decPayeeFrom = 0; // the default of ExpendituresFrom Amount
        // This bound is used when To is left at "maximum"; From defaults to 0 for "minimum".
        decimal decPayeeTo = 2000000000; // ExpendituresTo Amount
        decimal decPaymentTotal = 0;
        bool blnNewPayee;
        string payeeName = "";

        // decimal.Parse throws if the field holds anything other than "minimum" or a number.
        if (expDates.ctlAmountFrom.Text != "minimum")
          decPayeeFrom = decimal.Parse(expDates.ctlAmountFrom.Text);

        if (expDates.ctlAmountTo.Text != "maximum")
          decPayeeTo = decimal.Parse(expDates.ctlAmountTo.Text);


        rptData = new TrlDesk_Card_Reports_Data(context, expDates);
        rptData.Rpt_Disbursements_byAmount();

        //Instantiate 'printobject'. The bodystyle is used to access the code which determines the formatting of a printobject
        TrlDesk_PrintObj_Payees pObjs = new TrlDesk_PrintObj_Payees(context);
        pObjs.bodyStyle = "header";
        pObjs.dtBegin = expDates.DateFrom;
        pObjs.dtEnd = expDates.DateTo;
        pObjs.strAmountRange = findAmountRange(expDates);
        //Add the printobject to the printdocument
        AddPrintObjects(pObjs);

        ExtDesk_i_Draw_PieChart expByPayeeChart = new ExtDesk_i_Draw_PieChart(context);
        expByPayeeChart.ChartTitle = "Invoices by Payee";

        //Examine each payee
        for (int i = 0; i < rptData.sqlexpenditure.dtable.Rows.Count; )
        {
          rptData.sqlexpenditure.GetData(i);
          blnNewPayee = true;
          PayeeId = rptData.sqlexpenditure.PayeeId.Data;
          // The whole-payee total is taken before the walk so the unchecked branch can filter on
          // it.
          decPaymentTotal = findAggregate(PayeeId, rptData);//payments  total to this particular payee
          while (PayeeId == rptData.sqlexpenditure.PayeeId.Data)
          {
            // Per-expenditure filter. Each row is tested on its own amount. The total restarts at
            // 0 on the first match, so the footer shows only the matching rows, e.g. rows of 50,
            // 200 and 300 with From 100 give a footer total of 500.
            if (expDates.ctlCheckBox.Checked)
            {
              if (rptData.sqlexpenditure.Amount.Data >= decPayeeFrom && rptData.sqlexpenditure.Amount.Data <= decPayeeTo)
              {
                //Do the following if the data are known to be within From/To amounts
                if (blnNewPayee)//New payee
                {
                  blnNewPayee = false;
                  decPaymentTotal = 0;

                  pObjs = new TrlDesk_PrintObj_Payees(context);
                  pObjs.bodyStyle = "test";
                  if (rptData.sqlpayee.CompanyName.Text != "")
                    payeeName = rptData.sqlpayee.CompanyName.Text;
                  else
                    payeeName = rptData.sqlpayee.FirstName.Text + " " + rptData.sqlpayee.LastName.Text;
                  pObjs.payeeName = payeeName;
                  pObjs.Street = rptData.sqlpayee.Street.Text;
                  pObjs.Street2 = rptData.sqlpayee.Street2.Text;
                  pObjs.CityStateZip = FindCityStateZip(rptData.sqlpayee.ZipCode.Text);
                  AddPrintObjects(pObjs);
                }//if blnNewPayee

                pObjs = new TrlDesk_PrintObj_Payees(context);
                pObjs.bodyStyle = "body";
                pObjs.decPayment = rptData.sqlexpenditure.Amount.Data;
                pObjs.Date = rptData.sqlexpenditure.ExpenditureDate.Data.ToString("MM/dd/yyyy");
                pObjs.category = FindCategory(rptData.Xsqlinvoice.ExpenditureCategoryId.Data);
                pObjs.type = FindType(rptData.Xsqlinvoice.ExpenditureTypeId.Data);
                pObjs.description = rptData.Xsqlinvoice.Description.Text;
                AddPrintObjects(pObjs);
                decPaymentTotal += rptData.sqlexpenditure.Amount.Data;
                decGrandTotal += rptData.sqlexpenditure.Amount.Data;
              }//if rptData.sqlexpenditure.Amount.Data>=
            }//if expDates.ctlCheckBox.Checked
            else
            {
              // Whole-payee filter. All of a payee's rows print or none do, and decPaymentTotal
              // keeps the full aggregate for the footer.
              if (decPaymentTotal >= decPayeeFrom && decPaymentTotal <= decPayeeTo)
              {
                //Do the following if the total payments to this payee are within From/To amounts
                if (blnNewPayee)//if new payee
                {
                  blnNewPayee = false;
                  pObjs = new TrlDesk_PrintObj_Payees(context);
                  pObjs.bodyStyle = "test";
                  if (rptData.sqlpayee.CompanyName.Text != "")
                    payeeName = rptData.sqlpayee.CompanyName.Text;
                  else
                    payeeName = rptData.sqlpayee.FirstName.Text + " " + rptData.sqlpayee.LastName.Text;
                  pObjs.payeeName = payeeName;
                  pObjs.Street = rptData.sqlpayee.Street.Text;
                  pObjs.Street2 = rptData.sqlpayee.Street2.Text;
                  pObjs.CityStateZip = FindCityStateZip(rptData.sqlpayee.ZipCode.Text);
                  AddPrintObjects(pObjs);

                }

                //populate printobject
                pObjs = new TrlDesk_PrintObj_Payees(context);
                pObjs.bodyStyle = "body";
                pObjs.decPayment = rptData.sqlexpenditure.Amount.Data;
                pObjs.Date = rptData.sqlexpenditure.ExpenditureDate.Data.ToString("MM/dd/yyyy");
                pObjs.category = FindCategory(rptData.Xsqlinvoice.ExpenditureCategoryId.Data);//call to method FindCategory
                pObjs.type = FindType(rptData.Xsqlinvoice.ExpenditureTypeId.Data);
                pObjs.description = rptData.Xsqlinvoice.Description.Text;
                AddPrintObjects(pObjs);
                decGrandTotal += rptData.sqlexpenditure.Amount.Data;
              }//if decPaymentTotal >= decPayeeFrom
            }//else-if expDates.ctlCheckBox.Checked
            // Loads the next row so the while test sees its payee. On the last row it breaks,
            // ending the outer loop.
            ++i;
            if (i < rptData.sqlexpenditure.dtable.Rows.Count)
              rptData.sqlexpenditure.GetData(i);
            else
            {
              break;
            }
          }//wend
          // blnNewPayee is false only if at least one row was printed, so payees with nothing in
          // range get no footer.
          if (!blnNewPayee)
          {
            pObjs = new TrlDesk_PrintObj_Payees(context);
            pObjs.bodyStyle = "Payee Footer";
            pObjs.payeeName = payeeName;
            pObjs.decPaymentTotal = decPaymentTotal;
            pObjs.strPyeFooter = findPyeFooter(expDates);
            AddPrintObjects(pObjs);
          }
          // Cleared so nothing carries over into the next payee.
          decPaymentTotal = 0;
        }//next rptData.data.dataset.expenditure

        pObjs = new TrlDesk_PrintObj_Payees(context);
        pObjs.bodyStyle = "Report Footer";
        pObjs.decGrandTotal = decGrandTotal;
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
