using ExtCore;
using System;
using System.Data;
using System.Text;
using TrlCore;

namespace FecDisclosure
{
    public class FecForm3L : FecForm
    {
        private decimal decAggregateAmount { get; set; }
        private decimal decCycleTotalContrib { get; set; }
        private decimal decPeriodTotalContrib { get; set; }
        private int intLastVoterID { get; set; }
        private DateTime dtBeginPeriod { get; set; }
        private DateTime dtEndingPeriod { get; set; }
        private string strAmendment { get; set; }
        private string strElectionDate { get; set; }
        private string strRptCode { get; set; }

        public FecForm3L(TrlCore_Context context, FecReport fecreport) : base(context, fecreport)
        {
        }

        public override void Generate()
        {
            FecReport.ctlProgressOverAll.PerformStep("Creating.. Form Header");
            FormHeader = new FecFormHeader(context, this); FormHeader.Generate();
            FecFormText = new FecFormText(context, FecReport); FecFormText.Generate();
            GetCompactData();
            GetContribution();

            SqlForm3L.FM3L_RptId.Data = SqlDisc.DisclosureReportId.Data;
            SqlForm3L.FormType.Text = strAmendment;
            SqlForm3L.FilerCommitteeId.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            SqlForm3L.CommitteeName.Text = context.global.sqlcommitteeMaster.CommitteeName.Text;
            SqlForm3L.CommitteeAddressChanged.Data = SqlDisc.AddressChanged.Data;
            SqlForm3L.CommitteeStreet1.Text = context.global.sqlcommitteeMaster.Address1.Text;
            SqlForm3L.CommitteeStreet2.Text = context.global.sqlcommitteeMaster.Address2.Text;
            SqlForm3L.CommitteeCity.Text = context.global.sqlcommitteeMaster.City.Text;
            SqlForm3L.CommitteeState.Text = context.global.sqlcommitteeMaster.State.Text;
            SqlForm3L.CommitteeZipCode.Assign_Truncate(context.global.sqlcommitteeMaster.ZipCode.Text);
            SqlForm3L.ElectionState_Col10.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;
            if (context.global.sqlcommitteeMaster.JurisdictionCD.Text == "")
            {
                if(10518 != context.global.sqlcommitteeMaster.OfficeSought.Data)
                {
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "FM3L", "CD information missing in committee set up.", context.global.sqlcommitteeMaster);
                }
                SqlForm3L.ElectionDistrict.Data=0;
            }
            else
            {
                SqlForm3L.ElectionDistrict.Data = int.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
            }
            SqlForm3L.ReportCode.Text = strRptCode;
            if (strRptCode.StartsWith("12") || strRptCode.StartsWith("30"))
            {
                if (strElectionDate != "")
                {
                    SqlForm3L.ElectionDate.Data = int.Parse(strElectionDate);
                }
                SqlForm3L.ElectionState_Col13.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;
                SqlForm3L.SemiAnnualPeriod.Data = true;
            }
            SqlForm3L.CoverageBeginDate.Data = int.Parse(dtBeginPeriod.ToString("yyyyMMdd"));
            SqlForm3L.CoverageEndDate.Data = int.Parse(dtEndingPeriod.ToString("yyyyMMdd"));
            DateTime dtJunToJul = new DateTime(dtEndingPeriod.Year, 07, 30);
            DateTime dtDecToJan = new DateTime(dtEndingPeriod.Year + 1, 01, 01);
            if (dtEndingPeriod < dtJunToJul)
            {
                SqlForm3L.SemiAnnualJanToJun.Data = true;
            }
            else if (dtEndingPeriod < dtDecToJan)
            {
                SqlForm3L.SemiAnnualJulToDec.Data = true;
            }
            else
            {
                throw new ExtCore_Exception();
            }
            SqlForm3L.QuarterOrMonthPostBundledContributions.Data = decPeriodTotalContrib;
            SqlForm3L.SemiAnnualBundledContributions.Data = decCycleTotalContrib;

            TrlCore_SqlTable_Voter sqlVoter = new TrlCore_SqlTable_Voter(context);
            sqlVoter.SelectColumn(sqlVoter.FirstName);
            sqlVoter.SelectColumn(sqlVoter.LastName);
            sqlVoter.SelectColumn(sqlVoter.MiddleName);
            sqlVoter.SelectColumn(sqlVoter.Title);
            sqlVoter.SelectColumn(sqlVoter.Suffix);
            sqlVoter.strWhere = sqlVoter.ContactId.SqlColName + "=" + context.global.sqlcommitteeMaster.TreasurerContactId.Data.ToString();
            sqlVoter.Conditional = true;
            if (sqlVoter.SqlRead() == 0)
            {
                SqlForm3L.TreasurerLastName.Text = sqlVoter.LastName.Text;
                SqlForm3L.TreasurerFirstName.Text = sqlVoter.FirstName.Text;
                SqlForm3L.TreasurerMiddleName.Text = sqlVoter.MiddleName.Text;
                SqlForm3L.TreasurerPrefix.Text = sqlVoter.Title.Text;
                SqlForm3L.TreasurerSuffix.Text = sqlVoter.Suffix.Text;
            }
            else
            {
                string strPrefix = "", strFirstName = "", strMiddleName="", strLastName="", strSuffix="";
                ExtCore_Util.ExtractNameParts(context, context.global.sqlcommitteeMaster.TreasurerName.Text, ref strPrefix, ref strFirstName, ref strMiddleName, ref strLastName, ref strSuffix);
                SqlForm3L.TreasurerLastName.Assign_Truncate(strLastName);
                SqlForm3L.TreasurerFirstName.Assign_Truncate(strFirstName);
                SqlForm3L.TreasurerMiddleName.Assign_Truncate(strMiddleName);
                SqlForm3L.TreasurerPrefix.Assign_Truncate(strPrefix);
                SqlForm3L.TreasurerSuffix.Assign_Truncate(strSuffix);
            }
            SqlForm3L.DateSigned.Data = int.Parse(SqlDisc.SignatureDate.Data.ToString("yyyyMMdd"));
            SqlForm3L.CreateDataRow();
        }

        public void FindAggregete()
        {
            if (intLastVoterID == SqlContribution.ContactId.Data)
            {
                decAggregateAmount += SqlContribution.Amount.Data;
            }
            else
            {
                decAggregateAmount = SqlContribution.Amount.Data;
            }
            intLastVoterID = SqlContribution.ContactId.Data;
        }
        public void GetCompactData()
        {
            if (SqlDisc.AmendedReport.Data)
            {
                strAmendment = "F3LA";
            }
            else
            {
                strAmendment = "F3LN";
            }
            strRptCode = SqlDisc.ReportTypeCode.Text;
            DateTime dtElectionDate = TrlCore_SqlTable_Election.GetElectionDateStatic(context, SqlDisc.ElectionId.Data);
            strElectionDate = dtElectionDate.ToString("yyyyMMdd");
        }
        public void GetContribution()
        {
            intLastVoterID = 0;
            if (SqlContribution.dtable.Rows.Count > 0)
            {
                FecReport.SetProgress_Current("Contributions Totals", SqlContribution.dtable.Rows.Count);
                for (int i = 0; i < SqlContribution.dtable.Rows.Count; i++)
                {
                    FecReport.GetProgress_Current();
                    SqlContribution.GetData(i);
                    if (!SqlContribution.FECMemoFlag.Data)
                    {
                        FindAggregete();
                        decCycleTotalContrib += SqlContribution.Amount.Data;
                        if (SqlContribution.ContributionDate.Data.Date >= dtBeginPeriod)
                        {
                            decPeriodTotalContrib += SqlContribution.Amount.Data;
                        }
                    }
                }
            }
        }
        public override string GetFecText()
        {
            StringBuilder strResults = new StringBuilder();
            strResults.Append(FormHeader.GetFecText());
            strResults.Append(GetFecText_F3L());
            strResults.Append(FecFormText.GetFecText());
            return strResults.ToString();
        }
        public string GetFecText_F3L()
        {
            FecLine fecLine = new FecLine(context);
            fecLine.flgNewFECDelimitor = true;
            if (SqlForm3L.dtable.Rows.Count > 0)
            {
                for (int i = 0; i < 1; i++)
                {
                    SqlForm3L.GetData(i);
                    fecLine.AppendColumn(1, SqlForm3L.FormType.Text);
                    fecLine.AppendColumn(2, SqlForm3L.FilerCommitteeId.Text);
                    fecLine.AppendColumn(3, SqlForm3L.CommitteeName.Text);
                    fecLine.AppendColumn(4, SqlForm3L.CommitteeAddressChanged.Data);
                    fecLine.AppendColumn(5, SqlForm3L.CommitteeStreet1.Text);
                    fecLine.AppendColumn(6, SqlForm3L.CommitteeStreet2.Text);
                    fecLine.AppendColumn(7, SqlForm3L.CommitteeCity.Text);
                    fecLine.AppendColumn(8, SqlForm3L.CommitteeState.Text);
                    fecLine.AppendColumn(9, SqlForm3L.CommitteeZipCode.Text);
                    fecLine.AppendColumn(10, SqlForm3L.ElectionState_Col10.Text);
                    fecLine.AppendColumn(11, SqlForm3L.ElectionDistrict.Data,true);
                    fecLine.AppendColumn(12, SqlForm3L.ReportCode.Text);
                    fecLine.AppendColumn(13, SqlForm3L.ElectionDate.Data);
                    fecLine.AppendColumn(14, SqlForm3L.ElectionState_Col13.Text);
                    fecLine.AppendColumn(15, SqlForm3L.SemiAnnualPeriod.Data);
                    fecLine.AppendColumn(16, SqlForm3L.CoverageBeginDate.Data);
                    fecLine.AppendColumn(17, SqlForm3L.CoverageEndDate.Data);
                    fecLine.AppendColumn(18, SqlForm3L.SemiAnnualJanToJun.Data);
                    fecLine.AppendColumn(19, SqlForm3L.SemiAnnualJulToDec.Data);
                    fecLine.AppendColumn(20, SqlForm3L.QuarterOrMonthPostBundledContributions.Data);
                    fecLine.AppendColumn(21, SqlForm3L.SemiAnnualBundledContributions.Data);
                    fecLine.AppendColumn(22, SqlForm3L.TreasurerLastName.Text);
                    fecLine.AppendColumn(23, SqlForm3L.TreasurerFirstName.Text);
                    fecLine.AppendColumn(24, SqlForm3L.TreasurerMiddleName.Text);
                    fecLine.AppendColumn(25, SqlForm3L.TreasurerPrefix.Text);
                    fecLine.AppendColumn(26, SqlForm3L.TreasurerSuffix.Text);
                    fecLine.AppendColumn(27, SqlForm3L.DateSigned.Data);
                    fecLine.Append();
                }
            }
            return fecLine.ToString();
        }
    }
}
