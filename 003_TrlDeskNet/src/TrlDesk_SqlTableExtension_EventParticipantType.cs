/*
 * Opens an event participant type record in a modal card and frees the card when the dialog
 * closes. The card is owned by the actual panel form of the root table, and Prepare is called
 * after the record id is set.
 */
namespace TrlDeskNet
{
    using System.Runtime.CompilerServices;

    using ExtCore;
    using ExtDeskNet;
    using TrlCore;
    using TrlDeskNet;

    #region Sql table EventParticipantType
    public class TrlDesk_SqlTableExtension_EventParticipantType
        : ExtCore_SqlTableExtension
    {
        public new TrlCore_Context          context
        {
            get
            {
                return ((TrlCore_Context)(base.context));
            }
        }

        public TrlDesk_SqlTableExtension_EventParticipantType(TrlCore_Context context, TrlCore_SqlTable_EventParticipantType sqleventparticipanttype)
           : base(context, sqleventparticipanttype)
        {
            RegisterLinks();
        }

        public TrlCore_SqlTable_EventParticipantType            sqleventparticipanttype
        {
            get
            {
                return ((TrlCore_SqlTable_EventParticipantType)(sqltable));
            }
        }

        public override void        OpenExisting(int intRow, int intId)
        {
            // The owner form comes from the table that FindRootSqlTable returns, not from this
            // table.
            ExtCore_SqlTable        sqltableroot = sqleventparticipanttype.FindRootSqlTable();

            TrlDesk_Card_EventParticipantType           panelcard = new TrlDesk_Card_EventParticipantType(context, sqltableroot.panelformOwner_Actual);

            panelcard.RecordID = intId;

            panelcard.Prepare();

            // The card is modal, so FreeResources waits until the user closes it.
            panelcard.LaunchAsModalDialog();

            panelcard.FreeResources();
          
        }

    }
    #endregion
}
