using System;
using System.Reflection;
using ExtCore;

namespace TrlCore
  {
  #region TrlCore_SqlTable_AttendType

  /// <summary>
  /// SqlTableDescriptors
  /// </summary>
  /// <remarks>
  /// TB052308 - Attend Type <br></br>
  /// <br></br>
  /// License<br></br>
  /// </remarks>
  [AutoUpdate]
  [SqlTable]
  public class TrlCore_SqlTable_AttendType : TrlCore_SqlTable
    {
    // member fields - Descriptors

    /// <summary>
    /// 
    /// <para>
    /// Descriptor type: ExtCore_DescInteger <br></br>
    /// Column name: CL052310 - AttendTypeId <br></br>
    /// </para>
    /// </summary>
    protected ExtCore_DescInteger _AttendTypeId = null;
    /// <summary>
    /// 
    /// <para>
    /// Descriptor type: ExtCore_DescString <br></br>
    /// Column name: CL052309 - Description <br></br>
    /// </para>
    /// </summary>
    protected ExtCore_DescString _Description = null;

    // constants

    /// <summary>
    /// Descriptor id for AttendTypeId as an ExtCore_DescInteger
    /// </summary>
    public const int _ID_AttendTypeId = 52310;

    /// <summary>
    /// Descriptor id for Description as an ExtCore_DescString
    /// </summary>
    public const int _ID_Description = 52309;


    /// <summary>
    /// Column name constant AttendTypeId
    /// </summary>
    public const string _CL_AttendTypeId = "CL052310";

    /// <summary>
    /// Column name constant Description
    /// </summary>
    public const string _CL_Description = "CL052309";

    // static data
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

    // properties

    /// <summary>
    /// Strongly typed data context
    /// </summary>
    public new TrlCore_Context context
      {
      get
        {
        // The constructors accept only TrlCore_Context, so this cast holds for the context given
        // at construction.
        return ((TrlCore_Context)(base.context));
        }
      }

    /// <summary>
    /// Reference to the common static data for the table
    /// </summary>
    public override ExtCore_SqlTableStaticData StaticData
      {
      get
        {
        // Shared by every instance of this class, not one per row.
        return _StaticData;
        }
      }
    /// <summary>
    /// 
    /// <para>
    /// Descriptor type: ExtCore_DescInteger <br></br>
    /// Column name: CL052310 - AttendTypeId <br></br>
    /// </para>
    /// </summary>
    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger AttendTypeId
      {
      get
        {
        // CreateDescriptors creates nothing, so the descriptor is built the first time it is read.
        if (this._AttendTypeId == null)
          this._AttendTypeId = this.CreateDescInteger_Identity(_ID_AttendTypeId, _CL_AttendTypeId, "AttendTypeId");

        return this._AttendTypeId;
        }
      }

    /// <summary>
    /// Value Description - Descriptor type: ExtCore_DescString
    /// <para>
    /// Descriptor type: ExtCore_DescString <br></br>
    /// Column name: CL052309 - Description <br></br>
    /// </para>
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescString Description
      {
      get
        {
        if (this._Description == null)
          this._Description = this.CreateDescString(_ID_Description, _CL_Description, "Description", 255, true);

        return this._Description;
        }
      }

    // constructors

    /// <summary>
    /// Constructor - TrlCore_SqlTable_AttendType
    /// </summary>
    public TrlCore_SqlTable_AttendType(TrlCore_Context context)
      : base(context: context)
      {
      }

    /// <summary>
    /// Constructor - TrlCore_SqlTable_AttendType
    /// </summary>
    public TrlCore_SqlTable_AttendType(TrlCore_Context context, Boolean flgSelect)
      : base(context: context, flgSelect: flgSelect)
      {
      }

    /// <summary>
    /// Constructor - TrlCore_SqlTable_AttendType
    /// </summary>
    public TrlCore_SqlTable_AttendType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
      : base(context, sqldatabase: sqldatabase)
      {
      }

    /// <summary>
    /// Constructor - TrlCore_SqlTable_AttendType
    /// </summary>
    public TrlCore_SqlTable_AttendType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect)
      : base(context: context, sqldatabase: sqldatabase, flgSelect: flgSelect)
      {
      }

    // SqlTable methods

    #region CreateDescriptors

    /// <summary>
    /// CreateDescriptors - define and attach instances of <see cref="ExtCore_DescObj"/> to the member fields of each column descriptor<br></br>
    /// </summary>
    public override void CreateDescriptors()
      {
      }
    #endregion

    #region CreateTableExtension

    /// <summary>
    /// CreateTableExtension
    /// </summary>
    public override void CreateTableExtension()
      {
      // The extension is requested only while none is attached.
      if(this._TableExtension == null)
        this.context.global.TableExtensions.GetInstance_AttendType(this);
      }
    #endregion

    #region GetDescription

    /// <summary>
    /// Return a description of the table row. This description can be displayed in combo boxes, list boxes, etc.
    /// </summary>
    public override String GetDescription()
      {
      // Example: Description "Yes" with RecordID 12 gives "Yes [12]". A null Text concatenates as
      // empty, giving " [12]".
      return(this.Description.Text + " [" + this.RecordID.ToString() + "]");
      }
    #endregion

    #region GetReflectionInfo

    [AutoUpdate]
    protected override (System.Reflection.PropertyInfo[], 
                        System.Reflection.FieldInfo[]) GetReflectionInfo()
      {

      // The Static flag is absent, so the constants and _StaticData are skipped. Only the instance
      // descriptor fields are returned.
      return( this.GetType().GetProperties(),
              this.GetType().GetFields(  System.Reflection.BindingFlags.Instance | 
                                         System.Reflection.BindingFlags.NonPublic | 
                                         System.Reflection.BindingFlags.Public)
        );

      }
    #endregion

    #region Load

    /// <summary>
    /// Load the Attend Type table
    /// </summary>
    public override void Load(ExtCore_SqlConn sqlconn)
      {

      // Identity insert lets the fixed ids below be written instead of generated values, so each
      // answer keeps the same key in every database loaded.
      this.SetIdentityInsert(sqlconn: sqlconn, flgSet: true);

      try
        {
        // Arguments are id first, then description, which is the reverse of AssetType's
        // Load_Detail. Because the types differ, a swapped call fails to compile.
        this.Load_Detail(sqlconn,   47218,   "Yes");
        this.Load_Detail(sqlconn,   47219,   "No");
        this.Load_Detail(sqlconn,   47220,   "Don't Know");

        }
      finally
        {
        // This sits in finally so identity insert is turned off even if an insert throws.
        this.SetIdentityInsert(sqlconn, flgSet: false);
        }
      }

    /// <summary>
    /// Public, and writes an explicit identity key, so a caller outside Load must switch identity
    /// insert on first.
    /// </summary>
    public void Load_Detail(ExtCore_SqlConn sqlconn,  Int32 intTypeId,  String strDescription)
      {
      // SqlInitialize runs before the values are set, so whatever it resets cannot clear them.
      this.SqlInitialize();
      this.AttendTypeId.Data = intTypeId;
      this.Description.Text = strDescription;

      this.SqlInsert(sqlconn);

      }

    #endregion

    #region RegisterTableReferences

    /// <summary>
    /// Register all tables referenced by this table
    /// </summary>

    [AutoUpdate]
    public override void RegisterTableReferences()
      {
      }
    #endregion

    #region SetTableInfo

    /// <summary>
    /// Configure the basic parameters.
    /// </summary>
    public override void SetTableInfo()
      {
      // 52308 gives "TB052308", the same pattern as the "CL" column names.
      this.TableName            = "TB052308";
      this.TableId              = 52308;
      this.ViewName             = "viewAttendType";
      this.DisplayName          = "Attend Type";
      this.SymbolicName         = "AttendType";
      this.TriggersSupplied     = true;

      // This runs after every setting above. Keep it last so it never precedes them.
      this.SqlInitialize();

      }
    #endregion

    // member methods

    }
  #endregion

  }
