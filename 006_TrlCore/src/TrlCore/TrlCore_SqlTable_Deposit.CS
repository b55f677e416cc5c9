using System.Data.SqlClient;
using System.Linq;
using ExtCore;

namespace TrlCore
{
    [SqlTable]
    [AutoUpdate]
    public class TrlCore_SqlTable_Deposit : TrlCore_SqlTable
    {
        static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        protected ExtCore_DescBool _Cleared;
        protected ExtCore_DescBool _Deposited;
        protected ExtCore_DescBool _MiscFlag1;
        protected ExtCore_DescBool _MiscFlag2;
        protected ExtCore_DescBool _MiscFlag3;
        protected ExtCore_DescDateTime _DepositDate;
        protected ExtCore_DescDateTime _MiscDate1;
        protected ExtCore_DescDateTime _MiscDate2;
        protected ExtCore_DescDateTime _MiscDate3;
        protected ExtCore_DescDateTime _MiscDate4;
        protected ExtCore_DescDecimal _Amount;
        protected ExtCore_DescDecimal _ContributionTotalCreditCard;
        protected ExtCore_DescDecimal _ContributionTotalOther;
        protected ExtCore_DescDecimal _DepositTypeId;
        protected ExtCore_DescDecimal _MiscDecimal1;
        protected ExtCore_DescDecimal _MiscDecimal2;
        protected ExtCore_DescDecimal _MiscDecimal3;
        protected ExtCore_DescInteger _AccountId;
        protected ExtCore_DescInteger _CommitteeId;
        protected ExtCore_DescInteger _DepositId;
        protected ExtCore_DescInteger _DepositTypeID3;
        protected ExtCore_DescInteger _MiscInteger1;
        protected ExtCore_DescInteger _TableSection;
        protected ExtCore_DescInteger _TransactionId;
        protected ExtCore_DescString _Comment;
        protected ExtCore_DescString _MiscString1;
        protected ExtCore_DescString _MiscString2;
        protected ExtCore_DescString _MiscString3;

        public new TrlCore_Context context { get { return ((TrlCore_Context)base.context); } }

        public override ExtCore_SqlTableStaticData StaticData { get { return (_StaticData); } }

        public const int _ID_AccountId = 11302;
        public const int _ID_Amount = 11305;
        public const int _ID_Cleared = 11317;
        public const int _ID_Comment = 11325;
        public const int _ID_CommitteeId = 11319;
        public const int _ID_ContributionTotalCreditCard = 47982;
        public const int _ID_ContributionTotalOther = 47983;
        public const int _ID_DepositDate = 11299;
        public const int _ID_Deposited = 11304;
        public const int _ID_DepositId = 11300;
        public const int _ID_DepositTypeId = 11313;
        public const int _ID_DepositTypeID3 = 11320;
        public const int _ID_MiscDate1 = 11306;
        public const int _ID_MiscDate2 = 11307;
        public const int _ID_MiscDate3 = 11308;
        public const int _ID_MiscDate4 = 11309;
        public const int _ID_MiscDecimal1 = 11310;
        public const int _ID_MiscDecimal2 = 11311;
        public const int _ID_MiscDecimal3 = 11312;
        public const int _ID_MiscFlag1 = 11314;
        public const int _ID_MiscFlag2 = 11315;
        public const int _ID_MiscFlag3 = 11316;
        public const int _ID_MiscInteger1 = 11318;
        public const int _ID_MiscString1 = 11322;
        public const int _ID_MiscString2 = 11323;
        public const int _ID_MiscString3 = 11324;
        public const int _ID_TableSection = 11301;
        public const int _ID_TransactionId = 11321;

        public const string _CL_AccountId = "CL011302";
        public const string _CL_Amount = "CL011305";
        public const string _CL_Cleared = "CL011317";
        public const string _CL_Comment = "CL011325";
        public const string _CL_CommitteeId = "CL011319";
        public const string _CL_ContributionTotalCreditCard = "CL047982";
        public const string _CL_ContributionTotalOther = "CL047983";
        public const string _CL_DepositDate = "CL011299";
        public const string _CL_Deposited = "CL011304";
        public const string _CL_DepositId = "CL011300";
        public const string _CL_DepositTypeId = "CL011313";
        public const string _CL_DepositTypeID3 = "CL011320";
        public const string _CL_MiscDate1 = "CL011306";
        public const string _CL_MiscDate2 = "CL011307";
        public const string _CL_MiscDate3 = "CL011308";
        public const string _CL_MiscDate4 = "CL011309";
        public const string _CL_MiscDecimal1 = "CL011310";
        public const string _CL_MiscDecimal2 = "CL011311";
        public const string _CL_MiscDecimal3 = "CL011312";
        public const string _CL_MiscFlag1 = "CL011314";
        public const string _CL_MiscFlag2 = "CL011315";
        public const string _CL_MiscFlag3 = "CL011316";
        public const string _CL_MiscInteger1 = "CL011318";
        public const string _CL_MiscString1 = "CL011322";
        public const string _CL_MiscString2 = "CL011323";
        public const string _CL_MiscString3 = "CL011324";
        public const string _CL_TableSection = "CL011301";
        public const string _CL_TransactionId = "CL011321";

        [ColumnDescriptor()]
        public ExtCore_DescBool Cleared { get { if (_Cleared == null) { _Cleared = CreateDescBool(_ID_Cleared, _CL_Cleared, "Cleared"); }; return (_Cleared); } }
        [ColumnDescriptor()]
        public ExtCore_DescBool Deposited { get { if (_Deposited == null) { _Deposited = CreateDescBool(_ID_Deposited, _CL_Deposited, "Deposited"); }; return (_Deposited); } }
        [ColumnDescriptor()]
        public ExtCore_DescBool MiscFlag1 { get { if (_MiscFlag1 == null) { _MiscFlag1 = CreateDescBool(_ID_MiscFlag1, _CL_MiscFlag1, "MiscFlag1"); }; return (_MiscFlag1); } }
        [ColumnDescriptor()]
        public ExtCore_DescBool MiscFlag2 { get { if (_MiscFlag2 == null) { _MiscFlag2 = CreateDescBool(_ID_MiscFlag2, _CL_MiscFlag2, "MiscFlag2"); }; return (_MiscFlag2); } }
        [ColumnDescriptor()]
        public ExtCore_DescBool MiscFlag3 { get { if (_MiscFlag3 == null) { _MiscFlag3 = CreateDescBool(_ID_MiscFlag3, _CL_MiscFlag3, "MiscFlag3"); }; return (_MiscFlag3); } }
        [ColumnDescriptor()]
        public ExtCore_DescDateTime DepositDate { get { if (_DepositDate == null) { _DepositDate = CreateDescDateTime(_ID_DepositDate, _CL_DepositDate, "DepositDate"); }; return (_DepositDate); } }
        [ColumnDescriptor()]
        public ExtCore_DescDateTime MiscDate1 { get { if (_MiscDate1 == null) { _MiscDate1 = CreateDescDateTime(_ID_MiscDate1, _CL_MiscDate1, "MiscDate1"); }; return (_MiscDate1); } }
        [ColumnDescriptor()]
        public ExtCore_DescDateTime MiscDate2 { get { if (_MiscDate2 == null) { _MiscDate2 = CreateDescDateTime(_ID_MiscDate2, _CL_MiscDate2, "MiscDate2"); }; return (_MiscDate2); } }
        [ColumnDescriptor()]
        public ExtCore_DescDateTime MiscDate3 { get { if (_MiscDate3 == null) { _MiscDate3 = CreateDescDateTime(_ID_MiscDate3, _CL_MiscDate3, "MiscDate3"); }; return (_MiscDate3); } }
        [ColumnDescriptor()]
        public ExtCore_DescDateTime MiscDate4 { get { if (_MiscDate4 == null) { _MiscDate4 = CreateDescDateTime(_ID_MiscDate4, _CL_MiscDate4, "MiscDate4"); }; return (_MiscDate4); } }
        [ColumnDescriptor()]
        public ExtCore_DescDecimal Amount { get { if (_Amount == null) { _Amount = CreateDescDecimal(_ID_Amount, _CL_Amount, "Amount", 2); }; return (_Amount); } }
        [VirtualColumnDescriptor()]
        public ExtCore_DescDecimal ContributionTotalCreditCard { get { if (_ContributionTotalCreditCard == null) { _ContributionTotalCreditCard = CreateDescDecimal(_ID_ContributionTotalCreditCard, _CL_ContributionTotalCreditCard, "ContributionTotalCreditCard", 2, GetDer_Sum_Contribution_CreditCard); }; return (_ContributionTotalCreditCard); } }
        [VirtualColumnDescriptor()]
        public ExtCore_DescDecimal ContributionTotalOther { get { if (_ContributionTotalOther == null) { _ContributionTotalOther = CreateDescDecimal(_ID_ContributionTotalOther, _CL_ContributionTotalOther, "ContributionTotalOther", 2, GetDer_Sum_Contribution_NotCreditCard); }; return (_ContributionTotalOther); } }
        [ColumnDescriptor()]
        public ExtCore_DescDecimal DepositTypeId { get { if (_DepositTypeId == null) { _DepositTypeId = CreateDescDecimal(_ID_DepositTypeId, _CL_DepositTypeId, "DepositTypeId"); }; return (_DepositTypeId); } }
        [ColumnDescriptor()]
        public ExtCore_DescDecimal MiscDecimal1 { get { if (_MiscDecimal1 == null) { _MiscDecimal1 = CreateDescDecimal(_ID_MiscDecimal1, _CL_MiscDecimal1, "MiscDecimal1"); }; return (_MiscDecimal1); } }
        [ColumnDescriptor()]
        public ExtCore_DescDecimal MiscDecimal2 { get { if (_MiscDecimal2 == null) { _MiscDecimal2 = CreateDescDecimal(_ID_MiscDecimal2, _CL_MiscDecimal2, "MiscDecimal2"); }; return (_MiscDecimal2); } }
        [ColumnDescriptor()]
        public ExtCore_DescDecimal MiscDecimal3 { get { if (_MiscDecimal3 == null) { _MiscDecimal3 = CreateDescDecimal(_ID_MiscDecimal3, _CL_MiscDecimal3, "MiscDecimal3"); }; return (_MiscDecimal3); } }
        [ColumnDescriptor()]
        public ExtCore_DescInteger AccountId { get { if (_AccountId == null) { _AccountId = CreateDescInteger(_ID_AccountId, _CL_AccountId, "AccountId"); }; return (_AccountId); } }
        [ColumnDescriptor()]
        public ExtCore_DescInteger CommitteeId { get { if (_CommitteeId == null) { _CommitteeId = CreateDescInteger(_ID_CommitteeId, _CL_CommitteeId, "CommitteeId"); }; return (_CommitteeId); } }
        [ColumnDescriptor()]
        [IdentityKey()]
        public ExtCore_DescInteger DepositId { get { if (_DepositId == null) { _DepositId = CreateDescInteger_Identity(_ID_DepositId, _CL_DepositId, "DepositId"); }; return (_DepositId); } }
        [ColumnDescriptor()]
        public ExtCore_DescInteger DepositTypeID3 { get { if (_DepositTypeID3 == null) { _DepositTypeID3 = CreateDescInteger(_ID_DepositTypeID3, _CL_DepositTypeID3, "DepositTypeID3"); }; return (_DepositTypeID3); } }
        [ColumnDescriptor()]
        public ExtCore_DescInteger MiscInteger1 { get { if (_MiscInteger1 == null) { _MiscInteger1 = CreateDescInteger(_ID_MiscInteger1, _CL_MiscInteger1, "MiscInteger1"); }; return (_MiscInteger1); } }
        [ColumnDescriptor()]
        public ExtCore_DescInteger TableSection { get { if (_TableSection == null) { _TableSection = CreateDescInteger(_ID_TableSection, _CL_TableSection, "TableSection"); _TableSection.Size = 2; _TableSection.SkipWhenCreatingSqlBuilder = true; }; return (_TableSection); } }
        [ColumnDescriptor()]
        public ExtCore_DescInteger TransactionId { get { if (_TransactionId == null) { _TransactionId = CreateDescInteger(_ID_TransactionId, _CL_TransactionId, "TransactionId"); }; return (_TransactionId); } }
        [ColumnDescriptor()]
        public ExtCore_DescString Comment { get { if (_Comment == null) { _Comment = CreateDescString(_ID_Comment, _CL_Comment, "Comment", 255); }; return (_Comment); } }
        [ColumnDescriptor()]
        public ExtCore_DescString MiscString1 { get { if (_MiscString1 == null) { _MiscString1 = CreateDescString(_ID_MiscString1, _CL_MiscString1, "MiscString1", 255); }; return (_MiscString1); } }
        [ColumnDescriptor()]
        public ExtCore_DescString MiscString2 { get { if (_MiscString2 == null) { _MiscString2 = CreateDescString(_ID_MiscString2, _CL_MiscString2, "MiscString2", 255); }; return (_MiscString2); } }
        [ColumnDescriptor()]
        public ExtCore_DescString MiscString3 { get { if (_MiscString3 == null) { _MiscString3 = CreateDescString(_ID_MiscString3, _CL_MiscString3, "MiscString3", 255); }; return (_MiscString3); } }

        public int intDepositId;
        public TrlCore_SqlTable_Account sqlaccount;
        public TrlCore_SqlTable_Committee sqlcommittee;
        public TrlCore_SqlTable_Transaction sqltransaction;

        public TrlCore_SqlTable_Deposit(TrlCore_Context context) : base(context) { }

        public TrlCore_SqlTable_Deposit(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }

        public TrlCore_SqlTable_Deposit(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }

        public TrlCore_SqlTable_Deposit(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

        public override void Correct(ExtCore_SqlConn sqlconn) { }

        public override void CreateDescriptors() { }

        public override void CreateTableExtension() { if (_TableExtension == null) { context.global.TableExtensions.GetInstance_Deposit(this); } }

        public override void DefineConstraints()
        {
            DefineConstraint_Foreign(AccountId, "TB011331", "CL01135 ");
            DefineConstraint_Foreign(TransactionId, "TB011368", "CL011378");
            DefineConstraint_Foreign(CommitteeId, "TB009974", "CL010006");
        }

        public override void DefineIndexes() { }

        public string GetDer_Sum_Contribution_CreditCard()
        {
            string derivedcolumn;

            if (context.UseQ)
            {
                TrlCore_SqlTable_Contribution sql = new TrlCore_SqlTable_Contribution(context);
                sql.TableNameAs = "TB047927";
                string stringRelation = StringFromRelation(context, sql.DepositId, "=", DepositId.SqlColName, false);
                stringRelation = StringFromRelationAnd(context, stringRelation, sql.PaymentMethodId, "=", 3);
                derivedcolumn = string.Concat("(SELECT SUM (", sql.Amount.SqlColName, ") ", sql.GetSql_FromClause(), " WHERE ", stringRelation, ")");
            }
            else
            {
                string stringRelation = StringFromRelation(context, "CL011200", "=", DepositId.SqlColName, false);
                stringRelation = StringFromRelationAnd(context, stringRelation, "CL010582", "=", 3);
                derivedcolumn = string.Concat("(SELECT SUM (CL010557) FROM TB010611 WHERE ", stringRelation, ")");
            }

            return (derivedcolumn);
        }


        public string GetDer_Sum_Contribution_NotCreditCard()
        {
            string derivedcolumn;

            if (context.UseQ)
            {
                TrlCore_SqlTable_Contribution sql = new TrlCore_SqlTable_Contribution(context);
                sql.TableNameAs = "TB047927";
                string stringRelation = StringFromRelation(context, sql.DepositId, "=", DepositId.SqlColName, false);
                stringRelation = StringFromRelationAnd(context, stringRelation, sql.PaymentMethodId, "<>", 3);
                derivedcolumn = string.Concat("(SELECT SUM (", sql.Amount.SqlColName, ") ", sql.GetSql_FromClause(), " WHERE ", stringRelation, ")");
            }
            else
            {
                string stringRelation = StringFromRelation(context, "CL011200", "=", DepositId.SqlColName, false);
                stringRelation = StringFromRelationAnd(context, stringRelation, "CL010582", "<>", 3);
                derivedcolumn = string.Concat("(SELECT SUM (CL010557) FROM TB010611 WHERE ", stringRelation, ")");
            }

            return (derivedcolumn);
        }

        public override string GetDescription() { return (DepositDate.Data.ToString("MM/dd/yyyy") + " [" + DepositId.Data.ToString() + "]"); }

        [AutoUpdate()]
        protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo() { return (this.GetType().GetProperties(), this.GetType().GetFields(System.Reflection.BindingFlags.Instance | (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public))); }

        [AutoUpdate()]
        [JoinOuter()]
        [JoinLinkage("AccountId", "AccountId")]
        [JoinTableReference("sqlaccount")]
        [JoinIdentity("Deposit_Account")]
        public TrlCore_SqlTable_Account JoinOuter_Account()
        {
            if (sqlaccount != null) { throw (new ExtCore_Exception("redundant join request")); }
            sqlaccount = new TrlCore_SqlTable_Account(context);
            JoinOuter((int)TrlCore_Enum_Join.Deposit_Account, sqlaccount, AccountId, sqlaccount.AccountId);
            return (sqlaccount);
        }

        [AutoUpdate()]
        [JoinOuter()]
        [JoinLinkage("CommitteeId", "CommitteeId")]
        [JoinTableReference("sqlcommittee")]
        [JoinIdentity("Deposit_Committee")]
        public TrlCore_SqlTable_Committee JoinOuter_Committee()
        {
            if (sqlcommittee != null) { throw (new ExtCore_Exception("redundant join request")); }
            sqlcommittee = new TrlCore_SqlTable_Committee(context);
            JoinOuter((int)TrlCore_Enum_Join.Deposit_Committee, sqlcommittee, CommitteeId, sqlcommittee.CommitteeId);
            return (sqlcommittee);
        }

        [AutoUpdate()]
        [JoinOuter()]
        [JoinLinkage("TransactionId", "TransactionId")]
        [JoinTableReference("sqltransaction")]
        [JoinIdentity("Deposit_Transaction")]
        public TrlCore_SqlTable_Transaction JoinOuter_Transaction()
        {
            if (sqltransaction != null) { throw (new ExtCore_Exception("redundant join request")); }
            sqltransaction = new TrlCore_SqlTable_Transaction(context);
            JoinOuter((int)TrlCore_Enum_Join.Deposit_Transaction, sqltransaction, TransactionId.SqlColName, sqltransaction.TransactionId.SqlColName);
            return (sqltransaction);
        }

        public override void Load(ExtCore_SqlConn sqlconn) { }

        public void LoadRowsForTransaction(ExtCore_SqlConn sqlconn,
                                  int intTransactionKey)
        {
            this.AltWhere(TransactionId, "=", intTransactionKey);
            this.SqlLoad(sqlconn);
        }

        public override void SetDefaultListOrder() { SetDateSequenceOrder(DepositDate, DepositId); }

        public override void SetDefaultOrder() { SetOrder(DepositDate, DepositId); }

        public override void SetTableInfo()
        {
            TableName = "TB011298";
            TableId = 11298;
            ViewName = "viewDeposit";
            DisplayName = "Deposit";
            SymbolicName = "Deposit";
            TriggersSupplied = true;
            SqlInitialize();
        }
    }
}
