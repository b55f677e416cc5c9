/*
 * Describes one database table to the ExtCore SQL layer: three columns as lazily built descriptor
 * objects, a foreign key on VenueId, and the table's names. Each column descriptor is created the
 * first time its property is read and is then reused for the life of the instance. SetTableInfo
 * assigns the table, view and display names before calling SqlInitialize. DefineConstraints reads
 * VenueId, so that descriptor is built on demand there if nothing read it earlier.
 * GetReflectionInfo returns this type's public properties and its instance fields, and the column
 * properties carry ColumnDescriptor and IdentityKey attributes.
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
      TrlCore_SqlTable_VenueFloor : TrlCore_SqlTable
  {
    /// <summary>
    /// Backing fields stay null until the matching getter first runs. Each _CL_ label is "CL"
    /// followed by its _ID_ number padded to six digits, so 52174 gives "CL052174".
    /// </summary>
    protected ExtCore_DescInteger _VenueFloorId;
    protected ExtCore_DescInteger _VenueId;
    protected ExtCore_DescString _Description;
    public const int _ID_Description = 52175;
    public const int _ID_VenueFloorId = 52174;
    public const int _ID_VenueId = 52173;

    public const string _CL_Description = "CL052175";
    public const string _CL_VenueFloorId = "CL052174";
    public const string _CL_VenueId = "CL052173";

    /// <summary>
    /// Re-exposes base.context typed as TrlCore_Context by casting; every constructor here takes
    /// that type.
    /// </summary>
    public new TrlCore_Context
        context
        {
        get { return((TrlCore_Context)base.context); }
        }

    /// <summary>
    /// One static instance per table class, shared by every VenueFloor object and returned through
    /// StaticData.
    /// </summary>
    static readonly ExtCore_SqlTableStaticData
        _StaticData = new ExtCore_SqlTableStaticData();

    public override ExtCore_SqlTableStaticData 
        StaticData { get { return(_StaticData); } }

    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger
        VenueFloorId
        {
        get
          {
          // Built on the first read as the identity column; later reads return the same object.
          if (_VenueFloorId == null)
            _VenueFloorId
                = CreateDescInteger_Identity
                (   _ID_VenueFloorId, _CL_VenueFloorId,
                    "VenueFloorId"
                );
          return(_VenueFloorId);
          }
        }

    [ColumnDescriptor]
    public ExtCore_DescInteger
        VenueId
        {
        get
          {
          if (_VenueId == null)
            _VenueId
                = CreateDescInteger
                (   _ID_VenueId, _CL_VenueId,
                    "VenueId"
                );
          return(_VenueId);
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

    public TrlCore_SqlTable_VenueFloor(
        TrlCore_Context context) : base(context)
        { }

    public TrlCore_SqlTable_VenueFloor(
        TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        { }

    public TrlCore_SqlTable_VenueFloor(
        TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
        : base(context, sqldatabase)
        { }

    public TrlCore_SqlTable_VenueFloor(TrlCore_Context context,
        ExtCore_SqlDatabase sqldatabase, bool flgSelect)
        : base(context, sqldatabase, flgSelect)
        { }

    public override void 
        DefineConstraints()
      {
      DefineConstraint_Foreign(   VenueId,
          "TB052168", "CL052166"
      );
      }

[AutoUpdate]
protected override System.ValueTuple
    <PropertyInfo[], FieldInfo[]>
    GetReflectionInfo()
{
// GetType() reflects the runtime type. GetProperties() with no flags returns public properties
// only, while the GetFields call adds NonPublic so the protected backing fields are included.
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

[AutoUpdate]
public override void 
    RegisterTableReferences()
    {
    }

    public override void 
        SetTableInfo()
      {
      TableName = "TB052169";
      TableId = 52169;
      ViewName = "viewVenueFloor";
      SymbolicName = "VenueFloor";
      DisplayName = "Venue Floor";

      TriggersSupplied = true;

      // SqlInitialize runs last, after every name and flag above has been set.
      SqlInitialize();
      }
    }
  }
#pragma warning restore 109
