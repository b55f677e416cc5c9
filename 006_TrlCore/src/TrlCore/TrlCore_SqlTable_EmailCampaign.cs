/*
 * Describes one SQL table of email campaigns for the ExtCore data layer. Each column is exposed as
 * a descriptor that is created lazily and keyed by a numeric id and a coordinate label. Several
 * counts are virtual columns whose values come from correlated COUNT subqueries on other tables.
 * Outer joins to the campaign status, committee and favorite search tables are made on demand, and
 * the favorite search join also supplies the computed campaign-source text. After rows are read,
 * UpdateVirtualColumns fills the open rate and campaign-source columns row by row in memory; this
 * needs the columns they read to have been selected and, for the source text, the favorite search
 * join to exist. Deletion helpers remove either the campaign row alone or the campaign together
 * with its copies, links, clicked links and messages, clearing the copy reference before anything
 * is deleted.
 */
using System;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
/// <summary>
/// Table class for campaign rows, built on the TrlCore_SqlTable base. The constants give each
/// column's id and label, the protected fields cache descriptors, and the overrides below supply
/// the table name, ordering, constraints, joins and virtual-column updates.
/// </summary>
[AutoUpdate]
[SqlTable]
public class TrlCore_SqlTable_EmailCampaign : TrlCore_SqlTable
	{
    // Column IDs

    public const int _ID_AbuseCount = 46511;
    /// <summary>
    /// Numeric column ids, each passed with its matching _CL label into the descriptor's Create
    /// call.
    /// </summary>
    public const int _ID_AddressFrom = 43710;
    public const int _ID_AddressReply = 46361;
    public const int _ID_AutoGenerateTextVersion = 51127;
    public const int _ID_BodyHtml = 11090;
    public const int _ID_BodyText = 11091;
    public const int _ID_BouncedCount = 46636;
    public const int _ID_CampaignName = 42306;
    public const int _ID_CampaignSourceId = 51218;
    public const int _ID_CampaignStatusId = 51209;
    public const int _ID_ClickCount = 44420;
    public const int _ID_CommitteeFilterSQL = 51192;
    public const int _ID_CommitteeId = 46359;
    public const int _ID_ConfirmationsReceived = 47092;
    public const int _ID_ConfirmationsRequested = 47091;
    public const int _ID_CreateContactId = 51211;
    public const int _ID_DateCreated = 42311;
    public const int _ID_DateScheduled = 48149;
    public const int _ID_DateScheduled_Obsolete = 44422;
    public const int _ID_DateSubmissionCompleted = 48182;
    public const int _ID_DateSubmissionStarted = 48181;
    public const int _ID_DisplayRecipientCount = 53998;
    public const int _ID_EmailCampaignCopyId = 51119;
    public const int _ID_EmailCampaignId = 42305;
    public const int _ID_ErrorMessage = 51190;
    public const int _ID_EstimatedRecipientCount = 53997;
    public const int _ID_EventId = 52913;
    public const int _ID_ExcludeConfirmOption = 51200;
    public const int _ID_ExcludeConfirmThreshold = 51199;
    public const int _ID_FavoriteSearchId = 51193;
    public const int _ID_FavoriteSearchSQL = 51194;
    public const int _ID_FilterContent = 51174;
    public const int _ID_ForwardToFriend = 7852;
    public const int _ID_ListBuilt = 51195;
    public const int _ID_MergeKeywordSet = 52511;
    public const int _ID_OpenCount = 44630;
    public const int _ID_OpenRate = 46501;
    public const int _ID_ProductionCampaignId = 46900;
    public const int _ID_PublicArchive = 42310;
    public const int _ID_QueuedCount = 44417;
    public const int _ID_RecipientCount = 44419;
    public const int _ID_RemoveDuplicates = 51197;
    public const int _ID_RetryCount = 44421;
    public const int _ID_SenderName = 46362;
    public const int _ID_SenderOrganization = 46360;
    public const int _ID_SendToOption = 51198;
    public const int _ID_Status = 42309;
    public const int _ID_Subject = 42307;
    public const int _ID_SuppressedCount = 51109;
    public const int _ID_TestCount = 46901;
    public const int _ID_TestRun = 46899;
    public const int _ID_UnableToReadLink = 52324;
    public const int _ID_UserFilterSQL = 51196;
    public const int _ID_VirtualCampaignSource = 51225;

    // Column Coordinate Labels

    public const string _CL_AbuseCount = "CL046511";
    /// <summary>
    /// Each label is "CL" followed by the id zero-padded to six digits; for example,
    /// _ID_ForwardToFriend 7852 gives "CL007852". Derivation SQL below uses these labels as column
    /// names, so an id and its label must change together.
    /// </summary>
    public const string _CL_AddressFrom = "CL043710";
    public const string _CL_AddressReply = "CL046361";
    public const string _CL_AutoGenerateTextVersion = "CL051127";
    public const string _CL_BodyHtml = "CL011090";
    public const string _CL_BodyText = "CL011091";
    public const string _CL_BouncedCount = "CL046636";
    public const string _CL_CampaignName = "CL042306";
    public const string _CL_CampaignSourceId = "CL051218";
    public const string _CL_CampaignStatusId = "CL051209";
    public const string _CL_ClickCount = "CL044420";
    public const string _CL_CommitteeFilterSQL = "CL051192";
    public const string _CL_CommitteeId = "CL046359";
    public const string _CL_ConfirmationsReceived = "CL047092";
    public const string _CL_ConfirmationsRequested = "CL047091";
    public const string _CL_CreateContactId = "CL051211";
    public const string _CL_DateCreated = "CL042311";
    public const string _CL_DateScheduled = "CL048149";
    public const string _CL_DateScheduled_Obsolete = "CL044422";
    public const string _CL_DateSubmissionCompleted = "CL048182";
    public const string _CL_DateSubmissionStarted = "CL048181";
    public const string _CL_DisplayRecipientCount = "CL053998";
    public const string _CL_EmailCampaignCopyId = "CL051119";
    public const string _CL_EmailCampaignId = "CL042305";
    public const string _CL_ErrorMessage = "CL051190";
    public const string _CL_EstimatedRecipientCount = "CL053997";
    public const string _CL_EventId = "CL052913";
    public const string _CL_ExcludeConfirmOption = "CL051200";
    public const string _CL_ExcludeConfirmThreshold = "CL051199";
    public const string _CL_FavoriteSearchId = "CL051193";
    public const string _CL_FavoriteSearchSQL = "CL051194";
    public const string _CL_FilterContent = "CL051174";
    public const string _CL_ForwardToFriend = "CL007852";
    public const string _CL_ListBuilt = "CL051195";
    public const string _CL_MergeKeywordSet = "CL052511";
    public const string _CL_OpenCount = "CL044630";
    public const string _CL_OpenRate = "CL046501";
    public const string _CL_ProductionCampaignId = "CL046900";
    public const string _CL_PublicArchive = "CL042310";
    public const string _CL_QueuedCount = "CL044417";
    public const string _CL_RecipientCount = "CL044419";
    public const string _CL_RemoveDuplicates = "CL051197";
    public const string _CL_RetryCount = "CL044421";
    public const string _CL_SenderName = "CL046362";
    public const string _CL_SenderOrganization = "CL046360";
    public const string _CL_SendToOption = "CL051198";
    public const string _CL_Status = "CL042309";
    public const string _CL_Subject = "CL042307";
    public const string _CL_SuppressedCount = "CL051109";
    public const string _CL_TestCount = "CL046901";
    public const string _CL_TestRun = "CL046899";
    public const string _CL_UnableToReadLink = "CL052324";
    public const string _CL_UserFilterSQL = "CL051196";
    public const string _CL_VirtualCampaignSource = "CL051225";

    /// <summary>
    /// Descriptor caches stay null until the matching property below first builds the descriptor.
    /// Code in this class should read columns through the property, not the field, or it may see
    /// null.
    /// </summary>
    protected ExtCore_DescBool _AutoGenerateTextVersion;
    protected ExtCore_DescBool _FilterContent;
    protected ExtCore_DescBool _ForwardToFriend;
    protected ExtCore_DescBool _ListBuilt;
    protected ExtCore_DescBool _PublicArchive;
    protected ExtCore_DescBool _RemoveDuplicates;
    protected ExtCore_DescBool _TestRun;
    protected ExtCore_DescBool _UnableToReadLink;
    protected ExtCore_DescDateTime _DateCreated;
    protected ExtCore_DescDateTime _DateScheduled;
    protected ExtCore_DescDateTime _DateScheduled_Obsolete;
    protected ExtCore_DescDateTime _DateSubmissionCompleted;
    protected ExtCore_DescDateTime _DateSubmissionStarted;
    protected ExtCore_DescDecimal _OpenRate;
    protected ExtCore_DescInteger _AbuseCount;
    protected ExtCore_DescInteger _BouncedCount;
    protected ExtCore_DescInteger _CampaignSourceId;
    protected ExtCore_DescInteger _CampaignStatusId;
    protected ExtCore_DescInteger _ClickCount;
    protected ExtCore_DescInteger _CommitteeId;
    protected ExtCore_DescInteger _ConfirmationsReceived;
    protected ExtCore_DescInteger _ConfirmationsRequested;
    protected ExtCore_DescInteger _CreateContactId;
    protected ExtCore_DescInteger _DisplayRecipientCount;
    protected ExtCore_DescInteger _EmailCampaignCopyId;
    protected ExtCore_DescInteger _EmailCampaignId;
    protected ExtCore_DescInteger _EstimatedRecipientCount;
    protected ExtCore_DescInteger _EventId;
    protected ExtCore_DescInteger _ExcludeConfirmOption;
    protected ExtCore_DescInteger _ExcludeConfirmThreshold;
    protected ExtCore_DescInteger _FavoriteSearchId;
    protected ExtCore_DescInteger _MergeKeywordSet;
    protected ExtCore_DescInteger _OpenCount;
    protected ExtCore_DescInteger _ProductionCampaignId;
    protected ExtCore_DescInteger _QueuedCount;
    protected ExtCore_DescInteger _RecipientCount;
    protected ExtCore_DescInteger _RetryCount;
    protected ExtCore_DescInteger _SendToOption;
    protected ExtCore_DescInteger _Status;
    protected ExtCore_DescInteger _SuppressedCount;
    protected ExtCore_DescInteger _TestCount;
    protected ExtCore_DescString _AddressFrom;
    protected ExtCore_DescString _AddressReply;
    protected ExtCore_DescString _BodyHtml;
    protected ExtCore_DescString _BodyText;
    protected ExtCore_DescString _CampaignName;
    protected ExtCore_DescString _CommitteeFilterSQL;
    protected ExtCore_DescString _ErrorMessage;
    protected ExtCore_DescString _FavoriteSearchSQL;
    protected ExtCore_DescString _SenderName;
    protected ExtCore_DescString _SenderOrganization;
    protected ExtCore_DescString _Subject;
    protected ExtCore_DescString _UserFilterSQL;
    protected ExtCore_DescString _VirtualCampaignSource;

    /// <summary>
    /// Hides the base context behind a typed view by casting. Every constructor here takes a
    /// TrlCore_Context, so the cast matches what was passed in.
    /// </summary>
    public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

    /// <summary>
    /// One static data object is shared by every instance of this table class and is returned
    /// through the StaticData override.
    /// </summary>
    private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();
    public override ExtCore.ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

    /// <summary>
    /// Joined tables stay null until the matching JoinOuter method creates them, and a non-null
    /// value also marks that join as done. sqlfavoritesearch must be set before GetCampaignSource
    /// can describe a saved-search source.
    /// </summary>
    public TrlCore_SqlTable_CampaignStatus sqlcampaignstatus;
    public TrlCore_SqlTable_Committee sqlcommittee;
    public ExtCore.ExtCore_SqlTable_FavoriteSearch sqlfavoritesearch;

    #region DESCRIPTORS

    /// <summary>
    /// The first access creates and caches the descriptor, and every later access returns the same
    /// object. Each descriptor property below follows this pattern.
    /// </summary>
    [ColumnDescriptor]
    public ExtCore.ExtCore_DescBool AutoGenerateTextVersion
      {
      get
        {
        if (_AutoGenerateTextVersion == null)
          {
          _AutoGenerateTextVersion = CreateDescBool(_ID_AutoGenerateTextVersion, _CL_AutoGenerateTextVersion, "AutoGenerateTextVersion");
          }
        return _AutoGenerateTextVersion;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescBool FilterContent
      {
      get
        {
        if (_FilterContent == null)
          {
          _FilterContent = CreateDescBool(_ID_FilterContent, _CL_FilterContent, "FilterContent");
          }
        return _FilterContent;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescBool ForwardToFriend
      {
      get
        {
        if (_ForwardToFriend == null)
          {
          _ForwardToFriend = CreateDescBool(_ID_ForwardToFriend, _CL_ForwardToFriend, "ForwardToFriend");
          }
        return _ForwardToFriend;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescBool ListBuilt
      {
      get
        {
        if (_ListBuilt == null)
          {
          _ListBuilt = CreateDescBool(_ID_ListBuilt, _CL_ListBuilt, "ListBuilt");
          }
        return _ListBuilt;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescBool PublicArchive
      {
      get
        {
        if (_PublicArchive == null)
          {
          _PublicArchive = CreateDescBool(_ID_PublicArchive, _CL_PublicArchive, "PublicArchive");
          }
        return _PublicArchive;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescBool RemoveDuplicates
      {
      get
        {
        if (_RemoveDuplicates == null)
          {
          _RemoveDuplicates = CreateDescBool(_ID_RemoveDuplicates, _CL_RemoveDuplicates, "RemoveDuplicates");
          }
        return _RemoveDuplicates;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescBool TestRun
      {
      get
        {
        if (_TestRun == null)
          {
          // Unlike the other flag columns, this descriptor is created with an extra true argument
          // to CreateDescBool.
          _TestRun = CreateDescBool(_ID_TestRun, _CL_TestRun, "TestRun", true);
          }
        return _TestRun;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescBool UnableToReadLink
      {
      get
        {
        if (_UnableToReadLink == null)
          {
          _UnableToReadLink = CreateDescBool(_ID_UnableToReadLink, _CL_UnableToReadLink, "UnableToReadLink");
          }
        return _UnableToReadLink;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescDateTime DateCreated
      {
      get
        {
        if (_DateCreated == null)
          {
          _DateCreated = CreateDescDateTime(_ID_DateCreated, _CL_DateCreated, "DateCreated");
          }
        return _DateCreated;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescDateTime DateScheduled
      {
      get
        {
        if (_DateScheduled == null)
          {
          _DateScheduled = CreateDescDateTime(_ID_DateScheduled, _CL_DateScheduled, "DateScheduled");
          // Settings made inside the null check apply once, when the descriptor is built.
          // DateScheduled and both submission dates get LargeDateTime.
          _DateScheduled.LargeDateTime = true;
          }
        return _DateScheduled;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescDateTime DateScheduled_Obsolete
      {
      get
        {
        if (_DateScheduled_Obsolete == null)
          {
          _DateScheduled_Obsolete = CreateDescDateTime(_ID_DateScheduled_Obsolete, _CL_DateScheduled_Obsolete, "DateScheduled_Obsolete");
          // The obsolete schedule column keeps a descriptor but is flagged
          // SkipWhenCreatingSqlBuilder, as EstimatedRecipientCount is.
          _DateScheduled_Obsolete.SkipWhenCreatingSqlBuilder = true;
          }
        return _DateScheduled_Obsolete;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescDateTime DateSubmissionCompleted
      {
      get
        {
        if (_DateSubmissionCompleted == null)
          {
          _DateSubmissionCompleted = CreateDescDateTime(_ID_DateSubmissionCompleted, _CL_DateSubmissionCompleted, "DateSubmissionCompleted");
          _DateSubmissionCompleted.LargeDateTime = true;
          }
        return _DateSubmissionCompleted;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescDateTime DateSubmissionStarted
      {
      get
        {
        if (_DateSubmissionStarted == null)
          {
          _DateSubmissionStarted = CreateDescDateTime(_ID_DateSubmissionStarted, _CL_DateSubmissionStarted, "DateSubmissionStarted");
          _DateSubmissionStarted.LargeDateTime = true;
          }
        return _DateSubmissionStarted;
        }
      }

    [VirtualColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal OpenRate
      {
      get
        {
        if (_OpenRate == null)
          {
          // Virtual decimal with two decimal places. Its SQL derivation is only the constant
          // (0.0); the real figure is written in memory by CalculateOpenRate from the two counts
          // registered as selection dependencies just below.
          _OpenRate = CreateDescDecimal(_ID_OpenRate, _CL_OpenRate, "OpenRate", 2);
          _OpenRate.Derivation = "(0.0)";
          _OpenRate.RegisterSelectionDependency(QueuedCount);
          _OpenRate.RegisterSelectionDependency(OpenCount);
          // Summing is turned off here, unlike the counts this rate is computed from.
          _OpenRate.IsSummable = false;
          }
        return _OpenRate;
        }
      }

    [VirtualColumnDescriptor]
    public ExtCore.ExtCore_DescInteger AbuseCount
      {
      get
        {
        if (_AbuseCount == null)
          {
          _AbuseCount = CreateDescInteger(_ID_AbuseCount, _CL_AbuseCount, "AbuseCount");
          // Correlates on CL042305, which is _CL_EmailCampaignId, so each row counts only TB011157
          // rows whose CL011170 holds that row's campaign id.
          string strWhere = "(CL011170 = CL042305)";
          // StringFromRelationAnd adds a CL011167 = 1 condition to the correlation. BouncedCount,
          // OpenCount and QueuedCount use this same shape with a different flag column, and each
          // reads context at the moment the descriptor is first built.
          strWhere = StringFromRelationAnd(context, strWhere, "CL011167", "=", 1);
          _AbuseCount.Derivation = "(SELECT COUNT (*) FROM TB011157 WHERE " + strWhere + ")";
          _AbuseCount.IsSummable = true;
          }
        return _AbuseCount;
        }
      }

    [VirtualColumnDescriptor]
    public ExtCore.ExtCore_DescInteger BouncedCount
      {
      get
        {
        if (_BouncedCount == null)
          {
          _BouncedCount = CreateDescInteger(_ID_BouncedCount, _CL_BouncedCount, "BouncedCount");
          string strWhere = "(CL011170 = CL042305)";
          // Same correlated count as AbuseCount, with CL041966 as the flag column tested against
          // 1.
          strWhere = StringFromRelationAnd(context, strWhere, "CL041966", "=", 1);
          _BouncedCount.Derivation = "(SELECT COUNT (*) FROM TB011157 WHERE " + strWhere + ")";
          _BouncedCount.IsSummable = true;
          }
        return _BouncedCount;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescInteger CampaignSourceId
      {
      get
        {
        if (_CampaignSourceId == null)
          {
          _CampaignSourceId = CreateDescInteger(_ID_CampaignSourceId, _CL_CampaignSourceId, "CampaignSourceId");
          // Nullable, like every other key that DefineConstraints ties to another table except
          // CommitteeId.
          _CampaignSourceId.NullAllowed = true;
          }
        return _CampaignSourceId;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescInteger CampaignStatusId
      {
      get
        {
        if (_CampaignStatusId == null)
          {
          _CampaignStatusId = CreateDescInteger(_ID_CampaignStatusId, _CL_CampaignStatusId, "CampaignStatusId");
          _CampaignStatusId.NullAllowed = true;
          }
        return _CampaignStatusId;
        }
      }

    [VirtualColumnDescriptor]
    public ExtCore.ExtCore_DescInteger ClickCount
      {
      get
        {
        if (_ClickCount == null)
          {
          _ClickCount = CreateDescInteger(_ID_ClickCount, _CL_ClickCount, "ClickCount");
          // Correlated on CL043749 against this row's campaign id in TB043240 with no extra
          // condition, so it counts every matching row of that table.
          _ClickCount.Derivation = "(SELECT COUNT (*) FROM TB043240 WHERE CL043749 = CL042305)";
          _ClickCount.IsSummable = true;
          }
        return _ClickCount;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescInteger CommitteeId
      {
      get
        {
        if (_CommitteeId == null)
          {
          _CommitteeId = CreateDescInteger(_ID_CommitteeId, _CL_CommitteeId, "CommitteeId");
          }
        return _CommitteeId;
        }
      }

    [VirtualColumnDescriptor]
    public ExtCore.ExtCore_DescInteger ConfirmationsReceived
      {
      get
        {
        if (_ConfirmationsReceived == null)
          {
          // Passes GetDerivation_ConfirmationsReceived to the descriptor instead of assigning a
          // Derivation string. That method counts TB011157 rows for this campaign where CL046888
          // is not null.
          _ConfirmationsReceived = CreateDescInteger(_ID_ConfirmationsReceived, _CL_ConfirmationsReceived, "ConfirmationsReceived", GetDerivation_ConfirmationsReceived);
          }
        return _ConfirmationsReceived;
        }
      }

    [VirtualColumnDescriptor]
    public ExtCore.ExtCore_DescInteger ConfirmationsRequested
      {
      get
        {
        if (_ConfirmationsRequested == null)
          {
          // The derivation method counts rows for this campaign where CL046889 = 1, and the column
          // is marked summable.
          _ConfirmationsRequested = CreateDescInteger(_ID_ConfirmationsRequested, _CL_ConfirmationsRequested, "ConfirmationsRequested", GetDerivation_ConfirmationsRequested);
          _ConfirmationsRequested.IsSummable = true;
          }
        return _ConfirmationsRequested;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescInteger CreateContactId
      {
      get
        {
        if (_CreateContactId == null)
          {
          _CreateContactId = CreateDescInteger(_ID_CreateContactId, _CL_CreateContactId, "CreateContactId");
          _CreateContactId.NullAllowed = true;
          }
        return _CreateContactId;
        }
      }

    [VirtualColumnDescriptor]
    public ExtCore.ExtCore_DescInteger DisplayRecipientCount
      {
      get
        {
        if (_DisplayRecipientCount == null)
          {
          // Derived through GetDerivation_DisplayRecipientCount, which falls back to the stored
          // EstimatedRecipientCount whenever the live recipient count is zero.
          _DisplayRecipientCount = CreateDescInteger(_ID_DisplayRecipientCount, _CL_DisplayRecipientCount, "DisplayRecipientCount", GetDerivation_DisplayRecipientCount);
          _DisplayRecipientCount.IsSummable = true;
          }
        return _DisplayRecipientCount;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescInteger EmailCampaignCopyId
      {
      get
        {
        if (_EmailCampaignCopyId == null)
          {
          _EmailCampaignCopyId = CreateDescInteger(_ID_EmailCampaignCopyId, _CL_EmailCampaignCopyId, "EmailCampaignCopyId");
          _EmailCampaignCopyId.NullAllowed = true;
          }
        return _EmailCampaignCopyId;
        }
      }

    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore.ExtCore_DescInteger EmailCampaignId
      {
      get
        {
        if (_EmailCampaignId == null)
          {
          // Built with CreateDescInteger_Identity and tagged IdentityKey. DeleteID,
          // DeleteIncludingSubsidiaryTables, GetDescription and the default orderings all key on
          // this column.
          _EmailCampaignId = CreateDescInteger_Identity(_ID_EmailCampaignId, _CL_EmailCampaignId, "EmailCampaignId");
          }
        return _EmailCampaignId;        
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescInteger EstimatedRecipientCount
      {
      get
        {
        if (_EstimatedRecipientCount == null)
          {
          _EstimatedRecipientCount = CreateDescInteger(_ID_EstimatedRecipientCount, _CL_EstimatedRecipientCount, "EstimatedRecipientCount");
          // A stored column, not a virtual one. The DisplayRecipientCount CASE expression reads it
          // by its label CL053997.
          _EstimatedRecipientCount.IsSummable = true;
          _EstimatedRecipientCount.SkipWhenCreatingSqlBuilder = true;
          }
        return _EstimatedRecipientCount;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescInteger EventId
      {
      get
        {
        if (_EventId == null)
          {
          _EventId = CreateDescInteger(_ID_EventId, _CL_EventId, "EventId");
          _EventId.NullAllowed = true;
          }
        return _EventId;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescInteger ExcludeConfirmOption
      {
      get
        {
        if (_ExcludeConfirmOption == null)
          {
          _ExcludeConfirmOption = CreateDescInteger(_ID_ExcludeConfirmOption, _CL_ExcludeConfirmOption, "ExcludeConfirmOption");
          }
        return _ExcludeConfirmOption;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescInteger ExcludeConfirmThreshold
      {
      get
        {
        if (_ExcludeConfirmThreshold == null)
          {
          _ExcludeConfirmThreshold = CreateDescInteger(_ID_ExcludeConfirmThreshold, _CL_ExcludeConfirmThreshold, "ExcludeConfirmThreshold");
          }
        return _ExcludeConfirmThreshold;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescInteger FavoriteSearchId
      {
      get
        {
        if (_FavoriteSearchId == null)
          {
          _FavoriteSearchId = CreateDescInteger(_ID_FavoriteSearchId, _CL_FavoriteSearchId, "FavoriteSearchId");
          _FavoriteSearchId.NullAllowed = true;
          }
        return _FavoriteSearchId;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescInteger MergeKeywordSet
      {
      get
        {
        if (_MergeKeywordSet == null)
          {
          _MergeKeywordSet = CreateDescInteger(_ID_MergeKeywordSet, _CL_MergeKeywordSet, "MergeKeywordSet");
          }
        return _MergeKeywordSet;
        }
      }

    [VirtualColumnDescriptor]
    public ExtCore.ExtCore_DescInteger OpenCount
      {
      get
        {
        if (_OpenCount == null)
          {
          _OpenCount = CreateDescInteger(_ID_OpenCount, _CL_OpenCount, "OpenCount");
          string strWhere = "(CL011170 = CL042305)";
          // Same shape as AbuseCount with CL044624 as the flag column. CalculateOpenRate uses this
          // value as the numerator of OpenRate.
          strWhere = StringFromRelationAnd(context, strWhere, "CL044624", "=", 1);
          _OpenCount.Derivation = "(SELECT COUNT (*) FROM TB011157 WHERE " + strWhere + ")";
          _OpenCount.IsSummable = true;
          }
        return _OpenCount;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescInteger ProductionCampaignId
      {
      get
        {
        if (_ProductionCampaignId == null)
          {
          _ProductionCampaignId = CreateDescInteger(_ID_ProductionCampaignId, _CL_ProductionCampaignId, "ProductionCampaignId");
          _ProductionCampaignId.NullAllowed = true;
          }
        return _ProductionCampaignId;
        }
      }

    [VirtualColumnDescriptor]
    public ExtCore.ExtCore_DescInteger QueuedCount
      {
      get
        {
        if (_QueuedCount == null)
          {
          _QueuedCount = CreateDescInteger(_ID_QueuedCount, _CL_QueuedCount, "QueuedCount");
          string strWhere = "(CL011170 = CL042305)";
          // Same shape as AbuseCount with CL011165 as the flag column. This is the denominator of
          // OpenRate, and a zero here makes the rate 0.
          strWhere = StringFromRelationAnd(context, strWhere, "CL011165", "=", 1);
          _QueuedCount.Derivation = "(SELECT COUNT (*) FROM TB011157 WHERE " + strWhere + ")";
          _QueuedCount.IsSummable = true;
          }
        return _QueuedCount;
        }
      }

    [VirtualColumnDescriptor]
    public ExtCore.ExtCore_DescInteger RecipientCount
      {
      get
        {
        if (_RecipientCount == null)
          {
          // Unfiltered count of TB011157 rows for this campaign, taken from
          // GetDerivation_RecipientCount. It has no flag condition, unlike QueuedCount or
          // OpenCount.
          _RecipientCount = CreateDescInteger(_ID_RecipientCount, _CL_RecipientCount, "RecipientCount", GetDerivation_RecipientCount);
          _RecipientCount.IsSummable = true;
          }
        return _RecipientCount;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescInteger RetryCount
      {
      get
        {
        if (_RetryCount == null)
          {
          _RetryCount = CreateDescInteger(_ID_RetryCount, _CL_RetryCount, "RetryCount");
          // A stored counter marked summable. Where_Active selects only rows where this value is
          // at most 10.
          _RetryCount.IsSummable = true;
          }
        return _RetryCount;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescInteger SendToOption
      {
      get
        {
        if (_SendToOption == null)
          {
          _SendToOption = CreateDescInteger(_ID_SendToOption, _CL_SendToOption, "SendToOption");
          }
        return _SendToOption;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescInteger Status
      {
      get
        {
        if (_Status == null)
          {
          _Status = CreateDescInteger(_ID_Status, _CL_Status, "Status");
          }
        return _Status;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescInteger SuppressedCount
      {
      get
        {
        if (_SuppressedCount == null)
          {
          _SuppressedCount = CreateDescInteger(_ID_SuppressedCount, _CL_SuppressedCount, "SuppressedCount");
          _SuppressedCount.IsSummable = true;
          }
        return _SuppressedCount;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescInteger TestCount
      {
      get
        {
        if (_TestCount == null)
          {
          _TestCount = CreateDescInteger(_ID_TestCount, _CL_TestCount, "TestCount");
          _TestCount.IsSummable = true;
          }
        return _TestCount;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescString AddressFrom
      {
      get
        {
        if (_AddressFrom == null)
          {
          _AddressFrom = CreateDescString(_ID_AddressFrom, _CL_AddressFrom, "AddressFrom", 255);
          }
        return _AddressFrom;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescString AddressReply
      {
      get
        {
        if (_AddressReply == null)
          {
          _AddressReply = CreateDescString(_ID_AddressReply, _CL_AddressReply, "AddressReply", 255);
          }
        return _AddressReply;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescString BodyHtml
      {
      get
        {
        if (_BodyHtml == null)
          {
          // The two body columns and ErrorMessage allow a length of 64000000. The three SQL filter
          // columns allow 64000, and the address, name and subject columns allow 255.
          _BodyHtml = CreateDescString(_ID_BodyHtml, _CL_BodyHtml, "BodyHtml", 64000000);
          }
        return _BodyHtml;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescString BodyText
      {
      get
        {
        if (_BodyText == null)
          {
          _BodyText = CreateDescString(_ID_BodyText, _CL_BodyText, "BodyText", 64000000);
          }
        return _BodyText;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescString CampaignName
      {
      get
        {
        if (_CampaignName == null)
          {
          // Created with two extra flags, true and false, as are SenderName, SenderOrganization
          // and Subject. ReadConditional looks campaigns up by this column.
          _CampaignName = CreateDescString(_ID_CampaignName, _CL_CampaignName, "CampaignName", 255, true, false);
          }
        return _CampaignName;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescString CommitteeFilterSQL
      {
      get
        {
        if (_CommitteeFilterSQL == null)
          {
          _CommitteeFilterSQL = CreateDescString(_ID_CommitteeFilterSQL, _CL_CommitteeFilterSQL, "CommitteeFilterSQL", 64000);
          }
        return _CommitteeFilterSQL;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescString ErrorMessage
      {
      get
        {
        if (_ErrorMessage == null)
          {
          _ErrorMessage = CreateDescString(_ID_ErrorMessage, _CL_ErrorMessage, "ErrorMessage", 64000000);
          }
        return _ErrorMessage;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescString FavoriteSearchSQL
      {
      get
        {
        if (_FavoriteSearchSQL == null)
          {
          _FavoriteSearchSQL = CreateDescString(_ID_FavoriteSearchSQL, _CL_FavoriteSearchSQL, "FavoriteSearchSQL", 64000);
          }
        return _FavoriteSearchSQL;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescString SenderName
      {
      get
        {
        if (_SenderName == null)
          {
          _SenderName = CreateDescString(_ID_SenderName, _CL_SenderName, "SenderName", 255, true, false);
          }
        return _SenderName;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescString SenderOrganization
      {
      get
        {
        if (_SenderOrganization == null)
          {
          _SenderOrganization = CreateDescString(_ID_SenderOrganization, _CL_SenderOrganization, "SenderOrganization", 255, true, false);
          }
        return _SenderOrganization;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescString Subject
      {
      get
        {
        if (_Subject == null)
          {
          _Subject = CreateDescString(_ID_Subject, _CL_Subject, "Subject", 255, true, false);
          }
        return _Subject;
        }
      }

    [ColumnDescriptor]
    public ExtCore.ExtCore_DescString UserFilterSQL
      {
      get
        {
        if (_UserFilterSQL == null)
          {
          _UserFilterSQL = CreateDescString(_ID_UserFilterSQL, _CL_UserFilterSQL, "UserFilterSQL", 64000);
          }
        return _UserFilterSQL;
        }
      }

    [VirtualColumnDescriptor]
    public ExtCore.ExtCore_DescString VirtualCampaignSource
      {
      get
        {
        if (_VirtualCampaignSource == null)
          {
          _VirtualCampaignSource = CreateDescString(_ID_VirtualCampaignSource, _CL_VirtualCampaignSource, "VirtualCampaignSource", 255);
          // The SQL yields only an empty string. The text is filled after reading by
          // UpdateVirtualColumns_VirtualCampaignSource when the join and the needed columns are
          // present.
          _VirtualCampaignSource.Derivation = "('')";
          }
        return _VirtualCampaignSource;
        }
      }

    #endregion // DESCRIPTORS

    /// <summary>
    /// Four constructors forward to the base and differ only in whether they pass a database object
    /// and the flgSelect flag. None does extra setup here.
    /// </summary>
    public TrlCore_SqlTable_EmailCampaign (TrlCore_Context context) :
      base (context)
      {
      }

    public TrlCore_SqlTable_EmailCampaign (TrlCore_Context context, bool flgSelect) :
      base (context, flgSelect)
      {
      }

    public TrlCore_SqlTable_EmailCampaign (TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase) :
      base (context, sqldatabase)
      {
      }

    public TrlCore_SqlTable_EmailCampaign (TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect) :
      base (context, sqldatabase, flgSelect)
      {
      }

    /// <summary>
    /// Writes OpenCount as a percentage of QueuedCount into each row in memory, rounded to two
    /// places. For example, 37 opens out of 120 queued gives 3700 / 120 = 30.8333..., which is
    /// stored as 30.83.
    /// </summary>
    public void CalculateOpenRate ()
      {
      for (int i = 0; i < dtable.Rows.Count; i++)
        {
        // Rows for which GetData(i) returns nonzero are skipped. GetData is called before the
        // descriptors are read so that their Data refers to row i.
        if (GetData (i) != 0) continue;

        bool flgDataChanged = false;

        // A zero queued count would divide by zero, so the rate is set to 0 for that row instead.
        if (QueuedCount.Data == 0)
          {
          OpenRate.AssignIfDifferent (0.0M, ref flgDataChanged);
          }
        else
          {
          // The cast to Decimal comes before the multiply, so the division is decimal and keeps
          // the fraction; integer division would truncate 30.83 to 30.
          OpenRate.AssignIfDifferent (Decimal.Round ((Decimal)OpenCount.Data * 100 / QueuedCount.Data, 2), ref flgDataChanged);
          }

        // SetData runs only when AssignIfDifferent reported a change, so rows whose rate is
        // already correct are not written back.
        if (flgDataChanged) SetData ();
        }
      }

    public override void Correct (ExtCore_SqlConn sqlconn)
      {
      }

    /// <summary>
    /// Nothing is built here because each descriptor is created on first use by its property.
    /// </summary>
    public override void CreateDescriptors ()
      {
      }

    public override void CreateTableExtension ()
      {
      // Returns early if an extension already exists, so repeated calls do not ask the global
      // table extensions for another one.
      if (_TableExtension != null) return;
      context.global.TableExtensions.GetInstance_EmailCampaign (this);
      }

    public override void DefineConstraints ()
      {
      // Each key column is tied to another table by name and key label. ProductionCampaignId
      // points at TB042304, this table's own name from SetTableInfo, so one campaign can reference
      // another campaign's EmailCampaignId.
      DefineConstraint_Foreign (CampaignStatusId, "TB050832", "CL050834");
      DefineConstraint_Foreign (CreateContactId, "TB005498", "CL005500");
      DefineConstraint_Foreign (EventId, "TB011277", "CL011279");
      DefineConstraint_Foreign (ProductionCampaignId, "TB042304", _CL_EmailCampaignId);
      DefineConstraint_Foreign (EmailCampaignCopyId, "TB051112", "CL051115");
      DefineConstraint_Foreign (CampaignSourceId, "TB051219", "CL051220");
      DefineConstraint_Foreign (FavoriteSearchId, ExtCore_TableNames.FavoriteSearch, "CL006067");
      // CommitteeId alone uses the passive form of the foreign constraint, and it is also the one
      // key here not marked NullAllowed.
      DefinePassiveConstraint_Foreign (CommitteeId, "TB009974", "CL010006");
      }

    public void DeleteID (ExtCore_SqlConn sqlconn, int intId)
      {
      // To be used for simple deletions.
      // If deletion of any related records, e.g. EmailCampaignCopy or EmailMessage, is needed, then use
      // the procedure below.

      strWhere = EmailCampaignId.SqlColName + "=" + intId.ToString ();
      // Deletes by the where clause just placed in strWhere; for example, an intId of 17 gives the
      // identity column name followed by =17.
      SqlDelete (sqlconn);
      }

    /// <summary>
    /// Removes the campaign and its rows in the copy, link, clicked link and message tables, all
    /// keyed on the current EmailCampaignId.Data. The campaign row must therefore already be loaded
    /// before this is called.
    /// </summary>
    public void DeleteIncludingSubsidiaryTables (ExtCore_SqlConn sqlconn)
      {
      // Supply a connection object that has been opened.

      TrlCore_SqlTable_EmailCampaignCopy sqlemailcampaigncopy = new TrlCore_SqlTable_EmailCampaignCopy (context);
      TrlCore_SqlTable_EmailCampaignLink sqlemailcampaignlink = new TrlCore_SqlTable_EmailCampaignLink (context);
      TrlCore_SqlTable_EmailClickedLink sqlemailclickedlink = new TrlCore_SqlTable_EmailClickedLink (context);
      TrlCore_SqlTable_EmailMessage sqlemailmessage = new TrlCore_SqlTable_EmailMessage (context);

      // Delete copy first, since the content of this table depends on the content of most of the subsidiary tables

      EmailCampaignCopyId.NullValue = true;
      // Nulls this campaign's copy reference and writes it before any copy rows are deleted. This
      // ensures the foreign key on EmailCampaignCopyId no longer points at a row about to
      // disappear.
      SqlUpdate (sqlconn, EmailCampaignId.Data);

      sqlemailcampaigncopy.DeleteRowsForCampaign (sqlconn, EmailCampaignId.Data);
      sqlemailcampaignlink.DeleteRowsForCampaign (sqlconn, EmailCampaignId.Data);
      sqlemailclickedlink.DeleteRowsForCampaign (sqlconn, EmailCampaignId.Data);
      sqlemailmessage.DeleteRowsForCampaign (sqlconn, EmailCampaignId.Data);

      // The campaign row is deleted last, after every subsidiary table keyed on its id has been
      // emptied for it.
      SqlDelete (sqlconn, EmailCampaignId.Data);
      }

    public string GetCampaignSource ()
	  // This function returns a string that can be used to describe the mode of recipient identification for the campagin
	  // (List, everyone, draft reviewers, or saved serarch).
      {
      string strCampaignSource = "";

      // Reads the current row's CampaignSourceId. The values 0, 51222 and 52494 all map to the
      // displayed-list text, and any value not listed throws ExtCore_Exception.
      switch (CampaignSourceId.Data)
        {
        case 0:
        case 51222:
        case 52494:
          strCampaignSource = "<displayed list>";
          break;

        case 51223:
          strCampaignSource = "<everyone>";
          break;
        
        case 51224:
          // Needs JoinOuter_FavoriteSearch to have run first, or sqlfavoritesearch is null.
          // UpdateVirtualColumns checks this before calling, but a direct caller must check it
          // too.
          strCampaignSource = sqlfavoritesearch.Name.Text;
          break;

        case 51226:
          strCampaignSource = "<draft reviewers>";
          break;

        default:
          throw new ExtCore_Exception ();
        }

      return strCampaignSource;
      }

    public string GetDerivation_ConfirmationsReceived ()
      {
      // Builds the correlation from the label constant, then adds a not-null test on CL046888. The
      // result is a correlated count of TB011157 rows for this campaign.
      string strWhere = StringFromRelation (context, "CL011170", "=", _CL_EmailCampaignId);
      strWhere = StringFromNotNullAnd (context, strWhere, "CL046888");
      return "(SELECT COUNT (*) FROM TB011157 WHERE " + strWhere + ")";
      }

    public string GetDerivation_ConfirmationsRequested ()
      {
      string strWhere = StringFromRelation (context, "CL011170", "=", _CL_EmailCampaignId);
      // Same correlation as the received count, but it requires CL046889 = 1 instead of a non-null
      // CL046888.
      strWhere = StringFromRelationAnd (context, strWhere, "CL046889", "=", 1);
      return "(SELECT COUNT (*) FROM TB011157 WHERE " + strWhere + ")";
      }

    public string GetDerivation_DisplayRecipientCount ()
      {
      // Embeds the RecipientCount subquery twice inside a CASE expression. When the count is 0 it
      // returns CL053997, the EstimatedRecipientCount label, and otherwise the count itself. For
      // example, 0 live rows with an estimate of 500 gives 500, while 120 live rows gives 120.
      return "(SELECT CASE WHEN " + GetDerivation_RecipientCount () + " = 0 THEN CL053997 ELSE " + GetDerivation_RecipientCount () + " END)";
      }

    public string GetDerivation_RecipientCount ()
      {
      // Serves both the RecipientCount descriptor and DisplayRecipientCount, so a change here
      // changes both columns.
      return "(SELECT COUNT (*) FROM TB011157 WHERE CL011170 = CL042305)";
      }

    public override string GetDescription ()
      {
      string strDescription = "";

      // Uses the name only when CampaignName was selected; for example, "Spring news [17]" when it
      // was, and just "[17]" when it was not.
      if (CampaignName.Selected)
        {
        strDescription = CampaignName.Text + " [" + EmailCampaignId.Data + "]";
        }
      else
        {
        strDescription += "[" + EmailCampaignId.Data + "]";
        }

      return strDescription;
      }

    [AutoUpdate]
    protected override ValueTuple <PropertyInfo [], FieldInfo []> GetReflectionInfo ()
      {
      // Returns the public properties and all instance fields, public or not, so the protected
      // descriptor caches and the join fields are both included.
      return (
        GetType ().GetProperties (),
        GetType ().GetFields (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
        );
      }

    #region AUTOUPDATE [CS_JoinOuter]

    [AutoUpdate]
    [JoinOuter]
    [JoinLinkage ("CampaignStatusId", "CampaignStatusId")]
    [JoinTableReference ("sqlcampaignstatus")]
    [JoinIdentity ("EmailCampaign_CampaignStatus")]
    public TrlCore_SqlTable_CampaignStatus JoinOuter_CampaignStatus ()
      {
      // A second call throws because sqlcampaignstatus is already set. For the same reason,
      // JoinSearchTables throws if this join was already made.
      if (sqlcampaignstatus != null) throw new ExtCore_Exception ("redundant join request");

      sqlcampaignstatus = new TrlCore_SqlTable_CampaignStatus (context);
      // An outer join on CampaignStatusId, so campaigns with no matching status row are still
      // returned.
      JoinOuter (51210, sqlcampaignstatus, CampaignStatusId, sqlcampaignstatus.CampaignStatusId);
      return sqlcampaignstatus;
      }

    #endregion // AUTOUPDATE [CS_JoinOuter]

    #region AUTOUPDATE [CS_JoinOuter]

    [AutoUpdate]
    [JoinOuter]
    [JoinLinkage ("CommitteeId", "CommitteeId")]
    [JoinTableReference ("sqlcommittee")]
    [JoinIdentity ("EmailCampaign_Committee")]
    public TrlCore_SqlTable_Committee JoinOuter_Committee ()
      {
      // The same guard as the status join: a second committee join request on this instance
      // throws.
      if (sqlcommittee != null) throw new ExtCore_Exception ("redundant join request");

      sqlcommittee = new TrlCore_SqlTable_Committee (context);
      // An outer join on CommitteeId, so campaigns without a matching committee still appear.
      JoinOuter (47143, sqlcommittee, CommitteeId, sqlcommittee.CommitteeId);
      return sqlcommittee;
      }

    #endregion // AUTOUPDATE [CS_JoinOuter]

    #region AUTOUPDATE [CS_JoinOuter]

    [AutoUpdate]
    [JoinOuter]
    [JoinLinkage ("FavoriteSearchId", "FavoriteSearchId")]
    [JoinTableReference ("sqlfavoritesearch")]
    [JoinIdentity ("EmailCampaign_FavoriteSearch")]
    public ExtCore_SqlTable_FavoriteSearch JoinOuter_FavoriteSearch ()
      {
      // The same guard as the other joins. Once this join exists, GetCampaignSource can read the
      // search name for a saved-search source.
      if (sqlfavoritesearch != null) throw new ExtCore_Exception ("redundant join request");

      sqlfavoritesearch = new ExtCore_SqlTable_FavoriteSearch (context);
      JoinOuter (51208, sqlfavoritesearch, FavoriteSearchId, sqlfavoritesearch.FavoriteSearchId);
      return sqlfavoritesearch;
      }

    #endregion // AUTOUPDATE [CS_JoinOuter]

    #region AUTOUPDATE [CS_JoinSearchTables]

    /// <summary>
    /// Makes all three outer joins. Each one throws if already made, so this must be the only join
    /// request for these tables on this instance.
    /// </summary>
    public override void JoinSearchTables ()
      {
      JoinOuter_CampaignStatus ();
      JoinOuter_Committee ();
      JoinOuter_FavoriteSearch ();
      }

    #endregion // AUTOUPDATE [CS_JoinSearchTables]

    public int ReadConditional (ExtCore_SqlConn sqlconn, string strName)
      {
      // Filters on CampaignName equal to strName and returns SqlRead's status. Conditional is set
      // only for this read and is cleared again before returning.
      AltWhere (CampaignName, "=", strName);
      Conditional = true;
      int intReadStatus = SqlRead (sqlconn);
      Conditional = false;
      return intReadStatus;
      }

    #region AUTOUPDATE [CS_SetDefaultListOrder]

    public override void SetDefaultListOrder ()
      {
      // List order is DateCreated, with EmailCampaignId breaking ties between campaigns created at
      // the same time.
      SetDateSequenceOrder (DateCreated, EmailCampaignId);
      }

    #endregion // AUTOUPDATE [CS_SetDefaultListOrder]

    #region AUTOUPDATE [CS_SetDefaultOrder]

    public override void SetDefaultOrder ()
      {
      // The plain default order uses the same two columns as the list order.
      SetOrder (DateCreated, EmailCampaignId);
      }

    #endregion // AUTOUPDATE [CS_SetDefaultOrder]

    #region AUTOUPDATE [CS_SetTableInfo]

    public override void SetTableInfo ()
      {
      // TableName and TableId share the number 42304, just as each column label shares its column
      // id. SqlInitialize runs only after all the names and the id are assigned.
      TableName = "TB042304";
      TableId = 42304;
      ViewName = "viewEmailCampaign";
      DisplayName = "Email Campaign";
      SymbolicName = "EmailCampaign";
      TriggersSupplied = true;

      SqlInitialize ();
      }

    #endregion // AUTOUPDATE [CS_SetTableInfo]

    public override void UpdateVirtualColumns ()
      {
      // Fills in-memory virtual columns after a read. OpenRate is computed only when it was
      // selected.
      if (OpenRate.Selected)
        {
        CalculateOpenRate ();
        }

      // All four conditions are needed: the join supplies sqlfavoritesearch, GetCampaignSource
      // reads CampaignSourceId.Data and the search Name, and the result is stored in
      // VirtualCampaignSource.
      if (sqlfavoritesearch != null
        && CampaignSourceId.Selected
        && sqlfavoritesearch.Name.Selected
        && VirtualCampaignSource.Selected)
        {
        UpdateVirtualColumns_VirtualCampaignSource ();
        }
      }

    public void UpdateVirtualColumns_VirtualCampaignSource ()
      {
      for (int i = 0; i < dtable.Rows.Count; i++)
        {
        // Uses the same row loop as CalculateOpenRate: it skips rows GetData rejects, assigns the
        // source text, and writes back only when the text changed.
        if (GetData (i) != 0) continue;
        bool flgDataChanged = false;
        // GetCampaignSource throws for an unknown CampaignSourceId, which stops the loop for all
        // remaining rows.
        VirtualCampaignSource.AssignIfDifferent (GetCampaignSource (), ref flgDataChanged);

        if (flgDataChanged) SetData ();
        }
      }

    public string Where_Active ()
      {
      int intStatusComplete = 2;
      // Excludes rows whose Status is 2, the value this method names complete. It then keeps only
      // rows with a RetryCount of at most 10, builds the select and returns its SQL text.
      Where (Status, "<>", intStatusComplete.ToString ());
      WhereAnd (RetryCount, "<=", 10);
      SetSqlSelect ();
      return strSql;
      }
  }
}
