using System;
using System.Data;
using ExtCore;

namespace TrlCore
{
    [AutoUpdate][SqlTable]
    public class TrlCore_SqlTable_Order : TrlCore_SqlTable
    {
        /// <summary>
        /// Static, so one StaticData instance is shared by every order table object.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        protected ExtCore_DescDateTime _OrderDate;
        public ExtCore_SqlTable_PaymentType sqlpaymenttype;
        protected ExtCore_DescDecimal _Amount;
        protected ExtCore_DescDecimal _AmountBeforeDiscount;
        /// <summary>
        /// Of the money columns, only this one, AmountOpen and AmountPaid allow null. All six keep
        /// two decimal places.
        /// </summary>
        protected ExtCore_DescDecimal _AmountBuyerOptedGatewayFee;
        protected ExtCore_DescDecimal _AmountOpen;
        protected ExtCore_DescDecimal _AmountPaid;
        protected ExtCore_DescDecimal _Discount;
        protected ExtCore_DescInteger _AddressBillingId;
        public TrlCore_SqlTable_Address sqladdressBilling;
        protected ExtCore_DescInteger _AddressShippingId;
        public TrlCore_SqlTable_Address sqladdressShipping;
        protected ExtCore_DescInteger _ContributionId;
        public TrlCore_SqlTable_Contribution sqlcontribution;
        protected ExtCore_DescInteger _EventId;
        public TrlCore_SqlTable_Event sqlevent;
        protected ExtCore_DescInteger _EventPromoId;
        protected ExtCore_DescInteger _OrderId;
        protected ExtCore_DescInteger _OrderStatusId;
        public TrlCore_SqlTable_OrderStatus sqlorderstatus;
        protected ExtCore_DescInteger _PaymentTypeId;
        protected ExtCore_DescInteger _VoterBuyerId;
        protected ExtCore_DescInteger _VoterId;
        public TrlCore_SqlTable_Voter sqlvoter;
        public TrlCore_SqlTable_Voter sqlvoterBuyer;
        public TrlCore_SqlTable_EventPromo sqleventpromo;
        protected ExtCore_DescString _BuyerComment;
        public const int _ID_AddressBillingId = 49496;
        public const int _ID_AddressShippingId = 49497;
        public const int _ID_Amount = 49177;
        public const int _ID_AmountBeforeDiscount = 50089;
        public const int _ID_AmountBuyerOptedGatewayFee = 53385;
        public const int _ID_AmountOpen = 49179;
        public const int _ID_AmountPaid = 49178;
        public const int _ID_BuyerComment = 50002;
        public const int _ID_ContributionId = 49163;
        public const int _ID_Discount = 50090;
        public const int _ID_EventId = 49203;
        public const int _ID_EventPromoId = 50091;
        public const int _ID_OrderDate = 49165;
        public const int _ID_OrderId = 49162;
        public const int _ID_OrderStatusId = 49658;
        public const int _ID_PaymentTypeId = 49525;
        public const int _ID_VoterBuyerId = 52554;
        public const int _ID_VoterId = 49164;
        /// <summary>
        /// Each column code is "CL" plus its _ID constant padded to six digits, for example 49177
        /// gives "CL049177". Keep the pair in step when adding a column.
        /// </summary>
        public const String _CL_AddressBillingId = "CL049496";
        public const String _CL_AddressShippingId = "CL049497";
        public const String _CL_Amount = "CL049177";
        public const String _CL_AmountBeforeDiscount = "CL050089";
        public const String _CL_AmountBuyerOptedGatewayFee = "CL053385";
        public const String _CL_AmountOpen = "CL049179";
        public const String _CL_AmountPaid = "CL049178";
        public const String _CL_BuyerComment = "CL050002";
        public const String _CL_ContributionId = "CL049163";
        public const String _CL_Discount = "CL050090";
        public const String _CL_EventId = "CL049203";
        public const String _CL_EventPromoId = "CL050091";
        public const String _CL_OrderDate = "CL049165";
        public const String _CL_OrderId = "CL049162";
        public const String _CL_OrderStatusId = "CL049658";
        public const String _CL_PaymentTypeId = "CL049525";
        public const String _CL_VoterBuyerId = "CL052554";
        public const String _CL_VoterId = "CL049164";
        /// <summary>
        /// The as cast yields null if the base context is not a TrlCore_Context.
        /// </summary>
        public new TrlCore_Context context => base.context as TrlCore_Context;
        public override ExtCore_SqlTableStaticData StaticData => _StaticData;
        [ColumnDescriptor]
        public ExtCore_DescDateTime OrderDate
        {
            get
            {
                // Descriptors are built on first access. Settings such as NullAllowed are applied
                // only inside this null check, so a change made after the first read would not
                // happen on creation.
                if (_OrderDate == null)
                {
                    _OrderDate = base.CreateDescDateTime(TrlCore_SqlTable_Order._ID_OrderDate, _CL_OrderDate, "OrderDate");
                    _OrderDate.LargeDateTime = true;
                }
                return _OrderDate;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescDecimal Amount
        {
            get
            {
                if (_Amount == null)
                {
                    _Amount = base.CreateDescDecimal(TrlCore_SqlTable_Order._ID_Amount, _CL_Amount, "Amount", 2);
                }
                return _Amount;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescDecimal AmountBeforeDiscount
        {
            get
            {
                if (_AmountBeforeDiscount == null)
                {
                    _AmountBeforeDiscount = base.CreateDescDecimal(TrlCore_SqlTable_Order._ID_AmountBeforeDiscount, _CL_AmountBeforeDiscount, "AmountBeforeDiscount", 2);
                }
                return _AmountBeforeDiscount;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescDecimal AmountBuyerOptedGatewayFee
        {
            get
            {
                if (_AmountBuyerOptedGatewayFee == null)
                {
                    // Nullable, so an order can carry no gateway fee value at all rather than
                    // zero.
                    _AmountBuyerOptedGatewayFee = base.CreateDescDecimal(TrlCore_SqlTable_Order._ID_AmountBuyerOptedGatewayFee, _CL_AmountBuyerOptedGatewayFee, "AmountBuyerOptedGatewayFee", 2);
                    _AmountBuyerOptedGatewayFee.NullAllowed = true;
                }
                return _AmountBuyerOptedGatewayFee;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescDecimal AmountOpen
        {
            get
            {
                if (_AmountOpen == null)
                {
                    _AmountOpen = base.CreateDescDecimal(TrlCore_SqlTable_Order._ID_AmountOpen, _CL_AmountOpen, "AmountOpen", 2);
                    _AmountOpen.NullAllowed = true;
                }
                return _AmountOpen;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescDecimal AmountPaid
        {
            get
            {
                if (_AmountPaid == null)
                {
                    _AmountPaid = base.CreateDescDecimal(TrlCore_SqlTable_Order._ID_AmountPaid, _CL_AmountPaid, "AmountPaid", 2);
                    _AmountPaid.NullAllowed = true;
                }
                return _AmountPaid;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescDecimal Discount
        {
            get
            {
                if (_Discount == null)
                {
                    _Discount = base.CreateDescDecimal(TrlCore_SqlTable_Order._ID_Discount, _CL_Discount, "Discount", 2);
                }
                return _Discount;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger AddressBillingId
        {
            get
            {
                if (_AddressBillingId == null)
                {
                    _AddressBillingId = base.CreateDescInteger(TrlCore_SqlTable_Order._ID_AddressBillingId, _CL_AddressBillingId, "AddressBillingId");
                    _AddressBillingId.NullAllowed = true;
                }
                return _AddressBillingId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger AddressShippingId
        {
            get
            {
                if (_AddressShippingId == null)
                {
                    _AddressShippingId = base.CreateDescInteger(TrlCore_SqlTable_Order._ID_AddressShippingId, _CL_AddressShippingId, "AddressShippingId");
                    _AddressShippingId.NullAllowed = true;
                }
                return _AddressShippingId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger ContributionId
        {
            get
            {
                if (_ContributionId == null)
                {
                    _ContributionId = base.CreateDescInteger(TrlCore_SqlTable_Order._ID_ContributionId, _CL_ContributionId, "ContributionId");
                    _ContributionId.NullAllowed = true;
                }
                return _ContributionId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger EventId
        {
            get
            {
                if (_EventId == null)
                {
                    _EventId = base.CreateDescInteger(TrlCore_SqlTable_Order._ID_EventId, _CL_EventId, "EventId");
                    _EventId.NullAllowed = true;
                }
                return _EventId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger EventPromoId
        {
            get
            {
                if (_EventPromoId == null)
                {
                    _EventPromoId = base.CreateDescInteger(TrlCore_SqlTable_Order._ID_EventPromoId, _CL_EventPromoId, "EventPromoId");
                    _EventPromoId.NullAllowed = true;
                }
                return _EventPromoId;
            }
        }
        [ColumnDescriptor][IdentityKey]
        public ExtCore_DescInteger OrderId
        {
            get
            {
                if (_OrderId == null)
                {
                    // Identity key, so the database assigns the value on insert.
                    _OrderId = base.CreateDescInteger_Identity(TrlCore_SqlTable_Order._ID_OrderId, _CL_OrderId, "OrderId");
                }
                return _OrderId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger OrderStatusId
        {
            get
            {
                if (_OrderStatusId == null)
                {
                    // Also required, unlike the other foreign key columns.
                    _OrderStatusId = base.CreateDescInteger(TrlCore_SqlTable_Order._ID_OrderStatusId, _CL_OrderStatusId, "OrderStatusId");
                }
                return _OrderStatusId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger PaymentTypeId
        {
            get
            {
                if (_PaymentTypeId == null)
                {
                    _PaymentTypeId = base.CreateDescInteger(TrlCore_SqlTable_Order._ID_PaymentTypeId, _CL_PaymentTypeId, "PaymentTypeId");
                    _PaymentTypeId.NullAllowed = true;
                }
                return _PaymentTypeId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger VoterBuyerId
        {
            get
            {
                if (_VoterBuyerId == null)
                {
                    _VoterBuyerId = base.CreateDescInteger(TrlCore_SqlTable_Order._ID_VoterBuyerId, _CL_VoterBuyerId, "VoterBuyerId");
                    _VoterBuyerId.NullAllowed = true;
                    // The entity name differs from the column name given above; keep both in step
                    // when renaming, since the join and constraint still go to Voter ContactId.
                    _VoterBuyerId.EntityName = "PaymentContactId";
                }
                return _VoterBuyerId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger VoterId
        {
            get
            {
                if (_VoterId == null)
                {
                    // VoterId never sets NullAllowed, so every order needs a voter.
                    _VoterId = base.CreateDescInteger(TrlCore_SqlTable_Order._ID_VoterId, _CL_VoterId, "VoterId");
                }
                return _VoterId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescString BuyerComment
        {
            get
            {
                if (_BuyerComment == null)
                {
                    // Holds at most 500 characters.
                    _BuyerComment = base.CreateDescString(TrlCore_SqlTable_Order._ID_BuyerComment, _CL_BuyerComment, "BuyerComment", 500);
                }
                return _BuyerComment;
            }
        }
        public TrlCore_SqlTable_Order(TrlCore_Context context)
          : base(context)
        {
        }
        public TrlCore_SqlTable_Order(TrlCore_Context context, bool flgSelect)
          : base(context, flgSelect)
        {
        }
        public TrlCore_SqlTable_Order(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
          : base(context, sqldatabase)
        {
        }
        public TrlCore_SqlTable_Order(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
          : base(context, sqldatabase, flgSelect)
        {
        }
        public override void Correct(ExtCore_SqlConn sqlconn)
        {
        }
        /// <summary>
        /// Left empty because each column property creates its own descriptor on first access.
        /// </summary>
        public override void CreateDescriptors()
        {
        }
        public override void CreateTableExtension()
        {
            // Returns early so repeated calls never request a second extension instance.
            if (_TableExtension != null)
            {
                return;
            }
            context.global.TableExtensions.GetInstance_Order(this);
        }
        public override void DefineConstraints()
        {
            DefineConstraint_Foreign(ContributionId, "TB010611", "CL010562");
            DefineConstraint_Foreign(EventId, "TB011277", "CL011279");
            DefineConstraint_Foreign(EventPromoId, "TB050079", "CL050080");
            // VoterBuyerId and VoterId both reference the same voter key, as billing and shipping
            // below share the address key.
            DefineConstraint_Foreign(VoterBuyerId, "TB005498", "CL005500");
            DefineConstraint_Foreign(VoterId, "TB005498", "CL005500");
            DefineConstraint_Foreign(AddressBillingId, "TB044697", "CL044699");
            DefineConstraint_Foreign(AddressShippingId, "TB044697", "CL044699");
            DefineConstraint_Foreign(PaymentTypeId, ExtCore_TableNames.PaymentType, "CL049514");
            // Unlike the others, the OrderStatusId link is declared passive.
            DefinePassiveConstraint_Foreign(OrderStatusId, "TB049654", "CL049652");
        }
        public override void DefineIndexes()
        {
            DefineIndex(ContributionId);
            // EventId leads here for LoadRowsForEvent, and VoterId leads the next index for
            // LoadRowsForVoter and SelectRowsForVoter.
            DefineIndex(EventId, OrderId);
            DefineIndex(VoterId, EventId);
            DefineIndex(EventId, VoterId, OrderId);
            // Filtered on non-null because these three columns allow null, so rows without a value
            // stay out of the index. They serve SelectRowsForAddress and
            // SelectRowsForPaymentVoter.
            DefineIndex_FilteredOnNonNull(AddressBillingId);
            DefineIndex_FilteredOnNonNull(AddressShippingId);
            DefineIndex_FilteredOnNonNull(VoterBuyerId);
        }
        /// <summary>
        /// Returns text such as "Order ID 123".
        /// </summary>
        public override String GetDescription() => "Order ID " + OrderId.Data.ToString();
        /// <summary>
        /// Sums Extension over all lines of the current OrderId, so a row must be loaded first. It
        /// returns 0 when the order has no lines. Lines of 10.00 and 5.50 give 15.50. Decimal
        /// addition throws OverflowException rather than wrapping if the sum exceeds decimal range.
        /// </summary>
        public decimal GetOrderLineExtensionTotal()
        {
            TrlCore_SqlTable_OrderLine sqlOrderLine = new TrlCore_SqlTable_OrderLine(context);
            // Only Extension is selected, because the sum needs no other line columns.
            sqlOrderLine.SelectColumn(sqlOrderLine.Extension);
            sqlOrderLine.AltWhere(sqlOrderLine.OrderId, "=", OrderId.Data);
            sqlOrderLine.SqlLoad();
            decimal d = 0;
            for (int intLine = 0; intLine < sqlOrderLine.dtable.Rows.Count; ++intLine)
            {
                sqlOrderLine.GetData(intLine);
                d += sqlOrderLine.Extension.Data;
            }
            return d;
        }
        [AutoUpdate]
        protected override (
                        System.Reflection.PropertyInfo[]
                      , System.Reflection.FieldInfo[])
          GetReflectionInfo()
        {
            // Public properties plus public and non-public instance fields, so the protected
            // descriptor fields and the public sql join fields are both included. The static
            // _StaticData is left out because BindingFlags.Static is not given.
            return ( GetType().GetProperties()
                   , GetType().GetFields(  System.Reflection.BindingFlags.NonPublic
                                         | System.Reflection.BindingFlags.Public
                                         | System.Reflection.BindingFlags.Instance));
        }
        public TrlCore_SqlTable_Voter Join_Voter()
        {
            return Join_Voter(null);
        }
        public TrlCore_SqlTable_Voter Join_Voter(String strTableNameAs)
        {
            if (sqlvoter != null)
            {
                throw new ExtCore_Exception("redundant join request", "C:\\Users\\developer\\source\\repos\\Ext.SybeTro\\Ext.FenmeDex\\FenmeDex\\Source\\FenmeDex_SqlTable\\FenmeDex_SqlTable_Order.CS", "Join_Voter", 469);
            }
            sqlvoter = new TrlCore_SqlTable_Voter(context);
            if (strTableNameAs != null)
            {
                sqlvoter.TableNameAs = strTableNameAs;
            }
            Join(49205, sqlvoter, VoterId, sqlvoter.ContactId);
            return sqlvoter;
        }
        [AutoUpdate][JoinOuter]
        [JoinLinkage(nameof(AddressBillingId), nameof(TrlCore_SqlTable_Address.AddressId))]
        [JoinTableReference(nameof(sqladdressBilling))][JoinIdentity("Address_AddressBilling")]
        [JoinTableNameAs("Address_Billing")]
        public TrlCore_SqlTable_Address JoinOuter_AddressBilling()
        {
            if (sqladdressBilling != null)
            {
                throw new ExtCore_Exception("redundant join request", "C:\\Users\\developer\\source\\repos\\Ext.SybeTro\\Ext.FenmeDex\\FenmeDex\\Source\\FenmeDex_SqlTable\\FenmeDex_SqlTable_Order.CS", "JoinOuter_AddressBilling", 490);
            }
            sqladdressBilling = new TrlCore_SqlTable_Address(context);
            // Billing and shipping both join the Address table, so each gets its own alias for the
            // two joins to coexist in one statement.
            sqladdressBilling.TableNameAs = "TB049499";
            JoinOuter(49493, sqladdressBilling, AddressBillingId, sqladdressBilling.AddressId);
            return sqladdressBilling;
        }
        [AutoUpdate][JoinOuter]
        [JoinLinkage(nameof(AddressShippingId), nameof(TrlCore_SqlTable_Address.AddressId))]
        [JoinTableReference(nameof(sqladdressShipping))][JoinIdentity("Address_AddressShipping")]
        [JoinTableNameAs("Address_Shipping")]
        public TrlCore_SqlTable_Address JoinOuter_AddressShipping()
        {
            if (sqladdressShipping != null)
            {
                throw new ExtCore_Exception("redundant join request", "C:\\Users\\developer\\source\\repos\\Ext.SybeTro\\Ext.FenmeDex\\FenmeDex\\Source\\FenmeDex_SqlTable\\FenmeDex_SqlTable_Order.CS", "JoinOuter_AddressShipping", 509);
            }
            sqladdressShipping = new TrlCore_SqlTable_Address(context);
            sqladdressShipping.TableNameAs = "TB049498";
            JoinOuter(49494, sqladdressShipping, AddressShippingId, sqladdressShipping.AddressId);
            return sqladdressShipping;
        }
        [AutoUpdate][JoinOuter]
        [JoinLinkage(nameof(ContributionId), nameof(TrlCore_SqlTable_Contribution.ContributionId))]
        [JoinTableReference(nameof(sqlcontribution))][JoinIdentity("Order_Contribution")]
        public TrlCore_SqlTable_Contribution JoinOuter_Contribution()
        {
            if (sqlcontribution != null)
            {
                throw new ExtCore_Exception("redundant join request", "C:\\Users\\developer\\source\\repos\\Ext.SybeTro\\Ext.FenmeDex\\FenmeDex\\Source\\FenmeDex_SqlTable\\FenmeDex_SqlTable_Order.CS", "JoinOuter_Contribution", 527);
            }
            sqlcontribution = new TrlCore_SqlTable_Contribution(context);
            JoinOuter(49649, sqlcontribution, ContributionId, sqlcontribution.ContributionId);
            return sqlcontribution;
        }
        [AutoUpdate][JoinOuter]
        [JoinLinkage(nameof(EventId), nameof(TrlCore_SqlTable_Event.EventId))]
        [JoinTableReference(nameof(sqlevent))][JoinIdentity("Order_Event")]
        public TrlCore_SqlTable_Event JoinOuter_Event()
        {
            if (sqlevent != null)
            {
                throw new ExtCore_Exception("redundant join request", "C:\\Users\\developer\\source\\repos\\Ext.SybeTro\\Ext.FenmeDex\\FenmeDex\\Source\\FenmeDex_SqlTable\\FenmeDex_SqlTable_Order.CS", "JoinOuter_Event", 544);
            }
            sqlevent = new TrlCore_SqlTable_Event(context);
            JoinOuter(49204, sqlevent, EventId, sqlevent.EventId);
            return sqlevent;
        }
        [AutoUpdate][JoinOuter]
        [JoinLinkage(nameof(OrderStatusId), nameof(TrlCore_SqlTable_OrderStatus.OrderStatusId))]
        [JoinTableReference(nameof(sqlorderstatus))]
        [JoinIdentity("Order_OrderStatus")]
        public TrlCore_SqlTable_OrderStatus JoinOuter_OrderStatus()
        {
            if (sqlorderstatus != null)
            {
                throw new ExtCore_Exception("redundant join request", "C:\\Users\\developer\\source\\repos\\Ext.SybeTro\\Ext.FenmeDex\\FenmeDex\\Source\\FenmeDex_SqlTable\\FenmeDex_SqlTable_Order.CS", "JoinOuter_OrderStatus", 563);
            }
            sqlorderstatus = new TrlCore_SqlTable_OrderStatus(context);
            JoinOuter(49659, sqlorderstatus, OrderStatusId, sqlorderstatus.OrderStatusId);
            return sqlorderstatus;
        }
        [AutoUpdate][JoinOuter]
        [JoinLinkage(nameof(PaymentTypeId), nameof(ExtCore_SqlTable_PaymentType.PaymentTypeId))]
        [JoinTableReference(nameof(sqlpaymenttype))][JoinIdentity("Order_PaymentType")]
        public ExtCore_SqlTable_PaymentType JoinOuter_PaymentType()
        {
            if (sqlpaymenttype != null)
            {
                throw new ExtCore_Exception("redundant join request", "C:\\Users\\developer\\source\\repos\\Ext.SybeTro\\Ext.FenmeDex\\FenmeDex\\Source\\FenmeDex_SqlTable\\FenmeDex_SqlTable_Order.CS", "JoinOuter_PaymentType", 580);
            }
            // The only join built with this table's sqldatabase as well as the context, so it
            // follows whichever database this instance was constructed with.
            sqlpaymenttype = new ExtCore_SqlTable_PaymentType(context, sqldatabase);
            JoinOuter(49526, sqlpaymenttype, PaymentTypeId, sqlpaymenttype.PaymentTypeId);
            return sqlpaymenttype;
        }
        [AutoUpdate][JoinOuter]
        [JoinLinkage(nameof(EventPromoId), nameof(TrlCore_SqlTable_EventPromo.EventPromoId))]
        [JoinTableReference(nameof(sqleventpromo))][JoinIdentity("Order_Promo")]
        public TrlCore_SqlTable_EventPromo JoinOuter_Promo()
        {
            if (sqleventpromo != null)
            {
                throw new ExtCore_Exception("redundant join request", "C:\\Users\\developer\\source\\repos\\Ext.SybeTro\\Ext.FenmeDex\\FenmeDex\\Source\\FenmeDex_SqlTable\\FenmeDex_SqlTable_Order.CS", "JoinOuter_Promo", 597);
            }
            sqleventpromo = new TrlCore_SqlTable_EventPromo(context);
            JoinOuter(52557, sqleventpromo, EventPromoId, sqleventpromo.EventPromoId);
            return sqleventpromo;
        }
        public TrlCore_SqlTable_Voter JoinOuter_Voter()
        {
            return JoinOuter_Voter(null);
        }
        /// <summary>
        /// Shares sqlvoter and join id 49205 with Join_Voter, so only one of the two can be used on
        /// an instance; the second call throws. A non-null strTableNameAs replaces the alias, and
        /// null keeps the table's own name.
        /// </summary>
        public TrlCore_SqlTable_Voter JoinOuter_Voter(String strTableNameAs)
        {
            if (sqlvoter != null)
            {
                throw new ExtCore_Exception("redundant join request", "C:\\Users\\developer\\source\\repos\\Ext.SybeTro\\Ext.FenmeDex\\FenmeDex\\Source\\FenmeDex_SqlTable\\FenmeDex_SqlTable_Order.CS", "JoinOuter_Voter", 612);
            }
            sqlvoter = new TrlCore_SqlTable_Voter(context);
            if (strTableNameAs != null)
            {
                sqlvoter.TableNameAs = strTableNameAs;
            }
            JoinOuter(49205, sqlvoter, VoterId, sqlvoter.ContactId);
            return sqlvoter;
        }
        [AutoUpdate][JoinOuter]
        [JoinLinkage(nameof(VoterBuyerId), nameof(TrlCore_SqlTable_Voter.ContactId))]
        [JoinTableReference(nameof(sqlvoterBuyer))]
        [JoinIdentity("Order_VoterBuyer")]
        [JoinTableNameAs("VoterBuyer")]
        public TrlCore_SqlTable_Voter JoinOuter_VoterBuyer()
        {
            if (sqlvoterBuyer != null)
            {
                throw new ExtCore_Exception("redundant join request", "C:\\Users\\developer\\source\\repos\\Ext.SybeTro\\Ext.FenmeDex\\FenmeDex\\Source\\FenmeDex_SqlTable\\FenmeDex_SqlTable_Order.CS", "JoinOuter_VoterBuyer", 633);
            }
            sqlvoterBuyer = new TrlCore_SqlTable_Voter(context);
            // VoterId joins the same Voter table, so the buyer join needs its own alias to sit
            // beside Join_Voter or JoinOuter_Voter.
            sqlvoterBuyer.TableNameAs = "TB052703";
            JoinOuter(52704, sqlvoterBuyer, VoterBuyerId, sqlvoterBuyer.ContactId);
            return sqlvoterBuyer;
        }
        /// <summary>
        /// Join_Voter is an inner join, so orders whose VoterId finds no voter row drop out of
        /// search results; the other joins are outer and keep the order row. It must run first
        /// because the address, household and occupation joins below hang off sqlvoter. Calling
        /// this after any voter join on the same instance throws "redundant join request".
        /// </summary>
        public override void JoinSearchTables()
        {
            // Join_Voter already stores sqlvoter, so this assignment keeps the same object.
            sqlvoter = Join_Voter();
            JoinOuter_AddressBilling();
            JoinOuter_AddressShipping();
            JoinOuter_Contribution();
            JoinOuter_Event();
            JoinOuter_OrderStatus();
            JoinOuter_PaymentType();
            JoinOuter_Promo();
            // Each sqlvoter address join fills its own sqladdress field, which is read on the next
            // line, so the join must come before the read. All five join the same Address table,
            // and the bracketed suffix keeps their columns apart in display names.
            sqlvoter.JoinOuter_DefaultDisplayAddress();
            TrlCore_SqlTable_Address sqladdressDefaultDisplay1 = sqlvoter.sqladdressDefaultDisplay;
            sqladdressDefaultDisplay1.DisplayName = sqladdressDefaultDisplay1.DisplayName + " [DefaultDisplay]";
            sqlvoter.JoinOuter_HomeAddress();
            TrlCore_SqlTable_Address sqladdressHome1 = sqlvoter.sqladdressHome;
            sqladdressHome1.DisplayName = sqladdressHome1.DisplayName + " [Home]";
            sqlvoter.JoinOuter_MailingAddress();
            TrlCore_SqlTable_Address sqladdressMailing1 = sqlvoter.sqladdressMailing;
            sqladdressMailing1.DisplayName = sqladdressMailing1.DisplayName + " [Mailing]";
            sqlvoter.JoinOuter_RegistrationAddress();
            TrlCore_SqlTable_Address sqladdressRegistration1 = sqlvoter.sqladdressRegistration;
            sqladdressRegistration1.DisplayName = sqladdressRegistration1.DisplayName + " [Registration]";
            sqlvoter.JoinOuter_WorkAddress();
            TrlCore_SqlTable_Address sqladdressWork1 = sqlvoter.sqladdressWork;
            sqladdressWork1.DisplayName = sqladdressWork1.DisplayName + " [Work]";
            sqlvoter.JoinOuter_Household();
            sqlvoter.JoinOuter_StateOccupationType();
        }
        /// <summary>
        /// Loads at once through the given connection, while the Select methods below only build
        /// and return the SQL text.
        /// </summary>
        public void LoadRowsForEvent(ExtCore_SqlConn sqlconn, int intEventId)
        {
            AltWhere(EventId, "=", intEventId);
            SqlLoad(sqlconn);
        }
        public void LoadRowsForVoter(ExtCore_SqlConn sqlconn, int intVoterId)
        {
            AltWhere(VoterId, "=", intVoterId);
            SqlLoad(sqlconn);
        }
        /// <summary>
        /// An order matches when either address column equals the parameter, so an order using one
        /// address for both billing and shipping appears once. The filtered indexes on the two
        /// columns serve this lookup.
        /// </summary>
        public String SelectRowsForAddress(ExtCore_SqlParm sqlparmAddressId)
        {
            Where(AddressBillingId, "=", sqlparmAddressId);
            WhereOr(AddressShippingId, "=", sqlparmAddressId);
            SetSqlSelect();
            return strSql;
        }
        public String SelectRowsForContribution(ExtCore_SqlParm sqlparmContributionId)
        {
            Where(ContributionId, "=", sqlparmContributionId);
            SetSqlSelect();
            return strSql;
        }
        public String SelectRowsForPaymentVoter(ExtCore_SqlParm sqlparmVoterId)
        {
            Where(VoterBuyerId, "=", sqlparmVoterId);
            SetSqlSelect();
            return strSql;
        }
        public String SelectRowsForVoter(ExtCore_SqlParm sqlparmVoterId)
        {
            Where(VoterId, "=", sqlparmVoterId);
            SetSqlSelect();
            return strSql;
        }
        /// <summary>
        /// Matches orders where the parameter is the voter, or the buyer when VoterBuyerId is not
        /// null. An order whose voter and buyer are the same person still comes back as one row,
        /// since both tests sit in one OR condition.
        /// </summary>
        public String SelectRowsForVoterOrBuyer(ExtCore_SqlParm sqlparmVoterId)
        {
            Where(VoterId, "=", sqlparmVoterId);
            var Where_VoterBuyerId  = ExtCore_SqlTable.StringFromNotNull(context, VoterBuyerId);
                Where_VoterBuyerId  = ExtCore_SqlTable.StringFromRelationAnd(context
                                    , Where_VoterBuyerId
                                    , VoterBuyerId, "=", sqlparmVoterId);
            WhereOr(Where_VoterBuyerId);
            SetSqlSelect();
            return strSql;
        }
        /// <summary>
        /// Both default orders sort by OrderDate and use OrderId to break ties between orders with
        /// equal dates.
        /// </summary>
        public override void SetDefaultListOrder()
        {
            SetDateSequenceOrder(OrderDate, OrderId);
        }
        public override void SetDefaultOrder()
        {
            SetOrder(OrderDate, OrderId);
        }
        public override void SetTableInfo()
        {
            // Follows the same pattern as the column codes: TableId 49160 gives "TB049160".
            TableName = "TB049160";
            TableId = 49160;
            ViewName = "viewOrder";
            DisplayName = "Order";
            SymbolicName = "Order";
            TriggersSupplied = true;
        }
    }
}
