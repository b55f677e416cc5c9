/*
 * Lists projects by ID and description in a grid backed by one project table. Both constructors
 * set the same state and differ only in passing a creating form to the base; new projects open in
 * a modal card, and the menus get no extra items.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_List_Project : TrlDesk_Panel_List
    {
        /// <summary>
        /// The same object as the base sqltable, typed so its project fields can be reached.
        /// </summary>
        TrlCore_SqlTable_Project sqlproject { get; set; }

        public TrlDesk_List_Project(TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
        {
            this.AllowExport = context.global.AllowExport;

            this.sqlproject = new TrlCore_SqlTable_Project(context);
            this.sqltable = this.sqlproject;
            this.TreeNodeImage = ExtDesk_Icon.pricelist16;
            this.LaunchTitle = "Project List";
            this.LaunchProgressMessage = "Preparing project list...";
        }

        public TrlDesk_List_Project(TrlCore_Context context) : base(context)
        {
            this.AllowExport = context.global.AllowExport;

            this.sqlproject = new TrlCore_SqlTable_Project(context);
            this.sqltable = this.sqlproject;
            this.TreeNodeImage = ExtDesk_Icon.pricelist16;
            this.LaunchTitle = "Project List";
            this.LaunchProgressMessage = "Preparing project list...";
        }

        public override void ActionOpenNew()
        {
            // RecordID 0 opens a blank card, which is freed once the dialog closes.
            ExtDesk_Panel_Card cardForm = new TrlDesk_Card_Project(this.context, this);
            cardForm.RecordID = 0;

            cardForm.LaunchAsModalDialog();
            cardForm.FreeResources();
        }

        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore_Context) sender.GetContext();
            // The sender supplies both the context and the creating form.
            ExtDesk_Panel_List listForm = new TrlDesk_List_Project(context, (ExtDesk_Form) sender);
            listForm.LaunchAsMDIForm(true);
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            this.SetWindowTitle("Projects");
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
            this.CreateLinkColumn (this.sqlproject.ProjectId,   "Project ID",             50);
            this.CreateLinkColumn (this.sqlproject.Description, "Project Description",   250);
        }

        public override void SetSqlSelect()
        {
            // Clears earlier selections, then picks the fields behind the include, ID and
            // description columns.
            this.SelectClear();
            this.SelectColumn(this.sqlproject.Include);
            this.SelectColumn(this.sqlproject.ProjectId);
            this.SelectColumn(this.sqlproject.Description);
        }
    }
}
