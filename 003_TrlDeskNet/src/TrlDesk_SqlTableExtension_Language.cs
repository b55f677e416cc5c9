/*
 * Opens the language card for one row of a language table. OpenExisting places the card under the
 * root table's form and sets only the record id. It then shows the card modally and frees it, with
 * no view read and no caller details.
 */
using ExtDeskNet;

using ExtCore;


namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_Language : ExtCore_SqlTableExtension
    {
       
        public new TrlCore.TrlCore_Context context { get { return (TrlCore.TrlCore_Context)base.context; } }

        public TrlDesk_SqlTableExtension_Language(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_Language sqllanguage)
               : base(context, sqllanguage)
        {
            RegisterLinks();
        }

        public TrlCore.TrlCore_SqlTable_Language sqllanguage { get { return (TrlCore.TrlCore_SqlTable_Language)sqltable; } }

        public override void OpenExisting(int intRow, int intId)
        {
            ExtCore_SqlTable oSqlTableRoot = sqllanguage.FindRootSqlTable();
            TrlDesk_Card_Language oPanelCard_Language = new TrlDesk_Card_Language(context, oSqlTableRoot.panelformOwner_Actual);
            oPanelCard_Language.RecordID = intId;
            oPanelCard_Language.LaunchAsModalDialog();
            oPanelCard_Language.FreeResources();
        }
     

    }
}
