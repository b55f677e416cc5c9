/*
 * Fills the shared sqlscha schedule-A row with a memo entry ("X" memo code) for the original
 * contribution held in sqlcontribution_OriginalRE on the current disclosure report. Values come
 * from that contribution's voter, home address and election, the committee master in
 * context.global, and the FECData tables, and are written into sqlscha columns. Length-limited
 * columns go through Assign_Truncate, and each true result is reported to formDisclosure as a
 * warning naming the donor. The method reads fields that must be set before the call:
 * strOriginalREFormType, EntityTypeOriginalRE, EntityType, AggregateAmountOriginalRe, TranID and
 * the loaded contribution row. It also overwrites the class fields formTypex, strZipCode,
 * TransactionCode and FecCandidateOffice.
 */
using System;
using System.Windows.Forms;
using TrlCore;
using ExtCore;

namespace TrlDeskNet
{
    public partial class TrlDesk_GridPanel_Fec_FM3_Sch_A : TrlDesk_GridPanel_Fec
    {
        /// <summary>
        /// Primary Voter Memo Schedule A:
        /// </summary>
        public void ActionNew_SqlTable_Contributions_OriginalMemo()
        {
            // Holds the election code that decides below whether an election name is written.
            string ElectionCode = "";
            // With no recorded form type for the original, the row defaults to SA11Ai. The recount
            // check below can still replace either value.
            if (strOriginalREFormType == "") formTypex = "SA11Ai";
            else formTypex = strOriginalREFormType;
            string PurposeDescription = "";
            // Marks the row as included and ties it to this report and, through the derivation
            // ids, to the original voter and contribution.
            sqlscha.Include.Data = true;
            sqlscha.SARptId.Data = sqldisclosurereport.RecordID;
            sqlscha.SADerivationVoterId.Data = sqlcontribution_OriginalRE.ContactId.Data;
            sqlscha.SADerivationContributionId.Data = sqlcontribution_OriginalRE.ContributionId.Data;
            // A recount-fund election overrides whatever form type was chosen above with SA15.
            if (sqlcontribution_OriginalRE.sqlelection.IsRecountCycleFund.Data == true)
            {
                formTypex = "SA15";
            }
            // formTypex is also the schedule tag passed with every warning this method raises.
            sqlscha.FormType.Text = formTypex;


            sqlscha.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            sqlscha.EntityType.Text = EntityTypeOriginalRE;
            // Assign_Truncate returning true is treated as a truncation. Each such column adds a
            // warning with the donor's last/first name.
            if (sqlscha.Street.Assign_Truncate(sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.Street.Text))
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Warning Trucated Street: " + sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(), sqlcontribution_OriginalRE.sqlvoter);
            if (sqlscha.Street2.Assign_Truncate(sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.Street2.Text))
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Warning Trucated Street2: " + sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(), sqlcontribution_OriginalRE.sqlvoter);
            if (sqlscha.City.Assign_Truncate(sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.City.Text))
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Warning Trucated City: " + sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(), sqlcontribution_OriginalRE.sqlvoter);
            // State is copied directly, with no truncation check.
            sqlscha.State.Text = sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.State.Text;
            strZipCode = sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.ZipCode.Text;
            // Hyphens are stripped before the length check, so a ten-character five-plus-four ZIP
            // becomes nine digits.
            strZipCode = strZipCode.Replace("-", "");
            if (sqlscha.ZipCode.Assign_Truncate(strZipCode))
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Warning Trucated Zip: " + sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(), sqlcontribution_OriginalRE.sqlvoter);
            // Performance mode looks the election up in the preloaded sqlelectionLoad table.
            // FindRow sets drow, and an election id with no row aborts with ExtCore_Exception
            // instead of writing an empty code.
            if (FECData.PerformanceMode == true)
            {
                FECData.sqlelectionLoad.FindRow(sqlcontribution_OriginalRE.ElectionId.Data);
                if (FECData.sqlelectionLoad.drow==null)throw new ExtCore.ExtCore_Exception((string)null);
                ElectionCode = FECData.sqlelectionLoad.ElectionFECCode.Text;
                if (sqlscha.ElectionCode.Assign_Truncate(ElectionCode))
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Warning Trucated Election Code: ContrubtionID: " + sqlcontribution_OriginalRE.ContributionId.Data.ToString() + " Donor:" + sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(), sqlcontribution_OriginalRE.sqlvoter);

                // The election code must have at least one character, or Substring(0, 1) throws.
                // Codes starting with G or P get an empty election name; any other first letter
                // gets the election's name, truncated with a warning.
                if (ElectionCode.Substring(0, 1) != "G" && ElectionCode.Substring(0, 1) != "P")
                {
                    if (sqlscha.ElectionName.Assign_Truncate(FECData.sqlelectionLoad.ElectionName.Text))
                        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Warning Truncated Election Name: ContrubtionID: " + sqlcontribution_OriginalRE.ContributionId.Data.ToString() + " Donor:" + sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(), sqlcontribution_OriginalRE.sqlvoter);
                }
                else
                    sqlscha.ElectionName.Assign_Truncate("");
            }
            else
            {
                // This path calls GetElectionCode twice: once for the column and once for the
                // local used in the first-letter test. The name comes from
                // context.global.sqlelection rather than FECData.
                if (sqlscha.ElectionCode.Assign_Truncate(FECData.sqlelection.GetElectionCode(sqlcontribution_OriginalRE.ElectionId.Data)))
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Warning Trucated Election Code: ContrubtionID: " + sqlcontribution_OriginalRE.ContributionId.Data.ToString() + " Donor:" + sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(), sqlcontribution_OriginalRE.sqlvoter);
                ElectionCode = FECData.sqlelection.GetElectionCode(sqlcontribution_OriginalRE.ElectionId.Data);
                if (ElectionCode.Substring(0, 1) != "G" && ElectionCode.Substring(0, 1) != "P")
                {
                    if (sqlscha.ElectionName.Assign_Truncate(context.global.sqlelection.GetElectionName(sqlcontribution_OriginalRE.ElectionId.Data)))
                        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Warning Truncated Election Name: ContrubtionID: " + sqlcontribution_OriginalRE.ContributionId.Data.ToString() + " Donor:" + sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(), sqlcontribution_OriginalRE.sqlvoter);
                }
                else
                    sqlscha.ElectionName.Assign_Truncate("");
            }
            // Only when the aggregate is strictly above the itemization level: missing employer or
            // occupation is warned unless the form is SA11C, and both columns are filled with a
            // 38-character limit.
            if (AggregateAmountOriginalRe > formCompact.FECContributionItemizedLevel)
            {
                if (sqlcontribution_OriginalRE.sqlvoter.Employer.Text.Length == 0 && formTypex != "SA11C")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Missing Employer: " + sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(), sqlcontribution_OriginalRE.sqlvoter);
                if (sqlcontribution_OriginalRE.sqlvoter.Occupation.Text.Length == 0 && formTypex != "SA11C")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Missing Occupation: " + sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(), sqlcontribution_OriginalRE.sqlvoter);

                {
                    // In this branch both columns are always assigned, even when the voter's text
                    // is empty. BuildName_OriginalMemo receives the limit and a label for its own
                    // handling.
                    sqlscha.Employer.Text = BuildName_OriginalMemo(38, sqlcontribution_OriginalRE.sqlvoter.Employer.Text, "Employer");
                    sqlscha.Occupation.Text = BuildName_OriginalMemo(38, sqlcontribution_OriginalRE.sqlvoter.Occupation.Text, "Occupation");
                }
            }
            else

            if (sqlcontribution_OriginalRE.Reattributed.Data == true || sqlcontribution_OriginalRE.Redesignated.Data == true || sqlcontribution_OriginalRE.Amount.Data < 0)
            {
                // Process without the emoployer unless if going over again!
                if (AggregateAmountOriginalRe - sqlcontribution_OriginalRE.Amount.Data >= formCompact.FECContributionItemizedLevel)
                {
                    // Reattributed, redesignated or negative rows not above the level still get
                    // employer and occupation when the aggregate minus this amount reaches the
                    // level (>=). For example, with level 200 and aggregate 150, an amount of -100
                    // gives 250, so the columns are filled. An amount of -40 gives 190, so they
                    // are left unassigned here.
                    if (sqlcontribution_OriginalRE.sqlvoter.Employer.Text.Length == 0 && formTypex != "SA11C")
                        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Missing Employer: " + sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(), sqlcontribution_OriginalRE.sqlvoter);
                    if (sqlcontribution_OriginalRE.sqlvoter.Occupation.Text.Length == 0 && formTypex != "SA11C")
                        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Missing Occupation: " + sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(), sqlcontribution_OriginalRE.sqlvoter);

                    sqlscha.Employer.Text = BuildName_OriginalMemo(38, sqlcontribution_OriginalRE.sqlvoter.Employer.Text, "Employer");
                    sqlscha.Occupation.Text = BuildName_OriginalMemo(38, sqlcontribution_OriginalRE.sqlvoter.Occupation.Text, "Occupation");
                }
            }
            else
            {
            }

            // The aggregate is written only for contributions dated on or after the cycle start.
            // Earlier ones leave sqlscha.AggregateAmount with whatever value it already held.
            if (sqlcontribution_OriginalRE.ContributionDate.Data >= FECData.dtBeginCycle)
                sqlscha.AggregateAmount.Data = AggregateAmountOriginalRe;

            // The date is formatted as eight digits (year, month, day) and parsed into an int
            // column of that yyyyMMdd form.
            sqlscha.ContributionDate.Data = int.Parse(sqlcontribution_OriginalRE.ContributionDate.Data.ToString("yyyyMMdd"));

            // The amount is copied unchanged, so negative amounts stay negative on the memo row.
            sqlscha.Amount.Data = sqlcontribution_OriginalRE.Amount.Data;
            // For any committee type other than 1, TransactionCode becomes 15, or 15c when
            // EntityType is CAN. For type 1 it keeps its previous value.
            if (context.global.sqlcommitteeMaster.CommitteeTypeId.Data != 1)
            {
                TransactionCode = "15";
                if (EntityType == "CAN")
                    TransactionCode = "15c";
            }

            // These flags are read from FECData.sqlcontribution, not sqlcontribution_OriginalRE.
            // Reattributed takes precedence when both are set, and neither leaves the description
            // empty.
            if (FECData.sqlcontribution.Reattributed.Data == true)
            {
                PurposeDescription = "See previous rpt, Reattributed";
            }
            else
            if (FECData.sqlcontribution.Redesignated.Data == true)
            {
                PurposeDescription = "See previous rpt, Redesignated";
            }
            else
            {
            }
            if (sqlscha.TransactionDescription.Assign_Truncate(PurposeDescription))
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Warning Trucated Purpose Description: ContrubtionID: " + sqlcontribution_OriginalRE.ContributionId.Data.ToString() + " Donor:" + sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(), sqlcontribution_OriginalRE.sqlvoter);

            // Branches on the EntityType field, while the EntityType column was written from
            // EntityTypeOriginalRE. For committee-like entities the filer id comes from the voter
            // record, and the committee name is built from the voter's FirstName with a
            // 90-character limit.
            if (EntityType == "CCM" || EntityType == "PAC" || EntityType == "PTY")
            {
                sqlscha.CandidateCommitteeFilerId.Text = sqlcontribution_OriginalRE.sqlvoter.EntityFilerId.Text;				// ${sourceid.5.FECNumber}
                sqlscha.CandidateCommitteeName.Text = BuildName_OriginalMemo(90, sqlcontribution_OriginalRE.sqlvoter.FirstName.Text, "Organization Name");					// ${sourceid.5.CommitteeName}
                // Candidate details are filled only for a linked candidate (id above zero) and
                // never for PTY. FindFECbyID returns the filer id, and the following lines read
                // FECData.sqlcandidate's fields right after that lookup.
                if (sqlcontribution_OriginalRE.sqlvoter.CandidateXid.Data > 0 && EntityType != "PTY")
                {
                    sqlscha.CandidateFilerId.Text = FECData.sqlcandidate.FindFECbyID(sqlcontribution_OriginalRE.sqlvoter.CandidateXid.Data);
                    sqlscha.CandidateLastName.Assign_Truncate(FECData.sqlcandidate.LastName.Text);
                    sqlscha.CandidateFirstName.Assign_Truncate(FECData.sqlcandidate.FirstName.Text);
                    sqlscha.CandidateMiddleName.Assign_Truncate(FECData.sqlcandidate.MiddleName.Text);
                    sqlscha.CandidateTitle.Assign_Truncate(FECData.sqlcandidate.Title.Text);
                    sqlscha.CandidateSuffix.Assign_Truncate(FECData.sqlcandidate.Suffix.Text);
                    sqlscha.CandidateOffice.Text = FECData.sqlcandidate.CandidateOfficeTypeCode.Text;
                    sqlscha.CandidateOfficeState.Text = FECData.sqlcandidate.CandidateOfficeState.Text;
                    // The district is parsed only when non-empty; non-numeric text makes int.Parse
                    // throw.
                    if (FECData.sqlcandidate.CandidateOfficeDistrict.Text.Length > 0)
                        sqlscha.CandidateOfficeDistrict.Data = int.Parse(FECData.sqlcandidate.CandidateOfficeDistrict.Text);
                }
            }
            else
            if (EntityType == "CAN")
            {
                //	GOVERNOR STATE executive 'G' or lieutenant governor 'L' or HOUSE Representative 'H' or SENATE 'S' or PRESIDENT Presidential 'P' or VICE PRSIDENT 'V'
                if (context.global.sqlcommitteeMaster.CandidateFECNumber.Text.Trim() == "")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Warning, Missing your committees candidate (FEC Filer Id)", context.global.sqlcommitteeMaster);
                // Uses the committee's own candidate filer id even when it is blank; the check
                // above only warns.
                sqlscha.CandidateFilerId.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;				// ${sourceid.5.CommitteeMaster.FEC Number}	    // Committee for the Candidate 
                // Missing donor names add warnings, but the (possibly empty) values are still
                // assigned.
                if (sqlcontribution_OriginalRE.sqlvoter.LastName.Text.Trim() == "")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Warning, Missing donor candidate last name.", sqlcontribution_OriginalRE.sqlvoter);
                sqlscha.CandidateLastName.Assign_Truncate(sqlcontribution_OriginalRE.sqlvoter.LastName.Text);
                if (sqlcontribution_OriginalRE.sqlvoter.FirstName.Text.Trim() == "")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Warning, Missing donor candidate first name.", sqlcontribution_OriginalRE.sqlvoter);
                sqlscha.CandidateFirstName.Assign_Truncate(sqlcontribution_OriginalRE.sqlvoter.FirstName.Text);
                sqlscha.CandidateMiddleName.Assign_Truncate(sqlcontribution_OriginalRE.sqlvoter.MiddleName.Text);
                sqlscha.CandidateTitle.Assign_Truncate(sqlcontribution_OriginalRE.sqlvoter.Title.Text);
                sqlscha.CandidateSuffix.Assign_Truncate(sqlcontribution_OriginalRE.sqlvoter.Suffix.Text);

                // OfficeSought maps 10526 to P, 10519 to H and 10518 to S. Any other value leaves
                // FecCandidateOffice unchanged, so the warning below fires only if that field was
                // already empty.
                switch (context.global.sqlcommitteeMaster.OfficeSought.Data)
                {
                    case 10526:
                        FecCandidateOffice = "P";
                        break;
                    case 10519:
                        FecCandidateOffice = "H";
                        break;
                    case 10518:
                        FecCandidateOffice = "S";
                        break;
                }
                if (FecCandidateOffice == "")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Warning, Missing donor candidate office.", context.global.sqlcommitteeMaster);
                sqlscha.CandidateOffice.Text = FecCandidateOffice;
                // Office state and district come from the committee's jurisdiction. JurisdictionCD
                // is parsed only when non-empty and throws on non-numeric text.
                sqlscha.CandidateOfficeState.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;
                if (context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
                    sqlscha.CandidateOfficeDistrict.Data = int.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
            }
            else
            {

            }

            // Conduit columns are cleared on every call, so no conduit data carries over into this
            // row.
            sqlscha.ConduitName.Text = "";
            sqlscha.ConduitStreet.Text = "";
            sqlscha.ConduitStreet2.Text = "";
            sqlscha.ConduitCity.Text = "";
            sqlscha.ConduitState.Text = "";
            sqlscha.ConduitZipCode.Text = "";

            // Memo code X is always set. The memo text is copied from the original contribution,
            // with a warning on truncation.
            sqlscha.MemoCode.Text = "X";
            if (sqlscha.MemoText.Assign_Truncate(sqlcontribution_OriginalRE.MemoText.Text))
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Warning Trucated Memo Text Description: ContrubtionID: " + sqlcontribution_OriginalRE.ContributionId.Data.ToString() + " Donor:" + sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(), sqlcontribution_OriginalRE.sqlvoter);

            {
                // TransactionId comes from TranID. The back-reference and SI/SL code columns are
                // blanked, so this row points to no other schedule entry.
                sqlscha.TransactionId.Text = TranID;
                sqlscha.BackReferenceTransactionId.Text = "";
                sqlscha.BackReferenceScheduleName.Text = "";
                sqlscha.ReferenceToSIorSLSystemCode.Text = "";
            }

            // ContributorTypeId chooses the name layout. Types 1, 5 and 6 get split name parts
            // with limits 30/20/20/10/10. Types 2, 3, 4, 7 and 8 get OrganizationName built from
            // FirstName with a limit of 200. Any other id adds an error warning with the contact
            // id and names and leaves the name columns unassigned here.
            switch (sqlcontribution_OriginalRE.sqlvoter.ContributorTypeId.Data)  
            {
                case 1:  //   individual
                case 5:
                case 6:
                    sqlscha.LastName.Text = BuildName_OriginalMemo(30, sqlcontribution_OriginalRE.sqlvoter.LastName.Text, "Last Name");
                    sqlscha.FirstName.Text = BuildName_OriginalMemo(20, sqlcontribution_OriginalRE.sqlvoter.FirstName.Text, "First Name");
                    sqlscha.MiddleName.Text = BuildName_OriginalMemo(20, sqlcontribution_OriginalRE.sqlvoter.MiddleName.Text, "Middle Name");
                    sqlscha.Title.Text = BuildName_OriginalMemo(10, sqlcontribution_OriginalRE.sqlvoter.Title.Text, "Title");
                    sqlscha.Suffix.Text = BuildName_OriginalMemo(10, sqlcontribution_OriginalRE.sqlvoter.Suffix.Text, "Suffix");
                    break;
                case 2:     // Candidate is in there!
                case 3:     // PAC
                case 4:     // Political Party
                case 7:     // Individual/candidate - Does not have a FEC code
                case 8:     // Individual/candidate - Does not have a FEC code
                    sqlscha.OrganizationName.Text = BuildName_OriginalMemo(200, sqlcontribution_OriginalRE.sqlvoter.FirstName.Text, "Organization Name");
                    break;
                default:
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Error: Contributor type (" + sqlcontribution_OriginalRE.sqlvoter.ContributorTypeId.Data.ToString() + ") not set\nPlease verify voter id. " + sqlcontribution_OriginalRE.sqlvoter.ContactId.Data.ToString() + " " + sqlcontribution_OriginalRE.sqlvoter.FirstName.Text + " " + sqlcontribution_OriginalRE.sqlvoter.LastName.Text, sqlcontribution_OriginalRE.sqlvoter);
                    break;
            }
        }

    }

}
