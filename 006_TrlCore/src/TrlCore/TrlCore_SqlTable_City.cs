/*
 * Maps a city table with an identity key, a city name, a state id and two boolean flags. It also
 * defines virtual count columns whose values are SQL fragments produced by derivation methods.
 * Every derivation builds a voter query outer-joined to the home address. The query matches this
 * row's nation code, state code and city name, requires a null delete date, usually adds an exists
 * test for one activity, and returns the GetDerivation_Count expression. The derivations and
 * SetDefaultOrder read sqlstate.sqlnation, so the state and nation joins from JoinSearchTables
 * must already be in place. StateId carries a foreign key, and the pair (StateId, City) must be
 * unique.
 */
#pragma warning disable MissingCommentSummary
#pragma warning disable MissingCommentSummaryOnPublishedRoutine
#pragma warning disable IDE0060  
#pragma warning disable IDE0051 // Remove unused private member
#pragma warning disable CA1822
using System.Collections.Generic;
using System.Reflection;
using ExtCore;
namespace TrlCore
{
  [SqlTable]
  [AutoUpdate]
  public class TrlCore_SqlTable_City: TrlCore_SqlTable
  {
    #pragma warning disable SA1401
    #region public member
    /// <summary>
    /// Null until Join_State assigns it; the derivations and SetDefaultOrder dereference it without
    /// checking.
    /// </summary>
    public TrlCore_SqlTable_State sqlstate { get; set; }
    #region ElectionAnalysisEnabled
    /// <summary>
    /// A stored boolean column, created lazily like every descriptor in this class.
    /// </summary>
    protected ExtCore_DescBool _ElectionAnalysisEnabled;
    public const int _ID_ElectionAnalysisEnabled = 57706;
    public const string _CL_ElectionAnalysisEnabled = "CL057706";
    [ColumnDescriptor]
    public ExtCore_DescBool ElectionAnalysisEnabled =>
        _ElectionAnalysisEnabled ?? (_ElectionAnalysisEnabled =
          CreateDescBool(_ID_ElectionAnalysisEnabled, _CL_ElectionAnalysisEnabled, "ElectionAnalysisEnabled"));
    #endregion ElectionAnalysisEnabled
    #region PollWatchingEnabled
    protected ExtCore_DescBool _PollWatchingEnabled;
    public const int _ID_PollWatchingEnabled = 57707;
    public const string _CL_PollWatchingEnabled = "CL057707";
    [ColumnDescriptor]
    public ExtCore_DescBool PollWatchingEnabled =>
        _PollWatchingEnabled ?? (_PollWatchingEnabled =
          CreateDescBool(_ID_PollWatchingEnabled, _CL_PollWatchingEnabled, "PollWatchingEnabled"));
    #endregion PollWatchingEnabled
    /// <summary>
    /// The cast throws InvalidCastException if the base context is not a TrlCore_Context.
    /// </summary>
    public TrlCore_Context context => (TrlCore_Context) base.context;
    /// <summary>
    /// Returns the shared static object declared at the end of the class.
    /// </summary>
    public override ExtCore_SqlTableStaticData StaticData => _StaticData;
    #region CanvassingCompleted
    protected ExtCore_DescInteger _CanvassingCompleted;
    public const int _ID_CanvassingCompleted = 57607;
    public const string _CL_CanvassingCompleted = "CL057607";
    /// <summary>
    /// A virtual column: the derivation method is passed as a delegate, not called here, so no
    /// query is built when the descriptor is created.
    /// </summary>
    [VirtualColumnDescriptor]
    public ExtCore_DescInteger CanvassingCompleted =>
        _CanvassingCompleted ?? (_CanvassingCompleted =
          CreateDescInteger(_ID_CanvassingCompleted, _CL_CanvassingCompleted, "CanvassingCompleted", GetDerivation_CanvassingCompleted));
    #endregion CanvassingCompleted
    #region CityId
    protected ExtCore_DescInteger _CityId;
    public const int _ID_CityId = 57614;
    public const string _CL_CityId = "CL057614";
    /// <summary>
    /// Identity key of the table, created through the identity factory.
    /// </summary>
    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger CityId =>
        _CityId ?? (_CityId =
          CreateDescInteger_Identity(_ID_CityId, _CL_CityId, "CityId"));
    #endregion CityId
    #region ContactCount
    /// <summary>
    /// Virtual count whose fragment comes from GetDerivation_ContactCount, the only derivation
    /// without an exists test.
    /// </summary>
    protected ExtCore_DescInteger _ContactCount;
    public const int _ID_ContactCount = 57613;
    public const string _CL_ContactCount = "CL057613";
    [VirtualColumnDescriptor]
    public ExtCore_DescInteger ContactCount =>
        _ContactCount ?? (_ContactCount =
          CreateDescInteger(_ID_ContactCount, _CL_ContactCount, "ContactCount", GetDerivation_ContactCount));
    #endregion ContactCount
    #region FavorablesIdentified
    protected ExtCore_DescInteger _FavorablesIdentified;
    public const int _ID_FavorablesIdentified = 57608;
    public const string _CL_FavorablesIdentified = "CL057608";
    [VirtualColumnDescriptor]
    public ExtCore_DescInteger FavorablesIdentified =>
        _FavorablesIdentified ?? (_FavorablesIdentified =
          CreateDescInteger(_ID_FavorablesIdentified, _CL_FavorablesIdentified, "FavorablesIdentified", GetDerivation_FavorablesIdentified));
    #endregion FavorablesIdentified
    #region LawnSignsInstalled
    protected ExtCore_DescInteger _LawnSignsInstalled;
    public const int _ID_LawnSignsInstalled = 57609;
    public const string _CL_LawnSignsInstalled = "CL057609";
    [VirtualColumnDescriptor]
    public ExtCore_DescInteger LawnSignsInstalled =>
        _LawnSignsInstalled ?? (_LawnSignsInstalled =
          CreateDescInteger(_ID_LawnSignsInstalled, _CL_LawnSignsInstalled, "LawnSignsInstalled", GetDerivation_LawnSignsInstalled));
    #endregion LawnSignsInstalled
    #region PetitionsSigned
    protected ExtCore_DescInteger _PetitionsSigned;
    public const int _ID_PetitionsSigned = 57627;
    public const string _CL_PetitionsSigned = "CL057627";
    [VirtualColumnDescriptor]
    public ExtCore_DescInteger PetitionsSigned =>
        _PetitionsSigned ?? (_PetitionsSigned =
          CreateDescInteger(_ID_PetitionsSigned, _CL_PetitionsSigned, "PetitionsSigned", GetDerivation_PetitionsSigned));
    #endregion PetitionsSigned
    #region StateId
    protected ExtCore_DescInteger _StateId;
    public const int _ID_StateId = 57616;
    public const string _CL_StateId = "CL057616";
    /// <summary>
    /// A plain stored integer; its foreign key is declared in DefineConstraints and its join to the
    /// state table in Join_State.
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescInteger StateId =>
        _StateId ?? (_StateId =
          CreateDescInteger(_ID_StateId, _CL_StateId, "StateId"));
    #endregion StateId
    #region TargetContactCount
    protected ExtCore_DescInteger _TargetContactCount;
    public const int _ID_TargetContactCount = 57610;
    public const string _CL_TargetContactCount = "CL057610";
    [VirtualColumnDescriptor]
    public ExtCore_DescInteger TargetContactCount =>
        _TargetContactCount ?? (_TargetContactCount =
          CreateDescInteger(_ID_TargetContactCount, _CL_TargetContactCount, "TargetContactCount", GetDerivation_TargetContactCount));
    #endregion TargetContactCount
    #region VotedCount
    protected ExtCore_DescInteger _VotedCount;
    public const int _ID_VotedCount = 57696;
    public const string _CL_VotedCount = "CL057696";
    [VirtualColumnDescriptor]
    public ExtCore_DescInteger VotedCount =>
        _VotedCount ?? (_VotedCount =
          CreateDescInteger(_ID_VotedCount, _CL_VotedCount, "VotedCount", GetDerivation_VotedCount));
    #endregion VotedCount
    #region City
    /// <summary>
    /// City name, length argument 255. The derivations compare it with the home address City
    /// column, so counts depend on an exact match of the name.
    /// </summary>
    protected ExtCore_DescString _City;
    public const int _ID_City = 57611;
    public const string _CL_City = "CL057611";
    [ColumnDescriptor]
    public ExtCore_DescString City =>
        _City ?? (_City =
          CreateDescString(_ID_City, _CL_City, "City", 255));
    #endregion City
    #endregion public member

    #region constructors
    public TrlCore_SqlTable_City(TrlCore_Context context) : base(context) { }
    public TrlCore_SqlTable_City(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
    public TrlCore_SqlTable_City(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
    public TrlCore_SqlTable_City(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }
    #endregion constructors
    #region CreateTableExtension
    public override void CreateTableExtension()
    {
      // The registry is asked for an extension only while none is attached to this table.
      if (_TableExtension == null)
        context.global.TableExtensions.GetInstance_City(this);
    }
    #endregion CreateTableExtension

    #region SetTableInfo
    public override void SetTableInfo()
    {
      TableName = "TB057606";
      TableId = 57606;
      ViewName = "viewCity";
      DisplayName = "City";
      SymbolicName = "City";
      // no auto-numbers
      TriggersSupplied = true;
      SqlInitialize();
    }
    #endregion SetTableInfo
    #region DefineConstraints
    public override void DefineConstraints()
    {
      // The foreign key ties StateId to the named external column. The unique pair lets one name
      // exist under several states, e.g. "Springfield" under StateId 3 and 7, but not twice under
      // 3.
      DefineConstraint_Foreign(StateId, "TB045896", "CL045892");
      DefineConstraint_Unique(StateId, City);
    }
    #endregion DefineConstraints
    #region DefineIndexes
    public override void DefineIndexes()
    {
    }
    #endregion DefineIndexes
    #region JoinSearchTables
    public override void JoinSearchTables()
    {
      // Order matters, because Join_Nation is called on sqlstate, which is null until Join_State
      // assigns it.
      Join_State();
      sqlstate.Join_Nation();
    }
    #endregion JoinSearchTables
    #region Join_State
    public TrlCore_SqlTable_State Join_State()
    {
      // A second call throws instead of replacing the existing join, so each table instance can
      // join the state table only once.
      if (sqlstate != null)
        throw new ExtCore_Exception("redundant join request");
      sqlstate = new (context);
      // Joins on equal StateId values and returns the joined table, so callers can chain further
      // joins on it.
      Join(sqlstate, StateId, sqlstate.StateId);
      return sqlstate;
    }
    #endregion Join_State
    #region SetDefaultOrder
    public override void SetDefaultOrder()
    {
      // Dereferences sqlstate.sqlnation, so it throws NullReferenceException if called before the
      // joins in JoinSearchTables.
      SetOrder(sqlstate.sqlnation.NationCode, sqlstate.StateCode, City);
    }
    #endregion SetDefaultOrder
    #region CreateDescriptors
    #endregion CreateDescriptors

    #region derivations
    #region GetDerivation_CanvassingCompleted
    public string GetDerivation_CanvassingCompleted()
    {
      // The home address is outer-joined, so voters without one get null address columns, fail the
      // equality filters below and are not counted.
      TrlCore_SqlTable_Voter sqlvoter = new (context);
      TrlCore_SqlTable_Address sqlhome = sqlvoter.JoinOuter_HomeAddress();
      TrlCore_SqlTable_ListVoter sqllistvoter = new (context);
      // The right side is the voter's column name as text, which ties each list row to the voter
      // row in the outer query. The fragment then also requires ListDispositionId to equal 1.
      string strVoter = StringFromRelation(context, sqllistvoter.VoterId, "=", sqlvoter.ContactId.SqlColName, false);
      strVoter = StringFromRelationAnd(context, strVoter, sqllistvoter.ListDispositionId, "=", 1);
      // The relation is wrapped in an exists test on the named table, so a voter with several
      // matching list rows is counted once.
      string strExists = StringFromExists(context, "TB048928", strVoter);
      // Each filter compares with this row's own nation, state and city columns, so the count is
      // worked out separately for each city row.
      sqlvoter.Where(sqlhome.NationCode, "=", sqlstate.sqlnation.NationCode);
      sqlvoter.WhereAnd(sqlhome.State, "=", sqlstate.StateCode);
      sqlvoter.WhereAnd(sqlhome.City, "=", City);
      // Voters with a delete date set are excluded from this and every other count.
      sqlvoter.WhereAndNull(sqlvoter.DeleteDate);
      sqlvoter.WhereAnd(strExists);
      return sqlvoter.GetDerivation_Count();
    }
    #endregion GetDerivation_CanvassingCompleted
    #region GetDerivation_FavorablesIdentified
    public string GetDerivation_FavorablesIdentified()
    {
      // An empty attribute list returns the constant "(0)" without building any query, because no
      // voter could match.
      List<int> al = context.global.GetAttributeList_Favorables();
      if (al.Count == 0)
        return "(0)";
      TrlCore_SqlTable_Voter sqlvoter = new (context);
      TrlCore_SqlTable_Address sqlhome = sqlvoter.JoinOuter_HomeAddress();
      TrlCore_SqlTable_VoterAttributeAssignment sqlva = new (context);
      // Comparing with the voter's ContactId descriptor links each attribute assignment to the
      // voter row in the outer query.
      sqlva.Where(sqlva.ContactId, "=", sqlvoter.ContactId);
      sqlva.WhereInAnd(sqlva.AttributeId, al);
      // The exists test is built from the assignment table's select text and the where clause
      // accumulated on sqlva.
      string strExists = StringFromExists(context, sqlva.SetSqlSelect_Table(), sqlva.strWhere);
      sqlvoter.Where(sqlhome.NationCode, "=", sqlstate.sqlnation.NationCode);
      sqlvoter.WhereAnd(sqlhome.State, "=", sqlstate.StateCode);
      sqlvoter.WhereAnd(sqlhome.City, "=", City);
      sqlvoter.WhereAndNull(sqlvoter.DeleteDate);
      sqlvoter.WhereAnd(strExists);
      return sqlvoter.GetDerivation_Count();
    }
    #endregion GetDerivation_FavorablesIdentified
    #region GetDerivation_LawnSignsInstalled
    public string GetDerivation_LawnSignsInstalled()
    {
      TrlCore_SqlTable_Voter sqlvoter = new (context);
      TrlCore_SqlTable_Address sqlhome = sqlvoter.JoinOuter_HomeAddress();
      TrlCore_SqlTable_VoterLawnSign sqlvls = new (context);
      // Links lawn-sign rows to the voter by its column name and also requires Status to equal 2.
      string strVLS = StringFromRelation(context, sqlvls.VoterId, "=", sqlvoter.ContactId.SqlColName, false);
      strVLS = StringFromRelationAnd(context, strVLS, sqlvls.Status, "=", 2);
      string strExists = StringFromExists(context, "TB009955", strVLS);
      sqlvoter.Where(sqlhome.NationCode, "=", sqlstate.sqlnation.NationCode);
      sqlvoter.WhereAnd(sqlhome.State, "=", sqlstate.StateCode);
      sqlvoter.WhereAnd(sqlhome.City, "=", City);
      sqlvoter.WhereAndNull(sqlvoter.DeleteDate);
      sqlvoter.WhereAnd(strExists);
      return sqlvoter.GetDerivation_Count();
    }
    #endregion GetDerivation_LawnSignsInstalled
    #region GetDerivation_PetitionsSigned
    public string GetDerivation_PetitionsSigned()
    {
      // Same pattern as FavorablesIdentified, but using the petitions attribute list; an empty
      // list again yields "(0)".
      List<int> al = context.global.GetAttributeList_PetitionsSigned();
      if (al.Count == 0)
        return "(0)";
      TrlCore_SqlTable_Voter sqlvoter = new (context);
      TrlCore_SqlTable_Address sqlhome = sqlvoter.JoinOuter_HomeAddress();
      TrlCore_SqlTable_VoterAttributeAssignment sqlva = new (context);
      sqlva.Where(sqlva.ContactId, "=", sqlvoter.ContactId);
      sqlva.WhereInAnd(sqlva.AttributeId, al);
      string strExists = StringFromExists(context, sqlva.SetSqlSelect_Table(), sqlva.strWhere);
      sqlvoter.Where(sqlhome.NationCode, "=", sqlstate.sqlnation.NationCode);
      sqlvoter.WhereAnd(sqlhome.State, "=", sqlstate.StateCode);
      sqlvoter.WhereAnd(sqlhome.City, "=", City);
      sqlvoter.WhereAndNull(sqlvoter.DeleteDate);
      sqlvoter.WhereAnd(strExists);
      return sqlvoter.GetDerivation_Count();
    }
    #endregion GetDerivation_PetitionsSigned
    #region GetDerivation_ContactCount
    public string GetDerivation_ContactCount()
    {
      // Counts every voter whose home address matches this city and whose delete date is null,
      // with no activity filter.
      TrlCore_SqlTable_Voter sqlvoter = new (context);
      TrlCore_SqlTable_Address sqlhome = sqlvoter.JoinOuter_HomeAddress();
      sqlvoter.Where(sqlhome.NationCode, "=", sqlstate.sqlnation.NationCode);
      sqlvoter.WhereAnd(sqlhome.State, "=", sqlstate.StateCode);
      sqlvoter.WhereAnd(sqlhome.City, "=", City);
      sqlvoter.WhereAndNull(sqlvoter.DeleteDate);
      return sqlvoter.GetDerivation_Count();
    }
    #endregion GetDerivation_ContactCount
    #region GetDerivation_TargetContactCount
    public string GetDerivation_TargetContactCount()
    {
      // Uses the targeted attribute list; an empty list returns "(0)" with no query.
      List<int> al = context.global.GetAttributeList_Targeted();
      if (al.Count == 0)
        return "(0)";
      TrlCore_SqlTable_Voter sqlvoter = new (context);
      TrlCore_SqlTable_Address sqlhome = sqlvoter.JoinOuter_HomeAddress();
      TrlCore_SqlTable_VoterAttributeAssignment sqlva = new (context);
      sqlva.Where(sqlva.ContactId, "=", sqlvoter.ContactId);
      sqlva.WhereInAnd(sqlva.AttributeId, al);
      string strExists = StringFromExists(context, sqlva.SetSqlSelect_Table(), sqlva.strWhere);
      sqlvoter.Where(sqlhome.NationCode, "=", sqlstate.sqlnation.NationCode);
      sqlvoter.WhereAnd(sqlhome.State, "=", sqlstate.StateCode);
      sqlvoter.WhereAnd(sqlhome.City, "=", City);
      sqlvoter.WhereAndNull(sqlvoter.DeleteDate);
      sqlvoter.WhereAnd(strExists);
      return sqlvoter.GetDerivation_Count();
    }
    #endregion GetDerivation_TargetContactCount
    #region GetDerivation_VotedCount
    public string GetDerivation_VotedCount()
    {
      // When the logon's ElectionId is 0, the constant "0" is returned without reading the
      // election table.
      if (context.global.sqlcommitteeLogon.ElectionId.Data == 0)
        return "0";
      TrlCore_SqlTable_Election sqlelection = new (context);
      sqlelection.SelectColumn(sqlelection.PollWatchActive);
      sqlelection.SelectColumn(sqlelection.PollWatchVotedAttributeId);
      // Reads only the two needed columns of the logon's election, passing null as the connection
      // argument.
      sqlelection.SqlRead(null, context.global.sqlcommitteeLogon.ElectionId.Data);
      // If poll watching is off for that election, the constant "0" is returned and no voter query
      // is built.
      if (sqlelection.PollWatchActive.Data == false)
        return "0";
      TrlCore_SqlTable_Voter sqlvoter = new (context);
      TrlCore_SqlTable_Address sqlhome = sqlvoter.JoinOuter_HomeAddress();
      TrlCore_SqlTable_VoterAttributeAssignment sqlva = new (context);
      sqlva.Join_Attribute();
      sqlva.Where(sqlva.ContactId, "=", sqlvoter.ContactId);
      // Unlike the other derivations, the attribute id is the value just read, written into the
      // SQL text. The fragment therefore reflects the election's settings at the moment the
      // derivation ran.
      sqlva.WhereAnd(sqlva.AttributeId, "=", sqlelection.PollWatchVotedAttributeId.Data);
      string strExists = StringFromExists(context, sqlva.SetSqlSelect_Table(), sqlva.strWhere);
      sqlvoter.Where(sqlhome.NationCode, "=", sqlstate.sqlnation.NationCode);
      sqlvoter.WhereAnd(sqlhome.State, "=", sqlstate.StateCode);
      sqlvoter.WhereAnd(sqlhome.City, "=", City);
      sqlvoter.WhereAndNull(sqlvoter.DeleteDate);
      sqlvoter.WhereAnd(strExists);
      return sqlvoter.GetDerivation_Count();
    }
    #endregion
    #endregion derivations

    #region RegisterTableReferences
    [AutoUpdate]
    public override void RegisterTableReferences()
    {
    }
    #endregion RegisterTableReferences
    #region DescriptorAccessors

    #endregion DescriptorAccessors
    #region protected members
    /// <summary>
    /// Returns public properties and all instance fields, public and non-public, of the runtime
    /// type.
    /// </summary>
    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() =>
      (GetType().GetProperties(),
       GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
    #endregion protected members
    #region static members
    /// <summary>
    /// Static, so every City table instance shares this one object through StaticData.
    /// </summary>
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
    #endregion static members
  }
}
