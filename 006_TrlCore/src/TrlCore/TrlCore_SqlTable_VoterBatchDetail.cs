/*
 * Describes the batch detail table, where each row ties a voter id to a batch header id and a
 * date, so the shared SQL table base can build statements against it. Each column descriptor is
 * created on the first read of its property, from a numeric id and a matching CL column-name
 * constant, and is cached in a protected field. SetTableInfo, DefineConstraints and DefineIndexes
 * describe the table, its foreign keys and its indexes in terms of those descriptors. Callers
 * build a header-filtered select with SelectRowsForVoterBatchHeader, or call Join_Voter once to
 * link each row to its voter row.
 */
using System.Reflection;
using ExtCore;

namespace TrlCore
 { /// <summary>
  /// This provides access to the VoterBatchDetail SQL Table directly and through its associated data view.
  /// </summary>
  [ExtCore.AutoUpdateAttribute()]
  [SqlTable()]
  public class TrlCore_SqlTable_VoterBatchDetail : TrlCore_SqlTable
   { public const int _ID_Date = 48901;
  public const int _ID_VoterBatchDetailId = 48898;
  public const int _ID_VoterBatchHeaderId = 48899;
  public const int _ID_VoterId = 48900;
  public const string _CL_Date = "CL048901";
  public const string _CL_VoterBatchDetailId = "CL048898";
  public const string _CL_VoterBatchHeaderId = "CL048899";
  public const string _CL_VoterId = "CL048900";
  /// <summary>
  /// These stay null until the matching property is first read.
  /// </summary>
  protected ExtCore.ExtCore_DescDateTime _Date;
  protected ExtCore.ExtCore_DescInteger _VoterBatchDetailId;
  protected ExtCore.ExtCore_DescInteger _VoterBatchHeaderId;
  protected ExtCore.ExtCore_DescInteger _VoterId;
#region Constructors
    public TrlCore_SqlTable_VoterBatchDetail(TrlCore_Context context) :
     base(context)
     { }
   public TrlCore_SqlTable_VoterBatchDetail(TrlCore_Context context, bool flgSelect) :
     base(context, flgSelect)
     { }
   public TrlCore_SqlTable_VoterBatchDetail(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) :
     base(context, sqldatabase)
     { }
   public TrlCore_SqlTable_VoterBatchDetail(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) :
     base(context, sqldatabase, flgSelect)
     { }
    #endregion Constructors
  /// <summary>
  /// Join_Voter sets this, and a non-null value is what blocks a second join.
  /// </summary>
  public TrlCore_SqlTable_Voter sqlvoter;
  new public TrlCore_Context context
   { get
      { return((TrlCore_Context)base.context); }}
  /// <summary>
  /// A single static instance is shared by every object of this class and returned through
  /// StaticData.
  /// </summary>
  private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
  public override ExtCore_SqlTableStaticData StaticData
   { get
      { return( _StaticData ); }}
  [ColumnDescriptor()]
  public ExtCore_DescDateTime Date
   { get
      { if( _Date == null )
         { _Date = CreateDescDateTime( TrlCore.TrlCore_SqlTable_VoterBatchDetail._ID_Date, TrlCore.TrlCore_SqlTable_VoterBatchDetail._CL_Date, "Date" );
          _Date.LargeDateTime = true;; }
        return( _Date ); }}
  /// <summary>
  /// The identity column is built with CreateDescInteger_Identity, and its entity name is set to
  /// ContactBatchDetailId rather than the property name.
  /// </summary>
  [ColumnDescriptor(), IdentityKey()]
  public ExtCore_DescInteger VoterBatchDetailId
   { get
      { if( _VoterBatchDetailId == null )
         { _VoterBatchDetailId = CreateDescInteger_Identity( TrlCore.TrlCore_SqlTable_VoterBatchDetail._ID_VoterBatchDetailId, TrlCore.TrlCore_SqlTable_VoterBatchDetail._CL_VoterBatchDetailId, "VoterBatchDetailId" );
          _VoterBatchDetailId.EntityName = "ContactBatchDetailId";; }
        return( _VoterBatchDetailId ); }}
  [ColumnDescriptor()]
  public ExtCore_DescInteger VoterBatchHeaderId
   { get
      { if( _VoterBatchHeaderId == null )
         { _VoterBatchHeaderId = CreateDescInteger( TrlCore.TrlCore_SqlTable_VoterBatchDetail._ID_VoterBatchHeaderId, TrlCore.TrlCore_SqlTable_VoterBatchDetail._CL_VoterBatchHeaderId, "VoterBatchHeaderId" );
          _VoterBatchHeaderId.EntityName = "ContactBatchHeaderId";; }
        return( _VoterBatchHeaderId ); }}
  [ColumnDescriptor()]
  public ExtCore_DescInteger VoterId
   { get
      { if( _VoterId == null )
         { _VoterId = CreateDescInteger( TrlCore.TrlCore_SqlTable_VoterBatchDetail._ID_VoterId, TrlCore.TrlCore_SqlTable_VoterBatchDetail._CL_VoterId, "VoterId" ); }
        return( _VoterId ); }}
  public override void CreateDescriptors()
   { }
  /// <summary>
  /// VoterBatchHeaderId points at CL048894 of TB048892, which is the identity column of the batch
  /// header table that is also defined here.
  /// </summary>
  public override void DefineConstraints()
   { DefineConstraint_Foreign( VoterId, "TB005498", "CL005500" );
    DefineConstraint_Foreign( VoterBatchHeaderId, "TB048892", "CL048894" ); }
  public override void DefineIndexes()
   { DefineIndex( VoterBatchHeaderId, VoterBatchDetailId ); // PK is last units
    DefineIndex( VoterId, VoterBatchDetailId ); // PK is last units
     }
  #region Custom C# Code
  #endregion Custom C# Code
  /// <summary>
  /// GetType() gives the runtime type, so a subclass's members are included. The NonPublic flag
  /// also brings in the protected descriptor fields, which a bare GetFields() call skips.
  /// </summary>
  [AutoUpdate()]
  protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
   { return((GetType().GetProperties(),GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance))); }
  /// <summary>
  /// Joins a new voter table where VoterId equals its ContactId, and returns that table so the
  /// caller can use voter columns. A second call on the same instance throws, because sqlvoter is
  /// already set.
  /// </summary>
  [AutoUpdate()]
  [JoinInner()]
  [JoinIdentity( "VoterBatchDetail_Voter" )]
  [JoinLinkage( "VoterId", "ContactId" )]
  [JoinTableReference( "sqlvoter" )]
   public TrlCore_SqlTable_Voter Join_Voter()
   { if( sqlvoter != null )
       { throw( new ExtCore_Exception( "redundant join request", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_VoterBatchDetail.CS", "Join_Voter", 133 )); }
    sqlvoter = new TrlCore_SqlTable_Voter( context );
    Join( 48902, sqlvoter, VoterId, sqlvoter.ContactId );
    return( sqlvoter ); }
  /// <summary>
  /// Filters on the header id parameter, orders by VoterBatchDetailId, builds the SELECT and
  /// returns the text that was left in strSql.
  /// </summary>
  public string SelectRowsForVoterBatchHeader( ExtCore.ExtCore_SqlParm sqlparmVoterBatchHeaderId )
   { Where( VoterBatchHeaderId, "=", sqlparmVoterBatchHeaderId );
    SetOrder( VoterBatchDetailId );
    SetSqlSelect();
    return( strSql ); }
  /// <summary>
  /// The table name follows the column pattern (48893 gives TB048893), and SqlInitialize runs only
  /// after every value here is assigned.
  /// </summary>
  public override void SetTableInfo()
   { TableName = "TB048893";
    TableId = 48893;
    ViewName = "viewContactBatchDetail";
    DisplayName = "Contact Batch Detail";
    SymbolicName = "ContactBatchDetail";
    EntityClassName = "ContactBatchDetailEntity";
    TriggersSupplied = true;
    SqlInitialize(); }
   }
 }
