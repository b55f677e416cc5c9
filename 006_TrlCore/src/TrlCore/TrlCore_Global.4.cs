/*
 * Loads the per-session reference data held on the global object and builds lookup structures from
 * it. LoadCachedData adds reads for many tables to one group read that shares a user-id parameter.
 * It sends them with Send, then checks the master row, copies desktop settings and builds sorted
 * views and indexes from the loaded rows. LoadLastNames, LoadNickNames and LoadMetaDatabaseStatus
 * each build their result only when the field is still null, so later calls reuse what the first
 * call stored.
 */
using System.Collections.Generic;
using System.Data;

using ExtCore;

namespace TrlCore
{
	/// <summary>
	/// Serverside Global Object
	/// </summary>
	public partial class TrlCore_Global : ExtCore_Global
	{
		/// <summary>
		/// Fills the global tables in two phases: every step before Send only adds work to
		/// sqlgroupread, and every step after it reads rows that batch loaded. Keep new table reads
		/// before Send and any code that looks at their rows after it, or that code will see empty
		/// tables.
		/// </summary>
		public void LoadCachedData()
		{
			string FirstNameSortKey;
			// Both registry objects are taken from context.global, so rows read into them are
			// visible through the global object rather than kept local to this method.
			ExtCore_SqlTable_Registry sqlreg = context.global.sqlregistry;
			ExtCore_SqlTable_Registry sqlreg_cache = context.global.sqlregistryCache;
			ExtCore_SqlGroupRead sqlgroupread = new ExtCore_SqlGroupRead(context);
			// This single integer parameter belongs to the group read and carries the logged-on
			// user's id; the registry select below uses it to limit rows to that user.
			ExtCore_SqlParm parmUserId = sqlgroupread.AddParm_Integer(context.global.LogonUserIdFromVoterTable);

			// Clearing first means a second call to LoadCachedData does not keep registry rows
			// from an earlier load.
			sqlreg.Clear();
			sqlgroupread.Read(sqlreg, sqlreg.SelectRowsForUserAndSite(parmUserId));
			sqlgroupread.Read(sqlreg_cache, sqlreg_cache.SetSqlSelect());
			// A new appointment table object replaces any earlier one on each call. Its table
			// extension is created before its read is added to the batch.
			sqlappointment = new TrlCore_SqlTable_Appointment(context, true);
			sqlappointment.CreateTableExtension();
			sqlgroupread.Read(sqlappointment, sqlappointment.SetSqlSelect());
			// The user list joins to the voter table for contact id and names. It keeps only users
			// whose AllowAccessWindows is true and sorts by last, first and then middle name, so
			// users sharing a last name are ordered by first name.
			sqluser = new TrlCore_SqlTable_User(context);
			sqluser.Join_Voter();
			sqluser.SelectColumn(sqluser.sqlvoter.ContactId);
			sqluser.SelectColumn(sqluser.sqlvoter.FirstName);
			sqluser.SelectColumn(sqluser.sqlvoter.LastName);
			sqluser.Where(sqluser.AllowAccessWindows, "=", true);
			sqluser.SetOrder(sqluser.sqlvoter.LastName, sqluser.sqlvoter.FirstName, sqluser.sqlvoter.MiddleName);
			sqlgroupread.Read(sqluser, sqluser.SetSqlSelect());
			GetAccounts(sqlgroupread);
			GetAccountTypesFEC(sqlgroupread);
			GetAppointmentCategories(sqlgroupread);
			GetCandidates(sqlgroupread);
			GetDeveloperApplications(sqlgroupread);
			GetUserSessionTypes(sqlgroupread);
			GetFunds(sqlgroupread);
			GetElections(sqlgroupread);
			GetExpenditureTypes(sqlgroupread);
			// GetFilingStatuses is not given sqlgroupread, so it does not join the batch; it runs
			// only when the primary database is a license database.
			if (sqldatabasePrimary.IsLicense)
			{
				GetFilingStatuses();
			}
			GetFirstNames(sqlgroupread);
			GetForeignDatabases(sqlgroupread);
			// This test reads the primary database through context.global, while the tests at the
			// filing-status and license-only blocks use the member directly.
			if (context.global.sqldatabasePrimary.IsLicense)
			{
				GetJobQueueRequests(sqlgroupread);
				GetJobQueueStatuses(sqlgroupread);
			}
			GetNations(sqlgroupread);
			GetNotions(sqlgroupread);
			GetOfficeTypes(sqlgroupread);
			GetOrderStatuses(sqlgroupread);
			GetPartyTypes(sqlgroupread);
			GetPaymentMethodTypes(sqlgroupread);
			GetSqlPaymentMethods(sqlgroupread);
			GetPolls(sqlgroupread);
			GetRecurrenceTypes(sqlgroupread);
			GetRelations(sqlgroupread);
			GetSoftCreditTypes(sqlgroupread);
			GetSignTypes(sqlgroupread);
			GetStates(sqlgroupread);
			GetStateElectionTypes(sqlgroupread);
			GetStateOccupationTypes(sqlgroupread);
			GetStateOfficeTypes(sqlgroupread);
			GetTransferers(sqlgroupread);
			GetTransfersIn(sqlgroupread);
			GetTurfs(sqlgroupread);
			GetVoterElections(sqlgroupread);
			GetVoterElectionTypes(sqlgroupread);
			GetLobbyist(sqlgroupread);
			// Report preference records are loaded only on the desktop platform, matching the
			// desktop-only settings copied after Send.
			if (context.global.PlatformType == ExtCore_PlatformType.Desktop)
			{
				context.global.GetReportPreferenceRecords(sqlgroupread);
			}
			// Reminder methods and actions are read only when IsRemindersLive is true; otherwise
			// those tables are not added to this batch.
			if (IsRemindersLive)
			{
				GetReminderMethods(sqlgroupread);
				GetReminderActions(sqlgroupread);
			}
			// These district, product, project and task tables are read only for a license
			// database.
			if (sqldatabasePrimary.IsLicense)
			{
				GetOrganizationTypes(sqlgroupread);
				GetCongressionalDistricts(sqlgroupread);
				GetProductVersions(sqlgroupread);
				GetStateSenateDistricts(sqlgroupread);
				GetStateHouseDistricts(sqlgroupread);
				GetProjects(sqlgroupread);
				GetProjectCategories(sqlgroupread);
				GetTaskRecurrenceCycles(sqlgroupread);
			}
			GetTimeTypes(sqlgroupread);
			// Send runs the batch; the code below depends on the rows it loads.
			sqlgroupread.Send();
			// The master row is looked up by key 1. If no row has that key, drow is null and the
			// exception below stops the load, so none of the later derived structures are built.
			sqlmaster.FindRow(1);
			if (sqlmaster.drow == null)
			{
				throw new ExtCore_Exception(null, @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\Other\TrlCore_Global.CS", "LoadCachedData", 3920);
			}
			// Desktop-only settings are copied from the master row's column data into the global
			// object.
			if (context.global.PlatformType == ExtCore_PlatformType.Desktop)
			{
				context.global.ExperimentalColors = sqlmaster.ExperimentalColors.Data;
				context.global.ExperimentalFonts = sqlmaster.ExperimentalFonts.Data;
				context.global.ExperimentalMenu = sqlmaster.ExperimentalMenu.Data;
				context.global.HideReminders = sqlmaster.HideReminders.Data;
				context.global.CKEditorVersionId = sqlmaster.CKEditorVersionId.Data;
				context.global.CKEditorDelay1 = this.sqlmaster.CKEditorDelay1.Data;
				context.global.CKEditorDelay2 = this.sqlmaster.CKEditorDelay2.Data;
				context.global.CKEditorDelay3 = this.sqlmaster.CKEditorDelay3.Data;
				context.global.CKEditorDelay4 = this.sqlmaster.CKEditorDelay4.Data;
				// A stored CKEditor version id of 0 is replaced by the default that
				// ExtCore_CKEditor.GetDefaultVersion returns for this context.
				if (context.global.CKEditorVersionId == 0)
				{
					context.global.CKEditorVersionId = ExtCore_CKEditor.GetDefaultVersion(context);
				}
			}
			// Virtual columns on the relation table are updated only after Send, because they are
			// computed from rows that must already be loaded.
			sqlrelationtrl.UpdateVirtualColumns();
			// The elections array and the Polls index are rebuilt from the freshly loaded election
			// and poll tables; Polls is keyed on PollName.
			GetElections_CreateArray();
			Polls = sqlpoll.CreateArrayListIndex(sqlpoll.PollName);
			PrepareForeignDatabases();
			// The sort key names the first-name column as the table exposes it in each mode: the
			// grid column name when context.UseQ is set, otherwise the SQL column name. A name
			// that does not match the loaded DataTable's column would make the DataView
			// constructor fail.
			if (context.UseQ)
			{
				FirstNameSortKey = sqlfirstname.FirstName.SqlGridColName;
			}
			else
			{
				FirstNameSortKey = sqlfirstname.FirstName.SqlColName;
			}
			// The view has an empty row filter, covers current rows only and is sorted by first
			// name. It replaces any earlier view, so first-name lookups see only this load's data.
			sqlfirstname.dataview = new DataView(sqlfirstname.dtable, "", FirstNameSortKey, DataViewRowState.CurrentRows);
		}
		/// <summary>
		/// Builds the last-name correction list on the first call only; a non-null LastNames means
		/// it is already built and the call returns at once.
		/// </summary>
		public void LoadLastNames()
		{
			if (LastNames != null)
			{
				return;
			}
			// Each tuple pairs a lower-case spelling with its apostrophe form. Spaced and unspaced
			// variants are listed separately: "o brien" and "obrien" both map to "O'Brien", so a
			// lookup needs the exact lower-case key, with or without the space. Several full forms
			// appear under more than one key, so this is a list of pairs rather than a one-to-one
			// map.
			LastNames = new List<ExtCore_Tuple>();
			LastNames.Add(new ExtCore_Tuple(context, "o brien", "O'Brien"));
			LastNames.Add(new ExtCore_Tuple(context, "o connor", "O'Connor"));
			LastNames.Add(new ExtCore_Tuple(context, "o dea", "O'Dea"));
			LastNames.Add(new ExtCore_Tuple(context, "o donnell", "O'Donnell"));
			LastNames.Add(new ExtCore_Tuple(context, "o dowd", "O'Dowd"));
			LastNames.Add(new ExtCore_Tuple(context, "o hara", "O'Hara"));
			LastNames.Add(new ExtCore_Tuple(context, "o keefe", "O'Keefe"));
			LastNames.Add(new ExtCore_Tuple(context, "o leary", "O'Leary"));
			LastNames.Add(new ExtCore_Tuple(context, "oleary", "O'Leary"));
			LastNames.Add(new ExtCore_Tuple(context, "o malley", "O'Malley"));
			LastNames.Add(new ExtCore_Tuple(context, "o neal", "O'Neal"));
			LastNames.Add(new ExtCore_Tuple(context, "o neill", "O'Neill"));
			LastNames.Add(new ExtCore_Tuple(context, "obrien", "O'Brien"));
			LastNames.Add(new ExtCore_Tuple(context, "obrian", "O'Brian"));
			LastNames.Add(new ExtCore_Tuple(context, "o brian", "O'Brian"));
			LastNames.Add(new ExtCore_Tuple(context, "oconnell", "O'Connell"));
			LastNames.Add(new ExtCore_Tuple(context, "oconnor", "O'Connor"));
			LastNames.Add(new ExtCore_Tuple(context, "odonnell", "O'Donnell"));
			LastNames.Add(new ExtCore_Tuple(context, "odonovan", "O'Donovan"));
			LastNames.Add(new ExtCore_Tuple(context, "ohalloran", "O'Halloran"));
			LastNames.Add(new ExtCore_Tuple(context, "ohanessian", "O'Hanessian"));
			LastNames.Add(new ExtCore_Tuple(context, "ohara", "O'Hara"));
			LastNames.Add(new ExtCore_Tuple(context, "ohare", "O'Hare"));
			LastNames.Add(new ExtCore_Tuple(context, "oneal", "O'Neal"));
			LastNames.Add(new ExtCore_Tuple(context, "oneil", "O'Neil"));
			LastNames.Add(new ExtCore_Tuple(context, "oneill", "O'Neill"));
			LastNames.Add(new ExtCore_Tuple(context, "osullivan ", "O'Sullivan"));
			LastNames.Add(new ExtCore_Tuple(context, "osulllivan", "O'Sulllivan"));
		}
		/// <summary>
		/// Returns the cached meta-database status table, loading it on the first call. The cache
		/// test runs before the license test, so once loaded the table is returned without checking
		/// the license again.
		/// </summary>
		public TrlCore_SqlTable_MetaDatabaseStatus LoadMetaDatabaseStatus()
		{
			if (sqlmetadatabasestatus != null)
			{
				return sqlmetadatabasestatus;
			}
			// On a non-license primary database the first call throws instead of loading, and
			// sqlmetadatabasestatus stays null, so every later call throws too.
			if (!base.sqldatabasePrimary.IsLicense)
			{
				throw new ExtCore_Exception(null, @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\Other\TrlCore_Global.CS", "LoadMetaDatabaseStatus", 4008);
			}
			// Only the status id and description columns are selected, ordered by id. The table is
			// loaded at once with SqlLoad rather than through a group read, so each first call
			// costs its own round trip.
			sqlmetadatabasestatus = new TrlCore_SqlTable_MetaDatabaseStatus(context, base.sqldatabasePrimary);
			sqlmetadatabasestatus.SelectColumn(sqlmetadatabasestatus.MetaDatabaseStatusId);
			sqlmetadatabasestatus.SelectColumn(sqlmetadatabasestatus.StatusDescription);
			sqlmetadatabasestatus.SetOrder(sqlmetadatabasestatus.MetaDatabaseStatusId);
			sqlmetadatabasestatus.SqlLoad(null);
			return sqlmetadatabasestatus;
		}
		/// <summary>
		/// Builds the nickname list once; a non-null NickNames makes the call return without adding
		/// duplicates.
		/// </summary>
		public void LoadNickNames()
		{
			if (NickNames != null)
			{
				return;
			}
			// Each tuple pairs a nickname with a full first name, and the relation is
			// many-to-many. "Beth" maps to both "Bethany" and "Elizabeth", while "Elizabeth" is
			// reached from "Beth", "Betty", "Libby" and "Liz". Code that searches it must expect
			// several matches in either direction. Entries are mostly grouped by nickname, but a
			// lookup should not rely on that order.
			NickNames = new List<ExtCore_Tuple>();
			NickNames.Add(new ExtCore_Tuple(context, "Al", "Albert"));
			NickNames.Add(new ExtCore_Tuple(context, "Andy", "Andrew"));
			NickNames.Add(new ExtCore_Tuple(context, "Ann", "Annette"));
			NickNames.Add(new ExtCore_Tuple(context, "Anna", "Annette"));
			NickNames.Add(new ExtCore_Tuple(context, "Arnie", "Arnold"));
			NickNames.Add(new ExtCore_Tuple(context, "Art", "Arthur"));
			NickNames.Add(new ExtCore_Tuple(context, "Barb", "Barbara"));
			NickNames.Add(new ExtCore_Tuple(context, "Bea", "Beatrice"));
			NickNames.Add(new ExtCore_Tuple(context, "Becky", "Rebecca"));
			NickNames.Add(new ExtCore_Tuple(context, "Beth", "Bethany"));
			NickNames.Add(new ExtCore_Tuple(context, "Beth", "Elizabeth"));
			NickNames.Add(new ExtCore_Tuple(context, "Betty", "Elizabeth"));
			NickNames.Add(new ExtCore_Tuple(context, "Bill", "William"));
			NickNames.Add(new ExtCore_Tuple(context, "Bob", "Robert"));
			NickNames.Add(new ExtCore_Tuple(context, "Brad", "Bradley"));
			NickNames.Add(new ExtCore_Tuple(context, "Carol", "Carolyn"));
			NickNames.Add(new ExtCore_Tuple(context, "Carol", "Carolyne"));
			NickNames.Add(new ExtCore_Tuple(context, "Cathy", "Catherine"));
			NickNames.Add(new ExtCore_Tuple(context, "Catie", "Catherine"));
			NickNames.Add(new ExtCore_Tuple(context, "Charlie", "Charles"));
			NickNames.Add(new ExtCore_Tuple(context, "Chris", "Christine"));
			NickNames.Add(new ExtCore_Tuple(context, "Chris", "Christopher"));
			NickNames.Add(new ExtCore_Tuple(context, "Chuck", "Charles"));
			NickNames.Add(new ExtCore_Tuple(context, "Curt", "Curtis"));
			NickNames.Add(new ExtCore_Tuple(context, "Cindy", "Cynthia"));
			NickNames.Add(new ExtCore_Tuple(context, "Dan", "Daniel"));
			NickNames.Add(new ExtCore_Tuple(context, "Dave", "David"));
			NickNames.Add(new ExtCore_Tuple(context, "Deb", "Deborah"));
			NickNames.Add(new ExtCore_Tuple(context, "Deb", "Debra"));
			NickNames.Add(new ExtCore_Tuple(context, "Debbie", "Deborah"));
			NickNames.Add(new ExtCore_Tuple(context, "Debbie", "Debra"));
			NickNames.Add(new ExtCore_Tuple(context, "Dick", "Richard"));
			NickNames.Add(new ExtCore_Tuple(context, "Don", "Donald"));
			NickNames.Add(new ExtCore_Tuple(context, "Doug", "Douglas"));
			NickNames.Add(new ExtCore_Tuple(context, "Ernie", "Ernest"));
			NickNames.Add(new ExtCore_Tuple(context, "Ed", "Edgar"));
			NickNames.Add(new ExtCore_Tuple(context, "Ed", "Edward"));
			NickNames.Add(new ExtCore_Tuple(context, "Ed", "Edwin"));
			NickNames.Add(new ExtCore_Tuple(context, "Fred", "Frederick"));
			NickNames.Add(new ExtCore_Tuple(context, "Fred", "Fredrick"));
			NickNames.Add(new ExtCore_Tuple(context, "Gabe", "Gabriel"));
			NickNames.Add(new ExtCore_Tuple(context, "Gene", "Eugene"));
			NickNames.Add(new ExtCore_Tuple(context, "Gil", "Gilbert"));
			NickNames.Add(new ExtCore_Tuple(context, "Gil", "Gilberto"));
			NickNames.Add(new ExtCore_Tuple(context, "Gordy", "Gordon"));
			NickNames.Add(new ExtCore_Tuple(context, "Greg", "Gregory"));
			NickNames.Add(new ExtCore_Tuple(context, "Harry", "Harold"));
			NickNames.Add(new ExtCore_Tuple(context, "Herb", "Herbert"));
			NickNames.Add(new ExtCore_Tuple(context, "Hub", "Hubert"));
			NickNames.Add(new ExtCore_Tuple(context, "Jack", "John"));
			NickNames.Add(new ExtCore_Tuple(context, "Jackie", "Jacqueline"));
			NickNames.Add(new ExtCore_Tuple(context, "Jackie", "Jacquelyn"));
			NickNames.Add(new ExtCore_Tuple(context, "Jake", "Jacob"));
			NickNames.Add(new ExtCore_Tuple(context, "Jan", "Janice"));
			NickNames.Add(new ExtCore_Tuple(context, "Jeff", "Jeffery"));
			NickNames.Add(new ExtCore_Tuple(context, "Jeff", "Jeffrey"));
			NickNames.Add(new ExtCore_Tuple(context, "Jerry", "Gerald"));
			NickNames.Add(new ExtCore_Tuple(context, "Jim", "James"));
			NickNames.Add(new ExtCore_Tuple(context, "Joe", "Joseph"));
			NickNames.Add(new ExtCore_Tuple(context, "Jon", "Jonathan"));
			NickNames.Add(new ExtCore_Tuple(context, "Josh", "Joshua"));
			NickNames.Add(new ExtCore_Tuple(context, "Judy", "Judith"));
			NickNames.Add(new ExtCore_Tuple(context, "Kathy", "Katherine"));
			NickNames.Add(new ExtCore_Tuple(context, "Katie", "Katherine"));
			NickNames.Add(new ExtCore_Tuple(context, "Kathy", "Kathyrn"));
			NickNames.Add(new ExtCore_Tuple(context, "Ken", "Kenneth"));
			NickNames.Add(new ExtCore_Tuple(context, "Kim", "Kimberly"));
			NickNames.Add(new ExtCore_Tuple(context, "Laurie", "Laura"));
			NickNames.Add(new ExtCore_Tuple(context, "Larry", "Lawrence"));
			NickNames.Add(new ExtCore_Tuple(context, "Libby", "Elizabeth"));
			NickNames.Add(new ExtCore_Tuple(context, "Lil", "Lillian"));
			NickNames.Add(new ExtCore_Tuple(context, "Linda", "Melinda"));
			NickNames.Add(new ExtCore_Tuple(context, "Lisa", "Mellissa"));
			NickNames.Add(new ExtCore_Tuple(context, "Liz", "Elizabeth"));
			NickNames.Add(new ExtCore_Tuple(context, "Lucy", "Lucille"));
			NickNames.Add(new ExtCore_Tuple(context, "Luke", "Lucas"));
			NickNames.Add(new ExtCore_Tuple(context, "Marnie", "Margery"));
			NickNames.Add(new ExtCore_Tuple(context, "Mary", "Marilyn"));
			NickNames.Add(new ExtCore_Tuple(context, "Mat", "Matthew"));
			NickNames.Add(new ExtCore_Tuple(context, "Matt", "Matthew"));
			NickNames.Add(new ExtCore_Tuple(context, "Meg", "Margaret"));
			NickNames.Add(new ExtCore_Tuple(context, "Meg", "Megan"));
			NickNames.Add(new ExtCore_Tuple(context, "Mel", "Melvin"));
			NickNames.Add(new ExtCore_Tuple(context, "Mike", "Michael"));
			NickNames.Add(new ExtCore_Tuple(context, "Millie", "Mildred"));
			NickNames.Add(new ExtCore_Tuple(context, "Mitch", "Mitchell"));
			NickNames.Add(new ExtCore_Tuple(context, "Nate", "Nathan"));
			NickNames.Add(new ExtCore_Tuple(context, "Nate", "Nathaniel"));
			NickNames.Add(new ExtCore_Tuple(context, "Nick", "Nicholas"));
			NickNames.Add(new ExtCore_Tuple(context, "Norm", "Norman"));
			NickNames.Add(new ExtCore_Tuple(context, "Pam", "Pamela"));
			NickNames.Add(new ExtCore_Tuple(context, "Pat", "Patricia"));
			NickNames.Add(new ExtCore_Tuple(context, "Patti", "Patricia"));
			NickNames.Add(new ExtCore_Tuple(context, "Pat", "Patrick"));
			NickNames.Add(new ExtCore_Tuple(context, "Peggy", "Margaret"));
			NickNames.Add(new ExtCore_Tuple(context, "Pete", "Peter"));
			NickNames.Add(new ExtCore_Tuple(context, "Phil", "Phillip"));
			NickNames.Add(new ExtCore_Tuple(context, "Randy", "Randolph"));
			NickNames.Add(new ExtCore_Tuple(context, "Ray", "Raymond"));
			NickNames.Add(new ExtCore_Tuple(context, "Rich", "Richard"));
			NickNames.Add(new ExtCore_Tuple(context, "Rick", "Richard"));
			NickNames.Add(new ExtCore_Tuple(context, "Rob", "Robert"));
			NickNames.Add(new ExtCore_Tuple(context, "Ron", "Ronald"));
			NickNames.Add(new ExtCore_Tuple(context, "Ronnie", "Ronald"));
			NickNames.Add(new ExtCore_Tuple(context, "Russ", "Russell"));
			NickNames.Add(new ExtCore_Tuple(context, "Sam", "Samantha"));
			NickNames.Add(new ExtCore_Tuple(context, "Sam", "Samson"));
			NickNames.Add(new ExtCore_Tuple(context, "Sam", "Samuel"));
			NickNames.Add(new ExtCore_Tuple(context, "Sandy", "Sandra"));
			NickNames.Add(new ExtCore_Tuple(context, "Sid", "Sidney"));
			NickNames.Add(new ExtCore_Tuple(context, "Stan", "Stanley"));
			NickNames.Add(new ExtCore_Tuple(context, "Steve", "Steven"));
			NickNames.Add(new ExtCore_Tuple(context, "Sue", "Susan"));
			NickNames.Add(new ExtCore_Tuple(context, "Ted", "Theodore"));
			NickNames.Add(new ExtCore_Tuple(context, "Teddy", "Theodore"));
			NickNames.Add(new ExtCore_Tuple(context, "Terry", "Terrence"));
			NickNames.Add(new ExtCore_Tuple(context, "Tim", "Timothy"));
			NickNames.Add(new ExtCore_Tuple(context, "Tom", "Thomas"));
			NickNames.Add(new ExtCore_Tuple(context, "Tony", "Anthony"));
			NickNames.Add(new ExtCore_Tuple(context, "Trish", "Patricia"));
			NickNames.Add(new ExtCore_Tuple(context, "Val", "Valerie"));
			NickNames.Add(new ExtCore_Tuple(context, "Walt", "Walter"));
			NickNames.Add(new ExtCore_Tuple(context, "Wendy", "Wendel"));
			NickNames.Add(new ExtCore_Tuple(context, "Wes", "Wesley"));
			NickNames.Add(new ExtCore_Tuple(context, "Zach", "Zacharia"));
			NickNames.Add(new ExtCore_Tuple(context, "Zachary", "Zacharia"));
		}
	}
}
