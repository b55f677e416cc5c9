/*
 * Builds a single FEC Form 24 record for the committee and renders it as filing text. Generate
 * creates the form header and form text, then fills one SqlForm24 row from the committee master,
 * its treasurer and the disclosure settings in SqlDisc. GetFecText then writes, in this order, the
 * header text, one delimited line of sixteen columns, the form text and the Schedule E text.
 * Generate must run before GetFecText, because the header and form text objects are created only
 * in Generate, and the caller must assign fecscheduleE.
 */
namespace FecDisclosure;
using System;
using System.Text;

using ExtCore;
using TrlCore;


public class FecForm24 : FecForm
{
    /// <summary>
    /// Schedule E section appended at the end of GetFecText. It is dereferenced there without a
    /// check, so it has to be set first.
    /// </summary>
    public FecScheduleE_F24_24 fecscheduleE { get; set; }

    public FecForm24(TrlCore_Context context, FecReport fecreport) : base(context, fecreport) {}

    public override void Generate()
    {
        FormHeader = new FecFormHeader(context, this);
        FormHeader.Generate();

        this.FecFormText = new FecFormText(context, this.FecReport);
        this.FecFormText.Generate();

        TrlCore_SqlTable_Committee committee = context.global.sqlcommitteeMaster;

        // Non-amended reports are typed F24N and amended ones F24A. The same flag decides the
        // amendment date below.
        string formType = "F24N";
        if (SqlDisc.AmendedReport.Data)
        {
            formType = "F24A";
        }

        SqlForm24.FormType.Text         = formType;
        SqlForm24.FilerCommitteeId.Text = committee.FECNumber.Text;
        SqlForm24.ReportType.Text       = SqlDisc.ReportTypeCode.Text;

        // An amended report leaves the date null, while a new report stamps today's date with the
        // time part dropped.
        if (SqlDisc.AmendedReport.Data)
        {
            SqlForm24.OriginalOrMostRecentAmendmentDate.SetNull();
        }
        else
        {
            SqlForm24.OriginalOrMostRecentAmendmentDate.Data = DateTime.Now.Date;
        }

        // Assign_Truncate is used for every committee and treasurer field, while the committee ID
        // and report type are assigned directly.
        SqlForm24.CommitteeName.Assign_Truncate(committee.CommitteeName.Text);
        SqlForm24.CommitteeStreet1.Assign_Truncate(committee.Address1.Text);
        SqlForm24.CommitteeStreet2.Assign_Truncate(committee.Address2.Text);
        SqlForm24.CommitteeCity.Assign_Truncate(committee.City.Text);
        SqlForm24.CommitteeState.Assign_Truncate(committee.State.Text);
        SqlForm24.CommitteeZipCode.Assign_Truncate(committee.ZipCode.Text);
        SqlForm24.TreasurerLastName.Assign_Truncate(committee.sqlvoterTreasurer.LastName.Text);
        SqlForm24.TreasurerFirstName.Assign_Truncate(committee.sqlvoterTreasurer.FirstName.Text);
        SqlForm24.TreasurerMiddleName.Assign_Truncate(committee.sqlvoterTreasurer.MiddleName.Text);
        SqlForm24.TreasurerPrefix.Assign_Truncate(committee.sqlvoterTreasurer.Title.Text);
        SqlForm24.TreasurerSuffix.Assign_Truncate(committee.sqlvoterTreasurer.Suffix.Text);
        SqlForm24.DateSigned.Data = SqlDisc.SignatureDate.Data;

        // Exactly one row is expected here, and GetFecText throws unless the table holds exactly
        // one.
        this.SqlForm24.CreateDataRow();
    }

    public override string GetFecText()
    {
        StringBuilder result = new StringBuilder();

        result.Append(FormHeader.GetFecText());

        FecLine fecline = new FecLine(context);
        fecline.flgNewFECDelimitor = true;

        // Enforces the single-row rule set up by Generate: zero rows or more than one both end in
        // an exception before any line is built.
        if (this.SqlForm24.dtable.Rows.Count != 1)
        {
            throw new ExtCore_Exception((string)null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.FecDisclosure\\FecDisclosure\\Source\\FecForm24.CS", "GetFecText", 66);
        }

        // Column numbers 1 to 16 fix the field order of the line. Dates are passed through Data
        // and text fields through Text.
        fecline.AppendColumn(1, SqlForm24.FormType.Text);
        fecline.AppendColumn(2, SqlForm24.FilerCommitteeId.Text);
        fecline.AppendColumn(3, SqlForm24.ReportType.Text);
        fecline.AppendColumn(4, SqlForm24.OriginalOrMostRecentAmendmentDate.Data);
        fecline.AppendColumn(5, SqlForm24.CommitteeName.Text);
        fecline.AppendColumn(6, SqlForm24.CommitteeStreet1.Text);
        fecline.AppendColumn(7, SqlForm24.CommitteeStreet2.Text);
        fecline.AppendColumn(8, SqlForm24.CommitteeCity.Text);
        fecline.AppendColumn(9, SqlForm24.CommitteeState.Text);
        fecline.AppendColumn(10, SqlForm24.CommitteeZipCode.Text);
        fecline.AppendColumn(11, SqlForm24.TreasurerLastName.Text);
        fecline.AppendColumn(12, SqlForm24.TreasurerFirstName.Text);
        fecline.AppendColumn(13, SqlForm24.TreasurerMiddleName.Text);
        fecline.AppendColumn(14, SqlForm24.TreasurerPrefix.Text);
        fecline.AppendColumn(15, SqlForm24.TreasurerSuffix.Text);
        fecline.AppendColumn(16, SqlForm24.DateSigned.Data);
        fecline.Append();

        result.Append(fecline.ToString());
        result.Append(this.FecFormText.GetFecText());
        result.Append(fecscheduleE.GetFecText());

        return result.ToString();
    }
}
