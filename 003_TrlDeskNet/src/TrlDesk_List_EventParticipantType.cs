using System;
using System.Windows.Forms;

using TrlCore;

using ExtCore;
using ExtDeskNet;

using Do = ExtCore.ExtCore_Debug;  // Debug output

namespace TrlDeskNet
{
   /// <summary>
   /// Event participant type list.
   /// </summary>

   public class TrlDesk_List_EventParticipantType : TrlDesk_Panel_List
   {
      /// <summary>
      /// Owns the participant-type table for this list and is also handed to the base class as
      /// sqltable.
      /// </summary>
      TrlCore_SqlTable_EventParticipantType sqlparticipanttype { get; set; }  // dbo.EventParticipantType table Sql connection

      public TrlDesk_List_EventParticipantType ( TrlCore_Context context )
        : base ( context )
      {
         // Export follows the user's global setting.
         AllowExport = context.global.AllowExport;
         sqlparticipanttype = new TrlCore_SqlTable_EventParticipantType ( context );   // instantiate the Sql connection
         // Must be set before the base class runs any query, because the base class reaches the
         // data only through sqltable.
         sqltable = sqlparticipanttype;  // prepare to pass the table to look up to the parent class. In the derived class, there is always at sqltable.
         TreeNodeImage = ExtDesk_Icon.pricelist16;

         // set the title to be shown when the list is launched
         LaunchTitle = "Event Participant Type List";

         // set the message to be shown, after delay, while waiting for the list to be displayed
         LaunchProgressMessage = "Preparing event participant type list...";
      }

      /// <summary>
      /// Adds a new record to the list and displays a card of parameters.
      /// </summary>

      public override void ActionOpenNew ()
      {
         ExtDesk_Panel_Card card = new TrlDesk_Card_EventParticipantType ( context, this );
         // A RecordID of 0 makes the card create a new participant type.
         card.RecordID = 0;  // set to 0 to create a new record
         card.Prepare ();
         // The card is modal here, so FreeResources runs only after the user closes it.
         card.LaunchAsModalDialog ();  // launches the card
         card.FreeResources ();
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
         ExtDesk_Panel_List list = new TrlDesk_List_EventParticipantType ( context );
         list.formCreator = ( ExtDesk_Form ) sender;
         list.LaunchAsMDIForm ( true );
      }

      protected override void PrepareControls ( ExtDesk_Panel panel, ExtDesk_Layout layout )
      {
         SetWindowTitle ( "Participant Type List" );
      }

      /// <summary>
      /// This list adds no Edit menu items.
      /// </summary>
      public override void PrepareMenu_Edit ( ExtDesk_ToolStripDropDownButton menuedit,
         ExtDesk_ToolStripMenuItem menueditinternalsi )
      {
      }

      /// <summary>
      /// This list adds no File menu items.
      /// </summary>
      public override void PrepareMenu_File ( ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi )
      {
      }

      /// <summary>
      /// Prepares the column headings for the data grid.
      /// </summary>

      public override void SetHeading ()
      {
         DeleteAllColumns ();
         CreateIncludeColumn ();
         // Both the ID and the description columns are links that open the record.
         CreateLinkColumn ( sqlparticipanttype.ParticipantTypeId, "ID", 30 );
         CreateLinkColumn ( sqlparticipanttype.ParticipantTypeDescription, "Description", 200 );
         CreateCheckBoxColumn ( sqlparticipanttype.ParticipantTypeWebEnabled, "Web Enabled", 95 );
      }

      /// <summary>
      /// Prepares the Sql select columns for the join view.
      /// </summary>

      public override void SetSqlSelect ()
      {
         SelectClear ();
         // Every column shown in SetHeading is selected here, with Include backing the include
         // box.
         SelectColumn ( sqlparticipanttype.Include );
         SelectColumn ( sqlparticipanttype.ParticipantTypeId );
         SelectColumn ( sqlparticipanttype.ParticipantTypeDescription );
         SelectColumn ( sqlparticipanttype.ParticipantTypeWebEnabled );
      }
   }
}
