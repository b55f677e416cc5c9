/*
 * Desktop extension for the zip code table. It provides a zip code search, registers the key and
 * zip code columns as links, and opens a record in a prepared modal card.
 */
namespace TrlDeskNet
{
    using ExtCore;
    using ExtDeskNet;
    using System.Windows.Forms;
    using TrlCore;

    public class TrlDesk_SqlTableExtension_ZipCode : ExtCore_SqlTableExtension
    {
        public TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context)base.context;
            }
        }

        public TrlDesk_SqlTableExtension_ZipCode(TrlCore_Context context, TrlCore_SqlTable_ZipCode sqlzipcode) : base(context, sqlzipcode)
        {
            this.RegisterLinks();
        }

        public TrlCore_SqlTable_ZipCode sqlzipcode
        {
            get
            {
                return (TrlCore_SqlTable_ZipCode)this.sqltable;
            }
        }

        public override object GetSearch()
        {
            // The search object is tied to this table instance through its sqlzipcode field.
            TrlDesk_Search_ZipCode search = new TrlDesk_Search_ZipCode(this.context);
            search.sqlzipcode = this.sqlzipcode;
            return search;
        }

        public override void OpenExisting(int intRow, int intId)
        {
            // The owner is this table's own actual owner form, not the root table's. Prepare runs
            // before the modal launch and FreeResources after it.
            TrlDesk_Card_ZipCode card = new TrlDesk_Card_ZipCode(this.context, this.sqlzipcode.panelformOwner_Actual) {
                RecordID = intId
            };
            card.Prepare();
            card.LaunchAsModalDialog();
            card.FreeResources();
        }

        public override void RegisterLinks()
        {
            // Both columns are registered as links, the key first and then the zip code.
            this.sqlzipcode.ZipCodeKey.RegisterLink();
            this.sqlzipcode.ZipCode.RegisterLink();
        }
    }
}
