/*
 * Opens a media-ad record as an MDI card owned by the root table's panel form, setting only the
 * record id. No row is loaded through a view first, and no caller table is handed to the card. No
 * search is offered here, and the constructor runs the base RegisterLinks because this class does
 * not override it.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_MediaAd: ExtCore_SqlTableExtension
    {
        new public TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context) base.context;
            }
        }

        public TrlDesk_SqlTableExtension_MediaAd(TrlCore_Context context, TrlCore_SqlTable_MediaAd sqlmediaad): base(context, sqlmediaad)
        {
            RegisterLinks();
        }

        public TrlCore_SqlTable_MediaAd sqlmediaad
        {
            get
            {
                return (TrlCore_SqlTable_MediaAd) sqltable;
            }
        }

        public override void OpenExisting(int intRow, int intId)
        {
            ExtCore_SqlTable extCore_SqlTable = sqlmediaad.FindRootSqlTable();
            ExtDesk_Panel_Card extDesk_Panel_Card = new TrlDesk_Card_MediaAd(context, extCore_SqlTable.panelformOwner_Actual) {
					RecordID = intId
				};
            extDesk_Panel_Card.LaunchAsMDIForm(null);
        }
    }
}
