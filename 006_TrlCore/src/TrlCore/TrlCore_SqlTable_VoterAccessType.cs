/*
 * Describes one SQL table whose rows pair an integer identity key with a unique description of up
 * to 255 characters, and seeds that table with two fixed rows. The column descriptors are created
 * lazily on first property access, so code should read them through the properties rather than the
 * backing fields. Load turns identity insert on, inserts each row through Load_Detail, and turns
 * it off again even when an insert throws.
 */
using System;
using System.Reflection;
using System.Data.SqlClient;
using ExtCore;

namespace TrlCore
{
  [SqlTable]
  [AutoUpdate]
  public class TrlCore_SqlTable_VoterAccessType: TrlCore_SqlTable
  { 
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

    protected ExtCore_DescInteger _VoterAccessTypeId;
    protected ExtCore_DescString _Description;

    public const int _ID_Description = 50665;
    public const int _ID_VoterAccessTypeId = 50666;

    public const string _CL_Description = "CL050665";
    public const string _CL_VoterAccessTypeId = "CL050666";

    public new TrlCore_Context context
    { get { return (TrlCore_Context) base.context; } }

    public override ExtCore_SqlTableStaticData StaticData
    { get { return _StaticData; } }

    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger VoterAccessTypeId
    {
      get
      {
        // The descriptor is built once, on first read, and the same instance is returned
        // afterwards.
        if (_VoterAccessTypeId == null)
        { _VoterAccessTypeId = CreateDescInteger_Identity(_ID_VoterAccessTypeId, _CL_VoterAccessTypeId, "VoterAccessTypeId"); }

        return _VoterAccessTypeId;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString Description
    {
      get
      {
        if (_Description == null)
        { _Description = CreateDescString(_ID_Description, _CL_Description, "Description", 255); }

        return _Description;
      }
    }

    public TrlCore_SqlTable_VoterAccessType(TrlCore_Context context)
       : base(context)
    { }

    public TrlCore_SqlTable_VoterAccessType(TrlCore_Context context, bool flgSelect)
       : base(context, flgSelect)
    { }

    public TrlCore_SqlTable_VoterAccessType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
       : base(context, sqldatabase)
    { }

    public TrlCore_SqlTable_VoterAccessType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
       : base(context, sqldatabase, flgSelect)
    { }

    public override void CreateDescriptors()
    {
    } // CreateDescriptors()

    public override void DefineConstraints()
    {
      // Because Description must be unique, every seeded row needs distinct text.
      DefineConstraint_Unique(Description);
    }

    public override string GetDescription()
    {
      // For example, a row with Description "Display" and id 50667 yields "Display [50667]".
      return Description.Text + " [" + VoterAccessTypeId.Data.ToString() + "]";
    }

    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
    {
      // Returns the public properties together with every public and non-public instance field of
      // the runtime type.
      return (this.GetType().GetProperties(), 
              this.GetType().GetFields(
                BindingFlags.NonPublic|BindingFlags.Public|BindingFlags.Instance));
    }

    public override void Load(ExtCore_SqlConn sqlconn)
    {
      // Identity insert lets the explicit ids 50667 and 50668 be stored instead of generated
      // values.
      SetIdentityInsert(sqlconn, true);

      try
      {
        Load_Detail(sqlconn, 50667, "Display");
        Load_Detail(sqlconn, 50668, "Update");
      }
      finally
      { SetIdentityInsert(sqlconn, false); }
    }

    /// <summary>
    /// Callers must already have identity insert enabled, as Load does, because this method writes
    /// an explicit key.
    /// </summary>
    public void Load_Detail(ExtCore_SqlConn sqlconn, int intTypeId, string strDescription)
    {
      SqlInitialize();

      VoterAccessTypeId.Data = intTypeId;
      Description.Text = strDescription;

      SqlInsert(sqlconn);
    }

    [AutoUpdate]
    public override void RegisterTableReferences()
    { }

    public override void SetTableInfo()
    { 
      TableName = "TB050658";
      TableId = 50658;
      ViewName = "viewContactAccessType";
      DisplayName = "Contact Access Type";
      SymbolicName = "ContactAccessType";

      TriggersSupplied = true;

      SqlInitialize();
    }

  } // End of TrlCore_SqlTable_VoterAccessType
} // End of namespace TrlCore
