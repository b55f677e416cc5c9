/*
 * Extension for the update-transaction table. sqlupdatetransaction returns the base table cast to
 * its concrete type, and the constructor calls RegisterLinks, which this class overrides with an
 * empty body.
 */
using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_SqlTableExtension_UpdateTransaction : ExtDesk_SqlTableExtension
    {
        public ExtCore_SqlTable_UpdateTransaction sqlupdatetransaction
        {
            get { return (ExtCore_SqlTable_UpdateTransaction)sqltable; }
        }

        public ExtDesk_SqlTableExtension_UpdateTransaction(ExtCore_Context context, ExtCore_SqlTable_UpdateTransaction sqlupdatetransaction) : base(context, sqlupdatetransaction)
        {
            RegisterLinks();
        }

        public override void RegisterLinks()
        {
        }
    }
}
