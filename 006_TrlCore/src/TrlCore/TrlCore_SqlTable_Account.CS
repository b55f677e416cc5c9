using System.Linq.Expressions;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
  [AutoUpdate]
  [SqlTable]
  public class TrlCore_SqlTable_Account : TrlCore_SqlTable
  {
    private new static readonly ExtCore_SqlTableStaticData _StaticData =
      new ExtCore_SqlTableStaticData();
    protected ExtCore_DescBool _Inactive;
    protected ExtCore_DescBool _MiscBool1;
    protected ExtCore_DescBool _NonFederalAccountFlag;
    protected ExtCore_DescDateTime _LastBankStatementDate;
    protected ExtCore_DescDateTime _PresidentialAuthDate;
    protected ExtCore_DescDateTime _StartingBalanceDate;
    protected ExtCore_DescDecimal _AccountBalance;
    protected ExtCore_DescDecimal _AccountBalanceDerivation;
    protected ExtCore_DescDecimal _LastBankStatementBalance;
    protected ExtCore_DescDecimal _MiscDecimal1;
    protected ExtCore_DescDecimal _StartingBalance;
    protected ExtCore_DescInteger _AccountFecTypeId;
    protected ExtCore_DescInteger _AccountId;
    protected ExtCore_DescInteger _AccountTypeId;
    protected ExtCore_DescInteger _CommitteeId;
    protected ExtCore_DescInteger _MiscInt2;
    protected ExtCore_DescInteger _PayeeId;
    protected ExtCore_DescInteger _PayerId;
    protected ExtCore_DescInteger _TransactionId;
    protected ExtCore_DescString _ABANumber;
    protected ExtCore_DescString _AccountCity;
    protected ExtCore_DescString _AccountName;
    protected ExtCore_DescString _AccountNationCode;
    protected ExtCore_DescString _AccountNumber;
    protected ExtCore_DescString _AccountState;
    protected ExtCore_DescString _AccountStreet;
    protected ExtCore_DescString _AccountStreet2;
    protected ExtCore_DescString _AccountZipCode;
    protected ExtCore_DescString _BankCity;
    protected ExtCore_DescString _BankName;
    protected ExtCore_DescString _BankNationCode;
    protected ExtCore_DescString _BankState;
    protected ExtCore_DescString _BankStreet;
    protected ExtCore_DescString _BankStreet2;
    protected ExtCore_DescString _BankZipCode;
    protected ExtCore_DescString _ContactName;
    protected ExtCore_DescString _FaxNumber;
    protected ExtCore_DescString _Notes;
    protected ExtCore_DescString _PhoneNumber;
    protected ExtCore_DescString _StartingCheckNumber;
    protected ExtCore_DescString _WebSite;
    public const int _ID_ABANumber = 11332;
    public const int _ID_AccountBalance = 11334;
    public const int _ID_AccountBalanceDerivation = 50403;
    public const int _ID_AccountCity = 43477;
    public const int _ID_AccountFecTypeId = 16318;
    public const int _ID_AccountId = 11335;
    public const int _ID_AccountName = 11344;
    public const int _ID_AccountNationCode = 50599;
    public const int _ID_AccountNumber = 11337;
    public const int _ID_AccountState = 43478;
    public const int _ID_AccountStreet = 11339;
    public const int _ID_AccountStreet2 = 16317;
    public const int _ID_AccountTypeId = 11338;
    public const int _ID_AccountZipCode = 11351;
    public const int _ID_BankCity = 43475;
    public const int _ID_BankName = 11336;
    public const int _ID_BankNationCode = 50600;
    public const int _ID_BankState = 43476;
    public const int _ID_BankStreet = 11333;
    public const int _ID_BankStreet2 = 16316;
    public const int _ID_BankZipCode = 11350;
    public const int _ID_CommitteeId = 8433;
    public const int _ID_ContactName = 11340;
    public const int _ID_FaxNumber = 11341;
    public const int _ID_Inactive = 16322;
    public const int _ID_LastBankStatementBalance = 11342;
    public const int _ID_LastBankStatementDate = 11343;
    public const int _ID_MiscBool1 = 16321;
    public const int _ID_MiscDecimal1 = 16320;
    public const int _ID_MiscInt2 = 16319;
    public const int _ID_NonFederalAccountFlag = 11345;
    public const int _ID_Notes = 16315;
    public const int _ID_PayeeId = 16314;
    public const int _ID_PayerId = 21066;
    public const int _ID_PhoneNumber = 11346;
    public const int _ID_PresidentialAuthDate = 21032;
    public const int _ID_StartingBalance = 11347;
    public const int _ID_StartingBalanceDate = 11348;
    public const int _ID_StartingCheckNumber = 11349;
    public const int _ID_TransactionId = 16313;
    public const int _ID_WebSite = 43474;
    public const string _CL_ABANumber = "CL01132";
    public const string _CL_AccountBalance = "CL01134";
    public const string _CL_AccountBalanceDerivation = "CL050403";
    public const string _CL_AccountCity = "CL043477";
    public const string _CL_AccountFecTypeId = "CL016318";
    public const string _CL_AccountId = "CL01135";
    public const string _CL_AccountName = "CL01144";
    public const string _CL_AccountNationCode = "CL050599";
    public const string _CL_AccountNumber = "CL01137";
    public const string _CL_AccountState = "CL043478";
    public const string _CL_AccountStreet = "CL01139";
    public const string _CL_AccountStreet2 = "CL016317";
    public const string _CL_AccountTypeId = "CL01138";
    public const string _CL_AccountZipCode = "CL01151";
    public const string _CL_BankCity = "CL043475";
    public const string _CL_BankName = "CL01136";
    public const string _CL_BankNationCode = "CL050600";
    public const string _CL_BankState = "CL043476";
    public const string _CL_BankStreet = "CL01133";
    public const string _CL_BankStreet2 = "CL016316";
    public const string _CL_BankZipCode = "CL01150";
    public const string _CL_CommitteeId = "CL008433";
    public const string _CL_ContactName = "CL01140";
    public const string _CL_FaxNumber = "CL01141";
    public const string _CL_Inactive = "CL016322";
    public const string _CL_LastBankStatementBalance = "CL01142";
    public const string _CL_LastBankStatementDate = "CL01143";
    public const string _CL_MiscBool1 = "CL016321";
    public const string _CL_MiscDecimal1 = "CL016320";
    public const string _CL_MiscInt2 = "CL016319";
    public const string _CL_NonFederalAccountFlag = "CL01145";
    public const string _CL_Notes = "CL016315";
    public const string _CL_PayeeId = "CL016314";
    public const string _CL_PayerId = "CL021066";
    public const string _CL_PhoneNumber = "CL01146";
    public const string _CL_PresidentialAuthDate = "CL021032";
    public const string _CL_StartingBalance = "CL01147";
    public const string _CL_StartingBalanceDate = "CL01148";
    public const string _CL_StartingCheckNumber = "CL01149";
    public const string _CL_TransactionId = "CL016313";
    public const string _CL_WebSite = "CL043474";
    public TrlCore_SqlTable_AccountType sqlAccountType;
    public TrlCore_SqlTable_Committee sqlcommittee;
    public TrlCore_SqlTable_Payee sqlpayee;
    public TrlCore_SqlTable_Payer sqlpayer;
    public TrlCore_SqlTable_ZipCode sqlzipcode_Account;
    public TrlCore_SqlTable_ZipCode sqlzipcode_Bank;
    #region Accessors
    public new TrlCore_Context context { get { return base.context; } }

    public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

    [ColumnDescriptor]
    public ExtCore_DescBool Inactive
    {
      get
      {
        if (_Inactive == null)
        {

          _Inactive = CreateDescBool(_ID_Inactive, _CL_Inactive, "Inactive");
        }
        return _Inactive;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescBool MiscBool1
    {
      get
      {
        if (_MiscBool1 == null)
        {

          _MiscBool1 = CreateDescBool(_ID_MiscBool1, _CL_MiscBool1, "MiscBool1");
        }
        return _MiscBool1;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescBool NonFederalAccountFlag
    {
      get
      {
        if (_NonFederalAccountFlag == null)
        {

          _NonFederalAccountFlag = CreateDescBool(_ID_NonFederalAccountFlag, _CL_NonFederalAccountFlag, "NonFederalAccountFlag");
        }
        return _NonFederalAccountFlag;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescDateTime LastBankStatementDate
    {
      get
      {
        if (_LastBankStatementDate == null)
        {

          _LastBankStatementDate = CreateDescDateTime(_ID_LastBankStatementDate, _CL_LastBankStatementDate, "LastBankStatementDate");
        }
        return _LastBankStatementDate;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescDateTime PresidentialAuthDate
    {
      get
      {
        if (_PresidentialAuthDate == null)
        {

          _PresidentialAuthDate = CreateDescDateTime(_ID_PresidentialAuthDate, _CL_PresidentialAuthDate, "PresidentialAuthDate");
        }
        return _PresidentialAuthDate;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescDateTime StartingBalanceDate
    {
      get
      {
        if (_StartingBalanceDate == null)
        {

          _StartingBalanceDate = CreateDescDateTime(_ID_StartingBalanceDate, _CL_StartingBalanceDate, "StartingBalanceDate");
        }
        return _StartingBalanceDate;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescDecimal AccountBalance
    {
      get
      {
        if (_AccountBalance == null)
        {

          _AccountBalance = CreateDescDecimal(_ID_AccountBalance, _CL_AccountBalance, "AccountBalance", 2);
        }
        return _AccountBalance;
      }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescDecimal AccountBalanceDerivation
    {
      get
      {
        if (_AccountBalanceDerivation == null)
        {

          _AccountBalanceDerivation = CreateDescDecimal(_ID_AccountBalanceDerivation, _CL_AccountBalanceDerivation, "AccountBalanceDerivation", 2, new ExtCore_Delegate_GetDerivation(GetDerivationAccountBalance));
        }
        return _AccountBalanceDerivation;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescDecimal LastBankStatementBalance
    {
      get
      {
        if (_LastBankStatementBalance == null)
        {

          _LastBankStatementBalance = CreateDescDecimal(_ID_LastBankStatementBalance, _CL_LastBankStatementBalance, "LastBankStatementBalance", 2);
        }
        return _LastBankStatementBalance;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescDecimal MiscDecimal1
    {
      get
      {
        if (_MiscDecimal1 == null)
        {

          _MiscDecimal1 = CreateDescDecimal(_ID_MiscDecimal1, _CL_MiscDecimal1, "MiscDecimal1", 2);
        }
        return _MiscDecimal1;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescDecimal StartingBalance
    {
      get
      {
        if (_StartingBalance == null)
        {

          _StartingBalance = CreateDescDecimal(_ID_StartingBalance, _CL_StartingBalance, "StartingBalance", 2);
        }
        return _StartingBalance;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescInteger AccountFecTypeId
    {
      get
      {
        if (_AccountFecTypeId == null)
        {

          _AccountFecTypeId = CreateDescInteger(_ID_AccountFecTypeId, _CL_AccountFecTypeId, "AccountFecTypeId");
        }
        return _AccountFecTypeId;
      }
    }

    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger AccountId
    {
      get
      {
        if (_AccountId == null)
        {

          _AccountId = CreateDescInteger_Identity(_ID_AccountId, _CL_AccountId, "AccountId");
        }
        return _AccountId;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescInteger AccountTypeId
    {
      get
      {
        if (_AccountTypeId == null)
        {

          _AccountTypeId = CreateDescInteger(_ID_AccountTypeId, _CL_AccountTypeId, "AccountTypeId");
        }
        return _AccountTypeId;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescInteger CommitteeId
    {
      get
      {
        if (_CommitteeId == null)
        {

          _CommitteeId = CreateDescInteger(_ID_CommitteeId, _CL_CommitteeId, "CommitteeId");
          _CommitteeId.NullAllowed = true;
        }
        return _CommitteeId;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescInteger MiscInt2
    {
      get
      {
        if (_MiscInt2 == null)
        {

          _MiscInt2 = CreateDescInteger(_ID_MiscInt2, _CL_MiscInt2, "MiscInt2");
        }
        return _MiscInt2;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescInteger PayeeId
    {
      get
      {
        if (_PayeeId == null)
        {

          _PayeeId = CreateDescInteger(_ID_PayeeId, _CL_PayeeId, "PayeeId");
        }
        return _PayeeId;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescInteger PayerId
    {
      get
      {
        if (_PayerId == null)
        {

          _PayerId = CreateDescInteger(_ID_PayerId, _CL_PayerId, "PayerId");
        }
        return _PayerId;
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
    public ExtCore_DescString ABANumber
    {
      get
      {
        if (_ABANumber == null)
        {

          _ABANumber = CreateDescString(_ID_ABANumber, _CL_ABANumber, "ABANumber", 50);
        }
        return _ABANumber;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString AccountCity
    {
      get
      {
        if (_AccountCity == null)
        {

          _AccountCity = CreateDescString(_ID_AccountCity, _CL_AccountCity, "AccountCity", 30);
        }
        return _AccountCity;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString AccountName
    {
      get
      {
        if (_AccountName == null)
        {

          _AccountName = CreateDescString(_ID_AccountName, _CL_AccountName, "AccountName", 35); _AccountName.NullAllowed = true;
        }
        return _AccountName;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString AccountNationCode
    {
      get
      {
        if (_AccountNationCode == null)
        {

          _AccountNationCode = CreateDescString(_ID_AccountNationCode, _CL_AccountNationCode, "AccountNationCode", 255);
        }
        return _AccountNationCode;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString AccountNumber
    {
      get
      {
        if (_AccountNumber == null)
        {

          _AccountNumber = CreateDescString(_ID_AccountNumber, _CL_AccountNumber, "AccountNumber", 20);
        }
        return _AccountNumber;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString AccountState
    {
      get
      {
        if (_AccountState == null)
        {

          _AccountState = CreateDescString(_ID_AccountState, _CL_AccountState, "AccountState", 2);
        }
        return _AccountState;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString AccountStreet
    {
      get
      {
        if (_AccountStreet == null)
        {

          _AccountStreet = CreateDescString(_ID_AccountStreet, _CL_AccountStreet, "AccountStreet", 34); _AccountStreet.NullAllowed = true;
        }
        return _AccountStreet;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString AccountStreet2
    {
      get
      {
        if (_AccountStreet2 == null)
        {

          _AccountStreet2 = CreateDescString(_ID_AccountStreet2, _CL_AccountStreet2, "AccountStreet2", 50); _AccountStreet2.NullAllowed = true;
        }
        return _AccountStreet2;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString AccountZipCode
    {
      get
      {
        if (_AccountZipCode == null)
        {

          _AccountZipCode = CreateDescString(_ID_AccountZipCode, _CL_AccountZipCode, "AccountZipCode", 10);
        }
        return _AccountZipCode;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString BankCity
    {
      get
      {
        if (_BankCity == null)
        {

          _BankCity = CreateDescString(_ID_BankCity, _CL_BankCity, "BankCity", 30);
        }
        return _BankCity;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString BankName
    {
      get
      {
        if (_BankName == null)
        {

          _BankName = CreateDescString(_ID_BankName, _CL_BankName, "BankName", 200); _BankName.NullAllowed = true;
        }
        return _BankName;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString BankNationCode
    {
      get
      {
        if (_BankNationCode == null)
        {

          _BankNationCode = CreateDescString(_ID_BankNationCode, _CL_BankNationCode, "BankNationCode", 255);
        }
        return _BankNationCode;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString BankState
    {
      get
      {
        if (_BankState == null)
        {

          _BankState = CreateDescString(_ID_BankState, _CL_BankState, "BankState", 2);
        }
        return _BankState;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString BankStreet
    {
      get
      {
        if (_BankStreet == null)
        {

          _BankStreet = CreateDescString(_ID_BankStreet, _CL_BankStreet, "BankStreet", 34); _BankStreet.NullAllowed = true;
        }
        return _BankStreet;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString BankStreet2
    {
      get
      {
        if (_BankStreet2 == null)
        {

          _BankStreet2 = CreateDescString(_ID_BankStreet2, _CL_BankStreet2, "BankStreet2", 50); _BankStreet2.NullAllowed = true;
        }
        return _BankStreet2;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString BankZipCode
    {
      get
      {
        if (_BankZipCode == null)
        {

          _BankZipCode = CreateDescString(_ID_BankZipCode, _CL_BankZipCode, "BankZipCode", 10);
        }
        return _BankZipCode;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString ContactName
    {
      get
      {
        if (_ContactName == null)
        {

          _ContactName = CreateDescString(_ID_ContactName, _CL_ContactName, "ContactName", 50); _ContactName.NullAllowed = true;
        }
        return _ContactName;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString FaxNumber
    {
      get
      {
        if (_FaxNumber == null)
        {

          _FaxNumber = CreateDescString(_ID_FaxNumber, _CL_FaxNumber, "FaxNumber", 50, 43644);
        }
        return _FaxNumber;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString Notes
    {
      get
      {
        if (_Notes == null)
        {

          _Notes = CreateDescString(_ID_Notes, _CL_Notes, "Notes", 64000);
        }
        return _Notes;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString PhoneNumber
    {
      get
      {
        if (_PhoneNumber == null)
        {

          _PhoneNumber = CreateDescString(_ID_PhoneNumber, _CL_PhoneNumber, "PhoneNumber", 50, 43644);
        }
        return _PhoneNumber;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString StartingCheckNumber
    {
      get
      {
        if (_StartingCheckNumber == null)
        {

          _StartingCheckNumber = CreateDescString(_ID_StartingCheckNumber, _CL_StartingCheckNumber, "StartingCheckNumber", 8);
        }
        return _StartingCheckNumber;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString WebSite
    {
      get
      {
        if (_WebSite == null)
        {

          _WebSite = CreateDescString(_ID_WebSite, _CL_WebSite, "WebSite", 255);
        }
        return _WebSite;
      }
    }
    #endregion

    #region Constructors
    public TrlCore_SqlTable_Account(TrlCore_Context context) : base(context) { }

    public TrlCore_SqlTable_Account(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }

    public TrlCore_SqlTable_Account(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }

    public TrlCore_SqlTable_Account(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }
    #endregion

    #region Standard Methods
    public override void Correct(ExtCore_SqlConn sqlconn)
    {
    }

    public override void CreateDescriptors()
    {
    }

    public override ExtCore_SqlTable CreateExportTable()
    {
      TrlCore_SqlTable_Account sqltable = new TrlCore_SqlTable_Account(context);
      sqltable.Join_AccountType();
      sqltable.Join_Payee();
      sqltable.Join_Payer();
      return sqltable;
    }

    public override void CreateTableExtension()
    {
      if (_TableExtension == null)
      {
        context.global.TableExtensions.GetInstance_Account(this);
      }
    }

    public override void DefineConstraints()
    {
      DefineConstraint_Foreign(AccountTypeId, "TB011365", "CL011367");
      DefineConstraint_Foreign(AccountFecTypeId, "TB021303", "CL021305");
      DefineConstraint_Foreign(PayeeId, "TB010966", "CL010972");
      DefineConstraint_Foreign(PayerId, "TB011499", "CL011503");
      DefineConstraint_Foreign(CommitteeId, "TB009974", "CL010006");
      DefineConstraint_Foreign(TransactionId, "TB011368", "CL011378");
    }
    #endregion

    #region Custom Methods
    public void FindAccount(int intTemp)
    {
      for (int i = 0; i < dtable.Rows.Count; i++)
      {
        GetData(i);
        if (AccountId.Data == intTemp)
        {
          break;
        }
      }
      return;
    }

    public int FindFecAccountType(int intTemp)
    {
      int intTemp1 = 0;
      for (int i = 0; i < dtable.Rows.Count; i++)
      {
        GetData(i);
        if (AccountId.Data == intTemp)
        {
          intTemp1 = AccountFecTypeId.Data;
          if (intTemp1 == 0)
          {
            ExtCore_MessageBox.Show(context, "Fec Account type not found. Please verify the following bank.\nAccount name:" + BankName.Text);
          }
        }
      }
      return intTemp1;
    }

    public string GetDerivationAccountBalance()
    {
      string strSql;
      string strWhere;

      if (context.UseQ)
      {
        TrlCore_SqlTable_Transaction sqlTransaction = new TrlCore_SqlTable_Transaction(context);
        sqlTransaction.TableNameAs = "TB050402";
        strWhere = StringFromRelation(context, sqlTransaction.AccountId, "=", AccountId.SqlColName);
        strWhere = StringFromRelationAnd(context, strWhere, sqlTransaction.Voided, "=", "0");
        strSql = "(SELECT SUM (" + sqlTransaction.DepositAmount.SqlColName + ") - SUM (" + sqlTransaction.PaymentAmount.SqlColName + ")" + sqlTransaction.GetSql_FromClause() + " WHERE " + strWhere + ")";
      }
      else
      {
        strWhere = StringFromRelation(context, "CL011369", "=", AccountId.SqlColName);
        strWhere = StringFromRelationAnd(context, strWhere, "CL011380", "=", "0");
        strSql = "(SELECT SUM (CL011373) - SUM (CL011376) FROM TB011368 WHERE " + strWhere + ")";
      }

      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strSql, ExtCore_Debug.GetSourceLoc());
      return strSql;
    }

    public override string GetDescription()
    {
      return BankName.Text + " [" + AccountId.Data.ToString() + "]";
    }

    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
    {
      return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
    }

    public string GetSum(int intId, string strTemp)
    {
      strWhere = "CL01135 =" + intId.ToString();
      SetSqlSelect();
      return strSql;
    }

    [AutoUpdate]
    [JoinInner]
    [JoinLinkage("AccountTypeId", "AccountTypeId")]
    [JoinTableReference("sqlAccountType")]
    [JoinIdentity("Account_AccountType")]
    public TrlCore_SqlTable_AccountType Join_AccountType()
    {
      if (sqlAccountType != null)
      {
        throw new ExtCore_Exception("redundant join request");
      }

      sqlAccountType = new TrlCore_SqlTable_AccountType(context);
      Join(47155, sqlAccountType, AccountTypeId.SqlColName, sqlAccountType.AccountTypeId.SqlColName);

      return sqlAccountType;
    }

    [AutoUpdate]
    [JoinInner]
    [JoinLinkage("PayeeId", "PayeeId")]
    [JoinTableReference("sqlpayee")]
    [JoinIdentity("Account_Payee")]
    public TrlCore_SqlTable_Payee Join_Payee()
    {
      if (sqlpayee != null)
      {
        throw new ExtCore_Exception("redundant join request");
      }

      sqlpayee = new TrlCore_SqlTable_Payee(context);
      Join(47156, sqlpayee, PayeeId.SqlColName, sqlpayee.PayeeId.SqlColName);

      return sqlpayee;
    }

    [AutoUpdate]
    [JoinInner]
    [JoinLinkage("PayerId", "PayerId")]
    [JoinTableReference("sqlpayer")]
    [JoinIdentity("Account_Payer")]
    public TrlCore_SqlTable_Payer Join_Payer()
    {
      if (sqlpayer != null)
      {
        throw new ExtCore_Exception("redundant join request");
      }

      sqlpayer = new TrlCore_SqlTable_Payer(context);
      Join(47157, sqlpayer, PayerId.SqlColName, sqlpayer.PayerId.SqlColName);

      return sqlpayer;
    }

    [AutoUpdate]
    [JoinOuter]
    [JoinLinkage("CommitteeId", "CommitteeId")]
    [JoinTableReference("sqlcommittee")]
    [JoinIdentity("Account_Committee")]
    public TrlCore_SqlTable_Committee JoinOuter_Committee()
    {
      if (sqlcommittee != null)
      {
        throw new ExtCore_Exception("redundant join request");
      }

      sqlcommittee = new TrlCore_SqlTable_Committee(context);
      JoinOuter(47158, sqlcommittee, CommitteeId, sqlcommittee.CommitteeId);

      return sqlcommittee;
    }

    [AutoUpdate]
    [JoinOuter]
    [JoinLinkage("AccountZipCode", "ZipCode")]
    [JoinTableReference("sqlzipcode_Account")]
    [JoinIdentity("Account_ZipCodeAccount")]
    [JoinTableNameAs("ZipCode_AsAccount")]
    public TrlCore_SqlTable_ZipCode JoinOuter_ZipCodeAccount()
    {
      if (sqlzipcode_Account != null)
      {
        throw new ExtCore_Exception("redundant join request");
      }

      sqlzipcode_Account = new TrlCore_SqlTable_ZipCode(context);
      sqlzipcode_Account.TableNameAs = "TB043896";
      JoinOuter(47159, sqlzipcode_Account, AccountZipCode.SqlColName, sqlzipcode_Account.ZipCode.SqlColName);

      return sqlzipcode_Account;
    }

    [AutoUpdate]
    [JoinOuter]
    [JoinLinkage("BankZipCode", "ZipCode")]
    [JoinTableReference("sqlzipcode_Bank")]
    [JoinIdentity("Account_ZipCodeBank")]
    [JoinTableNameAs("ZipCode_AsBank")]
    public TrlCore_SqlTable_ZipCode JoinOuter_ZipCodeBank()
    {
      if (sqlzipcode_Bank != null)
      {
        throw new ExtCore_Exception("redundant join request");
      }

      sqlzipcode_Bank = new TrlCore_SqlTable_ZipCode(context);
      sqlzipcode_Bank.TableNameAs = "TB043895";
      JoinOuter(47160, sqlzipcode_Bank, BankZipCode.SqlColName, sqlzipcode_Bank.ZipCode.SqlColName);

      return sqlzipcode_Bank;
    }

    public override void Load(ExtCore_SqlConn sqlconn)
    {
      Load_Detail(sqlconn);
    }

    public void Load_Detail(ExtCore_SqlConn sqlconn)
    {
      SqlInitialize();

      AccountName.Text = "AccountName";
      BankName.Text = "Bank";
      AccountTypeId.Data = 1;
      AccountFecTypeId.Data = 1;

      sqlpayee = new TrlCore_SqlTable_Payee(context, true);
      sqlpayee.sqldatabase = sqldatabase;
      sqlpayee.SqlInitialize();
      sqlpayee.CompanyName.Text = BankName.Text;
      sqlpayee.CreditorTypeCode.Text = "ICV";
      sqlpayee.EntityTypeCode.Text = "ORG";
      sqlpayee.AccountId.Data = 1;
      sqlpayee.Bank.Data = true;
      sqlpayee.CreditCard.Data = false;
      sqlpayee.SqlInsert(sqlconn);
      PayeeId.Data = (int)sqlpayee.GetIdentity(sqlconn);

      sqlpayer = new TrlCore_SqlTable_Payer(context, true);
      sqlpayer.sqldatabase = sqldatabase;
      sqlpayer.SqlInitialize();
      sqlpayer.CompanyName.Assign_Truncate(BankName.Text);
      sqlpayer.SqlInsert(sqlconn);
      PayerId.Data = (int)sqlpayer.GetIdentity(sqlconn);

      TrlCore_SqlTable_Committee sqlcommittee = new TrlCore_SqlTable_Committee(context, true);
      sqlcommittee.sqldatabase = sqldatabase;
      sqlcommittee.LoadfromAccount(sqlconn);
      CommitteeId.Data = 1;

      TransactionId.Data = 0;

      SqlInsert(sqlconn);
    }

    public override void SetDefaultOrder()
    {
      SetOrder(AccountName, AccountId);
    }

    public override void SetTableInfo()
    {
      TableName = "TB011331";
      TableId = 11331;
      ViewName = "viewAccount";
      DisplayName = "Account";
      SymbolicName = "Account";
      TriggersSupplied = true;

      SqlInitialize();
    }
    #endregion
  }
}
