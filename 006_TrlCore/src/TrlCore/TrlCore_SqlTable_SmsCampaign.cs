/*
 * Maps one SQL table to lazily built column descriptors, each keyed by a numeric id and a matching
 * column code, and sets up that table's name, view, foreign keys, joins to three related tables
 * and default ordering. Every descriptor getter builds its object on first access and caches it in
 * a protected field, so settings such as NullAllowed or the display format are applied only once.
 * Two counts are virtual: their values come from SQL subqueries built by the GetDerivation
 * methods, which run against another table keyed by this row's SmsCampaignId. The three join
 * methods each fill a public table field and refuse a second call, and JoinSearchTables calls all
 * three in turn. SetTableInfo ends by calling SqlInitialize, and a lookup by campaign name sets an
 * alternate where clause before reading.
 */
using ExtCore;
using System;
using System.Reflection;

namespace TrlCore
{
    [SqlTable]

    [AutoUpdate]
    public class TrlCore_SqlTable_SmsCampaign : TrlCore_SqlTable
    {
        /// <summary>
        /// Backing fields stay null until the matching property getter first runs; code in this
        /// class reads descriptors through the properties so that they exist before use.
        /// </summary>
        protected ExtCore_DescBool _ListBuildStarted_notused;
        protected ExtCore_DescBool _ListBuilt;
        protected ExtCore_DescBool _TestRun;

        protected ExtCore_DescDateTime _DateCreated;
        protected ExtCore_DescDateTime _DateScheduled;
        protected ExtCore_DescDateTime _DateSubmissionCompleted;
        protected ExtCore_DescDateTime _DateSubmissionStarted;

        protected ExtCore_DescInteger _CampaignId;
        protected ExtCore_DescInteger _CampaignStatusId;
        protected ExtCore_DescInteger _CommitteeId;
        protected ExtCore_DescInteger _CreateVoterId;
        protected ExtCore_DescInteger _CreditsReserved;
        protected ExtCore_DescInteger _FavoriteSearchId;
        protected ExtCore_DescInteger _ProductionSmsCampaignId;
        protected ExtCore_DescInteger _RecipientCount;
        protected ExtCore_DescInteger _SentCount;
        protected ExtCore_DescInteger _SmsCampaignId;
        protected ExtCore_DescInteger _TestCount;

        protected ExtCore_DescString _CampaignName;
        protected ExtCore_DescString _CommitteeFilterSQL;
        protected ExtCore_DescString _FavoriteSearchSQL;
        protected ExtCore_DescString _MessageBody;
        protected ExtCore_DescString _MessageTrailer;
        protected ExtCore_DescString _UserFilterSQL;

        /// <summary>
        /// Each _ID_ value matches the digits of its _CL_ column code, so the two lists must change
        /// together when a column is added or renumbered.
        /// </summary>
        public const int _ID_CampaignId = 50806;
        public const int _ID_CampaignName = 50700;
        public const int _ID_CampaignStatusId = 50721;
        public const int _ID_CommitteeFilterSQL = 50821;
        public const int _ID_CommitteeId = 50702;

        public const int _ID_CreateVoterId = 50767;
        public const int _ID_CreditsReserved = 51013;
        public const int _ID_DateCreated = 50705;
        public const int _ID_DateScheduled = 50706;
        public const int _ID_DateSubmissionCompleted = 50708;

        public const int _ID_DateSubmissionStarted = 50709;
        public const int _ID_FavoriteSearchId = 50813;
        public const int _ID_FavoriteSearchSQL = 50820;
        public const int _ID_ListBuildStarted_notused = 50819;
        public const int _ID_ListBuilt = 50814;

        public const int _ID_MessageBody = 50697;
        public const int _ID_MessageTrailer = 51016;
        public const int _ID_ProductionSmsCampaignId = 50714;
        public const int _ID_RecipientCount = 50717;
        public const int _ID_SentCount = 50818;

        public const int _ID_SmsCampaignId = 50699;
        public const int _ID_TestCount = 50723;
        public const int _ID_TestRun = 50724;
        public const int _ID_UserFilterSQL = 50822;

        public const String _CL_CampaignId = "CL050806";
        public const String _CL_CampaignName = "CL050700";
        public const String _CL_CampaignStatusId = "CL050721";
        public const String _CL_CommitteeFilterSQL = "CL050821";
        public const String _CL_CommitteeId = "CL050702";

        public const String _CL_CreateVoterId = "CL050767";
        public const String _CL_CreditsReserved = "CL051013";
        public const String _CL_DateCreated = "CL050705";
        public const String _CL_DateScheduled = "CL050706";
        public const String _CL_DateSubmissionCompleted = "CL050708";

        public const String _CL_DateSubmissionStarted = "CL050709";
        public const String _CL_FavoriteSearchId = "CL050813";
        public const String _CL_FavoriteSearchSQL = "CL050820";
        public const String _CL_ListBuildStarted_notused = "CL050819";
        public const String _CL_ListBuilt = "CL050814";

        public const String _CL_MessageBody = "CL050697";
        public const String _CL_MessageTrailer = "CL051016";
        public const String _CL_ProductionSmsCampaignId = "CL050714";
        public const String _CL_RecipientCount = "CL050717";
        public const String _CL_SentCount = "CL050818";

        public const String _CL_SmsCampaignId = "CL050699";
        public const String _CL_TestCount = "CL050723";
        public const String _CL_TestRun = "CL050724";
        public const String _CL_UserFilterSQL = "CL050822";

        /// <summary>
        /// Each of these is set by its join method and stays set, which is how a repeated join
        /// request is detected.
        /// </summary>
        public ExtCore_SqlTable_FavoriteSearch sqlfavoritesearch;
        public TrlCore_SqlTable_CampaignStatus sqlcampaignstatus;
        public TrlCore_SqlTable_Committee sqlcommittee;

        /// <summary>
        /// Hides the base context with a cast, so a base context that is not a TrlCore_Context
        /// throws InvalidCastException here rather than later.
        /// </summary>
        new public TrlCore_Context context
        { get { return (TrlCore_Context)base.context; } }


        /// <summary>
        /// Static, so a single StaticData object is shared by every instance of this table class.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new();
        public override ExtCore_SqlTableStaticData StaticData
        { get { return _StaticData; } }

        #region Descriptor definitions
        [ColumnDescriptor]
        public ExtCore_DescBool ListBuildStarted_notused
        {
            get
            {
                if (_ListBuildStarted_notused == null)
                {
                    _ListBuildStarted_notused = CreateDescBool(_ID_ListBuildStarted_notused, _CL_ListBuildStarted_notused, "ListBuildStarted_notused");
                    // This descriptor is created like the others but flagged so that it is skipped
                    // when the SQL builder is created.
                    _ListBuildStarted_notused.SkipWhenCreatingSqlBuilder = true;
                }

                return _ListBuildStarted_notused;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescBool ListBuilt
        {
            get
            {
                if (_ListBuilt == null)
                { _ListBuilt = CreateDescBool(_ID_ListBuilt, _CL_ListBuilt, "ListBuilt"); }

                return _ListBuilt;
            }
        }


        /// <summary>
        ///  Indicates whether the record is an actual campaign or just a simulation
        ///  The notable differences are that test runs use SmsTestNumber to
        ///    send messages to instead of SmsVoterCell, and that they cannot
        ///    be updated (committed to production)
        /// </summary>
        [ColumnDescriptor]

        public ExtCore_DescBool TestRun
        {
            get
            {
                if (_TestRun == null)
                { _TestRun = CreateDescBool(_ID_TestRun, _CL_TestRun, "TestRun", true); }

                return _TestRun;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDateTime DateCreated
        {
            get
            {
                if (_DateCreated == null)
                { _DateCreated = CreateDescDateTime(_ID_DateCreated, _CL_DateCreated, "DateCreated"); }

                return _DateCreated;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescDateTime DateScheduled
        {
            get
            {
                if (_DateScheduled == null)
                {
                    _DateScheduled = CreateDescDateTime(_ID_DateScheduled, _CL_DateScheduled, "DateScheduled");
                    // The three scheduling and submission dates are the only date columns set up
                    // this way; "g" is the standard .NET short date plus short time pattern, while
                    // DateCreated keeps its default format.
                    _DateScheduled.LargeDateTime = true;
                    _DateScheduled.DefaultDisplayFormat = "g";
                }

                return _DateScheduled;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescDateTime DateSubmissionCompleted
        {
            get
            {
                if (_DateSubmissionCompleted == null)
                {
                    _DateSubmissionCompleted = CreateDescDateTime(_ID_DateSubmissionCompleted, _CL_DateSubmissionCompleted, "DateSubmissionCompleted");
                    _DateSubmissionCompleted.LargeDateTime = true;
                    _DateSubmissionCompleted.DefaultDisplayFormat = "g";
                }

                return _DateSubmissionCompleted;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescDateTime DateSubmissionStarted
        {
            get
            {
                if (_DateSubmissionStarted == null)
                {
                    _DateSubmissionStarted = CreateDescDateTime(_ID_DateSubmissionStarted, _CL_DateSubmissionStarted, "DateSubmissionStarted");
                    _DateSubmissionStarted.LargeDateTime = true;
                    _DateSubmissionStarted.DefaultDisplayFormat = "g";
                }

                return _DateSubmissionStarted;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger CampaignId
        {
            get
            {
                if (_CampaignId == null)
                {
                    _CampaignId = CreateDescInteger(_ID_CampaignId, _CL_CampaignId, "CampaignId");
                    // Null is allowed here, unlike CampaignStatusId and CommitteeId, which are
                    // left with their default setting.
                    _CampaignId.NullAllowed = true;
                }
                return _CampaignId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger CampaignStatusId
        {
            get
            {
                if (_CampaignStatusId == null)
                { _CampaignStatusId = CreateDescInteger(_ID_CampaignStatusId, _CL_CampaignStatusId, "CampaignStatusId"); }

                return _CampaignStatusId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger CommitteeId
        {
            get
            {
                if (_CommitteeId == null)
                { _CommitteeId = CreateDescInteger(_ID_CommitteeId, _CL_CommitteeId, "CommitteeId"); }

                return _CommitteeId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger CreateVoterId
        {
            get
            {
                if (_CreateVoterId == null)
                { _CreateVoterId = CreateDescInteger(_ID_CreateVoterId, _CL_CreateVoterId, "CreateVoterId"); }

                return _CreateVoterId;
            }
        }

        /// <summary>
        /// Tracks the number of SMS credits that have been reserved by this campaign.
        /// CR RB-001, pp. 1 & 9
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger CreditsReserved
        {
            get
            {
                if (_CreditsReserved == null)
                { _CreditsReserved = CreateDescInteger(_ID_CreditsReserved, _CL_CreditsReserved, "CreditsReserved"); }

                return _CreditsReserved;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger FavoriteSearchId
        {
            get
            {
                if (_FavoriteSearchId == null)
                {
                    _FavoriteSearchId = CreateDescInteger(_ID_FavoriteSearchId, _CL_FavoriteSearchId, "FavoriteSearchId");
                    // Allowing null matters because JoinOuter_FavoriteSearch links on this column
                    // with an outer join, so campaigns without a saved search are kept.
                    _FavoriteSearchId.NullAllowed = true;
                }

                return _FavoriteSearchId;
            }
        }


        [ColumnDescriptor]
        public ExtCore_DescInteger ProductionSmsCampaignId
        {
            get
            {
                if (_ProductionSmsCampaignId == null)
                {
                    // Points at another row of this same table: DefineConstraints ties it to
                    // TB050691, the TableName set in SetTableInfo, through _CL_SmsCampaignId; null
                    // means no linked row.
                    _ProductionSmsCampaignId = CreateDescInteger(_ID_ProductionSmsCampaignId, _CL_ProductionSmsCampaignId, "ProductionSmsCampaignId");
                    _ProductionSmsCampaignId.NullAllowed = true;
                    // The entity name differs from the property name, so code looking it up by
                    // entity name must use ProductionCampaignId.
                    _ProductionSmsCampaignId.EntityName = "ProductionCampaignId";
                }

                return _ProductionSmsCampaignId;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescInteger RecipientCount
        {
            get
            {
                if (_RecipientCount == null)
                {
                    // The derivation delegate supplies the SQL for this value, so it is computed
                    // by the query instead of read from a stored column; IsSummable lets the count
                    // be totalled.
                    _RecipientCount = CreateDescInteger(_ID_RecipientCount, _CL_RecipientCount, "RecipientCount", new ExtCore_Delegate_GetDerivation(GetDerivation_RecipientCount));
                    _RecipientCount.IsSummable = true;
                }
                return _RecipientCount;
            }
        }
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger SentCount
        {
            get
            {
                if (_SentCount == null)
                {
                    _SentCount = CreateDescInteger(_ID_SentCount, _CL_SentCount, "SentCount", new ExtCore_Delegate_GetDerivation(GetDerivation_SentCount));
                    _SentCount.IsSummable = true;
                }
                return _SentCount;
            }
        }

        [ColumnDescriptor]
        [IdentityKey]
        public ExtCore_DescInteger SmsCampaignId
        {
            get
            {
                if (_SmsCampaignId == null)
                { _SmsCampaignId = CreateDescInteger_Identity(_ID_SmsCampaignId, _CL_SmsCampaignId, "SmsCampaignId"); }

                return _SmsCampaignId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger TestCount
        {
            get
            {
                if (_TestCount == null)
                {
                    // Unlike RecipientCount and SentCount, TestCount is a real column, yet it is
                    // also marked summable.
                    _TestCount = CreateDescInteger(_ID_TestCount, _CL_TestCount, "TestCount");
                    _TestCount.IsSummable = true;
                }
                return _TestCount;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CampaignName
        {
            get
            {
                // The last argument is the maximum length: 255 for the name, 64000 for the three
                // filter SQL columns and 160 for the message body and trailer.
                if (_CampaignName == null)
                { _CampaignName = CreateDescString(_ID_CampaignName, _CL_CampaignName, "CampaignName", 255); }

                return _CampaignName;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescString CommitteeFilterSQL
        {
            get
            {
                if (_CommitteeFilterSQL == null)
                { _CommitteeFilterSQL = CreateDescString(_ID_CommitteeFilterSQL, _CL_CommitteeFilterSQL, "CommitteeFilterSQL", 64000); }

                return _CommitteeFilterSQL;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescString FavoriteSearchSQL
        {
            get
            {
                if (_FavoriteSearchSQL == null)
                { _FavoriteSearchSQL = CreateDescString(_ID_FavoriteSearchSQL, _CL_FavoriteSearchSQL, "FavoriteSearchSQL", 64000); }

                return _FavoriteSearchSQL;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString MessageBody
        {
            get
            {
                if (_MessageBody == null)
                { _MessageBody = CreateDescString(_ID_MessageBody, _CL_MessageBody, "MessageBody", 160); }

                return _MessageBody;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescString MessageTrailer
        {
            get
            {
                if (_MessageTrailer == null)
                { _MessageTrailer = CreateDescString(_ID_MessageTrailer, _CL_MessageTrailer, "MessageTrailer", 160); }

                return _MessageTrailer;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString UserFilterSQL
        {
            get
            {
                if (_UserFilterSQL == null)
                { _UserFilterSQL = CreateDescString(_ID_UserFilterSQL, _CL_UserFilterSQL, "UserFilterSQL", 64000); }

                return _UserFilterSQL;
            }
        }

        #endregion

        #region Constructors
        public TrlCore_SqlTable_SmsCampaign(TrlCore_Context context) : base(context)
        { }
        public TrlCore_SqlTable_SmsCampaign(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
        public TrlCore_SqlTable_SmsCampaign(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
        public TrlCore_SqlTable_SmsCampaign(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }
        #endregion

        public override void Correct(ExtCore_SqlConn sqlconn)
        {
        }
        public override void CreateDescriptors()
        {
        }
        public override void CreateTableExtension()
        {
            // The call is guarded on _TableExtension, so it is made only while no extension is
            // attached to this instance.
            if (_TableExtension == null)
            { context.global.TableExtensions.GetInstance_SmsCampaign(this); }
        }
        public override void DefineConstraints()
        {
            // The first constraint is self-referencing; the rest tie status, committee, creating
            // voter and saved search to their own tables' key columns.
            DefineConstraint_Foreign(ProductionSmsCampaignId, "TB050691", _CL_SmsCampaignId);
            DefineConstraint_Foreign(CampaignStatusId, "TB050832", "CL050834");
            DefineConstraint_Foreign(CommitteeId, "TB009974", "CL010006");
            DefineConstraint_Foreign(CreateVoterId, "TB005498", "CL005500");
            DefineConstraint_Foreign(FavoriteSearchId, ExtCore_TableNames.FavoriteSearch, "CL006067");
        }
        /// <summary>
        /// Builds a correlated subquery: the relation filter matches CL050737 in TB050692 to this
        /// row's SmsCampaignId, and COUNT (*) counts every matching row, so a campaign with none
        /// yields 0.
        /// </summary>
        public string GetDerivation_RecipientCount()
        {
            String strFilter = StringFromRelation(context, "CL050737", "=", _CL_SmsCampaignId, false);

            return "(SELECT COUNT (*) FROM TB050692 WHERE " + strFilter + ")";
        }
        public string GetDerivation_SentCount()
        {
            String strFilter = StringFromRelation(context, "CL050737", "=", _CL_SmsCampaignId, false);
            // Adds a not-null test on CL050744 to the same filter, so SentCount counts only the
            // rows RecipientCount counts whose CL050744 is set; it can never exceed RecipientCount
            // for the same campaign.
            strFilter = StringFromNotNullAnd(context, strFilter, "CL050744");

            return "(SELECT COUNT (*) FROM TB050692 WHERE " + strFilter + ")";
        }
        public override string GetDescription()
        {
            string str = "";

            // The name is only used when that column was selected; for name "Spring" and id 42 the
            // result is "Spring [42]", otherwise just "[42]".
            if (CampaignName.Selected)
            {
                str = CampaignName.Text + " [" + SmsCampaignId.Data.ToString() + "]";
            }
            else
            {
                // str is still empty at this point, so this yields only the bracketed id.
                str = str + "[" + SmsCampaignId.Data.ToString() + "]";
            }

            return str;

        }
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // Instance fields of every visibility are returned, so the protected descriptor fields
            // and the public join fields are included, while static members such as _StaticData
            // and the constants are not.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
        }

        [AutoUpdate]
        [JoinInner]
        [JoinLinkage("CampaignStatusId", "CampaignStatusId")]
        [JoinTableReference("sqlcampaignstatus")]
        [JoinIdentity("SmsCampaign_CampaignStatus")]
        public TrlCore_SqlTable_CampaignStatus Join_CampaignStatus()
        {
            // A second call on the same instance throws instead of adding the join twice; the same
            // guard is in Join_Committee and JoinOuter_FavoriteSearch.
            if (sqlcampaignstatus != null)
            { throw new ExtCore_Exception("redundant join request"); }

            sqlcampaignstatus = new TrlCore_SqlTable_CampaignStatus(context);

            // An inner join on CampaignStatusId, so a campaign whose status has no matching row is
            // left out of the results.
            Join(50835, sqlcampaignstatus, CampaignStatusId, sqlcampaignstatus.CampaignStatusId);

            return sqlcampaignstatus;
        }
        [AutoUpdate]
        [JoinInner]
        [JoinLinkage("CommitteeId", "CommitteeId")]
        [JoinTableReference("sqlcommittee")]
        [JoinIdentity("SmsCampaign_Committee")]
        public TrlCore_SqlTable_Committee Join_Committee()
        {
            if (sqlcommittee != null)
            { throw new ExtCore_Exception("redundant join request"); }

            sqlcommittee = new TrlCore_SqlTable_Committee(context);

            // Also an inner join, on CommitteeId, so campaigns need a matching committee row to
            // appear.
            Join(50766, sqlcommittee, CommitteeId, sqlcommittee.CommitteeId);

            return sqlcommittee;
        }
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("FavoriteSearchId", "FavoriteSearchId")]
        [JoinTableReference("sqlfavoritesearch")]
        [JoinIdentity("SmsCampaign_FavoriteSearch")]
        public ExtCore_SqlTable_FavoriteSearch JoinOuter_FavoriteSearch()
        {
            if (sqlfavoritesearch != null)
            { throw new ExtCore_Exception("redundant join request"); }

            sqlfavoritesearch = new ExtCore_SqlTable_FavoriteSearch(context);

            // An outer join keeps campaigns whose FavoriteSearchId is null or unmatched, which is
            // why that column allows null.
            JoinOuter(50831, sqlfavoritesearch, FavoriteSearchId, sqlfavoritesearch.FavoriteSearchId);

            return sqlfavoritesearch;
        }
        public override void JoinSearchTables()
        {
            // Calls all three joins, so calling any join method on this instance beforehand makes
            // this throw "redundant join request".
            Join_CampaignStatus();
            Join_Committee();
            JoinOuter_FavoriteSearch();
        }

        // Conditional read - caller specifies the campaign name of the instance to find.

        public int ReadConditional(ExtCore_SqlConn sqlconn, String strName)
        {
            // The alternate where clause must be set before the read; the read's int result is
            // returned unchanged to the caller.
            AltWhere(CampaignName, "=", strName);

            return SqlReadConditional(sqlconn);
        }

        public override void SetDefaultListOrder()
        {
            // Both orderings sort by DateCreated and use SmsCampaignId to break ties between
            // campaigns created at the same time.
            SetDateSequenceOrder(DateCreated, SmsCampaignId);
        }
        public override void SetDefaultOrder()
        {
            SetOrder(DateCreated, SmsCampaignId);
        }
        public override void SetTableInfo()
        {
            // Assign properties such as TableName, DisplayName, TriggersSupplied
            TableName = "TB050691";
            // TableId carries the same digits as TableName, like the column ids and their column
            // codes.
            TableId = 50691;
            ViewName = "viewSmsCampaign";
            DisplayName = "SMS Campaign";
            SymbolicName = "SMSCampaign";
            TriggersSupplied = true;

            // Called only after every table property above has been assigned; keep it last if more
            // properties are set here.
            SqlInitialize();
        }
    }
}
