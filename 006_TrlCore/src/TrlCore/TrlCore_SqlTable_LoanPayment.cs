/*
 * Describes one SQL table to the ExtCore table layer: its nineteen typed column descriptors, its
 * foreign keys, two optional inner joins and a query that reads rows for a single loan. Each
 * column descriptor is built lazily by its property and cached in a protected field. The base
 * class is expected to drive setup through SetTableInfo and DefineConstraints. SetTableInfo sets
 * the table and view names and then calls SqlInitialize. Callers then add joins, filters and
 * ordering to an instance before building the SELECT text held in strSql.
 */
using ExtCore;
using System.Data.SqlClient;
using System.Reflection;
using static TrlCore.TrlCore_Context;

namespace TrlCore
{
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_LoanPayment : TrlCore_SqlTable
    {
        #region Columns

        /// <summary>
        /// Backing fields for the descriptor properties below; each stays null until its property
        /// is first read, and GetReflectionInfo also picks these fields up as non-public instance
        /// fields.
        /// </summary>
        protected ExtCore_DescBool _FECMemoFlag;
        protected ExtCore_DescBool _Forgiven_DoNotUse;
        protected ExtCore_DescBool _Paid;
        protected ExtCore_DescBool _Reported;
        protected ExtCore_DescDateTime _Date;
        protected ExtCore_DescDecimal _AmountInterest;
        protected ExtCore_DescDecimal _AmountPrincipal;
        protected ExtCore_DescDecimal _AmountTotal;
        protected ExtCore_DescDecimal _MiscDecimal1;
        protected ExtCore_DescDecimal _PrincipalForgiven;
        protected ExtCore_DescInteger _LoanId;
        protected ExtCore_DescInteger _LoanPaymentId;
        protected ExtCore_DescInteger _PaymentAccountId;
        protected ExtCore_DescInteger _TransactionId;
        protected ExtCore_DescInteger _TransactionTypeId;
        protected ExtCore_DescString _CheckNumber;
        protected ExtCore_DescString _Description;
        protected ExtCore_DescString _MemoText;
        protected ExtCore_DescString _MiscString1;

        /// <summary>
        /// Numeric column IDs; each _CL_ name below is the string "CL0" followed by the same five
        /// digits, so an ID and its name must be changed together.
        /// </summary>
        public const int _ID_AmountInterest = 11682;
        public const int _ID_AmountPrincipal = 11687;
        public const int _ID_AmountTotal = 11678;
        public const int _ID_CheckNumber = 11679;
        public const int _ID_Date = 11680;
        public const int _ID_Description = 11681;
        public const int _ID_FECMemoFlag = 16088;
        public const int _ID_Forgiven_DoNotUse = 16089;
        public const int _ID_LoanId = 11683;
        public const int _ID_LoanPaymentId = 11684;
        public const int _ID_MemoText = 16085;
        public const int _ID_MiscDecimal1 = 16086;
        public const int _ID_MiscString1 = 16084;
        public const int _ID_Paid = 11685;
        public const int _ID_PaymentAccountId = 11686;
        public const int _ID_PrincipalForgiven = 16087;
        public const int _ID_Reported = 11688;
        public const int _ID_TransactionId = 11689;
        public const int _ID_TransactionTypeId = 16083;

        public const string _CL_AmountInterest = "CL011682";
        public const string _CL_AmountPrincipal = "CL011687";
        public const string _CL_AmountTotal = "CL011678";
        public const string _CL_CheckNumber = "CL011679";
        public const string _CL_Date = "CL011680";
        public const string _CL_Description = "CL011681";
        public const string _CL_FECMemoFlag = "CL016088";
        public const string _CL_Forgiven_DoNotUse = "CL016089";
        public const string _CL_LoanId = "CL011683";
        public const string _CL_LoanPaymentId = "CL011684";
        public const string _CL_MemoText = "CL016085";
        public const string _CL_MiscDecimal1 = "CL016086";
        public const string _CL_MiscString1 = "CL016084";
        public const string _CL_Paid = "CL011685";
        public const string _CL_PaymentAccountId = "CL011686";
        public const string _CL_PrincipalForgiven = "CL016087";
        public const string _CL_Reported = "CL011688";
        public const string _CL_TransactionId = "CL011689";
        public const string _CL_TransactionTypeId = "CL016083";

        /// <summary>
        /// Set only by Join_Account and Join_Loan; a non-null value marks that join as already
        /// added to this instance.
        /// </summary>
        public TrlCore_SqlTable_Account sqlaccount;
        public TrlCore_SqlTable_Loan sqlloan;

        /// <summary>
        /// One static instance shared by every TrlCore_SqlTable_LoanPayment object and returned
        /// through StaticData.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        /// <summary>
        /// Hides the base property with the narrower TrlCore_Context type, so callers of this class
        /// need no cast.
        /// </summary>
        public new TrlCore_Context context
        {
            get { return base.context; }
        }
        public override ExtCore_SqlTableStaticData StaticData
        {
            get { return _StaticData; }
        }

        /// <summary>
        /// Every descriptor property follows the same pattern: the first read creates the
        /// descriptor from its ID, SQL column name and symbolic name, and later reads return the
        /// cached object.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescBool FECMemoFlag
        {
            get
            {
                if (_FECMemoFlag == null)
                {
                    _FECMemoFlag = CreateDescBool(_ID_FECMemoFlag, _CL_FECMemoFlag, "FECMemoFlag");
                }
                return _FECMemoFlag;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescBool Forgiven_DoNotUse
        {
            get
            {
                if (_Forgiven_DoNotUse == null)
                {
                    _Forgiven_DoNotUse = CreateDescBool(_ID_Forgiven_DoNotUse, _CL_Forgiven_DoNotUse, "Forgiven_DoNotUse");
                    // EntityName is overridden here after creation, so this column's entity name
                    // differs from its symbolic name; AmountTotal does the same.
                    _Forgiven_DoNotUse.EntityName = "DoNotUse";
                }
                return _Forgiven_DoNotUse;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescBool Paid
        {
            get
            {
                if (_Paid == null)
                {
                    _Paid = CreateDescBool(_ID_Paid, _CL_Paid, "Paid");
                }
                return _Paid;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescBool Reported
        {
            get
            {
                if (_Reported == null)
                {
                    _Reported = CreateDescBool(_ID_Reported, _CL_Reported, "Reported");
                }
                return _Reported;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescDateTime Date
        {
            get
            {
                if (_Date == null)
                {
                    _Date = CreateDescDateTime(_ID_Date, _CL_Date, "Date");
                }
                return _Date;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescDecimal AmountInterest
        {
            get
            {
                if (_AmountInterest == null)
                {
                    _AmountInterest = CreateDescDecimal(_ID_AmountInterest, _CL_AmountInterest, "AmountInterest");
                }
                return _AmountInterest;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescDecimal AmountPrincipal
        {
            get
            {
                if (_AmountPrincipal == null)
                {
                    _AmountPrincipal = CreateDescDecimal(_ID_AmountPrincipal, _CL_AmountPrincipal, "AmountPrincipal");
                }
                return _AmountPrincipal;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescDecimal AmountTotal
        {
            get
            {
                if (_AmountTotal == null)
                {
                    _AmountTotal = CreateDescDecimal(_ID_AmountTotal, _CL_AmountTotal, "AmountTotal");
                    // Only AmountTotal and Forgiven_DoNotUse override EntityName; every other
                    // descriptor keeps whatever CreateDescDecimal and its sibling factories
                    // assign.
                    _AmountTotal.EntityName = "Amount";
                }
                return _AmountTotal;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescDecimal MiscDecimal1
        {
            get
            {
                if (_MiscDecimal1 == null)
                {
                    _MiscDecimal1 = CreateDescDecimal(_ID_MiscDecimal1, _CL_MiscDecimal1, "MiscDecimal1");
                }
                return _MiscDecimal1;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescDecimal PrincipalForgiven
        {
            get
            {
                if (_PrincipalForgiven == null)
                {
                    _PrincipalForgiven = CreateDescDecimal(_ID_PrincipalForgiven, _CL_PrincipalForgiven, "PrincipalForgiven");
                }
                return _PrincipalForgiven;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger LoanId
        {
            get
            {
                if (_LoanId == null)
                {
                    _LoanId = CreateDescInteger(_ID_LoanId, _CL_LoanId, "LoanId");
                }
                return _LoanId;
            }
        }
        /// <summary>
        /// The only column built with CreateDescInteger_Identity and the only one marked
        /// IdentityKey; SelectRowsForLoan also orders by it.
        /// </summary>
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger LoanPaymentId
        {
            get
            {
                if (_LoanPaymentId == null)
                {
                    _LoanPaymentId = CreateDescInteger_Identity(_ID_LoanPaymentId, _CL_LoanPaymentId, "LoanPaymentId");
                }
                return _LoanPaymentId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger PaymentAccountId
        {
            get
            {
                if (_PaymentAccountId == null)
                {
                    _PaymentAccountId = CreateDescInteger(_ID_PaymentAccountId, _CL_PaymentAccountId, "PaymentAccountId");
                }
                return _PaymentAccountId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger TransactionId
        {
            get
            {
                if (_TransactionId == null)
                {
                    _TransactionId = CreateDescInteger(_ID_TransactionId, _CL_TransactionId, "TransactionId");
                }
                return _TransactionId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger TransactionTypeId
        {
            get
            {
                if (_TransactionTypeId == null)
                {
                    _TransactionTypeId = CreateDescInteger(_ID_TransactionTypeId, _CL_TransactionTypeId, "TransactionTypeId");
                }
                return _TransactionTypeId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescString CheckNumber
        {
            get
            {
                if (_CheckNumber == null)
                {
                    // CheckNumber passes 7 as the fourth argument, while Description, MemoText and
                    // MiscString1 each pass 50.
                    _CheckNumber = CreateDescString(_ID_CheckNumber, _CL_CheckNumber, "CheckNumber", 7);
                }
                return _CheckNumber;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescString Description
        {
            get
            {
                if (_Description == null)
                {
                    _Description = CreateDescString(_ID_Description, _CL_Description, "Description", 50);
                }
                return _Description;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescString MemoText
        {
            get
            {
                if (_MemoText == null)
                {
                    _MemoText = CreateDescString(_ID_MemoText, _CL_MemoText, "MemoText", 50);
                }
                return _MemoText;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescString MiscString1
        {
            get
            {
                if (_MiscString1 == null)
                {
                    _MiscString1 = CreateDescString(_ID_MiscString1, _CL_MiscString1, "MiscString1", 50);
                }
                return _MiscString1;
            }
        }
        #endregion
        #region Constructor

        /// <summary>
        /// All four constructors pass straight to the base; the overloads differ only in whether a
        /// database and the flgSelect flag are supplied.
        /// </summary>
        public TrlCore_SqlTable_LoanPayment(TrlCore_Context context) : base(context)
        { }
        public TrlCore_SqlTable_LoanPayment(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        { }
        public TrlCore_SqlTable_LoanPayment(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        { }
        public TrlCore_SqlTable_LoanPayment(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        { }
        /// <summary>
        /// Left empty, so no descriptor is created up front; each one appears only when its
        /// property is first read.
        /// </summary>
        public override void CreateDescriptors()
        { }
        /// <summary>
        /// Builds a separate instance on the same context with the loan table already joined, so
        /// the export includes loan columns; this object's own joins and filters are not copied.
        /// </summary>
        public override ExtCore_SqlTable CreateExportTable()
        {
            TrlCore_SqlTable_LoanPayment joinTable = new TrlCore_SqlTable_LoanPayment(this.context);
            // Safe to call on a new instance because sqlloan is still null there; calling
            // Join_Loan again on joinTable would throw.
            joinTable.Join_Loan();
            return joinTable;
        }
        #endregion

        #region DefineConstraints

        /// <summary>
        /// Reading LoanId, PaymentAccountId and TransactionId here forces those descriptors to be
        /// created, so these constraints can be defined before any other column has been touched.
        /// </summary>
        public override void DefineConstraints()
        {
            DefineConstraint_Foreign(LoanId, "TB011608", "CL011636");
            DefineConstraint_Foreign(PaymentAccountId, "TB011331", "CL01135 ");
            DefineConstraint_Foreign(TransactionId, "TB011368", "CL011378");
        }
        #endregion DefineConstraints

        #region Reflection

        /// <summary>
        /// Passes an explicit binding for fields so that the protected descriptor fields are
        /// included. GetProperties() with no arguments returns only public properties. Static and
        /// const members are left out of the field list because it asks for instance members only.
        /// </summary>
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
        }
        #endregion Reflection

        #region Joins

        /// <summary>
        /// The JoinLinkage attribute names the same two columns that the method body passes to
        /// Join, and JoinTableReference names the field that the body assigns. The attribute
        /// strings and the body should stay in step.
        /// </summary>
        [AutoUpdate]
        [JoinInner]
        [JoinLinkage("PaymentAccountId", "AccountId")]
        [JoinTableReference("sqlaccount")]
        public TrlCore_SqlTable_Account Join_Account()
        {
            // Each join may be added only once per instance; a second call throws rather than
            // adding the table twice.
            if (sqlaccount != null)
            {
                throw new ExtCore_Exception("redundant join request", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_LoanPayment.CS", "Join_Account", 367);
            }
            sqlaccount = new TrlCore_SqlTable_Account(this.context);
            // Links this table's PaymentAccountId column to the account table's AccountId, using
            // each descriptor's SqlColName so the SQL column names come from the descriptors.
            Join(sqlaccount, PaymentAccountId.SqlColName, sqlaccount.AccountId.SqlColName);
            return sqlaccount;
        }
        [AutoUpdate]
        [JoinInner]
        [JoinLinkage("LoanId", "LoanId")]
        [JoinTableReference("sqlloan")]
        public TrlCore_SqlTable_Loan Join_Loan()
        {
            if (sqlloan != null)
            {
                throw new ExtCore_Exception("redundant join request", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_LoanPayment.CS", "Join_Loan", 383);
            }
            sqlloan = new TrlCore_SqlTable_Loan(this.context);
            // The right-hand column is the literal that DefineConstraints uses for the LoanId
            // foreign key, not a name read from a sqlloan descriptor.
            Join(sqlloan, LoanId.SqlColName, "CL011636");
            return sqlloan;
        }
        #endregion Joins

        #region Loading

        /// <summary>
        /// Applies the filter and order to this instance and returns the built SQL text; the loan
        /// ID is bound through the parameter object rather than placed in the string.
        /// </summary>
        public string SelectRowsForLoan(ExtCore_SqlParm sqlparmLoanId)
        {
            // Adds the condition LoanId = parameter to this instance's state; the filter persists
            // after the call returns.
            this.Where(LoanId, "=", sqlparmLoanId);
            SetOrder(LoanPaymentId);
            // Runs after Where and SetOrder so the filter and ordering are already set when the
            // SELECT text is built; the method then returns strSql as it stands after this call.
            this.SetSqlSelect();
            return strSql;
        }
        #endregion Loading

        #region TableInfo

        /// <summary>
        /// Sets the physical table name, numeric ID, view, display and symbolic names. TableName
        /// repeats TableId's digits after "TB0", just as the column names repeat their IDs.
        /// </summary>
        public override void SetTableInfo()
        {
            TableName = "TB011677";
            TableId = 11677;
            ViewName = "viewLoanPayment";
            DisplayName = "Loan Payment";
            SymbolicName = "LoanPayment";
            TriggersSupplied = true;
            // Called last, after every name and flag above has been assigned, so the
            // initialization sees the completed table information.
            SqlInitialize();
        }
        #endregion TableInfo
    }
}
