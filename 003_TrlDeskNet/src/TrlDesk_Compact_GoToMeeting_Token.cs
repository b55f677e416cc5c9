/*
 * Lets the user view and edit three access tokens stored in the registry table under one user key.
 * PrepareControls loads each token into a text box and checkpoints it. ActionProcess writes back
 * only the boxes whose text differs from their checkpoint, all inside one audit transaction.
 */
using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{

    public class TrlDesk_Compact_GoToMeeting_Token : TrlDesk_Panel_Process
    {

        public ExtDesk_TextBox ctlMark;

        public ExtDesk_TextBox ctlJoel;

        public ExtDesk_TextBox ctlJim;


        public TrlDesk_Compact_GoToMeeting_Token(TrlCore_Context context, System.Windows.Forms.Control controlOwner) : base(context, controlOwner)
        {
            WindowId = 51700;
            WindowPreferenceVersion = 1;

        }


        public override System.Windows.Forms.DialogResult ActionProcess(object sender, EventArgs evArgs)
        {
            ExtCore_SqlConn sqlconn = null;

            // The audit transaction is begun before checking whether anything changed, so it is
            // started even when no token was edited.
            context.global.sqlregistry.BeginAuditTran(ref sqlconn, context.global.sqlregistry.TableId, 0, "Update registry: Goto Meeting Tokens");

            // Each box is compared with its checkpointed text, so an unchanged token is not
            // rewritten; a value edited and then restored also counts as unchanged.
            if (ctlMark.Text != ctlMark.Checkpoint_Text) context.global.sqlregistry.SetRegistry(sqlconn, ExtCore_GoToMeeting_API.TokenUserKey, (int)TrlCore_Enum_Key.GoToMeeting_Access_token_Mark, ctlMark.Text);
            if (ctlJoel.Text != ctlJoel.Checkpoint_Text) context.global.sqlregistry.SetRegistry(sqlconn, ExtCore_GoToMeeting_API.TokenUserKey, (int)TrlCore_Enum_Key.GoToMeeting_Access_token_Joel, ctlJoel.Text);
            if (ctlJim.Text != ctlJim.Checkpoint_Text) context.global.sqlregistry.SetRegistry(sqlconn, ExtCore_GoToMeeting_API.TokenUserKey, (int)TrlCore_Enum_Key.GoToMeeting_Access_token_Jim, ctlJim.Text);



            // Commits only when the connection is non-null after the begin call.
            if (sqlconn != null) context.global.sqlregistry.CommitAuditTran(ref sqlconn);



            return System.Windows.Forms.DialogResult.OK;

        }


        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SupportsResizing = true;

            layout.OpenColumn(160);
            ctlMark = layout.CreateTextBox("Alex's token key", 300, 60);
            // Read with a null connection, outside any transaction.
            ctlMark.Text = context.global.sqlregistry.GetRegistry(null, ExtCore_GoToMeeting_API.TokenUserKey, (int)TrlCore_Enum_Key.GoToMeeting_Access_token_Mark);
            // Records the loaded text as the baseline that ActionProcess compares against.
            ctlMark.Checkpoint();

            ctlJoel = layout.CreateTextBox("Robin's token key", 300, 60);
            ctlJoel.Text = context.global.sqlregistry.GetRegistry(null, ExtCore_GoToMeeting_API.TokenUserKey, (int)TrlCore_Enum_Key.GoToMeeting_Access_token_Joel);
            ctlJoel.Checkpoint();


            ctlJim = layout.CreateTextBox("Casey's token key", 300, 60);
            ctlJim.Text = context.global.sqlregistry.GetRegistry(null, ExtCore_GoToMeeting_API.TokenUserKey, (int)TrlCore_Enum_Key.GoToMeeting_Access_token_Jim);
            ctlJim.Checkpoint();
            layout.CloseColumn();
        }



    }

}
