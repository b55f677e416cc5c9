/*
 * Desktop extension for the blacklist table whose only added behaviour is opening the blacklist
 * card for a record as a modal dialog.
 */
namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_Blacklist : ExtCore.ExtCore_SqlTableExtension
    {
        public TrlCore.TrlCore_Context context
        {
            get
            {
                return (TrlCore.TrlCore_Context)base.context;
            }
        }
        public TrlDesk_SqlTableExtension_Blacklist(TrlCore.TrlCore_Context context,
            TrlCore.TrlCore_SqlTable_Blacklist sqlblacklist)
            : base((ExtCore.ExtCore_Context)context,
            (ExtCore.ExtCore_SqlTable)sqlblacklist)
        {
            // There is no RegisterLinks override here, so the base version runs.
            RegisterLinks();
        }
        public TrlCore.TrlCore_SqlTable_Blacklist sqlblacklist
        {
            get
            {
                return (TrlCore.TrlCore_SqlTable_Blacklist)base.sqltable;
            }
        }
        /// <summary>
        /// The root table gives the card its owner but is not moved to intRow, so only intId
        /// selects the record; FreeResources is called after the modal launch returns.
        /// </summary>
        public override void OpenExisting(int intRow, int intId)
        {
            ExtDeskNet.ExtDesk_Panel_Card newCard;
            ExtCore.ExtCore_SqlTable sqltableRoot;
            sqltableRoot = (ExtCore.ExtCore_SqlTable)sqlblacklist.FindRootSqlTable();
            newCard = new TrlDesk_Card_Blacklist(context, sqltableRoot.panelformOwner_Actual);
            newCard.RecordID = intId;
            newCard.LaunchAsModalDialog();
            newCard.FreeResources();
        }
    }
}
