/*
 * Opens the jurisdiction card for one row of a jurisdiction table. OpenExisting finds the root
 * table only to use its form as the card's owner. It sets the record id, shows the card modally
 * and frees it, without loading the row through a view or passing caller details.
 */
using ExtDeskNet;

using ExtCore;


namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_Jurisdiction : ExtCore_SqlTableExtension
    {
       
        public new TrlCore.TrlCore_Context context { get { return (TrlCore.TrlCore_Context)base.context; } }

        public TrlDesk_SqlTableExtension_Jurisdiction(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_Jurisdiction sqljurisdiction)
               : base(context, sqljurisdiction)
        {
            RegisterLinks();
        }

        public TrlCore.TrlCore_SqlTable_Jurisdiction sqljurisdiction { get { return (TrlCore.TrlCore_SqlTable_Jurisdiction)sqltable; } }
        public override void OpenExisting(int intRow, int intId)
        {
            ExtCore_SqlTable oSqlTableRoot = sqljurisdiction.FindRootSqlTable();

            TrlDesk_Card_Jurisdiction oPanelCard_Jurisdiction = new TrlDesk_Card_Jurisdiction(context, oSqlTableRoot.panelformOwner_Actual);
            oPanelCard_Jurisdiction.RecordID = intId;
            oPanelCard_Jurisdiction.LaunchAsModalDialog();
            oPanelCard_Jurisdiction.FreeResources();
        }
    }
}
