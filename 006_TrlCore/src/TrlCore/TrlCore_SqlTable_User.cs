using System.Reflection;
using ExtCore;

namespace TrlCore
{
	/// <summary>
	/// The logon users of the program: ExtCore's user table (logon, password, mail servers) plus
	/// the program's own columns: the contact the user is, the access areas allowed, the
	/// committee and contact filters applied to the user's lists, the poll the user runs and the
	/// list and card settings. Column descriptors are created on the first read of their property.
	/// </summary>
	[AutoUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_User : ExtCore_SqlTable_User
	{
		public const int _ID_AllowAccessBrowser = 52560;
		public const int _ID_AllowAccessMembership = 52561;
		public const int _ID_AllowAccessPolling = 57912;
		public const int _ID_AllowAccessProfile = 57913;
		public const int _ID_AllowAccessWindows = 52559;
		public const int _ID_ApplyCommitteeFilter = 57915;
		public const int _ID_ApplyUserFilter = 57916;
		public const int _ID_ApplyVoterCommitteeAssignment = 57917;
		public const int _ID_ApplyVoterUserAssignment = 57918;
		public const int _ID_CommitteeId = 57919;
		public const int _ID_ContactDashboardId = 57920;
		public const int _ID_DatePollThresholdReached = 57921;
		public const int _ID_FilterCD = 57922;
		public const int _ID_FilterCity = 57923;
		public const int _ID_FilterCounty = 57924;
		public const int _ID_FilterFavoriteSearchId = 57925;
		public const int _ID_FilterLD = 57926;
		public const int _ID_FilterPrecinctCode = 57927;
		public const int _ID_FilterPrecinctName = 57928;
		public const int _ID_FilterSD = 57929;
		public const int _ID_FilterState = 57930;
		public const int _ID_FilterWard = 57931;
		public const int _ID_ListAssignable = 57932;
		public const int _ID_LoadMaxRows = 57933;
		public const int _ID_LoadPollThreshold = 57934;
		public const int _ID_MembershipExpirationDate = 57935;
		public const int _ID_PollId = 57936;
		public const int _ID_SignatureEmailTemplateId = 48398;
		public const int _ID_TrailBlazerSupportUser = 57937;
		public const int _ID_VoterCardLimitDisplay = 57938;
		public const int _ID_VoterId = 57939;
		public const string _CL_AllowAccessBrowser = "CL052560";
		public const string _CL_AllowAccessMembership = "CL052561";
		public const string _CL_AllowAccessPolling = "CL057912";
		public const string _CL_AllowAccessProfile = "CL057913";
		public const string _CL_AllowAccessWindows = "CL052559";
		public const string _CL_ApplyCommitteeFilter = "CL057915";
		public const string _CL_ApplyUserFilter = "CL057916";
		public const string _CL_ApplyVoterCommitteeAssignment = "CL057917";
		public const string _CL_ApplyVoterUserAssignment = "CL057918";
		public const string _CL_CommitteeId = "CL057919";
		public const string _CL_ContactDashboardId = "CL057920";
		public const string _CL_DatePollThresholdReached = "CL057921";
		public const string _CL_FilterCD = "CL057922";
		public const string _CL_FilterCity = "CL057923";
		public const string _CL_FilterCounty = "CL057924";
		public const string _CL_FilterFavoriteSearchId = "CL057925";
		public const string _CL_FilterLD = "CL057926";
		public const string _CL_FilterPrecinctCode = "CL057927";
		public const string _CL_FilterPrecinctName = "CL057928";
		public const string _CL_FilterSD = "CL057929";
		public const string _CL_FilterState = "CL057930";
		public const string _CL_FilterWard = "CL057931";
		public const string _CL_ListAssignable = "CL057932";
		public const string _CL_LoadMaxRows = "CL057933";
		public const string _CL_LoadPollThreshold = "CL057934";
		public const string _CL_MembershipExpirationDate = "CL057935";
		public const string _CL_PollId = "CL057936";
		public const string _CL_SignatureEmailTemplateId = "CL048398";
		public const string _CL_TrailBlazerSupportUser = "CL057937";
		public const string _CL_VoterCardLimitDisplay = "CL057938";
		public const string _CL_VoterId = "CL057939";

		protected ExtCore_DescBool _AllowAccessBrowser;
		protected ExtCore_DescBool _AllowAccessMembership;
		protected ExtCore_DescBool _AllowAccessPolling;
		protected ExtCore_DescBool _AllowAccessProfile;
		protected ExtCore_DescBool _AllowAccessWindows;
		protected ExtCore_DescBool _ApplyCommitteeFilter;
		protected ExtCore_DescBool _ApplyUserFilter;
		protected ExtCore_DescBool _ApplyVoterCommitteeAssignment;
		protected ExtCore_DescBool _ApplyVoterUserAssignment;
		protected ExtCore_DescBool _ListAssignable;
		protected ExtCore_DescBool _TrailBlazerSupportUser;
		protected ExtCore_DescBool _VoterCardLimitDisplay;
		protected ExtCore_DescDateTime _DatePollThresholdReached;
		protected ExtCore_DescDateTime _MembershipExpirationDate;
		protected ExtCore_DescInteger _CommitteeId;
		protected ExtCore_DescInteger _ContactDashboardId;
		protected ExtCore_DescInteger _FilterFavoriteSearchId;
		protected ExtCore_DescInteger _LoadMaxRows;
		protected ExtCore_DescInteger _LoadPollThreshold;
		protected ExtCore_DescInteger _PollId;
		protected ExtCore_DescInteger _SignatureEmailTemplateId;
		protected ExtCore_DescInteger _VoterId;
		protected ExtCore_DescString _FilterCD;
		protected ExtCore_DescString _FilterCity;
		protected ExtCore_DescString _FilterCounty;
		protected ExtCore_DescString _FilterLD;
		protected ExtCore_DescString _FilterPrecinctCode;
		protected ExtCore_DescString _FilterPrecinctName;
		protected ExtCore_DescString _FilterSD;
		protected ExtCore_DescString _FilterState;
		protected ExtCore_DescString _FilterWard;

		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

		public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

		public new TrlCore_Context context
		{
			get { return (TrlCore_Context)base.context; }
		}

		[ColumnDescriptor]
		public ExtCore_DescBool AllowAccessBrowser
		{
			get
			{
				if (_AllowAccessBrowser == null) _AllowAccessBrowser = CreateDescBool(_ID_AllowAccessBrowser, _CL_AllowAccessBrowser, "AllowAccessBrowser");
				return _AllowAccessBrowser;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescBool AllowAccessMembership
		{
			get
			{
				if (_AllowAccessMembership == null) _AllowAccessMembership = CreateDescBool(_ID_AllowAccessMembership, _CL_AllowAccessMembership, "AllowAccessMembership");
				return _AllowAccessMembership;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescBool AllowAccessPolling
		{
			get
			{
				if (_AllowAccessPolling == null) _AllowAccessPolling = CreateDescBool(_ID_AllowAccessPolling, _CL_AllowAccessPolling, "AllowAccessPolling");
				return _AllowAccessPolling;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescBool AllowAccessProfile
		{
			get
			{
				if (_AllowAccessProfile == null) _AllowAccessProfile = CreateDescBool(_ID_AllowAccessProfile, _CL_AllowAccessProfile, "AllowAccessProfile");
				return _AllowAccessProfile;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescBool AllowAccessWindows
		{
			get
			{
				if (_AllowAccessWindows == null) _AllowAccessWindows = CreateDescBool(_ID_AllowAccessWindows, _CL_AllowAccessWindows, "AllowAccessWindows");
				return _AllowAccessWindows;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescBool ApplyCommitteeFilter
		{
			get
			{
				if (_ApplyCommitteeFilter == null) _ApplyCommitteeFilter = CreateDescBool(_ID_ApplyCommitteeFilter, _CL_ApplyCommitteeFilter, "ApplyCommitteeFilter");
				return _ApplyCommitteeFilter;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescBool ApplyUserFilter
		{
			get
			{
				if (_ApplyUserFilter == null) _ApplyUserFilter = CreateDescBool(_ID_ApplyUserFilter, _CL_ApplyUserFilter, "ApplyUserFilter");
				return _ApplyUserFilter;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescBool ApplyVoterCommitteeAssignment
		{
			get
			{
				if (_ApplyVoterCommitteeAssignment == null) _ApplyVoterCommitteeAssignment = CreateDescBool(_ID_ApplyVoterCommitteeAssignment, _CL_ApplyVoterCommitteeAssignment, "ApplyVoterCommitteeAssignment");
				return _ApplyVoterCommitteeAssignment;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescBool ApplyVoterUserAssignment
		{
			get
			{
				if (_ApplyVoterUserAssignment == null) _ApplyVoterUserAssignment = CreateDescBool(_ID_ApplyVoterUserAssignment, _CL_ApplyVoterUserAssignment, "ApplyVoterUserAssignment");
				return _ApplyVoterUserAssignment;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescBool ListAssignable
		{
			get
			{
				if (_ListAssignable == null) _ListAssignable = CreateDescBool(_ID_ListAssignable, _CL_ListAssignable, "ListAssignable");
				return _ListAssignable;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescBool TrailBlazerSupportUser
		{
			get
			{
				if (_TrailBlazerSupportUser == null) _TrailBlazerSupportUser = CreateDescBool(_ID_TrailBlazerSupportUser, _CL_TrailBlazerSupportUser, "TrailBlazerSupportUser");
				return _TrailBlazerSupportUser;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescBool VoterCardLimitDisplay
		{
			get
			{
				if (_VoterCardLimitDisplay == null) _VoterCardLimitDisplay = CreateDescBool(_ID_VoterCardLimitDisplay, _CL_VoterCardLimitDisplay, "VoterCardLimitDisplay");
				return _VoterCardLimitDisplay;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescDateTime DatePollThresholdReached
		{
			get
			{
				if (_DatePollThresholdReached == null)
				{
					_DatePollThresholdReached = CreateDescDateTime(_ID_DatePollThresholdReached, _CL_DatePollThresholdReached, "DatePollThresholdReached");
					_DatePollThresholdReached.NullAllowed = true;
				}
				return _DatePollThresholdReached;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescDateTime MembershipExpirationDate
		{
			get
			{
				if (_MembershipExpirationDate == null)
				{
					_MembershipExpirationDate = CreateDescDateTime(_ID_MembershipExpirationDate, _CL_MembershipExpirationDate, "MembershipExpirationDate");
					_MembershipExpirationDate.NullAllowed = true;
				}
				return _MembershipExpirationDate;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger CommitteeId
		{
			get
			{
				if (_CommitteeId == null)
				{
					_CommitteeId = CreateDescInteger(_ID_CommitteeId, _CL_CommitteeId, "CommitteeId");
					_CommitteeId.NullAllowed = true;
				}
				return _CommitteeId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger ContactDashboardId
		{
			get
			{
				if (_ContactDashboardId == null)
				{
					_ContactDashboardId = CreateDescInteger(_ID_ContactDashboardId, _CL_ContactDashboardId, "ContactDashboardId");
					_ContactDashboardId.NullAllowed = true;
				}
				return _ContactDashboardId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger FilterFavoriteSearchId
		{
			get
			{
				if (_FilterFavoriteSearchId == null)
				{
					_FilterFavoriteSearchId = CreateDescInteger(_ID_FilterFavoriteSearchId, _CL_FilterFavoriteSearchId, "FilterFavoriteSearchId");
					_FilterFavoriteSearchId.NullAllowed = true;
				}
				return _FilterFavoriteSearchId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger LoadMaxRows
		{
			get
			{
				if (_LoadMaxRows == null) _LoadMaxRows = CreateDescInteger(_ID_LoadMaxRows, _CL_LoadMaxRows, "LoadMaxRows");
				return _LoadMaxRows;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger LoadPollThreshold
		{
			get
			{
				if (_LoadPollThreshold == null) _LoadPollThreshold = CreateDescInteger(_ID_LoadPollThreshold, _CL_LoadPollThreshold, "LoadPollThreshold");
				return _LoadPollThreshold;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger PollId
		{
			get
			{
				if (_PollId == null)
				{
					_PollId = CreateDescInteger(_ID_PollId, _CL_PollId, "PollId");
					_PollId.NullAllowed = true;
				}
				return _PollId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger SignatureEmailTemplateId
		{
			get
			{
				if (_SignatureEmailTemplateId == null)
				{
					_SignatureEmailTemplateId = CreateDescInteger(_ID_SignatureEmailTemplateId, _CL_SignatureEmailTemplateId, "SignatureEmailTemplateId");
					_SignatureEmailTemplateId.NullAllowed = true;
				}
				return _SignatureEmailTemplateId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger VoterId
		{
			get
			{
				if (_VoterId == null)
				{
					_VoterId = CreateDescInteger(_ID_VoterId, _CL_VoterId, "VoterId");
					_VoterId.NullAllowed = true;
				}
				return _VoterId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString FilterCD
		{
			get
			{
				if (_FilterCD == null) _FilterCD = CreateDescString(_ID_FilterCD, _CL_FilterCD, "FilterCD", 50);
				return _FilterCD;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString FilterCity
		{
			get
			{
				if (_FilterCity == null) _FilterCity = CreateDescString(_ID_FilterCity, _CL_FilterCity, "FilterCity", 50);
				return _FilterCity;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString FilterCounty
		{
			get
			{
				if (_FilterCounty == null) _FilterCounty = CreateDescString(_ID_FilterCounty, _CL_FilterCounty, "FilterCounty", 50);
				return _FilterCounty;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString FilterLD
		{
			get
			{
				if (_FilterLD == null) _FilterLD = CreateDescString(_ID_FilterLD, _CL_FilterLD, "FilterLD", 50);
				return _FilterLD;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString FilterPrecinctCode
		{
			get
			{
				if (_FilterPrecinctCode == null) _FilterPrecinctCode = CreateDescString(_ID_FilterPrecinctCode, _CL_FilterPrecinctCode, "FilterPrecinctCode", 50);
				return _FilterPrecinctCode;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString FilterPrecinctName
		{
			get
			{
				if (_FilterPrecinctName == null) _FilterPrecinctName = CreateDescString(_ID_FilterPrecinctName, _CL_FilterPrecinctName, "FilterPrecinctName", 50);
				return _FilterPrecinctName;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString FilterSD
		{
			get
			{
				if (_FilterSD == null) _FilterSD = CreateDescString(_ID_FilterSD, _CL_FilterSD, "FilterSD", 50);
				return _FilterSD;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString FilterState
		{
			get
			{
				if (_FilterState == null) _FilterState = CreateDescString(_ID_FilterState, _CL_FilterState, "FilterState", 50);
				return _FilterState;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString FilterWard
		{
			get
			{
				if (_FilterWard == null) _FilterWard = CreateDescString(_ID_FilterWard, _CL_FilterWard, "FilterWard", 50);
				return _FilterWard;
			}
		}

		/// <summary>
		/// True when the user may use none of the program's access areas.
		/// </summary>
		public bool AllAccessFlagsOff
		{
			get
			{
				return !AllowAccessBrowser.Data && !AllowAccessMembership.Data && !AllowAccessPolling.Data
				       && !AllowAccessProfile.Data && !AllowAccessWindows.Data;
			}
		}

		// Join rows

		public ExtCore_SqlTable_FavoriteSearch sqlfavoritesearch;
		public TrlCore_SqlTable_Voter sqlvoter;

		public TrlCore_SqlTable_User(TrlCore_Context context) : base(context)
		{
		}

		public TrlCore_SqlTable_User(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
		{
		}

		public TrlCore_SqlTable_User(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
		{
		}

		public TrlCore_SqlTable_User(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
		{
		}

		public override void CreateTableExtension()
		{
			if (_TableExtension == null) context.global.TableExtensions.GetInstance_User(this);
		}

		public override void DefineConstraints()
		{
			base.DefineConstraints();
			DefinePassiveConstraint_Foreign(VoterId, "TB005498", "CL005500");
			DefinePassiveConstraint_Foreign(CommitteeId, "TB009974", "CL010006");
			DefinePassiveConstraint_Foreign(FilterFavoriteSearchId, ExtCore_TableNames.FavoriteSearch, "CL006067");
		}

		[AutoUpdate]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
		{
			return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
		}

		[AutoUpdate]
		[JoinInner]
		[JoinLinkage("VoterId", "ContactId")]
		[JoinTableReference("sqlvoter")]
		public TrlCore_SqlTable_Voter Join_Voter()
		{
			if (sqlvoter != null) throw new ExtCore_Exception("redundant join request");
			sqlvoter = new TrlCore_SqlTable_Voter(context);
			Join(sqlvoter, VoterId, sqlvoter.ContactId);
			return sqlvoter;
		}

		[AutoUpdate]
		[JoinOuter]
		[JoinLinkage("FilterFavoriteSearchId", "FavoriteSearchId")]
		[JoinTableReference("sqlfavoritesearch")]
		public ExtCore_SqlTable_FavoriteSearch JoinOuter_FavoriteSearch()
		{
			if (sqlfavoritesearch != null) throw new ExtCore_Exception("redundant join request");
			sqlfavoritesearch = new ExtCore_SqlTable_FavoriteSearch(context);
			JoinOuter(sqlfavoritesearch, FilterFavoriteSearchId, sqlfavoritesearch.FavoriteSearchId);
			return sqlfavoritesearch;
		}

		/// <summary>
		/// The mail address that files a message on the user's contacts when the message is sent
		/// to it as Bcc (true) or forwarded to it (false): the web service mailbox with a code of
		/// the kind, the database and the user's API key. Empty while the user has no API key.
		/// </summary>
		public string GetBccAndFwdEmailAddressCodes(bool flgBcc)
		{
			if (UserApiKey.Text == "") return "";
			string strMailbox = TrlCore_EmailAddress.Webservice;
			int intAt = strMailbox.IndexOf('@');
			string strCode = (flgBcc ? "bcc" : "fwd") + "-" + context.global.DBName + "-" + UserApiKey.Text;
			return strMailbox.Substring(0, intAt) + "+" + strCode + strMailbox.Substring(intAt);
		}

		/// <summary>
		/// The contact filter of the logon user (contacts assigned to the user, or those of the
		/// user's favorite search and area filters), tied to the contact column given.
		/// </summary>
		public string GetFilterSql(string strContactColumn)
		{
			return TrlCore_SqlTable_Voter.GetUserFilter_Static(context, strContactColumn);
		}

		/// <summary>
		/// Seeds no rows: the Admin logon of a new database is made by TrlCore_SqlTable_Voter.Load
		/// together with its contact, its access flags and its rights. The base seed would add a
		/// second "Admin" logon with no contact against the unique logon constraint.
		/// </summary>
		public override void Load(ExtCore_SqlConn sqlconn)
		{
		}

		public void LoadRowsForFavoriteSearch(ExtCore_SqlConn sqlconn, int intFavoriteSearchId)
		{
			sqlparmlistWhere = new ExtCore_SqlParmList(context);
			ExtCore_SqlParm sqlparm = sqlparmlistWhere.AddParm_Integer(intFavoriteSearchId);
			strWhere = StringFromRelation(context, FilterFavoriteSearchId, "=", sqlparm);
			SqlLoad(sqlconn);
		}

		/// <summary>
		/// The instance context.global.sqluserLogon reads the logon user into: every column of the
		/// user and the SQL of the user's favorite search filter.
		/// </summary>
		public static TrlCore_SqlTable_User PrepareLogonInstance(TrlCore_Context context)
		{
			TrlCore_SqlTable_User sqluser = new TrlCore_SqlTable_User(context);
			sqluser.JoinOuter_FavoriteSearch();
			sqluser.SelectAll();
			sqluser.SelectColumn(sqluser.sqlfavoritesearch.SQL);
			return sqluser;
		}

		public int Read_ByVoterId(ExtCore_SqlConn sqlconn, int intVoterId)
		{
			AltWhere(VoterId, "=", intVoterId);
			return SqlRead(sqlconn);
		}

		/// <summary>
		/// The user with this logon, or null when there is none.
		/// </summary>
		public static TrlCore_SqlTable_User Read_ByLogonUserId_Static(TrlCore_Context context, string strLogonUserId)
		{
			TrlCore_SqlTable_User sqluser = new TrlCore_SqlTable_User(context);
			sqluser.SelectAll();
			sqluser.AltWhere(sqluser.LogonUserId, "=", strLogonUserId);
			if (sqluser.SqlReadConditional(null) != 0) return null;
			return sqluser;
		}
	}
}
