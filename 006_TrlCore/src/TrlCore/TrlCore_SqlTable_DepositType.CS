using System;
using System.Data.SqlClient;
using ExtCore;

namespace TrlCore
{
    [SqlTable]
    [AutoUpdate]
    public class TrlCore_SqlTable_DepositType : TrlCore_SqlTable
    {
        static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        protected ExtCore_DescInteger _DepositTypeId;
        protected ExtCore_DescString _DepositType;

        public new TrlCore_Context context { get { return ((TrlCore_Context)base.context); } }

        public override ExtCore_SqlTableStaticData StaticData { get { return (_StaticData); } }

        public const int _ID_DepositType = 11587;
        public const int _ID_DepositTypeId = 11588;

        public const string _CL_DepositType = "CL011587";
        public const string _CL_DepositTypeId = "CL011588";

        [IdentityKey()]
        [ColumnDescriptor()]
        public ExtCore_DescInteger DepositTypeId { get { if (_DepositTypeId == null) { _DepositTypeId = CreateDescInteger_Identity(_ID_DepositTypeId, _CL_DepositTypeId, "DepositTypeId"); }; return (_DepositTypeId); } }
        [ColumnDescriptor()]
        public ExtCore_DescString DepositType { get { if (_DepositType == null) { _DepositType = CreateDescString(_ID_DepositType, _CL_DepositType, "DepositType", 30); }; return (_DepositType); } }

        public TrlCore_SqlTable_DepositType(TrlCore_Context context) : base(context) { }

        public TrlCore_SqlTable_DepositType(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }

        public TrlCore_SqlTable_DepositType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }

        public TrlCore_SqlTable_DepositType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

        public override void CreateDescriptors() { }

        public override string GetDescription() { return (DepositType.Text + " [" + RecordID.ToString() + "]"); }

        [AutoUpdate()]
        protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo() { return (this.GetType().GetProperties(), this.GetType().GetFields(System.Reflection.BindingFlags.Instance | (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public))); }

        public override void Load(ExtCore_SqlConn sqlconn)
        {
            Load_Detail(sqlconn, "Contributions");
            Load_Detail(sqlconn, "Refunds");
            Load_Detail(sqlconn, "Loans");
            Load_Detail(sqlconn, "Receipts");
            Load_Detail(sqlconn, "Transfers In");
            Load_Detail(sqlconn, "Account Transfers");
        }

        public void Load_Detail(ExtCore_SqlConn sqlconn, string strName)
        {
            this.SqlInitialize();
            this.DepositType.Text = strName;
            this.SqlInsert(sqlconn);
        }

        [AutoUpdate()]
        public override void RegisterTableReferences() { }
        public override void SetTableInfo()
        {
            TableName = "TB011586";
            TableId = 11586;
            ViewName = "viewDepositType";
            DisplayName = "Deposit Type";
            SymbolicName = "DepositType";
            TriggersSupplied = true;
            SqlInitialize();
        }
    }
}
