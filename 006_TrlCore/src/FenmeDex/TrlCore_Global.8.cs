using System;
using System.Reflection;
using ExtCore;
using System.Data.SqlClient;

namespace TrlCore
{
	/// <summary>
	/// This contains all of the application and assembly globals.
	/// </summary>
	public partial class TrlCore_Global : ExtCore_Global
	{
		/// <summary>
		/// Returns the replacement for the first StreetChanges entry whose String1 matches,
		/// ignoring case. Later matching entries are never reached, and an unmatched token comes
		/// back unchanged.
		/// </summary>
		public string GetUpdatedStreetToken_Static(string strSource)
		{
			for (int i = 0; i < StreetChanges.Count; i++)
			{
				ExtCore_Tuple streetChange = (ExtCore_Tuple)StreetChanges[i];
				if (string.Compare(strSource, streetChange.String1, true) == 0)
				{
					strSource = streetChange.String2;
					break;
				}
			}
			return strSource;
		}

		/// <summary>
		/// With flgRefresh false the previously loaded table is returned as is, which is null if no
		/// refresh has run yet.
		/// </summary>
		public TrlCore_SqlTable_User GetUsers(bool flgRefresh)
		{
			if (flgRefresh)
			{
				sqluser = new TrlCore_SqlTable_User(context);
				sqluser.Join_Voter();
				sqluser.SelectColumn(sqluser.sqlvoter.ContactId);
				sqluser.SelectColumn(sqluser.sqlvoter.FirstName);
				sqluser.SelectColumn(sqluser.sqlvoter.LastName);

				// Only users allowed Windows access whose voter record has no DeleteDate are
				// listed, sorted by last, first and middle name.
				sqluser.Where(sqluser.AllowAccessWindows, "=", true);
				sqluser.WhereAndNull(sqluser.sqlvoter.DeleteDate);
				sqluser.SetOrder(sqluser.sqlvoter.LastName, sqluser.sqlvoter.FirstName, sqluser.sqlvoter.MiddleName);
				sqluser.SqlLoad(null);
			}
			return sqluser;
		}

		public void GetUserSessionTypes(ExtCore_SqlGroupRead sqlgroupread)
		{
			sqlusersessiontype = new ExtCore_SqlTable_UserSessionType(context);
			sqlusersessiontype.SelectAll();
			sqlusersessiontype.SetOrder(sqlusersessiontype.Description);
			sqlgroupread.Read(sqlusersessiontype, sqlusersessiontype.SetSqlSelect());
		}

		public string GetVoterElection(int intId)
		{
			return (string)VoterElections[intId];
		}

		/// <summary>
		/// Passing true drops the cache, so the next load reads fresh rows from the database.
		/// </summary>
		public TrlCore_SqlTable_VoterElection GetVoterElections(bool flgClear)
		{ 
			if (flgClear == true)
			{
				sqlvoterelection = null;
			}
			return GetVoterElections();
		}

		/// <summary>
		/// Lazy load: elections are read once, ordered by date, and kept until a caller clears
		/// them. VoterElections is rebuilt here from ElectionName, and GetVoterElection indexes
		/// into it, so elections must be loaded before names are looked up.
		/// </summary>
		public TrlCore_SqlTable_VoterElection GetVoterElections()
		{
			if (sqlvoterelection != null)
			{
				return sqlvoterelection;
			}
			sqlvoterelection = new TrlCore_SqlTable_VoterElection(context,true);
			sqlvoterelection.SetOrder(sqlvoterelection.ElectionDate);
			sqlvoterelection.SqlLoad(null);
			VoterElections = sqlvoterelection.CreateArrayListIndex(sqlvoterelection.ElectionName);
			return sqlvoterelection;
		}

		public TrlCore_SqlTable_VoterElection GetVoterElections(ExtCore.ExtCore_SqlConn sqlconn, bool flgClear)
		{
			if (flgClear == true)
			{
				sqlvoterelection = null;
			}
			return GetVoterElections(sqlconn);
		}

		/// <summary>
		/// Same as the parameterless version, but the load runs on the given connection.
		/// </summary>
		public TrlCore_SqlTable_VoterElection GetVoterElections(ExtCore.ExtCore_SqlConn sqlconn)
		{
			if (sqlvoterelection != null)
			{
				return sqlvoterelection;
			}
			sqlvoterelection = new TrlCore_SqlTable_VoterElection(context,true);
			sqlvoterelection.SetOrder(sqlvoterelection.ElectionDate);
			sqlvoterelection.SqlLoad(sqlconn);
			VoterElections = sqlvoterelection.CreateArrayListIndex(sqlvoterelection.ElectionName);
			return sqlvoterelection;
		}

		/// <summary>
		/// The group-read overloads always replace the cached table and only queue the select. The
		/// table is filled when the group read runs, and VoterElections is not rebuilt by this
		/// overload.
		/// </summary>
		public void GetVoterElections(ExtCore_SqlGroupRead sqlgroupread)
		{
			sqlvoterelection = new TrlCore_SqlTable_VoterElection(context,true);
			sqlvoterelection.SetOrder(sqlvoterelection.ElectionDate);
			sqlgroupread.Read(sqlvoterelection, sqlvoterelection.SetSqlSelect());
		}

		public void GetVoterElectionTypes(bool flgClear)
		{
			if (flgClear == true)
			{
				sqlvoterelectiontype = null;
			}
			GetVoterElectionTypes();
		}

		/// <summary>
		/// Lazy load: the election types are read once and reused until a caller passes true to
		/// GetVoterElectionTypes(bool).
		/// </summary>
		public void GetVoterElectionTypes()
		{
			if (sqlvoterelectiontype != null)
			{
				return;
			}
			sqlvoterelectiontype = new TrlCore_SqlTable_VotedType(context);
			sqlvoterelectiontype.SelectAll();
			sqlvoterelectiontype.SqlLoad(null);
		}

		public void GetVoterElectionTypes(ExtCore_SqlGroupRead sqlgroupread)
		{
			sqlvoterelectiontype = new TrlCore_SqlTable_VotedType(context);
			sqlvoterelectiontype.SelectAll();
			sqlgroupread.Read(sqlvoterelectiontype, sqlvoterelectiontype.SetSqlSelect());
		}

		public void GetVoterLobbyist(bool flgClear)
		{
			if (flgClear == true)
			{
				sqlvoterLobbyist = null;
			}
			GetVoterLobbyist();
		}

		/// <summary>
		/// Lobbyists are voters with LobbyistFlag set to 1. The filter and order are raw SQL built
		/// from column names, and rows are sorted by last name only.
		/// </summary>
		public void GetVoterLobbyist()
		{
			if (sqlvoterLobbyist != null)
			{
				return;
			}
			sqlvoterLobbyist = new TrlCore_SqlTable_Voter(context);
			sqlvoterLobbyist.SelectColumn(sqlvoterLobbyist.FirstName);
			sqlvoterLobbyist.SelectColumn(sqlvoterLobbyist.MiddleName);
			sqlvoterLobbyist.SelectColumn(sqlvoterLobbyist.LastName);
			sqlvoterLobbyist.SelectColumn(sqlvoterLobbyist.ContactId);

			sqlvoterLobbyist.strWhere = sqlvoterLobbyist.LobbyistFlag.SqlColName + " = 1";
			sqlvoterLobbyist.strOrder = sqlvoterLobbyist.LastName.SqlColName;
			sqlvoterLobbyist.SqlLoad(null);
			return;
		}

		public void GetVoterLobbyist(ExtCore_SqlGroupRead sqlgroupread)
		{
			sqlvoterLobbyist = new TrlCore_SqlTable_Voter(context);
			sqlvoterLobbyist.SelectColumn(sqlvoterLobbyist.FirstName);
			sqlvoterLobbyist.SelectColumn(sqlvoterLobbyist.MiddleName);
			sqlvoterLobbyist.SelectColumn(sqlvoterLobbyist.LastName);
			sqlvoterLobbyist.SelectColumn(sqlvoterLobbyist.ContactId);

			sqlvoterLobbyist.strWhere = sqlvoterLobbyist.LobbyistFlag.SqlColName + " = 1";
			sqlvoterLobbyist.strOrder = sqlvoterLobbyist.LastName.SqlColName;
			sqlgroupread.Read(sqlvoterLobbyist, sqlvoterLobbyist.SetSqlSelect());
			return;
		}

		/// <summary>
		/// Looks up a voter's display name, checking the in-memory VoterList cache first and then
		/// the database. The cache is searched linearly, so each lookup costs O(n) in the number of
		/// distinct voters already asked for.
		/// </summary>
		public string GetVoterName(int intVoterId)
		{
			string strName;
			TrlCore_Cache_Voter trlcachevoter;
			for (int i = 0; i < VoterList.Count; i++)
			{
				TrlCore_Cache_Voter cachevoter = (TrlCore_Cache_Voter) VoterList[i];
				if (cachevoter.VoterId == intVoterId)
				{
					return cachevoter.Name;
				}
			}

			TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context);
			sqlvoter.SelectColumn(sqlvoter.ContactId);
			sqlvoter.SelectColumn(sqlvoter.FirstName);
			sqlvoter.SelectColumn(sqlvoter.LastName);

			// Id 0 returns an empty string and is never cached or queried, so callers can pass an
			// unset id freely.
			if (intVoterId == 0)
			{
				return "";
			}

			// DoEvents and Conditional are switched only for this one read and then restored, so
			// the table object goes back to its normal behaviour afterwards.
			sqlvoter.DoEvents = false;
			sqlvoter.Conditional = true;
			int intReturn = sqlvoter.SqlRead(null, intVoterId);
			sqlvoter.Conditional = false;
			sqlvoter.DoEvents = true;
			// A return of 0 from SqlRead means the row was found; any other value is shown as a
			// deleted voter.
			if (intReturn == 0)
			{
				strName = sqlvoter.FirstName.Text + " " + sqlvoter.LastName.Text;
			}
			else
			{
				// With VoterTitle "Voter" this gives "<deleted voter>". The placeholder is cached
				// like a real name, so a missing voter is not queried again during this session.
				strName = "<deleted " + VoterTitle.ToLower() + ">";
			}

			// Every name that reaches this point is added to the cache, so the second request for
			// the same id is answered without a database call.
			trlcachevoter = new TrlCore_Cache_Voter(context);
			trlcachevoter.VoterId = intVoterId;
			trlcachevoter.Name = strName;
			VoterList.Add(trlcachevoter);
			return strName;
		}

		/// <summary>
		/// Lazy load of the poll statuses, ordered by status; the bool overload clears the cache to
		/// force a reload.
		/// </summary>
		public TrlCore_SqlTable_VoterPollStatus GetVoterPollStatuses()
		{
			if (sqlvoterpollstatus != null)
			{
				return sqlvoterpollstatus;
			}
			sqlvoterpollstatus = new TrlCore_SqlTable_VoterPollStatus(context);
			sqlvoterpollstatus.SelectAll();
			sqlvoterpollstatus.SetOrder(sqlvoterpollstatus.VoterPollStatus);
			sqlvoterpollstatus.SqlLoad(null);
			return sqlvoterpollstatus;
		}

		public void GetVoterPollStatuses(ExtCore_SqlGroupRead sqlgroupread)
		{
			sqlvoterpollstatus = new TrlCore_SqlTable_VoterPollStatus(context);
			sqlvoterpollstatus.SelectAll();
			sqlvoterpollstatus.SetOrder(sqlvoterpollstatus.VoterPollStatus);
			sqlgroupread.Read(sqlvoterpollstatus,sqlvoterpollstatus.SetSqlSelect());
		}

		public TrlCore_SqlTable_VoterPollStatus GetVoterPollStatuses(bool flgClear)
		{
			if (flgClear == true)
			{
				sqlvoterpollstatus = null;
			}
			return GetVoterPollStatuses();
		}

		public override void Initialize()
		{
			base.Initialize();
			return;
		}

		/// <summary>
		/// Needs sqldatabasePrimary to be set already, because the registry is bound to it at
		/// construction.
		/// </summary>
		public void Initialize_BackgroundServer()
		{
			context.global.sqlregistry = new ExtCore_SqlTable_Registry(context, sqldatabasePrimary, true);
			return;
		}

		///			Database Initialization. 
		public void Initialize_Desktop()
		{
			IsInitialized = true;

			///		Check if we are on the server
			string strMachineName = System.Environment.MachineName.ToUpper();
			// A known server machine name marks the process as running in the protected
			// environment; any other name leaves the flag as it was.
			switch (strMachineName)
			{
				case "IIS01":
				case "IIS02":
				case "IIS03":
				case "IIS04":
				case "MSSQL01":
				case "MSSQL02":
				case "MSSQL03":
				case "MSSQL04":
				case "STAGING01":
				case "STAGING02":
					IsRunningInProtectedEnvironment = true;
					break;
			}
			// Initialize_Database reads DBSource, DBName, DBPort and the encryption fields from
			// context.global, so those values must be in place before the primary database is
			// created below.
			GetAppConfig();
			context.global.loadRegistry = true;

			///			ExtCore 
			context.global.Delegate_DoEvents = new ExtCore_Delegate_Context(ExtCore_Application.DoEvents);

			///			FenmeDex
			context.globalLabel = new TrlCore_Global_Label(context);
			context.globalLabel.Initialize();
			// Delegate.Combine adds this handler after any handlers already registered. Running
			// this method twice would register SetDebugText twice.
			context.global.Delegate_DebugText = (ExtCore_Delegate_NoParms)Delegate.Combine(context.global.Delegate_DebugText, new ExtCore_Delegate_NoParms(SetDebugText));
			context.global.HelpUrl = "https://www.alrolor.com";

			if (context.global.IsMappointInstalled)
			{
				MapProvider = 5698;
			}
			Assembly = Assembly.GetExecutingAssembly();
			// The primary connection takes its source and catalog from context.global. The
			// encrypted password and salt are then copied again from the same globals.
			sqldatabasePrimary = Initialize_Database(10466, "ALROLOR");
			sqldatabasePrimary.EncryptedDatabasePassword = context.global.DBEncryptedPassword;
			sqldatabasePrimary.EncryptionSalt = context.global.DBEncryptionSalt;
			context.global.sqldatabasePrimary = sqldatabasePrimary;

			string strSQLSource = "mssql.alrolor.com";
			sqldatabaseUSACommonResources = new TrlCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_SqlServer, strSQLSource, 44691, "SybeTro_USA_CommonResources");
			sqldatabaseUSACommonResources.IsHosted = true;

			if (context.global.PlatformType == ExtCore_PlatformType.Desktop)
			{
				Initialize_StateDatabases();
			}

			sqldatabaseFECContributions = new TrlCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_SqlServer, strSQLSource, 7710, "FECContributions");
			sqldatabaseFECContributions.IsHosted = true;

			context.global.sqlregistry = new ExtCore_SqlTable_Registry(context, sqldatabasePrimary,true);
			context.global.sqlregistryCache = new ExtCore_SqlTable_Registry(context, sqldatabasePrimary, true);

			context.global.SessionTableClassTemplate = new ExtCore_SqlTable_UserSession(context);
			context.global.UserTableClassTemplate = new TrlCore_SqlTable_User(context);

			context.global.TableNameUsedForUpgradeVerification = "TB009974";

			// Each listed logon gets a fixed UserId and may get extra flags; any other user falls
			// back to UserId 7.
			switch (context.global.User)
			{
				case "Internal/Avery":
					context.global.UserId = 43697;
					context.global.IsInternalMarketingGroup = true;
					break;
				case "Internal/Blake":
					context.global.UserId = 5;
					context.global.ShowFutureFeatures = true;
					context.global.Developer = true;
					context.global.IQSite = "norrazo.com";
					break;
				case "Internal/Casey":
					context.global.UserId = 3;
					context.global.Developer = true;
					break;
				case "Internal/Devon":
					context.global.UserId = 48883;
					context.global.Developer = true;
					break;
				case "Internal/Emery":
					context.global.UserId = 50107;
					context.global.Developer = true;
					break;

				case "Internal/Finley":
					context.global.UserId = 43955;
					context.global.Developer = true;
					break;

				case "Internal/Gray":
					context.global.UserId = 2;
					context.global.Developer = true;
					break;

				default:
					context.global.UserId = 7;
					break;
			}

			// On an app server the developer flag is forced off, whatever the user switch set.
			if (context.global.IsRunningOnAppServer() == true)
			{
				context.global.Developer = false;
				context.global.Developer = false;
			}

			context.globalInternal = new TrlCore_Int_Global(context);
			context.globalInternal.Assembly = Assembly.GetExecutingAssembly();

			CreateHostedLocations();


			// Registering IsFavoriteSearchInUse lets the core library ask this class before a
			// favourite search is deleted.
			context.global.Delegate_FavoriteSearch_IsInUse = (ExtCore_Delegate_FavoriteInUse)Delegate.Combine(context.global.Delegate_FavoriteSearch_IsInUse, new ExtCore_Delegate_FavoriteInUse(IsFavoriteSearchInUse));
			context.global.Delegate_GetNationName = (ExtCore_Delegate_String_ReturnString)Delegate.Combine(context.global.Delegate_GetNationName, new ExtCore_Delegate_String_ReturnString(GetNationName));
		}

		/// <summary>
		/// Builds a SQL Server connection to the configured source, port and default catalog. Only
		/// intDatabase and the context.global values reach the connection.
		/// </summary>
		public TrlCore_SqlDatabase Initialize_Database(int intDatabase, string strName)
		{
			string strSQLSource = context.global.DBSource;
			string strSQLDefaultCatalog = context.global.DBName;
			TrlCore_SqlDatabase sqldatabase;
			(sqldatabase) = new TrlCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_SqlServer, strSQLSource, intDatabase, strSQLDefaultCatalog);
			sqldatabase.DataPort = context.global.DBPort;
			sqldatabase.EncryptedDatabasePassword = context.global.DBEncryptedPassword;
			sqldatabase.EncryptionSalt = context.global.DBEncryptionSalt;
			return sqldatabase;
		}

		///		Create State Databases.
		private void Initialize_StateDatabases()
		{
			///		Create State Databases
			sqldatabaseUSAMinnesota = new TrlCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_SqlServer, "mssql.alrolor.com", 43312, "SybeTro_USA_Minnesota");
			sqldatabaseUSAMinnesota.ShortName = "Minnesota Voter";
			sqldatabaseUSAMinnesota.IsTBData = true;
			sqldatabaseUSAMinnesota.IsHosted = true;
			sqldatabaseUSAMinnesota.DataPort = Settings.DBPort;
			sqldatabaseUSAMinnesota.ReadOnlyOpt = true;

			sqldatabaseLicense = new TrlCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_SqlServer, "mssql.alrolor.com", 44955, "License");
			context.global.sqldatabaseLicense = sqldatabaseLicense;
			sqldatabaseLicense.IsHosted = true;
			sqldatabaseLicense.DataPort = Settings.DBPort;

			sqldatabaseUSAMississippi = new TrlCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_SqlServer, "mssql.alrolor.com", 57844, "SybeTro_USA_Mississippi");
			sqldatabaseUSAMississippi.ShortName = "Mississippi Voter";
			sqldatabaseUSAMississippi.IsTBData = true;
			sqldatabaseUSAMississippi.IsHosted = true;
			sqldatabaseUSAMississippi.DataPort = Settings.DBPort;
			sqldatabaseUSAMississippi.ReadOnlyOpt = true;

			sqldatabaseUSAMissouri = new TrlCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_SqlServer, "mssql.alrolor.com", 44058, "SybeTro_USA_Missouri");
			sqldatabaseUSAMissouri.ShortName = "Missouri Voter";
			sqldatabaseUSAMissouri.IsTBData = true;
			sqldatabaseUSAMissouri.IsHosted = true;
			sqldatabaseUSAMissouri.DataPort = Settings.DBPort;
			sqldatabaseUSAMissouri.ReadOnlyOpt = true;

			sqldatabaseUSAColorado = new TrlCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_SqlServer, "mssql.alrolor.com", 52165, "SybeTro_USA_Colorado");
			sqldatabaseUSAColorado.ShortName = "Colorado Voter";
			sqldatabaseUSAColorado.IsTBData = true;
			sqldatabaseUSAColorado.IsHosted = true;
			sqldatabaseUSAColorado.DataPort = Settings.DBPort;
			sqldatabaseUSAColorado.ReadOnlyOpt = true;

			sqldatabaseUSADC = new TrlCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_SqlServer, "mssql.alrolor.com", 52319, "SybeTro_USA_DC");
			sqldatabaseUSADC.ShortName = "Washington D.C. Voter";
			sqldatabaseUSADC.IsTBData = true;
			sqldatabaseUSADC.IsHosted = true;
			sqldatabaseUSADC.DataPort = Settings.DBPort;
			sqldatabaseUSADC.ReadOnlyOpt = true;

			sqldatabaseUSAFlorida = new TrlCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_SqlServer, "mssql.alrolor.com", 52239, "SybeTro_USA_Florida");
			sqldatabaseUSAFlorida.ShortName = "Florida Voter";
			sqldatabaseUSAFlorida.IsTBData = true;
			sqldatabaseUSAFlorida.IsHosted = true;
			sqldatabaseUSAFlorida.DataPort = Settings.DBPort;
			sqldatabaseUSAFlorida.ReadOnlyOpt = true;

			sqldatabaseUSAIdaho = new TrlCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_SqlServer, "mssql.alrolor.com", 52316, "SybeTro_USA_Idaho");
			sqldatabaseUSAIdaho.ShortName = "Idaho Voter";
			sqldatabaseUSAIdaho.IsTBData = true;
			sqldatabaseUSAIdaho.IsHosted = true;
			sqldatabaseUSAIdaho.DataPort = Settings.DBPort;
			sqldatabaseUSAIdaho.ReadOnlyOpt = true;

			sqldatabaseUSAIndiana = new TrlCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_SqlServer, "mssql.alrolor.com", 52317, "SybeTro_USA_Indiana");
			sqldatabaseUSAIndiana.ShortName = "Indiana Voter";
			sqldatabaseUSAIndiana.IsTBData = true;
			sqldatabaseUSAIndiana.IsHosted = true;
			sqldatabaseUSAIndiana.DataPort = Settings.DBPort;
			sqldatabaseUSAIndiana.ReadOnlyOpt = true;

			sqldatabaseUSALouisiana = new TrlCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_SqlServer, "mssql.alrolor.com", 43695, "SybeTro_USA_Louisiana");
			sqldatabaseUSALouisiana.ShortName = "Louisiana Voter";
			sqldatabaseUSALouisiana.IsTBData = true;
			sqldatabaseUSALouisiana.IsHosted = true;
			sqldatabaseUSALouisiana.DataPort = Settings.DBPort;
			sqldatabaseUSALouisiana.ReadOnlyOpt = true;

			sqldatabaseUSAOklahoma = new TrlCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_SqlServer, "mssql.alrolor.com", 45653, "SybeTro_USA_Oklahoma");
			sqldatabaseUSAOklahoma.ShortName = "Oklahoma Voter";
			sqldatabaseUSAOklahoma.IsTBData = true;
			sqldatabaseUSAOklahoma.IsHosted = true;
			sqldatabaseUSAOklahoma.DataPort = Settings.DBPort;
			sqldatabaseUSAOklahoma.ReadOnlyOpt = true;

			sqldatabaseUSAOhio = new TrlCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_SqlServer, "mssql.alrolor.com", 52238, "SybeTro_USA_Ohio");
			sqldatabaseUSAOhio.ShortName = "Ohio Voter";
			sqldatabaseUSAOhio.IsTBData = true;
			sqldatabaseUSAOhio.IsHosted = true;
			sqldatabaseUSAOhio.DataPort = Settings.DBPort;
			sqldatabaseUSAOhio.ReadOnlyOpt = true;

			sqldatabaseUSAAlaska = new TrlCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_SqlServer, "mssql.alrolor.com", 52293, "SybeTro_USA_Alaska");
			sqldatabaseUSAAlaska.ShortName = "Alaska Voter";
			sqldatabaseUSAAlaska.IsTBData = true;
			sqldatabaseUSAAlaska.IsHosted = true;
			sqldatabaseUSAAlaska.DataPort = Settings.DBPort;
			sqldatabaseUSAAlaska.ReadOnlyOpt = true;

			sqldatabaseUSAArkansas = new TrlCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_SqlServer, "mssql.alrolor.com", 46864, "SybeTro_USA_Arkansas");
			sqldatabaseUSAArkansas.ShortName = "Arkansas Voter";
			sqldatabaseUSAArkansas.IsTBData = true;
			sqldatabaseUSAArkansas.IsHosted = true;
			sqldatabaseUSAArkansas.DataPort = Settings.DBPort;
			sqldatabaseUSAArkansas.ReadOnlyOpt = true;

			sqldatabaseUSANewJersey = new TrlCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_SqlServer, "mssql.alrolor.com", 50238, "SybeTro_USA_New_Jersey");
			sqldatabaseUSANewJersey.ShortName = "New Jersey Voter";
			sqldatabaseUSANewJersey.IsTBData = true;
			sqldatabaseUSANewJersey.IsHosted = true;
			sqldatabaseUSANewJersey.DataPort = Settings.DBPort;
			sqldatabaseUSANewJersey.ReadOnlyOpt = true;

			sqldatabaseUSANewYork = new TrlCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_SqlServer, "mssql.alrolor.com", 51374, "SybeTro_USA_New_York");
			sqldatabaseUSANewYork.ShortName = "New York Voter";
			sqldatabaseUSANewYork.IsTBData = true;
			sqldatabaseUSANewYork.IsHosted = true;
			sqldatabaseUSANewYork.DataPort = Settings.DBPort;
			sqldatabaseUSANewYork.ReadOnlyOpt = true;

			sqldatabaseUSANorthCarolina = new TrlCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_SqlServer, "mssql.alrolor.com", 51375, "SybeTro_USA_North_Carolina");
			sqldatabaseUSANorthCarolina.ShortName = "North Carolina Voter";
			sqldatabaseUSANorthCarolina.IsTBData = true;
			sqldatabaseUSANorthCarolina.IsHosted = true;
			sqldatabaseUSANorthCarolina.DataPort = Settings.DBPort;
			sqldatabaseUSANorthCarolina.ReadOnlyOpt = true;

			sqldatabaseUSAWashington = new TrlCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_SqlServer, "mssql.alrolor.com", 52273, "SybeTro_USA_Washington");
			sqldatabaseUSAWashington.ShortName = "Washington";
			sqldatabaseUSAWashington.IsTBData = true;
			sqldatabaseUSAWashington.IsHosted = true;
			sqldatabaseUSAWashington.DataPort = Settings.DBPort;
			sqldatabaseUSAWashington.ReadOnlyOpt = true;

			sqldatabaseUSAMichigan = new TrlCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_SqlServer, "mssql.alrolor.com", 52275, "SybeTro_USA_Michigan");
			sqldatabaseUSAMichigan.ShortName = "Michigan";
			sqldatabaseUSAMichigan.IsTBData = true;
			sqldatabaseUSAMichigan.IsHosted = true;
			sqldatabaseUSAMichigan.DataPort = Settings.DBPort;
			sqldatabaseUSAMichigan.ReadOnlyOpt = true;

			sqldatabaseUSAVermont = new TrlCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_SqlServer, "mssql.alrolor.com", 52292, "SybeTro_USA_Vermont");
			sqldatabaseUSAVermont.ShortName = "Vermont";
			sqldatabaseUSAVermont.IsTBData = true;
			sqldatabaseUSAVermont.IsHosted = true;
			sqldatabaseUSAVermont.DataPort = Settings.DBPort;
			sqldatabaseUSAVermont.ReadOnlyOpt = true;

			sqldatabaseUSARhodeIsland = new TrlCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_SqlServer, "mssql.alrolor.com", 52631, "SybeTro_USA_Rhode_Island");
			sqldatabaseUSARhodeIsland.ShortName = "Rhode Island Voter";
			sqldatabaseUSARhodeIsland.IsTBData = true;
			sqldatabaseUSARhodeIsland.IsHosted = true;
			sqldatabaseUSARhodeIsland.DataPort = Settings.DBPort;
			sqldatabaseUSARhodeIsland.ReadOnlyOpt = true;
		}

		/// <summary>
		/// Only the logon committee's NoThankYouAttributeId counts as in use, so sqlcommitteeLogon
		/// must be loaded before this is called.
		/// </summary>
		public override bool IsAttributeInUse(int intId)
		{
			if(sqlcommitteeLogon.NoThankYouAttributeId.Data == intId)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns true and shows an error on the first kind of reference found. Logon users are
		/// checked before email campaigns, and only the first row of each is named in the message.
		/// </summary>
		public bool IsFavoriteSearchInUse(ExtCore_SqlTable_FavoriteSearch sqlfavoritesearch)
		{
			TrlCore_SqlTable_User sqluser = new TrlCore_SqlTable_User(context);
			sqluser.SelectColumn(sqluser.UserId);
			sqluser.SelectColumn(sqluser.LogonUserId);
			sqluser.LoadRowsForFavoriteSearch(null, sqlfavoritesearch.FavoriteSearchId.Data);

			if (sqluser.dtable.Rows.Count > 0)
			{
				sqluser.GetData(0);

				string strMessage = "Favorite \"" + sqlfavoritesearch.Name.Text + "\" is in use as a database filter for logon user \"" + sqluser.LogonUserId.Text + "\" and cannot be deleted.";
				if (sqluser.dtable.Rows.Count != 1)
				{
					// With 3 matching users the message adds "It is also referenced by 2 other
					// logon user(s)."
					strMessage += "  It is also referenced by " + (sqluser.dtable.Rows.Count - 1).ToString() + " other logon user(s).";
				}
				ExtCore_Util.DisplayError(context, strMessage);

				return true;
			}

			TrlCore_SqlTable_EmailCampaign sqlemailcampaign = new TrlCore_SqlTable_EmailCampaign(context);
			sqlemailcampaign.SelectColumn(sqlemailcampaign.EmailCampaignId);
			sqlemailcampaign.SelectColumn(sqlemailcampaign.CampaignName);

			sqlemailcampaign.AltWhere(sqlemailcampaign.FavoriteSearchId, "=", sqlfavoritesearch.FavoriteSearchId.Data);
			sqlemailcampaign.SqlLoad(null);

			if (sqlemailcampaign.dtable.Rows.Count > 0)
			{
				sqlemailcampaign.GetData(0);
				string strMessage = "Favorite \"" + sqlfavoritesearch.Name.Text + "\" is in use by email campaign \"" + sqlemailcampaign.CampaignName.Text + "\" and cannot be deleted.";
				if (sqlemailcampaign.dtable.Rows.Count != 1)
				{
					strMessage += "  It is also referenced by " + (sqlemailcampaign.dtable.Rows.Count - 1).ToString() + " other email campaign(s).";
				}
				ExtCore_Util.DisplayError(context, strMessage);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Check is given PaymentMethod can be used.
		/// </summary>
		public bool IsPaymentMethodOkayForUse(int intPaymentMethod)
		{
			switch (intPaymentMethod)
			{
				case 200:
					return false;
				case 99:
					return false;
			}

			if ((context.global.ApplMode == 43957) || (context.global.ApplMode == 44182))
			{
				return true;
			}
			return true;
		}
	}
}
