/*
 * Fills the Schedule A record for one loan from the loan, its lender, an election lookup and the
 * committee master, and leaves the result in SqlScheduleA. GenerateLoans also reads class fields
 * such as formType, EntityType, strcity, strstate, AggregateAmount, TranID and SqlLoan, so these
 * must describe the current loan before it is called. EntityType chooses the transaction code and
 * which candidate or committee columns are written. The lender's creditor type chooses between a
 * person's name and an organization name. An unmatched creditor type adds a warning to FecReport
 * and writes no name.
 */
using System;
using ExtCore;
using static ExtCore.ExtCore_Debug;

namespace FecDisclosure
{
    public partial class FecScheduleA_F3S : FecScheduleA_Base
    {
        /// <summary>
        /// Writes the Schedule A columns in one pass and returns nothing; problems are reported
        /// only as FecReport warnings.
        /// </summary>
        public void GenerateLoans()
        {
            // These locals receive the election lookup result and the parts split from the
            // committee's candidate name.
            string electioncode = "";
            string electionname = "";
            string last = "";
            string first = "";
            string middle = "";
            string title = "";
            string suffix = "";

            SqlScheduleA.FormType.Text = formType;
            SqlScheduleA.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            SqlScheduleA.EntityType.Text = EntityType;
            SqlScheduleA.Street.Text = SqlLoan.sqllender.Street.Text;
            SqlScheduleA.Street2.Text = SqlLoan.sqllender.Street2.Text;
            // City and state come from the class fields strcity and strstate, not from the lender
            // record.
            SqlScheduleA.City.Assign_Truncate(strcity);
            SqlScheduleA.State.Text = strstate;
            // A ZIP code longer than five characters keeps only its first five, so "123456789"
            // becomes "12345"; shorter codes are copied unchanged.
            if (SqlLoan.sqllender.ZipCode.Text.Length > 5)
            {
                zipcode = SqlLoan.sqllender.ZipCode.Text.Substring(0, 5);
            }
            else
            {
                zipcode = SqlLoan.sqllender.ZipCode.Text;
            }
            SqlScheduleA.ZipCode.Text = zipcode;
            (electioncode, electionname) = SqlElection_Load.GetElectionCodeAndNamePerformanceMode(SqlLoan.ElectionId.Data);
            SqlScheduleA.ElectionCode.Text = electioncode;
            // The election name is written only when the code's first letter is neither G nor P;
            // for G and P codes the name column is cleared.
            if (electioncode.Substring(0, 1) != "G" && electioncode.Substring(0, 1) != "P")
            {
                SqlScheduleA.ElectionName.Assign_Truncate(electionname);
            }
            else
            {
                SqlScheduleA.ElectionName.Assign_Truncate("");
            }
            // Employer and occupation are set only when the aggregate is at least 200. At 199.99
            // both columns are not assigned here.
            if (AggregateAmount >= 200)
            {
                SqlScheduleA.Employer.Text = BuildLenderName(38, SqlLoan.sqllender.Employer.Text, "Employer");
                SqlScheduleA.Occupation.Text = BuildLenderName(38, SqlLoan.sqllender.Occupation.Text, "Occupation");
            }
            SqlScheduleA.AggregateAmount.Data = AggregateAmount;
            // The date is formatted as yyyyMMdd and parsed, which gives an eight-digit number
            // ordered by year, month and day.
            SqlScheduleA.ContributionDate.Data = int.Parse(SqlLoan.Date.Data.ToString("yyyyMMdd"));
            SqlScheduleA.Amount.Data = SqlLoan.Amount.Data;
            // Only CAN, ORG and IND get a transaction code; every other entity type, including
            // CCM, PAC and PTY, gets an empty one.
            switch (EntityType)
            {
                case "CAN":
                    TransactionCode = "16C";
                    break;
                case "ORG":
                    TransactionCode = "16F";
                    break;
                case "IND":
                    TransactionCode = "16G";
                    break;
                default:
                    TransactionCode = "";
                    break;
            }
            SqlScheduleA.TransactionDescription.Text = SqlLoan.Description.Text.Trim();
            // CCM, PAC and PTY lenders write their filer id and company name. Candidate columns
            // are then filled from a lookup by that id, unless the id is empty or the type is PTY.
            switch (EntityType)
            {
                case "CCM":
                case "PAC":
                case "PTY":
                    SqlScheduleA.CandidateCommitteeFilerId.Text = SqlLoan.sqllender.EntityFilerId.Text;
                    SqlScheduleA.CandidateCommitteeName.Text = BuildLenderName(90, SqlLoan.sqllender.CompanyName.Text, "Company Name");
                    if (SqlLoan.sqllender.EntityFilerId.Text != "" && EntityType != "PTY")
                    {
                        // FindCandidatebyFECID has to run first, because the lines below read
                        // SqlCandidate's fields.
                        SqlCandidate.FindCandidatebyFECID(SqlLoan.sqllender.EntityFilerId.Text);
                        SqlScheduleA.CandidateFilerId.Text = SqlLoan.sqllender.EntityFilerId.Text;
                        SqlScheduleA.CandidateLastName.Assign_Truncate(SqlCandidate.LastName.Text);
                        SqlScheduleA.CandidateFirstName.Assign_Truncate(SqlCandidate.FirstName.Text);
                        SqlScheduleA.CandidateMiddleName.Assign_Truncate(SqlCandidate.MiddleName.Text);
                        SqlScheduleA.CandidateTitle.Assign_Truncate(SqlCandidate.Title.Text);
                        SqlScheduleA.CandidateSuffix.Assign_Truncate(SqlCandidate.Suffix.Text);
                        SqlScheduleA.CandidateOffice.Text = SqlCandidate.CandidateOfficeTypeCode.Text;
                        SqlScheduleA.CandidateOfficeState.Text = SqlCandidate.CandidateOfficeState.Text;
                        // The district is parsed only when it has text; an empty district leaves
                        // the column unassigned.
                        if (SqlCandidate.CandidateOfficeDistrict.Text.Length > 0)
                        {
                            SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse(SqlCandidate.CandidateOfficeDistrict.Text);
                        }
                    }
                    break;
                case "CAN":
                    // For a CAN lender, candidate data comes from the committee master rather than
                    // the lender, and the stored name is split into parts through ref arguments.
                    SqlScheduleA.CandidateFilerId.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;
                    // The parts are reset before each split so that no earlier values carry over.
                    last = "";
                    first = "";
                    middle = "";
                    title = "";
                    suffix = "";
                    ExtCore_Util.ExtractNameParts(context, context.global.sqlcommitteeMaster.CandidateName.Text, ref last, ref first, ref middle, ref title, ref suffix);
                    SqlScheduleA.CandidateLastName.Assign_Truncate(title);
                    SqlScheduleA.CandidateFirstName.Assign_Truncate(first);
                    SqlScheduleA.CandidateMiddleName.Assign_Truncate(middle);
                    SqlScheduleA.CandidateTitle.Assign_Truncate(last);
                    SqlScheduleA.CandidateSuffix.Assign_Truncate(suffix);
                    // The office sought value is mapped to a one-letter office code. A value that
                    // matches no case leaves FecCandidateOffice as it was.
                    switch (context.global.sqlcommitteeMaster.OfficeSought.Data)
                    {
                        case 10518:
                            FecCandidateOffice = "S";
                            break;
                        case 10519:
                            FecCandidateOffice = "H";
                            break;
                        case 10526:
                            FecCandidateOffice = "P";
                            break;
                    }
                    SqlScheduleA.CandidateOffice.Text = FecCandidateOffice;
                    SqlScheduleA.CandidateOfficeState.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;
                    if (context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
                    {
                        SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
                    }
                    break;
            }
            // Conduit columns are always blanked for loans.
            SqlScheduleA.ConduitName.Text = "";
            SqlScheduleA.ConduitStreet.Text = "";
            SqlScheduleA.ConduitStreet2.Text = "";
            SqlScheduleA.ConduitCity.Text = "";
            SqlScheduleA.ConduitState.Text = "";
            SqlScheduleA.ConduitZipCode.Text = "";
            // When the memo flag is set, the memo code becomes X and the loan's memo text is
            // copied; otherwise both are cleared.
            if (SqlLoan.FECMemoFlag.Data)
            {
                SqlScheduleA.MemoCode.Text = "X";
                SqlScheduleA.MemoText.Text = SqlLoan.MemoText.Text;
            }
            else
            {
                SqlScheduleA.MemoCode.Text = "";
                SqlScheduleA.MemoText.Text = "";
            }
            SqlScheduleA.TransactionId.Text = TranID;
            SqlScheduleA.BackReferenceTransactionId.Text = "";
            SqlScheduleA.BackReferenceScheduleName.Text = "";
            SqlScheduleA.ReferenceToSIorSLSystemCode.Text = "";
            // EMP, CAN and OTH write a last and first name and blank the middle name, title and
            // suffix. ICV and UCV write the company as the organization name.
            switch (SqlLoan.sqllender.CreditorTypeCode.Text)
            {
                case "EMP":
                case "CAN":
                case "OTH":
                    SqlScheduleA.LastName.Text = BuildLenderName(30, SqlLoan.sqllender.LastName.Text, "Last Name");
                    SqlScheduleA.FirstName.Text = BuildLenderName(20, SqlLoan.sqllender.FirstName.Text, "First Name");
                    SqlScheduleA.MiddleName.Text = "";
                    SqlScheduleA.Title.Text = "";
                    SqlScheduleA.Suffix.Text = "";
                    break;
                case "ICV":
                case "UCV":
                    SqlScheduleA.OrganizationName.Text = BuildLenderName(90, SqlLoan.sqllender.CompanyName.Text, "Company Name");
                    break;
                default:
                    // The warning names the lender id and company, so the record can be found and
                    // its creditor type set.
                    var strerror = "Error: Creditor Type ID not set. Please verify lender id. " + SqlLoan.sqllender.LenderId.Data.ToString() + " " + SqlLoan.sqllender.CompanyName.Text;
                    FecReport.AddWarning(GetSourceLoc(), formType, strerror, SqlLoan.sqllender);
                    break;
            }
        }
    }
}
