/*
 * Builds Schedule A rows for a disclosure report by filling the `sqlscha` row from contribution,
 * voter, committee and election records. `ActionNew_SqlTable` dispatches on the inherited
 * `formType` to one builder per form type, using `flgPreGeneral` and `boolTransferer` to choose
 * between paired variants. The memo builder copies fields from `sqlcontribution_OriginalRE` and
 * needs `strOriginalREFormType`, `EntityTypeOriginalRE` and `AggregateAmountOriginalRe` set before
 * it runs. Missing data does not stop a build; it adds warnings through
 * `formDisclosure.AddWarning` and the row is still filled.
 */
namespace TrlDeskNet {
    using System;
    using ExtCore;
    using System.Windows.Forms;
    using Microsoft.VisualBasic;
    using TrailBlazer;
    using TrlCore;
    using ExtDeskNet;
    using System.Net.Http;

    public partial class TrlDesk_GridPanel_Fec_FM3S_Sch_A : TrlDesk_GridPanel_Fec {
        /// <summary>
        /// When true, the SA11 contribution form types are built by the Pre builder, otherwise by
        /// the Post builder.
        /// </summary>
        private bool flgPreGeneral;

        /// <summary>
        /// Starts true, so an SA12 row goes to the transferer builder unless this flag has been
        /// cleared first.
        /// </summary>
        private bool boolTransferer = true;
        /// <summary>
        /// Aggregate for the original contribution in memo rows; it drives the employer/occupation
        /// itemization test and is copied into the row's `AggregateAmount`.
        /// </summary>
        private decimal AggregateAmountOriginalRe = 0;
        private decimal AggregateAmountTransfererPre;
        private decimal AggregateAmountTransfererPost;
        private decimal Partnership_AggregateAmount = 0;
        private decimal OffsetAmount;

        private decimal Partnership_PostAggregateAmount = 0;
        private decimal PostAggregateAmount;

        private decimal Partnership_PreAggregateAmount = 0;

        private decimal PreAggregateAmount;
        public ExtDeskNet.ExtDesk_Layout layout;
        private int LastvoterId;
        private DateTime dtBeginning;
        private DateTime dtElection;
        private DateTime OffsetDate;
        /// <summary>
        /// Copied into the row's `EntityType` field, while the candidate section branches on the
        /// inherited `EntityType` property instead.
        /// </summary>
        private string EntityTypeOriginalRE;
        private string formTypeSaved;
        private string OffsetMemo;
        /// <summary>
        /// Form type for the original-contribution memo; an empty string falls back to SA11Ai.
        /// </summary>
        private string strcity;
        private string strOriginalREFormType;
        private string strstate;
        private string strParentFormType = "";

        public TrlCore.TrlCore_SqlTable_Contribution sqlcontribution_Partnership;
        /// <summary>
        /// Source record for every donor, address, amount and memo field written by
        /// `ActionNew_SqlTable_Contributions_OriginalMemo`.
        /// </summary>
        public TrlCore.TrlCore_SqlTable_Contribution sqlcontribution_OriginalRE;

        /// <summary>
        /// Sets grid display flags so the summary grid and the include column show while the New
        /// and Delete buttons are hidden, then calls `GetLogonCommittee` on the shared global
        /// state.
        /// </summary>
        public TrlDesk_GridPanel_Fec_FM3S_Sch_A(TrlCore.TrlCore_Context context) : base(context) {
            this.DeleteMessage = "No message should show up";

            this.ShowSummaryGrid = true;
            this.ShowIncludeColumn = true;
            this.ShowButtonNew = false;
            this.ShowButtonDelete = false;
            context.global.GetLogonCommittee();
        }

        public override int ActionNew_Edit() {
            int n = 0;

            return n;
        }

        public override void ActionNew_Panel() {
        }

        /// <summary>
        /// Routes a new row to a builder by `formType`; the four SA11 codes share one branch, SA13a
        /// and SA13b share another, and any code not listed does nothing.
        /// </summary>
        public override void ActionNew_SqlTable() {
            switch (formType) {
                case "SA11Ai":
                case "SA11B":
                case "SA11C":
                case "SA11D":
                    if (flgPreGeneral)
                        ActionNew_SqlTable_Contributions_Pre();
                    else 
                        ActionNew_SqlTable_Contributions_Post();
                    break;
                case "SA12":
                    // Writes a marker with the source location to the debug text file before the
                    // SA12 builder runs.
                    ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "CASE SA12  ", ExtCore_Debug.GetSourceLoc());
                    if (boolTransferer)
                        ActionNew_SqlTable_Transfers_Transferer();
                    else
                        ActionNew_SqlTable_Transfers_Contributor();
                    break;
                case "SA13a":
                case "SA13b":
                    ActionNew_SqlTable_Loans();
                    break;
                case "SA14R":
                    ActionNew_SqlTable_Offsets_R();
                    break;
                case "SA14E":
                    ActionNew_SqlTable_Offsets_E();
                    break;
                case "SA15":
                    ActionNew_SqlTable_Other();
                    break;
                // PARTNERSHIP and ORIGINALMEMO are internal routing codes; the ORIGINALMEMO
                // builder replaces `formType` with a real schedule code before filling the row.
                case "PARTNERSHIP":
                    ActionNew_SqlTable_Contributions_Partnership();
                    break;
                case "ORIGINALMEMO":
                    ActionNew_SqlTable_Contributions_OriginalMemo();
                    break;
            }
        }

        /// <summary>
        /// Fills `sqlscha` as a memo entry (memo code X) that restates the original contribution.
        /// Steps run in order: form type, filer and entity, address, election, itemization fields,
        /// amounts and transaction code, candidate details, cleared conduit fields, memo text, ids,
        /// and finally the donor name chosen by contributor type.
        /// </summary>
        public void ActionNew_SqlTable_Contributions_OriginalMemo() {
            string da = "";

            // `formType` is the inherited field that `ActionNew_SqlTable` switches on, so the
            // value assigned here is still there on later dispatches.
            if (strOriginalREFormType == "")
                formType = "SA11Ai";
            else
                formType = this.strOriginalREFormType;
            String s = "";

            // Links the Schedule A row to the disclosure report being built.
            this.sqlscha.SARptId.Data = this.sqldisclosurereport.RecordID;

            #region setup form type

            // A contribution whose election is a recount-cycle fund is always reported as SA15,
            // overriding the form type chosen above.
            if (this.sqlcontribution_OriginalRE.sqlelection.IsRecountCycleFund.Data) {
                formType = "SA15";
            }
            this.sqlscha.FormType.Text = formType;

            #endregion

            #region Basic Info

            this.sqlscha.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            this.sqlscha.EntityType.Text = this.EntityTypeOriginalRE;
            #endregion

            #region Address

            this.sqlscha.Street.Assign_Truncate(this.sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.Street
                .Text);
            this.sqlscha.Street2.Assign_Truncate(this.sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.Street2
                .Text);
            this.sqlscha.City.Assign_Truncate(this.sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.City.Text);
            this.sqlscha.State.Text = this.sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.State.Text;
            // Only the first five characters of the home ZIP are kept, e.g. "123456789" becomes
            // "12345"; shorter values are copied unchanged.
            if (this.sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.ZipCode.Text.Length > 5)
                this.zipcode = this.sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.ZipCode.Text
                    .Substring(
                        0, 5);
            else
                this.zipcode =
                    this.sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.ZipCode.Text;
            this.sqlscha.ZipCode.Text = this.zipcode;

            #endregion

            #region Election

            // Reporting election field
            if (this.FECData.PerformanceMode) {
                // In performance mode a single lookup returns the election code and name together
                // as a tuple; the other branch makes separate calls for each.
                var x = this.FECData.sqlelectionLoad.GetElectionCodeAndNamePerformanceMode(this.sqlcontribution_OriginalRE.ElectionId.Data);
                da = x.Item1;
                string dd = x.Item2;

                this.sqlscha.ElectionCode.Text = da;
                // Codes starting with G or P leave the election name blank; any other code gets
                // the looked-up name.
                if (da.Substring(0, 1) != "G" && da.Substring(0, 1) != "P")
                    this.sqlscha.ElectionName.Assign_Truncate(dd);
                else
                    this.sqlscha.ElectionName.Assign_Truncate(string.Empty);
            }
            else {
                this.sqlscha.ElectionCode.Text =
                    this.FECData.sqlelection.GetElectionCode(this.sqlcontribution_OriginalRE.ElectionId.Data);

                // The code is fetched again here, by the same call used for the field above, so it
                // can be tested by its first letter.
                da = this.FECData.sqlelection.GetElectionCode(this.sqlcontribution_OriginalRE.ElectionId.Data);
                if (da.Substring(0, 1) != "G" && da.Substring(0, 1) != "P")
                    this.sqlscha.ElectionName.Assign_Truncate(
                        this.context.global.sqlelection.GetElectionName(this.sqlcontribution_OriginalRE.ElectionId
                            .Data));
                else
                    this.sqlscha.ElectionName.Assign_Truncate(string.Empty);
            }
            #endregion

            #region Contribution Info

            // Employer and occupation are written only when the contribution is itemized. A
            // warning for a blank value is raised for every form type except SA11C.
            if (this.AggregateAmountOriginalRe > this.formCompact.FECContributionItemizedLevel) {
                if (this.sqlcontribution_OriginalRE.sqlvoter.Employer.Text.Length == 0 && formType != "SA11C")
                    this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType,
                        "Missing Employer: " +
                        this.sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(),
                        this.sqlcontribution_OriginalRE.sqlvoter);
                if (this.sqlcontribution_OriginalRE.sqlvoter.Occupation.Text.Length == 0 && formType != "SA11C")
                    this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType,
                        "Missing Occupation: " +
                        this.sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(),
                        this.sqlcontribution_OriginalRE.sqlvoter);
                this.sqlscha.Employer.Text =
                    this.BuildName_OriginalMemo(38, this.sqlcontribution_OriginalRE.sqlvoter.Employer.Text,
                        "Employer");
                this.sqlscha.Occupation.Text =
                    this.BuildName_OriginalMemo(38, this.sqlcontribution_OriginalRE.sqlvoter.Occupation.Text,
                        "Occupation");
            }
            else if (this.sqlcontribution_OriginalRE.Reattributed.Data ||
                     this.sqlcontribution_OriginalRE.Redesignated.Data || this.sqlcontribution_OriginalRE.Amount.Data < 0) {
                if (this.AggregateAmountOriginalRe + -this.sqlcontribution_OriginalRE.Amount.Data >= this.formCompact.FECContributionItemizedLevel) {
                    if (this.sqlcontribution_OriginalRE.sqlvoter.Employer.Text.Length == 0 && formType != "SA11C")
                        this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType,
                            "Missing Employer: " +
                            this.sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(),
                            this.sqlcontribution_OriginalRE.sqlvoter);
                    if (this.sqlcontribution_OriginalRE.sqlvoter.Occupation.Text.Length == 0 && formType != "SA11C")
                        this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType,
                            "Missing Occupation: " +
                            this.sqlcontribution_OriginalRE.sqlvoter.GetLastFirst(),
                            this.sqlcontribution_OriginalRE.sqlvoter);
                    this.sqlscha.Employer.Text =
                        this.BuildName_OriginalMemo(38, this.sqlcontribution_OriginalRE.sqlvoter.Employer.Text,
                            "Employer");
                    this.sqlscha.Occupation.Text =
                        this.BuildName_OriginalMemo(38, this.sqlcontribution_OriginalRE.sqlvoter.Occupation.Text,
                            "Occupation");
                }
            }

            // The aggregate is written whether or not the itemization test passed.
            this.sqlscha.AggregateAmount.Data = this.AggregateAmountOriginalRe;
            
            // The date is stored as an integer in yyyyMMdd form; for example, 3 March 2020 becomes
            // 20200303.
            this.sqlscha.ContributionDate.Data =
                int.Parse(this.sqlcontribution_OriginalRE.ContributionDate.Data.ToString("yyyyMMdd"));
            this.sqlscha.Amount.Data = this.sqlcontribution_OriginalRE.Amount.Data;

            // Only committees whose type id is not 1 get a transaction code here: "15", or "15c"
            // when the inherited `EntityType` is CAN. Otherwise `TransactionCode` keeps its prior
            // value.
            if ((int) context.global.sqlcommitteeMaster.CommitteeTypeId.Data != 1) {
                this.TransactionCode = "15";
                if (this.EntityType == "CAN")
                    this.TransactionCode = "15c";
            }
            // The description reads its flags from `FECData.sqlcontribution`, not from
            // `sqlcontribution_OriginalRE`. Reattributed takes precedence over Redesignated, and
            // when neither is set the description is an empty string.
            if (this.FECData.sqlcontribution.Reattributed.Data)
                s = "See previous rpt, Reattributed";
            else if (this.FECData.sqlcontribution.Redesignated.Data)
                s = "See previous rpt, Redesignated";


            this.sqlscha.TransactionDescription.Text = s;


            #endregion

            #region Candidate Details
            // For committee, PAC and party entities, the filer id comes from the voter's
            // `EntityFilerId`, and the committee name comes from the voter's `FirstName` field.
            if (this.EntityType == "CCM" || this.EntityType == "PAC" || this.EntityType == "PTY") {
                this.sqlscha.CandidateCommitteeFilerId.Text =
                    this.sqlcontribution_OriginalRE.sqlvoter.EntityFilerId.Text;
                this.sqlscha.CandidateCommitteeName.Text =
                    this.BuildName_OriginalMemo(90, this.sqlcontribution_OriginalRE.sqlvoter.FirstName.Text,
                        "Organization Name");

                // The candidate lookup runs only for a positive `CandidateXid` and never for PTY;
                // the fields read next come from `FECData.sqlcandidate` after that lookup.
                if (this.sqlcontribution_OriginalRE.sqlvoter.CandidateXid.Data > 0 && this.EntityType != "PTY") {
                    this.sqlscha.CandidateFilerId.Text = this.FECData.sqlcandidate.FindFECbyID(
                        this.sqlcontribution_OriginalRE.sqlvoter.CandidateXid.Data);
                    this.sqlscha.CandidateLastName.Assign_Truncate(this.FECData.sqlcandidate.LastName.Text);
                    this.sqlscha.CandidateFirstName.Assign_Truncate(this.FECData.sqlcandidate.FirstName.Text);
                    this.sqlscha.CandidateMiddleName.Assign_Truncate(this.FECData.sqlcandidate.MiddleName.Text);
                    this.sqlscha.CandidateTitle.Assign_Truncate(this.FECData.sqlcandidate.Title.Text);
                    this.sqlscha.CandidateSuffix.Assign_Truncate(this.FECData.sqlcandidate.Suffix.Text);
                    this.sqlscha.CandidateOffice.Text = this.FECData.sqlcandidate.CandidateOfficeTypeCode.Text;
                    this.sqlscha.CandidateOfficeState.Text = this.FECData.sqlcandidate.CandidateOfficeState.Text;
                    // A blank district is skipped, so `CandidateOfficeDistrict` keeps its prior
                    // value; non-blank text must be numeric, or `int.Parse` throws.
                    if (this.FECData.sqlcandidate.CandidateOfficeDistrict.Text.Length > 0)
                        this.sqlscha.CandidateOfficeDistrict.Data =
                            int.Parse(this.FECData.sqlcandidate.CandidateOfficeDistrict.Text);
                }
            }
            else if (this.EntityType == "CAN") {
                if (context.global.sqlcommitteeMaster.CandidateFECNumber.Text.Trim() == "")
                    this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType,
                        "Warning, Missing your committees candidate (FEC Filer Id)",
                        context.global.sqlcommitteeMaster);
                this.sqlscha.CandidateFilerId.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;
                if (this.sqlcontribution_OriginalRE.sqlvoter.LastName.Text.Trim() == "")
                    this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType,
                        "Warning, Missing donor candidate last name.", this.sqlcontribution_OriginalRE.sqlvoter);
                this.sqlscha.CandidateLastName.Assign_Truncate(this.sqlcontribution_OriginalRE.sqlvoter.LastName
                    .Text);
                if (this.sqlcontribution_OriginalRE.sqlvoter.FirstName.Text.Trim() == "")
                    this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType,
                        "Warning, Missing donor candidate first name.", this.sqlcontribution_OriginalRE.sqlvoter);
                this.sqlscha.CandidateFirstName.Assign_Truncate(this.sqlcontribution_OriginalRE.sqlvoter.FirstName
                    .Text);
                this.sqlscha.CandidateMiddleName.Assign_Truncate(this.sqlcontribution_OriginalRE.sqlvoter
                    .MiddleName.Text);
                this.sqlscha.CandidateTitle.Assign_Truncate(this.sqlcontribution_OriginalRE.sqlvoter.Title.Text);
                this.sqlscha.CandidateSuffix.Assign_Truncate(this.sqlcontribution_OriginalRE.sqlvoter.Suffix.Text);
                // `OfficeSought` values map to office letters P, H or S; any other value leaves
                // `FecCandidateOffice` unchanged, and the empty check below warns if it is still
                // blank.
                switch (context.global.sqlcommitteeMaster.OfficeSought.Data) {
                    case 10526:
                        this.FecCandidateOffice = "P";

                        break;
                    case 10519:
                        this.FecCandidateOffice = "H";

                        break;
                    case 10518:
                        this.FecCandidateOffice = "S";

                        break;
                }
                if (this.FecCandidateOffice == "")
                    this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType,
                        "Warning, Missing donor candidate office.", context.global.sqlcommitteeMaster);
                this.sqlscha.CandidateOffice.Text = this.FecCandidateOffice;
                this.sqlscha.CandidateOfficeState.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;
                // The district is parsed only when the jurisdiction code is non-empty; otherwise
                // the field is left untouched.
                if (context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
                    this.sqlscha.CandidateOfficeDistrict.Data =
                        int.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
            }

            #endregion

            #region Conduit Info

            // Conduit fields are always cleared, so nothing left from an earlier row appears on
            // this memo.
            this.sqlscha.ConduitName.Text = "";
            this.sqlscha.ConduitStreet.Text = "";
            this.sqlscha.ConduitStreet2.Text = "";
            this.sqlscha.ConduitCity.Text = "";
            this.sqlscha.ConduitState.Text = "";
            this.sqlscha.ConduitZipCode.Text = "";

            #endregion

            #region Memo Info

            // MEMO CODE
            this.sqlscha.MemoCode.Text = "X";
            // MEMO TEXT            
            this.sqlscha.MemoText.Text = this.sqlcontribution_OriginalRE.MemoText.Text;

            // The memo text is trimmed after copying, so surrounding whitespace from the source
            // record is not written.
            this.sqlscha.MemoText.Text = this.sqlscha.MemoText.Text.Trim();

            #endregion

            #region Misc

            // TRANSACTION ID
            this.sqlscha.TransactionId.Text = this.TranID;
            // Back-reference fields and the SI/SL system code are blanked; only the transaction id
            // is carried from `TranID`.
            this.sqlscha.BackReferenceTransactionId.Text = string.Empty;
            this.sqlscha.BackReferenceScheduleName.Text = string.Empty;
            //ReferenceToSIorSLSystemCode
            this.sqlscha.ReferenceToSIorSLSystemCode.Text = string.Empty;

            #endregion

            #region Determine Name

            // Contributor type ids 1, 5 and 6 are written as a personal name across five fields.
            // Ids 2, 3, 4, 7 and 8 are written as an organization name, taken from the voter's
            // `FirstName` field. Each call passes a different first argument per field, such as 30
            // for the last name and 200 for the organization.
            switch (this.sqlcontribution_OriginalRE.sqlvoter.ContributorTypeId.Data) {
                case 1:
                case 5:
                case 6:
                    this.sqlscha.LastName.Text =
                        this.BuildName_OriginalMemo(30, this.sqlcontribution_OriginalRE.sqlvoter.LastName.Text,
                            "Last Name");
                    this.sqlscha.FirstName.Text =
                        this.BuildName_OriginalMemo(20, this.sqlcontribution_OriginalRE.sqlvoter.FirstName.Text,
                            "First Name");
                    this.sqlscha.MiddleName.Text =
                        this.BuildName_OriginalMemo(20, this.sqlcontribution_OriginalRE.sqlvoter.MiddleName.Text,
                            "Middle Name");
                    this.sqlscha.Title.Text =
                        this.BuildName_OriginalMemo(10, this.sqlcontribution_OriginalRE.sqlvoter.Title.Text,
                            "Title");
                    this.sqlscha.Suffix.Text =
                        this.BuildName_OriginalMemo(10, this.sqlcontribution_OriginalRE.sqlvoter.Suffix.Text,
                            "Suffix");
                    break;
                case 2:
                case 3:
                case 4:
                case 7:
                case 8:
                    this.sqlscha.OrganizationName.Text =
                        this.BuildName_OriginalMemo(200, this.sqlcontribution_OriginalRE.sqlvoter.FirstName.Text,
                            "Organization Name");
                    break;
                // Any other contributor type writes no name and adds a warning listing the type
                // id, contact id and name, so the row is built without a donor name.
                default:
                    this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType,
                        "Error: Contributor type (" +
                        this.sqlcontribution_OriginalRE.sqlvoter.ContributorTypeId.Data.ToString() +
                        ") not set\nPlease verify voter id. " +
                        this.sqlcontribution_OriginalRE.sqlvoter.ContactId.Data.ToString() + " " +
                        this.sqlcontribution_OriginalRE.sqlvoter.FirstName.Text + " " +
                        this.sqlcontribution_OriginalRE.sqlvoter.LastName.Text,
                        this.sqlcontribution_OriginalRE.sqlvoter);
                    break;
            }

            #endregion
        }
    }
}
