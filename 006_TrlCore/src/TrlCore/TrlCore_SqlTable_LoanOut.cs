/*
 * Maps table TB045688 for the ExtCore SQL layer, with one descriptor per column, each built lazily
 * the first time its property is read. Virtual columns hold no stored data; their SQL text comes
 * from the GetDerivation_ methods. Those methods read the base class period bounds
 * datetimePeriodStart, datetimePeriodEnd and datetimePeriodStartOfYear and build two kinds of
 * expression: CASE expressions over this row's Date and Amount, and correlated SUM subqueries over
 * TB045689 rows whose CL045713 matches this row's LoanOutId. The balance derivations are assembled
 * from the amount, receipt and forgiven derivations, and UpdateDerivations regenerates the stored
 * text from the current bounds. The Join_ methods attach the Account, Election and Voter tables at
 * most once each.
 */
using ExtCore;
using System;
using System.Reflection;

namespace TrlCore
{
    /// <summary>
    /// Per-instance state is the lazily built descriptors and the three joined-table references.
    /// Column metadata that is the same for every instance lives in the static _StaticData, which
    /// all instances share.
    /// </summary>
    [SqlTable]
    [AutoUpdate]
    public class TrlCore_SqlTable_LoanOut : TrlCore_SqlTable
    {
        /// <summary>
        /// Hides the base context with the concrete type so that derivations and joins can pass a
        /// TrlCore_Context without casting at each call site.
        /// </summary>
        public new TrlCore_Context context
        {
            // A direct cast, so it throws InvalidCastException if the base class ever holds a
            // context of another type; every constructor here takes a TrlCore_Context.
            get { return (TrlCore_Context)base.context; }
        }

        /// <summary>
        /// Returns the single static instance, so anything the base class records through
        /// StaticData is shared by every TrlCore_SqlTable_LoanOut object.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData
        {
            get { return _StaticData; }
        }

        // ------------------------------------------
        // Define referenced tables (by name).
        // ------------------------------------------

        public TrlCore_SqlTable_Account sqlaccount;

        /// <summary>
        /// Like sqlaccount above, sqlelection and sqlvoter stay null until their Join_ method runs.
        /// That method fills the field, and any second join request is refused while the field is
        /// non-null.
        /// </summary>
        public TrlCore_SqlTable_Election sqlelection;

        public TrlCore_SqlTable_Voter sqlvoter;


        // ------------------------------------------
        // Define columns
        // ------------------------------------------

        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        /// <summary>
        /// Date drives IsWithinPeriod, the default and list ordering, and every Amount CASE
        /// derivation.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescDateTime Date
        {
            // On first read the descriptor is created from the numeric id, the physical column
            // name and the symbolic name, then cached in the protected field; later reads return
            // the same object.
            get { if (_Date == null) { _Date = CreateDescDateTime(_ID_Date, _CL_Date, "Date"); }; return _Date; }
        }
        protected ExtCore_DescDateTime _Date = null;
        /// <summary>
        /// Each _ID_ constant pairs with a _CL_ name made of "CL" and the id zero-padded to six
        /// digits, e.g. 45693 becomes "CL045693".
        /// </summary>
        public const int _ID_Date = 45693;
        public const string _CL_Date = "CL045693";

        [ColumnDescriptor]
        public ExtCore_DescDateTime DateDue
        {
            get { if (_DateDue == null) { _DateDue = CreateDescDateTime(_ID_DateDue, _CL_DateDue, "DateDue"); }; return _DateDue; }
        }
        protected ExtCore_DescDateTime _DateDue = null;
        public const int _ID_DateDue = 45694;
        public const string _CL_DateDue = "CL045694";

        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal AllLoansAmountYearThruPeriodEnd
        {
            // This is the only descriptor that sets RequiresTableNameAs. Its derivation compares
            // another copy of this table against this row's columns, and it throws unless
            // TableNameAs has been set.
            get { if (_AllLoansAmountYearThruPeriodEnd == null) { _AllLoansAmountYearThruPeriodEnd = CreateDescDecimal(_ID_AllLoansAmountYearThruPeriodEnd, _CL_AllLoansAmountYearThruPeriodEnd, "AllLoansAmountYearThruPeriodEnd", 2, GetDerivation_AllLoansAmountYearThruPeriodEnd); _AllLoansAmountYearThruPeriodEnd.RequiresTableNameAs = true; }; return _AllLoansAmountYearThruPeriodEnd; }
        }
        protected ExtCore_DescDecimal _AllLoansAmountYearThruPeriodEnd = null;
        public const int _ID_AllLoansAmountYearThruPeriodEnd = 45747;
        public const string _CL_AllLoansAmountYearThruPeriodEnd = "CL045747";

        [ColumnDescriptor]
        public ExtCore_DescDecimal Amount
        {
            // Amount is stored, not derived. Each Amount* virtual column returns it or 0,
            // depending on where Date falls relative to the period.
            get { if (_Amount == null) { _Amount = CreateDescDecimal(_ID_Amount, _CL_Amount, "Amount"); }; return _Amount; }
        }
        protected ExtCore_DescDecimal _Amount = null;
        public const int _ID_Amount = 45690;
        public const string _CL_Amount = "CL045690";

        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal AmountBeforePeriod
        {
            // The method group is handed over as a delegate and is not called here, so the SQL is
            // produced later from whatever period bounds are current then.
            get { if (_AmountBeforePeriod == null) { _AmountBeforePeriod = CreateDescDecimal(_ID_AmountBeforePeriod, _CL_AmountBeforePeriod, "AmountBeforePeriod", 2, GetDerivation_AmountBeforePeriod); }; return _AmountBeforePeriod; }
        }
        protected ExtCore_DescDecimal _AmountBeforePeriod = null;
        public const int _ID_AmountBeforePeriod = 45742;
        public const string _CL_AmountBeforePeriod = "CL045742";

        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal AmountThisPeriod
        {
            // Nonzero only when Date lies inside the period, bounds included.
            get { if (_AmountThisPeriod == null) { _AmountThisPeriod = CreateDescDecimal(_ID_AmountThisPeriod, _CL_AmountThisPeriod, "AmountThisPeriod", 2, GetDerivation_AmountThisPeriod); }; return _AmountThisPeriod; }
        }
        protected ExtCore_DescDecimal _AmountThisPeriod = null;
        public const int _ID_AmountThisPeriod = 45739;
        public const string _CL_AmountThisPeriod = "CL045739";

        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal AmountThruPeriodEnd
        {
            // Covers every date up to and including the period end, so it equals
            // AmountBeforePeriod plus AmountThisPeriod.
            get { if (_AmountThruPeriodEnd == null) { _AmountThruPeriodEnd = CreateDescDecimal(_ID_AmountThruPeriodEnd, _CL_AmountThruPeriodEnd, "AmountThruPeriodEnd", 2, GetDerivation_AmountThruPeriodEnd); }; return _AmountThruPeriodEnd; }
        }
        protected ExtCore_DescDecimal _AmountThruPeriodEnd = null;
        public const int _ID_AmountThruPeriodEnd = 45740;
        public const string _CL_AmountThruPeriodEnd = "CL045740";

        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal AmountYearThruPeriodEnd
        {
            // Like AmountThisPeriod, but the window opens at datetimePeriodStartOfYear rather than
            // datetimePeriodStart.
            get { if (_AmountYearThruPeriodEnd == null) { _AmountYearThruPeriodEnd = CreateDescDecimal(_ID_AmountYearThruPeriodEnd, _CL_AmountYearThruPeriodEnd, "AmountYearThruPeriodEnd", 2, GetDerivation_AmountYearThruPeriodEnd); }; return _AmountYearThruPeriodEnd; }
        }
        protected ExtCore_DescDecimal _AmountYearThruPeriodEnd = null;
        public const int _ID_AmountYearThruPeriodEnd = 45957;
        public const string _CL_AmountYearThruPeriodEnd = "CL045957";

        [ColumnDescriptor]
        public ExtCore_DescDecimal Balance
        {
            // Balance is a stored column. The BalanceAtPeriod* columns below do not read it; they
            // recompute a balance from amounts and TB045689 sums.
            get { if (_Balance == null) { _Balance = CreateDescDecimal(_ID_Balance, _CL_Balance, "Balance"); }; return _Balance; }
        }
        protected ExtCore_DescDecimal _Balance = null;
        public const int _ID_Balance = 45691;
        public const string _CL_Balance = "CL045691";

        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal BalanceAtPeriodEnd
        {
            // BalanceAtPeriodEnd is a composite: the amount through period end, less principal
            // receipts and less principal forgiven through the same end.
            get { if (_BalanceAtPeriodEnd == null) { _BalanceAtPeriodEnd = CreateDescDecimal(_ID_BalanceAtPeriodEnd, _CL_BalanceAtPeriodEnd, "BalanceAtPeriodEnd", 2, GetDerivation_BalanceAtPeriodEnd); }; return _BalanceAtPeriodEnd; }
        }
        protected ExtCore_DescDecimal _BalanceAtPeriodEnd = null;
        public const int _ID_BalanceAtPeriodEnd = 45738;
        public const string _CL_BalanceAtPeriodEnd = "CL045738";

        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal BalanceAtPeriodStart
        {
            // BalanceAtPeriodStart uses the same composite as BalanceAtPeriodEnd, with every part
            // cut off at the day before the period starts.
            get { if (_BalanceAtPeriodStart == null) { _BalanceAtPeriodStart = CreateDescDecimal(_ID_BalanceAtPeriodStart, _CL_BalanceAtPeriodStart, "BalanceAtPeriodStart", 2, GetDerivation_BalanceAtPeriodStart); }; return _BalanceAtPeriodStart; }
        }
        protected ExtCore_DescDecimal _BalanceAtPeriodStart = null;
        public const int _ID_BalanceAtPeriodStart = 45741;
        public const string _CL_BalanceAtPeriodStart = "CL045741";

        [ColumnDescriptor]
        public ExtCore_DescString CheckNumber
        {
            get { if (_CheckNumber == null) { _CheckNumber = CreateDescString(_ID_CheckNumber, _CL_CheckNumber, "CheckNumber", 7); }; return _CheckNumber; }
        }
        protected ExtCore_DescString _CheckNumber = null;
        public const int _ID_CheckNumber = 45692;
        public const string _CL_CheckNumber = "CL045692";

        [ColumnDescriptor]
        public ExtCore_DescInteger CommitteeId
        {
            // DefineConstraints gives CommitteeId a foreign key but no join method.
            get { if (_CommitteeId == null) { _CommitteeId = CreateDescInteger(_ID_CommitteeId, _CL_CommitteeId, "CommitteeId"); }; return _CommitteeId; }
        }
        protected ExtCore_DescInteger _CommitteeId = null;
        public const int _ID_CommitteeId = 45724;
        public const string _CL_CommitteeId = "CL045724";

        [ColumnDescriptor]
        public ExtCore_DescString Description
        {
            get { if (_Description == null) { _Description = CreateDescString(_ID_Description, _CL_Description, "Description", 35); }; return _Description; }
        }
        protected ExtCore_DescString _Description = null;
        public const int _ID_Description = 45696;
        public const string _CL_Description = "CL045696";

        [ColumnDescriptor]
        public ExtCore_DescInteger ElectionId
        {
            // ElectionId is used three ways: by Join_Election, by a foreign key, and as one of the
            // two match columns in the AllLoans subquery.
            get { if (_ElectionId == null) { _ElectionId = CreateDescInteger(_ID_ElectionId, _CL_ElectionId, "ElectionId"); }; return _ElectionId; }
        }
        protected ExtCore_DescInteger _ElectionId = null;
        public const int _ID_ElectionId = 45697;
        public const string _CL_ElectionId = "CL045697";

        [ColumnDescriptor]
        public ExtCore_DescDecimal InterestRate
        {
            get { if (_InterestRate == null) { _InterestRate = CreateDescDecimal(_ID_InterestRate, _CL_InterestRate, "InterestRate"); }; return _InterestRate; }
        }
        protected ExtCore_DescDecimal _InterestRate = null;
        public const int _ID_InterestRate = 45699;
        public const string _CL_InterestRate = "CL045699";

        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal InterestReceipts
        {
            // Unlike the four interest variants below, this one has no date window; it sums
            // through GetSql_Sum with no extra restriction.
            get { if (_InterestReceipts == null) { _InterestReceipts = CreateDescDecimal(_ID_InterestReceipts, _CL_InterestReceipts, "InterestReceipts", 2, GetDerivation_InterestReceipts); }; return _InterestReceipts; }
        }
        protected ExtCore_DescDecimal _InterestReceipts = null;
        public const int _ID_InterestReceipts = 45704;
        public const string _CL_InterestReceipts = "CL045704";

        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal InterestReceiptsBeforePeriod
        {
            get { if (_InterestReceiptsBeforePeriod == null) { _InterestReceiptsBeforePeriod = CreateDescDecimal(_ID_InterestReceiptsBeforePeriod, _CL_InterestReceiptsBeforePeriod, "InterestReceiptsBeforePeriod", 2, GetDerivation_InterestReceiptsBeforePeriod); }; return _InterestReceiptsBeforePeriod; }
        }
        protected ExtCore_DescDecimal _InterestReceiptsBeforePeriod = null;
        public const int _ID_InterestReceiptsBeforePeriod = 45743;
        public const string _CL_InterestReceiptsBeforePeriod = "CL045743";

        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal InterestReceiptsThisPeriod
        {
            get { if (_InterestReceiptsThisPeriod == null) { _InterestReceiptsThisPeriod = CreateDescDecimal(_ID_InterestReceiptsThisPeriod, _CL_InterestReceiptsThisPeriod, "InterestReceiptsThisPeriod", 2, GetDerivation_InterestReceiptsThisPeriod); }; return _InterestReceiptsThisPeriod; }
        }
        protected ExtCore_DescDecimal _InterestReceiptsThisPeriod = null;
        public const int _ID_InterestReceiptsThisPeriod = 45702;
        public const string _CL_InterestReceiptsThisPeriod = "CL045702";

        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal InterestReceiptsThruPeriodEnd
        {
            get { if (_InterestReceiptsThruPeriodEnd == null) { _InterestReceiptsThruPeriodEnd = CreateDescDecimal(_ID_InterestReceiptsThruPeriodEnd, _CL_InterestReceiptsThruPeriodEnd, "InterestReceiptsThruPeriodEnd", 2, GetDerivation_InterestReceiptsThruPeriodEnd); }; return _InterestReceiptsThruPeriodEnd; }
        }
        protected ExtCore_DescDecimal _InterestReceiptsThruPeriodEnd = null;
        public const int _ID_InterestReceiptsThruPeriodEnd = 45735;
        public const string _CL_InterestReceiptsThruPeriodEnd = "CL045735";

        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal InterestReceiptsYrThruPeriodEnd
        {
            // The property says Yr, but the derivation method it uses spells Year; search for both
            // forms when renaming.
            get { if (_InterestReceiptsYrThruPeriodEnd == null) { _InterestReceiptsYrThruPeriodEnd = CreateDescDecimal(_ID_InterestReceiptsYrThruPeriodEnd, _CL_InterestReceiptsYrThruPeriodEnd, "InterestReceiptsYrThruPeriodEnd", 2, GetDerivation_InterestReceiptsYearThruPeriodEnd); }; return _InterestReceiptsYrThruPeriodEnd; }
        }
        protected ExtCore_DescDecimal _InterestReceiptsYrThruPeriodEnd = null;
        public const int _ID_InterestReceiptsYrThruPeriodEnd = 45954;
        public const string _CL_InterestReceiptsYrThruPeriodEnd = "CL045954";

        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger LoanOutId
        {
            // The identity key is built with CreateDescInteger_Identity. Its SqlColName is what
            // every TB045689 subquery compares CL045713 against, and it breaks ties in the
            // ordering.
            get { if (_LoanOutId == null) { _LoanOutId = CreateDescInteger_Identity(_ID_LoanOutId, _CL_LoanOutId, "LoanOutId"); }; return _LoanOutId; }
        }
        protected ExtCore_DescInteger _LoanOutId = null;
        public const int _ID_LoanOutId = 45701;
        public const string _CL_LoanOutId = "CL045701";

        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal PrincipalForgiven
        {
            // The forgiven and receipt families read the same table and summed column, CL045709.
            // They are told apart only by CL045721: rows where it is 1 feed the forgiven sums,
            // rows where it is 0 feed the receipt sums.
            get { if (_PrincipalForgiven == null) { _PrincipalForgiven = CreateDescDecimal(_ID_PrincipalForgiven, _CL_PrincipalForgiven, "PrincipalForgiven", 2, GetDerivation_PrincipalForgiven); }; return _PrincipalForgiven; }
        }
        protected ExtCore_DescDecimal _PrincipalForgiven = null;
        public const int _ID_PrincipalForgiven = 45728;
        public const string _CL_PrincipalForgiven = "CL045728";

        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal PrincipalForgivenBeforePeriod
        {
            get { if (_PrincipalForgivenBeforePeriod == null) { _PrincipalForgivenBeforePeriod = CreateDescDecimal(_ID_PrincipalForgivenBeforePeriod, _CL_PrincipalForgivenBeforePeriod, "PrincipalForgivenBeforePeriod", 2, GetDerivation_PrincipalForgivenBeforePeriod); }; return _PrincipalForgivenBeforePeriod; }
        }
        protected ExtCore_DescDecimal _PrincipalForgivenBeforePeriod = null;
        public const int _ID_PrincipalForgivenBeforePeriod = 45744;
        public const string _CL_PrincipalForgivenBeforePeriod = "CL045744";

        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal PrincipalForgivenThisPeriod
        {
            get { if (_PrincipalForgivenThisPeriod == null) { _PrincipalForgivenThisPeriod = CreateDescDecimal(_ID_PrincipalForgivenThisPeriod, _CL_PrincipalForgivenThisPeriod, "PrincipalForgivenThisPeriod", 2, GetDerivation_PrincipalForgivenThisPeriod); }; return _PrincipalForgivenThisPeriod; }
        }
        protected ExtCore_DescDecimal _PrincipalForgivenThisPeriod = null;
        public const int _ID_PrincipalForgivenThisPeriod = 45727;
        public const string _CL_PrincipalForgivenThisPeriod = "CL045727";

        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal PrincipalForgivenThruPeriodEnd
        {
            get { if (_PrincipalForgivenThruPeriodEnd == null) { _PrincipalForgivenThruPeriodEnd = CreateDescDecimal(_ID_PrincipalForgivenThruPeriodEnd, _CL_PrincipalForgivenThruPeriodEnd, "PrincipalForgivenThruPeriodEnd", 2, GetDerivation_PrincipalForgivenThruPeriodEnd); }; return _PrincipalForgivenThruPeriodEnd; }
        }
        protected ExtCore_DescDecimal _PrincipalForgivenThruPeriodEnd = null;
        public const int _ID_PrincipalForgivenThruPeriodEnd = 45736;
        public const string _CL_PrincipalForgivenThruPeriodEnd = "CL045736";

        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal PrincipalForgivenYrThruPeriodEnd
        {
            get { if (_PrincipalForgivenYrThruPeriodEnd == null) { _PrincipalForgivenYrThruPeriodEnd = CreateDescDecimal(_ID_PrincipalForgivenYrThruPeriodEnd, _CL_PrincipalForgivenYrThruPeriodEnd, "PrincipalForgivenYrThruPeriodEnd", 2, GetDerivation_PrincipalForgivenYearThruPeriodEnd); }; return _PrincipalForgivenYrThruPeriodEnd; }
        }
        protected ExtCore_DescDecimal _PrincipalForgivenYrThruPeriodEnd = null;
        public const int _ID_PrincipalForgivenYrThruPeriodEnd = 45955;
        public const string _CL_PrincipalForgivenYrThruPeriodEnd = "CL045955";

        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal PrincipalReceipts
        {
            // Receipt sums use the rows of TB045689 where CL045721 is 0. Forgiven sums use the
            // rows where it is 1, so the two families never count the same row.
            get { if (_PrincipalReceipts == null) { _PrincipalReceipts = CreateDescDecimal(_ID_PrincipalReceipts, _CL_PrincipalReceipts, "PrincipalReceipts", 2, GetDerivation_PrincipalReceipts); }; return _PrincipalReceipts; }
        }
        protected ExtCore_DescDecimal _PrincipalReceipts = null;
        public const int _ID_PrincipalReceipts = 45705;
        public const string _CL_PrincipalReceipts = "CL045705";

        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal PrincipalReceiptsBeforePeriod
        {
            get { if (_PrincipalReceiptsBeforePeriod == null) { _PrincipalReceiptsBeforePeriod = CreateDescDecimal(_ID_PrincipalReceiptsBeforePeriod, _CL_PrincipalReceiptsBeforePeriod, "PrincipalReceiptsBeforePeriod", 2, GetDerivation_PrincipalReceiptsBeforePeriod); }; return _PrincipalReceiptsBeforePeriod; }
        }
        protected ExtCore_DescDecimal _PrincipalReceiptsBeforePeriod = null;
        public const int _ID_PrincipalReceiptsBeforePeriod = 45745;
        public const string _CL_PrincipalReceiptsBeforePeriod = "CL045745";

        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal PrincipalReceiptsThisPeriod
        {
            get { if (_PrincipalReceiptsThisPeriod == null) { _PrincipalReceiptsThisPeriod = CreateDescDecimal(_ID_PrincipalReceiptsThisPeriod, _CL_PrincipalReceiptsThisPeriod, "PrincipalReceiptsThisPeriod", 2, GetDerivation_PrincipalReceiptsThisPeriod); }; return _PrincipalReceiptsThisPeriod; }
        }
        protected ExtCore_DescDecimal _PrincipalReceiptsThisPeriod = null;
        public const int _ID_PrincipalReceiptsThisPeriod = 45703;
        public const string _CL_PrincipalReceiptsThisPeriod = "CL045703";

        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal PrincipalReceiptsThruPeriodEnd
        {
            get { if (_PrincipalReceiptsThruPeriodEnd == null) { _PrincipalReceiptsThruPeriodEnd = CreateDescDecimal(_ID_PrincipalReceiptsThruPeriodEnd, _CL_PrincipalReceiptsThruPeriodEnd, "PrincipalReceiptsThruPeriodEnd", 2, GetDerivation_PrincipalReceiptsThruPeriodEnd); }; return _PrincipalReceiptsThruPeriodEnd; }
        }
        protected ExtCore_DescDecimal _PrincipalReceiptsThruPeriodEnd = null;
        public const int _ID_PrincipalReceiptsThruPeriodEnd = 45737;
        public const string _CL_PrincipalReceiptsThruPeriodEnd = "CL045737";

        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal PrincipalReceiptsYrThruPeriodEnd
        {
            get { if (_PrincipalReceiptsYrThruPeriodEnd == null) { _PrincipalReceiptsYrThruPeriodEnd = CreateDescDecimal(_ID_PrincipalReceiptsYrThruPeriodEnd, _CL_PrincipalReceiptsYrThruPeriodEnd, "PrincipalReceiptsYrThruPeriodEnd", 2, GetDerivation_PrincipalReceiptsYearThruPeriodEnd); }; return _PrincipalReceiptsYrThruPeriodEnd; }
        }
        protected ExtCore_DescDecimal _PrincipalReceiptsYrThruPeriodEnd = null;
        public const int _ID_PrincipalReceiptsYrThruPeriodEnd = 45956;
        public const string _CL_PrincipalReceiptsYrThruPeriodEnd = "CL045956";

        [ColumnDescriptor]
        public ExtCore_DescInteger TransactionId
        {
            get { if (_TransactionId == null) { _TransactionId = CreateDescInteger(_ID_TransactionId, _CL_TransactionId, "TransactionId"); }; return _TransactionId; }
        }
        protected ExtCore_DescInteger _TransactionId = null;
        public const int _ID_TransactionId = 45706;
        public const string _CL_TransactionId = "CL045706";

        [ColumnDescriptor]
        public ExtCore_DescInteger AccountId
        {
            // AccountId is both the link column for Join_Account and the subject of a foreign key
            // in DefineConstraints.
            get { if (_AccountId == null) { _AccountId = CreateDescInteger(_ID_AccountId, _CL_AccountId, "AccountId"); }; return _AccountId; }
        }
        protected ExtCore_DescInteger _AccountId = null;
        public const int _ID_AccountId = 45695;
        public const string _CL_AccountId = "CL045695";

        [ColumnDescriptor]
        public ExtCore_DescInteger VoterId
        {
            // VoterId links to ContactId on the voter table, not to a column of the same name, and
            // it is also a match column in the AllLoans subquery.
            get { if (_VoterId == null) { _VoterId = CreateDescInteger(_ID_VoterId, _CL_VoterId, "VoterId"); }; return _VoterId; }
        }
        protected ExtCore_DescInteger _VoterId = null;
        public const int _ID_VoterId = 45700;
        public const string _CL_VoterId = "CL045700";


        // -------------------------------------------------------------
        // An indicator as to whether the date is within the period.
        // -------------------------------------------------------------

        public Boolean IsWithinPeriod
        {
            get
            {
                // Both bounds are inclusive. With a period running from the 1st to the 31st of a
                // month, a Date on the 31st counts, but one on the 1st of the next month does not.
                if (Date.Data >= datetimePeriodStart && Date.Data <= datetimePeriodEnd)
                    return true;
                return false;
            }
        }


        // -------------------------------------------------------------
        // SQL table constructors.
        // -------------------------------------------------------------

        public TrlCore_SqlTable_LoanOut (TrlCore_Context context) : base (context) { }

        /// <summary>
        /// The constructors only forward their arguments to the base class. flgSelect and the
        /// optional ExtCore_SqlDatabase decide nothing here.
        /// </summary>
        public TrlCore_SqlTable_LoanOut(TrlCore_Context context, Boolean flgSelect) : base(context, flgSelect) { }

        public TrlCore_SqlTable_LoanOut (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base (context, sqldatabase) { }

        public TrlCore_SqlTable_LoanOut (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect) : base (context, sqldatabase, flgSelect) { }


        // -------------------------------------------------------------
        // Define the index for this SQL table.
        // -------------------------------------------------------------

        public override void SetDefaultOrder()
        {
            // LoanOutId follows Date so that rows sharing a date still sort in a fixed order.
            SetOrder(Date, LoanOutId);
        }

        // -------------------------------------------------------------
        // Define the list order for this SQL table.
        // -------------------------------------------------------------

        public override void SetDefaultListOrder()
        {
            // The same column pair is used for the list order, handed to the base
            // SetDateSequenceOrder helper.
            SetDateSequenceOrder(Date, LoanOutId);
        }


        // -------------------------------------------------------------
        // Standard define descriptors method.
        // -------------------------------------------------------------

        public override void CreateDescriptors ()
        {
            // Intentionally empty; every descriptor is instead created on demand by its property
            // getter.
            return;
        }


        // -------------------------------------------------------------
        // Standard define constraints method.
        // -------------------------------------------------------------

        public override void DefineConstraints ()
        {
            // Each foreign key names the target table and column by their coded names. The four
            // keys cover AccountId, CommitteeId, VoterId and ElectionId.
            DefineConstraint_Foreign (AccountId, "TB011331", "CL01135 "); // Foreign key constraint on AccountId.

            DefineConstraint_Foreign (CommitteeId, "TB009974", "CL010006"); // Foreign key constraint on CommitteeId.

            DefineConstraint_Foreign (VoterId, "TB005498", "CL005500"); // Foreign key constraint on VoterId.

            DefineConstraint_Foreign (ElectionId, "TB010656", "CL010653"); // Foreign key constraint on ElectionId.
        }


        // -------------------------------------------------------------
        // Define the various delegate functions.
        // -------------------------------------------------------------

        public String GetDerivation_AllLoansAmountYearThruPeriodEnd ()
        {
            // The throw runs before any SQL is built. Without the outer alias, this row's VoterId
            // and ElectionId column names could not be told apart from the subquery's own columns.
            if (TableNameAs == null)
                throw new ExtCore_Exception ("use of column requires TableNameAs to be set");

            String s;

            // The inner copy of TB045688 is aliased TB045748, and its voter and election columns
            // are matched to the outer row's columns. The sum therefore covers every row for the
            // same voter and election, this row included.
            s = StringFromRelation (context, "TB045748." + _CL_VoterId, "=", VoterId.SqlColName, false);
            s = StringFromRelationAnd (context, s, "TB045748." + _CL_ElectionId, "=", ElectionId.SqlColName, false);
            // The extra date filter limits the sum to rows dated from the start of the period's
            // year through the period end.
            s = StringFromDateRangeAnd (context, this, s, "TB045748." + _CL_Date, datetimePeriodStartOfYear, datetimePeriodEnd);

            // TB045688 is this table's own TableName, from SetTableInfo. With no matching rows,
            // SQL SUM returns NULL rather than 0.
            return "(SELECT SUM (TB045748." + _CL_Amount + ") FROM TB045688 AS TB045748 WHERE " + s + ")";
        }

        public String GetDerivation_AmountBeforePeriod ()
        {
            // Before the period means dated on or before the day preceding datetimePeriodStart. If
            // the period starts on the 1st, a loan dated the last day of the previous month is
            // counted and one dated the 1st is not.
            return "(CASE WHEN " + StringFromDateTo (context, Date, datetimePeriodStart.AddDays (-1.0)) + " THEN " + Amount.SqlColName + " ELSE 0 END)";
        }

        public String GetDerivation_AmountThisPeriod ()
        {
            // Both bounds are passed to StringFromDateRange, matching the inclusive test in
            // IsWithinPeriod.
            return "(CASE WHEN " + StringFromDateRange (context, Date, datetimePeriodStart, datetimePeriodEnd) + " THEN " + Amount.SqlColName + " ELSE 0 END)";
        }

        public String GetDerivation_AmountThruPeriodEnd ()
        {
            // A loan dated after datetimePeriodEnd contributes 0 here, not NULL, because of the
            // ELSE branch.
            return "(CASE WHEN " + StringFromDateTo (context, Date, datetimePeriodEnd) + " THEN " + Amount.SqlColName + " ELSE 0 END)";
        }

        public String GetDerivation_AmountYearThruPeriodEnd ()
        {
            // Dates before datetimePeriodStartOfYear fall to the ELSE branch and contribute 0.
            return "(CASE WHEN " + StringFromDateRange (context, Date, datetimePeriodStartOfYear, datetimePeriodEnd) + " THEN " + Amount.SqlColName + " ELSE 0 END)";
        }

        public String GetDerivation_BalanceAtPeriodEnd ()
        {
            // Each part is generated fresh, so all three use the same period end at the moment
            // this string is built.
            var sqlThru = GetDerivation_AmountThruPeriodEnd ();
            var sqlReceiptsThru = GetDerivation_PrincipalReceiptsThruPeriodEnd ();
            var sqlForgivenThru = GetDerivation_PrincipalForgivenThruPeriodEnd ();
            // The subqueries yield NULL when no TB045689 row matches, and ISNULL turns that into
            // 0. With an amount of 1000, no receipts and 200 forgiven, the result is 1000 - 0 -
            // 200 = 800 instead of NULL.
            return ("(" + sqlThru + " - ISNULL(" + sqlReceiptsThru + ",0) - ISNULL(" + sqlForgivenThru + ",0))");
        }

        public String GetDerivation_BalanceAtPeriodStart ()
        {
            // Every part uses the same cutoff, the day before datetimePeriodStart, so the start
            // balance and the end balance agree on where the period begins.
            var sqlBefore = GetDerivation_AmountBeforePeriod ();
            var sqlReceiptsBefore = GetDerivation_PrincipalReceiptsBeforePeriod ();
            var sqlForgivenBefore = GetDerivation_PrincipalForgivenBeforePeriod ();
            // Same shape and NULL handling as the period-end balance. With an amount of 1000,
            // receipts of 300 and forgiven of 0, all before the period, the start balance is 700.
            return ("(" + sqlBefore + " - ISNULL(" + sqlReceiptsBefore + ",0) - ISNULL(" + sqlForgivenBefore + ",0))");
        }

        public String GetDerivation_InterestReceipts ()
        {
            // Passes the table, the summed column CL045708 and the link column CL045713, with null
            // for the extra restriction; the period variants below compare CL045713 with
            // LoanOutId.
            return (GetSql_Sum (
                "TB045689", "CL045708",
                "CL045713", null));
        }

        public String GetDerivation_InterestReceiptsBeforePeriod ()
        {
            // The correlation step: only TB045689 rows whose CL045713 equals this row's LoanOutId
            // are summed.
            var s = StringFromRelation (context,
                "CL045713", "=", LoanOutId.SqlColName, false);

            // CL045711 is the date column of TB045689, cut off at the day before the period
            // starts, the same cutoff AmountBeforePeriod uses.
            s = StringFromAnd (context, s, StringFromDateTo
                (context, "CL045711", datetimePeriodStart.AddDays (-1.0)));

            // The columns are left unqualified, so they resolve against TB045689 inside the
            // subquery; the outer row enters only through LoanOutId.SqlColName.
            return ("(SELECT SUM (CL045708) FROM TB045689 WHERE " + s + ")");
        }

        public String GetDerivation_InterestReceiptsThisPeriod ()
        {
            // Same correlation as the before-period version. The only change is that the date
            // window is the period itself, bounds inclusive.
            var s = StringFromRelation (context,
                "CL045713", "=", LoanOutId.SqlColName, false);

            s = StringFromAnd (context, s, StringFromDateRange
                (context, this, "CL045711", datetimePeriodStart, datetimePeriodEnd));

            return ("(SELECT SUM (CL045708) FROM TB045689 WHERE " + s + ")");
        }

        public String GetDerivation_InterestReceiptsThruPeriodEnd ()
        {
            // Combining the before-period and this-period windows gives exactly this
            // through-period-end window.
            var s = StringFromRelation (context,
                "CL045713", "=", LoanOutId.SqlColName, false);

            s = StringFromAnd (context, s, StringFromDateTo
                (context, "CL045711", datetimePeriodEnd));

            return ("(SELECT SUM (CL045708) FROM TB045689 WHERE " + s + ")");
        }

        public String GetDerivation_InterestReceiptsYearThruPeriodEnd ()
        {
            // The window starts at datetimePeriodStartOfYear instead of datetimePeriodStart; the
            // rest matches the other interest sums.
            var s = StringFromRelation (context,
                "CL045713", "=", LoanOutId.SqlColName, false);

            s = StringFromAnd (context, s, StringFromDateRange
                (context, this, "CL045711", datetimePeriodStartOfYear, datetimePeriodEnd));

            return ("(SELECT SUM (CL045708) FROM TB045689 WHERE " + s + ")");
        }

        public String GetDerivation_PrincipalForgiven ()
        {
            // Restricts the unwindowed forgiven sum to rows where CL045721 is 1.
            var sqlRestriction = StringFromRelation (context,
                "CL045721", "=", 1);

            // Sums CL045709 rather than CL045708, so forgiven amounts come from the other amount
            // column of TB045689.
            return (GetSql_Sum (
                "TB045689", "CL045709",
                "CL045713", sqlRestriction));
        }

        public String GetDerivation_PrincipalForgivenBeforePeriod ()
        {
            // Three filters are chained with AND: the link to this loan, CL045721 equal to 1, and
            // the date cutoff. Dropping the flag filter would mix receipts into the forgiven
            // total.
            var s = StringFromRelation (context,
                "CL045713", "=", LoanOutId.SqlColName, false);

            s = StringFromRelationAnd (context, s,
                "CL045721", "=", 1);

            s = StringFromAnd (context, s, StringFromDateTo
                (context, "CL045711", datetimePeriodStart.AddDays (-1.0)));

            // Returns NULL when nothing matches, which is why BalanceAtPeriodStart wraps this in
            // ISNULL.
            return ("(SELECT SUM (CL045709) FROM TB045689 WHERE " + s + ")");
        }

        public String GetDerivation_PrincipalForgivenThisPeriod ()
        {
            // Same filters as the before-period version, with the period's inclusive date range.
            var s = StringFromRelation (context,
                "CL045713", "=", LoanOutId.SqlColName, false);

            s = StringFromRelationAnd (context, s,
                "CL045721", "=", 1);

            s = StringFromAnd (context, s, StringFromDateRange
                (context, this, "CL045711", datetimePeriodStart, datetimePeriodEnd));

            return ("(SELECT SUM (CL045709) FROM TB045689 WHERE " + s + ")");
        }

        public String GetDerivation_PrincipalForgivenThruPeriodEnd ()
        {
            // Same filters, with the date cut off at the period end. This is the forgiven term
            // that BalanceAtPeriodEnd subtracts.
            var s = StringFromRelation (context,
                "CL045713", "=", LoanOutId.SqlColName, false);

            s = StringFromRelationAnd (context, s,
                "CL045721", "=", 1);

            s = StringFromAnd (context, s, StringFromDateTo
                (context, "CL045711", datetimePeriodEnd));

            return ("(SELECT SUM (CL045709) FROM TB045689 WHERE " + s + ")");
        }

        public String GetDerivation_PrincipalForgivenYearThruPeriodEnd ()
        {
            // Same filters, with the window opening at datetimePeriodStartOfYear.
            var s = StringFromRelation (context,
                "CL045713", "=", LoanOutId.SqlColName, false);

            s = StringFromRelationAnd (context, s,
                "CL045721", "=", 1);

            s = StringFromAnd (context, s, StringFromDateRange
                (context, this, "CL045711", datetimePeriodStartOfYear, datetimePeriodEnd));

            return ("(SELECT SUM (CL045709) FROM TB045689 WHERE " + s + ")");
        }

        public String GetDerivation_PrincipalReceipts ()
        {
            // Flag value 0 selects the receipt rows, the complement of the 1 used by the forgiven
            // derivations.
            var sqlRestriction = StringFromRelation (context,
                "CL045721", "=", 0);

            return (GetSql_Sum (
                "TB045689", "CL045709",
                "CL045713", sqlRestriction));
        }

        public String GetDerivation_PrincipalReceiptsBeforePeriod ()
        {
            // Same three-way filter as the forgiven family, differing only in the flag value 0.
            var s = StringFromRelation (context,
                "CL045713", "=", LoanOutId.SqlColName, false);

            s = StringFromRelationAnd (context, s,
                "CL045721", "=", 0);

            s = StringFromAnd (context, s, StringFromDateTo
                (context, "CL045711", datetimePeriodStart.AddDays (-1.0)));

            // This is the receipts term subtracted, through ISNULL, in BalanceAtPeriodStart.
            return ("(SELECT SUM (CL045709) FROM TB045689 WHERE " + s + ")");
        }

        public String GetDerivation_PrincipalReceiptsThisPeriod ()
        {
            // The period window includes both datetimePeriodStart and datetimePeriodEnd.
            var s = StringFromRelation (context,
                "CL045713", "=", LoanOutId.SqlColName, false);

            s = StringFromRelationAnd (context, s,
                "CL045721", "=", 0);

            s = StringFromAnd (context, s, StringFromDateRange
                (context, this, "CL045711", datetimePeriodStart, datetimePeriodEnd));

            return ("(SELECT SUM (CL045709) FROM TB045689 WHERE " + s + ")");
        }

        public String GetDerivation_PrincipalReceiptsThruPeriodEnd ()
        {
            // This is the receipts term subtracted, through ISNULL, in BalanceAtPeriodEnd.
            var s = StringFromRelation (context,
                "CL045713", "=", LoanOutId.SqlColName, false);

            s = StringFromRelationAnd (context, s,
                "CL045721", "=", 0);

            s = StringFromAnd (context, s, StringFromDateTo
                (context, "CL045711", datetimePeriodEnd));

            return ("(SELECT SUM (CL045709) FROM TB045689 WHERE " + s + ")");
        }

        public String GetDerivation_PrincipalReceiptsYearThruPeriodEnd ()
        {
            // The window opens at datetimePeriodStartOfYear; the rest matches the other receipt
            // sums.
            var s = StringFromRelation (context,
                "CL045713", "=", LoanOutId.SqlColName, false);

            s = StringFromRelationAnd (context, s,
                "CL045721", "=", 0);

            s = StringFromAnd (context, s, StringFromDateRange
                (context, this, "CL045711", datetimePeriodStartOfYear, datetimePeriodEnd));

            return ("(SELECT SUM (CL045709) FROM TB045689 WHERE " + s + ")");
        }


        // -------------------------------------------------------------
        // Define auto-generated header methods.
        // -------------------------------------------------------------

        [AutoUpdate]
        protected override (PropertyInfo [], FieldInfo []) GetReflectionInfo ()
        {
            // GetType() returns the runtime type, so a subclass's members are included.
            // GetProperties() with no flags gives public instance and static properties. The field
            // flags add non-public instance fields, which covers the protected descriptor backing
            // fields and the join references.
            return (prop: this.GetType().GetProperties(), field: this.GetType().GetFields (BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
        }


        // -------------------------------------------------------------
        // Define tables joined by primary key.
        // -------------------------------------------------------------

        [JoinIdentity ("LoanOut_Account")]
        [JoinLinkage ("AccountId", "AccountId")]
        [JoinInner]
        [JoinTableReference ("sqlaccount")]
        [AutoUpdate]
        public TrlCore_SqlTable_Account Join_Account ()
        {
            // The guard keeps the table from being joined to the account table twice; a second
            // call throws instead of replacing the existing reference.
            if (sqlaccount != null)
                throw new ExtCore_Exception ("redundant join request");

            // The new table shares this table's context, so derivations and period bounds read
            // from the same context.
            sqlaccount = new TrlCore_SqlTable_Account (context);

            // The enum value identifies the join. The link pairs this table's AccountId with the
            // account table's AccountId, matching the JoinLinkage attribute above.
            Join ((int)TrlCore_Enum_Join.LoanOut_Account, sqlaccount, AccountId, sqlaccount.AccountId);

            return sqlaccount;
        }

        [JoinIdentity("LoanOut_Election")]
        [JoinLinkage("ElectionId", "ElectionId")]
        [JoinInner]
        [JoinTableReference("sqlelection")]
        [AutoUpdate]
        public TrlCore_SqlTable_Election Join_Election()
        {
            if (sqlelection != null)
                throw new ExtCore_Exception("redundant join request");

            sqlelection = new TrlCore_SqlTable_Election(context);

            // Links ElectionId on both sides, as the JoinLinkage attribute states. The reference
            // is stored before Join runs, so it is non-null even if Join throws.
            Join((int)TrlCore_Enum_Join.LoanOut_Election, sqlelection, ElectionId, sqlelection.ElectionId);

            return sqlelection;
        }

        [JoinIdentity ("LoanOut_Voter")]
        [JoinLinkage ("VoterId", "ContactId")]
        [JoinInner]
        [JoinTableReference ("sqlvoter")]
        [AutoUpdate]
        public TrlCore_SqlTable_Voter Join_Voter ()
        {
            if (sqlvoter != null)
                throw new ExtCore_Exception ("redundant join request");

            sqlvoter = new TrlCore_SqlTable_Voter (context);

            // The voter table's key is ContactId, so this join pairs VoterId with a column of a
            // different name.
            Join ((int)TrlCore_Enum_Join.LoanOut_Voter, sqlvoter, VoterId, sqlvoter.ContactId);

            return sqlvoter;
        }

        // -------------------------------------------------------------
        // Define meta table parameters.
        // -------------------------------------------------------------

        public override void SetTableInfo ()
        {
            // TableName matches the table that the AllLoans subquery reads under its alias
            // TB045748. TableId carries the same number without the prefix.
            TableName = "TB045688";
            TableId = 45688;
            ViewName = "viewLoanOut";
            DisplayName = "LoanOut"; // This is used for display.
            SymbolicName = "LoanOut"; // This is used for symbolic reference.
            TriggersSupplied = true; // This has database triggers supplied.
            // SqlInitialize is called last, after every name and flag has been assigned.
            SqlInitialize();
        }


        // ------------------------------------------------------------
        // Set the value of derived columns.
        // ------------------------------------------------------------

        public void UpdateDerivations ()
        {
            // Rebuilds the stored SQL text of seventeen derived columns from the current period
            // bounds. Each descriptor is reached through its getter, so it is created here if it
            // did not exist yet.
            PrincipalReceipts.Derivation = GetDerivation_PrincipalReceipts();
            PrincipalReceiptsBeforePeriod.Derivation = GetDerivation_PrincipalReceiptsBeforePeriod();
            PrincipalReceiptsThisPeriod.Derivation = GetDerivation_PrincipalReceiptsThisPeriod();
            PrincipalReceiptsThruPeriodEnd.Derivation = GetDerivation_PrincipalReceiptsThruPeriodEnd();
            PrincipalForgiven.Derivation = GetDerivation_PrincipalForgiven();
            PrincipalForgivenBeforePeriod.Derivation = GetDerivation_PrincipalForgivenBeforePeriod();
            PrincipalForgivenThisPeriod.Derivation = GetDerivation_PrincipalForgivenThisPeriod();
            PrincipalForgivenThruPeriodEnd.Derivation = GetDerivation_PrincipalForgivenThruPeriodEnd();
            InterestReceipts.Derivation = GetDerivation_InterestReceipts();
            InterestReceiptsBeforePeriod.Derivation = GetDerivation_InterestReceiptsBeforePeriod();
            InterestReceiptsThisPeriod.Derivation = GetDerivation_InterestReceiptsThisPeriod();
            InterestReceiptsThruPeriodEnd.Derivation = GetDerivation_InterestReceiptsThruPeriodEnd();
            AmountBeforePeriod.Derivation = GetDerivation_AmountBeforePeriod();
            AmountThisPeriod.Derivation = GetDerivation_AmountThisPeriod();
            AmountThruPeriodEnd.Derivation = GetDerivation_AmountThruPeriodEnd();
            // The balance derivations rebuild their own component strings internally, so their
            // text does not depend on the assignments made on the lines above.
            BalanceAtPeriodStart.Derivation = GetDerivation_BalanceAtPeriodStart();
            BalanceAtPeriodEnd.Derivation = GetDerivation_BalanceAtPeriodEnd();
        }
    }
}
