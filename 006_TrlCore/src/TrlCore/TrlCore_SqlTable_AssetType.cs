/*
 * Defines an asset category table with an identity key and a unique description, and seeds it with
 * a fixed list of categories. Descriptor properties create their column descriptors on first use
 * and cache them. Load turns identity insert on and writes each category through Load_Detail with
 * its own fixed id. A finally block turns identity insert off again. Load_Detail uses this one
 * table object for every row: it initializes it, sets both columns and inserts.
 */
using System;
using System.Reflection;
using ExtCore;

namespace TrlCore
  {
  #region TrlCore_SqlTable_AssetType

  [AutoUpdate]
  [SqlTable]
  public class TrlCore_SqlTable_AssetType : TrlCore_SqlTable
    {
    // member fields - Descriptors
    protected ExtCore_DescInteger _AssetTypeId = null;
    protected ExtCore_DescString _Description = null;

    // constants

    public const int _ID_AssetTypeId = 50551;
    public const int _ID_Description = 50552;

    public const string _CL_AssetTypeId = "CL050551";
    public const string _CL_Description = "CL050552";

    // static data
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

    // properties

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
        // Each table class keeps its own static data object, shared by all instances of that
        // class.
        return TrlCore_SqlTable_AssetType._StaticData;
        }
      }

    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger AssetTypeId
      {
      get
        {
        // Built once per instance on first read; later reads return the cached descriptor.
        if (this._AssetTypeId == null)
          this._AssetTypeId = this.CreateDescInteger_Identity(_ID_AssetTypeId, _CL_AssetTypeId, "AssetTypeId");

        return this._AssetTypeId;
        }
      }

    [ColumnDescriptor]
    public ExtCore_DescString Description
      {
      get
        {
        if (this._Description == null)
          this._Description = this.CreateDescString(_ID_Description, _CL_Description, "Description", 255);

        return this._Description;
        }
      }

    // constructors

    public TrlCore_SqlTable_AssetType(TrlCore_Context context)
      : base(context: context)
      {
      }

    public TrlCore_SqlTable_AssetType(TrlCore_Context context, Boolean flgSelect)
      : base(context: context, flgSelect: flgSelect)
      {
      }

    public TrlCore_SqlTable_AssetType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
      : base(context, sqldatabase: sqldatabase)
      {
      }

    public TrlCore_SqlTable_AssetType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect)
      : base(context: context, sqldatabase: sqldatabase, flgSelect: flgSelect)
      {
      }

    // SqlTable methods

    #region CreateDescriptors

    public override void CreateDescriptors()
      {
      }
    #endregion

    #region DefineConstraints

    public override void DefineConstraints()
      {
      // Each description may appear only once, so the seed list in Load must not repeat a name.
      this.DefineConstraint_Unique(this.Description);
      }
    #endregion

    #region GetReflectionInfo

    [AutoUpdate]
    protected override (System.Reflection.PropertyInfo[], 
                        System.Reflection.FieldInfo[]) GetReflectionInfo()
      {

      // Uses the runtime type, so it returns the public properties and the public and non-public
      // instance fields. The static _ID_ and _CL_ constants and _StaticData are left out.
      return( this.GetType().GetProperties(),
              this.GetType().GetFields(  System.Reflection.BindingFlags.Instance | 
                                         System.Reflection.BindingFlags.NonPublic | 
                                         System.Reflection.BindingFlags.Public)
        );

      }
    #endregion

    #region Load

    public override void Load(ExtCore_SqlConn sqlconn)
      {

      // Identity insert must be on so Load_Detail can write the fixed AssetTypeId values instead
      // of having the database assign them.
      this.SetIdentityInsert(sqlconn: sqlconn, flgSet: true);

      try
        {
        // The ids are fixed per name and do not follow list order. For example, "Hardware / Other"
        // gets 50553 while "Hardware / Desktop PCs" gets 54044.
        this.Load_Detail(sqlconn, "Backup Media", 50586);
        this.Load_Detail(sqlconn, "Furniture", 50566);
        this.Load_Detail(sqlconn, "Hardware / Desktop PCs", 54044);
        this.Load_Detail(sqlconn, "Hardware / Monitors", 54046);
        this.Load_Detail(sqlconn, "Hardware / Networking", 54045);
        this.Load_Detail(sqlconn, "Hardware / Servers", 54043);
        this.Load_Detail(sqlconn, "Hardware / UPS", 54047);
        this.Load_Detail(sqlconn, "Hardware / Other", 50553);
        this.Load_Detail(sqlconn, "Software", 50554);
        this.Load_Detail(sqlconn, "Virtual Machine", 50567);
        }
      finally
        {
        // Runs even if an insert throws, so identity insert is not left on for the connection.
        this.SetIdentityInsert(sqlconn, flgSet: false);
        }
      }

    public void Load_Detail(ExtCore_SqlConn sqlconn,  String strDescription,  Int32 intAssetTypeId)
      {
      // Called for every row before the two values are set, because the same table object carries
      // each row to SqlInsert.
      this.SqlInitialize();
      this.Description.Text = strDescription;
      this.AssetTypeId.Data = intAssetTypeId;

      this.SqlInsert(sqlconn);

      }
    #endregion

    #region RegisterTableReferences

    [AutoUpdate]
    public override void RegisterTableReferences()
      {
      }
    #endregion

    #region SetTableInfo

    public override void SetTableInfo()
      {
      // The table name is "TB" plus the table id padded to six digits, so 50550 gives "TB050550".
      this.TableName            = "TB050550";
      this.TableId              = 50550;
      this.ViewName             = "viewAssetType";
      this.DisplayName          = "Asset Type";
      this.SymbolicName         = "AssetType";
      this.TriggersSupplied     = true;
      this.RegisteredDatabasesOnly = true;
      this.RegisterDatabase("License");

      this.SqlInitialize();

      }
    #endregion

    // member methods

    }
  #endregion

  }
