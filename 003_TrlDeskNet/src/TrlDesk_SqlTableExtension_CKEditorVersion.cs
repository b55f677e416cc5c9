/*
 * Desktop extension for the CKEditorVersion table whose only added behaviour is opening its card
 * for a record as a modal dialog.
 */
namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_CKEditorVersion : ExtCore.ExtCore_SqlTableExtension
    {
        public TrlCore.TrlCore_Context context
        {
            get
            {
                return (TrlCore.TrlCore_Context)base.context;
            }
        }
        public TrlDesk_SqlTableExtension_CKEditorVersion(TrlCore.TrlCore_Context context,
            TrlCore.TrlCore_SqlTable_CKEditorVersion sqlckeditorversion)
            : base((ExtCore.ExtCore_Context)context,
            (ExtCore.ExtCore_SqlTable)sqlckeditorversion)
        {
            RegisterLinks();
        }
        public TrlCore.TrlCore_SqlTable_CKEditorVersion sqlckeditorversion
        {
            get
            {
                return (TrlCore.TrlCore_SqlTable_CKEditorVersion)base.sqltable;
            }
        }
        /// <summary>
        /// The owner is this table's own panelformOwner rather than a root table's, only intId
        /// selects the record, and FreeResources follows the modal launch.
        /// </summary>
        public override void OpenExisting(int intRow, int intId)
        {
            ExtDeskNet.ExtDesk_Panel_Card newCard;
            newCard = new TrlDesk_Card_CKEditorVersion(context, sqlckeditorversion.panelformOwner);
            newCard.RecordID = intId;
            newCard.LaunchAsModalDialog();
            newCard.FreeResources();
        }
    }
}
