using System;
using System.Windows.Forms;
using ExtCore;
using TrlCore;
using System.Reflection;
using System.Net.Http;
using System.Net.Http.Headers;
using Microsoft.Web.WebView2.Core;
using FecDisclosure;
using System.Web;
using ExtDeskNet;
using Microsoft.VisualBasic;

namespace TrlDeskNet
{
    // ===========================================================
    public partial class TrlDesk_GridPanel_Fec_FM3S_Sch_A : TrlDesk_GridPanel_Fec
    {
        #region Constructors


        #endregion Constructors

        #region Properties
        private string TransactionCode { get; set; }
        #endregion

        // -----------------------------------------------------------
        #region Methods
        // -----------------------------------------------------------


        // ======================================================
        #region formType = SA5 SK1 Schedule A Contribution Itemizations

        // ------------------------------------------------------
        public void ActionNew_SqlTable_Contributions_Pre()
        {
            string eleccode = "";
            string Header = FECData.sqlcontribution.sqlvoter.LastFirstMiddleName.Text;
            eleccode = FECData.sqlcontribution.sqlelection.ElectionFECCode.Text;
            // --------------------------------------------
            // Do not populate
            // PageNumber, LineNumber

            // Populate   
            sqlscha.SARptId.Data = sqldisclosurereport.RecordID;

            // A recount-cycle fund overrides the incoming form type. Every later warning and the
            // SA11C checks then use "SA15".
            if (FECData.sqlcontribution.sqlelection.IsRecountCycleFund.Data)
                formType = "SA15";

            sqlscha.FormType.Text = formType;
            
            #region filer information

            sqlscha.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            // A missing committee id only raises a warning, and the row is still filled in with
            // the blank value.
            if (sqlscha.FecNumber.Text == "")
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Required Filer Committee Id Number.", context.global.sqlcommitteeMaster);

            #endregion

            #region contribution information
            sqlscha.EntityType.Text = EntityType;
            #endregion

            #region voter information for (Donor Info)

            // ----------------------------------------
            #region address information

            if (FECData.sqlcontribution.sqlvoter.AddressMainHomeId.Data == 0)
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Address: " + Header, FECData.sqlcontribution.sqlvoter);

            sqlscha.Street.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqladdressHome.Street.Text);
            if (sqlscha.Street.Text == "")
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "(warning) Missing Contributor Street1.", FECData.sqlcontribution.sqlvoter);
            sqlscha.Street2.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqladdressHome.Street2.Text);

            sqlscha.City.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqladdressHome.City.Text);
            if (sqlscha.City.Text == "")
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "(warning) Missing Contributor City.", FECData.sqlcontribution.sqlvoter);

            sqlscha.State.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqladdressHome.State.Text);
            if (sqlscha.State.Text == "")
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "(warning) Missing Contributor State.", FECData.sqlcontribution.sqlvoter);

            // Only the first five characters of the ZIP are kept, so "12345-6789" becomes "12345".
            // Values of five characters or fewer, including empty ones, are copied unchanged.
            if (FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text.Length > 5)
                zipcode = FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text.Substring(0, 5);
            else
                zipcode = FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text;
            sqlscha.ZipCode.Text = zipcode;
            if (sqlscha.ZipCode.Text == "")
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "(warning) Missing Contributor Zip.", FECData.sqlcontribution.sqlvoter);
            // ~ ~ ~ ~ ~ ~ ~ ~ ~ 
            #endregion

            // ----------------------------------------
            #region name information...election date and year, along with address and employer information

            // ------------------------------------------------------------------
            if (FECData.PerformanceMode)
            {
                sqlscha.ElectionCode.Text = eleccode;
                // The first-character test throws on an empty code, since Substring(0, 1) needs at
                // least one character. Codes starting with G or P get a blank election name, and
                // all others get the looked-up name.
                if (eleccode.Substring(0, 1) != "G" && eleccode.Substring(0, 1) != "P")
                    sqlscha.ElectionName.Assign_Truncate(FECData.sqlelectionLoad.GetElectionName(FECData.sqlcontribution.ElectionId.Data));
                else
                    sqlscha.ElectionName.Assign_Truncate("");
            }
            else
            {
                // The written code is looked up again here, but the G/P test below still uses
                // eleccode, which was read from the contribution's own election.
                sqlscha.ElectionCode.Text = FECData.sqlelection.GetElectionCode(FECData.sqlcontribution.ElectionId.Data);
                if (eleccode.Substring(0, 1) != "G" && eleccode.Substring(0, 1) != "P")
                    sqlscha.ElectionName.Assign_Truncate(context.global.sqlelection.GetElectionName(FECData.sqlcontribution.ElectionId.Data));
                else
                    sqlscha.ElectionName.Assign_Truncate("");
            }

            // ----------------------------------------
            if (PreAggregateAmount > formCompact.FECContributionItemizedLevel)
            {
                // These warnings apply only to individual donors on forms other than SA11C. The
                // fields are still written, even when empty.
                if (FECData.sqlcontribution.sqlvoter.Employer.Text.Length == 0 && formType != "SA11C" && EntityType == "IND")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Employer: " + Header, FECData.sqlcontribution.sqlvoter);

                if (FECData.sqlcontribution.sqlvoter.Occupation.Text.Length == 0 && formType != "SA11C" && EntityType == "IND")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Occupation: " + Header, FECData.sqlcontribution.sqlvoter);

                sqlscha.Employer.Text = BuildName(38, FECData.sqlcontribution.sqlvoter.Employer.Text, "Employer");
                sqlscha.Occupation.Text = BuildName(38, FECData.sqlcontribution.sqlvoter.Occupation.Text, "Occupation");
            }

            // ----------------------------------------
            if (FECData.PerformanceMode)
                sqlscha.AggregateAmount.Data = FECData.sqlcontribution.Disclosure_CycleAggregate.Data;
            else
                sqlscha.AggregateAmount.Data = PreAggregateAmount;
            // The date is stored as an eight-digit integer, for example 5 March 2024 becomes
            // 20240305.
            sqlscha.ContributionDate.Data = int.Parse(FECData.sqlcontribution.ContributionDate.Data.ToString("yyyyMMdd"));
            sqlscha.Amount.Data = FECData.sqlcontribution.Amount.Data;
            // When the committee type id is 1, TransactionCode is left with its previous value.
            // Otherwise "15c" for a candidate takes precedence over "15e" for an outgoing earmark.
            if (context.global.sqlcommitteeMaster.CommitteeTypeId.Data != 1)
            {
                TransactionCode = "15";
                if (EntityType == "CAN")
                {
                    TransactionCode = "15c";
                }
                else if (FECData.sqlcontribution.EarmarkGoingOutFlag.Data == true)
                {
                    TransactionCode = "15e";
                }
            }
            sqlscha.TransactionDescription.Assign_Truncate(FECData.sqlcontribution.MemoText.Text.Trim());
            #endregion
            #endregion

            #region conditional for Contributions to other political committees
            if (EntityType == "CCM" || EntityType == "PAC" || EntityType == "PTY")
            {
                sqlscha.CandidateCommitteeFilerId.Text = FECData.sqlcontribution.sqlvoter.EntityFilerId.Text;
                // The organization name is read from the voter's FirstName field, the same field
                // used for OrganizationName further down.
                sqlscha.CandidateCommitteeName.Text = BuildName(90, FECData.sqlcontribution.sqlvoter.FirstName.Text, "Organization Name");

                // Candidate details are copied only when a candidate is linked and the entity is
                // not a party.
                if (FECData.sqlcontribution.sqlvoter.CandidateXid.Data > 0 && EntityType != "PTY")
                {
                    sqlscha.CandidateFilerId.Text = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateFilerId.Text;
					// This checks the candidate filer id, although the warning text mentions the
					// first name.
					if (FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateFilerId.Text.Trim() == "")
						formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, missing candidate (First Name)", FECData.sqlcontribution.sqlvoter.sqlcandidate);

					if (FECData.sqlcontribution.sqlvoter.sqlcandidate.LastName.Text.Trim() == "")
						formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, missing candidate (Last Name)", FECData.sqlcontribution.sqlvoter.sqlcandidate);
					sqlscha.CandidateLastName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.LastName.Text);

					sqlscha.CandidateFirstName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.FirstName.Text);
                    sqlscha.CandidateMiddleName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.MiddleName.Text);
                    sqlscha.CandidateTitle.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.Title.Text);
                    sqlscha.CandidateSuffix.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.Suffix.Text);

                    sqlscha.CandidateOffice.Text = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text;
                    sqlscha.CandidateOfficeState.Text = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeState.Text;

                    if (FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text.Trim() == "")
                        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, missing candidate (Office District)", FECData.sqlcontribution.sqlvoter.sqlcandidate);

                    // int.Parse throws on a district that is not purely numeric. A blank district
                    // leaves the field unchanged after the warning above.
                    if (FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text.Length > 0)
                        sqlscha.CandidateOfficeDistrict.Data = int.Parse(FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text);
                }
            }
            #endregion

            #region conditional for CANDIDATE OWN CONTRIBUTIONS OR CANDIDATE OWN REFUNDS
            else if (EntityType == "CAN")
            {
                if (context.global.sqlcommitteeMaster.CandidateFECNumber.Text.Trim() == "")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, Missing your committees candidate (FEC Filer Id)", context.global.sqlcommitteeMaster);
				sqlscha.CandidateFilerId.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;

                if (FECData.sqlcontribution.sqlvoter.LastName.Text.Trim() == "")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, Missing donor candidate last name.", FECData.sqlcontribution.sqlvoter);
				sqlscha.CandidateLastName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.LastName.Text);

                sqlscha.CandidateFirstName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.FirstName.Text);
                sqlscha.CandidateMiddleName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.MiddleName.Text);
                sqlscha.CandidateTitle.Assign_Truncate(FECData.sqlcontribution.sqlvoter.Title.Text);
                sqlscha.CandidateSuffix.Assign_Truncate(FECData.sqlcontribution.sqlvoter.Suffix.Text);

                // Only the three office ids listed map to an office letter. Any other id leaves
                // FecCandidateOffice with its previous value, and the check below only flags an
                // empty one.
                switch (context.global.sqlcommitteeMaster.OfficeSought.Data)
                {
                    case 10526: FecCandidateOffice = "P"; break;
                    case 10519: FecCandidateOffice = "H"; break;
                    case 10518: FecCandidateOffice = "S"; break;

                }

                if (FecCandidateOffice == "")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, Missing donor candidate office.", context.global.sqlcommitteeMaster);
				sqlscha.CandidateOffice.Text = FecCandidateOffice;

                if (context.global.sqlcommitteeMaster.JurisdictionState.Text.Trim() == "")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, Missing donor candidate jurisdiction state.", context.global.sqlcommitteeMaster);
				sqlscha.CandidateOfficeState.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;

                // The district is parsed as an integer, so a non-numeric jurisdiction district
                // throws.
                if (context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
                    sqlscha.CandidateOfficeDistrict.Data = int.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
            }
            #endregion

            #region Conduit Information
            // The conduit fields are always blanked, so no conduit data from an earlier row
            // carries over.
            sqlscha.ConduitName.Text = "";
            sqlscha.ConduitStreet.Text = "";
            sqlscha.ConduitStreet2.Text = "";
            sqlscha.ConduitCity.Text = "";
            sqlscha.ConduitState.Text = "";
            sqlscha.ConduitZipCode.Text = "";
            #endregion

            #region Memo
            sqlscha.MemoCode.Text = "";
            // Memo flags are appended in a fixed order, separated by single spaces. For example, a
            // row that is both redesignated and reattributed reads "Redesignated Reattributed".
            sqlscha.MemoText.Text = FECData.sqlcontribution.NonMonetaryDescription.Text;
            // Payment method 4 prefixes the non-monetary description with "In-Kind Received".
            if (FECData.sqlcontribution.PaymentMethodId.Data == 4)
                sqlscha.MemoText.Text = "In-Kind Received " + FECData.sqlcontribution.NonMonetaryDescription.Text;

            if (FECData.sqlcontribution.Redesignated.Data)
            {
                sqlscha.MemoCode.Text = "X";
                if (sqlscha.MemoText.Text.Length > 0)
                    sqlscha.MemoText.Text = sqlscha.MemoText.Text + " ";
                sqlscha.MemoText.Text = sqlscha.MemoText.Text + "Redesignated";
            }
            if (FECData.sqlcontribution.Redesignation.Data)
            {
                sqlscha.MemoCode.Text = "X";
                if (sqlscha.MemoText.Text.Length > 0)
                    sqlscha.MemoText.Text = sqlscha.MemoText.Text + " ";
                sqlscha.MemoText.Text = sqlscha.MemoText.Text + "Redesignation";
            }
            if (FECData.sqlcontribution.Reattribution.Data)
            {
                sqlscha.MemoCode.Text = "X";
                if (sqlscha.MemoText.Text.Length > 0)
                    sqlscha.MemoText.Text = sqlscha.MemoText.Text + " ";
                sqlscha.MemoText.Text = sqlscha.MemoText.Text + "Reattribution";
            }
            if (FECData.sqlcontribution.Reattributed.Data)
            {
                sqlscha.MemoCode.Text = "X";
                if (sqlscha.MemoText.Text.Length > 0)
                    sqlscha.MemoText.Text = sqlscha.MemoText.Text + " ";
                sqlscha.MemoText.Text = sqlscha.MemoText.Text + "Reattributed";
            }
            if (FECData.sqlcontribution.ExemptLegalServiceFlag.Data)
            {
                sqlscha.MemoCode.Text = "X";
                if (sqlscha.MemoText.Text.Length > 0)
                    sqlscha.MemoText.Text = sqlscha.MemoText.Text + " ";
                sqlscha.MemoText.Text = sqlscha.MemoText.Text + "MEMO EXEMPT Exempt Legal/Accounting";
            }
            // For an outgoing earmark, the memo code depends only on the pass-through flag. A code
            // of "X" set by an earlier flag is cleared when the earmark is not a pass-through.
            if (FECData.sqlcontribution.EarmarkGoingOutFlag.Data == true)
            {
                if (FECData.sqlcontribution.EarmarkGoingOutPassThroughFlag.Data == true)
                    sqlscha.MemoCode.Text = "X";
                else
                    sqlscha.MemoCode.Text = "";

                if (sqlscha.MemoText.Text.Length > 0)
                    sqlscha.MemoText.Text = sqlscha.MemoText.Text + " ";

                sqlscha.MemoText.Text = sqlscha.MemoText.Text + "Earmarked for " + strCanName + ", " + strCanOffice + ", " + strCanState;
            }

            // The trim removes the leading space left when the earmark text uses empty candidate
            // parts, or the trailing space left by the source text.
            sqlscha.MemoText.Text = sqlscha.MemoText.Text.Trim();
            #endregion

            #region Disclosure meta data
            sqlscha.TransactionId.Text = TranID;
            sqlscha.BackReferenceTransactionId.Text = "";
            sqlscha.BackReferenceScheduleName.Text = "";
            sqlscha.ReferenceToSIorSLSystemCode.Text = "";
            #endregion
            // ------------------------------------------------
            // Populate
            switch (FECData.sqlcontribution.sqlvoter.ContributorTypeId.Data)
            {
                case 1: // Ind
                case 5: // Loan
                case 6: // Gift
                    sqlscha.LastName.Text = BuildName(30, FECData.sqlcontribution.sqlvoter.LastName.Text, "Last Name");
                    sqlscha.FirstName.Text = BuildName(20, FECData.sqlcontribution.sqlvoter.FirstName.Text, "First Name");
                    sqlscha.MiddleName.Text = BuildName(20, FECData.sqlcontribution.sqlvoter.MiddleName.Text, "Middle Name");
                    sqlscha.Title.Text = BuildName(10, FECData.sqlcontribution.sqlvoter.Title.Text, "Title");
                    sqlscha.Suffix.Text = BuildName(10, FECData.sqlcontribution.sqlvoter.Suffix.Text, "Suffix");
                    break;

                case 2: // Org
                case 3: // Ctte
                case 4: // Party
                case 7:
                case 8:
                case 20:
                    sqlscha.OrganizationName.Text = BuildName(200, FECData.sqlcontribution.sqlvoter.FirstName.Text, "Organization Name");
                    break;

                // An unknown type leaves every name field unset and only raises a warning.
                default:
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Error: Contributor type ID not set. Please verify voter " + FECData.sqlcontribution.sqlvoter.ContactId.Data.ToString() + " " + FECData.sqlcontribution.sqlvoter.FirstName.Text + " " + FECData.sqlcontribution.sqlvoter.LastName.Text, FECData.sqlcontribution.sqlvoter);
                    break;
            }
        }
        // ------------------------------------------------------
        // Post-election contributions: the same line as the pre-election one, with the
        // post-election aggregate.
        public void ActionNew_SqlTable_Contributions_Post()
        {
            string eleccode = "";
            string Header = FECData.sqlcontribution.sqlvoter.LastFirstMiddleName.Text;
            eleccode = FECData.sqlcontribution.sqlelection.ElectionFECCode.Text;
            // --------------------------------------------
            // Do not populate
            // PageNumber, LineNumber

            // Populate   
            sqlscha.SARptId.Data = sqldisclosurereport.RecordID;

            // A recount-cycle fund overrides the incoming form type. Every later warning and the
            // SA11C checks then use "SA15".
            if (FECData.sqlcontribution.sqlelection.IsRecountCycleFund.Data)
                formType = "SA15";

            sqlscha.FormType.Text = formType;
            
            #region filer information

            sqlscha.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            // A missing committee id only raises a warning, and the row is still filled in with
            // the blank value.
            if (sqlscha.FecNumber.Text == "")
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Required Filer Committee Id Number.", context.global.sqlcommitteeMaster);

            #endregion

            #region contribution information
            sqlscha.EntityType.Text = EntityType;
            #endregion

            #region voter information for (Donor Info)

            // ----------------------------------------
            #region address information

            if (FECData.sqlcontribution.sqlvoter.AddressMainHomeId.Data == 0)
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Address: " + Header, FECData.sqlcontribution.sqlvoter);

            sqlscha.Street.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqladdressHome.Street.Text);
            if (sqlscha.Street.Text == "")
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "(warning) Missing Contributor Street1.", FECData.sqlcontribution.sqlvoter);
            sqlscha.Street2.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqladdressHome.Street2.Text);

            sqlscha.City.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqladdressHome.City.Text);
            if (sqlscha.City.Text == "")
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "(warning) Missing Contributor City.", FECData.sqlcontribution.sqlvoter);

            sqlscha.State.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqladdressHome.State.Text);
            if (sqlscha.State.Text == "")
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "(warning) Missing Contributor State.", FECData.sqlcontribution.sqlvoter);

            // Only the first five characters of the ZIP are kept, so "12345-6789" becomes "12345".
            // Values of five characters or fewer, including empty ones, are copied unchanged.
            if (FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text.Length > 5)
                zipcode = FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text.Substring(0, 5);
            else
                zipcode = FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text;
            sqlscha.ZipCode.Text = zipcode;
            if (sqlscha.ZipCode.Text == "")
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "(warning) Missing Contributor Zip.", FECData.sqlcontribution.sqlvoter);
            // ~ ~ ~ ~ ~ ~ ~ ~ ~ 
            #endregion

            // ----------------------------------------
            #region name information...election date and year, along with address and employer information

            // ------------------------------------------------------------------
            if (FECData.PerformanceMode)
            {
                sqlscha.ElectionCode.Text = eleccode;
                // The first-character test throws on an empty code, since Substring(0, 1) needs at
                // least one character. Codes starting with G or P get a blank election name, and
                // all others get the looked-up name.
                if (eleccode.Substring(0, 1) != "G" && eleccode.Substring(0, 1) != "P")
                    sqlscha.ElectionName.Assign_Truncate(FECData.sqlelectionLoad.GetElectionNamePerformanceMode(FECData.sqlcontribution.ElectionId.Data));
                else
                    sqlscha.ElectionName.Assign_Truncate("");
            }
            else
            {
                // The written code is looked up again here, but the G/P test below still uses
                // eleccode, which was read from the contribution's own election.
                sqlscha.ElectionCode.Text = FECData.sqlelection.GetElectionCode(FECData.sqlcontribution.ElectionId.Data);
                if (eleccode.Substring(0, 1) != "G" && eleccode.Substring(0, 1) != "P")
                    sqlscha.ElectionName.Assign_Truncate(context.global.sqlelection.GetElectionName(FECData.sqlcontribution.ElectionId.Data));
                else
                    sqlscha.ElectionName.Assign_Truncate("");
            }

            // ----------------------------------------
            if (PostAggregateAmount > formCompact.FECContributionItemizedLevel)
            {
                // These warnings apply to every donor on forms other than SA11C. The
                // fields are still written, even when empty.
                if (FECData.sqlcontribution.sqlvoter.Employer.Text.Length == 0 && formType != "SA11C")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Employer: " + Header, FECData.sqlcontribution.sqlvoter);

                if (FECData.sqlcontribution.sqlvoter.Occupation.Text.Length == 0 && formType != "SA11C")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Occupation: " + Header, FECData.sqlcontribution.sqlvoter);

                sqlscha.Employer.Text = BuildName(38, FECData.sqlcontribution.sqlvoter.Employer.Text, "Employer");
                sqlscha.Occupation.Text = BuildName(38, FECData.sqlcontribution.sqlvoter.Occupation.Text, "Occupation");
            }

            // ----------------------------------------
            if (FECData.PerformanceMode)
                sqlscha.AggregateAmount.Data = FECData.sqlcontribution.Disclosure_PostElectionAggregate.Data;
            else
                sqlscha.AggregateAmount.Data = PostAggregateAmount;
            // The date is stored as an eight-digit integer, for example 5 March 2024 becomes
            // 20240305.
            sqlscha.ContributionDate.Data = int.Parse(FECData.sqlcontribution.ContributionDate.Data.ToString("yyyyMMdd"));
            sqlscha.Amount.Data = FECData.sqlcontribution.Amount.Data;
            // When the committee type id is 1, TransactionCode is left with its previous value.
            // Otherwise "15c" for a candidate takes precedence over "15e" for an outgoing earmark.
            if (context.global.sqlcommitteeMaster.CommitteeTypeId.Data != 1)
            {
                TransactionCode = "15";
                if (EntityType == "CAN")
                {
                    TransactionCode = "15c";
                }
                else if (FECData.sqlcontribution.EarmarkGoingOutFlag.Data == true)
                {
                    TransactionCode = "15e";
                }
            }
            sqlscha.TransactionDescription.Assign_Truncate(FECData.sqlcontribution.MemoText.Text.Trim());
            #endregion
            #endregion

            #region conditional for Contributions to other political committees
            if (EntityType == "CCM" || EntityType == "PAC" || EntityType == "PTY")
            {
                sqlscha.CandidateCommitteeFilerId.Text = FECData.sqlcontribution.sqlvoter.EntityFilerId.Text;
                // The organization name is read from the voter's FirstName field, the same field
                // used for OrganizationName further down.
                sqlscha.CandidateCommitteeName.Text = BuildName(90, FECData.sqlcontribution.sqlvoter.FirstName.Text, "Organization Name");

                // Candidate details are copied only when a candidate is linked and the entity is
                // not a party.
                if (FECData.sqlcontribution.sqlvoter.CandidateXid.Data > 0 && EntityType != "PTY")
                {
                    sqlscha.CandidateFilerId.Text = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateFilerId.Text;
					// This checks the candidate filer id, although the warning text mentions the
					// first name.
					if (FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateFilerId.Text.Trim() == "")
						formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, missing candidate (First Name)", FECData.sqlcontribution.sqlvoter.sqlcandidate);

					if (FECData.sqlcontribution.sqlvoter.sqlcandidate.LastName.Text.Trim() == "")
						formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, missing candidate (Last Name)", FECData.sqlcontribution.sqlvoter.sqlcandidate);
					sqlscha.CandidateLastName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.LastName.Text);

					sqlscha.CandidateFirstName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.FirstName.Text);
                    sqlscha.CandidateMiddleName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.MiddleName.Text);
                    sqlscha.CandidateTitle.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.Title.Text);
                    sqlscha.CandidateSuffix.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.Suffix.Text);

                    sqlscha.CandidateOffice.Text = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text;
                    sqlscha.CandidateOfficeState.Text = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeState.Text;

                    if (FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text.Trim() == "")
                        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, missing candidate (Office District)", FECData.sqlcontribution.sqlvoter.sqlcandidate);

                    // int.Parse throws on a district that is not purely numeric. A blank district
                    // leaves the field unchanged after the warning above.
                    if (FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text.Length > 0)
                        sqlscha.CandidateOfficeDistrict.Data = int.Parse(FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text);
                }
            }
            #endregion

            #region conditional for CANDIDATE OWN CONTRIBUTIONS OR CANDIDATE OWN REFUNDS
            else if (EntityType == "CAN")
            {
                if (context.global.sqlcommitteeMaster.CandidateFECNumber.Text.Trim() == "")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, Missing your committees candidate (FEC Filer Id)", context.global.sqlcommitteeMaster);
				sqlscha.CandidateFilerId.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;

                if (FECData.sqlcontribution.sqlvoter.LastName.Text.Trim() == "")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, Missing donor candidate last name.", FECData.sqlcontribution.sqlvoter);
				sqlscha.CandidateLastName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.LastName.Text);

                sqlscha.CandidateFirstName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.FirstName.Text);
                sqlscha.CandidateMiddleName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.MiddleName.Text);
                sqlscha.CandidateTitle.Assign_Truncate(FECData.sqlcontribution.sqlvoter.Title.Text);
                sqlscha.CandidateSuffix.Assign_Truncate(FECData.sqlcontribution.sqlvoter.Suffix.Text);

                // Only the three office ids listed map to an office letter. Any other id leaves
                // FecCandidateOffice with its previous value, and the check below only flags an
                // empty one.
                switch (context.global.sqlcommitteeMaster.OfficeSought.Data)
                {
                    case 10526: FecCandidateOffice = "P"; break;
                    case 10519: FecCandidateOffice = "H"; break;
                    case 10518: FecCandidateOffice = "S"; break;

                }

                if (FecCandidateOffice == "")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, Missing donor candidate office.", context.global.sqlcommitteeMaster);
				sqlscha.CandidateOffice.Text = FecCandidateOffice;

                if (context.global.sqlcommitteeMaster.JurisdictionState.Text.Trim() == "")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, Missing donor candidate jurisdiction state.", context.global.sqlcommitteeMaster);
				sqlscha.CandidateOfficeState.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;

                // The district is parsed as an integer, so a non-numeric jurisdiction district
                // throws.
                if (context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
                    sqlscha.CandidateOfficeDistrict.Data = int.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
            }
            #endregion

            #region Conduit Information
            // The conduit fields are always blanked, so no conduit data from an earlier row
            // carries over.
            sqlscha.ConduitName.Text = "";
            sqlscha.ConduitStreet.Text = "";
            sqlscha.ConduitStreet2.Text = "";
            sqlscha.ConduitCity.Text = "";
            sqlscha.ConduitState.Text = "";
            sqlscha.ConduitZipCode.Text = "";
            #endregion

            #region Memo
            sqlscha.MemoCode.Text = "";
            // Memo flags are appended in a fixed order, separated by single spaces. For example, a
            // row that is both redesignated and reattributed reads "Redesignated Reattributed".
            sqlscha.MemoText.Text = FECData.sqlcontribution.NonMonetaryDescription.Text;
            // Payment method 4 prefixes the non-monetary description with "In-Kind Received".
            if (FECData.sqlcontribution.PaymentMethodId.Data == 4)
                sqlscha.MemoText.Text = "In-Kind Received " + FECData.sqlcontribution.NonMonetaryDescription.Text;

            if (FECData.sqlcontribution.Redesignated.Data)
            {
                sqlscha.MemoCode.Text = "X";
                if (sqlscha.MemoText.Text.Length > 0)
                    sqlscha.MemoText.Text = sqlscha.MemoText.Text + " ";
                sqlscha.MemoText.Text = sqlscha.MemoText.Text + "Redesignated";
            }
            if (FECData.sqlcontribution.Redesignation.Data)
            {
                sqlscha.MemoCode.Text = "X";
                if (sqlscha.MemoText.Text.Length > 0)
                    sqlscha.MemoText.Text = sqlscha.MemoText.Text + " ";
                sqlscha.MemoText.Text = sqlscha.MemoText.Text + "Redesignation";
            }
            if (FECData.sqlcontribution.Reattribution.Data)
            {
                sqlscha.MemoCode.Text = "X";
                if (sqlscha.MemoText.Text.Length > 0)
                    sqlscha.MemoText.Text = sqlscha.MemoText.Text + " ";
                sqlscha.MemoText.Text = sqlscha.MemoText.Text + "Reattribution";
            }
            if (FECData.sqlcontribution.Reattributed.Data)
            {
                sqlscha.MemoCode.Text = "X";
                if (sqlscha.MemoText.Text.Length > 0)
                    sqlscha.MemoText.Text = sqlscha.MemoText.Text + " ";
                sqlscha.MemoText.Text = sqlscha.MemoText.Text + "Reattributed";
            }
            if (FECData.sqlcontribution.ExemptLegalServiceFlag.Data)
            {
                sqlscha.MemoCode.Text = "X";
                if (sqlscha.MemoText.Text.Length > 0)
                    sqlscha.MemoText.Text = sqlscha.MemoText.Text + " ";
                sqlscha.MemoText.Text = sqlscha.MemoText.Text + "MEMO EXEMPT Exempt Legal/Accounting";
            }
            // For an outgoing earmark, the memo code depends only on the pass-through flag. A code
            // of "X" set by an earlier flag is cleared when the earmark is not a pass-through.
            if (FECData.sqlcontribution.EarmarkGoingOutFlag.Data == true)
            {
                if (FECData.sqlcontribution.EarmarkGoingOutPassThroughFlag.Data == true)
                    sqlscha.MemoCode.Text = "X";
                else
                    sqlscha.MemoCode.Text = "";

                if (sqlscha.MemoText.Text.Length > 0)
                    sqlscha.MemoText.Text = sqlscha.MemoText.Text + " ";

                sqlscha.MemoText.Text = sqlscha.MemoText.Text + "Earmarked for " + strCanName + ", " + strCanOffice + ", " + strCanState;
            }

            // The trim removes the leading space left when the earmark text uses empty candidate
            // parts, or the trailing space left by the source text.
            sqlscha.MemoText.Text = sqlscha.MemoText.Text.Trim();
            #endregion

            #region Disclosure meta data
            sqlscha.TransactionId.Text = TranID;
            sqlscha.BackReferenceTransactionId.Text = "";
            sqlscha.BackReferenceScheduleName.Text = "";
            sqlscha.ReferenceToSIorSLSystemCode.Text = "";
            #endregion
            // ------------------------------------------------
            // Populate
            switch (FECData.sqlcontribution.sqlvoter.ContributorTypeId.Data)
            {
                case 1: // Ind
                case 5: // Loan
                case 6: // Gift
                    sqlscha.LastName.Text = BuildName(30, FECData.sqlcontribution.sqlvoter.LastName.Text, "Last Name");
                    sqlscha.FirstName.Text = BuildName(20, FECData.sqlcontribution.sqlvoter.FirstName.Text, "First Name");
                    sqlscha.MiddleName.Text = BuildName(20, FECData.sqlcontribution.sqlvoter.MiddleName.Text, "Middle Name");
                    sqlscha.Title.Text = BuildName(10, FECData.sqlcontribution.sqlvoter.Title.Text, "Title");
                    sqlscha.Suffix.Text = BuildName(10, FECData.sqlcontribution.sqlvoter.Suffix.Text, "Suffix");
                    break;

                case 2: // Org
                case 3: // Ctte
                case 4: // Party
                case 7:
                case 8:
                case 20:
                    sqlscha.OrganizationName.Text = BuildName(200, FECData.sqlcontribution.sqlvoter.FirstName.Text, "Organization Name");
                    break;

                // An unknown type leaves every name field unset and only raises a warning.
                default:
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Error: Contributor type ID not set. Please verify voter " + FECData.sqlcontribution.sqlvoter.ContactId.Data.ToString() + " " + FECData.sqlcontribution.sqlvoter.FirstName.Text + " " + FECData.sqlcontribution.sqlvoter.LastName.Text, FECData.sqlcontribution.sqlvoter);
                    break;
            }
        }
        // ------------------------------------------------------
        #endregion

        // ======================================================
        #region formType = SK3 Loan Schedule A 

        // ------------------------------------------------------
        public void ActionNew_SqlTable_Loans()
        {
            string eleccode = "";
            string s = "";
            string x = "";
            string y = "";
            string z = "";
            string by = "";
            // ------------------------------------------
            // Do not populate
            // PageNumber, LineNumber

            // Populate   
            sqlscha.SARptId.Data = sqldisclosurereport.RecordID;
            sqlscha.FormType.Text = formType;
            #region filer information
            sqlscha.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;

            #endregion

            #region contribution information
            sqlscha.EntityType.Text = EntityType;
            #endregion


            sqlscha.Street.Text = FECData.sqlloan.sqllender.Street.Text;

            sqlscha.Street2.Text = FECData.sqlloan.sqllender.Street2.Text;

            // City and state come from the strcity and strstate fields rather than from the lender
            // record, so those fields must be set before this method runs.
            sqlscha.City.Assign_Truncate(strcity);

            sqlscha.State.Text = strstate;

            if (FECData.sqlloan.sqllender.ZipCode.Text.Length > 5)
                zipcode = FECData.sqlloan.sqllender.ZipCode.Text.Substring(0, 5);
            else
                zipcode = FECData.sqlloan.sqllender.ZipCode.Text;
            sqlscha.ZipCode.Text = zipcode;

            // --------------------------------------------
            if (FECData.PerformanceMode)
            {
                string eleccname;
                (eleccode, eleccname) = FECData.sqlelectionLoad.GetElectionCodeAndNamePerformanceMode(FECData.sqlloan.ElectionId.Data);
                sqlscha.ElectionCode.Text = eleccode;
                // An empty election code throws here, because Substring(0, 1) needs at least one
                // character.
                if (eleccode.Substring(0, 1) != "G" && eleccode.Substring(0, 1) != "P")
                    sqlscha.ElectionName.Assign_Truncate(eleccname);
                else
                    sqlscha.ElectionName.Assign_Truncate("");
            }
            else
            {
                sqlscha.ElectionCode.Text = FECData.sqlelection.GetElectionCode(FECData.sqlloan.ElectionId.Data);
                eleccode = FECData.sqlelection.GetElectionCode(FECData.sqlloan.ElectionId.Data);
                if (eleccode.Substring(0, 1) != "G" && eleccode.Substring(0, 1) != "P")
                    sqlscha.ElectionName.Assign_Truncate(context.global.sqlelection.GetElectionName(FECData.sqlloan.ElectionId.Data));
                else
                    sqlscha.ElectionName.Assign_Truncate("");
            }

            // For loans, employer and occupation are filled only at an aggregate of 200 or more, a
            // fixed level rather than the contribution itemization level.
            if (AggregateAmount >= 200)
            {
                sqlscha.Employer.Text = BuildLenderName(38, FECData.sqlloan.sqllender.Employer.Text, "Employer");
                sqlscha.Occupation.Text = BuildLenderName(38, FECData.sqlloan.sqllender.Occupation.Text, "Occupation");

            }

            sqlscha.AggregateAmount.Data = AggregateAmount;

            sqlscha.ContributionDate.Data = int.Parse(FECData.sqlloan.Date.Data.ToString("yyyyMMdd"));

            sqlscha.Amount.Data = FECData.sqlloan.Amount.Data;

            // Loan transaction codes depend on the entity type, and any unlisted type clears the
            // code.
            switch (EntityType)
            {
                case "CAN": TransactionCode = "16C"; break;
                case "ORG": TransactionCode = "16F"; break;
                case "IND": TransactionCode = "16G"; break;
                default: TransactionCode = ""; break;
            }

            sqlscha.TransactionDescription.Text = FECData.sqlloan.Description.Text.Trim();
            #region Contributions to other political committees
            if (EntityType == "CCM" || EntityType == "PAC" || EntityType == "PTY")
            {
                sqlscha.CandidateCommitteeFilerId.Text = FECData.sqlloan.sqllender.EntityFilerId.Text;
                sqlscha.CandidateCommitteeName.Text = BuildLenderName(90, FECData.sqlloan.sqllender.CompanyName.Text, "Company Name");
                // The candidate is looked up by the lender's filer id into the shared sqlcandidate
                // record, and its fields are copied straight after that lookup.
                if (FECData.sqlloan.sqllender.EntityFilerId.Text != "" && EntityType != "PTY")
                {
                    FECData.sqlcandidate.FindCandidatebyFECID(FECData.sqlloan.sqllender.EntityFilerId.Text);

                    sqlscha.CandidateFilerId.Text = FECData.sqlloan.sqllender.EntityFilerId.Text;
                    sqlscha.CandidateLastName.Assign_Truncate(FECData.sqlcandidate.LastName.Text);
                    sqlscha.CandidateFirstName.Assign_Truncate(FECData.sqlcandidate.FirstName.Text);
                    sqlscha.CandidateMiddleName.Assign_Truncate(FECData.sqlcandidate.MiddleName.Text);
                    sqlscha.CandidateTitle.Assign_Truncate(FECData.sqlcandidate.Title.Text);
                    sqlscha.CandidateSuffix.Assign_Truncate(FECData.sqlcandidate.Suffix.Text);

                    sqlscha.CandidateOffice.Text = FECData.sqlcandidate.CandidateOfficeTypeCode.Text;
                    sqlscha.CandidateOfficeState.Text = FECData.sqlcandidate.CandidateOfficeState.Text;

                    // The alpha-numeric (2 character) district number assigned under rules set by the appropriate state authority.

                    if (FECData.sqlcandidate.CandidateOfficeDistrict.Text.Length > 0)
                        sqlscha.CandidateOfficeDistrict.Data = int.Parse(FECData.sqlcandidate.CandidateOfficeDistrict.Text);
                }

            }
            #endregion

            #region CANDIDATE OWN CONTRIBUTIONS OR CANDIDATE OWN REFUNDS
            else if (EntityType == "CAN")
            {
                sqlscha.CandidateFilerId.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;

                s = "";
                x = "";
                y = "";
                z = "";
                by = "";
                // The committee's candidate name is split into parts. Going by the assignments
                // below, s is the title, x the first name, y the middle name, z the last name and
                // by the suffix.
                ExtCore_Util.ExtractNameParts(context, context.global.sqlcommitteeMaster.CandidateName.Text, ref s, ref x, ref y, ref z, ref by);
                sqlscha.CandidateLastName.Assign_Truncate(z);
                sqlscha.CandidateFirstName.Assign_Truncate(x);
                sqlscha.CandidateMiddleName.Assign_Truncate(y);
                sqlscha.CandidateTitle.Assign_Truncate(s);
                sqlscha.CandidateSuffix.Assign_Truncate(by);

                // Unlisted office ids keep the previous FecCandidateOffice value, and no warning
                // is raised for the loan path.
                switch (context.global.sqlcommitteeMaster.OfficeSought.Data)
                {
                    case 10526: FecCandidateOffice = "P"; break;
                    case 10519: FecCandidateOffice = "H"; break;
                    case 10518: FecCandidateOffice = "S"; break;
                }

                sqlscha.CandidateOffice.Text = FecCandidateOffice;
                sqlscha.CandidateOfficeState.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;

                // The alpha-numeric (2 character) district number assigned under rules set by the appropriate state authority.

                if (context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
                    sqlscha.CandidateOfficeDistrict.Data = int.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
            }
            #endregion

            #region Conduit Information
            sqlscha.ConduitName.Text = "";
            sqlscha.ConduitStreet.Text = "";
            sqlscha.ConduitStreet2.Text = "";
            sqlscha.ConduitCity.Text = "";
            sqlscha.ConduitState.Text = "";
            sqlscha.ConduitZipCode.Text = "";
            #endregion

            #region Memo
            // The memo text is copied only when the loan is flagged as memo. Otherwise both the
            // memo code and the memo text are cleared.
            if (FECData.sqlloan.FECMemoFlag.Data == true)
            {
                sqlscha.MemoCode.Text = "X";
                sqlscha.MemoText.Text = FECData.sqlloan.MemoText.Text;
            }
            else
            {
                sqlscha.MemoCode.Text = "";
                sqlscha.MemoText.Text = "";
            }
            #endregion

            #region Disclosure meta data
            sqlscha.TransactionId.Text = TranID;
            sqlscha.BackReferenceTransactionId.Text = "";
            sqlscha.BackReferenceScheduleName.Text = "";
            sqlscha.ReferenceToSIorSLSystemCode.Text = "";
            #endregion
            // ------------------------------------------------
            // Populate
            switch (FECData.sqlloan.sqllender.CreditorTypeCode.Text)
            {
                case "OTH": // Other
                case "EMP": // employee/individual
                case "CAN": // candidate
                    sqlscha.LastName.Text = BuildLenderName(30, FECData.sqlloan.sqllender.LastName.Text, "Last Name");
                    sqlscha.FirstName.Text = BuildLenderName(20, FECData.sqlloan.sqllender.FirstName.Text, "First Name");
                    sqlscha.MiddleName.Text = "";
                    sqlscha.Title.Text = "";
                    sqlscha.Suffix.Text = "";
                    break;

                case "ICV":
                case "UCV":
                    sqlscha.OrganizationName.Text = BuildLenderName(90, FECData.sqlloan.sqllender.CompanyName.Text, "Company Name");
                    break;

                // An unknown creditor type leaves the name fields unset and raises a warning.
                default:
                    string s1 = "Error: Creditor Type ID not set. Please verify lender id. " + FECData.sqlloan.sqllender.LenderId.Data.ToString() + " " + FECData.sqlloan.sqllender.CompanyName.Text;
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, s1, FECData.sqlloan.sqllender);
                    break;
            }
        }
        #endregion
        // ------------------------------------------------------
        #endregion Methods
    }
    // ===========================================================
}
