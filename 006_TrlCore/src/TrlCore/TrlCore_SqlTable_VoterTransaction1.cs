/*
 * Maps one database table of transaction rows, each tied by VoterId and an optional
 * VoterIdSecondary to rows of the voter table, plus four each of user-defined bool, date, decimal,
 * integer and string columns. Every column has a numeric id constant and a matching alias, and its
 * descriptor object is built lazily by a getter the first time any code reads it. Because of that,
 * DefineConstraints, DefineIndexes and the query helpers create descriptors as a side effect.
 * SetTableInfo fills in names and registration, then calls SqlInitialize. The two join methods
 * each attach one voter table once per instance, and JoinSearchTables chains them with address
 * joins for searching.
 */
using System;
using System.Reflection;
using System.Data.SqlClient;
using ExtCore;

namespace TrlCore
  {
  #region SQLTable

  /// <summary>
  /// Each object builds its own column descriptors in the protected fields below, while _StaticData
  /// is one object shared by every instance of this class.
  /// </summary>
  [SqlTable]
  [AutoUpdate]
  public class TrlCore_SqlTable_VoterTransaction1 : TrlCore_SqlTable
    {
    /// <summary>
    /// Set by Join_Voter_Primary and null until then; once it is non-null, a second call throws,
    /// and JoinSearchTables uses it right after the join.
    /// </summary>
    public TrlCore_SqlTable_Voter sqlvoterPrimary = null;
    /// <summary>
    /// Set by Join_Voter_Secondary and null until then; once it is non-null, a second call throws,
    /// and JoinSearchTables uses it right after the join.
    /// </summary>
    public TrlCore_SqlTable_Voter sqlvoterSecondary = null;

    #region Id bases

    /// <summary>
    /// Each alias constant below is "CL" followed by the id padded to six digits, e.g. 50407
    /// becomes "CL050407", so an id and its alias must be changed together; the 24 ids run from
    /// 50405 to 50428, just above TableId 50404.
    /// </summary>
    public const int _ID_TransactionDate = 50407;
    public const int _ID_UserBool1 = 50409;
    public const int _ID_UserBool2 = 50410;
    public const int _ID_UserBool3 = 50411;
    public const int _ID_UserBool4 = 50412;
    public const int _ID_UserDate1 = 50413;
    public const int _ID_UserDate2 = 50414;
    public const int _ID_UserDate3 = 50415;
    public const int _ID_UserDate4 = 50416;
    public const int _ID_UserDecimal1 = 50417;
    public const int _ID_UserDecimal2 = 50418;
    public const int _ID_UserDecimal3 = 50419;
    public const int _ID_UserDecimal4 = 50420;
    public const int _ID_UserInteger1 = 50421;
    public const int _ID_UserInteger2 = 50422;
    public const int _ID_UserInteger3 = 50423;
    public const int _ID_UserInteger4 = 50424;
    public const int _ID_UserString1 = 50425;
    public const int _ID_UserString2 = 50426;
    public const int _ID_UserString3 = 50427;
    public const int _ID_UserString4 = 50428;
    public const int _ID_VoterId = 50406;
    public const int _ID_VoterIdSecondary = 50408;
    public const int _ID_VoterTransactionId = 50405;

    #endregion

    #region Column Aliases

    /// <summary>
    /// Each alias is passed, together with its id and a plain name, to the descriptor factory in
    /// the matching getter.
    /// </summary>
    public const string _CL_TransactionDate = "CL050407";
    public const string _CL_UserBool1 = "CL050409";
    public const string _CL_UserBool2 = "CL050410";
    public const string _CL_UserBool3 = "CL050411";
    public const string _CL_UserBool4 = "CL050412";
    public const string _CL_UserDate1 = "CL050413";
    public const string _CL_UserDate2 = "CL050414";
    public const string _CL_UserDate3 = "CL050415";
    public const string _CL_UserDate4 = "CL050416";
    public const string _CL_UserDecimal1 = "CL050417";
    public const string _CL_UserDecimal2 = "CL050418";
    public const string _CL_UserDecimal3 = "CL050419";
    public const string _CL_UserDecimal4 = "CL050420";
    public const string _CL_UserInteger1 = "CL050421";
    public const string _CL_UserInteger2 = "CL050422";
    public const string _CL_UserInteger3 = "CL050423";
    public const string _CL_UserInteger4 = "CL050424";
    public const string _CL_UserString1 = "CL050425";
    public const string _CL_UserString2 = "CL050426";
    public const string _CL_UserString3 = "CL050427";
    public const string _CL_UserString4 = "CL050428";
    public const string _CL_VoterId = "CL050406";
    public const string _CL_VoterIdSecondary = "CL050408";
    public const string _CL_VoterTransactionId = "CL050405";

    #endregion

    #region *** Public - Accessors ***


 // Table level properites/accessors        
    public override ExtCore.ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
    /// <summary>
    /// Hides the inherited member with one typed as TrlCore_Context that returns the same base
    /// value, so SetTableInfo can read context.global.VoterTitle.
    /// </summary>
    new public TrlCore_Context context { get { return base.context; } }

    #endregion

    #region Db instance column properties

    /// <summary>
    /// Static, so one instance backs StaticData for every object of this class, unlike the column
    /// descriptor fields, which each object builds for itself.
    /// </summary>
    private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData =
         new ExtCore.ExtCore_SqlTableStaticData();
    /// <summary>
    /// Backing fields for the column getters; null means the descriptor has not been built yet for
    /// this object.
    /// </summary>
    protected ExtCore_DescBool _UserBool1 = null;
    protected ExtCore_DescBool _UserBool2 = null;
    protected ExtCore_DescBool _UserBool3 = null;
    protected ExtCore_DescBool _UserBool4 = null;
    protected ExtCore_DescDateTime _TransactionDate = null;
    protected ExtCore_DescDateTime _UserDate1 = null;
    protected ExtCore_DescDateTime _UserDate2 = null;
    protected ExtCore_DescDateTime _UserDate3 = null;
    protected ExtCore_DescDateTime _UserDate4 = null;
    protected ExtCore_DescDecimal _UserDecimal1 = null;
    protected ExtCore_DescDecimal _UserDecimal2 = null;
    protected ExtCore_DescDecimal _UserDecimal3 = null;
    protected ExtCore_DescDecimal _UserDecimal4 = null;
    protected ExtCore_DescInteger _UserInteger1 = null;
    protected ExtCore_DescInteger _UserInteger2 = null;
    protected ExtCore_DescInteger _UserInteger3 = null;
    protected ExtCore_DescInteger _UserInteger4 = null;
    protected ExtCore_DescInteger _VoterId = null;
    protected ExtCore_DescInteger _VoterIdSecondary = null;
    protected ExtCore_DescInteger _VoterTransactionId = null;
    protected ExtCore_DescString _UserString1 = null;
    protected ExtCore_DescString _UserString2 = null;
    protected ExtCore_DescString _UserString3 = null;
    protected ExtCore_DescString _UserString4 = null;


    
    [ColumnDescriptor]
    public ExtCore_DescBool UserBool1
      {
      get
        {
        // Built on first read and cached, so repeated reads return the same descriptor object.
        if (_UserBool1 == null) _UserBool1 = CreateDescBool(_ID_UserBool1, _CL_UserBool1, "UserBool1", true);
        return _UserBool1;
        }
      }



    [ColumnDescriptor]
    public ExtCore_DescBool UserBool2
      {
      get
        {
        if (_UserBool2 == null) _UserBool2 = CreateDescBool(_ID_UserBool2, _CL_UserBool2, "UserBool2", true);
        return _UserBool2;
        }
      }



    [ColumnDescriptor]
    public ExtCore_DescBool UserBool3
      {
      get
        {
        if (_UserBool3 == null) _UserBool3 = CreateDescBool(_ID_UserBool3, _CL_UserBool3, "UserBool3", true);
        return _UserBool3;
        }
      }



    [ColumnDescriptor]
    public ExtCore_DescBool UserBool4
      {
      get
        {
        if (_UserBool4 == null) _UserBool4 = CreateDescBool(_ID_UserBool4, _CL_UserBool4, "UserBool4", true);
        return _UserBool4;
        }
      }



    [ColumnDescriptor]
    public ExtCore_DescDateTime TransactionDate
      {
      get
        {
        if (_TransactionDate == null) _TransactionDate = CreateDescDateTime(_ID_TransactionDate, _CL_TransactionDate, "TransactionDate");
        return _TransactionDate;
        }
      }



    [ColumnDescriptor]
    public ExtCore_DescDateTime UserDate1
      {
      get
        {
        if (_UserDate1 == null) _UserDate1 = CreateDescDateTime(_ID_UserDate1, _CL_UserDate1, "UserDate1");
        return _UserDate1;
        }
      }



    [ColumnDescriptor]
    public ExtCore_DescDateTime UserDate2
      {
      get
        {
        if (_UserDate2 == null) _UserDate2 = CreateDescDateTime(_ID_UserDate2, _CL_UserDate2, "UserDate2");
        return _UserDate2;
        }
      }



    [ColumnDescriptor]
    public ExtCore_DescDateTime UserDate3
      {
      get
        {
        if (_UserDate3 == null) _UserDate3 = CreateDescDateTime(_ID_UserDate3, _CL_UserDate3, "UserDate3");
        return _UserDate3;
        }
      }



    [ColumnDescriptor]
    public ExtCore_DescDateTime UserDate4
      {
      get
        {
        if (_UserDate4 == null) _UserDate4 = CreateDescDateTime(_ID_UserDate4, _CL_UserDate4, "UserDate4");
        return _UserDate4;
        }
      }



    [ColumnDescriptor]
    public ExtCore_DescDecimal UserDecimal1
      {
      get
        {
        if (_UserDecimal1 == null) _UserDecimal1 = CreateDescDecimal(_ID_UserDecimal1, _CL_UserDecimal1, "UserDecimal1", 2, true);
        return _UserDecimal1;
        }
      }



    [ColumnDescriptor]
    public ExtCore_DescDecimal UserDecimal2
      {
      get
        {
        if (_UserDecimal2 == null) _UserDecimal2 = CreateDescDecimal(_ID_UserDecimal2, _CL_UserDecimal2, "UserDecimal2", 2, true);
        return _UserDecimal2;
        }
      }



    [ColumnDescriptor]
    public ExtCore_DescDecimal UserDecimal3
      {
      get
        {
        if (_UserDecimal3 == null) _UserDecimal3 = CreateDescDecimal(_ID_UserDecimal3, _CL_UserDecimal3, "UserDecimal3", 2, true);
        return _UserDecimal3;
        }
      }



    [ColumnDescriptor]
    public ExtCore_DescDecimal UserDecimal4
      {
      get
        {
        if (_UserDecimal4 == null) _UserDecimal4 = CreateDescDecimal(_ID_UserDecimal4, _CL_UserDecimal4, "UserDecimal4", 2, true);
        return _UserDecimal4;
        }
      }



    [ColumnDescriptor]
    public ExtCore_DescInteger UserInteger1
      {
      get
        {
        if (_UserInteger1 == null) _UserInteger1 = CreateDescInteger(_ID_UserInteger1, _CL_UserInteger1, "UserInteger1", true);
        return _UserInteger1;
        }
      }



    [ColumnDescriptor]
    public ExtCore_DescInteger UserInteger2
      {
      get
        {
        if (_UserInteger2 == null) _UserInteger2 = CreateDescInteger(_ID_UserInteger2, _CL_UserInteger2, "UserInteger2", true);
        return _UserInteger2;
        }
      }



    [ColumnDescriptor]
    public ExtCore_DescInteger UserInteger3
      {
      get
        {
        if (_UserInteger3 == null) _UserInteger3 = CreateDescInteger(_ID_UserInteger3, _CL_UserInteger3, "UserInteger3", true);
        return _UserInteger3;
        }
      }



    [ColumnDescriptor]
    public ExtCore_DescInteger UserInteger4
      {
      get
        {
        if (_UserInteger4 == null) _UserInteger4 = CreateDescInteger(_ID_UserInteger4, _CL_UserInteger4, "UserInteger4", true);
        return _UserInteger4;
        }
      }



    [ColumnDescriptor]
    public ExtCore_DescInteger VoterId
      {
      get
        {
        // Built without the trailing true that the UserInteger getters pass; this is the column
        // that DeleteRowsForVoter_Batch and SelectRowsForVoter filter on.
        if (_VoterId == null) _VoterId = CreateDescInteger(_ID_VoterId, _CL_VoterId, "VoterId");
        return _VoterId;
        }
      }



    [ColumnDescriptor]
    public ExtCore_DescInteger VoterIdSecondary
      {
      get
        {
        // Only this column sets NullAllowed, and it does so inside the same null check right after
        // creation, so the flag is set once and before any caller sees the descriptor.
        if (_VoterIdSecondary == null)
          {
          _VoterIdSecondary = CreateDescInteger(_ID_VoterIdSecondary, _CL_VoterIdSecondary, "VoterIdSecondary");
          _VoterIdSecondary.NullAllowed = true;
          }
        return _VoterIdSecondary;
        }
      }



    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger VoterTransactionId
      {
      get
        {
        // The table's one identity key, built by CreateDescInteger_Identity instead of
        // CreateDescInteger.
        if (_VoterTransactionId == null) _VoterTransactionId = CreateDescInteger_Identity(_ID_VoterTransactionId, _CL_VoterTransactionId, "VoterTransactionId");
        return _VoterTransactionId;
        }
      }



    [ColumnDescriptor]
    public ExtCore_DescString UserString1
      {
      get
        {
        if (_UserString1 == null) _UserString1 = CreateDescString(_ID_UserString1, _CL_UserString1, "UserString1", Int32.MaxValue, true);
        return _UserString1;
        }
      }



    [ColumnDescriptor]
    public ExtCore_DescString UserString2
      {
      get
        {
        if (_UserString2 == null) _UserString2 = CreateDescString(_ID_UserString2, _CL_UserString2, "UserString2", Int32.MaxValue, true);
        return _UserString2;
        }
      }



    [ColumnDescriptor]
    public ExtCore_DescString UserString3
      {
      get
        {
        if (_UserString3 == null) _UserString3 = CreateDescString(_ID_UserString3, _CL_UserString3, "UserString3", Int32.MaxValue, true);
        return _UserString3;
        }
      }



    [ColumnDescriptor]
    public ExtCore_DescString UserString4
      {
      get
        {
        if (_UserString4 == null) _UserString4 = CreateDescString(_ID_UserString4, _CL_UserString4, "UserString4", Int32.MaxValue, true);
        return _UserString4;
        }
      }

    #endregion

    #region *** Constructors ***

    /// <summary>
    /// Each constructor forwards its arguments unchanged to the base class and adds no setup of its
    /// own.
    /// </summary>
    public TrlCore_SqlTable_VoterTransaction1(TrlCore_Context context) : base(context)
      {
      }


    public TrlCore_SqlTable_VoterTransaction1(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
      {
      }


    public TrlCore_SqlTable_VoterTransaction1(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
      : base(context, sqldatabase)
      {
      }


    public TrlCore_SqlTable_VoterTransaction1(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
      : base(context, sqldatabase, flgSelect)
      {
      }


    #endregion

    #region *** Public - Miscellaneous support methods ***

    /// <summary>
    /// Left empty; each descriptor here is created by its own getter on first read.
    /// </summary>
    public override void CreateDescriptors()
      {
      }


    public override void DefineConstraints()
      {
      // Reading VoterId and VoterIdSecondary here builds their descriptors if needed; both
      // references point at the same target table and column.
      base.DefineConstraint_Foreign(VoterId, "TB005498", "CL005500");
      base.DefineConstraint_Foreign(VoterIdSecondary, "TB005498", "CL005500");
      }


    public override void DefineIndexes()
      {
      // Only VoterIdSecondary, the one column marked NullAllowed, gets this index.
      DefineIndex_FilteredOnNonNull(VoterIdSecondary);
      }


    /// <summary>
    /// Builds a batch delete of the rows whose VoterId equals the given parameter and returns the
    /// string from SqlDelete_Batch; the Where call must come first so the condition is part of the
    /// statement.
    /// </summary>
    public string DeleteRowsForVoter_Batch(ExtCore_SqlParm sqlparmVoterId)
      {
      Where(VoterId, "=", sqlparmVoterId);
      return SqlDelete_Batch();
      }


    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
      {
      // GetType() uses the runtime type, so a subclass's members are included. Fields include
      // non-public instance ones such as the protected descriptor backing fields and the two
      // sqlvoter fields. Static and const members such as _StaticData and the _ID_ constants are
      // left out because BindingFlags.Static is not given.
      return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic));
      }


    /// <summary>
    /// Uses the same filter as DeleteRowsForVoter_Batch, but builds a select with SetSqlSelect and
    /// returns what that call left in strSql.
    /// </summary>
    public string SelectRowsForVoter(ExtCore_SqlParm sqlparmVoterId)
      {
      Where(VoterId, "=", sqlparmVoterId);
      SetSqlSelect();
      return strSql;
      }


    public override void SetTableInfo()
      {
      // TableName and TableId follow the same pattern as the columns: 50404 gives "TB050404".
      TableName = "TB050404";
      TableId = 50404;
      ViewName = "viewContactTransaction1";
      SymbolicName = "ContactTransaction1";
      // Built from the context at call time, e.g. a VoterTitle of "Member" gives "Member
      // Transaction 1".
      DisplayName = context.global.VoterTitle + " Transaction 1";
      TriggersSupplied = true;
      // Set together with the single RegisterDatabase call that follows, which names
      // "TestingDatabase".
      RegisteredDatabasesOnly = true;
      RegisterDatabase("TestingDatabase");
      // Called last, after every table property above has been assigned.
      SqlInitialize();
      }

    #region - Joins -

    [AutoUpdate]
    [JoinTableNameAs("Voter_Primary")]
    [JoinInner]
    [JoinIdentity("VoterTransaction1_Voter_Primary")]
    [JoinTableReference("sqlvoterPrimary")]
    [JoinLinkage("VoterId", "ContactId")]
    public TrlCore_SqlTable_Voter Join_Voter_Primary()
      {
      // Each join can be made only once per instance; a second call throws, including one made
      // through JoinSearchTables after a manual join.
      if (sqlvoterPrimary != null) throw new ExtCore_Exception("redundant join request");
      sqlvoterPrimary = new TrlCore_SqlTable_Voter(context);
      sqlvoterPrimary.TableNameAs = "TB008485";
      // Appends a suffix so the primary and secondary voter tables, which start from the same
      // DisplayName, can be told apart.
      sqlvoterPrimary.DisplayName += " (Primary)";
      // Links this table's VoterId to the joined table's ContactId, matching the JoinLinkage
      // attribute; the joined table is returned so callers can add further joins to it.
      Join(50430, sqlvoterPrimary, VoterId, sqlvoterPrimary.ContactId);
      return sqlvoterPrimary;
      }


    [AutoUpdate]
    [JoinTableNameAs("Voter_Secondary")]
    [JoinInner]
    [JoinIdentity("VoterTransaction1_Voter_Secondary")]
    [JoinTableReference("sqlvoterSecondary")]
    [JoinLinkage("VoterIdSecondary", "ContactId")]
    public TrlCore_SqlTable_Voter Join_Voter_Secondary()
      {
      if (sqlvoterSecondary != null) throw new ExtCore_Exception("redundant join request");
      sqlvoterSecondary = new TrlCore_SqlTable_Voter(context);
      sqlvoterSecondary.TableNameAs = "TB008488";
      sqlvoterSecondary.DisplayName += " (Secondary)";
      // Works like the primary join, but is keyed on VoterIdSecondary and uses its own join number
      // and alias.
      Join(50431, sqlvoterSecondary, VoterIdSecondary, sqlvoterSecondary.ContactId);
      return sqlvoterSecondary;
      }

        
    /// <summary>
    /// Sub-tables that have business purposes that are contextual to this table are defined here.
    /// </summary>
    public override void JoinSearchTables()
      {
      // Order matters: each voter join must run before its address joins, since those are called
      // on the sqlvoter field the join sets. Calling this method twice, or after either join was
      // already made, throws.
      Join_Voter_Primary();
      sqlvoterPrimary.JoinOuter_HomeAddress("TB046816");
      sqlvoterPrimary.JoinOuter_WorkAddress("TB046819");
      Join_Voter_Secondary();
      // The secondary voter's address joins use aliases distinct from the primary's.
      sqlvoterSecondary.JoinOuter_HomeAddress("TB046796");
      sqlvoterSecondary.JoinOuter_WorkAddress("TB046799");
      }

    #endregion

    #endregion
    }
      
      #endregion














  }
