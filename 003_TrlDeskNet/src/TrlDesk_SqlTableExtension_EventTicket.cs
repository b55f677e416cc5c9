/*
 * Opens the voter event ticket card for one row of an event ticket table. OpenExisting first loads
 * row intRow through the root table's view. It then builds the card under the root table's form
 * and hands this table over as the caller only when this table is itself the root. Finally it
 * shows the card modally and frees it once the dialog has closed.
 */
using ExtDeskNet;

using ExtCore;


namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_EventTicket : ExtCore_SqlTableExtension
    {
       
        public new TrlCore.TrlCore_Context context { get { return (TrlCore.TrlCore_Context)base.context; } }

        public TrlDesk_SqlTableExtension_EventTicket(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_EventTicket sqleventticket)
               : base(context, sqleventticket)
        {
            RegisterLinks();
        }

        public TrlCore.TrlCore_SqlTable_EventTicket sqleventticket { get { return (TrlCore.TrlCore_SqlTable_EventTicket)sqltable; } }

        public override void OpenExisting(int intRow, int intId)
        {

            ExtCore_SqlTable oSqlTableRoot = sqleventticket.FindRootSqlTable();
            oSqlTableRoot.GetDataThruView(intRow);

            TrlDesk_Card_VoterEventTicket oPanelCard_VoterEventTicket= new TrlDesk_Card_VoterEventTicket(context, oSqlTableRoot.panelformOwner_Actual);
            oPanelCard_VoterEventTicket.RecordID = intId;

            // The reference check means that a card opened from a nested table gets no caller
            // table, only its record id.
            if (oSqlTableRoot == sqleventticket)
            {
                oPanelCard_VoterEventTicket.sqlvotereventticketcaller = sqleventticket;

            }

            oPanelCard_VoterEventTicket.LaunchAsModalDialog(true);


            oPanelCard_VoterEventTicket.FreeResources();
        }
     

    }
}
