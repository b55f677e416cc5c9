using System;
using System.Reflection;

namespace TrlCore
{
    [ExtCore.AutoUpdate]
    [ExtCore.SqlTable]
    public class TrlCore_SqlTable_OfficeType : TrlCore_SqlTable
    {
    protected  ExtCore.ExtCore_DescBool           _Federal                     =  null;
    protected  ExtCore.ExtCore_DescInteger        _NationId                    =  null;
    protected  ExtCore.ExtCore_DescInteger        _OfficeTypeId                =  null;
    protected  ExtCore.ExtCore_DescString         _FederalOfficeTypeCode       =  null;
    protected  ExtCore.ExtCore_DescString         _OfficeDescription           =  null;

    public   const  int           _ID_Federal                      =  45905;
    public   const  int           _ID_FederalOfficeTypeCode        =  45789;
    public   const  int           _ID_NationId                     =  45812;
    public   const  int           _ID_OfficeDescription            =  45788;
    public   const  int           _ID_OfficeTypeId                 =  45790;

    public   const  string        _CL_Federal                      =  "CL045905";
    public   const  string        _CL_FederalOfficeTypeCode        =  "CL045789";
    public   const  string        _CL_NationId                     =  "CL045812";
    public   const  string        _CL_OfficeDescription            =  "CL045788";
    public   const  string        _CL_OfficeTypeId                 =  "CL045790";

    public new TrlCore_Context context
    {
        get { return (TrlCore_Context)base.context; }
    }

    public override ExtCore.ExtCore_SqlTableStaticData StaticData
    {
        get { return _StaticData; }
    }

    private static readonly   ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();

    public TrlCore_SqlTable_Nation             sqlnation;
    public TrlCore_SqlTable_StateOfficeType    sqlstateofficetype;

    [ExtCore.ColumnDescriptor]
    public   ExtCore.ExtCore_DescBool Federal
    {
        get
        {
            if (_Federal == null)
            {
                _Federal = CreateDescBool(_ID_Federal, _CL_Federal, "Federal");
            }
            return _Federal;
        }
    }

    [ExtCore.ColumnDescriptor]
    public   ExtCore.ExtCore_DescInteger NationId
    {
        get
        {
            if (_NationId == null)
            {
                _NationId = CreateDescInteger(_ID_NationId, _CL_NationId, "NationId");
            }
            return _NationId;
        }
    }

    [ExtCore.IdentityKey]
    [ExtCore.ColumnDescriptor]
    public   ExtCore.ExtCore_DescInteger OfficeTypeId
    {
        get
        {
            if (_OfficeTypeId == null)
            {
                _OfficeTypeId = CreateDescInteger_Identity(_ID_OfficeTypeId, _CL_OfficeTypeId, "OfficeTypeId");
                _OfficeTypeId.RegisterLink();
            }
            return _OfficeTypeId;
        }
    }

    [ExtCore.ColumnDescriptor]
    public   ExtCore.ExtCore_DescString FederalOfficeTypeCode
    {
        get
        {
            if (_FederalOfficeTypeCode == null)
            {
                _FederalOfficeTypeCode = CreateDescString(_ID_FederalOfficeTypeCode, _CL_FederalOfficeTypeCode, "FederalOfficeTypeCode", 255);
            }
            return _FederalOfficeTypeCode;
        }
    }

    [ExtCore.ColumnDescriptor]
    public   ExtCore.ExtCore_DescString OfficeDescription
    {
        get
        {
            if (_OfficeDescription == null)
            {
                _OfficeDescription = CreateDescString(_ID_OfficeDescription, _CL_OfficeDescription, "OfficeDescription", 255);
                _OfficeDescription.RegisterLink();
            }
            return _OfficeDescription;
        }
    }

public TrlCore_SqlTable_OfficeType(TrlCore_Context context) : base(context)
{
}
public TrlCore_SqlTable_OfficeType(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
{
}
public TrlCore_SqlTable_OfficeType(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase)
                                 : base(context, sqldatabase)
{
}
public TrlCore_SqlTable_OfficeType(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect)
                                 : base(context, sqldatabase, flgSelect)
{
}

    public override void CreateDescriptors()
    {
    }

    public override void CreateTableExtension()
    {
        if (_TableExtension == null)
        {
            context.global.TableExtensions.GetInstance_OfficeType(this);
        }
    }

    public override void DefineConstraints()
    {
DefineConstraint_Foreign(NationId,    "TB006452", "CL006449");
    }

    public string GetOfficeDescription(int intOfficeTypeId)
    {
        string      strOfficeDescription = "";
        int         intCtr;

        for (intCtr=0; intCtr<dtable.Rows.Count; intCtr++)
        {
            GetData();
if (OfficeTypeId.Data == intOfficeTypeId)
{
    strOfficeDescription = OfficeDescription.Text;
}
        }
        return strOfficeDescription;
    }

    public string GetOfficeTypeCode(int intOfficeTypeId)
    {
        string      strOfficeTypeCode = "";
        int         intCtr;

        for (intCtr=0; intCtr<dtable.Rows.Count; intCtr++)
        {
            GetData();
if (OfficeTypeId.Data == intOfficeTypeId)
{
    strOfficeTypeCode = FederalOfficeTypeCode.Text;
}
        }
        return strOfficeTypeCode;
    }

    [ExtCore.AutoUpdate]
    protected override (PropertyInfo[] ,  FieldInfo[]) GetReflectionInfo()
    {
        return (this.GetType().GetProperties() ,  this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
    }

    [ExtCore.AutoUpdate]
    [ExtCore.JoinInner]
    [ExtCore.JoinLinkage(  "NationId" ,  "NationId")]
    [ExtCore.JoinTableReference("sqlnation")]
    public   TrlCore_SqlTable_Nation  Join_Nation()
    {
        if (sqlnation != null)
        {
            throw new  ExtCore.ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_OfficeType.CS", "Join_Nation",  171);
        }
        sqlnation  =  new TrlCore_SqlTable_Nation(context);
        Join(sqlnation, NationId, sqlnation.NationId);
        return sqlnation;
    }

    public TrlCore_SqlTable_StateOfficeType JoinOuter_StateOfficeType(int intStateID)
    {
    if (sqlstateofficetype != null)
        { 
            throw new ExtCore.ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_OfficeType.CS", "JoinOuter_StateOfficeType", 184);
        }
    sqlstateofficetype = new TrlCore_SqlTable_StateOfficeType(context);

            string strLin = ExtCore.ExtCore_SqlTable.StringFromRelation(context, _CL_OfficeTypeId, "=", "CL045903", false);
            strLin = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, strLin, "CL045904", "=", intStateID);
        JoinOuter(sqlstateofficetype, strLin);
return sqlstateofficetype;
    }

    public TrlCore_SqlTable_StateOfficeType JoinOuter_StateOfficeType()
    {
    if (sqlstateofficetype != null)
        {
            throw new ExtCore.ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_OfficeType.CS", "JoinOuter_StateOfficeType", 200);
        }
    sqlstateofficetype = new TrlCore_SqlTable_StateOfficeType(context);

            string strLin = ExtCore.ExtCore_SqlTable.StringFromRelation(context, _CL_OfficeTypeId, "=", "CL045903", false);
        JoinOuter(sqlstateofficetype, strLin);
return sqlstateofficetype;
    }

    public override void JoinSearchTables()
    {
        Join_Nation();
    }

    public override void SetDefaultOrder()
    {
        SetOrder(sqlnation.NationName, OfficeDescription, OfficeTypeId);
    }

    public override void SetTableInfo()
    {
        TableName       =   "TB045787"; 
        TableId         =   45787;
        ViewName        =   "viewOfficeType";
        this.DisplayName        =   "Office Type"; 
        SymbolicName    =   "OfficeType";
        TriggersSupplied = true;
        TableBuildType = 45808;
        SkipExport = true;
            SqlInitialize();
    }

    public override void UpgradeContents()
    {
        UpgradeContents_FromLicense();
    }
}
}
