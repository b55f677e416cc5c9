/*
 * Opens a message-type record as a modal card whose owner is the root table's panel form, then
 * releases the card with FreeResources once the dialog returns. It calls no Prepare before the
 * launch. There is no search override, and the constructor's RegisterLinks call runs the base
 * class's version.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_MessageType: ExtCore_SqlTableExtension
    {
        new public TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context) base.context;
            }
        }

        public TrlDesk_SqlTableExtension_MessageType(TrlCore_Context context, TrlCore_SqlTable_MessageType sqlmessagetype): base(context, sqlmessagetype)
        {
            RegisterLinks();
        }
        public TrlCore_SqlTable_MessageType sqlmessagetype
        {
            get
            {
                return (TrlCore_SqlTable_MessageType) sqltable;
            }
        }
        public override void OpenExisting(int intRow, int intId)
        {
            ExtCore_SqlTable extCore_SqlTable = sqlmessagetype.FindRootSqlTable();
            ExtDesk_Panel_Form extDesk_Panel_Form = new TrlDesk_Card_MessageType(context, extCore_SqlTable.panelformOwner_Actual) {
														RecordID = intId
												};
            // The card lives only for the length of this call, so its resources are freed as soon
            // as the dialog returns.
            extDesk_Panel_Form.LaunchAsModalDialog();
            extDesk_Panel_Form.FreeResources();
        }
    }
}
