/*
 * Opens a non-monetary-type record as a modal card, calling Prepare before the launch and
 * FreeResources after it. No search is offered here, and the constructor runs the base
 * RegisterLinks because this class does not override it.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_NonMonetaryType: ExtCore_SqlTableExtension
    {
        new public TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context) base.context;
            }
        }

        public TrlDesk_SqlTableExtension_NonMonetaryType(TrlCore_Context context, TrlCore_SqlTable_NonMonetaryType sqlnonmonetarytype): base(context, sqlnonmonetarytype)
        {
            RegisterLinks();
        }
        public TrlCore_SqlTable_NonMonetaryType sqlnonmonetarytype
        {
            get
            {
                return (TrlCore_SqlTable_NonMonetaryType) sqltable;
            }
        }

        public override void OpenExisting(int intRow, int intId)
        {
            // The owner comes from this table's own panelformOwner_Actual. The siblings look it up
            // through FindRootSqlTable, so for a nested table the two can differ.
            ExtDesk_Panel_Form extDesk_Panel_Form = new TrlDesk_Card_NonMonetaryType(context, sqlnonmonetarytype.panelformOwner_Actual) {
					RecordID = intId
				};
            extDesk_Panel_Form.Prepare();
            extDesk_Panel_Form.LaunchAsModalDialog();
            extDesk_Panel_Form.FreeResources();
        }
    }
}
