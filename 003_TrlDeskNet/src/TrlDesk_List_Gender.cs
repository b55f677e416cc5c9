/*
 * Shows genders as a grid panel with ID, code and description columns. Each constructor points the
 * base list's sqltable at a gender table object, and SetHeading and SetSqlSelect use that object's
 * fields. Launch opens the list as an MDI form from an event whose sender is the creating form.
 * ActionOpenNew opens a modal gender card for a new record and frees it after the card closes.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using ExtDesk = ExtDeskNet;
using static ExtDeskNet.ExtDesk_Object_ExtensionMethods;

namespace TrlDeskNet
{
    public class TrlDesk_List_Gender : TrlDesk_Panel_List
    {
        /// <summary>
        /// Shared with the base class through sqltable, so the fields used here are the ones the
        /// base list queries and binds.
        /// </summary>
        TrlCore.TrlCore_SqlTable_Gender sqlgender { get; set; }

        public TrlDesk_List_Gender(TrlCore.TrlCore_Context context, ExtDesk.ExtDesk_Form formCreator) : base (context, formCreator)
        {
            AllowExport = context.global.AllowExport;
            sqlgender = new TrlCore.TrlCore_SqlTable_Gender(context);
            sqltable = sqlgender;
            TreeNodeImage = ExtDesk.ExtDesk_Icon.user16a;
            LaunchTitle = "Gender List";
            LaunchProgressMessage = "Preparing gender list...";				
		}

        /// <summary>
        /// Does the same setup as the constructor above, but without a creating form.
        /// </summary>
        public TrlDesk_List_Gender(TrlCore.TrlCore_Context context) : base(context)
        {
            AllowExport = context.global.AllowExport;
            sqlgender = new TrlCore.TrlCore_SqlTable_Gender(context);
            sqltable = sqlgender;
            TreeNodeImage = ExtDesk.ExtDesk_Icon.user16a;
            LaunchTitle = "Gender List";
            LaunchProgressMessage = "Preparing gender list...";
        }

        public override void ActionOpenNew()
        {
            ExtDesk.ExtDesk_Panel_Card cardNode = new TrlDesk_Card_Gender(context, this);
            // RecordID 0 makes the card start a new gender instead of loading an existing one.
            cardNode.RecordID = 0;
            cardNode.LaunchAsModalDialog();
            cardNode.FreeResources();
        }

        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context) sender.GetContext();
            // The sender must be an ExtDesk_Form with a TrlCore_Context, because it is cast both
            // for the context and as the creator.
            ExtDesk.ExtDesk_Panel_List listNode = new TrlDesk_List_Gender(context, (ExtDesk.ExtDesk_Form) sender);
            listNode.LaunchAsMDIForm(true);
        }

        protected override void PrepareControls(ExtDesk.ExtDesk_Panel panel, ExtDesk.ExtDesk_Layout layout)
        {
            SetWindowTitle("Genders");
        }

        public override void PrepareMenu_Edit(ExtDesk.ExtDesk_ToolStripDropDownButton menuedit, ExtDesk.ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }

        public override void PrepareMenu_File(ExtDesk.ExtDesk_ToolStripDropDownButton menufile, ExtDesk.ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }

        public override void SetHeading()
        {
            DeleteAllColumns();
            CreateIncludeColumn();
            CreateLinkColumn(sqlgender.GenderId, "Gender ID", 50);
            // Code is shown as plain text, while ID and Description are link columns.
            CreateTextBoxColumn(sqlgender.Code, "Code", 50);
            CreateLinkColumn(sqlgender.Description, "Description", 250);
        }

        public override void SetSqlSelect()
        {
            SelectClear();
            SelectColumn(sqlgender.Include);
            SelectColumn(sqlgender.GenderId);
            SelectColumn(sqlgender.Code);
            // Every column shown in SetHeading is selected here, along with the Include flag.
            SelectColumn(sqlgender.Description);
        }

        public override void UpgradeCache()
        {
        }
    }
}
