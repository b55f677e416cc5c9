/*
 * Desktop extension for the asset table: it supplies a search form bound to the table, opens the
 * asset card for a record, and marks AssetId and Description as links.
 */
namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_Asset : ExtCore.ExtCore_SqlTableExtension
    {
        public TrlCore.TrlCore_Context context
        {
            get
            {
                return (TrlCore.TrlCore_Context)base.context;
            }
        }
        public TrlDesk_SqlTableExtension_Asset(TrlCore.TrlCore_Context context,
            TrlCore.TrlCore_SqlTable_Asset sqlasset)
            : base((ExtCore.ExtCore_Context)context,
            (ExtCore.ExtCore_SqlTable)sqlasset)
        {
            // RegisterLinks here is the override below, so both link fields are registered as soon
            // as the extension is built.
            RegisterLinks();
        }
        public TrlCore.TrlCore_SqlTable_Asset sqlasset
        {
            get
            {
                return (TrlCore.TrlCore_SqlTable_Asset)base.sqltable;
            }
        }

        public override object GetSearch()
        {
            TrlDesk_Search_Asset frm;
            frm = new TrlDesk_Search_Asset(context);
            frm.sqlasset = sqlasset;
            return frm;
        }
        /// <summary>
        /// Only intId picks the record: the root table supplies the owner but is not moved to
        /// intRow, and the card opens as a modal dialog.
        /// </summary>
        public override void OpenExisting(int intRow, int intId)
        {
            ExtDeskNet.ExtDesk_Panel_Card newCard;
            ExtCore.ExtCore_SqlTable sqltableRoot;
            sqltableRoot = (ExtCore.ExtCore_SqlTable)sqlasset.FindRootSqlTable();
            newCard = new TrlDesk_Card_Asset(context, sqltableRoot.panelformOwner_Actual);
            newCard.RecordID = intId;
            newCard.LaunchAsModalDialog(true);
        }
        public override void RegisterLinks()
        {
            sqlasset.AssetId.RegisterLink();
            sqlasset.Description.RegisterLink();
        }
    }
}
