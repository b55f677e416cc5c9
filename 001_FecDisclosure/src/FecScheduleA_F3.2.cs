/*
 * Fills the shared SqlScheduleA row with a memo entry for the original contribution held in
 * sqlcontribution_OriginalRE. It takes the address and names from that contribution's voter
 * record, the election code and name from SqlElection_Load, and candidate fields from SqlCandidate
 * or the committee master. When Assign_Truncate shortens a field, or an employer, occupation or
 * candidate value is missing, the method adds a warning to FecReport and keeps going; only a
 * missing election row throws. Callers must first set the form type, the entity types,
 * AggregateAmountOriginalRe, TranID and the loaded contribution, and the method leaves the
 * finished row in SqlScheduleA.
 */
using System;
using ExtCore;
using TrlCore;

namespace FecDisclosure
{
    public partial class FecScheduleA_F3: FecScheduleA_Base
    {
        public void GenerateContributions_OriginalMemo()
        {
            string strLine;

            // An empty original form type falls back to SA11Ai; otherwise the caller's form type
            // is kept as given.
            if (strOriginalREFormType == "")
            {
                formTypex = "SA11Ai";
            }
            else
            {
                formTypex = strOriginalREFormType;
            }

            strLine = "";
            // Copies the contact and contribution ids into the derivation fields, which ties the
            // memo row to the records it was built from.
            SqlScheduleA.Include.Data = true;
            SqlScheduleA.SADerivationVoterId.Data = sqlcontribution_OriginalRE.ContactId.Data; 
            SqlScheduleA.SADerivationContributionId.Data = sqlcontribution_OriginalRE.ContributionId.Data; 
            // This check runs after the default is chosen, so a recount-cycle election always
            // gives SA15, whatever strOriginalREFormType held; the final formTypex is then used in
            // every warning below.
            if (sqlcontribution_OriginalRE.sqlelection.IsRecountCycleFund.Data == true)
            {
                formTypex = "SA15";
            }
            SqlScheduleA.FormType.Text = formTypex;
            SqlScheduleA.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            SqlScheduleA.EntityType.Text = EntityTypeOriginalRE;
             
            // Assign_Truncate returns true when it had to shorten the text; the shortened value is
            // still stored, and the only other effect is a warning naming the donor.
            if (SqlScheduleA.Street.Assign_Truncate(sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.Street.Text))
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("GenerateContributions_OriginalMemo"), formTypex,
                    "Warning Trucated Street: " + sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(), sqlcontribution_OriginalRE.sqlvoter);
            }
            if (SqlScheduleA.Street2.Assign_Truncate(sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.Street2.Text))
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("GenerateContributions_OriginalMemo"), formTypex,
                    "Warning Trucated Street2: " + sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(), sqlcontribution_OriginalRE.sqlvoter);
            }
            if (SqlScheduleA.City.Assign_Truncate(sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.City.Text))
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("GenerateContributions_OriginalMemo"), formTypex,
                    "Warning Trucated City: " + sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(), sqlcontribution_OriginalRE.sqlvoter);
            }

            // State is assigned directly with no truncation check, unlike the other address
            // fields.
            SqlScheduleA.State.Text = sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.State.Text;

            // Hyphens are removed before the length check, so "12345-6789" is tested as the
            // nine-character "123456789".
            strZipCode = sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.ZipCode.Text;
            strZipCode = strZipCode.Replace("-", "");

            if (SqlScheduleA.ZipCode.Assign_Truncate(strZipCode))
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("GenerateContributions_OriginalMemo"), formTypex,
                    "Warning Trucated Zip: " + sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(), sqlcontribution_OriginalRE.sqlvoter);
            }

            // FindRow positions SqlElection_Load on the contribution's election; a null drow means
            // no row matched, and this is the only case in the method that throws.
            SqlElection_Load.FindRow(sqlcontribution_OriginalRE.ElectionId.Data);
            if (SqlElection_Load.drow == null)
            {
                throw new ExtCore_Exception();
            }

            // strLine is reused to hold the election code, which the next two steps depend on.
            strLine = SqlElection_Load.ElectionFECCode.Text;

            if (SqlScheduleA.ElectionCode.Assign_Truncate(strLine))
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("GenerateContributions_OriginalMemo"), formTypex,
                    "Warning Trucated Election Code: ContrubtionID: " + sqlcontribution_OriginalRE.ContributionId.Data.ToString() + " Donor:" + sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(), sqlcontribution_OriginalRE.sqlvoter);
            }

            // The election name is filled only for codes whose first letter is neither G nor P;
            // for example, a code starting with "G" gets an empty name.
            if (strLine.Substring(0, 1) != "G" && strLine.Substring(0, 1) != "P")
            {
                if (SqlScheduleA.ElectionName.Assign_Truncate(SqlElection_Load.ElectionName.Text))
                {
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("GenerateContributions_OriginalMemo"), formTypex,
                        "Warning Truncated Election Name: ContrubtionID: " + sqlcontribution_OriginalRE.ContributionId.Data.ToString() + " Donor:" + sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(), sqlcontribution_OriginalRE.sqlvoter);
                }
            }
            else
            {
                SqlScheduleA.ElectionName.Assign_Truncate("");
            }

            // When the aggregate is above the itemizing level, employer and occupation are always
            // filled, even when empty; the missing-value warnings are skipped for SA11C. For
            // example, with a level of 200, an aggregate of 250 takes this branch.
            if (AggregateAmountOriginalRe > SqlDisc.FECContributionItemizedLevel.Data)
            {
                if (sqlcontribution_OriginalRE.sqlvoter.Employer.Text.Length == 0 && formTypex != "SA11C")
                {
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("GenerateContributions_OriginalMemo"), formTypex, "Missing Employer: " + sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(), sqlcontribution_OriginalRE.sqlvoter);
                }
                if (sqlcontribution_OriginalRE.sqlvoter.Occupation.Text.Length == 0 && formTypex != "SA11C")
                {
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("GenerateContributions_OriginalMemo"), formTypex, "Missing Occupation: " + sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(), sqlcontribution_OriginalRE.sqlvoter);
                }
                // Passes 38 as the length limit and a label naming the field.
                SqlScheduleA.Employer.Text = BuildName_OriginalMemo(38, sqlcontribution_OriginalRE.sqlvoter.Employer.Text, "Employer");
                SqlScheduleA.Occupation.Text = BuildName_OriginalMemo(38, sqlcontribution_OriginalRE.sqlvoter.Occupation.Text, "Occupation");
            }
            else if (sqlcontribution_OriginalRE.Reattributed.Data == true || sqlcontribution_OriginalRE.Redesignated.Data == true
                || sqlcontribution_OriginalRE.Amount.Data < 0)
            {
                // A reattributed, redesignated or negative contribution whose aggregate does not
                // exceed the level is tested again with its own amount taken out. For example,
                // with a level of 200, an aggregate of 150 and an amount of -100, the test gives
                // 150 - (-100) = 250 ≥ 200, so employer and occupation are filled. Otherwise both
                // are left untouched.
                if (AggregateAmountOriginalRe - sqlcontribution_OriginalRE.Amount.Data >= SqlDisc.FECContributionItemizedLevel.Data)
                {
                    if (sqlcontribution_OriginalRE.sqlvoter.Employer.Text.Length == 0 && formTypex != "SA11C")
                    {
                        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("GenerateContributions_OriginalMemo"), formTypex, "Missing Employer: " + sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(), sqlcontribution_OriginalRE.sqlvoter);
                    }
                    if (sqlcontribution_OriginalRE.sqlvoter.Occupation.Text.Length == 0 && formTypex != "SA11C")
                    {
                        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("GenerateContributions_OriginalMemo"), formTypex, "Missing Occupation: " + sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(), sqlcontribution_OriginalRE.sqlvoter);
                    }
                    SqlScheduleA.Employer.Text = BuildName_OriginalMemo(38, sqlcontribution_OriginalRE.sqlvoter.Employer.Text, "Employer");
                    SqlScheduleA.Occupation.Text = BuildName_OriginalMemo(38, sqlcontribution_OriginalRE.sqlvoter.Occupation.Text, "Occupation");
                }
            }


            // Contributions dated before the cycle start leave AggregateAmount as it was; only
            // those on or after the start get the running aggregate.
            if (sqlcontribution_OriginalRE.ContributionDate.Data >= SqlDisc.CycleBeginDate.Data)
            {
                SqlScheduleA.AggregateAmount.Data = AggregateAmountOriginalRe;
            }
            // The "yyyyMMdd" format turns the date into an eight-digit integer equal to year*10000
            // + month*100 + day.
            SqlScheduleA.ContributionDate.Data = int.Parse(sqlcontribution_OriginalRE.ContributionDate.Data.ToString("yyyyMMdd"));

            // The signed amount is copied as is, so negative amounts stay negative on the memo
            // row.
            SqlScheduleA.Amount.Data = sqlcontribution_OriginalRE.Amount.Data;

            if (context.global.sqlcommitteeMaster.CommitteeTypeId.Data != 1) //party or pac
            {
                // TransactionCode is "15" for any committee type other than 1, and "15c" when
                // EntityType is also CAN; type 1 leaves it unchanged.
                TransactionCode = "15";
                if (EntityType == "CAN")
                {
                    TransactionCode = "15c";

                }
            }

            // The purpose stays empty unless the Reattributed or Redesignated flag is set on
            // SqlContribution; Reattributed is checked first and wins if both are set.
            string strPurposeDescription = "";
            if (SqlContribution.Reattributed.Data == true)
            {
                strPurposeDescription = "See previous rpt, Reattributed";
            }
            else if (SqlContribution.Redesignated.Data == true)
            {
                strPurposeDescription = "See previous rpt, Redesignated";
            }

            if (SqlScheduleA.TransactionDescription.Assign_Truncate(strPurposeDescription))
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("GenerateContributions_OriginalMemo"), formTypex, 
                    "Warning Trucated Purpose Description: ContrubtionID: " + sqlcontribution_OriginalRE.ContributionId.Data.ToString() + " Donor:" + sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(), sqlcontribution_OriginalRE.sqlvoter);
            }

             
            // For committee entity types, the filer id and organization name come from the donor
            // record, with the name taken from FirstName under a limit of 90. Candidate fields are
            // added only when CandidateXid is positive and the type is not PTY.
            if (EntityType == "CCM" || EntityType == "PAC" || EntityType == "PTY")
            {
                SqlScheduleA.CandidateCommitteeFilerId.Text = sqlcontribution_OriginalRE.sqlvoter.EntityFilerId.Text;
                SqlScheduleA.CandidateCommitteeName.Text = BuildName_OriginalMemo(90
                    , sqlcontribution_OriginalRE.sqlvoter.FirstName.Text, "Organization Name");
                if (sqlcontribution_OriginalRE.sqlvoter.CandidateXid.Data > 0 && EntityType !="PTY")
                {
                    // FindFECbyID returns the filer id, and the lines after it read name and
                    // office fields from SqlCandidate.
                    SqlScheduleA.CandidateFilerId.Text = SqlCandidate.FindFECbyID(sqlcontribution_OriginalRE.sqlvoter.CandidateXid.Data);
                    SqlScheduleA.CandidateLastName.Assign_Truncate(SqlCandidate.LastName.Text);

                    SqlScheduleA.CandidateFirstName.Assign_Truncate(SqlCandidate.FirstName.Text);
                    SqlScheduleA.CandidateMiddleName.Assign_Truncate(SqlCandidate.MiddleName.Text);
                    SqlScheduleA.CandidateTitle.Assign_Truncate(SqlCandidate.Title.Text);
                    SqlScheduleA.CandidateSuffix.Assign_Truncate(SqlCandidate.Suffix.Text);
                    SqlScheduleA.CandidateOffice.Text = SqlCandidate.CandidateOfficeTypeCode.Text;
                    SqlScheduleA.CandidateOfficeState.Text = SqlCandidate.CandidateOfficeState.Text;
                    // The district is parsed only when it is non-empty; int.Parse throws on any
                    // non-numeric text.
                    if (SqlCandidate.CandidateOfficeDistrict.Text.Length > 0)
                    {
                        SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse(SqlCandidate.CandidateOfficeDistrict.Text);
                    }
                }
            }
            else if (EntityType == "CAN")
            {
                // For a CAN entity, the candidate id and office come from the committee master and
                // the names come from the donor. Each missing value adds a warning, but the empty
                // value is still assigned.
                if (context.global.sqlcommitteeMaster.CandidateFECNumber.Text.Trim() == "")
                {
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("GenerateContributions_OriginalMemo"), formTypex, "Warning, Missing your committees candidate (FEC Filer Id)", context.global.sqlcommitteeMaster);
                }
                SqlScheduleA.CandidateFilerId.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;

                if (sqlcontribution_OriginalRE.sqlvoter.LastName.Text.Trim() == "")
                {
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("GenerateContributions_OriginalMemo"), formTypex, "Warning, Missing donor candidate last name.", sqlcontribution_OriginalRE.sqlvoter);
                }
                SqlScheduleA.CandidateLastName.Assign_Truncate(sqlcontribution_OriginalRE.sqlvoter.LastName.Text);

                if (sqlcontribution_OriginalRE.sqlvoter.FirstName.Text.Trim() == "")
                {
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("GenerateContributions_OriginalMemo"), formTypex, "Warning, Missing donor candidate first name.", sqlcontribution_OriginalRE.sqlvoter);
                }
                SqlScheduleA.CandidateFirstName.Assign_Truncate(sqlcontribution_OriginalRE.sqlvoter.FirstName.Text);
                SqlScheduleA.CandidateMiddleName.Assign_Truncate(sqlcontribution_OriginalRE.sqlvoter.MiddleName.Text);
                SqlScheduleA.CandidateTitle.Assign_Truncate(sqlcontribution_OriginalRE.sqlvoter.Title.Text);
                SqlScheduleA.CandidateSuffix.Assign_Truncate(sqlcontribution_OriginalRE.sqlvoter.Suffix.Text);

                // Maps the office sought to H, S or P. Any other office leaves FecCandidateOffice
                // as it was before this call.
                switch (context.global.sqlcommitteeMaster.OfficeSought.Data)
                {
                    case (int)TrlCore_Enum_Office.US_Representative: // congress house
                        FecCandidateOffice = "H";
                        break;
                    case (int)TrlCore_Enum_Office.US_Senator: // congress senate
                        FecCandidateOffice = "S";
                        break;
                    case (int)TrlCore_Enum_Office.US_President: // us president
                        FecCandidateOffice = "P";
                        break;

                    default:
                        {
                            break;


                        }

                }

                // An empty office adds a warning but is still written to the row.
                if (FecCandidateOffice == "")
                {
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("GenerateContributions_OriginalMemo"), formTypex, "Warning, Missing donor candidate office.", context.global.sqlcommitteeMaster);
                }
                SqlScheduleA.CandidateOffice.Text = FecCandidateOffice;
                SqlScheduleA.CandidateOfficeState.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;
                // The district is parsed only when non-empty, and int.Parse throws on non-numeric
                // text.
                if (context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
                {
                    SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
                }
            }

            // Conduit fields are cleared on every call, and MemoCode "X" is written on every row
            // this method builds.
            SqlScheduleA.ConduitName.Text = "";
            SqlScheduleA.ConduitStreet.Text = "";
            SqlScheduleA.ConduitStreet2.Text = "";
            SqlScheduleA.ConduitCity.Text = "";
            SqlScheduleA.ConduitState.Text = "";
            SqlScheduleA.ConduitZipCode.Text = "";
            SqlScheduleA.MemoCode.Text = "X";
            if (SqlScheduleA.MemoText.Assign_Truncate(sqlcontribution_OriginalRE.MemoText.Text))
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("GenerateContributions_OriginalMemo"), formTypex,
                    "Warning Trucated Memo Text Description: ContrubtionID: " + sqlcontribution_OriginalRE.ContributionId.Data.ToString() + " Donor:" + sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(), sqlcontribution_OriginalRE.sqlvoter);
            }

            // TranID comes from the caller; the back-reference and system-code fields are always
            // blank here.
            SqlScheduleA.TransactionId.Text = TranID;
            SqlScheduleA.BackReferenceTransactionId.Text = "";
            SqlScheduleA.BackReferenceScheduleName.Text = "";
            SqlScheduleA.ReferenceToSIorSLSystemCode.Text = "";

            // Individual, candidate and candidate_family types get split name fields with limits
            // of 30, 20, 20, 10 and 10. The listed organization types, individual_person among
            // them, put FirstName into OrganizationName with a limit of 200. Any other type only
            // adds a warning and sets no name field.
            switch (sqlcontribution_OriginalRE.sqlvoter.ContributorTypeId.Data)
            {
                case (int)TA.ContributorType.individual:
                case (int)TA.ContributorType.candidate:
                case (int)TA.ContributorType.candidate_family:
                SqlScheduleA.LastName.Text = BuildName_OriginalMemo(30, sqlcontribution_OriginalRE.sqlvoter.LastName.Text, "Last Name");
                SqlScheduleA.FirstName.Text = BuildName_OriginalMemo(20, sqlcontribution_OriginalRE.sqlvoter.FirstName.Text, "First Name");
                SqlScheduleA.MiddleName.Text = BuildName_OriginalMemo(20, sqlcontribution_OriginalRE.sqlvoter.MiddleName.Text, "Middle Name");
                SqlScheduleA.Title.Text = BuildName_OriginalMemo(10, sqlcontribution_OriginalRE.sqlvoter.Title.Text, "Title");
                SqlScheduleA.Suffix.Text = BuildName_OriginalMemo(10, sqlcontribution_OriginalRE.sqlvoter.Suffix.Text, "Suffix");
                break;

                case (int)TA.ContributorType.association:
                case (int)TA.ContributorType.business:
                case (int)TA.ContributorType.govt_agency:
                case (int)TA.ContributorType.individual_person:
                case (int)TA.ContributorType.union:
                SqlScheduleA.OrganizationName.Text = BuildName_OriginalMemo(200, sqlcontribution_OriginalRE.sqlvoter.FirstName.Text, "Organization Name");
                break;

                default:
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc("GenerateContributions_OriginalMemo"), formTypex,
                "Error: Contributor type (" + sqlcontribution_OriginalRE.sqlvoter.ContributorTypeId.Data + ") not set" +
                "\nPlease verify voter id. " + sqlcontribution_OriginalRE.sqlvoter.ContactId.Data + " " + sqlcontribution_OriginalRE.sqlvoter.FirstName.Text + " "
                + sqlcontribution_OriginalRE.sqlvoter.LastName.Text, sqlcontribution_OriginalRE.sqlvoter);
                break;
            }

            // The filled row is left in SqlScheduleA, and nothing in this method writes it out.
            return;
        } // end of GenerateContributions_OriginalMemo
    }
}
