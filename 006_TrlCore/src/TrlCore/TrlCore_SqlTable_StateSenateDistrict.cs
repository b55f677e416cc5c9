/*
 * Describes a table of senate districts in which each row holds an identity key, a StateId integer
 * and a 255-length district string. The state is joined through sqlstate, and the nation is
 * reached through that state table. Descriptor properties are created lazily and cached on first
 * read. Load fills the table directly: it calls Load_Detail for three fixed state ids, and
 * Load_Detail inserts one row per district number with zero-padded district text. JoinSearchTables
 * must run before SetDefaultOrder, which reads sqlstate.sqlnation.
 */
using System;
using ExtCore;
using System.Reflection;
using System.Data.SqlClient;

namespace TrlCore
    {
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_StateSenateDistrict : TrlCore_SqlTable
        {
        //------------------------------------------------------------------------------------
        protected ExtCore_DescString _SenateDistrict;
        public const int _ID_SenateDistrict = 47313;
        public const String _CL_SenateDistrict = "CL047313";

        [ColumnDescriptor]
        public ExtCore_DescString SenateDistrict
        {
            get
            {
                if (_SenateDistrict == null)
                    _SenateDistrict = CreateDescString(_ID_SenateDistrict, _CL_SenateDistrict, "SenateDistrict", 255);
                return _SenateDistrict;
            }
        }

        //------------------------------------------------------------------------------------
        protected ExtCore_DescInteger _SenateDistrictId;
        public const int _ID_SenateDistrictId = 47314;
        public const String _CL_SenateDistrictId = "CL047314";

        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger SenateDistrictId
        {
            get
            {
                // SenateDistrictId is built as an identity descriptor, but unlike the state office
                // type key, no RegisterLink call follows.
                if (_SenateDistrictId == null)
                    _SenateDistrictId = CreateDescInteger_Identity(_ID_SenateDistrictId, _CL_SenateDistrictId, "SenateDistrictId");
                return _SenateDistrictId;
            }
        }

        //------------------------------------------------------------------------------------
        protected ExtCore_DescInteger _StateId;
        public const int _ID_StateId = 47315;
        public const String _CL_StateId = "CL047315";

        [ColumnDescriptor]
        public ExtCore_DescInteger StateId
        {
            get
            {
                if (_StateId == null)
                    _StateId = CreateDescInteger(_ID_StateId, _CL_StateId, "StateId");
                return _StateId;
            }
        }

        //************************************************************************************

        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        public TrlCore_SqlTable_StateSenateDistrict(TrlCore_Context context) : base(context)
        {
        }
        public TrlCore_SqlTable_StateSenateDistrict(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }
        public TrlCore_SqlTable_StateSenateDistrict(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }
        public TrlCore_SqlTable_StateSenateDistrict(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }

        public new TrlCore_Context context
        {
            get
            {
                return base.context;
            }
        }

        public override ExtCore_SqlTableStaticData StaticData
        {
            get
            {
                return _StaticData;
            }
        }

        // Note: You should consider removing unused
        // member tables for performance reasons.

        public TrlCore_SqlTable_State sqlstate;

        //========================================================================================

        public override void CreateDescriptors()
        {
        }

        //---------------------------------------------------------------------------------------

        public override void DefineConstraints()
        {
            // StateId and SenateDistrict are passed together to DefineConstraint_Unique.
            // Load_Detail produces exactly such pairs, one district text per row within a state.
            DefineConstraint_Unique(StateId, SenateDistrict);
            DefineConstraint_Foreign(StateId, "TB045896", "CL045892");
        }

        //---------------------------------------------------------------------------------------

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // GetType() reflects the runtime class, so a subclass's properties and fields are
            // included.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
        }

        //---------------------------------------------------------------------------------------
        [AutoUpdate]
        [JoinInner]
        [JoinLinkage(nameof(StateId), nameof(TrlCore_SqlTable_State.StateId))]
        [JoinTableReference("sqlstate")]
        public TrlCore_SqlTable_State Join_State()
        {
            // A second call on the same instance throws rather than replacing sqlstate. The state
            // table is then attached through JoinOuter.
            if (sqlstate != null)
                throw new ExtCore_Exception("redundant join request");
            sqlstate = new TrlCore_SqlTable_State(context);
            JoinOuter(sqlstate, StateId, sqlstate.StateId);
            return sqlstate;
        }

        //---------------------------------------------------------------------------------------

        public override void JoinSearchTables()
        {
            // Join_State must come first because it assigns sqlstate; otherwise Join_Nation would
            // be called on null. The nation join lives on the state table, which is why
            // SetDefaultOrder reaches it as sqlstate.sqlnation.
            Join_State();
            sqlstate.Join_Nation();
        }

        //---------------------------------------------------------------------------------------
        public override void Load(ExtCore_SqlConn sqlconn)
        {
            // Three fixed calls are made: state id 31 with 39 districts, 36 with 67 and 58 with
            // 40, for 146 rows in all. Running Load again inserts the same StateId/SenateDistrict
            // pairs a second time.
            Load_Detail(sqlconn, 31, 39);
            Load_Detail(sqlconn, 36, 67);
            Load_Detail(sqlconn, 58, 40);
        }
        //---------------------------------------------------------------------------------------

        public void Load_Detail(ExtCore_SqlConn sqlconn, Int32 intStateID, Int32 intDistricts)
        {
            Int32 i;
            // Counts from 1 up to intDistricts inclusive; a count of zero or less runs no
            // iteration and inserts nothing.
            for (i = 1; i <= intDistricts; i++)
            {
                // SqlInitialize runs at the start of every pass, before the columns are set,
                // because the same table object is reused for each insert.
                SqlInitialize();
                this.StateId.Data = intStateID;
                // The text is three digits only when the count exceeds 100. With 39 districts, i=7
                // gives "07"; with 120, i=7 gives "007". A count of exactly 100 keeps the
                // two-digit format, so its last row is "100". All three Load calls stay at or
                // below 100.
                if (intDistricts > 100)
                    SenateDistrict.Text = i.ToString("000");
                else
                    SenateDistrict.Text = i.ToString("00");
                SqlInsert(sqlconn);
            }

        }
        //---------------------------------------------------------------------------------------

        public override void SetDefaultOrder()
        {
            // Depends on both joins from JoinSearchTables; without them sqlstate or
            // sqlstate.sqlnation is null and this throws.
            SetOrder(sqlstate.sqlnation.NationName, sqlstate.StateName, SenateDistrict, SenateDistrictId);
        }

        //---------------------------------------------------------------------------------------

        public override void SetTableInfo()
        {
            TableName = "TB047309";
            TableId = 47309;
            ViewName = "viewStateSenateDistrict";
            SymbolicName = "StateSenateDistrict";
            DisplayName = "State Senate District";
            TriggersSupplied = true;
            TableBuildType = 45808;
            // Unlike the state office type table, this one sets RegisteredDatabasesOnly and
            // registers the "License" database by name.
            RegisteredDatabasesOnly = true;
            RegisterDatabase("License");
            ApplicationModes.AddIfNeeded(43957);
            ApplicationModes.AddIfNeeded(44182);
            SqlInitialize();
        }

        //---------------------------------------------------------------------------------------

        public override void UpgradeContents()
        {
            UpgradeContents_FromLicense();
        }

        //------------------------------------------------------------------------------------
    }
}
