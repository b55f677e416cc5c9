/*
 * Describes the link table between voters and committees, where each row pairs a voter id with a
 * committee id under its own identity key. Descriptors are built on the first read of each
 * property and cached in protected fields. Both custom methods filter on VoterId with a
 * caller-supplied parameter: one returns batch delete text and the other returns select text. The
 * display name is built from the context when SetTableInfo runs, rather than being fixed.
 */
using System.Reflection;
using ExtCore;

namespace TrlCore
 { /// <summary>
  /// This provides access to the VoterCommittee SQL Table directly and through its associated data view.
  /// </summary>
  [ExtCore.AutoUpdateAttribute()]
  [SqlTable()]
  public class TrlCore_SqlTable_VoterCommittee : TrlCore_SqlTable
   { public const int _ID_CommitteeId = 46108;
  public const int _ID_VoterCommitteeId = 46106;
  public const int _ID_VoterId = 46107;
  public const string _CL_CommitteeId = "CL046108";
  public const string _CL_VoterCommitteeId = "CL046106";
  public const string _CL_VoterId = "CL046107";
  protected ExtCore.ExtCore_DescInteger _CommitteeId;
  protected ExtCore.ExtCore_DescInteger _VoterCommitteeId;
  protected ExtCore.ExtCore_DescInteger _VoterId;
#region Constructors
    public TrlCore_SqlTable_VoterCommittee(TrlCore_Context context) :
     base(context)
     { }
   public TrlCore_SqlTable_VoterCommittee(TrlCore_Context context, bool flgSelect) :
     base(context, flgSelect)
     { }
   public TrlCore_SqlTable_VoterCommittee(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) :
     base(context, sqldatabase)
     { }
   public TrlCore_SqlTable_VoterCommittee(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) :
     base(context, sqldatabase, flgSelect)
     { }
    #endregion Constructors
  new public TrlCore_Context context
   { get
      { return((TrlCore_Context)base.context); }}
  /// <summary>
  /// A single static instance is shared by every object of this class.
  /// </summary>
  private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
  public override ExtCore_SqlTableStaticData StaticData
   { get
      { return( _StaticData ); }}
  [ColumnDescriptor()]
  public ExtCore_DescInteger CommitteeId
   { get
      { if( _CommitteeId == null )
         { _CommitteeId = CreateDescInteger( TrlCore.TrlCore_SqlTable_VoterCommittee._ID_CommitteeId, TrlCore.TrlCore_SqlTable_VoterCommittee._CL_CommitteeId, "CommitteeId" ); }
        return( _CommitteeId ); }}
  [ColumnDescriptor(), IdentityKey()]
  public ExtCore_DescInteger VoterCommitteeId
   { get
      { if( _VoterCommitteeId == null )
         { _VoterCommitteeId = CreateDescInteger_Identity( TrlCore.TrlCore_SqlTable_VoterCommittee._ID_VoterCommitteeId, TrlCore.TrlCore_SqlTable_VoterCommittee._CL_VoterCommitteeId, "VoterCommitteeId" ); }
        return( _VoterCommitteeId ); }}
  [ColumnDescriptor()]
  public ExtCore_DescInteger VoterId
   { get
      { if( _VoterId == null )
         { _VoterId = CreateDescInteger( TrlCore.TrlCore_SqlTable_VoterCommittee._ID_VoterId, TrlCore.TrlCore_SqlTable_VoterCommittee._CL_VoterId, "VoterId" ); }
        return( _VoterId ); }}
  public override void CreateDescriptors()
   { }
  /// <summary>
  /// VoterId uses the same target, TB005498 CL005500, as the voter columns of the batch detail and
  /// document tables. CommitteeId points at CL010006 of TB009974.
  /// </summary>
  public override void DefineConstraints()
   { DefineConstraint_Foreign( VoterId, "TB005498", "CL005500" );
    DefineConstraint_Foreign( CommitteeId, "TB009974", "CL010006" ); }
  #region Custom C# Code
  /// <summary>
  /// Adds a VoterId filter and returns the text from SqlDelete_Batch, which covers every committee
  /// link of that voter.
  /// </summary>
  public string DeleteRowsForVoter_Batch( ExtCore.ExtCore_SqlParm sqlparmVoterId )
   { Where( VoterId, "=", sqlparmVoterId );
    return( SqlDelete_Batch() ); }
  #endregion Custom C# Code
  #region Persistence
  /// <summary>
  /// The NonPublic flag brings in the protected descriptor fields along with the public ones.
  /// </summary>
  [AutoUpdate()]
  protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
   { return((GetType().GetProperties(),GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance))); }
  #endregion Persistence
  #region Join Methods
  #endregion Join Methods
  #region Selection Methods
  #endregion Selection Methods
  #region Update/Delete Methods
  #endregion Update/Delete Methods
  #region Auto Update Methods
  [AutoUpdate()]
  public override void RegisterTableReferences()
   { }
  #endregion Auto Update Methods
  #region Auto Update SQL Methods
  #endregion Auto Update SQL Methods
  #region Auto Update Interface Methods
  #endregion Auto Update Interface Methods
  #region Custom C# Code
  /// <summary>
  /// Filters on VoterId and builds a SELECT without setting an order, so rows come back in the
  /// database's default order.
  /// </summary>
  public string SelectRowsForVoter( ExtCore.ExtCore_SqlParm sqlparmVoterId )
   { Where( VoterId, "=", sqlparmVoterId );
    SetSqlSelect();
    return( strSql ); }
  #endregion Custom C# Code
  public override void SetTableInfo()
   { TableName = "TB046105";
    TableId = 46105;
    ViewName = "viewContactCommittee";
    SymbolicName = "ContactCommittee";
    // The display name depends on the context at this point: if VoterTitle is Member, the result
    // is Member Committee.
    DisplayName = context.global.VoterTitle + " Committee";
    TriggersSupplied = true;
    SqlInitialize(); }
   }
 }
