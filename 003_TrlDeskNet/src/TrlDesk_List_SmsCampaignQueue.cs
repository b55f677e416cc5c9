/*
 * Shows the SMS campaign queue as an editable list, joining each queue row to its organization and
 * to that organization's voter record so the grid can name a client. Both constructors build the
 * same three-table chain and hand the queue table to the base panel as sqltable. Launch opens the
 * list as an MDI child of the form that raised the event. SetHeading lays out the visible columns
 * and SetSqlSelect names the fields fetched; every field the heading displays is also selected,
 * along with Include. The grid is not filled at startup.
 */
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_List_SmsCampaignQueue : TrlDesk_Panel_List
    {
        #region Columns

        /// <summary>
        /// The queue table is the root of the query; the organization and voter tables below are
        /// the join results returned from it, so all three describe one combined row.
        /// </summary>
        TrlCore.TrlCore_SqlTable_SmsCampaignQueue sqlsmscampaignqueue { get; set; } 
        TrlCore.TrlCore_SqlTable_Organization sqlorganization { get; set; } 
        TrlCore.TrlCore_SqlTable_Voter sqlvoter { get; set; } 
        #endregion
        public TrlDesk_List_SmsCampaignQueue(TrlCore.TrlCore_Context context, ExtDeskNet.ExtDesk_Form objOwner)
            : base(context, objOwner)
        {
            base.LoadDataGridAtStartup = false;
            base.ShowIncludeColumn = true;
            base.ShowSummary_All = true;
            base.AllowEdit = true;
            sqlsmscampaignqueue = new TrlCore.TrlCore_SqlTable_SmsCampaignQueue(context);
            // The join order matters: sqlvoter is obtained from sqlorganization, so the
            // organization join has to be requested before the voter join.
            sqlorganization = sqlsmscampaignqueue.Join_Organization();
            sqlvoter = sqlorganization.Join_Voter();
            base.sqltable = sqlsmscampaignqueue;
            base.TreeNodeImage = ExtDeskNet.ExtDesk_Icon.pricelist16;

        }
        /// <summary>
        /// Repeats the setup of the owner-taking constructor; a change to one should be made to
        /// both so the two entry points build the same list.
        /// </summary>
        public TrlDesk_List_SmsCampaignQueue(TrlCore.TrlCore_Context context)
            : base(context)
        {
            base.LoadDataGridAtStartup = false;
            base.ShowIncludeColumn = true;
            base.ShowSummary_All = true;
            base.AllowEdit = true;
            sqlsmscampaignqueue = new TrlCore.TrlCore_SqlTable_SmsCampaignQueue(context);
            sqlorganization = sqlsmscampaignqueue.Join_Organization();
            sqlvoter = sqlorganization.Join_Voter();
            base.sqltable = sqlsmscampaignqueue;
            base.TreeNodeImage = ExtDeskNet.ExtDesk_Icon.pricelist16;

        }

        public static void Launch(object sender, System.EventArgs eventargs)
        {
            // The sender must be an ExtDesk_Form; any other sender makes this cast throw
            // InvalidCastException.
            ExtDeskNet.ExtDesk_Form objOwner = (ExtDeskNet.ExtDesk_Form)sender;
            TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context)objOwner.GetContext();

            ExtDeskNet.ExtDesk_Panel_List dskLaunch = new TrlDesk_List_SmsCampaignQueue(context, objOwner);
            dskLaunch.LaunchAsMDIForm();
        }

        protected override void PrepareControls(ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout)
        {
            // Only the window text is set; no extra controls are added to the panel or layout.
            Text = "SMS Campaign Queue";

        }
        /// <summary>
        /// Set heading of the list
        /// </summary>

        public override void SetHeading()
        {
            // Starts by clearing existing columns, so a repeated call lays out the grid anew
            // rather than appending to it.
            DeleteAllColumns();

            CreateIncludeColumn();
            CreateLinkColumn(sqlsmscampaignqueue.SmsCampaignQueueId, "SMS Campaign Queue ID", 50);
            // The client name comes from the voter joined through the organization, which is why
            // the constructors build that join chain.
            CreateTextBoxColumn(sqlvoter.FirstName, "Client", 120);

            CreateTextBoxColumn(sqlsmscampaignqueue.CampaignId, "Campaign ID", 40);

            CreateTextBoxColumn(sqlsmscampaignqueue.CampaignName, "Campaign Name", 180);

            // Placed after Campaign Name, dividing the identifying columns from the timing, status
            // and count columns that follow.
            FreezeColumn();

            CreateCheckBoxColumn(sqlsmscampaignqueue.TestRun, "Test", 40);
            CreateTextBoxColumn_DateTime_HHMM(sqlsmscampaignqueue.DateQueued, "Date/Time Queued");
            CreateTextBoxColumn_DateTime_HHMM(sqlsmscampaignqueue.DateScheduled, "Date/Time Scheduled");
            CreateTextBoxColumn_DateTime_HHMM(sqlsmscampaignqueue.DateSubmissionStarted, "Date/Time Submission Started");
            CreateTextBoxColumn_DateTime_HHMM(sqlsmscampaignqueue.DateSubmissionCompleted, "Date/Time Submission Completed");

            // Request and Status hold integers; the table's translate functions are passed so the
            // grid can show a text form instead of the raw number.
            CreateTextBoxColumn_TranslateInteger(sqlsmscampaignqueue.Request, "Pending Request", 70, sqlsmscampaignqueue.TranslateInteger_Request);
            CreateTextBoxColumn_TranslateInteger(sqlsmscampaignqueue.Status, "Status", 70, sqlsmscampaignqueue.TranslateInteger_Status);

            CreateTextBoxColumn_Format0(sqlsmscampaignqueue.Recipients, "Messages Queued", 50);
            // A total call follows each of the four message count columns; the two per-hour rate
            // columns at the end get none.
            ActivateSummary_Total();


            CreateTextBoxColumn_Format0(sqlsmscampaignqueue.MessagesSent, "Messages Sent", 50);
            ActivateSummary_Total();

            CreateTextBoxColumn_Format0(sqlsmscampaignqueue.MessagesLeftToSend, "Left to Send", 50);
            ActivateSummary_Total();

            CreateTextBoxColumn_Format0(sqlsmscampaignqueue.MessagesBounced, "Messages Bounced", 50);
            ActivateSummary_Total();

            CreateTextBoxColumn_Format0(sqlsmscampaignqueue.MessagesPerHourOriginal, "Messages Per Hour (Original)", 60);
            CreateTextBoxColumn_Format0(sqlsmscampaignqueue.MessagesPerHour, "Messages Per Hour (Current)", 60);
        }



        public override void SetSqlOrder()
        {
            // The order string is assigned to the queue table exactly as given.
            sqlsmscampaignqueue.strOrder = "CL050771";
        }
        ///<summary>
        ///Set SQL
        ///</summary>
        public override void SetSqlSelect()
        {
            // Fields are listed in a different order than the heading sets its columns, with
            // submission started and completed swapped and the ID further down.
            SelectClear();

            SelectColumn(sqlsmscampaignqueue.Include);
            SelectColumn(sqlsmscampaignqueue.CampaignId);
            SelectColumn(sqlsmscampaignqueue.CampaignName);
            SelectColumn(sqlsmscampaignqueue.TestRun);

            SelectColumn(sqlsmscampaignqueue.DateQueued);
            SelectColumn(sqlsmscampaignqueue.DateScheduled);
            SelectColumn(sqlsmscampaignqueue.DateSubmissionCompleted);
            SelectColumn(sqlsmscampaignqueue.DateSubmissionStarted);

            SelectColumn(sqlsmscampaignqueue.SmsCampaignQueueId);
            SelectColumn(sqlsmscampaignqueue.MessagesBounced);
            SelectColumn(sqlsmscampaignqueue.MessagesLeftToSend);
            SelectColumn(sqlsmscampaignqueue.MessagesPerHour);
            SelectColumn(sqlsmscampaignqueue.MessagesPerHourOriginal);
            SelectColumn(sqlsmscampaignqueue.MessagesSent);
            SelectColumn(sqlsmscampaignqueue.Recipients);
            SelectColumn(sqlsmscampaignqueue.Request);
            SelectColumn(sqlsmscampaignqueue.Status);
            SelectColumn(sqlvoter.FirstName);

        }

        /// <summary>
        /// Update the virtual columns.
        /// </summary>
        public override void UpdateVirtualColumns()
        {
            // Virtual column work is handed entirely to the queue table; nothing is computed here
            // for the joined organization or voter.
            sqlsmscampaignqueue.UpdateVirtualColumns();
        }

    }


}
