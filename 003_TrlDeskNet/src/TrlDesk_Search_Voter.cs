/*
 * Builds the tabbed search screens for voter records, voter marketing notion records and voter
 * relation records, each as a subclass of TrlDesk_Search. Every class clones itself in
 * CreateNewInstance by copying its SQL table and searchrootMaster into a new instance and then
 * calling Prepare. PrepareControls then creates the pages on top of that table. For voters,
 * PrepareControls first picks a visibility profile that sets the ShowPage flags, then builds each
 * page only when its flag and the matching global module or permission switch allow it. GetSql
 * ANDs the strings queued in ArryRemove onto the base query and can pass the result through
 * WrapSql.
 */
using System;
using System.Collections;

using System.Windows.Forms;
using System.Data.Common;

using ExtD = ExtDeskNet;

using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// Voter search whose pages depend on which database it runs against, the global module
	/// switches, the user's read permissions and the Include flags set before PrepareControls runs.
	/// </summary>
	public class TrlDesk_Search_Voter : TrlDesk_Search
	{
		public ExtD.ExtDesk_CheckedListPanel			ctlRelation;
		/// <summary>
		/// Of these tab pages, only TabpageGeneral, TabpagePoll, TabpageContribute, TabpageLogs and
		/// TabpageAdmin are assigned in this class. TabpageContribute is reassigned to the Sales
		/// page when ShowPage_Sales is set.
		/// </summary>
		public ExtD.ExtDesk_SearchPage					TabpageAddress;
		public ExtD.ExtDesk_SearchPage					TabpageAdmin;
		public ExtD.ExtDesk_SearchPage					TabpageContribute;
		public ExtD.ExtDesk_SearchPage					TabpageDemographics;
		public ExtD.ExtDesk_SearchPage					TabpageEmail;
		public ExtD.ExtDesk_SearchPage					TabpageEthnicity;
		public ExtD.ExtDesk_SearchPage					TabpageEvent;
		public ExtD.ExtDesk_SearchPage					TabpageGeneral;
		public ExtD.ExtDesk_SearchPage					TabpageGroup;
		public ExtD.ExtDesk_SearchPage					TabpageGroups;
		public ExtD.ExtDesk_SearchPage					TabpageIssue;
		public ExtD.ExtDesk_SearchPage					TabpageLawnSign;
		public ExtD.ExtDesk_SearchPage					TabpageLog;
		public ExtD.ExtDesk_SearchPage					TabpageLogs;
		public ExtD.ExtDesk_SearchPage					TabpageMail;
		public ExtD.ExtDesk_SearchPage					TabpageName;
		public ExtD.ExtDesk_SearchPage					TabpageNot;
		public ExtD.ExtDesk_SearchPage					TabpageNote;
		public ExtD.ExtDesk_SearchPage					TabpageParty;
		public ExtD.ExtDesk_SearchPage					TabpagePhone;
		public ExtD.ExtDesk_SearchPage					TabpagePoll;
		public ExtD.ExtDesk_SearchPage					TabpageProfile;
		public ExtD.ExtDesk_SearchPage					TabpageRole;
		public ExtD.ExtDesk_SearchPage					TabpageSource;
		public ExtD.ExtDesk_SearchPage					TabpageSQL;
		public ExtD.ExtDesk_SearchPage					TabpageSQLGenerated;
		public ExtD.ExtDesk_SearchPage					TabpageSQLWhere;
		public ExtD.ExtDesk_SearchPage					TabpageSupport;
		public ExtD.ExtDesk_SearchPage					TabpageUser;
		public ExtD.ExtDesk_SearchPage					TabpageVolunteer;
		public ExtD.ExtDesk_SearchPage					TabpageVoteHistory;
		public ExtD.ExtDesk_SearchPage					TabpageWork;

		public bool										FlgIncludeHouseholdMembers = false;
		/// <summary>
		/// Both Include flags gate their pages in PrepareControls together with the matching
		/// ShowPageGroup flag, so setting one to false hides that page whatever profile was chosen.
		/// </summary>
		public bool										IncludeAddressSearch = true;
		public bool										IncludeHouseholdSearch = true;
		/// <summary>
		/// Every page flag starts false. ShowAll, ShowAll_License, ShowLimited and ShowTBPages only
		/// ever turn flags on, and PrepareControls is the only place here that turns any back off.
		/// </summary>
		public bool										ShowPage_Access = false;
		public bool										ShowPage_Address = false;
		public bool										ShowPage_Admin = false;
		public bool										ShowPage_Admin_Full = false;
		public bool										ShowPage_Attribute = false;
		public bool										ShowPage_Canvas = false;
		public bool										ShowPage_Contribution = false;
		public bool										ShowPage_Demographics = false;
		public bool										ShowPage_Email = false;
		public bool										ShowPage_EmailLog = false;
		public bool										ShowPage_Ethnicity = false;
		public bool										ShowPage_Events = false;
		public bool										ShowPage_Group = false;
		public bool										ShowPage_Image = false;
		public bool										ShowPage_Issue = false;
		public bool										ShowPage_LawnSign = false;
		public bool										ShowPage_Log = false;
		public bool										ShowPage_Mail = false;
		public bool										ShowPage_Map = false;
		public bool										ShowPage_Not = false;
		public bool										ShowPage_Note = false;
		public bool										ShowPage_Origin = false;
		public bool										ShowPage_Party = false;
		public bool										ShowPage_Phone = false;
		public bool										ShowPage_Pledge = false;
		public bool										ShowPage_Poll = false;
		public bool										ShowPage_Profile = false;
		public bool										ShowPage_Refund = false;
		public bool										ShowPage_Relation = false;
		public bool										ShowPage_Role = false;
		public bool										ShowPage_Sales = false;
		public bool										ShowPage_Settings = false;
		public bool										ShowPage_Support = false;
		public bool										ShowPage_Time = false;
		public bool										ShowPage_User = false;
		public bool										ShowPage_Volunteer = false;
		public bool										ShowPage_Vote = false;
		public bool										ShowPage_VoteHistory = false;
		public bool										ShowPage_Work = false;
		/// <summary>
		/// Group flags control pages that hold several sub-pages or a nested search, as opposed to
		/// the single-unit pages.
		/// </summary>
		public bool										ShowPageGroup_Address = false;
		public bool										ShowPageGroup_Admin = false;
		public bool										ShowPageGroup_Financial = false;
		public bool										ShowPageGroup_General = false;
		public bool										ShowPageGroup_Household = false;
		public bool										ShowPageGroup_Logs = false;
		public bool										TBData = false;

		/// <summary>
		/// SQL condition strings that GetSql ANDs onto the query in list order. Items are cast to
		/// string, and Clear empties the list.
		/// </summary>
		public ArrayList								ArryRemove = new ArrayList();
		public string									TableNameAs;
		/// <summary>
		/// The nested searches and units below are created in PrepareControls. SearchunitName is
		/// taken from the General group and is what SpecifyInitialFocus reads.
		/// </summary>
		public TrlDesk_Search_Household					Searchhousehold;
		public TrlDesk_Search_License					Searchlicense;
		public TrlDesk_Search_Voter_Attribute			Searchvoterattribute;
		public TrlDesk_SearchUnit_Voter_Address			Searchunitaddress;
		public TrlDesk_SearchUnit_Voter_General_Name	SearchunitName;
		/// <summary>
		/// Database this search runs against. PrepareControls compares it by reference with the
		/// primary database to choose between ShowAll and ShowTBPages.
		/// </summary>
		private TrlCore_SqlDatabase						sqldatabasetrl;
		/// <summary>
		/// Table that every search unit is built on. It must be assigned before PrepareControls
		/// runs, because the units are constructed from it and its sqldatabase is read.
		/// </summary>
		public TrlCore_SqlTable_Voter					sqlvoter;

		/// <summary>
		/// Falls back to the context's primary database when none is passed. It loads that
		/// database's cached data on first use, so later instances sharing the same database object
		/// skip the load.
		/// </summary>
		public TrlDesk_Search_Voter
		(
		TrlCore_Context			context,
		TrlCore_SqlDatabase		sqldatabasetrl = null
		) :
		base(context)
		{
			if (sqldatabasetrl == null) {
				sqldatabasetrl = context.global.sqldatabasePrimary;
			}
			this.sqldatabasetrl = sqldatabasetrl;

			if (!sqldatabasetrl.CachedDataLoaded) {
				sqldatabasetrl.LoadCached();
			}
		}

		/// <summary>
		/// Runs the base reset and also drops the queued conditions, so a cleared search no longer
		/// ANDs them into GetSql.
		/// </summary>
		public override void Clear()
		{
			base.Clear();
			ArryRemove.Clear();
		}

		/// <summary>
		/// The clone shares this instance's database, sqlvoter and root master. Prepare is called
		/// only after sqlvoter is set, so the pages it builds see the same table.
		/// </summary>
		public override ExtD.ExtDesk_Search CreateNewInstance()
		{
			TrlDesk_Search_Voter	searchclone;

			searchclone = new TrlDesk_Search_Voter(context, sqldatabasetrl);
			if (context.UseQ) {
				searchclone.sqlvoter = sqlvoter;
			}
			searchclone.sqlvoter = sqlvoter;
			searchclone.searchrootMaster = searchrootMaster;
			searchclone.Prepare();
			return searchclone;
		}

		/// <summary>
		/// Fills the Admin tab. Control is always added, while Logon and Permissions are added only
		/// when ShowPage_Admin_Full survived the permission checks in PrepareControls.
		/// </summary>
		public void CreatePage_Admin
		(
		ExtD.ExtDesk_SearchPage		searchpage
		)
		{
			ExtD.ExtDesk_Search					search;
			ExtCore.ExtCore_SqlTable_UserAttribute userattribute = context.global.GetUserAttributes();

			search = searchpage.GetSearch();
			search.CreateSearchPage(null, "Control", new TrlDesk_SearchUnit_Voter_Admin_Control(context, sqlvoter));
			if (ShowPage_Admin_Full) {
	 			ExtCore.ExtCore_SqlTable_UserAttributeAssignment userattributeassignment = new ExtCore.ExtCore_SqlTable_UserAttributeAssignment(context);
				search.CreateSearchPage(null, "Logon", new TrlDesk_SearchUnit_Voter_Admin_Logon(context, sqlvoter));
				// The assignment table is pointed at the same database as the user attribute table
				// it is joined with.
				userattributeassignment.sqldatabase = userattribute.sqldatabase;
				ExtD.ExtDesk_SearchUnit_Attribute userattributeattribute = new ExtD.ExtDesk_SearchUnit_Attribute(context, sqlvoter.sqluser);
				userattributeattribute.GroupTableName					= ExtCore.ExtCore_TableNames.UserAttributeAssignment;
				userattributeattribute.GroupColumnName_IdentityId		= "CL009169";
				userattributeattribute.GroupColumnName_GroupId			= "CL009170";
				userattributeattribute.GroupDescription					= "Attributes";
				userattributeattribute.sqltableAttr						= userattribute;
				userattributeattribute.sqltableAttrAssignment			= userattributeassignment;
				// These tell the attribute unit which columns of the user attribute table hold the
				// key, parent key, name and folder flag.
				userattributeattribute.DescKey							= userattribute.AttributeKey;
				userattributeattribute.DescParentKey					= userattribute.ParentKey;
				userattributeattribute.DescName							= userattribute.Name;
				userattributeattribute.DescIsFolder						= userattribute.IsFolder;
				userattributeattribute.Icon								= ExtD.ExtDesk_Icon.user_properties24;
				search.CreateSearchPage(null, "Permissions", userattributeattribute);
			}
		}

		/// <summary>
		/// Contribute is always added. Soft Credit, Household and Products each depend only on
		/// their own global switch, not on any ShowPage flag.
		/// </summary>
		public void CreatePage_Contribute
		(
		ExtD.ExtDesk_SearchPage		searchpage
		)
		{
			ExtD.ExtDesk_Search			search;

			search = searchpage.GetSearch();
			search.CreateSearchPage(null, "Contribute", new TrlDesk_SearchUnit_Voter_Contribute(context, sqlvoter));
			if (context.global.SupportSoftCredits) {
				search.CreateSearchPage(null, "Soft Credit", new TrlDesk_SearchUnit_Voter_Contribute_SoftCredit(context, sqlvoter));
			}
			if (context.global.HouseholdManagementModuleActive) {
				search.CreateSearchPage(null, "Household", new TrlDesk_SearchUnit_Voter_Contribute_Household(context, sqlvoter));
			}
			if (context.global.ProductSalesModuleActive) {
				search.CreateSearchPage(null, "Products", new TrlDesk_SearchUnit_Voter_Contribute_Product(context, sqlvoter));
			}
		}

		/// <summary>
		/// Log and Note are each added only when their own flag is set.
		/// </summary>
		public void CreatePage_Logs
		(
		ExtD.ExtDesk_SearchPage		searchpage
		)
		{
			ExtD.ExtDesk_Search			search;

			search = searchpage.GetSearch();
			if (ShowPage_Log) {
				search.CreateSearchPage(null, "Log", new TrlDesk_SearchUnit_Voter_Logs_Log(context, sqlvoter));
			}
			if (ShowPage_Note) {
				search.CreateSearchPage(null, "Note", new TrlDesk_SearchUnit_Voter_Logs_Note(context, sqlvoter));
			}
		}

		/// <summary>
		/// Poll sub-pages are added unconditionally once the caller has decided to show the Poll
		/// tab.
		/// </summary>
		public void CreatePage_Poll
		(
		ExtD.ExtDesk_SearchPage		searchpage
		)
		{
			ExtD.ExtDesk_Search			search;

			search = searchpage.GetSearch();
			search.CreateSearchPage(null, "Status", new TrlDesk_SearchUnit_Voter_Poll_Status(context, sqlvoter));
			search.CreateSearchPage(null, "Answers", new TrlDesk_SearchUnit_Voter_Poll_Answers(context, sqlvoter));
		}

		/// <summary>
		/// Sales sub-pages are added unconditionally once the caller has decided to show the Sales
		/// tab.
		/// </summary>
		public void CreatePage_Sales
		(
		ExtD.ExtDesk_SearchPage		searchpage
		)
		{
			ExtD.ExtDesk_Search			search;

			search = searchpage.GetSearch();
			search.CreateSearchPage(null, "Orders", new TrlDesk_SearchUnit_Voter_Sales_Order(context, sqlvoter));
			search.CreateSearchPage(null, "Order Lines", new TrlDesk_SearchUnit_Voter_Sales_OrderLine(context, sqlvoter));
			search.CreateSearchPage(null, "Membership", new TrlDesk_SearchUnit_Voter_Sales_Membership(context, sqlvoter));
		}

		/// <summary>
		/// Fixed id for this search class, different from the ids 17543 and 17544 returned by the
		/// other two classes here.
		/// </summary>
		public override int GetClassId()
		{
			return 17539;
		}

		/// <summary>
		/// Starts from the base query and ANDs each queued condition in list order, then applies
		/// WrapSql last so the wrapper sees every condition. For example, with base A and
		/// ArryRemove holding B then C, StringFromAnd runs on A and B, then on that result and C.
		/// With an empty list the base query passes through unchanged, apart from WrapSql.
		/// </summary>
		public override string GetSql()
		{
			string			struse;

			struse = base.GetSql();
			for (int ii= 0; ii < ArryRemove.Count; ii++) {
				string			strremove;

				strremove = (string) ArryRemove[ii];
				struse = ExtCore.ExtCore_SqlTable.StringFromAnd(context, struse, strremove);
			}
			if (WrapSql != null) {
				struse = this.WrapSql(struse);
			}
			return struse;
		}

		public override void PrepareControls()
		{
			TrlDesk_Search_Voter_General	searchgeneral;

			string							strAlias;

			// Profile choice has a set priority. VoterCardLimitDisplay wins over everything.
			// Otherwise the primary database gets ShowAll followed by permission trims, and any
			// other database gets ShowTBPages.
			TBData = false;
			if (context.global.VoterCardLimitDisplay) {
				ShowLimited();
			} else {
				if (sqldatabasetrl == context.global.sqldatabasePrimary) {
					ShowAll();
					// The trims run after ShowAll because ShowAll turns these flags on by module
					// alone. Contribution and Pledge are gated again by AllowRead_Contribution
					// further down for every profile.
					if (context.global.AllowRead_Contribution == false) {
						ShowPage_Contribution = false;
						ShowPage_Pledge = false;
					}
					if (context.global.AllowRead_Security == false) {
						ShowPage_Admin_Full = false;
					}
				} else {
					ShowTBPages();
				}
			}
			// Favorites page is created before any other page.
			CreateFavoritesPage(sqlvoter, true);
			// The General group is made the selected tab, and its name unit is kept for
			// SpecifyInitialFocus.
			if (ShowPageGroup_General) {
				searchgeneral = new TrlDesk_Search_Voter_General(context, sqlvoter);
				TabpageGeneral = CreateSearchGroupPage(null, "General", searchgeneral);
				SelectedTab = TabpageGeneral;
				SearchunitName = searchgeneral.Searchunitname;
			}
			if (IncludeAddressSearch) {
				if (ShowPageGroup_Address) {
					Searchunitaddress = new TrlDesk_SearchUnit_Voter_Address(context, sqlvoter);
					CreateSearchPage(null, "Address", Searchunitaddress);
				}
			}
			if (IncludeHouseholdSearch) {
				if (ShowPageGroup_Household) {
					// With DropUnreferencedJoins, the household search reuses the voter table's
					// own household table and throws if there is none. Otherwise it builds its own
					// from an alias derived from the voter table's alias.
					if (context.global.DropUnreferencedJoins) {
						Searchhousehold = new TrlDesk_Search_Household(context);
						if (sqlvoter.sqlhousehold == null) {
							throw new ExtCore.ExtCore_Exception();
						}
						Searchhousehold.sqlhousehold = sqlvoter.sqlhousehold;
					} else {
						// A voter table without an alias gets the default household search. A
						// known alias maps to a fixed household alias, for example TB046788 gives
						// TB046807. Any other alias throws.
						if (sqlvoter.TableNameAs == null) {
							Searchhousehold = new TrlDesk_Search_Household(context);
						} else {
							switch (sqlvoter.TableNameAs) {
							case "TB046826" :
								strAlias = "TB046825";
								break;
							case "TB046788" :
								strAlias = "TB046807";
								break;
							case "TB008485" :
								strAlias = "TB046809";
								break;
							case "TB008488" :
								strAlias = "TB046800";
								break;
							default :
								throw new ExtCore.ExtCore_Exception();
							}
							Searchhousehold = new TrlDesk_Search_Household(context, strAlias);
						}
					}
					// Turns off generic and voter units inside the nested household search.
					Searchhousehold.IncludeGenericSearchUnits = false;
					Searchhousehold.IncludeVoterSearchUnits= false;
					CreateSearchGroupPage(null, "Household", Searchhousehold);
				}
			}
			// The old vote history page needs the module to be active, ApplMode to differ from
			// 43958 and the ShowPage_VoteHistory flag to be set.
			if (context.global.VoteHistoryModuleActive) {
				if (context.global.ApplMode != 43958) {
					if (ShowPage_VoteHistory) {
						CreateSearchPage(null, "Vote History", new TrlDesk_SearchUnit_Voter_VoteHistory_Old(context, sqlvoter), "Include Vote History Criteria in Search");
					}
				}
			}
			if (ShowPage_Attribute) {
				Searchvoterattribute = new TrlDesk_Search_Voter_Attribute(context, sqlvoter);
				CreateSearchGroupPage(null, "Attribute", Searchvoterattribute);
			}
			if (ShowPage_Canvas) {
				CreateSearchPage(null, "Canvass", new TrlDesk_SearchUnit_Voter_Canvass(context, sqlvoter), "Include Canvassing Criteria in Search");
			}
			// Poll also requires the user preference, on top of the flag that ShowAll sets from
			// the polling module.
			if ((ShowPage_Poll) && (context.global.Preference_ShowPoll)) {
				TabpagePoll = CreateSearchPage("Poll");
				CreatePage_Poll(TabpagePoll);
			}
			if (ShowPage_Relation) {
				CreateSearchPage(null, "Relation", new TrlDesk_SearchUnit_Voter_Relation(context, sqlvoter), "Include Relationship Criteria in Search");
			}
			if (context.global.ApplMode != 43958) {
				if (ShowPage_LawnSign) {
					CreateSearchPage(null, "Lawn Sign", new TrlDesk_SearchUnit_Voter_LawnSign(context, sqlvoter), "Include Lawn Sign Criteria in Search");
				}
			}
			// Contribution and Pledge are gated by the read permission here even for profiles that
			// set their flags unconditionally.
			if (context.global.AllowRead_Contribution) {
				if (ShowPage_Contribution) {
					TabpageContribute = CreateSearchPage("Contribute");
					CreatePage_Contribute(TabpageContribute);
				}
				if (ShowPage_Pledge) {
					CreateSearchPage(null, "Pledge", new TrlDesk_SearchUnit_Voter_Pledge(context, sqlvoter), "Include Pledge Criteria in Search");
				}
			}
			if (context.global.AllowRead_TimeLog) {
				if (ShowPage_Time) {
					CreateSearchPage(null, "Time", new TrlDesk_SearchUnit_Voter_Time(context, sqlvoter), "Include Time Log Criteria in Search");
				}
			}
			if (ShowPage_Events) {
				CreateSearchPage(null, "Event", new TrlDesk_SearchUnit_Voter_Event(context, sqlvoter));
			}
			// The Sales tab is stored in TabpageContribute, replacing the Contribute tab stored
			// there above.
			if (ShowPage_Sales) {
				TabpageContribute = CreateSearchPage("Sales");
				CreatePage_Sales(TabpageContribute);
			}
			if (ShowPageGroup_Logs) {
				TabpageLogs = CreateSearchPage("Log");
				// The Logs tab must have a root master before its sub-pages are added, otherwise
				// an exception is thrown.
				if (TabpageLogs.searchrootMaster == null) {
					throw new ExtCore.ExtCore_Exception();
				}
				CreatePage_Logs(TabpageLogs);
			}
			if (ShowPageGroup_Admin) {
				TabpageAdmin = CreateSearchPage("Admin");
				CreatePage_Admin(TabpageAdmin);
			}

			// The License group depends only on the voter table's database being flagged as
			// license, not on any profile flag.
			if (sqlvoter.sqldatabase.IsLicense) {
				Searchlicense = new TrlDesk_Search_License(context, sqlvoter);
				CreateSearchGroupPage(null, "License", Searchlicense);
			}

			// Column page follows the SQL search module alone. The SQL page additionally needs
			// read security permission and the Admin group to be shown.
			if (context.global.SqlSearchModuleActive) {
				CreateSearchPage_Column(sqlvoter);
				if ((context.global.AllowRead_Security) && (ShowPageGroup_Admin)) {
					CreateSearchPage_SQL(sqlvoter);
				}
			}
			// The new vote history page is shown only to developers outside internal marketing
			// mode.
			if (context.global.VoteHistoryModuleActive) {
				if (context.global.Developer) {
					if (context.global.IsInternalMarketingMode == false) {
						CreateSearchPage(null,
							"[Int] Vote History new",
							new TrlDesk_SearchUnit_Voter_VoteHistory_New(context, sqlvoter),
							"Include Vote History Criteria in Search");
					}
				}
			}
		}

		/// <summary>
		/// In internal marketing mode the fixed license set replaces this method entirely.
		/// Otherwise each page is turned on by its module switch. The admin pages here follow
		/// IncludeGenericSearchUnits, so a caller that sets it to false before PrepareControls gets
		/// no admin pages.
		/// </summary>
		public void ShowAll
		(
		)
		{
			if (context.global.IsInternalMarketingMode) {
				ShowAll_License();
			} else {
				ShowPageGroup_General	= true;
				ShowPageGroup_Address	= true;
				if (context.global.HouseholdManagementModuleActive) {
					ShowPageGroup_Household = true;
				}

				ShowPage_Address	= true;
				ShowPage_Phone		= true;
				if (context.global.EmailCampaignModuleActive) {
					ShowPage_Email		= true;
					ShowPage_Mail		= true;
				}
				ShowPage_Profile	= true;
				ShowPage_User		= true;
				ShowPage_Work		= true;
				ShowPage_Demographics= true;
				ShowPage_Image		= true;
				ShowPage_Map		= true;
				if (context.global.VoteHistoryModuleActive) {
					ShowPage_Vote			= true;
					if (context.global.ShowVoterPage_Vote) {
						ShowPage_VoteHistory	= true;
					}
				}
				ShowPage_Attribute	= true;
				if (context.global.RelationshipManagementModuleActive) {
					ShowPage_Relation	= true;
				}
				if (IncludeGenericSearchUnits) {
					ShowPageGroup_Admin	= true;
					ShowPage_Access		= true;
					ShowPage_Admin		= true;
					ShowPage_Admin_Full	= true;
					ShowPage_Settings	= true;
				}
				ShowPageGroup_Financial	= true;
				if (context.global.DonationManagementModuleActive) {
					ShowPage_Contribution	= true;
				}
				if (context.global.PledgeManagementModuleActive) {
					ShowPage_Pledge		= true;
				}
				if (context.global.TimeManagementModuleActive) {
					ShowPage_Time			= true;
				}
				if (context.global.EventManagementModuleActive) {
					ShowPage_Events			= true;
				}
				if (context.global.ProductSalesModuleActive) {
					ShowPage_Sales			= true;
				}
				if (context.global.DonationManagementModuleActive) {
					ShowPage_Refund		= true;
				}
				if (context.global.LogManagementModuleActive) {
					ShowPageGroup_Logs	= true;
					ShowPage_Log		= true;
					ShowPage_Note		= true;
				}
				// The email campaign module also turns on the Logs group, even when the log module
				// is off.
				if (context.global.EmailCampaignModuleActive) {
					ShowPageGroup_Logs	= true;
					ShowPage_EmailLog	= true;
				}
				if (context.global.LawnSignModuleActive) {
					ShowPage_LawnSign	= true;
				}
				if (context.global.CanvassingModuleActive) {
					ShowPage_Canvas		= true;
				}
				if (context.global.PollingModuleActive) {
					if (context.global.ShowVoterPage_Poll) {
						ShowPage_Poll		= true;
					}
				}
			}
		}

		/// <summary>
		/// Fixed page set that ignores module switches. The Admin group follows
		/// IncludeGenericSearchUnits, but the full admin pages are turned on only when the global
		/// UserId is 3 or 5.
		/// </summary>
		public void ShowAll_License
		(
		)
		{
			ShowPageGroup_General	= true;
			ShowPageGroup_Address	= true;
			ShowPage_Address		= true;
			ShowPage_Phone			= true;
			ShowPage_Email			= true;
			ShowPage_Profile		= true;
			ShowPage_Image			= true;
			ShowPage_Vote			= true;
			ShowPage_Attribute	= true;
			ShowPageGroup_Financial	= true;
			ShowPage_Contribution	= true;
			ShowPage_Pledge			= true;
			ShowPage_Time			= true;
			ShowPage_Relation		= true;
			if (IncludeGenericSearchUnits) {
				ShowPageGroup_Admin		= true;

				switch (context.global.UserId) {
				case 3:
				case 5:
					ShowPage_Access		= true;
					ShowPage_Admin		= true;
					ShowPage_Admin_Full	= true;
					ShowPage_Settings	= true;
					break;
				}
			}
			ShowPage_Events			= true;
			ShowPage_Sales			= true;
			ShowPageGroup_Logs		= true;
			ShowPage_EmailLog		= true;
			ShowPage_Log			= true;
			ShowPage_Note			= true;
		}

		/// <summary>
		/// Profile used when VoterCardLimitDisplay is set. It has no admin, log, vote, poll or
		/// relation pages and is not trimmed by permissions.
		/// </summary>
		public void ShowLimited
		(
		)
		{
			ShowPageGroup_General	= true;
			ShowPageGroup_Address	= true;
			ShowPageGroup_Household	= true;
			ShowPage_Address		= true;
			ShowPage_Phone			= true;
			ShowPage_Email			= true;
			ShowPage_Mail			= true;
			ShowPage_Work			= true;
			ShowPage_Attribute	= true;
			ShowPageGroup_Financial	= true;
			ShowPage_Contribution	= true;
			ShowPage_Pledge			= true;
			ShowPage_Events			= true;
		}

		/// <summary>
		/// Profile used when the database is not the primary one. Attribute, Admin, Contribution,
		/// Pledge and LawnSign are always on, while the Admin group, full admin and Financial group
		/// are on only for developers.
		/// </summary>
		public void ShowTBPages
		(
		)
		{
			ShowPageGroup_General	= true;
			ShowPageGroup_Address	= true;
			ShowPage_Address		= true;
			ShowPage_Phone			= true;
			ShowPage_Email			= true;
			ShowPage_Profile		= true;
			ShowPage_Demographics	= true;
			ShowPage_Image			= true;
			ShowPage_Map			= true;
			ShowPage_VoteHistory	= true;
			if (context.global.Developer) {
				ShowPage_Attribute	= true;
			}
			ShowPage_Attribute	= true;
			ShowPage_Admin			= true;
			if (context.global.Developer) {
				ShowPageGroup_Admin		= true;
				ShowPage_Access			= true;
				ShowPage_Admin_Full		= true;
				ShowPage_Settings		= true;
			}
			if (context.global.Developer) {
				ShowPageGroup_Financial	= true;
			}

			ShowPage_Contribution	= true;
			ShowPage_Pledge			= true;

			ShowPage_LawnSign	= true;
		}

		/// <summary>
		/// Focuses the last-name combo box of the General name unit when it exists, otherwise its
		/// last-name control.
		/// </summary>
		public override Control SpecifyInitialFocus
		(
		)
		{
			if (SearchunitName.CbLastName != null) {
				return SearchunitName.CbLastName;
			} else {
				return SearchunitName.ctlLastName;
			}
		}
	}

	/// <summary>
	/// Marketing notion search whose General, Contribution and voter pages all come from tables
	/// attached to sqlvotermarketingnotion. That field must therefore be set before PrepareControls
	/// runs.
	/// </summary>
	public class TrlDesk_Search_VoterMarketingNotion : TrlDesk_Search
	{
		public TrlCore_SqlTable_Legacy_VoterNotion			sqlvotermarketingnotion;

		public TrlDesk_Search_VoterMarketingNotion
		(
		TrlCore_Context		context
		) :
		base(context)
		{
			return;
		}

		/// <summary>
		/// Clone shares the notion table and root master, and Prepare runs only after both are
		/// copied.
		/// </summary>
		public override ExtD.ExtDesk_Search CreateNewInstance()
		{
			TrlDesk_Search_VoterMarketingNotion		searchclone;

			searchclone = new TrlDesk_Search_VoterMarketingNotion(context);
			searchclone.sqlvotermarketingnotion = sqlvotermarketingnotion;
			searchclone.searchrootMaster = searchrootMaster;
			searchclone.Prepare();
			return searchclone;
		}

		public override int GetClassId()
		{
			return 17543;
		}

		public override void PrepareControls()
		{
			TrlDesk_Search_Voter			searchvoter;
			TrlDesk_Search_Contribution		searchcontribution;

			CreateFavoritesPage(sqlvotermarketingnotion);
			// The Marketing Notion page is created and selected right after Favorites.
			this.SelectedTab = CreateSearchPage(null, "Marketing Notion", new TrlDesk_SearchUnit_MarketingNotion(context, sqlvotermarketingnotion));
			searchcontribution = new TrlDesk_Search_Contribution(context);
			// The contribution group runs on the notion's contribution table with its voter unit
			// turned off.
			searchcontribution.IncludeVoterSearchUnit	= false;
			searchcontribution.sqlcontribution			= sqlvotermarketingnotion.sqlcontribution;
			CreateSearchGroupPage(null, "Contribution", searchcontribution);
			// A null database makes the nested voter search use the primary database, so its own
			// PrepareControls takes the ShowAll route unless VoterCardLimitDisplay is set. Turning
			// off generic units there drops its admin pages.
			searchvoter = new TrlDesk_Search_Voter(context, null);
			searchvoter.sqlvoter = sqlvotermarketingnotion.sqlvoter;
			searchvoter.IncludeGenericSearchUnits = false;
			// The voter group's tab caption comes from the global VoterTitle setting.
			CreateSearchGroupPage(null, context.global.VoterTitle, searchvoter);
			CreateSearchPage_Column(sqlvotermarketingnotion);
			// The SQL page here depends on update security permission, not read permission.
			if (context.global.AllowUpdate_Security) {
				CreateSearchPage_SQL(sqlvotermarketingnotion);
			}
		}
	}

	/// <summary>
	/// Relation search with a General page, a voter page and Column and SQL pages, all built on
	/// sqlvoterrelation.
	/// </summary>
	public class TrlDesk_Search_VoterRelation : TrlDesk_Search
	{
		public TrlDesk_SearchUnit_VoterRelation_General		SearchUnitVoterRelation;
		public TrlCore_SqlTable_VoterRelation				sqlvoterrelation;

		public TrlDesk_Search_VoterRelation
		(
		TrlCore_Context		context
		)	:
		base(context)
		{
			return;
		}

		/// <summary>
		/// Clone shares the relation table and root master before Prepare runs.
		/// </summary>
		public override ExtD.ExtDesk_Search CreateNewInstance()
		{
			TrlDesk_Search_VoterRelation	searchclone;

			searchclone = new TrlDesk_Search_VoterRelation(context);
			searchclone.sqlvoterrelation	= sqlvoterrelation;
			searchclone.searchrootMaster	= searchrootMaster;
			searchclone.Prepare();
			return searchclone;
		}

		public override int GetClassId()
		{
			return 17544;
		}

		public override void PrepareControls()
		{
			CreateFavoritesPage(sqlvoterrelation);

			// The General unit is kept in a field because SpecifyInitialFocus reads its relation
			// control.
			SearchUnitVoterRelation = new TrlDesk_SearchUnit_VoterRelation_General(context, sqlvoterrelation);
			SelectedTab = CreateSearchPage(null, "General", SearchUnitVoterRelation);
			TrlDesk_SearchUnit_VoterRelation_Voter	searchrelationvoter = new TrlDesk_SearchUnit_VoterRelation_Voter(context, sqlvoterrelation);
			searchrelationvoter.ExplicitIncludeRequired = true;
			// The voter page's caption comes from the global VoterTitle setting.
			CreateSearchPage(null, context.global.VoterTitle, searchrelationvoter);
			CreateSearchPage_Column(sqlvoterrelation);
			// Unlike the other two classes, the SQL page here is added without any permission or
			// module check.
			CreateSearchPage_SQL(sqlvoterrelation);
		}

		/// <summary>
		/// Focus goes to the relation control of the General unit created in PrepareControls.
		/// </summary>
		public override Control SpecifyInitialFocus
		(
		)
		{
			return SearchUnitVoterRelation.ctlrelation;
		}

	}

}
