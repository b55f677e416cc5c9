/*
 * Maps one table of recorded email link clicks onto lazily built column descriptors: a click date
 * plus integer keys for campaign, message, tracked link and contact. Each column property creates
 * its descriptor on first read and caches it in the matching protected field, so later reads share
 * one object. Each join method creates a related table object, stores it in a public field and
 * registers the join, and throws if that field is already set. JoinSearchTables calls four of
 * these joins in turn, so it needs an instance with none of them made. The query helpers set a
 * filter and then either run a load or delete or return the generated SQL text.
 */
using System.Reflection;
using System.Data.SqlClient;
using ExtCore;

namespace TrlCore
{
[AutoUpdate]
[SqlTable]
public class TrlCore_SqlTable_EmailClickedLink : TrlCore_SqlTable
{
  /// <summary>
  /// Descriptor caches that stay null until the matching column property is first read, so reading
  /// a field directly before its property has run gives null.
  /// </summary>
  protected ExtCore_DescDateTime _ClickedDate;
  protected ExtCore_DescInteger _CampaignId;
  protected ExtCore_DescInteger _ClickedLinkId;
  protected ExtCore_DescInteger _LinkId;
  protected ExtCore_DescInteger _MessageId;
  protected ExtCore_DescInteger _VoterId;

  /// <summary>
  /// Numeric column ids; each is passed with its paired _CL_ name to the Create call in the column
  /// property.
  /// </summary>
  public const int _ID_CampaignId = 43749;
  public const int _ID_ClickedDate = 43241;
  public const int _ID_ClickedLinkId = 43244;
  public const int _ID_LinkId = 43243;
  public const int _ID_MessageId = 43242;
  public const int _ID_VoterId = 43740;

  public const string _CL_CampaignId = "CL043749";
  public const string _CL_ClickedDate = "CL043241";
  public const string _CL_ClickedLinkId = "CL043244";
  public const string _CL_LinkId = "CL043243";
  public const string _CL_MessageId = "CL043242";
  public const string _CL_VoterId = "CL043740";

  /// <summary>
  /// Joined tables, set only by the Join methods below; null means that join has not been made, and
  /// a non-null value makes a repeat call of the same join throw.
  /// </summary>
  public TrlCore_SqlTable_EmailCampaign                      sqlemailcampaign;
  /// <summary>
  /// Shared by Join_Message and JoinOuter_EmailMessage, so only one of those two can run per
  /// instance.
  /// </summary>
  public TrlCore_SqlTable_EmailMessage                       sqlemailmessage_actual;
  public TrlCore_SqlTable_EmailTrackedLink                   sqlemailtrackedlink;
  public TrlCore_SqlTable_Voter                              sqlvoter;

public new TrlCore_Context context
  { get { return (TrlCore_Context)base.context; } }

/// <summary>
/// Static, so one StaticData object is shared by every instance of this class.
/// </summary>
public override ExtCore_SqlTableStaticData StaticData	{ get { return _StaticData; } }
private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();


[ColumnDescriptor]
public ExtCore_DescDateTime ClickedDate
	{
	get
    {
		// Created on first access only; the settings below are applied once, when the descriptor
		// is built.
		if (_ClickedDate == null)
          {_ClickedDate = CreateDescDateTime(_ID_ClickedDate, _CL_ClickedDate, "ClickedDate");
           _ClickedDate.LargeDateTime = true;
           // "g" is the .NET general pattern of short date plus short time.
           _ClickedDate.DefaultDisplayFormat = "g";
          }

		return _ClickedDate;
		}
	}

[ColumnDescriptor]
public ExtCore_DescInteger CampaignId
	{
	get
    {
		if (_CampaignId == null)
          {_CampaignId = CreateDescInteger(_ID_CampaignId, _CL_CampaignId, "CampaignId");
           // CampaignId and MessageId accept null, while the other integer columns here leave
           // NullAllowed unset.
           _CampaignId.NullAllowed = true;
          }

		return _CampaignId;
		}
	}

/// <summary>
/// Built with CreateDescInteger_Identity, which makes this the identity key; it is the second
/// column in every index and sort order below.
/// </summary>
[IdentityKey]
[ColumnDescriptor]
public ExtCore_DescInteger ClickedLinkId
	{
	get
    {
		if (_ClickedLinkId == null)
          {_ClickedLinkId = CreateDescInteger_Identity(_ID_ClickedLinkId, _CL_ClickedLinkId, "ClickedLinkId");
          }

		return _ClickedLinkId;
		}
	}

[ColumnDescriptor]
public ExtCore_DescInteger LinkId
	{
	get
    {
		if (_LinkId == null)
          {_LinkId = CreateDescInteger(_ID_LinkId, _CL_LinkId, "LinkId");
          }

		return _LinkId;
		}
	}

[ColumnDescriptor]
public ExtCore_DescInteger MessageId
	{
	get
    {
		if (_MessageId == null)
          {_MessageId = CreateDescInteger(_ID_MessageId, _CL_MessageId, "MessageId");
           _MessageId.NullAllowed = true;
          }

		return _MessageId;
		}
	}

[ColumnDescriptor]
public ExtCore_DescInteger VoterId
	{
	get
    {
		if (_VoterId == null)
          {_VoterId = CreateDescInteger(_ID_VoterId, _CL_VoterId, "VoterId");
           // Labels follow the configured voter title: with VoterTitle "Member", DisplayLabel
           // becomes "MemberId" and LabelLong becomes "Member Id".
           _VoterId.DisplayLabel = context.global.VoterTitle + "Id";
           _VoterId.LabelLong = context.global.VoterTitle + " Id";
           // Matches the ContactId column that JoinOuter_Voter_AsPrimary links VoterId to.
           _VoterId.EntityName =  "ContactId";
          }

		return _VoterId;
		}
	}

public TrlCore_SqlTable_EmailMessage  sqlemailmessage
	{
	get
		{
		// The join must already exist, made by Join_Message or JoinOuter_EmailMessage, before this
		// accessor returns the table.
		VerifyJoinEstablished(sqlemailmessage_actual, "TB011157");
		return sqlemailmessage_actual;
		}
	}

// ------------

public TrlCore_SqlTable_EmailClickedLink(TrlCore_Context context)
             : base(context)
	{}

public TrlCore_SqlTable_EmailClickedLink(TrlCore_Context context, bool flgSelect)
             : base(context, flgSelect)
	{}

public TrlCore_SqlTable_EmailClickedLink(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
             : base(context, sqldatabase)
	{}

public TrlCore_SqlTable_EmailClickedLink(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
             : base(context, sqldatabase, flgSelect)
	{}

public override void Correct(ExtCore_SqlConn sqlconn)
	{
	}

/// <summary>
/// Empty because each column property builds its own descriptor on demand.
/// </summary>
public override void CreateDescriptors()
	{
	}

public override void CreateTableExtension()
	{
	// Skipped once an extension exists; otherwise the global registry receives this instance so it
	// can attach one.
	if (_TableExtension == null)
    	context.global.TableExtensions.GetInstance_EmailClickedLink(this);
	}

/// <summary>
/// Each foreign key ties a local column to a column of another table, given here by table and
/// column codes.
/// </summary>
public override void DefineConstraints()
	{
	DefineConstraint_Foreign(LinkId, "TB043245", "CL043247");
	DefineConstraint_Foreign(CampaignId, "TB042304", "CL042305");
	DefineConstraint_Foreign(MessageId, "TB011157", "CL011160");
	DefineConstraint_Foreign(VoterId, "TB005498", "CL005500");
	}

public override void DefineGroupRelations()
	{
	// Runs only when the voter join has been made: the voter table defines its relations first,
	// and this table then takes its GroupRelationList.
	if (sqlvoter != null)
          {sqlvoter.DefineGroupRelations();
           this.GroupRelationList = sqlvoter.GroupRelationList;
          }
	}

/// <summary>
/// Both indexes end with ClickedLinkId, which orders entries by click id within one campaign or
/// within one link.
/// </summary>
public override void DefineIndexes()
	{
	DefineIndex(CampaignId, ClickedLinkId);
	DefineIndex(LinkId, ClickedLinkId);
	}

/// <summary>
/// Removes every row whose CampaignId equals the given value; it filters with AltWhere on a plain
/// integer and runs the delete on sqlconn immediately.
/// </summary>
public void DeleteRowsForCampaign(ExtCore_SqlConn sqlconn, int intCampaignId)
	{
	AltWhere(CampaignId, "=", intCampaignId);
	SqlDelete(sqlconn);
	}

/// <summary>
/// Unlike DeleteRowsForCampaign, this only builds a parameterised delete and returns its SQL text
/// for the caller to batch.
/// </summary>
public string DeleteRowsForVoter_Batch(ExtCore_SqlParm sqlparmVoterId)
	{
	Where(VoterId, "=", sqlparmVoterId);

	return SqlDelete_Batch();
	}

[AutoUpdate]
protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
	{
	// GetType() gives the runtime type, and the field list includes non-public instance fields,
	// which covers the protected descriptor caches above.
	return (this.GetType().GetProperties(), this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
	}

[AutoUpdate]
[JoinInner]
[JoinLinkage("MessageId", "MessageId")]
[JoinTableReference("sqlemailmessage_actual")]
public TrlCore_SqlTable_EmailMessage Join_Message()
	{
	// If the join is already made, a repeat call throws instead of replacing the joined table.
	if (sqlemailmessage_actual != null)
     	throw new ExtCore_Exception("redundant join request", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_EmailClickedLink.CS", "Join_Message", 233);
	sqlemailmessage_actual = new TrlCore_SqlTable_EmailMessage(context);
	Join(sqlemailmessage_actual, MessageId, sqlemailmessage_actual.MessageId);
	return sqlemailmessage_actual;
	}

/// <summary>
/// This is an outer join, so clicks with no matching campaign row are kept; CampaignId links to the
/// campaign's EmailCampaignId.
/// </summary>
[AutoUpdate]
[JoinOuter]
[JoinLinkage("CampaignId", "EmailCampaignId")]
[JoinTableReference("sqlemailcampaign")]
public TrlCore_SqlTable_EmailCampaign JoinOuter_EmailCampaign()
	{
	if (sqlemailcampaign != null)
     	throw new ExtCore_Exception("redundant join request", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_EmailClickedLink.CS", "JoinOuter_EmailCampaign", 249);
	sqlemailcampaign = new TrlCore_SqlTable_EmailCampaign(context);
	JoinOuter(sqlemailcampaign, CampaignId, sqlemailcampaign.EmailCampaignId);
	return sqlemailcampaign;
	}

[AutoUpdate]
[JoinOuter]
[JoinLinkage("MessageId", "MessageId")]
[JoinTableReference("sqlemailmessage_actual")]
public TrlCore_SqlTable_EmailMessage JoinOuter_EmailMessage()
	{
	if (sqlemailmessage_actual != null)
     	throw new ExtCore_Exception("redundant join request", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_EmailClickedLink.CS", "JoinOuter_EmailMessage", 265);
	sqlemailmessage_actual = new TrlCore_SqlTable_EmailMessage(context);
	JoinOuter(sqlemailmessage_actual, MessageId, sqlemailmessage_actual.MessageId);
	return sqlemailmessage_actual;
	}

[AutoUpdate]
[JoinOuter]
[JoinLinkage("LinkId", "LinkId")]
[JoinTableReference("sqlemailtrackedlink")]
public TrlCore_SqlTable_EmailTrackedLink JoinOuter_EmailTrackedLink()
	{
	if (sqlemailtrackedlink != null)
     	throw new ExtCore_Exception("redundant join request", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_EmailClickedLink.CS", "JoinOuter_EmailTrackedLink", 281);
	sqlemailtrackedlink = new TrlCore_SqlTable_EmailTrackedLink(context);
	JoinOuter(sqlemailtrackedlink, LinkId, sqlemailtrackedlink.LinkId);
	return sqlemailtrackedlink;
	}

/// <summary>
/// Joins the voter table under an alias, linking VoterId to the voter's ContactId.
/// </summary>
[AutoUpdate]
[JoinOuter]
[JoinLinkage("VoterId", "ContactId")]
[JoinTableReference("sqlvoter")]
[JoinTableNameAs("Voter_Primary")]
public TrlCore_SqlTable_Voter JoinOuter_Voter_AsPrimary()
	{
	if (sqlvoter != null)
     	throw new ExtCore_Exception("redundant join request", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_EmailClickedLink.CS", "JoinOuter_Voter_AsPrimary", 298);
	sqlvoter = new TrlCore_SqlTable_Voter(context);
	// The alias is assigned before the join is registered.
	sqlvoter.TableNameAs = "TB008485";
	JoinOuter(sqlvoter, VoterId, sqlvoter.ContactId);
	return sqlvoter;
	}

/// <summary>
/// Each call below throws if its join already exists, so this must run on an instance with no joins
/// yet. The last step lets the voter table add its own search joins and relies on sqlvoter having
/// just been set.
/// </summary>
public override void JoinSearchTables()
	{
	JoinOuter_EmailMessage();
	JoinOuter_EmailCampaign();
	JoinOuter_EmailTrackedLink();
	JoinOuter_Voter_AsPrimary();

	sqlvoter.JoinSearchTables();
	}

/// <summary>
/// Loads one contact's clicks ordered by click date, with click id breaking ties between equal
/// dates, and filters with AltWhere on a plain integer.
/// </summary>
public void LoadRowsForVoter(ExtCore_SqlConn sqlconn, int intVoterId)
	{
	SetDateSequenceOrder(ClickedDate, ClickedLinkId);
	AltWhere(VoterId, "=", intVoterId);
	SqlLoad(sqlconn);
	}

/// <summary>
/// Builds a parameterised select for one contact and returns the SQL text without running it.
/// </summary>
public string SelectRowsForVoter(ExtCore_SqlParm sqlparmVoterId)
	{
	Where(VoterId, "=", sqlparmVoterId);
	SetSqlSelect();

	return strSql;
	}

/// <summary>
/// List views use a date-sequence order on ClickedDate then ClickedLinkId; SetDefaultOrder uses the
/// same two columns through SetOrder.
/// </summary>
public override void SetDefaultListOrder()
	{
	SetDateSequenceOrder(ClickedDate, ClickedLinkId);
	}

public override void SetDefaultOrder()
	{
	SetOrder(ClickedDate, ClickedLinkId);
	}

public override void SetTableInfo()
	{
	// TableId repeats the digits of TableName.
	TableName = "TB043240";
	TableId = 43240;
	ViewName = "viewEmailClickedLink";
	DisplayName = "EmailClickedLink";
	SymbolicName = "EmailClickedLink";
	TriggersSupplied = true;

	// Runs last, after the table name, id, view and labels have been assigned.
	SqlInitialize();
	}

// ------------
} // class TrlCore_SqlTable_EmailClickedLink
} // namespace TrlCore
