/*
 * Describes the contribution refund table: each property lazily builds the descriptor for one
 * column, and the Disclosure_* and LineCommand properties are virtual columns. DefineConstraints
 * and DefineIndexes declare foreign keys and indexes; the Aristotle import keys get their foreign
 * keys only when the logged-on committee has AristotleConversion set. Join methods attach the
 * account, voter and contribution tables and store them in public fields; each join may run only
 * once per instance. The Select methods set a filter and an order, then return the SQL text that
 * SetSqlSelect builds. LoadRowsForContribution instead loads the rows directly through a
 * connection.
 */
using System.Data.SqlClient;
using System.Reflection;
using ExtCore;

namespace TrlCore
    {
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_ContributionRefund : TrlCore_SqlTable
        {

        /// <summary>
        /// These backing fields are null until their property is first read. The property builds
        /// the descriptor once, and every later read reuses it.
        /// </summary>
        protected ExtCore_DescBool _Disclosure_Itemized;
        protected ExtCore_DescBool _Disclosure_Organization;
        protected ExtCore_DescBool _Disclosure_Submitted;
        protected ExtCore_DescBool _ForceItemization;
        protected ExtCore_DescBool _Paid;
        protected ExtCore_DescBool _PreventItemization;
        protected ExtCore_DescBool _Reported;
        protected ExtCore_DescDateTime _Date;
        protected ExtCore_DescDateTime _OriginalDate;
        protected ExtCore_DescDecimal _Amount;
        protected ExtCore_DescDecimal _Disclosure_CycleAggregate;
        protected ExtCore_DescDecimal _Disclosure_PeriodAggregate;
        protected ExtCore_DescDecimal _OriginalAmount;
        protected ExtCore_DescInteger _CommitteeId;
        protected ExtCore_DescInteger _ContributionId;
        protected ExtCore_DescInteger _ContributionRefundId;
        protected ExtCore_DescInteger _DisclosureReportId;
        protected ExtCore_DescInteger _EventId;
        protected ExtCore_DescInteger _ImportReferenceKey_Cont;
        protected ExtCore_DescInteger _ImportReferenceKey_Exp;
        protected ExtCore_DescInteger _PaymentAccountId;
        protected ExtCore_DescInteger _TableSection;
        protected ExtCore_DescInteger _TransactionId;
        protected ExtCore_DescInteger _VoterId;
        protected ExtCore_DescString _CheckNumber;
        protected ExtCore_DescString _Description;
        protected ExtCore_DescString _Disclosure_ContributionType;
        protected ExtCore_DescString _Disclosure_ContributorType;
        protected ExtCore_DescString _Disclosure_PaymentMethod;
        /// <summary>
        /// Has no access modifier, so it is private, unlike the protected fields above. It backs
        /// the LineCommand override.
        /// </summary>
        ExtCore_DescString _LineCommand;

        /// <summary>
        /// Numeric descriptor ids. Each one is paired with the _CL_ string of the same number
        /// below, and both are passed to the Create calls.
        /// </summary>
        public const int _ID_Amount = 10598;
        public const int _ID_CheckNumber = 10599;
        public const int _ID_CommitteeId = 10797;
        public const int _ID_ContributionId = 10600;
        public const int _ID_ContributionRefundId = 10601;
        public const int _ID_Date = 10602;
        public const int _ID_Description = 10603;
        public const int _ID_Disclosure_ContributionType = 47418;
        public const int _ID_Disclosure_ContributorType = 47419;
        public const int _ID_Disclosure_CycleAggregate = 47420;
        public const int _ID_Disclosure_Itemized = 47421;
        public const int _ID_Disclosure_Organization = 47422;
        public const int _ID_Disclosure_PaymentMethod = 47423;
        public const int _ID_Disclosure_PeriodAggregate = 47424;
        public const int _ID_Disclosure_Submitted = 47425;
        public const int _ID_DisclosureReportId = 10769;
        public const int _ID_EventId = 42411;
        public const int _ID_ForceItemization = 52766;
        public const int _ID_ImportReferenceKey_Cont = 48112;
        public const int _ID_ImportReferenceKey_Exp = 9021;
        public const int _ID_LineCommand = 46758;
        public const int _ID_OriginalAmount = 10604;
        public const int _ID_OriginalDate = 10605;
        public const int _ID_Paid = 10606;
        public const int _ID_PaymentAccountId = 10607;
        public const int _ID_PreventItemization = 52767;
        public const int _ID_Reported = 10608;
        public const int _ID_TableSection = 10799;
        public const int _ID_TransactionId = 10610;
        public const int _ID_VoterId = 10609;

        public const string _CL_Amount = "CL010598";
        public const string _CL_CheckNumber = "CL010599";
        public const string _CL_CommitteeId = "CL010797";
        public const string _CL_ContributionId = "CL010600";
        public const string _CL_ContributionRefundId = "CL010601";
        public const string _CL_Date = "CL010602";
        public const string _CL_Description = "CL010603";
        public const string _CL_Disclosure_ContributionType = "CL047418";
        public const string _CL_Disclosure_ContributorType = "CL047419";
        public const string _CL_Disclosure_CycleAggregate = "CL047420";
        public const string _CL_Disclosure_Itemized = "CL047421";
        public const string _CL_Disclosure_Organization = "CL047422";
        public const string _CL_Disclosure_PaymentMethod = "CL047423";
        public const string _CL_Disclosure_PeriodAggregate = "CL047424";
        public const string _CL_Disclosure_Submitted = "CL047425";
        public const string _CL_DisclosureReportId = "CL010769";
        public const string _CL_EventId = "CL042411";
        public const string _CL_ForceItemization = "CL052766";
        public const string _CL_ImportReferenceKey_Cont = "CL048112";
        public const string _CL_ImportReferenceKey_Exp = "CL009021";
        public const string _CL_LineCommand = "CL046758";
        public const string _CL_OriginalAmount = "CL010604";
        public const string _CL_OriginalDate = "CL010605";
        public const string _CL_Paid = "CL010606";
        public const string _CL_PaymentAccountId = "CL010607";
        public const string _CL_PreventItemization = "CL052767";
        public const string _CL_Reported = "CL010608";
        public const string _CL_TableSection = "CL010799";
        public const string _CL_TransactionId = "CL010610";
        public const string _CL_VoterId = "CL010609";

        /// <summary>
        /// These fields stay null until Join_Account, JoinOuter_Contribution or Join_Voter assigns
        /// them. The JoinTableReference attributes on those methods name these same fields, and a
        /// field that is not null makes its join method throw.
        /// </summary>
        public TrlCore_SqlTable_Account sqlaccount;
        public TrlCore_SqlTable_Contribution sqlcontribution;
        public TrlCore_SqlTable_Voter sqlvoter;

        /// <summary>
        /// Static, so one object is shared by every instance of this class.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData ();

        /// <summary>
        /// Hides the base context with the same object typed as TrlCore_Context, so TrlCore members
        /// are reached without a cast.
        /// </summary>
        public new TrlCore_Context context { get { return base.context; } }
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

        [VirtualColumnDescriptor]
        public ExtCore_DescBool Disclosure_Itemized
            {
            get
                {
                // This virtual column and the other Disclosure_* columns are built with a default
                // string: "0" for the bools, "0.00" for the aggregates, and "''" for the strings.
                if (_Disclosure_Itemized == null) { _Disclosure_Itemized = CreateDescBool (_ID_Disclosure_Itemized, _CL_Disclosure_Itemized, "Disclosure_Itemized", "0");  }
                return _Disclosure_Itemized;
                }
            }

        [VirtualColumnDescriptor]
        public ExtCore_DescBool Disclosure_Organization
            {
            get
                {
                if (_Disclosure_Organization == null) { _Disclosure_Organization = CreateDescBool (_ID_Disclosure_Organization, _CL_Disclosure_Organization, "Disclosure_Organization", "0"); }
                return _Disclosure_Organization;
                }
            }

        [VirtualColumnDescriptor]
        public ExtCore_DescBool Disclosure_Submitted
            {
            get
                {
                if (_Disclosure_Submitted == null) { _Disclosure_Submitted = CreateDescBool (_ID_Disclosure_Submitted, _CL_Disclosure_Submitted, "Disclosure_Submitted", "0"); }
                return _Disclosure_Submitted;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescBool ForceItemization
            {
            get
                {
                if (_ForceItemization == null) { _ForceItemization = CreateDescBool (_ID_ForceItemization, _CL_ForceItemization, "ForceItemization", true); }
                return _ForceItemization;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescBool Paid
            {
            get
                {
                if (_Paid == null) { _Paid = CreateDescBool (_ID_Paid, _CL_Paid, "Paid"); }
                return _Paid;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescBool PreventItemization
            {
            get
                {
                if (_PreventItemization == null) { _PreventItemization = CreateDescBool (_ID_PreventItemization, _CL_PreventItemization, "PreventItemization", true); }
                return _PreventItemization;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescBool Reported
            {
            get
                {
                if (_Reported == null) { _Reported = CreateDescBool (_ID_Reported, _CL_Reported, "Reported"); }
                return _Reported;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescDateTime Date
            {
            get
                {
                if (_Date == null) { _Date = CreateDescDateTime (_ID_Date, _CL_Date, "Date"); }
                return _Date;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescDateTime OriginalDate
            {
            get
                {
                if (_OriginalDate == null) { _OriginalDate = CreateDescDateTime (_ID_OriginalDate, _CL_OriginalDate, "OriginalDate"); }
                return _OriginalDate;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescDecimal Amount
            {
            get
                {
                // Passes 2 as the decimal argument. OriginalAmount below omits that argument and
                // takes whatever default CreateDescDecimal applies.
                if (_Amount == null) { _Amount = CreateDescDecimal (_ID_Amount, _CL_Amount, "Amount", 2); }
                return _Amount;
                }
            }

        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal Disclosure_CycleAggregate
            {
            get
                {
                if (_Disclosure_CycleAggregate == null) { _Disclosure_CycleAggregate = CreateDescDecimal (_ID_Disclosure_CycleAggregate, _CL_Disclosure_CycleAggregate, "Disclosure_CycleAggregate", 2, "0.00"); }
                return _Disclosure_CycleAggregate;
                }
            }

        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal Disclosure_PeriodAggregate
            {
            get
                {
                if (_Disclosure_PeriodAggregate == null) { _Disclosure_PeriodAggregate = CreateDescDecimal (_ID_Disclosure_PeriodAggregate, _CL_Disclosure_PeriodAggregate, "Disclosure_PeriodAggregate", 2, "0.00"); }
                return _Disclosure_PeriodAggregate;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescDecimal OriginalAmount
            {
            get
                {
                if (_OriginalAmount == null) { _OriginalAmount = CreateDescDecimal (_ID_OriginalAmount, _CL_OriginalAmount, "OriginalAmount"); }
                return _OriginalAmount;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescInteger CommitteeId
            {
            get
                {
                if (_CommitteeId == null) { _CommitteeId = CreateDescInteger(_ID_CommitteeId, _CL_CommitteeId, "CommitteeId"); }
                return _CommitteeId;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescInteger ContributionId
            {
            get
                {
                // Built once. Which overload is used depends on context.global.Developer at the
                // first read only; later reads return the cached descriptor even if that flag
                // changes.
                if (_ContributionId == null) 
                    { 
                    if (context.global.Developer) {_ContributionId = CreateDescInteger(_ID_ContributionId, _CL_ContributionId, "ContributionId", true);  }
                    else {_ContributionId = CreateDescInteger(_ID_ContributionId, _CL_ContributionId, "ContributionId");}
                    // Set on both paths, so ContributionId may be null whatever Developer was.
                    _ContributionId.NullAllowed = true;
                    }
                return _ContributionId;
                }
            }

        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger ContributionRefundId
            {
            get
                {
                if (_ContributionRefundId == null) { _ContributionRefundId = CreateDescInteger_Identity (_ID_ContributionRefundId, _CL_ContributionRefundId, "ContributionRefundId"); }
                return _ContributionRefundId;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescInteger DisclosureReportId
            {
            get
                {
                if (_DisclosureReportId == null) { _DisclosureReportId = CreateDescInteger(_ID_DisclosureReportId, _CL_DisclosureReportId, "DisclosureReportId"); }
                return _DisclosureReportId;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescInteger EventId
            {
            get
                {
                // EntityName is set to "Event" right after creation, so it is set only once,
                // together with the descriptor.
                if (_EventId == null) { _EventId = CreateDescInteger(_ID_EventId, _CL_EventId, "EventId"); _EventId.EntityName = "Event"; }
                return _EventId;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescInteger ImportReferenceKey_Cont
            {
            get
                {
                // Allowed to be null and skipped when the SQL builder is created. Its foreign key
                // exists only through DefineConstraints_Aristotle.
                if (_ImportReferenceKey_Cont == null) { _ImportReferenceKey_Cont = CreateDescInteger (_ID_ImportReferenceKey_Cont, _CL_ImportReferenceKey_Cont, "ImportReferenceKey_Cont"); _ImportReferenceKey_Cont.NullAllowed = true; _ImportReferenceKey_Cont.SkipWhenCreatingSqlBuilder = true; }
                return _ImportReferenceKey_Cont;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescInteger ImportReferenceKey_Exp
            {
            get
                {
                // Configured the same way as ImportReferenceKey_Cont: nullable, skipped by the SQL
                // builder, and its foreign key is defined only in the Aristotle path.
                if (_ImportReferenceKey_Exp == null) { _ImportReferenceKey_Exp = CreateDescInteger (_ID_ImportReferenceKey_Exp, _CL_ImportReferenceKey_Exp, "ImportReferenceKey_Exp"); _ImportReferenceKey_Exp.NullAllowed = true; _ImportReferenceKey_Exp.SkipWhenCreatingSqlBuilder = true; }
                return _ImportReferenceKey_Exp;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescInteger PaymentAccountId
            {
            get
                {
                if (_PaymentAccountId == null) { _PaymentAccountId = CreateDescInteger(_ID_PaymentAccountId, _CL_PaymentAccountId, "PaymentAccountId"); }
                return _PaymentAccountId;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescInteger TableSection
            {
            get
                {
                // Size is narrowed to 2 right after the integer descriptor is created.
                if (_TableSection == null) { _TableSection = CreateDescInteger (_ID_TableSection, _CL_TableSection, "TableSection"); _TableSection.Size = 2; }
                return _TableSection;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescInteger TransactionId
            {
            get
                {
                if (_TransactionId == null) { _TransactionId = CreateDescInteger(_ID_TransactionId, _CL_TransactionId, "TransactionId"); }
                return _TransactionId;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescInteger VoterId
            {
            get
                {
                // Labels are built from VoterTitle when the descriptor is first created. If
                // VoterTitle were "Donor", DisplayLabel would be "DonorId" and LabelLong "Donor
                // Id". EntityName is "ContactId", the same column Join_Voter links to.
                if (_VoterId == null) { _VoterId = CreateDescInteger(_ID_VoterId, _CL_VoterId, "VoterId"); _VoterId.DisplayLabel = context.global.VoterTitle + "Id"; _VoterId.LabelLong = context.global.VoterTitle + " Id";  _VoterId.EntityName = "ContactId"; }
                return _VoterId;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescString CheckNumber
            {
            get
                {
                // Check numbers are limited to 7 characters and descriptions below to 35.
                if (_CheckNumber == null) { _CheckNumber = CreateDescString(_ID_CheckNumber, _CL_CheckNumber, "CheckNumber", 7); }
                return _CheckNumber;
                }
            }

        [ColumnDescriptor]
        public ExtCore_DescString Description
            {
            get
                {
                if (_Description == null) { _Description = CreateDescString(_ID_Description, _CL_Description, "Description", 35); }
                return _Description;
                }
            }

        [VirtualColumnDescriptor]
        public ExtCore_DescString Disclosure_ContributionType
            {
            get
                {
                if (_Disclosure_ContributionType == null) { _Disclosure_ContributionType = CreateDescString(_ID_Disclosure_ContributionType, _CL_Disclosure_ContributionType, "Disclosure_ContributionType", 255, "''"); }
                return _Disclosure_ContributionType;
                }
            }

        [VirtualColumnDescriptor]
        public ExtCore_DescString Disclosure_ContributorType
            {
            get
                {
                if (_Disclosure_ContributorType == null) { _Disclosure_ContributorType = CreateDescString(_ID_Disclosure_ContributorType, _CL_Disclosure_ContributorType, "Disclosure_ContributorType", 255, "''"); }
                return _Disclosure_ContributorType;
                }
            }

        [VirtualColumnDescriptor]
        public ExtCore_DescString Disclosure_PaymentMethod
            {
            get
                {
                if (_Disclosure_PaymentMethod == null) { _Disclosure_PaymentMethod = CreateDescString(_ID_Disclosure_PaymentMethod, _CL_Disclosure_PaymentMethod, "Disclosure_PaymentMethod", 255, "''"); }
                return _Disclosure_PaymentMethod;
                }
            }

        [VirtualColumnDescriptor]
        public override ExtCore_DescString LineCommand
            {
            get
                {
                // Overrides the base LineCommand with a virtual column whose Derivation is the SQL
                // literal 'Open', so every row reports that fixed text.
                if (_LineCommand == null) {_LineCommand = CreateDescString (_ID_LineCommand, _CL_LineCommand, "LineCommand", 255); _LineCommand.Derivation = "'Open'";  }
                return _LineCommand;
                }
            }

        #region Constructors
        public TrlCore_SqlTable_ContributionRefund (TrlCore_Context context) : base(context) { }
        public TrlCore_SqlTable_ContributionRefund (TrlCore_Context context, bool flgSelect) : base (context, flgSelect) { }
        public TrlCore_SqlTable_ContributionRefund (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base (context, sqldatabase) { }
        public TrlCore_SqlTable_ContributionRefund (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base (context, sqldatabase, flgSelect) { }
        #endregion Constructors
        #region Define

            #region CreateDescriptors
            public override void CreateDescriptors ()
                {
                }
            #endregion CreateDescriptors
            #region CreateTableExtension
            public override void CreateTableExtension ()
                {
                if (_TableExtension == null)
                    {
			        // Runs only while _TableExtension is null. It hands this table to the global
			        // TableExtensions to get its ContributionRefund extension.
			        context.global.TableExtensions.GetInstance_ContributionRefund (this);
                    }
                }
            #endregion CreateTableExtension
            #region DefineConstraints
            public override void DefineConstraints ()
                {
                // Each foreign key links a column here to a target table and column given as coded
                // names. The voter target column is looked up through GetName with the context,
                // not written out directly.
                DefineConstraint_Foreign (ContributionId, "TB010611", "CL010562");
                DefineConstraint_Foreign (VoterId, "TB005498", GetName (context, "CL005500"));
                DefineConstraint_Foreign (PaymentAccountId, "TB011331", "CL01135 ");
                DefineConstraint_Foreign (CommitteeId, "TB009974", "CL010006");
                DefineConstraint_Foreign (TransactionId, "TB011368", "CL011378");
                // The checks below run only when a committee is logged on. With none logged on,
                // only the five foreign keys above are defined.
                if (context.global.sqlcommitteeLogon != null)
                    {
                    // Throws when the logged-on committee's CommitteeId is anything other than 1.
                    // This happens before the AristotleConversion check, so for other committees
                    // that check is never reached.
                    if (context.global.sqlcommitteeLogon.CommitteeId.Data != 1) { throw new ExtCore_Exception(null, @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_ContributionRefund.CS", "DefineConstraints", 570); }
                    // The import-key foreign keys are added only when the logged-on committee has
                    // AristotleConversion set.
                    if (context.global.sqlcommitteeLogon.AristotleConversion.Data) { DefineConstraints_Aristotle (); }
                    }
                }

            public void DefineConstraints_Aristotle ()
                {
                // Links the two import reference keys to their import tables. Both columns allow
                // null, so rows that were not imported can leave them empty.
                DefineConstraint_Foreign (ImportReferenceKey_Cont, "TB008732", "CL008626");
                DefineConstraint_Foreign (ImportReferenceKey_Exp, "TB008733", "CL008685");
                }
            #endregion DefineConstraints
            #region DefineIndexes
            public override void DefineIndexes ()
                {
                // Indexes the two columns that SelectRowsForContribution, LoadRowsForContribution
                // and the SelectRowsForVoter methods filter on.
                DefineIndex (ContributionId);
                DefineIndex (VoterId);
                }
            #endregion DefineIndexes
        #endregion Define
        #region GetReflectionInfo
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
            {
            // Reflects over the runtime type, so a subclass's members are included. It returns
            // public properties and both public and non-public instance fields.
            return (GetType().GetProperties(), GetType().GetFields (BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
            }
        #endregion GetReflectionInfo
        #region Joins
        #region Join_Account
        [AutoUpdate]
        [JoinInner]
        [JoinLinkage("PaymentAccountId", "AccountId")]
        [JoinTableReference ("sqlaccount")]
        [JoinIdentity("CtrRefund_Account")]
        public TrlCore_SqlTable_Account Join_Account ()
            {
            // A second call on the same instance throws, because sqlaccount is already set. Use a
            // new table object to join again.
            if (sqlaccount != null) { throw new ExtCore_Exception("redundant join request", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_ContributionRefund.CS", "Join_Account", 602); }
            sqlaccount = new TrlCore_SqlTable_Account(context);
            // Inner join on PaymentAccountId = AccountId, so a refund with no matching account
            // drops out of the result. The number is the join's id.
            base.Join (47127, sqlaccount, PaymentAccountId.SqlColName, sqlaccount.AccountId.SqlColName);
            return sqlaccount;
            }
        #endregion Join_Account
        #region Join_Voter
        [AutoUpdate]
        [JoinInner]
        [JoinLinkage("VoterId", "ContactId")]
        [JoinTableReference ("sqlvoter")]
        [JoinIdentity("CtrRefund_Voter")]
        public TrlCore_SqlTable_Voter Join_Voter ()
            {
            // Same guard as Join_Account: only one voter join per instance.
            if (sqlvoter != null) { throw new ExtCore_Exception("redundant join request", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_ContributionRefund.CS", "Join_Voter", 618); }
            sqlvoter = new TrlCore_SqlTable_Voter(context);
            // Inner join on VoterId = ContactId, so only refunds with a matching contact are
            // returned.
            base.Join (47129, sqlvoter, VoterId.SqlColName, sqlvoter.ContactId.SqlColName);
            return sqlvoter;
            }
        #endregion Join_Voter
        #region JoinOuter_Contribution
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("ContributionId", "ContributionId")]
        [JoinTableReference ("sqlcontribution")]
        [JoinIdentity("CtrRefund_Contribution")]
        public TrlCore_SqlTable_Contribution JoinOuter_Contribution ()
            {
            // Same one-join-per-instance guard, this time on sqlcontribution.
            if (sqlcontribution != null) { throw new ExtCore_Exception("redundant join request", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_ContributionRefund.CS", "JoinOuter_Contribution", 635); }
            sqlcontribution = new TrlCore_SqlTable_Contribution (context);
            // Outer join, so refunds with a null or unmatched ContributionId (the column allows
            // null) are still returned.
            base.JoinOuter (47128, sqlcontribution, ContributionId.SqlColName, sqlcontribution.ContributionId.SqlColName);
            return sqlcontribution;
            }
        #endregion JoinOuter_Contribution
        #region JoinSearchTables
            public override void JoinSearchTables ()
                {
                // JoinSearchTables performs these joins. Calling it twice, or after any of them
                // has already been made, throws "redundant join request". It does not join the
                // voter table.
                Join_Account ();
                JoinOuter_Contribution ();
                // Must come after JoinOuter_Contribution, because that call assigns
                // sqlcontribution. The contribution table then adds its own search joins.
                sqlcontribution.JoinSearchTables ();
                }
        #endregion JoinSearchTables
        #endregion Joins
        #region Load
            public void LoadRowsForContribution (ExtCore_SqlConn sqlconn, int intContributionId)
                {
                // Uses AltWhere with a plain int, not Where with an SqlParm as the Select methods
                // do. SqlLoad then runs the query immediately on the given connection.
                AltWhere (ContributionId, "=", intContributionId);
                // Rows are ordered by Date, then by ContributionRefundId, so refunds with the same
                // date keep a fixed order.
                SetDateSequenceOrder (Date, ContributionRefundId);
                SqlLoad (sqlconn);
                }
        #endregion Load
        #region Select
            public string SelectRowsForContribution (ExtCore_SqlParm sqlparmContributionId)
                {
                // Filters with a parameter, not a literal, and orders by Date only. Rows with
                // equal dates have no defined order here, unlike SelectRowsForVoter_DateSequence.
                Where (ContributionId, "=", sqlparmContributionId);
                SetOrder (Date);
                // SetSqlSelect builds the statement into strSql, which is returned without being
                // run.
                SetSqlSelect ();
                return strSql;
                }
            
            public string SelectRowsForVoter (ExtCore_SqlParm sqlparmVoterId)
                {
                Where (VoterId, "=", sqlparmVoterId);
                SetOrder (Date);
                SetSqlSelect ();
                return strSql;
                }

            /// <summary>
            /// Same as SelectRowsForVoter, except ties on Date are ordered by ContributionRefundId.
            /// </summary>
            public string SelectRowsForVoter_DateSequence (ExtCore_SqlParm sqlparmVoterId)
                {
                Where (VoterId, "=", sqlparmVoterId);
                SetDateSequenceOrder (Date, ContributionRefundId);
                SetSqlSelect ();
                return strSql;
                }
        #endregion Select
        #region Set and Update
        public override void SetDefaultOrder () 
            { 
            // Same two-key order that SetDateSequenceOrder receives elsewhere in this class: Date
            // first, then ContributionRefundId.
            SetOrder (Date, ContributionRefundId);
            }

        public override void SetTableInfo ()
            {
            TableName           = "TB010612";
            TableId             = 10612;
            ViewName            = "viewContributionRefund";

            DisplayName = "Contribution Refund";
            SymbolicName = "ContributionRefund";

            TriggersSupplied    = true;

            // Called only after the table, id and view names are assigned.
            SqlInitialize();
            }
        #endregion Set and Update
        #region Correct and Create Export Table
        /// <summary>
        /// Empty override, so a correction run does nothing for this table.
        /// </summary>
        public override void Correct (ExtCore_SqlConn sqlconn)
            {
            }

        public override ExtCore_SqlTable CreateExportTable ()
            {
            // Builds a new instance rather than reusing this one, so this object's join fields
            // stay unchanged. The new table's joins cannot clash with joins already made here.
            TrlCore_SqlTable_ContributionRefund sqltable = new TrlCore_SqlTable_ContributionRefund (context);
            sqltable.JoinSearchTables ();
            return sqltable;
            }
        #endregion Correct
        }
    }
