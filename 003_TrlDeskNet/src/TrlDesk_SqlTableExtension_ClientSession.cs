/*
 * Desktop extension for the client session table that only supplies a search form bound to the
 * table. OpenExisting and RegisterLinks return at once, so rows open nothing and no fields are
 * linked.
 */
using ExtDeskNet;
namespace TrlDeskNet
{
    public class TrlDesk_SqlTableExtension_ClientSession :
    ExtCore.ExtCore_SqlTableExtension
    {
        public TrlCore.TrlCore_Context context
        {
            get
            {
                return (TrlCore.TrlCore_Context)base.context;
            }
        }
        /// <summary>
        /// Context and table are passed to the base constructor without explicit casts; the
        /// conversions to the base types are implicit.
        /// </summary>
        public TrlDesk_SqlTableExtension_ClientSession(TrlCore.TrlCore_Context context,
            TrlCore.TrlCore_SqlTable_ClientSession sqlclientsession)
            : base(context,
            sqlclientsession)
        {
            RegisterLinks();
        }
        public TrlCore.TrlCore_SqlTable_ClientSession sqlclientsession
        {
            get
            {
                return (TrlCore.TrlCore_SqlTable_ClientSession)sqltable;
            }
        }
        /// <summary>
        /// Each call builds a new search form and gives it this table.
        /// </summary>
        public override object GetSearch()
        {
            TrlDesk_Search_ClientSession frm;
            frm = new TrlDesk_Search_ClientSession(context);
            frm.sqlclientsession = sqlclientsession;
            return frm;
        }
        public override void OpenExisting(int intRow, int intId)
        {
            return;
        }
        public override void RegisterLinks()
        {
            return;
        }
    }
}
