/*
 * Maps the table that links a voter, by VoterId, to a user, by UserId, with VoterUserId as its
 * identity key. Each column descriptor is built lazily on first read, so DefineConstraints and the
 * query helpers create the descriptors they use. SetTableInfo sets the names and flags, then calls
 * SqlInitialize.
 */
using System.Reflection;
using System.Data.SqlClient;
using ExtCore;

namespace TrlCore
  {
  #region SQLTable

  [SqlTable]
  [AutoUpdate]
  public class TrlCore_SqlTable_VoterUser : TrlCore_SqlTable
    {
    #region - Id bases -

    /// <summary>
    /// Ids 46110 to 46112 sit just above TableId 46109, and each alias is "CL" plus the id padded
    /// to six digits, e.g. 46112 gives "CL046112".
    /// </summary>
    public const int _ID_UserId = 46110;
    public const int _ID_VoterId = 46112;
    public const int _ID_VoterUserId = 46111;

    #endregion

    #region - Column Aliases -

    public const string _CL_UserId = "CL046110";
    public const string _CL_VoterId = "CL046112";
    public const string _CL_VoterUserId = "CL046111";

    #endregion


    #region *** Public - Accessors ***


 // Table level properites/accessors        
    public override ExtCore.ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
    new public TrlCore_Context context { get { return base.context; } }

    #endregion

    #region - Db instance column properties -

    /// <summary>
    /// One static object shared by every instance of this class.
    /// </summary>
    private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData =
         new ExtCore.ExtCore_SqlTableStaticData();
    protected ExtCore_DescInteger _UserId = null;
    protected ExtCore_DescInteger _VoterId = null;
    protected ExtCore_DescInteger _VoterUserId = null;


    
    [ColumnDescriptor]
    public ExtCore_DescInteger UserId
      {
      get
        {
        if (_UserId == null) _UserId = CreateDescInteger(_ID_UserId, _CL_UserId, "UserId");
        return _UserId;
        }
      }



    [ColumnDescriptor]
    public ExtCore_DescInteger VoterId
      {
      get
        {
        if (_VoterId == null) _VoterId = CreateDescInteger(_ID_VoterId, _CL_VoterId, "VoterId");
        return _VoterId;
        }
      }



    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger VoterUserId
      {
      get
        {
        // The identity key, created by CreateDescInteger_Identity, while the two link columns use
        // CreateDescInteger.
        if (_VoterUserId == null) _VoterUserId = CreateDescInteger_Identity(_ID_VoterUserId, _CL_VoterUserId, "VoterUserId");
        return _VoterUserId;
        }
      }

    #endregion

    #region *** CONSTRUCTORS ***

    public TrlCore_SqlTable_VoterUser(TrlCore_Context context) : base(context)
      {
      }


    public TrlCore_SqlTable_VoterUser(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
      {
      }


    public TrlCore_SqlTable_VoterUser(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
      : base(context, sqldatabase)
      {
      }


    public TrlCore_SqlTable_VoterUser(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
      : base(context, sqldatabase, flgSelect)
      {
      }
    #endregion

    #region *** Public - Miscellaneous support methods ***

    public override void CreateDescriptors()
      {
      }

    
    public override void DefineConstraints()
      {
      base.DefineConstraint_Foreign(VoterId, "TB005498", "CL005500");
      // UserId points at the user table through ExtCore_TableNames.User rather than a literal
      // name, while VoterId references the same target as the voter transaction table.
      base.DefineConstraint_Foreign(UserId, ExtCore_TableNames.User, "CL011072");
      }


    /// <summary>
    /// There is one delete helper per link column; each adds an equality filter on its column and
    /// then returns the batch delete string, so rows can be cleared from either side of the link.
    /// </summary>
    public string DeleteRowsForUser_Batch(ExtCore_SqlParm sqlparmUserId)
      {
      Where(UserId, "=", sqlparmUserId);
      return SqlDelete_Batch();
      }


    public string DeleteRowsForVoter_Batch(ExtCore_SqlParm sqlparmVoterId)
      {
      Where(VoterId, "=", sqlparmVoterId);
      return SqlDelete_Batch();
      }


    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
      {
      return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic));
      }


    /// <summary>
    /// Empty override, so this table registers no table references of its own.
    /// </summary>
    [AutoUpdate]
    public override void RegisterTableReferences()
      {
      }


    /// <summary>
    /// Only the voter side has a select helper; it filters on VoterId, then SetSqlSelect leaves the
    /// text in strSql.
    /// </summary>
    public string SelectRowsForVoter(ExtCore_SqlParm sqlparmVoterId)
      {
      Where(VoterId, "=", sqlparmVoterId);
      SetSqlSelect();
      return strSql;
      }


    public override void SetTableInfo()
      {
      TableName = "TB046109";
      TableId = 46109;
      ViewName = "viewContactUser";
      SymbolicName = "ContactUser";
      DisplayName = context.global.VoterTitle + " User";
      TriggersSupplied = true;
      // SkipExport is set here, and unlike the voter transaction table, no database is registered
      // before SqlInitialize.
      SkipExport = true;
      SqlInitialize();
      }

    #endregion
    }
  }






  #endregion
