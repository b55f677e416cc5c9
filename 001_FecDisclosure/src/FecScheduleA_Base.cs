/*
 * Builds Schedule A receipt records one at a time by filling the current fields of SqlScheduleA,
 * then writes the table's rows out as FEC filing lines or inserts them into the database. A
 * subclass first sets the protected line state (form type, entity type, transaction id,
 * aggregates, earmark candidate text) and the current contribution or transfer. It then calls
 * GenerateContributions_Pre, Generate_Transfers_Contributor or Generate_Transfers_Transferer. Each
 * generator copies voter, address, election, candidate and committee-master data into
 * SqlScheduleA, cuts zip codes to five characters and reports gaps through FecReport.AddWarning
 * instead of stopping. PrepareTable creates the table; GetFecText and Save each walk every row of
 * its data table, loading the row with GetData first. The static memo-text helpers read only their
 * arguments.
 */
using ExtCore;
using System;
using System.Data;
using System.Text;
using TrlCore;
using static ExtCore.ExtCore_Debug;

namespace FecDisclosure
{
    /// <summary>
    /// Abstract: formType and EntityType must be set before any generator runs, because they choose
    /// branches and formType is passed with every warning.
    /// </summary>
    public abstract class FecScheduleA_Base : FecSchedule
    {
        // Line state of the contribution and transfer builders below, shared by form 3 and form 3S.
        // Form 3 overrides the virtual ones over its own fields and defaults.
        protected decimal AggregateAmount { get; set; }
        /// <summary>
        /// Written as the AggregateAmount column of the transferer-side row by
        /// Generate_Transfers_Transferer.
        /// </summary>
        protected decimal AggregateAmountTransferer { get; set; }
        /// <summary>
        /// Compared with SqlDisc.FECContributionItemizedLevel in GenerateContributions_Pre. Only an
        /// amount strictly above that level fills Employer and Occupation.
        /// </summary>
        protected virtual decimal PreAggregateAmount { get; set; }
        /// <summary>
        /// Decides which candidate and committee columns get filled: "CCM", "PAC" and "PTY" take
        /// the committee branch, "CAN" takes the candidate branch, and any other value clears those
        /// columns in the transfer builders. BuildName also checks "COM" and "ORG".
        /// </summary>
        protected string EntityType { get; set; }
        /// <summary>
        /// Set from the committee master's OfficeSought code in the "CAN" branches. A code matching
        /// none of the three cases leaves the value from any earlier assignment.
        /// </summary>
        protected virtual string FecCandidateOffice { get; set; }
        /// <summary>
        /// Goes into the FormType column and labels every warning. GenerateContributions_Pre
        /// replaces it with "SA15" for recount-fund elections, and the new value stays on this
        /// object for later calls.
        /// </summary>
        protected virtual string formType { get; set; }
        /// <summary>
        /// strCanName, strCanOffice and strCanState are read only when an outgoing earmark memo is
        /// appended. They are joined as "name, office, state".
        /// </summary>
        protected string strCanName { get; set; }
        protected string strCanOffice { get; set; }
        protected string strCanState { get; set; }
        /// <summary>
        /// Copied into the TransactionId column by every generator.
        /// </summary>
        protected string TranID { get; set; }
        /// <summary>
        /// Becomes the memo text of the contributor-side transfer row, trimmed.
        /// </summary>
        protected string TransfererName { get; set; }
        /// <summary>
        /// Computed in GenerateContributions_Pre from committee type, entity type and the
        /// outgoing-earmark flag.
        /// </summary>
        protected string TransactionCode { get; set; }
        /// <summary>
        /// Holds the contributor zip after it is cut to five characters. It is virtual so a
        /// subclass can supply its own storage.
        /// </summary>
        protected virtual string zipcode { get; set; }

        /// <summary>
        /// Passes context and form to FecSchedule without further setup.
        /// </summary>
        public FecScheduleA_Base(TrlCore_Context context,FecForm fecform) :base(context,fecform) { }

        /// <summary>
        /// Returns the fixed placeholder text when there is no earmark contribution, or when its
        /// voter has ContactId 0. Otherwise it returns "Earmarked through " followed by that
        /// voter's full name and a period. The first parameter is not read.
        /// </summary>
        public static string GenerateIncomingEarmarkMemoText(TrlCore_SqlTable_Contribution sqlcontribution,TrlCore_SqlTable_Contribution sqlcontributionEarmark)
        {
            string text;

            if (sqlcontributionEarmark==null)
            {
                text = "Earmarked through xxxxxxxxxx.";
            }
            else if (sqlcontributionEarmark.sqlvoter.ContactId.Data == 0)
            {
                text = "Earmarked through xxxxxxxxxx.";
            }
            else
            {
                text = "Earmarked through " + sqlcontributionEarmark.sqlvoter.GetFullName() + ".";
            }

            return text;
        }

        /// <summary>
        /// Starts from "Earmarked for " plus the candidate's committee name and adds a label only
        /// for office codes "H", "S" and "C". For example, committee "ABC" with code "S" gives
        /// "Earmarked for ABC, U.S. Senate"; any other code gets no suffix.
        /// </summary>
        public static string GenerateOutgoingEarmarkMemoText(TrlCore_SqlTable_Contribution sqlcontribution)
        {
            string text;

            text = "Earmarked for " + sqlcontribution.sqlcandidate.CommitteeName.Text;

            switch (sqlcontribution.sqlcandidate.CandidateOfficeTypeCode.Text)
            {
                case ("H"): text = text + ", U.S. House"; break;
                case ("S"): text = text + ", U.S. Senate"; break;
                case ("C"): text = text + ", Committee"; break;
            }

            return text;
        }

        /// <summary>
        /// The transferer is read through sqltransferin before TransferInId is checked, so both
        /// navigations must be valid even when the id is 0.
        /// </summary>
        public static string GenerateTransferInMemoText(TrlCore_SqlTable_Contribution sqlcontribution)
        {
            string text;
            TrlCore_SqlTable_Transferer sqltransferer = sqlcontribution.sqltransferin.sqltransferer;

            // An id of 0 yields the placeholder. Otherwise the committee name is used, falling
            // back to "First Last" when the name is empty. The result always starts with "Transfer
            // In Affiliated" and a newline, e.g. "Transfer In Affiliated\nA B" for a blank
            // committee name.
            if (sqlcontribution.TransferInId.Data==0)
                text = "xxxxxxxxxx";
            else
            {
                text = sqltransferer.CommitteeName.Text;

                if (text=="")
                {
                    text = sqltransferer.FirstName.Text + " " + sqltransferer.LastName.Text;
                }
            }

            return "Transfer In Affiliated\n"+text;
        }

        /// <summary>
        /// Walks every row of SqlScheduleA's data table. GetData(i) loads the row into the field
        /// objects, so each AppendColumn reads that row's values. The result is the concatenated
        /// text of all lines, or an empty string when the table has no rows.
        /// </summary>
        public override String GetFecText()
        {
            StringBuilder fec_line_text = new StringBuilder();

            for (Int32 i = 0; i < SqlScheduleA.dtable.Rows.Count; i++)
            {
                SqlScheduleA.GetData(i);

                FecLine fec_line = new FecLine(context);

                // The delimiter flag is set on each new FecLine before any column is added.
                fec_line.flgNewFECDelimitor = true;

                // Column numbers 1 through 45 give each value's position on the line. Moving or
                // renumbering a call changes the filed layout.
                fec_line.AppendColumn(1,SqlScheduleA.FormType.Text);
                fec_line.AppendColumn(2,SqlScheduleA.FecNumber.Text);
                fec_line.AppendColumn(3,SqlScheduleA.TransactionId.Text);
                fec_line.AppendColumn(4,SqlScheduleA.BackReferenceTransactionId.Text);
                fec_line.AppendColumn(5,SqlScheduleA.BackReferenceScheduleName.Text);
                fec_line.AppendColumn(6,SqlScheduleA.EntityType.Text);
                fec_line.AppendColumn(7,SqlScheduleA.OrganizationName.Text);
                fec_line.AppendColumn(8,SqlScheduleA.LastName.Text);
                fec_line.AppendColumn(9,SqlScheduleA.FirstName.Text);
                fec_line.AppendColumn(10,SqlScheduleA.MiddleName.Text);
                fec_line.AppendColumn(11,SqlScheduleA.Title.Text);
                fec_line.AppendColumn(12,SqlScheduleA.Suffix.Text);
                fec_line.AppendColumn(13,SqlScheduleA.Street.Text);
                fec_line.AppendColumn(14,SqlScheduleA.Street2.Text);
                fec_line.AppendColumn(15,SqlScheduleA.City.Text);
                fec_line.AppendColumn(16,SqlScheduleA.State.Text);
                fec_line.AppendColumn(17,SqlScheduleA.ZipCode.Text);
                fec_line.AppendColumn(18,SqlScheduleA.ElectionCode.Text);
                fec_line.AppendColumn(19,SqlScheduleA.ElectionName.Text);
                fec_line.AppendColumn(20,SqlScheduleA.ContributionDate.Data);
                fec_line.AppendColumn(21,SqlScheduleA.Amount.Data);
                fec_line.AppendColumn(22,SqlScheduleA.AggregateAmount.Data);
                fec_line.AppendColumn(23,SqlScheduleA.TransactionDescription.Text);
                fec_line.AppendColumn(24,SqlScheduleA.Employer.Text);
                fec_line.AppendColumn(25,SqlScheduleA.Occupation.Text);
                fec_line.AppendColumn(26,SqlScheduleA.CandidateCommitteeFilerId.Text);
                fec_line.AppendColumn(27,SqlScheduleA.CandidateCommitteeName.Text);
                fec_line.AppendColumn(28,SqlScheduleA.CandidateFilerId.Text);
                fec_line.AppendColumn(29,SqlScheduleA.CandidateLastName.Text);
                fec_line.AppendColumn(30,SqlScheduleA.CandidateFirstName.Text);
                fec_line.AppendColumn(31,SqlScheduleA.CandidateMiddleName.Text);
                fec_line.AppendColumn(32,SqlScheduleA.CandidateTitle.Text);
                fec_line.AppendColumn(33,SqlScheduleA.CandidateSuffix.Text);
                fec_line.AppendColumn(34,SqlScheduleA.CandidateOffice.Text);
                fec_line.AppendColumn(35,SqlScheduleA.CandidateOfficeState.Text);
                // District is the only column passed with the extra true argument.
                fec_line.AppendColumn(36,SqlScheduleA.CandidateOfficeDistrict.Data,true);
                fec_line.AppendColumn(37,SqlScheduleA.ConduitName.Text);
                fec_line.AppendColumn(38,SqlScheduleA.ConduitStreet.Text);
                fec_line.AppendColumn(39,SqlScheduleA.ConduitStreet2.Text);
                fec_line.AppendColumn(40,SqlScheduleA.ConduitCity.Text);
                fec_line.AppendColumn(41,SqlScheduleA.ConduitState.Text);
                fec_line.AppendColumn(42,SqlScheduleA.ConduitZipCode.Text);
                fec_line.AppendColumn(43,SqlScheduleA.MemoCode.Text);
                fec_line.AppendColumn(44,SqlScheduleA.MemoText.Text);
                fec_line.AppendColumn(45, SqlScheduleA.ReferenceToSIorSLSystemCode.Text);

                // Append is called after the last column and before ToString, whose text is added
                // to the result.
                fec_line.Append();
                fec_line_text.Append(fec_line.ToString());
            }

            return fec_line_text.ToString();

        }

        /// <summary>
        /// Selects all columns, then adds Include and the two SADerivation id columns, and only
        /// then calls CreateDataTable. A column selected after the table is created would not be
        /// part of it.
        /// </summary>
        public static TrlCore_SqlTable_FEC_ScheduleA PrepareTable(TrlCore_Context context)
        {
            TrlCore_SqlTable_FEC_ScheduleA sqlScheduleA = new TrlCore_SqlTable_FEC_ScheduleA(context);
            sqlScheduleA.SelectAll();
            sqlScheduleA.SelectColumn(sqlScheduleA.Include);
            sqlScheduleA.SelectColumn(sqlScheduleA.SADerivationContributionId);
            sqlScheduleA.SelectColumn(sqlScheduleA.SADerivationVoterId);
            sqlScheduleA.CreateDataTable();

            return sqlScheduleA;
        }

        /// <summary>
        /// Every row in the data table is inserted, not just changed ones. Each is loaded, stamped
        /// with the current disclosure report id, written back with SetData and then inserted on
        /// the given connection.
        /// </summary>
        public override void Save(ExtCore_SqlConn sqlconn)
        {
            for (Int32 i = 0; i < SqlScheduleA.dtable.Rows.Count; i++)
            {
                SqlScheduleA.GetData(i);
                // The report id overwrites whatever SARptId the row held, so every saved row
                // points at SqlDisc's report.
                SqlScheduleA.SARptId.Data = SqlDisc.DisclosureReportId.Data;
                SqlScheduleA.SetData();
                SqlScheduleA.SqlInsert(sqlconn);
            }            
        }

        /// <summary>
        /// Fills the current SqlScheduleA fields for one contribution in SqlContribution, using its
        /// voter, home address and election plus the committee master. Missing data produces
        /// warnings but the fields are still assigned. The election FEC code must be non-empty:
        /// Substring(0, 1) on an empty string throws ArgumentOutOfRangeException.
        /// </summary>
        public void GenerateContributions_Pre()
        {
            string electioncode = "";
            // The voter's last-first-middle name is captured once for the warning texts below.
            string errcontributor = SqlContribution.sqlvoter.LastFirstMiddleName.Text;
            electioncode = SqlContribution.sqlelection.ElectionFECCode.Text;
            // A recount-fund election changes the shared formType before it is written to the row
            // or used in any warning.
            if (SqlContribution.sqlelection.IsRecountCycleFund.Data)
            {
                formType = "SA15";
            }

            // Filer committee details
            SqlScheduleA.FormType.Text = formType;
            // The filer id comes from the committee master, so an empty id warns on every row
            // built.
            SqlScheduleA.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            if (SqlScheduleA.FecNumber.Text == "")
            {
                FecReport.AddWarning(GetSourceLoc(), formType, "Missing Required Filer Committee Id Number.", context.global.sqlcommitteeMaster);
            }

            // Contribution details
            SqlScheduleA.EntityType.Text = EntityType;

            // A voter without a main home address id still gets its address fields copied. The
            // warning only flags the gap.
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
            // Zip codes longer than five characters keep their first five, so "12345-6789" becomes
            // "12345". Shorter or empty codes pass through as they are and an empty one warns
            // below.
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
            // Codes starting with "G" or "P" get a blank election name. Any other first letter
            // gets the name looked up by the contribution's ElectionId.
            if (electioncode.Substring(0, 1) != "G" && electioncode.Substring(0, 1) != "P")
            {
                SqlScheduleA.ElectionName.Assign_Truncate(SqlElection_Load.GetElectionName(SqlContribution.ElectionId.Data));
            }
            else
            {
                SqlScheduleA.ElectionName.Assign_Truncate("");
            }
            // Employer and Occupation are filled only when PreAggregateAmount is strictly above
            // the itemization level. An amount equal to the level leaves both columns unassigned
            // here.
            if (PreAggregateAmount > SqlDisc.FECContributionItemizedLevel.Data)
            {
                // The missing-employer and missing-occupation warnings apply only to "IND"
                // entities and never to form "SA11C".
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
            // The AggregateAmount column comes from the contribution's cycle aggregate, not from
            // the AggregateAmount property that the transfer builders use.
            SqlScheduleA.AggregateAmount.Data = SqlContribution.Disclosure_CycleAggregate.Data;
            // The date is stored as an eight-digit year-month-day integer made from the "yyyyMMdd"
            // format.
            SqlScheduleA.ContributionDate.Data = int.Parse(SqlContribution.ContributionDate.Data.ToString("yyyyMMdd"));
            SqlScheduleA.Amount.Data = SqlContribution.Amount.Data;
            // For a committee type other than 1 the code is "15", changed to "15c" for candidate
            // entities or "15e" for outgoing earmarks. Type 1 leaves TransactionCode as it was.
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
            SqlScheduleA.TransactionDescription.Assign_Truncate(SqlContribution.MemoText.Text.Trim());
            // Committee entities take their filer id and name from the voter record, whose
            // FirstName holds the organization name. Candidate columns are added only when the
            // voter links to a candidate and the entity is not "PTY".
            switch (EntityType)
            {
                case "CCM":
                case "PAC":
                case "PTY":
                    SqlScheduleA.CandidateCommitteeFilerId.Text = SqlContribution.sqlvoter.EntityFilerId.Text;
                    SqlScheduleA.CandidateCommitteeName.Text = BuildName(90, SqlContribution.sqlvoter.FirstName.Text, "Organization Name");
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

                        // The district text goes through int.Parse, so text that is not a whole
                        // number throws FormatException and stops the row.
                        if (SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text.Length > 0)
                        {
                            SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse(SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text);
                        }
                    }
                    break;
                // For "CAN" the candidate id, office, state and district come from the filing
                // committee's master record, while the candidate's names come from the
                // contributing voter.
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
                    // OfficeSought maps to "S", "H" or "P". Any other code keeps
                    // FecCandidateOffice's current value, so the empty-office check below warns
                    // only when that value is empty.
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
                    // An empty jurisdiction district leaves CandidateOfficeDistrict unassigned. A
                    // non-numeric one throws from int.Parse.
                    if (context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
                    {
                        SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
                    }
                    break;
            }
            // Conduit columns are cleared on every contribution row.
            SqlScheduleA.ConduitName.Text = "";
            SqlScheduleA.ConduitStreet.Text = "";
            SqlScheduleA.ConduitStreet2.Text = "";
            SqlScheduleA.ConduitCity.Text = "";
            SqlScheduleA.ConduitState.Text = "";
            SqlScheduleA.ConduitZipCode.Text = "";
            
            // Memo Flag
            
            SqlScheduleA.MemoCode.Text = "";
            // Memo text starts as the non-monetary description. Payment method 4 prefixes "In-Kind
            // Received ".
            SqlScheduleA.MemoText.Text = SqlContribution.NonMonetaryDescription.Text;
            if (SqlContribution.PaymentMethodId.Data == 4)
            {
                SqlScheduleA.MemoText.Text = "In-Kind Received " + SqlContribution.NonMonetaryDescription.Text;
            }
            // Each flag sets memo code "X" and appends its word, with a space only when text
            // already exists. For example, Redesignated plus Reattribution on an empty description
            // gives "Redesignated Reattribution".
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
            // The earmark block comes last and sets the memo code from the pass-through flag
            // alone. A non-pass-through earmark therefore clears an "X" set by any earlier flag.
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
                SqlScheduleA.MemoText.Text += "Earmarked for " + strCanName + ", " + strCanOffice + ", " + strCanState;
            }
            // Trimming removes the leading space left when "In-Kind Received " is followed by an
            // empty description, and any edge spaces in the description.
            SqlScheduleA.MemoText.Text = SqlScheduleA.MemoText.Text.Trim();
            SqlScheduleA.TransactionId.Text = TranID;
            SqlScheduleA.BackReferenceTransactionId.Text = "";
            SqlScheduleA.BackReferenceScheduleName.Text = "";
            SqlScheduleA.ReferenceToSIorSLSystemCode.Text = "";
            // Contributor types 1, 5 and 6 fill the five person-name columns, with limits 30, 20,
            // 20, 10 and 10. Types 2, 3, 4, 7, 8 and 20 fill only the organization name from
            // FirstName, with limit 200. Any other type warns and leaves all name columns
            // unassigned.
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
                    SqlScheduleA.OrganizationName.Text = BuildName(200, SqlContribution.sqlvoter.FirstName.Text, "Organization Name");
                    break;
                default:
                    FecReport.AddWarning(GetSourceLoc(), formType, "Error: Contributor type ID not set. Please verify voter " + SqlContribution.sqlvoter.ContactId.Data.ToString() + " " + SqlContribution.sqlvoter.FirstName.Text + " " + SqlContribution.sqlvoter.LastName.Text, SqlContribution.sqlvoter);
                    break;
            }
        }

        /// <summary>
        /// Builds the contributor-side row of an incoming transfer from SqlContribution and marks
        /// it included. The election must be found through SqlElection_Load, or ExtCore_Exception
        /// is thrown before any later column is set.
        /// </summary>
        public void Generate_Transfers_Contributor()
        {
            string strelectionCode = "";
            string strTempName = SqlContribution.sqlvoter.LastFirstMiddleName.Text;

            SqlScheduleA.Include.Data = true;
            SqlScheduleA.FormType.Text = formType;
            SqlScheduleA.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            SqlScheduleA.EntityType.Text = EntityType;
            SqlScheduleA.Street.Assign_Truncate(SqlContribution.sqlvoter.sqladdressHome.Street.Text);
            SqlScheduleA.Street2.Assign_Truncate(SqlContribution.sqlvoter.sqladdressHome.Street2.Text);
            SqlScheduleA.City.Assign_Truncate(SqlContribution.sqlvoter.sqladdressHome.City.Text);
            SqlScheduleA.State.Assign_Truncate(SqlContribution.sqlvoter.sqladdressHome.State.Text);

            // Same five-character zip rule as GenerateContributions_Pre. Here the result also goes
            // through Assign_Truncate.
            string strZipCode;
            if (SqlContribution.sqlvoter.sqladdressHome.ZipCode.Text.Length > 5)
            {
                strZipCode = SqlContribution.sqlvoter.sqladdressHome.ZipCode.Text.Substring(0, 5);
            }
            else
            {
                strZipCode = SqlContribution.sqlvoter.sqladdressHome.ZipCode.Text;
            }

            if (SqlContribution.sqlvoter.AddressMainHomeId.Data == 0)
            {
                FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Missing Address: " + strTempName, SqlContribution.sqlvoter);
            }

            SqlScheduleA.ZipCode.Assign_Truncate(strZipCode);

            // FindRow positions SqlElection_Load on the contribution's election. A null drow means
            // no matching row and ends the build with an exception.
            SqlElection_Load.FindRow(SqlContribution.ElectionId.Data);

            if (SqlElection_Load.drow == null)
            {
                throw new ExtCore_Exception(null);
            }

            strelectionCode = SqlElection_Load.ElectionFECCode.Text;

            SqlScheduleA.ElectionCode.Text = strelectionCode;

            // An empty election code throws from Substring, as in GenerateContributions_Pre.
            if (strelectionCode.Substring(0, 1) != "G" && strelectionCode.Substring(0, 1) != "P")
            {
                SqlScheduleA.ElectionName.Assign_Truncate(SqlElection_Load.ElectionName.Text);
            }
            else
            {
                SqlScheduleA.ElectionName.Assign_Truncate("");
            }

            // This uses a fixed threshold of 200, inclusive: 200 fills Employer and Occupation,
            // and 199.99 blanks both. For organization contributor types BuildName_Contributor
            // returns "" anyway, so those rows get blank values even at or above 200.
            if (AggregateAmount >= 200)
            {
                SqlScheduleA.Employer.Text = BuildName_Contributor(38, SqlContribution.sqlvoter.Employer.Text, "Employer");
                SqlScheduleA.Occupation.Text = BuildName_Contributor(38, SqlContribution.sqlvoter.Occupation.Text, "Occupation");
            }
            else
            {
                SqlScheduleA.Employer.Text = "";
                SqlScheduleA.Occupation.Text = "";
            }

            SqlScheduleA.AggregateAmount.Data = AggregateAmount;

            // The date is written only when its text form is non-empty. Otherwise ContributionDate
            // keeps its current value.
            if (SqlContribution.ContributionDate.Data.ToString() != "")
            {
                SqlScheduleA.ContributionDate.Data = int.Parse(SqlContribution.ContributionDate.Data.ToString("yyyyMMdd"));
            }

            SqlScheduleA.Amount.Data = SqlContribution.Amount.Data;

            // An empty memo falls back to "Transfer In Affiliated". The trim after it applies to
            // either source.
            if (SqlContribution.MemoText.Text != "")
            {
                SqlScheduleA.TransactionDescription.Text = SqlContribution.MemoText.Text;
            }
            else
            {
                SqlScheduleA.TransactionDescription.Text = "Transfer In Affiliated";
            }

            SqlScheduleA.TransactionDescription.Text = SqlScheduleA.TransactionDescription.Text.Trim();

            if (EntityType == "CCM" || EntityType == "PAC" || EntityType == "PTY")
            {
                SqlScheduleA.CandidateCommitteeFilerId.Assign_Truncate(SqlContribution.sqlvoter.EntityFilerId.Text);
                SqlScheduleA.CandidateCommitteeName.Assign_Truncate(SqlContribution.sqlvoter.FirstName.Text);

                // Candidate detail is added only for a linked candidate on a non-"PTY" committee,
                // with warnings for blank filer id, names or district.
                if (SqlContribution.sqlvoter.CandidateXid.Data > 0 && EntityType != "PTY")
                {
                    if (SqlContribution.sqlvoter.sqlcandidate.CandidateFilerId.Text.Trim() == "")
                    {
                        FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Warning, missing candidate (Filer Id)", SqlContribution.sqlvoter.sqlcandidate);
                    }

                    SqlScheduleA.CandidateFilerId.Assign_Truncate(SqlContribution.sqlvoter.sqlcandidate.CandidateFilerId.Text);

                    if (SqlContribution.sqlvoter.sqlcandidate.FirstName.Text.Trim() == "")
                    {
                        FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Warning, missing candidate (First Name)", SqlContribution.sqlvoter.sqlcandidate);
                    }

                    if (SqlContribution.sqlvoter.sqlcandidate.LastName.Text.Trim() == "")
                    {
                        FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Warning, missing candidate (Last Name)", SqlContribution.sqlvoter.sqlcandidate);
                    }

                    SqlScheduleA.CandidateLastName.Text = SqlContribution.sqlvoter.sqlcandidate.FirstName.Text;
                    SqlScheduleA.CandidateFirstName.Text = SqlContribution.sqlvoter.sqlcandidate.LastName.Text;
                    SqlScheduleA.CandidateMiddleName.Assign_Truncate(SqlContribution.sqlvoter.sqlcandidate.MiddleName.Text);
                    SqlScheduleA.CandidateTitle.Assign_Truncate(SqlContribution.sqlvoter.sqlcandidate.Title.Text);
                    SqlScheduleA.CandidateSuffix.Assign_Truncate(SqlContribution.sqlvoter.sqlcandidate.Suffix.Text);
                    SqlScheduleA.CandidateOffice.Assign_Truncate(SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text);
                    SqlScheduleA.CandidateOfficeState.Assign_Truncate(SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeState.Text);

                    if (SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text.Trim() == "")
                    {
                        FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Warning, missing candidate (Office District)", SqlContribution.sqlvoter.sqlcandidate);
                    }

                    // As in GenerateContributions_Pre, a district that is not a whole number
                    // throws FormatException from int.Parse.
                    if (SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text.Length > 0)
                    {
                        SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse(SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text);
                    }
                }
            }
            else if (EntityType == "CAN")
            {
                if (context.global.sqlcommitteeMaster.CandidateFECNumber.Text.Trim() == "")
                {
                    FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Warning, missing your committees candidate (FEC Filer Id)", context.global.sqlcommitteeMaster);
                }

                SqlScheduleA.CandidateFilerId.Assign_Truncate(context.global.sqlcommitteeMaster.CandidateFECNumber.Text);
                SqlScheduleA.CandidateLastName.Assign_Truncate(SqlContribution.sqlvoter.LastName.Text);
                SqlScheduleA.CandidateFirstName.Assign_Truncate(SqlContribution.sqlvoter.FirstName.Text);
                SqlScheduleA.CandidateMiddleName.Assign_Truncate(SqlContribution.sqlvoter.MiddleName.Text);
                SqlScheduleA.CandidateTitle.Assign_Truncate(SqlContribution.sqlvoter.Title.Text);
                SqlScheduleA.CandidateSuffix.Assign_Truncate(SqlContribution.sqlvoter.Suffix.Text);

                // Same OfficeSought mapping as the contribution builder, but with no warning for
                // an empty result.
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

                SqlScheduleA.CandidateOffice.Assign_Truncate(FecCandidateOffice);
                SqlScheduleA.CandidateOfficeState.Assign_Truncate(context.global.sqlcommitteeMaster.JurisdictionState.Text);

                if (context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
                {
                    SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
                }
            }
            else
            {
                SqlScheduleA.CandidateCommitteeFilerId.Text = "";
                SqlScheduleA.CandidateCommitteeName.Text = "";
                SqlScheduleA.CandidateFilerId.Text = "";

                SqlScheduleA.CandidateLastName.Assign_Truncate("");
                SqlScheduleA.CandidateFirstName.Assign_Truncate("");
                SqlScheduleA.CandidateMiddleName.Assign_Truncate("");
                SqlScheduleA.CandidateTitle.Assign_Truncate("");
                SqlScheduleA.CandidateSuffix.Assign_Truncate("");
                SqlScheduleA.CandidateOffice.Text = "";
                SqlScheduleA.CandidateOfficeState.Text = "";
                SqlScheduleA.CandidateOfficeDistrict.Data = 0;
            }

            SqlScheduleA.ConduitName.Text = "";
            SqlScheduleA.ConduitStreet.Text = "";
            SqlScheduleA.ConduitStreet2.Text = "";
            SqlScheduleA.ConduitCity.Text = "";
            SqlScheduleA.ConduitState.Text = "";
            SqlScheduleA.ConduitZipCode.Text = "";
            // The contributor-side transfer row is always a memo entry, and its text is the
            // subclass-supplied TransfererName.
            SqlScheduleA.MemoCode.Text = "X";
            SqlScheduleA.MemoText.Text = TransfererName;
            SqlScheduleA.MemoText.Text = SqlScheduleA.MemoText.Text.Trim();
            SqlScheduleA.TransactionId.Text = TranID;
            SqlScheduleA.BackReferenceTransactionId.Text = "";
            SqlScheduleA.BackReferenceScheduleName.Text = "";
            SqlScheduleA.ReferenceToSIorSLSystemCode.Text = "";

            // Same contributor-type groups as GenerateContributions_Pre. Person names go through
            // BuildName_Contributor; the organization name is only truncated, with no length
            // warning.
            switch (SqlContribution.sqlvoter.ContributorTypeId.Data)
            {
                case 1:
                case 5:
                case 6:
                    SqlScheduleA.LastName.Text = BuildName_Contributor(30, SqlContribution.sqlvoter.LastName.Text, "Last Name");
                    SqlScheduleA.FirstName.Text = BuildName_Contributor(20, SqlContribution.sqlvoter.FirstName.Text, "First Name");
                    SqlScheduleA.MiddleName.Text = BuildName_Contributor(20, SqlContribution.sqlvoter.MiddleName.Text, "Middle Name");
                    SqlScheduleA.Title.Text = BuildName_Contributor(10, SqlContribution.sqlvoter.Title.Text, "Title");
                    SqlScheduleA.Suffix.Text = BuildName_Contributor(10, SqlContribution.sqlvoter.Suffix.Text, "Suffix");
                    break;
                case 2:
                case 3:
                case 4:
                case 7:
                case 8:
                case 20:
                    SqlScheduleA.OrganizationName.Assign_Truncate(SqlContribution.sqlvoter.FirstName.Text);
                    break;
                default:
                    FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Error: Contributor type ID not set. Please verify voter " + SqlContribution.sqlvoter.FirstName.Text + " " + SqlContribution.sqlvoter.LastName.Text, SqlContribution.sqlvoter);
                    break;
            }
        }

        /// <summary>
        /// Builds the transferer-side row of an incoming transfer from SqlTransferIn and its
        /// transferer record, and marks it included. A missing election row throws
        /// ExtCore_Exception.
        /// </summary>
        public void Generate_Transfers_Transferer()
        {
            string strelectionCode = "";

            SqlScheduleA.Include.Data = true;
            SqlScheduleA.FormType.Text = formType;
            SqlScheduleA.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            SqlScheduleA.EntityType.Text = EntityType;
            // Street fields are copied without Assign_Truncate, unlike the contributor builders.
            SqlScheduleA.Street.Text = SqlTransferIn.sqltransferer.Street.Text;
            SqlScheduleA.Street2.Text = SqlTransferIn.sqltransferer.Street2.Text;

            string strZipCode;
            if (SqlTransferIn.sqltransferer.ZipCode.Text.Length > 5)
            {
                strZipCode = SqlTransferIn.sqltransferer.ZipCode.Text.Substring(0, 5);
            }
            else
            {
                strZipCode = SqlTransferIn.sqltransferer.ZipCode.Text;
            }

            // City and state come from the transferer's zip-code record, not from fields stored on
            // the transferer itself.
            SqlScheduleA.City.Assign_Truncate(SqlTransferIn.sqltransferer.sqlZipCode.City.Text);
            SqlScheduleA.State.Text = SqlTransferIn.sqltransferer.sqlZipCode.State.Text;
            SqlScheduleA.ZipCode.Text = strZipCode;

            SqlElection_Load.FindRow(SqlTransferIn.ElectionId.Data);

            if (SqlElection_Load.drow == null)
            {
                throw new ExtCore_Exception(null);
            }

            strelectionCode = SqlElection_Load.ElectionFECCode.Text;

            SqlScheduleA.ElectionCode.Text = strelectionCode;

            if (strelectionCode.Substring(0, 1) != "G" && strelectionCode.Substring(0, 1) != "P")
            {
                SqlScheduleA.ElectionName.Assign_Truncate(SqlElection_Load.ElectionName.Text);
            }
            else
            {
                SqlScheduleA.ElectionName.Assign_Truncate("");
            }

            // Transferer rows never carry employer or occupation. The aggregate comes from
            // AggregateAmountTransferer and the date from the transfer date.
            SqlScheduleA.Employer.Text = "";
            SqlScheduleA.Occupation.Text = "";
            SqlScheduleA.AggregateAmount.Data = AggregateAmountTransferer;
            SqlScheduleA.ContributionDate.Data = int.Parse(SqlTransferIn.TransferDate.Data.ToString("yyyyMMdd"));
            SqlScheduleA.Amount.Data = SqlTransferIn.Amount.Data;
            SqlScheduleA.TransactionDescription.Text = "Transfer In Affiliated";
            SqlScheduleA.TransactionDescription.Text = SqlScheduleA.TransactionDescription.Text.Trim();

            // Committee entities take filer id and committee name from the transferer. "CAN" uses
            // the filing committee's own candidate data with the transferer's first and last
            // names.
            if (EntityType == "CCM" || EntityType == "PAC" || EntityType == "PTY")
            {
                SqlScheduleA.CandidateCommitteeFilerId.Assign_Truncate(SqlTransferIn.sqltransferer.FilerId.Text);
                SqlScheduleA.CandidateCommitteeName.Assign_Truncate(SqlTransferIn.sqltransferer.CommitteeName.Text);
            }
            else if (EntityType == "CAN")
            {
                if (context.global.sqlcommitteeMaster.CandidateFECNumber.Text.Trim() == "")
                {
                    FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Warning, missing your committees candidate (FEC Filer Id)", context.global.sqlcommitteeMaster);
                }

                SqlScheduleA.CandidateFilerId.Assign_Truncate(context.global.sqlcommitteeMaster.CandidateFECNumber.Text);
                SqlScheduleA.CandidateLastName.Assign_Truncate(SqlTransferIn.sqltransferer.LastName.Text);
                SqlScheduleA.CandidateFirstName.Assign_Truncate(SqlTransferIn.sqltransferer.FirstName.Text);

                // If OfficeSought matches none of the cases, FecCandidateOffice keeps its previous
                // value, which may come from an earlier row.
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

                SqlScheduleA.CandidateOffice.Assign_Truncate(FecCandidateOffice);
                SqlScheduleA.CandidateOfficeState.Assign_Truncate(context.global.sqlcommitteeMaster.JurisdictionState.Text);

                if (context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
                {
                    SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
                }
            }
            else
            {
                SqlScheduleA.CandidateCommitteeFilerId.Text = "";
                SqlScheduleA.CandidateCommitteeName.Text = "";
                SqlScheduleA.CandidateFilerId.Text = "";

                SqlScheduleA.CandidateLastName.Assign_Truncate("");
                SqlScheduleA.CandidateFirstName.Assign_Truncate("");
                SqlScheduleA.CandidateMiddleName.Assign_Truncate("");
                SqlScheduleA.CandidateTitle.Assign_Truncate("");
                SqlScheduleA.CandidateSuffix.Assign_Truncate("");
                SqlScheduleA.CandidateOffice.Text = "";
                SqlScheduleA.CandidateOfficeState.Text = "";
                SqlScheduleA.CandidateOfficeDistrict.Data = 0;
            }

            SqlScheduleA.ConduitName.Text = "";
            SqlScheduleA.ConduitStreet.Text = "";
            SqlScheduleA.ConduitStreet2.Text = "";
            SqlScheduleA.ConduitCity.Text = "";
            SqlScheduleA.ConduitState.Text = "";
            SqlScheduleA.ConduitZipCode.Text = "";
            // Memo code and memo text are blank on transferer rows.
            SqlScheduleA.MemoCode.Text = "";
            SqlScheduleA.MemoText.Text = "";
            SqlScheduleA.MemoText.Text = SqlScheduleA.MemoText.Text.Trim();
            SqlScheduleA.TransactionId.Text = TranID;
            SqlScheduleA.BackReferenceTransactionId.Text = "";
            SqlScheduleA.BackReferenceScheduleName.Text = "";
            SqlScheduleA.ReferenceToSIorSLSystemCode.Text = "";

            // Transferer entity types 1 and 4 fill last and first name and blank the other name
            // parts. Types 2, 3, 5, 6 and 7 use the committee name as organization name. Any other
            // type warns with no record attached and leaves names unassigned.
            switch (SqlTransferIn.sqltransferer.EntityTypeId.Data)
            {
                case 1:
                case 4:
                    SqlScheduleA.LastName.Text = BuildName_Transferer(30, SqlTransferIn.sqltransferer.LastName.Text, "Last Name");
                    SqlScheduleA.FirstName.Text = BuildName_Transferer(20, SqlTransferIn.sqltransferer.FirstName.Text, "First Name");
                    SqlScheduleA.MiddleName.Text = "";
                    SqlScheduleA.Title.Text = "";
                    SqlScheduleA.Suffix.Text = "";
                    break;
                case 2:
                case 3:
                case 5:
                case 6:
                case 7:
                    SqlScheduleA.OrganizationName.Text = BuildName_Transferer(200, SqlTransferIn.sqltransferer.CommitteeName.Text, "Committee Name");
                    break;
                default:
                    FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Error: Transferer type ID not set. Please verify transferer id. " + SqlTransferIn.sqltransferer.TransfererId.Data.ToString() + " " + SqlTransferIn.sqltransferer.CommitteeName.Text);
                    break;
            }
        }

        /// <summary>
        /// Cuts an over-long value to intLength - 1 characters, one below the limit: with a limit
        /// of 30, a 35-character name becomes 29 characters and a warning is logged. A null str
        /// throws NullReferenceException at the Length check.
        /// </summary>
        public string BuildName(int intLength, string str, string strColumnName)
        {
            if (str.Length > intLength)
            {
                str = str.Substring(0, intLength - 1);
                FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, strColumnName + " for " + SqlContribution.sqlvoter.LastFirstMiddleName.Text + " is too long.", SqlContribution.sqlvoter);
            }

            // An empty value warns only when the voter's first or last name is also empty. For
            // "CCM", "PAC", "COM" and "ORG" entities, empty Employer or Occupation values are
            // exempt from this warning.
            if (str.Length == 0)
            {
                if (((SqlContribution.sqlvoter.FirstName.Text.Length == 0) || (SqlContribution.sqlvoter.LastName.Text.Length == 0)))
                {
                    if (!(EntityType == "CCM" || EntityType == "PAC" || EntityType == "COM" || EntityType == "ORG"))
                    {
                        FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, strColumnName + " for voter " + SqlContribution.sqlvoter.LastFirstMiddleName.Text + " is too short.", SqlContribution.sqlvoter);
                    }
                    else
                    {
                        if (strColumnName != "Occupation" && strColumnName != "Employer")
                        {
                            FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, strColumnName + " for voter " + SqlContribution.sqlvoter.LastFirstMiddleName.Text + " is too short.", SqlContribution.sqlvoter);
                        }
                    }
                }
            }

            return str;
        }

        /// <summary>
        /// Organization contributor types (2, 3, 4, 7, 8, 20) always get an empty string, whatever
        /// value or column is passed. Other types are cut to intLength - 1 when too long, as in
        /// BuildName.
        /// </summary>
        public string BuildName_Contributor(int intLength, string str, string strColumnName)
        {
            switch (SqlContribution.sqlvoter.ContributorTypeId.Data)
            {
                case 2:
                case 3:
                case 4:
                case 7:
                case 8:
                case 20:
                    str = "";
                    break;
                default:
                    if (str.Length > intLength)
                    {
                        str = str.Substring(0, intLength - 1);
                        FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, strColumnName + " for " + SqlContribution.sqlvoter.FirstName.Text + " " + SqlContribution.sqlvoter.LastName.Text + " is too long.", SqlContribution.sqlvoter);
                    }

                    // Blank first or last name columns warn only when the voter itself lacks one
                    // of those names.
                    if (str.Length == 0)
                    {
                        if (((SqlContribution.sqlvoter.FirstName.Text.Length == 0) || (SqlContribution.sqlvoter.LastName.Text.Length == 0)))
                        {
                            if ((strColumnName == "First Name") || (strColumnName == "Last Name"))
                            {
                                FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, strColumnName + " for voter " + SqlContribution.sqlvoter.FirstName.Text + " " + SqlContribution.sqlvoter.LastName.Text + " is too short.", SqlContribution.sqlvoter);
                            }
                        }
                    }

                    // Blank Employer or Occupation columns warn when the voter lacks either field.
                    // For example, an empty Employer with a filled Occupation still warns for the
                    // Employer column.
                    if (str.Length == 0)
                    {
                        if (((SqlContribution.sqlvoter.Employer.Text.Length == 0) || (SqlContribution.sqlvoter.Occupation.Text.Length == 0)))
                        {
                            if ((strColumnName == "Employer") || (strColumnName == "Occupation"))
                            {
                                FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, strColumnName + " for voter " + SqlContribution.sqlvoter.FirstName.Text + " " + SqlContribution.sqlvoter.LastName.Text + " is too short.", SqlContribution.sqlvoter);
                            }
                        }
                    }
                    break;
            }

            return str;
        }

        /// <summary>
        /// Build Name from sqlTransferer
        /// Used to get the names for the Transferer
        /// </summary>
        /// <param name="intlength">Length of the column</param>
        /// <param name="str">txtbox.text</param>
        /// <param name="strColumnName">Name of column</param>
        /// <returns></returns>
        public virtual string BuildName_Transferer(int intLength, string str, string strColumnName)
        {
            // Check if item > length
            if (str.Length > intLength)
            {
                // Same cut to one below the limit as BuildName. The warning names the transferer
                // by committee, person name and id, and carries no record argument.
                str = str.Substring(0, intLength - 1);
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType,
                    strColumnName +   " for " +
                    SqlTransferIn.sqltransferer.CommitteeName.Text + " " +
                    SqlTransferIn.sqltransferer.FirstName.Text + " " +
                    SqlTransferIn.sqltransferer.LastName.Text + 
                    " Id=" + SqlTransferIn.sqltransferer.TransfererId.Data.ToString() +
                    " is too long.");
            }
            // An empty value warns when any of the transferer's committee name, first name or last
            // name is empty. So a committee transferer with no person names still warns for an
            // empty column.
            if (str.Length == 0)
            {
                if (SqlTransferIn.sqltransferer.CommitteeName.Text.Length == 0
                    || SqlTransferIn.sqltransferer.FirstName.Text.Length == 0
                    || SqlTransferIn.sqltransferer.LastName.Text.Length == 0)
                {
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType,
                        strColumnName + " for transferer " +
                        SqlTransferIn.sqltransferer.CommitteeName.Text + " " +
                        SqlTransferIn.sqltransferer.FirstName.Text + " " +
                        SqlTransferIn.sqltransferer.LastName.Text +
                        " Id=" + SqlTransferIn.sqltransferer.TransfererId.Data.ToString() +
                        " is too short.");
                }
            }
            // Returns the possibly shortened value. An empty result is returned as is, after any
            // warning.
            return str;
        }

    }
}
