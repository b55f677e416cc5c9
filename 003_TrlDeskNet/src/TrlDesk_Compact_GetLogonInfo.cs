/*
 * Prompts for a new member's portal logon user id and password, prefilled from DefaultUser and
 * DefaultPassword. Validate accepts only a non-blank user id that is not already owned by a
 * different user record.
 */
using ExtCore;
using System;

using System.Windows.Forms;


using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_GetLogonInfo : TrlDesk_Panel_Info
    {
        public ExtDesk_TextBox ctlUser;
        public ExtDesk_TextBox ctlPassword;
        /// <summary>
        /// Id of the user the credentials are for; a logon id already held by this same user passes
        /// validation.
        /// </summary>
        public int UserId;

        public string DefaultUser = "";
        public string DefaultPassword = "";


        public TrlDesk_Compact_GetLogonInfo(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            WindowId = 52532;
            WindowPreferenceVersion = 1;

            AutoAccept = true;
        }



        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {

            this.Text = "Enter Logon Credentials for New Member";

            layout.OpenColumn(70);

            layout.OpenGroup("Membership portal logon credentials");
            ctlUser = layout.CreateTextBox("User ID", 200, 50);
            ctlUser.Text = DefaultUser;
            ctlPassword = layout.CreateTextBox("Password", 200, 50);
            // Masks the password as it is typed.
            ctlPassword.PasswordChar = '*';
            ctlPassword.Text = DefaultPassword;

            layout.CloseGroup();
            layout.CloseColumn();

        }


        protected override DialogResult Validate(object sender, EventArgs evArgs)
        {
            // TrimEnd with an empty array trims whitespace, so a whitespace-only id counts as
            // blank.
            if (ctlUser.Text.TrimEnd(Array.Empty<char>()) == "")
            {
                ExtDesk_Util.DisplayError("Please enter a logon user ID");
                return DialogResult.Abort;
            }

            TrlCore_SqlTable_User sqluser = TrlCore_SqlTable_User.Read_ByLogonUserId_Static(context, ctlUser.Text);
            // The lookup uses the text as typed, trailing spaces included. A match with another
            // UserId is a conflict: UserId 12 entering an id held by user 40 is rejected, while
            // user 12's own id is accepted.
            if (sqluser != null)
                if (sqluser.UserId.Data != UserId)
                {
                    ExtDesk_Util.DisplayError("Logon user ID \"" + ctlUser.Text + "\" is already in Use.  Please enter another user id.");
                    return DialogResult.Abort;
                }

            return DialogResult.OK;
        }


    }
}
