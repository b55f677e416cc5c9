/*
 * Edits one email daemon code row through a TrlCore_SqlTable_EmailDaemonCode instance that the
 * base card uses as its table. PrepareControls puts the code, creation date, action, domain id and
 * short description in a first section, and the full description in a rich text box in a second
 * section. The edit and file menus and the user tool strip get nothing added.
 */
using System;


using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Int_Card_EmailDaemonCode : TrlDesk_Panel_Card
    {
        public TrlCore_Context context
        {
            get
            {
                return base.context;
            }
        }

        private TrlCore_SqlTable_EmailDaemonCode sqldaemoncode;

    public TrlDesk_Int_Card_EmailDaemonCode(TrlCore.TrlCore_Context context, object objOwner) : base(context, objOwner)
        {
            sqldaemoncode = new TrlCore_SqlTable_EmailDaemonCode(context);

            base.WindowId = 52135;
            base.WindowPreferenceVersion = 1;

            base.IncludeTabControl = true;

            base.Text = "Bounced Email Record";

            base.ShowSaveButton = true;
            base.ShowCancelButton = true;
            base.ShowDeleteButton = true;
            base.ShowPrintButton = false;
            base.ShowSaveAndCloseButton = true;

            // Handing this instance to the base card as sqltable lets the controls bound in
            // PrepareControls read and save through it.
            base.sqltable = sqldaemoncode;
        }


        // Create Main Page

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            layout.OpenSection(); // ============ S E C T I O N ============
            layout.OpenColumn();

            layout.CreateTextBox("Daemon Code", 200, sqldaemoncode.DaemonCodes, true);
            layout.CreateDateTimePicker("Date Created", 200, sqldaemoncode.DateCreated);
            layout.CreateTextBox("Action ToDo", 200, sqldaemoncode.ActionToDoId, true);
            layout.CreateTextBox("Domain Id", 200, sqldaemoncode.DomainId, true);
            layout.CreateTextBox("Short Description", 395, sqldaemoncode.DescriptionShort, true);


            layout.CloseColumn();
            layout.CloseSection(); // ============ S E C T I O N ============

            layout.OpenSection(); // ============ S E C T I O N ============
            layout.OpenColumn();
            // The full description gets a section of its own, 500 by 225, below the single-column
            // fields.
            layout.CreateRichTextBox(500, 225, sqldaemoncode.DescriptionFull);
            layout.CloseColumn();
            layout.CloseSection(); // ============ S E C T I O N ============
        }

        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }

        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }

        public override void PrepareToolStrip_User(ExtDesk_ToolStrip toolstrip)
        {
        }
    }
}
