/*
 * Base for the debt schedules: it turns each row held in SqlScheduleD into one line of delimited
 * report text and saves each row to the database under the current disclosure report id. Both
 * methods walk the rows by index and load each one with GetData before reading its fields.
 */
using System.Data;
using System.Text;
using TrlCore;
using ExtCore;
namespace FecDisclosure
{
  public abstract class FecScheduleD_Base : FecSchedule
{

    public FecScheduleD_Base(TrlCore_Context context,FecForm fecform):base(context,fecform)
{

}

  public override string GetFecText()
    {
      StringBuilder SBschedule = new StringBuilder();

      // Builds one FecLine per row with twenty numbered columns in a fixed order: form type, filer
      // number, transaction id, entity type, creditor name parts and address, description, then
      // the four balance amounts. With no rows the result is an empty string.
      for (int i = 0; i < SqlScheduleD.dtable.Rows.Count; i++)
        {
          SqlScheduleD.GetData(i);
          FecLine fecline = new FecLine(context);
          fecline.flgNewFECDelimitor = true;
          fecline.AppendColumn(1,SqlScheduleD.FormType.Text);
          fecline.AppendColumn(2,SqlScheduleD.FecNumber.Text);
          fecline.AppendColumn(3,SqlScheduleD.TransactionId.Text);
          fecline.AppendColumn(4,SqlScheduleD.EntityType.Text);
          fecline.AppendColumn(5,SqlScheduleD.CreditorOrganizationName.Text);
          fecline.AppendColumn(6,SqlScheduleD.CreditorLastName.Text);
          fecline.AppendColumn(7,SqlScheduleD.CreditorFirstName.Text);
          fecline.AppendColumn(8,SqlScheduleD.CreditorMiddleName.Text);
          fecline.AppendColumn(9,SqlScheduleD.CreditorPrefix.Text);
          fecline.AppendColumn(10,SqlScheduleD.CreditorSuffix.Text);
          fecline.AppendColumn(11,SqlScheduleD.CreditorStreet1.Text);
          fecline.AppendColumn(12,SqlScheduleD.CreditorStreet2.Text);
          fecline.AppendColumn(13,SqlScheduleD.CreditorCity.Text);
          fecline.AppendColumn(14,SqlScheduleD.CreditorState.Text);
          fecline.AppendColumn(15,SqlScheduleD.CreditorZipCode.Text);
          fecline.AppendColumn(16,SqlScheduleD.Description.Text);
          // The four amount columns pass true as a third argument, unlike the text columns.
          fecline.AppendColumn(17,SqlScheduleD.PeriodBeginBalance.Data,true);
          fecline.AppendColumn(18,SqlScheduleD.IncurredThisPeriod.Data,true);
          fecline.AppendColumn(19,SqlScheduleD.PaymentsThisPeriod.Data,true);
          fecline.AppendColumn(20,SqlScheduleD.PeriodEndBalance.Data,true);

          fecline.Append();

          SBschedule.Append(fecline.ToString());

        }  // end of loop

      return SBschedule.ToString();
    }

 // **************************************************************
// ** Store Report Data into Sql Database
// **************************************************************

public override void Save(ExtCore_SqlConn sqlconn)
{
  // Each row is stamped with the report's DisclosureReportId and written back with SetData before
  // SqlInsert, so the saved rows link to this report.
  for (int i = 0; i < SqlScheduleD.dtable.Rows.Count; i++)
    {
      SqlScheduleD.GetData(i);
      SqlScheduleD.SD_RptId.Data = SqlDisc.DisclosureReportId.Data;
      SqlScheduleD.SetData();
      SqlScheduleD.SqlInsert(sqlconn);
    }
}
}
}
