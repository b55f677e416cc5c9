using ExtCore;
using System.Reflection;

namespace TrlCore
{
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_GrantProgram : TrlCore_SqlTable
    {
        // StaticData first
#pragma warning disable
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
#pragma warning restore

        protected ExtCore_DescInteger _GrantProgramId;
        protected ExtCore_DescString _GrantProgramName;

        public const int _ID_GrantProgramId = 52887;
        public const int _ID_GrantProgramName = 52888;
        public const string _CL_GrantProgramId = "CL052887";
        public const string _CL_GrantProgramName = "CL052888";


        #region Main

        public TrlCore_Context context => (TrlCore_Context)base.context;

        public override ExtCore_SqlTableStaticData StaticData => _StaticData;

        #endregion Main





        #region Descriptors

        [IdentityKey, ColumnDescriptor]
        public ExtCore_DescInteger GrantProgramId
        {
            get
            {
                _GrantProgramId ??= CreateDescInteger_Identity(_ID_GrantProgramId, _CL_GrantProgramId, "GrantProgramId");
                return _GrantProgramId;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString GrantProgramName
        {
            get
            {
                _GrantProgramName ??= CreateDescString(_ID_GrantProgramName, _CL_GrantProgramName, "GrantProgramName", 255);
                return _GrantProgramName;
            }
        }



        #endregion Descriptors

        #region Constructors

        public TrlCore_SqlTable_GrantProgram(TrlCore_Context context) : base(context)
        {
        }

        public TrlCore_SqlTable_GrantProgram(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_GrantProgram(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_GrantProgram(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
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
            DefineConstraint_Unique(GrantProgramName);
        }

        public override void DefineIndexes()
        {
        }

        public override string GetDescription()
        {
            return GrantProgramName.Text + " [" + GrantProgramId.Data.ToString() + "]";
        }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
        }

        public int ReadConditional(ExtCore_SqlConn sqlconn, string strName)
        {
            AltWhere(GrantProgramName, "=", strName);
            return SqlReadConditional(sqlconn);
        }

        #region Registration

        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }

        #endregion Registration


        public override void SetTableInfo()
        {
            TableName = "TB052886";
            TableId = 52886;
            ViewName = "viewGrantProgram";
            SymbolicName = "GrantProgram";
            DisplayName = "Grant Program";
            TriggersSupplied = true;
            SqlInitialize();
        }

    }
}
