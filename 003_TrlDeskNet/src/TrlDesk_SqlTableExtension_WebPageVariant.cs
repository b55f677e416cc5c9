/*
 * Desktop extension for the web page variant table. It opens a variant record as an MDI window,
 * not as a modal dialog.
 */
namespace TrlDeskNet
{
    using ExtCore;
    using ExtDeskNet;
    using System.Windows.Forms;
    using TrlCore;

    public class TrlDesk_SqlTableExtension_WebPageVariant : ExtCore_SqlTableExtension
    {
        public TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context)base.context;
            }
        }

        public TrlDesk_SqlTableExtension_WebPageVariant(TrlCore_Context context, TrlCore_SqlTable_WebPageVariant sqlwebpagevariant) : base(context, sqlwebpagevariant)
        {
            this.RegisterLinks();
        }

        public TrlCore_SqlTable_WebPageVariant sqlwebpagevariant
        {
            get
            {
                return (TrlCore_SqlTable_WebPageVariant)this.sqltable;
            }
        }

        public override void OpenExisting(int intRow, int intId)
        {
            ExtCore_SqlTable table = this.sqlwebpagevariant.FindRootSqlTable();
            // Besides the record id, the card receives the WebPageId currently held in this
            // table's WebPageId column, which ties the variant to its page.
            TrlDesk_Card_WebPageVariant card = new TrlDesk_Card_WebPageVariant(this.context, table.panelformOwner_Actual) {
                RecordID = intId,
                WebPageId = this.sqlwebpagevariant.WebPageId.Data
            };
            // A null tree node is passed to the MDI launch. Unlike the modal cards in these
            // extensions, this one is not freed here.
            card.LaunchAsMDIForm((ExtDesk_WindowTreeNode)null);
        }
    }
}
