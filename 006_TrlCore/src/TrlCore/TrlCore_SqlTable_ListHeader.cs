/*
 * Maps list header rows to a SQL table: each column is a descriptor built lazily by its property
 * getter and cached in a protected field, and the table identifiers are set in SetTableInfo.
 * Virtual columns hold no stored data; each one is given a GetDerivation method that builds a
 * correlated subquery counting or dating rows of related list tables that share this header's
 * ListHeaderId. Join methods attach the list status, primary list assignment and voter attribute
 * tables and store them in public fields. The column groups and the detail text read
 * sqlliststatus, so Join_ListStatus (directly, through JoinTableGroup_1 or through
 * JoinSearchTables) must run before them. The display and detail methods turn a data record into
 * text.
 */
using System.Reflection;
using System.Text;
using ExtCore;

namespace TrlCore
{
  [SqlTable]
  [AutoUpdate]
  public class TrlCore_SqlTable_ListHeader : TrlCore_SqlTable
  //========================================================
  {
    /// <summary>
    /// Casts the base context to TrlCore_Context; every constructor takes a TrlCore_Context, so the
    /// cast holds for instances built here.
    /// </summary>
    public TrlCore_Context
      context { get { return (TrlCore_Context)base.context; } }
    /// <summary>
    /// Static, so one descriptor data object is shared by every instance of this table class and
    /// returned by StaticData.
    /// </summary>
    static readonly ExtCore_SqlTableStaticData
      _StaticData
        = new ExtCore_SqlTableStaticData();
    public override ExtCore_SqlTableStaticData
      StaticData { get { return _StaticData; } }

    // ColumnDescriptors protected variables

    protected ExtCore_DescBool
      _IncludeLawnSignQuestion;
    /// <summary>
    /// The getter builds the descriptor on first access from its ID, class literal and column name,
    /// then returns that cached object on later calls; the other descriptor properties below follow
    /// the same pattern.
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescBool
      IncludeLawnSignQuestion
    //------------------------
    {
      get
      {
        if (_IncludeLawnSignQuestion == null)
          _IncludeLawnSignQuestion
            = CreateDescBool
                (_ID_IncludeLawnSignQuestion,
                 _CL_IncludeLawnSignQuestion,
                 "IncludeLawnSignQuestion");
        return _IncludeLawnSignQuestion;
      }
    }

    protected ExtCore_DescDateTime
      _DateClosed;
    [ColumnDescriptor]
    public ExtCore_DescDateTime
      DateClosed
    //--------------------
    {
      get
      {
        if (_DateClosed == null)
        {
          // The flag is set inside the same null check, so it is applied once, right after
          // creation, and never to an already cached descriptor.
          _DateClosed
            = CreateDescDateTime
                (_ID_DateClosed,
                 _CL_DateClosed,
                 "DateClosed");
          _DateClosed.LargeDateTime = true;
        }
        return _DateClosed;
      }
    }

    protected ExtCore_DescDateTime
      _DateCreated;
    [ColumnDescriptor]
    public ExtCore_DescDateTime
      DateCreated
    //---------------------
    {
      get
      {
        // Unlike DateOpened and DateClosed, this descriptor is created without setting
        // LargeDateTime.
        if (_DateCreated == null)
          _DateCreated
            = CreateDescDateTime
                (_ID_DateCreated,
                 _CL_DateCreated,
                 "DateCreated");
        return _DateCreated;
      }
    }

    protected ExtCore_DescDateTime
      _DateOpened;
    [ColumnDescriptor]
    public ExtCore_DescDateTime
      DateOpened
    //-------------------
    {
      get
      {
        if (_DateOpened == null)
        {
          _DateOpened
            = CreateDescDateTime
                (_ID_DateOpened,
                 _CL_DateOpened,
                 "DateOpened");
          _DateOpened.LargeDateTime = true;
        }
        return _DateOpened;
      }
    }

    protected ExtCore_DescDateTime
      _LastDateServerProcessed_Addr;
    /// <summary>
    /// Marked as a virtual column: the extra argument passes
    /// GetDerivation_LastDateServerProcessed_Address, whose SQL supplies the value instead of a
    /// stored column.
    /// </summary>
    [VirtualColumnDescriptor]
    public ExtCore_DescDateTime
      LastDateServerProcessed_Addr
    //----------------------------
    {
      get
      {
        if (_LastDateServerProcessed_Addr == null)
        {
          // The name "LastDateServerProcessed_Addr" is shorter than the derivation method's name,
          // but it must match the property and the class literal naming used here.
          _LastDateServerProcessed_Addr
            = CreateDescDateTime
                (_ID_LastDateServerProcessed_Addr,
                 _CL_LastDateServerProcessed_Addr,
                 "LastDateServerProcessed_Addr",
                 GetDerivation_LastDateServerProcessed_Address);
          _LastDateServerProcessed_Addr.LargeDateTime = true;
        }
        return _LastDateServerProcessed_Addr;
      }
    }

    protected ExtCore_DescDateTime
      _LastDateServerProcessed_Cont;
    [VirtualColumnDescriptor]
    public ExtCore_DescDateTime
      LastDateServerProcessed_Cont
    //----------------------------
    {
      get
      {
        if (_LastDateServerProcessed_Cont == null)
        {
          // Derived from list voter rows through GetDerivation_LastDateServerProcessed_Contact,
          // where the _Addr column uses list address rows.
          _LastDateServerProcessed_Cont
            = CreateDescDateTime
                (_ID_LastDateServerProcessed_Cont,
                 _CL_LastDateServerProcessed_Cont,
                 "LastDateServerProcessed_Cont",
                 GetDerivation_LastDateServerProcessed_Contact);
          _LastDateServerProcessed_Cont.LargeDateTime = true;
        }
        return _LastDateServerProcessed_Cont;
      }
    }

    protected ExtCore_DescInteger
      _AddressCount;
    /// <summary>
    /// Virtual count: its value is the SELECT COUNT built by GetDerivation_AddressCount, evaluated
    /// per header row.
    /// </summary>
    [VirtualColumnDescriptor]
    public ExtCore_DescInteger
      AddressCount
    //------------------------
    {
      get
      {
        if (_AddressCount == null)
          _AddressCount
            = CreateDescInteger
                (_ID_AddressCount,
                 _CL_AddressCount,
                 "AddressCount",
                 GetDerivation_AddressCount);
        return _AddressCount;
      }
    }

    protected ExtCore_DescInteger
      _AssignmentCount;
    [VirtualColumnDescriptor]
    public ExtCore_DescInteger
      AssignmentCount
    //-------------------------
    {
      get
      {
        if (_AssignmentCount == null)
          _AssignmentCount
            = CreateDescInteger
                (_ID_AssignmentCount,
                 _CL_AssignmentCount,
                 "AssignmentCount",
                 GetDerivation_AssignmentCount);
        return _AssignmentCount;
      }
    }

    protected ExtCore_DescInteger
      _LastTransactionNumber;
    [ColumnDescriptor]
    public ExtCore_DescInteger
      LastTransactionNumber
    //------------------------
    {
      get
      {
        if (_LastTransactionNumber == null)
          _LastTransactionNumber
            = CreateDescInteger
                (_ID_LastTransactionNumber,
                 _CL_LastTransactionNumber,
                 "LastTransactionNumber");
        return _LastTransactionNumber;
      }
    }

    protected ExtCore_DescInteger
      _ListHeaderId;
    /// <summary>
    /// The IdentityKey attribute and CreateDescInteger_Identity mark this as the identity key; the
    /// derivation subqueries and the display text all match or show this value.
    /// </summary>
    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger
      ListHeaderId
    //---------------------
    {
      get
      {
        if (_ListHeaderId == null)
          _ListHeaderId
            = CreateDescInteger_Identity
                (_ID_ListHeaderId,
                 _CL_ListHeaderId,
                 "ListHeaderId");
        return _ListHeaderId;
      }
    }

    /// <summary>
    /// Holds the joined list status table after Join_ListStatus runs; it stays null until then, and
    /// a non-null value makes a second join request throw.
    /// </summary>
    public TrlCore_SqlTable_ListStatus
      sqlliststatus;
    protected ExtCore_DescInteger
      _ListStatusId;
    [ColumnDescriptor]
    public ExtCore_DescInteger
      ListStatusId
    //--------------------
    {
      get
      {
        if (_ListStatusId == null)
          _ListStatusId
            = CreateDescInteger
                (_ID_ListStatusId,
                 _CL_ListStatusId,
                 "ListStatusId");
        return _ListStatusId;
      }
    }

    protected ExtCore_DescInteger
      _MissingListAddressRecordCount;
    /// <summary>
    /// Virtual count that can be negative: distinct addresses among list voters minus list address
    /// rows, as traced in GetDerivation_MissingListAddressRecordCount.
    /// </summary>
    [VirtualColumnDescriptor]
    public ExtCore_DescInteger
      MissingListAddressRecordCount
    //-------------------------------
    {
      get
      {
        if (_MissingListAddressRecordCount == null)
          _MissingListAddressRecordCount
            = CreateDescInteger
                (_ID_MissingListAddressRecordCount,
                 _CL_MissingListAddressRecordCount,
                 "MissingListAddressRecordCount",
                 GetDerivation_MissingListAddressRecordCount);
        return _MissingListAddressRecordCount;
      }
    }

    /// <summary>
    /// Set by JoinOuter_PrimaryListAssignment; JoinSearchTables joins the voter table onto it, so
    /// it must be set before that call.
    /// </summary>
    public TrlCore_SqlTable_ListAssignment
      sqllistassignmentPrimary;
    protected ExtCore_DescInteger
      _PrimaryListAssignmentId;
    [ColumnDescriptor]
    public ExtCore_DescInteger
      PrimaryListAssignmentId
    //-----------------------
    {
      get
      {
        if (_PrimaryListAssignmentId == null)
        {
          _PrimaryListAssignmentId
            = CreateDescInteger
                (_ID_PrimaryListAssignmentId,
                 _CL_PrimaryListAssignmentId,
                 "PrimaryListAssignmentId");
          // Nullable because a header may have no primary assignment; it is joined with an outer
          // join, so such headers still appear in results.
          _PrimaryListAssignmentId.NullAllowed = true;
        }
        return _PrimaryListAssignmentId;
      }
    }

    protected ExtCore_DescInteger
      _ProcessedAddressCount;
    [VirtualColumnDescriptor]
    public ExtCore_DescInteger
      ProcessedAddressCount
    //------------------------
    {
      get
      {
        if (_ProcessedAddressCount == null)
          _ProcessedAddressCount
            = CreateDescInteger
                (_ID_ProcessedAddressCount,
                 _CL_ProcessedAddressCount,
                 "ProcessedAddressCount",
                 GetDerivation_ProcessedAddressCount);
        return _ProcessedAddressCount;
      }
    }

    protected ExtCore_DescInteger
      _ProcessedVoterCount;
    [VirtualColumnDescriptor]
    public ExtCore_DescInteger
      ProcessedVoterCount
    //---------------------
    {
      get
      {
        if (_ProcessedVoterCount == null)
          _ProcessedVoterCount
            = CreateDescInteger
                (_ID_ProcessedVoterCount,
                 _CL_ProcessedVoterCount,
                 "ProcessedVoterCount",
                 GetDerivation_ProcessedVoterCount);
        return _ProcessedVoterCount;
      }
    }

    /// <summary>
    /// Set by JoinOuter_VoterAttribute, which links ScriptAttributeId to the attribute table's
    /// AttributeId.
    /// </summary>
    public TrlCore_SqlTable_VoterAttribute
      sqlvoterattribute;
    protected ExtCore_DescInteger
      _ScriptAttributeId;
    [ColumnDescriptor]
    public ExtCore_DescInteger
      ScriptAttributeId
    //-------------------
    {
      get
      {
        if (_ScriptAttributeId == null)
        {
          _ScriptAttributeId
            = CreateDescInteger
                (_ID_ScriptAttributeId,
                 _CL_ScriptAttributeId,
                 "ScriptAttributeId");
          // Nullable like PrimaryListAssignmentId, and likewise reached only through an outer
          // join.
          _ScriptAttributeId.NullAllowed = true;
        }
        return _ScriptAttributeId;
      }
    }

    protected ExtCore_DescInteger
      _VoterCount;
    [VirtualColumnDescriptor]
    public ExtCore_DescInteger
      VoterCount
    //--------------------
    {
      get
      {
        if (_VoterCount == null)
          _VoterCount
            = CreateDescInteger
                (_ID_VoterCount,
                 _CL_VoterCount,
                 "VoterCount",
                 GetDerivation_VoterCount);
        return _VoterCount;
      }
    }

    protected ExtCore_DescString
      _Description;
    [ColumnDescriptor]
    public ExtCore_DescString
      Description
    //-------------------
    {
      get
      {
        // Both string columns here are created with a length of 255.
        if (_Description == null)
          _Description
            = CreateDescString
                (_ID_Description,
                 _CL_Description,
                 "Description",
                 255);
        return _Description;
      }
    }

    protected ExtCore_DescString
      _LawnSignQuestion;
    [ColumnDescriptor]
    public ExtCore_DescString
      LawnSignQuestion
    //----------------------
    {
      get
      {
        if (_LawnSignQuestion == null)
          _LawnSignQuestion
            = CreateDescString
                (_ID_LawnSignQuestion,
                 _CL_LawnSignQuestion,
                 "LawnSignQuestion",
                 255);
        return _LawnSignQuestion;
      }
    }

    //******************************************************
    // ID numbers and corresponding class literals
    //******************************************************

    public const int
      _ID_AddressCount = 48982;
    /// <summary>
    /// Each class literal below is "CL" followed by its ID padded to six digits, for example 48982
    /// gives "CL048982"; a new column needs a matching pair.
    /// </summary>
    public const int
      _ID_AssignmentCount = 48985;
    public const int
      _ID_DateClosed = 48984;
    public const int
      _ID_DateCreated = 48931;
    public const int
      _ID_DateOpened = 48983;
    public const int
      _ID_Description = 48930;
    public const int
      _ID_IncludeLawnSignQuestion = 56328;
    public const int
      _ID_LastDateServerProcessed_Addr = 53837;
    public const int
      _ID_LastDateServerProcessed_Cont = 53838;
    public const int
      _ID_LastTransactionNumber = 53839;
    public const int
      _ID_LawnSignQuestion = 56327;
    public const int
      _ID_ListHeaderId = 48929;
    public const int
      _ID_ListStatusId = 48950;
    public const int
      _ID_MissingListAddressRecordCount = 57679;
    public const int
      _ID_PrimaryListAssignmentId = 48987;
    public const int
      _ID_ProcessedAddressCount = 48998;
    public const int
      _ID_ProcessedVoterCount = 48999;
    public const int
      _ID_ScriptAttributeId = 48981;
    public const int
      _ID_VoterCount = 48967;

    public const string
      _CL_AddressCount = "CL048982";
    public const string
      _CL_AssignmentCount = "CL048985";
    public const string
      _CL_DateClosed = "CL048984";
    public const string
      _CL_DateCreated = "CL048931";
    public const string
      _CL_DateOpened = "CL048983";
    public const string
      _CL_Description = "CL048930";
    public const string
      _CL_IncludeLawnSignQuestion = "CL056328";
    public const string
      _CL_LastDateServerProcessed_Addr = "CL053837";
    public const string
      _CL_LastDateServerProcessed_Cont = "CL053838";
    public const string
      _CL_LastTransactionNumber = "CL053839";
    public const string
      _CL_LawnSignQuestion = "CL056327";
    public const string
      _CL_ListHeaderId = "CL048929";
    public const string
      _CL_ListStatusId = "CL048950";
    public const string
      _CL_MissingListAddressRecordCount = "CL057679";
    public const string
      _CL_PrimaryListAssignmentId = "CL048987";
    public const string
      _CL_ProcessedAddressCount = "CL048998";
    public const string
      _CL_ProcessedVoterCount = "CL048999";
    public const string
      _CL_ScriptAttributeId = "CL048981";
    public const string
      _CL_VoterCount = "CL048967";

    /// <summary>
    /// The four constructors only forward their arguments to the base class; no column is created
    /// until its property is first read.
    /// </summary>
    public TrlCore_SqlTable_ListHeader(
      TrlCore_Context context)
      : base(context)
    //==========================================
    {
    }
    public TrlCore_SqlTable_ListHeader(
      TrlCore_Context context,
      bool flgSelect)
      : base(context, flgSelect)
    //================================================
    {
    }
    public TrlCore_SqlTable_ListHeader(
      TrlCore_Context context,
      ExtCore_SqlDatabase sqldatabase)
      : base(context, sqldatabase)
    //=================================================
    {
    }
    public TrlCore_SqlTable_ListHeader(
      TrlCore_Context context,
      ExtCore_SqlDatabase sqldatabase,
      bool flgSelect)
      : base(context, sqldatabase, flgSelect)
    //=================================================
    {
    }
    //-------------------------------------
    public override void
      CreateDescriptors()
    //-------------------------------------
    {
      // Do nothing
    }
    //-------------------------------------
    public override void
      CreateTableExtension()
    //-------------------------------------
    {
      // The registry call is skipped once _TableExtension is set, so repeated calls do not request
      // another extension.
      if (_TableExtension == null)
        context.global
          .TableExtensions
          .GetInstance_ListHeader(this);
    }
    //-------------------------------------
    public override void
      DefineConstraints()
    //-------------------------------------
    {
      // Each foreign key names the referenced table and column by their generated identifiers
      // rather than by descriptor objects.
      DefineConstraint_Foreign(
        ListStatusId,
        "TB048947",
        "CL048948"
        );
      DefineConstraint_Foreign(
        ScriptAttributeId,
        "TB043303",
        "CL043300"
        );
      DefineConstraint_Foreign(
        PrimaryListAssignmentId,
        "TB048939",
        "CL048935"
        );
    }

    //-------------------------------------
    public string
      GetDerivation_AddressCount()
    //-------------------------------------
    {
      // The table instance is built only to obtain its ListHeaderId column for the correlated
      // relation; no query is run here.
      var sql = new TrlCore_SqlTable_ListAddress(context);
      // The relation ties the related table's ListHeaderId to this row's ListHeaderId, which turns
      // the subquery into a per-header count.
      string strRelation = StringFromRelation(
        context,
        sql.ListHeaderId,
        "=",
        ListHeaderId
        );
      // Wrapped in parentheses so the text can be placed directly as a column expression in the
      // outer SELECT.
      return "(SELECT COUNT (*) FROM TB048973"
        + " WHERE " + strRelation
        + ")";
    }
    //-------------------------------------
    public string
      GetDerivation_AssignmentCount()
    //-------------------------------------
    {
      var sql = new TrlCore_SqlTable_ListAssignment(
        context
        );
      var strRelation = StringFromRelation(
        context,
        sql.ListHeaderId,
        "=",
        ListHeaderId
        );
      // Counts TB048939 rows that match on ListHeaderId; a header with no assignments yields 0,
      // not NULL.
      return "(SELECT COUNT (*) FROM TB048939"
        + " WHERE "
        + strRelation
        + ")"
        ;
    }
    //-------------------------------------
    public string
      GetDerivation_LastDateServerProcessed_Address()
    //---------------------------------------
    {
      // Only ListAddress rows of this header that have a DateServerProcessed value take part in
      // the subquery.
      var sql = new TrlCore_SqlTable_ListAddress(
        context);
      var strRelation = StringFromRelation(
        context,
        sql.ListHeaderId,
        "=",
        ListHeaderId);
      // The relation is combined with a not-null condition on DateServerProcessed, so null dates
      // cannot sort into the TOP (1) result.
      strRelation = StringFromNotNullAnd(
        context,
        strRelation,
        sql.DateServerProcessed);
      // TOP (1) with ORDER BY ... DESC returns the latest processed date; when no row qualifies
      // the subquery yields NULL.
      return
        "(SELECT TOP (1) ("
        + sql.DateServerProcessed.SqlColName
        + ") "
        + sql.GetSql_FromClause()
        + " WHERE " + strRelation
        + " ORDER BY " + sql.DateServerProcessed.SqlColName + " DESC)"
        ;
    }
    //-------------------------------------
    public string
      GetDerivation_LastDateServerProcessed_Contact()
    //-----------------------------------------
    {
      var sql = new TrlCore_SqlTable_ListVoter(
        context);
      // The same shape as the address version, but it correlates on ListVoter rows and reads their
      // DateServerProcessed column.
      var strRelation = StringFromRelation(
        context,
        sql.ListHeaderId,
        "=",
        ListHeaderId);
      strRelation = StringFromNotNullAnd(
        context,
        strRelation,
        sql.DateServerProcessed);
      return
        "(SELECT TOP (1) ("
        + sql.DateServerProcessed.SqlColName
        + ") "
        + sql.GetSql_FromClause()
        + " WHERE " + strRelation
        + " ORDER BY " + sql.DateServerProcessed.SqlColName + " DESC)"
        ;
    }
    //-------------------------------------
    public string
      GetDerivation_MissingListAddressRecordCount()
    //-------------------------------------
    {
      // Two counts are built and subtracted in SQL, one over list voters and one over list address
      // rows.
      var sqlL = new TrlCore_SqlTable_ListVoter(context);
      string strRelationL = StringFromRelation(
        context,
        sqlL.ListHeaderId,
        "=",
        ListHeaderId
        );
      // COUNT (DISTINCT AddressId) counts each address once, however many voters share it.
      string sqlVoterCount
        = "(SELECT COUNT (DISTINCT "
        + sqlL.AddressId.SqlColName
        + ") FROM TB048928"
        + " WHERE " + strRelationL
        + ")";
      ;

      var sqlLA = new TrlCore_SqlTable_ListAddress(context);
      string strRelationLA = StringFromRelation(
        context,
        sqlLA.ListHeaderId,
        "=",
        ListHeaderId
        );
      string sqlListAddressCount
        = "(SELECT COUNT (*) FROM TB048973"
        + " WHERE " + strRelationLA
        + ")";
      // Worked example: voters spread over 7 distinct addresses and 5 list address rows for this
      // header give (7 - 5) = 2; more address rows than distinct voter addresses makes it
      // negative.
      return "(" + sqlVoterCount + " - " + sqlListAddressCount + ")";
    }
    //-------------------------------------
    public string
      GetDerivation_ProcessedAddressCount()
    //-------------------------------------
    {
      var sql = new TrlCore_SqlTable_ListAddress(
        context
        );
      var strRelation = StringFromRelation(
        context,
        sql.ListHeaderId,
        "=",
        ListHeaderId
        );
      // Only rows with a DateCanvassed value are counted, so this is the canvassed subset of
      // AddressCount.
      strRelation = StringFromNotNullAnd(
        context,
        strRelation,
        sql.DateCanvassed
        );
      return "(SELECT COUNT (*) FROM TB048973"
        + " WHERE " + strRelation
        + ")"
        ;
    }
    //-------------------------------------
    public string
      GetDerivation_ProcessedVoterCount()
    //-------------------------------------
    {
      var sql = new TrlCore_SqlTable_ListVoter(
        context);
      var strRelation = StringFromRelation(
        context,
        sql.ListHeaderId,
        "=",
        ListHeaderId);
      // The voter counterpart: list voters of this header that have a DateCanvassed value, a
      // subset of VoterCount.
      strRelation = StringFromNotNullAnd(
        context,
        strRelation,
        sql.DateCanvassed);
      return "(SELECT COUNT (*)"
        + " FROM TB048928"
        + " WHERE " + strRelation
        + ")";
    }
    //-------------------------------------
    public string
      GetDerivation_VoterCount()
    //-------------------------------------
    {
      var sql = new TrlCore_SqlTable_ListVoter(context);
      var strRelation
        = StringFromRelation(
          context,
          sql.ListHeaderId,
          "=",
          ListHeaderId);
      // Counts every list voter row of the header, so the same address can be counted more than
      // once, unlike the DISTINCT count in the missing-address derivation.
      return "(SELECT COUNT (*) FROM TB048928"
        + " WHERE " + strRelation
        + ")"
        ;
    }
    //-------------------------------------
    public override string
      GetDescription()
    //-------------------------------------
    {
      string
        strDescription;
      // Uses the description only when that column was selected; for example Description "Ward 5"
      // with ID 12 gives "Ward 5 [12]", and otherwise the result is just "12".
      if (Description.Selected)
      {
        strDescription = Description.Text;
        strDescription += " [" + ListHeaderId.Data.ToString() + "]";
      }
      else
        strDescription = ListHeaderId.Data.ToString();
      return strDescription;
    }

    //----------------------------------------------------------
    [AutoUpdate]
    protected override
      (PropertyInfo[],
       FieldInfo[])
      GetReflectionInfo()
    //----------------------------------------------------------
    {
      // Public properties plus public and non-public instance fields of the runtime type, which
      // covers the protected descriptor fields and the public join fields such as sqlliststatus.
      return (GetType().GetProperties(),
        GetType().GetFields(
          BindingFlags.Public
          | BindingFlags.NonPublic
          | BindingFlags.Instance
          )
        );
    }
    //--- Begin AutoUpdate ---

    [AutoUpdate]
    [JoinInner]
    [JoinLinkage(
      "ListStatusId", "ListStatusId")]
    [JoinTableReference("sqlliststatus")]
    [JoinIdentity(
      "ListHeader_ListStatus")]
    //--------------------------------------
    public TrlCore_SqlTable_ListStatus
      Join_ListStatus()
    //--------------------------------------
    {
      // Each join may run only once per instance; a second call throws, including when
      // JoinSearchTables follows an individual join.
      if (sqlliststatus != null)
        throw new ExtCore_Exception("redundant join request");
      sqlliststatus
        = new TrlCore_SqlTable_ListStatus(context);
      // Inner join, so headers whose ListStatusId has no matching status row are left out.
      Join(48951, sqlliststatus, ListStatusId,
        sqlliststatus.ListStatusId);
      return sqlliststatus;
    }

    [AutoUpdate]
    [JoinOuter]
    [JoinLinkage(
      "PrimaryListAssignmentId", "ListAssignmentId")]
    [JoinTableReference("sqllistassignmentPrimary")]
    [JoinIdentity(
      "ListHeader_PrimaryListAssignment")]
    //-----------------------------------------------
    public TrlCore_SqlTable_ListAssignment
      JoinOuter_PrimaryListAssignment()
    //-----------------------------------------------
    {
      if (sqllistassignmentPrimary != null)
        throw new ExtCore_Exception("redundant join request");
      sqllistassignmentPrimary
        = new TrlCore_SqlTable_ListAssignment(context);
      // Outer join, so headers whose PrimaryListAssignmentId is null are kept with empty
      // assignment columns.
      JoinOuter(48986, sqllistassignmentPrimary,
        PrimaryListAssignmentId,
        sqllistassignmentPrimary.ListAssignmentId);
      return sqllistassignmentPrimary;
    }

    [AutoUpdate]
    [JoinOuter]
    [JoinLinkage(
      "ScriptAttributeId", "AttributeId")]
    [JoinTableReference("sqlvoterattribute")]
    [JoinIdentity(
      "ListHeader_VoterAttribute")]
    //--------------------------------------
    public TrlCore_SqlTable_VoterAttribute
      JoinOuter_VoterAttribute()
    //--------------------------------------
    {
      if (sqlvoterattribute != null)
        throw new ExtCore_Exception("redundant join request");
      sqlvoterattribute
        = new TrlCore_SqlTable_VoterAttribute(context);
      // Outer join on the nullable ScriptAttributeId, for the same reason as the primary
      // assignment join.
      JoinOuter(48997, sqlvoterattribute, ScriptAttributeId,
        sqlvoterattribute.AttributeId);
      return sqlvoterattribute;
    }

    //--- End AutoUpdate ---

    //-------------------------------------
    public override void
      JoinSearchTables()
    //-------------------------------------
    {
      // The order matters: the voter join is made on sqllistassignmentPrimary, which is null until
      // JoinOuter_PrimaryListAssignment has run.
      Join_ListStatus();
      JoinOuter_PrimaryListAssignment();
      sqllistassignmentPrimary
        .Join_Voter();
      JoinOuter_VoterAttribute();
    }
    //-------------------------------------
    public override void
      JoinTableGroup(
      int intJoinTableGroup
      )
    //-------------------------------------
    {
      switch (intJoinTableGroup)
      {
        // 131886 is the only group number accepted; any other value throws.
        case 131886:
          JoinTableGroup_1();
          break;
        default:
          throw new ExtCore_Exception();
      }
    }

    //--------------------------------
    public void
      JoinTableGroup_1()
    //--------------------------------
    {
      Join_ListStatus();
      // Records the group that was joined, after Join_ListStatus succeeds.
      TableGroupJoined = 131886;
    }

    //-------------------------------------
    public override void
      SelectColumnGroup(
      int intSelectColumnGroup
      )
    //-------------------------------------
    {
      switch (intSelectColumnGroup)
      {
        // Three group numbers are accepted, 131883, 134164 and 3, each mapped to one method; any
        // other value throws.
        case 131883:
          SelectColumnGroup_1();
          break;
        case 134164:
          SelectColumnGroup_2();
          break;
        case 3:
          SelectColumnGroup_3();
          break;
        default:
          throw new ExtCore_Exception();
      }
    }
    //-------------------------------------
    public void
      SelectColumnGroup_1()
    //-------------------------------------
    {
      // Only one column group per instance: a group that is already selected makes this throw
      // before any column is added.
      if (ColumnGroupSelected != 0)
        ThrowError_ColumnGroupAlreadySelected
          (ExtCore_Debug.GetSourceLoc());
      SelectColumn(ListHeaderId);
      SelectColumn(DateCreated);
      SelectColumn(DateOpened);
      SelectColumn(DateClosed);
      SelectColumn(Description);
      SelectColumn(ListStatusId);
      SelectColumn(PrimaryListAssignmentId);
      SelectColumn(ScriptAttributeId);
      SelectColumn(AddressCount);
      SelectColumn(AssignmentCount);
      SelectColumn(ProcessedAddressCount);
      SelectColumn(VoterCount);
      SelectColumn(ProcessedVoterCount);
      // The last two columns come from the joined status table, so Join_ListStatus must already
      // have run or sqlliststatus is null here.
      SelectColumn(sqlliststatus.ListStatusId);
      SelectColumn(sqlliststatus.Description);
      ColumnGroupSelected = 131883;
    }
    //-------------------------------------
    public void
      SelectColumnGroup_2()
    //-------------------------------------
    {
      if (ColumnGroupSelected != 0)
        ThrowError_ColumnGroupAlreadySelected
          (ExtCore_Debug.GetSourceLoc());
      SelectColumn(ListHeaderId);
      SelectColumn(DateCreated);
      SelectColumn(DateOpened);
      SelectColumn(DateClosed);
      SelectColumn(Description);
      SelectColumn(ListStatusId);
      SelectColumn(PrimaryListAssignmentId);
      SelectColumn(ScriptAttributeId);
      SelectColumn(AddressCount);
      SelectColumn(AssignmentCount);
      SelectColumn(ProcessedAddressCount);
      SelectColumn(VoterCount);
      SelectColumn(ProcessedVoterCount);
      // Group 2 matches group 1 with LastTransactionNumber added before the status columns.
      SelectColumn(LastTransactionNumber);
      SelectColumn(sqlliststatus.ListStatusId);
      SelectColumn(sqlliststatus.Description);
      // Recorded last, so the guard above blocks any further group selection on this instance.
      ColumnGroupSelected = 134164;
    }
    //-------------------------------------
    public void
      SelectColumnGroup_3()
    //-------------------------------------
    {
      if (ColumnGroupSelected != 0)
        ThrowError_ColumnGroupAlreadySelected(
          ExtCore_Debug.GetSourceLoc()
          );
      SelectColumn(ListHeaderId);
      SelectColumn(DateCreated);
      SelectColumn(DateOpened);
      SelectColumn(DateClosed);
      SelectColumn(Description);
      SelectColumn(ListStatusId);
      SelectColumn(PrimaryListAssignmentId);
      SelectColumn(ScriptAttributeId);
      // Group 3 is the only group that adds the lawn sign columns; it also includes
      // LastTransactionNumber like group 2.
      SelectColumn(IncludeLawnSignQuestion);
      SelectColumn(LawnSignQuestion);
      SelectColumn(AddressCount);
      SelectColumn(AssignmentCount);
      SelectColumn(ProcessedAddressCount);
      SelectColumn(VoterCount);
      SelectColumn(ProcessedVoterCount);
      SelectColumn(LastTransactionNumber);
      SelectColumn(sqlliststatus.ListStatusId);
      SelectColumn(sqlliststatus.Description);
      // Unlike the other groups, this one records the small number 3, which matches its case label
      // in SelectColumnGroup.
      ColumnGroupSelected = 3;
    }
    //-------------------------------------
    public override void
      SetTableInfo()
    //-------------------------------------
    {
      TableName = "TB048927";
      TableId = 48927;
      ViewName = "viewListHeader";
      DisplayName = "List Header";
      SymbolicName = "ListHeader";
      TriggersSupplied = true;
      // SqlInitialize is called only after all of the table identifiers above have been assigned.
      SqlInitialize();
    }

    //-------------------------------------------
    public override string
      XmrGetDetailText()
    //-------------------------------------------
    {
      // Formats whichever record is current, using the record-taking overload below.
      return XmrGetDetailText(datarecordCurrent);
    }

    //-------------------------------------------
    public override string
      XmrGetDetailText(
      ExtCore_DataRecord datarecord
      )
    //-------------------------------------------
    {
      var s = new StringBuilder(1000);
      string
        strText;
      // Only detail format 53492 is handled; any other format returns a fixed placeholder text.
      if (DetailTextFormat == 53492)
      {
        s.Append("Created: ");
        s.Append(
          ExtCore_DateTime.ToString_CultureSensitive(
            context,
            DateCreated.GetGenericData(datarecord)));
        s.Append(", Status: ");
        // Reads the status description from the joined table, so this format also needs
        // Join_ListStatus to have run.
        s.Append(sqlliststatus.Description.GetGenericData(datarecord));
        strText = s.ToString();
      }
      else
        strText = "<DetailTextFormat not specified in SqlTable>";
      return strText;
    }

    //-------------------------------------------
    public override string
      XmrGetDisplayText()
    //-------------------------------------------
    {
      return XmrGetDisplayText(datarecordCurrent);
    }

    //-------------------------------------------
    public override string
      XmrGetDisplayText(
      ExtCore_DataRecord datarecord
      )
    //--------------------------------------------
    {
      string
        strText;
      // Shows "Description [ListHeaderId]" from the given record whether or not Description was
      // selected, unlike GetDescription.
      strText
        = Description.GetGenericData(datarecord)
        + " ["
        + ListHeaderId.GetGenericData(datarecord).ToString()
        + "]"
        ;
      return strText;
    }
    //--- End of AutoUpdate ---
  }
}
