/*
 * Edits one email campaign queue row. Read loads the chosen columns by id. PrepareControls binds
 * them to two groups, process control and data correction, and the card's save writes them back.
 * Which controls stay editable depends on the loaded Status, so Read must run before
 * PrepareControls. The delete button is shown to one user id only, and deletion is refused for one
 * organisation. After a committed save, a changed Request is copied into the opener's queue table,
 * which must be assigned to sqlemailcampaignqueuecaller first.
 */
using System.Collections.Generic;


using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Int_Card_EmailCampaignQueue : TrlDesk_Panel_Card
    {
        public ExtDesk_CheckBox ctlSupressAddressesWithoutPriorOpens;
        public ExtDesk_ComboBox ctlRequest;
        public ExtDesk_ComboBox ctlStatus;
        public ExtDesk_IntegerBox ctlMessagesPerHour;
        public ExtDesk_IntegerBox ctlMessagesPerHourOriginal;
        public ExtDesk_IntegerBox ctlMessagesSent;

        TrlCore_SqlTable_EmailCampaignQueue sqlemailcampaignqueue;

        /// <summary>
        /// Queue table belonging to whoever opened this card. Update_AfterTransactionCommitted
        /// reads and writes it, so it must be set before the card is saved.
        /// </summary>
        public TrlCore_SqlTable_EmailCampaignQueue sqlemailcampaignqueuecaller;

        public TrlCore_Context context
        {
            get
            {
                return base.context;
            }
        }

        public TrlDesk_Int_Card_EmailCampaignQueue(TrlCore.TrlCore_Context context, object objOwner)
            : base(context, objOwner)
        {
            sqlemailcampaignqueue = new TrlCore_SqlTable_EmailCampaignQueue(context);

            base.WindowId = 52134;
            base.WindowPreferenceVersion = 1;

            base.Text = "Email Campaign Queue Record";

            // Saving from this card goes through Save And Close only, since the plain Save button
            // stays hidden.
            base.ShowSaveButton = false;
            base.ShowCancelButton = true;

            base.ShowDeleteButton = false;

            // The delete button appears only when the logged-in user's id is 5.
            if (context.global.UserId == 5)
                base.ShowDeleteButton = true;

            base.ShowPrintButton = false;
            base.ShowSaveAndCloseButton = true;

            base.sqltable = sqlemailcampaignqueue;
        }

        /// <summary>
        /// Checks the loaded row's OrgId first. For 24971 it shows an error and returns, leaving
        /// the row in place. Any other OrgId falls through to the base card's standard delete.
        /// </summary>
        public override void ActionDelete()
        {
            switch (sqlemailcampaignqueue.OrgId.Data)
            {
                case 24971:
                    ExtDesk_Util.DisplayError("Deletion of email records for this client are not allowed.");
                    return;

                default:
                    break;
            }

            base.StandardDelete();
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            layout.OpenColumn(180);

            layout.OpenGroup("Process Control");

            // The original rate is shown read-only beside the editable rate below it, so the two
            // can be compared.
            ctlMessagesPerHourOriginal = layout.CreateIntegerBox("Messages Per Hour (Original)", 80, sqlemailcampaignqueue.MessagesPerHourOriginal);
            ctlMessagesPerHourOriginal.ReadOnly = true;

            ctlMessagesPerHour = layout.CreateIntegerBox("Messages Per Hour", 80, sqlemailcampaignqueue.MessagesPerHour);

            ctlSupressAddressesWithoutPriorOpens = layout.CreateCheckBox("Suppress addresses with no prior opens", 260, sqlemailcampaignqueue.SuppressAddressesWithNoPriorOpens);

            ctlRequest = layout.CreateComboBox("Requested Operation", 80, 255, sqlemailcampaignqueue.Request);

            layout.CloseGroup();

            layout.NewLine();

            layout.OpenGroup("Correct Data/Status");
            ctlStatus = layout.CreateComboBox("Status", 80, 255, sqlemailcampaignqueue.Status);
            ctlMessagesSent = layout.CreateIntegerBox("Messages Submitted", 80, sqlemailcampaignqueue.MessagesSubmitted);
            layout.CloseGroup();

            layout.CloseColumn();

            ctlRequest.Add("<none>", 0);
            ctlRequest.Add("Pause", 48137);
            ctlRequest.Add("Resume", 48138);
            ctlRequest.Add("Cancel", 48139);


            // Status labels and their codes. Cancelled (48143) and Completed (48142) are tested
            // just below to decide what can still be edited.
            ctlStatus.Add("Running", 48140);
            ctlStatus.Add("Paused", 48141);
            ctlStatus.Add("Cancelled", 48143);
            ctlStatus.Add("Completed", 48142);
            ctlStatus.Add("Scheduled", 48147);


            // For a Cancelled or Completed campaign, the rate, the suppression flag and the
            // request are locked, leaving only status and the submitted count to correct. In any
            // other state the submitted count is locked instead. Status itself is never locked.
            if (sqlemailcampaignqueue.Status.Data == 48143 || sqlemailcampaignqueue.Status.Data == 48142)
            {
                ctlMessagesPerHour.ReadOnly = true;

                ctlSupressAddressesWithoutPriorOpens.Enabled = false;

                ctlRequest.ReadOnly = true;
            }
            else
                ctlMessagesSent.ReadOnly = true;
        }

        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }

        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }

        /// <summary>
        /// Returns 0 on success, or for a new record when intId is 0, and returns 1 when no row has
        /// the id. The column list and data table are set up before the intId check, so a new
        /// record still has an empty table for the controls to bind to.
        /// </summary>
        public override int Read(int intId)
        {
            sqlemailcampaignqueue.SelectColumn(sqlemailcampaignqueue.EmailCampaignQueueId);
            sqlemailcampaignqueue.SelectColumn(sqlemailcampaignqueue.MessagesPerHour);
            sqlemailcampaignqueue.SelectColumn(sqlemailcampaignqueue.MessagesPerHourOriginal);
            sqlemailcampaignqueue.SelectColumn(sqlemailcampaignqueue.MessagesSubmitted);
            sqlemailcampaignqueue.SelectColumn(sqlemailcampaignqueue.OrgId);
            sqlemailcampaignqueue.SelectColumn(sqlemailcampaignqueue.Request);
            sqlemailcampaignqueue.SelectColumn(sqlemailcampaignqueue.SuppressAddressesWithNoPriorOpens);
            sqlemailcampaignqueue.SelectColumn(sqlemailcampaignqueue.Status);

            sqlemailcampaignqueue.CreateDataTable();

            if (intId == 0) { /* Default parameters */ return 0; }

            SqlGroupOpen();

            ExtCore_SqlParm sqlparm = SqlGroupAddParm_Integer(intId);

            SqlGroupRead(sqlemailcampaignqueue, sqlemailcampaignqueue.SelectID_New(sqlparm));

            SqlGroupClose();

            // RecordID is taken from the key column of the row just read.
            sqlemailcampaignqueue.RecordID = sqlemailcampaignqueue.EmailCampaignQueueId.Data;

            int s = 0;

            if (sqlemailcampaignqueue.dtable.Rows.Count == 0)
            {
                ExtDesk_Util.DisplayError("Email campaign queue record " + intId.ToString() + " not found.");
                s = 1;
            }

            return s;
        }

        /// <summary>
        /// Runs after the save commits. If Request changed, the new value is written into the
        /// caller's table and SetData is called on it, so the opener's copy matches. An unchanged
        /// Request leaves the caller's table untouched.
        /// </summary>
        public override void Update_AfterTransactionCommitted()
        {
            if (sqlemailcampaignqueuecaller.Request.Data != sqlemailcampaignqueue.Request.Data)
            {
                sqlemailcampaignqueuecaller.Request.Data = sqlemailcampaignqueue.Request.Data;
                sqlemailcampaignqueuecaller.SetData();
            }
        }
    }
}
