using System;
using ExtCore;
using static ExtCore.ExtCore_Debug;

namespace FecDisclosure
{
    public partial class FecScheduleA_F3S : FecScheduleA_Base
    {
        /// <summary>
        /// Fills one Schedule A line from SqlContribution. A warning is recorded for each missing
        /// field, but the line is still written. The method sets zipcode, TransactionCode and
        /// FecCandidateOffice on the instance, and fields not set on a given path keep their
        /// earlier values.
        /// </summary>
        public void GenerateContributions_Pre()
        {
            string electioncode = "";
            string errcontributor = SqlContribution.sqlvoter.LastFirstMiddleName.Text;
            electioncode = SqlContribution.sqlelection.ElectionFECCode.Text;
            // Recount-fund elections always override the form type with SA15. Every later check on
            // formType sees that value.
            if (SqlContribution.sqlelection.IsRecountCycleFund.Data)
            {
                formType = "SA15";
            }

            // Filer committee details
            SqlScheduleA.FormType.Text = formType;
            SqlScheduleA.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            if (SqlScheduleA.FecNumber.Text == "")
            {
                FecReport.AddWarning(GetSourceLoc(), formType, "Missing Required Filer Committee Id Number.", context.global.sqlcommitteeMaster);
            }

            // Contribution details
            SqlScheduleA.EntityType.Text = EntityType;

            // A zero home-address id means no address is linked. The address fields below are
            // still copied and checked one by one.
            if (SqlContribution.sqlvoter.AddressMainHomeId.Data == 0)
            {
                this.FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Address: " + errcontributor, SqlContribution.sqlvoter);
            }

            SqlScheduleA.Street.Assign_Truncate(SqlContribution.sqlvoter.sqladdressHome.Street.Text);
            if (SqlScheduleA.Street.Text == "")
            {
                FecReport.AddWarning(GetSourceLoc(), formType, "(warning) Missing Contributor Street1.", SqlContribution.sqlvoter);
            }
            SqlScheduleA.Street2.Assign_Truncate(SqlContribution.sqlvoter.sqladdressHome.Street2.Text);

            SqlScheduleA.City.Assign_Truncate(SqlContribution.sqlvoter.sqladdressHome.City.Text);
            if (SqlScheduleA.City.Text == "")
            {
                FecReport.AddWarning(GetSourceLoc(), formType, "(warning) Missing Contributor City.", SqlContribution.sqlvoter);
            }

            SqlScheduleA.State.Assign_Truncate(SqlContribution.sqlvoter.sqladdressHome.State.Text);
            if (SqlScheduleA.State.Text == "")
            {
                FecReport.AddWarning(GetSourceLoc(), formType, "(warning) Missing Contributor State.", SqlContribution.sqlvoter);
            }
            // Keeps only the first five characters of a ZIP+4, so "12345-6789" or "123456789"
            // becomes "12345"; a value of five characters or fewer is copied as is.
            if (SqlContribution.sqlvoter.sqladdressHome.ZipCode.Text.Length > 5)
            {
                zipcode = SqlContribution.sqlvoter.sqladdressHome.ZipCode.Text.Substring(0, 5);
            }
            else
            {
                zipcode = SqlContribution.sqlvoter.sqladdressHome.ZipCode.Text;
            }
            SqlScheduleA.ZipCode.Text = zipcode;
            if (SqlScheduleA.ZipCode.Text == "")
            {
                FecReport.AddWarning(GetSourceLoc(), formType, "(warning) Missing Contributor Zip.", SqlContribution.sqlvoter);
            }
            SqlScheduleA.ElectionCode.Text = electioncode;
            // Only codes beginning with G or P go out with an empty election name; any other code
            // gets the name looked up from the contribution's election. The test reads the first
            // character, so the code must be at least one character long.
            if (electioncode.Substring(0, 1) != "G" && electioncode.Substring(0, 1) != "P")
            {
                SqlScheduleA.ElectionName.Assign_Truncate(SqlElection_Load.GetElectionName(SqlContribution.ElectionId.Data));
            }
            else
            {
                SqlScheduleA.ElectionName.Assign_Truncate("");
            }
            // Employer and occupation are filled and checked only once the pre-aggregate amount is
            // strictly above the committee's itemization level. An amount equal to the level gets
            // neither the fields nor the warnings.
            if (PreAggregateAmount > SqlDisc.FECContributionItemizedLevel.Data)
            {
                // The employer and occupation warnings apply only to individuals (IND), and never
                // on the SA11C form type.
                if (SqlContribution.sqlvoter.Employer.Text.Length == 0 && formType != "SA11C" && EntityType == "IND")
                {
                    FecReport.AddWarning(GetSourceLoc(), formType, "Missing Employer: " + errcontributor, SqlContribution.sqlvoter);
                }

                if (SqlContribution.sqlvoter.Occupation.Text.Length == 0 && formType != "SA11C" && EntityType == "IND")
                {
                    FecReport.AddWarning(GetSourceLoc(), formType, "Missing Occupation: " + errcontributor, SqlContribution.sqlvoter);
                }

                // Contribution details
                SqlScheduleA.Employer.Text = BuildName(38, SqlContribution.sqlvoter.Employer.Text, "Employer");
                SqlScheduleA.Occupation.Text = BuildName(38, SqlContribution.sqlvoter.Occupation.Text, "Occupation");
            }
            SqlScheduleA.AggregateAmount.Data = SqlContribution.Disclosure_CycleAggregate.Data;
            // Formats the date as yyyyMMdd and parses it to an int, so 5 March 2024 is stored as
            // 20240305; the digit order keeps these ints sortable as dates.
            SqlScheduleA.ContributionDate.Data = int.Parse(SqlContribution.ContributionDate.Data.ToString("yyyyMMdd"));
            SqlScheduleA.Amount.Data = SqlContribution.Amount.Data;
            // The transaction code changes only when the committee type is not 1. Under committee
            // type 1 it keeps whatever value it already had. Candidate donors get "15c" ahead of
            // the earmark check, so an earmarked candidate gift is never coded "15e".
            if (context.global.sqlcommitteeMaster.CommitteeTypeId.Data != 1)
            {
                TransactionCode = "15";
                if (EntityType == "CAN")
                {
                    TransactionCode = "15c";
                }
                else
                {
                    if (SqlContribution.EarmarkGoingOutFlag.Data)
                    {
                        TransactionCode = "15e";
                    }
                }
            }
            // The contribution memo is trimmed and then truncated to fit the transaction
            // description.
            SqlScheduleA.TransactionDescription.Assign_Truncate(SqlContribution.MemoText.Text.Trim());
            switch (EntityType)
            {
                case "CCM":
                case "PAC":
                case "PTY":
                    SqlScheduleA.CandidateCommitteeFilerId.Text = SqlContribution.sqlvoter.EntityFilerId.Text;
                    SqlScheduleA.CandidateCommitteeName.Text = BuildName(90, SqlContribution.sqlvoter.FirstName.Text, "Organization Name");
                    // Candidate details are copied only when the donor links to a candidate
                    // (CandidateXid > 0). Party donors (PTY) never carry candidate details, even
                    // when such a link exists.
                    if (SqlContribution.sqlvoter.CandidateXid.Data > 0 && EntityType != "PTY")
                    {
                        SqlScheduleA.CandidateFilerId.Text = SqlContribution.sqlvoter.sqlcandidate.CandidateFilerId.Text;
                        if (SqlContribution.sqlvoter.sqlcandidate.CandidateFilerId.Text.Trim() == "")
                        {
                            FecReport.AddWarning(GetSourceLoc(), formType, "Warning, missing candidate (First Name)", SqlContribution.sqlvoter.sqlcandidate);
                        }
                        if (SqlContribution.sqlvoter.sqlcandidate.LastName.Text.Trim() == "")
                        {
                            FecReport.AddWarning(GetSourceLoc(), formType, "Warning, missing candidate (Last Name)", SqlContribution.sqlvoter.sqlcandidate);
                        }
                        SqlScheduleA.CandidateLastName.Assign_Truncate(SqlContribution.sqlvoter.sqlcandidate.LastName.Text);
                        SqlScheduleA.CandidateFirstName.Assign_Truncate(SqlContribution.sqlvoter.sqlcandidate.FirstName.Text);
                        SqlScheduleA.CandidateMiddleName.Assign_Truncate(SqlContribution.sqlvoter.sqlcandidate.MiddleName.Text);
                        SqlScheduleA.CandidateTitle.Assign_Truncate(SqlContribution.sqlvoter.sqlcandidate.Title.Text);
                        SqlScheduleA.CandidateSuffix.Assign_Truncate(SqlContribution.sqlvoter.sqlcandidate.Suffix.Text);
                        SqlScheduleA.CandidateOffice.Text = SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text;
                        SqlScheduleA.CandidateOfficeState.Text = SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeState.Text;
                        if (SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text.Trim() == "")
                        {
                            FecReport.AddWarning(GetSourceLoc(), formType, "Warning, missing candidate (Office District)", SqlContribution.sqlvoter.sqlcandidate);
                        }

                        // The district is parsed only when it is non-empty. A non-numeric district
                        // makes int.Parse throw, so the whole line fails instead of producing a
                        // warning.
                        if (SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text.Length > 0)
                        {
                            SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse(SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text);
                        }
                    }
                    break;
                case "CAN":
                    if (context.global.sqlcommitteeMaster.CandidateFECNumber.Text.Trim() == "")
                    {
                        FecReport.AddWarning(GetSourceLoc(), formType, "Warning, Missing your committees candidate (FEC Filer Id)", context.global.sqlcommitteeMaster);
                    }
                    SqlScheduleA.CandidateFilerId.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;
                    if (SqlContribution.sqlvoter.LastName.Text.Trim() == "")
                    {
                        FecReport.AddWarning(GetSourceLoc(), formType, "Warning, Missing donor candidate last name.", SqlContribution.sqlvoter);
                    }

                    SqlScheduleA.CandidateLastName.Assign_Truncate(SqlContribution.sqlvoter.LastName.Text);
                    SqlScheduleA.CandidateFirstName.Assign_Truncate(SqlContribution.sqlvoter.FirstName.Text);
                    SqlScheduleA.CandidateMiddleName.Assign_Truncate(SqlContribution.sqlvoter.MiddleName.Text);
                    SqlScheduleA.CandidateTitle.Assign_Truncate(SqlContribution.sqlvoter.Title.Text);
                    SqlScheduleA.CandidateSuffix.Assign_Truncate(SqlContribution.sqlvoter.Suffix.Text);
                    // Only the three listed OfficeSought values set FecCandidateOffice. Any other
                    // value leaves the field unchanged, so the empty check below catches it only
                    // when the field was still empty.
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
                    if (FecCandidateOffice == "")
                    {
                        FecReport.AddWarning(GetSourceLoc(), formType, "Warning, Missing donor candidate office.", context.global.sqlcommitteeMaster);
                    }
                    SqlScheduleA.CandidateOffice.Text = FecCandidateOffice;
                    if (context.global.sqlcommitteeMaster.JurisdictionState.Text.Trim() == "")
                    {
                        FecReport.AddWarning(GetSourceLoc(), formType, "Warning, Missing donor candidate jurisdiction state.", context.global.sqlcommitteeMaster);

                    }
                    SqlScheduleA.CandidateOfficeState.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;
                    // Same rule as the donor district: an empty JurisdictionCD leaves the district
                    // unset, and a non-numeric one throws.
                    if (context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
                    {
                        SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
                    }
                    break;
            }
            // Conduit fields are always cleared, because this line never reports a conduit.
            SqlScheduleA.ConduitName.Text = "";
            SqlScheduleA.ConduitStreet.Text = "";
            SqlScheduleA.ConduitStreet2.Text = "";
            SqlScheduleA.ConduitCity.Text = "";
            SqlScheduleA.ConduitState.Text = "";
            SqlScheduleA.ConduitZipCode.Text = "";
            
            // Memo Flag
            
            SqlScheduleA.MemoCode.Text = "";
            // The memo text is built in steps. It starts from the non-monetary description.
            // Payment method 4 puts the in-kind prefix in front of it. Each flag below then
            // appends its label, joined by one space.
            SqlScheduleA.MemoText.Text = SqlContribution.NonMonetaryDescription.Text;
            if (SqlContribution.PaymentMethodId.Data == 4)
            {
                SqlScheduleA.MemoText.Text = "In-Kind Received " + SqlContribution.NonMonetaryDescription.Text;
            }
            // Every memo flag forces memo code "X", and the labels are appended in this fixed
            // order. A redesignated and reattributed gift, for example, reads "Redesignated
            // Reattributed".
            if (SqlContribution.Redesignated.Data)
            {
                SqlScheduleA.MemoCode.Text = "X";
                if (SqlScheduleA.MemoText.Text.Length > 0)
                {
                    SqlScheduleA.MemoText.Text += " ";
                }
                SqlScheduleA.MemoText.Text += "Redesignated";
            }
            if (SqlContribution.Redesignation.Data)
            {
                SqlScheduleA.MemoCode.Text = "X";
                if (SqlScheduleA.MemoText.Text.Length > 0)
                {
                    SqlScheduleA.MemoText.Text += " ";
                }
                SqlScheduleA.MemoText.Text += "Redesignation";
            }
            if (SqlContribution.Reattribution.Data)
            {
                SqlScheduleA.MemoCode.Text = "X";
                if (SqlScheduleA.MemoText.Text.Length > 0)
                {
                    SqlScheduleA.MemoText.Text += " ";
                }
                SqlScheduleA.MemoText.Text += "Reattribution";
            }
            if (SqlContribution.Reattributed.Data)
            {
                SqlScheduleA.MemoCode.Text = "X";
                if (SqlScheduleA.MemoText.Text.Length > 0)
                {
                    SqlScheduleA.MemoText.Text += " ";
                }
                SqlScheduleA.MemoText.Text += "Reattributed";
            }
            if (SqlContribution.ExemptLegalServiceFlag.Data)
            {
                SqlScheduleA.MemoCode.Text = "X";
                if (SqlScheduleA.MemoText.Text.Length > 0)
                {
                    SqlScheduleA.MemoText.Text += " ";
                }
                SqlScheduleA.MemoText.Text += "MEMO EXEMPT Exempt Legal/Accounting";
            }
            // For an earmark, the earmark block alone decides the memo code, because it runs last.
            // A non-pass-through earmark clears an "X" that an earlier flag had set.
            if (SqlContribution.EarmarkGoingOutFlag.Data)
            {
                if (SqlContribution.EarmarkGoingOutPassThroughFlag.Data)
                {
                    SqlScheduleA.MemoCode.Text = "X";
                }
                else
                {
                    SqlScheduleA.MemoCode.Text = "";
                }
                if (SqlScheduleA.MemoText.Text.Length > 0)
                {
                    SqlScheduleA.MemoText.Text += " ";
                }
                // Reads strCanName, strCanOffice and strCanState exactly as they stand, so empty
                // values still produce the commas, as in "Earmarked for , , ".
                SqlScheduleA.MemoText.Text += "Earmarked for " + strCanName + ", " + strCanOffice + ", " + strCanState;
            }
            // The trim strips the leading space left when the description was empty before the
            // prefix was added.
            SqlScheduleA.MemoText.Text = SqlScheduleA.MemoText.Text.Trim();
            SqlScheduleA.TransactionId.Text = TranID;
            SqlScheduleA.BackReferenceTransactionId.Text = "";
            SqlScheduleA.BackReferenceScheduleName.Text = "";
            SqlScheduleA.ReferenceToSIorSLSystemCode.Text = "";
            // The contributor type decides the name layout. Person types fill the name parts with
            // limits of 30, 20, 20, 10 and 10 characters. Organization types put FirstName into
            // the 200-character organization name. An unknown type records an error and fills no
            // name at all.
            switch (SqlContribution.sqlvoter.ContributorTypeId.Data)
            {
                case 1:
                case 5:
                case 6:
                    SqlScheduleA.LastName.Text = BuildName(30, SqlContribution.sqlvoter.LastName.Text, "Last Name");
                    SqlScheduleA.FirstName.Text = BuildName(20, SqlContribution.sqlvoter.FirstName.Text, "First Name");
                    SqlScheduleA.MiddleName.Text = BuildName(20, SqlContribution.sqlvoter.MiddleName.Text, "Middle Name");
                    SqlScheduleA.Title.Text = BuildName(10, SqlContribution.sqlvoter.Title.Text, "Title");
                    SqlScheduleA.Suffix.Text = BuildName(10, SqlContribution.sqlvoter.Suffix.Text, "Suffix");
                    break;
                case 2:
                case 3:
                case 4:
                case 7:
                case 8:
                case 20:
                    // Organizations keep their name in FirstName, which is why FirstName is the
                    // source here.
                    SqlScheduleA.OrganizationName.Text = BuildName(200, SqlContribution.sqlvoter.FirstName.Text, "Organization Name");
                    break;
                default:
                    FecReport.AddWarning(GetSourceLoc(), formType, "Error: Contributor type ID not set. Please verify voter " + SqlContribution.sqlvoter.ContactId.Data.ToString() + " " + SqlContribution.sqlvoter.FirstName.Text + " " + SqlContribution.sqlvoter.LastName.Text, SqlContribution.sqlvoter);
                    break;
            }
        }
        /// <summary>
        /// Fills one Schedule A line from SqlLoan. Unlike contributions, only the lender's name and
        /// creditor type raise warnings here. City and state come from strcity and strstate, which
        /// must be set before this call.
        /// </summary>
        public void GenerateLoans()
        {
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
            SqlScheduleA.City.Assign_Truncate(strcity);
            SqlScheduleA.State.Text = strstate;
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
            if (electioncode.Substring(0, 1) != "G" && electioncode.Substring(0, 1) != "P")
            {
                SqlScheduleA.ElectionName.Assign_Truncate(electionname);
            }
            else
            {
                SqlScheduleA.ElectionName.Assign_Truncate("");
            }
            // Lender employer and occupation are filled once the aggregate reaches 200, inclusive.
            // This threshold is fixed rather than taken from the committee setting used for
            // contributions.
            if (AggregateAmount >= 200)
            {
                SqlScheduleA.Employer.Text = BuildLenderName(38, SqlLoan.sqllender.Employer.Text, "Employer");
                SqlScheduleA.Occupation.Text = BuildLenderName(38, SqlLoan.sqllender.Occupation.Text, "Occupation");
            }
            SqlScheduleA.AggregateAmount.Data = AggregateAmount;
            SqlScheduleA.ContributionDate.Data = int.Parse(SqlLoan.Date.Data.ToString("yyyyMMdd"));
            SqlScheduleA.Amount.Data = SqlLoan.Amount.Data;
            // Loan codes depend only on the entity type. Any type other than CAN, ORG or IND
            // clears the code to empty.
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
            switch (EntityType)
            {
                case "CCM":
                case "PAC":
                case "PTY":
                    SqlScheduleA.CandidateCommitteeFilerId.Text = SqlLoan.sqllender.EntityFilerId.Text;
                    SqlScheduleA.CandidateCommitteeName.Text = BuildLenderName(90, SqlLoan.sqllender.CompanyName.Text, "Company Name");
                    // The lender's filer id is used to look up the candidate. That lookup loads
                    // SqlCandidate before the fields below read from it. Party lenders and lenders
                    // without a filer id skip this block.
                    if (SqlLoan.sqllender.EntityFilerId.Text != "" && EntityType != "PTY")
                    {
                        SqlCandidate.FindCandidatebyFECID(SqlLoan.sqllender.EntityFilerId.Text);
                        SqlScheduleA.CandidateFilerId.Text = SqlLoan.sqllender.EntityFilerId.Text;
                        SqlScheduleA.CandidateLastName.Assign_Truncate(SqlCandidate.LastName.Text);
                        SqlScheduleA.CandidateFirstName.Assign_Truncate(SqlCandidate.FirstName.Text);
                        SqlScheduleA.CandidateMiddleName.Assign_Truncate(SqlCandidate.MiddleName.Text);
                        SqlScheduleA.CandidateTitle.Assign_Truncate(SqlCandidate.Title.Text);
                        SqlScheduleA.CandidateSuffix.Assign_Truncate(SqlCandidate.Suffix.Text);
                        SqlScheduleA.CandidateOffice.Text = SqlCandidate.CandidateOfficeTypeCode.Text;
                        SqlScheduleA.CandidateOfficeState.Text = SqlCandidate.CandidateOfficeState.Text;
                        if (SqlCandidate.CandidateOfficeDistrict.Text.Length > 0)
                        {
                            SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse(SqlCandidate.CandidateOfficeDistrict.Text);
                        }
                    }
                    break;
                case "CAN":
                    SqlScheduleA.CandidateFilerId.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;
                    last = "";
                    first = "";
                    middle = "";
                    title = "";
                    suffix = "";
                    // Splits the committee's single candidate-name string into its parts. The
                    // locals are reset first so that values from an earlier pass are not reused.
                    ExtCore_Util.ExtractNameParts(context, context.global.sqlcommitteeMaster.CandidateName.Text, ref last, ref first, ref middle, ref title, ref suffix);
                    SqlScheduleA.CandidateLastName.Assign_Truncate(title);
                    SqlScheduleA.CandidateFirstName.Assign_Truncate(first);
                    SqlScheduleA.CandidateMiddleName.Assign_Truncate(middle);
                    SqlScheduleA.CandidateTitle.Assign_Truncate(last);
                    SqlScheduleA.CandidateSuffix.Assign_Truncate(suffix);
                    // Uses the same office mapping as contributions. An unmatched value leaves
                    // FecCandidateOffice as it was, and no warning is raised for loans.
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
            SqlScheduleA.ConduitName.Text = "";
            SqlScheduleA.ConduitStreet.Text = "";
            SqlScheduleA.ConduitStreet2.Text = "";
            SqlScheduleA.ConduitCity.Text = "";
            SqlScheduleA.ConduitState.Text = "";
            SqlScheduleA.ConduitZipCode.Text = "";
            // A loan's memo text is written only when the memo flag is set. Otherwise both memo
            // fields are cleared.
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
            // The creditor type decides the name layout. Person types fill only the last and first
            // names and clear the rest. Committee types (ICV, UCV) use the company name, capped at
            // 90 characters. Any other type records an error and writes no name.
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
                    var strerror = "Error: Creditor Type ID not set. Please verify lender id. " + SqlLoan.sqllender.LenderId.Data.ToString() + " " + SqlLoan.sqllender.CompanyName.Text;
                    FecReport.AddWarning(GetSourceLoc(), formType, strerror, SqlLoan.sqllender);
                    break;
            }
        }
    }
}
