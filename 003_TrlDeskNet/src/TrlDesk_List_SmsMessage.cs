/*
 * Lists individual text messages with their campaign, recipient voter and sending phone number,
 * all taken from tables joined by the message table's JoinSearchTables call. There is only a
 * context constructor; Launch sets formCreator afterwards and then opens the list as an MDI child.
 * Editing depends on the voter update permission and export on the export permission, both read
 * from the context globals. The grid is not loaded at startup and the New button is hidden.
 */
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_List_SmsMessage : TrlDesk_Panel_List
    {
        #region Columns
        TrlCore.TrlCore_SqlTable_PhoneNumber sqlphonenumber { get; set; }
        TrlCore.TrlCore_SqlTable_SmsCampaign sqlsmscampaign { get; set; }
        /// <summary>
        /// Unlike the other table fields, this one is public, so other code can reach the message
        /// table and its joins through this list.
        /// </summary>
        public TrlCore.TrlCore_SqlTable_SmsMessage sqlsmsmessage { get; set; }
        TrlCore.TrlCore_SqlTable_Voter sqlvoter { get; set; }
        #endregion "Columns"

        public TrlDesk_List_SmsMessage(TrlCore.TrlCore_Context context)
            : base(context)
        {
            base.LoadDataGridAtStartup = false;
            base.ShowNewButton = false;

            base.ShowIncludeColumn = true;
            base.AllowExport = context.@global.AllowExport;

            // Editing is tied to permission to update voters; without that permission AllowEdit is
            // not touched here.
            if (context.@global.AllowUpdate_Voter) base.AllowEdit = true;

            sqlsmsmessage = new TrlCore.TrlCore_SqlTable_SmsMessage(context);
            sqlsmsmessage.ShowProgressBarDuringLoad = true;
            // The campaign, voter and phone number tables are read out of the message table only
            // after this join call, so the assignments below depend on it coming first.
            sqlsmsmessage.JoinSearchTables();
            sqlsmscampaign = sqlsmsmessage.sqlsmscampaign;

            sqlvoter = sqlsmsmessage.sqlvoter;
            sqlphonenumber = sqlsmsmessage.sqlphonenumber;
            // Links are switched on for campaign and voter, matching the link columns SetHeading
            // creates for them.
            sqlsmscampaign.LinksEnabled = true;
            sqlvoter.LinksEnabled = true;

            base.sqltable = sqlsmsmessage;
            base.TreeNodeImage = ExtDeskNet.ExtDesk_Icon.sent_mail16;
            LaunchTitle = "Text Message List";
            LaunchProgressMessage = "Preparing text message list...";

        }


        public static void Launch(object sender, System.EventArgs eventargs)
        {
            TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context)((ExtDeskNet.ExtDesk_Form)sender).GetContext();
            ExtDeskNet.ExtDesk_Panel_List panel = new TrlDesk_List_SmsMessage(context);
            // formCreator is set after construction because this constructor takes no owner form.
            panel.formCreator = ((ExtDeskNet.ExtDesk_Form)sender);
            panel.LaunchAsMDIForm();
        }

        protected override void PrepareControls(ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout)
        {
            SetWindowTitle("Text Message List");
        }

        /// <summary>
        /// Both menu overrides are empty and skip the base, leaving no Edit or File items.
        /// </summary>
        public override void PrepareMenu_Edit(ExtDeskNet.ExtDesk_ToolStripDropDownButton menuedit, ExtDeskNet.ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }

        public override void PrepareMenu_File(ExtDeskNet.ExtDesk_ToolStripDropDownButton menufile, ExtDeskNet.ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }
        public override void SetHeading()
        {
            DeleteAllColumns();

            CreateIncludeColumn();
            CreateTextBoxColumn(sqlsmsmessage.SmsMessageId, "ID", 45);
            CreateLinkColumn(sqlsmsmessage.sqlsmscampaign.SmsCampaignId, "Campaign ID", 5);
            CreateLinkColumn(sqlsmsmessage.sqlsmscampaign.CampaignName, "Campaign Name", 120);
            CreateLinkColumn(sqlvoter.ContactId, context.@global.VoterTitle + " ID", 5);
            CreateLinkColumn(sqlsmsmessage.sqlvoter.LastName, "Last Name", 80);
            CreateLinkColumn(sqlsmsmessage.sqlvoter.FirstName, "First Name", 80);
            CreateLinkColumn(sqlsmsmessage.sqlvoter.MiddleName, "MI", 25);
            CreateTextBoxColumn(sqlsmsmessage.sqlphonenumber.PhoneNumber, "From Phone #", 125);
            // The From number comes from the joined phone number table, while the To number is a
            // field of the message itself.
            CreateTextBoxColumn(sqlsmsmessage.TargetPhoneNumber, "To Phone #", 125);

            CreateTextBoxColumn_DateTime(sqlsmsmessage.DateCreated, "Date Created");
            CreateTextBoxColumn_DateTime(sqlsmsmessage.DateSent, "Date Sent");



        }

        public override void SetSqlSelect()
        {
            SelectClear();
            SelectColumn(sqlsmsmessage.Include);
            SelectColumn(sqlsmsmessage.SmsMessageId);
            // VoterId is fetched even though the heading shows the joined voter's ContactId
            // instead.
            SelectColumn(sqlsmsmessage.VoterId);
            SelectColumn(sqlsmsmessage.TargetPhoneNumber);
            SelectColumn(sqlsmsmessage.DateCreated);
            SelectColumn(sqlsmsmessage.DateSent);
            SelectColumn(sqlsmsmessage.sqlsmscampaign.SmsCampaignId);
            SelectColumn(sqlsmsmessage.sqlsmscampaign.CampaignName);
            SelectColumn(sqlsmsmessage.sqlphonenumber.PhoneNumber);
            SelectColumn(sqlsmsmessage.sqlvoter.LastName);
            SelectColumn(sqlsmsmessage.sqlvoter.FirstName);
            SelectColumn(sqlsmsmessage.sqlvoter.MiddleName);
            SelectColumn(sqlsmsmessage.sqlvoter.ContactId);
        }
    }
}
