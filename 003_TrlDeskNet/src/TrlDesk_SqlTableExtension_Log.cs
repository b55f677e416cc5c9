/*
 * Binds the log table to a desktop search through GetSearch, on top of ExtDesk_SqlTableExtension,
 * and exposes the context and table under their log types. OpenExisting and RegisterLinks have
 * empty bodies, so opening a row shows nothing and construction registers no links.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_Log: ExtDesk_SqlTableExtension
    {
        new public TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context) base.context;
            }
        }

        public TrlDesk_SqlTableExtension_Log(TrlCore_Context context, TrlCore_SqlTable_Log sqllog): base(context, sqllog)
        {
            RegisterLinks();
        }

        public TrlCore_SqlTable_Log sqllog
        {
            get
            {
                return (TrlCore_SqlTable_Log) base.sqltable;
            }
        }

        public override object GetSearch()
        {
            return new TrlDesk_Search_Log(context) {
									sqllog = sqllog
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
