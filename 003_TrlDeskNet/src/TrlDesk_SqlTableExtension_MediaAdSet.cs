/*
 * Opens a media-ad-set record as an MDI card whose owner is the panel form of the root table found
 * from this table, setting only the record id. No view row is loaded beforehand and no caller
 * table is passed. There is no search here, and the RegisterLinks call in the constructor runs the
 * base class's version.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_MediaAdSet: ExtCore_SqlTableExtension
    {
        new public TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context) base.context;
            }
        }
        public TrlDesk_SqlTableExtension_MediaAdSet(TrlCore_Context context, TrlCore_SqlTable_MediaAdSet sqlmediaadset): base(context, sqlmediaadset)
        {
            RegisterLinks();
        }

        public TrlCore_SqlTable_MediaAdSet sqlmediaadset
        {
            get
            {
                return (TrlCore_SqlTable_MediaAdSet) sqltable;
            }
        }
        public override void OpenExisting(int intRow, int intId)
        {
            ExtCore_SqlTable extCore_SqlTable = sqlmediaadset.FindRootSqlTable();
            ExtDesk_Panel_Card extDesk_Panel_Card = new TrlDesk_Card_MediaAdSet(context, extCore_SqlTable.panelformOwner_Actual) {
										RecordID = intId
								};
            extDesk_Panel_Card.LaunchAsMDIForm(null);
        }
    }
}
