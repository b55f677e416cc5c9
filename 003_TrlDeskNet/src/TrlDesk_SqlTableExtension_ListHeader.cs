/*
 * Gives the list-header table its desktop behaviour on top of ExtDesk_SqlTableExtension: a search
 * bound to the table, a card per record, and links on the id and description. Unlike most of its
 * siblings, it takes the card's owner from this table instead of the root table, and it loads no
 * view row first.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_ListHeader: ExtDesk_SqlTableExtension
    {
        new public TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context) base.context;
            }
        }

        public TrlDesk_SqlTableExtension_ListHeader(TrlCore_Context context, TrlCore_SqlTable_ListHeader sqllistheader): base(context, sqllistheader)
        {
            RegisterLinks();
        }

        public TrlCore_SqlTable_ListHeader sqllistheader
        {
            get
            {
                return (TrlCore_SqlTable_ListHeader) base.sqltable;
            }
        }

        public override object GetSearch()
        {
            return new TrlDesk_Search_ListHeader(context) {
									sqllistheader = sqllistheader
				};
        }
        public override void OpenExisting(int intRow, int intId)
        {
            ExtDesk_Panel_Card raise = new TrlDesk_Card_ListHeader(context, sqllistheader.panelformOwner_Actual) {
															RecordID = intId
						};
            // The inherited OnRecordUpdated handler is registered before Prepare and the launch,
            // so it is attached before the card is prepared or shown.
            raise.RegisterRecordUpdated(OnRecordUpdated);
            raise.Prepare();
            raise.LaunchAsMDIForm(null);
        }
        public override void RegisterLinks()
        {
            sqllistheader.ListHeaderId.RegisterLink();
            sqllistheader.Description.RegisterLink();
        }
    }
}
