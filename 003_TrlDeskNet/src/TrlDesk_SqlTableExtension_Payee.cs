/*
 * Gives the payee table its desktop behaviour: a search bound to the table, an MDI card per
 * record, and links on the id, first name, last name and company name. OpenExisting loads the
 * chosen row into the root table through its view before the card is built. Unlike the order and
 * import-job extensions, it passes no caller table to the card.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_Payee: ExtCore_SqlTableExtension
    {
        new public TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context) base.context;
            }
        }
        public TrlDesk_SqlTableExtension_Payee(TrlCore_Context context, TrlCore_SqlTable_Payee sqlpayee): base(context, sqlpayee)
        {
            RegisterLinks();
        }

        public TrlCore_SqlTable_Payee sqlpayee
        {
            get
            {
                return (TrlCore_SqlTable_Payee) sqltable;
            }
        }
        public override object GetSearch()
        {
            TrlDesk_Search_Payee trlDesk_Search_Payee = new TrlDesk_Search_Payee(context) {
											sqlpayee = sqlpayee
									};
            return trlDesk_Search_Payee;
        }
        public override void OpenExisting(int intRow, int intId)
        {
            ExtCore_SqlTable extCore_SqlTable = sqlpayee.FindRootSqlTable();
            // The view row is loaded on the root table, not on this table, before the card is
            // constructed.
            extCore_SqlTable.GetDataThruView(intRow);
            TrlDesk_Card_Payee extDesk_Panel_Card = new TrlDesk_Card_Payee(context, extCore_SqlTable.panelformOwner_Actual) {
															RecordID = intId
						};
            extDesk_Panel_Card.LaunchAsMDIForm(true, null);
        }
        public override void RegisterLinks()
        {
            // All four links are registered from the constructor, so they exist before any search
            // or card is used.
            sqlpayee.PayeeId.RegisterLink();
            sqlpayee.FirstName.RegisterLink();
            sqlpayee.LastName.RegisterLink();
            sqlpayee.CompanyName.RegisterLink();
        }
    }
}
