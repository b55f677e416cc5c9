/*
 * Describes the Jurisdiction table for the ExtCore SQL layer: seven integer columns exposed as
 * lazily created descriptors, plus the table's identity key, foreign keys, joins and seed rows. A
 * query usually calls JoinSearchTables to attach the jurisdiction-type, nation, state and three
 * district tables. SetDefaultOrder then sorts by columns of those joined tables, so every join
 * field must be filled first. Load seeds the table by calling Load_Detail once per row.
 * Load_Detail resets the row buffer, sets the type and any non-zero location ids, and inserts the
 * row. Congressional-district rows are built from the district table at load time.
 */
#pragma warning disable CS1591
#undef TRACEON
#define TrlCore

using System.Reflection;
using System.Data;
using ExtCore;

namespace TrlCore
{
  //
  //────────────────────────────────────────────────────────────────────────────
  //  TrlCore_SqlTable_Jurisdiction
  //────────────────────────────────────────────────────────────────────────────
  //
  //  Created by ExtUtility on 2/25/2019 9:09:49 AM
  //
  [AutoUpdate]
  [SqlTable]
  public class TrlCore_SqlTable_Jurisdiction : TrlCore_SqlTable
  {
    #region DESCRIPTOR ID AND CAPTION CONSTANTS
    //─────────────────────────────────────────────────────────────────────────
    //  DESCRIPTOR ID AND CAPTION CONSTANTS
    //─────────────────────────────────────────────────────────────────────────
    //
    public const int    _ID_CongressionalDistrictId  = 47306;
    /// <summary>
    /// Each numeric descriptor ID is paired with a caption built from the same number as CL plus
    /// six zero-padded digits, e.g. 47303 becomes CL047303, so keep both lists in step when
    /// changing either.
    /// </summary>
    public const int    _ID_JurisdictionId           = 47303;
    public const int    _ID_JurisdictionType         = 47326;
    public const int    _ID_NationId                 = 47304;
    public const int    _ID_StateHouseDistrictId     = 47317;
    public const int    _ID_StateId                  = 47305;
    public const int    _ID_StateSenateDistrictId    = 47316;

    public const string _CL_CongressionalDistrictId  = "CL047306";
    public const string _CL_JurisdictionId           = "CL047303";
    public const string _CL_JurisdictionType         = "CL047326";
    public const string _CL_NationId                 = "CL047304";
    public const string _CL_StateHouseDistrictId     = "CL047317";
    public const string _CL_StateId                  = "CL047305";
    public const string _CL_StateSenateDistrictId    = "CL047316";
    #endregion

    #region DESCRIPTORS
    //─────────────────────────────────────────────────────────────────────────
    //  DESCRIPTORS
    //─────────────────────────────────────────────────────────────────────────
    //
    protected        ExtCore_DescInteger  _CongressionalDistrictId;
    /// <summary>
    /// These backing fields stay null until the matching property getter first runs, so read the
    /// columns through the properties to be sure the descriptor exists.
    /// </summary>
    protected        ExtCore_DescInteger  _JurisdictionId;
    protected        ExtCore_DescInteger  _JurisdictionType;
    protected        ExtCore_DescInteger  _NationId;
    protected        ExtCore_DescInteger  _StateHouseDistrictId;
    protected        ExtCore_DescInteger  _StateId;
    protected        ExtCore_DescInteger  _StateSenateDistrictId;

    /// <summary>
    /// Created on first access. NullAllowed lets a jurisdiction have no congressional district,
    /// which Load_Detail produces by skipping the column when it is passed zero.
    /// </summary>
    [ColumnDescriptor]
    public   ExtCore_DescInteger   CongressionalDistrictId
    {
      get {
        if (_CongressionalDistrictId == null) {
              _CongressionalDistrictId   = CreateDescInteger(_ID_CongressionalDistrictId, _CL_CongressionalDistrictId, "CongressionalDistrictId");
              _CongressionalDistrictId.NullAllowed = true;
        }
        return _CongressionalDistrictId; }}
    /// <summary>
    /// The table's identity key, created with the identity variant and registered as a link on
    /// first access. Load_Detail never assigns it.
    /// </summary>
    [IdentityKey]
    [ColumnDescriptor]
    public   ExtCore_DescInteger   JurisdictionId
    {
      get {
        if (_JurisdictionId == null) {
              _JurisdictionId            = CreateDescInteger_Identity(_ID_JurisdictionId, _CL_JurisdictionId, "JurisdictionId");
              _JurisdictionId.RegisterLink(); }
        return _JurisdictionId; }}
    /// <summary>
    /// Unlike the location columns, this one does not set NullAllowed, and Load_Detail assigns it
    /// on every insert. DefineConstraints makes its values keys of the jurisdiction-type table.
    /// </summary>
    [ColumnDescriptor]
    public   ExtCore_DescInteger   JurisdictionType
    {
      get {
        if (_JurisdictionType == null) {
              _JurisdictionType          = CreateDescInteger(_ID_JurisdictionType, _CL_JurisdictionType, "JurisdictionType"); }
        return _JurisdictionType; }}
    [ColumnDescriptor]
    public   ExtCore_DescInteger   NationId
    {
      get {
        if (_NationId == null) {
              _NationId                  = CreateDescInteger(_ID_NationId, _CL_NationId, "NationId");
              _NationId.NullAllowed      = true;
        }
        return _NationId; }}
    [ColumnDescriptor]
    public   ExtCore_DescInteger   StateHouseDistrictId
    {
      get {
        if (_StateHouseDistrictId == null) {
              _StateHouseDistrictId      = CreateDescInteger(_ID_StateHouseDistrictId, _CL_StateHouseDistrictId, "StateHouseDistrictId");
              _StateHouseDistrictId.NullAllowed = true;
        }
        return _StateHouseDistrictId; }}
    /// <summary>
    /// Nullable so that nation-level rows, which Load passes with a state of 0, can be stored
    /// without a state.
    /// </summary>
    [ColumnDescriptor]
    public   ExtCore_DescInteger   StateId
    {
      get {
        if (_StateId == null) {
              _StateId                   = CreateDescInteger(_ID_StateId, _CL_StateId, "StateId");
              _StateId.NullAllowed       = true;
        }
        return _StateId; }}
    /// <summary>
    /// JoinOuter_StateSenateDistrict links this column to the district table's SenateDistrictId,
    /// whose name differs from this one.
    /// </summary>
    [ColumnDescriptor]
    public   ExtCore_DescInteger   StateSenateDistrictId
    {
      get {
        if (_StateSenateDistrictId == null) {
              _StateSenateDistrictId     = CreateDescInteger(_ID_StateSenateDistrictId, _CL_StateSenateDistrictId, "StateSenateDistrictId");
              _StateSenateDistrictId.NullAllowed = true;
        }
        return _StateSenateDistrictId; }}
    #endregion

    #region CONSTRUCTORS
    //─────────────────────────────────────────────────────────────────────────
    //  CONSTRUCTORS
    //─────────────────────────────────────────────────────────────────────────
    //
    public TrlCore_SqlTable_Jurisdiction(TrlCore_Context context)
                                                                            : base (context)
    {
      return;
    }

    public TrlCore_SqlTable_Jurisdiction(TrlCore_Context context, bool flgSelect)
                                                                            : base (context, flgSelect)
    {
      return;
    }

    public TrlCore_SqlTable_Jurisdiction(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
                                                                            : base (context, sqldatabase)
    {
      return;
    }

    public TrlCore_SqlTable_Jurisdiction(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
                                                                            : base (context, sqldatabase, flgSelect)
    {
      return;
    }
    #endregion

    #region DESCRIPTOR REFERENCES, SqlTable PROPERTIES, AND TABLE EXTENSION CREATION
    /// <summary>
    /// Hides the base context with a TrlCore-typed view so that joins and the table-extension
    /// lookup can reach TrlCore members. The cast expects base.context to hold a TrlCore_Context.
    /// </summary>
    public new     TrlCore_Context context
    {
      get { return ((TrlCore_Context)(base.context)); }}
    //
    public override ExtCore_SqlTableStaticData   StaticData
    {
      get { return _StaticData; }}
    //
    private   static readonly   ExtCore_SqlTableStaticData  _StaticData           = new ExtCore_SqlTableStaticData();

    /// <summary>
    /// Empty because each descriptor is built lazily by its property getter rather than up front.
    /// </summary>
    public   override void  CreateDescriptors()
    {
      return;
    }

    public override void  CreateTableExtension()
    {
      // Only asks the global TableExtensions registry for this table's extension while
      // _TableExtension is still null.
      if (_TableExtension == null) {
            context.global.TableExtensions.GetInstance_Jurisdiction(this);
      }
      return;
    }

    public override void  DefineConstraints()
    {
      // Each location column and the type column is declared a foreign key to a table and column
      // given by code. The first pair matches the TableName and identity column caption of
      // TrlCore_SqlTable_JurisdictionType.
      DefineConstraint_Foreign(JurisdictionType, "TB047318", "CL047320");
      DefineConstraint_Foreign(NationId, "TB006452", "CL006449");
      DefineConstraint_Foreign(StateId, "TB045896", "CL045892");
      DefineConstraint_Foreign(CongressionalDistrictId, "TB047250", "CL047252");
      DefineConstraint_Foreign(StateSenateDistrictId, "TB047309", "CL047314");
      DefineConstraint_Foreign(StateHouseDistrictId, "TB047308", "CL047311");
      return;
    }

    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[])   GetReflectionInfo()
    {
      // Returns the public properties and the public and non-public instance fields of the runtime
      // type, which covers the ColumnDescriptor properties and the public join fields.
      return (this.GetType().GetProperties(),                                   
              this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
    }
    #endregion

    #region TABLE JOIN METHODS
    //─────────────────────────────────────────────────────────────────────────
    //  TABLE JOIN METHODS
    //─────────────────────────────────────────────────────────────────────────
    //
    [AutoUpdate]
    [JoinInner]
    [JoinLinkage("JurisdictionType", "JurisdictionTypeId")]
    [JoinTableReference("sqljurisdictiontype")]
    public          TrlCore_SqlTable_JurisdictionType   Join_JurisdictionType()
    {
      // A second call would replace a joined table already wired into the query, so it throws
      // instead. Every join method below has the same guard.
      if (sqljurisdictiontype != null) {
            throw new ExtCore_Exception("redundant join request");
      }
      // The joined table shares this table's context. The inner join keeps only jurisdictions
      // whose JurisdictionType matches some JurisdictionTypeId.
      sqljurisdictiontype         = new TrlCore_SqlTable_JurisdictionType(context);
      Join(sqljurisdictiontype, JurisdictionType, sqljurisdictiontype.JurisdictionTypeId);
      return sqljurisdictiontype;
    }
    /// <summary>
    /// Public and null until Join_JurisdictionType runs. SetDefaultOrder dereferences it.
    /// </summary>
    public TrlCore_SqlTable_JurisdictionType    sqljurisdictiontype    = null;

    [AutoUpdate]
    [JoinOuter]
    [JoinLinkage("CongressionalDistrictId", "CongressionalDistrictId")]
    [JoinTableReference("sqlcongressionaldistrict")]
    public          TrlCore_SqlTable_CongressionalDistrict   JoinOuter_CongressionalDistrict()
    {
      if (sqlcongressionaldistrict != null) {
            throw new ExtCore_Exception("redundant join request");
      }
      sqlcongressionaldistrict    = new TrlCore_SqlTable_CongressionalDistrict(context);
      // Outer join because the column is nullable, so jurisdictions with no matching district are
      // not dropped the way the inner type join drops them.
      JoinOuter(sqlcongressionaldistrict, CongressionalDistrictId, sqlcongressionaldistrict.CongressionalDistrictId);
      return sqlcongressionaldistrict;
    }
    public TrlCore_SqlTable_CongressionalDistrict    sqlcongressionaldistrict    = null;

    [AutoUpdate]
    [JoinOuter]
    [JoinLinkage("NationId", "NationId")]
    [JoinTableReference("sqlnation")]
    public          TrlCore_SqlTable_Nation   JoinOuter_Nation()
    {
      if (sqlnation != null) {
            throw new ExtCore_Exception("redundant join request");
      }
      sqlnation                   = new TrlCore_SqlTable_Nation(context);
      JoinOuter(sqlnation, NationId, sqlnation.NationId);
      return sqlnation;
    }
    public TrlCore_SqlTable_Nation    sqlnation    = null;

    [AutoUpdate]
    [JoinOuter]
    [JoinLinkage("StateId", "StateId")]
    [JoinTableReference("sqlstate")]
    public          TrlCore_SqlTable_State   JoinOuter_State()
    {
      if (sqlstate != null) {
            throw new ExtCore_Exception("redundant join request");
      }
      sqlstate                    = new TrlCore_SqlTable_State(context);
      JoinOuter(sqlstate, StateId, sqlstate.StateId);
      return sqlstate;
    }
    public TrlCore_SqlTable_State    sqlstate    = null;

    [AutoUpdate]
    [JoinOuter]
    [JoinLinkage("StateHouseDistrictId", "HouseDistrictId")]
    [JoinTableReference("sqlstatehousedistrict")]
    public          TrlCore_SqlTable_StateHouseDistrict   JoinOuter_StateHouseDistrict()
    {
      if (sqlstatehousedistrict != null) {
            throw new ExtCore_Exception("redundant join request");
      }
      sqlstatehousedistrict       = new TrlCore_SqlTable_StateHouseDistrict(context);
      // Links StateHouseDistrictId to HouseDistrictId, as the JoinLinkage attribute records.
      JoinOuter(sqlstatehousedistrict, StateHouseDistrictId, sqlstatehousedistrict.HouseDistrictId);
      return sqlstatehousedistrict;
    }
    public TrlCore_SqlTable_StateHouseDistrict    sqlstatehousedistrict    = null;

    [AutoUpdate]
    [JoinOuter]
    [JoinLinkage("StateSenateDistrictId", "SenateDistrictId")]
    [JoinTableReference("sqlstatesenatedistrict")]
    public          TrlCore_SqlTable_StateSenateDistrict   JoinOuter_StateSenateDistrict()
    {
      if (sqlstatesenatedistrict != null) {
            throw new ExtCore_Exception("redundant join request");
      }
      sqlstatesenatedistrict      = new TrlCore_SqlTable_StateSenateDistrict(context);
      JoinOuter(sqlstatesenatedistrict, StateSenateDistrictId, sqlstatesenatedistrict.SenateDistrictId);
      return sqlstatesenatedistrict;
    }
    public TrlCore_SqlTable_StateSenateDistrict    sqlstatesenatedistrict    = null;
    #endregion

    #region SqlTable GENERATED METHODS
    public override void  JoinSearchTables()
    {
      // Attaches all six related tables. Each join throws if it was already made, so this runs at
      // most once per table object and never after any single join method has been called on it.
      Join_JurisdictionType();
      JoinOuter_Nation();
      JoinOuter_State();
      JoinOuter_CongressionalDistrict();
      JoinOuter_StateSenateDistrict();
      JoinOuter_StateHouseDistrict();
      return;
    }

    public override void  Load(ExtCore_SqlConn sqlconn)
    {
      //instantiate each of the installed jurisdiction types
      Load_Detail(sqlconn, 47321, 2, 0, 0, 0, 0);
      // Trailing zeros leave columns unset. For example, (47321, 106, 0, 0, 0, 0) sets
      // JurisdictionType 47321 and NationId 106 only, and leaves StateId and every district id
      // untouched. Codes 47321, 47322 and 47323 are the ids that the type table's Load inserts as
      // Nation, State/Province and Congressional District.
      Load_Detail(sqlconn, 47321, 106, 0, 0, 0, 0);
      Load_Detail(sqlconn, 47321, 1, 0, 0, 0, 0);

      // Every state-type row carries nation 1, with the state id in the third argument. The listed
      // order is the insert order and is not numeric.
      Load_Detail(sqlconn, 47322, 1, 15, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 14, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 17, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 16, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 18, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 19, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 20, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 21, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 22, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 23, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 24, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 26, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 27, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 28, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 25, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 29, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 30, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 31, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 34, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 33, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 32, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 35, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 36, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 38, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 37, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 39, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 42, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 46, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 43, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 44, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 45, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 47, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 40, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 41, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 48, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 49, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 50, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 51, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 52, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 53, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 54, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 55, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 56, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 57, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 59, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 58, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 60, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 62, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 61, 0, 0, 0);
      Load_Detail(sqlconn, 47322, 1, 63, 0, 0, 0);

      //load Congressional Districts
      TrlCore_SqlTable_CongressionalDistrict    sqlcongressionaldistrict    = new TrlCore_SqlTable_CongressionalDistrict(context);
      // A separate table object reads the districts, so its row buffer stays apart from this
      // table's fields, which Load_Detail overwrites for each insert. Join_State must run before
      // SelectColumn because sqlstate is only set by that join.
      sqlcongressionaldistrict.Join_State();
      sqlcongressionaldistrict.SelectAll();
      sqlcongressionaldistrict.SelectColumn(sqlcongressionaldistrict.sqlstate.NationId);
      // Ordering by district id makes the inserts below follow district id order.
      sqlcongressionaldistrict.SetOrder(sqlcongressionaldistrict.CongressionalDistrictId);
      sqlcongressionaldistrict.SqlLoad(sqlconn);
      // GetData(count) fills the district descriptors from row count of dtable. The nation comes
      // from the joined state, while the state and district ids come from the district row. Both
      // legislative district ids are passed as 0 and so stay unset.
      for (int count = 0; count < sqlcongressionaldistrict.dtable.Rows.Count; count++) { sqlcongressionaldistrict.GetData(count);
            Load_Detail(sqlconn, 47323, sqlcongressionaldistrict.sqlstate.NationId.Data, sqlcongressionaldistrict.StateId.Data, sqlcongressionaldistrict.CongressionalDistrictId.Data, 0, 0);
      }
      return;
    }

    /// <summary>
    /// Builds and inserts one row. SqlInitialize resets the buffer, the type is always assigned,
    /// and each location id is assigned only when non-zero. Zero therefore means no value, and an
    /// id of 0 cannot be stored through this method.
    /// </summary>
    public   void  Load_Detail(ExtCore_SqlConn sqlconn, int intJurisdictionType, int intNationID, int intStateID, int intCongressionalDistrictID, int intStateSenateDistrictID, int intStateHouseDistrictID)
    {
      SqlInitialize();
      JurisdictionType.Data    = intJurisdictionType;                           
      if (intNationID != 0) {
            NationId.Data = intNationID;
      }
      if (intStateID != 0) {
            StateId.Data = intStateID;
      }
      if (intCongressionalDistrictID != 0) {
            CongressionalDistrictId.Data = intCongressionalDistrictID;
      }
      if (intStateSenateDistrictID != 0) {
            StateSenateDistrictId.Data = intStateSenateDistrictID;
      }
      if (intStateHouseDistrictID != 0) {
            StateHouseDistrictId.Data = intStateHouseDistrictID;
      }
      SqlInsert(sqlconn);
      return;
    }

    public override void  SetDefaultOrder()
    {
      // Sorts by type description, nation name, state name, then the district names, with
      // JurisdictionId last to break ties. Every join field must already be set, e.g. by
      // JoinSearchTables, or this throws a NullReferenceException.
      SetOrder(sqljurisdictiontype.JurisdictionTypeDescription, sqlnation.NationName, sqlstate.StateName, sqlcongressionaldistrict.CD, sqlstatesenatedistrict.SenateDistrict, sqlstatehousedistrict.HouseDistrict, JurisdictionId);
      return;
    }

    public override void  SetTableInfo()
    {
      // TableName and TableId share the number 47307. RegisteredDatabasesOnly together with
      // RegisterDatabase("License") limits the table to the database registered under that name.
      // SqlInitialize runs last, after all table info is set.
      TableName            = "TB047307";
      TableId              = 47307;
      ViewName             = "viewJurisdiction";
      SymbolicName         = "Jurisdiction";
      DisplayName          = "Jurisdiction";
      TriggersSupplied     = true;
      TableBuildType       = 45808;
      RegisteredDatabasesOnly    = true;
      RegisterDatabase("License");
      SqlInitialize();
      return;
    }

    public override void  UpgradeContents()
    {
      // Hands content upgrades to the base routine that works from the License source.
      UpgradeContents_FromLicense();
      return;
    }
    #endregion
  }
}
#pragma warning restore CS1591
