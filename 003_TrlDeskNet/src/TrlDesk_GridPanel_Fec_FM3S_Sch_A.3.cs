/*
 * Fills one Schedule A record (sqlscha) for the current disclosure report, either as an itemized
 * contribution or from the loan and lender in FECData. The pre- and post-election contribution
 * actions differ only in the aggregate and flag they pass to
 * ActionNew_SqlTable_Contributions_Itemized. ActionNew_SqlTable_Loans copies filer, lender
 * address, election, amounts, candidate or committee details, memo and transaction metadata into
 * sqlscha. It reads panel state that must already hold values: formType, EntityType, strcity,
 * strstate, AggregateAmount and TranID. Creditor types it cannot map are reported through
 * formDisclosure.AddWarning rather than stopping the fill.
 */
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
        #endregion

        // -----------------------------------------------------------
        #region Methods
        // -----------------------------------------------------------


        // ======================================================
        #region formType = SA5 SK1 Schedule A Contribution Itemizations

        // ------------------------------------------------------
        public void ActionNew_SqlTable_Contributions_Pre()
        {
            // Pre-election contributions pass the pre-election aggregate and false as the flag;
            // the post-election action passes true.
            ActionNew_SqlTable_Contributions_Itemized(PreAggregateAmount, false);
        }
        // ------------------------------------------------------
        // Post-election contributions: the same line as the pre-election one, with the
        // post-election aggregate (see ActionNew_SqlTable_Contributions_Itemized).
        public void ActionNew_SqlTable_Contributions_Post()
        {
            ActionNew_SqlTable_Contributions_Itemized(PostAggregateAmount, true);
        }
        // ------------------------------------------------------
        #endregion

        // ======================================================
        #region formType = SK3 Loan Schedule A 

        // ------------------------------------------------------
        public void ActionNew_SqlTable_Loans()
        {
            // These locals receive the name parts from ExtractNameParts in the candidate branch;
            // eleccode also carries the election code between its lookup and the G/P test.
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
            // Links the row to its parent report and stamps it with the panel's current form type.
            sqlscha.FormType.Text = formType;
            #region filer information
            sqlscha.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;

            #endregion

            #region contribution information
            // EntityType comes from panel state, not from the lender, and later selects the
            // committee or candidate branch.
            sqlscha.EntityType.Text = EntityType;
            #endregion


            sqlscha.Street.Text = FECData.sqlloan.sqllender.Street.Text;

            sqlscha.Street2.Text = FECData.sqlloan.sqllender.Street2.Text;

            // City and state come from the panel's strcity and strstate fields, while the street
            // lines come straight from the lender record.
            sqlscha.City.Assign_Truncate(strcity);

            sqlscha.State.Text = strstate;

            // Keeps only the first five characters of a longer ZIP, so "123456789" becomes
            // "12345"; shorter values are copied as they are.
            if (FECData.sqlloan.sqllender.ZipCode.Text.Length > 5)
                zipcode = FECData.sqlloan.sqllender.ZipCode.Text.Substring(0, 5);
            else
                zipcode = FECData.sqlloan.sqllender.ZipCode.Text;
            sqlscha.ZipCode.Text = zipcode;

            // --------------------------------------------
            if (FECData.PerformanceMode)
            {
                // Performance mode gets the code and the name from a single lookup on the election
                // loader.
                string eleccname;
                (eleccode, eleccname) = FECData.sqlelectionLoad.GetElectionCodeAndNamePerformanceMode(FECData.sqlloan.ElectionId.Data);
                sqlscha.ElectionCode.Text = eleccode;
                // An election whose code starts with G or P gets a blank name; any other code gets
                // the looked-up name.
                if (eleccode.Substring(0, 1) != "G" && eleccode.Substring(0, 1) != "P")
                    sqlscha.ElectionName.Assign_Truncate(eleccname);
                else
                    sqlscha.ElectionName.Assign_Truncate("");
            }
            else
            {
                // Outside performance mode the code is looked up twice: once for the record and
                // once into eleccode for the G/P test below.
                sqlscha.ElectionCode.Text = FECData.sqlelection.GetElectionCode(FECData.sqlloan.ElectionId.Data);
                eleccode = FECData.sqlelection.GetElectionCode(FECData.sqlloan.ElectionId.Data);
                if (eleccode.Substring(0, 1) != "G" && eleccode.Substring(0, 1) != "P")
                    sqlscha.ElectionName.Assign_Truncate(context.global.sqlelection.GetElectionName(FECData.sqlloan.ElectionId.Data));
                else
                    sqlscha.ElectionName.Assign_Truncate("");
            }

            // Employer and occupation are filled only when the aggregate reaches 200; an aggregate
            // of 199.99 leaves both as they were.
            if (AggregateAmount >= 200)
            {
                // BuildLenderName receives a width and a field label; 38 is used for both employer
                // and occupation.
                sqlscha.Employer.Text = BuildLenderName(38, FECData.sqlloan.sqllender.Employer.Text, "Employer");
                sqlscha.Occupation.Text = BuildLenderName(38, FECData.sqlloan.sqllender.Occupation.Text, "Occupation");

            }

            sqlscha.AggregateAmount.Data = AggregateAmount;

            // Formats the loan date as yyyyMMdd and parses that text, giving an eight-digit
            // integer of the form year, month, day.
            sqlscha.ContributionDate.Data = int.Parse(FECData.sqlloan.Date.Data.ToString("yyyyMMdd"));

            sqlscha.Amount.Data = FECData.sqlloan.Amount.Data;

            // Only CAN, ORG and IND receive a transaction code; every other entity type gets an
            // empty one.
            switch (EntityType)
            {
                case "CAN": TransactionCode = "16C"; break;
                case "ORG": TransactionCode = "16F"; break;
                case "IND": TransactionCode = "16G"; break;
                default: TransactionCode = ""; break;
            }

            sqlscha.TransactionDescription.Text = FECData.sqlloan.Description.Text.Trim();
            #region Contributions to other political committees
            // Committee, PAC and party lenders fill the committee ID and name; only non-party
            // lenders with a filer ID also fill the candidate fields.
            if (EntityType == "CCM" || EntityType == "PAC" || EntityType == "PTY")
            {
                sqlscha.CandidateCommitteeFilerId.Text = FECData.sqlloan.sqllender.EntityFilerId.Text;
                sqlscha.CandidateCommitteeName.Text = BuildLenderName(90, FECData.sqlloan.sqllender.CompanyName.Text, "Company Name");
                if (FECData.sqlloan.sqllender.EntityFilerId.Text != "" && EntityType != "PTY")
                {
                    // This lookup loads sqlcandidate, and every candidate field read below depends
                    // on it running first.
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
                // For the candidate's own loans, the candidate details come from the committee
                // master instead of the lender.
                sqlscha.CandidateFilerId.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;

                // Resets the name-part buffers so values from earlier use cannot carry into the
                // split.
                s = "";
                x = "";
                y = "";
                z = "";
                by = "";
                // Splits the candidate name into five parts that map to title (s), first (x),
                // middle (y), last (z) and suffix (by).
                ExtCore_Util.ExtractNameParts(context, context.global.sqlcommitteeMaster.CandidateName.Text, ref s, ref x, ref y, ref z, ref by);
                sqlscha.CandidateLastName.Assign_Truncate(z);
                sqlscha.CandidateFirstName.Assign_Truncate(x);
                sqlscha.CandidateMiddleName.Assign_Truncate(y);
                sqlscha.CandidateTitle.Assign_Truncate(s);
                sqlscha.CandidateSuffix.Assign_Truncate(by);

                // Only these three office codes set FecCandidateOffice; any other value leaves the
                // field as it was.
                switch (context.global.sqlcommitteeMaster.OfficeSought.Data)
                {
                    case 10526: FecCandidateOffice = "P"; break;
                    case 10519: FecCandidateOffice = "H"; break;
                    case 10518: FecCandidateOffice = "S"; break;
                }

                // The district below is parsed as an integer, so text such as "07" is stored as 7.
                sqlscha.CandidateOffice.Text = FecCandidateOffice;
                sqlscha.CandidateOfficeState.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;

                // The alpha-numeric (2 character) district number assigned under rules set by the appropriate state authority.

                if (context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
                    sqlscha.CandidateOfficeDistrict.Data = int.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
            }
            #endregion

            #region Conduit Information
            // Conduit fields are always cleared, because loans written here carry no conduit.
            sqlscha.ConduitName.Text = "";
            sqlscha.ConduitStreet.Text = "";
            sqlscha.ConduitStreet2.Text = "";
            sqlscha.ConduitCity.Text = "";
            sqlscha.ConduitState.Text = "";
            sqlscha.ConduitZipCode.Text = "";
            #endregion

            #region Memo
            // A set memo flag writes X and the loan's memo text; otherwise both are cleared.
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
            // Uses the panel's current TranID; the back-reference and SI/SL fields are left blank.
            sqlscha.TransactionId.Text = TranID;
            sqlscha.BackReferenceTransactionId.Text = "";
            sqlscha.BackReferenceScheduleName.Text = "";
            sqlscha.ReferenceToSIorSLSystemCode.Text = "";
            #endregion
            // ------------------------------------------------
            // Populate
            switch (FECData.sqlloan.sqllender.CreditorTypeCode.Text)
            {
                // Other, employee and candidate creditors are written as a person, with the last
                // name limited to 30 and the first name to 20, and the middle name, title and
                // suffix cleared.
                case "OTH": // Other
                case "EMP": // employee/individual
                case "CAN": // candidate
                    sqlscha.LastName.Text = BuildLenderName(30, FECData.sqlloan.sqllender.LastName.Text, "Last Name");
                    sqlscha.FirstName.Text = BuildLenderName(20, FECData.sqlloan.sqllender.FirstName.Text, "First Name");
                    sqlscha.MiddleName.Text = "";
                    sqlscha.Title.Text = "";
                    sqlscha.Suffix.Text = "";
                    break;

                // The ICV and UCV creditor types are written as an organization name of up to 90
                // characters, and the person-name fields are left untouched.
                case "ICV":
                case "UCV":
                    sqlscha.OrganizationName.Text = BuildLenderName(90, FECData.sqlloan.sqllender.CompanyName.Text, "Company Name");
                    break;

                default:
                    // Any other creditor type, including an empty one, builds a warning that
                    // carries the lender ID and company name, and the row keeps no lender name.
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
