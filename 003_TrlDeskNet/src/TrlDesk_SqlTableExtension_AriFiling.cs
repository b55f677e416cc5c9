/*
 * Desktop extension for the AriFiling table that opens a filing card as a modal dialog for the
 * chosen record.
 */
using TrlDeskNet;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_AriFiling :
    ExtCore.ExtCore_SqlTableExtension
    {
        public TrlCore.TrlCore_Context context
        {
            get
            {
                return (TrlCore.TrlCore_Context)base.context;
            }
        }
        public TrlDesk_SqlTableExtension_AriFiling(TrlCore.TrlCore_Context context,
            TrlCore.TrlCore_SqlTable_AriFiling sqlarifiling)
            : base((ExtCore.ExtCore_Context)context,
            (ExtCore.ExtCore_SqlTable)sqlarifiling)
        {
            RegisterLinks();
        }
        public TrlCore.TrlCore_SqlTable_AriFiling sqlarifiling
        {
            get
            {
                return (TrlCore.TrlCore_SqlTable_AriFiling)sqltable;
            }
        }
        /// <summary>
        /// Only intId selects the record, and the table's own panelformOwner is the owner; Prepare
        /// runs before the launch and FreeResources after LaunchAsModalDialog returns.
        /// </summary>
        public override void OpenExisting(int intRow, int intId)
        {
            ExtDeskNet.ExtDesk_Panel_Card newCard;
            newCard = new TrlDesk_Card_AriFiling(context, sqlarifiling.panelformOwner);
            newCard.RecordID = intId;
            newCard.Prepare();
            newCard.LaunchAsModalDialog();
            newCard.FreeResources();
        }
    }
}
