using System.Reflection;
using static TrlCore.TrlCore_Constants;
using ExtCore;

#pragma warning disable IDE1006

namespace TrlCore {
    /// <summary>
    /// <para>Sms Credit table</para>
    /// <para>FenmeDex TB050799</para>
    /// </summary>
    [SqlTable][AutoUpdate]
    public class TrlCore_SqlTable_SmsCredit : TrlCore_SqlTable
    {
        protected ExtCore.ExtCore_DescDateTime _CreditDate;
        protected ExtCore.ExtCore_DescInteger _CommitteeId;
        protected ExtCore.ExtCore_DescInteger _QuantityAvailable;
        protected ExtCore.ExtCore_DescInteger _QuantityPurchased;
        protected ExtCore.ExtCore_DescInteger _QuantityReserved;
        protected ExtCore.ExtCore_DescInteger _QuantityReservedThisThread;
        protected ExtCore.ExtCore_DescInteger _QuantityUsed;
        protected ExtCore.ExtCore_DescInteger _ServiceInvoiceLineId;
        protected ExtCore.ExtCore_DescInteger _SmsCreditId;
        protected ExtCore.ExtCore_DescString _Note;

        public TrlCore_Context context { get { return (TrlCore_Context)(base.context); } }
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
        private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();

        [ColumnDescriptor] public ExtCore.ExtCore_DescDateTime CreditDate
        {
            get
            {
                if (_CreditDate == null)
                { _CreditDate = CreateDescDateTime(_ID_CreditDate, _CL_CreditDate, nameof(CreditDate)); }
                return (ExtCore.ExtCore_DescDateTime)_CreditDate;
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
        [VirtualColumnDescriptor] public ExtCore.ExtCore_DescInteger QuantityAvailable
        {
            get
            {
                if (_QuantityAvailable == null)
                {
                    _QuantityAvailable = CreateDescInteger(_ID_QuantityAvailable, _CL_QuantityAvailable, nameof(QuantityAvailable), GetDerivation_QuantityAvailable);
                    _QuantityAvailable.RegisterSelectionDependency(QuantityPurchased);
                    _QuantityAvailable.RegisterSelectionDependency(QuantityUsed);
                }
                return (ExtCore.ExtCore_DescInteger)_QuantityAvailable;
            }
        }
        [ColumnDescriptor] public ExtCore.ExtCore_DescInteger QuantityPurchased
        {
            get
            {
                if (_QuantityPurchased == null)
                { _QuantityPurchased = CreateDescInteger(_ID_QuantityPurchased, _CL_QuantityPurchased, nameof(QuantityPurchased)); }
                return (ExtCore.ExtCore_DescInteger)_QuantityPurchased;
            }
        }
        [ColumnDescriptor] public ExtCore.ExtCore_DescInteger QuantityReserved
        {
            get
            {
                if (_QuantityReserved == null)
                { _QuantityReserved = CreateDescInteger(_ID_QuantityReserved, _CL_QuantityReserved, nameof(QuantityReserved)); }
                return (ExtCore.ExtCore_DescInteger)_QuantityReserved;
            }
        }
        [VirtualColumnDescriptor] public ExtCore.ExtCore_DescInteger QuantityReservedThisThread
        {
            get
            {
                if (_QuantityReservedThisThread == null)
                { _QuantityReservedThisThread = CreateDescInteger(_ID_QuantityReservedThisThread, _CL_QuantityReservedThisThread, nameof(QuantityReservedThisThread), GetDerivation_QuantityReservedThisThread); }
                return (ExtCore.ExtCore_DescInteger)_QuantityReservedThisThread;
            }
        }
        [ColumnDescriptor] public ExtCore.ExtCore_DescInteger QuantityUsed
        {
            get
            {
                if (_QuantityUsed == null)
                { _QuantityUsed = CreateDescInteger(_ID_QuantityUsed, _CL_QuantityUsed, nameof(QuantityUsed)); }
                return (ExtCore.ExtCore_DescInteger)_QuantityUsed;
            }
        }
        [ColumnDescriptor] public ExtCore.ExtCore_DescInteger ServiceInvoiceLineId
        {
            get
            {
                if (_ServiceInvoiceLineId == null)
                { _ServiceInvoiceLineId = CreateDescInteger(_ID_ServiceInvoiceLineId, _CL_ServiceInvoiceLineId, nameof(ServiceInvoiceLineId)); }
                return (ExtCore.ExtCore_DescInteger)_ServiceInvoiceLineId;
            }
        }
        [ColumnDescriptor][IdentityKey] public ExtCore.ExtCore_DescInteger SmsCreditId
        {
            get
            {
                if (_SmsCreditId == null)
                { _SmsCreditId = CreateDescInteger_Identity(_ID_SmsCreditId, _CL_SmsCreditId, nameof(SmsCreditId)); }
                return (ExtCore.ExtCore_DescInteger)_SmsCreditId;
            }
        }
        [ColumnDescriptor] public ExtCore.ExtCore_DescString Note
        {
            get
            {
                if (_Note == null)
                { _Note = CreateDescString(_ID_Note, _CL_Note, nameof(Note), 255); }
                return (ExtCore.ExtCore_DescString)_Note;
            }
        }

        public const int _ID_CommitteeId =                  50803;
        public const int _ID_CreditDate =                   50801;
        public const int _ID_Note =                         50804;
        public const int _ID_QuantityAvailable =            50994;
        public const int _ID_QuantityPurchased =            50802;
        public const int _ID_QuantityReserved =             51000;
        public const int _ID_QuantityReservedThisThread =   51001;
        public const int _ID_QuantityUsed =                 50993;
        public const int _ID_ServiceInvoiceLineId =         50992;
        public const int _ID_SmsCreditId =                  50800;

        public const string _CL_CommitteeId =                   "CL050803";
        public const string _CL_CreditDate =                    "CL050801";
        public const string _CL_Note =                          "CL050804";
        public const string _CL_QuantityAvailable =             "CL050994";
        public const string _CL_QuantityPurchased =             "CL050802";
        public const string _CL_QuantityReserved =              "CL051000";
        public const string _CL_QuantityReservedThisThread =    "CL051001";
        public const string _CL_QuantityUsed =                  "CL050993";
        public const string _CL_ServiceInvoiceLineId =          "CL050992";
        public const string _CL_SmsCreditId =                   "CL050800";


        public TrlCore_SqlTable_SmsCredit(TrlCore_Context context) : base(context) { }

        public TrlCore_SqlTable_SmsCredit(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }

        public TrlCore_SqlTable_SmsCredit(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }

        public TrlCore_SqlTable_SmsCredit(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

        public override void CreateDescriptors()
        {
        }

        public override void DefineConstraints()
        {
            DefineConstraint_Foreign(CommitteeId, "TB009974", "CL010006");
            DefineConstraint_Foreign(ServiceInvoiceLineId, "TB050867", "CL050885");
        }

        public static int GetAvailableCreditId(TrlCore_Context context, ExtCore.ExtCore_SqlConn sqlconn, int intCommitteeId)
        {
            TrlCore_SqlTable_SmsCredit sqlsmscredit = new TrlCore_SqlTable_SmsCredit(context);
            sqlsmscredit.SelectColumn(sqlsmscredit.SmsCreditId);
            sqlsmscredit.LoadRowsWithAvailableCredits(sqlconn, intCommitteeId);
            if (sqlsmscredit.dtable.Rows.Count == 0) { return 0; }
            sqlsmscredit.GetData(0);
            return sqlsmscredit.SmsCreditId.Data;
        }

        public string GetDerivation_QuantityAvailable()
        {
            return "(" + QuantityPurchased.SqlColName + "-" + QuantityUsed.SqlColName + "-" + QuantityReserved.SqlColName + ")";
        }

        public string GetDerivation_QuantityReservedThisThread()
        {
            return "(0)";
        }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
        }

        public void LoadRowsWithAvailableCredits(ExtCore.ExtCore_SqlConn sqlconn, int intCommitteeId)
        {
            SqlClear();
            AltWhere(CommitteeId, "=", intCommitteeId);
            string strSubset = "(" + GetDerivation_QuantityAvailable() + " > 0)";
            WhereAnd(strSubset);
            SetOrder(SmsCreditId);
            SqlLoad(sqlconn);
        }

        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }

        public override void SetTableInfo()
        {
            TableName = "TB050799";
            TableId = 50799;
            ViewName = "viewSmsCredit";
            DisplayName = "SMS Credit";
            SymbolicName = "SMSCredit";
            TriggersSupplied = true;
            SqlInitialize();
        }

    } // TrlCore_SqlTable_SmsCredit
    #pragma warning restore format

} // FenmeDex
