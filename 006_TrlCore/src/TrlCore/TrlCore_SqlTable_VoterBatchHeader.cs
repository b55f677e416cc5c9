/*
 * Describes the batch header table, where each row holds a creation date, a creating user id, a
 * description and an identity key. Column descriptors are built on the first read of each property
 * from the id and CL constants, then reused from the protected fields. Constraints and indexes are
 * stated through those descriptors, and SetTableInfo sets the physical and view names before it
 * calls SqlInitialize. The batch detail table refers back here through its VoterBatchHeaderId
 * foreign key to CL048894.
 */
using System.Reflection;
using ExtCore;

namespace TrlCore
 { /// <summary>
  /// This provides access to the VoterBatchHeader SQL Table directly and through its associated data view.
  /// </summary>
  [ExtCore.AutoUpdateAttribute()]
  [SqlTable()]
  public class TrlCore_SqlTable_VoterBatchHeader : TrlCore_SqlTable
   { public const int _ID_CreateDate = 48895;
  public const int _ID_CreateUserId = 48896;
  public const int _ID_Description = 48897;
  public const int _ID_VoterBatchHeaderId = 48894;
  public const string _CL_CreateDate = "CL048895";
  public const string _CL_CreateUserId = "CL048896";
  public const string _CL_Description = "CL048897";
  public const string _CL_VoterBatchHeaderId = "CL048894";
  protected ExtCore.ExtCore_DescDateTime _CreateDate;
  protected ExtCore.ExtCore_DescInteger _CreateUserId;
  protected ExtCore.ExtCore_DescInteger _VoterBatchHeaderId;
  protected ExtCore.ExtCore_DescString _Description;
#region Constructors
    public TrlCore_SqlTable_VoterBatchHeader(TrlCore_Context context) :
     base(context)
     { }
   public TrlCore_SqlTable_VoterBatchHeader(TrlCore_Context context, bool flgSelect) :
     base(context, flgSelect)
     { }
   public TrlCore_SqlTable_VoterBatchHeader(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) :
     base(context, sqldatabase)
     { }
   public TrlCore_SqlTable_VoterBatchHeader(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) :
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
  /// <summary>
  /// CreateDate is marked LargeDateTime when it is first created, as the detail table's Date column
  /// is.
  /// </summary>
  [ColumnDescriptor()]
  public ExtCore_DescDateTime CreateDate
   { get
      { if( _CreateDate == null )
         { _CreateDate = CreateDescDateTime( TrlCore.TrlCore_SqlTable_VoterBatchHeader._ID_CreateDate, TrlCore.TrlCore_SqlTable_VoterBatchHeader._CL_CreateDate, "CreateDate" );
          _CreateDate.LargeDateTime = true;; }
        return( _CreateDate ); }}
  [ColumnDescriptor()]
  public ExtCore_DescInteger CreateUserId
   { get
      { if( _CreateUserId == null )
         { _CreateUserId = CreateDescInteger( TrlCore.TrlCore_SqlTable_VoterBatchHeader._ID_CreateUserId, TrlCore.TrlCore_SqlTable_VoterBatchHeader._CL_CreateUserId, "CreateUserId" ); }
        return( _CreateUserId ); }}
  /// <summary>
  /// The entity name ContactBatchHeaderId is the same one the detail table gives its
  /// VoterBatchHeaderId column.
  /// </summary>
  [ColumnDescriptor(), IdentityKey()]
  public ExtCore_DescInteger VoterBatchHeaderId
   { get
      { if( _VoterBatchHeaderId == null )
         { _VoterBatchHeaderId = CreateDescInteger_Identity( TrlCore.TrlCore_SqlTable_VoterBatchHeader._ID_VoterBatchHeaderId, TrlCore.TrlCore_SqlTable_VoterBatchHeader._CL_VoterBatchHeaderId, "VoterBatchHeaderId" );
          _VoterBatchHeaderId.EntityName = "ContactBatchHeaderId";; }
        return( _VoterBatchHeaderId ); }}
  /// <summary>
  /// Description is declared with a length of 255.
  /// </summary>
  [ColumnDescriptor()]
  public ExtCore_DescString Description
   { get
      { if( _Description == null )
         { _Description = CreateDescString( TrlCore.TrlCore_SqlTable_VoterBatchHeader._ID_Description, TrlCore.TrlCore_SqlTable_VoterBatchHeader._CL_Description, "Description", 255 ); }
        return( _Description ); }}
  public override void CreateDescriptors()
   { }
  /// <summary>
  /// CreateUserId must match column CL011072 of the table that ExtCore_TableNames.User names.
  /// </summary>
  public override void DefineConstraints()
   { DefineConstraint_Foreign( CreateUserId, ExtCore_TableNames.User, "CL011072" ); }
  /// <summary>
  /// The index starts with CreateUserId, so it suits lookups of the batches one user created.
  /// </summary>
  public override void DefineIndexes()
   { DefineIndex( CreateUserId, VoterBatchHeaderId ); // PK is last units
     }
  #region Custom C# Code
  #endregion Custom C# Code
  #region Persistence
  /// <summary>
  /// The field flags include the protected descriptor fields, and GetType() includes members of any
  /// subclass.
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
  /// <summary>
  /// This override is empty, so no table references are registered for the header.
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
  /// TB048892 and 48892 are the values that the detail table's foreign key names.
  /// </summary>
  public override void SetTableInfo()
   { TableName = "TB048892";
    TableId = 48892;
    ViewName = "viewContactBatchHeader";
    DisplayName = "Contact Batch Header";
    SymbolicName = "ContactBatchHeader";
    EntityClassName = "ContactBatchHeaderEntity";
    TriggersSupplied = true;
    SqlInitialize(); }
   }
 }
