using ExtCore;
using System.Reflection;

namespace TrlCore
{
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_GoalDetail : TrlCore_SqlTable
    {
        // StaticData first
#pragma warning disable
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
#pragma warning restore

        protected ExtCore_DescDateTime _CreateDate;
        protected ExtCore_DescDateTime _EndDate;
        protected ExtCore_DescDateTime _StartDate;
        protected ExtCore_DescDecimal _Amount;
        protected ExtCore_DescInteger _CommitteeId;
        protected ExtCore_DescInteger _GoalDetailId;
        protected ExtCore_DescInteger _GoalId;

        public const int _ID_Amount = 53056;
        public const int _ID_CommitteeId = 53064;
        public const int _ID_CreateDate = 53053;
        public const int _ID_EndDate = 53055;
        public const int _ID_GoalDetailId = 53058;
        public const int _ID_GoalId = 53059;
        public const int _ID_StartDate = 53057;
        public const string _CL_Amount = "CL053056";
        public const string _CL_CommitteeId = "CL053064";
        public const string _CL_CreateDate = "CL053053";
        public const string _CL_EndDate = "CL053055";
        public const string _CL_GoalDetailId = "CL053058";
        public const string _CL_GoalId = "CL053059";
        public const string _CL_StartDate = "CL053057";

        #region Main

        public TrlCore_Context context => (TrlCore_Context)base.context;

        public override ExtCore_SqlTableStaticData StaticData => _StaticData;

        #endregion Main




        #region Descriptors

        [ColumnDescriptor]
        public ExtCore_DescDateTime CreateDate
        {
            get
            {
                _CreateDate ??= CreateDescDateTime(_ID_CreateDate, _CL_CreateDate, "CreateDate");
                return _CreateDate;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDateTime EndDate
        {
            get
            {
                _EndDate ??= CreateDescDateTime(_ID_EndDate, _CL_EndDate, "EndDate");
                return _EndDate;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDateTime StartDate
        {
            get
            {
                _StartDate ??= CreateDescDateTime(_ID_StartDate, _CL_StartDate, "StartDate");
                return _StartDate;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal Amount
        {
            get
            {
                _Amount ??= CreateDescDecimal(_ID_Amount, _CL_Amount, "Amount", 2);
                return _Amount;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger CommitteeId
        {
            get
            {
                _CommitteeId ??= CreateDescInteger(_ID_CommitteeId, _CL_CommitteeId, "CommitteeId");
                return _CommitteeId;
            }
        }

        [IdentityKey, ColumnDescriptor]
        public ExtCore_DescInteger GoalDetailId
        {
            get
            {
                if (_GoalDetailId == null)
                {
                    _GoalDetailId ??= CreateDescInteger_Identity(_ID_GoalDetailId, _CL_GoalDetailId, "GoalDetailId");
                    _GoalDetailId.RegisterLink();
                }
                return _GoalDetailId;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger GoalId
        {
            get
            {
                _GoalId ??= CreateDescInteger(_ID_GoalId, _CL_GoalId, "GoalId");
                return _GoalId;
            }
        }

        #endregion Descriptors

        #region Constructors

        public TrlCore_SqlTable_GoalDetail(TrlCore_Context context) : base(context)
        {
        }

        public TrlCore_SqlTable_GoalDetail(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_GoalDetail(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_GoalDetail(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }

        #endregion Constructors

        public override void CreateDescriptors()
        {
        }

        public override void DefineConstraints()
        {
            DefineConstraint_Foreign(CommitteeId, "TB009974", "CL010006");
            DefineConstraint_Foreign(GoalId, "TB053049", "CL053050");
        }

        public override void DefineIndexes()
        {
            DefineIndex(CommitteeId, GoalId, StartDate, GoalDetailId);
        }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
        }

        #region Registration

        [AutoUpdate]
        public override void RegisterTableReferences() 
        {
        }

        #endregion Registration


        public override void SetTableInfo()
        {
            TableName = "TB053052";
            TableId = 53052;
            ViewName = "viewGoalDetail";
            DisplayName = "Goal Detail";
            SymbolicName = "GoalDetail";
            TriggersSupplied = true;
            SqlInitialize();
        }

    }
}
