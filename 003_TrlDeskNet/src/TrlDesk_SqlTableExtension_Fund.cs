/*
 * Opens the fund card for one row of a fund table. OpenExisting builds the card under the root
 * table's form, sets only the record id, shows the card modally and frees it. It neither loads the
 * row through the view nor passes caller details.
 */
using ExtDeskNet;

using ExtCore;


namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_Fund : ExtCore_SqlTableExtension
    {
       
        public new TrlCore.TrlCore_Context context { get { return (TrlCore.TrlCore_Context)base.context; } }

        public TrlDesk_SqlTableExtension_Fund(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_Fund sqlfund)
               : base(context, sqlfund)
        {
            RegisterLinks();
        }

        public TrlCore.TrlCore_SqlTable_Fund sqlfund { get { return (TrlCore.TrlCore_SqlTable_Fund)sqltable; } }

        public override void OpenExisting(int intRow, int intId)
        {
            ExtCore_SqlTable oSqlTableRoot = sqlfund.FindRootSqlTable();
            TrlDesk_Card_Fund oPanelCard_Fund = new TrlDesk_Card_Fund(context, oSqlTableRoot.panelformOwner_Actual);
            oPanelCard_Fund.RecordID = intId;
            oPanelCard_Fund.LaunchAsModalDialog();
            oPanelCard_Fund.FreeResources();
        }
     

    }
}
