using System;
using System.Windows.Forms;

using TrlCore;

using ExtCore;
using ExtDeskNet;

using Do = ExtCore.ExtCore_Debug;  // Debug output

namespace TrlDeskNet
{
   /// <summary>
   /// Event list.
   /// </summary>

   public class TrlDesk_List_Event : TrlDesk_Panel_List
   {
      /// <summary>
      /// Owns the event table for this list and is also handed to the base class as sqltable, so
      /// both work on the same rows and view.
      /// </summary>
      TrlCore_SqlTable_Event sqlevent { get; set; }  // dbo.Event table Sql connection

      /// <summary>
      /// Wires the event table into the list and sets grid and menu options; contribution columns
      /// are added later in SetHeading and SetSqlSelect only when the user may read contributions.
      /// </summary>
      public TrlDesk_List_Event ( TrlCore_Context context )
        : base ( context )
      {
         EnableMenuFileInternal = true;
         EnableMenuEdit = true;
         ShowSummary_All = true;
         ShowIncludeColumn = true;

         if ( context.global.Developer )
            if ( context.global.UserId == 5 )
               ShowCloneButton = true;

         // Loading waits until the user confirms the select-and-view panel, so cancelling there
         // never runs a query.
         LoadDataGridAtStartup = false;  // do not populate the data grid at startup. The user may cancel the select and view panel.

         AllowExport = context.global.AllowExport;

         sqlevent = new TrlCore_SqlTable_Event ( context );   // instantiate the Sql connection

         // Joins the lookup tables so the in-memory view can be searched by name, not only by
         // code.
         sqlevent.JoinSearchTables ();   // used for searching the in-memory table (e.g., table/view can be searched name instead of code)

         // Must be set before the base class runs any query, because the base class reaches the
         // data only through sqltable.
         sqltable = sqlevent;  // prepare to pass the table to look up to the parent class. In the derived class, there is always at sqltable.

         TreeNodeImage = ExtDesk_Icon.events16;

         // set the title to be shown when the list is launched
         LaunchTitle = "Event List";

         // set the message to be shown, after delay, while waiting for the list to be displayed
         LaunchProgressMessage = "Preparing event list...";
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
         // A RecordID of 0 makes the card create a new event rather than load an existing one.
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
         ExtDesk_Panel_List list = new TrlDesk_List_Event ( context );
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
            // Stops here when the view has no rows, so no transaction is opened for an empty list.
            TrlCore_Util.DisplayEmptyVoterListError ( context );
            return;
         }

         // Ask for confirmation.

         choice = ExtDesk_MessageBox.VerifyIntent ( this, "We will attempt to delete " + sqlevent.IncludedCount.ToString () + " events. Only those without participants will be deleted. Do you wish to proceed?" );
         if ( choice == DialogResult.Cancel )
            return;

         // The loop reads EventId and AttendeeSummaryCount, so both columns must be loaded into
         // the view before it starts; the user can cancel that load.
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
               // Keeps the window responsive while a long list is processed.
               ExtCore_Application.DoEvents ( context );
               // Rows whose include box is cleared are left untouched.
               if ( !sqlevent.RowIncluded )
                  continue;

               if ( sqlevent.AttendeeSummaryCount.Data > 0 )   // cannot delete event with attendees in summary
                  continue;

               // Event-product rows go first so that no product rows are left pointing at an event
               // that no longer exists.
               eventproduct.AltWhere ( eventproduct.EventId, "=", sqlevent.EventId.Data );
               eventproduct.SqlDelete ( conn );

               sqlevent.AltWhere ( sqlevent.EventId, "=", sqlevent.EventId.Data );
               sqlevent.SqlDelete ( conn );

               // Removes the row from the in-memory view as well, so the grid matches the database
               // without a reload.
               sqlevent.DeleteCurrentDataRow ();
               count++;
            }

            // Reached only when every delete succeeded; the count shown after this includes only
            // the events actually deleted.
            sqlevent.CommitAuditTran ( ref conn );
         }

         finally
         {
         }

         ExtDesk_Util.DisplayError ( this, ExtCore_Int32.GetFormatted(context, count) + " events deleted." );
      }

      /// <summary>
      /// Initiates the set hide operation.
      /// </summary>

      public void OnClickSetHide ( object sender, EventArgs eventargs )
      {
         TrlDesk_Compact_SetEventHide picklist = new TrlDesk_Compact_SetEventHide ( context, this, sqlevent );
         picklist.LaunchAsModalDialog ();
         picklist.FreeResources ();
      }

      protected override void PrepareControls ( ExtDesk_Panel panel, ExtDesk_Layout layout )
      {
         SetWindowTitle ( "Events" );
      }

      public override void PrepareMenu_Edit ( ExtDesk_ToolStripDropDownButton menuedit,
         ExtDesk_ToolStripMenuItem menueditinternalsi )
      {
         menuedit.Add ( "Set/clear hide-event flag...", "Set or clear the hide-event flag.  When the flag is set for an event, the event will no longer show in event lists", ExtDesk_Icon.filter16, OnClickSetHide );
      }

      public override void PrepareMenu_File ( ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi )
      {
         if ( context.global.Developer )
            menufile.Add ( "[int] [Broken] Delete", "Delete", ExtDesk_Icon.delete_x16, OnClickDelete );
      }

      /// <summary>
      /// Prepares the column headings for the data grid.
      /// </summary>

      public override void SetHeading ()
      {
         DeleteAllColumns ();
         CreateIncludeColumn ();
         CreateLinkColumn ( sqlevent.EventId, "Event ID", 40 );
         CreateLinkColumn ( sqlevent.EventName, "Event Name", 250 );

         // Everything created so far, from the include column through Event Name, stays in place
         // during horizontal scrolling.
         FreezeColumn ();  // freeze everything from the left to here, which is at "event name".
         CreateTextBoxColumn_Date ( sqlevent.BeginTime, "Start Date" );
         CreateTextBoxColumn_Date ( sqlevent.EndTime, "End Date" );
         CreateTextBoxColumn ( sqlevent.City, "City", 75 );
         CreateTextBoxColumn ( sqlevent.State, "State", 35 );
         CreateCheckBoxColumn ( sqlevent.PublishEventOnWebsite, "Public", 45 );
         // Must use the same permission test as SetSqlSelect, so that columns shown here are
         // always selected there.
         if ( context.global.AllowRead_Contribution )
         {
            CreateCheckBoxColumn ( sqlevent.AccountingEvent, "Track Contrib- utions", 50 );
            CreateDecimalColumn ( sqlevent.FundraisingGoal, "Fundraising Goal", 80 );
            // Each ActivateSummary_Total call adds a total to the column created just before it.
            ActivateSummary_Total ();
            CreateDecimalColumn ( sqlevent.ContributionTotal, "Contributions", 80 );
            ActivateSummary_Total ();
            CreateDecimalColumn ( sqlevent.OpenPledgeTotal, "Open Pledges", 80 );
            ActivateSummary_Total ();
         }
         CreateTextBoxColumn_Format0 ( sqlevent.AttendeeSummaryCount, "Summary Count", 60 );
         ActivateSummary_Total ();
         CreateTextBoxColumn_DateTime_HHMM ( sqlevent.CloseRegistrationTime, "Close Registration Time" );
      }

      /// <summary>
      /// Prepares the Sql select columns for the join view.
      /// </summary>

      public override void SetSqlSelect ()
      {
         SelectClear ();
         // The Include column backs the include box that the delete loop checks through
         // RowIncluded.
         SelectColumn ( sqlevent.Include );
         SelectColumn ( sqlevent.City );
         // NationCode and TableSection are selected but not shown as grid columns.
         SelectColumn ( sqlevent.NationCode );
         SelectColumn ( sqlevent.EventId );
         SelectColumn ( sqlevent.EventName );
         SelectColumn ( sqlevent.State );
         SelectColumn ( sqlevent.TableSection );
         SelectColumn ( sqlevent.PublishEventOnWebsite );
         SelectColumn ( sqlevent.BeginTime );
         SelectColumn ( sqlevent.EndTime );
         if ( context.global.AllowRead_Contribution )
         {
            SelectColumn ( sqlevent.AccountingEvent );
            SelectColumn ( sqlevent.FundraisingGoal );
            SelectColumn ( sqlevent.OpenPledgeTotal );
            SelectColumn ( sqlevent.ContributionTotal );
         }
         SelectColumn ( sqlevent.AttendeeSummaryCount );
         SelectColumn ( sqlevent.CloseRegistrationTime );
      }
   }
}
