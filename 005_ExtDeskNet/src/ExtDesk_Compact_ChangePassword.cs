/*
 * Shows a small dialog in which the logged-on user changes their own password. PrepareControls
 * builds three text boxes and a checkbox, and it must run before ActionProcess, which uses those
 * controls. ActionProcess reads the user's row and checks the typed current password against it.
 * It then validates the two new entries and writes the new password inside an audited transaction
 * on the primary database. The checkbox handler switches all three boxes between masked and plain
 * display.
 */
using ExtCore;
using System;
using System.Windows.Forms;

namespace ExtDeskNet
{
    public class ExtDesk_Compact_ChangePassword : ExtDesk_Panel_Process
    {
        /// <summary>
        /// These stay null until PrepareControls assigns them, and both ActionProcess and the
        /// checkbox handler use them without checking.
        /// </summary>
        private ExtDesk_TextBox ctlCurrentPassword = null;
        private ExtDesk_TextBox ctlNewPassword = null;
        private ExtDesk_TextBox ctlNewPasswordRepeated = null;
        private ExtDesk_CheckBox ctlShowPasswords = null;

        public ExtDesk_Compact_ChangePassword(ExtCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            WindowId = 54125;
            WindowPreferenceVersion = 1;
        }

        public override DialogResult ActionProcess(Object sender, EventArgs evArgs)
        {
            ExtCore_SqlTable_User sqluser = (ExtCore_SqlTable_User)context.global.sqluserTemplate.GetInstance();

            sqluser.SelectColumn(sqluser.UserId);
            sqluser.SelectColumn(sqluser.LogonPassword);
            sqluser.SelectColumn(sqluser.EncryptionSalt);

            // Only the three selected columns are read, from the row whose id is the logged-on
            // user's id. The same instance is updated later, so its UserId.Data supplies the key
            // for the update.
            sqluser.SqlRead(null, context.global.LogonUserIdFromUserTable);

            // The comparison is exact and does not trim, so a stray space in the typed value fails
            // the check.
            if (ctlCurrentPassword.Text != sqluser.LogonPassword.Text)
            {
                ctlCurrentPassword.Focus();
                ExtDesk_MessageBox.DisplayError("Please reenter the current password -- the value currently provided is not correct.");
                return DialogResult.Abort;
            }

            // Blank or whitespace-only entries are rejected here, but the untrimmed text is what
            // gets compared and saved.
            if (ctlNewPassword.Text.Trim() == "")
            {
                ctlNewPassword.Focus();
                ExtDesk_MessageBox.DisplayError("Please enter a new password");
                return DialogResult.Abort;
            }

            if (ctlNewPasswordRepeated.Text.Trim() == "")
            {
                ctlNewPasswordRepeated.Focus();
                ExtDesk_MessageBox.DisplayError("Please enter new password again");
                return DialogResult.Abort;
            }

            // The comparison is exact, so "abc" and "abc " both pass the blank checks above but
            // fail here.
            if (ctlNewPasswordRepeated.Text != ctlNewPassword.Text)
            {
                ctlNewPassword.Focus();
                ExtDesk_MessageBox.DisplayError("Please reenter new passwords -- the values currently provided do not match.");
                return DialogResult.Abort;
            }

            // Validation failures return Abort. A transaction that does not report OK returns
            // Cancel, and only a committed update returns OK.
            if (ProcessTransaction(context.global.sqldatabasePrimary, delegate(ExtCore_SqlConn sqlconn)
            {
                sqluser.BeginAuditTran(sqlconn, sqluser.TableId, sqluser.UserId.Data, "Change password");
                sqluser.LogonPassword.Text = ctlNewPassword.Text;
                sqluser.SqlUpdate(sqlconn, sqluser.UserId.Data);
                sqluser.CommitAuditTran(sqlconn);
                return SqlResult.OK;
            }) != SqlResult.OK)
            {
                return DialogResult.Cancel;
            }

            return DialogResult.OK;
        }

        private void OnCheckedChangedShowPasswords(Object sender, EventArgs args)
        {
            if (ctlShowPasswords.Checked)
            {
                // A null character turns masking off, so the typed characters are shown.
                ctlCurrentPassword.PasswordChar = '\0';
                ctlNewPassword.PasswordChar = '\0';
                ctlNewPasswordRepeated.PasswordChar = '\0';
            }
            else
            {
                ctlCurrentPassword.PasswordChar = '*';
                ctlNewPassword.PasswordChar = '*';
                ctlNewPasswordRepeated.PasswordChar = '*';
            }
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SetWindowTitle("Change Password");

            layout.OpenColumn(160);
            ctlCurrentPassword = layout.CreateTextBox("Current password", 200, 255);
            ctlNewPassword = layout.CreateTextBox("New password", 200, 255);
            ctlNewPasswordRepeated = layout.CreateTextBox("New password entered again", 200, 255);
            layout.x += 180;
            ctlShowPasswords = layout.CreateCheckBox("Show passwords");
            layout.CloseColumn();

            // Masking starts on, and only the checkbox handler changes it afterwards.
            ctlCurrentPassword.PasswordChar = '*';
            ctlNewPassword.PasswordChar = '*';
            ctlNewPasswordRepeated.PasswordChar = '*';

            ctlShowPasswords.RegisterCheckedChanged(OnCheckedChangedShowPasswords);
        }
    }
}
