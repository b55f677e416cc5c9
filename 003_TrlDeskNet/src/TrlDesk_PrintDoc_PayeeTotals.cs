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
  /// This report lists the invoice and payment totals
  /// for each payee.
  /// </summary>
  public partial class TrlDesk_PrintDoc_PayeeTotals : TrlDesk_PrintDocument
  {
    /// <summary>
    /// Holds the values for one report row; bodyStyle picks how it is drawn.
    /// </summary>
    public bool NewHeader;
    public decimal decInvoiceTotal;
    public decimal decPaymentTotal;
    public Bitmap ChartBmp;
    public DateTime dtBegin;
    public DateTime dtEnd;
    public string bodyStyle;
    public string Company;
    public string CompanyName;
    public string Date;
    public string Payee;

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
    public TrlDesk_PrintDoc_PayeeTotals(TrlCore_Context context)
      : base(context)
    {
      // ReportId and ReportPreferenceVersion must be set before ProcessPreferences.
      ReportId = 53215;
      ReportPreferenceVersion = 1;

      base.ProcessPreferences();
    }//TrlDesk_PrintDoc_PayeeTotals

    public static void Launch(object sender, EventArgs eventargs)
    {
      TrlCore_Context context = (TrlCore_Context)sender.GetContext();
      TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_PayeeTotals(context));
    }//Launch

    /// <summary>
    /// This  method calls the necessary methods to create the report as well as
    /// filters calls to the printobject which places the data onto the print document
    /// </summary>
    public override bool Run()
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

        decimal
          decInvByPayeeTotal = 0,
          decInvTotal = 0,
          decExpByPayeeTotal = 0,
          decExpTotal = 0;

        string txtPayee = "";//payee name

        rptData = new TrlDesk_Card_Reports_Data(context, expDates);
        rptData.Rpt_PayeeTotals();

        //Instantiate 'printobject'. The bodystyle is used to access the code which determines the formatting of a printobject
        TrlDesk_PrintObj_PayeeTotals pObjs = new TrlDesk_PrintObj_PayeeTotals(context);
        pObjs.bodyStyle = "header";
        pObjs.dtBegin = expDates.DateFrom;
        pObjs.dtEnd = expDates.DateTo;
        //Add the printobject to the printdocument
        AddPrintObjects(pObjs);

        ExtDesk_i_Draw_PieChart expByPayeeChart = new ExtDesk_i_Draw_PieChart(context);
        expByPayeeChart.ChartTitle = "Invoices by Payee";


        Int32 intid = 0;
        // There is no increment here; the while loop advances i. Invoices must be ordered by payee
        // so that each payee forms one block and gets one body row.
        for (int i = 0; i < rptData.Xsqlinvoice.dtable.Rows.Count; )
        {
          rptData.Xsqlinvoice.GetData(i);
          intid = rptData.Xsqlinvoice.PayeeId.Data;
          decInvByPayeeTotal = 0;
          decExpByPayeeTotal = 0;

          // All expenditures are scanned for each payee. Only payees that have invoices are
          // visited, so payments to a payee without invoices are left out of both the row and the
          // grand payment total.
          for (int j = 0; j < rptData.sqlexpenditure.dtable.Rows.Count; j++)
          {
            rptData.sqlexpenditure.GetData(j);
            if (intid == rptData.sqlexpenditure.PayeeId.Data)
            {
              decExpByPayeeTotal += rptData.sqlexpenditure.Amount.Data;
              decExpTotal += rptData.sqlexpenditure.Amount.Data;
            }
          }

          // Sums this payee's invoices until the payee changes or the rows run out.
          while (intid == rptData.Xsqlinvoice.PayeeId.Data)
          {
            if (rptData.Xsqlinvoice.PayeeId.Data == intid)
            {
              decInvByPayeeTotal += rptData.Xsqlinvoice.FinalAmount.Data;
              decInvTotal += rptData.Xsqlinvoice.FinalAmount.Data;

              // The name is taken from the payee row, using the company name if present, else
              // first name plus last name.
              if (rptData.sqlpayee.CompanyName.Text == "")
                txtPayee = rptData.sqlpayee.FirstName.Text + ' ' + rptData.sqlpayee.LastName.Text;
              else
                txtPayee = rptData.sqlpayee.CompanyName.Text;
            }

            ++i;
            if (i < rptData.Xsqlinvoice.dtable.Rows.Count)
              rptData.Xsqlinvoice.GetData(i);
            else
            {
              break;
            }
          }//wend
          pObjs = new TrlDesk_PrintObj_PayeeTotals(context);
          pObjs.bodyStyle = "body";
          // Each payee's slice of the chart is its invoice total.
          expByPayeeChart.Add(txtPayee, decInvByPayeeTotal);
          pObjs.Payee = txtPayee;
          pObjs.decInvoiceTotal = decInvByPayeeTotal;
          pObjs.decPaymentTotal = decExpByPayeeTotal;
          AddPrintObjects(pObjs);
        }//next rptData.data.dataset.payee

        //Grand Total Stuff
        pObjs = new TrlDesk_PrintObj_PayeeTotals(context);

        // The grand totals cover only the payees listed above.
        pObjs.bodyStyle = "footer";
        pObjs.NewHeader = false;
        pObjs.decInvoiceTotal = decInvTotal;
        pObjs.decPaymentTotal = decExpTotal;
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
