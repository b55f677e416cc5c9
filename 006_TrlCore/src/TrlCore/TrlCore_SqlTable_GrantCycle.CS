using ExtCore;
using System.Reflection;

namespace TrlCore
{
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_GrantCycle : TrlCore_SqlTable
    {

        // StaticData first
#pragma warning disable
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
#pragma warning restore

        protected ExtCore_DescInteger _GrantCycleId;
        protected ExtCore_DescInteger _GrantProgramId;
        protected ExtCore_DescString _GrantCycleName;

        public const int _ID_GrantCycleId = 52889;
        public const int _ID_GrantCycleName = 52891;
        public const int _ID_GrantProgramId = 52890;
        public const string _CL_GrantCycleId = "CL052889";
        public const string _CL_GrantCycleName = "CL052891";
        public const string _CL_GrantProgramId = "CL052890";


        #region Main

        public TrlCore_Context context => (TrlCore_Context)base.context;

        public override ExtCore_SqlTableStaticData StaticData => _StaticData;

        #endregion Main





        #region Descriptors

        [IdentityKey, ColumnDescriptor]
        public ExtCore_DescInteger GrantCycleId
        {
            get
            {
                _GrantCycleId ??= CreateDescInteger_Identity(_ID_GrantCycleId, _CL_GrantCycleId, "GrantCycleId");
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
        public ExtCore_DescString GrantCycleName
        {
            get
            {
                _GrantCycleName ??= CreateDescString(_ID_GrantCycleName, _CL_GrantCycleName, "GrantCycleName", 255);
                return _GrantCycleName;
            }
        }



        #endregion Descriptors

        #region Constructors

        public TrlCore_SqlTable_GrantCycle(TrlCore_Context context) : base(context)
        {
        }

        public TrlCore_SqlTable_GrantCycle(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_GrantCycle(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_GrantCycle(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }

        #endregion Constructors

        public override void Correct(ExtCore_SqlConn sqlconn)
        {
        }

        public override void CreateDescriptors()
        {
        }

        public override void DefineConstraints()
        {
            DefineConstraint_Unique(GrantProgramId, GrantCycleName);
            DefineConstraint_Foreign(GrantProgramId, "TB052886", "CL052887");
        }

        public override void DefineIndexes()
        {
        }

        public override string GetDescription()
        {
            return GrantCycleName.Text + " [" + GrantCycleId.Data.ToString() + "]";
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
            TableName = "TB052892";
            TableId = 52892;
            ViewName = "viewGrantCycle";
            SymbolicName = "GrantCycle";
            DisplayName = "Grant Cycle";
            TriggersSupplied = true;
            SqlInitialize();
        }

    }
}
