using ExtCore;
using System.Reflection;

namespace TrlCore
{
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_ElectionDayWorker
        : TrlCore_SqlTable
    {

        // constructors

        public TrlCore_SqlTable_ElectionDayWorker(TrlCore_Context context)
            : base(context)
        {
        }

        public TrlCore_SqlTable_ElectionDayWorker(TrlCore_Context context, bool flgSelect)
            : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_ElectionDayWorker(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_ElectionDayWorker(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context, sqldatabase, flgSelect)
        {
        }

        // constants

        public const int _ID_Amount = 42322;
        public const int _ID_InvoiceId = 42320;
        public const int _ID_InvVtrId = 42319;
        public const int _ID_MiscBool = 42326;
        public const int _ID_MiscDec = 42324;
        public const int _ID_MiscInt = 42325;
        public const int _ID_MiscStr = 42323;
        public const int _ID_VoterId = 42321;

        public const string _CL_Amount = "CL042322";
        public const string _CL_InvoiceId = "CL042320";
        public const string _CL_InvVtrId = "CL042319";
        public const string _CL_MiscBool = "CL042326";
        public const string _CL_MiscDec = "CL042324";
        public const string _CL_MiscInt = "CL042325";
        public const string _CL_MiscStr = "CL042323";
        public const string _CL_VoterId = "CL042321";

        // special members
        public new TrlCore_Context context
        {
            get => (TrlCore_Context)base.context;
        }

        public override ExtCore_SqlTableStaticData StaticData => _StaticData;
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        [ColumnDescriptor]
        public ExtCore_DescBool MiscBool
        {
            get
            {
                if (_MiscBool == null)
                {
                    _MiscBool = CreateDescBool(_ID_MiscBool, _CL_MiscBool, "MiscBool");
                }
                return _MiscBool;
            }
        }
        protected ExtCore_DescBool _MiscBool;

        [ColumnDescriptor]
        public ExtCore_DescDecimal Amount
        {
            get
            {
                if (_Amount == null)
                {
                    _Amount = CreateDescDecimal(_ID_Amount, _CL_Amount, "Amount");
                }
                return _Amount;
            }
        }
        protected ExtCore_DescDecimal _Amount;

        [ColumnDescriptor]
        public ExtCore_DescDecimal MiscDec
        {
            get
            {
                if (_MiscDec == null)
                {
                    _MiscDec = CreateDescDecimal(_ID_MiscDec, _CL_MiscDec, "MiscDec");
                }
                return _MiscDec;
            }
        }
        protected ExtCore_DescDecimal _MiscDec;

        [ColumnDescriptor]
        public ExtCore_DescInteger InvoiceId
        {
            get
            {
                if (_InvoiceId == null)
                {
                    _InvoiceId = CreateDescInteger(_ID_InvoiceId, _CL_InvoiceId, "InvoiceId");
                }
                return _InvoiceId;
            }
        }
        protected ExtCore_DescInteger _InvoiceId;

        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger InvVtrId
        {
            get
            {
                if (_InvVtrId == null)
                {
                    _InvVtrId = CreateDescInteger_Identity(_ID_InvVtrId, _CL_InvVtrId, "InvVtrId");
                }
                return _InvVtrId;
            }
        }
        protected ExtCore_DescInteger _InvVtrId;

        [ColumnDescriptor]
        public ExtCore_DescInteger MiscInt
        {
            get
            {
                if (_MiscInt == null)
                {
                    _MiscInt = CreateDescInteger(_ID_MiscInt, _CL_MiscInt, "MiscInt");
                }
                return _MiscInt;
            }
        }
        protected ExtCore_DescInteger _MiscInt;

        [ColumnDescriptor]
        public ExtCore_DescInteger VoterId
        {
            get
            {
                if (_VoterId == null)
                {
                    _VoterId = CreateDescInteger(_ID_VoterId, _CL_VoterId, "VoterId");
                    _VoterId.DisplayLabel = context.global.VoterTitle + "Id";
                    _VoterId.LabelLong = context.global.VoterTitle + " Id";
                }
                return _VoterId;
            }
        }
        protected ExtCore_DescInteger _VoterId;

        [ColumnDescriptor]
        public ExtCore_DescString MiscStr
        {
            get
            {
                if (_MiscStr == null)
                {
                    _MiscStr = CreateDescString(_ID_MiscStr, _CL_MiscStr, "MiscStr", 50);
                }
                return _MiscStr;
            }
        }
        protected ExtCore_DescString _MiscStr;

        // join tables
        public TrlCore_SqlTable_Invoice sqlinvoice;
        public TrlCore_SqlTable_Voter sqlvoter;

        // routine - CreateDescriptors
        public override void CreateDescriptors()
        {
        }

        // routine - CreateExportTable
        public override ExtCore_SqlTable CreateExportTable()
        {
            var sqlnew = new TrlCore_SqlTable_ElectionDayWorker(context);
            sqlnew.Join_Invoice();
            sqlnew.Join_Voter();
            return sqlnew;
        }

        // routine - GetReflectionInfo
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
        }

        // routine - Join
        [JoinInner]
        [JoinLinkage("InvoiceId", "_CL_InvoiceId")]
        [JoinTableReference("sqlinvoice")]
        public TrlCore_SqlTable_Invoice Join_Invoice()
        {
            if ((sqlinvoice != null))
            {
                throw new ExtCore_Exception("redundant join request");
            }
            sqlinvoice = new TrlCore_SqlTable_Invoice(context);
            Join(sqlinvoice, InvoiceId.SqlColName, "CL010993");
            return sqlinvoice;
        }

        [JoinInner]
        [JoinLinkage("_CL_VoterId", "ContactId")]
        [JoinTableReference("sqlvoter")]
        public TrlCore_SqlTable_Voter Join_Voter()
        {
            if ((sqlvoter != null))
            {
                throw new ExtCore_Exception("redundant join request");
            }
            sqlvoter = new TrlCore_SqlTable_Voter(context);
            Join(sqlvoter, _CL_VoterId, sqlvoter.ContactId.SqlColName);
            return sqlvoter;
        }

        // routine - RegisterTableReferences
        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }

        // routine - SetTableInfo
        public override void SetTableInfo()
        {
            TableName = "TB042318";
            TableId = 42318;
            ViewName = "viewElectionDayWorker";
            DisplayName = "Election Day Worker";
            SymbolicName = "ElectionDayWorker";
            TriggersSupplied = true;
            ApplicationModes.AddIfNeeded(43957);
            ApplicationModes.AddIfNeeded(44182);
            SqlInitialize();
        }
    }

}
