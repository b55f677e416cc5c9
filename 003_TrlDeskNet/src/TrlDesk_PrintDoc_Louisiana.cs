/*
 * Builds a contribution report for a date range chosen in a dialog. Run adds a header with the
 * range, one body line for each contribution row (contributor name, amount, check number, date,
 * election and deposited flag) and a footer carrying the summed amount. Launch hands a new
 * instance to the base class Launch.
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
  public partial class TrlDesk_PrintDoc_Louisiana : TrlDesk_PrintDocument
  {
    public bool deposited;
    public decimal decAmount;
    public Int32 Id;
    public string bodystyle;
    public string checknumber;
    public string ContributorName;
    public string election;

    public TrlCore_Context context
    {
      get { return (TrlCore_Context)base.context; }
    }

    public TrlDesk_PrintDoc_Louisiana(TrlCore_Context context)
      : base(context)
    {
      ReportId = 53213;
      ReportPreferenceVersion = 1;

      // Called only after ReportId and ReportPreferenceVersion are set.
      base.ProcessPreferences();
    }//TrlDesk_PrintDoc_Louisiana

    public static void Launch(object sender, EventArgs eventargs)
    {
      TrlCore_Context context = (TrlCore_Context)sender.GetContext();
      TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_Louisiana(context));
    }//Launch

    /// <summary>
    /// Returns true (and sets Cancel) when the dialog is cancelled, otherwise false after all print
    /// objects are added.
    /// </summary>
    public override bool Run()
    {
      //returns true if the report is cancelled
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

        // Sum of every contribution amount; printed in the footer's decAmount.
        decimal decGrandTotal = 0;

        rptData = new TrlDesk_Card_Reports_Data(context, expDates);
        rptData.Rpt_Contributions();


        TrlDesk_PrintObj_Ctrs pObjs = new TrlDesk_PrintObj_Ctrs(context);
        pObjs.bodystyle = "header";
        pObjs.dtBegin = expDates.DateFrom;
        pObjs.dtEnd = expDates.DateTo;
        AddPrintObjects(pObjs);


        //Goes through each contribution
        for (int i = 0; i < rptData.sqlcontribution.dtable.Rows.Count; i++)
        {
          // One body line is added per contribution row, with no grouping.
          rptData.sqlcontribution.GetData(i);
          pObjs = new TrlDesk_PrintObj_Ctrs(context);
          pObjs.bodystyle = "body";
          decGrandTotal += rptData.sqlcontribution.Amount.Data;
          // Appends the voter's first and last name to the print object's existing
          // ContributorName.
          pObjs.ContributorName = pObjs.ContributorName + rptData.sqlvoter.FirstName.Text + ' ' + rptData.sqlvoter.LastName.Text;
          pObjs.decAmount = rptData.sqlcontribution.Amount.Data;
          pObjs.checknumber = rptData.sqlcontribution.CheckNumber.Text;
          // Date drops the time of day from ContributionDate.
          pObjs.date = rptData.sqlcontribution.ContributionDate.Data.Date;
          pObjs.election = rptData.sqlelection.ElectionName.Text;
          pObjs.deposited = rptData.sqlcontribution.Deposited.Data;
          AddPrintObjects(pObjs);

        }//next contribution

        //Grand Total Stuff
        pObjs = new TrlDesk_PrintObj_Ctrs(context);
        pObjs.bodystyle = "footer";
        pObjs.decAmount = decGrandTotal;
        AddPrintObjects(pObjs);

      }//Try
      finally
      {
        // Runs on the cancel path and after the report is built.
        expDates.FreeResources();
      }//Finalize

      return false;
    }

  }
}
