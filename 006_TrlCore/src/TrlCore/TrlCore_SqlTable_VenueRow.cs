/*
 * Maps the venue row table: an identity key, a row label and two foreign keys, one to the section
 * table and one to the row type table. Descriptors come from lazy getters and are cached per
 * instance. DefineConstraints declares both foreign keys. The second one targets "TB052194" and
 * "CL052195", the same table name and identity column label that TrlCore_SqlTable_VenueRowType
 * uses. Join_VenueSection adds an inner join to the section table once per instance and keeps the
 * joined object in sqlvenuesection. SetTableInfo names the table and view and then calls
 * SqlInitialize.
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
      TrlCore_SqlTable_VenueRow : TrlCore_SqlTable
  {
    protected ExtCore_DescInteger _VenueRowId;
    protected ExtCore_DescInteger _VenueRowTypeId;
    protected ExtCore_DescInteger _VenueSectionId;
    /// <summary>
    /// Each backing field stays null until its property is first read. Each _CL_ label is "CL"
    /// followed by the _ID_ number padded to six digits, so 52193 becomes "CL052193".
    /// </summary>
    protected ExtCore_DescString _RowLabel;
    public const int _ID_RowLabel = 52193;
    public const int _ID_VenueRowId = 52189;
    public const int _ID_VenueRowTypeId = 52200;
    public const int _ID_VenueSectionId = 52192;

    public const string _CL_RowLabel = "CL052193";
    public const string _CL_VenueRowId = "CL052189";
    public const string _CL_VenueRowTypeId = "CL052200";
    public const string _CL_VenueSectionId = "CL052192";

    /// <summary>
    /// Null until Join_VenueSection runs; a non-null value is what blocks a second join.
    /// </summary>
    public TrlCore_SqlTable_VenueSection
        sqlvenuesection;

    /// <summary>
    /// Re-exposes base.context typed as TrlCore_Context; every constructor takes that type.
    /// </summary>
    public new TrlCore_Context
        context
        {
        get { return((TrlCore_Context)base.context); }
        }

    /// <summary>
    /// One static instance per table class, shared by every VenueRow object.
    /// </summary>
    static readonly ExtCore_SqlTableStaticData
        _StaticData = new ExtCore_SqlTableStaticData();

    public override ExtCore_SqlTableStaticData 
        StaticData { get { return(_StaticData); } }

    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger
        VenueRowId
        {
        get
          {
          // The only column here created as an identity.
          if (_VenueRowId == null)
            _VenueRowId
                = CreateDescInteger_Identity
                (   _ID_VenueRowId, _CL_VenueRowId,
                    "VenueRowId"
                );
          return(_VenueRowId);
          }
        }

    [ColumnDescriptor]
    public ExtCore_DescInteger
        VenueRowTypeId
        {
        get
          {
          // A plain integer column in this table; its identity counterpart is declared in the row
          // type table.
          if (_VenueRowTypeId == null)
            _VenueRowTypeId
                = CreateDescInteger
                (   _ID_VenueRowTypeId, _CL_VenueRowTypeId,
                    "VenueRowTypeId"
                );
          return(_VenueRowTypeId);
          }
        }

    [ColumnDescriptor]
    public ExtCore_DescInteger
        VenueSectionId
        {
        get
          {
          if (_VenueSectionId == null)
            _VenueSectionId
                = CreateDescInteger
                (   _ID_VenueSectionId, _CL_VenueSectionId,
                    "VenueSectionId"
                );
          return(_VenueSectionId);
          }
        }

    [ColumnDescriptor]
    public ExtCore_DescString
        RowLabel
        {
        get
          {
          // The descriptor is created with a length of 255.
          if (_RowLabel == null)
            _RowLabel
                = CreateDescString
                (   _ID_RowLabel, _CL_RowLabel,
                    "RowLabel", 255
                );
          return(_RowLabel);
          }
        }

    public TrlCore_SqlTable_VenueRow(
        TrlCore_Context context) : base(context)
        { }

    public TrlCore_SqlTable_VenueRow(
        TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        { }

    public TrlCore_SqlTable_VenueRow(
        TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
        : base(context, sqldatabase)
        { }

    public TrlCore_SqlTable_VenueRow(TrlCore_Context context,
        ExtCore_SqlDatabase sqldatabase, bool flgSelect)
        : base(context, sqldatabase, flgSelect)
        { }

    public override void 
        DefineConstraints()
      {
      // Reading VenueSectionId and VenueRowTypeId here builds their descriptors if nothing read
      // them earlier.
      DefineConstraint_Foreign(   VenueSectionId,
          "TB052170", "CL052185"
      );
      DefineConstraint_Foreign(   VenueRowTypeId,
          "TB052194", "CL052195"
      );
      }

[AutoUpdate]
protected override System.ValueTuple
    <PropertyInfo[], FieldInfo[]>
    GetReflectionInfo()
{
// Returns public properties and all instance fields of the runtime type, which includes the
// protected backing fields.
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

    /// <summary>
    /// The attributes describe the same join declaratively: the linked column names, the field that
    /// holds the joined table, and the join's name.
    /// </summary>
    [AutoUpdate]
    [JoinInner]
    [JoinLinkage(  "VenueSectionId",  "VenueSectionId")]
    [JoinTableReference("sqlvenuesection")]
    [JoinIdentity("VenueRow_VenueSection")]
    public TrlCore_SqlTable_VenueSection
        Join_VenueSection()
      { 
      // A repeated request throws rather than replacing the existing joined table.
      if (sqlvenuesection != null)
        throw new ExtCore_Exception
            ( "redundant join request");

      // The section table is created on this object's context.
      sqlvenuesection = new TrlCore_SqlTable_VenueSection(context);
      // Join id 52202 links the VenueSectionId columns of the two tables.
      base.Join(52202,   sqlvenuesection,
          VenueSectionId, sqlvenuesection.VenueSectionId
      );
      return(sqlvenuesection);
      } 

    public override void 
        SetTableInfo()
      {
      TableName = "TB052171";
      TableId = 52171;
      ViewName = "viewVenueRow";
      SymbolicName = "VenueRow";
      DisplayName = "Venue Row";

      TriggersSupplied = true;

      // SqlInitialize runs after every name and flag above has been set.
      SqlInitialize();
      }
    }
  }
#pragma warning restore 109
