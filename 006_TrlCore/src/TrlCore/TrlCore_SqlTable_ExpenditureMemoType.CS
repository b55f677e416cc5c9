#region Using Directives

using ExtCore;
using System;
using System.Data.SqlClient;
using System.Reflection;
using System.Runtime.CompilerServices;

#endregion

namespace TrlCore
{
[AutoUpdate]
[SqlTable]
public class TrlCore_SqlTable_ExpenditureMemoType : TrlCore_SqlTable
{
    //member fields
    protected ExtCore_DescInteger _ExpenditureMemoTypeId;
    protected ExtCore_DescString _ExpenditureMemoType;

    //member consts
    public const int _ID_ExpenditureMemoType = 45873;
    public const int _ID_ExpenditureMemoTypeId = 45874;
    public const string _CL_ExpenditureMemoType = "CL045873";
    public const string _CL_ExpenditureMemoTypeId = "CL045874";

    //member properties

    #region User-Defined

    public new TrlCore_Context context => (TrlCore_Context)base.context;

    public override ExtCore_SqlTableStaticData StaticData => _StaticData;

    static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
    #endregion User-Defined

    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger ExpenditureMemoTypeId => _ExpenditureMemoTypeId
                                                        ?? (_ExpenditureMemoTypeId = CreateDescInteger_Identity(
                                                                _ID_ExpenditureMemoTypeId,
                                                                _CL_ExpenditureMemoTypeId,
                                                                "ExpenditureMemoTypeId"));

    [ColumnDescriptor]
    public ExtCore_DescString ExpenditureMemoType => _ExpenditureMemoType
                                                     ?? (_ExpenditureMemoType = CreateDescString(_ID_ExpenditureMemoType,
                                                                                                 _CL_ExpenditureMemoType,
                                                                                                 "ExpenditureMemoType",
                                                                                                 75));

    //constructors
    public TrlCore_SqlTable_ExpenditureMemoType(TrlCore_Context context)
            : base(context)
    {
    }

    public TrlCore_SqlTable_ExpenditureMemoType(TrlCore_Context context, bool flgSelect)
            : base(context, flgSelect)
    {
    }

    public TrlCore_SqlTable_ExpenditureMemoType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
    {
    }

    public TrlCore_SqlTable_ExpenditureMemoType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase,
                                                bool flgSelect)
            : base(context, sqldatabase, flgSelect)
    {
    }

    //member functions
    public override void CreateDescriptors()
    {
        //i!ntentionally left out
    }

    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
    {
        return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance
                                                                                | BindingFlags.Public));
    }

    public override void Load(ExtCore_SqlConn sqlconn)
    {
        SetIdentityInsert(sqlconn, true);
        try
        {
            Load_Detail(sqlconn, "Standard", 1);
            Load_Detail(sqlconn, "California Schedule G", 2);
        }
        finally
        {
            SetIdentityInsert(sqlconn, false);
        }
    }

    public void Load_Detail(ExtCore_SqlConn sqlconn, string strType, int intId)
    {
        SqlInitialize();
        ExpenditureMemoTypeId.Data = intId;
        ExpenditureMemoType.Text = strType;
        SqlInsert(sqlconn);
    }

    [AutoUpdate]
    public override void RegisterTableReferences()
    {
    }

    public override void SetTableInfo()
    {
        TableName = "TB045872";
        TableId = 45872;
        ViewName = "viewExpenditureMemoType";
        DisplayName = "Expenditure Memo Type";
        SymbolicName = "ExpenditureMemoType";

        TriggersSupplied = true;
        TableBuildType = 45808;
        SqlInitialize();
    }

    public override void UpgradeContents()
    {
        UpgradeContents_FromLicense();
    }
} // end TrlCore_SqlTable_ExpenditureMemoType
} // end namespace TrlCore
