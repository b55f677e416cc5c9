namespace TrlCore
{
    using System;
    using System.Reflection;
    using ExtCore;

    
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_PaymentMethodType : TrlCore_SqlTable
    {
        static private new readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();

        protected ExtCore_DescInteger _PaymentMethodTypeId = null;
        protected ExtCore_DescString _Description = null;
        public const int _ID_Description = 51441;
        public const int _ID_PaymentMethodTypeId = 51440;
        public const string _CL_Description = "CL051441";
        public const string _CL_PaymentMethodTypeId = "CL051440";
        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }
        public TrlCore_Context context { get { return ((TrlCore_Context)(base.context)); } }
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger PaymentMethodTypeId
        {
            get
            {
                if (_PaymentMethodTypeId == null)
                {
                    _PaymentMethodTypeId = this.CreateDescInteger_Identity(_ID_PaymentMethodTypeId, _CL_PaymentMethodTypeId, "PaymentMethodTypeId");
                }

                return _PaymentMethodTypeId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescString Description
        {
            get
            {
                if (_Description == null)
                {
                    _Description = this.CreateDescString(_ID_Description, _CL_Description, "Description", 255);
                }

                return _Description;
            }
        }
        public TrlCore_SqlTable_PaymentMethodType(TrlCore_Context context) : base(context) { }
        public TrlCore_SqlTable_PaymentMethodType(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
        public TrlCore_SqlTable_PaymentMethodType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
        public TrlCore_SqlTable_PaymentMethodType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }
        public override void CreateDescriptors()
        {
        }
        public override void DefineConstraints()
        {
        }

        public static string GetPaymentMethod(TrlCore_Context context, int intPaymentMethod)
        {
            TrlCore_SqlTable_PaymentMethodType sqlpaymentmethodtype = context.global.GetPaymentMethodTypes();
            sqlpaymentmethodtype.FindRow(sqlpaymentmethodtype.PaymentMethodTypeId, intPaymentMethod);

            if (sqlpaymentmethodtype.drow == null)
            {
                throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_PaymentMethodType.CS", nameof(GetPaymentMethod), 75);
            }

            return sqlpaymentmethodtype.Description.Text;
        }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            return (this.GetType().GetProperties(), this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
        }

        public override void Load(ExtCore.ExtCore_SqlConn sqlconn)
        {
            SetIdentityInsert(sqlconn, true);

            try
            {
                Load_Detail(sqlconn, 51438, "Auto Withdrawal");
                Load_Detail(sqlconn,      6, "Cash");
                Load_Detail(sqlconn,      2, "Check");
                Load_Detail(sqlconn, 51433, "Credit Card");
                Load_Detail(sqlconn, 51468, "Debit Card");
                Load_Detail(sqlconn, 51437, "Electronic Bill Pay");
                Load_Detail(sqlconn,     10, "Other Fees");
                Load_Detail(sqlconn,      4, "Service Charge");
                Load_Detail(sqlconn,      8, "Wire Transfer");
            }
            finally
            {
                SetIdentityInsert(sqlconn, false);
            }
        }

        public void Load_Detail(ExtCore_SqlConn sqlconn, int intPaymentMethodID, string strDescription)
        {
            SqlInitialize();

            PaymentMethodTypeId.Data  = intPaymentMethodID;
            Description.Text          = strDescription;

            SqlInsert(sqlconn);
        }

        public override void SetTableInfo()
        {
            TableName			    = "TB051439";
            TableId                 =  51439;
            ViewName				= "viewPaymentMethodType";
            DisplayName				= "Payment Method Type";
            SymbolicName			= "PaymentMethodType";
            TriggersSupplied		=  true;
            TableBuildType          =  45808;
            SkipExport              =  true; // Used for internal use only -- not for customer use

            SqlInitialize();
        }
        public override void UpgradeContents()
        {
            UpgradeContents_FromLicense();
        }
    }
}
