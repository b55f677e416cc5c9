/*
 * Lists products in a grid with their type and event. It uses one product table, joined to the
 * event and product type tables so those columns can be selected and shown. Both constructors set
 * the same state and differ only in whether a creating form is passed to the base. SetSqlSelect
 * and SetHeading read the same fields, new products open in a modal card, and the edit and file
 * menus get no extra items.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_List_Product : TrlDesk_Panel_List
    {
        /// <summary>
        /// The same object as the base sqltable, kept with its concrete type for its product and
        /// joined fields.
        /// </summary>
        TrlCore_SqlTable_Product sqlproduct { get; set; }

        public TrlDesk_List_Product(TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
        {
            this.LoadDataGridAtStartup = false;
            this.ShowSummary_All = true;
            this.AllowExport = context.global.AllowExport;

            this.sqlproduct = new TrlCore_SqlTable_Product(context);
            // The joins are set up here, before SetSqlSelect selects any sqlevent or
            // sqlproducttype field.
            this.sqlproduct.JoinOuter_Event();
            this.sqlproduct.JoinOuter_ProductType();
            this.sqltable = this.sqlproduct;

            this.TreeNodeImage = ExtDesk_Icon.pricelist16;
            this.LaunchTitle = "Product List";
            this.LaunchProgressMessage = "Preparing product list...";
        }

        public TrlDesk_List_Product(TrlCore_Context context) : base(context)
        {
            this.LoadDataGridAtStartup = false;
            this.ShowSummary_All = true;
            this.AllowExport = context.global.AllowExport;

            this.sqlproduct = new TrlCore_SqlTable_Product(context);
            this.sqlproduct.JoinOuter_Event();
            this.sqlproduct.JoinOuter_ProductType();
            this.sqltable = this.sqlproduct;

            this.TreeNodeImage = ExtDesk_Icon.pricelist16;
            this.LaunchTitle = "Product List";
            this.LaunchProgressMessage = "Preparing product list...";
        }

        public override void ActionOpenNew()
        {
            // RecordID 0 opens a blank card, which is freed after the dialog closes; the list is
            // not refreshed here.
            ExtDesk_Panel_Card cardForm = new TrlDesk_Card_Product(this.context, this);
            cardForm.RecordID = 0;

            cardForm.LaunchAsModalDialog();
            cardForm.FreeResources();
        }

        public override void ActionRefresh()
        {
            // Refresh goes through the base StandardRefresh.
            this.StandardRefresh();
            return;
        }

        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore_Context) sender.GetContext();
            // The sender supplies both the context and the creating form.
            ExtDesk_Panel_List listForm = new TrlDesk_List_Product(context, (ExtDesk_Form) sender);
            listForm.LaunchAsMDIForm(true);
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            this.SetWindowTitle("Products");
            return;
        }

        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
            return;
        }

        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
            return;
        }

        public override void SetHeading()
        {
            this.DeleteAllColumns();
            this.CreateIncludeColumn();
            this.CreateLinkColumn (this.sqlproduct.ProductId,   "ID",         30);
            this.CreateLinkColumn (this.sqlproduct.Description, "Name",       275);
            this.CreateTextBoxColumn(this.sqlproduct.Code,      "Code",       95);
            this.CreateTextBoxColumn(this.sqlproduct.sqlproducttype.Description,   "Type",         80);
            this.CreateTextBoxColumn_Format2(this.sqlproduct.UnitPrice,            "Unit Price",    60);
            this.CreateTextBoxColumn_Format2(this.sqlproduct.UnitCost,             "Unit Cost",     60);
            // Width 1 keeps this link column almost hidden, while the event name beside it is
            // shown.
            this.CreateLinkColumn(this.sqlproduct.sqlevent.EventId,       "Event ID",    1);
            this.CreateLinkColumn(this.sqlproduct.sqlevent.EventName,     "Event Name",  160);
        }

        public override void SetSqlSelect()
        {
            // Columns are selected on the product table itself, including the joined event and
            // type fields that SetHeading shows.
            this.sqlproduct.SelectColumn(this.sqlproduct.Include);
            this.sqlproduct.SelectColumn(this.sqlproduct.ProductId);
            this.sqlproduct.SelectColumn(this.sqlproduct.Description);
            this.sqlproduct.SelectColumn(this.sqlproduct.Code);
            this.sqlproduct.SelectColumn(this.sqlproduct.UnitPrice);
            this.sqlproduct.SelectColumn(this.sqlproduct.UnitCost);
            this.sqlproduct.SelectColumn(this.sqlproduct.sqlevent.EventId);
            this.sqlproduct.SelectColumn(this.sqlproduct.sqlevent.EventName);
            this.sqlproduct.SelectColumn(this.sqlproduct.sqlproducttype.Description);
        }
    }
}
