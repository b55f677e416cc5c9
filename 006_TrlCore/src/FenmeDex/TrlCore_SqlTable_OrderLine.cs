using System.Reflection;
using ExtCore;

namespace TrlCore
{
    /// <summary>
    /// One row per order line. OrderId and ProductId link the line to its order and product, with
    /// foreign keys and inner joins on both.
    /// </summary>
    [SqlTable, AutoUpdate]
    public class TrlCore_SqlTable_OrderLine : TrlCore_SqlTable
    {
        protected ExtCore_DescBool _MembershipPeriodReconciled;
        protected ExtCore_DescDateTime _MembershipEndDate;
        protected ExtCore_DescDateTime _MembershipStartDate;
        protected ExtCore_DescDecimal _Extension;
        protected ExtCore_DescDecimal _QuantityOpen;
        protected ExtCore_DescDecimal _QuantityOrdered;
        protected ExtCore_DescDecimal _QuantityShipped;
        protected ExtCore_DescDecimal _UnitPrice;
        protected ExtCore_DescInteger _OrderId;
        protected ExtCore_DescInteger _OrderLineId;
        protected ExtCore_DescInteger _ProductId;
        protected ExtCore_DescString _Note;
        protected ExtCore_DescString _MembershipPeriodReconciledNote;
        public TrlCore_Context context
        {
            get
            {
                return base.context;
            }
        }
        public const int _ID_Extension = 49170;
        public const int _ID_MembershipPeriodReconciled = 54138;
        public const int _ID_MembershipPeriodReconciledNote = 54140;
        public const int _ID_MembershipEndDate = 52531;
        public const int _ID_MembershipStartDate = 52530;
        public const int _ID_Note = 49648;
        public const int _ID_OrderId = 49167;
        public const int _ID_OrderLineId = 49166;
        public const int _ID_ProductId = 49172;
        public const int _ID_QuantityOpen = 49651;
        public const int _ID_QuantityOrdered = 49168;
        public const int _ID_QuantityShipped = 49650;
        public const int _ID_UnitPrice = 49169;
        /// <summary>
        /// Each column name is "CL" plus its _ID_ padded to six digits, so 49170 gives "CL049170".
        /// Change both together.
        /// </summary>
        public const string _CL_Extension = "CL049170";
        public const string _CL_MembershipPeriodReconciled = "CL054138";
        public const string _CL_MembershipPeriodReconciledNote = "CL054140";
        public const string _CL_MembershipEndDate = "CL052531";
        public const string _CL_MembershipStartDate = "CL052530";
        public const string _CL_Note = "CL049648";
        public const string _CL_OrderId = "CL049167";
        public const string _CL_OrderLineId = "CL049166";
        public const string _CL_ProductId = "CL049172";
        public const string _CL_QuantityOpen = "CL049651";
        public const string _CL_QuantityOrdered = "CL049168";
        public const string _CL_QuantityShipped = "CL049650";
        public const string _CL_UnitPrice = "CL049169";
        public override ExtCore_SqlTableStaticData StaticData
        {
            get
            {
                return _StaticData;
            }
        }
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        [ColumnDescriptor()]
        public ExtCore_DescBool MembershipPeriodReconciled
        {
            get
            {
                // Descriptors are built on first access and cached. Each one pairs an _ID_ value
                // with its _CL_ name.
                if ((object)_MembershipPeriodReconciled == null)
                {
                    _MembershipPeriodReconciled = this.CreateDescBool(_ID_MembershipPeriodReconciled, _CL_MembershipPeriodReconciled, "MembershipPeriodReconciled");
                }
                return _MembershipPeriodReconciled;
            }
        }
        [ColumnDescriptor()]
        public ExtCore_DescDateTime MembershipEndDate
        {
            get
            {
                if ((object)_MembershipEndDate == null)
                {
                    _MembershipEndDate = this.CreateDescDateTime(_ID_MembershipEndDate, _CL_MembershipEndDate, "MembershipEndDate");
                }
                return _MembershipEndDate;
            }
        }
        [ColumnDescriptor()]
        public ExtCore_DescDateTime MembershipStartDate
        {
            get
            {
                if ((object)_MembershipStartDate == null)
                {
                    _MembershipStartDate = this.CreateDescDateTime(_ID_MembershipStartDate, _CL_MembershipStartDate, "MembershipStartDate");
                }
                return _MembershipStartDate;
            }
        }
        [ColumnDescriptor()]
        public ExtCore_DescDecimal Extension
        {
            get
            {
                if ((object)_Extension == null)
                {
                    _Extension = this.CreateDescDecimal(_ID_Extension, _CL_Extension, "Extension", 2);
                }
                return _Extension;
            }
        }
        [ColumnDescriptor()]
        public ExtCore_DescDecimal QuantityOpen
        {
            get
            {
                if ((object)_QuantityOpen == null)
                {
                    _QuantityOpen = this.CreateDescDecimal(_ID_QuantityOpen, _CL_QuantityOpen, "QuantityOpen", 0, true);
                }
                return _QuantityOpen;
            }
        }
        [ColumnDescriptor()]
        public ExtCore_DescDecimal QuantityOrdered
        {
            get
            {
                if ((object)_QuantityOrdered == null)
                {
                    _QuantityOrdered = this.CreateDescDecimal(_ID_QuantityOrdered, _CL_QuantityOrdered, "QuantityOrdered", 0);
                }
                return _QuantityOrdered;
            }
        }
        [ColumnDescriptor()]
        public ExtCore_DescDecimal QuantityShipped
        {
            get
            {
                if ((object)_QuantityShipped == null)
                {
                    _QuantityShipped = this.CreateDescDecimal(_ID_QuantityShipped, _CL_QuantityShipped, "QuantityShipped", 0, true);
                }
                return _QuantityShipped;
            }
        }
        [ColumnDescriptor()]
        public ExtCore_DescDecimal UnitPrice
        {
            get
            {
                if ((object)_UnitPrice == null)
                {
                    _UnitPrice = this.CreateDescDecimal(_ID_UnitPrice, _CL_UnitPrice, "UnitPrice", 2);
                    // Adding unit prices across lines gives no useful total, so this column is
                    // excluded from summing. Line totals come from Extension.
                    _UnitPrice.IsSummable = false;
                }
                return _UnitPrice;
            }
        }
        [ColumnDescriptor()]
        public ExtCore_DescInteger OrderId
        {
            get
            {
                if ((object)_OrderId == null)
                {
                    _OrderId = this.CreateDescInteger(_ID_OrderId, _CL_OrderId, "OrderId");
                }
                return _OrderId;
            }
        }
        [IdentityKey, ColumnDescriptor()]
        public ExtCore_DescInteger OrderLineId
        {
            get
            {
                if ((object)_OrderLineId == null)
                {
                    _OrderLineId = this.CreateDescInteger_Identity(_ID_OrderLineId, _CL_OrderLineId, "OrderLineId");
                }
                return _OrderLineId;
            }
        }
        [ColumnDescriptor()]
        public ExtCore_DescInteger ProductId
        {
            get
            {
                if ((object)_ProductId == null)
                {
                    _ProductId = this.CreateDescInteger(_ID_ProductId, _CL_ProductId, "ProductId");
                }
                return _ProductId;
            }
        }
        [ColumnDescriptor()]
        public ExtCore_DescString Note
        {
            get
            {
                if ((object)_Note == null)
                {
                    _Note = this.CreateDescString(_ID_Note, _CL_Note, "Note", 255, true, false);
                }
                return _Note;
            }
        }
        [ColumnDescriptor()]
        public ExtCore_DescString MembershipPeriodReconciledNote
        {
            get
            {
                if ((object)_MembershipPeriodReconciledNote == null)
                {
                    _MembershipPeriodReconciledNote = this.CreateDescString(_ID_MembershipPeriodReconciledNote, _CL_MembershipPeriodReconciledNote, "MembershipPeriodReconciledNote", 8000);
                }
                return _MembershipPeriodReconciledNote;
            }
        }
        public TrlCore_SqlTable_OrderLine(TrlCore_Context context) : base(context)
        {
        }
        public TrlCore_SqlTable_OrderLine(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }
        public TrlCore_SqlTable_OrderLine(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }
        public TrlCore_SqlTable_OrderLine(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }
        public override void CreateDescriptors()
        {
        }
        public override void CreateTableExtension()
        {
            // Asks for the extension only while _TableExtension is still null.
            if ((object)_TableExtension == null)
            {
                context.global.TableExtensions.GetInstance_OrderLine(this);
            }
        }
        public override void DefineConstraints()
        {
            this.DefineConstraint_Foreign(OrderId, "TB049160", "CL049162");
            this.DefineConstraint_Foreign(ProductId, "TB044821", "CL044820");
        }
        public override void DefineIndexes()
        {
            // Each lookup index ends in OrderLineId, the same tie-breaker used by SetOrder and
            // SelectRowsForOrder.
            this.DefineIndex(OrderId, OrderLineId);
            this.DefineIndex(ProductId, OrderLineId);
            this.DefineIndex(MembershipStartDate, OrderLineId);
            this.DefineIndex(MembershipEndDate, OrderLineId);
        }

        [AutoUpdate()]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // Returns the runtime type's public properties and all instance fields, public and
            // non-public. That includes the protected backing fields such as _Extension.
            return (this.GetType().GetProperties(), this.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
        }
        public decimal GetSubTotal()
        {
            decimal subtotal = default(decimal);
            // Walks every loaded row. GetData(i) makes row i current so Extension.Data reads that
            // row's amount. With no rows the result is 0, and afterwards the last row stays
            // current. Example: Extension values 10.50 and 4.25 give 14.75.
            for (int i = 0; i <= this.dtable.Rows.Count - 1; i++)
            {
                this.GetData(i);
                // Sums the stored Extension, not UnitPrice times a quantity. Rows whose Extension
                // is out of date are summed as stored.
                subtotal = subtotal + this.Extension.Data;
            }
            return subtotal;
        }
        public TrlCore_SqlTable_Order sqlorder { get; set; }

        [AutoUpdate()]
        [JoinInner(), JoinLinkage("OrderId", "OrderId"), JoinTableReference("sqlorder"), JoinIdentity("OrderLine_Order")]
        public TrlCore_SqlTable_Order Join_Order()
        {
            // A table can be joined only once per instance. A second call throws instead of
            // replacing sqlorder, which the default orders depend on.
            if ((object)sqlorder != null)
            {
                throw new ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.FenmeDex\\FenmeDex\\Source\\FenmeDex_SqlTable\\FenmeDex_SqlTable_OrderLine.CS", "Join_Order", 293);
            }
            sqlorder = new TrlCore_SqlTable_Order(context);
            Join(49191, sqlorder, OrderId, sqlorder.OrderId);
            return sqlorder;
        }
        public TrlCore_SqlTable_Product sqlproduct { get; set; }

        [AutoUpdate()]
        [JoinInner(), JoinLinkage("ProductId", "ProductId"), JoinTableReference("sqlproduct"), JoinIdentity("OrderLine_MarketingNotion")]
        public TrlCore_SqlTable_Product Join_Product()
        {
            // Same single-join rule as Join_Order, applied to sqlproduct.
            if ((object)sqlproduct != null)
            {
                throw new ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.FenmeDex\\FenmeDex\\Source\\FenmeDex_SqlTable\\FenmeDex_SqlTable_OrderLine.CS", "Join_Product", 310);
            }
            sqlproduct = new TrlCore_SqlTable_Product(context);
            Join(49176, sqlproduct, ProductId, sqlproduct.ProductId);
            return sqlproduct;
        }
        public TrlCore_SqlTable_Order sqlorderOwner { get; set; }
        public TrlCore_SqlTable_EventTicket sqleventticket { get; set; }
        public override void JoinSearchTables()
        {
            // Must come first, because it creates sqlorder before the next line uses it. Calling
            // Join_Order yourself before this method makes it throw the redundant join exception.
            Join_Order();
            sqlorder.JoinSearchTables();
            Join_Product();
            sqlproduct.JoinOuter_ProductType();
        }
        public override void RegisterTableNameAliases()
        {
            this.RegisterTableNameAlias(49214, "OrderLine/NotionDerivation");
            this.RegisterTableNameAlias(52533, "OrderLine/VoterDerivation");
        }
        public string SelectRowsForOrder(ExtCore_SqlParm sqlparmOrderId)
        {
            // Builds the query text and returns it; the call itself does not fetch rows. Lines
            // come back ordered by OrderLineId.
            this.Where(OrderId, "=", sqlparmOrderId);
            this.SetOrder(OrderLineId);
            this.SetSqlSelect();
            return this.strSql;
        }
        public override void SetDefaultListOrder()
        {
            // Reads sqlorder.OrderDate, so Join_Order must already have run. If sqlorder is null
            // this throws a NullReferenceException.
            this.SetDateSequenceOrder(sqlorder.OrderDate, OrderLineId);
        }
        public override void SetDefaultOrder()
        {
            // Same precondition as SetDefaultListOrder: sqlorder has to be joined first.
            this.SetOrder(sqlorder.OrderDate, OrderLineId);
        }
        public override void SetTableInfo()
        {
            // TableName follows the same pattern as TableId: 49161 gives "TB049161".
            TableName = "TB049161";
            TableId = 49161;
            ViewName = "viewOrderLine";
            DisplayName = "Order Line";
            SymbolicName = "OrderLine";
            TriggersSupplied = true;
            // Runs last, after the table identity and names above have been set.
            this.SqlInitialize();
        }
    }
}
