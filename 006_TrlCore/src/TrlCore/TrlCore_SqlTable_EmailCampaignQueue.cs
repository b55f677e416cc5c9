/*
 * Describes one database table of queued email campaigns for the ExtCore table framework, where
 * each column is a descriptor created on first access from a numeric id, a constraint name and a
 * column name. SetTableInfo, DefineConstraints and DefineIndexes give the table its name,
 * database, unique and foreign constraints and indexes. OpenRate and MessagesLeftToSend are
 * virtual columns whose derivation is a constant; UpdateVirtualColumns fills them row by row after
 * a select, through CalculateOpenRate and CalculateMessagesLeftToSend. Join_Organization links
 * rows to the organization table through OrgId and keeps that table in sqlorg, and the two
 * Translate methods turn Request and Status codes into display text.
 */
using ExtCore;
using System;
using System.Data;

namespace TrlCore
{
  /// <summary>
  /// The SqlTable and AutoUpdate attributes mark the class for the framework; the AutoUpdate
  /// members below supply the reflection data that feature works from.
  /// </summary>
  [SqlTable]
  [AutoUpdate]
  public class TrlCore_SqlTable_EmailCampaignQueue : TrlCore_SqlTable
  {
    //###
    //### descriptor declarations
    //###

    protected ExtCore_DescBool _ListBuilt;
    /// <summary>
    /// Like _ListBuilt, every descriptor field stays null until its property getter first runs and
    /// then holds that one descriptor for the life of the instance, so settings made in a getter
    /// apply only once.
    /// </summary>
    protected ExtCore_DescBool _SuppressAddressesWithNoPriorOpens;
    protected ExtCore_DescBool _TestRun;
    protected ExtCore_DescDateTime _DateQueued;
    protected ExtCore_DescDateTime _DateScheduled;
    protected ExtCore_DescDateTime _DateSubmissionCompleted;
    protected ExtCore_DescDateTime _DateSubmissionStarted;
    protected ExtCore_DescDecimal _OpenRate;
    protected ExtCore_DescInteger _AbuseComplaintsReceived;
    protected ExtCore_DescInteger _CampaignId;
    protected ExtCore_DescInteger _EmailCampaignQueueId;
    protected ExtCore_DescInteger _MessagesBounced;
    protected ExtCore_DescInteger _MessagesLeftToSend;
    protected ExtCore_DescInteger _MessagesOpened;
    protected ExtCore_DescInteger _MessagesPerHour;
    protected ExtCore_DescInteger _MessagesPerHourOriginal;
    protected ExtCore_DescInteger _MessagesSubmitted;
    protected ExtCore_DescInteger _MessagesSuppressed;
    protected ExtCore_DescInteger _MetaDatabaseId;
    protected ExtCore_DescInteger _OrgId;
    protected ExtCore_DescInteger _Recipients;
    protected ExtCore_DescInteger _Request;
    protected ExtCore_DescInteger _Status;
    protected ExtCore_DescInteger _TrackedClicksProcessed;
    protected ExtCore_DescInteger _UnsubscribesProcessed;
    protected ExtCore_DescString _CampaignName;
    protected ExtCore_DescString _ListSource;

    //###
    //### global id constant declarations
    //###

    public const int _ID_AbuseComplaintsReceived = 46926;
    /// <summary>
    /// Each id is passed with its matching CL name to the create call in the property of the same
    /// name; every CL name is "CL" followed by the id padded to six digits, so 46922 pairs with
    /// CL046922.
    /// </summary>
    public const int _ID_CampaignId = 46922;
    public const int _ID_CampaignName = 46923;
    public const int _ID_DateQueued = 46917;
    public const int _ID_DateScheduled = 48148;
    public const int _ID_DateSubmissionCompleted = 46919;
    public const int _ID_DateSubmissionStarted = 46918;
    public const int _ID_EmailCampaignQueueId = 46916;
    public const int _ID_ListBuilt = 51227;
    public const int _ID_ListSource = 51228;
    public const int _ID_MessagesBounced = 46927;
    public const int _ID_MessagesLeftToSend = 48145;
    public const int _ID_MessagesOpened = 46929;
    public const int _ID_MessagesPerHour = 48133;
    public const int _ID_MessagesPerHourOriginal = 48134;
    public const int _ID_MessagesSubmitted = 46925;
    public const int _ID_MessagesSuppressed = 51110;
    public const int _ID_MetaDatabaseId = 46921;
    public const int _ID_OpenRate = 46930;
    public const int _ID_OrgId = 46920;
    public const int _ID_Recipients = 46924;
    public const int _ID_Request = 48135;
    public const int _ID_Status = 48136;
    public const int _ID_SuppressAddressesWithNoPriorOpens = 56440;
    public const int _ID_TestRun = 47037;
    public const int _ID_TrackedClicksProcessed = 46931;
    public const int _ID_UnsubscribesProcessed = 46928;

    //###
    //### constraint name constant declarations
    //###

    public const string _CL_AbuseComplaintsReceived = "CL046926";
    public const string _CL_CampaignId = "CL046922";
    public const string _CL_CampaignName = "CL046923";
    public const string _CL_DateQueued = "CL046917";
    public const string _CL_DateScheduled = "CL048148";
    public const string _CL_DateSubmissionCompleted = "CL046919";
    public const string _CL_DateSubmissionStarted = "CL046918";
    public const string _CL_EmailCampaignQueueId = "CL046916";
    public const string _CL_ListBuilt = "CL051227";
    public const string _CL_ListSource = "CL051228";
    public const string _CL_MessagesBounced = "CL046927";
    public const string _CL_MessagesLeftToSend = "CL048145";
    public const string _CL_MessagesOpened = "CL046929";
    public const string _CL_MessagesPerHour = "CL048133";
    public const string _CL_MessagesPerHourOriginal = "CL048134";
    public const string _CL_MessagesSubmitted = "CL046925";
    public const string _CL_MessagesSuppressed = "CL051110";
    public const string _CL_MetaDatabaseId = "CL046921";
    public const string _CL_OpenRate = "CL046930";
    public const string _CL_OrgId = "CL046920";
    public const string _CL_Recipients = "CL046924";
    public const string _CL_Request = "CL048135";
    public const string _CL_Status = "CL048136";
    public const string _CL_SuppressAddressesWithNoPriorOpens = "CL056440";
    public const string _CL_TestRun = "CL047037";
    public const string _CL_TrackedClicksProcessed = "CL046931";
    public const string _CL_UnsubscribesProcessed = "CL046928";

    //###
    //### properties
    //###

    public new TrlCore_Context context {
      // Hides the base context with a typed view; every constructor accepts only a
      // TrlCore_Context, so the cast holds for contexts given through them.
      get { return (TrlCore_Context)base.context; }
    }

    /// <summary>
    /// Null until Join_Organization runs; a second call to that method throws instead of replacing
    /// it.
    /// </summary>
    public TrlCore_SqlTable_Organization sqlorg;

    /// <summary>
    /// Returns one static instance shared by every EmailCampaignQueue table object, not
    /// per-instance data.
    /// </summary>
    public override ExtCore_SqlTableStaticData StaticData
    {
      get { return _StaticData; }
    }

    [ColumnDescriptor()]
    public ExtCore_DescBool ListBuilt
    {
      get {
        if (_ListBuilt == null) {
          // Passes true as a fourth argument, as TestRun does, while
          // SuppressAddressesWithNoPriorOpens uses the three-argument form.
          _ListBuilt = CreateDescBool(_ID_ListBuilt,_CL_ListBuilt,"ListBuilt",true);
        }
        return _ListBuilt;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescBool SuppressAddressesWithNoPriorOpens
    {
      get {
        if (_SuppressAddressesWithNoPriorOpens == null) {
          _SuppressAddressesWithNoPriorOpens = CreateDescBool(_ID_SuppressAddressesWithNoPriorOpens,_CL_SuppressAddressesWithNoPriorOpens,"SuppressAddressesWithNoPriorOpens");
        }
        return _SuppressAddressesWithNoPriorOpens;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescBool TestRun
    {
      get {
        if (_TestRun == null) {
          _TestRun = CreateDescBool(_ID_TestRun,_CL_TestRun,"TestRun",true);
        }
        return _TestRun;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescDateTime DateQueued
    {
      get {
        if (_DateQueued == null) {
          _DateQueued = CreateDescDateTime(_ID_DateQueued,_CL_DateQueued,"DateQueued");
          // Every one of the four date columns gets the same two settings; "g" is the .NET general
          // short date and short time pattern.
          _DateQueued.LargeDateTime = true;
          _DateQueued.DefaultDisplayFormat = "g";
        }
        return _DateQueued;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescDateTime DateScheduled
    {
      get {
        if (_DateScheduled == null) {
          _DateScheduled = CreateDescDateTime(_ID_DateScheduled,_CL_DateScheduled,"DateScheduled");
          _DateScheduled.LargeDateTime = true;
          _DateScheduled.DefaultDisplayFormat = "g";
        }
        return _DateScheduled;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescDateTime DateSubmissionCompleted
    {
      get {
        if (_DateSubmissionCompleted == null) {
          _DateSubmissionCompleted = CreateDescDateTime(_ID_DateSubmissionCompleted,_CL_DateSubmissionCompleted,"DateSubmissionCompleted");
          _DateSubmissionCompleted.LargeDateTime = true;
          _DateSubmissionCompleted.DefaultDisplayFormat = "g";
        }
        return _DateSubmissionCompleted;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescDateTime DateSubmissionStarted
    {
      get {
        if (_DateSubmissionStarted == null) {
          _DateSubmissionStarted = CreateDescDateTime(_ID_DateSubmissionStarted,_CL_DateSubmissionStarted,"DateSubmissionStarted");
          _DateSubmissionStarted.LargeDateTime = true;
          _DateSubmissionStarted.DefaultDisplayFormat = "g";
        }
        return _DateSubmissionStarted;
      }
    }

    [VirtualColumnDescriptor()]
    public ExtCore_DescDecimal OpenRate
    {
      get {
        if (_OpenRate == null) {
          // The 2 passed here matches the two decimal places CalculateOpenRate rounds to; the
          // constant derivation means the database supplies no real figure, so the value must come
          // from CalculateOpenRate.
          _OpenRate = CreateDescDecimal(_ID_OpenRate,_CL_OpenRate,"OpenRate",2);
          _OpenRate.Derivation = "(0.0)";
        }
        return _OpenRate;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescInteger AbuseComplaintsReceived
    {
      get {
        if (_AbuseComplaintsReceived == null) {
          _AbuseComplaintsReceived = CreateDescInteger(_ID_AbuseComplaintsReceived,_CL_AbuseComplaintsReceived,"AbuseComplaintsReceived");
        }
        return _AbuseComplaintsReceived;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescInteger CampaignId
    {
      get {
        if (_CampaignId == null) {
          // The choice between the two create calls is made once, from the UserId in effect at
          // first access; the cached descriptor is kept even if that id changes later.
          if (context.global.UserId == 5) {
            _CampaignId = CreateDescInteger(_ID_CampaignId,_CL_CampaignId,"CampaignId",true);
          } else {
            _CampaignId = CreateDescInteger(_ID_CampaignId,_CL_CampaignId,"CampaignId");
          }
        }
        return _CampaignId;
      }
    }

    [ColumnDescriptor()] [IdentityKey()]
    public ExtCore_DescInteger EmailCampaignQueueId
    {
      get {
        if (_EmailCampaignQueueId == null) {
          // Uses the identity form of the integer create call, matching the IdentityKey attribute;
          // this column is also the second key of the DateQueued index.
          _EmailCampaignQueueId = CreateDescInteger_Identity(_ID_EmailCampaignQueueId,_CL_EmailCampaignQueueId,"EmailCampaignQueueId");
        }
        return _EmailCampaignQueueId;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescInteger MessagesBounced
    {
      get {
        if (_MessagesBounced == null) {
          _MessagesBounced = CreateDescInteger(_ID_MessagesBounced,_CL_MessagesBounced,"MessagesBounced");
        }
        return _MessagesBounced;
      }
    }

    [VirtualColumnDescriptor()]
    public ExtCore_DescInteger MessagesLeftToSend
    {
      get {
        if (_MessagesLeftToSend == null) {
          _MessagesLeftToSend = CreateDescInteger(_ID_MessagesLeftToSend,_CL_MessagesLeftToSend,"MessagesLeftToSend");
          // As with OpenRate, the stored derivation is a constant, and the real count is filled in
          // by CalculateMessagesLeftToSend.
          _MessagesLeftToSend.Derivation = "(0)";
        }
        return _MessagesLeftToSend;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescInteger MessagesOpened
    {
      get {
        if (_MessagesOpened == null) {
          _MessagesOpened = CreateDescInteger(_ID_MessagesOpened,_CL_MessagesOpened,"MessagesOpened");
        }
        return _MessagesOpened;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescInteger MessagesPerHour
    {
      get {
        if (_MessagesPerHour == null) {
          _MessagesPerHour = CreateDescInteger(_ID_MessagesPerHour,_CL_MessagesPerHour,"MessagesPerHour");
        }
        return _MessagesPerHour;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescInteger MessagesPerHourOriginal
    {
      get {
        if (_MessagesPerHourOriginal == null) {
          _MessagesPerHourOriginal = CreateDescInteger(_ID_MessagesPerHourOriginal,_CL_MessagesPerHourOriginal,"MessagesPerHourOriginal");
        }
        return _MessagesPerHourOriginal;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescInteger MessagesSubmitted
    {
      get {
        if (_MessagesSubmitted == null) {
          _MessagesSubmitted = CreateDescInteger(_ID_MessagesSubmitted,_CL_MessagesSubmitted,"MessagesSubmitted");
        }
        return _MessagesSubmitted;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescInteger MessagesSuppressed
    {
      get {
        if (_MessagesSuppressed == null) {
          _MessagesSuppressed = CreateDescInteger(_ID_MessagesSuppressed,_CL_MessagesSuppressed,"MessagesSuppressed");
        }
        return _MessagesSuppressed;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescInteger MetaDatabaseId
    {
      get {
        if (_MetaDatabaseId == null) {
          _MetaDatabaseId = CreateDescInteger(_ID_MetaDatabaseId,_CL_MetaDatabaseId,"MetaDatabaseId");
        }
        return _MetaDatabaseId;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescInteger OrgId
    {
      get {
        if (_OrgId == null) {
          _OrgId = CreateDescInteger(_ID_OrgId,_CL_OrgId,"OrgId");
        }
        return _OrgId;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescInteger Recipients
    {
      get {
        if (_Recipients == null) {
          _Recipients = CreateDescInteger(_ID_Recipients,_CL_Recipients,"Recipients");
        }
        return _Recipients;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescInteger Request
    {
      get {
        if (_Request == null) {
          _Request = CreateDescInteger(_ID_Request,_CL_Request,"Request");
        }
        return _Request;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescInteger Status
    {
      get {
        if (_Status == null) {
          _Status = CreateDescInteger(_ID_Status,_CL_Status,"Status");
        }
        return _Status;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescInteger TrackedClicksProcessed
    {
      get {
        if (_TrackedClicksProcessed == null) {
          _TrackedClicksProcessed = CreateDescInteger(_ID_TrackedClicksProcessed,_CL_TrackedClicksProcessed,"TrackedClicksProcessed");
        }
        return _TrackedClicksProcessed;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescInteger UnsubscribesProcessed
    {
      get {
        if (_UnsubscribesProcessed == null) {
          _UnsubscribesProcessed = CreateDescInteger(_ID_UnsubscribesProcessed,_CL_UnsubscribesProcessed,"UnsubscribesProcessed");
        }
        return _UnsubscribesProcessed;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString CampaignName
    {
      get {
        if (_CampaignName == null) {
          // Both string columns are created with a length of 255, the same as ListSource below.
          _CampaignName = CreateDescString(_ID_CampaignName,_CL_CampaignName,"CampaignName",255);
        }
        return _CampaignName;
      }
    }

    [ColumnDescriptor()]
    public ExtCore_DescString ListSource
    {
      get {
        if (_ListSource == null) {
          _ListSource = CreateDescString(_ID_ListSource,_CL_ListSource,"ListSource",255);
        }
        return _ListSource;
      }
    }

    //###
    //### constructors
    //###

    public TrlCore_SqlTable_EmailCampaignQueue(TrlCore_Context context) : base(context)
    {
    }

    /// <summary>
    /// The flgSelect and sqldatabase arguments of these constructors are handed to the base class
    /// unchanged.
    /// </summary>
    public TrlCore_SqlTable_EmailCampaignQueue(TrlCore_Context context, bool flgSelect) : base(context,flgSelect)
    {
    }

    public TrlCore_SqlTable_EmailCampaignQueue(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context,sqldatabase)
    {
    }

    public TrlCore_SqlTable_EmailCampaignQueue(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context,sqldatabase,flgSelect)
    { 
    }

    //###
    //### table methods
    //###

    public void CalculateMessagesLeftToSend()
    {
      DataTable _dtable;

      _dtable = (DataTable)dtable;

      // Descriptors are read below with no row index, so each pass works on the row that
      // GetData(s) made current, and rows for which it does not return 0 are skipped.
      for (int s = 0;s < _dtable.Rows.Count;s++) {
        if (GetData(s) == 0) {
          int _MessagesLeftToSend;
          bool _flgAssign;

          _flgAssign = false;

          // 48142 and 48143 are the codes TranslateInteger_Status names Completed and Cancelled,
          // so a finished or stopped campaign has nothing left to send.
          if (Status.Data == 48142 || Status.Data == 48143) {
            _MessagesLeftToSend = 0;

          } else {
            // For example 1000 recipients, 600 submitted and 50 suppressed gives 350 left to send.
            _MessagesLeftToSend = Recipients.Data
              - MessagesSubmitted.Data
              - MessagesSuppressed.Data
            ;
          }

          MessagesLeftToSend.AssignIfDifferent(_MessagesLeftToSend,ref _flgAssign);
          
          // SetData is called only when AssignIfDifferent reported a change, so unchanged rows are
          // not written back.
          if (_flgAssign) {
            SetData();
          }
        }
      }
      return;
    }

    //---

    public void CalculateOpenRate() 
    {
      DataTable _dtable;

      _dtable = (DataTable)dtable;

      // Walks every row the same way as CalculateMessagesLeftToSend, using GetData(s) to make each
      // row current.
      for (int s = 0;s < _dtable.Rows.Count;s++) {
        if (GetData(s) == 0) {
          bool _flgAssign;

          _flgAssign = false;

          // Guards the division below, so a row with nothing submitted gets a rate of 0 rather
          // than a divide-by-zero error.
          if (MessagesSubmitted.Data == 0) {
            OpenRate.AssignIfDifferent(0,ref _flgAssign);

          } else {
            // Percent opened of submitted, rounded to two places: 37 opened of 120 submitted gives
            // 3700 / 120 = 30.8333, stored as 30.83. Decimal.Round uses banker's rounding, so 1 of
            // 1600 gives 0.0625, which becomes 0.06.
            OpenRate.AssignIfDifferent(
              Decimal.Round((decimal)MessagesOpened.Data * 100 / (decimal)MessagesSubmitted.Data,2),ref _flgAssign
            );
          }

          if (_flgAssign) {
            SetData();
          }
        }
      }
      return;
    }

    //---

    //### creates the table descriptors and constraints
    public override void CreateDescriptors()
    {
      // Does nothing, because each descriptor is created on demand by its property getter.
      return;
    }

    //--

    public override void CreateTableExtension()
    {
      if (_TableExtension == null) {
        // Hands this table to the global TableExtensions registry, and only while _TableExtension
        // is still null.
        context.global.TableExtensions.GetInstance_Int_EmailCampaignQueue(this);
      }
      return;
    }

    //--

    //### defines the table constraints
    public override void DefineConstraints()
    {
      // Allows one queue row per CampaignId within an organization, and ties OrgId to a constraint
      // on another table given by the name strings.
      DefineConstraint_Unique(OrgId,CampaignId);
      DefineConstraint_Foreign(OrgId,"TB005181","CL004940");
      return;
    }

    //--

    //### defines the table indexes
    public override void DefineIndexes()
    {
      // The first index covers lookups by organization and campaign; the second orders rows by
      // queue date, with the identity column as tie-breaker.
      DefineIndex(OrgId,CampaignId);

      //--

      DefineIndex(DateQueued,EmailCampaignQueueId);

      return;
    }

    //--

    //### implements the autoupdate feature
    [AutoUpdate()]
    protected override (System.Reflection.PropertyInfo[],System.Reflection.FieldInfo[]) GetReflectionInfo()
    {
      // Returns the public properties and all public and non-public instance fields, so the
      // private descriptor fields are included alongside the public properties.
      return (
        GetType().GetProperties(),
        GetType().GetFields(System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Public|System.Reflection.BindingFlags.Instance)
      );
    }

    //--

    [JoinInner()][AutoUpdate()]
    [JoinLinkage("OrgId","OrgId")]
    [JoinTableReference("sqlorg")]
    public TrlCore_SqlTable_Organization Join_Organization()
    {
      // Joining twice would replace sqlorg and add a second join, so a repeated call throws
      // instead.
      if (sqlorg != null) {
        throw new ExtCore_Exception("redundant join request","C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_EmailCampaignQueue.CS","Join_Organization",(System.Int32)623);
      }

      // The new organization table shares this table's context, and the join matches this OrgId to
      // its OrgId, as the JoinLinkage attribute also states.
      sqlorg = new TrlCore_SqlTable_Organization(context);
      Join(sqlorg,OrgId,sqlorg.OrgId);
      return sqlorg;
    }

    //--

    //### sets general information about the instance and the table context
    public override void SetTableInfo()
    {
      // TableName and TableId carry the same number, and ViewName, DisplayName and SymbolicName
      // give other names for the same table.
      this.TableName = "TB046915";
      this.TableId = 46915;
      this.ViewName = "viewEmailCampaignQueue";
      this.DisplayName = "Email Campaign Queue";
      this.SymbolicName = "EmailCampaignQueue";
      this.CreateManually = true;
      this.TriggersSupplied = false;

      //###
      //### add database designations
      //###

      RegisteredDatabasesOnly = true;
      RegisterDatabase("License");

      // Called last, after the names, flags and database registration have all been set.
      SqlInitialize();
      
      return;
    }

    //--

    public string TranslateInteger_Request(int intRequest)
    {

      if (intRequest == 0) return "<none>";
      if (intRequest == 48137) return "Pause";
      if (intRequest == 48138) return "Resume";
      if (intRequest == 48139) return "Cancel";

      return "<unknown>";
    }

    //--

    public string TranslateInteger_Status(int intStatus)
    {

      // Unlike TranslateInteger_Request, zero reads as an empty string; unlisted codes still read
      // as "<unknown>".
      if (intStatus == 0) return "";
      if (intStatus == 48140) return "Running";
      if (intStatus == 48141) return "Paused";
      if (intStatus == 48143) return "Cancelled";
      if (intStatus == 48142) return "Completed";
      if (intStatus == 48147) return "Scheduled";

      return "<unknown>";
    }

    //--

    //### update the virtual columns in colums in this table
    public override void UpdateVirtualColumns()
    {
      // OpenRate is recalculated whenever it is selected; its inputs MessagesOpened and
      // MessagesSubmitted are not checked.
      if (OpenRate.Selected) {
        CalculateOpenRate();
      }
      
      // MessagesLeftToSend is recalculated only when it and Recipients, MessagesSubmitted and
      // Status are all selected, since its calculation reads all of them.
      if (Recipients.Selected && MessagesSubmitted.Selected && MessagesLeftToSend.Selected && Status.Selected)
      {
        CalculateMessagesLeftToSend();
      }
      
      return;
    }

    //--

    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
  }
}
