/*
 * Binds the loan table to a desktop search through GetSearch and exposes the context and table
 * under their loan types. OpenExisting and RegisterLinks have empty bodies, so opening a row shows
 * nothing and the constructor registers no links.
 */
using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_Loan: ExtCore_SqlTableExtension
    {
        new public TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context) base.context;
            }
        }

        public TrlDesk_SqlTableExtension_Loan(TrlCore_Context context, TrlCore_SqlTable_Loan sqlloan): base(context, sqlloan)
        {
            RegisterLinks();
        }
        public TrlCore_SqlTable_Loan sqlloan
        {
            get
            {
                // A direct cast: a table of another type throws InvalidCastException instead of
                // returning null.
                return (TrlCore_SqlTable_Loan) sqltable;
            }
        }

        public override object GetSearch()
        {
            return new TrlDesk_Search_Loan(context) {
									sqlloan = sqlloan
				};
        }
        public override void OpenExisting(int intRow, int intId)
        {
        }
        public override void RegisterLinks()
        {
        }
    }
}
