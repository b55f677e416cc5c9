using ExtCore;

namespace TrlCore
{
    [AutoUpdateAttribute]
    [SqlTableAttribute]
    public class TrlCore_SqlTable_PaymentMethod : TrlCore_SqlTable
    {
        protected ExtCore_DescBool _ValidForNonProfit;
        protected ExtCore_DescBool _ValidForPolitical;
        protected ExtCore_DescInteger _PaymentMethodId;
        protected ExtCore_DescString _Description;
        public const int _ID_Description = 51520;
        public const int _ID_PaymentMethodId = 51521;
        public const int _ID_ValidForNonProfit = 53331;
        public const int _ID_ValidForPolitical = 53330;
        public const string _CL_Description = "CL051520";
        public const string _CL_PaymentMethodId = "CL051521";
        public const string _CL_ValidForNonProfit = "CL053331";
        public const string _CL_ValidForPolitical = "CL053330";
        public new TrlCore_Context context
        {
            get
            {
                return ((TrlCore_Context)(base.context));
            }
        }
        public override ExtCore_SqlTableStaticData StaticData
        {
            get
            {
                return (_StaticData);
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescBool ValidForNonProfit
        {
            get
            {
                if ((_ValidForNonProfit == null))
                {
                    _ValidForNonProfit = CreateDescBool(_ID_ValidForNonProfit, _CL_ValidForNonProfit, "ValidForNonProfit");
                }
                return _ValidForNonProfit;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescBool ValidForPolitical
        {
            get
            {
                if ((_ValidForPolitical == null))
                {
                    _ValidForPolitical = CreateDescBool(_ID_ValidForPolitical, _CL_ValidForPolitical, "ValidForPolitical");
                }
                return _ValidForPolitical;
            }
        }
        [IdentityKeyAttribute()]
        [ColumnDescriptorAttribute()]
        public ExtCore_DescInteger PaymentMethodId
        {
            get
            {
                if ((_PaymentMethodId == null))
                {
                    _PaymentMethodId = CreateDescInteger_Identity(_ID_PaymentMethodId, _CL_PaymentMethodId, "PaymentMethodId");
                }
                return _PaymentMethodId;
            }
        }
        [ColumnDescriptorAttribute()]
        public ExtCore_DescString Description
        {
            get
            {
                if ((_Description == null))
                {
                    _Description = CreateDescString(_ID_Description, _CL_Description, "Description", 255);
                }
                return _Description;
            }
        }
        public TrlCore_SqlTable_PaymentMethod(TrlCore_Context context) : 
                base(context)
        {
        }
        public TrlCore_SqlTable_PaymentMethod(TrlCore_Context context, bool flgSelect) : 
                base(context, flgSelect)
        {
        }
        public TrlCore_SqlTable_PaymentMethod(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : 
                base(context, sqldatabase)
        {
        }
        public TrlCore_SqlTable_PaymentMethod(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : 
                base(context, sqldatabase, flgSelect)
        {
        }
        public override void CreateDescriptors()
        {
        }
        public override void DefineConstraints()
        {
        }
        [AutoUpdateAttribute()]
        protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
        {
            var t = base.GetType();
            return (t.GetProperties(), t.GetFields((System.Reflection.BindingFlags.NonPublic | (System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))));
        }
        public override void Load(ExtCore_SqlConn sqlconn)
        {
            SetIdentityInsert(sqlconn, true);
            try
            {
                Load_Detail(sqlconn, 11, "ACH", true, true);
                Load_Detail(sqlconn, 200, "Aristotle Memo", true, false);
                Load_Detail(sqlconn, 5, "Bill Forgiven", true, true);
                Load_Detail(sqlconn, 1, "Cash", true, true);
                Load_Detail(sqlconn, 2, "Check", true, true);
                Load_Detail(sqlconn, 12, "Corporate Stock", false, true);
                Load_Detail(sqlconn, 3, "Credit Card", true, true);
                Load_Detail(sqlconn, 13, "Debit Card", true, true);
                Load_Detail(sqlconn, 7, "Housekeeping", true, false);
                Load_Detail(sqlconn, 6, "Loan Forgiven", true, true);
                Load_Detail(sqlconn, 4, "In-Kind (non-monetary)", true, true);
                Load_Detail(sqlconn, 10, "Partnership", true, false);
                Load_Detail(sqlconn, 15, "PayPal", false, true);
                Load_Detail(sqlconn, 8, "Payroll Deduction", true, true);
                Load_Detail(sqlconn, 99, "Pledge", true, true);
                Load_Detail(sqlconn, 9, "Transfer in", true, false);
                Load_Detail(sqlconn, 14, "Wire", true, true);
            }
            finally
            {
                SetIdentityInsert(sqlconn, false);
            }
        }
        public void Load_Detail(ExtCore_SqlConn sqlconn, int intPaymentMethodID, string strDescription, bool flgPolitical, bool flgNonProfit)
        {
            SqlInitialize();
            PaymentMethodId.Data = intPaymentMethodID;
            Description.Text = strDescription;
            ValidForPolitical.Data = flgPolitical;
            ValidForNonProfit.Data = flgNonProfit;
            SqlInsert(sqlconn);
        }
        [AutoUpdateAttribute()]
        public override void RegisterTableReferences()
        {
        }
        public override void SelectColumnGroup(int intSelectColumnGroup)
        {
            if ((intSelectColumnGroup == 132674))
            {
                this.SelectColumnGroup_1();
                return;
            }
            throw new ExtCore_Exception();
        }
        public void SelectColumnGroup_1()
        {
            if ((ColumnGroupSelected != 0))
            {
                ThrowError_ColumnGroupAlreadySelected(ExtCore_Debug.GetSourceLoc());
            }
            SelectColumn(PaymentMethodId);
            SelectColumn(Description);
            SelectColumn(ValidForNonProfit);
            SelectColumn(ValidForPolitical);
            ColumnGroupSelected = 132674;
        }
        public override void SetTableInfo()
        {
            TableName = "TB051519";
            TableId = 51519;
            ViewName = "viewPaymentMethod";
            DisplayName = "Payment Method";
            SymbolicName = "PaymentMethod";
            TriggersSupplied = true;
            TableBuildType = 45808;
            SkipExport = true;
            SqlInitialize();
        }
        public static string TranslatePaymentMethod(TrlCore_Context context, int intId)
        {
            int intMethod;
            intMethod = intId;
            if ((intMethod == 11))
            {
                return ("ACH");
            }
            else
            {
                if ((intMethod == 1))
                {
                    return ("Cash");
                }
                else
                {
                    if ((intMethod == 2))
                    {
                        return ("Check");
                    }
                    else
                    {
                        if ((intMethod == 12))
                        {
                            return ("Corporate Stock");
                        }
                        else
                        {
                            if ((intMethod == 3))
                            {
                                return ("Credit Card");
                            }
                            else
                            {
                                if ((intMethod == 13))
                                {
                                    return ("Debit Card");
                                }
                                else
                                {
                                    if ((intMethod == 4))
                                    {
                                        return ("In-Kind (non-monetary)");
                                    }
                                    else
                                    {
                                        if ((intMethod == 5))
                                        {
                                            return ("Bill Forgiven");
                                        }
                                        else
                                        {
                                            if ((intMethod == 6))
                                            {
                                                return ("Loan Forgiven");
                                            }
                                            else
                                            {
                                                if ((intMethod == 7))
                                                {
                                                    return ("Housekeeping");
                                                }
                                                else
                                                {
                                                    if ((intMethod == 8))
                                                    {
                                                        return ("Payroll Deduction");
                                                    }
                                                    else
                                                    {
                                                        if ((intMethod == 9))
                                                        {
                                                            return ("Transfer In");
                                                        }
                                                        else
                                                        {
                                                            if ((intMethod == 10))
                                                            {
                                                                return ("Partnership");
                                                            }
                                                            else
                                                            {
                                                                if ((intMethod == 14))
                                                                {
                                                                    return ("Wire Transfer");
                                                                }
                                                                else
                                                                {
                                                                    return ("*Payment Method Not Found*");
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        public override void UpgradeContents()
        {
            UpgradeContents_FromLicense();
        }
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
    }
}
