using System;
using System.Windows.Forms;

using TrlCore;

using ExtCore;
using ExtDeskNet;

using Do = ExtCore.ExtCore_Debug;  // Debug output

namespace TrlDeskNet
{
   /// <summary>
   /// Event participants list.
   /// </summary>

   public class TrlDesk_List_Event_EventParticipants : TrlDesk_Panel_List
   {
      /// <summary>
      /// This event table stands apart from the join below; the delete action reads its rows, not
      /// the grid's rows.
      /// </summary>
      TrlCore_SqlTable_Event sqlevent { get; set; }  // event table
      /// <summary>
      /// The grid's rows come from this event-person table, joined to the person and event tables.
      /// </summary>
      TrlCore_SqlTable_EventVoter sqlvoterevent { get; set; }  // event-person table
      TrlCore_SqlTable_Voter sqlvoter { get; set; }  // person table

      /// <summary>
      /// Builds the participant list on the event-person table, with an outer join to persons and a
      /// join to events.
      /// </summary>
      public TrlDesk_List_Event_EventParticipants ( TrlCore_Context context )
        : base ( context )
      {
         EnableMenuFile = true;
         ShowSummary_All = true;
         ShowIncludeColumn = true;

         // Loading waits until the user confirms the select-and-view panel, so cancelling there
         // never runs a query.
         LoadDataGridAtStartup = false;  // do not populate the data grid at startup. The user may cancel the select and view panel.

         AllowExport = context.global.AllowExport;

         // prepare to pass the table to look up to the parent class
         // in this derived class, there is always at sqltable value

         // special setup for this derived class

         sqlvoterevent = new TrlCore_SqlTable_EventVoter ( context );
         sqltable = sqlvoterevent;  // Sql table
         // The outer join keeps event-person rows even when no matching person row exists.
         sqlvoterevent.JoinOuter_Voter ();  // join to the table 
         // Search tables are joined on the person side so names can be searched instead of codes.
         sqlvoterevent.sqlvoter.JoinSearchTables ();   // used for searching the in-memory table (e.g., table/view can be searched name instead of code)
         sqlvoterevent.Join_Event ();  // join to the table

         // These switches control hyperlinks in Excel exports, not TrlCore_Link objects.
         sqlvoterevent.sqlvoter.LinksEnabled = true;  // enable Excel links to this object (Excel hyperlinks NOT TrlCore_Link objects)
         sqlvoterevent.sqlevent.LinksEnabled = true;  // enable Excel links to this object (Excel hyperlinks NOT TrlCore_Link objects)

         sqlevent = new TrlCore_SqlTable_Event ( context );
         sqlvoter = new TrlCore_SqlTable_Voter ( context );

         TreeNodeImage = ExtDesk_Icon.events16;

         // set the title to be shown when the list is launched
         LaunchTitle = "Event Participant List";

         // set the message to be shown, after delay, while waiting for the list to be displayed
         LaunchProgressMessage = "Preparing event participant list...";
      }

      public override void ActionClear ()
      {
         StandardClear ();
      }

      /// <summary>
      /// Adds a new record to the list and displays a card of parameters.
      /// </summary>

      public override void ActionOpenNew ()
      {
         ExtDesk_Panel_Card card = new TrlDesk_Card_Event ( context, this );
         // A RecordID of 0 makes the card create a new event, not a new participant.
         card.RecordID = 0;  // set to 0 to create a new record
         card.Prepare ();
         card.LaunchAsMDIForm ();  // launches the card
      }

      /// <summary>
      /// Launches this panel.
      /// </summary>
      /// <param name="sender">Who is requesting the launch.</param>
      /// <param name="eventargs">Button click event.</param>

      public static void Launch ( object sender, EventArgs eventargs )
      {
         // The sender must be an ExtDesk_Form that carries a TrlCore_Context; any other sender
         // fails one of these casts.
         TrlCore_Context context = ( TrlCore_Context ) sender.GetContext ();
         ExtDesk_Panel_List list = new TrlDesk_List_Event_EventParticipants ( context );
         list.formCreator = ( ExtDesk_Form ) sender;
         list.LaunchAsMDIForm ( true );
      }

      /// <summary>
      /// Initiates the delete operation.
      /// </summary>

      public void OnClickDelete ( object sender, EventArgs eventargs )
      {
         ExtCore_SqlConn conn = null;
         DialogResult choice;
         int count = 0;
         int i;
         TrlCore_SqlTable_EventProduct eventproduct = new TrlCore_SqlTable_EventProduct ( context );

         // Are there any data rows?

         if ( sqlevent.ViewRowCount == 0 )
         {
            TrlCore_Util.DisplayEmptyVoterListError ( context );
            return;
         }

         // Ask for confirmation.

         choice = ExtDesk_MessageBox.VerifyIntent ( this, "We will attempt to delete " + sqlevent.IncludedCount.ToString () + " events. Only those without participants will be deleted. Do you wish to proceed?" );
         if ( choice == DialogResult.Cancel )
            return;

         // EventId and AttendeeSummaryCount must be loaded before the loop; the user can cancel
         // that load.
         sqlevent.EnsureDataPresentOpen ();
         sqlevent.EnsureSelected ( sqlevent.EventId );
         sqlevent.EnsureSelected ( sqlevent.AttendeeSummaryCount );
         sqlevent.EnsureDataPresentClose ();
         if ( sqlevent.EnsureDataPresentCancelled )
            return;

         // Start atomic transaction.

         sqlevent.BeginAuditTran ( 10, ref conn, 0, 0, "Delete Event" );

         try
         {
            // Runs from the last row to the first because DeleteCurrentDataRow removes a row from
            // the view; going forward would shift later rows onto indices already passed.
            for ( i = sqlevent.ViewRowCount - 1; i >= 0; i-- )
            {
               sqlevent.GetDataThruView ( i );
               ExtCore_Application.DoEvents ( context );
               if ( !sqlevent.RowIncluded )
                  continue;

               if ( sqlevent.AttendeeSummaryCount.Data > 0 )   // cannot delete event with attendees in summary
                  continue;

               // Writes each event that passed the checks to the console before it is deleted.
               ExtCore_Console.WriteLine ( context, Do.GetSourceLoc () + " eventid " + sqlevent.EventId.Data + " attending count " + sqlevent.AttendeeSummaryCount.Data );

               // Event-product rows go first so that no product rows are left pointing at a
               // deleted event.
               eventproduct.AltWhere ( eventproduct.EventId, "=", sqlevent.EventId.Data );
               eventproduct.SqlDelete ( conn );

               sqlevent.AltWhere ( sqlevent.EventId, "=", sqlevent.EventId.Data );
               sqlevent.SqlDelete ( conn );

               sqlevent.DeleteCurrentDataRow ();
               count++;
            }

            sqlevent.CommitAuditTran ( ref conn );
         }

         finally
         {
         }

         ExtDesk_Util.DisplayError ( this, ExtCore_Int32.GetFormatted(context, count) + " events deleted." );
      }

      protected override void PrepareControls ( ExtDesk_Panel panel, ExtDesk_Layout layout )
      {
         SetWindowTitle ( "Event Participants" );
      }

      public override void PrepareMenu_Edit ( ExtDesk_ToolStripDropDownButton menuedit,
         ExtDesk_ToolStripMenuItem menueditinternalsi )
      {
      }

      public override void PrepareMenu_File ( ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi )
      {
         menufile.Add ( "Delete", "Delete", ExtDesk_Icon.delete_x16, OnClickDelete );
      }

      /// <summary>
      /// Prepares the column headings for the data grid.
      /// </summary>

      public override void SetHeading ()
      {
         DeleteAllColumns ();
         CreateIncludeColumn ();
         // The heading uses the configured VoterTitle, so the label follows whatever term the
         // organization sets.
         CreateTextBoxColumn ( sqlvoterevent.VoterEventId, context.global.VoterTitle + " Event ID", 40 );
         CreateLinkColumn ( sqlvoterevent.sqlevent.EventId, "Event ID", 5 );
         CreateLinkColumn ( sqlvoterevent.sqlevent.EventName, "Event Name", 250 );
         CreateLinkColumn ( sqlvoterevent.sqlvoter.ContactId, context.global.VoterTitle + " ID", 0 );
         CreateLinkColumn ( sqlvoterevent.sqlvoter.LastName, "Last Name", 100 );
         CreateLinkColumn ( sqlvoterevent.sqlvoter.FirstName, "First Name", 100 );
         CreateTextBoxColumn ( sqlvoterevent.sqlevent.BeginTime, "Begin Time", 130 );

         // Freezes all columns created above it.
         FreezeColumn ();
      }

      /// <summary>
      /// Prepares the Sql select columns for the join view.
      /// </summary>

      public override void SetSqlSelect ()
      {
         SelectClear ();
         SelectColumn ( sqlvoterevent.Include );
         SelectColumn ( sqlvoterevent.sqlevent.City );
         SelectColumn ( sqlvoterevent.sqlevent.EventId );
         SelectColumn ( sqlvoterevent.VoterEventId );
         SelectColumn ( sqlvoterevent.sqlevent.EventName );
         SelectColumn ( sqlvoterevent.sqlvoter.ContactId );
         SelectColumn ( sqlvoterevent.sqlvoter.LastName );
         SelectColumn ( sqlvoterevent.sqlvoter.FirstName );
         SelectColumn ( sqlvoterevent.sqlevent.State );
         SelectColumn ( sqlvoterevent.sqlevent.TableSection );
         SelectColumn ( sqlvoterevent.sqlevent.PublishEventOnWebsite );
         SelectColumn ( sqlvoterevent.sqlevent.BeginTime );
         SelectColumn ( sqlvoterevent.sqlevent.EndTime );
         // This permission test keeps the contribution totals out of the query for users who may
         // not read contributions.
         if ( context.global.AllowRead_Contribution )
         {
            SelectColumn ( sqlvoterevent.sqlevent.AccountingEvent );
            SelectColumn ( sqlvoterevent.sqlevent.OpenPledgeTotal );
            SelectColumn ( sqlvoterevent.sqlevent.ContributionTotal );
         }
      }
   }
}
