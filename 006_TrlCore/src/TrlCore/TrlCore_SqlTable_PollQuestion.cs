/*
 * Maps the poll-question table in the same way: columns are lazily built descriptors, table info
 * is set before SqlInitialize, PollId is tied to the poll table and QuestionId with QuestionOrder
 * is declared unique. Besides loading a poll's questions, it can build a parameterised SELECT
 * without running it. Join_Poll joins the poll table once and keeps the result in sqlpoll.
 * DeleteChildren removes a question's answers through a separate PollAnswer table.
 * FindNextQuestionInOrder relies on rows being loaded in QuestionOrder order, as LoadRowsForPoll
 * does.
 */
namespace TrlCore
{
  using System.Reflection;
  using System.Runtime.CompilerServices;

  using ExtCore;

  [AutoUpdate]
  [SqlTable]
  public class TrlCore_SqlTable_PollQuestion : TrlCore_SqlTable
  {

    protected ExtCore_DescBool _ThankYouLetterSent;
    [ColumnDescriptor]
    public ExtCore_DescBool ThankYouLetterSent
    {
      get
      {
        if (_ThankYouLetterSent == null) _ThankYouLetterSent = CreateDescBool(_ID_ThankYouLetterSent,
          _CL_ThankYouLetterSent, "ThankYouLetterSent");

        return(_ThankYouLetterSent);
      }
    }
    public const int _ID_ThankYouLetterSent = 42074;
    public const string _CL_ThankYouLetterSent = "CL042074";

    protected ExtCore_DescDateTime _QuestionDateEnd;
    [ColumnDescriptor]
    public ExtCore_DescDateTime QuestionDateEnd
    {
      get
      {
        if (_QuestionDateEnd == null) 
        {
          _QuestionDateEnd = CreateDescDateTime(_ID_QuestionDateEnd,
            _CL_QuestionDateEnd, "QuestionDateEnd");
          // EntityName is set to "DateEnd", which differs from the column name "QuestionDateEnd";
          // only the two date columns get an EntityName.
          _QuestionDateEnd.EntityName = "DateEnd";
        }  // if

        return(_QuestionDateEnd);
      }
    }
    public const int _ID_QuestionDateEnd = 42046;
    public const string _CL_QuestionDateEnd = "CL042046";

    protected ExtCore_DescDateTime _QuestionDateStart;
    [ColumnDescriptor]
    public ExtCore_DescDateTime QuestionDateStart
    {
      get
      {
        if (_QuestionDateStart == null) 
        {
          _QuestionDateStart = CreateDescDateTime(_ID_QuestionDateStart,
            _CL_QuestionDateStart, "QuestionDateStart");
          _QuestionDateStart.EntityName = "DateStart";
        }  // if

        return(_QuestionDateStart);
      }
    }
    public const int _ID_QuestionDateStart = 42071;
    public const string _CL_QuestionDateStart = "CL042071";

    protected ExtCore_DescInteger _AnsweredCount;
    [ColumnDescriptor]
    public ExtCore_DescInteger AnsweredCount
    {
      get
      {
        if (_AnsweredCount == null) _AnsweredCount = CreateDescInteger(_ID_AnsweredCount,
          _CL_AnsweredCount, "AnsweredCount");

        return(_AnsweredCount);
      }
    }
    public const int _ID_AnsweredCount = 42062;
    public const string _CL_AnsweredCount = "CL042062";

    protected ExtCore_DescInteger _PollId;
    [ColumnDescriptor]
    public ExtCore_DescInteger PollId
    {
      get
      {
        if (_PollId == null) _PollId = CreateDescInteger(_ID_PollId,
          _CL_PollId, "PollId");

        return(_PollId);
      }
    }
    public const int _ID_PollId = 42075;
    public const string _CL_PollId = "CL042075";

    protected ExtCore_DescInteger _QuestionId;
    /// <summary>
    /// Identity key of this table; PollAnswer's foreign keys point at its column code
    /// _CL_QuestionId.
    /// </summary>
    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger QuestionId
    {
      get
      {
        if (_QuestionId == null) _QuestionId = CreateDescInteger_Identity(_ID_QuestionId,
          _CL_QuestionId, "QuestionId");

        return(_QuestionId);
      }
    }
    public const int _ID_QuestionId = 42070;
    public const string _CL_QuestionId = "CL042070";

    protected ExtCore_DescInteger _QuestionOrder;
    [ColumnDescriptor]
    public ExtCore_DescInteger QuestionOrder
    {
      get
      {
        if (_QuestionOrder == null) _QuestionOrder = CreateDescInteger(_ID_QuestionOrder,
          _CL_QuestionOrder, "QuestionOrder");

        return(_QuestionOrder);
      }
    }
    public const int _ID_QuestionOrder = 42063;
    public const string _CL_QuestionOrder = "CL042063";

    protected ExtCore_DescInteger _QuestionTypeId;
    [ColumnDescriptor]
    public ExtCore_DescInteger QuestionTypeId
    {
      get
      {
        if (_QuestionTypeId == null) _QuestionTypeId = CreateDescInteger(_ID_QuestionTypeId,
          _CL_QuestionTypeId, "QuestionTypeId");

        return(_QuestionTypeId);
      }
    }
    public const int _ID_QuestionTypeId = 42072;
    public const string _CL_QuestionTypeId = "CL042072";

    protected ExtCore_DescInteger _TableSection;
    [ColumnDescriptor]
    public ExtCore_DescInteger TableSection
    {
      get
      {
        if (_TableSection == null) 
        {
          _TableSection = CreateDescInteger(_ID_TableSection,
            _CL_TableSection, "TableSection");
          _TableSection.Size = 2;
        }  // if

        return(_TableSection);
      }
    }
    public const int _ID_TableSection = 42073;
    public const string _CL_TableSection = "CL042073";

    protected ExtCore_DescString _Memo;
    [ColumnDescriptor]
    public ExtCore_DescString Memo
    {
      get
      {
        if (_Memo == null) _Memo = CreateDescString(_ID_Memo,
          _CL_Memo, "Memo", 64000, true, false);

        return(_Memo);
      }
    }
    public const int _ID_Memo = 42042;
    public const string _CL_Memo = "CL042042";

    protected ExtCore_DescString _Question;
    [ColumnDescriptor]
    public ExtCore_DescString Question
    {
      get
      {
        if (_Question == null) _Question = CreateDescString(_ID_Question,
          _CL_Question, "Question", 64000, true, false);

        return(_Question);
      }
    }
    public const int _ID_Question = 42069;
    public const string _CL_Question = "CL042069";

    /// <summary>
    /// Null until Join_Poll fills it; Join_Poll uses the null test to refuse a second join.
    /// </summary>
    public TrlCore_SqlTable_Poll sqlpoll;

    public TrlCore_SqlTable_PollQuestion(TrlCore_Context context) : base(context) { }
    public TrlCore_SqlTable_PollQuestion(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
    public TrlCore_SqlTable_PollQuestion(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
    public TrlCore_SqlTable_PollQuestion(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

    public override void Correct(ExtCore_SqlConn sqlconn) { }

    public override void CreateDescriptors() { }

    public override void DefineConstraints()
    {
      DefineConstraint_Foreign(PollId, "TB042037", "CL041977");
      DefineConstraint_Unique(QuestionId, QuestionOrder);
    }  // DefineConstraints

    /// <summary>
    /// Builds a fresh PollAnswer table on the same context and deletes the rows whose QuestionId
    /// equals the identity passed in. Only the QuestionId filter is applied.
    /// </summary>
    public override void DeleteChildren(ExtCore_SqlConn sqlconn, int intIdentity)
    {
      TrlCore_SqlTable_PollAnswer pollanswer = new TrlCore_SqlTable_PollAnswer(context);
      pollanswer.AltWhere(pollanswer.QuestionId, "=", intIdentity);
      pollanswer.SqlDelete(sqlconn);
    }  // DeleteChildren

    /// <summary>
    /// Compares QuestionOrder, not QuestionId, against the argument and returns the index of the
    /// first loaded row at or past it. Example: orders 1, 3, 5 with argument 2 return 1, and
    /// argument 6 returns -1. An empty table also returns -1. The descriptors hold the data of the
    /// last row read.
    /// </summary>
    public int FindNextQuestionInOrder(int intQuestionID)
    {
      for (int i = 0; i < dtable.Rows.Count; ++i)
      {
        GetData(i); // load the data

        if (QuestionOrder.Data >= intQuestionID) return i;
      }  // for
      return -1;
    } // FindNextQuestionInOrder

    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
    {
      return (GetType().GetProperties(),
             GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
    }

    /// <summary>
    /// The attributes describe the same inner join the body performs: PollId linked to the poll's
    /// PollId, with the joined table kept in sqlpoll.
    /// </summary>
    [AutoUpdate]
    [JoinInner]
    [JoinIdentity("PollQuestion_Poll")]
    [JoinLinkage(nameof(TrlCore_SqlTable_PollQuestion.PollId), nameof(TrlCore_SqlTable_Poll.PollId))]
    [JoinTableReference(nameof(TrlCore_SqlTable_PollQuestion.sqlpoll))]
    public TrlCore_SqlTable_Poll Join_Poll()
    {
      // A second call on the same instance throws instead of adding another join.
      if (sqlpoll != null) throw new ExtCore_Exception("redundant join request");

      sqlpoll = new TrlCore_SqlTable_Poll(context);
      // Creates the joined table with this table's context, then links this PollId to
      // sqlpoll.PollId; 48554 is passed unchanged.
      Join(48554, sqlpoll, PollId, sqlpoll.PollId);
      return sqlpoll;
    } // Join_Poll

    public void LoadRowsForPoll(ExtCore_SqlConn sqlconn, int intPollID)
    {
      AltWhere(PollId, "=", intPollID);
      SetOrder(QuestionOrder);
      SqlLoad(sqlconn);
    } // LoadRowsForPoll

    /// <summary>
    /// Only builds the SQL: Where binds the parameter object, SetSqlSelect fills strSql, and the
    /// text is returned without being run.
    /// </summary>
    public string SelectRowsForPoll(ExtCore_SqlParm sqlparmPollId)
    {
      Where(PollId, "=", sqlparmPollId);
      SetOrder(QuestionOrder);
      SetSqlSelect();
      return(strSql);
    } // SelectRowsForPoll

    public override void SetTableInfo()
    {
      // TB042041 is the same table name PollAnswer's foreign keys reference.
      TableName = "TB042041";
      TableId = 42041;
      ViewName = "viewPollQuestion";
      DisplayName = "Poll Question";
      SymbolicName = "PollQuestion";
      TriggersSupplied = true;

      SqlInitialize();
    } // SetTableInfo

    /// <summary>
    /// One static instance shared by every PollQuestion object.
    /// </summary>
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
    public override ExtCore_SqlTableStaticData StaticData
    {
      get { return(_StaticData); }
    }

    /// <summary>
    /// Hides the base context with a cast, so Join_Poll and DeleteChildren can hand a
    /// TrlCore_Context to other table constructors.
    /// </summary>
    public new TrlCore_Context context
    {
      get { return((TrlCore_Context)base.context); }
    }
  } // class
}
