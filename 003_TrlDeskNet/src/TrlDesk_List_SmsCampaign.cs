/*
 * Lists SMS text campaigns in a panel whose grid is left empty when it opens, and whose New action
 * opens a modal card for creating a campaign. The constructor builds the campaign table with its
 * search joins, and the joined status, committee and favorite-search fields feed the grid.
 * SetSqlSelect and SetHeading must agree on those fields, including a committee column that both
 * add only for a master user in multi-committee mode. Clicking a scheduled date/time cell opens a
 * reschedule dialog that receives this panel's campaign table. Three internal edit-menu commands,
 * added only for one developer account, each reset one SMS queue counter on the logon committee
 * inside an audited transaction, after two confirmations.
 */
using System;

using ExtCore;
using ExtDeskNet;

using TrlCore;

namespace TrlDeskNet
    {
    public class TrlDesk_List_SmsCampaign : TrlDesk_Panel_List
        {
        /// <summary>
        /// Single campaign table instance, also installed as sqltable; OnClickReschedule passes
        /// this same object to the reschedule dialog.
        /// </summary>
        private TrlCore_SqlTable_SmsCampaign sqlsmscampaign { get; set; }


        public TrlDesk_List_SmsCampaign( TrlCore_Context context ) : base(context)
            {

            // The grid is not filled when the panel opens.
            LoadDataGridAtStartup = false;
            ShowNewButton = true;
            EnableMenuEditInternal = true;            
            ShowIncludeColumn = true;
            AllowExport = context.global.AllowExport;
            // Grid editing is turned on only for developer users; for anyone else AllowEdit is not
            // set here.
            if ( context.global.Developer == true )
                AllowEdit = true ;
            ShowSummary_All = true;

            sqlsmscampaign = new TrlCore_SqlTable_SmsCampaign( context );
            // The joins are made before SetSqlSelect and SetHeading reference the status,
            // committee and favorite-search fields.
            sqlsmscampaign.JoinSearchTables();
            sqltable = sqlsmscampaign;
            TreeNodeImage = ExtDesk_Icon.sent_mail16;
            LaunchTitle = "Text Campaign List";
            LaunchProgressMessage = "Preparing text campaign list...";
            }



        public override void ActionOpenNew()
            {
            // The card is given this panel as an argument. FreeResources runs once the modal
            // dialog returns, whatever the user chose in it.
            TrlDesk_Card_SmsCampaign card = new TrlDesk_Card_SmsCampaign(context,this);
            card.LaunchAsModalDialog();
            card.FreeResources();
            }

        public static void Launch( object sender, EventArgs eventargs )
            {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_List_SmsCampaign w = new TrlDesk_List_SmsCampaign( context );
            w.formCreator = (ExtDeskNet.ExtDesk_Form)sender;
            w.LaunchAsMDIForm( true, null );
            }

        public void OnClickReschedule( int intCampaignId )
            {
          // intCampaignId comes from the clicked row's SmsCampaignId cell, as wired in SetHeading.
          // The table's current data must already hold that same campaign; for example, clicking
          // campaign 12's scheduled time while the table holds campaign 9 throws
          // ExtCore_Exception, and no dialog opens.
          if ( sqlsmscampaign.SmsCampaignId.Data != intCampaignId ) throw new ExtCore_Exception();
            TrlDesk_Compact_SmsReschedule w = new TrlDesk_Compact_SmsReschedule( context, this );
            // The dialog receives this panel's campaign table, whose campaign id was just checked
            // against the clicked row.
            w.sqlsmscampaign = sqlsmscampaign;
            w.LaunchAsModalDialog();
            w.FreeResources();
            }


       public void OnClickResetPending(Object sender, EventArgs evArgs)
            {
            // reset pending queue counter on committee id to 0

            if ( ExtDesk_MessageBox.VerifyIntent(this,"The SmsPending value in the logon committee will be set to zero.  Do you wish to proceed?") != System.Windows.Forms.DialogResult.OK ) return;

            // After the first confirmation, a new committee table reads only CommitteeId and
            // SmsPending for the logon committee, so the current value can be shown in the second
            // prompt. For example, a stored value of 37 produces "It's current value is 37".
            // Cancelling either prompt returns before anything is written.
            TrlCore_SqlTable_Committee sqlcommittee = new TrlCore_SqlTable_Committee(context);
            sqlcommittee.SelectColumn(sqlcommittee.CommitteeId);
            sqlcommittee.SelectColumn(sqlcommittee.SmsPending);
            sqlcommittee.SqlRead( null, context.global.sqlcommitteeLogon.CommitteeId.Data );

            if (ExtDesk_MessageBox.VerifyIntent(this, "It's current value is " + 
                    sqlcommittee.SmsPending.Data.ToString() + ".  Are you sure you wish to proceed with setting this to zero?" ) != System.Windows.Forms.DialogResult.OK)
                return;


            // conn starts as null and is passed by ref through BeginAuditTran, SqlUpdate and
            // CommitAuditTran. This ties the zeroing update and its audit entry, tagged with the
            // committee's TableId, id and a description, to a single connection.
            ExtCore_SqlConn conn = null;
            sqlcommittee.BeginAuditTran(ref conn, sqlcommittee.TableId, sqlcommittee.CommitteeId.Data, "Reset SmsPending value to zero" );
            sqlcommittee.SmsPending.Data = 0;
            sqlcommittee.SqlUpdate(conn, sqlcommittee.CommitteeId.Data);
            sqlcommittee.CommitAuditTran(ref conn);

            ExtCore_Util.DisplayResult( context, this, "The SmsPending value in the logon committee has been set to zero." );
            }

        public void OnClickResetReserved(Object sender, EventArgs evArgs)
            {
            // reset reserved queue counter on committee id to 0

            if (ExtDesk_MessageBox.VerifyIntent(this, "The SmsReserved value in the logon committee will be set to zero.  Do you wish to proceed?") != System.Windows.Forms.DialogResult.OK) return;

            // Same sequence as OnClickResetPending (confirm, read the current value, confirm
            // again, then an audited update), applied to SmsReserved.
            TrlCore_SqlTable_Committee sqlcommittee = new TrlCore_SqlTable_Committee(context);
            sqlcommittee.SelectColumn(sqlcommittee.CommitteeId);
            sqlcommittee.SelectColumn(sqlcommittee.SmsReserved);
            sqlcommittee.SqlRead( null, context.global.sqlcommitteeLogon.CommitteeId.Data);

            if (ExtDesk_MessageBox.VerifyIntent(this, "It's current value is " +
                    sqlcommittee.SmsReserved.Data.ToString() + ".  Are you sure you wish to proceed with setting this to zero?") != System.Windows.Forms.DialogResult.OK)
                return;


            ExtCore_SqlConn conn = null;
            sqlcommittee.BeginAuditTran(ref conn, sqlcommittee.TableId, sqlcommittee.CommitteeId.Data, "Reset SmsReserved value to zero");
            sqlcommittee.SmsReserved.Data = 0;
            sqlcommittee.SqlUpdate(conn, sqlcommittee.CommitteeId.Data);
            sqlcommittee.CommitAuditTran(ref conn);

            ExtCore_Util.DisplayResult(context, this, "The SmsReserved value in the logon committee has been set to zero.");
        }

        public void OnClickResetUsed(Object sender, EventArgs evArgs)
            {
            // reset used queue counter on committee id to 0

            if (ExtDesk_MessageBox.VerifyIntent(this, "The SmsUsed value in the logon committee will be set to zero.  Do you wish to proceed?") != System.Windows.Forms.DialogResult.OK) return;

            // Same sequence as OnClickResetPending (confirm, read the current value, confirm
            // again, then an audited update), applied to SmsUsed.
            TrlCore_SqlTable_Committee sqlcommittee = new TrlCore_SqlTable_Committee(context);
            sqlcommittee.SelectColumn(sqlcommittee.CommitteeId);
            sqlcommittee.SelectColumn(sqlcommittee.SmsUsed);
            sqlcommittee.SqlRead( null, context.global.sqlcommitteeLogon.CommitteeId.Data);

            if (ExtDesk_MessageBox.VerifyIntent(this, "It's current value is " +
                    sqlcommittee.SmsUsed.Data.ToString() + ".  Are you sure you wish to proceed with setting this to zero?") != System.Windows.Forms.DialogResult.OK)
                return;

            ExtCore_SqlConn conn = null;
            sqlcommittee.BeginAuditTran(ref conn, sqlcommittee.TableId, sqlcommittee.CommitteeId.Data, "Reset SmsUsed value to zero");
            sqlcommittee.SmsUsed.Data = 0;
            sqlcommittee.SqlUpdate(conn, sqlcommittee.CommitteeId.Data);
            sqlcommittee.CommitAuditTran(ref conn);

            ExtCore_Util.DisplayResult(context, this, "The SmsUsed value in the logon committee has been set to zero.");
            }

        protected override void PrepareControls( ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout )
            {
            SetWindowTitle("Text Campaigns");
            }

        public override void PrepareMenu_Edit( ExtDeskNet.ExtDesk_ToolStripDropDownButton menuedit, ExtDeskNet.ExtDesk_ToolStripMenuItem menueditinternalsi )
            {
            // optional internal edit menu
            if ( context.global.Developer == true )
                if ( context.global.UserId == 5 )
                    {
                    // The three reset items are added only when Developer is set and UserId equals
                    // 5; for any other user this method adds nothing to the internal edit menu.
                    menueditinternalsi.Add( "[Internal] Reset pending value", new EventHandler( OnClickResetPending ) );
                    menueditinternalsi.Add("[Internal] Reset reserved value", new EventHandler(OnClickResetReserved));
                    menueditinternalsi.Add("[Internal] Reset used value", new EventHandler(OnClickResetUsed));
                    }
            }

        public override void PrepareMenu_File( ExtDeskNet.ExtDesk_ToolStripDropDownButton menufile, ExtDeskNet.ExtDesk_ToolStripMenuItem menufileinternalsi )
            {
            }


        public override void SetHeading()
            {            
            DeleteAllColumns();
            CreateIncludeColumn();

            ExtDeskNet.ExtDesk_DataGridViewLinkColumn ctlLink;

            // Column order here is display order. SmsCampaignId is shown here and also serves as
            // the key that the scheduled-date link reads from each row.
            CreateTextBoxColumn( sqlsmscampaign.SmsCampaignId, "Camp- aign ID", 40 );
            CreateTextBoxColumn_Date( sqlsmscampaign.DateCreated, "Created Date" );
            // The committee column appears only for a master user in multi-committee mode.
            // SetSqlSelect fetches CommitteeId and CommitteeName under the same two conditions, so
            // both places must change together.
            if ( context.global.MultiCommitteeMode == true )
                if ( context.global.MultiCommitteeMasterUser == true )
                    CreateTextBoxColumn( sqlsmscampaign.sqlcommittee.CommitteeName, "Committee", 200 );
            ctlLink = CreateLinkColumn( sqlsmscampaign.CampaignName, "Campaign Name", 240 );
            // The campaign name is created as a link column, but its cell is marked read-only.
            ctlLink.ReadOnly = true;
            FreezeColumn();

            CreateTextBoxColumn( sqlsmscampaign.sqlcampaignstatus.CampaignStatus, "Status", 80 );
            CreateCheckBoxColumn( sqlsmscampaign.TestRun, "Test", 40 );
            CreateCheckBoxColumn(sqlsmscampaign.ListBuilt, "List Pre- pared", 40);
            // ActivateSummary_Total is called right after each count column, so it is activated
            // for Recipients and for Sent.
            CreateTextBoxColumn_Format0( sqlsmscampaign.RecipientCount, "Recipients", 60 ); ActivateSummary_Total();
            CreateTextBoxColumn_Format0(sqlsmscampaign.SentCount, "Sent", 55); ActivateSummary_Total();
            CreateTextBoxColumn(sqlsmscampaign.sqlfavoritesearch.Name, "Search Favorite", 200);

            ctlLink = CreateLinkColumn_DateTime_HHMM( sqlsmscampaign.DateScheduled, "Date/Time Submission Scheduled" );
            // A click on a scheduled date/time calls OnClickReschedule with the integer from the
            // row's SmsCampaignId grid column, which OpenExisting_ColumnReference names.
            ctlLink.OpenExisting_Integer = OnClickReschedule;
            ctlLink.OpenExisting_ColumnReference = sqlsmscampaign.SmsCampaignId.GridColName;
            CreateTextBoxColumn_DateTime_HHMM( sqlsmscampaign.DateSubmissionStarted, "Date/Time Submission Started" );
            CreateTextBoxColumn_DateTime_HHMM( sqlsmscampaign.DateSubmissionCompleted, "Date/Time Submission Completed" );
            CreateTextBoxColumn(sqlsmscampaign.MessageBody, "Message Text (body portion)", 400);

            }

        public override void SetSqlSelect()
            {
            SelectClear();

            SelectColumn( sqlsmscampaign.Include );
            SelectColumn( sqlsmscampaign.DateCreated );
            SelectColumn( sqlsmscampaign.SmsCampaignId );
            // Same condition as the committee column in SetHeading; CommitteeId is fetched along
            // with the name, though only the name is displayed.
            if (context.global.MultiCommitteeMode == true)
                if (context.global.MultiCommitteeMasterUser == true)
                    { SelectColumn( sqlsmscampaign.CommitteeId ); SelectColumn( sqlsmscampaign.sqlcommittee.CommitteeName ); }
            SelectColumn( sqlsmscampaign.ListBuilt );
            SelectColumn( sqlsmscampaign.CampaignName );
            SelectColumn( sqlsmscampaign.RecipientCount );
            SelectColumn( sqlsmscampaign.SentCount );
            SelectColumn( sqlsmscampaign.DateScheduled );
            SelectColumn( sqlsmscampaign.DateSubmissionStarted );
            SelectColumn( sqlsmscampaign.DateSubmissionCompleted );
            // CampaignStatusId is fetched together with the joined CampaignStatus text; only the
            // text has a grid column.
            SelectColumn(sqlsmscampaign.CampaignStatusId);
            SelectColumn(sqlsmscampaign.TestRun);
            SelectColumn(sqlsmscampaign.MessageBody);
            SelectColumn(sqlsmscampaign.sqlcampaignstatus.CampaignStatus);
            SelectColumn( sqlsmscampaign.sqlfavoritesearch.Name );
            }

        public override void UpdateVirtualColumns()
            {
            // This panel adds no virtual columns of its own and leaves the refresh to the campaign
            // table.
            sqlsmscampaign.UpdateVirtualColumns();
            }
    }
}
