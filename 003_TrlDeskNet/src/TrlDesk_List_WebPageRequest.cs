/*
 * Lists web page request records in a desktop grid panel, reading them through one request table
 * object joined to web page, variant and referrer tables. The constructors build that table object
 * and hand it to the base list as sqltable, so SetHeading, SetSqlSelect and SetSqlOrder all
 * describe columns of the same object. SetHeading builds the visible grid columns, SetSqlSelect
 * picks the columns to read, and SetSqlOrder sorts on the request ID. The static Launch handler
 * opens the list as an MDI child of the form that raised the event.
 */
namespace TrlDeskNet
{
    using ExtCore;
    using ExtDeskNet;
    using System;
    using System.Windows.Forms;
    using TrlCore;

    public class TrlDesk_List_WebPageRequest : TrlDesk_Panel_List
    {
        /// <summary>
        /// Typed reference to the same object stored in the base sqltable, kept so the request
        /// columns and the joined sub-tables can be reached without a cast.
        /// </summary>
        private TrlCore_SqlTable_WebPageRequest sqlwebpagerequest { get; set; }

        public TrlDesk_List_WebPageRequest(TrlCore_Context context, ExtDesk_Form formCreator)
            : base(context, formCreator)
        {
            // Export is allowed or refused according to the context's global AllowExport setting.
            this.AllowExport = context.global.AllowExport;

            sqlwebpagerequest = new TrlCore_SqlTable_WebPageRequest(context);
            // The join is made once here, before SetHeading and SetSqlSelect read columns through
            // sqlwebpage, sqlwebpagevariant and sqlwebreferrer.
            sqlwebpagerequest.JoinSearchTables();

            sqltable = sqlwebpagerequest;

            TreeNodeImage = ExtDesk_Icon.html16;

            LaunchTitle = "Web Page Requests";
            LaunchProgressMessage = "Preparing web page request list...";
        } // TrlDesk_List_WebPageRequest

        /// <summary>
        /// Same setup as the constructor above, for callers that have no creating form to pass.
        /// </summary>
        public TrlDesk_List_WebPageRequest(TrlCore_Context context)
            : base(context)
        {
            this.AllowExport = context.global.AllowExport;
            sqlwebpagerequest = new TrlCore_SqlTable_WebPageRequest(context);
            sqlwebpagerequest.JoinSearchTables();
            sqltable = sqlwebpagerequest;

            TreeNodeImage = ExtDesk_Icon.html16;

            LaunchTitle = "Web Page Requests";
            LaunchProgressMessage = "Preparing web page request list...";
        } // TrlDesk_List_WebPageRequest

        /// <summary>
        /// Opens a web page card rather than a request card, with RecordID 0, as an MDI form.
        /// </summary>
        override public void ActionOpenNew()
        {
            ExtDesk_Panel_Card card = new TrlDesk_Card_WebPage(context, this);
            card.RecordID = 0;
            card.LaunchAsMDIForm(null);
        } // ActionOpenNew

        /// <summary>
        /// Event handler: the sender is cast to ExtDesk_Form and its context to TrlCore_Context, so
        /// a sender of another type makes a cast throw InvalidCastException.
        /// </summary>
        public static void Launch(Object sender, EventArgs eventargs)
        {
            var context = (TrlCore_Context)sender.GetContext();

            var panel = new TrlDesk_List_WebPageRequest(context, (ExtDesk_Form)sender);
            panel.LaunchAsMDIForm(true);
        } // Launch

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SetWindowTitle("Web Page Requests");
        } // PrepareControls

        override public void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        } // PrepareMenu_Edit

        override public void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        } // PrepareMenu_File

        override public void SetHeading()
        {
            // Existing columns are removed first, so a repeated call rebuilds the grid rather than
            // appending a second set.
            DeleteAllColumns();
            CreateIncludeColumn();

            CreateLinkColumn(sqlwebpagerequest.WebPageRequestId, "Web Page Request ID", 50);
            CreateTextBoxColumn_DateTime(sqlwebpagerequest.RequestTime, "Date / Time");

            CreateLinkColumn(sqlwebpagerequest.sqlwebpage.WebPageId, "Web Page ID", 50);
            CreateLinkColumn(sqlwebpagerequest.sqlwebpage.WebPageName, "Web Page Name", 250);

            CreateLinkColumn(sqlwebpagerequest.sqlwebpagevariant.WebPageVariantId, "Variant ID", 50);
            CreateLinkColumn(sqlwebpagerequest.sqlwebpagevariant.VariantName, "Variant Name", 250);

            CreateTextBoxColumn(sqlwebpagerequest.IPAddress, "IP Address", 100);

            CreateTextBoxColumn(sqlwebpagerequest.sqlwebreferrer.WebReferrerId, "Web Referrer ID", 50);
            CreateTextBoxColumn(sqlwebpagerequest.sqlwebreferrer.WebReferrerFull, "Web Referrer", 250);

            CreateTextBoxColumn(sqlwebpagerequest.RawUrl, "Raw URL", 200);
        } // SetHeading

        override public void SetSqlOrder()
        {
            // Rows are ordered on the request ID column; the second argument is passed through
            // unchanged.
            sqlwebpagerequest.SetOrder(sqlwebpagerequest.WebPageRequestId, 48683);
        } // SetSqlOrder

        override public void SetSqlSelect()
        {
            SelectClear();

            SelectColumn(sqlwebpagerequest.Include);
            SelectColumn(sqlwebpagerequest.WebPageRequestId);
            SelectColumn(sqlwebpagerequest.RequestTime);
            SelectColumn(sqlwebpagerequest.IPAddress);
            SelectColumn(sqlwebpagerequest.RawUrl);

            SelectColumn(sqlwebpagerequest.sqlwebpage.WebPageId);
            SelectColumn(sqlwebpagerequest.sqlwebpage.WebPageName);

            SelectColumn(sqlwebpagerequest.sqlwebpagevariant.WebPageVariantId);
            // The variant's WebPageId is read even though SetHeading gives it no grid column.
            SelectColumn(sqlwebpagerequest.sqlwebpagevariant.WebPageId);
            SelectColumn(sqlwebpagerequest.sqlwebpagevariant.VariantName);

            SelectColumn(sqlwebpagerequest.sqlwebreferrer.WebReferrerId);
            SelectColumn(sqlwebpagerequest.sqlwebreferrer.WebReferrerFull);
        } // SetSqlSelect

    }
}
