using ExtCore;
using System.Reflection;

namespace TrlCore
{
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_EmailBouncedList
        : TrlCore_SqlTable
    {

        // constructors

        public TrlCore_SqlTable_EmailBouncedList(TrlCore_Context context)
            : base(context)
        {
        }

        public TrlCore_SqlTable_EmailBouncedList(TrlCore_Context context, bool flgSelect)
            : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_EmailBouncedList(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_EmailBouncedList(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context, sqldatabase, flgSelect)
        {
        }

        // constants

        public const int _ID_BounceCount = 8505;
        public const int _ID_ClientId = 46484;
        public const int _ID_DateCreated = 8495;
        public const int _ID_DateLastBounced = 8496;
        public const int _ID_DateReset = 8504;
        public const int _ID_DiagnosticCodeOrMessage = 9122;
        public const int _ID_DomainId = 45888;
        public const int _ID_EmailAddress = 8497;
        public const int _ID_EmailBounceId = 8498;
        public const int _ID_HurricaneFailureCode = 9048;
        public const int _ID_MessageBody = 8502;
        public const int _ID_Reset = 8506;

        public const string _CL_BounceCount = "CL008505";
        public const string _CL_ClientId = "CL046484";
        public const string _CL_DateCreated = "CL008495";
        public const string _CL_DateLastBounced = "CL008496";
        public const string _CL_DateReset = "CL008504";
        public const string _CL_DiagnosticCodeOrMessage = "CL009122";
        public const string _CL_DomainId = "CL045888";
        public const string _CL_EmailAddress = "CL008497";
        public const string _CL_EmailBounceId = "CL008498";
        public const string _CL_HurricaneFailureCode = "CL009048";
        public const string _CL_MessageBody = "CL008502";
        public const string _CL_Reset = "CL008506";

        // special members
        public new TrlCore_Context context
        {
            get => (TrlCore_Context)base.context;
        }

        public override ExtCore_SqlTableStaticData StaticData => _StaticData;
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        [ColumnDescriptor]
        public ExtCore_DescBool Reset
        {
            get
            {
                if (_Reset == null)
                {
                    _Reset = CreateDescBool(_ID_Reset, _CL_Reset, "Reset");
                }
                return _Reset;
            }
        }
        protected ExtCore_DescBool _Reset;

        [ColumnDescriptor]
        public ExtCore_DescDateTime DateCreated
        {
            get
            {
                if (_DateCreated == null)
                {
                    _DateCreated = CreateDescDateTime(_ID_DateCreated, _CL_DateCreated, "DateCreated");
                }
                return _DateCreated;
            }
        }
        protected ExtCore_DescDateTime _DateCreated;

        [ColumnDescriptor]
        public ExtCore_DescDateTime DateLastBounced
        {
            get
            {
                if (_DateLastBounced == null)
                {
                    _DateLastBounced = CreateDescDateTime(_ID_DateLastBounced, _CL_DateLastBounced, "DateLastBounced");
                }
                return _DateLastBounced;
            }
        }
        protected ExtCore_DescDateTime _DateLastBounced;

        [ColumnDescriptor]
        public ExtCore_DescDateTime DateReset
        {
            get
            {
                if (_DateReset == null)
                {
                    _DateReset = CreateDescDateTime(_ID_DateReset, _CL_DateReset, "DateReset");
                    _DateReset.NullAllowed = true;
                }
                return _DateReset;
            }
        }
        protected ExtCore_DescDateTime _DateReset;

        [ColumnDescriptor]
        public ExtCore_DescInteger BounceCount
        {
            get
            {
                if (_BounceCount == null)
                {
                    _BounceCount = CreateDescInteger(_ID_BounceCount, _CL_BounceCount, "BounceCount");
                }
                return _BounceCount;
            }
        }
        protected ExtCore_DescInteger _BounceCount;

        [ColumnDescriptor]
        public ExtCore_DescInteger ClientId
        {
            get
            {
                if (_ClientId == null)
                {
                    _ClientId = CreateDescInteger(_ID_ClientId, _CL_ClientId, "ClientId");
                    _ClientId.NullAllowed = true;
                }
                return _ClientId;
            }
        }
        protected ExtCore_DescInteger _ClientId;

        [ColumnDescriptor]
        public ExtCore_DescInteger DomainId
        {
            get
            {
                if (_DomainId == null)
                {
                    _DomainId = CreateDescInteger(_ID_DomainId, _CL_DomainId, "DomainId");
                    _DomainId.NullAllowed = true;
                }
                return _DomainId;
            }
        }
        protected ExtCore_DescInteger _DomainId;

        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger EmailBounceId
        {
            get
            {
                if (_EmailBounceId == null)
                {
                    _EmailBounceId = CreateDescInteger_Identity(_ID_EmailBounceId, _CL_EmailBounceId, "EmailBounceId");
                    _EmailBounceId.RegisterLink();
                }
                return _EmailBounceId;
            }
        }
        protected ExtCore_DescInteger _EmailBounceId;

        [ColumnDescriptor]
        public ExtCore_DescInteger HurricaneFailureCode
        {
            get
            {
                if (_HurricaneFailureCode == null)
                {
                    _HurricaneFailureCode = CreateDescInteger(_ID_HurricaneFailureCode, _CL_HurricaneFailureCode, "HurricaneFailureCode");
                }
                return _HurricaneFailureCode;
            }
        }
        protected ExtCore_DescInteger _HurricaneFailureCode;

        [ColumnDescriptor]
        public ExtCore_DescString DiagnosticCodeOrMessage
        {
            get
            {
                if (_DiagnosticCodeOrMessage == null)
                {
                    _DiagnosticCodeOrMessage = CreateDescString(_ID_DiagnosticCodeOrMessage, _CL_DiagnosticCodeOrMessage, "DiagnosticCodeOrMessage", 500, true);
                }
                return _DiagnosticCodeOrMessage;
            }
        }
        protected ExtCore_DescString _DiagnosticCodeOrMessage;

        [ColumnDescriptor]
        public ExtCore_DescString EmailAddress
        {
            get
            {
                if (_EmailAddress == null)
                {
                    _EmailAddress = CreateDescString(_ID_EmailAddress, _CL_EmailAddress, "EmailAddress", 255, true);
                }
                return _EmailAddress;
            }
        }
        protected ExtCore_DescString _EmailAddress;

        [ColumnDescriptor]
        public ExtCore_DescString MessageBody
        {
            get
            {
                if (_MessageBody == null)
                {
                    _MessageBody = CreateDescString(_ID_MessageBody, _CL_MessageBody, "MessageBody", 64000, true);
                    _MessageBody.NullAllowed = true;
                }
                return _MessageBody;
            }
        }
        protected ExtCore_DescString _MessageBody;

        // join tables
        public TrlCore_SqlTable_Organization sqlorganization;

        // routine - Correct
        public override void Correct(ExtCore_SqlConn sqlconn)
        {
        }

        // routine - CreateDescriptors
        public override void CreateDescriptors()
        {
        }

        // routine - CreateTableExtension
        public override void CreateTableExtension()
        {
            if (_TableExtension == null)
                context.global.TableExtensions.GetInstance_Int_EmailBouncedList(this);
        }

        // routine - DefineConstraints
        public override void DefineConstraints()
        {
            DefineConstraint_Foreign(DomainId, "TB045771", "CL045884");
            DefineConstraint_Unique(EmailAddress);
        }

        // routine - DefineIndexes
        public override void DefineIndexes()
        {
            DefineIndex(EmailAddress);
        }

        // routine - GetDescription
        public override string GetDescription()
        {
            return EmailAddress.Text + " [" + RecordID.ToString() + "]";
        }

        // routine - GetReflectionInfo
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
        }

        // routine - Join
        [JoinInner]
        public TrlCore_SqlTable_Organization Join_Organization()
        {
            if ((sqlorganization != null))
            {
                throw new ExtCore_Exception("redundant join request");
            }
            sqlorganization = new TrlCore_SqlTable_Organization(context);
            JoinOuter(sqlorganization, ClientId, sqlorganization.OrgId);
            return sqlorganization;
        }

        // routine - Read_... 
        public int Read_ByEmail(ExtCore_SqlConn sqlconn, string strName)
        {
            AltWhere(EmailAddress, "=", strName);
            return SqlRead(sqlconn);
        }

        public int Read_ByEmail_30Days(ExtCore_SqlConn sqlconn, string strName)
        {
            const int days = -30;
            string strWhere;
            var dte = System.DateTime.Now.AddDays(days);

            AltWhere(EmailAddress, "=", strName);
            var entSqlParm = sqlparmlistWhere.AddParm_Date(dte);
            strWhere = StringFromRelation(context, DateLastBounced, ">=", entSqlParm.ParmName, false);
            strWhere = StringFromRelationOr(context, strWhere, BounceCount, ">=", 5);
            WhereAnd(strWhere);

            return SqlRead(sqlconn);
        }

        // routine - RegisterTableReferences
        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }

        // routine - SetTableInfo
        public override void SetTableInfo()
        {
            sqldatabase = context.global.sqldatabaseLicense;
            TableName = "TB008499";
            TableId = 8499;
            ViewName = "viewEmailBounce";
            DisplayName = "Email Bounce";
            SymbolicName = "EmailBounce";
            TriggersSupplied = false;
            RegisteredDatabasesOnly = true;
            RegisterDatabase("License");
            SqlInitialize();
        }
    }

}
