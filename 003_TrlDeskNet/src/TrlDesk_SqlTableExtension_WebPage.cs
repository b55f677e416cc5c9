/*
 * Desktop extension for the web page table. Opening a record shows a modal web page request card
 * for that id, owned by the root table's actual owner form.
 */
namespace TrlDeskNet
{
    using ExtCore;
    using ExtDeskNet;
    using System.Web;
    using System.Windows.Forms;
    using TrlCore;

    public class TrlDesk_SqlTableExtension_WebPage : ExtCore_SqlTableExtension
    {
        public TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context)base.context;
            }
        }

        public TrlDesk_SqlTableExtension_WebPage(TrlCore_Context context, TrlCore_SqlTable_WebPage sqlwebpage) : base(context, sqlwebpage)
        {
            this.RegisterLinks();
        }

        public TrlCore_SqlTable_WebPage sqlwebpage
        {
            get
            {
                return (TrlCore_SqlTable_WebPage)this.sqltable;
            }
        }

        public override void OpenExisting(int intRow, int intId)
        {
            // The root table's actual owner form becomes the dialog's owner. intId becomes the
            // card's RecordID, and the card is freed once the dialog returns.
            ExtCore_SqlTable table = this.sqlwebpage.FindRootSqlTable();
            ExtDesk_Panel_Card card = new TrlDesk_Card_WebPageRequest(this.context, table.panelformOwner_Actual) {
                RecordID = intId
            };
            card.LaunchAsModalDialog();
            card.FreeResources();
        }
    }
}
