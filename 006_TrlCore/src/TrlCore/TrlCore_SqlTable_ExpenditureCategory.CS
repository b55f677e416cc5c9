#region Using Directives

using ExtCore;
using System.Data.SqlClient;
using System.Reflection;
using System.Runtime.CompilerServices;

#endregion

namespace TrlCore
{
[AutoUpdate]
[SqlTable]
public class TrlCore_SqlTable_ExpenditureCategory : TrlCore_SqlTable
{
    //member fields
    protected ExtCore_DescInteger _ExpenditureCategoryId;
    protected ExtCore_DescInteger _FECExpenditureCategoryId;
    protected ExtCore_DescInteger _InvoiceCount;
    protected ExtCore_DescInteger _StateExpenditureCategoryId;
    protected ExtCore_DescString _ExpenditureCategoryDescription;
    protected ExtCore_DescString _ExpenditureCategoryFECCode;
    protected ExtCore_DescString _ExpenditureCategoryFECDescription;
    protected ExtCore_DescString _ExpenditureCategoryStateCode;

    //member consts
    public const int _ID_ExpenditureCategoryDescription = 21315;
    public const int _ID_ExpenditureCategoryFECCode = 11035;
    public const int _ID_ExpenditureCategoryFECDescription = 11034;
    public const int _ID_ExpenditureCategoryId = 11036;
    public const int _ID_ExpenditureCategoryStateCode = 43330;
    public const int _ID_FECExpenditureCategoryId = 19528;
    public const int _ID_InvoiceCount = 46985;
    public const int _ID_StateExpenditureCategoryId = 46059;
    public const string _CL_ExpenditureCategoryDescription = "CL021315";
    public const string _CL_ExpenditureCategoryFECCode = "CL011035";
    public const string _CL_ExpenditureCategoryFECDescription = "CL011034";
    public const string _CL_ExpenditureCategoryId = "CL011036";
    public const string _CL_ExpenditureCategoryStateCode = "CL043330";
    public const string _CL_FECExpenditureCategoryId = "CL019528";
    public const string _CL_InvoiceCount = "CL046985";
    public const string _CL_StateExpenditureCategoryId = "CL046059";

    //member properties

    #region User-defined

    public new TrlCore_Context context => (TrlCore_Context)base.context;

    //public sqltables
    public TrlCore_SqlTable_ExpenditureCategoryFEC sqlexpenditurecategoryfec;
    public TrlCore_SqlTable_StateExpenditureCategory sqlstateexpenditurecategory;

    public override ExtCore_SqlTableStaticData StaticData => _StaticData;

    //static data
    static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
    #endregion User-defined

    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger ExpenditureCategoryId
    {
        get
        {
            if (_ExpenditureCategoryId == null)
            {
                _ExpenditureCategoryId
                    = CreateDescInteger_Identity(              _ID_ExpenditureCategoryId,
                                                          _CL_ExpenditureCategoryId, "ExpenditureCategoryId");
                _ExpenditureCategoryId.EntityName = "ExpenseCategoryId";

                _ExpenditureCategoryId.RegisterLink();
            };
            return _ExpenditureCategoryId;
        }
    }

    [ColumnDescriptor]
    public ExtCore_DescInteger FECExpenditureCategoryId
    {
        get
        {
            if (_FECExpenditureCategoryId == null)
            {
                _FECExpenditureCategoryId
                    = CreateDescInteger(              _ID_FECExpenditureCategoryId,
                                                 _CL_FECExpenditureCategoryId, "FECExpenditureCategoryId");
                _FECExpenditureCategoryId.EntityName = "FECExpenseCategoryId";
            };
            return _FECExpenditureCategoryId;
        }
    }

    [VirtualColumnDescriptor]
    public ExtCore_DescInteger InvoiceCount
    {
        get
        {
            if (_InvoiceCount == null)
            {
                _InvoiceCount = CreateDescInteger(_ID_InvoiceCount, _CL_InvoiceCount, "InvoiceCount");
                _InvoiceCount.Derivation = GetDerivation_InvoiceCount();
            };
            return _InvoiceCount;
        }
    }

    [ColumnDescriptor]
    public ExtCore_DescInteger StateExpenditureCategoryId
    {
        get
        {
            if (_StateExpenditureCategoryId == null)
            {
                _StateExpenditureCategoryId
                    = CreateDescInteger(              _ID_StateExpenditureCategoryId,
                                                 _CL_StateExpenditureCategoryId, "StateExpenditureCategoryId");
                _StateExpenditureCategoryId.NullAllowed = true;
                _StateExpenditureCategoryId.EntityName = "StateExpenseCategoryId";
            };
            return _StateExpenditureCategoryId;
        }
    }

    [ColumnDescriptor]
    public ExtCore_DescString ExpenditureCategoryDescription
    {
        get
        {
            if (_ExpenditureCategoryDescription == null)
            {
                _ExpenditureCategoryDescription
                    = CreateDescString(              _ID_ExpenditureCategoryDescription,
                                                _CL_ExpenditureCategoryDescription, "ExpenditureCategoryDescription", 255);
                _ExpenditureCategoryDescription.EntityName = "ExpenseCategoryDescription";
            };
            return _ExpenditureCategoryDescription;
        }
    }

    [ColumnDescriptor]
    public ExtCore_DescString ExpenditureCategoryFECCode
    {
        get
        {
            if (_ExpenditureCategoryFECCode == null)
            {
                _ExpenditureCategoryFECCode
                    = CreateDescString(              _ID_ExpenditureCategoryFECCode,
                                                _CL_ExpenditureCategoryFECCode, "ExpenditureCategoryFECCode", 50);
                _ExpenditureCategoryFECCode.EntityName = "ExpenseCategoryFecCode";
            };
            return _ExpenditureCategoryFECCode;
        }
    }

    [ColumnDescriptor]
    public ExtCore_DescString ExpenditureCategoryFECDescription
    {
        get
        {
            if (_ExpenditureCategoryFECDescription == null)
            {
                _ExpenditureCategoryFECDescription
                    = CreateDescString(              _ID_ExpenditureCategoryFECDescription,
                                                _CL_ExpenditureCategoryFECDescription, "ExpenditureCategoryFECDescription", 255);
                _ExpenditureCategoryFECDescription.EntityName = "ExpenseCategoryFECDescription";
            };
            return _ExpenditureCategoryFECDescription;
        }
    }

    [ColumnDescriptor]
    public ExtCore_DescString ExpenditureCategoryStateCode
    {
        get
        {
            if (_ExpenditureCategoryStateCode == null)
            {
                _ExpenditureCategoryStateCode
                    = CreateDescString(              _ID_ExpenditureCategoryStateCode,
                                                _CL_ExpenditureCategoryStateCode, "ExpenditureCategoryStateCode", 50);
                _ExpenditureCategoryStateCode.EntityName = "ExpenseCategoryStateCode";
            };
            return _ExpenditureCategoryStateCode;
        }
    }

    //constructors
    public TrlCore_SqlTable_ExpenditureCategory(TrlCore_Context context)
            : base(context)
    {
    }

    public TrlCore_SqlTable_ExpenditureCategory(TrlCore_Context context, bool flgSelect)
            : base(context, flgSelect)
    {
    }

    public TrlCore_SqlTable_ExpenditureCategory(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
    {
    }

    public TrlCore_SqlTable_ExpenditureCategory(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase,
                                                bool flgSelect)
            : base(context, sqldatabase, flgSelect)
    {
    }

    //member functions
    public override void CreateDescriptors()
    {
        //i!ntentionally left out
    }

    public override void CreateTableExtension()
    {
        if (_TableExtension != null)
        {
            return;
        }

        context.global.TableExtensions.GetInstance_ExpenditureCategory(this);
    }

    public override void DefineConstraints()
    {
        DefinePassiveConstraint_Foreign(FECExpenditureCategoryId, "TB021324",
                                        "CL021323");
        DefinePassiveConstraint_Foreign(StateExpenditureCategoryId, "TB046031",
                                        "CL046032");
    }

    public string FindCategoryDescription(int intId)
    {
        string returningString = "";

        for (var i = 0; i < dtable.Rows.Count; i++)
        {
            GetData(i);

            if (ExpenditureCategoryId.Data == intId)
            {
                returningString = ExpenditureCategoryDescription.Text;
                break;
            }
        }

        return returningString;
    }

    //run-time functions
    public static int GetCategoryId_CreateIfNotFound(TrlCore_Context context, ExtCore_SqlConn sqlconn,
                                                     string strDescription)
    {
        var sqlit = new TrlCore_SqlTable_ExpenditureCategory(context);
        sqlit.SelectAll();
        sqlit.Conditional = true;
        int intDummy = sqlit.ReadByDescription(sqlconn, strDescription);
        sqlit.Conditional = false;
        if (intDummy == 0)
        {
            return sqlit.ExpenditureCategoryId.Data;
        }

        //not found. Add it.
        sqlit.FECExpenditureCategoryId.Data = 0;
        sqlit.ExpenditureCategoryFECDescription.Text = "";
        sqlit.ExpenditureCategoryDescription.Text = strDescription;
        sqlit.ExpenditureCategoryFECCode.Text = "";
        var strFECCode = ExtCore_String.Substring(context, strDescription, 0, 3);
        var sqlitfec = new TrlCore_SqlTable_ExpenditureCategoryFEC(context);
        sqlitfec.SelectAll();
        sqlitfec.Conditional = true;
        intDummy = sqlitfec.ReadByFECCode(sqlconn, strFECCode);
        sqlitfec.Conditional = false;
        if (intDummy == 0)
        {
            sqlit.FECExpenditureCategoryId.Data = sqlitfec.FecExpenditureCategoryId.Data;
            sqlit.ExpenditureCategoryFECDescription.Text = sqlitfec.FecExpenditureCategoryDescript.Text;
            sqlit.ExpenditureCategoryFECCode.Text = strFECCode;
        }

        sqlit.SqlInsert(sqlconn);
        return sqlit.ExpenditureCategoryId.Data;
    }

    public string GetDerivation_InvoiceCount()
    {
        string strSQL = StringFromRelation(context, "CL010991", "=", ExpenditureCategoryId.SqlColName, false);
        return "(SELECT COUNT (*) FROM TB010978 WHERE " + strSQL + ")";
    }

    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
    {
        return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance
                                                                                | BindingFlags.Public));
    }

    [AutoUpdate]
    [JoinOuter]
    [JoinLinkage("FECExpenditureCategoryId", "FecExpenditureCategoryId")]
    [JoinTableReference("sqlexpenditurecategoryfec")]
    public TrlCore_SqlTable_ExpenditureCategoryFEC JoinOuter_FECExpenditureCategory()
    {
        if (sqlexpenditurecategoryfec != null)
        {
            throw new ExtCore_Exception("redundant join request");
        }

        sqlexpenditurecategoryfec = new TrlCore_SqlTable_ExpenditureCategoryFEC(context);
        JoinOuter(sqlexpenditurecategoryfec, FECExpenditureCategoryId, sqlexpenditurecategoryfec.FecExpenditureCategoryId);
        return sqlexpenditurecategoryfec;
    }

    [AutoUpdate]
    [JoinOuter]
    [JoinLinkage("StateExpenditureCategoryId", "StateExpenditureCategoryId")]
    [JoinTableReference("sqlstateexpenditurecategory")]
    [JoinTableNameAs("StateExpenditureCategory")]
    public TrlCore_SqlTable_StateExpenditureCategory JoinOuter_StateExpenditureCategory()
    {
        if (sqlstateexpenditurecategory != null)
            throw new ExtCore_Exception("redundant join request");

        sqlstateexpenditurecategory = new TrlCore_SqlTable_StateExpenditureCategory(context);
        sqlstateexpenditurecategory.TableNameAs = "TB046031";
        JoinOuter(sqlstateexpenditurecategory, StateExpenditureCategoryId, sqlstateexpenditurecategory.StateExpenditureCategoryId);
        return sqlstateexpenditurecategory;
    }

    public override void JoinSearchTables()
    {
        JoinOuter_FECExpenditureCategory();
        JoinOuter_StateExpenditureCategory();
        sqlstateexpenditurecategory.JoinOuter_State();
    }

    public override void Load(ExtCore_SqlConn sqlconn)
    {
        Load_Detail(sqlconn, "Administrative/Salary/Overhead Expenses", "001", 1);
        Load_Detail(sqlconn, "Travel Expenses", "002", 2);
        Load_Detail(sqlconn, "Solicitation and Fundraising Expenses", "003", 3);
        Load_Detail(sqlconn, "Advertising Expenses", "004", 4);
        Load_Detail(sqlconn, "Polling Expenses", "005", 5);
        Load_Detail(sqlconn, "Campaign Materials", "006", 6);
        Load_Detail(sqlconn, "Campaign Event Expenses", "007", 7);
        Load_Detail(sqlconn, "Transfers", "008", 8);
        Load_Detail(sqlconn, "Loan Repayments", "009", 9);
        Load_Detail(sqlconn, "Refunds of Contributions", "010", 10);
        Load_Detail(sqlconn, "Political Contributions", "011", 11);
        Load_Detail(sqlconn, "Donations", "012", 12);
    }

    public void Load_CA(ExtCore_SqlConn sqlconn)
    {
        Load_Detail_CA(sqlconn, "Member Communications", "006", "MBR", 6);
        Load_Detail_CA(sqlconn, "Meetings and Appearances", "007", "MTG", 7);
        Load_Detail_CA(sqlconn, "Office Expenses", "001", "OFC", 1);
        Load_Detail_CA(sqlconn, "Petition Circulating", "005", "PET", 5);
        Load_Detail_CA(sqlconn, "Phone Banks", "005", "PHO", 5);
        Load_Detail_CA(sqlconn, "Polling and Survey Research", "005", "POL", 5);
        Load_Detail_CA(sqlconn, "Postage, Delivery and Messenger Services", "001", "POS", 1);
        Load_Detail_CA(sqlconn, "Professional Services (legal, accounting)", "001", "PRO", 1);
        Load_Detail_CA(sqlconn, "Print Ads", "004", "PRT", 4);
        Load_Detail_CA(sqlconn, "Campaign Paraphernalia/Misc.", "006", "CMP", 6);
        Load_Detail_CA(sqlconn, "Campaign Consultants", "001", "CNS", 1);
        Load_Detail_CA(sqlconn, "Contribution (explain nonmonetary)*", "011", "CTB", 11);
        Load_Detail_CA(sqlconn, "Civic Donations", "012", "CVC", 12);
        Load_Detail_CA(sqlconn, "Candidate Filing/Ballot Fees", "001", "FIL", 1);
        Load_Detail_CA(sqlconn, "Fundraising Events", "003", "FND", 3);
        Load_Detail_CA(sqlconn, "Independent Expenditure Supporting/Opposing Others (explain)*", "004",
                       "IND", 4);
        Load_Detail_CA(sqlconn, "Legal Defense", "001", "LEG", 1);
        Load_Detail_CA(sqlconn, "Campaign Literature and Mailings", "006", "LIT", 6);
        Load_Detail_CA(sqlconn, "Radio Airtime and Production Costs", "004", "RAD", 4);
        Load_Detail_CA(sqlconn, "Returned Contributions", "010", "RFD", 10);
        Load_Detail_CA(sqlconn, "Campaign Workers\u00FD Salaries", "001", "SAL", 1);
        Load_Detail_CA(sqlconn, "T.V. or Cable Airtime and Production Costs", "004", "TEL", 4);
        Load_Detail_CA(sqlconn, "Candidate Travel, Lodging, and Meals", "002", "TRC", 2);
        Load_Detail_CA(sqlconn, "Staff/Spouse Travel, Lodging, and Meals", "002", "TRS", 2);
        Load_Detail_CA(sqlconn, "Transfer Between Committees of the same Candidate/Sponsor", "008",
                       "TSF", 8);
        Load_Detail_CA(sqlconn, "Voter Registration", "001", "VOT", 1);
        Load_Detail_CA(sqlconn, "Information Technology Costs (Internet, e-mail)", "001", "WEB", 1);
    }

    public void Load_Detail(ExtCore_SqlConn sqlconn, string strName, string strCode, int intId)
    {
        SqlInitialize();
        ExpenditureCategoryFECDescription.Text = strName;
        ExpenditureCategoryDescription.Text = strName;
        ExpenditureCategoryFECCode.Text = strCode;
        FECExpenditureCategoryId.Data = intId;
        SqlInsert(sqlconn);
    }

    public void Load_Detail_CA(ExtCore_SqlConn sqlconn, string strName, string strCode, string strLocalName,
                               int intId)
    {
        SqlInitialize();
        ExpenditureCategoryFECDescription.Text = strName;
        ExpenditureCategoryDescription.Text = strName;
        ExpenditureCategoryFECCode.Text = strCode;
        ExpenditureCategoryStateCode.Text = strLocalName;
        FECExpenditureCategoryId.Data = intId;
        SqlInsert(sqlconn);
    }

    public int ReadByDescription(ExtCore_SqlConn sqlconn, string strDescription)
    {
        AltWhere(ExpenditureCategoryDescription, "=", strDescription);
        return SqlRead(sqlconn);
    }

    public string ReturnCategory(int intId)
    {
        strWhere = "CL011036=" + intId.ToString();
        SqlLoad();
        return ExpenditureCategoryFECDescription.Text;
    }

    public string ReturnCategoryCode(int intId)
    {
        strWhere = "CL011036=" + intId.ToString();
        SqlLoad();
        return ExpenditureCategoryFECCode.Text;
    }

    public int SetIndex_ID(int intId)
    {
        for (var i = 0; i < dtable.Rows.Count; i++)
        {
            GetData(i);

            if (ExpenditureCategoryId.Data == intId)
            {
                return ExpenditureCategoryId.Data;
            }
        }

        return 0;
    }

    public override void SetTableInfo()
    {
        TableName = "TB011054";
        TableId = 11054;
        ViewName = "viewExpenditureCategory";
        DisplayName = "Expenditure Category";
        SymbolicName = "ExpenditureCategory";

        TriggersSupplied = true;
        SqlInitialize();
    }
} // end TrlCore_SqlTable_ExpenditureCategory
} // end namespace TrlCore
