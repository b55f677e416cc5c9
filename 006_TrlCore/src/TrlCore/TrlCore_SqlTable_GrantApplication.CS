using System;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_GrantApplication : TrlCore_SqlTable
    {
        // StaticData first
#pragma warning disable
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
#pragma warning restore

        protected ExtCore_DescDateTime _ActivityRegisterDate;
        protected ExtCore_DescDateTime _ActivityStartDate;
        protected ExtCore_DescDateTime _DateApplied;
        protected ExtCore_DescDateTime _DateApproved;
        protected ExtCore_DescDecimal _ActivityCost;
        protected ExtCore_DescDecimal _AmountFunded;
        protected ExtCore_DescDecimal _AmountRequested;
        protected ExtCore_DescInteger _GrantApplicationId;
        protected ExtCore_DescInteger _GrantCycleId;
        protected ExtCore_DescInteger _GrantProgramId;
        protected ExtCore_DescInteger _StatusId;
        protected ExtCore_DescInteger _VoterId;

        public const int _ID_ActivityCost = 52908;
        public const int _ID_ActivityRegisterDate = 52912;
        public const int _ID_ActivityStartDate = 52911;
        public const int _ID_AmountFunded = 52909;
        public const int _ID_AmountRequested = 52907;
        public const int _ID_DateApplied = 52900;
        public const int _ID_DateApproved = 52910;
        public const int _ID_GrantApplicationId = 52896;
        public const int _ID_GrantCycleId = 52897;
        public const int _ID_GrantProgramId = 52898;
        public const int _ID_StatusId = 52906;
        public const int _ID_VoterId = 52899;
        public const string _CL_ActivityCost = "CL052908";
        public const string _CL_ActivityRegisterDate = "CL052912";
        public const string _CL_ActivityStartDate = "CL052911";
        public const string _CL_AmountFunded = "CL052909";
        public const string _CL_AmountRequested = "CL052907";
        public const string _CL_DateApplied = "CL052900";
        public const string _CL_DateApproved = "CL052910";
        public const string _CL_GrantApplicationId = "CL052896";
        public const string _CL_GrantCycleId = "CL052897";
        public const string _CL_GrantProgramId = "CL052898";
        public const string _CL_StatusId = "CL052906";
        public const string _CL_VoterId = "CL052899";


        public TrlCore_SqlTable_GrantCycle sqlgrantcycle;
        public TrlCore_SqlTable_GrantProgram sqlgrantprogram;
        public TrlCore_SqlTable_Voter sqlvoter;

        #region Main

        public TrlCore_Context context => (TrlCore_Context)base.context;

        public override ExtCore_SqlTableStaticData StaticData => _StaticData;

        #endregion Main





        #region Descriptors

        [ColumnDescriptor]
        public ExtCore_DescDateTime ActivityRegisterDate
        {
            get
            {
                _ActivityRegisterDate ??= CreateDescDateTime(_ID_ActivityRegisterDate, _CL_ActivityRegisterDate, "ActivityRegisterDate");
                return _ActivityRegisterDate;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDateTime ActivityStartDate
        {
            get
            {
                _ActivityStartDate ??= CreateDescDateTime(_ID_ActivityStartDate, _CL_ActivityStartDate, "ActivityStartDate");
                return _ActivityStartDate;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDateTime DateApplied
        {
            get
            {
                _DateApplied ??= CreateDescDateTime(_ID_DateApplied, _CL_DateApplied, "DateApplied");
                return _DateApplied;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDateTime DateApproved
        {
            get
            {
                _DateApproved ??= CreateDescDateTime(_ID_DateApproved, _CL_DateApproved, "DateApproved");
                return _DateApproved;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal ActivityCost
        {
            get
            {
                _ActivityCost ??= CreateDescDecimal(_ID_ActivityCost, _CL_ActivityCost, "ActivityCost", 2);
                return _ActivityCost;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescDecimal AmountFunded
        {
            get
            {
                _AmountFunded ??= CreateDescDecimal(_ID_AmountFunded, _CL_AmountFunded, "AmountFunded", 2);
                return _AmountFunded;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal AmountRequested
        {
            get
            {
                _AmountRequested ??= CreateDescDecimal(_ID_AmountRequested, _CL_AmountRequested, "AmountRequested", 2);
                return _AmountRequested;
            }
        }

        [IdentityKey, ColumnDescriptor]
        public ExtCore_DescInteger GrantApplicationId
        {
            get
            {
                _GrantApplicationId ??= CreateDescInteger_Identity(_ID_GrantApplicationId, _CL_GrantApplicationId, "GrantApplicationId");
                return _GrantApplicationId;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger GrantCycleId
        {
            get
            {
                if (_GrantCycleId == null)
                {
                    _GrantCycleId = CreateDescInteger(_ID_GrantCycleId, _CL_GrantCycleId, "GrantCycleId");
                    _GrantCycleId.NullAllowed = true;
                }
                return _GrantCycleId;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger GrantProgramId
        {
            get
            {
                _GrantProgramId ??= CreateDescInteger(_ID_GrantProgramId, _CL_GrantProgramId, "GrantProgramId");
                return _GrantProgramId;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger StatusId
        {
            get
            {
                _StatusId ??= CreateDescInteger(_ID_StatusId, _CL_StatusId, "StatusId");
                return _StatusId;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger VoterId
        {
            get
            {
                _VoterId ??= CreateDescInteger(_ID_VoterId, _CL_VoterId, "VoterId");
                return _VoterId;
            }
        }




        #endregion Descriptors





        #region Constructors

        public TrlCore_SqlTable_GrantApplication(TrlCore_Context context) : base(context)
        {
        }

        public TrlCore_SqlTable_GrantApplication(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_GrantApplication(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_GrantApplication(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }

        #endregion Constructors

        public override void CreateDescriptors()
        {
        }

        public override void DefineConstraints()
        {
            DefineConstraint_Foreign(GrantProgramId, "TB052886", "CL052887");
            DefineConstraint_Foreign(GrantCycleId, "TB052892", "CL052889");
            DefineConstraint_Foreign(StatusId, "TB052901", "CL052903");
            DefineConstraint_Foreign(VoterId, "TB005498", "CL005500");
            DefineConstraint_Unique(VoterId, GrantProgramId, GrantCycleId);
        }

        public override void DefineIndexes()
        {
            DefineIndex(VoterId, GrantApplicationId);
            DefineIndex(GrantProgramId, GrantApplicationId);
            DefineIndex(GrantCycleId, GrantApplicationId);
        }

        public void DeleteRowsForVoter(ExtCore_SqlConn sqlconn, Int32 intVoterId)
        {
            AltWhere(VoterId, "=", intVoterId);
            SqlDelete(sqlconn);
        }

        public string DeleteRowsForVoter_Batch(ExtCore_SqlParm sqlparmVoterId)
        {
            Where(VoterId, "=", sqlparmVoterId);
            return SqlDelete_Batch();
        }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
        }

        public TrlCore_SqlTable_GrantProgram Join_GrantProgram()
        {
            if (sqlgrantprogram != null)
                throw new ExtCore_Exception("redundant join request");
            sqlgrantprogram = new TrlCore_SqlTable_GrantProgram(context);
            base.Join(52894, sqlgrantprogram, GrantProgramId, sqlgrantprogram.GrantProgramId);
            return sqlgrantprogram;
        }


        public TrlCore_SqlTable_Voter Join_Voter()
        {
            if (sqlvoter != null)
                throw new ExtCore_Exception("redundant join request");
            sqlvoter = new TrlCore_SqlTable_Voter(context);
            base.Join(52893, sqlvoter, VoterId, sqlvoter.ContactId);
            return sqlvoter;
        }


        /// <summary>TrlCore_SqlTable_GrantCycle => GrantCycleId = GrantCycleId</summary>
        public TrlCore_SqlTable_GrantCycle JoinOuter_GrantCycle()
        {
            if (sqlgrantcycle != null)
                throw new ExtCore_Exception("redundant join request");
            sqlgrantcycle = new TrlCore_SqlTable_GrantCycle(context);
            JoinOuter(52895, sqlgrantcycle, GrantCycleId, sqlgrantcycle.GrantCycleId);
            return sqlgrantcycle;
        }

        public void LoadRowsForVoter(ExtCore_SqlConn sqlconn, Int32 intVoterId)
        {
            AltWhere(VoterId, "=", intVoterId);
            SqlLoad(sqlconn);
        }

        #region Registration

        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }

        #endregion Registration

        public string SelectRowsForVoter(ExtCore_SqlParm sqlparmVoterId) 
        {
            Where(VoterId, "=", sqlparmVoterId);
            SetSqlSelect();
            return strSql;
        }

        public override void SetTableInfo()
        {
            TableName = "TB052885";
            TableId = 52885;
            ViewName = "viewGrantApplication";
            SymbolicName = "GrantApplication";
            DisplayName = "Grant Application";
            TriggersSupplied = true;
            SqlInitialize();
        }

    }
}
