namespace TrlDeskNet
{
	using System;
	using System.Windows.Forms;
	using ExtCore;
	using ExtDeskNet;
	using TrlCore;

	/// <summary>
	/// List of log entries joined to the contact, its addresses, household, owning user, list
	/// membership and log type; data loads only when the user searches.
	/// </summary>
	public class TrlDesk_List_Log : TrlDesk_Panel_List
	{
		#region Properties

		// [The log search]
		public TrlDesk_Search_Log Searchlog;

		// [The SQL log table]
		public TrlCore_SqlTable_Log sqllog
		{
			get;
			set;
		}

		// [The SQL log type table]
		public TrlCore_SqlTable_LogType sqllogtype
		{
			get;
			set;
		}

		// [The SQL voter/contact table]
		public TrlCore_SqlTable_Voter sqlvoter
		{
			get;
			set;
		}

		#endregion
		#region Constructors

		// [Constructor]
		public TrlDesk_List_Log(TrlCore_Context context) : base(context)
		{
			// [Build the log SQL table]
			sqllog = new TrlCore_SqlTable_Log(context);

			// [Joins]
			sqlvoter = sqllog.JoinOuter_Voter("TB008485");
			// Each address join is renamed right after it is made so the search and column pickers
			// can tell the five address tables apart.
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
			sqlvoter.JoinOuter_Household();
			// Reaches the contact through sqllog.sqlvoter, the same table returned by
			// JoinOuter_Voter above.
			sqllog.sqlvoter.JoinOuter_User();
			sqllog.JoinOuter_ListVoter();
			sqllog.sqllistvoter.JoinOuter_ListHeader();
			sqllog.JoinOuter_LogType();
			// The organization join exists only in internal marketing mode, so nothing else here
			// may assume it.
			if (context.global.IsInternalMarketingMode) sqlvoter.JoinOuter_Organization();
			sqlvoter.LinksEnabled = true;

			// [Build the log type SQL table]
			sqllogtype = new TrlCore_SqlTable_LogType(context, context.global.sqldatabasePrimary, true);
			// Loaded once at construction and not refreshed while the list stays open.
			sqllogtype.SqlLoad(null);

			// [Controls]
			ShowNewButton = false;
			EnableMenuEdit = true;
			EnableMenuFile = true;
			ShowIncludeColumn = true;
			AllowExport = context.global.AllowExport;
			// Nothing is fetched until the user runs a search, since the joined query can be
			// large.
			LoadDataGridAtStartup = false;
			ShowSummary_All = true;
			AllowEdit = true;

			// [The log search]
			Searchlog = new TrlDesk_Search_Log(context);
			// The search and the table point at each other; both links must be set before the list
			// builds its where clause.
			Searchlog.sqllog = sqllog;
			sqllog.search = Searchlog;

			// [The SQL table]
			sqltable = sqllog;

			// [Icons and links]
			TreeNodeImage = ExtDesk_Icon.journal16;
			LaunchTitle = "Log List";
			LaunchProgressMessage = "Preparing log list...";
		}

		#endregion
		#region Methods

		// [Launch this form without being in a class]
		public static void Launch(object sender, EventArgs eventargs)
		{
			// [Get the context]
			TrlCore_Context context = (TrlCore_Context) sender.GetContext();

			// [Create the list form]
			ExtDesk_Panel_List formList = new TrlDesk_List_Log(context);

			// [Associate the creator form]
			formList.formCreator = (ExtDesk_Form) sender;

			// [Show the list form]
			formList.LaunchAsMDIForm(true, null);
		}

		// [Handle the log type change menu action]
		public void OnClick_LogTypeChange(object sender, EventArgs eventargs)
		{
			// [Create the view/edit form]
			TrlDesk_Compact_SetLogType formCard = new TrlDesk_Compact_SetLogType(context, this);
			// The dialog changes the type for the entries in this list, using this table's current
			// filter.
			formCard.sqllog = sqllog;

			// [Show the form]
			DialogResult result = formCard.LaunchAsModalDialog();
			// [The user cancelled]
			if (result != DialogResult.OK) return;

			// [Free the resources used by the form]
			formCard.FreeResources();
		}

		// [Finish Field Initialization]
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			SetWindowTitle("Log Entries");
		}

		// [Prepare the edit menu for columns]
		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
			// [Only users with special permissions can do this]
			if (context.global.AllowMassUpdate)
			{
				// Shown only to users with mass update rights, because it changes every entry in
				// the list at once.
				menuedit.Add("Set Log Type...", "Set Log type for items in list", ExtDesk_Icon.updatelist16,
                    OnClick_LogTypeChange);
			}
		}

		// [Prepare the file menu]
		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
			// [If the user can select some other data from the contact list for export...]
			if (context.global.AllowExport)
			{
				// [Allow them to]
				menufile.CreateDivider();
				menufile.Add("Export...", "Export data to a file", ExtDesk_Icon.export16, OnClickExport);
			}
		}

		// [Setup the heading]
		public override void SetHeading()
		{
			// [Create the heading]
			DeleteAllColumns();
			CreateIncludeColumn();
			CreateTextBoxColumn(sqllog.LogId, "ID", 40);
			// The ID link column is kept so it can be frozen separately after FreezeColumn below.
			var linkcolumn_ID = CreateLinkColumn(sqllog.sqlvoter.ContactId, context.global.VoterTitle + " ID", 5);
			CreateLinkColumn(sqllog.sqlvoter.LastName, "Last Name", 80);
			// License databases get a wider first name column.
			if (sqllog.sqldatabase.IsLicense) CreateLinkColumn(sqllog.sqlvoter.FirstName, "First Name", 250);
			else CreateLinkColumn(sqllog.sqlvoter.FirstName, "First Name", 80);
			FreezeColumn();
			linkcolumn_ID.Frozen = true;
			CreateTextBoxColumn_DateTime_HHMM(sqllog.DateTimeCreated, "Created");
			CreateTextBoxColumn(sqllog.Content, "Text", 250);
			CreateTextBoxColumn_TranslateInteger(sqllog.CreateId, "By", 120, TranslateCreateVoter);
			CreateDecimalColumn_Format2(sqllog.UserDecimal001, "$ or Hours", 100);
			// Totals the decimal column created just before it; it must follow that column.
			ActivateSummary_Total();
			CreateTextBoxColumn(sqllog.sqllogtype.LogTypeName, "Type", 80);
		}

		// [Setup the SQL select]
		public override void SetSqlSelect()
		{
			// [Select these fields]
			SelectClear();
			SelectColumn(sqllog.Include);
			SelectColumn(sqllog.LogId);
			SelectColumn(sqllog.OwnerId);
			SelectColumn(sqllog.CreateId);
			SelectColumn(sqllog.sqlvoter.ContactId);
			SelectColumn(sqllog.sqlvoter.LastName);
			SelectColumn(sqllog.sqlvoter.FirstName);
			SelectColumn(sqllog.DateTimeCreated);
			SelectColumn(sqllog.Content);
			// FirstLastName and ImageValue are selected but not shown as columns.
			SelectColumn(sqllog.sqlvoter.FirstLastName);
			SelectColumn(sqllog.sqllogtype.LogTypeName);
			SelectColumn(sqllog.ImageValue);
			SelectColumn(sqllog.UserDecimal001);
		}

		// [Setup the SQL where]
		public override void SetSqlWhere()
		{
			// [Create the SQL string]
			if (DisableSearch) return;
			string strSql = GetSql();
			TrlCore_SqlTable_User sqluser = context.global.sqluserLogon;

			// [Add the use filter]
			if (sqluser.ApplyUserFilter.Data)
				strSql = ExtCore_SqlTable.StringFromAnd(context, TrlCore_SqlTable_Voter.GetUserFilter_Static(context, sqllog.OwnerId.SqlColName), strSql);

			// [Filter out deleted records]
			strSql = ExtCore_SqlTable.StringFromNullAnd(context, strSql, sqllog.sqlvoter.DeleteDate);

			sqllog.strWhere = strSql;
		}

		// [Translate a voter id to a display name]
		public string TranslateCreateVoter(int intValue)
		{
			// Turns the creator id into a display name for the By column.
			return context.global.GetVoterName(intValue);
		}

		#endregion
	}
}
