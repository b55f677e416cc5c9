/*
 * Desktop extension for the asset location table whose only added behaviour is opening the
 * location card for a record as a modal dialog.
 */
namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_AssetLocation : ExtCore.ExtCore_SqlTableExtension
    {
        public TrlCore.TrlCore_Context context
        {
            get
            {
                return (TrlCore.TrlCore_Context)base.context;
            }
        }
        public TrlDesk_SqlTableExtension_AssetLocation(TrlCore.TrlCore_Context context,
            TrlCore.TrlCore_SqlTable_AssetLocation sqlassetlocation)
            : base((ExtCore.ExtCore_Context)context,
            (ExtCore.ExtCore_SqlTable)sqlassetlocation)
        {
            // There is no RegisterLinks override here, so the base version runs.
            RegisterLinks();
        }
        public TrlCore.TrlCore_SqlTable_AssetLocation sqlassetlocation
        {
            get
            {
                return (TrlCore.TrlCore_SqlTable_AssetLocation)base.sqltable;
            }
        }
        /// <summary>
        /// The owner comes from the root table, which is not moved to intRow, so only intId selects
        /// the record; FreeResources is called once the modal launch returns.
        /// </summary>
        public override void OpenExisting(int intRow, int intId)
        {
            ExtDeskNet.ExtDesk_Panel_Card newCard;
            ExtCore.ExtCore_SqlTable sqltableRoot;
            sqltableRoot = (ExtCore.ExtCore_SqlTable)sqlassetlocation.FindRootSqlTable();
            newCard = new TrlDesk_Card_AssetLocation(context, sqltableRoot.panelformOwner_Actual);
            newCard.RecordID = intId;
            newCard.LaunchAsModalDialog();
            newCard.FreeResources();
        }
    }
}
