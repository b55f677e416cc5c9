/*
 * Wraps the metric period group table: each column gets a typed descriptor, a foreign key links
 * each row to a metric header, and helpers select or delete all rows for one header. The
 * Description column is virtual and is rebuilt row by row. UpdateVirtualColumns loads each row
 * into the descriptors, builds its text, then writes the row back. The text comes from the Single
 * branch (a fixed date-filter label) or the Group branch (a period layout plus a year range). The
 * year range is either counted back from the current year or read from the stored YearBase and
 * YearLimit values.
 */
namespace ExtCore
{
    #region using directives
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Reflection;
    using System.ComponentModel;
    #endregion

    [Copyright("Copyright (c) Contoso Outreach, Inc.  All rights reserved.")]
    [AutoUpdate]											// Requires ExtCore update  UpdateFactorySingleTable
    [SqlTable]												// Requires ExtCore update.  UpdateFactorySingleTable to generate, but may be manually generated

    public class ExtCore_SqlTable_MetricPeriodGroup : ExtCore_SqlTable
    {
        /// <summary>
        /// One static data object serves every instance of this class; the StaticData override
        /// returns it.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        /// <summary>
        /// A single static list, shared by every instance, is handed to the base class through
        /// _TableReferenceList.
        /// </summary>
        private static readonly List<ExtCore_SqlTableReference> __TableReferenceList =
                                                                         new List<ExtCore_SqlTableReference>();
        protected override List<ExtCore_SqlTableReference> _TableReferenceList { get { return __TableReferenceList; } }

        public int NextMetricPeriodGroupId = 1;

        /// <summary>
        /// Each constructor passes its arguments unchanged to the matching base constructor;
        /// nothing is done here beyond that.
        /// </summary>
        public ExtCore_SqlTable_MetricPeriodGroup(ExtCore_Context context) : base(context)
        {
        }
        public ExtCore_SqlTable_MetricPeriodGroup(ExtCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }
        public ExtCore_SqlTable_MetricPeriodGroup(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }
        public ExtCore_SqlTable_MetricPeriodGroup(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }

        #region Descriptors

        /// <summary>
        /// Hides the inherited context with a public getter that returns the same base value. The
        /// description builders read context.global and pass context to ExtCore_DateTime through
        /// it.
        /// </summary>
        public new ExtCore_Context context { get { return base.context; } }
        /// <summary>
        /// These backing fields stay null until the matching property is first read; the properties
        /// below create them.
        /// </summary>
        protected ExtCore_DescBool _AbsoluteDates, _Descending, _FiscalYear, _IncludeCurrentYear, _IncludeLastYears;
        protected ExtCore_DescDateTime _DateBase, _DateLimit;
        protected ExtCore_DescInteger _GroupType, _MetricHeaderId, _MetricPeriodGroupId, _NumberLastYears;
        protected ExtCore_DescInteger _Sequence, _SingleType, _Type, _YearBase, _YearLimit;
        protected ExtCore_DescString _Description, _HeadingFormat;
        /// <summary>
        /// Each _ID_ constant pairs with a _CL_ label built as "CL" plus the ID padded to six
        /// digits, so 52647 gives "CL052647". Keep the pairs in step when adding a column.
        /// </summary>
        public const int _ID_AbsoluteDates = 52647, _ID_DateBase = 52640, _ID_DateLimit = 52646, _ID_Descending = 52667, _ID_Description = 52675;
        public const int _ID_FiscalYear = 53362, _ID_GroupType = 52668, _ID_HeadingFormat = 53363, _ID_IncludeCurrentYear = 56438, _ID_IncludeLastYears = 56439;
        public const int _ID_MetricHeaderId = 52663, _ID_MetricPeriodGroupId = 52664, _ID_NumberLastYears = 56437;
        public const int _ID_Sequence = 52641, _ID_SingleType = 52648, _ID_Type = 52649, _ID_YearBase = 52659, _ID_YearLimit = 52660;
        public const string _CL_AbsoluteDates = "CL052647", _CL_DateBase = "CL052640", _CL_DateLimit = "CL052646", _CL_Descending = "CL052667", _CL_Description = "CL052675";
        public const string _CL_FiscalYear = "CL053362", _CL_GroupType = "CL052668", _CL_HeadingFormat = "CL053363", _CL_IncludeCurrentYear = "CL056438", _CL_IncludeLastYears = "CL056439";
        public const string _CL_MetricHeaderId = "CL052663", _CL_MetricPeriodGroupId = "CL052664", _CL_NumberLastYears = "CL056437";
        public const string _CL_Sequence = "CL052641", _CL_SingleType = "CL052648", _CL_Type = "CL052649", _CL_YearBase = "CL052659", _CL_YearLimit = "CL052660";
        /// <summary>
        /// PeriodType has an ID and label but no descriptor property or backing field in this
        /// class.
        /// </summary>
        public const string _CL_PeriodType = "CL052642"; public const int _ID_PeriodType = 52642;

        #region Descriptor Properties
        /// <summary>
        /// Every descriptor property follows one lazy pattern: on first read it calls the matching
        /// Create method with the ID, column label and name, caches the result, and returns the
        /// same instance on later reads.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescBool AbsoluteDates { get {
                if (_AbsoluteDates == null) { _AbsoluteDates = CreateDescBool(_ID_AbsoluteDates, _CL_AbsoluteDates, "AbsoluteDates"); } return _AbsoluteDates; } }
        [ColumnDescriptor]
        public ExtCore_DescBool Descending { get {
                if (_Descending == null) { _Descending = CreateDescBool(_ID_Descending, _CL_Descending, "Descending"); } return _Descending; } }
        [ColumnDescriptor]
        public ExtCore_DescBool FiscalYear { get {
                if (_FiscalYear == null) { _FiscalYear = CreateDescBool(_ID_FiscalYear, _CL_FiscalYear, "FiscalYear"); } return _FiscalYear; } }
        [ColumnDescriptor]
        public ExtCore_DescBool IncludeCurrentYear { get {
                if (_IncludeCurrentYear == null) { _IncludeCurrentYear = CreateDescBool(_ID_IncludeCurrentYear, _CL_IncludeCurrentYear, "IncludeCurrentYear"); } return _IncludeCurrentYear; } }
        [ColumnDescriptor]
        public ExtCore_DescBool IncludeLastYears { get {
                if (_IncludeLastYears == null) { _IncludeLastYears = CreateDescBool(_ID_IncludeLastYears, _CL_IncludeLastYears, "IncludeLastYears"); } return _IncludeLastYears; } }
        [ColumnDescriptor]
        public ExtCore_DescDateTime DateBase { get {
                if (_DateBase == null) { _DateBase = CreateDescDateTime(_ID_DateBase, _CL_DateBase, "DateBase"); } return _DateBase; } }
        [ColumnDescriptor]
        public ExtCore_DescDateTime DateLimit { get {
                if (_DateLimit == null) { _DateLimit = CreateDescDateTime(_ID_DateLimit, _CL_DateLimit, "DateLimit"); } return _DateLimit; } }
        [ColumnDescriptor]
        public ExtCore_DescInteger GroupType { get {
                if (_GroupType == null) { _GroupType = CreateDescInteger(_ID_GroupType, _CL_GroupType, "GroupType"); } return _GroupType; } }
        [ColumnDescriptor]
        public ExtCore_DescInteger MetricHeaderId { get {
                if (_MetricHeaderId == null) { _MetricHeaderId = CreateDescInteger(_ID_MetricHeaderId, _CL_MetricHeaderId, "MetricHeaderId"); } return _MetricHeaderId; } }
        /// <summary>
        /// The identity key uses CreateDescInteger_Identity instead of CreateDescInteger;
        /// SetTableInfo sets its SeedValue to 10000.
        /// </summary>
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger MetricPeriodGroupId { get {
                if (_MetricPeriodGroupId == null) { _MetricPeriodGroupId = CreateDescInteger_Identity(_ID_MetricPeriodGroupId, _CL_MetricPeriodGroupId, "MetricPeriodGroupId"); } return _MetricPeriodGroupId; } }
        [ColumnDescriptor]
        public ExtCore_DescInteger NumberLastYears { get {
                if (_NumberLastYears == null) { _NumberLastYears = CreateDescInteger(_ID_NumberLastYears, _CL_NumberLastYears, "NumberLastYears"); } return _NumberLastYears; } }
        [ColumnDescriptor]
        public ExtCore_DescInteger Sequence { get {
                if (_Sequence == null) { _Sequence = CreateDescInteger(_ID_Sequence, _CL_Sequence, "Sequence"); } return _Sequence; } }
        [ColumnDescriptor]
        public ExtCore_DescInteger SingleType { get {
                if (_SingleType == null) { _SingleType = CreateDescInteger(_ID_SingleType, _CL_SingleType, "SingleType"); } return _SingleType; } }
        [ColumnDescriptor]
        public ExtCore_DescInteger Type { get {
                if (_Type == null) { _Type = CreateDescInteger(_ID_Type, _CL_Type, "Type"); } return _Type; } }
        [ColumnDescriptor]
        public ExtCore_DescInteger YearBase { get {
                if (_YearBase == null) { _YearBase = CreateDescInteger(_ID_YearBase, _CL_YearBase, "YearBase"); } return _YearBase; } }
        [ColumnDescriptor]
        public ExtCore_DescInteger YearLimit { get {
                if (_YearLimit == null) { _YearLimit = CreateDescInteger(_ID_YearLimit, _CL_YearLimit, "YearLimit"); } return _YearLimit; } }
        /// <summary>
        /// Description is marked as a virtual column and given a Derivation. Its Text is only
        /// filled per row by UpdateVirtualColumns_Detail_Description, with a maximum length of 255.
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescString Description { get {
                if (_Description == null) { _Description = CreateDescString(_ID_Description, _CL_Description, "Description", 255); _Description.Derivation = "''"; } return _Description; } }
        /// <summary>
        /// HeadingFormat is a stored string column with the same 255 length as Description.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString HeadingFormat { get {
                if (_HeadingFormat == null) { _HeadingFormat = CreateDescString(_ID_HeadingFormat, _CL_HeadingFormat, "HeadingFormat", 255); } return _HeadingFormat; } }
        #endregion
        #endregion

        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

        #region Initialization methods
        /// <summary>
        /// Left empty because each descriptor is created on demand by its property getter.
        /// </summary>
        public override void CreateDescriptors()
        {

        }
        /// <summary>
        /// Reading MetricHeaderId here creates that descriptor if needed, then registers it as a
        /// foreign key to the MetricHeader table.
        /// </summary>
        public override void DefineConstraints()
        {
            DefineConstraint_Foreign(MetricHeaderId, ExtCore_TableNames.MetricHeader, "CL049984");
        }

        #endregion

        #region Sql methods
        /// <summary>
        /// Deletes every row whose MetricHeaderId equals the given value. The AltWhere filter must
        /// be set before SqlDelete runs on the supplied connection, or the delete would not be
        /// limited to that header.
        /// </summary>
        public void DeleteRowsForHeader(ExtCore_SqlConn sqlconn, int intMetricHeaderId)
        {
            AltWhere(MetricHeaderId, "=", intMetricHeaderId);
            SqlDelete(sqlconn);
        }
        #endregion
        #region General methods
        [AutoUpdate]												// Requires ExtCore update  UpdateFactorySingleTable

        protected override ValueTuple<PropertyInfo[], FieldInfo[]> GetReflectionInfo()
        {
            // Uses GetType() rather than this class's static type, so a subclass's own properties
            // and fields are included. Fields cover public and non-public instance members, which
            // reaches the protected descriptor backing fields declared here.
            return new ValueTuple<PropertyInfo[], FieldInfo[]>(GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
        }
        /// <summary>
        /// Returns (start, end) years, both inclusive as the descriptions print them. With
        /// IncludeLastYears set, the range is relative to the local clock. For example, if the
        /// current year is 2024 and NumberLastYears is 3, the range is 2021 to 2023, or 2021 to
        /// 2024 when IncludeCurrentYear is also set. Otherwise the stored YearBase and YearLimit
        /// are returned as they are. The result can change between calls that straddle a new year.
        /// </summary>
        public ValueTuple<int, int> GetYearRange()
        {
            int intStart, intEnd;

            if (IncludeLastYears.Data)
            {
                intStart = DateTime.Now.Year - NumberLastYears.Data;
                intEnd = DateTime.Now.Year - 1;
                if (IncludeCurrentYear.Data) intEnd++;
            }
            else
            {
                intStart = YearBase.Data;
                intEnd = YearLimit.Data;
            }
            return new ValueTuple<int, int>(intStart, intEnd);

        }
        [AutoUpdate]												// Requires ExtCore update  UpdateFactorySingleTable
        public override void RegisterRelatedTables()
        {
        }
        [AutoUpdate]												// Requires ExtCore update  UpdateFactorySingleTable
        public override void RegisterTableReferences()
        {
        }
        [AutoUpdate]												// Requires ExtCore update  UpdateFactorySingleTable
        public override void RegisterViewModels()
        {
        }
        /// <summary>
        /// Filters on MetricHeaderId against the given parameter and orders by the Sequence column.
        /// It then has SetSqlSelect build the statement and returns the text left in strSql. The
        /// Where call must come before SetSqlSelect so the filter is part of that text.
        /// </summary>
        public string SelectRowsForHeader(ExtCore_SqlParm sqlparmAggregateHeaderId)
        {

            Where(MetricHeaderId, "=", sqlparmAggregateHeaderId);
            strOrder = _CL_Sequence;
            SetSqlSelect();
            return strSql;
        }
        /// <summary>
        /// Sets the table name, id, view, names, identity seed and trigger flag first.
        /// SqlInitialize runs last, so anything it reads from these is already assigned.
        /// </summary>
        public override void SetTableInfo()
        {
            TableName = ExtCore_TableNames.MetricPeriodGroup;
            TableId = 52639;
            ViewName = "viewMetricPeriodGroup";
            SymbolicName = "MetricPeriodGroup";
            DisplayName = "Metric Period Group";
            SeedValue = 10000;
            TriggersSupplied = true;
            SqlInitialize();
        }
        /// <summary>
        /// For each row in dtable, GetData(i) loads the row into the descriptors before the
        /// description is built, and SetData writes it back. Without GetData, every row would get
        /// the text of whatever row was loaded last. If a row's Type is neither Single nor Group,
        /// the call throws, leaving earlier rows already updated and later ones untouched.
        /// </summary>
        public override void UpdateVirtualColumns()
        {
            for (int i = 0; i < dtable.Rows.Count; i++)
            {
                GetData(i);
                UpdateVirtualColumns_Detail_Description();
                SetData();
            }
        }
        /// <summary>
        /// Uses Type to pick which builder produces the text, then stores it in Description.Text
        /// for the currently loaded row.
        /// </summary>
        public void UpdateVirtualColumns_Detail_Description()
        {

            string strText = "";
            switch ((ExtCore_Enum_PeriodSpecType)Type.Data)
            {
                case ExtCore_Enum_PeriodSpecType.Single:
                    strText = UpdateVirtualColumns_Detail_Description_Single();
                    break;
                case ExtCore_Enum_PeriodSpecType.Group:
                    strText = UpdateVirtualColumns_Detail_Description_Group();
                    break;
                default:
                    // Any other Type value raises ExtCore_Exception, which stops the row loop in
                    // UpdateVirtualColumns.
                    throw new ExtCore_Exception();
            }
            Description.Text = strText;
        }
        /// <summary>
        /// Builds the group description from GroupType, FiscalYear, Descending and the year range.
        /// Fields must already hold the current row, as UpdateVirtualColumns arranges.
        /// </summary>
        public string UpdateVirtualColumns_Detail_Description_Group()
        {
            string strText;
            int intYearBegin, intYearEnd;
            int intMonthBegin = 0, intMonthEnd = 0;
            int intFiscalBegin, intFiscalEnd, intDefaultBegin, intDefaultEnd;
            // Descending reverses the display order. The deconstruction puts the range's start
            // into intYearEnd, so a range of 2021 to 2023 prints as "2023 to 2021". Non-fiscal
            // months run 12 to 1 and quarters run 4 to 1; without Descending they run 1 to 12 and
            // 1 to 4.
            if (Descending.Data)
            {
                (intYearEnd, intYearBegin) = GetYearRange();
                intFiscalBegin = 12;
                intFiscalEnd = 1;
                intDefaultBegin = 4;
                intDefaultEnd = 1;
            }
            else
            {
                (intYearBegin, intYearEnd) = GetYearRange();
                intFiscalBegin = 1;
                intFiscalEnd = 12;
                intDefaultBegin = 1;
                intDefaultEnd = 4;
            }

            // For a fiscal year, the months span from the configured start month to the month
            // before it. A start of 7 gives 7 to 6. These fiscal months are not affected by
            // Descending.
            if (FiscalYear.Data)
            {
                intMonthBegin = context.global.FiscalStartMonth;
                intMonthEnd = intMonthBegin - 1;
            }
            switch ((ExtCore_Enum_Metric_GroupType)GroupType.Data)
            {
                // Months first, then years. For a non-fiscal, ascending group over 2021 to 2023,
                // this gives the abbreviations of months 1 and 12 joined by "  to ", then "; for
                // each month, 2021 to 2023".
                case ExtCore_Enum_Metric_GroupType.Months_Years:
                    strText = "";
                    if (FiscalYear.Data)
                    {
                        strText += "Fiscal: ";
                        strText += ExtCore_DateTime.GetMonthAbbreviation(context, intMonthBegin) + "  to " + ExtCore_DateTime.GetMonthAbbreviation(context, intMonthEnd);
                    }
                    else
                    {
                        strText += ExtCore_DateTime.GetMonthAbbreviation(context, intFiscalBegin) + "  to " + ExtCore_DateTime.GetMonthAbbreviation(context, intFiscalEnd);
                    }
                    strText += "; for each month, "
                                         + intYearBegin.ToString() + " to " + intYearEnd.ToString();
                    break;
                // Quarters always come from intDefaultBegin and intDefaultEnd, which follow
                // Descending. FiscalYear only adds the "Fiscal: " prefix here; the quarter numbers
                // do not shift.
                case ExtCore_Enum_Metric_GroupType.Quarters_Years:
                    strText = "";
                    if (FiscalYear.Data)
                    {
                        strText += "Fiscal: ";
                    }

                    strText += ExtCore_DateTime.GetQuarterAbbreviation(context, intDefaultBegin) + "  to " + ExtCore_DateTime.GetQuarterAbbreviation(context, intDefaultEnd);
                    strText += "; for each quarter, "
                                         + intYearBegin.ToString() + " to " + intYearEnd.ToString();
                    break;
                // Only the year range is shown, with an optional "Fiscal: " prefix.
                case ExtCore_Enum_Metric_GroupType.Years:
                    strText = "";
                    if (FiscalYear.Data)
                    {
                        strText += "Fiscal: ";
                    }
                    strText += intYearBegin.ToString() + " to " + intYearEnd.ToString() ;
                    break;
                // Years come first, then the month span after "; ". This case joins the months
                // with a single-spaced " to ", unlike Months_Years.
                case ExtCore_Enum_Metric_GroupType.Years_Months:
                    strText = "";
                    if (FiscalYear.Data)
                    {
                        strText += "Fiscal: ";
                    }
                    strText += intYearBegin.ToString() + " to " + intYearEnd.ToString();

                    if (FiscalYear.Data)
                    {
                        strText += "; " + ExtCore_DateTime.GetMonthAbbreviation(context, intMonthBegin) + " to " + ExtCore_DateTime.GetMonthAbbreviation(context, intMonthEnd);
                    }
                    else
                    {
                        strText += "; " + ExtCore_DateTime.GetMonthAbbreviation(context, intFiscalBegin) + " to " + ExtCore_DateTime.GetMonthAbbreviation(context, intFiscalEnd);
                    }
                    break;
                // Years first, then the two quarter abbreviations joined by a colon after ", ". As
                // with Quarters_Years, the quarters do not depend on FiscalYear.
                case ExtCore_Enum_Metric_GroupType.Years_Quarters:
                    strText = "";
                    if (FiscalYear.Data)
                    {
                        strText += "Fiscal: ";
                    }
                    strText += intYearBegin.ToString() + " to " + intYearEnd.ToString();

                    strText += ", " + ExtCore_DateTime.GetQuarterAbbreviation(context, intDefaultBegin) + ":" + ExtCore_DateTime.GetQuarterAbbreviation(context, intDefaultEnd);
                    break;
                // Prints "YTD" followed by the year range, with the "Fiscal: " prefix when
                // FiscalYear is set.
                case ExtCore_Enum_Metric_GroupType.YTDs:
                    strText = "";
                    if (FiscalYear.Data)
                    {
                        strText += "Fiscal: ";
                    }
                    strText += "YTD " + intYearBegin.ToString() + " to " + intYearEnd.ToString();
                    break;
                // Unlike the Type switch in the caller, an unknown GroupType does not throw. It
                // returns text with the debug source location, so the row still gets a
                // description.
                default:
                    strText = "Missing code - " + ExtCore_Debug.GetSourceLoc();
                    break;
            }
            return strText;
        }
        /// <summary>
        /// Turns the stored SingleType value into a fixed English label. Only the Custom case reads
        /// other columns.
        /// </summary>
        public string UpdateVirtualColumns_Detail_Description_Single()
        {
            string strText;

            switch ((ExtCore_Enum_DateFilter)SingleType.Data)
            {
                case ExtCore_Enum_DateFilter.Last10Days:
                    strText = "Last 10 days";
                    break;
                case ExtCore_Enum_DateFilter.Last30Days:
                    strText = "Last 30 days";
                    break;
                case ExtCore_Enum_DateFilter.Last365Days:
                    strText = "Last 365 days";
                    break;
                case ExtCore_Enum_DateFilter.Last60Days:
                    strText = "Last 60 days";
                    break;
                case ExtCore_Enum_DateFilter.Last90Days:
                    strText = "Last 90 days";
                    break;
                case ExtCore_Enum_DateFilter.LastMonth:
                    strText = "Last month";
                    break;
                case ExtCore_Enum_DateFilter.LastQuarter:
                    strText = "Last quarter";
                    break;
                case ExtCore_Enum_DateFilter.LastWeek:
                    strText = "Last week";
                    break;
                case ExtCore_Enum_DateFilter.LastYear:
                    strText = "Last year";
                    break;
                case ExtCore_Enum_DateFilter.Next10Days:
                    strText = "Next 10 days";
                    break;
                case ExtCore_Enum_DateFilter.Next30Days:
                    strText = "Next 30 days";
                    break;
                case ExtCore_Enum_DateFilter.Next365Days:
                    strText = "Next 365 days";
                    break;
                case ExtCore_Enum_DateFilter.Next60Days:
                    strText = "Next 60 days";
                    break;
                case ExtCore_Enum_DateFilter.Next90Days:
                    strText = "Next 90 days";
                    break;
                case ExtCore_Enum_DateFilter.NextMonth:
                    strText = "Next month";
                    break;
                case ExtCore_Enum_DateFilter.NextQuarter:
                    strText = "Next quarter";
                    break;
                case ExtCore_Enum_DateFilter.NextWeek:
                    strText = "Next week";
                    break;
                case ExtCore_Enum_DateFilter.NextYear:
                    strText = "Next year";
                    break;
                case ExtCore_Enum_DateFilter.ThisMonth:
                    strText = "This month";
                    break;
                case ExtCore_Enum_DateFilter.ThisMonthLastYear:
                    strText = "This month last year";
                    break;
                case ExtCore_Enum_DateFilter.ThisMonthTwoYearsAgo:
                    strText = "This month two years ago";
                    break;
                case ExtCore_Enum_DateFilter.ThisQuarter:
                    strText = "This quarter";
                    break;
                case ExtCore_Enum_DateFilter.ThisQuarterLastYear:
                    strText = "This quarter last year";
                    break;
                case ExtCore_Enum_DateFilter.ThisQuarterTwoYearsAgo:
                    strText = "This quarter two years ago";
                    break;
                case ExtCore_Enum_DateFilter.ThisWeek:
                    strText = "This week";
                    break;
                case ExtCore_Enum_DateFilter.ThisYear:
                    strText = "This year";
                    break;
                case ExtCore_Enum_DateFilter.Today:
                    strText = "Today";
                    break;
                case ExtCore_Enum_DateFilter.Tomorrow:
                    strText = "Tomorrow";
                    break;
                case ExtCore_Enum_DateFilter.TwoYearsAgo:
                    strText = "Two years ago";
                    break;
                case ExtCore_Enum_DateFilter.Yesterday:
                    strText = "Yesterday";
                    break;
                case ExtCore_Enum_DateFilter.YTD:
                    strText = "YTD";
                    break;
                case ExtCore_Enum_DateFilter.YTDLastYear:
                    strText = "YTD last year";
                    break;
                case ExtCore_Enum_DateFilter.YTDTwoYearsAgo:
                    strText = "YTD two years ago";
                    break;
                case ExtCore_Enum_DateFilter.Custom:
                    // Formats both dates as month/day/year. The "/" in a custom .NET format string
                    // is replaced by the current culture's date separator.
                    strText = DateBase.Data.ToString("MM/dd/yyyy") + " - " + DateLimit.Data.ToString("MM/dd/yyyy");
                    break;
                default:
                    // An unlisted filter value yields this fixed text instead of throwing, so
                    // UpdateVirtualColumns continues with the next row.
                    strText = "Missing code - 2";
                    break;

            }
            return strText;
        }
        #endregion


    }
}
