using System;
using TrlCore;
using ExtCore;

namespace FecDisclosure
{
    /// <summary>
    /// Builds the schedule E lines of a form 24 24-hour report of independent expenditures: the
    /// 24A and 24E expenditures of the report period whose payee total reaches the threshold.
    /// The lines are written by FecForm24.GetFecText after the form's own line.
    /// </summary>
    public class FecScheduleE_F24_24 : FecScheduleE_Base
    {
        decimal decAggregateAmount { get; set; }
        int lastPayeeId { get; set; }
        string strEntityType { get; set; }
        string strExpenditureType { get; set; }
        string strTranID { get; set; }

        /// <summary>
        /// A payee's expenditures are itemized once its running total reaches this amount.
        /// </summary>
        public virtual decimal ThresholdAmount => 1000;

        public FecScheduleE_F24_24(TrlCore_Context context, FecForm24 fecform24) : base(context, fecform24)
        {
            // The committee's FEC number and treasurer are read when rows are generated.
            context.global.GetLogonCommittee();
            // The form writes this schedule's lines after its own, so it holds the schedule.
            fecform24.fecscheduleE = this;
        }

        public override void Generate()
        {
            Get_Expenditures();
        }

        /// <summary>
        /// Running total per payee; rows arrive grouped by payee.
        /// </summary>
        public void FindAggregateAmount()
        {
            if (lastPayeeId == SqlExpenditure.PayeeId.Data)
            {
                decAggregateAmount += SqlExpenditure.Amount.Data;
            }
            else
            {
                decAggregateAmount = SqlExpenditure.Amount.Data;
            }
            lastPayeeId = SqlExpenditure.PayeeId.Data;
        }

        public void Get_Expenditures()
        {
            if (SqlExpenditure.dtable.Rows.Count == 0)
            {
                return;
            }
            FecReport.SetProgress_Current("Schedule E Totals", SqlExpenditure.dtable.Rows.Count);

            for (int iRow = 0; iRow < SqlExpenditure.dtable.Rows.Count; iRow++)
            {
                FecReport.GetProgress_Current();
                SqlExpenditure.GetData(iRow);

                // Rows after the period end are skipped and do not add to any payee's total.
                if (SqlExpenditure.ExpenditureDate.Data > SqlDisc.PeriodEndDate.Data)
                {
                    continue;
                }
                // Only independent expenditures for (24E) and against (24A) a candidate.
                strExpenditureType = SqlExpenditure.sqlexpendituretype.ItemizedTransactionCode.Text;
                if (strExpenditureType != "24A" && strExpenditureType != "24E")
                {
                    continue;
                }
                // The total is kept before the period start check, so earlier expenditures to the
                // same payee count toward the threshold.
                FindAggregateAmount();
                if (SqlExpenditure.ExpenditureDate.Data < SqlDisc.PeriodStartDate.Data || decAggregateAmount < ThresholdAmount)
                {
                    continue;
                }

                SqlCandidate.FindCandidatebyID_ReturnZeroOnNotFound(SqlExpenditure.sqlinvoice.CandidateXId.Data);
                switch (SqlExpenditure.sqlpayeeMemo.CreditorTypeCode.Text)
                {
                    case "CAN":
                        strEntityType = "CAN";
                        break;
                    case "ICV":
                    case "UCV":
                        strEntityType = "ORG";
                        break;
                    case "OTH":
                    case "EMP":
                        strEntityType = "IND";
                        break;
                    default:
                        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("Get_Expenditures"), "",
                            "Error: Creditor Type Code not set\n" +
                            "Please verify Payee id. " + SqlExpenditure.sqlpayeeMemo.PayeeId.Data.ToString(), SqlExpenditure.sqlpayeeMemo);
                        continue;
                }
                // The id comes from the expenditure, so it stays the same when the report is built again.
                strTranID = "SE24-EXP" + SqlExpenditure.ExpenditureId.Data.ToString();
                GenerateExpenditures();
            }
        }

        public void GenerateExpenditures()
        {
            TrlCore_SqlTable_Committee sqlCommittee = context.global.sqlcommitteeMaster;
            string strPurpose;

            SqlScheduleE.SqlInitialize();
            SqlScheduleE.Include.Data = true;
            SqlScheduleE.FormType.Text = "SE";
            SqlScheduleE.FecNumber.Text = sqlCommittee.FECNumber.Text;
            SqlScheduleE.TransactionId.Text = strTranID;
            SqlScheduleE.BackReferenceTransactionId.Text = "";
            SqlScheduleE.BackReferenceScheduleName.Text = "";
            SqlScheduleE.EntityType.Text = strEntityType;

            if (strEntityType != "IND" && strEntityType != "CAN")
            {
                SqlScheduleE.PayeeOrganizationName.Assign_Truncate(SqlExpenditure.sqlpayeeMemo.CompanyName.Text);
            }
            else
            {
                SqlScheduleE.PayeeLastName.Assign_Truncate(SqlExpenditure.sqlpayeeMemo.LastName.Text);
                SqlScheduleE.PayeeFirstName.Assign_Truncate(SqlExpenditure.sqlpayeeMemo.FirstName.Text);
            }
            SqlScheduleE.PayeeStreet1.Assign_Truncate(SqlExpenditure.sqlpayeeMemo.Street.Text);
            SqlScheduleE.PayeeStreet2.Assign_Truncate(SqlExpenditure.sqlpayeeMemo.Street2.Text);
            SqlScheduleE.PayeeCity.Assign_Truncate(SqlExpenditure.sqlpayeeMemo.City.Text);
            SqlScheduleE.PayeeState.Assign_Truncate(SqlExpenditure.sqlpayeeMemo.State.Text);
            // A ZIP+4 is cut to its first five digits.
            SqlScheduleE.PayeeZipCode.Text = ExtCore_String.Substring(context, SqlExpenditure.sqlpayeeMemo.ZipCode.Text, 0, 5);

            SqlScheduleE.ElectionCode.Text = SqlElection.GetElectionCode(SqlExpenditure.sqlinvoice.ElectionId.Data);
            SqlScheduleE.ElectionOtherDescription.Text = "";
            // Dates are written as yyyyMMdd integers.
            SqlScheduleE.DisseminationDate.Data = int.Parse(SqlExpenditure.ExpenditureDate.Data.ToString("yyyyMMdd"));
            SqlScheduleE.ExpenditureAmount.Data = SqlExpenditure.Amount.Data;
            SqlScheduleE.DisbursementDate.Data = int.Parse(SqlExpenditure.ExpenditureDate.Data.ToString("yyyyMMdd"));
            SqlScheduleE.CalendarYtdExpenditures.Data = decAggregateAmount;

            strPurpose = SqlExpenditure.Description.Text;
            if (strPurpose.Length > 40)
            {
                strPurpose = strPurpose.Substring(0, 40);
            }
            SqlScheduleE.ExpenditurePurpose.Text = strPurpose;
            if (SqlScheduleE.ExpenditurePurpose.Text == "")
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("GenerateExpenditures"), "SE" + strExpenditureType, "Missing Required Transaction {Purpose} Description", SqlExpenditure.sqlpayeeMemo);
            }
            SqlScheduleE.CategoryCode.Text = SqlExpenditure.sqlexpenditurecategory.ExpenditureCategoryFECCode.Text;
            SqlScheduleE.PayeeCommitteeFecNumber.Text = sqlCommittee.FECNumber.Text;

            // 24E supports the candidate, 24A opposes.
            SqlScheduleE.SupportOposeCode.Text = (strExpenditureType == "24E") ? "S" : "O";
            SqlScheduleE.CandidateFecNumber.Text = SqlCandidate.CandidateFilerId.Text;
            SqlScheduleE.CandidateLastName.Assign_Truncate(SqlCandidate.LastName.Text);
            SqlScheduleE.CandidateFirstName.Assign_Truncate(SqlCandidate.FirstName.Text);
            SqlScheduleE.CandidateMiddleName.Assign_Truncate(SqlCandidate.MiddleName.Text);
            SqlScheduleE.CandidatePrefix.Assign_Truncate(SqlCandidate.Title.Text);
            SqlScheduleE.CandidateSuffix.Assign_Truncate(SqlCandidate.Suffix.Text);
            SqlScheduleE.CandidateOffice.Text = SqlCandidate.CandidateOfficeTypeCode.Text;
            SqlScheduleE.CandidateDistrict.Text = SqlCandidate.CandidateOfficeDistrict.Text;
            SqlScheduleE.CandidateState.Text = SqlCandidate.CandidateOfficeState.Text;

            SqlScheduleE.CompletingLastName.Assign_Truncate(sqlCommittee.sqlvoterTreasurer.LastName.Text);
            SqlScheduleE.CompletingFirstName.Assign_Truncate(sqlCommittee.sqlvoterTreasurer.FirstName.Text);
            SqlScheduleE.CompletingMiddleName.Assign_Truncate(sqlCommittee.sqlvoterTreasurer.MiddleName.Text);
            SqlScheduleE.CompletingPrefix.Assign_Truncate(sqlCommittee.sqlvoterTreasurer.Title.Text);
            SqlScheduleE.CompletingSuffix.Assign_Truncate(sqlCommittee.sqlvoterTreasurer.Suffix.Text);
            SqlScheduleE.DateSigned.Data = int.Parse(SqlDisc.SignatureDate.Data.ToString("yyyyMMdd"));

            SqlScheduleE.MemoCode.Text = "";
            SqlScheduleE.MemoText.Text = "";
            SqlScheduleE.CreateDataRow();
        }
    }
}
