/*
 * Opens a nation record as a modal card owned by the root table's panel form, and frees the card
 * after the dialog returns. Prepare is not called before the launch. The class offers no search,
 * and the constructor reaches the base RegisterLinks because this class does not override it.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_Nation: ExtCore_SqlTableExtension
    {
        new public TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context) base.context;
            }
        }
        public TrlDesk_SqlTableExtension_Nation(TrlCore_Context context, TrlCore_SqlTable_Nation sqlnation): base(context, sqlnation)
        {
            RegisterLinks();
        }

        public TrlCore_SqlTable_Nation sqlnation
        {
            get
            {
                return (TrlCore_SqlTable_Nation) sqltable;
            }
        }

        public override void OpenExisting(int intRow, int intId)
        {
            ExtCore_SqlTable extCore_SqlTable = sqlnation.FindRootSqlTable();
            ExtDesk_Panel_Form extDesk_Panel_Form = new TrlDesk_Card_Nation(context, extCore_SqlTable.panelformOwner_Actual) {
					RecordID = intId
				};
            extDesk_Panel_Form.LaunchAsModalDialog();
            extDesk_Panel_Form.FreeResources();
        }
    }
}
