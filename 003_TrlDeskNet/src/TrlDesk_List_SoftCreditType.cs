/*
 * Lists soft credit types by ID and description, binding a soft credit type table joined to its
 * search tables as the base list's sqltable. SetSqlSelect and SetHeading define the query and grid
 * columns. The New action opens a modal card for a new record, and no menu items are added.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_List_SoftCreditType : TrlDesk_Panel_List
    {
        private TrlCore_SqlTable_SoftCreditType sqlsoftcredittype { get; set; }

        public TrlDesk_List_SoftCreditType(TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
        {
            // No license check is made here. AllowExport follows the global setting, and editing
            // keeps the base default.
            AllowExport = context.global.AllowExport;
            sqlsoftcredittype = new TrlCore_SqlTable_SoftCreditType(context);
            sqlsoftcredittype.JoinSearchTables();
            sqltable = sqlsoftcredittype;

            TreeNodeImage = ExtDesk_Icon.pricelist16;

            LaunchTitle = "Soft Credit Type List";
            LaunchProgressMessage = "Preparing soft credit type list...";
        }

        public override void ActionOpenNew()
        {
            TrlDesk_Card_SoftCreditType card;

            // The card is opened with RecordID 0, as this is the New action. It runs modally, and
            // its resources are freed once it closes.
            card = new TrlDesk_Card_SoftCreditType(context, (TrlDesk_Panel_List)this);
            card.RecordID = 0;

            card.LaunchAsModalDialog();
            card.FreeResources();
        }

        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context;
            ExtDesk_Panel_List list;

            // The sender supplies the context and also becomes the form creator, so it must be an
            // ExtDesk_Form.
            context = (TrlCore_Context)sender.GetContext();

            list = new TrlDesk_List_SoftCreditType(context, (ExtDesk_Form)sender);
            list.LaunchAsMDIForm(true, null);
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SetWindowTitle("Soft Credit Types");
        }

        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }

        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }

        public override void SetHeading()
        {
            DeleteAllColumns();
            CreateIncludeColumn();
            CreateLinkColumn(sqlsoftcredittype.SoftCreditTypeId, "ID", 50);
            CreateLinkColumn(sqlsoftcredittype.Description, "Description", 250);
        }

        public override void SetSqlSelect()
        {
            SelectClear();
            // This selects exactly the columns SetHeading shows, including the include flag.
            SelectColumn(sqlsoftcredittype.Include);
            SelectColumn(sqlsoftcredittype.SoftCreditTypeId);
            SelectColumn(sqlsoftcredittype.Description);
        }
    }
}
