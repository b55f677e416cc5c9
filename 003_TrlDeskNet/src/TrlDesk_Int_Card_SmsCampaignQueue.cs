/*
 * Card for adjusting one SMS campaign queue record. It shows the original messages-per-hour rate
 * read-only, lets the current rate and a requested operation be edited, and reads only those
 * columns by Id. The opener supplies sqlsmscampaignqueuecaller, its own copy of the row, and after
 * an update commits, a changed Request is written back into that copy. Of the standard buttons set
 * here, only Save and Close and Cancel are shown, and the menu and toolstrip hooks add nothing.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Int_Card_SmsCampaignQueue : TrlDesk_Panel_Card
    {
        public TrlCore_Context context { get { return ((TrlCore_Context)base.context); } }

        TrlCore_SqlTable_SmsCampaignQueue sqlsmscampaignqueue;
        /// <summary>
        /// Must be set by whoever opens the card before an update commits, since
        /// Update_AfterTransactionCommitted uses it without a null check.
        /// </summary>
        public TrlCore_SqlTable_SmsCampaignQueue sqlsmscampaignqueuecaller;

        public ExtDesk_ComboBox ctlRequest;
        public ExtDesk_IntegerBox ctlMessagesPerHour;
        public ExtDesk_IntegerBox ctlMessagesPerHourOriginal;

        public TrlDesk_Int_Card_SmsCampaignQueue(TrlCore_Context context, Object objOwner) : base(context, objOwner)
        {
            sqlsmscampaignqueue = new TrlCore_SqlTable_SmsCampaignQueue(context);

            WindowId = (int)TrlCore_Enum_Int_CardWin.SmsCampaignQueue;
            WindowPreferenceVersion = 1;
            Text = "SMS Campaign Queue Record";

            ShowSaveButton = false;
            ShowCancelButton = true;
            ShowDeleteButton = false;
            ShowPrintButton = false;
            ShowSaveAndCloseButton = true;
            sqltable = sqlsmscampaignqueue;
        }


        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {

            layout.OpenColumn(180);


            ctlMessagesPerHourOriginal = layout.CreateIntegerBox("Messages Per Hour (Original)", 60,sqlsmscampaignqueue.MessagesPerHourOriginal);
            ctlMessagesPerHourOriginal.ReadOnly = true;
            ctlMessagesPerHour = layout.CreateIntegerBox("Messages Per Hour", 60, sqlsmscampaignqueue.MessagesPerHour);


            ctlRequest = layout.CreateComboBox("Requested Operation", 100, 255, sqlsmscampaignqueue.Request);

            layout.CloseColumn();


            ctlRequest.Add("<none>", 0);
            ctlRequest.Add("Pause", 48137);
            ctlRequest.Add("Resume", 48138);
            ctlRequest.Add("Cancel", 48139);
        }

        /// <summary>
        /// These empty overrides replace the base menu and toolstrip hooks for this card.
        /// </summary>
        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }

        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }


		public override void PrepareToolStrip_User(ExtDesk_ToolStrip toolstrip)
		{

		}



	
        /// <summary>
        /// Column setup runs for every Id; Id 0 returns 0 without reading, and a missing record
        /// shows an error and returns 1.
        /// </summary>
        public override int Read(int intId)
        {
        
            sqlsmscampaignqueue.SelectColumn(sqlsmscampaignqueue.SmsCampaignQueueId);
            sqlsmscampaignqueue.SelectColumn(sqlsmscampaignqueue.MessagesPerHour);
            sqlsmscampaignqueue.SelectColumn(sqlsmscampaignqueue.MessagesPerHourOriginal);
            sqlsmscampaignqueue.SelectColumn(sqlsmscampaignqueue.Request);

            sqlsmscampaignqueue.CreateDataTable();
            
            if (intId == 0)
                return 0;

            //Read records
            int rc;

            base.SqlGroupOpen();
            var sqlp1 = base.SqlGroupAddParm_Integer(intId);
            base.SqlGroupRead(sqlsmscampaignqueue, sqlsmscampaignqueue.SelectID_New(sqlp1));
            base.SqlGroupClose();

            sqlsmscampaignqueue.RecordID = sqlsmscampaignqueue.SmsCampaignQueueId.Data;

            rc = 0;
            if (sqlsmscampaignqueue.dtable.Rows.Count == 0)
            {
                ExtDesk_Util.DisplayError("SMS campaign queue record " + intId.ToString() + " not found.");
                rc = 1;
            }

            return rc;

        }



        public override void Update_AfterTransactionCommitted()
        {
            // Only Request is compared and copied, so a changed messages-per-hour value is not
            // passed back; SetData is then called on the caller's table.
            if (sqlsmscampaignqueuecaller.Request.Data != sqlsmscampaignqueue.Request.Data )
            { 
                sqlsmscampaignqueuecaller.Request.Data = sqlsmscampaignqueue.Request.Data;
                sqlsmscampaignqueuecaller.SetData();
            }
        }
    }
}
