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
public class TrlCore_SqlTable_ExpenditureCategoryFEC : TrlCore_SqlTable
{
    //member fields
    protected ExtCore_DescInteger _FecExpenditureCategoryId;
    protected ExtCore_DescString _FecExpenditureCategoryCode;
    protected ExtCore_DescString _FecExpenditureCategoryDescript;

    //member consts
    public const int _ID_FecExpenditureCategoryCode = 21322;
    public const int _ID_FecExpenditureCategoryDescript = 21321;
    public const int _ID_FecExpenditureCategoryId = 21323;
    public const string _CL_FecExpenditureCategoryCode = "CL021322";
    public const string _CL_FecExpenditureCategoryDescript = "CL021321";
    public const string _CL_FecExpenditureCategoryId = "CL021323";

    //member properties

    #region User-defined

    public new TrlCore_Context context => (TrlCore_Context) base.context;

    static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

    public override ExtCore_SqlTableStaticData StaticData => _StaticData;

    #endregion User-defined

    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger FecExpenditureCategoryId
    {
        get
        {
            if (_FecExpenditureCategoryId == null)
            {
                _FecExpenditureCategoryId
                    = CreateDescInteger_Identity(              _ID_FecExpenditureCategoryId,
                                                          _CL_FecExpenditureCategoryId, "FecExpenditureCategoryId");
                _FecExpenditureCategoryId.EntityName = "ExpenseCategoryId";
            };
            return _FecExpenditureCategoryId;
        }
    }

    [ColumnDescriptor]
    public ExtCore_DescString FecExpenditureCategoryCode
    {
        get
        {
            if (_FecExpenditureCategoryCode == null)
            {
                _FecExpenditureCategoryCode
                    = CreateDescString(              _ID_FecExpenditureCategoryCode,
                                                _CL_FecExpenditureCategoryCode, "FecExpenditureCategoryCode", 50);
                _FecExpenditureCategoryCode.EntityName = "FecExpenseCategoryCode";
            };
            return _FecExpenditureCategoryCode;
        }
    }

    [ColumnDescriptor]
    public ExtCore_DescString FecExpenditureCategoryDescript
    {
        get
        {
            if (_FecExpenditureCategoryDescript == null)
            {
                _FecExpenditureCategoryDescript
                    = CreateDescString(              _ID_FecExpenditureCategoryDescript,
                                                _CL_FecExpenditureCategoryDescript, "FecExpenditureCategoryDescript", 50);
                _FecExpenditureCategoryDescript.EntityName = "FecExpenseCategoryDescription";
            };
            return _FecExpenditureCategoryDescript;
        }
    }

    //constructors
    public TrlCore_SqlTable_ExpenditureCategoryFEC(TrlCore_Context context)
            : base(context)
    {
    }

    public TrlCore_SqlTable_ExpenditureCategoryFEC(TrlCore_Context context, bool flgSelect)
            : base(context, flgSelect)
    {
    }

    public TrlCore_SqlTable_ExpenditureCategoryFEC(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
    {
    }

    public TrlCore_SqlTable_ExpenditureCategoryFEC(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase,
                                                   bool flgSelect)
            : base(context, sqldatabase, flgSelect)
    {
    }

    //member functions
    public override void CreateDescriptors()
    {
        //i!ntentionally left out
    }

    public int Find_ByFECCode(string str2)
    {
        for (var i = 0; i < dtable.Rows.Count; i++)
        {
            GetData(i);

            if (FecExpenditureCategoryCode.Text == str2)
            {
                return FecExpenditureCategoryId.Data;
            }
        }

        return -1;
    }

    public int Find_ByID(int int1)
    {
        for (var i = 0; i < dtable.Rows.Count; i++)
        {
            GetData(i);

            if (FecExpenditureCategoryId.Data == int1)
            {
                return FecExpenditureCategoryId.Data;
            }
        }

        return -1;
    }

    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
    {
        return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance
                                                                                | BindingFlags.Public));
    }

    public override void Load(ExtCore_SqlConn sqlconn)
    {
        Load_Detail(sqlconn, "001", "Administrative/Salary/Overhead Expenses");
        Load_Detail(sqlconn, "002", "Travel Expenses");
        Load_Detail(sqlconn, "003", "Solicitation and Fundraising Expenses");
        Load_Detail(sqlconn, "004", "Advertising Expenses");
        Load_Detail(sqlconn, "005", "Polling Expenses");
        Load_Detail(sqlconn, "006", "Campaign Materials");
        Load_Detail(sqlconn, "007", "Campaign Event Expenses");
        Load_Detail(sqlconn, "008", "Transfers");
        Load_Detail(sqlconn, "009", "Loan Repayments");
        Load_Detail(sqlconn, "010", "Refunds of Contributions");
        Load_Detail(sqlconn, "011", "Political Contributions");
        Load_Detail(sqlconn, "012", "Donations");
    }

    public void Load_Detail(ExtCore_SqlConn sqlconn, string strCode, string strName)
    {
        SqlInitialize();
        FecExpenditureCategoryDescript.Text = strName;
        FecExpenditureCategoryCode.Text = strCode;
        SqlInsert(sqlconn);
    }

    public int ReadByFECCode(ExtCore_SqlConn sqlconn, string strCode)
    {
        AltWhere(FecExpenditureCategoryCode, "=", strCode);
        return SqlRead(sqlconn);
    }

    [AutoUpdate]
    public override void RegisterTableReferences()
    {
    }

    public override void SetDefaultOrder()
    {
        SetOrder(FecExpenditureCategoryDescript, FecExpenditureCategoryId);
    }

    public override void SetTableInfo()
    {
        TableName = "TB021324";
        TableId = 21324;
        ViewName = "viewExpenseCategoryFEC";
        DisplayName = "Expense Categories FEC";
        SymbolicName = "ExpenseCategoryFEC";
        EntityClassName = "ExpenditureCategoryFecEntity";

        TriggersSupplied = true;
        ApplicationModes.AddIfNeeded(43957);
        ApplicationModes.AddIfNeeded(44182);

        SqlInitialize();
    }
} // end TrlCore_SqlTable_ExpenditureCategoryFEC
} // end namespace TrlCore
