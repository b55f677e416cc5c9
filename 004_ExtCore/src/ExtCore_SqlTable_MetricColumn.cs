/*
 * Describes the metric-column table to the ExtCore SQL layer. Each column is a descriptor built on
 * first use from a numeric id and a "CL" label. Table-level overrides supply the table settings,
 * the constraints, the default order and an inner join to the metric header table. Callers set
 * conditions on descriptors such as MetricHeaderId and then run the base class's SQL operations;
 * DeleteRowsForHeader and SelectRowsForHeader wrap that for the per-header case. Descriptor
 * objects belong to each instance, while StaticData and the table reference list are static and
 * shared by every instance of this class.
 */
using System.Reflection;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text.Json;

namespace ExtCore
{
    [Copyright("Copyright (c) SybeTro Campaign Services, Inc.  All rights reserved.")]
    [AutoUpdate()]
    [SqlTable()]
    public class ExtCore_SqlTable_MetricColumn : ExtCore_SqlTable
    {
        /// <summary>
        /// Re-exposes the base class's context publicly under the same name. Join_MetricHeader
        /// passes this same context to the header table it creates.
        /// </summary>
        public ExtCore_Context context => base.context;       // the database

        /// <summary>
        /// Backing fields for the column descriptors. Each stays null until its property getter is
        /// first read, so code in this class should use the property rather than the field to make
        /// sure the descriptor exists.
        /// </summary>
        protected ExtCore_DescBool _ChartShowCurrencySymbol;
        protected ExtCore_DescBool _IsSummable;
        protected ExtCore_DescBool _SeparatorNeeded;
        protected ExtCore_DescBool _ShowDataLabel;
        protected ExtCore_DescBool _Visible;
        protected ExtCore_DescBool _VisibleInChart;
        protected ExtCore_DescInteger _AdditionalInstanceId;
        protected ExtCore_DescInteger _ChartDecimalPositions;
        protected ExtCore_DescInteger _ChartGroup;
        protected ExtCore_DescInteger _ColumnId;
        protected ExtCore_DescInteger _MetricColumnId;
        protected ExtCore_DescInteger _MetricHeaderId;
        protected ExtCore_DescInteger _MetricType;
        protected ExtCore_DescInteger _Sequence;
        protected ExtCore_DescInteger _WhereCommitteeId;
        protected ExtCore_DescInteger _WhereElectionId;
        protected ExtCore_DescInteger _WhereEmailCampaignId;
        protected ExtCore_DescInteger _WhereEmailDomainId;
        protected ExtCore_DescInteger _WhereEventId;
        protected ExtCore_DescInteger _WhereLicenseLengthSelection;
        protected ExtCore_DescInteger _WhereSnapshot;
        protected ExtCore_DescInteger _Width;
        protected ExtCore_DescString _DataLabelFormat_NeverUsed;
        protected ExtCore_DescString _Derivation;
        protected ExtCore_DescString _FormatString;
        protected ExtCore_DescString _Heading;
        protected ExtCore_DescString _WhereSQL;

        /// <summary>
        /// Numeric column ids, one per descriptor. Each getter passes its id with the matching
        /// label to a Create* factory, so a new column needs both an id and a label constant.
        /// </summary>
        public const int _ID_AdditionalInstanceId = 52789;
        public const int _ID_ChartDecimalPositions = 53361;
        public const int _ID_ChartGroup = 53119;
        public const int _ID_ChartShowCurrencySymbol = 53360;
        public const int _ID_ColumnId = 49987;
        public const int _ID_DataLabelFormat_NeverUsed = 53355;
        public const int _ID_Derivation = 52815;
        public const int _ID_FormatString = 49991;
        public const int _ID_Heading = 49992;
        public const int _ID_IsSummable = 50024;
        public const int _ID_MetricColumnId = 49989;
        public const int _ID_MetricHeaderId = 49990;
        public const int _ID_MetricType = 49988;
        public const int _ID_SeparatorNeeded = 50017;
        public const int _ID_Sequence = 49993;
        public const int _ID_ShowDataLabel = 53354;
        public const int _ID_Visible = 52680;
        public const int _ID_VisibleInChart = 53336;
        public const int _ID_WhereCommitteeId = 52684;
        public const int _ID_WhereElectionId = 52685;
        public const int _ID_WhereEmailCampaignId = 52686;
        public const int _ID_WhereEmailDomainId = 52687;
        public const int _ID_WhereEventId = 52688;
        public const int _ID_WhereLicenseLengthSelection = 52870;
        public const int _ID_WhereSnapshot = 52857;
        public const int _ID_WhereSQL = 52683;
        public const int _ID_Width = 49994;
        /// <summary>
        /// Each label is "CL" followed by the id padded to six digits, for example 49987 becomes
        /// "CL049987". SelectRowsForHeader assigns _CL_Sequence straight to strOrder, so these
        /// strings are also used as order text.
        /// </summary>
        public const string _CL_AdditionalInstanceId = "CL052789";
        public const string _CL_ChartDecimalPositions = "CL053361";
        public const string _CL_ChartGroup = "CL053119";
        public const string _CL_ChartShowCurrencySymbol = "CL053360";
        public const string _CL_ColumnId = "CL049987";
        public const string _CL_DataLabelFormat_NeverUsed = "CL053355";
        public const string _CL_Derivation = "CL052815";
        public const string _CL_FormatString = "CL049991";
        public const string _CL_Heading = "CL049992";
        public const string _CL_IsSummable = "CL050024";
        public const string _CL_MetricColumnId = "CL049989";
        public const string _CL_MetricHeaderId = "CL049990";
        public const string _CL_MetricType = "CL049988";
        public const string _CL_SeparatorNeeded = "CL050017";
        public const string _CL_Sequence = "CL049993";
        public const string _CL_ShowDataLabel = "CL053354";
        public const string _CL_Visible = "CL052680";
        public const string _CL_VisibleInChart = "CL053336";
        public const string _CL_WhereCommitteeId = "CL052684";
        public const string _CL_WhereElectionId = "CL052685";
        public const string _CL_WhereEmailCampaignId = "CL052686";
        public const string _CL_WhereEmailDomainId = "CL052687";
        public const string _CL_WhereEventId = "CL052688";
        public const string _CL_WhereLicenseLengthSelection = "CL052870";
        public const string _CL_WhereSnapshot = "CL052857";
        public const string _CL_WhereSQL = "CL052683";
        public const string _CL_Width = "CL049994";
        /// <summary>
        /// Returns the static object declared below, so all MetricColumn instances share one
        /// static-data object.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData => _StaticData ;

        /// <summary>
        /// Every column property follows the same pattern. On first read it calls the base factory
        /// with the id, the label and the property name, caches the result in the backing field and
        /// returns that same object on later reads.
        /// </summary>
        [ColumnDescriptor()]
        public ExtCore_DescBool ChartShowCurrencySymbol
        {
            get
            {
                if (_ChartShowCurrencySymbol == null)
                {
                    _ChartShowCurrencySymbol = CreateDescBool(_ID_ChartShowCurrencySymbol, _CL_ChartShowCurrencySymbol, "ChartShowCurrencySymbol");
                }
                return _ChartShowCurrencySymbol;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescBool IsSummable
        {
            get
            {
                if (_IsSummable == null)
                {
                    _IsSummable = CreateDescBool(_ID_IsSummable, _CL_IsSummable, "IsSummable");
                }
                return _IsSummable;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescBool SeparatorNeeded
        {
            get
            {
                if (_SeparatorNeeded == null)
                {
                    _SeparatorNeeded = CreateDescBool(_ID_SeparatorNeeded, _CL_SeparatorNeeded, "SeparatorNeeded");
                }
                return _SeparatorNeeded;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescBool ShowDataLabel
        {
            get
            {
                if (_ShowDataLabel == null)
                {
                    _ShowDataLabel = CreateDescBool(_ID_ShowDataLabel, _CL_ShowDataLabel, "ShowDataLabel");
                }
                return _ShowDataLabel;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescBool Visible
        {
            get
            {
                if (_Visible == null)
                {
                    _Visible = CreateDescBool(_ID_Visible, _CL_Visible, "Visible");
                }
                return _Visible;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescBool VisibleInChart
        {
            get
            {
                if (_VisibleInChart == null)
                {
                    _VisibleInChart = CreateDescBool(_ID_VisibleInChart, _CL_VisibleInChart, "VisibleInChart");
                }
                return _VisibleInChart;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescInteger AdditionalInstanceId
        {
            get
            {
                if (_AdditionalInstanceId == null)
                {
                    _AdditionalInstanceId = CreateDescInteger(_ID_AdditionalInstanceId, _CL_AdditionalInstanceId, "AdditionalInstanceId");
                }
                return _AdditionalInstanceId;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescInteger ChartDecimalPositions
        {
            get
            {
                if (_ChartDecimalPositions == null)
                {
                    _ChartDecimalPositions = CreateDescInteger(_ID_ChartDecimalPositions, _CL_ChartDecimalPositions, "ChartDecimalPositions");
                }
                return _ChartDecimalPositions;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescInteger ChartGroup
        {
            get
            {
                if (_ChartGroup == null)
                {
                    _ChartGroup = CreateDescInteger(_ID_ChartGroup, _CL_ChartGroup, "ChartGroup");
                }
                return _ChartGroup;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescInteger ColumnId
        {
            get
            {
                if (_ColumnId == null)
                {
                    _ColumnId = CreateDescInteger(_ID_ColumnId, _CL_ColumnId, "ColumnId");
                }
                return _ColumnId;
            }
        }

        /// <summary>
        /// MetricColumnId is the identity key: it carries IdentityKey and is built through
        /// CreateDescInteger_Identity instead of CreateDescInteger. SetDefaultOrder uses it as the
        /// last tie-breaker.
        /// </summary>
        [IdentityKey()]
        [ColumnDescriptor()]
        public ExtCore_DescInteger MetricColumnId
        {
            get
            {
                if (_MetricColumnId == null)
                {
                    _MetricColumnId = CreateDescInteger_Identity(_ID_MetricColumnId, _CL_MetricColumnId, "MetricColumnId");
                }
                return _MetricColumnId;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescInteger MetricHeaderId
        {
            get
            {
                if (_MetricHeaderId == null)
                {
                    _MetricHeaderId = CreateDescInteger(_ID_MetricHeaderId, _CL_MetricHeaderId, "MetricHeaderId");
                }
                return _MetricHeaderId;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescInteger MetricType
        {
            get
            {
                if (_MetricType == null)
                {
                    _MetricType = CreateDescInteger(_ID_MetricType, _CL_MetricType, "MetricType");
                }
                return _MetricType;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescInteger Sequence
        {
            get
            {
                if (_Sequence == null)
                {
                    _Sequence = CreateDescInteger(_ID_Sequence, _CL_Sequence, "Sequence");
                }
                return _Sequence;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescInteger WhereCommitteeId
        {
            get
            {
                if (_WhereCommitteeId == null)
                {
                    _WhereCommitteeId = CreateDescInteger(_ID_WhereCommitteeId, _CL_WhereCommitteeId, "WhereCommitteeId");
                }
                return _WhereCommitteeId;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescInteger WhereElectionId
        {
            get
            {
                if (_WhereElectionId == null)
                {
                    _WhereElectionId = CreateDescInteger(_ID_WhereElectionId, _CL_WhereElectionId, "WhereElectionId");
                }
                return _WhereElectionId;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescInteger WhereEmailCampaignId
        {
            get
            {
                if (_WhereEmailCampaignId == null)
                {
                    _WhereEmailCampaignId = CreateDescInteger(_ID_WhereEmailCampaignId, _CL_WhereEmailCampaignId, "WhereEmailCampaignId");
                }
                return _WhereEmailCampaignId;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescInteger WhereEmailDomainId
        {
            get
            {
                if (_WhereEmailDomainId == null)
                {
                    _WhereEmailDomainId = CreateDescInteger(_ID_WhereEmailDomainId, _CL_WhereEmailDomainId, "WhereEmailDomainId");
                }
                return _WhereEmailDomainId;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescInteger WhereEventId
        {
            get
            {
                if (_WhereEventId == null)
                {
                    _WhereEventId = CreateDescInteger(_ID_WhereEventId, _CL_WhereEventId, "WhereEventId");
                }
                return _WhereEventId;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescInteger WhereLicenseLengthSelection
        {
            get
            {
                if (_WhereLicenseLengthSelection == null)
                {
                    _WhereLicenseLengthSelection = CreateDescInteger(_ID_WhereLicenseLengthSelection,
                        _CL_WhereLicenseLengthSelection, "WhereLicenseLengthSelection");
                }
                return _WhereLicenseLengthSelection;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescInteger WhereSnapshot
        {
            get
            {
                if (_WhereSnapshot == null)
                {
                    _WhereSnapshot = CreateDescInteger(_ID_WhereSnapshot, _CL_WhereSnapshot, "WhereSnapshot");
                }
                return _WhereSnapshot;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescInteger Width
        {
            get
            {
                if (_Width == null)
                {
                    _Width = CreateDescInteger(_ID_Width, _CL_Width, "Width");
                }
                return _Width;
            }
        }

        /// <summary>
        /// Built like the other short string columns, with a length of 255, but its getter also
        /// sets SkipWhenCreatingSqlBuilder on the new descriptor.
        /// </summary>
        [ColumnDescriptor()]
        public ExtCore_DescString DataLabelFormat_NeverUsed
        {
            get
            {
                if (_DataLabelFormat_NeverUsed == null)
                {
                    _DataLabelFormat_NeverUsed = CreateDescString(_ID_DataLabelFormat_NeverUsed, _CL_DataLabelFormat_NeverUsed, "DataLabelFormat_NeverUsed", 255);
                    // The flag is set only when the descriptor is first created; later reads
                    // return the cached object with the flag already set.
                    _DataLabelFormat_NeverUsed.SkipWhenCreatingSqlBuilder = true;
                }
                return _DataLabelFormat_NeverUsed;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString Derivation
        {
            get
            {
                if (_Derivation == null)
                {
                    // Derivation and WhereSQL are declared with a length of 64000, while the other
                    // string columns in this class use 255.
                    _Derivation = CreateDescString(_ID_Derivation, _CL_Derivation, "Derivation", 64000);
                }
                return _Derivation;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString FormatString
        {
            get
            {
                if (_FormatString == null)
                {
                    _FormatString = CreateDescString(_ID_FormatString, _CL_FormatString, "FormatString", 255);
                }
                return _FormatString;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString Heading
        {
            get
            {
                if (_Heading == null)
                {
                    _Heading = CreateDescString(_ID_Heading, _CL_Heading, "Heading", 255);
                }
                return _Heading;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString WhereSQL
        {
            get
            {
                if (_WhereSQL == null)
                {
                    _WhereSQL = CreateDescString(_ID_WhereSQL, _CL_WhereSQL, "WhereSQL", 64000);
                }
                return _WhereSQL;
            }
        }
        /// <summary>
        /// Static, so one object is shared by every instance of this class; StaticData above
        /// returns it.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        /// <summary>
        /// Also static and shared. Nothing in this class adds to it, and RegisterTableReferences
        /// below is empty.
        /// </summary>
        private static readonly List<ExtCore_SqlTableReference> __TableReferenceList = new List<ExtCore_SqlTableReference>();
        protected override List<ExtCore_SqlTableReference> _TableReferenceList => __TableReferenceList;
        #region "Constructors"

        /// <summary>
        /// The four constructors only forward to the matching base constructor; this class does
        /// nothing further with flgSelect or sqldatabase.
        /// </summary>
        public ExtCore_SqlTable_MetricColumn(ExtCore_Context context) : base(context)
        {
        }

        public ExtCore_SqlTable_MetricColumn(ExtCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }

        public ExtCore_SqlTable_MetricColumn(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
        {
        }

        public ExtCore_SqlTable_MetricColumn(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase,
            bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }
        #endregion

        #region "Public Methods"
        /// <summary>
        /// Correct is overridden with an empty body, so this table adds no correction step of its
        /// own.
        /// </summary>
        public override void Correct(ExtCore_SqlConn sqlconn)
        {
        }

        /// <summary>
        /// Left empty; descriptors here are created by the property getters when first read.
        /// </summary>
        public override void CreateDescriptors()
        {
        }

        /// <summary>
        /// Rows are unique on the triple of header, column and additional instance. The same
        /// ColumnId can appear twice under one header only with different AdditionalInstanceId
        /// values: (5, 12, 0) and (5, 12, 1) may coexist, but a second (5, 12, 0) may not.
        /// MetricHeaderId must also match a MetricHeader row, referenced by label "CL049984".
        /// </summary>
        public override void DefineConstraints()
        {
            DefineConstraint_Unique(MetricHeaderId, ColumnId, AdditionalInstanceId);
            DefineConstraint_Foreign(MetricHeaderId, ExtCore_TableNames.MetricHeader, "CL049984");
        }
        public void DeleteRowsForHeader(ExtCore_SqlConn sqlconn, int intMetricHeaderId)
        // delete MetricColumn rows associated with the MetricHeaderId
        {
            // The condition is set with AltWhere, and SqlDelete then runs on sqlconn against it. A
            // header with no columns matches no rows.
            AltWhere(MetricHeaderId, "=", intMetricHeaderId);
            SqlDelete(sqlconn);
        }

        /// <summary>
        /// Returns all public properties and all public and non-public instance fields of the
        /// runtime type, so both descriptor properties and their protected backing fields are
        /// included. GetType() is used rather than typeof, so a subclass's members are returned as
        /// well.
        /// </summary>
        [AutoUpdate()]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
        }
        #endregion
        /// <summary>
        /// Links this table to MetricHeader on MetricHeaderId, with an inner join per the
        /// attribute. It returns the header table so the caller can add conditions on it or read
        /// its columns.
        /// </summary>
        [JoinInner()]
        [JoinLinkage("MetricHeaderId", "MetricHeaderId")]
        [JoinTableReference("sqlmetricheader")]
        [JoinIdentity("AggregateDetail_AggregateHeader")]
        public ExtCore_SqlTable_MetricHeader Join_MetricHeader()
        {
            // A second call on the same instance throws, because sqlmetricheader is already set
            // and the join would otherwise be added twice.
            if (sqlmetricheader != null)
            {
                throw new ExtCore_Exception("redundant join request");
            }

            sqlmetricheader = new ExtCore_SqlTable_MetricHeader(context);
            // 49995 is passed as the join's id, with the two MetricHeaderId descriptors as the
            // linked columns.
            Join(49995, sqlmetricheader, MetricHeaderId, sqlmetricheader.MetricHeaderId);
            return sqlmetricheader;
        }
        /// <summary>
        /// The three Register overrides are empty, so this table registers no related tables, table
        /// references or view models.
        /// </summary>
        [AutoUpdate()]
        public override void RegisterRelatedTables()
        {
        }

        [AutoUpdate()]
        public override void RegisterTableReferences()
        {
        }

        [AutoUpdate()]
        public override void RegisterViewModels()
        {
        }

        /// <summary>
        /// Builds, but does not run, a SELECT for one header's columns. The filter compares
        /// MetricHeaderId with the passed SQL parameter, and the generated text is read back from
        /// strSql.
        /// </summary>
        public string SelectRowsForHeader(ExtCore_SqlParm sqlparmAggregateHeaderId)
        {
            Where(MetricHeaderId, "=", sqlparmAggregateHeaderId);
            // Sets the order to the Sequence label alone, which is narrower than the three keys in
            // SetDefaultOrder. Rows come back by Sequence 1, 2, 3 with no MetricColumnId
            // tie-breaker.
            strOrder = _CL_Sequence;
            // Called after both the condition and strOrder are set, and strSql is returned right
            // after it.
            SetSqlSelect();
            return strSql;
        }

        /// <summary>
        /// Orders by header first, then Sequence within a header, then by identity to break ties.
        /// For example, two columns that both have Sequence 3 are ordered by MetricColumnId.
        /// </summary>
        public override void SetDefaultOrder()
        {
            SetOrder(MetricHeaderId, Sequence, MetricColumnId);
        }

        /// <summary>
        /// All table properties, including SeedValue 10000 and TriggersSupplied, are assigned
        /// first, and SqlInitialize is called last.
        /// </summary>
        public override void SetTableInfo()
        {
            TableName = ExtCore_TableNames.MetricColumn;
            TableId = 49980;
            ViewName = "viewMetricColumn";
            SymbolicName = "MetricColumn";
            DisplayName = "Metric Column";
            SeedValue = 10000;
            TriggersSupplied = true;
            SqlInitialize();
        }

        /// <summary>
        /// Holds the joined header table. It is null until Join_MetricHeader runs, and once it is
        /// non-null a second join is refused.
        /// </summary>
        public ExtCore_SqlTable_MetricHeader sqlmetricheader;
    }
}
