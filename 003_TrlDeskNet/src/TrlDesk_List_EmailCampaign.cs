/*
 * Shows a grid of email campaigns with send, open, click and bounce counts and launches the tools
 * that act on them. The constructor binds the grid to one campaign table object with its search
 * joins. The base list panel then calls SetSqlSelect, SetSqlOrder and SetHeading to load rows and
 * build columns. Menu handlers and the scheduled-date link column reuse that same table object,
 * whose current row they read or reposition. ActionOpenNew runs a chain of environment, address
 * and dialog checks before opening the mass email writer with the logon committee's SMTP settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TrlCore;
using ExtDeskNet;
using ExtCore;

namespace TrlDeskNet
{
	public class TrlDesk_List_EmailCampaign : TrlDesk_Panel_List
	{
		/// <summary>
		/// The grid is not filled on launch, and editing is switched on only for developer users.
		/// JoinSearchTables runs before the table is handed to the base class as sqltable, so the
		/// joined committee, status and favorite-search tables are ready for SetSqlSelect.
		/// </summary>
		public TrlDesk_List_EmailCampaign(TrlCore_Context context)
			: base(context)
		{
			this.LoadDataGridAtStartup = false;

			this.EnableMenuEditInternal = true;

			this.EnableMenuFile = true;
			this.ShowNewButton = false;

			this.ShowNewButton = true;
			this.ShowIncludeColumn = true;
			this.AllowExport = context.global.AllowExport;
			if (this.context.global.Developer)
				this.AllowEdit = true;
			this.ShowSummary_All = true;


			sqlemailcampaign = new TrlCore_SqlTable_EmailCampaign(context);
			this.sqlemailcampaign.JoinSearchTables();
			this.sqltable = this.sqlemailcampaign;
			this.TreeNodeImage = ExtDesk_Icon.sent_mail16;

			this.LaunchTitle = "Email Campaign List";
			this.LaunchProgressMessage = "Preparing email campaign list...";
		}

		#region Override Functions

		public override void ActionClear()
		{
			this.StandardClear();
		}
		/// <summary>
		/// The checks run in order and each one stops the action on failure: protected environment,
		/// then a failed WebView2 runtime (shown in a modal notice), then a blank address, city,
		/// state or zip on the logon committee.
		/// </summary>
		public override async void ActionOpenNew()
		{
			if (this.context.global.IsRunningInProtectedEnvironment)
			{
				ExtDesk_MessageBox.DisplayError_ProtectedServer();
				return;
			}
			if (this.context.global.WebView2FailedInitialization)
			{
				ExtDesk_Compact_WebView2RunTimeMessage panelCompact = new ExtDesk_Compact_WebView2RunTimeMessage(this.context, this);
				panelCompact.LaunchAsModalDialog();
				return;
			}
			if (context.global.sqlcommitteeLogon.Address1.Text.Trim() == string.Empty
			|| context.global.sqlcommitteeLogon.City.Text.Trim() == string.Empty
			|| context.global.sqlcommitteeLogon.State.Text.Trim() == string.Empty
			|| context.global.sqlcommitteeLogon.ZipCode.Text.Trim() == string.Empty)
			{
				ExtDesk_Util.DisplayError(this, "Your oganization's address is required before sending a mass email.");
				return;
			}
			// The logon committee is reloaded only after the address check, just before the
			// new-mail dialog opens.
			this.context.global.GetLogonCommittee();
			TrlDesk_Compact_Email_NewMailQuestion compactemailnewmailquestion = new TrlDesk_Compact_Email_NewMailQuestion(this.context, this);
			compactemailnewmailquestion.LaunchAsModalDialog();
			{
				// The finally block frees the question dialog on every path, including the early
				// return on Cancel.
				try
				{
					if (compactemailnewmailquestion.DialogResult == DialogResult.Cancel)
						return;

					TrlDesk_Card_Email_Writer_Mass cardemailwritermass;
					cardemailwritermass = new TrlDesk_Card_Email_Writer_Mass(this.context, this.formContainer);
					cardemailwritermass.EnableEditor = true;
					// PrepareAsync is awaited before LaunchBefore, which receives the campaign ID
					// that the question dialog picked or created.
					await cardemailwritermass.PrepareAsync();
					cardemailwritermass.LaunchBefore(compactemailnewmailquestion.sqlemailcampaign.EmailCampaignId.Data);
					cardemailwritermass.SetWindowTitle(null);
					// Every SMTP setting is copied field by field from the logon committee, so the
					// writer holds values read at this moment.
					cardemailwritermass.SmtpFromAddress = context.global.sqlcommitteeLogon.SmtpFromAddress.Text;
					cardemailwritermass.SmtpReplyAddress = context.global.sqlcommitteeLogon.SmtpReplyAddress.Text;
					cardemailwritermass.SmtpSenderName = context.global.sqlcommitteeLogon.SmtpSenderName.Text;
					cardemailwritermass.SmtpOrganizationName = context.global.sqlcommitteeLogon.SmtpOrganizationName.Text;
					cardemailwritermass.SmtpServer = context.global.sqlcommitteeLogon.SmtpServer.Text;
					cardemailwritermass.SmtpPort = context.global.sqlcommitteeLogon.SmtpPort.Data;
					cardemailwritermass.SmtpRequiresAuthenication = context.global.sqlcommitteeLogon.SmtpRequiresAuthentication.Data;
					cardemailwritermass.SmtpEnableSsl = context.global.sqlcommitteeLogon.SmtpEnableSsl.Data;
					cardemailwritermass.SmtpUserName = context.global.sqlcommitteeLogon.SmtpUserName.Text;
					cardemailwritermass.SmtpUserPassword = context.global.sqlcommitteeLogon.SmtpUserPassword.Text;
					await cardemailwritermass.GetEditorAsync();
					cardemailwritermass.LaunchAsMDIForm();
				}
				finally
				{
					compactemailnewmailquestion.FreeResources();
				}
			}

		}
		public override void ActionPrint()
		{
			this.StandardPrint();
		}
		public override void ActionRefresh()
		{
			this.StandardRefresh();
		}

		#endregion

		#region Launch

		public static void Launch(object sender, System.EventArgs eventargs)
		{
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();

			TrlDesk_List_EmailCampaign panel = new TrlDesk_List_EmailCampaign(context);

			panel.formCreator = (ExtDesk_Form)sender;
			panel.LaunchAsMDIForm(true);
		}

		#endregion

		#region Events

		/// <summary>
		/// ViewRowCount of zero shows the empty-list error instead of the dialog. After deletion
		/// the summary grid size and caption are recomputed because the row count may have changed.
		/// </summary>
		public void OnClickDelete(object sender, System.EventArgs eventargs)
		{
			if (this.sqlemailcampaign.ViewRowCount == 0)
			{
				ExtDesk_Util.DisplayEmptyListError(this);
				return;
			}
			TrlDesk_Compact_DeleteEmailCampaigns compactdelete = new TrlDesk_Compact_DeleteEmailCampaigns(this.context, this);
			compactdelete.sqlemailcampaign = this.sqlemailcampaign;
			compactdelete.LaunchAsModalDialog();
			compactdelete.FreeResources();
			DataGridUnit.PrepareSummaryGrid_Size();
			SetGridCaption();
		}
		/// <summary>
		/// The scheduled-date link column calls this with the campaign ID from that row. The
		/// table's current row must already hold that campaign, or an ExtCore_Exception is thrown
		/// before any dialog opens.
		/// </summary>
		public void OnClickReschedule(int intCampaignId)
		{
			if (sqlemailcampaign.EmailCampaignId.Data != intCampaignId)
				throw new ExtCore_Exception();
			TrlDesk_Compact_Email_Reschedule panel = new TrlDesk_Compact_Email_Reschedule(this.context, this);
			panel.sqlemailcampaign = this.sqlemailcampaign;
			panel.LaunchAsModalDialog();
			panel.FreeResources();
		}
		/// <summary>
		/// Column 1 of the current grid row is cast to int and used to reposition the table.
		/// SetHeading creates the include column first and the campaign ID second, so column 1 is
		/// expected to hold the ID.
		/// </summary>
		public void OnClickReset(object sender, System.EventArgs evArgs)
		{
			this.sqlemailcampaign.FindRow((int)DataGridUnit.GetCellValue(1, DataGridUnit.CurrentCell.RowIndex));
			TrlDesk_Compact_Email_ResetCampaign compactemailreset = new TrlDesk_Compact_Email_ResetCampaign(context, this);
			compactemailreset.sqlemailcampaign = this.sqlemailcampaign;
			compactemailreset.LaunchAsModalDialog();
			compactemailreset.FreeResources();
		}
		public void OnClickTestCKEditor(object sender, System.EventArgs evArgs)
		{
			TrlDesk_Compact_TestCKEditor panel = new TrlDesk_Compact_TestCKEditor(this.context, this);
			panel.LaunchAsModalDialog();
		}
		/// <summary>
		/// Each loaded row is copied into the column objects by GetData. A row whose QueuedCount
		/// reaches RecipientCount gets status 2, which the prompt calls Completed. A row with
		/// nothing queued gets status 0. Any other row is left unchanged. For example, 100 of 100
		/// gives 2, 0 of 50 gives 0, and 40 of 100 is unchanged. A row with 0 recipients and 0
		/// queued takes the first branch and becomes 2. Each update runs in its own audit
		/// transaction.
		/// </summary>
		public void OnClickUpdateStatus(object sender, System.EventArgs evArgs)
		{
			DialogResult dialogresult;
			dialogresult = ExtDesk_MessageBox.VerifyIntent(this, "Would you like to update ALL campaigns status's to (Completed) as neeeded?");
			if (dialogresult == DialogResult.Cancel)
				return;
			ExtCore_SqlConn conn = null;
			for (int x = 0; x < sqlemailcampaign.dtable.Rows.Count; x++)
			{
				sqlemailcampaign.GetData(x);
				if (sqlemailcampaign.QueuedCount.Data >= sqlemailcampaign.RecipientCount.Data)
				{
					sqlemailcampaign.BeginAuditTran(ref conn, 0, 0, ExtCore_Debug.GetSourceLoc("OnClickUpdateStatus", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_List\\TrlDesk_List_EmailCampaign.CS", 203));
					sqlemailcampaign.Status.Data = 2;
					sqlemailcampaign.Status.Modified = true;
					sqlemailcampaign.SqlUpdate(conn, sqlemailcampaign.EmailCampaignId.Data);
					sqlemailcampaign.CommitAuditTran(ref conn);
				}
				else if (sqlemailcampaign.QueuedCount.Data == 0)
				{
					sqlemailcampaign.BeginAuditTran(ref conn, 0, 0, ExtCore_Debug.GetSourceLoc("OnClickUpdateStatus", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_List\\TrlDesk_List_EmailCampaign.CS", 212));
					sqlemailcampaign.Status.Data = 0;
					sqlemailcampaign.Status.Modified = true;
					sqlemailcampaign.SqlUpdate(conn, sqlemailcampaign.EmailCampaignId.Data);
					sqlemailcampaign.CommitAuditTran(ref conn);
				}
			}
		}

		#endregion

		#region Set Functions

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			this.SetWindowTitle("Email Campaigns");
		}

		/// <summary>
		/// The three internal items are added only for developer users.
		/// </summary>
		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
			if (this.context.global.Developer)
			{
				menueditinternalsi.Add("[Internal] Test CKEditor", OnClickTestCKEditor);
				menueditinternalsi.Add("[Internal] Reset", OnClickReset);
				menueditinternalsi.Add("[Internal] Update Status...", OnClickUpdateStatus);
			}
		}
		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
			menufile.Add("Delete...", "Delete Email Campaigns", ExtDesk_Icon.deletelist16, OnClickDelete);
		}
		/// <summary>
		/// Column order matters: the include column comes first and the campaign ID second, and
		/// OnClickReset reads the ID by that position. FreezeColumn follows the campaign name
		/// column.
		/// </summary>
		public override void SetHeading()
		{
			this.DeleteAllColumns();
			this.CreateIncludeColumn();
			this.CreateTextBoxColumn(sqlemailcampaign.EmailCampaignId, "Camp- aign ID", 40);
			this.CreateTextBoxColumn_Date(sqlemailcampaign.DateCreated, "Created Date");
			string strCaption;
			// The caption depends on the application mode, but the committee column is added only
			// for a multi-committee master user. The same condition gates CommitteeName in
			// SetSqlSelect.
			if (this.context.global.MultiCommitteeMode)
			{
				if (this.context.global.ApplMode== (int)ExtCore_Enum_ApplMode.NonProfit)
					strCaption = "Organization";
				else
					strCaption = "Committee"; 
				if (this.context.global.MultiCommitteeMasterUser)
					CreateTextBoxColumn(sqlemailcampaign.sqlcommittee.CommitteeName, strCaption, 200);
			}
			ExtDesk_DataGridViewLinkColumn column1 = CreateLinkColumn(sqlemailcampaign.CampaignName, "Campaign Name", 315);
			column1.ReadOnly = true;
			FreezeColumn();
			Image[] img;
			// The six-image status column and the status text column appear only when server-side
			// email is enabled for the logon committee.
			if (this.context.global.sqlcommitteeLogon.SmtpUseServerSideEmail.Data)
			{
				img = new Image[] { ExtDesk_Icon.edit16,
					ExtDesk_Icon.mail_send_receive16a,
					ExtDesk_Icon.tick_16,
					ExtDesk_Icon.reminders16,
					ExtDesk_Icon.edit16,
					ExtDesk_Icon.exception16};
				this.CreateImageColumn(sqlemailcampaign.Status, "Status", 45, img);
				this.CreateTextBoxColumn(sqlemailcampaign.sqlcampaignstatus.CampaignStatus, "Status", 100);
			}

			this.CreateCheckBoxColumn(sqlemailcampaign.TestRun, "Test", 40);
			this.CreateCheckBoxColumn(sqlemailcampaign.ListBuilt, "List Built", 40);
			this.CreateTextBoxColumn(sqlemailcampaign.VirtualCampaignSource, "List Source", 160);
			this.CreateTextBoxColumn_Format0(sqlemailcampaign.DisplayRecipientCount, "Recipients", 60);
			// Each ActivateSummary_Total call follows the column it totals.
			this.ActivateSummary_Total();
			this.CreateTextBoxColumn_Format0(sqlemailcampaign.SuppressedCount, "Suppress- ed", 60);
			this.ActivateSummary_Total();
			var switch_1 = this.CreateTextBoxColumn_Format0(sqlemailcampaign.QueuedCount, "Sent", 55);
			this.ActivateSummary_Total();
			var switch_0 = this.CreateTextBoxColumn_Format0(sqlemailcampaign.OpenCount, "Opened", 55);
			this.ActivateSummary_Total();
			this.CreateTextBoxColumn_Format2(sqlemailcampaign.OpenRate, "Open Rate %", 55);
			// The open-rate summary is given the Opened and Sent columns, kept in switch_0 and
			// switch_1, rather than a plain total.
			this.ActivateSummary_Percent(switch_0, switch_1);
			this.CreateTextBoxColumn_Format0(sqlemailcampaign.ClickCount, "Tracked Clicks", 55);
			this.ActivateSummary_Total();
			this.CreateTextBoxColumn_Format0(sqlemailcampaign.BouncedCount, "Bounced", 55);
			this.ActivateSummary_Total();
			this.CreateTextBoxColumn_Format0(sqlemailcampaign.AbuseCount, "Abuse Complaints", 60);
			this.ActivateSummary_Total();

			this.CreateTextBoxColumn_Format0(sqlemailcampaign.ConfirmationsRequested, "Confirm- ations Requested", 60);
			this.ActivateSummary_Total();
			this.CreateTextBoxColumn_Format0(sqlemailcampaign.ConfirmationsReceived, "Confirm- ations Received", 60);
			this.ActivateSummary_Total();
			ExtDesk_DataGridViewLinkColumn switch5;
			switch5 = this.CreateLinkColumn_DateTime_HHMM(sqlemailcampaign.DateScheduled, "Date/Time Submission Scheduled");
			// A click on the scheduled date passes the row's EmailCampaignId value, named by its
			// grid column, to OnClickReschedule.
			switch5.OpenExisting_Integer = OnClickReschedule;
			switch5.OpenExisting_ColumnReference = sqlemailcampaign.EmailCampaignId.GridColName;
			this.CreateTextBoxColumn_DateTime_HHMM(sqlemailcampaign.DateSubmissionStarted, "Date/Time Submission Started");
			this.CreateTextBoxColumn_DateTime_HHMM(sqlemailcampaign.DateSubmissionCompleted, "Date/Time Submission Completed");
		}
		public override void SetSqlOrder()
		{
			// DateCreated is the main sort, and EmailCampaignId is passed as the second sort
			// column.
			sqlemailcampaign.SetDateSequenceOrder(sqlemailcampaign.DateCreated, sqlemailcampaign.EmailCampaignId);
		}
		/// <summary>
		/// The select list covers every column SetHeading shows. It also includes Subject,
		/// RecipientCount, RetryCount and source IDs that are not displayed. OnClickUpdateStatus
		/// depends on RecipientCount and QueuedCount being loaded here.
		/// </summary>
		public override void SetSqlSelect()
		{
			this.SelectClear();
			this.SelectColumn(this.sqlemailcampaign.Include);
			this.SelectColumn(this.sqlemailcampaign.DateCreated);
			this.SelectColumn(this.sqlemailcampaign.EmailCampaignId);
			if (context.global.MultiCommitteeMode)
			{
				if (this.context.global.MultiCommitteeMasterUser)
				{
					this.SelectColumn(this.sqlemailcampaign.CommitteeId);
					this.SelectColumn(this.sqlemailcampaign.sqlcommittee.CommitteeName);
				}
			}
			this.SelectColumn(this.sqlemailcampaign.Subject);
			this.SelectColumn(this.sqlemailcampaign.CampaignName);
			this.SelectColumn(this.sqlemailcampaign.DisplayRecipientCount);
			this.SelectColumn(this.sqlemailcampaign.SuppressedCount);
			this.SelectColumn(this.sqlemailcampaign.QueuedCount);
			this.SelectColumn(this.sqlemailcampaign.OpenCount);
			this.SelectColumn(this.sqlemailcampaign.BouncedCount);
			this.SelectColumn(this.sqlemailcampaign.AbuseCount);
			this.SelectColumn(this.sqlemailcampaign.OpenRate);
			this.SelectColumn(this.sqlemailcampaign.ClickCount);
			this.SelectColumn(this.sqlemailcampaign.ConfirmationsRequested);
			this.SelectColumn(this.sqlemailcampaign.ConfirmationsReceived);
			this.SelectColumn(this.sqlemailcampaign.DateScheduled);
			this.SelectColumn(this.sqlemailcampaign.DateSubmissionStarted);
			this.SelectColumn(this.sqlemailcampaign.DateSubmissionCompleted);
			this.SelectColumn(this.sqlemailcampaign.Status);
			this.SelectColumn(this.sqlemailcampaign.CampaignStatusId);
			this.SelectColumn(this.sqlemailcampaign.RecipientCount);
			this.SelectColumn(this.sqlemailcampaign.RetryCount);
			this.SelectColumn(this.sqlemailcampaign.TestRun);
			this.SelectColumn(this.sqlemailcampaign.ListBuilt);
			this.SelectColumn(this.sqlemailcampaign.CampaignSourceId);
			this.SelectColumn(this.sqlemailcampaign.VirtualCampaignSource);
			this.SelectColumn(this.sqlemailcampaign.sqlfavoritesearch.FavoriteSearchId);
			this.SelectColumn(this.sqlemailcampaign.sqlfavoritesearch.Name);
			this.SelectColumn(this.sqlemailcampaign.sqlcampaignstatus.CampaignStatusId);
			this.SelectColumn(this.sqlemailcampaign.sqlcampaignstatus.CampaignStatus);
		}
		public override void UpdateVirtualColumns()
		{
			this.sqlemailcampaign.UpdateVirtualColumns();
		}

		#endregion


		
		#region Private Data Elements

		/// <summary>
		/// This is the single table object shared by the grid, the dialogs and the status update.
		/// Its current row is the campaign the handlers act on.
		/// </summary>
		TrlCore_SqlTable_EmailCampaign sqlemailcampaign { get; set; }

		#endregion
	}
}
