/*
 * Opens a shared database card for one row of the foreign table. OpenExisting uses this table's
 * own form owner instead of the root table's, and loads no row through a view. It calls Prepare
 * before the modal launch and frees the card afterwards.
 */
using ExtDeskNet;

using ExtCore;


namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_Foreign : ExtCore_SqlTableExtension
    {
       
        public new TrlCore.TrlCore_Context context { get { return (TrlCore.TrlCore_Context)base.context; } }

        public TrlDesk_SqlTableExtension_Foreign(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_Foreign sqlforeign)
               : base(context, sqlforeign)
        {
            RegisterLinks();
        }

        public TrlCore.TrlCore_SqlTable_Foreign sqlforeign { get { return (TrlCore.TrlCore_SqlTable_Foreign)sqltable; } }


        public override void OpenExisting(int intRow, int intId)
        {
            // The card is held as the base ExtDesk_Panel_Card type, so only base card members are
            // used on it.
            ExtDesk_Panel_Card oPanelCard_ShareDatabase = new TrlDesk_Card_SharedDatabase(context, sqlforeign.panelformOwner_Actual);
            oPanelCard_ShareDatabase.RecordID = intId;
            oPanelCard_ShareDatabase.Prepare();
            oPanelCard_ShareDatabase.LaunchAsModalDialog();
            oPanelCard_ShareDatabase.FreeResources();
        }

    }
}
