/*
 * Maps the venue row type lookup table and seeds it with three fixed rows. Load turns identity
 * insert on and writes "Row", "Box" and "Table" through Load_Detail with explicit ids. A finally
 * block then turns identity insert off again. Load_Detail reuses this one table object for every
 * insert and calls SqlInitialize before setting the two columns. The descriptor, constraint,
 * reference and upgrade hooks are empty overrides, and SetTableInfo marks the table SkipExport.
 */
using System;
using System.Reflection;

using ExtCore;

#pragma warning disable 109
namespace TrlCore
{
  [AutoUpdate]
  [SqlTable]
  public class 
      TrlCore_SqlTable_VenueRowType : TrlCore_SqlTable
  {
    protected ExtCore_DescInteger _VenueRowTypeId;
    protected ExtCore_DescString _Description;
    public const int _ID_Description = 52196;
    public const int _ID_VenueRowTypeId = 52195;

    public const string _CL_Description = "CL052196";
    public const string _CL_VenueRowTypeId = "CL052195";

    public new TrlCore_Context
        context
        {
        get { return((TrlCore_Context)base.context); }
        }

    static readonly ExtCore_SqlTableStaticData
        _StaticData = new ExtCore_SqlTableStaticData();

    public override ExtCore_SqlTableStaticData 
        StaticData { get { return(_StaticData); } }

    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger
        VenueRowTypeId
        {
        get
          {
          // Identity column descriptor, built on the first read and reused afterwards.
          if (_VenueRowTypeId == null)
            _VenueRowTypeId
                = CreateDescInteger_Identity
                (   _ID_VenueRowTypeId, _CL_VenueRowTypeId,
                    "VenueRowTypeId"
                );
          return(_VenueRowTypeId);
          }
        }

    [ColumnDescriptor]
    public ExtCore_DescString
        Description
        {
        get
          {
          // The descriptor is created with a length of 255.
          if (_Description == null)
            _Description
                = CreateDescString
                (   _ID_Description, _CL_Description,
                    "Description", 255
                );
          return(_Description);
          }
        }

    public TrlCore_SqlTable_VenueRowType(
        TrlCore_Context context) : base(context)
        { }

    public TrlCore_SqlTable_VenueRowType(
        TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        { }

    public TrlCore_SqlTable_VenueRowType(
        TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
        : base(context, sqldatabase)
        { }

    public TrlCore_SqlTable_VenueRowType(TrlCore_Context context,
        ExtCore_SqlDatabase sqldatabase, bool flgSelect)
        : base(context, sqldatabase, flgSelect)
        { }

    /// <summary>
    /// Empty overrides: this table declares no extra descriptors and no constraints.
    /// </summary>
    public override void 
        CreateDescriptors()
      {
      }

    public override void 
        DefineConstraints()
      {
      }

[AutoUpdate]
protected override System.ValueTuple
    <PropertyInfo[], FieldInfo[]>
    GetReflectionInfo()
{
return
(   (   this.GetType().GetProperties(),
        this.GetType().GetFields
        (   BindingFlags.Instance
            | BindingFlags.Public
            | BindingFlags.NonPublic
        )
    )
);
}

    public override void 
        Load(ExtCore_SqlConn sqlconn)
    {
    // Explicit values are written into the identity column, so identity insert is enabled first.
    // The finally block disables it even when one of the inserts throws.
    base.SetIdentityInsert(sqlconn, true);
    try
      {
      // Rows are inserted in the order 52197, 52199, 52198, so "Box" is written before "Table"
      // even though its id is higher.
      Load_Detail(sqlconn, "Row",         52197);
      Load_Detail(sqlconn, "Box",         52199);
      Load_Detail(sqlconn, "Table",       52198);
      }
    finally
      {
      base.SetIdentityInsert(sqlconn, false);
      }
    }

    public void 
        Load_Detail(ExtCore_SqlConn sqlconn,
            string strDescription, int intVenueRowTypeId
        )
      {
      // SqlInitialize runs before the columns are set for every row. For ("Box", 52199) the insert
      // carries Description "Box" and VenueRowTypeId 52199.
      base.SqlInitialize();
      Description.Text    = strDescription;
      VenueRowTypeId.Data = intVenueRowTypeId;
      base.SqlInsert(sqlconn);
      }

[AutoUpdate]
public override void 
    RegisterTableReferences()
    {
    }

    public override void 
        SetTableInfo()
      {
      TableName = "TB052194";
      TableId = 52194;
      ViewName = "viewVenueRowType";
      SymbolicName = "VenueRowType";
      DisplayName = "Venue Row Type";

      TriggersSupplied = true;

      // Among these four tables, only this one sets SkipExport, and it does so before
      // SqlInitialize runs.
      SkipExport = true;
      SqlInitialize();
      }

    /// <summary>
    /// UpgradeContents does nothing, so the seeded rows are not revisited here.
    /// </summary>
    public override void 
        UpgradeContents()
      {
      }
    }
  }
#pragma warning restore 109
