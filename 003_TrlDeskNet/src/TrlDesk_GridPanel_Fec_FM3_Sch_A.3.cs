/*
 * Fills the Schedule A record sqlscha from the partnership contribution in
 * sqlcontribution_Partnership for the disclosure report. The method copies the contributor's
 * address, election code and name, decides from the aggregate amount whether employer and
 * occupation are written, and fills candidate fields when the entity type is a committee, party or
 * candidate. Most problems are reported through formDisclosure.AddWarning, and the record is still
 * filled. It only throws in performance mode when the election row cannot be found. It reads class
 * state that must be set before the call, including strParentFormType, EntityType,
 * AggregateAmount, AggregateAmount_Partnership, TranID and FecCandidateOffice, and it writes
 * formTypex, strZipCode and TransactionCode.
 */
#region Using Directives

using ExtCore;
using System;
using System.Windows.Forms;

#endregion Using Directives
namespace TrlDeskNet
{
    public partial class TrlDesk_GridPanel_Fec_FM3_Sch_A : TrlDesk_GridPanel_Fec
    {
        #region ActionNew

        /// <summary>
        /// Fills sqlscha in place and returns nothing. Some values come from
        /// FECData.sqlcontribution rather than sqlcontribution_Partnership: the logged id, the
        /// ForceItemization flag, the earmark flag and the donor name in the transaction
        /// description.
        /// </summary>
        public void ActionNew_SqlTable_Contributions_Partnership()
        {
            // Logs the id of FECData.sqlcontribution, not the partnership record, to the trace
            // file.
            ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "contributionID:  " + FECData.sqlcontribution.ContributionId.Data.ToString(), ExtCore_Debug.GetSourceLoc("ActionNew_SqlTable_Contributions_Partnership", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3_Sch_A.CS", 903));
            string strElectionCode = "";


            // An empty parent form type gives the default "SA11Ai". Any other value is inherited
            // as is, so a parent of "SA11C" makes the later employer and occupation warnings skip.
            if (strParentFormType == "")
                formTypex = "SA11Ai";
            else
                formTypex = strParentFormType;

            // Holds the transaction description built further down.
            string s = "";
            sqlscha.Include.Data = true;
            ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "entered partner code  ", ExtCore_Debug.GetSourceLoc("ActionNew_SqlTable_Contributions_Partnership", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3_Sch_A.CS", 924));
        

            // Links the schedule row back to the source contact, the source contribution and the
            // report through RecordID.
            sqlscha.SADerivationVoterId.Data = sqlcontribution_Partnership.ContactId.Data;
            sqlscha.SADerivationContributionId.Data = sqlcontribution_Partnership.ContributionId.Data;
            sqlscha.SARptId.Data = sqldisclosurereport.RecordID;
            // A recount-fund election replaces the form type with "SA15", even an inherited one.
            // This must happen before FormType is written below and before formTypex is passed to
            // the warnings.
            if (sqlcontribution_Partnership.sqlelection.IsRecountCycleFund.Data)
            {
            
                formTypex = "SA15";
            }

            sqlscha.FormType.Text = formTypex;
            sqlscha.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            sqlscha.EntityType.Text = EntityType;
            // The free-text address lines go through Assign_Truncate, while State and the ZIP code
            // are assigned directly.
            sqlscha.Street.Assign_Truncate(sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street.Text);
            sqlscha.Street2.Assign_Truncate(sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street2.Text);
            sqlscha.City.Assign_Truncate(sqlcontribution_Partnership.sqlvoter.sqladdressHome.City.Text);
            sqlscha.State.Text = sqlcontribution_Partnership.sqlvoter.sqladdressHome.State.Text;
            // Keeps only the first five characters. For example, "12345-6789" becomes "12345". A
            // ZIP of five characters or fewer, including an empty one, is copied unchanged.
            if (sqlcontribution_Partnership.sqlvoter.sqladdressHome.ZipCode.Text.Length > 5)
                strZipCode = sqlcontribution_Partnership.sqlvoter.sqladdressHome.ZipCode.Text.Substring(0, 5);
            else
                strZipCode = sqlcontribution_Partnership.sqlvoter.sqladdressHome.ZipCode.Text;
            sqlscha.ZipCode.Text = strZipCode;

            Console.WriteLine(ExtCore_Debug.GetSourceLoc("ActionNew_SqlTable_Contributions_Partnership", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3_Sch_A.CS", 962) + " contrib id " + sqlcontribution_Partnership.ContributionId.Data.ToString());
            ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "partnership contrib id " + sqlcontribution_Partnership.ContributionId.Data.ToString(), ExtCore_Debug.GetSourceLoc("ActionNew_SqlTable_Contributions_Partnership", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3_Sch_A.CS", 963));

            // Performance mode reads from the preloaded election table. FindRow positions drow,
            // and a null drow means the election id is unknown, so the method throws before any
            // election field is written.
            if (FECData.PerformanceMode == true)
            {
                FECData.sqlelectionLoad.FindRow(sqlcontribution_Partnership.ElectionId.Data);
                if (FECData.sqlelectionLoad.drow == null)
                    throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3_Sch_A.CS", "ActionNew_SqlTable_Contributions_Partnership", 969);

                // The election code must have at least one character, because Substring(0, 1)
                // below throws on an empty string.
                strElectionCode = FECData.sqlelectionLoad.ElectionFECCode.Text;


                sqlscha.ElectionCode.Text = strElectionCode;
                // An election name is written only when the code starts with neither "G" nor "P".
                // For a code starting with "G" or "P", the name field is explicitly blanked.
                if ((strElectionCode.Substring(0, 1) != "G") && (strElectionCode.Substring(0, 1) != "P"))
                    sqlscha.ElectionName.Assign_Truncate(FECData.sqlelectionLoad.ElectionName.Text);
                else
                    sqlscha.ElectionName.Assign_Truncate("");
            }
            else
            {
                // The non-performance path looks the code up twice for the same id: once for the
                // field and once into strElectionCode for the first-letter test. The name comes
                // from context.global.sqlelection rather than FECData.
                sqlscha.ElectionCode.Text = FECData.sqlelection.GetElectionCode(sqlcontribution_Partnership.ElectionId.Data);

                strElectionCode = FECData.sqlelection.GetElectionCode(sqlcontribution_Partnership.ElectionId.Data);
                if ((strElectionCode.Substring(0, 1) != "G") && (strElectionCode.Substring(0, 1) != "P"))
                    sqlscha.ElectionName.Assign_Truncate(context.global.sqlelection.GetElectionName(sqlcontribution_Partnership.ElectionId.Data));
                else
                    sqlscha.ElectionName.Assign_Truncate("");
            }
            ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "FECData.sqlcontribution.ForceItemization.Data  " + FECData.sqlcontribution.ForceItemization.Data.ToString(), ExtCore_Debug.GetSourceLoc("ActionNew_SqlTable_Contributions_Partnership", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3_Sch_A.CS", 987));

            // Itemizes when the running aggregate is strictly above the committee's itemization
            // level, or when the contribution is forced. With a level of 200, an aggregate of 250
            // itemizes, and an aggregate of exactly 200 falls through to the next test.
            if (((AggregateAmount > formCompact.FECContributionItemizedLevel) || (FECData.sqlcontribution.ForceItemization.Data == true)))
            {
                ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "looking for force itemization  " + FECData.sqlcontribution.ContributionId.Data.ToString(), ExtCore_Debug.GetSourceLoc("ActionNew_SqlTable_Contributions_Partnership", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3_Sch_A.CS", 993));


                // A missing employer or occupation only adds a warning and does not stop the
                // build. Forms of type "SA11C" skip the warning.
                if ((sqlcontribution_Partnership.sqlvoter.Employer.Text.Length == 0) && (formTypex != "SA11C"))
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("ActionNew_SqlTable_Contributions_Partnership", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3_Sch_A.CS", 996), formTypex, "Missing Employer: " + sqlcontribution_Partnership.sqlvoter.GetLastFirst(), sqlcontribution_Partnership.sqlvoter);
                if ((sqlcontribution_Partnership.sqlvoter.Occupation.Text.Length == 0) && (formTypex != "SA11C"))
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("ActionNew_SqlTable_Contributions_Partnership", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3_Sch_A.CS", 999), formTypex, "Missing Occupation: " + sqlcontribution_Partnership.sqlvoter.GetLastFirst(), sqlcontribution_Partnership.sqlvoter);

                // BuildName_Partnership is given a length of 38 and a field label for both the
                // employer and the occupation.
                sqlscha.Employer.Text = BuildName_Partnership(38, sqlcontribution_Partnership.sqlvoter.Employer.Text, "Employer");
                sqlscha.Occupation.Text = BuildName_Partnership(38, sqlcontribution_Partnership.sqlvoter.Occupation.Text, "Occupation");
            }
            else if (((sqlcontribution_Partnership.Reattributed.Data == true) || (sqlcontribution_Partnership.Redesignated.Data == true)) || (sqlcontribution_Partnership.Amount.Data < 0))
            {
                // Reattributed, redesignated or negative contributions are tested against the
                // aggregate before this amount, using >=. With a level of 200, an aggregate of 150
                // and an amount of -60, the test is 150 - (-60) = 210, which is at least 200, so
                // employer and occupation are written.
                if ((((AggregateAmount - sqlcontribution_Partnership.Amount.Data) >= formCompact.FECContributionItemizedLevel) || (FECData.sqlcontribution.ForceItemization.Data == true)))
                {
                    if ((sqlcontribution_Partnership.sqlvoter.Employer.Text.Length == 0) && (formTypex != "SA11C"))
                        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("ActionNew_SqlTable_Contributions_Partnership", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3_Sch_A.CS", 1011), formTypex, "Missing Employer: " + sqlcontribution_Partnership.sqlvoter.GetLastFirst(), sqlcontribution_Partnership.sqlvoter);
                    if ((sqlcontribution_Partnership.sqlvoter.Occupation.Text.Length == 0) && (formTypex != "SA11C"))
                        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("ActionNew_SqlTable_Contributions_Partnership", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3_Sch_A.CS", 1014), formTypex, "Missing Occupation: " + sqlcontribution_Partnership.sqlvoter.GetLastFirst(), sqlcontribution_Partnership.sqlvoter);

                    sqlscha.Employer.Text = BuildName_Partnership(38, sqlcontribution_Partnership.sqlvoter.Employer.Text, "Employer");
                    sqlscha.Occupation.Text = BuildName_Partnership(38, sqlcontribution_Partnership.sqlvoter.Occupation.Text, "Occupation");
                }
            }
            else
            {
            }
            // The stored aggregate is AggregateAmount_Partnership, while the itemization tests
            // above used AggregateAmount.
            sqlscha.AggregateAmount.Data = AggregateAmount_Partnership;
            // The date is stored as an eight-digit yyyyMMdd integer. A date in month 3, day 5
            // gives a number ending in 0305.
            sqlscha.ContributionDate.Data = int.Parse(sqlcontribution_Partnership.ContributionDate.Data.ToString("yyyyMMdd"));
            sqlscha.Amount.Data = sqlcontribution_Partnership.Amount.Data;
            // When the committee type id is 1, TransactionCode keeps whatever value it already
            // had. Otherwise it becomes "15", or "15c" for a candidate entity. It is only set here
            // and is not copied into sqlscha.
            if (context.global.sqlcommitteeMaster.CommitteeTypeId.Data != 1)
            {
                TransactionCode = "15";
                if (EntityType == "CAN")
                    TransactionCode = "15c";
            }

            // Earmarked contributions use the donor's first and last name, and others use only
            // FirstName. The prefix "Partnership contribution-" is 25 characters, so a first name
            // of 15 or more characters reaches 40 and triggers the shorter form.
            if (FECData.sqlcontribution.FlagEarmarkIncoming.Data == true)
                s = "Earmarked contribution-" + FECData.sqlcontribution.sqlvoter.FirstName.Text + " " + FECData.sqlcontribution.sqlvoter.LastName.Text;
            else
                s = "Partnership contribution-" + FECData.sqlcontribution.sqlvoter.FirstName.Text;


            // At 40 or more characters the shorter prefix is tried. "Partnership-" is 12
            // characters, so the text is still too long only when the first name has 28 or more
            // characters, and then it is cut to its first 38 characters.
            if (!(s.Length < 40))
            {
                if (FECData.sqlcontribution.FlagEarmarkIncoming.Data == true)
                    s = "Earmarked-" + FECData.sqlcontribution.sqlvoter.FirstName.Text + " " + FECData.sqlcontribution.sqlvoter.LastName.Text;
                else
                    s = "Partnership-" + FECData.sqlcontribution.sqlvoter.FirstName.Text;

                if (!(s.Length < 40))
                    s = s.Substring(0, 38);
            }

            sqlscha.TransactionDescription.Text = s;
            // Committee, PAC and party donors take their filer id from EntityFilerId. Their name
            // comes from FirstName, which is the same field used as OrganizationName in the
            // contributor-type switch below.
            if ((EntityType == "CCM") || (EntityType == "PAC") || (EntityType == "PTY"))
            {
                sqlscha.CandidateCommitteeFilerId.Text = sqlcontribution_Partnership.sqlvoter.EntityFilerId.Text;
                sqlscha.CandidateCommitteeName.Text = BuildName_Partnership(90, sqlcontribution_Partnership.sqlvoter.FirstName.Text, "Organization Name");
                // Candidate details are looked up only for a positive CandidateXid, and never for
                // a party.
                if ((sqlcontribution_Partnership.sqlvoter.CandidateXid.Data > 0) && (EntityType != "PTY"))
                {
                    // FindFECbyID returns the candidate's FEC id. The name and office fields that
                    // follow are read from FECData.sqlcandidate after this lookup, so they must
                    // stay below it.
                    sqlscha.CandidateFilerId.Text = FECData.sqlcandidate.FindFECbyID(sqlcontribution_Partnership.sqlvoter.CandidateXid.Data);
                    sqlscha.CandidateLastName.Assign_Truncate(FECData.sqlcandidate.LastName.Text);
                    sqlscha.CandidateFirstName.Assign_Truncate(FECData.sqlcandidate.FirstName.Text);
                    sqlscha.CandidateMiddleName.Assign_Truncate(FECData.sqlcandidate.MiddleName.Text);
                    sqlscha.CandidateTitle.Assign_Truncate(FECData.sqlcandidate.Title.Text);
                    sqlscha.CandidateSuffix.Assign_Truncate(FECData.sqlcandidate.Suffix.Text);
                    sqlscha.CandidateOffice.Text = FECData.sqlcandidate.CandidateOfficeTypeCode.Text;
                    sqlscha.CandidateOfficeState.Text = FECData.sqlcandidate.CandidateOfficeState.Text;
                    // The district is parsed only when it is non-empty. int.Parse throws on any
                    // non-numeric text.
                    if (FECData.sqlcandidate.CandidateOfficeDistrict.Text.Length > 0)
                        sqlscha.CandidateOfficeDistrict.Data = int.Parse(FECData.sqlcandidate.CandidateOfficeDistrict.Text);
                }
            }
            else if (EntityType == "CAN")
            {
                // For a candidate entity, the committee's own candidate FEC number is used. A
                // blank number or blank donor names produce warnings, but the values are still
                // assigned.
                if (context.global.sqlcommitteeMaster.CandidateFECNumber.Text.Trim() == "")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("ActionNew_SqlTable_Contributions_Partnership", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3_Sch_A.CS", 1082), formTypex, "Warning, Missing your committees candidate (FEC Filer Id)", context.global.sqlcommitteeMaster);
                sqlscha.CandidateFilerId.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;
                if (sqlcontribution_Partnership.sqlvoter.LastName.Text.Trim() == "") formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("ActionNew_SqlTable_Contributions_Partnership", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3_Sch_A.CS", 1087), formTypex, "Warning, Missing donor candidate last name.", sqlcontribution_Partnership.sqlvoter);
                sqlscha.CandidateLastName.Assign_Truncate(sqlcontribution_Partnership.sqlvoter.LastName.Text);
                if (sqlcontribution_Partnership.sqlvoter.FirstName.Text.Trim() == "") formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("ActionNew_SqlTable_Contributions_Partnership", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3_Sch_A.CS", 1092), formTypex, "Warning, Missing donor candidate first name.", sqlcontribution_Partnership.sqlvoter);
                sqlscha.CandidateFirstName.Assign_Truncate(sqlcontribution_Partnership.sqlvoter.FirstName.Text);
                sqlscha.CandidateMiddleName.Assign_Truncate(sqlcontribution_Partnership.sqlvoter.MiddleName.Text);
                sqlscha.CandidateTitle.Assign_Truncate(sqlcontribution_Partnership.sqlvoter.Title.Text);
                sqlscha.CandidateSuffix.Assign_Truncate(sqlcontribution_Partnership.sqlvoter.Suffix.Text);

                // Maps the committee's sought office to "P", "H" or "S". Any other office leaves
                // FecCandidateOffice with whatever value it held before the call.
                switch (context.global.sqlcommitteeMaster.OfficeSought.Data)
                {
                    case (int)TrlCore.TrlCore_Enum_Office.US_President:
                        FecCandidateOffice = "P";
                        break;
                    case (int)TrlCore.TrlCore_Enum_Office.US_Representative:
                        FecCandidateOffice = "H";
                        break;
                    case (int)TrlCore.TrlCore_Enum_Office.US_Senator:
                        FecCandidateOffice = "S";
                        break;

                }

                // An office that is still empty here is warned about and then written as empty.
                if (FecCandidateOffice == "")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("ActionNew_SqlTable_Contributions_Partnership", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3_Sch_A.CS", 1118), formTypex, "Warning, Missing donor candidate office.", context.global.sqlcommitteeMaster);
                sqlscha.CandidateOffice.Text = FecCandidateOffice;
                // The office state and district come from the committee's jurisdiction, and the
                // district is parsed only when its text is non-empty.
                sqlscha.CandidateOfficeState.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;
                if (context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
                    sqlscha.CandidateOfficeDistrict.Data = Int32.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
            }
            else
            {
            }
            // The conduit fields are always blanked, and the memo code is always set to "X" for
            // this record.
            sqlscha.ConduitName.Text = "";
            sqlscha.ConduitStreet.Text = "";
            sqlscha.ConduitStreet2.Text = "";
            sqlscha.ConduitCity.Text = "";
            sqlscha.ConduitState.Text = "";
            sqlscha.ConduitZipCode.Text = "";
            sqlscha.MemoCode.Text = "X";
            sqlscha.MemoText.Text = sqlcontribution_Partnership.MemoText.Text;
            // The memo is copied first and then trimmed in place, so leading and trailing spaces
            // never reach the record.
            sqlscha.MemoText.Text = sqlscha.MemoText.Text.Trim();
            // TranID must already hold this record's transaction id.
            sqlscha.TransactionId.Text = TranID;

            // Back-reference and system-code fields are cleared rather than left at earlier
            // values.
            sqlscha.BackReferenceTransactionId.Text = "";
            sqlscha.BackReferenceScheduleName.Text = "";
            sqlscha.ReferenceToSIorSLSystemCode.Text = "";
            // The contributor type decides whether the personal name fields or OrganizationName
            // are filled. Individual-style types get lengths 30, 20, 20, 10 and 10, and
            // organizations get 200 from FirstName. An unlisted type fills neither set of fields
            // and adds an error warning naming the contact id and name.
            switch (sqlcontribution_Partnership.sqlvoter.ContributorTypeId.Data)
            {
                case TrlCore.TrlCore_Enum_ContributorType.Individual:
                case TrlCore.TrlCore_Enum_ContributorType.Unreported:
                case TrlCore.TrlCore_Enum_ContributorType.OverUnder_Check:
                    sqlscha.LastName.Text = BuildName_Partnership(30, sqlcontribution_Partnership.sqlvoter.LastName.Text, "Last Name");
                    sqlscha.FirstName.Text = BuildName_Partnership(20, sqlcontribution_Partnership.sqlvoter.FirstName.Text, "First Name");
                    sqlscha.MiddleName.Text = BuildName_Partnership(20, sqlcontribution_Partnership.sqlvoter.MiddleName.Text, "Middle Name");
                    sqlscha.Title.Text = BuildName_Partnership(10, sqlcontribution_Partnership.sqlvoter.Title.Text, "Title");
                    sqlscha.Suffix.Text = BuildName_Partnership(10, sqlcontribution_Partnership.sqlvoter.Suffix.Text, "Suffix");
                    break;
                case TrlCore.TrlCore_Enum_ContributorType.Committee:
                case TrlCore.TrlCore_Enum_ContributorType.Corporation:
                case TrlCore.TrlCore_Enum_ContributorType.Union:
                case TrlCore.TrlCore_Enum_ContributorType.Other:
                case TrlCore.TrlCore_Enum_ContributorType.Media:
                    sqlscha.OrganizationName.Text = BuildName_Partnership(200, sqlcontribution_Partnership.sqlvoter.FirstName.Text, "Organization Name");
                    break;
                default:
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("ActionNew_SqlTable_Contributions_Partnership", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3_Sch_A.CS", 1170), formTypex, "Error: Contributor type (" + sqlcontribution_Partnership.sqlvoter.ContributorTypeId.Data + ") not set\nPlease verify voter id. " + sqlcontribution_Partnership.sqlvoter.ContactId.Data + " " + sqlcontribution_Partnership.sqlvoter.FirstName.Text + " " + sqlcontribution_Partnership.sqlvoter.LastName.Text, sqlcontribution_Partnership.sqlvoter);
                    break;
            }

        }

        #endregion ActionNew
    }

}
