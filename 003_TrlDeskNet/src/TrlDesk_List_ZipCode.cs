/*
 * Lists zip codes with city, state, county and sales tax rate, backed by one zip code table object
 * that also records this panel as its owner. There is only one constructor, so Launch sets
 * formCreator after building the panel and before launching it. The File menu adds a web zip code
 * load and a sales tax rate dialog that is handed the list's own table object. New records are
 * edited in a modal zip code card.
 */
namespace TrlDeskNet
{
    using ExtDeskNet;
    using System;
    using System.Windows.Forms;
    using TrlCore;

    public class TrlDesk_List_ZipCode : TrlDesk_Panel_List
    {
        private TrlCore_SqlTable_ZipCode sqlzipcode { get; set; }

        public TrlDesk_List_ZipCode(TrlCore_Context context)
            : base(context)
        {
            // The File menu is enabled here; PrepareMenu_File fills it with two entries.
            this.EnableMenuFile = true;
            this.ShowSummary_All = true;
            this.LoadDataGridAtStartup = false;
            this.AllowExport = context.global.AllowExport;

            sqlzipcode = new TrlCore_SqlTable_ZipCode(context);
            sqltable = sqlzipcode;

            // The table object gets a back reference to this panel.
            sqlzipcode.panelformOwner_Actual = this;

            TreeNodeImage = ExtDesk_Icon.pricelist16;

            LaunchTitle = "Zip Code List";
            LaunchProgressMessage = "Preparing zip code list...";
        } // TrlDesk_List_ZipCode

        override public void ActionOpenNew()
        {
            // RecordID 0 is set before Prepare, and FreeResources runs only after
            // LaunchAsModalDialog returns.
            var card = new TrlDesk_Card_ZipCode(context, this);
            card.RecordID = 0;
            card.Prepare();
            card.LaunchAsModalDialog();
            card.FreeResources();
        } // ActionOpenNew

        public static void Launch(Object sender, EventArgs eventargs)
        {
            var context = (TrlCore_Context)sender.GetContext();
            var panel = new TrlDesk_List_ZipCode(context);
            // formCreator is assigned here, before LaunchAsMDIForm, because this class has no
            // constructor that takes the creating form.
            panel.formCreator = (ExtDesk_Form)sender;
            panel.LaunchAsMDIForm(true);
        } // Launch

        public void OnClick_SetSalesTaxRate(Object sender, EventArgs evArgs)
        {
            var compact = new TrlDesk_Compact_SetSalesTaxRate(context, this);
            // The dialog is handed the list's own zip code table object before it is shown.
            compact.sqlzipcode = sqlzipcode;
            compact.LaunchAsModalDialog();
            compact.FreeResources();
        } // OnClick_SetSalesTaxRate

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SetWindowTitle("Zip Code");
        } // PrepareControls

        override public void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        } // PrepareMenu_Edit

        override public void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
            // The load entry uses a static handler from the administration utility; the rate entry
            // uses this panel's own handler.
            menufile.Add("Load Zip Codes", TrlDesk_Util_Administration.OnClickLoadZipCodes_Web);
            menufile.Add("Set Sales Tax Rates", OnClick_SetSalesTaxRate);
        } // PrepareMenu_File

        override public void SetHeading()
        {
            DeleteAllColumns();

            CreateIncludeColumn();

            CreateLinkColumn(sqlzipcode.ZipCodeKey, "ID", 50);
            CreateLinkColumn(sqlzipcode.ZipCode, "Zip Code", 50);

            CreateTextBoxColumn(sqlzipcode.City, "City", 120);
            CreateTextBoxColumn(sqlzipcode.State, "State", 40);
            CreateTextBoxColumn(sqlzipcode.County, "County", 120);

            // The sales tax rate is shown in a decimal column, 80 wide.
            CreateDecimalColumn(sqlzipcode.SalesTaxRate, "Sales Tax Rate", 80);
        } // SetHeading

        override public void SetSqlSelect()
        {
            SelectClear();
            SelectColumn(sqlzipcode.Include);

            SelectColumn(sqlzipcode.ZipCodeKey);
            SelectColumn(sqlzipcode.ZipCode);

            SelectColumn(sqlzipcode.City);
            SelectColumn(sqlzipcode.State);
            SelectColumn(sqlzipcode.County);

            SelectColumn(sqlzipcode.SalesTaxRate);
        } // SetSqlSelect

    }
}
