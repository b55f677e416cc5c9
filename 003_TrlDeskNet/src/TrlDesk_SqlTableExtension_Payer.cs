/*
 * Gives the payer table its desktop behaviour: a search bound to the table, an MDI card per
 * record, and links on the id, first name, last name and company name. OpenExisting loads the
 * chosen row into the root table through its view and then builds the card with only the record
 * id, and no caller table is handed over.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
                public class TrlDesk_SqlTableExtension_Payer
                : ExtCore_SqlTableExtension
    {
        new public TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context) base.context;
            }
        }

        public TrlDesk_SqlTableExtension_Payer(TrlCore_Context context, TrlCore_SqlTable_Payer sqlpayer): base(context, sqlpayer)
        {
            RegisterLinks();
        }
        public TrlCore_SqlTable_Payer sqlpayer
        {
            get
            {
                return (TrlCore_SqlTable_Payer) sqltable;
            }
        }

        public override object GetSearch()
        {
            TrlDesk_Search_Payer trlDesk_Search_Payer = new TrlDesk_Search_Payer(context) {
									sqlpayer = sqlpayer
				};
            return trlDesk_Search_Payer;
        }
        public override void OpenExisting(int intRow, int intId)
        {
            ExtCore_SqlTable extCore_SqlTable = sqlpayer.FindRootSqlTable();
            // The row index is applied to the root table's view, and only the record id reaches
            // the card.
            extCore_SqlTable.GetDataThruView(intRow);
            ExtDesk_Panel_Card extDesk_Panel_Card = new TrlDesk_Card_Payer(context, extCore_SqlTable.panelformOwner_Actual) {
															RecordID = intId
						};
            extDesk_Panel_Card.LaunchAsMDIForm(true, null);
        }
        public override void RegisterLinks()
        {
            // The constructor calls this, so all four links are in place once construction ends.
            sqlpayer.PayerId.RegisterLink();
            sqlpayer.FirstName.RegisterLink();
            sqlpayer.LastName.RegisterLink();
            sqlpayer.CompanyName.RegisterLink();
        }
    }
}
