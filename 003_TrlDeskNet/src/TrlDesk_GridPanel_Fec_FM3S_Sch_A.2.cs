/*
 * Fills the schedule A record `sqlscha` from the partnership contribution
 * `sqlcontribution_Partnership`, its voter and home address, the open disclosure report and the
 * committee master. Before the call, the class must already hold `EntityType`, `TranID`,
 * `AggregateAmount`, `Partnership_AggregateAmount` and the form references, because the method
 * reads them. It also writes the shared fields `formType`, `zipcode`, `TransactionCode` and
 * `FecCandidateOffice`. Data problems such as missing employer or occupation, or an unset
 * contributor type, are reported through `formDisclosure.AddWarning` and do not stop the fill.
 */
using ExtCore;
using System;

namespace TrlDeskNet
{
    public partial class TrlDesk_GridPanel_Fec_FM3S_Sch_A : TrlDesk_GridPanel_Fec
    {
        public void ActionNew_SqlTable_Contributions_Partnership()
        {
            string strElectionCode = "";

            // An empty parent form type falls back to "SA11Ai". A recount-fund election then
            // overrides either value with "SA15".
            if (strParentFormType == "") formType = "SA11Ai"; else formType = strParentFormType;

            if (sqlcontribution_Partnership.sqlelection.IsRecountCycleFund.Data == true)
            {
                formType = "SA15";
            }

            // Links the record to the current disclosure report, so that report must be loaded
            // first.
            sqlscha.SARptId.Data = sqldisclosurereport.RecordID;
            sqlscha.FormType.Text = formType;

            sqlscha.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            sqlscha.EntityType.Text = EntityType;

            sqlscha.Street.Text = sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street.Text;
            sqlscha.Street2.Text = sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street2.Text;
            sqlscha.City.Assign_Truncate(sqlcontribution_Partnership.sqlvoter.sqladdressHome.City.Text);
            sqlscha.State.Text = sqlcontribution_Partnership.sqlvoter.sqladdressHome.State.Text;
            // Keeps only the first five ZIP characters. For example, "123456789" becomes "12345",
            // while codes of five characters or fewer are copied unchanged.
            if (sqlcontribution_Partnership.sqlvoter.sqladdressHome.ZipCode.Text.Length > 5)
                zipcode = sqlcontribution_Partnership.sqlvoter.sqladdressHome.ZipCode.Text.Substring(0, 5);

            else
                zipcode = sqlcontribution_Partnership.sqlvoter.sqladdressHome.ZipCode.Text;
            sqlscha.ZipCode.Text = zipcode;

            // Performance mode looks up election codes and names through `sqlelectionLoad` instead
            // of `sqlelection`. Both branches otherwise follow the same rule.
            if (FECData.PerformanceMode == true)
            {
                sqlscha.ElectionCode.Text = FECData.sqlelectionLoad.GetElectionCodePerformanceMode(sqlcontribution_Partnership.ElectionId.Data);
                // The code that decides whether to fill `ElectionName` comes from
                // `FECData.sqlcontribution`'s election, not from the partnership contribution's.
                // The election name is cleared when that code starts with "G" or "P" and filled
                // otherwise.
                strElectionCode = FECData.sqlelectionLoad.GetElectionCodePerformanceMode(FECData.sqlcontribution.ElectionId.Data);

                if (strElectionCode.Substring(0, 1) != "G" && strElectionCode.Substring(0, 1) != "P")
                    sqlscha.ElectionName.Assign_Truncate(FECData.sqlelectionLoad.GetElectionNamePerformanceMode(sqlcontribution_Partnership.ElectionId.Data));

                else
                    sqlscha.ElectionName.Assign_Truncate("");
            }
            else
            {
                sqlscha.ElectionCode.Text = FECData.sqlelection.GetElectionCode(sqlcontribution_Partnership.ElectionId.Data);
                strElectionCode = FECData.sqlelection.GetElectionCode(FECData.sqlcontribution.ElectionId.Data);

                if (strElectionCode.Substring(0, 1) != "G" && strElectionCode.Substring(0, 1) != "P")
                    sqlscha.ElectionName.Assign_Truncate(context.global.sqlelection.GetElectionName(sqlcontribution_Partnership.ElectionId.Data));

                else
                    sqlscha.ElectionName.Assign_Truncate("");
            }
            // Employer and occupation are filled whenever the aggregate exceeds the itemization
            // level.
            if (AggregateAmount > formCompact.FECContributionItemizedLevel)
            {
                sqlscha.Employer.Text = BuildName_Partnership(38, sqlcontribution_Partnership.sqlvoter.Employer.Text, "Employer");
                sqlscha.Occupation.Text = BuildName_Partnership(38, sqlcontribution_Partnership.sqlvoter.Occupation.Text, "Occupation");
            }
            else
            {
                // Below the level, a reattributed, redesignated or negative contribution still
                // fills employer and occupation if the aggregate minus this amount reaches the
                // level. For example, with a level of 200, an aggregate of 150 and an amount of
                // -100, the result is 250 >= 200, so the fields are filled.
                if (sqlcontribution_Partnership.Reattributed.Data == true || sqlcontribution_Partnership.Redesignated.Data == true || sqlcontribution_Partnership.Amount.Data < 0)
                {
                    if (AggregateAmount - sqlcontribution_Partnership.Amount.Data >= formCompact.FECContributionItemizedLevel)
                    {
                        // Empty employer or occupation only produces a warning, never a stop. Form
                        // type "SA11C" skips both warnings.
                        if (sqlcontribution_Partnership.sqlvoter.Employer.Text.Length == 0 && formType != "SA11C")
                            formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("ActionNew_SqlTable_Contributions_Partnership", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\TrailBlazer\Source\TrlDesk_GridPanel\TrlDesk_GridPanel_Fec_FM3S_Sch_A.CS", 447), formType, "Missing Employer: " + sqlcontribution_Partnership.sqlvoter.GetFirstLast(), sqlcontribution_Partnership.sqlvoter);
                        if (sqlcontribution_Partnership.sqlvoter.Occupation.Text.Length == 0 && formType != "SA11C")
                            formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("ActionNew_SqlTable_Contributions_Partnership", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\TrailBlazer\Source\TrlDesk_GridPanel\TrlDesk_GridPanel_Fec_FM3S_Sch_A.CS", 450), formType, "Missing Occupation: " + sqlcontribution_Partnership.sqlvoter.GetFirstLast(), sqlcontribution_Partnership.sqlvoter);

                        sqlscha.Employer.Text = BuildName_Partnership(38, sqlcontribution_Partnership.sqlvoter.Employer.Text, "Employer");
                        sqlscha.Occupation.Text = BuildName_Partnership(38, sqlcontribution_Partnership.sqlvoter.Occupation.Text, "Occupation");
                    }
                }
            }

            // The stored aggregate is `Partnership_AggregateAmount`, even though the itemization
            // tests above use `AggregateAmount`.
            sqlscha.AggregateAmount.Data = Partnership_AggregateAmount;
            // Formats the date as yyyyMMdd digits and parses them into an eight-digit integer.
            sqlscha.ContributionDate.Data = int.Parse(sqlcontribution_Partnership.ContributionDate.Data.ToString("yyyyMMdd"));
            sqlscha.Amount.Data = sqlcontribution_Partnership.Amount.Data;

            // For every committee type id other than 1, the transaction code becomes "15", or
            // "15c" for a candidate entity. For type 1, the existing value is kept.
            if (context.global.sqlcommitteeMaster.CommitteeTypeId.Data != 1)
            {
                TransactionCode = "15";
                if (EntityType == "CAN") TransactionCode = "15c";
            }


            string strDescription = "";
            // The description is built from `FECData.sqlcontribution`'s voter. An earmarked
            // contribution uses first and last name, and otherwise only the first name is used.
            if (FECData.sqlcontribution.FlagEarmarkIncoming.Data == true)
                strDescription = "Earmarked contribution-" + FECData.sqlcontribution.sqlvoter.FirstName.Text + " " + FECData.sqlcontribution.sqlvoter.LastName.Text;

            else
                strDescription = "Partnership contribution-" + FECData.sqlcontribution.sqlvoter.FirstName.Text;

            // Text under 40 characters is kept. Otherwise the long prefix is swapped for a short
            // one, and if that is still 40 or more, the text is cut to 38 characters. For example,
            // "Partnership contribution-" (25) plus a 20-character first name gives 45, so the
            // short form "Partnership-" gives 32 and is kept.
            if (strDescription.Length < 40)
            {

            }
            else
            {
                if (FECData.sqlcontribution.FlagEarmarkIncoming.Data == true)
                    strDescription = "Earmarked-" + FECData.sqlcontribution.sqlvoter.FirstName.Text + " " + FECData.sqlcontribution.sqlvoter.LastName.Text;

                else
                    strDescription = "Partnership-" + FECData.sqlcontribution.sqlvoter.FirstName.Text;

                if (strDescription.Length < 40)
                {

                }
                else
                    strDescription = strDescription.Substring(0, 38);

            }

            sqlscha.TransactionDescription.Text = strDescription;

            // Committee-type entities take their filer id and name from the voter, with the
            // organization name read from the voter's `FirstName` field.
            if (EntityType == "CCM" || EntityType == "PAC" || EntityType == "PTY")
            {
                sqlscha.CandidateCommitteeFilerId.Text = sqlcontribution_Partnership.sqlvoter.EntityFilerId.Text;
                sqlscha.CandidateCommitteeName.Text = BuildName_Partnership(90, sqlcontribution_Partnership.sqlvoter.FirstName.Text, "Organization Name");
                // Candidate details are copied only when the voter has a positive `CandidateXid`,
                // and never for "PTY".
                if (sqlcontribution_Partnership.sqlvoter.CandidateXid.Data > 0 && EntityType != "PTY")
                {
                    // `FindFECbyID` returns the filer id, and the name and office fields are then
                    // read from `FECData.sqlcandidate`. This depends on that lookup loading the
                    // matching candidate.
                    sqlscha.CandidateFilerId.Text = FECData.sqlcandidate.FindFECbyID(sqlcontribution_Partnership.sqlvoter.CandidateXid.Data);
                    sqlscha.CandidateLastName.Assign_Truncate(FECData.sqlcandidate.LastName.Text);
                    sqlscha.CandidateFirstName.Assign_Truncate(FECData.sqlcandidate.FirstName.Text);
                    sqlscha.CandidateMiddleName.Assign_Truncate(FECData.sqlcandidate.MiddleName.Text);
                    sqlscha.CandidateTitle.Assign_Truncate(FECData.sqlcandidate.Title.Text);
                    sqlscha.CandidateSuffix.Assign_Truncate(FECData.sqlcandidate.Suffix.Text);

                    sqlscha.CandidateOffice.Text = FECData.sqlcandidate.CandidateOfficeTypeCode.Text;
                    sqlscha.CandidateOfficeState.Text = FECData.sqlcandidate.CandidateOfficeState.Text;
                    // The district is parsed only when non-empty, so a blank district leaves
                    // `CandidateOfficeDistrict` untouched.
                    if (FECData.sqlcandidate.CandidateOfficeDistrict.Text.Length > 0)
                        sqlscha.CandidateOfficeDistrict.Data = int.Parse(FECData.sqlcandidate.CandidateOfficeDistrict.Text);
                }
            }
            else if (EntityType == "CAN")
            {
                // For a candidate entity, the candidate data comes from the committee master and
                // the voter rather than from a candidate lookup.
                sqlscha.CandidateFilerId.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;
                sqlscha.CandidateLastName.Assign_Truncate(sqlcontribution_Partnership.sqlvoter.LastName.Text);
                sqlscha.CandidateFirstName.Assign_Truncate(sqlcontribution_Partnership.sqlvoter.FirstName.Text);
                sqlscha.CandidateMiddleName.Assign_Truncate(sqlcontribution_Partnership.sqlvoter.MiddleName.Text);
                sqlscha.CandidateTitle.Assign_Truncate(sqlcontribution_Partnership.sqlvoter.Title.Text);
                sqlscha.CandidateSuffix.Assign_Truncate(sqlcontribution_Partnership.sqlvoter.Suffix.Text);

                // Only these three office ids map to an office letter. Any other id leaves
                // `FecCandidateOffice` with whatever value it already held.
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

                    default:

                        break;
                }

                sqlscha.CandidateOffice.Text = FecCandidateOffice;
                sqlscha.CandidateOfficeState.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;
                // As above, the district is parsed only when the jurisdiction district text is
                // non-empty.
                if (context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
                    sqlscha.CandidateOfficeDistrict.Data = int.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
            }
            else
            {
            }

            // Conduit fields are always cleared, since a partnership contribution is written
            // without conduit data.
            sqlscha.ConduitName.Text = "";
            sqlscha.ConduitStreet.Text = "";
            sqlscha.ConduitStreet2.Text = "";
            sqlscha.ConduitCity.Text = "";
            sqlscha.ConduitState.Text = "";
            sqlscha.ConduitZipCode.Text = "";

            // Every record from this method is marked as a memo entry, with its memo text trimmed
            // of surrounding whitespace.
            sqlscha.MemoCode.Text = "X";
            sqlscha.MemoText.Text = sqlcontribution_Partnership.MemoText.Text;
            sqlscha.MemoText.Text = sqlscha.MemoText.Text.Trim();
            sqlscha.TransactionId.Text = TranID;
            // Back-reference fields are cleared, so the record carries no link to a parent
            // transaction.
            sqlscha.BackReferenceTransactionId.Text = "";
            sqlscha.BackReferenceScheduleName.Text = "";
            sqlscha.ReferenceToSIorSLSystemCode.Text = "";

            // The contributor type decides which name fields are filled. Types 1, 5 and 6 fill the
            // person-name fields, and types 2, 3, 4, 7 and 8 fill the organization name.
            switch (sqlcontribution_Partnership.sqlvoter.ContributorTypeId.Data)
            {
                case 1:
                case 5:
                case 6:

                    // Each part goes through `BuildName_Partnership` with its own length limit: 30
                    // for last name, 20 for first and middle, and 10 for title and suffix.
                    sqlscha.LastName.Text = BuildName_Partnership(30, sqlcontribution_Partnership.sqlvoter.LastName.Text, "Last Name");
                    sqlscha.FirstName.Text = BuildName_Partnership(20, sqlcontribution_Partnership.sqlvoter.FirstName.Text, "First Name");
                    sqlscha.MiddleName.Text = BuildName_Partnership(20, sqlcontribution_Partnership.sqlvoter.MiddleName.Text, "Middle Name");
                    sqlscha.Title.Text = BuildName_Partnership(10, sqlcontribution_Partnership.sqlvoter.Title.Text, "Title");
                    sqlscha.Suffix.Text = BuildName_Partnership(10, sqlcontribution_Partnership.sqlvoter.Suffix.Text, "Suffix");
                    break;

                case 2:
                case 3:
                case 4:
                case 7:
                case 8:
                    // The organization name is read from the voter's `FirstName` field, with a
                    // limit of 200.
                    sqlscha.OrganizationName.Text = BuildName_Partnership(200, sqlcontribution_Partnership.sqlvoter.FirstName.Text, "Organization Name");

                    break;

                default:

                    // Any unlisted type leaves all name fields unset. The warning includes the
                    // type value, contact id and voter name, so the record can be traced and
                    // corrected.
                    string strMessage = "Error: Contributor type (" + sqlcontribution_Partnership.sqlvoter.ContributorTypeId.Data + ") not set. Please verify voter id. " + sqlcontribution_Partnership.sqlvoter.ContactId.Data + " " + sqlcontribution_Partnership.sqlvoter.FirstName.Text + " " + sqlcontribution_Partnership.sqlvoter.LastName.Text;

                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("ActionNew_SqlTable_Contributions_Partnership", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\TrailBlazer\Source\TrlDesk_GridPanel\TrlDesk_GridPanel_Fec_FM3S_Sch_A.CS", 594), formType, strMessage, sqlcontribution_Partnership.sqlvoter);
                    break;
            }
        }
    }
}
