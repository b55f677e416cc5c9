/*
 * Menu handlers for a voter list panel. The static launchers each open a list against one state
 * database held in context.global: they share the primary database's DataPort, ask for a logon in
 * a modal dialog only when not already logged on, and open a new list form unless that dialog is
 * cancelled. Most instance handlers work on the panel's sqlvoter view. The bulk-update handlers
 * load the needed columns with EnsureDataPresentOpen, EnsureSelected and EnsureDataPresentClose,
 * then walk every view row in an audit transaction with a progress bar, skipping rows that are not
 * included. The other handlers pass sqlvoter to a modal dialog and free that dialog once it
 * closes.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
	public partial class TrlDesk_List_Voter : TrlDesk_Panel_List 
	{
		/// <summary>
		/// Opens a voter list on the Oklahoma database, logging on first if needed. The three
		/// launchers below follow the same steps with a different database field and name text.
		/// </summary>
		public static void OnClickLaunch_TBUSAOklahoma(Object sender,EventArgs eventargs)
		{
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();
			TrlCore_SqlDatabase sqldatabase = context.global.sqldatabaseUSAOklahoma;
			// The DataPort is copied on every launch, even when the database is already logged on,
			// so it always matches the primary database before the logon check and the list query.
			sqldatabase.DataPort = context.global.sqldatabasePrimary.DataPort;
			if(!sqldatabase.LoggedOn)
			{
				// A foreign-table record filled in for the logon dialog: a display name, a user
				// and masked password text.
				TrlCore_SqlTable_Foreign sqlforeign = new TrlCore_SqlTable_Foreign(context,true);
				sqlforeign.Name.Text = "Trail Blazer Oklahoma";
				sqlforeign.User.Text = "Trail Blazer Guest";
				sqlforeign.Password.Text = "********";
				TrlDesk_Compact_LogonForeign panel = new TrlDesk_Compact_LogonForeign(context,(ExtDesk_Form)sender);
				panel.sqldatabase = sqldatabase;
				panel.sqlforeign = sqlforeign;
				// The dialog runs modally before the try, and the finally frees it whether the
				// user cancels or continues. A cancel leaves the method without opening the list.
				panel.LaunchAsModalDialog();
				try
				{
					if(panel.DialogResult == DialogResult.Cancel) return;
				}
				finally
				{
					panel.FreeResources();
				}
			}
			// Reached when already logged on, or when the logon dialog closed with any result
			// other than Cancel.
			TrlDesk_List_Voter panel_list = new TrlDesk_List_Voter(context);
			panel_list.formCreator = (ExtDesk_Form)sender;
			panel_list.sqldatabase = context.global.sqldatabaseUSAOklahoma;
			panel_list.Format = 1;
			// ShowAll is set only when the include feature is active. Otherwise the new panel
			// keeps its own default.
			if(context.global.ActivateIncludeFeature) panel_list.ShowAll = true;
			panel_list.LaunchAsMDIForm(true,(ExtDesk_WindowTreeNode)null);
		}

		/// <summary>
		/// Same flow as the Oklahoma launcher, using the Rhode Island database field.
		/// </summary>
		public static void OnClickLaunch_TBUSARhodeIsland(Object sender,EventArgs eventargs)
		{
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();
			TrlCore_SqlDatabase sqldatabase = context.global.sqldatabaseUSARhodeIsland;
			sqldatabase.DataPort = context.global.sqldatabasePrimary.DataPort;
			if(!sqldatabase.LoggedOn)
			{
				TrlCore_SqlTable_Foreign sqlforeign = new TrlCore_SqlTable_Foreign(context,true);
				sqlforeign.Name.Text = "Trail Blazer RhodeIsland";
				sqlforeign.User.Text = "Trail Blazer Guest";
				sqlforeign.Password.Text = "********";
				TrlDesk_Compact_LogonForeign panel = new TrlDesk_Compact_LogonForeign(context,(ExtDesk_Form)sender);
				panel.sqldatabase = sqldatabase;
				panel.sqlforeign = sqlforeign;
				panel.LaunchAsModalDialog();
				try
				{
					if(panel.DialogResult == DialogResult.Cancel) return;
				}
				finally
				{
					panel.FreeResources();
				}
			}
			TrlDesk_List_Voter panel_list = new TrlDesk_List_Voter(context);
			panel_list.formCreator = (ExtDesk_Form)sender;
			panel_list.sqldatabase = context.global.sqldatabaseUSARhodeIsland;
			panel_list.Format = 1;
			if(context.global.ActivateIncludeFeature) panel_list.ShowAll = true;
			panel_list.LaunchAsMDIForm(true,(ExtDesk_WindowTreeNode)null);
		}

		/// <summary>
		/// Same flow as the Oklahoma launcher, using the Vermont database field.
		/// </summary>
		public static void OnClickLaunch_TBUSAVermont(Object sender,EventArgs eventargs)
		{
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();
			TrlCore_SqlDatabase sqldatabase = context.global.sqldatabaseUSAVermont;
			sqldatabase.DataPort = context.global.sqldatabasePrimary.DataPort;
			if(!sqldatabase.LoggedOn)
			{
				TrlCore_SqlTable_Foreign sqlforeign = new TrlCore_SqlTable_Foreign(context,true);
				sqlforeign.Name.Text = "Trail Blazer Vermont";
				sqlforeign.User.Text = "Trail Blazer Guest";
				sqlforeign.Password.Text = "********";
				TrlDesk_Compact_LogonForeign panel = new TrlDesk_Compact_LogonForeign(context,(ExtDesk_Form)sender);
				panel.sqldatabase = sqldatabase;
				panel.sqlforeign = sqlforeign;
				panel.LaunchAsModalDialog();
				try
				{
					if(panel.DialogResult == DialogResult.Cancel) return;
				}
				finally
				{
					panel.FreeResources();
				}
			}
			TrlDesk_List_Voter panel_list = new TrlDesk_List_Voter(context);
			panel_list.formCreator = (ExtDesk_Form)sender;
			panel_list.sqldatabase = context.global.sqldatabaseUSAVermont;
			panel_list.Format = 1;
			if(context.global.ActivateIncludeFeature) panel_list.ShowAll = true;
			panel_list.LaunchAsMDIForm(true,(ExtDesk_WindowTreeNode)null);
		}

		/// <summary>
		/// Same flow as the Oklahoma launcher, using the Washington database field.
		/// </summary>
		public static void OnClickLaunch_TBUSAWashington(Object sender,EventArgs eventargs)
		{
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();
			TrlCore_SqlDatabase sqldatabase = context.global.sqldatabaseUSAWashington;
			sqldatabase.DataPort = context.global.sqldatabasePrimary.DataPort;
			if(!sqldatabase.LoggedOn)
			{
				TrlCore_SqlTable_Foreign sqlforeign = new TrlCore_SqlTable_Foreign(context,true);
				sqlforeign.Name.Text = "Trail Blazer Washington";
				sqlforeign.User.Text = "Trail Blazer Guest";
				sqlforeign.Password.Text = "********";
				TrlDesk_Compact_LogonForeign panel = new TrlDesk_Compact_LogonForeign(context,(ExtDesk_Form)sender);
				panel.sqldatabase = sqldatabase;
				panel.sqlforeign = sqlforeign;
				panel.LaunchAsModalDialog();
				try
				{
					if(panel.DialogResult == DialogResult.Cancel) return;
				}
				finally
				{
					panel.FreeResources();
				}
			}
			TrlDesk_List_Voter panel_list = new TrlDesk_List_Voter(context);
			panel_list.formCreator = (ExtDesk_Form)sender;
			panel_list.sqldatabase = context.global.sqldatabaseUSAWashington;
			panel_list.Format = 1;
			if(context.global.ActivateIncludeFeature) panel_list.ShowAll = true;
			panel_list.LaunchAsMDIForm(true,(ExtDesk_WindowTreeNode)null);
		}

        public void OnClickListImportJobs(Object sender, EventArgs args)
        {
            // Opens the import job list with VirtualElection preselected as the import type, owned
            // by this panel's formContainer.
            ExtDesk_Panel_List panel = new TrlDesk_List_ImportJob(context,formContainer) { DefaultImportType = TrlCore_Enum_ImportType.VirtualElection };
            panel.LaunchAsMDIForm(true, null);
        }

        public void OnClickMakeInd(Object sender, EventArgs evArgs)
        {
            ActionMakeInd();
        }

        /// <summary>
        /// For included rows with ContributorTypeId 1 and exactly one name field filled, sets the
        /// type to 8. When only the last name is present it moves into FirstName. For example, type
        /// 1, LastName "Smith", FirstName "" becomes type 8, FirstName "Smith", LastName "". Rows
        /// with both names, neither name, or another type hit continue: no update and no progress
        /// step.
        /// </summary>
        public void OnClickMakePAC(Object sender,EventArgs evArgs)
		{
			ExtCore_SqlConn sqlconn = null;
			// An empty view shows the standard error and returns before any column load, dialog or
			// transaction.
			if(sqlvoter.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyVoterListError(context);
				return;
			}
			// Makes sure ContributorTypeId is loaded for the view before rows are read. If the
			// user cancels that load, nothing is changed.
			sqlvoter.EnsureDataPresentOpen();
			sqlvoter.EnsureSelected(sqlvoter.ContributorTypeId);
			sqlvoter.EnsureDataPresentClose();
			if(sqlvoter.EnsureDataPresentCancelled) return;
			ProgressOpen(sqlvoter.ViewRowCount);
			try
			{
				// sqlconn is passed by ref here and to CheckpointIfLimitReached because those
				// calls can set or replace the connection that the following SqlUpdate calls use.
				sqlvoter.BeginAuditTran(100,ref sqlconn,0,0,"Set Contributor Type for " + context.global.VoterTitlePlural);
				for(int intRowID = 0; intRowID < sqlvoter.ViewRowCount; intRowID++)
				{
					sqlvoter.GetDataThruView(intRowID);
					// intRowID is zero-based, so the first row shows "Processing 0 of N".
					ProgressMessage("Processing " + intRowID.ToString() + " of " + sqlvoter.ViewRowCount.ToString() + " " + context.global.VoterTitlePlural);
					// A cancel only breaks the loop. CommitAuditTran still runs, so rows updated
					// before the cancel are committed.
					if(ProgressCancel) break;
					if(!sqlvoter.RowIncluded) continue;
					if(sqlvoter.ContributorTypeId.Data == 1 && sqlvoter.LastName.Text != "" && sqlvoter.FirstName.Text == "")
					{
						sqlvoter.ContributorTypeId.Data = 8;
						sqlvoter.FirstName.Assign_Truncate(sqlvoter.LastName);
						sqlvoter.LastName.Text = "";
					}
					else if(sqlvoter.ContributorTypeId.Data == 1 && sqlvoter.FirstName.Text != "" && sqlvoter.LastName.Text == "") sqlvoter.ContributorTypeId.Data = 8;
					else continue;
					sqlvoter.SqlUpdate(sqlconn,sqlvoter.ContactId.Data);
					sqlvoter.CheckpointIfLimitReached(ref sqlconn);
					ProgressStep();
				}
				// An exception in the loop skips the commit, but the finally still closes the
				// progress bar.
				sqlvoter.CommitAuditTran(ref sqlconn);
			}
			finally
			{
				ProgressClose();
			}
		}

        /// <summary>
        /// Asks for one contributor type and writes it to every included row in the view, whatever
        /// type the row had before.
        /// </summary>
        public void OnClickMakeVoterType(Object sender, EventArgs evArgs)
        {
            ExtCore_SqlConn sqlconn = null;
            int intID;

            if (sqlvoter.ViewRowCount == 0)
            {
                TrlCore_Util.DisplayEmptyVoterListError(context);
                return;
            }
            sqlvoter.EnsureDataPresentOpen();
            sqlvoter.EnsureSelected(sqlvoter.ContributorTypeId);
            sqlvoter.EnsureDataPresentClose();
            if (sqlvoter.EnsureDataPresentCancelled) return;
            TrlDesk_Compact_ReturnDefaultIDQuestion panel = new TrlDesk_Compact_ReturnDefaultIDQuestion(context, null,
                    @"What do you wish to set " + context.global.VoterTitle + " Type to.",
                                              context.global.VoterTitle + @" Type");
            panel.Prepare();
            // The choices depend on ApplMode. Any mode not listed throws ExtCore_Exception before
            // the dialog is shown.
            switch (context.global.ApplMode)
            {
                case TrlCore_Enum.ApplMode.TrlCore:
                case TrlCore_Enum.ApplMode.TrlDonorManagement:
                    panel.ctlDefaultComboBox.Add("Individual", (int)TrlCore_Enum_ContributorType.Individual);
                    panel.ctlDefaultComboBox.Add("Candidate", (int)TrlCore_Enum_ContributorType.Candidate);
                    panel.ctlDefaultComboBox.Add("Corporation", (int)TrlCore_Enum_ContributorType.Corporation);
                    panel.ctlDefaultComboBox.Add("Family Member (Shares Financial Accounts with Candidate)", (int)TrlCore_Enum_ContributorType.Family);
                    panel.ctlDefaultComboBox.Add("Multi Candidate Political Committee", (int)TrlCore_Enum_ContributorType.PACMultiCandidate);
                    panel.ctlDefaultComboBox.Add("Partnership", (int)TrlCore_Enum_ContributorType.Partnership);
                    panel.ctlDefaultComboBox.Add("Political Committee (Federal)", (int)TrlCore_Enum_ContributorType.PACFederal);
                    panel.ctlDefaultComboBox.Add("Political Committee (Non-Federal)", (int)TrlCore_Enum_ContributorType.PAC);
                    panel.ctlDefaultComboBox.Add("Regular Party Political Committee", (int)TrlCore_Enum_ContributorType.Party);
                    // Union and Trade Group are offered only when the logged-on committee's state
                    // is "CO", compared after ToUpper, so "co" also matches.
                    if (context.global.sqlcommitteeLogon.State.Text.ToUpper() == "CO")
                    {
                        panel.ctlDefaultComboBox.Add("Union", (int)TrlCore_Enum_ContributorType.Union);
                        panel.ctlDefaultComboBox.Add("Trade Group", (int)TrlCore_Enum_ContributorType.TradeGroup);
                    }
                    break;
                case TrlCore_Enum.ApplMode.TrlDonorCommunications:
                    panel.ctlDefaultComboBox.Add("Individual", (int)TrlCore_Enum_ContributorType.Individual);
                    panel.ctlDefaultComboBox.Add("Corporation", (int)TrlCore_Enum_ContributorType.Corporation);
                    panel.ctlDefaultComboBox.Add("Corp Matching $", (int)TrlCore_Enum_ContributorType.CorpMatching);
                    panel.ctlDefaultComboBox.Add("Government Grant", (int)TrlCore_Enum_ContributorType.GovtGrant);
                    panel.ctlDefaultComboBox.Add("Foundation", (int)TrlCore_Enum_ContributorType.Foundation);
                    panel.ctlDefaultComboBox.Add("Anonymous", (int)TrlCore_Enum_ContributorType.Anonymous);
                    panel.ctlDefaultComboBox.Add("PAC", (int)TrlCore_Enum_ContributorType.PACNonFederal);
                    break;
                default:
                    throw new ExtCore_Exception();
            }
            panel.LaunchAsModalDialog();
            try
            {
                if (panel.DialogResult == DialogResult.Cancel) return;
                // If GetId throws, the method treats it as no selection: it shows an error and
                // returns, and the finally still frees the dialog.
                intID = 0;
                try
                {
                    intID = panel.ctlDefaultComboBox.GetId();
                }
                catch (Exception)
                {
                    ExtDesk_Util.DisplayError(this, context.global.VoterTitle + @" Type not selected. Returning to list.");
                    return;
                }
            }
            finally
            {
                panel.FreeResources();
            }
            // An id of 0 is treated as unset and stops the update before any transaction is
            // opened.
            if (intID == 0)
            {
                ExtDesk_Util.DisplayError(this, context.global.VoterTitle + @" Type not set. Returning to list.");
                return;
            }
            ProgressOpen(sqlvoter.ViewRowCount);
            try
            {
                sqlvoter.BeginAuditTran(100, ref sqlconn, 0, 0, "Set Contributor Type for " + context.global.VoterTitle);
                for (int intRowID = 0; intRowID < sqlvoter.ViewRowCount; intRowID++)
                {
                    sqlvoter.GetDataThruView(intRowID);
                    ProgressMessage("Processing " + intRowID.ToString() + " of " + sqlvoter.ViewRowCount.ToString() + " " + context.global.VoterTitlePlural);
                    if (ProgressCancel) break;
                    if (!sqlvoter.RowIncluded) continue;
                    // The same chosen id is assigned to each included row. Progress steps once per
                    // updated row.
                    sqlvoter.ContributorTypeId.Data = intID;
                    sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);
                    sqlvoter.CheckpointIfLimitReached(ref sqlconn);
                    ProgressStep();
                }
                sqlvoter.CommitAuditTran(ref sqlconn);
            }
            finally
            {
                ProgressClose();
            }
        }

		/// <summary>
		/// Needs a non-empty view, and hands the current sqlvoter to the merge dialog.
		/// </summary>
		public void OnClickMerge(Object sender,EventArgs evArgs)
		{
			if(sqlvoter.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyVoterListError(context);
				return;
			}
			TrlDesk_Compact_VoterMerge panel = new TrlDesk_Compact_VoterMerge(context,formContainer);
			panel.sqlvoter = sqlvoter;
			panel.LaunchAsModalDialog();
			panel.FreeResources();
			return;
		}

		/// <summary>
		/// Unlike OnClickMerge, this does not check the view or pass sqlvoter. It sets MergeAll on
		/// the dialog instead.
		/// </summary>
		public void OnClickMergeAll(Object sender,EventArgs evArgs)
		{
			TrlDesk_Compact_VoterMerge panel = new TrlDesk_Compact_VoterMerge(context,formContainer);
			panel.MergeAll = true;
			panel.LaunchAsModalDialog();
			panel.FreeResources();
			return;
		}

		/// <summary>
		/// Opens the NCOA dialog on the current sqlvoter, without an empty-list check.
		/// </summary>
		public void OnClickNCOA(Object sender, EventArgs eventargs)
		{
			TrlDesk_Compact_VoterNCOA panel = new TrlDesk_Compact_VoterNCOA(context,this);
			panel.sqlvoter = sqlvoter;
			panel.LaunchAsModalDialog();
			panel.FreeResources();
		}

		/// <summary>
		/// Gets note details from a dialog, then inserts one log row per included voter, linked to
		/// that voter, and reports how many were added.
		/// </summary>
		public void OnClickNote(Object sender,EventArgs evArgs)
		{
			int intRowCount = 0;
			ExtCore_SqlConn sqlconn = null;
			if(sqlvoter.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyVoterListError(context);
				return;
			}
			TrlDesk_Compact_VoterNote panel = new TrlDesk_Compact_VoterNote(context,this);
			panel.LaunchAsModalDialog();
			try
			{
				// A cancel returns through the outer finally, which frees the dialog, and no
				// result message is shown.
				if(panel.DialogResult == DialogResult.Cancel) return;
				sqlvoter.EnsureDataPresentOpen();
				sqlvoter.EnsureSelected(sqlvoter.Notes);
				sqlvoter.EnsureDataPresentClose();
				if(sqlvoter.EnsureDataPresentCancelled) return;
				// One log table object is reused for every insert. SqlInitialize resets it at the
				// top of each pass, so values from the previous row do not carry over.
				TrlCore_SqlTable_Log sqlnote = new TrlCore_SqlTable_Log(context,true);
				ProgressOpen(sqlvoter.ViewRowCount);
				try
				{
					sqlnote.BeginAuditTran(100,ref sqlconn,0,0,"Mass update log notes for " + context.global.VoterTitlePlural);
					for(int intRowID = 0; intRowID < sqlvoter.ViewRowCount; intRowID++)
					{
						sqlvoter.GetDataThruView(intRowID);
						if(ProgressCancel) break;
						if(!sqlvoter.RowIncluded) continue;
						sqlnote.SqlInitialize();
						sqlnote.DateTimeCreated.Data = panel.ctlNoteDate.Value;
						// OwnerType comes from the voter table's class id and OwnerId from its
						// ContactId. Together they tie each note to one voter record.
						sqlnote.OwnerType.Data = sqlvoter.GetClassId();
						sqlnote.OwnerId.Data = sqlvoter.ContactId.Data;
						sqlnote.LogTypeId.Data = panel.ctlType.GetId();
						sqlnote.CreateId.Data = context.global.LogonUserIdFromVoterTable;
						// Note text is truncated to fit the column, and the hours amount goes into
						// UserDecimal001.
						sqlnote.Content.Assign_Truncate(panel.ctlNote.Text);
						sqlnote.UserDecimal001.Data = panel.ctlAmountHours.Data;
						sqlnote.SqlInsert(sqlconn);
						// intRowCount counts successful inserts only. After a progress cancel it
						// covers the rows committed before the break.
						intRowCount++;
						sqlnote.CheckpointIfLimitReached(ref sqlconn);
						ProgressStep();
					}
					sqlnote.CommitAuditTran(ref sqlconn);
				}
				finally
				{
					ProgressClose();
				}
			}
			finally
			{
				panel.FreeResources();
			}
			// For example, with 3 inserts and a plural title of "Voters", the message reads "Note
			// added to 3 voters."
			ExtCore_Util.DisplayResult(context,this,"Note added to " + intRowCount.ToString() + " " + context.global.VoterTitlePlural.ToLower() + ".");
		}

		public void OnClickOpenBatchHeader(Object sender,EventArgs evArgs)
		{
			// Opens a batch card with RecordID set to 0 as an MDI form, with this panel as its
			// owner.
			TrlDesk_Card_VoterBatch card = new TrlDesk_Card_VoterBatch(context,this);
			card.RecordID = 0;
			card.LaunchAsMDIForm((ExtDesk_WindowTreeNode)null);
		}

		/// <summary>
		/// Takes a row and an id rather than event arguments. Only intId is used, to open the
		/// organization card, and CallDialogDepending decides how it is shown.
		/// </summary>
		public void OnClickOpenOrg(int intRow,int intId)
		{	
			ExtDesk_Form panel = new TrlDesk_Int_Card_Organization(context,intId,formContainer);
			CallDialogDepending(panel);
		}
        /// <summary>
        /// async void: the handler returns to the UI at the first await, and CreateIQSession
        /// finishes afterwards.
        /// </summary>
        public async void OnClickOpenTrailBlazerIQ(object sender, EventArgs eventargs)
        {
            await TrlDesk_IqSupport.CreateIQSession(context, this,null, null);
        }

        public void OnClickPrintVoterBarcode(Object sender, EventArgs evArgs)
		{
			// Loads the phone, email, occupation and employer columns before printing. A cancel
			// skips the print.
			sqlvoter.EnsureDataPresentOpen();
			sqlvoter.EnsureSelected(sqlvoter.PhoneHome);
			sqlvoter.EnsureSelected(sqlvoter.EmailAddress);
			sqlvoter.EnsureSelected(sqlvoter.Occupation);
			sqlvoter.EnsureSelected(sqlvoter.Employer);
			sqlvoter.EnsureDataPresentClose();
			if(sqlvoter.EnsureDataPresentCancelled) return;
			// This panel is passed as the sender, so the print document works from this list.
			TrlDesk_PrintDoc_Barcode_Voter.Launch(this,new EventArgs());
		}

		public void OnClickProcessBouncedEmails(Object sender, EventArgs evArgs)
		{
			TrlDesk_Util_ProcessBouncedEmail panel = new TrlDesk_Util_ProcessBouncedEmail(context);
			// Runs the bounced-email processor's default Run path.
			panel.Run();
		}

		public void OnClickProcessBouncedEmails_CSV(Object sender, EventArgs evArgs)
		{
			TrlDesk_Util_ProcessBouncedEmail panel = new TrlDesk_Util_ProcessBouncedEmail(context);
			// Same processor, using its CSV path instead of Run.
			panel.Process_CSV();
		}

		/// <summary>
		/// Needs a non-empty view and passes sqlvoter to the do-not-mail dialog.
		/// </summary>
		public void OnClickProcessDoNotMailEmailList(Object sender, EventArgs evArgs)
		{
			if(sqlvoter.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyVoterListError(context);
				return;
			}
			TrlDesk_Compact_DoNotMail panel = new TrlDesk_Compact_DoNotMail(context,this);
			panel.sqlvoter = sqlvoter;
			panel.LaunchAsModalDialog();
			panel.FreeResources();
		}

		public void OnClickRefresh(Object sender,EventArgs evArgs)
		{
			// Delegates to the voter search object's Refresh.
			_SearchVoter.Refresh();
		}

		public void OnClickRefresh_FindPrecinctData(Object sender,EventArgs evArgs)
		{
			ExtDesk_Util.DisplayError(this,"This function has not yet been updated for address normalization.  Nor has it been updated for attributes.");
			return;
		}
		public void OnClickRefresh_FindPrecinctData2(Object sender,EventArgs evArgs)
		{
			ExtDesk_Util.DisplayError(this,"This function has not yet been updated for address normalization.  Nor has it been updated for attributes.");
			return;
		}

		/// <summary>
		/// Needs a non-empty view and hands sqlvoter to the ad hoc import refresh dialog, freeing
		/// it once closed.
		/// </summary>
		public void OnClickRefreshFromAdHocImport(Object sender,EventArgs evArgs)
		{
			if(sqlvoter.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyVoterListError(context);
				return;
			}
			TrlDesk_Compact_RefreshFromAdHocImport panel = new TrlDesk_Compact_RefreshFromAdHocImport(context,this);
			panel.sqlvoter = sqlvoter;
			panel.LaunchAsModalDialog();
			panel.FreeResources();
		}

		/// <summary>
		/// Same pattern for the FEC F1 refresh dialog.
		/// </summary>
		public void OnClickRefreshFromFecF1s(Object sender, EventArgs evArgs)
		{
			if(sqlvoter.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyVoterListError(context);
				return;
			}
			TrlDesk_Compact_FECRefreshFromF1 panel = new TrlDesk_Compact_FECRefreshFromF1(context,this);
			panel.sqlvoter = sqlvoter;
			panel.LaunchAsModalDialog();
			panel.FreeResources();
		}

		/// <summary>
		/// Same pattern for the registered-status refresh dialog.
		/// </summary>
		public void OnClickRefreshRegistered(Object sender,EventArgs evArgs)
		{
			if(sqlvoter.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyVoterListError(context);
				return;
			}
			TrlDesk_Compact_RefreshRegistered panel = new TrlDesk_Compact_RefreshRegistered(context,this);
			panel.sqlvoter = sqlvoter;
			panel.LaunchAsModalDialog();
			panel.FreeResources();
		}
	}
}
