/*
 * Opens a memorial-type record as a modal card owned by the root table's panel form, and frees the
 * card after the dialog returns. Unlike the log-type and non-monetary-type extensions, it does not
 * call Prepare before the launch. No search is offered, and the base RegisterLinks runs at
 * construction.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_MemorialType: ExtCore_SqlTableExtension
    {
        new public TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context) base.context;
            }
        }

        public TrlDesk_SqlTableExtension_MemorialType(TrlCore_Context context, TrlCore_SqlTable_MemorialType sqlmemorialtype): base(context, sqlmemorialtype)
        {
            RegisterLinks();
        }
        public TrlCore_SqlTable_MemorialType sqlmemorialtype
        {
            get
            {
                return (TrlCore_SqlTable_MemorialType) sqltable;
            }
        }
        public override void OpenExisting(int intRow, int intId)
        {
            ExtCore_SqlTable extCore_SqlTable = sqlmemorialtype.FindRootSqlTable();
            ExtDesk_Panel_Form extDesk_Panel_Form = new TrlDesk_Card_MemorialType(context, extCore_SqlTable.panelformOwner_Actual) {
                RecordID = intId
            };
            // FreeResources follows the launch directly, and the card is not used again.
            extDesk_Panel_Form.LaunchAsModalDialog();
            extDesk_Panel_Form.FreeResources();
        }
    }
}
