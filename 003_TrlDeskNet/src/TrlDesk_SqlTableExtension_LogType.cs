/*
 * Opens a log-type record as a modal card owned by the root table's panel form, and frees the card
 * once the dialog returns. No search is offered here. RegisterLinks is not overridden, so the
 * constructor runs the base class's version.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_LogType: ExtCore_SqlTableExtension
    {
        new public TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context) base.context;
            }
        }

        public TrlDesk_SqlTableExtension_LogType(TrlCore_Context context, TrlCore_SqlTable_LogType sqllogtype): base(context, sqllogtype)
        {
            RegisterLinks();
        }
        public TrlCore_SqlTable_LogType sqllogtype
        {
            get
            {
                return (TrlCore_SqlTable_LogType) sqltable;
            }
        }

        public override void OpenExisting(int intRow, int intId)
        {
            ExtCore_SqlTable extCore_SqlTable = sqllogtype.FindRootSqlTable();
            ExtDesk_Panel_Form extDesk_Panel_Form = new TrlDesk_Card_VoterLogType(context, extCore_SqlTable.panelformOwner_Actual) {
				RecordID = intId
			};
            // Prepare, the modal launch and FreeResources run in this order, and the card is not
            // touched after FreeResources.
            extDesk_Panel_Form.Prepare();
            extDesk_Panel_Form.LaunchAsModalDialog();
            extDesk_Panel_Form.FreeResources();
        }
    }
}
