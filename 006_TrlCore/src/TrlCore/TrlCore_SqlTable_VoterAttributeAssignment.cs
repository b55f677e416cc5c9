/*
 * Maps one database table whose rows assign an attribute to a voter: one row holds the voter id,
 * the attribute id, a set time and an optional note. Column descriptors are built lazily by their
 * property getters and are fed into the base table's generic attribute-assignment setup, its
 * constraints and its indexes. Instance methods set a where clause and then run a load, read,
 * update or delete on this object's current state. Static helpers build their own instance for
 * single inserts. Set_Static inserts only when no matching row exists and treats a constraint
 * error as already assigned.
 */
#pragma warning disable 1591, 0108
using System;
using System.Collections.Generic;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
// Table TB043304  ContactAttributeAssignment

  ///<summary>
  /// Represents a row in the voter attribute assignment table.
  ///</summary> 
  [AutoUpdate, SqlTable()]
  public class TrlCore_SqlTable_VoterAttributeAssignment : TrlCore_SqlTable
  { 
    /// <summary>
    /// Backing fields for the column properties below; each stays null until its property is first
    /// read.
    /// </summary>
    protected   ExtCore_DescDateTime _DateTimeSet;
    protected   ExtCore_DescInteger _AttributeId;
    protected   ExtCore_DescInteger  _ContactAttributeAssignId;
    protected   ExtCore_DescInteger _ContactId;
    protected   ExtCore_DescString _Note;
    public const int _ID_AttributeId = 43305;
    /// <summary>
    /// Attribute ids the code reads by name.
    /// </summary>
    public static class TypeEnum
    {
      /// <summary>
      /// Attribute id that callers can use by name.
      /// </summary>
      public const int IsTaxable = 83426;
    }
    public const int _ID_ContactAttributeAssignId = 43306;
    public const int _ID_ContactId = 43307;
    public const int _ID_DateTimeSet = 47791;
    public const int _ID_Note = 43308;
    public const string _CL_AttributeId = "CL043305";
    public const string _CL_ContactAttributeAssignId = "CL043306";
    public const string _CL_ContactId = "CL043307";
    public const string _CL_DateTimeSet = "CL047791";
    public const string _CL_Note = "CL043308";
    
    /// <summary>
    /// Optional in-memory index from attribute id to loaded record. It is only filled while it is
    /// non-null, so CreateIndex_AttributeId must be called before a load.
    /// </summary>
    public Dictionary<int, ExtCore_DataRecord> Index_AttributeId;
    /// <summary>
    /// Joined tables set by Join_Attribute and Join_Voter; a non-null value marks that join as
    /// already made.
    /// </summary>
    public TrlCore_SqlTable_VoterAttribute  sqlattribute;
    public TrlCore_SqlTable_Voter sqlvoter;
    public const string _CL_Checked_Phantom = "CL049071";
    public const int _ID_Checked_Phantom = 49071;
              
    /// <summary>
    /// Exposes the base context as the TrlCore context type, so members such as global.VoterTitle
    /// can be reached.
    /// </summary>
    public new TrlCore_Context context  { get { return (TrlCore_Context) base.context; } }
    /// <summary>
    /// Per-class data shared by every instance of this table type.
    /// </summary>
    static readonly ExtCore_SqlTableStaticData _StaticData  = new ExtCore_SqlTableStaticData();
    public override ExtCore_SqlTableStaticData StaticData  { get { return _StaticData; } }

    [ColumnDescriptor]
    public ExtCore_DescDateTime DateTimeSet
    { get
      { if (_DateTimeSet == null)
        { _DateTimeSet = (ExtCore_DescDateTime) CreateDescDateTime(_ID_DateTimeSet, _CL_DateTimeSet, "DateTimeSet");
          // Marks the set time as a large date-time column.
          _DateTimeSet.LargeDateTime = true;
          }
        return _DateTimeSet;
        } 
      }
    
    [ColumnDescriptor]
    public ExtCore_DescInteger AttributeId
    { get
      { if (_AttributeId == null)
        { _AttributeId = (ExtCore_DescInteger) CreateDescInteger(_ID_AttributeId, _CL_AttributeId, "AttributeId");
          }
        return _AttributeId;
        } 
      }
    
    [IdentityKey, ColumnDescriptor]
    public ExtCore_DescInteger ContactAttributeAssignId
    { get
      { if (_ContactAttributeAssignId == null)
        { _ContactAttributeAssignId = (ExtCore_DescInteger) CreateDescInteger_Identity(_ID_ContactAttributeAssignId, _CL_ContactAttributeAssignId, "ContactAttributeAssignId");
          }
        return _ContactAttributeAssignId;
        } 
      }
    
    [ColumnDescriptor]
    public ExtCore_DescInteger ContactId
    { get
      { if (_ContactId == null)
        { _ContactId = (ExtCore_DescInteger) CreateDescInteger(_ID_ContactId, _CL_ContactId, "ContactId");
          // Labels follow the configured voter title. For a title of "Member", DisplayLabel
          // becomes "MemberId" and LabelLong becomes "Member Id".
          _ContactId.DisplayLabel = context.global.VoterTitle + "Id";
          _ContactId.LabelLong = context.global.VoterTitle + " Id"; 
          }
        return _ContactId;
        } 
      }
    
    [ColumnDescriptor]
    public ExtCore_DescString Note
    { get
      { if (_Note == null)
        { _Note = (ExtCore_DescString) CreateDescString(_ID_Note, _CL_Note, "Note", 8000);
          }
        return _Note;
        } 
      }

    public TrlCore_SqlTable_VoterAttributeAssignment(TrlCore_Context context) : base(context) { }
    public TrlCore_SqlTable_VoterAttributeAssignment(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
    public TrlCore_SqlTable_VoterAttributeAssignment(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
    public TrlCore_SqlTable_VoterAttributeAssignment(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }
    public void CannotCreate_NotifyAlviria(string strName, string strSource)
    {
      // Builds the message from this instance's current ContactId and AttributeId values; strName
      // and strSource are not used in the text.
      ExtCore_Util.NotifyEmail_Alviria(context, strName, ExtCore_Debug.GetSourceLoc(), "Unable to create voter attribute assignment record, VoterId = " + ContactId.Data + ", AttributeId = " + AttributeId.Data);
    }
    public override void Correct(ExtCore_SqlConn sqlconn) { }

    public static void CreateAssignment(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intVoterId, int intAttributeID)
    {
      // Uses a fresh instance so the caller's table state is left alone. The three selected
      // columns are the ones set below, and the time stamp comes from the local clock at the
      // moment of the call.
      TrlCore_SqlTable_VoterAttributeAssignment sqlX = new TrlCore_SqlTable_VoterAttributeAssignment(context);
      sqlX.SelectColumn(sqlX.AttributeId);
      sqlX.SelectColumn(sqlX.DateTimeSet);
      sqlX.SelectColumn(sqlX.ContactId);
      sqlX.ContactId.Data = intVoterId;
      sqlX.AttributeId.Data = intAttributeID;
      sqlX.DateTimeSet.Data = DateTime.Now;
      sqlX.SqlInsert(sqlconn);
    }
    public override void CreateDescriptors() 
    { 
      // Passes the voter, attribute, time and note columns in this order to the base generic
      // setup; PrepareAsGeneric below makes the same call.
      PrepareAsGenericAttributeAssignmentTable(ContactId, AttributeId, DateTimeSet, Note); 
    }

    public void CreateIndex_AttributeId()
    { Index_AttributeId = new Dictionary<int, ExtCore_DataRecord>(); }

    public void CreateRow(ExtCore_SqlConn sqlconn, int intVoterId, int intAttributeID, string strText)
    { 
      // Resets the row state before the values are set, so nothing carries over from an earlier
      // row. The note is assigned only when strText is non-null.
      SqlInitialize();
      ContactId.Data = intVoterId; 
      AttributeId.Data = intAttributeID; 
      if (strText != null)  
      { Note.Text = strText; }
      SqlInsert(sqlconn);
    }
    public override void CreateTableExtension()
    { if (_TableExtension == null)  { context.global.TableExtensions.GetInstance_VoterAttributeAssignment(this); } }
    public override void DefineConstraints()
    {
      // Both ids must exist in their parent tables, and the unique constraint allows at most one
      // row for each voter and attribute pair.
      DefineConstraint_Foreign(AttributeId, "TB043303", "CL043300");
      DefineConstraint_Foreign(ContactId, "TB005498", GetName(context, "CL005500"));
      DefineConstraint_Unique(ContactId, AttributeId);
    }
    public override void DefineIndexes() 
    { DefineIndex(AttributeId, ContactId); }
    
    /// <summary>
    /// Keyed On Voter ID, Attribute ID
    /// </summary>
    /// <param name="sqlconn"></param>
    /// <param name="intVoterId"></param>
    /// <param name="intAttributeID"></param>
    /// <returns></returns>
    public int Delete(ExtCore_SqlConn sqlconn, int intVoterId, int intAttributeID)
    {
      // AltWhere opens the condition and AltWhereAnd adds to it, so the delete targets only the
      // single voter and attribute pair.
      AltWhere(ContactId, "=", intVoterId);
      AltWhereAnd(AttributeId, "=", intAttributeID);
      return SqlDelete(sqlconn);
    }
    public int Delete_Static(ExtCore_SqlConn sqlconn, int intVoterId, int intAttributeID)
    {
      // Runs the delete on a new instance, so the where clause set by Delete does not stay on this
      // object.
      TrlCore_SqlTable_VoterAttributeAssignment sqlX = new TrlCore_SqlTable_VoterAttributeAssignment(context);
      return sqlX.Delete(sqlconn, intVoterId, intAttributeID);
    }
    public void DeleteRowsForVoter(ExtCore_SqlConn sqlconn, int intVoterId)
    { AltWhere(ContactId, "=", intVoterId);
      SqlDelete(sqlconn);
    }

    public string DeleteRowsForVoter_Batch(ExtCore_SqlParm sqlparmVoterId)
    {
      // Binds the voter id as a parameter and returns the delete statement text, presumably for
      // running later as a batch.
      Where(ContactId, "=", sqlparmVoterId);
      return SqlDelete_Batch();
    }

    public override void DeployRecord_UpdateIndexes()
    {
      // Dictionary.Add throws on a duplicate key. Because the pair of voter and attribute is
      // unique, a load for one voter gives each attribute once, while a load that spans several
      // voters can repeat an attribute id.
      if (Index_AttributeId != null)
      { Index_AttributeId.Add(AttributeId.Data, datarecordCurrent); }
    }

    /// <summary>
    /// Search subset for AttributeId == intAttributeId.  If found, make the row current.  Otherwise,
    /// indicate no current row.
    /// </summary>
    /// <param name="listDataRecords"></param>
    /// <param name="intAttributeId"></param>
    public void FindRowWithinSubset(List<ExtCore_DataRecord> listDataRecords, int intAttributeID)
    {
      // Walks the list in order and leaves the first record with the wanted attribute as current.
      // For attributes [5, 9, 9] and a target of 9, index 1 becomes current; if nothing matches,
      // there is no current record.
      int i;
      for (i = 0; i < listDataRecords.Count; i++)
      {
        SetCurrentRecordGeneric(listDataRecords[i]);
        if (AttributeId.Data == intAttributeID)
        { return; }
      }
      SetCurrentRecordGeneric(null);
    }
    
    public override ExtCore_SqlTable GetInstance()
    {
      // Makes a sibling instance on the same database that uses this instance's columns as its
      // model.
      TrlCore_SqlTable_VoterAttributeAssignment sqlNew = new TrlCore_SqlTable_VoterAttributeAssignment(context);
      sqlNew.sqldatabase = sqldatabase;
      sqlNew.SelectColumnsUsingModel(this, true);
      return sqlNew;
    }
    public ExtCore_DataRecord GetRecord_ByAttributeId(int intAttributeID)
    {
      // TryGetValue leaves the result null when the id is absent, so callers get null instead of
      // an exception. The index must already exist.
      Index_AttributeId.TryGetValue(intAttributeID, out ExtCore_DataRecord datarecordX);
      return datarecordX;
    }
    public List<ExtCore_DataRecord> GetRecordsForContact(int intContactId)
    {
      int i;
      List<ExtCore_DataRecord> listX = new List<ExtCore_DataRecord>();
      // Scans every loaded row and moves the current record as it goes, so after the loop the
      // current record is the last row. Rows whose RecordState is 53469 are left out.
      for (i = 0; i < RowCountGeneric; i++)
      {
        SetCurrentRecordGeneric(i);
        if (datarecordCurrent.RecordState != 53469 &&
              ContactId.Data == intContactId)
        {
          listX.Add(datarecordCurrent);
        }
      }
      return listX;
    }
    /// <summary>
    /// Used at the start of execution to cache reflection information.
    /// </summary>
    /// <returns></returns>
    [AutoUpdate()]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
    {
      // Caches public properties, together with public and non-public instance fields, for the
      // base class.
      return (this.GetType().GetProperties(), this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
    }

    public TrlCore_SqlTable_VoterAttribute Join_Attribute()
    {
      // Only one join of each kind is allowed per instance; a second request throws.
      if (sqlattribute != null)
      { throw new ExtCore_Exception("redundant join request"); }
      sqlattribute = new TrlCore_SqlTable_VoterAttribute(context);
      // Joins on matching attribute ids in this table and the attribute table.
      string strWhere = StringFromRelation(context, AttributeId, "=", sqlattribute.AttributeId);
      Join(52556, sqlattribute, strWhere);
      return sqlattribute;
    }

    public TrlCore_SqlTable_Voter Join_Voter()
    {
      if (sqlvoter != null)
      { throw new ExtCore_Exception("redundant join request"); }
      sqlvoter = new TrlCore_SqlTable_Voter(context);

      // Relates the voter-id column to the voter table's key column by their column names.
      string strWhere = StringFromRelation(context, _CL_ContactId, "=", "CL005500", false);
      Join(52555, sqlvoter, strWhere);

      // Adds five outer joins to address tables. Each one gets a tag on its display name so that
      // their columns can be told apart.
      sqlvoter.JoinOuter_DefaultDisplayAddress();
      sqlvoter.sqladdressDefaultDisplay.DisplayName += " [DefaultDisplay]";

      sqlvoter.JoinOuter_HomeAddress();
      sqlvoter.sqladdressHome.DisplayName += " [Home]";

      sqlvoter.JoinOuter_MailingAddress();
      sqlvoter.sqladdressMailing.DisplayName += " [Mailing]";

      sqlvoter.JoinOuter_RegistrationAddress();
      sqlvoter.sqladdressRegistration.DisplayName += " [Registration]";

      sqlvoter.JoinOuter_WorkAddress();
      sqlvoter.sqladdressWork.DisplayName += " [Work]";

      return sqlvoter;
    }
    public void LoadRowsForVoter(ExtCore_SqlConn sqlconn, int intVoterId)
    { AltWhere(ContactId, "=", intVoterId);
      SqlLoad(sqlconn); 
    }
    
    protected override void PrepareAsGeneric()
    { PrepareAsGenericAttributeAssignmentTable(ContactId, AttributeId, DateTimeSet, Note); }

    /// <summary>
    /// Keyed On Voter ID, Attribute ID
    /// </summary>
    /// <param name="sqlconn"></param>
    /// <param name="intVoterId"></param>
    /// <param name="intAttributeID"></param>
    /// <returns></returns>
    public int Read(ExtCore_SqlConn sqlconn, int intVtrId, int intAttributeID)
    {
      // Matches one voter and attribute pair, which the unique constraint limits to at most one
      // row.
      AltWhere(ContactId, "=", intVtrId);
      AltWhereAnd(AttributeId, "=", intAttributeID);
      return SqlRead(sqlconn);
    }
    public int ReadConditional(ExtCore_SqlConn sqlconn, int intVtrId, int intAttributeID)
    {
      AltWhere(ContactId, "=", intVtrId);
      AltWhereAnd(AttributeId, "=", intAttributeID);
      // Same filter as Read, but uses the conditional read call.
      return SqlReadConditional(sqlconn);
    }
    [AutoUpdate()]
    public override void RegisterTableReferences()
    { 
    }

    /// <summary>
    /// Id of the only column group this table supports.
    /// </summary>
    const int colgrpID_1 = 131981;

    public override void SelectColumnGroup(int intSelectColumnGroup)
    {
      switch (intSelectColumnGroup)
      {
        case colgrpID_1: { SelectColumnGroup_1(); return; }
        // Any group id other than colgrpID_1 throws.
        default: { throw new ExtCore_Exception(); }
      }
    }
    public void SelectColumnGroup_1()
    {
      // Throws if a group has already been chosen, so a group can be selected only once per
      // instance.
      if (ColumnGroupSelected != 0)
      { ThrowError_ColumnGroupAlreadySelected(ExtCore_Debug.GetSourceLoc()); }
      SelectColumn(AttributeId);
      SelectColumn(ContactAttributeAssignId);
      SelectColumn(ContactId);
      SelectColumn(DateTimeSet);
      SelectColumn(Note);
      ColumnGroupSelected = colgrpID_1;
    }

    public string SelectRowsForVoter(ExtCore_SqlParm sqlparmVoterId)
    {
      // Returns the select statement text filtered on the voter parameter, without running it.
      Where(ContactId, "=", sqlparmVoterId);
      SetSqlSelect();
      return strSql;
    }

    /// <summary>
    /// Ensure that one voter-attribute assignment row exists for VoterId, AttributeID.  The first
    /// assignment is valid, subsequent assignments are ignored.
    /// </summary>
    /// <param name="context"></param>
    /// <param name="sqlconn"></param>
    /// <param name="intVoterId"></param>
    /// <param name="intAttributeID"></param>
    public static int Set_Static(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intVoterId, int intAttributeID)
    {
      const string strConstraintMessage = "constraint";
      int intRowsAffected = 0;
      int intRowsInserted = 0;

      DateTime dtmX = DateTime.Now;
      string strSql, strSqlConditional, strFieldList, strValueList, strWhereClause;
      ExtCore_SqlParm sqlparmVoterId, sqlparmAttributeID, sqlparmDateTimeSet;
      ExtCore_SqlParmList sqlparmlist;

      TrlCore_SqlTable_VoterAttributeAssignment sqlX = new TrlCore_SqlTable_VoterAttributeAssignment(context);
      sqlparmlist = new ExtCore_SqlParmList(context);
      // The voter parameter starts at 0 and receives its real value only after the statement text
      // is built.
      sqlparmVoterId = sqlparmlist.AddParm_Integer(0);
      sqlparmAttributeID = sqlparmlist.AddParm_Integer(intAttributeID);
      sqlparmDateTimeSet = sqlparmlist.AddParm_Date(dtmX);
      strFieldList = sqlX.ContactId.Name + "," + sqlX.AttributeId.Name + "," + sqlX.DateTimeSet.Name;
      strValueList = sqlparmVoterId.ParmName + "," + sqlparmAttributeID.ParmName + "," + sqlparmDateTimeSet.ParmName;
      // ROWLOCK asks SQL Server for row-level locks on the insert.
      strSql = "INSERT INTO " + sqlX.TableName + " WITH (ROWLOCK) (" + strFieldList + ") VALUES (" + strValueList + ")";
      strWhereClause = StringFromRelation(context, sqlX.ContactId, "=", sqlparmVoterId.Name, false);
      strWhereClause = StringFromRelationAnd(context, strWhereClause, sqlX.AttributeId, "=", sqlparmAttributeID.Name, false);
      strSqlConditional = "SELECT " + sqlX.ContactAttributeAssignId.Name + " FROM " + sqlX.TableName + " WHERE " + strWhereClause;
      // Prefixing the insert with IF NOT EXISTS makes it insert nothing when the pair is already
      // present.
      strSql = "IF NOT EXISTS (" + strSqlConditional + ") " + strSql;
      sqlparmVoterId.Data = intVoterId;
      try
      { intRowsAffected = 0;
        // The count is reset before the call so that a swallowed exception leaves it at 0.
        intRowsAffected = sqlX.SqlExecuteNonQuery(sqlconn, strSql, sqlparmlist);
      }
      catch (Exception exceptionZ)
      { if (exceptionZ.GetMessage().ToLower().IndexOf(strConstraintMessage) == -1)
        { throw; }
      }
      // Returns 1 when the statement reports affected rows, and 0 when the row already existed or
      // a constraint error was swallowed.
      if (intRowsAffected != 0)
      { intRowsInserted++; }
      return intRowsInserted;
    }
    public override void SetTableInfo()
    {
      TableName = "TB043304";
      TableId = 43304;
      ViewName = "viewContactAttributeAssignment";
      SymbolicName = "ContactAttributeAssignment";
      DisplayName = context.global.VoterTitle + " Attribute Assignment";
      TriggersSupplied = true; 
      // SqlInitialize runs last, after the table names and flags have been assigned.
      SqlInitialize();
    }
    /// <summary>
    /// Keyed On Voter ID, Attribute ID
    /// </summary>
    /// <param name="sqlconn"></param>
    /// <param name="intVoterId"></param>
    /// <param name="intAttributeID"></param>
    /// <returns></returns>
    public void Update(ExtCore_SqlConn sqlconn, int intVoterId, int intAttributeID)
    {
      // The update targets the one row for this voter and attribute, using whatever column values
      // are currently set.
      AltWhere(ContactId, "=", intVoterId);
      AltWhereAnd(AttributeId, "=", intAttributeID);
      SqlUpdate(sqlconn);
    }
  
    }  // end of table class

}  // end of namespace
#pragma warning restore 1591
