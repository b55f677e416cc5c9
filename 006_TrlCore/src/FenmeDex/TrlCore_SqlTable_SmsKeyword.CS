using System.Data.SqlClient;
using System.Reflection;
using static TrlCore.TrlCore_Constants;
using ExtCore;

#pragma warning disable IDE1006

namespace TrlCore {
    /// <summary>
    /// <para>Sms Keyword table</para>
    /// <para>FenmeDex TB050952</para>
    /// </summary>
    [SqlTable][AutoUpdate]
    public class TrlCore_SqlTable_SmsKeyword : TrlCore_SqlTable
    {
        protected ExtCore.ExtCore_DescBool _PrimaryKeyword;
        protected ExtCore.ExtCore_DescInteger _CommitteeId;
        protected ExtCore.ExtCore_DescInteger _SmsKeywordId;
        protected ExtCore.ExtCore_DescString _Keyword;

        public TrlCore_Context context { get { return (TrlCore_Context)(base.context); } }
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
        private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();

        [ColumnDescriptor] public ExtCore.ExtCore_DescBool PrimaryKeyword
        {
            get
            {
                if (_PrimaryKeyword == null)
                { _PrimaryKeyword = CreateDescBool(_ID_PrimaryKeyword, _CL_PrimaryKeyword, nameof(PrimaryKeyword)); }
                return (ExtCore.ExtCore_DescBool)_PrimaryKeyword;
            }
        }
        [ColumnDescriptor] public ExtCore.ExtCore_DescInteger CommitteeId
        {
            get
            {
                if (_CommitteeId == null)
                { _CommitteeId = CreateDescInteger(_ID_CommitteeId, _CL_CommitteeId, nameof(CommitteeId)); }
                return (ExtCore.ExtCore_DescInteger)_CommitteeId;
            }
        }
        [ColumnDescriptor][IdentityKey] public ExtCore.ExtCore_DescInteger SmsKeywordId
        {
            get
            {
                if (_SmsKeywordId == null)
                { _SmsKeywordId = CreateDescInteger_Identity(_ID_SmsKeywordId, _CL_SmsKeywordId, nameof(SmsKeywordId)); }
                return (ExtCore.ExtCore_DescInteger)_SmsKeywordId;
            }
        }
        [ColumnDescriptor] public ExtCore.ExtCore_DescString Keyword
        {
            get
            {
                if (_Keyword == null)
                { _Keyword = CreateDescString(_ID_Keyword, _CL_Keyword, nameof(Keyword), 255); }
                return (ExtCore.ExtCore_DescString)_Keyword;
            }
        }

        public const int _ID_CommitteeId =          50954;
        public const int _ID_Keyword =              50953;
        public const int _ID_PrimaryKeyword =       50960;
        public const int _ID_SmsKeywordId =         50955;

        public const string _CL_CommitteeId =       "CL050954";
        public const string _CL_Keyword =           "CL050953";
        public const string _CL_PrimaryKeyword =    "CL050960";
        public const string _CL_SmsKeywordId =      "CL050955";

        public TrlCore_SqlTable_Committee sqlcommittee;


        public TrlCore_SqlTable_SmsKeyword(TrlCore_Context context) : base(context) { }

        public TrlCore_SqlTable_SmsKeyword(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }

        public TrlCore_SqlTable_SmsKeyword(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }

        public TrlCore_SqlTable_SmsKeyword(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

        public override void CreateDescriptors()
        {
        }

        public override void DefineConstraints()
        {
            DefineConstraint_Unique(Keyword);
            DefineConstraint_Foreign(CommitteeId, "TB009974", "CL010006");
        }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
        }

        [AutoUpdate][JoinInner][JoinLinkage("CommitteeId", "CommitteeId")][JoinIdentity("SmsKeyword_Committee")][JoinTableReference("sqlcommittee")]
        public TrlCore_SqlTable_Committee Join_Committee()
        {
            if (sqlcommittee != null) { throw new ExtCore_Exception("redundant join request"); }
            sqlcommittee = new TrlCore_SqlTable_Committee(context);
            Join(50961, sqlcommittee, CommitteeId, sqlcommittee.CommitteeId);
            return sqlcommittee;
        }

        public override void SetTableInfo()
        {
            TableName = "TB050952";
            TableId = 50952;
            ViewName = "viewSmsKeyword";
            DisplayName = "SMS Keyword";
            SymbolicName = "SMSKeyword";
            TriggersSupplied = true;
            SqlInitialize();
        }

    } // TrlCore_SqlTable_SmsKeyword
    #pragma warning restore format

} // FenmeDex
