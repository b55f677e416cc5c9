/*
 * Builds and runs the database queries behind a state campaign-disclosure report, and keeps each
 * result in a public table object for the caller to read. A State_ entry method picks a report
 * variant by setting rptstateid and opens a progress window. It then calls a series of GetSql
 * loaders; most of them announce themselves on frmProgress, set up joins, columns, a filter and a
 * sort on a new or reused table object, load it and step the progress bar. The loaders share the
 * period dates, the election ids, the committee id and rptstateid, so these must be set before a
 * loader runs. Loaders that report progress expect frmProgress to exist already.
 */
using System;

using TrlCore;
using ExtCore;
using ExtDeskNet;
using System.Data;

namespace TrlDeskNet
{
    /// <summary>
    /// Holds the period, election and committee settings and one query object per kind of record.
    /// The public table fields stay null until their loader runs, except sqlloan and
    /// sqldisclosurespec, which both constructors create.
    /// </summary>
    public class TrlDesk_Card_Disclosure_Data_State
    {
        /// <summary>
        /// Shared application context passed to every table object and utility call. The
        /// four-argument constructor also writes the period bounds into its global area, and
        /// GetSqlCommittee compares against the master committee held there.
        /// </summary>
        public TrlCore_Context context { get; set; }

        /// <summary>
        /// Ids of the general and primary elections. Both start at 0 and only State_LA sets them,
        /// from formLA. The election filters of the 18 and 31 branches, and of the F103 loaders,
        /// use whatever values they hold.
        /// </summary>
        private int intElectionGeneral = 0;
        private int intElectionPrimary = 0;

        /// <summary>
        /// Progress window that the loaders write to with SetText and Step. It is null until a
        /// State_ method creates it, so it must exist before any loader that reports progress is
        /// called.
        /// </summary>
        public ExtDesk_Compact_Progress frmProgress = null;

        /// <summary>
        /// Committee id used to filter contributions and contribution refunds. Contributions
        /// compare it with =, refunds with &lt;=, so with the default of 1 the refunds keep
        /// committee ids of 1 and below.
        /// </summary>
        public int intCommitteeID = 1;

        /// <summary>
        /// Start of the wider window used by the 58 contribution branch and the 38 refund and
        /// receipt branches. The four-argument constructor or State_CA_SetCycleStartDate sets it;
        /// otherwise it holds DateTime's default, DateTime.MinValue.
        /// </summary>
        public DateTime dtBeginCycle;
        /// <summary>
        /// Period bounds used by almost every filter. The constructors pass them through
        /// ExtCore_Util.GetDateAtStart and GetDateAtEnd, while State_LA overwrites them with the
        /// raw form times.
        /// </summary>
        public DateTime dtBeginPeriod;
        public DateTime dtEndingPeriod;

        /// <summary>
        /// Forms that State_LA reads for the election choices, the period times and the report
        /// selection. Neither constructor stores them in these fields, so the caller must assign
        /// both before calling State_LA.
        /// </summary>
        public TrlDesk_Compact_Disclosure_State_LA formLA;
        public TrlDesk_Compact_Disclosure_State formDate;

        /// <summary>
        /// One query object per kind of record. Each loader assigns its own field and loads it, so
        /// running a loader again replaces the earlier object. GetSqlLoans is the exception: it
        /// works on the sqlloan the constructor made.
        /// </summary>
        public TrlCore_SqlTable_Account sqlaccount;
        public TrlCore_SqlTable_Committee sqlcommittee;
        public TrlCore_SqlTable_CommitteeRelated sqlcommitteerelated;
        public TrlCore_SqlTable_CommitteeType sqlcommitteetype;
        public TrlCore_SqlTable_Contribution sqlcontribution;
        public TrlCore_SqlTable_ContributionRefund sqlcontributionrefund;
        public TrlCore_SqlTable_DisclosureSpec sqldisclosurespec;
        public TrlCore_SqlTable_ElectionDayWorker sqlElectionDayWorkers;
        public TrlCore_SqlTable_Expenditure sqlexpenditure;
        public TrlCore_SqlTable_ExpenditureRefund sqlexpenditurerefund;
        public TrlCore_SqlTable_Invoice sqlinvoice;
        public TrlCore_SqlTable_Loan sqlloan;
        public TrlCore_SqlTable_LoanGuarantee sqlloanguarantee;
        public TrlCore_SqlTable_LoanOut sqlloanout;
        public TrlCore_SqlTable_LoanPayment sqlloanpayment;
        public TrlCore_SqlTable_LoanReceipt sqlloanreceipt;
        public TrlCore_SqlTable_Receipt sqlreceipt;

        /// <summary>
        /// Report-variant code that the loaders switch on. State_CO sets 38, State_FL 27, State_LA
        /// 18 and State_VA 58. At its initial 0 each switch takes its default branch; a switch with
        /// no default adds no filter.
        /// </summary>
        private int rptstateid = 0;

        /// <summary>
        /// Form-driven constructor. It takes the period from the form's begin and end controls and
        /// leaves dtBeginCycle and context.global untouched.
        /// </summary>
        public TrlDesk_Card_Disclosure_Data_State(TrlCore_Context context, TrlDesk_Compact_Disclosure_State formDate)
        {
            this.context = context;

            // sqlloan is made here, not in its loader, because State_LA writes its period fields
            // and GetSqlLoans adds its joins and columns to this same instance.
            sqlloan = new TrlCore_SqlTable_Loan(context);

            // Both constructors prepare the disclosure-spec table with all columns selected,
            // whatever the report variant.
            sqldisclosurespec = new TrlCore_SqlTable_DisclosureSpec(context);
            sqldisclosurespec.SelectAll();

            // Only the form controls' Value properties are read; the formDate parameter is not
            // kept, so State_LA still needs the formDate field assigned separately.
            dtBeginPeriod = ExtCore_Util.GetDateAtStart(context, formDate.XctlBeginTime.Value);
            dtEndingPeriod = ExtCore_Util.GetDateAtEnd(context, formDate.XctlEndTime.Value);
        }

        /// <summary>
        /// Constructor with explicit dates. Besides the period it sets dtBeginCycle and copies both
        /// period bounds into context.global, so other code that shares this context sees the same
        /// period.
        /// </summary>
        public TrlDesk_Card_Disclosure_Data_State(TrlCore_Context context, DateTime dtCycleStart, DateTime dtBeginning, DateTime dtEndValue)
        {
            this.context = context;

            sqlloan = new TrlCore_SqlTable_Loan(context);

            sqldisclosurespec = new TrlCore_SqlTable_DisclosureSpec(context);
            sqldisclosurespec.SelectAll();

            this.dtBeginPeriod = ExtCore_Util.GetDateAtStart(context, dtBeginning);
            // Each global copy is written right after its local value is computed, so both hold
            // the adjusted value and not the raw argument.
            context.global.datetimePeriodStart = this.dtBeginPeriod;
            this.dtEndingPeriod = ExtCore_Util.GetDateAtEnd(context, dtEndValue);
            context.global.datetimePeriodEnd = this.dtEndingPeriod;
            // Only this constructor sets dtBeginCycle from an argument; with the form-driven one
            // it stays at its default until State_CA_SetCycleStartDate runs.
            this.dtBeginCycle = ExtCore_Util.GetDateAtStart(context, dtCycleStart);

        }

        /// <summary>
        /// Loads every account with its account type id, type name and investment flag from the
        /// account-type join. There is no filter, so rptstateid and the period have no effect here.
        /// </summary>
        public void GetSqlBankAccounts()
        {
            frmProgress.SetText("Loading Bank information");

            sqlaccount = new TrlCore_SqlTable_Account(context);

            sqlaccount.SelectAll();
            // The join comes before the SelectColumn calls that reach into sqlAccountType, so
            // those three columns come from the joined type table.
            sqlaccount.Join_AccountType();

            sqlaccount.SelectColumn(sqlaccount.sqlAccountType.AccountTypeId);
            sqlaccount.SelectColumn(sqlaccount.sqlAccountType.AccountType);
            sqlaccount.SelectColumn(sqlaccount.sqlAccountType.IsInvestment);

            sqlaccount.SqlLoad();
            frmProgress.Step();
        }
        /// <summary>
        /// Loads committees joined to their type, treasurer and candidate, each person with a
        /// mailing address. It then makes one row current: the only row, or the row whose
        /// CommitteeName matches context.global.sqlcommitteeMaster.
        /// </summary>
        public void GetSqlCommittee()
        {
            frmProgress.SetText("Loading Committee information");

            sqlcommittee = new TrlCore_SqlTable_Committee(context);
            sqlcommitteetype = new TrlCore_SqlTable_CommitteeType(context);

            sqlcommittee.SelectAll();

            // The type is joined with Join, not the outer variant used for the people below, so a
            // committee whose type link does not match drops out. That is one way to reach the
            // zero-row message further down.
            sqlcommittee.Join(sqlcommitteetype, "CL011415", "CL010873");

            // Treasurer and candidate are outer joins, so a committee missing either person still
            // returns a row, with empty person columns.
            sqlcommittee.JoinOuter_Treasurer();
            sqlcommittee.JoinOuter_Candidate();
            // Each mailing-address join gets its own alias argument, so the treasurer's address
            // and the candidate's address stay apart in the one query.
            sqlcommittee.sqlvoterTreasurer.JoinOuter_MailingAddress("TB045641");
            sqlcommittee.sqlvoterCandidate.JoinOuter_MailingAddress("TB045642");

            // These two committee columns are chosen by numeric id, not through a column property.
            sqlcommittee.SelectColumn(11414);
            sqlcommittee.SelectColumn(11415);


            sqlcommittee.SelectColumn(sqlcommittee.sqlvoterTreasurer.FirstName);
            sqlcommittee.SelectColumn(sqlcommittee.sqlvoterTreasurer.LastName);
            sqlcommittee.SelectColumn(sqlcommittee.sqlvoterTreasurer.Title);
            sqlcommittee.SelectColumn(sqlcommittee.sqlvoterTreasurer.Suffix);

            sqlcommittee.SelectColumn(sqlcommittee.sqlvoterTreasurer.sqladdressMailing.City);
            sqlcommittee.SelectColumn(sqlcommittee.sqlvoterTreasurer.sqladdressMailing.State);
            sqlcommittee.SelectColumn(sqlcommittee.sqlvoterTreasurer.sqladdressMailing.Street);
            sqlcommittee.SelectColumn(sqlcommittee.sqlvoterTreasurer.sqladdressMailing.Street2);
            sqlcommittee.SelectColumn(sqlcommittee.sqlvoterTreasurer.sqladdressMailing.ZipCode);

            sqlcommittee.SelectColumn(sqlcommittee.sqlvoterTreasurer.PhoneHome);
            sqlcommittee.SelectColumn(sqlcommittee.sqlvoterTreasurer.PhoneFax);
            sqlcommittee.SelectColumn(sqlcommittee.sqlvoterTreasurer.EmailAddress);



            sqlcommittee.SelectColumn(sqlcommittee.sqlvoterCandidate.FirstName);
            sqlcommittee.SelectColumn(sqlcommittee.sqlvoterCandidate.LastName);
            sqlcommittee.SelectColumn(sqlcommittee.sqlvoterCandidate.Title);
            sqlcommittee.SelectColumn(sqlcommittee.sqlvoterCandidate.Suffix);

            sqlcommittee.SelectColumn(sqlcommittee.sqlvoterCandidate.sqladdressMailing.City);
            sqlcommittee.SelectColumn(sqlcommittee.sqlvoterCandidate.sqladdressMailing.State);
            sqlcommittee.SelectColumn(sqlcommittee.sqlvoterCandidate.sqladdressMailing.Street);
            sqlcommittee.SelectColumn(sqlcommittee.sqlvoterCandidate.sqladdressMailing.Street2);
            sqlcommittee.SelectColumn(sqlcommittee.sqlvoterCandidate.sqladdressMailing.ZipCode);

            sqlcommittee.SelectColumn(sqlcommittee.sqlvoterCandidate.PhoneHome);
            sqlcommittee.SelectColumn(sqlcommittee.sqlvoterCandidate.PhoneFax);
            sqlcommittee.SelectColumn(sqlcommittee.sqlvoterCandidate.EmailAddress);

            sqlcommittee.SqlLoad();
            // With zero rows the user is told the setup is wrong. No row is made current and Step
            // is skipped in this case.
            if (sqlcommittee.dtable.Rows.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("Your committee and or committee Type has not been setup correctly.");
            }
            else
            {
                // With several committees the loop calls GetData on each row until a CommitteeName
                // matches the master committee. If none matches, the loop ends with the last row
                // current. Example: with three rows and a match at index 1, the loop stops after
                // GetData(1).
                if (sqlcommittee.dtable.Rows.Count > 1)
                {
                    for (int i = 0; i < sqlcommittee.dtable.Rows.Count; i++)
                    {
                        sqlcommittee.GetData(i);
                        if (context.global.sqlcommitteeMaster.CommitteeName.Text == sqlcommittee.CommitteeName.Text)
                            break;
                    }
                }
                else
                    sqlcommittee.GetData();

                frmProgress.Step();
            }
        }
        /// <summary>
        /// Loads committee-related rows whose parent is the committee currently selected in
        /// sqlcommittee, joined to the child committee and its treasurer with a mailing address.
        /// GetSqlCommittee must run first, because the filter reads sqlcommittee.CommitteeId.Data.
        /// </summary>
        public void GetSqlCommittee_Child()
        {
            frmProgress.SetText("Loading Related Committee information");

            sqlcommitteerelated = new TrlCore_SqlTable_CommitteeRelated(context);

            sqlcommitteerelated.Join_ChildCommittee();
            sqlcommitteerelated.sqlcommitteeChild.JoinOuter_Treasurer();

            sqlcommitteerelated.SelectAll();

            // This join is made after SelectAll, unlike the joins above. Its alias string is the
            // same one GetSqlCommittee gives the treasurer's address; the two belong to separate
            // queries.
            sqlcommitteerelated.sqlcommitteeChild.sqlvoterTreasurer.JoinOuter_MailingAddress("TB045641");

            sqlcommitteerelated.SelectColumn(sqlcommitteerelated.sqlcommitteeChild.CommitteeTypeCode);
            sqlcommitteerelated.SelectColumn(sqlcommitteerelated.sqlcommitteeChild.CommitteeTypeId);
            sqlcommitteerelated.SelectColumn(sqlcommitteerelated.sqlcommitteeChild.CommitteeId);

            sqlcommitteerelated.SelectColumn(sqlcommitteerelated.sqlcommitteeChild.FECNumber);
            sqlcommitteerelated.SelectColumn(sqlcommitteerelated.sqlcommitteeChild.CommitteeName);
            sqlcommitteerelated.SelectColumn(sqlcommitteerelated.sqlcommitteeChild.OfficeSought);
            sqlcommitteerelated.SelectColumn(sqlcommitteerelated.sqlcommitteeChild.Address1);
            sqlcommitteerelated.SelectColumn(sqlcommitteerelated.sqlcommitteeChild.Address2);
            sqlcommitteerelated.SelectColumn(sqlcommitteerelated.sqlcommitteeChild.City);
            sqlcommitteerelated.SelectColumn(sqlcommitteerelated.sqlcommitteeChild.State);
            sqlcommitteerelated.SelectColumn(sqlcommitteerelated.sqlcommitteeChild.ZipCode);
            sqlcommitteerelated.SelectColumn(sqlcommitteerelated.sqlcommitteeChild.Phone);
            sqlcommitteerelated.SelectColumn(sqlcommitteerelated.sqlcommitteeChild.Fax);
            sqlcommitteerelated.SelectColumn(sqlcommitteerelated.sqlcommitteeChild.EMail);
            sqlcommitteerelated.SelectColumn(sqlcommitteerelated.sqlcommitteeChild.sqlvoterTreasurer.FirstName);
            sqlcommitteerelated.SelectColumn(sqlcommitteerelated.sqlcommitteeChild.sqlvoterTreasurer.LastName);
            sqlcommitteerelated.SelectColumn(sqlcommitteerelated.sqlcommitteeChild.sqlvoterTreasurer.Title);
            sqlcommitteerelated.SelectColumn(sqlcommitteerelated.sqlcommitteeChild.sqlvoterTreasurer.Suffix);

            sqlcommitteerelated.SelectColumn(sqlcommitteerelated.sqlcommitteeChild.sqlvoterTreasurer.sqladdressMailing.City);
            sqlcommitteerelated.SelectColumn(sqlcommitteerelated.sqlcommitteeChild.sqlvoterTreasurer.sqladdressMailing.State);
            sqlcommitteerelated.SelectColumn(sqlcommitteerelated.sqlcommitteeChild.sqlvoterTreasurer.sqladdressMailing.Street);
            sqlcommitteerelated.SelectColumn(sqlcommitteerelated.sqlcommitteeChild.sqlvoterTreasurer.sqladdressMailing.Street2);
            sqlcommitteerelated.SelectColumn(sqlcommitteerelated.sqlcommitteeChild.sqlvoterTreasurer.sqladdressMailing.ZipCode);

            sqlcommitteerelated.SelectColumn(sqlcommitteerelated.sqlcommitteeChild.sqlvoterTreasurer.PhoneHome);
            sqlcommitteerelated.SelectColumn(sqlcommitteerelated.sqlcommitteeChild.sqlvoterTreasurer.PhoneFax);
            sqlcommitteerelated.SelectColumn(sqlcommitteerelated.sqlcommitteeChild.sqlvoterTreasurer.EmailAddress);
            // The parent condition is the only filter; rptstateid and the period dates play no
            // part in this query.
            sqlcommitteerelated.AltWhere(sqlcommitteerelated.ParentCommitteeId, "=", sqlcommittee.CommitteeId.Data);
            sqlcommitteerelated.SqlLoad();

            frmProgress.Step();
        }
        /// <summary>
        /// Loads contributions with the contributor's name, three address variants and occupation
        /// data. The filter depends on rptstateid, and the rows are sorted by contributor name and
        /// then two more columns.
        /// </summary>
        public void GetSqlContribution()
        {
            frmProgress.SetText("Loading Contribution information");

            sqlcontribution = new TrlCore_SqlTable_Contribution(context);
            // The contributor join is the plain one; the home, display and work addresses and the
            // state occupation type are outer joins, so a contributor without them still appears.
            sqlcontribution.Join_Voter();
            sqlcontribution.sqlvoter.JoinOuter_HomeAddress();
            sqlcontribution.sqlvoter.JoinOuter_DefaultDisplayAddress();
            sqlcontribution.sqlvoter.JoinOuter_WorkAddress();
            sqlcontribution.sqlvoter.JoinOuter_StateOccupationType();

            sqlcontribution.SelectColumn(sqlcontribution.AccountFecTypeId);
            sqlcontribution.SelectColumn(sqlcontribution.AllocationCount);
            sqlcontribution.SelectColumn(sqlcontribution.AllocationFund);
            sqlcontribution.SelectColumn(sqlcontribution.Amount);
            sqlcontribution.SelectColumn(sqlcontribution.AmountAfterRefunds);
            sqlcontribution.SelectColumn(sqlcontribution.AmountAllocatedToFunds);
            sqlcontribution.SelectColumn(sqlcontribution.AmountAppliedAgainstPledges);
            sqlcontribution.SelectColumn(sqlcontribution.AmountUnallocated);
            sqlcontribution.SelectColumn(sqlcontribution.BatchCode);
            sqlcontribution.SelectColumn(sqlcontribution.BillToAddressId);
            sqlcontribution.SelectColumn(sqlcontribution.CandidateXId);
            sqlcontribution.SelectColumn(sqlcontribution.CheckNumber);
            sqlcontribution.SelectColumn(sqlcontribution.CommitteeId);
            sqlcontribution.SelectColumn(sqlcontribution.ContributionDate);
            sqlcontribution.SelectColumn(sqlcontribution.ContributionDay);
            sqlcontribution.SelectColumn(sqlcontribution.ContributionId);
            sqlcontribution.SelectColumn(sqlcontribution.ContributionMonth);
            sqlcontribution.SelectColumn(sqlcontribution.ContributionTypeId);
            sqlcontribution.SelectColumn(sqlcontribution.ContributionYear);
            sqlcontribution.SelectColumn(sqlcontribution.GatewayConfirmMessage);
            sqlcontribution.SelectColumn(sqlcontribution.CreditCardExpiration);
            sqlcontribution.SelectColumn(sqlcontribution.CreditCardNumber);
            sqlcontribution.SelectColumn(sqlcontribution.CreditCardType);
            sqlcontribution.SelectColumn(sqlcontribution.CtrRedesignationDate);
            sqlcontribution.SelectColumn(sqlcontribution.CtrRefundDate);
            sqlcontribution.SelectColumn(sqlcontribution.DepositAccountId);
            sqlcontribution.SelectColumn(sqlcontribution.DepositDate);
            sqlcontribution.SelectColumn(sqlcontribution.Deposited);
            sqlcontribution.SelectColumn(sqlcontribution.DepositId);
            sqlcontribution.SelectColumn(sqlcontribution.DepositSequence);
            sqlcontribution.SelectColumn(sqlcontribution.EarmarkGoingOutFlag);
            sqlcontribution.SelectColumn(sqlcontribution.EarmarkGoingOutPassThroughFlag);
            sqlcontribution.SelectColumn(sqlcontribution.ElectionId);
            sqlcontribution.SelectColumn(sqlcontribution.EventId);
            sqlcontribution.SelectColumn(sqlcontribution.ExemptLegalServiceFlag);
            sqlcontribution.SelectColumn(sqlcontribution.ExportDate);
            sqlcontribution.SelectColumn(sqlcontribution.ExportFlag);
            sqlcontribution.SelectColumn(sqlcontribution.F3LBundleFlag);
            sqlcontribution.SelectColumn(sqlcontribution.F3LBundlerID_ContactId);
            sqlcontribution.SelectColumn(sqlcontribution.FECRecordNumber);
            sqlcontribution.SelectColumn(sqlcontribution.FlagEarmarkIncoming);
            sqlcontribution.SelectColumn(sqlcontribution.ForeignContributionId);
            sqlcontribution.SelectColumn(sqlcontribution.ForeignDatabaseId);
            sqlcontribution.SelectColumn(sqlcontribution.ImportReferenceKey);
            sqlcontribution.SelectColumn(sqlcontribution.IncludeInDeposit);
            sqlcontribution.SelectColumn(sqlcontribution.InsufficientFundsFlag);
            sqlcontribution.SelectColumn(sqlcontribution.MarketNotionQtyTotal);
            sqlcontribution.SelectColumn(sqlcontribution.MatchingContributionsExpected);
            sqlcontribution.SelectColumn(sqlcontribution.MatchingContributionsReceived);
            sqlcontribution.SelectColumn(sqlcontribution.MemorialPerson);
            sqlcontribution.SelectColumn(sqlcontribution.MemorialTypeId);
            sqlcontribution.SelectColumn(sqlcontribution.MemorialContactId);
            sqlcontribution.SelectColumn(sqlcontribution.MemoText);
            sqlcontribution.SelectColumn(sqlcontribution.NameOnCreditCard);
            sqlcontribution.SelectColumn(sqlcontribution.NonMonetaryDescription);
            sqlcontribution.SelectColumn(sqlcontribution.NonMonetaryItemQuantity);
            sqlcontribution.SelectColumn(sqlcontribution.NonMonetaryRelationId);
            sqlcontribution.SelectColumn(sqlcontribution.NonMonetaryTypeId);
            sqlcontribution.SelectColumn(sqlcontribution.NotifyCount);
            sqlcontribution.SelectColumn(sqlcontribution.OriginalLiabilityDate);
            sqlcontribution.SelectColumn(sqlcontribution.PartnerCtrId);
            sqlcontribution.SelectColumn(sqlcontribution.PartnerCtrPercentage);
            sqlcontribution.SelectColumn(sqlcontribution.PaymentMethodId);
            sqlcontribution.SelectColumn(sqlcontribution.PaymentMethodName);
            sqlcontribution.SelectColumn(sqlcontribution.Reattributed);
            sqlcontribution.SelectColumn(sqlcontribution.ReattributedContribId);
            sqlcontribution.SelectColumn(sqlcontribution.Reattribution);
            sqlcontribution.SelectColumn(sqlcontribution.ReattributionContribId);
            sqlcontribution.SelectColumn(sqlcontribution.ReattributionDate);
            sqlcontribution.SelectColumn(sqlcontribution.Redesignated);
            sqlcontribution.SelectColumn(sqlcontribution.RedesignatedContribId);
            sqlcontribution.SelectColumn(sqlcontribution.Redesignation);
            sqlcontribution.SelectColumn(sqlcontribution.RedesignationContribId);
            sqlcontribution.SelectColumn(sqlcontribution.Refunded);
            sqlcontribution.SelectColumn(sqlcontribution.Reported);
            sqlcontribution.SelectColumn(sqlcontribution.ReturnedCheck);
            sqlcontribution.SelectColumn(sqlcontribution.ReturnedCheckContributionId);
            sqlcontribution.SelectColumn(sqlcontribution.ReturnedCheckTransactionId);
            sqlcontribution.SelectColumn(sqlcontribution.ShipToAddressId);
            sqlcontribution.SelectColumn(sqlcontribution.SourceContributionId);
            sqlcontribution.SelectColumn(sqlcontribution.SupportOpposeFlag);
            sqlcontribution.SelectColumn(sqlcontribution.TransferInId);

            // ContactId is selected twice: from the contribution row and from the joined
            // contributor.
            sqlcontribution.SelectColumn(sqlcontribution.ContactId);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.ContactId);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.Title);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.FirstName);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.MiddleName);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.LastName);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.Suffix);

            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressHome.Street); 
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressHome.Street2);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressHome.Street3);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressHome.City);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressHome.State);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressHome.ZipCode);

            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressDefaultDisplay.Street);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressDefaultDisplay.Street2);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressDefaultDisplay.Street3);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressDefaultDisplay.City);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressDefaultDisplay.State);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressDefaultDisplay.ZipCode);

            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressWork.Street);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressWork.Street2);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressWork.Street3);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressWork.City);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressWork.State);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressWork.ZipCode);

            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.ContributorTypeId);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.EntityFilerId);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.FamilySize);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.Employer);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.Occupation);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.OccupationCode);

            // An OccupationCode is taken from the contributor and a second one from the state
            // occupation type table.
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqlstateoccupationtype.OccupationCode);

            // 18 and 31 ignore dtBeginPeriod. 27 and the default filter ContributionDate by the
            // period, 38 filters DepositDate by the period, and 58 runs from dtBeginCycle to the
            // period end. Every branch adds the committee condition last.
            switch (rptstateid)
            {
                case 18:
                    sqlcontribution.AltWhereIn(sqlcontribution.ElectionId, intElectionPrimary, intElectionGeneral);
                    // There is only an upper bound, so a contribution to the primary or general
                    // election made months before the period still loads, as long as it is dated
                    // on or before dtEndingPeriod.
                    sqlcontribution.AltWhereDateToAnd(sqlcontribution.ContributionDate, dtEndingPeriod);
                    sqlcontribution.AltWhereAnd(sqlcontribution.CommitteeId, "=", intCommitteeID);
                    break;
                case 27:
                    sqlcontribution.AltWhereDateRange(sqlcontribution.ContributionDate, dtBeginPeriod, dtEndingPeriod);
                    sqlcontribution.AltWhereAnd(sqlcontribution.CommitteeId, "=", intCommitteeID);
                    break;
                case 31:
                    sqlcontribution.AltWhereIn(sqlcontribution.ElectionId, intElectionPrimary, intElectionGeneral);
                    sqlcontribution.AltWhereDateToAnd(sqlcontribution.ContributionDate, dtEndingPeriod);
                    sqlcontribution.AltWhereAnd(sqlcontribution.CommitteeId, "=", intCommitteeID);
                    break;
                // Filtering on DepositDate means a contribution dated before the period but
                // deposited inside it is loaded. One received late in the period but deposited
                // after it is not.
                case 38:
                    sqlcontribution.AltWhereDateRange(sqlcontribution.DepositDate, dtBeginPeriod, dtEndingPeriod);
                    sqlcontribution.AltWhereAnd(sqlcontribution.CommitteeId, "=", intCommitteeID);
                    break;
                // Starting at dtBeginCycle brings in the earlier contributions of the cycle. If
                // dtBeginCycle was never set, its default lower bound admits everything up to the
                // period end.
                case 58:
                    sqlcontribution.AltWhereDateRange(sqlcontribution.ContributionDate, dtBeginCycle, dtEndingPeriod);
                    sqlcontribution.AltWhereAnd(sqlcontribution.CommitteeId, "=", intCommitteeID);
                    break;
                default:
                    sqlcontribution.AltWhereDateRange(sqlcontribution.ContributionDate, dtBeginPeriod, dtEndingPeriod);
                    sqlcontribution.AltWhereAnd(sqlcontribution.CommitteeId, "=", intCommitteeID);
                    break;

            }



            // The contributor's name columns are resolved through SqlColName so they follow the
            // joined table; two contribution columns given by stored name break ties.
            sqlcontribution.strOrder = sqlcontribution.sqlvoter.LastName.SqlColName + "," + sqlcontribution.sqlvoter.FirstName.SqlColName + ",CL010595,CL010568";
            sqlcontribution.SqlLoad();

            frmProgress.Step();
        }
        /// <summary>
        /// Loads a narrower contribution set for the 18 variant only: contributor name, home
        /// address and type, for the two chosen elections within the period, and for committee 1
        /// whatever intCommitteeID holds. Any other rptstateid shows a message with the source
        /// location and loads nothing.
        /// </summary>
        public void GetSqlContribution_F103()
        {
            if (rptstateid != 18)
            {
                System.Windows.Forms.MessageBox.Show("This state does not need the LA state F103 Contribution information.\n" + ExtCore_Debug.GetSourceLoc());
            }
            else
            {
                frmProgress.SetText("Loading Contribution information");

                // A new object replaces any sqlcontribution loaded earlier, so running this after
                // GetSqlContribution discards that result.
                sqlcontribution = new TrlCore_SqlTable_Contribution(context, true);
                sqlcontribution.Join_Voter();
                sqlcontribution.sqlvoter.JoinOuter_HomeAddress_IfNormalized();

                sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.Title);
                sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.FirstName);
                sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.MiddleName);
                sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.LastName);
                sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.Suffix);

                sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressHome.Street);
                sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressHome.Street2);
                sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressHome.City);
                sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressHome.State);
                sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressHome.ZipCode);

                sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.ContributorTypeId);
                // Unlike the 18 branch of GetSqlContribution, the date is bounded on both sides
                // here, so only contributions dated inside the period load.
                sqlcontribution.AltWhereIn(sqlcontribution.ElectionId, intElectionPrimary, intElectionGeneral);
                sqlcontribution.AltWhereDateRangeAnd(sqlcontribution.ContributionDate, dtBeginPeriod, dtEndingPeriod);
                sqlcontribution.AltWhereAnd(sqlcontribution.CommitteeId, "=", 1);

                sqlcontribution.strOrder = sqlcontribution.sqlvoter.LastName.SqlColName + "," + sqlcontribution.sqlvoter.FirstName.SqlColName + ",CL010595,CL010568";
                sqlcontribution.SqlLoad();

                frmProgress.Step();
            }
        }
        /// <summary>
        /// Loads contribution refunds with the linked contribution (outer join) and the
        /// contributor's name and addresses. The filter is written as raw SQL text for each
        /// rptstateid and then extended with the committee relation.
        /// </summary>
        public void GetSqlContributionRefund()
        {
            frmProgress.SetText("Loading Contribution Refund information");

            sqlcontributionrefund = new TrlCore_SqlTable_ContributionRefund(context, true);
            sqlcontributionrefund.JoinOuter_Contribution();
            sqlcontributionrefund.Join_Voter();
            sqlcontributionrefund.sqlvoter.JoinOuter_HomeAddress_IfNormalized();
            sqlcontributionrefund.sqlvoter.JoinOuter_DefaultDisplayAddress();

            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.Title);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.FirstName);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.MiddleName);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.LastName);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.Suffix);

            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqladdressHome.Street);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqladdressHome.Street2);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqladdressHome.City);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqladdressHome.State);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqladdressHome.ZipCode);

            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqladdressDefaultDisplay.Street);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqladdressDefaultDisplay.Street2);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqladdressDefaultDisplay.City);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqladdressDefaultDisplay.State);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.sqladdressDefaultDisplay.ZipCode);

            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlvoter.ContributorTypeId);

            switch (rptstateid)
            {
                case 18:
                    // The election test reads ElectionId from the joined contribution. The date
                    // text is the end day formatted MM/dd/yyyy plus 23:59:00, so a refund stamped
                    // 23:59:30 on the end day is left out here. The 31 branch below includes it.
                    sqlcontributionrefund.strWhere = "(" + sqlcontributionrefund.sqlcontribution.ElectionId.SqlColName + "=" + intElectionPrimary.ToString() + " OR " + sqlcontributionrefund.sqlcontribution.ElectionId.SqlColName + "=" + intElectionGeneral.ToString() + ") AND CL010602<=" + sqlcontributionrefund.WrapDate(dtEndingPeriod.ToString("MM/dd/yyyy") + " 23:59:00");
                    // StringFromRelationAnd appends the committee relation to the text built on
                    // the previous line, so this call must run after that assignment.
                    sqlcontributionrefund.strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, sqlcontributionrefund.strWhere, sqlcontributionrefund.CommitteeId, "<=", intCommitteeID);
                    break;
                case 31:
                    // The upper bound is one day past dtEndingPeriod, using the full DateTime with
                    // no formatting, so any time on the end day falls below it.
                    sqlcontributionrefund.strWhere = "(" + sqlcontributionrefund.sqlcontribution.ElectionId.SqlColName + "=" + intElectionPrimary.ToString() + " OR " + sqlcontributionrefund.sqlcontribution.ElectionId.SqlColName + "=" + intElectionGeneral.ToString() + ") AND CL010602<" + sqlcontributionrefund.WrapDate(dtEndingPeriod.AddDays(1)); //new way with less then to eliminate all the muck at the end of the day.
                    sqlcontributionrefund.strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, sqlcontributionrefund.strWhere, sqlcontributionrefund.CommitteeId, "<=", intCommitteeID);
                    break;
                case 38:
                    // Runs from dtBeginCycle through dtEndingPeriod, using both values as they
                    // are, without the fixed time-of-day text the default branch adds.
                    sqlcontributionrefund.strWhere = "CL010602>=" + sqlcontributionrefund.WrapDate(dtBeginCycle) + " AND CL010602<=" + sqlcontributionrefund.WrapDate(dtEndingPeriod);
                    sqlcontributionrefund.strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, sqlcontributionrefund.strWhere, sqlcontributionrefund.CommitteeId, "<=", intCommitteeID);
                    break;
                default:
                    // The bounds are rebuilt from date-only strings, so any time held by
                    // dtBeginPeriod becomes 00:00:00 and the end becomes 23:59:00 on its day.
                    sqlcontributionrefund.strWhere = "CL010602>=" + sqlcontributionrefund.WrapDate(dtBeginPeriod.ToString("MM/dd/yyyy") + " 00:00:00") + " AND CL010602<=" + sqlcontributionrefund.WrapDate(dtEndingPeriod.ToString("MM/dd/yyyy") + " 23:59:00");
                    sqlcontributionrefund.strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, sqlcontributionrefund.strWhere, sqlcontributionrefund.CommitteeId, "<=", intCommitteeID);
                    break;

            }

            // Sorts by contributor last and first name, then one refund column given by stored
            // name.
            sqlcontributionrefund.strOrder = sqlcontributionrefund.sqlvoter.LastName.SqlColName + "," + sqlcontributionrefund.sqlvoter.FirstName.SqlColName + ",CL010609";
            sqlcontributionrefund.SqlLoad();

            frmProgress.Step();
        }
        /// <summary>
        /// For the 18 variant only, loads election-day worker records joined to their invoice, the
        /// worker's contact with home address and SSNumber, and the invoice payee. Unlike the other
        /// loaders, it neither sets progress text nor calls Step.
        /// </summary>
        public void GetSqlElectionDayWorkers()
        {
            if (rptstateid != 18)
            {
                System.Windows.Forms.MessageBox.Show("This state does not need the LA state Election Day Workers information.\n" + ExtCore_Debug.GetSourceLoc());
            }
            else
            {
                sqlElectionDayWorkers = new TrlCore_SqlTable_ElectionDayWorker(context, true);

                sqlElectionDayWorkers.Join_Invoice();
                sqlElectionDayWorkers.Join_Voter();
                sqlElectionDayWorkers.sqlvoter.JoinOuter_HomeAddress_IfNormalized();
                sqlElectionDayWorkers.sqlinvoice.Join_Payee();

                sqlElectionDayWorkers.SelectColumn(sqlElectionDayWorkers.sqlvoter.FirstName);
                sqlElectionDayWorkers.SelectColumn(sqlElectionDayWorkers.sqlvoter.LastName);
                sqlElectionDayWorkers.SelectColumn(sqlElectionDayWorkers.sqlvoter.sqladdressHome.Street);
                sqlElectionDayWorkers.SelectColumn(sqlElectionDayWorkers.sqlvoter.sqladdressHome.Street2);
                sqlElectionDayWorkers.SelectColumn(sqlElectionDayWorkers.sqlvoter.sqladdressHome.City);
                sqlElectionDayWorkers.SelectColumn(sqlElectionDayWorkers.sqlvoter.sqladdressHome.State);
                sqlElectionDayWorkers.SelectColumn(sqlElectionDayWorkers.sqlvoter.sqladdressHome.ZipCode);
                sqlElectionDayWorkers.SelectColumn(sqlElectionDayWorkers.sqlvoter.ContactId);
                sqlElectionDayWorkers.SelectColumn(sqlElectionDayWorkers.sqlvoter.SSNumber);
                sqlElectionDayWorkers.SelectColumn(sqlElectionDayWorkers.sqlinvoice.InvoiceDate);
                sqlElectionDayWorkers.SelectColumn(sqlElectionDayWorkers.sqlinvoice.InvoiceId);
                sqlElectionDayWorkers.SelectColumn(sqlElectionDayWorkers.sqlinvoice.FinalAmount);
                sqlElectionDayWorkers.SelectColumn(sqlElectionDayWorkers.sqlinvoice.PayeeId);
                sqlElectionDayWorkers.SelectColumn(sqlElectionDayWorkers.sqlinvoice.Description);

                sqlElectionDayWorkers.SelectColumn(sqlElectionDayWorkers.sqlinvoice.sqlpayee.LastName);
                sqlElectionDayWorkers.SelectColumn(sqlElectionDayWorkers.sqlinvoice.sqlpayee.FirstName);
                sqlElectionDayWorkers.SelectColumn(sqlElectionDayWorkers.sqlinvoice.sqlpayee.CompanyName);
                sqlElectionDayWorkers.SelectColumn(sqlElectionDayWorkers.sqlinvoice.sqlpayee.Street);
                sqlElectionDayWorkers.SelectColumn(sqlElectionDayWorkers.sqlinvoice.sqlpayee.Street2);
                sqlElectionDayWorkers.SelectColumn(sqlElectionDayWorkers.sqlinvoice.sqlpayee.City);
                sqlElectionDayWorkers.SelectColumn(sqlElectionDayWorkers.sqlinvoice.sqlpayee.State);
                sqlElectionDayWorkers.SelectColumn(sqlElectionDayWorkers.sqlinvoice.sqlpayee.ZipCode);

                // Uses the same 00:00:00 to 23:59:00 text bounds as the refund default branch, and
                // has no election or committee condition.
                sqlElectionDayWorkers.strWhere = "CL010986>=" + sqlElectionDayWorkers.WrapDate(dtBeginPeriod.ToString("MM/dd/yyyy") + " 00:00:00") + " AND CL010986<=" + sqlElectionDayWorkers.WrapDate(dtEndingPeriod.ToString("MM/dd/yyyy") + " 23:59:00");

                // Sorted by two columns given by stored name, the second being the date column of
                // the filter above.
                sqlElectionDayWorkers.strOrder = "CL042320,CL010986";
                sqlElectionDayWorkers.SqlLoad();
            }
        }
        /// <summary>
        /// Loads expenditure refunds with payee name, address, type codes, ids and the invoice
        /// date. No branch adds a committee condition, unlike the contribution loaders.
        /// </summary>
        public void GetSqlExpenditureRefund()
        {
            frmProgress.SetText("Loading Expenditure Refunds information");

            sqlexpenditurerefund = new TrlCore_SqlTable_ExpenditureRefund(context, true);
            sqlexpenditurerefund.Join_Payee();
            sqlexpenditurerefund.Join_Invoice();
            sqlexpenditurerefund.sqlPayee.JoinOuter_ZipCode();
            sqlexpenditurerefund.JoinOuter_Deposit();

            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlPayee.CompanyName);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlPayee.FirstName);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlPayee.LastName);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlPayee.Street);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlPayee.Street2);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlPayee.City);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlPayee.State);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlPayee.ZipCode);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlPayee.EntityTypeCode);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlPayee.CreditorTypeCode);

            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlPayee.PayeeId);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlPayee.PayeeFilerId);
            sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.sqlinvoice.InvoiceDate);

            switch (rptstateid)
            {
                case 18:
                case 31:
                    // For 18 and 31 the election comes from the joined invoice, and the date has
                    // an upper bound only, as with contributions.
                    sqlexpenditurerefund.AltWhereIn(sqlexpenditurerefund.sqlinvoice.ElectionId, intElectionPrimary, intElectionGeneral);
                    sqlexpenditurerefund.AltWhereDateTo(sqlexpenditurerefund.Date, dtEndingPeriod);
                    break;
                case 38:
                    // 38 filters by DepositDate instead of the refund Date, so the deposit timing
                    // decides which period a refund falls in.
                    sqlexpenditurerefund.AltWhereDateRange(sqlexpenditurerefund.DepositDate, dtBeginPeriod, dtEndingPeriod);
                    break;
                default:

                    sqlexpenditurerefund.AltWhereDateRange(sqlexpenditurerefund.Date, dtBeginPeriod, dtEndingPeriod);
                    break;
            }


            // Payee company name sorts first, so company payees group ahead of name order; then
            // last name, first name and one stored column.
            sqlexpenditurerefund.strOrder = sqlexpenditurerefund.sqlPayee.CompanyName.SqlColName + ","
                + sqlexpenditurerefund.sqlPayee.LastName.SqlColName + "," 
                + sqlexpenditurerefund.sqlPayee.FirstName.SqlColName + ",CL021067";
            sqlexpenditurerefund.SqlLoad();

            frmProgress.Step();
        }
        /// <summary>
        /// Loads expenditures with the memo payee, the account type's credit-card flag, the
        /// invoice, the expenditure category with its state code, and any candidate with a state
        /// office type code. The filter and sort depend on rptstateid, and most branches choose the
        /// sort form by context.UseQ.
        /// </summary>
        public void GetSqlExpenditures()
        {
            frmProgress.SetText("Loading Expenditures information");

            sqlexpenditure = new TrlCore_SqlTable_Expenditure(context, true);
            sqlexpenditure.Join_MemoPayee();
            sqlexpenditure.Join_Account();
            sqlexpenditure.sqlAccount.Join_AccountType();
            sqlexpenditure.Join_Invoice();

            sqlexpenditure.Join_ExpenditureCategory();
            sqlexpenditure.sqlexpenditurecategory.JoinOuter_StateExpenditureCategory();

            sqlexpenditure.sqlpayeeMemo.JoinOuter_FilerEntity();
            sqlexpenditure.sqlpayeeMemo.sqlcandidate.JoinOuter_OfficeType();
            // The state office type join is made with argument 22 whatever rptstateid holds; the
            // 27 branch below calls it again.
            sqlexpenditure.sqlpayeeMemo.sqlcandidate.sqlofficetype.JoinOuter_StateOfficeType(22);
                
            // Variant-specific columns are added before the common ones; 31 adds the payee's cash
            // expenditures for this period.
            if (rptstateid == 31) // louisiana campaign finance
            {
                sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.CashExpendituresThisPeriod);
            }
            if (rptstateid == 27) // Florida
            {
                sqlexpenditure.sqlpayeeMemo.sqlcandidate.sqlofficetype.JoinOuter_StateOfficeType(22);
                // The invoice gets the period start before FinalAmountBeforePeriod is selected, so
                // that column has a period start to work from. No other variant sets it.
                sqlexpenditure.sqlinvoice.datetimePeriodStart = dtBeginPeriod;
                sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.FinalAmountBeforePeriod);

            }


            sqlexpenditure.SelectColumn(sqlexpenditure.sqlAccount.sqlAccountType.CreditCard);

            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.CompanyName);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.FirstName);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.LastName);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.LastFirstCompany);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.Street);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.Street2);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.City);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.State);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.ZipCode);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.EntityTypeCode);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.CreditorTypeCode);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.PayeeId);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.PayeeFilerId);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.BallotJurisdiction);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.BallotNumber);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.ElectionDayExpId);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.ExpenditureTypeId);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.Description);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.PayeeId);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlexpenditurecategory.sqlstateexpenditurecategory.ExpenditureCode);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlexpenditurecategory.ExpenditureCategoryDescription);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.sqlcandidate.LastName);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.sqlcandidate.FirstName);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.sqlcandidate.Title);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.sqlcandidate.Suffix);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlexpenditurecategory.ExpenditureCategoryStateCode);
            sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.sqlcandidate.sqlofficetype.sqlstateofficetype.OfficeTypeCode);

            // 27 filters by the period but sets no order in this method.
            switch (rptstateid)
            {
                case 27 : // Florida
                    sqlexpenditure.AltWhereDateRange(sqlexpenditure.ExpenditureDate, dtBeginPeriod, dtEndingPeriod);
                    break;
                case 31: // Louisiana
                    // Election ids come from the invoice and the date has an upper bound only.
                    // Because the sort starts with invoice id and then expenditure id, the rows of
                    // one invoice stay together.
                    sqlexpenditure.AltWhereIn(sqlexpenditure.sqlinvoice.ElectionId, intElectionPrimary, intElectionGeneral);
                    sqlexpenditure.AltWhereDateToAnd(sqlexpenditure.ExpenditureDate, dtEndingPeriod);
                    // With UseQ the order is passed as columns through SetOrder. Otherwise it is
                    // written as text, with the payee columns prefixed by a fixed table name.
                    if (context.UseQ)
                        sqlexpenditure.SetOrder(sqlexpenditure.InvoiceId, sqlexpenditure.ExpenditureId, sqlexpenditure.ExpenditureDate, sqlexpenditure.sqlpayeeMemo.CompanyName, sqlexpenditure.sqlpayeeMemo.LastName, sqlexpenditure.sqlpayeeMemo.FirstName);
                    else
                        sqlexpenditure.strOrder = sqlexpenditure.InvoiceId.SqlColName + "," + sqlexpenditure.ExpenditureId.SqlColName + "," + sqlexpenditure.ExpenditureDate.SqlColName + ",TB010966." + sqlexpenditure.sqlpayeeMemo.CompanyName.SqlColName + ",TB010966." + sqlexpenditure.sqlpayeeMemo.LastName.SqlColName + ",TB010966." + sqlexpenditure.sqlpayeeMemo.FirstName.SqlColName ;

                    break;
                case 18: // Louisiana (old version)
                    // Same filter as 31, but the rows sort by payee company, last and first name
                    // before expenditure id and date.
                    sqlexpenditure.AltWhereIn(sqlexpenditure.sqlinvoice.ElectionId, intElectionPrimary, intElectionGeneral);
                    sqlexpenditure.AltWhereDateToAnd(sqlexpenditure.ExpenditureDate, dtEndingPeriod);
                    if (context.UseQ)
                        sqlexpenditure.SetOrder(sqlexpenditure.sqlpayeeMemo.CompanyName, sqlexpenditure.sqlpayeeMemo.LastName, sqlexpenditure.sqlpayeeMemo.FirstName, sqlexpenditure.ExpenditureId, sqlexpenditure.ExpenditureDate);
                    else
                        sqlexpenditure.strOrder =  sqlexpenditure.sqlpayeeMemo.CompanyName.SqlColName + "," + sqlexpenditure.sqlpayeeMemo.LastName.SqlColName + "," + sqlexpenditure.sqlpayeeMemo.FirstName.SqlColName + "," + sqlexpenditure.ExpenditureId.SqlColName + "," + sqlexpenditure.ExpenditureDate.SqlColName  ;

                    break;
                case 38: // Colorado
                    sqlexpenditure.AltWhereDateRange(sqlexpenditure.ExpenditureDate, dtBeginPeriod, dtEndingPeriod);
                    if (context.UseQ)
                        sqlexpenditure.SetOrder(sqlexpenditure.sqlpayeeMemo.CompanyName, sqlexpenditure.sqlpayeeMemo.LastName, sqlexpenditure.sqlpayeeMemo.FirstName, sqlexpenditure.ExpenditureId, sqlexpenditure.ExpenditureDate);
                    else
                        sqlexpenditure.strOrder = sqlexpenditure.sqlpayeeMemo.CompanyName.SqlColName + "," + sqlexpenditure.sqlpayeeMemo.LastName.SqlColName + "," + sqlexpenditure.sqlpayeeMemo.FirstName.SqlColName + "," + sqlexpenditure.ExpenditureId.SqlColName + "," + sqlexpenditure.ExpenditureDate.SqlColName;
                    break;
                case 58: // Virginia
                    sqlexpenditure.AltWhereDateRange(sqlexpenditure.ExpenditureDate, dtBeginPeriod, dtEndingPeriod);
                    // SetOrder is used without checking UseQ, sorting by the combined
                    // LastFirstCompany value and then date.
                    sqlexpenditure.SetOrder(sqlexpenditure.sqlpayeeMemo.LastFirstCompany, sqlexpenditure.ExpenditureDate);
                    break;
                default:

                    sqlexpenditure.AltWhereDateRange(sqlexpenditure.ExpenditureDate, dtBeginPeriod, dtEndingPeriod);
                    if (context.UseQ)
                        sqlexpenditure.SetOrder(sqlexpenditure.sqlpayeeMemo.CompanyName, sqlexpenditure.sqlpayeeMemo.LastName, sqlexpenditure.sqlpayeeMemo.FirstName, sqlexpenditure.ExpenditureId, sqlexpenditure.ExpenditureDate);
                    else
                        sqlexpenditure.strOrder = sqlexpenditure.sqlpayeeMemo.CompanyName.SqlColName + "," + sqlexpenditure.sqlpayeeMemo.LastName.SqlColName + "," + sqlexpenditure.sqlpayeeMemo.FirstName.SqlColName + "," + sqlexpenditure.ExpenditureId.SqlColName + "," + sqlexpenditure.ExpenditureDate.SqlColName;
                    break;
            }

            sqlexpenditure.SqlLoad();

            frmProgress.Step();
        }
        /// <summary>
        /// Loads a narrower expenditure set for the 18 variant only: memo payee name, address and
        /// codes, invoice description and types, and the category's state code. Other variants get
        /// a message and nothing loads. A new object replaces any earlier sqlexpenditure.
        /// </summary>
        public void GetSqlExpenditures_F103()
        {
            if (rptstateid != 18)
            {
                System.Windows.Forms.MessageBox.Show("This state does not need the LA state F103 information.\n" + ExtCore_Debug.GetSourceLoc());
            }
            else
            {
                frmProgress.SetText("Loading Expenditure information");

                sqlexpenditure = new TrlCore_SqlTable_Expenditure(context, true);
                sqlexpenditure.Join_MemoPayee();

                sqlexpenditure.Join_Invoice();
                sqlexpenditure.Join_ExpenditureCategory();
                sqlexpenditure.sqlpayeeMemo.JoinOuter_ZipCode();

                sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.CompanyName);
                sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.FirstName);
                sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.LastName);
                sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.Street);
                sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.Street2);
                sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.City);
                sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.State);
                sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.ZipCode);
                sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.EntityTypeCode);
                sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.PayeeId);
                sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.CreditorTypeCode);
                sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.ElectionDayExpId);
                sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.Description);
                sqlexpenditure.SelectColumn(sqlexpenditure.sqlexpenditurecategory.ExpenditureCategoryStateCode);
                sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.ExpenditureTypeId);
                // ElectionId is read from the expenditure itself here, not from the invoice as in
                // GetSqlExpenditures, and the date is bounded on both sides.
                sqlexpenditure.AltWhereIn(sqlexpenditure.ElectionId, intElectionPrimary, intElectionGeneral);
                sqlexpenditure.AltWhereDateRangeAnd(sqlexpenditure.ExpenditureDate, dtBeginPeriod, dtEndingPeriod);
                // The order is always written as text; there is no UseQ branch here.
                sqlexpenditure.strOrder = sqlexpenditure.sqlpayeeMemo.CompanyName.SqlColName + "," + sqlexpenditure.sqlpayeeMemo.LastName.SqlColName + "," + sqlexpenditure.sqlpayeeMemo.FirstName.SqlColName + "," + sqlexpenditure.InvoiceId.SqlColName + "," + sqlexpenditure.ExpenditureDate.SqlColName;
                sqlexpenditure.SqlLoad();

                frmProgress.Step();
            }
        }
        /// <summary>
        /// Loads invoices with all columns, including virtual ones, plus payee details and the
        /// category's state code. No branch sets a lower date bound, so every matching invoice
        /// dated up to the end is loaded.
        /// </summary>
        public void GetSqlInvoices()
        {
            frmProgress.SetText("Loading Invoice information");

            sqlinvoice = new TrlCore_SqlTable_Invoice(context);
            sqlinvoice.Join_Payee();
            sqlinvoice.Join_ExpenditureCategory();

            sqlinvoice.SelectAllIncludingVirtual();

            sqlinvoice.SelectColumn(sqlinvoice.sqlpayee.EntityTypeCode);
            sqlinvoice.SelectColumn(sqlinvoice.sqlpayee.PayeeFilerId);
            sqlinvoice.SelectColumn(sqlinvoice.sqlpayee.CreditorTypeCode);
            sqlinvoice.SelectColumn(sqlinvoice.sqlpayee.CompanyName);
            sqlinvoice.SelectColumn(sqlinvoice.sqlpayee.FirstName);
            sqlinvoice.SelectColumn(sqlinvoice.sqlpayee.LastName);
            sqlinvoice.SelectColumn(sqlinvoice.sqlpayee.Street);
            sqlinvoice.SelectColumn(sqlinvoice.sqlpayee.Street2);
            sqlinvoice.SelectColumn(sqlinvoice.sqlpayee.City);
            sqlinvoice.SelectColumn(sqlinvoice.sqlpayee.State);
            sqlinvoice.SelectColumn(sqlinvoice.sqlpayee.ZipCode);
            sqlinvoice.SelectColumn(sqlinvoice.sqlexpenditurecategory.ExpenditureCategoryStateCode);

            switch (rptstateid)
            {
                case 18:
                case 31:


                    // 18 and 31: either chosen election, and InvoiceDate up to 23:59:00 on the end
                    // day.
                    sqlinvoice.strWhere = "(" + sqlinvoice.ElectionId.SqlColName + "=" + intElectionPrimary.ToString() + " OR " + sqlinvoice.ElectionId.SqlColName + "=" + intElectionGeneral.ToString() + ") AND " + sqlinvoice.InvoiceDate.SqlColName + "<=" + sqlinvoice.WrapDate(dtEndingPeriod.ToString("MM/dd/yyyy") + " 23:59:00");

                    break;
                case 38:
                    // 38 compares with dtEndingPeriod as it is, without the 23:59:00 text.
                    sqlinvoice.strWhere = "CL010986<=" + sqlinvoice.WrapDate(dtEndingPeriod);

                    break;
                default:
                    sqlinvoice.strWhere = "CL010986<=" + sqlinvoice.WrapDate(dtEndingPeriod.ToString("MM/dd/yyyy") + " 23:59:00");

                    break;
            }


            // Only 10 departs from the payee-name sort; it orders by a single stored column.
            switch (rptstateid)
            {
                case 10:
                    sqlinvoice.strOrder = "CL010986";
                    break;
                default:
                    sqlinvoice.strOrder = sqlinvoice.sqlpayee.CompanyName.SqlColName + "," + sqlinvoice.sqlpayee.LastName.SqlColName + "," + sqlinvoice.sqlpayee.FirstName.SqlColName + ",CL010986";
                    break;
            }

            sqlinvoice.SqlLoad();
            frmProgress.Step();
        }
        /// <summary>
        /// Loads loan guarantees with their period amounts, the guaranteed loan and its lender, and
        /// the guarantor's name, occupation, ids and two addresses. Only 31 adds a filter, so every
        /// other variant loads all guarantees.
        /// </summary>
        public void GetSqlLoanGuarantee()
        {
            frmProgress.SetText("Loading Loan Guarantee information");

            sqlloanguarantee = new TrlCore_SqlTable_LoanGuarantee(context);
            // This table gets a fixed alias name, and so does the joined loan on the line after
            // Join_Loan.
            sqlloanguarantee.TableNameAs = "TB045875";

            sqlloanguarantee.Join_Loan();
            sqlloanguarantee.sqlloan.TableNameAs = "TB045766";
            sqlloanguarantee.Join_Voter();
            sqlloanguarantee.sqlloan.Join_Lender();
            sqlloanguarantee.sqlvoter.JoinOuter_HomeAddress_IfNormalized();
            sqlloanguarantee.sqlvoter.JoinOuter_DefaultDisplayAddress();

            sqlloanguarantee.SelectColumn(sqlloanguarantee.LoanGuaranteeId);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.AmountThisPeriod);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.AmountThruPeriodEnd);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.AllAmountsYearThruPeriodEnd);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.VoterId);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.Amount);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.ElectionId);

            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.Date);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.BalanceAtPeriodStart);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.BalanceAtPeriodEnd);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.DateDue);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.AllLoansAmountYearThruPeriodEnd);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.sqllender.CompanyName);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.sqllender.FirstName);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.sqllender.LastName);

            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.FirstName);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.LastName);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.MiddleName);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.Suffix);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.Title);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.Occupation);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.Employer);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.ContactId);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.ContributorTypeId);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.EntityFilerId);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.IfCAandCmmtWhoIsTreasurer_ContactId);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.ContributionTotalYearThruPeriodEnd);

            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.sqladdressHome.Street);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.sqladdressHome.Street2);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.sqladdressHome.City);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.sqladdressHome.State);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.sqladdressHome.ZipCode);

            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.sqladdressDefaultDisplay.Street);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.sqladdressDefaultDisplay.Street2);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.sqladdressDefaultDisplay.City);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.sqladdressDefaultDisplay.State);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.sqladdressDefaultDisplay.ZipCode);


            switch (rptstateid)
            {
                case 31 : // Louisiana
                    // Election and date both come from the joined loan; the date has an upper
                    // bound only.
                    sqlloanguarantee.AltWhereIn(sqlloanguarantee.sqlloan.ElectionId, intElectionPrimary, intElectionGeneral);
                    sqlloanguarantee.AltWhereDateTo(sqlloanguarantee.sqlloan.Date, dtEndingPeriod);
                    break;

            }
            sqlloanguarantee.strOrder = sqlloanguarantee.sqlvoter.LastName.SqlColName + "," + sqlloanguarantee.sqlvoter.FirstName.SqlColName;
            sqlloanguarantee.SqlLoad();

            frmProgress.Step();
        }
        /// <summary>
        /// Loads loans made out, with period amounts and interest figures, plus the borrower's
        /// name, employment and display address. 18 and 31 add only an election condition, and no
        /// variant adds a date condition.
        /// </summary>
        public void GetSqlLoanOut()
        {
            frmProgress.SetText("Loading Loan Out information");

            sqlloanout = new TrlCore_SqlTable_LoanOut(context);
            // A fixed alias name is given before the join is added.
            sqlloanout.TableNameAs = "TB045749";

            sqlloanout.Join_Voter();
            sqlloanout.sqlvoter.JoinOuter_DefaultDisplayAddress();

            sqlloanout.SelectColumn(sqlloanout.LoanOutId);
            sqlloanout.SelectColumn(sqlloanout.Date);
            sqlloanout.SelectColumn(sqlloanout.DateDue);
            sqlloanout.SelectColumn(sqlloanout.AmountThisPeriod);
            sqlloanout.SelectColumn(sqlloanout.BalanceAtPeriodEnd);
            sqlloanout.SelectColumn(sqlloanout.AllLoansAmountYearThruPeriodEnd);
            sqlloanout.SelectColumn(sqlloanout.BalanceAtPeriodStart);
            sqlloanout.SelectColumn(sqlloanout.InterestRate);
            sqlloanout.SelectColumn(sqlloanout.PrincipalReceiptsThisPeriod);
            sqlloanout.SelectColumn(sqlloanout.PrincipalForgivenThisPeriod);
            sqlloanout.SelectColumn(sqlloanout.InterestReceiptsThisPeriod);
            sqlloanout.SelectColumn(sqlloanout.Amount);


            sqlloanout.SelectColumn(sqlloanout.sqlvoter.ContributorTypeId);
            sqlloanout.SelectColumn(sqlloanout.sqlvoter.FirstName);
            sqlloanout.SelectColumn(sqlloanout.sqlvoter.LastName);
            sqlloanout.SelectColumn(sqlloanout.sqlvoter.Title);
            sqlloanout.SelectColumn(sqlloanout.sqlvoter.Suffix);
            sqlloanout.SelectColumn(sqlloanout.sqlvoter.Employer);
            sqlloanout.SelectColumn(sqlloanout.sqlvoter.Occupation);
            sqlloanout.SelectColumn(sqlloanout.sqlvoter.IfCAandCmmtWhoIsTreasurer_ContactId);
            sqlloanout.SelectColumn(sqlloanout.sqlvoter.EntityFilerId);
            sqlloanout.SelectColumn(sqlloanout.sqlvoter.sqladdressDefaultDisplay.Street);
            sqlloanout.SelectColumn(sqlloanout.sqlvoter.sqladdressDefaultDisplay.Street2);
            sqlloanout.SelectColumn(sqlloanout.sqlvoter.sqladdressDefaultDisplay.City);
            sqlloanout.SelectColumn(sqlloanout.sqlvoter.sqladdressDefaultDisplay.State);
            sqlloanout.SelectColumn(sqlloanout.sqlvoter.sqladdressDefaultDisplay.ZipCode);

            switch (rptstateid)
            {
                case 18 :
                case 31: // Louisiana
                    // Raw text: a row passes if its ElectionId equals either chosen election.
                    sqlloanout.strWhere = "(" + sqlloanout.ElectionId.SqlColName + "=" + intElectionPrimary.ToString() + " OR " + sqlloanout.ElectionId.SqlColName + "=" + intElectionGeneral.ToString() + ")";
                    break;
            }
            sqlloanout.SetOrder (sqlloanout.sqlvoter.LastName, sqlloanout.sqlvoter.FirstName);
            sqlloanout.SqlLoad();

            frmProgress.Step();
        }
        /// <summary>
        /// Loads loan payments with the parent loan's amounts and period balances and the lender's
        /// name, address and zip-code city and state. The filter and the sort depend on rptstateid.
        /// </summary>
        public void GetSqlLoanPayments()
        {
            frmProgress.SetText("Loading Loan Payment information");

            sqlloanpayment = new TrlCore_SqlTable_LoanPayment(context);
            sqlloanpayment.Join_Loan();
            sqlloanpayment.sqlloan.Join_Lender();
            sqlloanpayment.sqlloan.sqllender.JoinOuter_ZipCode();

            sqlloanpayment.SelectAll();

            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.Amount);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.LoanId);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.Balance);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.PrincipalPaid);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.PrincipalPaidThisPeriod);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.BalanceAtPeriodStart);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.BalanceAtPeriodEnd);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.TotalBeginPeriodPrincipalPayments);

            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.CompanyName);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.FirstName);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.LastName);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.Street);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.Street2);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.ZipCode);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.EntityTypeCode);

            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.sqlzipcode.City);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.sqlzipcode.State);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.sqlzipcode.ZipCode);

            switch (rptstateid)
            {
                // Louisiana
                case 18:
                case 31:
                    // 18 and 31: the loan's election is one of the two chosen, and the payment
                    // Date is at or before the end.
                    sqlloanpayment.AltWhereIn(sqlloanpayment.sqlloan.ElectionId, intElectionPrimary, intElectionGeneral);
                    sqlloanpayment.AltWhereDateTo(sqlloanpayment.Date, dtEndingPeriod);
                    break;
                case 38: // Colorado
                    // 38 keeps every payment up to the period end, with no election condition.
                    sqlloanpayment.AltWhereDateTo(sqlloanpayment.Date, dtEndingPeriod);
                    break;
                default:
                    // Other variants keep only payments dated inside the period.
                    sqlloanpayment.AltWhereDateRange(sqlloanpayment.Date, dtBeginPeriod, dtEndingPeriod);
                    break;
            }

            switch (rptstateid)
            {
                case 10:
                    // 10 leaves out the lender's first name from the sort; both forms end with two
                    // payment columns given by stored name.
                    sqlloanpayment.strOrder = sqlloanpayment.sqlloan.sqllender.CompanyName.SqlColName + "," + sqlloanpayment.sqlloan.sqllender.LastName.SqlColName + ",CL011680 , CL011683";

                    break;
                default:
                    sqlloanpayment.strOrder = sqlloanpayment.sqlloan.sqllender.CompanyName.SqlColName + "," + sqlloanpayment.sqlloan.sqllender.LastName.SqlColName + "," + sqlloanpayment.sqlloan.sqllender.FirstName.SqlColName + ",CL011680 , CL011683";

                    break;
            }
            
            sqlloanpayment.SqlLoad();

            frmProgress.Step();
        }
        /// <summary>
        /// Loads loan payments for the 18 variant only, with lender name, address and entity type
        /// and the loan amount, for the two chosen elections within the period. No order is set,
        /// and other variants get a message and nothing loads.
        /// </summary>
        public void GetSqlLoanPayments_F103()
        {
            if (rptstateid != 18)
            {
                System.Windows.Forms.MessageBox.Show("This state does not need the LA state F103 Loan Payment information.\n" + ExtCore_Debug.GetSourceLoc());
            }
            else
            {
                frmProgress.SetText("Loading Loan Payment information");

                sqlloanpayment = new TrlCore_SqlTable_LoanPayment(context);
                sqlloanpayment.Join_Loan();
                sqlloanpayment.sqlloan.Join_Lender();

                sqlloanpayment.SelectAll();

                sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.CompanyName);
                sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.FirstName);
                sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.LastName);
                sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.Street);
                sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.Street2);
                sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.ZipCode);
                sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.Amount);
                sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.EntityTypeCode);

                sqlloanpayment.AltWhereIn(sqlloanpayment.sqlloan.ElectionId, intElectionPrimary, intElectionGeneral);
                sqlloanpayment.AltWhereDateRangeAnd(sqlloanpayment.Date, dtBeginPeriod, dtEndingPeriod);

                sqlloanpayment.SqlLoad();

                frmProgress.Step();
            }
        }
        /// <summary>
        /// Adds lender joins, five computed payment sums and many loan and lender columns to the
        /// sqlloan the constructor made, then filters for 18 and 31 only and loads it. In the 18
        /// variant State_LA has already put the form times onto this instance.
        /// </summary>
        public void GetSqlLoans()
        {
            frmProgress.SetText("Loading Loan information");

            sqlloan.Join_Lender();
            sqlloan.sqllender.JoinOuter_Voter();
            sqlloan.sqllender.JoinOuter_ZipCode();
            string strRelation;
            // Each sum pairs a relation on one date column with GetSql_Sum over another table,
            // linked by a key column. The first three use dates before one day past
            // dtEndingPeriod, the last two dates before dtBeginPeriod. So the two principal sums
            // differ by exactly the rows dated from dtBeginPeriod to the end of the period.
            strRelation = ExtCore_SqlTable.StringFromRelation(context, "CL011680", "<", sqlloan.WrapDate(dtEndingPeriod.AddDays(1)), false);
            string strSum = sqlloan.GetSql_Sum("TB011677", "CL011687", "CL011683", strRelation);
            // The sum text is given with the column, so PrincipalPaid is filled from that
            // expression rather than read as stored.
            sqlloan.SelectColumn(sqlloan.PrincipalPaid, strSum);
            strRelation = ExtCore_SqlTable.StringFromRelation(context, "CL011680", "<", sqlloan.WrapDate(dtEndingPeriod.AddDays(1)), false);
            strSum = sqlloan.GetSql_Sum("TB011677", "CL011682", "CL011683", strRelation);
            sqlloan.SelectColumn(sqlloan.InterestPaid, strSum);
            strRelation = ExtCore_SqlTable.StringFromRelation(context, "CL011680", "<", sqlloan.WrapDate(dtEndingPeriod.AddDays(1)), false);
            strSum = sqlloan.GetSql_Sum("TB011677", "CL011678", "CL011683", strRelation);
            sqlloan.SelectColumn(sqlloan.TotalPayments, strSum);
            strRelation = ExtCore_SqlTable.StringFromRelation(context, "CL011680", "<", sqlloan.WrapDate(dtBeginPeriod), false);
            strSum = sqlloan.GetSql_Sum("TB011677", "CL011687", "CL011683", strRelation);
            sqlloan.SelectColumn(sqlloan.TotalBeginPeriodPrincipalPayments, strSum);
            strRelation = ExtCore_SqlTable.StringFromRelation(context, "CL011680", "<", sqlloan.WrapDate(dtBeginPeriod), false);
            strSum = sqlloan.GetSql_Sum("TB011677", "CL011682", "CL011683", strRelation);
            sqlloan.SelectColumn(sqlloan.TotalBeginPeriodInterestPayments, strSum);
            sqlloan.SelectColumn(sqlloan.AccountFecTypeId);
            sqlloan.SelectColumn(sqlloan.Amount);
            sqlloan.SelectColumn(sqlloan.Balance);
            sqlloan.SelectColumn(sqlloan.BankLoan);
            sqlloan.SelectColumn(sqlloan.CheckNumber);
            sqlloan.SelectColumn(sqlloan.Date);
            sqlloan.SelectColumn(sqlloan.DateDue);
            sqlloan.SelectColumn(sqlloan.DepositAccountId);
            sqlloan.SelectColumn(sqlloan.DepositDate);
            sqlloan.SelectColumn(sqlloan.Deposited);
            sqlloan.SelectColumn(sqlloan.DepositId);
            sqlloan.SelectColumn(sqlloan.Description);
            sqlloan.SelectColumn(sqlloan.ElectionId);
            sqlloan.SelectColumn(sqlloan.Guarantors);
            sqlloan.SelectColumn(sqlloan.IncludeInDeposit);
            sqlloan.SelectColumn(sqlloan.InsufficientFundsFlag);
            sqlloan.SelectColumn(sqlloan.InterestRate);
            sqlloan.SelectColumn(sqlloan.LenderId);
            sqlloan.SelectColumn(sqlloan.LineOfCredit);
            sqlloan.SelectColumn(sqlloan.LoanCollateralAccountId);
            sqlloan.SelectColumn(sqlloan.LoanCollateralFutureReceipts);
            sqlloan.SelectColumn(sqlloan.LoanCollateralFutureReceiptsDescr);
            sqlloan.SelectColumn(sqlloan.LoanCollateralFutureReceiptsValue);
            sqlloan.SelectColumn(sqlloan.LoanCollateralOther);
            sqlloan.SelectColumn(sqlloan.LoanCollateralPerfectedInterest);
            sqlloan.SelectColumn(sqlloan.LoanCollateralTraditional);
            sqlloan.SelectColumn(sqlloan.LoanCollateralTraditionalDescr);
            sqlloan.SelectColumn(sqlloan.LoanCollateralTraditionalValue);
            sqlloan.SelectColumn(sqlloan.LoanCollateralTypeId);
            sqlloan.SelectColumn(sqlloan.InterestPaidYearThruPeriodEnd);
            sqlloan.SelectColumn(sqlloan.LoanId);
            sqlloan.SelectColumn(sqlloan.LoanRepaymentBasis);
            sqlloan.SelectColumn(sqlloan.Paid);
            sqlloan.SelectColumn(sqlloan.Reported);
            sqlloan.SelectColumn(sqlloan.Restructured);
            sqlloan.SelectColumn(sqlloan.RestructuredOriginalDate);
            sqlloan.SelectColumn(sqlloan.TransactionId);

            // These period values are selected by name with no expression, unlike the five sums
            // above.
            sqlloan.SelectColumn(sqlloan.AmountThisPeriod);
            sqlloan.SelectColumn(sqlloan.BalanceAtPeriodEnd);
            sqlloan.SelectColumn(sqlloan.ContributionsYearThruPeriodEnd);
            sqlloan.SelectColumn(sqlloan.BalanceAtPeriodStart);
            sqlloan.SelectColumn(sqlloan.PrincipalPaidThisPeriod);
            sqlloan.SelectColumn(sqlloan.PrincipalForgivenThisPeriod);
            sqlloan.SelectColumn(sqlloan.InterestPaidThisPeriod);
            
            // Lender totals before, during, through and for the year up to the period end come
            // along with each loan row.
            sqlloan.SelectColumn(sqlloan.sqllender.LoansBeforePeriod);
            sqlloan.SelectColumn(sqlloan.sqllender.LoansThisPeriod);
            sqlloan.SelectColumn(sqlloan.sqllender.LoansThruPeriodEnd);
            sqlloan.SelectColumn(sqlloan.sqllender.LoansYearThruPeriodEnd);

            sqlloan.SelectColumn(sqlloan.sqllender.AuthTitle);
            sqlloan.SelectColumn(sqlloan.sqllender.BusFaxPhone);
            sqlloan.SelectColumn(sqlloan.sqllender.BusStreet);
            sqlloan.SelectColumn(sqlloan.sqllender.BusZipCode);
            sqlloan.SelectColumn(sqlloan.sqllender.CandidateFlag);
            sqlloan.SelectColumn(sqlloan.sqllender.CompanyName);
            sqlloan.SelectColumn(sqlloan.sqllender.CreditorTypeCode);
            sqlloan.SelectColumn(sqlloan.sqllender.Employer);
            sqlloan.SelectColumn(sqlloan.sqllender.EntityFilerId);
            sqlloan.SelectColumn(sqlloan.sqllender.EntityTypeCode);
            sqlloan.SelectColumn(sqlloan.sqllender.FaxPhone);
            sqlloan.SelectColumn(sqlloan.sqllender.FirstName);
            sqlloan.SelectColumn(sqlloan.sqllender.HomePhone);
            sqlloan.SelectColumn(sqlloan.sqllender.LastName);
            sqlloan.SelectColumn(sqlloan.sqllender.LenderId);
            sqlloan.SelectColumn(sqlloan.sqllender.Occupation);
            sqlloan.SelectColumn(sqlloan.sqllender.Street);
            sqlloan.SelectColumn(sqlloan.sqllender.Street2);
            sqlloan.SelectColumn(sqlloan.sqllender.City);
            sqlloan.SelectColumn(sqlloan.sqllender.State);
            sqlloan.SelectColumn(sqlloan.sqllender.WorkPhone);
            sqlloan.SelectColumn(sqlloan.sqllender.ZipCode);
            sqlloan.SelectColumn(sqlloan.sqllender.sqlzipcode.City);
            sqlloan.SelectColumn(sqlloan.sqllender.sqlzipcode.State);
            sqlloan.SelectColumn(sqlloan.sqllender.sqlzipcode.ZipCode);
            // This comes through the lender's outer voter join made at the top of the method.
            sqlloan.SelectColumn(sqlloan.sqllender.sqlvoter.GuaranteeTotalYearThruPeriodEnd);

            switch (rptstateid)
            {
                case 18 :
                case 31:
                    // Only 18 and 31 filter, by election and an upper date bound; other variants
                    // load every loan, with the sums worked out for the current period.
                    sqlloan.AltWhereIn(sqlloan.ElectionId, intElectionPrimary, intElectionGeneral);
                    sqlloan.AltWhereDateTo(sqlloan.Date, dtEndingPeriod);
                    break;
               
            }

            switch (rptstateid)
            {
                case 10:
                    // 10 sorts by lender company, last name and loan Date; the rest add first name
                    // and one stored column.
                    sqlloan.strOrder = sqlloan.sqllender.CompanyName.SqlColName + "," + sqlloan.sqllender.LastName.SqlColName + "," + sqlloan.Date.SqlColName;
                    break;
                default:
                    sqlloan.strOrder = sqlloan.sqllender.CompanyName.SqlColName + "," + sqlloan.sqllender.LastName.SqlColName + "," + sqlloan.sqllender.FirstName.SqlColName + ",CL011624";
                    break;
            }

            sqlloan.SqlLoad();

            frmProgress.Step();
        }
        /// <summary>
        /// For the 18 variant only, replaces both sqlloan and sqlloanguarantee with new objects.
        /// The loan query is filtered to the chosen elections within the period. The guarantee
        /// query gets no condition and loads every guarantee with its guarantor's name, home
        /// address and type.
        /// </summary>
        public void GetSqlLoansF103()
        {
            if (rptstateid != 18)
            {
                System.Windows.Forms.MessageBox.Show("This state does not need the LA state F103 Loan information.\n" + ExtCore_Debug.GetSourceLoc());
            }
            else
            {
                frmProgress.SetText("Loading Loan information");

                // This new object does not carry the period fields State_LA set on the
                // constructor's sqlloan.
                sqlloan = new TrlCore_SqlTable_Loan(context);
                sqlloan.Join_Lender();
                sqlloanguarantee = new TrlCore_SqlTable_LoanGuarantee(context,true);
                sqlloanguarantee.Join_Voter();
                sqlloanguarantee.sqlvoter.JoinOuter_HomeAddress_IfNormalized();

                sqlloan.SelectAll();

                // TotalPayments and the begin-period totals are selected by name only, without the
                // sum expressions GetSqlLoans supplies.
                sqlloan.SelectColumn(sqlloan.TotalPayments);
                sqlloan.SelectColumn(sqlloan.TotalBeginPeriodPrincipalPayments);
                sqlloan.SelectColumn(sqlloan.TotalBeginPeriodInterestPayments);
                sqlloan.SelectColumn(sqlloan.sqllender.CompanyName);
                sqlloan.SelectColumn(sqlloan.sqllender.FirstName);
                sqlloan.SelectColumn(sqlloan.sqllender.LastName);
                sqlloan.SelectColumn(sqlloan.sqllender.Street);
                sqlloan.SelectColumn(sqlloan.sqllender.Street2);
                sqlloan.SelectColumn(sqlloan.sqllender.City);
                sqlloan.SelectColumn(sqlloan.sqllender.State);
                sqlloan.SelectColumn(sqlloan.sqllender.ZipCode);
                sqlloan.SelectColumn(sqlloan.sqllender.EntityTypeCode);

                sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.FirstName);
                sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.LastName);
                sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.MiddleName);
                sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.Suffix);
                sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.Title);
                sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.sqladdressHome.Street);
                sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.sqladdressHome.Street2);
                sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.sqladdressHome.City);
                sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.sqladdressHome.State);
                sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.sqladdressHome.ZipCode);
                sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.ContributorTypeId);

                sqlloan.AltWhereIn(sqlloan.ElectionId, intElectionPrimary, intElectionGeneral);
                sqlloan.AltWhereDateRangeAnd(sqlloan.Date, dtBeginPeriod, dtEndingPeriod);
                sqlloan.strOrder = "CL011624";
                // The loan query loads first and the guarantee query second; the two are not
                // joined to each other.
                sqlloan.SqlLoad();

                sqlloanguarantee.SqlLoad();

                frmProgress.Step();
            }
        }
        /// <summary>
        /// Loads receipts with all columns, including virtual ones, plus the payer's name, address,
        /// entity type and receipt totals before, during and through the period.
        /// </summary>
        public void GetSqlReceipts()
        {
            frmProgress.SetText("Loading Receipts information");

            sqlreceipt = new TrlCore_SqlTable_Receipt(context);
            sqlreceipt.Join_Payer(); 

            sqlreceipt.SelectAllIncludingVirtual();

            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.CompanyName);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.FirstName);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.LastName);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.Street);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.Street2);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.ZipCode);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.City);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.State);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.ReceiptsBeforePeriod);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.ReceiptsThisPeriod);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.ReceiptsThruPeriodEnd);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.EntityType);


            switch (rptstateid)
            {
                case 18:
                case 31:
                    sqlreceipt.AltWhereIn(sqlreceipt.ElectionId, intElectionPrimary, intElectionGeneral);
                    sqlreceipt.AltWhereDateTo(sqlreceipt.Date, dtEndingPeriod);
                    break;
                case 38:
                    // 38 moves the start back to dtBeginCycle, so earlier receipts of the cycle
                    // are included.
                    sqlreceipt.AltWhereDateRange(sqlreceipt.Date, dtBeginCycle, dtEndingPeriod);
                    break;
                default:
                    sqlreceipt.AltWhereDateRange(sqlreceipt.Date, dtBeginPeriod, dtEndingPeriod);
                    break;
            }
            // Payer company, last and first name sort first, then one receipt column given by
            // stored name.
            sqlreceipt.strOrder = sqlreceipt.sqlpayer.CompanyName.SqlColName + "," + sqlreceipt.sqlpayer.LastName.SqlColName + "," + sqlreceipt.sqlpayer.FirstName.SqlColName + ",CL011520";
            sqlreceipt.SqlLoad();

            frmProgress.Step();
        }
        /// <summary>
        /// Sets dtBeginCycle from the election table when the committee type code is A or B and the
        /// primary election is found. In every other case, other type codes included, it falls back
        /// to the first day of the period end's year. GetSqlCommittee must have filled
        /// sqlcommitteetype, and context.global.sqlelection must already be loaded.
        /// </summary>
        public void State_CA_SetCycleStartDate()
        {

            bool blnElectionFound = false;

            switch (sqlcommitteetype.CommitteeTypeCode.Text)
            {
                case "A":
                case "B":
                    // The scan stops at the first row whose ElectionId equals intElectionPrimary,
                    // leaving that row current so the CycleStartDate read below comes from it.
                    for (int i = 0; i < context.global.sqlelection.dtable.Rows.Count; i++)
                    {
                        context.global.sqlelection.GetData(i);
                        if (context.global.sqlelection.ElectionId.Data == intElectionPrimary)
                        {
                            blnElectionFound = true;
                            break;
                        }
                    }
                    // Only A and B warn when no election is found; other codes skip the scan and
                    // take the year-start value without a message.
                    if (!blnElectionFound)
                        System.Windows.Forms.MessageBox.Show("Election cycle start not found, but required. Will run with YTD values.");
                    break;
            }
            if (blnElectionFound)
            { 
                dtBeginCycle = context.global.sqlelection.CycleStartDate.Data;
            }
            else
            {
                // Month and day are both 01, so the string parses to the same date whether the
                // culture reads month or day first. A period ending in year Y gives a cycle start
                // on the first day of Y.
                dtBeginCycle = DateTime.Parse("01/01/"+dtEndingPeriod.Year.ToString());

            }
            
            
            
        }
        /// <summary>
        /// Runs the 38 variant: ten loaders against a progress count of 10. Compared with the
        /// defaults, contributions and expenditure refunds filter on DepositDate, refunds and
        /// receipts start at dtBeginCycle, and loan payments keep everything up to the period end.
        /// </summary>
        public void State_CO()
        {
            // Set before any loader runs, because each loader reads it to choose its filter.
            rptstateid = 38;
            frmProgress = new ExtDesk_Compact_Progress(context, null, 10);
            frmProgress.Launch();

            frmProgress.SetText("Beginning");
            GetSqlBankAccounts();
            GetSqlContribution();
            GetSqlContributionRefund();
            GetSqlExpenditures();
            GetSqlExpenditureRefund();
            GetSqlInvoices();
            GetSqlReceipts();
            GetSqlLoans();
            GetSqlLoanPayments();
            GetSqlCommittee();
            frmProgress.Close();

        }
        /// <summary>
        /// Runs the 27 variant with seven loaders and no account, invoice or committee load; the
        /// progress window is still created with a count of 10.
        /// </summary>
        public void State_FL()
        {
            rptstateid = 27;
            frmProgress = new ExtDesk_Compact_Progress(context, null, 10);
            frmProgress.Launch();

            frmProgress.SetText("Beginning");

            GetSqlContribution();
            GetSqlContributionRefund();
            GetSqlExpenditures();
            GetSqlExpenditureRefund();
            GetSqlReceipts();
            GetSqlLoans();
            GetSqlLoanPayments();

            frmProgress.Close();
        }
        /// <summary>
        /// Sets no variant and loads nothing.
        /// </summary>
        public void State_IL()
        {
        }
        /// <summary>
        /// Takes the elections from formLA and the period from formDate, sets the 18 variant and
        /// runs the set of loaders chosen by formDate's report selection, each set inside its own
        /// progress window.
        /// </summary>
        public void State_LA()
        {
            // Election ids are read only when the primary-election control exists. Otherwise both
            // keep their current values, 0 on a fresh instance, and the 18 election filters
            // receive those values.
            if (formLA.ctlPrimaryElection != null)
            {
                intElectionPrimary = formLA.ctlPrimaryElection.GetId();
                intElectionGeneral = formLA.ctlGeneralElection.GetId();
            }

            // The form times go onto the constructor's sqlloan and are then copied into the period
            // fields. They skip GetDateAtStart and GetDateAtEnd and replace what the constructor
            // set.
            sqlloan.datetimePeriodStart = formDate.XctlBeginTime.Value;
            sqlloan.datetimePeriodEnd = formDate.XctlEndTime.Value;
            dtBeginPeriod = sqlloan.datetimePeriodStart;
            dtEndingPeriod = sqlloan.datetimePeriodEnd;
            
            // Both bounds are written to the console text log with their source location.
            TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context,"dtBeginPeriod =   " + dtBeginPeriod.ToString(), ExtCore_Debug.GetSourceLoc());
            TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context,"dtEndingPeriod =   " + dtEndingPeriod.ToString(), ExtCore_Debug.GetSourceLoc());

            // Set before the report switch so that every loader below takes its 18 branch, and the
            // F103 loaders pass their guard, which requires 18.
            rptstateid = 18;

            // The report selection decides which loaders run and the progress count; cases 0, 1
            // and 5 load the same two tables.
            switch (formDate.ctlReportTitle.GetId())
            {
                case 0: //  campaign finance statement
                    frmProgress = new ExtDesk_Compact_Progress(context, null, 2);
                    frmProgress.Launch();
                    frmProgress.SetText("Beginning");
                    GetSqlBankAccounts();
                    GetSqlCommittee();
                    frmProgress.Close();

                    break;
                case 1: // F102 
                    frmProgress = new ExtDesk_Compact_Progress(context, null, 2);
                    frmProgress.Launch();
                    frmProgress.SetText("Beginning");
                    GetSqlBankAccounts();
                    GetSqlCommittee();
                    frmProgress.Close();

                    break;
                // Runs the same ten loaders as State_CO and State_VA, but with the 18 filters:
                // chosen elections and upper date bounds only.
                case 2: // F103 
                    frmProgress = new ExtDesk_Compact_Progress(context, null, 10);
                    frmProgress.Launch();

                    frmProgress.SetText("Beginning");

                    GetSqlBankAccounts();
                    GetSqlContribution();
                    GetSqlContributionRefund();
                    GetSqlExpenditures();
                    GetSqlExpenditureRefund();
                    GetSqlInvoices();
                    GetSqlReceipts();
                    GetSqlLoans();
                    GetSqlLoanPayments();
                    GetSqlCommittee();
                    frmProgress.Close();

                    break;
                // Five narrower loaders, each calling Step once, against a count of 5.
                // GetSqlLoansF103 replaces sqlloan and also fills sqlloanguarantee.
                case 3: // Campaign Finance contributions and loans (F-104), Expenditures (F-105 F-106)   
                    frmProgress = new ExtDesk_Compact_Progress(context, null, 5);
                    frmProgress.Launch();

                    frmProgress.SetText("Beginning");
                    GetSqlContribution_F103();
                    GetSqlLoansF103();
                    GetSqlLoanPayments_F103();
                    GetSqlExpenditures_F103();
                    GetSqlCommittee();

                    frmProgress.Close();
                    break;
                // GetSqlExpenditures takes its 18 branch. GetSqlElectionDayWorkers does not call
                // Step, so two of the three counted steps are taken.
                case 4: // Election Day Expend  
                    frmProgress = new ExtDesk_Compact_Progress(context, null, 3);
                    frmProgress.Launch();

                    frmProgress.SetText("Beginning");
                    GetSqlExpenditures();
                    GetSqlElectionDayWorkers();
                    GetSqlCommittee();

                    frmProgress.Close();
                    break;
                // Loads only accounts and committee, as in cases 0 and 1.
                case 5: // Nonparticipants Contribution F106
                    frmProgress = new ExtDesk_Compact_Progress(context, null, 2);
                    frmProgress.Launch();
                    frmProgress.SetText("Beginning");

                    GetSqlBankAccounts();
                    GetSqlCommittee();

                    frmProgress.Close();
                    break;
                // Only bank accounts load, and no committee row is selected.
                case 6: //      ' Candidate Qualification
                    frmProgress = new ExtDesk_Compact_Progress(context, null, 1);
                    frmProgress.Launch();

                    frmProgress.SetText("Beginning");

                    GetSqlBankAccounts();

                    frmProgress.Close();
                    break;
                // Cases 7 to 10 open and close the progress window without loading anything.
                case 7: //  incomplete  ' Candidate Qualio
                    frmProgress = new ExtDesk_Compact_Progress(context, null, 1);
                    frmProgress.Launch();
                    frmProgress.SetText("Beginning");
// no params
                    frmProgress.Close();
                    break;
                case 8: //  incomplete     ' Audit Sample
                    frmProgress = new ExtDesk_Compact_Progress(context, null, 1);
                    frmProgress.Launch();
                    frmProgress.SetText("Beginning");

                    frmProgress.Close();
                    break;
                case 9: // incomplete     ' Commercial advertiser
                    frmProgress = new ExtDesk_Compact_Progress(context, null, 1);
                    frmProgress.Launch();

                    frmProgress.SetText("Beginning");
// no arguments

                    frmProgress.Close();
                    break;
                case 10: // incomplete ' Other reports
                    frmProgress = new ExtDesk_Compact_Progress(context, null, 1);
                    frmProgress.Launch();
                    frmProgress.SetText("Beginning");
// no params
                    frmProgress.Close();
                    break;
                // Any other selection shows a message, then opens and closes the progress window
                // with nothing loaded.
                default:
                    System.Windows.Forms.MessageBox.Show("Invalid Louisiana Report Selected");
                    frmProgress = new ExtDesk_Compact_Progress(context, null, 1);
                    frmProgress.Launch();
                    frmProgress.SetText("Beginning");
                    frmProgress.Close();
                    break;
            }

        }
        /// <summary>
        /// Loads only contributions. rptstateid is not set here, so a fresh instance takes the
        /// default contribution branch, while an earlier State_ call leaves its value in place.
        /// </summary>
        public void State_MN()
        {
            frmProgress = new ExtDesk_Compact_Progress(context, null, 1);
            frmProgress.Launch();

            frmProgress.SetText("Beginning");
            GetSqlContribution();
            frmProgress.Close();

        }
        /// <summary>
        /// Runs the 58 variant with the same ten loaders as State_CO. Only contributions, which
        /// start at dtBeginCycle, and expenditures, sorted by LastFirstCompany and date, have 58
        /// branches; the other loaders take their defaults.
        /// </summary>
        public void State_VA()
        {
            rptstateid = 58;
            frmProgress = new ExtDesk_Compact_Progress(context, null, 10);
            frmProgress.Launch();

            frmProgress.SetText("Beginning");
            GetSqlBankAccounts();
            GetSqlContribution();
            GetSqlContributionRefund();
            GetSqlExpenditures();
            GetSqlExpenditureRefund();
            GetSqlInvoices();
            GetSqlReceipts();
            GetSqlLoans();
            GetSqlLoanPayments();
            GetSqlCommittee();
            frmProgress.Close();

        }
    }
}
