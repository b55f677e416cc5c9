/*
 * Builds Schedule A rows for a Form 3S disclosure from contribution records held by the shared
 * context. Generate reads the report's election date, runs the Get_ collectors in a fixed order
 * and then gives every row in SqlScheduleA's table a negative identity by its position.
 * GenerateSwitch sends the current formType to one row builder, and each builder writes the
 * columns of SqlScheduleA. The two builders shown here read state the caller sets first:
 * sqlcontribution_OriginalRE or sqlcontribution_Partnership, the matching aggregate field and the
 * parent form type. Each builder also rewrites formType itself, so a later GenerateSwitch call
 * sees the form type the last builder chose.
 */
using ExtCore;
using System;
using TrlCore;

namespace FecDisclosure
{
    public partial class FecScheduleA_F3S : FecScheduleA_Base
    {
        /// <summary>
        /// Picks between the pre and post contribution builders for the SA11 form types in
        /// GenerateSwitch; a bool defaults to false, so the post builder runs unless this is set.
        /// </summary>
        private bool flgPreGeneral { get; set; }

        //variables
        private decimal AggregateAmountOriginalRe { get; set; }
        private decimal OffsetAmount { get; set; }
        /// <summary>
        /// Written to the AggregateAmount column of partnership rows, but the itemization test in
        /// GenerateContributions_Partnership reads the inherited AggregateAmount instead.
        /// </summary>
        private decimal Partnership_AggregateAmount { get; set; }
        private decimal PostAggregateAmount { get; set; }
        private int LastvoterId { get; set; }
        private DateTime dtElection { get; set; }
        private DateTime OffsetDate { get; set; }
        /// <summary>
        /// Written to the EntityType column of the original/RE memo row, while the candidate and
        /// committee branches of that builder test the inherited EntityType.
        /// </summary>
        private string EntityTypeOriginalRE { get; set; }
        private string formTypeSaved { get; set; }
        private string OffsetMemo { get; set; }
        private string strcity { get; set; }
        /// <summary>
        /// Parent form type for the original/RE memo row; an empty string makes the builder fall
        /// back to SA11Ai.
        /// </summary>
        private string strOriginalREFormType { get; set; }
        private string strstate { get; set; }
        /// <summary>
        /// Defaults to true, so SA12 rows take the transferer path unless a caller clears this.
        /// </summary>
        private bool boolTransferer { get; set; } = true;
        /// <summary>
        /// Starts empty, so partnership rows use SA11Ai until a caller supplies a parent form type.
        /// </summary>
        private string strParentFormType { get; set; } = "";

        /// <summary>
        /// Must be assigned before GenerateContributions_Partnership runs; that method reads its
        /// sqlvoter, sqlelection and amounts without null checks.
        /// </summary>
        public TrlCore_SqlTable_Contribution sqlcontribution_Partnership { get; set; }
        /// <summary>
        /// Must be assigned before GenerateContributions_OriginalMemo runs, for the same reason as
        /// sqlcontribution_Partnership.
        /// </summary>
        public TrlCore_SqlTable_Contribution sqlcontribution_OriginalRE { get; set; }

        /// <summary>
        /// Calls GetLogonCommittee on the shared global object during construction, before any row
        /// is built; the builders later read context.global.sqlcommitteeMaster for the filer
        /// number, committee type, candidate number and jurisdiction.
        /// </summary>
        public FecScheduleA_F3S(TrlCore_Context context, FecForm3S_Base fecform3s) : base(context, fecform3s)
        {
            context.global.GetLogonCommittee();
        }

        /// <summary>
        /// The collectors run in this order, so their rows sit in the table in this order, and the
        /// numbering loop that follows depends on that position.
        /// </summary>
        public override void Generate()
        {
            //election
            dtElection = TrlCore_SqlTable_Election.GetElectionDateStatic(context, SqlDisc.ElectionId.Data);
            // Keeps only the calendar date of the election so any time-of-day part stored with it
            // is dropped.
            dtElection = dtElection.Date;
            Get_Contributions();
            Get_Loans();
            Get_TransfersFromOtherCommittees();
            Get_Other();
            Get_Offsets();

            // Numbers rows by table position after all the collectors have finished: the first row
            // gets -1, the second -2, the fifth -5.
            for (int i = 0; i < SqlScheduleA.dtable.Rows.Count; i++)
            {
                var row = SqlScheduleA.dtable.Rows[i];
                SqlScheduleA.SAIdentity.SetData(row, -((i + 1)));
            }
        }

        /// <summary>
        /// Dispatches on the inherited formType; SA11Ai, SA11B, SA11C and SA11D share one pair of
        /// builders, SA13a and SA13b share one, and any unlisted value, including the special
        /// PARTNERSHIP and ORIGINALMEMO values, falls to a case that writes nothing unless it is
        /// named here.
        /// </summary>
        public void GenerateSwitch()
        {
            switch (formType)
            {
                case "SA11Ai":
                case "SA11B":
                case "SA11C":
                case "SA11D":
                    // flgPreGeneral alone decides the builder for the four SA11 types; the form
                    // type itself is not checked again here.
                    if (flgPreGeneral)
                    {
                        GenerateContributions_Pre();
                    }
                    else
                    {
                        GenerateContributions_Post();
                    }
                    break;
                case "SA12":
                    if (boolTransferer)
                    {
                        Generate_Transfers_Transferer();
                    }
                    else
                    {
                        Generate_Transfers_Contributor();
                    }
                    break;
                case "SA13a":
                case "SA13b":
                    GenerateLoans();
                    break;
                case "SA14R":
                    GenerateOffsets_R();
                    break;
                case "SA14E":
                    GenerateOffsets_E();
                    break;
                case "SA15":
                    GenerateOther();
                    break;
                case "PARTNERSHIP":
                    GenerateContributions_Partnership();
                    break;
                case "ORIGINALMEMO":
                    GenerateContributions_OriginalMemo();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Fills one SqlScheduleA row as a memo entry (MemoCode X) for the original contribution
        /// behind a reattribution or redesignation. It reads the donor, address, amount and date
        /// from sqlcontribution_OriginalRE, the aggregate from AggregateAmountOriginalRe and
        /// candidate details from SqlCandidate or the committee master. Missing employer,
        /// occupation or candidate data adds warnings but does not stop the row.
        /// </summary>
        public void GenerateContributions_OriginalMemo()
        {
            string electioncode = "";

            //parentformtype
            if (strOriginalREFormType == "")
            {
                // An empty parent form type becomes SA11Ai; any other value is used as given.
                formType = "SA11Ai";
            }
            else
            {
                formType = strOriginalREFormType;
            }

            string memotext = "";
            // Runs after the parent form type is chosen, so a recount-cycle election always turns
            // the row into SA15, whatever the parent type was.
            if (sqlcontribution_OriginalRE.sqlelection.IsRecountCycleFund.Data == true)
            {
                formType = "SA15";
            }

            SqlScheduleA.FormType.Text = formType;

            SqlScheduleA.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            SqlScheduleA.EntityType.Text = EntityTypeOriginalRE;

            SqlScheduleA.Street.Assign_Truncate(sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.Street.Text);
            SqlScheduleA.Street2.Assign_Truncate(sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.Street2.Text);
            SqlScheduleA.City.Assign_Truncate(sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.City.Text);
            SqlScheduleA.State.Text = sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.State.Text;

            // Keeps only the first five characters of a longer ZIP, so a nine-digit ZIP+4 keeps
            // its first five digits; five characters or fewer are stored unchanged.
            if (sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.ZipCode.Text.Length > 5)
            {
                zipcode = sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.ZipCode.Text.Substring(0, 5);
            }
            else
            {
                zipcode = sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.ZipCode.Text;
            }

            SqlScheduleA.ZipCode.Text = zipcode;

            // One lookup returns both the election code (Item1) and the election name (Item2).
            var electionCodeAndNameTuple = SqlElection_Load.GetElectionCodeAndNamePerformanceMode(sqlcontribution_OriginalRE.ElectionId.Data);

            electioncode = electionCodeAndNameTuple.Item1;
            string electionname = electionCodeAndNameTuple.Item2;

            SqlScheduleA.ElectionCode.Text = electioncode;

            // electioncode must hold at least one character for Substring(0, 1). Codes that start
            // with G or P get a blank election name; every other code gets the name from the
            // lookup.
            if (electioncode.Substring(0, 1) != "G" && electioncode.Substring(0, 1) != "P")
            {
                SqlScheduleA.ElectionName.Assign_Truncate(electionname);
            }
            else
            {
                SqlScheduleA.ElectionName.Assign_Truncate("");
            }

            // Strictly above the itemized level, employer and occupation are filled, and a warning
            // is added for each one that is empty unless the row is SA11C.
            if (AggregateAmountOriginalRe > SqlDisc.FECContributionItemizedLevel.Data)
            {
                // any original/RE Memo type contributions are exempt from employer/occupation
                // but we need to display a warning here anyway
                if (sqlcontribution_OriginalRE.sqlvoter.Employer.Text.Length == 0 && formType != "SA11C")
                {
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Employer: " + sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(), sqlcontribution_OriginalRE.sqlvoter);
                }
                if (sqlcontribution_OriginalRE.sqlvoter.Occupation.Text.Length == 0 && formType != "SA11C")
                {
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Occupation: " + sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(), sqlcontribution_OriginalRE.sqlvoter);
                }
                SqlScheduleA.Employer.Text = BuildName_OriginalMemo(38, sqlcontribution_OriginalRE.sqlvoter.Employer.Text, "Employer");
                SqlScheduleA.Occupation.Text = BuildName_OriginalMemo(38, sqlcontribution_OriginalRE.sqlvoter.Occupation.Text, "Occupation");
            }
            else if (sqlcontribution_OriginalRE.Reattributed.Data == true || sqlcontribution_OriginalRE.Redesignated.Data == true || sqlcontribution_OriginalRE.Amount.Data < 0)
            {
                // Reached only when the aggregate is at or below the itemized level and the
                // contribution is reattributed, redesignated or negative; the test adds the amount
                // back first. With a level of 200, an aggregate of 150 and an amount of -60, 150 -
                // (-60) = 210, which is at least 200, so employer and occupation are written. An
                // aggregate exactly equal to the level fails the first test but can pass this one.
                if ((AggregateAmountOriginalRe - sqlcontribution_OriginalRE.Amount.Data) >= SqlDisc.FECContributionItemizedLevel.Data)
                {
                    if (sqlcontribution_OriginalRE.sqlvoter.Employer.Text.Length == 0 && formType != "SA11C")
                    {
                        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Employer: " + sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(), sqlcontribution_OriginalRE.sqlvoter);
                    }
                    if (sqlcontribution_OriginalRE.sqlvoter.Occupation.Text.Length == 0 && formType != "SA11C")
                    {
                        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Occupation: " + sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(), sqlcontribution_OriginalRE.sqlvoter);
                    }
                    SqlScheduleA.Employer.Text = BuildName_OriginalMemo(38, sqlcontribution_OriginalRE.sqlvoter.Employer.Text, "Employer");
                    SqlScheduleA.Occupation.Text = BuildName_OriginalMemo(38, sqlcontribution_OriginalRE.sqlvoter.Occupation.Text, "Occupation");
                }
            }

            // The aggregate comes from AggregateAmountOriginalRe, set by the caller. The
            // contribution date is then stored as an eight-digit yyyyMMdd integer.
            SqlScheduleA.AggregateAmount.Data = AggregateAmountOriginalRe;

            //date
            SqlScheduleA.ContributionDate.Data = int.Parse(sqlcontribution_OriginalRE.ContributionDate.Data.ToString("yyyyMMdd"));

            SqlScheduleA.Amount.Data = sqlcontribution_OriginalRE.Amount.Data;

            // For any committee type other than 1, TransactionCode becomes 15, or 15c when the
            // inherited EntityType is CAN; type 1 leaves TransactionCode as it was.
            if (context.global.sqlcommitteeMaster.CommitteeTypeId.Data != 1) //Candidate
            {
                TransactionCode = "15";
                if (EntityType == "CAN") { TransactionCode = "15c"; }
            }
            // The description reads the flags of SqlContribution, not of
            // sqlcontribution_OriginalRE. Reattributed wins when both flags are set, and neither
            // flag leaves the description empty.
            if (SqlContribution.Reattributed.Data == true)
            {
                memotext = "See previous rpt, Reattributed";
            }
            else if (SqlContribution.Redesignated.Data == true)
            {
                memotext = "See previous rpt, Redesignated";
            }

            SqlScheduleA.TransactionDescription.Text = memotext;

            // Branches on the inherited EntityType, not on EntityTypeOriginalRE.
            if (EntityType == "CCM" || EntityType == "PAC" || EntityType == "PTY")
            {
                SqlScheduleA.CandidateCommitteeFilerId.Text = sqlcontribution_OriginalRE.sqlvoter.EntityFilerId.Text;
                //part of the voter data sent with the electronic report (nice touch).
                SqlScheduleA.CandidateCommitteeName.Text = BuildName_OriginalMemo(90, sqlcontribution_OriginalRE.sqlvoter.FirstName.Text, "Organization Name");
                // The candidate lookup runs only for a positive CandidateXid and never for party
                // (PTY) entities. The name and office fields that follow are read from
                // SqlCandidate after FindFECbyID, so they reflect whatever record SqlCandidate
                // holds after that call.
                if (sqlcontribution_OriginalRE.sqlvoter.CandidateXid.Data > 0 && EntityType != "PTY")
                {
                    SqlScheduleA.CandidateFilerId.Text = SqlCandidate.FindFECbyID(sqlcontribution_OriginalRE.sqlvoter.CandidateXid.Data);
                    SqlScheduleA.CandidateLastName.Assign_Truncate(SqlCandidate.LastName.Text);
                    SqlScheduleA.CandidateFirstName.Assign_Truncate(SqlCandidate.FirstName.Text);
                    SqlScheduleA.CandidateMiddleName.Assign_Truncate(SqlCandidate.MiddleName.Text);
                    SqlScheduleA.CandidateTitle.Assign_Truncate(SqlCandidate.Title.Text);
                    SqlScheduleA.CandidateSuffix.Assign_Truncate(SqlCandidate.Suffix.Text);
                    SqlScheduleA.CandidateOffice.Text = SqlCandidate.CandidateOfficeTypeCode.Text;
                    SqlScheduleA.CandidateOfficeState.Text = SqlCandidate.CandidateOfficeState.Text;
                    if (SqlCandidate.CandidateOfficeDistrict.Text.Length > 0)
                    {
                        // Parsed only when the district text is non-empty; int.Parse still throws
                        // on text that is not a whole number.
                        SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse(SqlCandidate.CandidateOfficeDistrict.Text);
                    }
                }
            }
            else if (EntityType == "CAN")
            {
                // For a candidate donor, the filer id, office state and district come from this
                // committee's own master record, while the names come from the donor's voter
                // record; each missing piece adds a warning, and the row is still written.
                if (context.global.sqlcommitteeMaster.CandidateFECNumber.Text.Trim() == "")
                {
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, Missing your committees candidate (FEC Filer Id)", context.global.sqlcommitteeMaster);
                }
                SqlScheduleA.CandidateFilerId.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;

                if (sqlcontribution_OriginalRE.sqlvoter.LastName.Text.Trim() == "")
                {
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, Missing donor candidate last name.", sqlcontribution_OriginalRE.sqlvoter);
                }
                SqlScheduleA.CandidateLastName.Assign_Truncate(sqlcontribution_OriginalRE.sqlvoter.LastName.Text);
                if (sqlcontribution_OriginalRE.sqlvoter.FirstName.Text.Trim() == "")
                {
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, Missing donor candidate first name.", sqlcontribution_OriginalRE.sqlvoter);
                }
                SqlScheduleA.CandidateFirstName.Assign_Truncate(sqlcontribution_OriginalRE.sqlvoter.FirstName.Text);
                SqlScheduleA.CandidateMiddleName.Assign_Truncate(sqlcontribution_OriginalRE.sqlvoter.MiddleName.Text);
                SqlScheduleA.CandidateTitle.Assign_Truncate(sqlcontribution_OriginalRE.sqlvoter.Title.Text);
                SqlScheduleA.CandidateSuffix.Assign_Truncate(sqlcontribution_OriginalRE.sqlvoter.Suffix.Text);

                //fecCandidateOffice
                if (context.global.sqlcommitteeMaster.OfficeSought.Data == 10518) //Senate
                {
                    FecCandidateOffice = "S";
                }
                else if (context.global.sqlcommitteeMaster.OfficeSought.Data == 10519) //House
                {
                    FecCandidateOffice = "H";
                }
                else if (context.global.sqlcommitteeMaster.OfficeSought.Data == 10526) //Presidential
                {
                    FecCandidateOffice = "P";
                }
                if (FecCandidateOffice == "")
                {
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, Missing donor candidate office.", context.global.sqlcommitteeMaster);
                }

                SqlScheduleA.CandidateOffice.Text = FecCandidateOffice;
                SqlScheduleA.CandidateOfficeState.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;

                // JurisdictionCD is parsed only when non-empty; int.Parse still throws on
                // non-numeric text.
                if (context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
                {
                    SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
                }
            }

            // Conduit columns are always blanked, and memo code X marks the row as a memo entry.
            // The memo text is copied from the original contribution and then trimmed.
            SqlScheduleA.ConduitName.Text = "";
            SqlScheduleA.ConduitStreet.Text = "";
            SqlScheduleA.ConduitStreet2.Text = "";
            SqlScheduleA.ConduitCity.Text = "";
            SqlScheduleA.ConduitState.Text = "";
            SqlScheduleA.ConduitZipCode.Text = "";
            SqlScheduleA.MemoCode.Text = "X";
            SqlScheduleA.MemoText.Text = sqlcontribution_OriginalRE.MemoText.Text;
            SqlScheduleA.MemoText.Text = SqlScheduleA.MemoText.Text.Trim();

            // The transaction id comes from the inherited TranID, and the back-reference columns
            // that follow are left blank.
            SqlScheduleA.TransactionId.Text = TranID;

            SqlScheduleA.BackReferenceTransactionId.Text = "";
            SqlScheduleA.BackReferenceScheduleName.Text = "";
            SqlScheduleA.ReferenceToSIorSLSystemCode.Text = "";

            //Varies

            switch (sqlcontribution_OriginalRE.sqlvoter.ContributorTypeId.Data)
            {
                // Types 1, 5 and 6 fill the personal name columns with widths 30, 20, 20, 10 and
                // 10. Types 2, 3, 4, 7 and 8 put the voter's FirstName into OrganizationName with
                // width 200. Any other type only adds a warning, so the row has no name.
                case 1: //Individual
                case 5: //Party Unit
                case 6: //Political Action Committee
                    SqlScheduleA.LastName.Text = BuildName_OriginalMemo(30, sqlcontribution_OriginalRE.sqlvoter.LastName.Text, "Last Name");

                    SqlScheduleA.FirstName.Text = BuildName_OriginalMemo(20, sqlcontribution_OriginalRE.sqlvoter.FirstName.Text, "First Name");
                    SqlScheduleA.MiddleName.Text = BuildName_OriginalMemo(20, sqlcontribution_OriginalRE.sqlvoter.MiddleName.Text, "Middle Name");
                    SqlScheduleA.Title.Text = BuildName_OriginalMemo(10, sqlcontribution_OriginalRE.sqlvoter.Title.Text, "Title");
                    SqlScheduleA.Suffix.Text = BuildName_OriginalMemo(10, sqlcontribution_OriginalRE.sqlvoter.Suffix.Text, "Suffix");
                    break;
                case 2: //Business
                case 3: //Labor Union
                case 4: //Non Profit Organization
                case 7: //Campaign Committee
                case 8: //Other Committees
                    SqlScheduleA.OrganizationName.Text = BuildName_OriginalMemo(200, sqlcontribution_OriginalRE.sqlvoter.FirstName.Text, "Organization Name");
                    break;
                default:
                    // The warning carries the unknown type id, the contact id and the voter's
                    // first and last names, so the record can be found and corrected.
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Error: Contributor type (" + sqlcontribution_OriginalRE.sqlvoter.ContributorTypeId.Data.ToString() + ")" + " not set" + "\n" + "Please verify voter id. " + sqlcontribution_OriginalRE.sqlvoter.ContactId.Data.ToString() + " " + sqlcontribution_OriginalRE.sqlvoter.FirstName.Text + " " + sqlcontribution_OriginalRE.sqlvoter.LastName.Text, sqlcontribution_OriginalRE.sqlvoter);
                    break;
            }
        }

        //generateContributions_Partnership
        public void GenerateContributions_Partnership()
        {
            // Fills one SqlScheduleA memo row (MemoCode X) for a partnership or earmarked
            // contribution, taking the donor and amounts from sqlcontribution_Partnership and the
            // description from SqlContribution. The form type, address, election and candidate
            // handling follow GenerateContributions_OriginalMemo, but the itemization test reads
            // AggregateAmount and the candidate branch adds no warnings.
            string electioncode = "";

            //parentformtype
            if (strParentFormType == "")
            {
                formType = "SA11Ai";
            }
            else
            {
                formType = strParentFormType;
            }

            // Applied after the parent form type is chosen, so a recount-cycle election always
            // gives SA15.
            if (sqlcontribution_Partnership.sqlelection.IsRecountCycleFund.Data == true)
            {
                formType = "SA15";
            }

            SqlScheduleA.FormType.Text = formType;

            SqlScheduleA.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            SqlScheduleA.EntityType.Text = EntityType;

            // The street lines are assigned directly, while the city goes through Assign_Truncate.
            SqlScheduleA.Street.Text = sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street.Text;
            SqlScheduleA.Street2.Text = sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street2.Text;
            SqlScheduleA.City.Assign_Truncate(sqlcontribution_Partnership.sqlvoter.sqladdressHome.City.Text);
            SqlScheduleA.State.Text = sqlcontribution_Partnership.sqlvoter.sqladdressHome.State.Text;

            // A ZIP longer than five characters is cut to its first five; a shorter one is kept as
            // is.
            if (sqlcontribution_Partnership.sqlvoter.sqladdressHome.ZipCode.Text.Length > 5)
            {
                zipcode = sqlcontribution_Partnership.sqlvoter.sqladdressHome.ZipCode.Text.Substring(0, 5);
            }
            else
            {
                zipcode = sqlcontribution_Partnership.sqlvoter.sqladdressHome.ZipCode.Text;
            }

            SqlScheduleA.ZipCode.Text = zipcode;

            // The ElectionCode column uses the partnership contribution's election, but the G/P
            // test below uses the code of SqlContribution's election. The name written in the
            // else-free branch comes from the partnership election again.
            SqlScheduleA.ElectionCode.Text = SqlElection_Load.GetElectionCodePerformanceMode(sqlcontribution_Partnership.ElectionId.Data);
            electioncode = SqlElection_Load.GetElectionCodePerformanceMode(SqlContribution.ElectionId.Data);

            // The code from SqlContribution's election must be non-empty for Substring(0, 1);
            // codes starting with G or P give a blank election name.
            if (electioncode.Substring(0, 1) != "G" && electioncode.Substring(0, 1) != "P")
            {
                SqlScheduleA.ElectionName.Assign_Truncate(SqlElection_Load.GetElectionNamePerformanceMode(sqlcontribution_Partnership.ElectionId.Data));
            }
            else
            {
                SqlScheduleA.ElectionName.Assign_Truncate("");
            }

            // Above the itemized level, employer and occupation are copied with no missing-value
            // warnings. The else branch warns (except for SA11C) and uses GetFirstLast for the
            // donor name.
            if (AggregateAmount > SqlDisc.FECContributionItemizedLevel.Data)
            {
                SqlScheduleA.Employer.Text = BuildName_Partnership(38, sqlcontribution_Partnership.sqlvoter.Employer.Text, "Employer");
                SqlScheduleA.Occupation.Text = BuildName_Partnership(38, sqlcontribution_Partnership.sqlvoter.Occupation.Text, "Occupation");
            }
            else if (sqlcontribution_Partnership.Reattributed.Data == true || sqlcontribution_Partnership.Redesignated.Data == true || sqlcontribution_Partnership.Amount.Data < 0)
            {
                // Adds a negative or re-assigned amount back before comparing: with a level of
                // 200, an aggregate of 180 and an amount of -30, 180 - (-30) = 210, so the fields
                // are written.
                if ((AggregateAmount - sqlcontribution_Partnership.Amount.Data) >= SqlDisc.FECContributionItemizedLevel.Data)
                {
                    if (sqlcontribution_Partnership.sqlvoter.Employer.Text.Length == 0 && formType != "SA11C")
                    {
                        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Employer: " + sqlcontribution_Partnership.sqlvoter.GetFirstLast(), sqlcontribution_Partnership.sqlvoter);
                    }
                    if (sqlcontribution_Partnership.sqlvoter.Occupation.Text.Length == 0 && formType != "SA11C")
                    {
                        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Occupation: " + sqlcontribution_Partnership.sqlvoter.GetFirstLast(), sqlcontribution_Partnership.sqlvoter);
                    }
                    SqlScheduleA.Employer.Text = BuildName_Partnership(38, sqlcontribution_Partnership.sqlvoter.Employer.Text, "Employer");
                    SqlScheduleA.Occupation.Text = BuildName_Partnership(38, sqlcontribution_Partnership.sqlvoter.Occupation.Text, "Occupation");
                }
            }

            // The reported aggregate is Partnership_AggregateAmount, a value separate from the one
            // the threshold test above uses.
            SqlScheduleA.AggregateAmount.Data = Partnership_AggregateAmount;

            //date
            SqlScheduleA.ContributionDate.Data = int.Parse(sqlcontribution_Partnership.ContributionDate.Data.ToString("yyyyMMdd"));

            SqlScheduleA.Amount.Data = sqlcontribution_Partnership.Amount.Data;

            // Same rule as the memo builder: any committee type other than 1 gets code 15, or 15c
            // for a CAN entity.
            if (context.global.sqlcommitteeMaster.CommitteeTypeId.Data != 1) //Candidate
            {
                TransactionCode = "15";
                if (EntityType == "CAN") { TransactionCode = "15c"; }
            }

            // Builds the description from SqlContribution's voter. Earmarked: prefix plus first
            // and last name. Otherwise: prefix plus first name only.
            string strtransactiondescription = "";
            if (SqlContribution.FlagEarmarkIncoming.Data == true)
            {
                strtransactiondescription = "Earmarked contribution-" + SqlContribution.sqlvoter.FirstName.Text + " " + SqlContribution.sqlvoter.LastName.Text;
            }
            else
            {
                strtransactiondescription = "Partnership contribution-" + SqlContribution.sqlvoter.FirstName.Text;
            }
            // At 40 characters or more, a shorter prefix is tried, then the result is cut to 38.
            // "Partnership contribution-" is 25 characters, so a 30-character name gives 55;
            // "Partnership-" (12) gives 42, still at least 40, so the first 38 characters are
            // kept.
            if (strtransactiondescription.Length >= 40)
            {
                if (SqlContribution.FlagEarmarkIncoming.Data == true)
                {
                    strtransactiondescription = "Earmarked-" + SqlContribution.sqlvoter.FirstName.Text + " " + SqlContribution.sqlvoter.LastName.Text;
                }
                else
                {
                    strtransactiondescription = "Partnership-" + SqlContribution.sqlvoter.FirstName.Text;
                }

                if (strtransactiondescription.Length >= 40)
                {
                    strtransactiondescription = strtransactiondescription.Substring(0, 38);
                }
            }

            SqlScheduleA.TransactionDescription.Text = strtransactiondescription;

            // Same committee and candidate lookup as the memo builder, keyed on the inherited
            // EntityType; the SqlCandidate fields are read after FindFECbyID.
            if (EntityType == "CCM" || EntityType == "PAC" || EntityType == "PTY")
            {
                SqlScheduleA.CandidateCommitteeFilerId.Text = sqlcontribution_Partnership.sqlvoter.EntityFilerId.Text;
                //part of the voter data sent with the electronic report (nice touch).
                SqlScheduleA.CandidateCommitteeName.Text = BuildName_Partnership(90, sqlcontribution_Partnership.sqlvoter.FirstName.Text, "Organization Name");
                if (sqlcontribution_Partnership.sqlvoter.CandidateXid.Data > 0 && EntityType != "PTY")
                {
                    SqlScheduleA.CandidateFilerId.Text = SqlCandidate.FindFECbyID(sqlcontribution_Partnership.sqlvoter.CandidateXid.Data);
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
            }
            else if (EntityType == "CAN") //candidate
            {
                SqlScheduleA.CandidateFilerId.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;
                SqlScheduleA.CandidateLastName.Assign_Truncate(sqlcontribution_Partnership.sqlvoter.LastName.Text);
                SqlScheduleA.CandidateFirstName.Assign_Truncate(sqlcontribution_Partnership.sqlvoter.FirstName.Text);
                SqlScheduleA.CandidateMiddleName.Assign_Truncate(sqlcontribution_Partnership.sqlvoter.MiddleName.Text);
                SqlScheduleA.CandidateTitle.Assign_Truncate(sqlcontribution_Partnership.sqlvoter.Title.Text);
                SqlScheduleA.CandidateSuffix.Assign_Truncate(sqlcontribution_Partnership.sqlvoter.Suffix.Text);

                //fecCandidateOffice
                if (context.global.sqlcommitteeMaster.OfficeSought.Data == 10518) //Senate
                {
                    FecCandidateOffice = "S";
                }
                else if (context.global.sqlcommitteeMaster.OfficeSought.Data == 10519) //House
                {
                    FecCandidateOffice = "H";
                }
                else if (context.global.sqlcommitteeMaster.OfficeSought.Data == 10526) //Presidential
                {
                    FecCandidateOffice = "P";
                }
                SqlScheduleA.CandidateOffice.Text = FecCandidateOffice;
                SqlScheduleA.CandidateOfficeState.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;

                if (context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
                {
                    SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
                }
            }

            SqlScheduleA.ConduitName.Text = "";
            SqlScheduleA.ConduitStreet.Text = "";
            SqlScheduleA.ConduitStreet2.Text = "";
            SqlScheduleA.ConduitCity.Text = "";
            SqlScheduleA.ConduitState.Text = "";
            SqlScheduleA.ConduitZipCode.Text = "";
            // Marks the row as a memo entry; the memo text is copied from the partnership
            // contribution and then trimmed.
            SqlScheduleA.MemoCode.Text = "X";
            SqlScheduleA.MemoText.Text = sqlcontribution_Partnership.MemoText.Text;
            SqlScheduleA.MemoText.Text = SqlScheduleA.MemoText.Text.Trim();

            SqlScheduleA.TransactionId.Text = TranID;

            SqlScheduleA.BackReferenceTransactionId.Text = "";
            SqlScheduleA.BackReferenceScheduleName.Text = "";
            SqlScheduleA.ReferenceToSIorSLSystemCode.Text = "";



            //Varies
            switch (sqlcontribution_Partnership.sqlvoter.ContributorTypeId.Data)
            {
                // Same width rules as the memo builder: personal name columns for types 1, 5 and
                // 6, OrganizationName from FirstName for types 2, 3, 4, 7 and 8.
                case 1: //Individual
                case 5: //Party Unit
                case 6: //Political Action Committee
                    SqlScheduleA.LastName.Text = BuildName_Partnership(30, sqlcontribution_Partnership.sqlvoter.LastName.Text, "Last Name");
                    SqlScheduleA.FirstName.Text = BuildName_Partnership(20, sqlcontribution_Partnership.sqlvoter.FirstName.Text, "First Name");
                    SqlScheduleA.MiddleName.Text = BuildName_Partnership(20, sqlcontribution_Partnership.sqlvoter.MiddleName.Text, "Middle Name");
                    SqlScheduleA.Title.Text = BuildName_Partnership(10, sqlcontribution_Partnership.sqlvoter.Title.Text, "Title");
                    SqlScheduleA.Suffix.Text = BuildName_Partnership(10, sqlcontribution_Partnership.sqlvoter.Suffix.Text, "Suffix");
                    break;
                case 2: //Business
                case 3: //Labor Union
                case 4: //Non Profit Organization
                case 7: //Campaign Committee
                case 8: //Other Committees
                    SqlScheduleA.OrganizationName.Text = BuildName_Partnership(200, sqlcontribution_Partnership.sqlvoter.FirstName.Text, "Organization Name");
                    break;
                default:
                    // Unknown contributor types produce a warning with the type id, contact id and
                    // name, and the row gets no name columns.
                    string strMessage = "Error: Contributor type (" + sqlcontribution_Partnership.sqlvoter.ContributorTypeId.Data.ToString() + ")" + " not set" + "." + " " + "Please verify voter id. " + sqlcontribution_Partnership.sqlvoter.ContactId.Data.ToString()
                        + " " + sqlcontribution_Partnership.sqlvoter.FirstName.Text + " " + sqlcontribution_Partnership.sqlvoter.LastName.Text;

                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, strMessage, sqlcontribution_Partnership.sqlvoter);
                    break;
            }
        }
    }

}
