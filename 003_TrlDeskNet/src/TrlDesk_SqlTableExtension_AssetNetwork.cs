/*
 * Desktop extension for the asset network table whose only added behaviour is opening the network
 * card for a record as a modal dialog.
 */
namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_AssetNetwork : ExtCore.ExtCore_SqlTableExtension
    {
        public TrlCore.TrlCore_Context context
        {
            get
            {
                return (TrlCore.TrlCore_Context)base.context;
            }
        }
        public TrlDesk_SqlTableExtension_AssetNetwork(TrlCore.TrlCore_Context context,
            TrlCore.TrlCore_SqlTable_AssetNetwork sqlassetnetwork)
            : base((ExtCore.ExtCore_Context)context,
            (ExtCore.ExtCore_SqlTable)sqlassetnetwork)
        {
            // There is no RegisterLinks override here, so the base version runs.
            RegisterLinks();
        }
        public TrlCore.TrlCore_SqlTable_AssetNetwork sqlassetnetwork
        {
            get
            {
                return (TrlCore.TrlCore_SqlTable_AssetNetwork)base.sqltable;
            }
        }
        /// <summary>
        /// The root table provides the owner but is not positioned on intRow, so only intId selects
        /// the record; FreeResources follows the modal launch.
        /// </summary>
        public override void OpenExisting(int intRow, int intId)
        {
            ExtDeskNet.ExtDesk_Panel_Card newCard;
            ExtCore.ExtCore_SqlTable sqltableRoot;
            sqltableRoot = (ExtCore.ExtCore_SqlTable)sqlassetnetwork.FindRootSqlTable();
            newCard = new TrlDesk_Card_AssetNetwork(context, sqltableRoot.panelformOwner_Actual);
            newCard.RecordID = intId;
            newCard.LaunchAsModalDialog();
            newCard.FreeResources();
        }
    }
}
