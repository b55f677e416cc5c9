/*
 * Maps the poll-answer table onto the ExtCore SQL layer. Each column is a descriptor built on
 * first access from a numeric ID, a column code and a name, and later reads return that same
 * object. SetTableInfo names the table and view before calling SqlInitialize, and
 * DefineConstraints links PollId, QuestionId and BranchtoQuestionId to other tables. Both Load
 * methods filter, sort by AnswerOrder and load through the caller's connection. FindAnswer then
 * walks the loaded rows with GetData. Table metadata sits in one static object that every instance
 * of the class shares.
 */
namespace TrlCore
{
  using System.Reflection;
  using System.Runtime.CompilerServices;

  using ExtCore;

  [AutoUpdate]
  [SqlTable]
  public class TrlCore_SqlTable_PollAnswer : TrlCore_SqlTable
  {
    /// <summary>
    /// Stays null until the BranchingAnswer getter first runs; every column in this class follows
    /// the same backing-field pattern.
    /// </summary>
    protected ExtCore_DescBool _BranchingAnswer;
    [ColumnDescriptor]
    public ExtCore_DescBool BranchingAnswer
    {
      get
      {
        if (_BranchingAnswer == null) _BranchingAnswer = CreateDescBool(_ID_BranchingAnswer,
          _CL_BranchingAnswer, "BranchingAnswer");

        return(_BranchingAnswer);
      }
    }
    /// <summary>
    /// These public constants let other code name this column by ID or code, just as
    /// DefineConstraints below uses the question table's _CL_QuestionId.
    /// </summary>
    public const int _ID_BranchingAnswer = 42145;
    public const string _CL_BranchingAnswer = "CL042145";

    protected ExtCore_DescBool _ConcludeSurvey;
    [ColumnDescriptor]
    public ExtCore_DescBool ConcludeSurvey
    {
      get
      {
        if (_ConcludeSurvey == null) _ConcludeSurvey = CreateDescBool(_ID_ConcludeSurvey,
          _CL_ConcludeSurvey, "ConcludeSurvey");

        return(_ConcludeSurvey);
      }
    }
    public const int _ID_ConcludeSurvey = 42144;
    public const string _CL_ConcludeSurvey = "CL042144";

    /// <summary>
    /// The identity key, the only column built with CreateDescInteger_Identity; the unique
    /// constraint pairs it with AnswerOrder.
    /// </summary>
    protected ExtCore_DescInteger _AnswerId;
    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger AnswerId
    {
      get
      {
        if (_AnswerId == null) _AnswerId = CreateDescInteger_Identity(_ID_AnswerId,
          _CL_AnswerId, "AnswerId");

        return(_AnswerId);
      }
    }
    public const int _ID_AnswerId = 42135;
    public const string _CL_AnswerId = "CL042135";

    protected ExtCore_DescInteger _AnswerOrder;
    [ColumnDescriptor]
    public ExtCore_DescInteger AnswerOrder
    {
      get
      {
        if (_AnswerOrder == null) _AnswerOrder = CreateDescInteger(_ID_AnswerOrder,
          _CL_AnswerOrder, "AnswerOrder");

        return(_AnswerOrder);
      }
    }
    public const int _ID_AnswerOrder = 42148;
    public const string _CL_AnswerOrder = "CL042148";

    protected ExtCore_DescInteger _AnswerTypeId;
    [ColumnDescriptor]
    public ExtCore_DescInteger AnswerTypeId
    {
      get
      {
        if (_AnswerTypeId == null) _AnswerTypeId = CreateDescInteger(_ID_AnswerTypeId,
          _CL_AnswerTypeId, "AnswerTypeId");

        return(_AnswerTypeId);
      }
    }
    public const int _ID_AnswerTypeId = 42155;
    public const string _CL_AnswerTypeId = "CL042155";

    protected ExtCore_DescInteger _BranchtoQuestionId;
    [ColumnDescriptor]
    public ExtCore_DescInteger BranchtoQuestionId
    {
      get
      {
        // Only this integer column is set to accept null. The setting is made inside the creation
        // block, so it is applied once per instance.
        if (_BranchtoQuestionId == null) 
        {
          _BranchtoQuestionId = CreateDescInteger(_ID_BranchtoQuestionId,
            _CL_BranchtoQuestionId, "BranchtoQuestionId");
          _BranchtoQuestionId.NullAllowed = true;
        }  // if

        return(_BranchtoQuestionId);
      }
    }
    public const int _ID_BranchtoQuestionId = 42149;
    public const string _CL_BranchtoQuestionId = "CL042149";

    protected ExtCore_DescInteger _ChosenCount;
    [ColumnDescriptor]
    public ExtCore_DescInteger ChosenCount
    {
      get
      {
        if (_ChosenCount == null) _ChosenCount = CreateDescInteger(_ID_ChosenCount,
          _CL_ChosenCount, "ChosenCount");

        return(_ChosenCount);
      }
    }
    public const int _ID_ChosenCount = 42147;
    public const string _CL_ChosenCount = "CL042147";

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
    public const int _ID_PollId = 42156;
    public const string _CL_PollId = "CL042156";

    protected ExtCore_DescInteger _QuestionId;
    [ColumnDescriptor]
    public ExtCore_DescInteger QuestionId
    {
      get
      {
        if (_QuestionId == null) _QuestionId = CreateDescInteger(_ID_QuestionId,
          _CL_QuestionId, "QuestionId");

        return(_QuestionId);
      }
    }
    public const int _ID_QuestionId = 42150;
    public const string _CL_QuestionId = "CL042150";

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
          // Size is set to 2 only for TableSection, once, right after the descriptor is created.
          _TableSection.Size = 2;
        }  // if

        return(_TableSection);
      }
    }
    public const int _ID_TableSection = 42136;
    public const string _CL_TableSection = "CL042136";

    protected ExtCore_DescString _Answer;
    [ColumnDescriptor]
    public ExtCore_DescString Answer
    {
      get
      {
        // Created with length 64000 and the flags true and false, the same arguments the question
        // table uses for Question and Memo.
        if (_Answer == null) _Answer = CreateDescString(_ID_Answer,
          _CL_Answer, "Answer", 64000, true, false);

        return(_Answer);
      }
    }
    public const int _ID_Answer = 42154;
    public const string _CL_Answer = "CL042154";

    /// <summary>
    /// Each constructor only forwards to the base; flgSelect and sqldatabase are passed through
    /// unchanged.
    /// </summary>
    public TrlCore_SqlTable_PollAnswer(TrlCore_Context context) : base(context) { }
    public TrlCore_SqlTable_PollAnswer(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
    public TrlCore_SqlTable_PollAnswer(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
    public TrlCore_SqlTable_PollAnswer(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

    /// <summary>
    /// Correct and CreateDescriptors are empty, because the descriptors are created lazily by the
    /// getters above.
    /// </summary>
    public override void Correct(ExtCore_SqlConn sqlconn) { }

    public override void CreateDescriptors() { }

    public override void DefineConstraints()
    {
      DefineConstraint_Foreign(PollId, "TB042037", "CL041977");
      // QuestionId and BranchtoQuestionId both reference TB042041, the table name PollQuestion's
      // SetTableInfo sets, so a branch target points at a row in the question table.
      DefineConstraint_Foreign(QuestionId, "TB042041", TrlCore_SqlTable_PollQuestion._CL_QuestionId);
      DefineConstraint_Foreign(BranchtoQuestionId, "TB042041", TrlCore_SqlTable_PollQuestion._CL_QuestionId);
      // The unique pair covers AnswerId and AnswerOrder together.
      DefineConstraint_Unique(AnswerId, AnswerOrder);
    }  // DefineConstraints

    /// <summary>
    /// Linear scan over the loaded rows, calling GetData on each in turn. On a match it returns
    /// right after that row's GetData. With no match the last row's data stays loaded and nothing
    /// signals the miss. An empty table loads nothing.
    /// </summary>
    public void FindAnswer(int intAnswerID)
    {
      for (int i = 0; i < dtable.Rows.Count; ++i)
      {
        GetData(i); // load the data

        if (AnswerId.Data == intAnswerID) return;
      }  // for
    } // FindAnswer

    /// <summary>
    /// Returns the public properties plus all instance fields, public and non-public, so the
    /// protected backing fields such as _AnswerId are included.
    /// </summary>
    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
    {
      return (GetType().GetProperties(),
             GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
    }

    public void LoadRowsForPoll(ExtCore_SqlConn sqlconn, int intId)
    {
      // AltWhere takes the literal id here, whereas PollQuestion.SelectRowsForPoll passes a
      // parameter object to Where.
      AltWhere(PollId, "=", intId);
      SetOrder(AnswerOrder);
      SqlLoad(sqlconn);
    } // LoadRowsForPoll

    /// <summary>
    /// Same filter-then-order steps as LoadRowsForPoll but on QuestionId; SqlLoad gets an extra
    /// true argument here that the poll variant omits.
    /// </summary>
    public void LoadRowsForQuestion(ExtCore_SqlConn sqlconn, int intId)
    {
      AltWhere(QuestionId, "=", intId);
      SetOrder(AnswerOrder);
      SqlLoad(sqlconn, true);
    } // LoadRowsForQuestion

    [AutoUpdate]
    public override void RegisterTableReferences()
    {
    } // RegisterTableReferences

    /// <summary>
    /// Static and readonly, so every PollAnswer instance returns the same StaticData object.
    /// </summary>
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
    public override ExtCore_SqlTableStaticData StaticData
    {
      get { return(_StaticData); }
    }

    public override void SetTableInfo()
    {
      // All naming properties are assigned before SqlInitialize, which comes last in this method.
      TableName = "TB042157";
      TableId = 42157;
      ViewName = "viewPollAnswer";
      DisplayName = "Poll Answer";
      SymbolicName = "PollAnswer";
      TriggersSupplied = true;

      SqlInitialize();
    } // SetTableInfo

    /// <summary>
    /// Hides the base context with a cast to TrlCore_Context, so Join_Poll and DeleteChildren can
    /// pass it to other table constructors.
    /// </summary>
    public new TrlCore_Context context
    {
      get { return((TrlCore_Context)base.context); }
    }
  } // class
}
