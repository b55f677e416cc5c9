using System;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_GrantStatus : TrlCore_SqlTable
    {
        // StaticData first
#pragma warning disable
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
#pragma warning restore

        protected ExtCore_DescInteger _GrantStatusId;
        protected ExtCore_DescString _GrantStatus;

        public const int _ID_GrantStatus = 52902;
        public const int _ID_GrantStatusId = 52903;
        public const string _CL_GrantStatus = "CL052902";
        public const string _CL_GrantStatusId = "CL052903";


        #region Main

        public TrlCore_Context context => (TrlCore_Context)base.context;

        public override ExtCore_SqlTableStaticData StaticData => _StaticData;

        #endregion Main





        #region Descriptors

        [IdentityKey, ColumnDescriptor]
        public ExtCore_DescInteger GrantStatusId
        {
            get
            {
                _GrantStatusId ??= CreateDescInteger_Identity(_ID_GrantStatusId, _CL_GrantStatusId, "GrantStatusId");
                return _GrantStatusId;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString GrantStatus
        {
            get
            {
                _GrantStatus ??= CreateDescString(_ID_GrantStatus, _CL_GrantStatus, "GrantStatus", 255);
                return _GrantStatus;
            }
        }



        #endregion Descriptors

        #region Constructors

        public TrlCore_SqlTable_GrantStatus(TrlCore_Context context) : base(context)
        {
        }

        public TrlCore_SqlTable_GrantStatus(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_GrantStatus(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_GrantStatus(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }
        #endregion Constructors

        public override void CreateDescriptors()
        {
        }

        public override void DefineConstraints()
        {
            DefineConstraint_Unique(GrantStatus);
        }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
        }

        public override void Load(ExtCore_SqlConn sqlconn)
        {
            SetIdentityInsert(sqlconn, true);
            try
            {
                Load_Detail(sqlconn, 52904, "Applied");
                Load_Detail(sqlconn, 52905, "Approved");
            }
            finally
            {
                SetIdentityInsert(sqlconn, false);
            }
        }

        public void Load_Detail(ExtCore_SqlConn sqlconn, Int32 intOrderStatusId, string strStatus)
        {
            SqlInitialize();
            GrantStatusId.Data = intOrderStatusId;
            GrantStatus.Text = strStatus;
            SqlInsert(sqlconn);
        }

        #region Registration

        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }

        #endregion Registration

        public override void SetTableInfo()
        {
            TableName = "TB052901";
            TableId = 52901;
            ViewName = "viewGrantStatus";
            DisplayName = "Grant Status";
            SymbolicName = "GrantStatus";
            TriggersSupplied = true;
            SqlInitialize();
        }

    }
}
