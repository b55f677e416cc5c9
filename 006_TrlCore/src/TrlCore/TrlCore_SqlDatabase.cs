using System;
using System.Collections.Generic;
using System.Data;
using ExtCore;

namespace TrlCore
{
	/// <summary>
	/// A SQL Server database of the program: the core database object plus the logon credentials
	/// taken from the configured settings and the lookup tables each logged-on database keeps in
	/// memory (committees, attributes, relations, events, drop-down values...). The global object
	/// creates one for the primary database, the licence database and each hosted database.
	/// </summary>
	public class TrlCore_SqlDatabase : ExtCore_SqlDatabase
	{
		public new TrlCore_Context context
		{
			get { return (TrlCore_Context)base.context; }
		}

		public bool LoggedOn { get; set; }
		public bool CachedDataLoaded { get; set; }
		public bool IsTBData { get; set; }
		public bool MultipleNonAffiliatedCommittees { get; set; }
		public bool MultipleInternalCommittees { get; set; }
		public string ShortName { get; set; }
		public int ForeignDatabaseID { get; set; }
		public long LicenseSessionKey { get; set; }
		public int DelayBetweenLogicalWorkUnits { get; set; }

		public TrlCore_SqlTable_Committee sqlcommittees { get; set; }
		public TrlCore_SqlTable_VoterAttribute sqlvoterattribute { get; set; }
		public TrlCore_SqlTable_VoterAttributeProfile sqlvoterattributeprofile { get; set; }
		public TrlCore_SqlTable_VoterMatch sqlvotermatch { get; set; }
		public TrlCore_SqlTable_SalutationType sqlvotertitletype { get; set; }
		public ExtCore_SqlTable_Dashboard sqldashboard { get; set; }
		public TrlCore_SqlTable_VoterElection sqlvoterelection { get; set; }
		public TrlCore_SqlTable_LogType sqllogtype { get; set; }
		public TrlCore_SqlTable_Relation sqlrelation { get; set; }
		public TrlCore_SqlTable_Event sqlevent { get; set; }
		public TrlCore_SqlTable_Election sqlelection { get; set; }
		public TrlCore_SqlTable_PledgeStrengthType sqlpledgestrengthtype { get; set; }
		public TrlCore_SqlTable_NonMonetaryType sqlnonmonetarytype { get; set; }
		public TrlCore_SqlTable_MemorialType sqlmemorialtype { get; set; }
		public TrlCore_SqlTable_EventParticipantType sqleventparticipanttypes { get; set; }
		public TrlCore_SqlTable_ExpenditureCategory sqlexpenditurecategory { get; set; }
		public TrlCore_SqlTable_SignType sqlsigntype { get; set; }
		public TrlCore_SqlTable_ListDisposition sqllistdisposition { get; set; }
		public TrlCore_SqlTable_Gender sqlgender { get; set; }
		public TrlCore_SqlTable_Fund sqlfund { get; set; }
		public ExtCore_SqlTable_PaymentType sqlpaymenttype { get; set; }
		public TrlCore_SqlTable_ContributionNotifyReason sqlnotifyreason { get; set; }
		public TrlCore_SqlTable_EmailCampaign sqlemailcampaign { get; set; }
		public TrlCore_SqlTable_Product sqlmarketingnotion { get; set; }

		// Campaign display names and tracked link descriptions, indexed by their id (null where no row).
		public List<string> EmailCampaigns { get; set; } = new List<string>();
		public List<string> EmailLinks { get; set; } = new List<string>();

		// Drop-down values, read from the distinct value table (see LoadCached_GetDistinctValueArrays).
		public List<string> Cities { get; set; } = new List<string>();
		public List<string> Counties { get; set; } = new List<string>();
		public List<string> CDs { get; set; } = new List<string>();
		public List<string> LDs { get; set; } = new List<string>();
		public List<string> SDs { get; set; } = new List<string>();
		public List<string> PrecinctCodes { get; set; } = new List<string>();
		public List<string> PrecinctNames { get; set; } = new List<string>();
		public List<string> Partys { get; set; } = new List<string>();
		public List<string> Suffixes { get; set; } = new List<string>();
		public List<string> LastNames { get; set; } = new List<string>();
		public List<string> FirstNames { get; set; } = new List<string>();
		public List<string> MiddleNames { get; set; } = new List<string>();
		public List<string> VoterUser001 { get; set; } = new List<string>();
		public List<string> VoterUser002 { get; set; } = new List<string>();
		public List<string> VoterUser003 { get; set; } = new List<string>();
		public List<string> VoterUser004 { get; set; } = new List<string>();
		public List<string> VoterUser005 { get; set; } = new List<string>();
		public List<string> VoterUser006 { get; set; } = new List<string>();

		public TrlCore_SqlDatabase(TrlCore_Context context) : base(context)
		{
		}

		public TrlCore_SqlDatabase(ExtCore_Context context, ExtCore_SqlTypes sqltype, string strDataSource, string strDatabase)
			: base(context, sqltype, strDataSource, strDatabase)
		{
		}

		public TrlCore_SqlDatabase(ExtCore_Context context, ExtCore_SqlTypes sqltype, string strDataSource, int intDatabase, string strDatabase)
			: base(context, sqltype, strDataSource, intDatabase, strDatabase)
		{
		}

		/// <summary>
		/// The description is the short name shown for the database.
		/// </summary>
		public TrlCore_SqlDatabase(TrlCore_Context context, string strDescription, ExtCore_SqlTypes sqltype, string strDataSource, int intDatabase, string strDatabase)
			: base(context, sqltype, strDataSource, intDatabase, strDatabase)
		{
			ShortName = strDescription;
		}

		/// <summary>
		/// The copy is built with the same context and keeps this database's port.
		/// </summary>
		public override ExtCore_SqlDatabase CreateNewInstance(ExtCore_SqlTypes sqltype, string strDataSource, string strDatabase)
		{
			TrlCore_SqlDatabase database = new TrlCore_SqlDatabase(context, sqltype, strDataSource, strDatabase);
			database.DataPort = DataPort;
			return database;
		}

		/// <summary>
		/// Derives the permitted domain list from this database's web configuration (row 1) and
		/// returns it; the web configuration keeps it as its derived value.
		/// </summary>
		public string SetPermittedDomains()
		{
			TrlCore_SqlTable_WebConfig sqlwebconfig = new TrlCore_SqlTable_WebConfig(context, this);
			sqlwebconfig.SelectColumn(sqlwebconfig.PermittedDomains);
			sqlwebconfig.SqlRead(null, 1);
			sqlwebconfig.DerivedPermittedDomains = sqlwebconfig.GetDerivedPermittedDomains();
			return sqlwebconfig.DerivedPermittedDomains;
		}

		/// <summary>
		/// Creates the procedure that inserts an appointment taken from Outlook into the appointment
		/// table and returns its new key; an earlier copy is dropped first.
		/// </summary>
		public void CreateProcedure_Outlook_InsertAppointment(ExtCore_SqlConn sqlconn)
		{
			DeleteProcedure(sqlconn, ExtCore_ProcName.Outlook_InsertAppointment);
			string[] arrayColumns = {
				TrlCore_SqlTable_Appointment._CL_OutlookEntryId, TrlCore_SqlTable_Appointment._CL_OutlookUser,
				TrlCore_SqlTable_Appointment._CL_CreationTime, TrlCore_SqlTable_Appointment._CL_LastModificationTime,
				TrlCore_SqlTable_Appointment._CL_Subject, TrlCore_SqlTable_Appointment._CL_StartTime,
				TrlCore_SqlTable_Appointment._CL_EndTime, TrlCore_SqlTable_Appointment._CL_Location,
				TrlCore_SqlTable_Appointment._CL_Description, TrlCore_SqlTable_Appointment._CL_AllDay,
				TrlCore_SqlTable_Appointment._CL_EmployeeID_VoterId };
			string[] arrayTypes = { "varchar(255)", "varchar(100)", "datetime", "datetime", "varchar(max)", "datetime",
				"datetime", "varchar(max)", "varchar(max)", "bit", "int" };
			System.Text.StringBuilder sbExec = new System.Text.StringBuilder(2048);
			sbExec.AppendLine("CREATE PROCEDURE " + ExtCore_ProcName.Outlook_InsertAppointment);
			for (int i = 0; i < arrayColumns.Length; i++)
			{
				sbExec.AppendLine((i == 0 ? "   @" : "  ,@") + arrayColumns[i] + " " + arrayTypes[i]);
			}
			sbExec.AppendLine("AS");
			sbExec.AppendLine("INSERT INTO TB042328 (" + string.Join(",", arrayColumns) + ")");
			sbExec.AppendLine("VALUES (@" + string.Join(",@", arrayColumns) + ")");
			sbExec.AppendLine("IF @@ROWCOUNT <> 1");
			sbExec.AppendLine("   RAISERROR ('Outlook_InsertAppointment - Unable to insert appointment', 11, 1)");
			sbExec.AppendLine("SELECT SCOPE_IDENTITY()");
			ExecuteNonQuery(sqlconn, sbExec.ToString());
		}

		// ================= Logon credentials =================

		/// <summary>
		/// A registered delegate wins; otherwise the database user and the decrypted access key of
		/// the configured settings (DBUser, DBPassword) are used.
		/// </summary>
		public override void GetLogonCredentials(out string strUser, out string strPassword)
		{
			if (EventHandler_GetLogonCredentials != null)
			{
				EventHandler_GetLogonCredentials(context, out strUser, out strPassword);
				return;
			}
			strUser = context.global.User;
			// a database given no key of its own (the hosted License and state databases) logs on without one
			strPassword = EncryptedDatabasePassword == null ? "" : GetDecryptedAccessKey();
		}

		public override void GetLogonCredentials_Bulk(out string strUser, out string strPassword)
		{
			GetLogonCredentials(out strUser, out strPassword);
		}

		public override void GetLogonCredentials_ReadOnly(out string strUser, out string strPassword)
		{
			GetLogonCredentials(out strUser, out strPassword);
		}

		public override void GetLogonCredentials_ReadOnlyBulk(out string strUser, out string strPassword)
		{
			GetLogonCredentials(out strUser, out strPassword);
		}

		public override void GetLogonCredentials_ReadWrite(out string strUser, out string strPassword)
		{
			GetLogonCredentials(out strUser, out strPassword);
		}

		public override void GetLogonCredentials_ReadWriteBulk(out string strUser, out string strPassword)
		{
			GetLogonCredentials(out strUser, out strPassword);
		}

		/// <summary>
		/// Delegate form for a database object of another server (imports): it logs on with the
		/// credentials of the primary database.
		/// </summary>
		public static void GetLogonCredentials_Static_Old(ExtCore_Context context, out string strUser, out string strPassword)
		{
			((TrlCore_Context)context).global.sqldatabasePrimary.GetLogonCredentials(out strUser, out strPassword);
		}

		// ================= Cached tables =================

		/// <summary>
		/// Reads the lookup tables of this database into memory; called after logon.
		/// </summary>
		public void LoadCached()
		{
			LoadCached(null);
		}

		public void LoadCached(ExtCore_SqlConn sqlconn)
		{
			LoadCached_GetCommittees(sqlconn, true);
			LoadCached_GetAttributes(sqlconn, true);
			LoadCached_GetRelations(sqlconn, true);
			LoadCached_GetVoterTitleTypes(sqlconn, true);
			LoadCached_GetVoterElections(sqlconn, true);
			LoadCached_GetLogTypes(sqlconn, true);
			GetEvents(sqlconn, true);
			LoadCached_GetElections(sqlconn, true);
			LoadCached_GetDashboards(sqlconn, true);
			LoadCached_GetLookups(sqlconn);
			LoadCached_GetDistinctValueArrays(sqlconn);
			LoadCached_GetMarketingNotions(sqlconn, true);
			LoadCached_GetEmailCampaigns(sqlconn, true);
			LoadCached_GetEmailLinks(sqlconn);
			CachedDataLoaded = true;
		}

		/// <summary>
		/// The voter list and its search panels read the cached tables; they are loaded once per database.
		/// </summary>
		public void LoadCached_VoterList()
		{
			if (!CachedDataLoaded)
			{
				LoadCached();
			}
		}

		/// <summary>
		/// Products (marketing notions) with the event name joined for DescriptionWithEventSuffix.
		/// </summary>
		public TrlCore_SqlTable_Product LoadCached_GetMarketingNotions(ExtCore_SqlConn sqlconn, bool flgClear)
		{
			if (sqlmarketingnotion != null && !flgClear)
			{
				return sqlmarketingnotion;
			}
			sqlmarketingnotion = new TrlCore_SqlTable_Product(context, this, true);
			sqlmarketingnotion.JoinOuter_Event();
			sqlmarketingnotion.SelectColumn(sqlmarketingnotion.DescriptionWithEventSuffix);
			sqlmarketingnotion.SetOrder(sqlmarketingnotion.Description);
			sqlmarketingnotion.SqlLoad(sqlconn);
			return sqlmarketingnotion;
		}

		/// <summary>
		/// EmailCampaigns holds "[yyyy/MM/dd] name" at each campaign id, test runs left out.
		/// </summary>
		public TrlCore_SqlTable_EmailCampaign LoadCached_GetEmailCampaigns(ExtCore_SqlConn sqlconn, bool flgClear)
		{
			if (sqlemailcampaign != null && !flgClear)
			{
				return sqlemailcampaign;
			}
			sqlemailcampaign = new TrlCore_SqlTable_EmailCampaign(context, this, true);
			sqlemailcampaign.SetOrder(sqlemailcampaign.CampaignName);
			sqlemailcampaign.SqlLoad(sqlconn);
			List<string> listCampaigns = new List<string>();
			for (int i = 0; i < sqlemailcampaign.dtable.Rows.Count; i++)
			{
				sqlemailcampaign.GetData(i);
				if (sqlemailcampaign.TestRun.Data)
				{
					continue;
				}
				while (listCampaigns.Count <= sqlemailcampaign.EmailCampaignId.Data)
				{
					listCampaigns.Add(null);
				}
				listCampaigns[sqlemailcampaign.EmailCampaignId.Data] = "[" + sqlemailcampaign.DateCreated.Data.ToString("yyyy/MM/dd") + "] " + sqlemailcampaign.CampaignName.Text;
			}
			EmailCampaigns = listCampaigns;
			return sqlemailcampaign;
		}

		/// <summary>
		/// EmailLinks holds each tracked link's description at its link id.
		/// </summary>
		public void LoadCached_GetEmailLinks(ExtCore_SqlConn sqlconn)
		{
			TrlCore_SqlTable_EmailTrackedLink sqlemailtrackedlink = new TrlCore_SqlTable_EmailTrackedLink(context, this, true);
			sqlemailtrackedlink.SqlLoad(sqlconn);
			List<string> listLinks = new List<string>();
			for (int i = 0; i < sqlemailtrackedlink.dtable.Rows.Count; i++)
			{
				sqlemailtrackedlink.GetData(i);
				while (listLinks.Count <= sqlemailtrackedlink.LinkId.Data)
				{
					listLinks.Add(null);
				}
				listLinks[sqlemailtrackedlink.LinkId.Data] = sqlemailtrackedlink.Description.Text;
			}
			EmailLinks = listLinks;
		}

		/// <summary>
		/// The match organizations: every VoterMatch row with the voter's name joined, cached.
		/// forceLoad reloads them; the _IfExpired form reloads once the list is older than
		/// VoterMatchCacheLifetime.
		/// </summary>
		public TrlCore_SqlTable_VoterMatch LoadCached_GetVoterMatch(bool forceLoad = false)
		{
			if (sqlvotermatch != null && !forceLoad)
			{
				return sqlvotermatch;
			}
			TrlCore_SqlTable_VoterMatch sqltable = new TrlCore_SqlTable_VoterMatch(context, this, true);
			sqltable.Join_Voter();
			sqltable.SelectColumn(sqltable.sqlvoter.FirstName);
			sqltable.SelectColumn(sqltable.sqlvoter.MiddleName);
			sqltable.SelectColumn(sqltable.sqlvoter.LastName);
			sqltable.SetOrder(sqltable.sqlvoter.LastName);
			sqltable.SqlLoad(null);
			sqlvotermatch = sqltable;
			VoterMatchLoaded = DateTime.Now;
			return sqlvotermatch;
		}

		public TrlCore_SqlTable_VoterMatch LoadCached_GetVoterMatch_IfExpired()
		{
			return LoadCached_GetVoterMatch(DateTime.Now - VoterMatchLoaded > VoterMatchCacheLifetime);
		}

		public static readonly TimeSpan VoterMatchCacheLifetime = TimeSpan.FromMinutes(15);
		private DateTime VoterMatchLoaded;

		public TrlCore_SqlTable_Committee LoadCached_GetCommittees(bool flgClear)
		{
			return LoadCached_GetCommittees(null, flgClear);
		}

		public TrlCore_SqlTable_Committee LoadCached_GetCommittees(ExtCore_SqlConn sqlconn, bool flgClear)
		{
			if (sqlcommittees != null && !flgClear)
			{
				return sqlcommittees;
			}
			sqlcommittees = new TrlCore_SqlTable_Committee(context, this, true);
			sqlcommittees.SetOrder(sqlcommittees.CommitteeName);
			sqlcommittees.SqlLoad(sqlconn);
			return sqlcommittees;
		}

		public TrlCore_SqlTable_VoterAttribute LoadCached_GetAttributes(bool flgClear)
		{
			return LoadCached_GetAttributes(null, flgClear);
		}

		/// <summary>
		/// The attribute table is kept with a view on its key, which the attribute lookups
		/// (FindRow, GetFullName_Static) search.
		/// </summary>
		public TrlCore_SqlTable_VoterAttribute LoadCached_GetAttributes(ExtCore_SqlConn sqlconn, bool flgClear)
		{
			if (sqlvoterattribute != null && !flgClear)
			{
				return sqlvoterattribute;
			}
			sqlvoterattribute = new TrlCore_SqlTable_VoterAttribute(context, this, true);
			sqlvoterattribute.SqlLoad(sqlconn);
			sqlvoterattribute.EnsureViewPresent();

			sqlvoterattributeprofile = new TrlCore_SqlTable_VoterAttributeProfile(context, this, true);
			sqlvoterattributeprofile.SqlLoad(sqlconn);
			return sqlvoterattribute;
		}

		public TrlCore_SqlTable_Relation LoadCached_GetRelations()
		{
			return LoadCached_GetRelations(null, false);
		}

		public TrlCore_SqlTable_Relation LoadCached_GetRelations(bool flgClear)
		{
			return LoadCached_GetRelations(null, flgClear);
		}

		public TrlCore_SqlTable_Relation LoadCached_GetRelations(ExtCore_SqlConn sqlconn, bool flgClear)
		{
			if (sqlrelation != null && !flgClear)
			{
				return sqlrelation;
			}
			sqlrelation = new TrlCore_SqlTable_Relation(context, this, true);
			sqlrelation.SetDefaultOrder();
			sqlrelation.SqlLoad(sqlconn);
			return sqlrelation;
		}

		public TrlCore_SqlTable_SalutationType LoadCached_GetVoterTitleTypes(bool flgClear)
		{
			return LoadCached_GetVoterTitleTypes(null, flgClear);
		}

		public TrlCore_SqlTable_SalutationType LoadCached_GetVoterTitleTypes(ExtCore_SqlConn sqlconn, bool flgClear)
		{
			if (sqlvotertitletype != null && !flgClear)
			{
				return sqlvotertitletype;
			}
			sqlvotertitletype = new TrlCore_SqlTable_SalutationType(context, this, true);
			sqlvotertitletype.SetOrder(sqlvotertitletype.Salutation);
			sqlvotertitletype.SqlLoad(sqlconn);
			return sqlvotertitletype;
		}

		public TrlCore_SqlTable_VoterElection LoadCached_GetVoterElections(ExtCore_SqlConn sqlconn, bool flgClear)
		{
			if (sqlvoterelection != null && !flgClear)
			{
				return sqlvoterelection;
			}
			sqlvoterelection = new TrlCore_SqlTable_VoterElection(context, this, true);
			sqlvoterelection.SetOrder(sqlvoterelection.ElectionDate);
			sqlvoterelection.SqlLoad(sqlconn);
			return sqlvoterelection;
		}

		public TrlCore_SqlTable_LogType LoadCached_GetLogTypes(ExtCore_SqlConn sqlconn, bool flgClear)
		{
			if (sqllogtype != null && !flgClear)
			{
				return sqllogtype;
			}
			sqllogtype = new TrlCore_SqlTable_LogType(context, this, true);
			sqllogtype.SqlLoad(sqlconn);
			return sqllogtype;
		}

		public TrlCore_SqlTable_Election LoadCached_GetElections(ExtCore_SqlConn sqlconn, bool flgClear)
		{
			if (sqlelection != null && !flgClear)
			{
				return sqlelection;
			}
			sqlelection = new TrlCore_SqlTable_Election(context, this, true);
			sqlelection.SetOrder(sqlelection.ElectionName);
			sqlelection.SqlLoad(sqlconn);
			return sqlelection;
		}

		public ExtCore_SqlTable_Dashboard LoadCached_GetDashboards(ExtCore_SqlConn sqlconn, bool flgClear)
		{
			if (sqldashboard != null && !flgClear)
			{
				return sqldashboard;
			}
			sqldashboard = new ExtCore_SqlTable_Dashboard(context, this, true);
			sqldashboard.SetOrder(sqldashboard.Name);
			sqldashboard.SqlLoad(sqlconn);
			return sqldashboard;
		}

		/// <summary>
		/// The small lookup tables (types, categories, funds...) are read whole.
		/// </summary>
		public void LoadCached_GetLookups(ExtCore_SqlConn sqlconn)
		{
			sqlpledgestrengthtype = new TrlCore_SqlTable_PledgeStrengthType(context, this, true);
			sqlpledgestrengthtype.SqlLoad(sqlconn);
			sqlnonmonetarytype = new TrlCore_SqlTable_NonMonetaryType(context, this, true);
			sqlnonmonetarytype.SqlLoad(sqlconn);
			sqlmemorialtype = new TrlCore_SqlTable_MemorialType(context, this, true);
			sqlmemorialtype.SqlLoad(sqlconn);
			sqleventparticipanttypes = new TrlCore_SqlTable_EventParticipantType(context, this, true);
			sqleventparticipanttypes.SqlLoad(sqlconn);
			sqlexpenditurecategory = new TrlCore_SqlTable_ExpenditureCategory(context, this, true);
			sqlexpenditurecategory.SqlLoad(sqlconn);
			sqlsigntype = new TrlCore_SqlTable_SignType(context, this, true);
			sqlsigntype.SqlLoad(sqlconn);
			sqllistdisposition = new TrlCore_SqlTable_ListDisposition(context, this, true);
			sqllistdisposition.SqlLoad(sqlconn);
			sqlgender = new TrlCore_SqlTable_Gender(context, this, true);
			sqlgender.SqlLoad(sqlconn);
			sqlfund = new TrlCore_SqlTable_Fund(context, this, true);
			sqlfund.SetOrder(sqlfund.FundName);
			sqlfund.SqlLoad(sqlconn);
			sqlpaymenttype = new ExtCore_SqlTable_PaymentType(context, this, true);
			sqlpaymenttype.SqlLoad(sqlconn);
			sqlnotifyreason = new TrlCore_SqlTable_ContributionNotifyReason(context, this, true);
			sqlnotifyreason.SqlLoad(sqlconn);
		}

		public void LoadCached_GetDistinctValueArrays(ExtCore_SqlConn sqlconn)
		{
			TrlCore_SqlTable_DistinctValue sqldistinctvalue = new TrlCore_SqlTable_DistinctValue(context, this, true);
			sqldistinctvalue.SetOrder(sqldistinctvalue.ColumnValue);
			sqldistinctvalue.SqlLoad(sqlconn);
			LoadCached_GetDistinctValueArrays(sqldistinctvalue);
		}

		/// <summary>
		/// Fills the drop-down lists from the rows already loaded into the distinct value table; each
		/// list holds the values stored under its column's id.
		/// </summary>
		public void LoadCached_GetDistinctValueArrays(TrlCore_SqlTable_DistinctValue sqldistinctvalue)
		{
			Cities = sqldistinctvalue.GetValues(TrlCore_SqlTable_Address._ID_City);
			Counties = sqldistinctvalue.GetValues(TrlCore_SqlTable_Address._ID_County);
			CDs = sqldistinctvalue.GetValues(TrlCore_SqlTable_Address._ID_CD);
			LDs = sqldistinctvalue.GetValues(TrlCore_SqlTable_Address._ID_LD);
			SDs = sqldistinctvalue.GetValues(TrlCore_SqlTable_Address._ID_SD);
			PrecinctCodes = sqldistinctvalue.GetValues(TrlCore_SqlTable_Address._ID_PrecinctCode);
			PrecinctNames = sqldistinctvalue.GetValues(TrlCore_SqlTable_Address._ID_PrecinctName);
			Partys = sqldistinctvalue.GetValues(TrlCore_SqlTable_Voter._ID_Party);
			Suffixes = sqldistinctvalue.GetValues(TrlCore_SqlTable_Voter._ID_Suffix);
			LastNames = sqldistinctvalue.GetValues(TrlCore_SqlTable_Voter._ID_LastName);
			FirstNames = sqldistinctvalue.GetValues(TrlCore_SqlTable_Voter._ID_FirstName);
			MiddleNames = sqldistinctvalue.GetValues(TrlCore_SqlTable_Voter._ID_MiddleName);
			VoterUser001 = sqldistinctvalue.GetValues(TrlCore_SqlTable_Voter._ID_User001);
			VoterUser002 = sqldistinctvalue.GetValues(TrlCore_SqlTable_Voter._ID_User002);
			VoterUser003 = sqldistinctvalue.GetValues(TrlCore_SqlTable_Voter._ID_User003);
			VoterUser004 = sqldistinctvalue.GetValues(TrlCore_SqlTable_Voter._ID_User004);
			VoterUser005 = sqldistinctvalue.GetValues(TrlCore_SqlTable_Voter._ID_User005);
			VoterUser006 = sqldistinctvalue.GetValues(TrlCore_SqlTable_Voter._ID_User006);
		}

		// ================= Committees =================

		/// <summary>
		/// Name of the committee with this id, or "" when it is not loaded.
		/// </summary>
		public string FindCommittee(int intCommitteeId)
		{
			TrlCore_SqlTable_Committee sqlcommittee = LoadCached_GetCommittees(false);
			for (int i = 0; i < sqlcommittee.dtable.Rows.Count; i++)
			{
				sqlcommittee.GetData(i);
				if (sqlcommittee.CommitteeId.Data == intCommitteeId)
				{
					return sqlcommittee.CommitteeName.Text;
				}
			}
			return "";
		}

		/// <summary>
		/// Id of the committee with this name (case and outer blanks ignored), or -1.
		/// </summary>
		public int FindCommittee(string strCommitteeName)
		{
			return FindCommittee(null, strCommitteeName, false);
		}

		/// <summary>
		/// With flgRefresh the committee list is read again first (on sqlconn), so a committee just
		/// inserted in the open transaction is found.
		/// </summary>
		public int FindCommittee(ExtCore_SqlConn sqlconn, string strCommitteeName, bool flgRefresh)
		{
			TrlCore_SqlTable_Committee sqlcommittee = LoadCached_GetCommittees(sqlconn, flgRefresh);
			string strName = (strCommitteeName ?? "").Trim();
			for (int i = 0; i < sqlcommittee.dtable.Rows.Count; i++)
			{
				sqlcommittee.GetData(i);
				if (string.Compare(sqlcommittee.CommitteeName.Text.Trim(), strName, true) == 0)
				{
					return sqlcommittee.CommitteeId.Data;
				}
			}
			return -1;
		}

		// ================= Events =================

		/// <summary>
		/// Names of the events, in name order, from the cached event table.
		/// </summary>
		public List<string> Events
		{
			get
			{
				List<string> listEvents = new List<string>();
				TrlCore_SqlTable_Event sqleventList = GetEvents();
				for (int i = 0; i < sqleventList.dtable.Rows.Count; i++)
				{
					sqleventList.GetData(i);
					listEvents.Add(sqleventList.EventName.Text);
				}
				return listEvents;
			}
		}

		public TrlCore_SqlTable_Event GetEvents()
		{
			return GetEvents(null, false);
		}

		public TrlCore_SqlTable_Event GetEvents(bool flgClear)
		{
			return GetEvents(null, flgClear);
		}

		public TrlCore_SqlTable_Event GetEvents(ExtCore_SqlConn sqlconn)
		{
			return GetEvents(sqlconn, false);
		}

		public TrlCore_SqlTable_Event GetEvents(ExtCore_SqlConn sqlconn, bool flgClear)
		{
			if (flgClear)
			{
				ClearEventCache();
			}
			if (sqlevent != null)
			{
				return sqlevent;
			}
			sqlevent = new TrlCore_SqlTable_Event(context, this, true);
			sqlevent.SetOrder(sqlevent.EventName);
			sqlevent.SqlLoad(sqlconn);
			return sqlevent;
		}

		public void ClearEventCache()
		{
			sqlevent = null;
		}
	}
}
