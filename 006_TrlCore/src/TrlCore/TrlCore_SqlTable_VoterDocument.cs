/*
 * Describes the voter document table, which is a document reference table whose rows are owned by
 * a voter through OwnerId. It derives from TrlCore_SqlTable_DocumentReference and overrides each
 * column property, so the base's members resolve to descriptors built from this table's own ids
 * and CL constants. As in the other tables, descriptors are created on first read and cached in
 * protected fields. Constraints and indexes start from the base's definitions, and this class adds
 * only the owner foreign key. Join_Voter links each row to its owning voter through OwnerId, and
 * it can be called once per instance.
 */
using System.Reflection;
using ExtCore;

namespace TrlCore
 { /// <summary>
  /// This provides access to the VoterDocument SQL Table directly and through its associated data view.
  /// </summary>
  [ExtCore.AutoUpdateAttribute()]
  [SqlTable()]
  public class TrlCore_SqlTable_VoterDocument : TrlCore_SqlTable_DocumentReference
   { public const int _ID_ChildCount = 52919;
  public const int _ID_DocumentId = 50113;
  public const int _ID_DocumentReferenceId = 50111;
  public const int _ID_IsFolder = 52918;
  public const int _ID_Name = 50141;
  public const int _ID_Note = 50198;
  public const int _ID_OwnerId = 50112;
  public const int _ID_ParentDocumentReferenceId = 50142;
  public const string _CL_ChildCount = "CL052919";
  public const string _CL_DocumentId = "CL050113";
  public const string _CL_DocumentReferenceId = "CL050111";
  public const string _CL_IsFolder = "CL052918";
  public const string _CL_Name = "CL050141";
  public const string _CL_Note = "CL050198";
  public const string _CL_OwnerId = "CL050112";
  public const string _CL_ParentDocumentReferenceId = "CL050142";
  protected ExtCore.ExtCore_DescBool _IsFolder;
  protected ExtCore.ExtCore_DescInteger _ChildCount;
  protected ExtCore.ExtCore_DescInteger _DocumentId;
  protected ExtCore.ExtCore_DescInteger _DocumentReferenceId;
  protected ExtCore.ExtCore_DescInteger _OwnerId;
  protected ExtCore.ExtCore_DescInteger _ParentDocumentReferenceId;
  protected ExtCore.ExtCore_DescString _Name;
  protected ExtCore.ExtCore_DescString _Note;
#region Constructors
    public TrlCore_SqlTable_VoterDocument(TrlCore_Context context) :
     base(context)
     { }
   public TrlCore_SqlTable_VoterDocument(TrlCore_Context context, bool flgSelect) :
     base(context, flgSelect)
     { }
   public TrlCore_SqlTable_VoterDocument(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) :
     base(context, sqldatabase)
     { }
   public TrlCore_SqlTable_VoterDocument(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) :
     base(context, sqldatabase, flgSelect)
     { }
    #endregion Constructors
  new public TrlCore_Context context
   { get
      { return((TrlCore_Context)base.context); }}
  /// <summary>
  /// A single static instance, separate from any static data the base class holds, is shared by
  /// every object of this class.
  /// </summary>
  private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
  public override ExtCore_SqlTableStaticData StaticData
   { get
      { return( _StaticData ); }}
  /// <summary>
  /// Each override returns this table's descriptor, so code written against the base class reads
  /// and writes this table's columns.
  /// </summary>
  [ColumnDescriptor()]
  public override ExtCore_DescBool IsFolder
   { get
      { if( _IsFolder == null )
         { _IsFolder = CreateDescBool( TrlCore.TrlCore_SqlTable_VoterDocument._ID_IsFolder, TrlCore.TrlCore_SqlTable_VoterDocument._CL_IsFolder, "IsFolder" ); }
        return( _IsFolder ); }}
  /// <summary>
  /// ChildCount is a virtual column, so it is built with GetDerivation_ChildCount as its derivation
  /// rather than being declared as a plain stored column.
  /// </summary>
  [VirtualColumnDescriptor()]
  public override ExtCore_DescInteger ChildCount
   { get
      { if( _ChildCount == null )
         { _ChildCount = CreateDescInteger( TrlCore.TrlCore_SqlTable_VoterDocument._ID_ChildCount, TrlCore.TrlCore_SqlTable_VoterDocument._CL_ChildCount, "ChildCount", GetDerivation_ChildCount ); }
        return( _ChildCount ); }}
  /// <summary>
  /// DocumentId, OwnerId and ParentDocumentReferenceId are the only columns created with
  /// NullAllowed set, so rows may omit them.
  /// </summary>
  [ColumnDescriptor()]
  public override ExtCore_DescInteger DocumentId
   { get
      { if( _DocumentId == null )
         { _DocumentId = CreateDescInteger( TrlCore.TrlCore_SqlTable_VoterDocument._ID_DocumentId, TrlCore.TrlCore_SqlTable_VoterDocument._CL_DocumentId, "DocumentId" );
          _DocumentId.NullAllowed = true; }
        return( _DocumentId ); }}
  /// <summary>
  /// The identity key is built with CreateDescInteger_Identity and keeps its property name as its
  /// entity name.
  /// </summary>
  [ColumnDescriptor(), IdentityKey()]
  public override ExtCore_DescInteger DocumentReferenceId
   { get
      { if( _DocumentReferenceId == null )
         { _DocumentReferenceId = CreateDescInteger_Identity( TrlCore.TrlCore_SqlTable_VoterDocument._ID_DocumentReferenceId, TrlCore.TrlCore_SqlTable_VoterDocument._CL_DocumentReferenceId, "DocumentReferenceId" ); }
        return( _DocumentReferenceId ); }}
  [ColumnDescriptor()]
  public override ExtCore_DescInteger OwnerId
   { get
      { if( _OwnerId == null )
         { _OwnerId = CreateDescInteger( TrlCore.TrlCore_SqlTable_VoterDocument._ID_OwnerId, TrlCore.TrlCore_SqlTable_VoterDocument._CL_OwnerId, "OwnerId" );
          _OwnerId.NullAllowed = true; }
        return( _OwnerId ); }}
  [ColumnDescriptor()]
  public override ExtCore_DescInteger ParentDocumentReferenceId
   { get
      { if( _ParentDocumentReferenceId == null )
         { _ParentDocumentReferenceId = CreateDescInteger( TrlCore.TrlCore_SqlTable_VoterDocument._ID_ParentDocumentReferenceId, TrlCore.TrlCore_SqlTable_VoterDocument._CL_ParentDocumentReferenceId, "ParentDocumentReferenceId" );
          _ParentDocumentReferenceId.NullAllowed = true; }
        return( _ParentDocumentReferenceId ); }}
  /// <summary>
  /// Name allows 255 characters, while Note below allows 64000.
  /// </summary>
  [ColumnDescriptor()]
  public override ExtCore_DescString Name
   { get
      { if( _Name == null )
         { _Name = CreateDescString( TrlCore.TrlCore_SqlTable_VoterDocument._ID_Name, TrlCore.TrlCore_SqlTable_VoterDocument._CL_Name, "Name", 255 ); }
        return( _Name ); }}
  [ColumnDescriptor()]
  public override ExtCore_DescString Note
   { get
      { if( _Note == null )
         { _Note = CreateDescString( TrlCore.TrlCore_SqlTable_VoterDocument._ID_Note, TrlCore.TrlCore_SqlTable_VoterDocument._CL_Note, "Note", 64000 ); }
        return( _Note ); }}
  /// <summary>
  /// This stays null until Join_Voter assigns it, and Join_Voter uses that null check to refuse a
  /// repeated join.
  /// </summary>
  public TrlCore_SqlTable_Voter sqlvoter
   { get; set; }
  /// <summary>
  /// The base constraints are applied first. OwnerId then gets the same voter target, TB005498
  /// CL005500, that VoterId uses in the other tables.
  /// </summary>
  public override void DefineConstraints()
   { base.DefineConstraints();
    DefineConstraint_Foreign( OwnerId, "TB005498", "CL005500" ); }
  /// <summary>
  /// No indexes are added beyond those the base defines.
  /// </summary>
  public override void DefineIndexes()
   { base.DefineIndexes(); }
  #region Persistence
  [AutoUpdate()]
  protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
   { return((GetType().GetProperties(),GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance))); }
  #endregion Persistence
  #region Join Methods
  /// <summary>
  /// Joins on column names taken from SqlColName, OwnerId equal to ContactId, instead of passing
  /// descriptors. It returns the new voter table for further use, and it throws if sqlvoter is
  /// already set.
  /// </summary>
  [AutoUpdate()]
  [JoinInner()]
  [JoinIdentity( "ContactDocument_Voter" )]
  [JoinLinkage( "OwnerId", "ContactId" )]
  [JoinTableReference( "sqlvoter" )]
   public TrlCore_SqlTable_Voter Join_Voter()
   { if( sqlvoter != null )
       { throw( new ExtCore_Exception( "redundant join request", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_VoterDocument.CS", "Join_Voter", 177 )); }
    sqlvoter = new TrlCore_SqlTable_Voter( context );
    Join( 57559, sqlvoter, OwnerId.SqlColName, sqlvoter.ContactId.SqlColName );
    return( sqlvoter ); }
  #endregion Join Methods
  #region Selection Methods
  #endregion Selection Methods
  #region Update/Delete Methods
  #endregion Update/Delete Methods
  #region Auto Update Methods
  /// <summary>
  /// This override is empty, so no table references are registered here.
  /// </summary>
  [AutoUpdate()]
  public override void RegisterTableReferences()
   { }
  #endregion Auto Update Methods
  #region Auto Update SQL Methods
  #endregion Auto Update SQL Methods
  #region Auto Update Interface Methods
  #endregion Auto Update Interface Methods
  /// <summary>
  /// No EntityClassName is set here. SqlInitialize runs after the names and id are assigned.
  /// </summary>
  public override void SetTableInfo()
   { TableName = "TB050110";
    TableId = 50110;
    ViewName = "viewContactDocument";
    DisplayName = "Contact Document";
    SymbolicName = "ContactDocument";
    TriggersSupplied = true;
    SqlInitialize(); }
   }
 }
