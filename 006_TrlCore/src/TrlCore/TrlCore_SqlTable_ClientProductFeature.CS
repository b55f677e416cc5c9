using System.Reflection;
using ExtCore;

namespace TrlCore
{
  [AutoUpdate]
  [SqlTable]
  public class TrlCore_SqlTable_ClientProductFeature : TrlCore_SqlTable
  {
    #region ExtCore_SqlTable requirements
    public new TrlCore_Context context { get { return base.context as TrlCore_Context; } }

    public override ExtCore_SqlTableStaticData StaticData => _StaticData;
    #endregion

    #region column descriptors
    #region Enabled
    protected ExtCore_DescBool _Enabled;
    public const int _ID_Enabled = 57651;
    public const string _CL_Enabled = "CL057651";
    [ColumnDescriptor]
    public ExtCore_DescBool Enabled
    {
      get
      {
        if (_Enabled == null)
        {
          _Enabled = CreateDescBool(_ID_Enabled, _CL_Enabled, "Enabled");
        }
        return _Enabled;
      }
    }
    #endregion
    #region ClientProductFeatureId
    protected ExtCore_DescInteger _ClientProductFeatureId;
    public const int _ID_ClientProductFeatureId = 57648;
    public const string _CL_ClientProductFeatureId = "CL057648";
    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger ClientProductFeatureId
    {
      get
      {
        if (_ClientProductFeatureId == null)
        {
          _ClientProductFeatureId = CreateDescInteger(_ID_ClientProductFeatureId, _CL_ClientProductFeatureId, "ClientProductFeatureId");
        }
        return _ClientProductFeatureId;
      }
    }
    #endregion
    #region ClientId
    protected ExtCore_DescInteger _ClientId;
    public const int _ID_ClientId = 57649;
    public const string _CL_ClientId = "CL057649";
    [ColumnDescriptor]
    public ExtCore_DescInteger ClientId
    {
      get
      {
        if (_ClientId == null)
        {
          _ClientId = CreateDescInteger(_ID_ClientId, _CL_ClientId, "ClientId");
        }
        return _ClientId;
      }
    }
    #endregion
    #region ProductFeatureId
    protected ExtCore_DescInteger _ProductFeatureId;
    public const int _ID_ProductFeatureId = 57650;
    public const string _CL_ProductFeatureId = "CL057650";
    [ColumnDescriptor]
    public ExtCore_DescInteger ProductFeatureId
    {
      get
      {
        if (_ProductFeatureId == null)
        {
          _ProductFeatureId = CreateDescInteger(_ID_ProductFeatureId, _CL_ProductFeatureId, "ProductFeatureId");
        }
        return _ProductFeatureId;
      }
    }
    #endregion
    #endregion
    #region join table variables
    public TrlCore_SqlTable_ProductFeature sqlproductfeature { get; set; }
    #endregion        
    #region constructors
    public TrlCore_SqlTable_ClientProductFeature(TrlCore_Context context) : base(context) { }
    public TrlCore_SqlTable_ClientProductFeature (TrlCore_Context context, bool flgSelect) : base (context, flgSelect)
    {
    }
    public TrlCore_SqlTable_ClientProductFeature(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
    public TrlCore_SqlTable_ClientProductFeature (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : 
        base (context, sqldatabase, flgSelect)
    {
    }
    #endregion
    #region table extension -- custom code
    public override void CreateTableExtension()
    {
      if (_TableExtension == null)
      {
        context.global.TableExtensions.GetInstance_ClientProductFeature(this);
      }
    }
    #endregion
    #region DefineConstraints
    public override void DefineConstraints()
    {
      DefineConstraint_Foreign(ClientId, ExtCore.ExtCore_TableNames.MetaDatabase, "CL008432");
      DefineConstraint_Foreign(ProductFeatureId, "TB057644",
          "CL057645");
      DefineConstraint_Unique (ClientId, ProductFeatureId);
    }
    #endregion
    #region DefineIndexes
    public override void DefineIndexes() 
    {
    } 
    #endregion
    #region ReflectionInfo -- enables introspection into the class structure
    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
    {
      return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
    }
    #endregion
    #region Join_ProductFeature
    public TrlCore_SqlTable_ProductFeature Join_ProductFeature()
    {
      if (sqlproductfeature != null)
      {
        throw new ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_ClientProductFeature.CS", nameof(Join_ProductFeature), 115);
      }
      sqlproductfeature = new TrlCore_SqlTable_ProductFeature(context);
      Join(57652, sqlproductfeature, 
          ProductFeatureId, sqlproductfeature.ProductFeatureId);
      return sqlproductfeature;
    } 
    #endregion
    #region RegisterTableReferences
    [AutoUpdate]
    public override void RegisterTableReferences()
    {
    } 
    #endregion
    #region SetDefaultOrder
    public override void SetDefaultOrder()
    {
      if (sqlproductfeature != null)
      {
        SetOrder (ClientId, sqlproductfeature.ProductFeature);
      }
    } 
    #endregion
    #region SetTableInfo
    public override void SetTableInfo()
    {
      TableName = "TB057644";
      TableId = 57644;
      ViewName = "viewProductFeature";
      DisplayName = "Product Feature";
      SymbolicName = "ProductFeature";
      TriggersSupplied = true;
      RegisteredDatabasesOnly = true;
      RegisterDatabase("License");
      SqlInitialize();
    }
    #endregion
    #region _StaticData
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
    #endregion
  }
}
