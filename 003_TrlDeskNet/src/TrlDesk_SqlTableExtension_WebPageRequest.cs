/*
 * Desktop extension for the web page request table. It provides a request search bound to this
 * table, registers the request id as a link, and opens a record in a modal request card.
 */
namespace TrlDeskNet
{
    using ExtCore;
    using ExtDeskNet;
    using System.Web;
    using System.Windows.Forms;
    using TrlCore;

    public class TrlDesk_SqlTableExtension_WebPageRequest : ExtCore_SqlTableExtension
    {
        public TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context)base.context;
            }
        }

        public TrlDesk_SqlTableExtension_WebPageRequest(TrlCore_Context context, TrlCore_SqlTable_WebPageRequest sqlwebpagerequest) : base(context, sqlwebpagerequest)
        {
            this.RegisterLinks();
        }

        public TrlCore_SqlTable_WebPageRequest sqlwebpagerequest
        {
            get
            {
                return (TrlCore_SqlTable_WebPageRequest)this.sqltable;
            }
        }

        public override object GetSearch()
        {
            // The search object is tied to this table instance through its sqlwebpagerequest
            // field.
            TrlDesk_Search_WebPageRequest search = new TrlDesk_Search_WebPageRequest(this.context);
            search.sqlwebpagerequest = this.sqlwebpagerequest;
            return search;
        }

        public override void OpenExisting(int intRow, int intId)
        {
            // The root table's actual owner form owns the dialog, and the card is freed once the
            // modal dialog returns.
            ExtCore_SqlTable table = this.sqlwebpagerequest.FindRootSqlTable();
            ExtDesk_Panel_Card card = new TrlDesk_Card_WebPageRequest(this.context, table.panelformOwner_Actual) {
                RecordID = intId
            };
            card.LaunchAsModalDialog();
            card.FreeResources();
        }

        public override void RegisterLinks()
        {
            // The constructor calls this, so the request id link is set up as soon as the
            // extension is built.
            this.sqlwebpagerequest.WebPageRequestId.RegisterLink();
        }
    }
}
