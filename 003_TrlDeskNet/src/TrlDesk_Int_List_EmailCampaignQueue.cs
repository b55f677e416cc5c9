/*
 * Shows the email campaign queue as an editable list with an include checkbox column and summary
 * totals. The constructor builds a queue table and joins organization to it, then joins voter to
 * the organization. It hands the queue table to the base list as its sqltable. SetHeading binds
 * grid columns to these tables, SetSqlSelect selects the same columns plus the include flag, and
 * SetSqlOrder sets the sort string. Launch is the menu entry point that opens the panel as an MDI
 * child.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using TrlCore;


namespace TrlDeskNet
{
	public class TrlDesk_Int_List_EmailCampaignQueue : TrlDesk_Panel_List
	{
		/// <summary>
		/// Queue table the list reads from; the organization and voter tables below are reached by
		/// joins taken from this instance, so all three feed one query.
		/// </summary>
		TrlCore_SqlTable_EmailCampaignQueue				sqlemailcampaignqueue					{ get; set; }
		TrlCore_SqlTable_Organization					sqlorganization							{ get; set; }
		TrlCore_SqlTable_Voter							sqlvoter								{ get; set; }

		#region Constructor, Destructor, Init

		public TrlDesk_Int_List_EmailCampaignQueue(TrlCore_Context context, ExtDesk_Form objOwner) : base(context, objOwner)
		{
			// Do not load grid at startup since the user may immediate WhiteList a filter.
			this.LoadDataGridAtStartup = false;
			// The include checkbox column, summary display and editing are switched on for this
			// list.
			this.ShowIncludeColumn = true;
			this.ShowSummary_All = true;
			this.AllowEdit = true;

			// The queue table must exist before the joins because each join is taken from the
			// table before it: queue to organization, then organization to voter.
			sqlemailcampaignqueue = new TrlCore_SqlTable_EmailCampaignQueue(context);

			sqlorganization = sqlemailcampaignqueue.Join_Organization();
			sqlvoter = sqlorganization.Join_Voter();

			// The base list works through sqltable, so it receives the queue table together with
			// the joins made above.
			this.sqltable = (ExtCore_SqlTable)sqlemailcampaignqueue;

			this.TreeNodeImage = ExtDesk_Icon.pricelist16;
		} // Constructor

		
		public static void Launch(object sender, EventArgs eventargs)
		{
			// Sender must be an ExtDesk_Form, or the cast throws; the context comes from that
			// form.
			TrlCore_Context context = (TrlCore_Context)((ExtDesk_Form)sender).GetContext();

			// The launching form is passed to the constructor as owner here, not stored in
			// formCreator afterwards.
			TrlDesk_Int_List_EmailCampaignQueue panellist = new TrlDesk_Int_List_EmailCampaignQueue(context, (ExtDesk_Form)sender);
			panellist.LaunchAsMDIForm(true);
		} // Launch

		#endregion



		#region Controls - Abstract Methods Implementation

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			// Only the window title is set; no extra controls are added to the panel.
			this.Text = "Email Campaign Queue";
		} // Prepare Controls

		#endregion


		#region  List Interface Implementations 

		public override void SetHeading()
		{
			// Existing columns are removed first so a repeated SetHeading call rebuilds the grid
			// rather than appending to it.
			this.DeleteAllColumns();

			this.CreateIncludeColumn();
			// The ID is a link column, and Client shows FirstName from the joined voter table.
			this.CreateLinkColumn					(sqlemailcampaignqueue.EmailCampaignQueueId,								"Email Campaign Queue ID",				50);
			this.CreateTextBoxColumn				(sqlvoter.FirstName,														"Client",								120);
			this.CreateTextBoxColumn				(sqlemailcampaignqueue.CampaignId,											"Campaign ID",							40);
			this.CreateTextBoxColumn				(sqlemailcampaignqueue.CampaignName,										"Campaign Name",						180);
			// FreezeColumn follows Campaign Name, so moving this call changes where the frozen
			// split falls.
			this.FreezeColumn();
			this.CreateCheckBoxColumn				(sqlemailcampaignqueue.TestRun,												"Test",									40);
			this.CreateTextBoxColumn_DateTime_HHMM	(sqlemailcampaignqueue.DateQueued,											"Date/Time Queued");
			this.CreateTextBoxColumn_DateTime_HHMM	(sqlemailcampaignqueue.DateScheduled,										"Date/Time Scheduled");
			this.CreateTextBoxColumn_DateTime_HHMM	(sqlemailcampaignqueue.DateSubmissionStarted,								"Date/Time Submission Started");
			this.CreateTextBoxColumn_DateTime_HHMM	(sqlemailcampaignqueue.DateSubmissionCompleted,								"Date/Time Submission Completed");
			// Request and Status are stored as integers and shown as text through the queue
			// table's TranslateInteger_Request and TranslateInteger_Status.
			this.CreateTextBoxColumn_TranslateInteger(sqlemailcampaignqueue.Request,										"Pending Request",						70, sqlemailcampaignqueue.TranslateInteger_Request);
			this.CreateTextBoxColumn_TranslateInteger(sqlemailcampaignqueue.Status,										"Status",								70, sqlemailcampaignqueue.TranslateInteger_Status);
			this.CreateCheckBoxColumn				(sqlemailcampaignqueue.ListBuilt,											"List Built",							40);
			this.CreateTextBoxColumn				(sqlemailcampaignqueue.ListSource,										"List Source",							120);
			// Count columns call ActivateSummary_Total so they are totalled in the summary.
			this.CreateTextBoxColumn_Format0		(sqlemailcampaignqueue.Recipients,											"Messages Queued",						50).ActivateSummary_Total();
			this.CreateTextBoxColumn_Format0		(sqlemailcampaignqueue.MessagesSuppressed,									"Messages Suppressed",					50).ActivateSummary_Total();
			// Submitted and Opened are kept in variables because the Open Rate summary below is
			// built from these two columns.
			var													col_MessagesSubmitted				= this.CreateTextBoxColumn_Format0(sqlemailcampaignqueue.MessagesSubmitted,								"Messages Submitted",					50);	col_MessagesSubmitted.ActivateSummary_Total();
			this.CreateTextBoxColumn_Format0		(sqlemailcampaignqueue.MessagesLeftToSend,									"Left to Submit",						50).ActivateSummary_Total();
			var													col_MessagesOpened					= this.CreateTextBoxColumn_Format0(sqlemailcampaignqueue.MessagesOpened,									"Messages Opened",						50);	col_MessagesOpened.ActivateSummary_Total();
			// Open Rate is not totalled; its summary is derived from col_MessagesOpened against
			// col_MessagesSubmitted, so both must be created before this line.
			this.CreateTextBoxColumn_Format2		(sqlemailcampaignqueue.OpenRate,											"Open Rate",							50).ActivateSummary_Percent(col_MessagesOpened, col_MessagesSubmitted);
			this.CreateTextBoxColumn_Format0		(sqlemailcampaignqueue.MessagesBounced,										"Messages Bounced",						50).ActivateSummary_Total();
			this.CreateTextBoxColumn_Format0		(sqlemailcampaignqueue.UnsubscribesProcessed,								"Unsubscribes Processed",				50).ActivateSummary_Total();
			this.CreateTextBoxColumn_Format0		(sqlemailcampaignqueue.AbuseComplaintsReceived,								"Abuse Complaints Received",			50).ActivateSummary_Total();
			this.CreateTextBoxColumn_Format0		(sqlemailcampaignqueue.TrackedClicksProcessed,								"Tracked Clicks Processed",				50).ActivateSummary_Total();
			// The two per-hour rate columns have no summary.
			this.CreateTextBoxColumn_Format0		(sqlemailcampaignqueue.MessagesPerHourOriginal,								"Messages Per Hour (Original)",			60);
			this.CreateTextBoxColumn_Format0		(sqlemailcampaignqueue.MessagesPerHour,										"Messages Per Hour (Current)",			60);
		} // SetHeading

		
		public override void SetSqlOrder()
		{
			// The order is written directly as a string on the queue table rather than through
			// SetOrder.
			sqlemailcampaignqueue.strOrder = "CL046917";
		} // SetSqlOrder

		public override void SetSqlSelect()
		{
			// Every column bound in SetHeading is selected here, plus Include for the checkbox
			// column, so a column added to the heading needs a matching SelectColumn.
			this.SelectClear();
			this.SelectColumn(sqlemailcampaignqueue				.  Include);
			this.SelectColumn(sqlemailcampaignqueue				.  AbuseComplaintsReceived);
			this.SelectColumn(sqlemailcampaignqueue				.  CampaignId);
			this.SelectColumn(sqlemailcampaignqueue				.  CampaignName);
			this.SelectColumn(sqlemailcampaignqueue				.  TestRun);
			this.SelectColumn(sqlemailcampaignqueue				.  DateQueued);
			this.SelectColumn(sqlemailcampaignqueue				.  DateScheduled);
			this.SelectColumn(sqlemailcampaignqueue				.  DateSubmissionCompleted);
			this.SelectColumn(sqlemailcampaignqueue				.  DateSubmissionStarted);
			this.SelectColumn(sqlemailcampaignqueue				.  EmailCampaignQueueId);
			this.SelectColumn(sqlemailcampaignqueue				.  ListBuilt);
			this.SelectColumn(sqlemailcampaignqueue				.  ListSource);
			this.SelectColumn(sqlemailcampaignqueue				.  MessagesBounced);
			this.SelectColumn(sqlemailcampaignqueue				.  MessagesLeftToSend);
			this.SelectColumn(sqlemailcampaignqueue				.  MessagesOpened);
			this.SelectColumn(sqlemailcampaignqueue				.  MessagesPerHour);
			this.SelectColumn(sqlemailcampaignqueue				.  MessagesPerHourOriginal);
			this.SelectColumn(sqlemailcampaignqueue				.  MessagesSubmitted);
			this.SelectColumn(sqlemailcampaignqueue				.  MessagesSuppressed);
			this.SelectColumn(sqlemailcampaignqueue				.  OpenRate);
			this.SelectColumn(sqlemailcampaignqueue				.  Recipients);
			this.SelectColumn(sqlemailcampaignqueue				.  Request);
			this.SelectColumn(sqlemailcampaignqueue				.  Status);
			this.SelectColumn(sqlemailcampaignqueue				.  TrackedClicksProcessed);
			this.SelectColumn(sqlemailcampaignqueue				.  UnsubscribesProcessed);
			// Voter FirstName is only reachable because of the organization and voter joins made
			// in the constructor.
			this.SelectColumn(sqlvoter							.  FirstName);
		} // SqlSelect

		public override void UpdateVirtualColumns()
		{
			// Virtual column updates are left entirely to the queue table.
			sqlemailcampaignqueue.UpdateVirtualColumns();
		}

		#endregion
	}
}
