using System.Reflection;
using ExtCore;

namespace TrlCore
{
    [SqlTable, AutoUpdate()]
    public class TrlCore_SqlTable_OrderStatus : TrlCore_SqlTable
    {
        protected ExtCore_DescInteger _OrderStatusId;
        protected ExtCore_DescString _OrderStatus;
        public TrlCore_Context context
        {
            get
            {
                return base.context;
            }
        }
        public const int _ID_OrderStatus = 49653;
        public const int _ID_OrderStatusId = 49652;
        public const string _CL_OrderStatus = "CL049653";
        public const string _CL_OrderStatusId = "CL049652";
        public override ExtCore_SqlTableStaticData StaticData
        {
            get
            {
                return _StaticData;
            }
        }
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        [IdentityKey, ColumnDescriptor()]
        public ExtCore_DescInteger OrderStatusId
        {
            get
            {
                if ((object)_OrderStatusId == null)
                {
                    _OrderStatusId = this.CreateDescInteger_Identity(_ID_OrderStatusId, _CL_OrderStatusId, "OrderStatusId");
                }
                return _OrderStatusId;
            }
        }
        [ColumnDescriptor()]
        public ExtCore_DescString OrderStatus
        {
            get
            {
                if ((object)_OrderStatus == null)
                {
                    _OrderStatus = this.CreateDescString(_ID_OrderStatus, _CL_OrderStatus, "OrderStatus", 255);
                }
                return _OrderStatus;
            }
        }
        public TrlCore_SqlTable_OrderStatus(TrlCore_Context context) : base(context)
        {
        }
        public TrlCore_SqlTable_OrderStatus(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }
        public TrlCore_SqlTable_OrderStatus(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }
        public TrlCore_SqlTable_OrderStatus(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }
        public override void CreateDescriptors()
        {
        }
        public override void DefineConstraints()
        {
        }

        [AutoUpdate()]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            return (this.GetType().GetProperties(), this.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
        }
        public override void Load(ExtCore_SqlConn sqlconn)
        {
            // Turns identity insert on so the fixed ids passed below are stored, instead of ids
            // the database generates itself.
            this.SetIdentityInsert(sqlconn, true);
            try
            {
                // Seeds the three statuses with explicit ids. Existing rows keep whatever ids they
                // were stored with.
                this.Load_Detail(sqlconn, 49655, "Open");
                this.Load_Detail(sqlconn, 49656, "Completed");
                this.Load_Detail(sqlconn, 49657, "Cancelled");
            }
            finally
            {
                this.SetIdentityInsert(sqlconn, false);
            }
        }
        public void Load_Detail(ExtCore_SqlConn sqlconn, int intOrderStatusId, string strStatus)
        {
            // Runs before each row, so each insert starts from a freshly initialised record.
            this.SqlInitialize();
            OrderStatusId.Data = intOrderStatusId;
            OrderStatus.Text = strStatus;
            this.SqlInsert(sqlconn);
        }

        [AutoUpdate()]
        public override void RegisterTableReferences()
        {
        }
        public override void SetTableInfo()
        {
            TableName = "TB049654";
            TableId = 49654;
            ViewName = "viewOrderStatus";
            DisplayName = "Order Status";
            SymbolicName = "OrderStatus";
            TriggersSupplied = true;
            this.SqlInitialize();
        }
    }
}
