/*
 * Shows one stored e-mail message read-only: subject, creation date, creator name and HTML body,
 * in a single column bound to a message table object. PrepareControls reads the subject, record id
 * and creator id from that object, so the record must already be loaded when the controls are
 * built.
 */
using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;
using ExtCore;

namespace TrlDeskNet
{
    public class TrlDesk_Card_Email_Message : TrlDesk_Panel_Card
    {
        public ExtDesk_RichTextBox ctlMessage;
        public ExtDesk_TextBox ctlCreateUser;
        public ExtDesk_TextBox ctlDateCreated;
        public ExtDesk_TextBox ctlSubject;
        public TrlCore_SqlTable_EmailMessage sqlmessage;

        public TrlDesk_Card_Email_Message(TrlCore_Context context,object objCreator) : base(context,objCreator)
        {
            sqlmessage = new TrlCore_SqlTable_EmailMessage(context);

            base.WindowId = 52014;
            base.WindowPreferenceVersion = 1;
            base.IncludeTabControl = false;
            base.ShowSaveButton = true;
            base.ShowCancelButton = true;
            base.ShowSaveAndCloseButton = true;
            base.sqltable = sqlmessage;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            layout.EventHandler_Activity = ActionActivity;

            layout.OpenColumn();
            layout.y += 5;
            ctlSubject = layout.CreateTextBox("Subject", 600, sqlmessage.Subject, true, 0, 0);
            ctlSubject.ReadOnly = true;
            ctlDateCreated = layout.CreateTextBox("Date Created", 100, sqlmessage.DateCreated, true, 0, 0);
            ctlDateCreated.ReadOnly = true;
            ctlCreateUser = layout.CreateTextBox("Created By", 200, 255);
            // This box is not bound to a field; its text is the name looked up once from the
            // record's CreateVoterId while the controls are built.
            ctlCreateUser.Text = context.global.GetVoterName(sqlmessage.CreateVoterId.Data);
            ctlCreateUser.ReadOnly = true;
            layout.CreateLabel("Message Text");
            ctlMessage = layout.CreateRichTextBox(600, 380, sqlmessage.BodyHtml);
            ctlMessage.ReadOnly = true;
            ctlMessage.AnchorAllSides();
            layout.CloseColumn();
            // The title combines subject and id, e.g. subject "Welcome" with RecordID 17 gives
            // "Welcome (17) Message".
            base.Text = sqlmessage.Subject.Text + " (" + sqlmessage.RecordID.ToString() + ") Message";
            return;
        }

        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {}
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {}
    }
}
