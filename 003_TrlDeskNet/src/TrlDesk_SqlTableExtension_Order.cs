/*
 * Gives the order table its desktop behaviour: a search bound to the table, an MDI card per
 * record, and a link on the order id. OpenExisting first loads the chosen row into the root table
 * through its view, then builds the card with the record id and with this table as sqlordercaller.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_Order: ExtCore_SqlTableExtension
    {
        new public TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context) base.context;
            }
        }

        public TrlDesk_SqlTableExtension_Order(TrlCore_Context context, TrlCore_SqlTable_Order sqlorder): base(context, sqlorder)
        {
            RegisterLinks();
        }

        public TrlCore_SqlTable_Order sqlorder
        {
            get
            {
                return (TrlCore_SqlTable_Order) sqltable;
            }
        }
        public override object GetSearch()
        {
            return new TrlDesk_Search_Order(context) {
									sqlorder = sqlorder
				};
        }
        public override void OpenExisting(int intRow, int intId)
        {
            ExtDesk_Panel_Card extDesk_Panel_Card;
            ExtCore_SqlTable extCore_SqlTable = sqlorder.FindRootSqlTable();
            // The row index selects the view row on the root table, while the card is keyed by the
            // record id. Both values come from whoever calls OpenExisting.
            extCore_SqlTable.GetDataThruView(intRow);
            extDesk_Panel_Card = new TrlDesk_Card_Order(context, extCore_SqlTable.panelformOwner_Actual) {
															RecordID = intId,
															sqlordercaller = sqlorder
						};
            extDesk_Panel_Card.LaunchAsMDIForm(true, null);
        }
        public override void RegisterLinks()
        {
            sqlorder.OrderId.RegisterLink();
        }
    }
}
