/*
 * Opens an office-type record as a modal card owned by the root table's panel form, and frees the
 * card when the dialog returns. No Prepare call precedes the launch. There is no search override,
 * and the base RegisterLinks runs from the constructor because this class does not replace it.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_OfficeType: ExtCore_SqlTableExtension
    {
        new public TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context) base.context;
            }
        }

        public TrlDesk_SqlTableExtension_OfficeType(TrlCore_Context context, TrlCore_SqlTable_OfficeType sqlofficetype): base(context, sqlofficetype)
        {
            RegisterLinks();
        }
        public TrlCore_SqlTable_OfficeType sqlofficetype
        {
            get
            {
                return (TrlCore_SqlTable_OfficeType) sqltable;
            }
        }

        public override void OpenExisting(int intRow, int intId)
        {
            ExtCore_SqlTable extCore_SqlTable = sqlofficetype.FindRootSqlTable();
            ExtDesk_Panel_Form extDesk_Panel_Form = new TrlDesk_Card_OfficeType(context, extCore_SqlTable.panelformOwner_Actual) {
                RecordID = intId
            };
            extDesk_Panel_Form.LaunchAsModalDialog();
            extDesk_Panel_Form.FreeResources();
        }
    }
}
