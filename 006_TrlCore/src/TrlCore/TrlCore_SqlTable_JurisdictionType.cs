/*
 * Describes the jurisdiction-type lookup table: an identity integer key and a description string,
 * both created lazily. Load seeds five fixed types with explicit keys and switches identity insert
 * on around those inserts so the supplied ids are kept. The Jurisdiction table's JurisdictionType
 * column is a foreign key to this key, and its own Load uses the first three of these ids.
 */
#pragma warning disable CS1591
#undef TRACEON
#define TrlCore

using System;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
  //
  //────────────────────────────────────────────────────────────────────────────
  //  TrlCore_SqlTable_JurisdictionType
  //────────────────────────────────────────────────────────────────────────────
  //
  //  Created by ExtUtility on 2/25/2019 9:09:49 AM
  //
  [AutoUpdate]
  [SqlTable]
  public class TrlCore_SqlTable_JurisdictionType : TrlCore_SqlTable
  {
    #region DESCRIPTOR ID AND CAPTION CONSTANTS
    //─────────────────────────────────────────────────────────────────────────
    //  DESCRIPTOR ID AND CAPTION CONSTANTS
    //─────────────────────────────────────────────────────────────────────────
    //
    public const int    _ID_JurisdictionTypeDescription    = 47319;
    /// <summary>
    /// Each numeric ID pairs with a caption made of CL plus the six-digit zero-padded number, so
    /// change both together.
    /// </summary>
    public const int    _ID_JurisdictionTypeId             = 47320;

    public const string _CL_JurisdictionTypeDescription    = "CL047319";
    public const string _CL_JurisdictionTypeId             = "CL047320";
    #endregion

    #region DESCRIPTORS
    //─────────────────────────────────────────────────────────────────────────
    //  DESCRIPTORS
    //─────────────────────────────────────────────────────────────────────────
    //
    protected        ExtCore_DescInteger  _JurisdictionTypeId;
    protected        ExtCore_DescString   _JurisdictionTypeDescription;

    /// <summary>
    /// Identity key. Load supplies its values explicitly, which is why identity insert is enabled
    /// there.
    /// </summary>
    [IdentityKey]
    [ColumnDescriptor]
    public   ExtCore_DescInteger   JurisdictionTypeId
    {
      get {
        if (_JurisdictionTypeId == null) {
              _JurisdictionTypeId        = CreateDescInteger_Identity(_ID_JurisdictionTypeId, _CL_JurisdictionTypeId, "JurisdictionTypeId"); }
        return _JurisdictionTypeId; }}
    [ColumnDescriptor]
    public   ExtCore_DescString   JurisdictionTypeDescription
    {
      get {
        if (_JurisdictionTypeDescription == null) {
              _JurisdictionTypeDescription    = CreateDescString(_ID_JurisdictionTypeDescription, _CL_JurisdictionTypeDescription, "JurisdictionTypeDescription", 255, true); }
        return _JurisdictionTypeDescription; }}
    #endregion

    #region CONSTRUCTORS
    //─────────────────────────────────────────────────────────────────────────
    //  CONSTRUCTORS
    //─────────────────────────────────────────────────────────────────────────
    //
    public TrlCore_SqlTable_JurisdictionType(TrlCore_Context context)
                                                                            : base (context)
    {
      return;
    }

    public TrlCore_SqlTable_JurisdictionType(TrlCore_Context context, bool flgSelect)
                                                                            : base (context, flgSelect)
    {
      return;
    }

    public TrlCore_SqlTable_JurisdictionType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
                                                                            : base (context, sqldatabase)
    {
      return;
    }

    public TrlCore_SqlTable_JurisdictionType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
                                                                            : base (context, sqldatabase, flgSelect)
    {
      return;
    }
    #endregion

    #region DESCRIPTOR REFERENCES, SqlTable PROPERTIES, AND TABLE EXTENSION CREATION
    public new     TrlCore_Context context
    {
      // Presents base.context as a TrlCore_Context, and the cast expects it to be one.
      get { return ((TrlCore_Context)(base.context)); }}
    //
    public override ExtCore_SqlTableStaticData   StaticData
    {
      get { return _StaticData; }}
    //
    private   static readonly   ExtCore_SqlTableStaticData  _StaticData           = new ExtCore_SqlTableStaticData();

    /// <summary>
    /// Empty because both descriptors are created on first access through their getters.
    /// </summary>
    public   override void  CreateDescriptors()
    {
      return;
    }

    public override string  GetDescription()
    {
      // Joins the description and the record id. For example, a description of Nation with a
      // RecordID of 5 gives "Nation [5]".
      return (JurisdictionTypeDescription.Text + " [" + RecordID.ToString() + "]");
    }

    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[])   GetReflectionInfo()
    {
      return (this.GetType().GetProperties(),                                   
              this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
    }
    #endregion

    #region SqlTable Load BOUND METHODS
    public override void  Load(ExtCore_SqlConn sqlconn)
    {
      // Enabled before inserting so the fixed ids passed to Load_Detail are written as given. The
      // finally block switches it off again even when an insert throws.
      SetIdentityInsert(sqlconn, true);
      try {
            Load_Detail(sqlconn, 47321, "Nation");
            Load_Detail(sqlconn, 47322, "State/Province");
            Load_Detail(sqlconn, 47323, "Congressional District");
            Load_Detail(sqlconn, 47324, "State Senate District");
            Load_Detail(sqlconn, 47325, "State House District");
      }
      finally {
            SetIdentityInsert(sqlconn, false);
      }
      return;
    }

    /// <summary>
    /// Resets the row buffer, sets the key and description, then inserts. It relies on identity
    /// insert being on for the explicit key, as Load arranges.
    /// </summary>
    public   void  Load_Detail(ExtCore_SqlConn sqlconn, int intTypeId, string strDescription)
    {
      SqlInitialize();
      JurisdictionTypeId.Data         = intTypeId;
      JurisdictionTypeDescription.Text    = strDescription;
      SqlInsert(sqlconn);
      return;
    }
    #endregion

    #region TABLE JOIN METHODS
    //─────────────────────────────────────────────────────────────────────────
    //  TABLE JOIN METHODS
    //─────────────────────────────────────────────────────────────────────────
    //
    [AutoUpdate]
    public   override void   RegisterTableReferences()
    {
      // Registers nothing, since this class declares no joins.
      return;
    }
    #endregion

    #region SqlTable GENERATED METHODS
    public override void  SetTableInfo()
    {
      // TableName and TableId use 47318, the table code that Jurisdiction's DefineConstraints
      // targets for its JurisdictionType foreign key. Like Jurisdiction, the table is limited to
      // registered databases, registered to License, and SqlInitialize runs last.
      TableName            = "TB047318";
      TableId              = 47318;
      ViewName             = "viewJurisdictionType";
      DisplayName          = "Jurisdiction Type";
      SymbolicName         = "JurisdictionType";
      TriggersSupplied     = true;
      RegisteredDatabasesOnly    = true;
      RegisterDatabase("License");
      SqlInitialize();
      return;
    }
    #endregion
  }
}
#pragma warning restore CS1591
