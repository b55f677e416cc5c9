/*
 * Describes one SQL table to the ExtCore data layer: fixed numeric column identifiers with
 * matching column names, typed column descriptors built on demand, and table-level metadata set in
 * SetTableInfo. Each descriptor property creates its descriptor through the base class's Create*
 * helpers the first time it is read. It caches the result in the matching protected field, so
 * every later read returns the same object. The overridden methods supply foreign keys, a filtered
 * unique index, default sort orders and the SQL subquery behind the virtual AmendmentCount column.
 * Each Join method creates one related table object, stores it in a public field and registers the
 * join with the base class, so each join can be made only once per instance.
 */
using System.Reflection;
using ExtCore;

namespace TrlCore {
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_DisclosureReport : TrlCore_SqlTable {
        /// <summary>
        /// Static data associated with the SQL table.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        /// <summary>
        /// Column identifiers for the columns in the SQL table.
        /// </summary>
        public const int _ID_AgencyReportId = 47679;
        public const int _ID_AmendedReport = 47236;
        public const int _ID_AmendmentCount = 47675;
        public const int _ID_AmendmentNumber = 47237;
        public const int _ID_BeginCycleCash = 52793;
        public const int _ID_BeginPeriodCash = 52794;
        public const int _ID_CommitteeId = 47238;
        public const int _ID_CommitteeName = 47678;
        public const int _ID_DateCreated = 47240;
        public const int _ID_DateDue = 47241;
        public const int _ID_DateFiled = 47674;
        public const int _ID_DisclosureReportId = 47242;
        public const int _ID_ElectionId = 47243;
        public const int _ID_ErrorLevel = 47244;
        public const int _ID_Legacy_AgencyReportIdxxx = 47235;
        public const int _ID_Legacy_CommitteeName = 47239;
        public const int _ID_MiscFlg1 = 52801;
        public const int _ID_MiscFlg2 = 52802;
        public const int _ID_MiscFlg3 = 52803;
        public const int _ID_MiscInt1 = 52795;
        public const int _ID_MiscInt2 = 52796;
        public const int _ID_MiscInt3 = 52797;
        public const int _ID_MiscStr1 = 52798;
        public const int _ID_MiscStr2 = 52799;
        public const int _ID_MiscStr3 = 52800;
        public const int _ID_OriginalDisclosureReportId = 47245;
        public const int _ID_PeriodEndDate = 47246;
        public const int _ID_PeriodStartDate = 47247;
        public const int _ID_ReportContent = 47677;
        public const int _ID_ReportDate = 47248;
        public const int _ID_ReportTypeId = 47663;
        /// <summary>
        /// SQL Column Names for the columns in the SQL table.  
        /// </summary>
        public const string _CL_AgencyReportId = "CL047679";
        public const string _CL_AmendedReport = "CL047236";
        public const string _CL_AmendmentCount = "CL047675";
        public const string _CL_AmendmentNumber = "CL047237";
        public const string _CL_BeginCycleCash = "CL052793";
        public const string _CL_BeginPeriodCash = "CL052794";
        public const string _CL_CommitteeId = "CL047238";
        public const string _CL_CommitteeName = "CL047678";
        public const string _CL_DateCreated = "CL047240";
        public const string _CL_DateDue = "CL047241";
        public const string _CL_DateFiled = "CL047674";
        public const string _CL_DisclosureReportId = "CL047242";
        public const string _CL_ElectionId = "CL047243";
        public const string _CL_ErrorLevel = "CL047244";
        public const string _CL_Legacy_AgencyReportIdxxx = "CL047235";
        public const string _CL_Legacy_CommitteeName = "CL047239";
        public const string _CL_MiscFlg1 = "CL052801";
        public const string _CL_MiscFlg2 = "CL052802";
        public const string _CL_MiscFlg3 = "CL052803";
        public const string _CL_MiscInt1 = "CL052795";
        public const string _CL_MiscInt2 = "CL052796";
        public const string _CL_MiscInt3 = "CL052797";
        public const string _CL_MiscStr1 = "CL052798";
        public const string _CL_MiscStr2 = "CL052799";
        public const string _CL_MiscStr3 = "CL052800";
        public const string _CL_OriginalDisclosureReportId = "CL047245";
        public const string _CL_PeriodEndDate = "CL047246";
        public const string _CL_PeriodStartDate = "CL047247";
        public const string _CL_ReportContent = "CL047677";
        public const string _CL_ReportDate = "CL047248";
        public const string _CL_ReportTypeId = "CL047663";
        /// <summary>
        /// Externally visible SQL table(s) associated with this one.
        /// </summary>
        public TrlCore_SqlTable_Committee sqlcommittee;
        public TrlCore_SqlTable_DisclosureReport sqldisclosurereport;
        public TrlCore_SqlTable_DisclosureReportType sqldisclosurereporttype;
        public TrlCore_SqlTable_Election sqlelection;
        /// <summary>
        /// Backing stores for descriptors on relevant SQL table columns.
        /// </summary>
        protected ExtCore_DescString _AgencyReportId;
        protected ExtCore_DescBool _AmendedReport;
        protected ExtCore_DescInteger _AmendmentCount;
        protected ExtCore_DescInteger _AmendmentNumber;
        protected ExtCore_DescDecimal _BeginCycleCash;
        protected ExtCore_DescDecimal _BeginPeriodCash;
        protected ExtCore_DescInteger _CommitteeId;
        protected ExtCore_DescString _CommitteeName;
        protected ExtCore_DescDateTime _DateCreated;
        protected ExtCore_DescDateTime _DateDue;
        protected ExtCore_DescDateTime _DateFiled;
        protected ExtCore_DescInteger _DisclosureReportId;
        protected ExtCore_DescInteger _ElectionId;
        protected ExtCore_DescInteger _ErrorLevel;
        protected ExtCore_DescString _Legacy_AgencyReportIdxxx;
        protected ExtCore_DescString _Legacy_CommitteeName;
        protected ExtCore_DescBool _MiscFlg1;
        protected ExtCore_DescBool _MiscFlg2;
        protected ExtCore_DescBool _MiscFlg3;
        protected ExtCore_DescInteger _MiscInt1;
        protected ExtCore_DescInteger _MiscInt2;
        protected ExtCore_DescInteger _MiscInt3;
        protected ExtCore_DescString _MiscStr1;
        protected ExtCore_DescString _MiscStr2;
        protected ExtCore_DescString _MiscStr3;
        protected ExtCore_DescInteger _OriginalDisclosureReportId;
        protected ExtCore_DescDateTime _PeriodEndDate;
        protected ExtCore_DescDateTime _PeriodStartDate;
        protected ExtCore_DescString _ReportContent;
        protected ExtCore_DescDateTime _ReportDate;
        protected ExtCore_DescInteger _ReportTypeId;

        /// <summary>
        /// Re-exposes base.context as TrlCore_Context with the new modifier. This typed context is
        /// handed to every related table the Join methods create, and CreateTableExtension and
        /// SetDefaultListOrder read context.global through it.
        /// </summary>
        public new TrlCore_Context context {
            get { return base.context; }
        }

        #region SQL Table Column Descriptors
        /// <summary>
        /// Created with 255 as the size argument. Like every plain column here, the descriptor is
        /// built on the first read and then returned from the cached field.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString AgencyReportId {
            get {
                if (_AgencyReportId == null) {
                    _AgencyReportId = CreateDescString(_ID_AgencyReportId, _CL_AgencyReportId, nameof(AgencyReportId), 255);
                }
                return _AgencyReportId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescBool AmendedReport {
            get {
                if (_AmendedReport == null) {
                    _AmendedReport = CreateDescBool(_ID_AmendedReport, _CL_AmendedReport, nameof(AmendedReport));
                }
                return _AmendedReport;
            }
        }
        /// <summary>
        /// A virtual column: instead of reading a stored value, its descriptor gets a delegate to
        /// GetDerivation_AmendmentCount, which supplies the SQL expression for the value. The
        /// delegate is bound to this instance, so the generated subquery uses this object's
        /// DisclosureReportId column name.
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger AmendmentCount {
            get {
                if (_AmendmentCount == null) {
                    _AmendmentCount = CreateDescInteger(_ID_AmendmentCount, _CL_AmendmentCount, nameof(AmendmentCount), new ExtCore_Delegate_GetDerivation(GetDerivation_AmendmentCount));
                }
                return _AmendmentCount;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger AmendmentNumber {
            get {
                if (_AmendmentNumber == null) {
                    _AmendmentNumber = CreateDescInteger(_ID_AmendmentNumber, _CL_AmendmentNumber, nameof(AmendmentNumber));
                }
                return _AmendmentNumber;
            }
        }
        /// <summary>
        /// NullAllowed is set inside the same null check that creates the descriptor. The
        /// descriptor is therefore never handed out without the flag, and the flag is set only
        /// once. The same pattern holds for every nullable column below.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescDecimal BeginCycleCash {
            get {
                if (_BeginCycleCash == null) {
                    _BeginCycleCash = CreateDescDecimal(_ID_BeginCycleCash, _CL_BeginCycleCash, nameof(BeginCycleCash), 2);
                    _BeginCycleCash.NullAllowed = true;
                }
                return _BeginCycleCash;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescDecimal BeginPeriodCash {
            get {
                if (_BeginPeriodCash == null) {
                    _BeginPeriodCash = CreateDescDecimal(_ID_BeginPeriodCash, _CL_BeginPeriodCash, nameof(BeginPeriodCash), 2);
                    _BeginPeriodCash.NullAllowed = true;
                }
                return _BeginPeriodCash;
            }
        }
        /// <summary>
        /// Not marked NullAllowed. DefineConstraints makes this column a foreign key to another
        /// table, Join_Committee uses it for an inner join, and it is the first key in both default
        /// orders.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger CommitteeId {
            get {
                if (_CommitteeId == null) {
                    _CommitteeId = CreateDescInteger(_ID_CommitteeId, _CL_CommitteeId, nameof(CommitteeId));
                }
                return _CommitteeId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescString CommitteeName {
            get {
                if (_CommitteeName == null) {
                    _CommitteeName = CreateDescString(_ID_CommitteeName, _CL_CommitteeName, nameof(CommitteeName), 255);
                }
                return _CommitteeName;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescDateTime DateCreated {
            get {
                if (_DateCreated == null) {
                    _DateCreated = CreateDescDateTime(_ID_DateCreated, _CL_DateCreated, nameof(DateCreated));
                }
                return _DateCreated;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescDateTime DateDue {
            get {
                if (_DateDue == null) {
                    _DateDue = CreateDescDateTime(_ID_DateDue, _CL_DateDue, nameof(DateDue));
                }
                return _DateDue;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescDateTime DateFiled {
            get {
                if (_DateFiled == null) {
                    _DateFiled = CreateDescDateTime(_ID_DateFiled, _CL_DateFiled, nameof(DateFiled));
                }
                return _DateFiled;
            }
        }
        /// <summary>
        /// The identity key is the only descriptor built with CreateDescInteger_Identity and the
        /// only one that calls RegisterLink, once, right after creation. It is the target of the
        /// self foreign key, the self join and the AmendmentCount subquery, and it is the last key
        /// in both default orders.
        /// </summary>
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger DisclosureReportId {
            get {
                if (_DisclosureReportId == null) {
                    _DisclosureReportId = CreateDescInteger_Identity(_ID_DisclosureReportId, _CL_DisclosureReportId, nameof(DisclosureReportId));
                    _DisclosureReportId.RegisterLink();
                }
                return _DisclosureReportId;
            }
        }
        /// <summary>
        /// Not nullable. DefineConstraints makes it a foreign key, and Join_Election joins on it
        /// with an inner join.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger ElectionId {
            get {
                if (_ElectionId == null) {
                    _ElectionId = CreateDescInteger(_ID_ElectionId, _CL_ElectionId, nameof(ElectionId));
                }
                return _ElectionId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger ErrorLevel {
            get {
                if (_ErrorLevel == null) {
                    _ErrorLevel = CreateDescInteger(_ID_ErrorLevel, _CL_ErrorLevel, nameof(ErrorLevel));
                }
                return _ErrorLevel;
            }
        }
        /// <summary>
        /// Both legacy string columns are created with 64000 as the size and have
        /// SkipWhenCreatingSqlBuilder set inside the creation branch, so the flag is in place
        /// before first use. The xxx suffix is part of the real member and constant names.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString Legacy_AgencyReportIdxxx {
            get {
                if (_Legacy_AgencyReportIdxxx == null) {
                    _Legacy_AgencyReportIdxxx = CreateDescString(_ID_Legacy_AgencyReportIdxxx, _CL_Legacy_AgencyReportIdxxx, nameof(Legacy_AgencyReportIdxxx), 64000);
                    _Legacy_AgencyReportIdxxx.SkipWhenCreatingSqlBuilder = true;
                }
                return _Legacy_AgencyReportIdxxx;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescString Legacy_CommitteeName {
            get {
                if (_Legacy_CommitteeName == null) {
                    _Legacy_CommitteeName = CreateDescString(_ID_Legacy_CommitteeName, _CL_Legacy_CommitteeName, nameof(Legacy_CommitteeName), 64000);
                    _Legacy_CommitteeName.SkipWhenCreatingSqlBuilder = true;
                }
                return _Legacy_CommitteeName;
            }
        }
        /// <summary>
        /// Each of the nine Misc descriptors (three flags, three integers, three strings) sets
        /// NullAllowed when it is created.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescBool MiscFlg1 {
            get {
                if (_MiscFlg1 == null) {
                    _MiscFlg1 = CreateDescBool(_ID_MiscFlg1, _CL_MiscFlg1, nameof(MiscFlg1));
                    _MiscFlg1.NullAllowed = true;
                }
                return _MiscFlg1;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescBool MiscFlg2 {
            get {
                if (_MiscFlg2 == null) {
                    _MiscFlg2 = CreateDescBool(_ID_MiscFlg2, _CL_MiscFlg2, nameof(MiscFlg2));
                    _MiscFlg2.NullAllowed = true;
                }
                return _MiscFlg2;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescBool MiscFlg3 {
            get {
                if (_MiscFlg3 == null) {
                    _MiscFlg3 = CreateDescBool(_ID_MiscFlg3, _CL_MiscFlg3, nameof(MiscFlg3));
                    _MiscFlg3.NullAllowed = true;
                }
                return _MiscFlg3;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger MiscInt1 {
            get {
                if (_MiscInt1 == null) {
                    _MiscInt1 = CreateDescInteger(_ID_MiscInt1, _CL_MiscInt1, nameof(MiscInt1));
                    _MiscInt1.NullAllowed = true;
                }
                return _MiscInt1;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger MiscInt2 {
            get {
                if (_MiscInt2 == null) {
                    _MiscInt2 = CreateDescInteger(_ID_MiscInt2, _CL_MiscInt2, nameof(MiscInt2));
                    _MiscInt2.NullAllowed = true;
                }
                return _MiscInt2;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger MiscInt3 {
            get {
                if (_MiscInt3 == null) {
                    _MiscInt3 = CreateDescInteger(_ID_MiscInt3, _CL_MiscInt3, nameof(MiscInt3));
                    _MiscInt3.NullAllowed = true;
                }
                return _MiscInt3;
            }
        }
        /// <summary>
        /// The three MiscStr columns and ReportContent share the size argument 2147483646. Unlike
        /// ReportContent, these columns allow null.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString MiscStr1 {
            get {
                if (_MiscStr1 == null) {
                    _MiscStr1 = CreateDescString(_ID_MiscStr1, _CL_MiscStr1, nameof(MiscStr1), 2147483646);
                    _MiscStr1.NullAllowed = true;
                }
                return _MiscStr1;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescString MiscStr2 {
            get {
                if (_MiscStr2 == null) {
                    _MiscStr2 = CreateDescString(_ID_MiscStr2, _CL_MiscStr2, nameof(MiscStr2), 2147483646);
                    _MiscStr2.NullAllowed = true;
                }
                return _MiscStr2;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescString MiscStr3 {
            get {
                if (_MiscStr3 == null) {
                    _MiscStr3 = CreateDescString(_ID_MiscStr3, _CL_MiscStr3, nameof(MiscStr3), 2147483646);
                    _MiscStr3.NullAllowed = true;
                }
                return _MiscStr3;
            }
        }
        /// <summary>
        /// A nullable link to another row of this same table. It is used by the self foreign key,
        /// the outer self join, the AmendmentCount subquery and the filtered unique index. A null
        /// value falls outside the index filter.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger OriginalDisclosureReportId {
            get {
                if (_OriginalDisclosureReportId == null) {
                    _OriginalDisclosureReportId = CreateDescInteger(_ID_OriginalDisclosureReportId, _CL_OriginalDisclosureReportId, nameof(OriginalDisclosureReportId));
                    _OriginalDisclosureReportId.NullAllowed = true;
                }
                return _OriginalDisclosureReportId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescDateTime PeriodEndDate {
            get {
                if (_PeriodEndDate == null) {
                    _PeriodEndDate = CreateDescDateTime(_ID_PeriodEndDate, _CL_PeriodEndDate, nameof(PeriodEndDate));
                }
                return _PeriodEndDate;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescDateTime PeriodStartDate {
            get {
                if (_PeriodStartDate == null) {
                    _PeriodStartDate = CreateDescDateTime(_ID_PeriodStartDate, _CL_PeriodStartDate, nameof(PeriodStartDate));
                }
                return _PeriodStartDate;
            }
        }
        /// <summary>
        /// Shares the very large size argument with the MiscStr columns but does not set
        /// NullAllowed.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString ReportContent {
            get {
                if (_ReportContent == null) {
                    _ReportContent = CreateDescString(_ID_ReportContent, _CL_ReportContent, nameof(ReportContent), 2147483646);
                }
                return _ReportContent;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescDateTime ReportDate {
            get {
                if (_ReportDate == null) {
                    _ReportDate = CreateDescDateTime(_ID_ReportDate, _CL_ReportDate, nameof(ReportDate));
                }
                return _ReportDate;
            }
        }
        /// <summary>
        /// Allows null, so the join to the report-type table is an outer join. Rows with no type
        /// therefore stay in the joined result.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger ReportTypeId {
            get {
                if (_ReportTypeId == null) {
                    _ReportTypeId = CreateDescInteger(_ID_ReportTypeId, _CL_ReportTypeId, nameof(ReportTypeId));
                    _ReportTypeId.NullAllowed = true;
                }
                return _ReportTypeId;
            }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// All four constructors only forward to the base class, passing the optional
        /// ExtCore_SqlDatabase and flgSelect arguments through unchanged.
        /// </summary>
        public TrlCore_SqlTable_DisclosureReport(TrlCore_Context context)
            : base(context) { }

        public TrlCore_SqlTable_DisclosureReport(TrlCore_Context context, bool flgSelect)
            : base(context, flgSelect) { }

        public TrlCore_SqlTable_DisclosureReport(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase) { }

        public TrlCore_SqlTable_DisclosureReport(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context, sqldatabase, flgSelect) { }
        #endregion
        #region Overridden Methods
        /// <summary>
        /// Returns the shared static object, so every instance of this table reports the same
        /// static data.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData {
            get { return _StaticData; }
        }

        /// <summary>
        /// Left empty, so calling it with any connection does nothing for this table.
        /// </summary>
        public override void Correct(ExtCore_SqlConn sqlconn) {
        }

        public override void CreateDescriptors() {
            //
            // nothing to do; virtual column and link descriptors are all defined at runtime
            //
        }

        /// <summary>
        /// Asks the global TableExtensions for an extension only while _TableExtension is null, and
        /// passes this table along. This method does not store any return value itself.
        /// </summary>
        public override void CreateTableExtension() {
            if (_TableExtension == null) {
                context.global.TableExtensions.GetInstance_DisclosureReport(this);
            }
        }

        /// <summary>
        /// Declares four foreign keys by table and column name. CommitteeId, ElectionId and
        /// ReportTypeId point at other tables. OriginalDisclosureReportId points back at this
        /// table's own DisclosureReportId, because TB047249 is the TableName set in SetTableInfo.
        /// </summary>
        public override void DefineConstraints() {
            DefineConstraint_Foreign(CommitteeId, "TB009974", "CL010006");
            DefineConstraint_Foreign(ElectionId, "TB010656", "CL010653");
            DefineConstraint_Foreign(OriginalDisclosureReportId, "TB047249", _CL_DisclosureReportId);
            DefineConstraint_Foreign(ReportTypeId, "TB047601", "CL047602");
        }

        public override void DefineIndexes() {
            // Unique over the pair (OriginalDisclosureReportId, AmendmentNumber), but only for
            // rows where the original id is not null. For example, two amendments of report 10
            // cannot both be number 1. Any number of rows with a null original id may share an
            // AmendmentNumber.
            DefineIndex_Unique(OriginalDisclosureReportId, AmendmentNumber).Filter = $"{_CL_OriginalDisclosureReportId} IS NOT NULL";
        }

        /// <summary>
        /// Returns SQL text, not a number: a correlated subquery of the form (SELECT COUNT (*) FROM
        /// TB047249 AS TB047676 WHERE criteria). The criteria come from StringFromRelation and
        /// compare the inner row's OriginalDisclosureReportId with this table's DisclosureReportId
        /// column. For a report that three rows name as their original, the subquery yields 3; with
        /// none, COUNT gives 0.
        /// </summary>
        public string GetDerivation_AmendmentCount() {
            // The alias TB047676 gives the inner copy of the table its own name. This lets its
            // OriginalDisclosureReportId column be told apart from the outer row's
            // DisclosureReportId in the comparison.
            var criteria = StringFromRelation(context, $"TB047676.{_CL_OriginalDisclosureReportId}", "=", DisclosureReportId.SqlColName, false);
            return $"(SELECT COUNT (*) FROM TB047249 AS TB047676 WHERE {criteria})";
        }

        /// <summary>
        /// Method inserted by AutoUpdate to get reflection data for properties and fields.
        /// </summary>
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() {
            // GetType() reflects on the runtime type, so a subclass gets its own members.
            // BindingFlags.Instance leaves out static members, including _StaticData and the const
            // _ID_ and _CL_ fields. It keeps both public fields (the join tables) and non-public
            // fields (the descriptor backing stores).
            var reflectionInfo = (properties: GetType().GetProperties(), fields: GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
            return reflectionInfo;
        }

        public override void SetDefaultListOrder() {
            // Both branches sort by the same five columns in the same order. When
            // ShowMostRecentDateFirst is set, each column is followed by an extra number for
            // SetOrder: 48684 for CommitteeId and 48683 for the other four.
            if (context.global.ShowMostRecentDateFirst) {
                SetOrder(CommitteeId, 48684, PeriodStartDate, 48683, PeriodEndDate, 48683, AmendmentNumber, 48683, DisclosureReportId, 48683);
            }
            else {
                SetOrder(CommitteeId, PeriodStartDate, PeriodEndDate, AmendmentNumber, DisclosureReportId);
            }
        }

        public override void SetDefaultOrder() {
            // Same column sequence as the list order without the extra arguments. It ends with the
            // identity key DisclosureReportId as the final tiebreaker.
            SetOrder(CommitteeId, PeriodStartDate, PeriodEndDate, AmendmentNumber, DisclosureReportId);
        }

        /// <summary>
        /// Method that defines all elements of this DataTableObj.
        /// </summary>
        public override void SetTableInfo() {
            // TB047249 also appears literally in the AmendmentCount subquery and the self foreign
            // key, so changing the table name means changing those strings too.
            TableName = "TB047249";
            TableId = 47249;
            // JoinOuter_DisclosureReport gives its joined copy TB047597 instead, so the two copies
            // of this table carry different names within one query.
            TableNameAs = "TB047596";
            ViewName = "viewDisclosureReport";
            SymbolicName = "DisclosureReport";
            DisplayName = "Disclosure Report";
            TriggersSupplied = true;
            // Two application modes are added. Both are numbers with no name in this class.
            ApplicationModes.AddIfNeeded(43957);
            ApplicationModes.AddIfNeeded(44182);
            //
            // all base class information has been assigned, so perform the final steps of initialization
            //
            SqlInitialize();
        }
        #endregion
        #region Joins
        /// <summary>
        /// Method inserted by AutoUpdate to define and perform a table join.
        /// </summary>
        [AutoUpdate]
        [JoinInner]
        [JoinLinkage(nameof(CommitteeId), nameof(TrlCore_SqlTable_Committee.CommitteeId))]
        [JoinTableReference(nameof(sqlcommittee))]
        [JoinIdentity("DiscReport_Committee")]
        public TrlCore_SqlTable_Committee Join_Committee() {
            // The join field doubles as the "already joined" marker. A second call on the same
            // instance throws instead of registering the same join twice.
            if (sqlcommittee != null) {
                throw new ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_DisclosureReport.CS", nameof(Join_Committee), 645); 
            }
            // The new table shares this object's context. base.Join receives a join id, the new
            // table and the two linked columns, CommitteeId on each side, and the joined table is
            // returned to the caller.
            sqlcommittee = new TrlCore_SqlTable_Committee(context);
            base.Join(47600, sqlcommittee, CommitteeId, sqlcommittee.CommitteeId);
            return sqlcommittee;
        }
        /// <summary>
        /// Method inserted by AutoUpdate to define and perform a table join.
        /// </summary>
        [AutoUpdate]
        [JoinInner]
        [JoinLinkage(nameof(ElectionId), nameof(TrlCore_SqlTable_Election.ElectionId))]
        [JoinTableReference(nameof(sqlelection))]
        [JoinIdentity("DiscReport_Election")]
        public TrlCore_SqlTable_Election Join_Election() {
            // Same guard as Join_Committee. This is an inner join on ElectionId, which does not
            // allow null.
            if (sqlelection != null) {
                throw new ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_DisclosureReport.CS", nameof(Join_Election), 662); 
            }
            sqlelection = new TrlCore_SqlTable_Election(context);
            // Links this table's ElectionId to the election table's ElectionId under join id
            // 47598.
            base.Join(47598, sqlelection, ElectionId, sqlelection.ElectionId);
            return sqlelection;
        }
        /// <summary>
        /// Method inserted by AutoUpdate to define and perform a table join.
        /// </summary>
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage(nameof(OriginalDisclosureReportId), nameof(DisclosureReportId))]
        [JoinTableReference(nameof(sqldisclosurereport))]
        [JoinIdentity("DiscReport_DiscReport")]
        [JoinTableNameAs("DisclosureReport_Original")]
        public TrlCore_SqlTable_DisclosureReport JoinOuter_DisclosureReport() {
            // A self join to the original report. It is an outer join because
            // OriginalDisclosureReportId may be null, and such rows have no matching original.
            if (sqldisclosurereport != null) {
                throw new ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_DisclosureReport.CS", nameof(JoinOuter_DisclosureReport), 680); 
            }
            sqldisclosurereport = new TrlCore_SqlTable_DisclosureReport(context);
            // Set before the join is registered, so the joined copy already carries a name
            // different from this table's TB047596.
            sqldisclosurereport.TableNameAs = "TB047597";
            base.JoinOuter(47599, sqldisclosurereport, OriginalDisclosureReportId, sqldisclosurereport.DisclosureReportId);
            return sqldisclosurereport;
        }
        /// <summary>
        /// Method inserted by AutoUpdate to define and perform a table join.
        /// </summary>
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage(nameof(ReportTypeId), nameof(TrlCore_SqlTable_DisclosureReportType.DisclosureReportTypeId))]
        [JoinTableReference(nameof(sqldisclosurereporttype))]
        [JoinIdentity("DiscReport_DiscReportType")]
        public TrlCore_SqlTable_DisclosureReportType JoinOuter_DisclosureReportType() {
            // Outer join because ReportTypeId allows null. Rows without a type keep their place
            // with no type columns matched.
            if (sqldisclosurereporttype != null) {
                throw new ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_DisclosureReport.CS", nameof(JoinOuter_DisclosureReportType), 698); 
            }
            sqldisclosurereporttype = new TrlCore_SqlTable_DisclosureReportType(context);
            // Links ReportTypeId to a column with a different name on the other side,
            // DisclosureReportTypeId, under join id 47664.
            base.JoinOuter(47664, sqldisclosurereporttype, ReportTypeId, sqldisclosurereporttype.DisclosureReportTypeId);
            return sqldisclosurereporttype;
        }
        #endregion
    }
}
