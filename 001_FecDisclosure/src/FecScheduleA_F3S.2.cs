/*
 * Fills one Schedule A record (SqlScheduleA) from the current contribution, its donor record and
 * the filing committee, for contributions counted after an election. It copies values field by
 * field and calls FecReport.AddWarning for each missing or incomplete value, but it never stops,
 * so a record with gaps is still filled. Before calling it, formType, EntityType, TranID,
 * PostAggregateAmount and the earmark strings strCanName, strCanOffice and strCanState must
 * already hold this contribution's values. It also writes the shared fields formType,
 * TransactionCode, zipcode and FecCandidateOffice, so later code sees what this method left in
 * them.
 */
namespace FecDisclosure
{
    using ExtCore;
    using System;

    public partial class FecScheduleA_F3S : FecScheduleA_Base
    {
        public void GenerateContributions_Post()
        {
            string stscoa = "";
            // The donor's full name, used only to make the warning messages below name the donor.
            string stscoaname = SqlContribution.sqlvoter.LastFirstMiddleName.Text;
            stscoa = SqlContribution.sqlelection.ElectionFECCode.Text;

            // A recount-fund election replaces whatever formType was set earlier with "SA15".
            // Every later warning and the SA11C tests below use the replaced value.
            if (SqlContribution.sqlelection.IsRecountCycleFund.Data == true)
            {
                formType = "SA15";
            }

            SqlScheduleA.FormType.Text = formType;
            SqlScheduleA.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            // A missing committee number gives a warning, not a stop; the record is still built
            // with an empty FecNumber.
            if (SqlScheduleA.FecNumber.Text == "")
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Required Filer Committee Id Number.", context.global.sqlcommitteeMaster);
            }

            SqlScheduleA.EntityType.Text = EntityType;                     // DONOR TYPE

            // An address id of 0 means the donor has no home address linked. The street, city and
            // state reads below still run, and each one that comes back empty adds its own
            // warning.
            if (SqlContribution.sqlvoter.AddressMainHomeId.Data == 0)
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Address: " + stscoaname, SqlContribution.sqlvoter);
            }
            SqlScheduleA.Street.Assign_Truncate(SqlContribution.sqlvoter.sqladdressHome.Street.Text);               // DONOR ADDRESS
            if (SqlScheduleA.Street.Text == "")
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "(warning) Missing Contributor Street1.", SqlContribution.sqlvoter);
            }
            SqlScheduleA.Street2.Assign_Truncate(SqlContribution.sqlvoter.sqladdressHome.Street2.Text);             // DONOR ADDRESS
            SqlScheduleA.City.Assign_Truncate(SqlContribution.sqlvoter.sqladdressHome.City.Text);
            if (SqlScheduleA.City.Text == "")
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "(warning) Missing Contributor City.", SqlContribution.sqlvoter);
            }
            SqlScheduleA.State.Assign_Truncate(SqlContribution.sqlvoter.sqladdressHome.State.Text);
            if (SqlScheduleA.State.Text == "")
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "(warning) Missing Contributor State.", SqlContribution.sqlvoter);
            }

            // Only the first five characters of a longer ZIP are kept, so "123456789" becomes
            // "12345". A ZIP of five characters or fewer is copied unchanged. The result also
            // stays in the shared zipcode field.
            if (SqlContribution.sqlvoter.sqladdressHome.ZipCode.Text.Length > 5)
                zipcode = String.Copy(SqlContribution.sqlvoter.sqladdressHome.ZipCode.Text).Substring(0,5);
            else
                zipcode = SqlContribution.sqlvoter.sqladdressHome.ZipCode.Text;
            SqlScheduleA.ZipCode.Text = zipcode;

            if (SqlScheduleA.ZipCode.Text == "")
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "(warning) Missing Contributor Zip.", SqlContribution.sqlvoter);
            }
            SqlScheduleA.ElectionCode.Text = stscoa;
            // The election code must not be empty, because Substring(0, 1) throws on an empty
            // string. Codes starting with "G" or "P" leave ElectionName blank. Any other first
            // letter looks the name up by the contribution's ElectionId.
            if (stscoa.Substring(0, 1) != "G" && stscoa.Substring(0, 1) != "P")
            {
                SqlScheduleA.ElectionName.Assign_Truncate(SqlElection_Load.GetElectionNamePerformanceMode(SqlContribution.ElectionId.Data));
            }
            else
            {
                SqlScheduleA.ElectionName.Assign_Truncate("");
            }
            // If itemized
            if (PostAggregateAmount > SqlDisc.FECContributionItemizedLevel.Data)
            {
                // For form type SA11C, the employer and occupation warnings are turned off, but
                // the fields are still filled below.
                if ((SqlContribution.sqlvoter.Employer.Text.Length == 0) && (formType != "SA11C"))
                {
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Employer: " + stscoaname, SqlContribution.sqlvoter);

                }
                if ((SqlContribution.sqlvoter.Occupation.Text.Length == 0) && (formType != "SA11C"))
                {
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Occupation: " + stscoaname, SqlContribution.sqlvoter);

                }

                SqlScheduleA.Employer.Text = BuildName(38, SqlContribution.sqlvoter.Employer.Text, "Employer");                                                    // EMPLOYER
                SqlScheduleA.Occupation.Text = BuildName(38, SqlContribution.sqlvoter.Occupation.Text, "Occupation");                                             // OCCUPATION                                   
            }

            // The aggregate written here comes from the contribution's
            // Disclosure_PostElectionAggregate. The itemizing test above uses PostAggregateAmount
            // instead, so the two values can differ.
            SqlScheduleA.AggregateAmount.Data = SqlContribution.Disclosure_PostElectionAggregate.Data;   // AGGREGATE TO DATE (ELECTION)

            // Formatting the date as "yyyyMMdd" and parsing it gives an eight-digit integer: year
            // times 10000, plus month times 100, plus day.
            SqlScheduleA.ContributionDate.Data = int.Parse(SqlContribution.ContributionDate.Data.ToString("yyyyMMdd"));          // date as yyyyMMdd
            SqlScheduleA.Amount.Data = SqlContribution.Amount.Data;

            // When the committee type is 1, TransactionCode keeps whatever value it already had.
            // Otherwise it starts at "15". A CAN entity takes priority over the earmark flag, so
            // an earmarked CAN contribution still gets "15c".
            if (context.global.sqlcommitteeMaster.CommitteeTypeId.Data != 1)                                     // If not a personal fund account
            {
                TransactionCode = "15";
                if (EntityType == "CAN")
                {
                    TransactionCode = "15c";
                }
                else if (SqlContribution.EarmarkGoingOutFlag.Data == true)
                {
                    TransactionCode = "15e";
                }
            }           

            SqlScheduleA.TransactionDescription.Assign_Truncate((SqlContribution.MemoText.Text).Trim());   // TRANSACTION DESCRIPTION

            // Only the entity types listed below fill the candidate fields. For any other
            // EntityType, those fields are left as they were.
            switch (EntityType)
            {
                case "CCM":
                case "PAC":
                case "PTY":
                    // For committee entities, the organization name is read from the donor's
                    // FirstName field.
                    SqlScheduleA.CandidateCommitteeFilerId.Text = SqlContribution.sqlvoter.EntityFilerId.Text; // CANDIDATE NUMBER (PAC or Committee)
                    SqlScheduleA.CandidateCommitteeName.Text = BuildName(90, SqlContribution.sqlvoter.FirstName.Text, "Organization Name");    // CANDIDATE NAME
                    // Candidate details are filled only when the donor record links to a candidate
                    // (CandidateXid > 0), and never for PTY.
                    if (SqlContribution.sqlvoter.CandidateXid.Data > 0 && EntityType != "PTY")
                    {
                        SqlScheduleA.CandidateFilerId.Text = SqlContribution.sqlvoter.sqlcandidate.CandidateFilerId.Text;
                        if (SqlContribution.sqlvoter.sqlcandidate.CandidateFilerId.Text.Trim() == "") { FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, missing candidate (First Name)", SqlContribution.sqlvoter.sqlcandidate); }

                        if (SqlContribution.sqlvoter.sqlcandidate.LastName.Text.Trim() == "") { FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, missing candidate (Last Name)", SqlContribution.sqlvoter.sqlcandidate); }
                        SqlScheduleA.CandidateLastName.Assign_Truncate(SqlContribution.sqlvoter.sqlcandidate.LastName.Text);
                        SqlScheduleA.CandidateFirstName.Assign_Truncate(SqlContribution.sqlvoter.sqlcandidate.FirstName.Text);
                        SqlScheduleA.CandidateMiddleName.Assign_Truncate(SqlContribution.sqlvoter.sqlcandidate.MiddleName.Text);
                        SqlScheduleA.CandidateTitle.Assign_Truncate(SqlContribution.sqlvoter.sqlcandidate.Title.Text);
                        SqlScheduleA.CandidateSuffix.Assign_Truncate(SqlContribution.sqlvoter.sqlcandidate.Suffix.Text);
                        SqlScheduleA.CandidateOffice.Text = SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text;
                        SqlScheduleA.CandidateOfficeState.Text = SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeState.Text;
                        if (SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text.Trim() == "") { FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, missing candidate (Office District)", SqlContribution.sqlvoter.sqlcandidate); }
                        // The district text must hold digits whenever it is not empty, because
                        // int.Parse throws otherwise. An empty district leaves
                        // CandidateOfficeDistrict untouched.
                        if (SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text.Length > 0)
                        {
                            SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse(SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text);
                        }
                    }

                    break;
                case "CAN":                                                                                                                 // we donated to our candidate, so the candidate is our committee's candidates_candidate_id
                    // For CAN, the candidate's filer id, office, state and district come from the
                    // filing committee's own settings. The candidate's name comes from the donor
                    // record.
                    if (context.global.sqlcommitteeMaster.CandidateFECNumber.Text.Trim() == "")
                    {
                        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, Missing your committees candidate (FEC Filer Id)", context.global.sqlcommitteeMaster);
                    }

                    SqlScheduleA.CandidateFilerId.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;

                    if (SqlContribution.sqlvoter.LastName.Text.Trim() == "")
                    {
                        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, Missing donor candidate last name.", SqlContribution.sqlvoter);
                    }
                    SqlScheduleA.CandidateLastName.Assign_Truncate(SqlContribution.sqlvoter.LastName.Text);
                    SqlScheduleA.CandidateFirstName.Assign_Truncate(SqlContribution.sqlvoter.FirstName.Text);
                    SqlScheduleA.CandidateMiddleName.Assign_Truncate(SqlContribution.sqlvoter.MiddleName.Text);
                    SqlScheduleA.CandidateTitle.Assign_Truncate(SqlContribution.sqlvoter.Title.Text);
                    SqlScheduleA.CandidateSuffix.Assign_Truncate(SqlContribution.sqlvoter.Suffix.Text);
                    // This maps the committee's office id to a one-letter office code. Only the
                    // three listed ids set FecCandidateOffice. Any other id leaves the value it
                    // already had, so the empty-office warning fires only if that value was "".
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
                        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, Missing donor candidate office.", context.global.sqlcommitteeMaster);
                    }

                    SqlScheduleA.CandidateOffice.Text = FecCandidateOffice;

                    if (context.global.sqlcommitteeMaster.JurisdictionState.Text.Trim() == "")
                    {
                        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, Missing donor candidate jurisdiction state.", context.global.sqlcommitteeMaster);
                    }
                    SqlScheduleA.CandidateOfficeState.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;
                    // As with the donor-candidate district, the jurisdiction text must be numeric
                    // when it is not empty, because int.Parse throws otherwise.
                    if (context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
                    {
                        SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
                    }
                    break;
            }

            // The conduit, memo code and back-reference fields are cleared on every call, so no
            // value left from a previous record carries over into this one.
            SqlScheduleA.ConduitName.Text = "";
            SqlScheduleA.ConduitStreet.Text = "";
            SqlScheduleA.ConduitStreet2.Text = "";
            SqlScheduleA.ConduitCity.Text = "";
            SqlScheduleA.ConduitState.Text = "";
            SqlScheduleA.ConduitZipCode.Text = "";
            SqlScheduleA.MemoCode.Text = "";
            // The memo starts from the non-monetary description. Payment method 4 puts "In-Kind
            // Received " in front of it. Each flag below then adds its word, with a single space
            // before it if text is already present. For example, an empty description with
            // Redesignated and Reattribution set gives "Redesignated Reattribution".
            SqlScheduleA.MemoText.Text = SqlContribution.NonMonetaryDescription.Text;
            if (SqlContribution.PaymentMethodId.Data == 4)                                            // IN-KIND
            {
                SqlScheduleA.MemoText.Text = "In-Kind Received " + SqlContribution.NonMonetaryDescription.Text;
            }
            // The flags are checked in a fixed order, and each true flag sets MemoCode to "X".
            // Swapping the blocks changes the word order in MemoText.
            if (SqlContribution.Redesignated.Data == true)
            {
                SqlScheduleA.MemoCode.Text = "X";
                if (SqlScheduleA.MemoText.Text.Length > 0) { SqlScheduleA.MemoText.Text += " "; }
                SqlScheduleA.MemoText.Text += "Redesignated";
            }
            if (SqlContribution.Redesignation.Data == true)
            {
                SqlScheduleA.MemoCode.Text = "X";
                if (SqlScheduleA.MemoText.Text.Length > 0) { SqlScheduleA.MemoText.Text += " "; }
                SqlScheduleA.MemoText.Text += "Redesignation";
            }
            if (SqlContribution.Reattribution.Data == true)
            {
                SqlScheduleA.MemoCode.Text = "X";
                if (SqlScheduleA.MemoText.Text.Length > 0) { SqlScheduleA.MemoText.Text += " "; }
                SqlScheduleA.MemoText.Text += "Reattribution";
            }
            if (SqlContribution.Reattributed.Data == true)
            {
                SqlScheduleA.MemoCode.Text = "X";
                if (SqlScheduleA.MemoText.Text.Length > 0) { SqlScheduleA.MemoText.Text += " "; }
                SqlScheduleA.MemoText.Text += "Reattributed";
            }

            if (SqlContribution.ExemptLegalServiceFlag.Data == true)
            {
                SqlScheduleA.MemoCode.Text = "X";
                if (SqlScheduleA.MemoText.Text.Length > 0) { SqlScheduleA.MemoText.Text += " "; }
                SqlScheduleA.MemoText.Text += "MEMO EXEMPT Exempt Legal/Accounting";
            }
            // The earmark block runs last, and it sets MemoCode from the pass-through flag alone.
            // A non-pass-through earmark therefore clears an "X" set by any flag above. Its text
            // comes from the strCan fields, which must be filled beforehand.
            if (SqlContribution.EarmarkGoingOutFlag.Data == true)                                       // EARMARK GOING OUT
            {
                if (SqlContribution.EarmarkGoingOutPassThroughFlag.Data == true)
                {
                    SqlScheduleA.MemoCode.Text = "X";
                }
                else { SqlScheduleA.MemoCode.Text = ""; }
                if (SqlScheduleA.MemoText.Text.Length > 0) { SqlScheduleA.MemoText.Text += " "; }
                SqlScheduleA.MemoText.Text += "Earmarked for " + strCanName + ", " + strCanOffice + ", " + strCanState;            
            }
            // This trim removes the trailing space left by "In-Kind Received " when the
            // description is empty and no flag added text.
            SqlScheduleA.MemoText.Text = SqlScheduleA.MemoText.Text.Trim();

            SqlScheduleA.TransactionId.Text = TranID;
            SqlScheduleA.BackReferenceTransactionId.Text = "";                                        // FEC transaction ID that we're referencing
            SqlScheduleA.BackReferenceScheduleName.Text = "";
            SqlScheduleA.ReferenceToSIorSLSystemCode.Text = "";

            // The donor's name fields are chosen by ContributorTypeId, not by EntityType.
            // Individual-like types fill the separate person-name parts. Organization types put
            // the donor's FirstName into OrganizationName, and for them the person-name fields are
            // not set here.
            switch (SqlContribution.sqlvoter.ContributorTypeId.Data)
            {
                case 1:                             // Individual
                case 5:                             // Lobbyist
                case 6:                             // T-Pac            
                    SqlScheduleA.LastName.Text = BuildName(30, SqlContribution.sqlvoter.LastName.Text, "Last Name");                                   // DONOR LAST NAME
                    SqlScheduleA.FirstName.Text = BuildName(20, SqlContribution.sqlvoter.FirstName.Text, "First Name");                             // DONOR FIRST NAME
                    SqlScheduleA.MiddleName.Text = BuildName(20, SqlContribution.sqlvoter.MiddleName.Text, "Middle Name");                              // DONOR MIDDLE NAME
                    SqlScheduleA.Title.Text = BuildName(10, SqlContribution.sqlvoter.Title.Text, "Title");
                    SqlScheduleA.Suffix.Text = BuildName(10, SqlContribution.sqlvoter.Suffix.Text, "Suffix");
                    break;

                case 2:                             // Committee
                case 3:                             // Party Committee
                case 4:                             // Political Action Committee
                case 7:                             // Pass-Through
                case 8:                             // Vendor                        
                case 20:                            // Corporation
                    SqlScheduleA.OrganizationName.Text = BuildName(200, SqlContribution.sqlvoter.FirstName.Text, "Organization Name");              // DONOR ORGANIZATION 
                    break;

                default:
                    // Any unlisted type id, including 0, fills no name fields. It adds one warning
                    // with the contact id and name so the donor can be found and corrected.
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Error: Contributor type ID not set. Please verify voter " + SqlContribution.sqlvoter.ContactId.Data.ToString() + " " + SqlContribution.sqlvoter.FirstName.Text + " " + SqlContribution.sqlvoter.LastName.Text, SqlContribution.sqlvoter);
                    break;
            }
        }
    }
}
