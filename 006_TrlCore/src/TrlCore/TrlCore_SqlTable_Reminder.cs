/*
 * Maps one reminder record table to typed column descriptors and builds SQL for it: each column
 * property creates its descriptor on first read and caches it, while SetTableInfo,
 * DefineConstraints and DefineIndexes supply the table names, foreign keys and index. Two voter
 * rows link to a reminder through AssignedTo and CreatedBy, and a log row links through
 * SourceRecordId. Each join method may run once per instance and keeps the joined table in a
 * public field. JoinSearchTables chains these joins and then reaches further, from the log's voter
 * to its addresses and household. The select and delete helpers add a condition on AssignedTo and
 * return the generated SQL text.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
  [AutoUpdate]
  [SqlTable]
  public class TrlCore_SqlTable_Reminder : TrlCore_SqlTable
  {
    /// <summary>
    /// Column ids. Each _CL_ constant below is "CL" plus its id padded to six digits, so 44934
    /// gives "CL044934", and the two lists must change together.
    /// </summary>
    public const int _ID_AssignedTo = 44934;
    public const int _ID_Completed = 44927;
    public const int _ID_CreatedBy = 44929;
    public const int _ID_Description = 44928;
    public const int _ID_Misc_Int1 = 44937;
    public const int _ID_Misc_Int2 = 44938;
    public const int _ID_Misc_String = 44939;
    public const int _ID_Priority = 44942;
    public const int _ID_ReminderAction = 44941;
    public const int _ID_ReminderCreateDate = 44940;
    public const int _ID_ReminderDate = 44930;
    public const int _ID_ReminderId = 44926;
    public const int _ID_ReminderMethod = 44931;
    public const int _ID_SourceRecordId = 44936;
    public const int _ID_SourceTbl_OwnerTbl = 44935;
    public const int _ID_Subject = 44932;
    public const string _CL_AssignedTo = "CL044934";
    public const string _CL_Completed = "CL044927";
    public const string _CL_CreatedBy = "CL044929";
    public const string _CL_Description = "CL044928";
    public const string _CL_Misc_Int1 = "CL044937";
    public const string _CL_Misc_Int2 = "CL044938";
    public const string _CL_Misc_String = "CL044939";
    public const string _CL_Priority = "CL044942";
    public const string _CL_ReminderAction = "CL044941";
    public const string _CL_ReminderCreateDate = "CL044940";
    public const string _CL_ReminderDate = "CL044930";
    public const string _CL_ReminderId = "CL044926";
    public const string _CL_ReminderMethod = "CL044931";
    public const string _CL_SourceRecordId = "CL044936";
    public const string _CL_SourceTbl_OwnerTbl = "CL044935";
    public const string _CL_Subject = "CL044932";

    /// <summary>
    /// Descriptor caches, each null until the matching property is first read.
    /// </summary>
    protected ExtCore_DescBool _Completed;
    protected ExtCore_DescDateTime _ReminderCreateDate;
    protected ExtCore_DescDateTime _ReminderDate;
    protected ExtCore_DescInteger _AssignedTo;
    protected ExtCore_DescInteger _CreatedBy;
    protected ExtCore_DescInteger _Misc_Int1;
    protected ExtCore_DescInteger _Misc_Int2;
    protected ExtCore_DescInteger _Priority;
    protected ExtCore_DescInteger _ReminderAction;
    protected ExtCore_DescInteger _ReminderId;
    protected ExtCore_DescInteger _ReminderMethod;
    protected ExtCore_DescInteger _SourceRecordId;
    protected ExtCore_DescInteger _SourceTbl_OwnerTbl;
    protected ExtCore_DescString _Description;
    protected ExtCore_DescString _Misc_String;
    protected ExtCore_DescString _Subject;

    /// <summary>
    /// Set only by the join methods below; null means that join has not been requested on this
    /// instance.
    /// </summary>
    public TrlCore_SqlTable_Log sqllog;
    public TrlCore_SqlTable_Voter sqlvoter_AssignedToUser;
    public TrlCore_SqlTable_Voter sqlvoter_CreatedByUser;

    /// <summary>
    /// Narrows the base context to the TrlCore type, which the joins and the table extension lookup
    /// need.
    /// </summary>
    public TrlCore_Context context => (TrlCore_Context)base.context;

    public override ExtCore_SqlTableStaticData StaticData => _StaticData;

    /// <summary>
    /// Static, so every instance of this table class shares one StaticData object.
    /// </summary>
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

    [ColumnDescriptor]
    public ExtCore_DescBool Completed
    {
      get
      {
        // The descriptor is built once and then reused, so later reads return the same object and
        // its data.
        if (_Completed == null)
        {
          _Completed = CreateDescBool(_ID_Completed, _CL_Completed, "Completed",
                      true);
        }
        return _Completed;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescDateTime ReminderCreateDate
    {
      get
      {
        if (_ReminderCreateDate == null)
        {
          _ReminderCreateDate = CreateDescDateTime(_ID_ReminderCreateDate, _CL_ReminderCreateDate, "ReminderCreateDate"
                      );
          // LargeDateTime is set only when the descriptor is first made; ReminderDate below does
          // the same.
          _ReminderCreateDate.LargeDateTime = true;
        }
        return _ReminderCreateDate;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescDateTime ReminderDate
    {
      get
      {
        if (_ReminderDate == null)
        {
          _ReminderDate = CreateDescDateTime(_ID_ReminderDate, _CL_ReminderDate, "ReminderDate"
                      );
          _ReminderDate.LargeDateTime = true;
        }
        return _ReminderDate;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescInteger AssignedTo
    {
      get
      {
        if (_AssignedTo == null)
        {
          _AssignedTo = CreateDescInteger(_ID_AssignedTo, _CL_AssignedTo, "AssignedTo"
                      );
        }
        return _AssignedTo;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescInteger CreatedBy
    {
      get
      {
        if (_CreatedBy == null)
        {
          _CreatedBy = CreateDescInteger(_ID_CreatedBy, _CL_CreatedBy, "CreatedBy"
                      );
        }
        return _CreatedBy;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescInteger Misc_Int1
    {
      get
      {
        if (_Misc_Int1 == null)
        {
          _Misc_Int1 = CreateDescInteger(_ID_Misc_Int1, _CL_Misc_Int1, "Misc_Int1"
                      );
        }
        return _Misc_Int1;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescInteger Misc_Int2
    {
      get
      {
        if (_Misc_Int2 == null)
        {
          _Misc_Int2 = CreateDescInteger(_ID_Misc_Int2, _CL_Misc_Int2, "Misc_Int2"
                      );
        }
        return _Misc_Int2;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescInteger Priority
    {
      get
      {
        if (_Priority == null)
        {
          _Priority = CreateDescInteger(_ID_Priority, _CL_Priority, "Priority"
                      );
        }
        return _Priority;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescInteger ReminderAction
    {
      get
      {
        if (_ReminderAction == null)
        {
          _ReminderAction = CreateDescInteger(_ID_ReminderAction, _CL_ReminderAction, "ReminderAction"
                      );
        }
        return _ReminderAction;
      }
    }

    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger ReminderId
    {
      get
      {
        if (_ReminderId == null)
        {
          // Built with the identity variant, matching the IdentityKey attribute on this property.
          _ReminderId = CreateDescInteger_Identity(_ID_ReminderId, _CL_ReminderId, "ReminderId"
                      );
        }
        return _ReminderId;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescInteger ReminderMethod
    {
      get
      {
        if (_ReminderMethod == null)
        {
          _ReminderMethod = CreateDescInteger(_ID_ReminderMethod, _CL_ReminderMethod, "ReminderMethod"
                      );
        }
        return _ReminderMethod;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescInteger SourceRecordId
    {
      get
      {
        if (_SourceRecordId == null)
        {
          _SourceRecordId = CreateDescInteger(_ID_SourceRecordId, _CL_SourceRecordId, "SourceRecordId"
                      );
        }
        return _SourceRecordId;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescInteger SourceTbl_OwnerTbl
    {
      get
      {
        if (_SourceTbl_OwnerTbl == null)
        {
          _SourceTbl_OwnerTbl = CreateDescInteger(_ID_SourceTbl_OwnerTbl, _CL_SourceTbl_OwnerTbl, "SourceTbl_OwnerTbl"
                      );
        }
        return _SourceTbl_OwnerTbl;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString Description
    {
      get
      {
        if (_Description == null)
        {
          // Description is given 64000 here, against 255 for Misc_String and 250 for Subject.
          _Description = CreateDescString(_ID_Description, _CL_Description, "Description",
                      64000);
        }
        return _Description;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString Misc_String
    {
      get
      {
        if (_Misc_String == null)
        {
          _Misc_String = CreateDescString(_ID_Misc_String, _CL_Misc_String, "Misc_String",
                      255);
        }
        return _Misc_String;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString Subject
    {
      get
      {
        if (_Subject == null)
        {
          _Subject = CreateDescString(_ID_Subject, _CL_Subject, "Subject", 250);
        }
        return _Subject;
      }
    }

    public TrlCore_SqlTable_Reminder(TrlCore_Context context)
      : base(context)
    {
    }

    public TrlCore_SqlTable_Reminder(TrlCore_Context context, bool flgSelect)
      : base(context, flgSelect)
    {
    }

    public TrlCore_SqlTable_Reminder(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
      : base(context, sqldatabase)
    {
    }

    public TrlCore_SqlTable_Reminder(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
      : base(context, sqldatabase, flgSelect)
    {
    }

    public override void Correct(ExtCore_SqlConn sqlconn)
    {
    }

    /// <summary>
    /// Left empty; the column descriptors are made on demand by the properties above.
    /// </summary>
    public override void CreateDescriptors()
    {
    }

    public override void CreateTableExtension()
    {
      // Skipped once an extension exists; otherwise the global TableExtensions registry is called
      // with this table.
      if (_TableExtension == null)
      {
        context.global.TableExtensions.GetInstance_Reminder(this);
      }
    }

    public override void DefineConstraints()
    {
      // CreatedBy and AssignedTo both point at the same table and column, and CL005500 is also the
      // column that the voter joins compare against.
      DefineConstraint_Foreign(CreatedBy, "TB005498", "CL005500");
      DefineConstraint_Foreign(AssignedTo, "TB005498", "CL005500");
    }

    public override void DefineIndexes()
    {
      // The index leads with AssignedTo, the column that both the batch delete and the incomplete
      // select filter on, with ReminderId second.
      DefineIndex(AssignedTo, ReminderId);
    }

    public string DeleteRowsForAssignedVoter_Batch(ExtCore_SqlParm sqlparmVoterId)
    {
      // Filters on AssignedTo equal to the parameter, so the batch delete covers every reminder
      // assigned to that voter id.
      Where(AssignedTo, "=", sqlparmVoterId);
      return SqlDelete_Batch();
    }

    public override string GetDescription()
    {
      // Example: a row whose RecordID is 12 gives "Reminder [12]".
      return "Reminder [" + RecordID + "]";
    }

    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
    {
      // Uses the runtime type, so a subclass reports its own members: public properties plus
      // public and non-public instance fields.
      Type type = GetType();
      return (type.GetProperties(), type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
    }

    public string GetValue_linktovalue()
    {
      // Depends on JoinOuter_LogAndVoter having run. The voter's name is returned only when a log
      // is joined and its voter's ContactId is non-zero; otherwise the fixed fallback text is
      // returned.
      if (sqllog != null && sqllog.sqlvoter.ContactId.Data != 0)
      {
        return sqllog.sqlvoter.GetFirstLast();
      }
      return "oops";
    }

    public TrlCore_SqlTable_Log JoinOuter_LogAndVoter()
    {
      // A second request throws instead of adding the join again; both voter joins have the same
      // guard.
      if (sqllog != null)
      {
        throw new ExtCore_Exception("redundant join request");
      }
      sqllog = new TrlCore_SqlTable_Log(context);
      // Outer join from SourceRecordId to the log's LogId, then from the log to its voter, so
      // reminders without a matching log stay in the result.
      JoinOuter(47142, sqllog, SourceRecordId, sqllog.LogId);
      sqllog.JoinOuter_Voter("TB043297");
      return sqllog;
    }

    public TrlCore_SqlTable_Voter JoinOuter_Voter_AssignedToUser()
    {
      return JoinOuter_Voter_AssignedToUser(null);
    }

    public TrlCore_SqlTable_Voter JoinOuter_Voter_AssignedToUser(string strNameAs)
    {
      if (sqlvoter_AssignedToUser != null)
      {
        throw new ExtCore_Exception("redundant join request");
      }
      sqlvoter_AssignedToUser = new TrlCore_SqlTable_Voter(context);
      // A null alias leaves the column unprefixed; the alias "TB005889" puts "TB005889." in front
      // of the column name resolved from CL005500.
      sqlvoter_AssignedToUser.TableNameAs = strNameAs;
      // Builds the join condition AssignedTo = voter column. It is passed with flgQuote false so
      // that the right side is used as a column name, not a value.
      string text = ExtCore_SqlTable.StringFromRelation(context, AssignedTo,
          "=",
          ((strNameAs != null) ? (strNameAs + ".") : "") + GetName(context, "CL005500"),
          flgQuote: false);
      JoinOuter(5712, sqlvoter_AssignedToUser, text);
      return sqlvoter_AssignedToUser;
    }

    public TrlCore_SqlTable_Voter JoinOuter_Voter_CreatedByUser()
    {
      return JoinOuter_Voter_CreatedByUser(null);
    }

    public TrlCore_SqlTable_Voter JoinOuter_Voter_CreatedByUser(string strNameAs)
    {
      if (sqlvoter_CreatedByUser != null)
      {
        throw new ExtCore_Exception("redundant join request");
      }
      // Mirrors the AssignedTo join but on CreatedBy. Separate fields and aliases let both joins
      // target the voter table in one statement.
      sqlvoter_CreatedByUser = new TrlCore_SqlTable_Voter(context);
      sqlvoter_CreatedByUser.TableNameAs = strNameAs;
      string text = ExtCore_SqlTable.StringFromRelation(context, CreatedBy,
          "=",
          ((strNameAs != null) ? (strNameAs + ".") : "") + GetName(context, "CL005500"),
          flgQuote: false);
      JoinOuter(5713, sqlvoter_CreatedByUser, text);
      return sqlvoter_CreatedByUser;
    }

    public override void JoinSearchTables()
    {
      // Distinct aliases keep the two voter joins apart, and the DisplayName suffixes label their
      // columns. Each suffix is added after its join because the field is null until then.
      JoinOuter_Voter_CreatedByUser("TB005890");
      sqlvoter_CreatedByUser.DisplayName += " [Created By]";
      JoinOuter_Voter_AssignedToUser("TB005889");
      sqlvoter_AssignedToUser.DisplayName += " [Assigned To]";
      // The address joins below go through sqllog.sqlvoter, so the log join must come first.
      // Calling this method twice on one instance throws, because the join guards fire.
      JoinOuter_LogAndVoter();
      sqllog.sqlvoter.JoinOuter_DefaultDisplayAddress();
      sqllog.sqlvoter.sqladdressDefaultDisplay.DisplayName += " [DefaultDisplay]";
      sqllog.sqlvoter.JoinOuter_HomeAddress();
      sqllog.sqlvoter.sqladdressHome.DisplayName += " [Home]";
      sqllog.sqlvoter.JoinOuter_MailingAddress();
      sqllog.sqlvoter.sqladdressMailing.DisplayName += " [Mailing]";
      sqllog.sqlvoter.JoinOuter_RegistrationAddress();
      sqllog.sqlvoter.sqladdressRegistration.DisplayName += " [Registration]";
      sqllog.sqlvoter.JoinOuter_WorkAddress();
      sqllog.sqlvoter.sqladdressWork.DisplayName += " [Work]";
      sqllog.sqlvoter.JoinOuter_Household();
    }

    [AutoUpdate]
    public override void RegisterTableReferences()
    {
    }

    public string SelectIncompleteByAssignedTo(int intCreateId)
    {
      // The parameter is compared with AssignedTo, and only rows whose Completed is false pass.
      AltWhere(AssignedTo, "=", intCreateId);
      AltWhereAnd(Completed, "=", false);
      // Orders by reminder date alone instead of the default ReminderDate, ReminderId order;
      // strSql holds the built select.
      strOrder = ReminderDate.SqlColName;
      SetSqlSelect();
      return strSql;
    }

    public override void SetDefaultOrder()
    {
      // ReminderId breaks ties between reminders that share a date.
      SetOrder(ReminderDate, ReminderId);
    }

    public override void SetTableInfo()
    {
      base.TableName = "TB044908";
      base.TableId = 44908;
      base.ViewName = "viewReminder";
      base.DisplayName = "Reminder";
      base.SymbolicName = "Reminder";
      base.TriggersSupplied = true;
      // Runs after all the table names are set.
      SqlInitialize();
    }

    public static string TranslatePriority(int intPriority)
    {
      // Example: 1 gives Low and 2 gives High; 0, 3 or any other value falls through to Normal.
      return intPriority switch
      {
        1 => "Low",
        2 => "High",
        _ => "Normal",
      };
    }
  }
}
