using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    /// <summary>
    /// Record card for one bounced email address; the shared card base class drives load, save and
    /// delete through the table assigned in the constructor.
    /// </summary>
    public class TrlDesk_Int_Card_EmailBounce : TrlDesk_Panel_Card
    {
        public TrlCore_Context context
        {
            get
            {
                return base.context;
            }
        }

        private TrlCore_SqlTable_EmailBouncedList sqlemailbounce;

    // ===============================================================================================================
    // G E N E R I C:     M A I N T E N A N C E    E M A I L    B O U N C E    C A R D
    //
    public TrlDesk_Int_Card_EmailBounce(TrlCore.TrlCore_Context context, object objOwner) : base(context, objOwner)
        {
            // The table object must exist before PrepareControls runs, because every control there
            // binds to one of its columns.
            sqlemailbounce = new TrlCore_SqlTable_EmailBouncedList(context);

            base.WindowId = 52133;
            base.WindowPreferenceVersion = 1;

            base.IncludeTabControl = true;

            base.Text = "Bounced Email Record";

            base.ShowSaveButton = true;
            base.ShowCancelButton = true;
            base.ShowDeleteButton = true;
            base.ShowPrintButton = false;
            base.ShowSaveAndCloseButton = true;

            // Handing the table to the base is what lets the standard Save, Cancel and Delete
            // buttons act on this record.
            base.sqltable = sqlemailbounce;
        }


        // Create Main Page

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            layout.OpenSection(); // ============ S E C T I O N ============
            layout.OpenColumn();

            // The bounce count is shown as a text box bound to the column, so edits here are saved
            // with the rest of the record.
            layout.CreateTextBox("E-mail Address", 200, sqlemailbounce.EmailAddress, true);
            layout.CreateDateTimePicker("Date Created", 200, sqlemailbounce.DateCreated);
            layout.CreateDateTimePicker("Date Last Bounced", 200, sqlemailbounce.DateLastBounced);
            layout.CreateTextBox("Bounce Count", 200, sqlemailbounce.BounceCount, true);
            layout.CreateCheckBox("Reset", 200, sqlemailbounce.Reset);
            layout.CreateDateTimePicker("Date Reset", 200, sqlemailbounce.DateReset);

            layout.CloseColumn();
            layout.CloseSection(); // ============ S E C T I O N ============

            layout.OpenSection(); // ============ S E C T I O N ============
            layout.OpenColumn();
            // The message body gets its own section so the rich text box can take the full 500 by
            // 250 area below the fields.
            layout.CreateRichTextBox(500, 250, sqlemailbounce.MessageBody);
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
