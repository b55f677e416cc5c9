/*
 * Maps the lookup table TB005894 (view viewEventParticipantType) onto three column descriptors: an
 * identity id, a description and a web-enabled flag. The id and description descriptors call
 * RegisterLink when they are first built. Load seeds six fixed rows with ids 0 to 5 by switching
 * identity insert on, calling Load_Detail once per row, and switching it off again in a finally
 * block. GetDescription and SetDefaultOrder give the description text with the record id and the
 * default ordering by id.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
  [AutoUpdate]
  [SqlTable]
  public class TrlCore_SqlTable_EventParticipantType : TrlCore_SqlTable
  {
    /// <summary>
    /// Typed view of the base context; the cast fails at run time if the base context is another
    /// type.
    /// </summary>
    new public TrlCore_Context context { get { return(TrlCore_Context)base.context; } }

    #region[ table basics ]

    /// <summary>
    /// One static-data object shared by all instances of this class.
    /// </summary>
    private   static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

    public    override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

    #endregion

    #region[ columns ]

    protected ExtCore_DescBool    _ParticipantTypeWebEnabled = null;
    protected ExtCore_DescInteger _ParticipantTypeId         = null;  // identity
    protected ExtCore_DescString  _ParticipantTypeDescription= null;

    public    const     int        _ID_ParticipantTypeDescription = 5893;
    public    const     int        _ID_ParticipantTypeId          = 5897; // identity
    public    const     int        _ID_ParticipantTypeWebEnabled  = 5892;

    public    const     string     _CL_ParticipantTypeDescription = "CL005893";
    public    const     string     _CL_ParticipantTypeId          = "CL005897"; // identity
    public    const     string     _CL_ParticipantTypeWebEnabled  = "CL005892";

    [ColumnDescriptor]
    public ExtCore_DescBool ParticipantTypeWebEnabled { get { if (_ParticipantTypeWebEnabled == null) _ParticipantTypeWebEnabled = CreateDescBool(_ID_ParticipantTypeWebEnabled, _CL_ParticipantTypeWebEnabled, "ParticipantTypeWebEnabled"); return _ParticipantTypeWebEnabled; } }

    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger ParticipantTypeId { get { if (_ParticipantTypeId == null) { _ParticipantTypeId = CreateDescInteger_Identity(_ID_ParticipantTypeId, _CL_ParticipantTypeId, "ParticipantTypeId"); _ParticipantTypeId.RegisterLink(); } return _ParticipantTypeId; } }

    [ColumnDescriptor]
    public ExtCore_DescString ParticipantTypeDescription { get { if (_ParticipantTypeDescription == null) { _ParticipantTypeDescription = CreateDescString(_ID_ParticipantTypeDescription, _CL_ParticipantTypeDescription, "ParticipantTypeDescription", 255, true); _ParticipantTypeDescription.RegisterLink(); } return _ParticipantTypeDescription; } }

    #endregion

    public TrlCore_SqlTable_EventParticipantType(TrlCore_Context context) : base((TrlCore_Context)context) { }
    public TrlCore_SqlTable_EventParticipantType(TrlCore_Context context, bool flgSelect) : base((TrlCore_Context)context, flgSelect) { }
    public TrlCore_SqlTable_EventParticipantType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base((TrlCore_Context)context, sqldatabase) { }
    public TrlCore_SqlTable_EventParticipantType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base((TrlCore_Context)context, sqldatabase, flgSelect) { }

    #region[ methods ]

    public override void Correct(ExtCore_SqlConn sqlconn)
    {
      // Placeholder for future enhancements
    }  // End Method

    public override void CreateDescriptors()
    {
      // Phantom method required for table locking
      return;
    }  // End Method

    public override void CreateTableExtension()
    {
      // Requests an extension from the global TableExtensions registry only while _TableExtension
      // is still null.
      if (_TableExtension == null) context.global.TableExtensions.GetInstance_EventParticipantType(this);
    }  // End Method

    public override string GetDescription()
    {
      // Builds the label from the description and RecordID, e.g. "Staff" with RecordID 2 gives
      // "Staff [2]".
      return ParticipantTypeDescription.Text + " [" + RecordID.ToString() + "]";
    }  // End Method

    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() => (

      GetType().GetProperties(),

      GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)

    );  // End Method

    public override void Load(ExtCore_SqlConn sqlconn)
    {
      // Identity insert is switched on before any row so the explicit ids 0 to 5 can be written
      // into the identity column.
      SetIdentityInsert(sqlconn, true);

      try
      {

        // Row 0 is the "<not set>" entry and is the only seed row with the web flag false; rows 1
        // to 5 are true.
        Load_Detail(sqlconn,   0, "<not set>"   , false); 
        Load_Detail(sqlconn,   1, "Board Member", true ); 
        Load_Detail(sqlconn,   2, "Staff"       , true ); 
        Load_Detail(sqlconn,   3, "Volunteer"   , true ); 
        Load_Detail(sqlconn,   4, "Press / Media", true); 
        Load_Detail(sqlconn,   5, "Other"       , true ); 

      }  // End Try
      finally  // ensure identity insert is always turned off
      {
        SetIdentityInsert(sqlconn, false);
      }  // End Finally

    }  // End Method

    /// <summary>
    /// Each call starts with SqlInitialize before filling the three columns and inserting, so every
    /// seed row is built from the same starting state.
    /// </summary>
    public void Load_Detail(ExtCore_SqlConn sqlconn, int intTypeId, string strDescription, bool flg)
    {
      SqlInitialize();
      ParticipantTypeId.Data          = intTypeId;
      ParticipantTypeDescription.Text = strDescription;
      ParticipantTypeWebEnabled.Data  = flg;
      SqlInsert(sqlconn);
    }  // End Method

    [AutoUpdate]
    public override void RegisterTableReferences()
    {
      // Phantom method required for table locking
      return;
    }  // End Method

    public override void SetDefaultOrder()
    {
      // Rows are ordered by ParticipantTypeId unless a caller sets another order.
      SetOrder(ParticipantTypeId);
    }  // End Method

    public override void SetTableInfo()
    {
      TableName           = "TB005894"     ;
      // TableId 5894 matches the padded name "TB005894".
      TableId             = 5894           ;
      ViewName            = "viewEventParticipantType";
      DisplayName         = "Event Participant Type";
      SymbolicName        = "EventParticipantType";
      TriggersSupplied    = true;

      SqlInitialize();

    }  // End Method

    #endregion
  }
}
