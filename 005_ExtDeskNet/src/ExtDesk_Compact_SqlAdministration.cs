/*
 * Shows a logon dialog that asks for a SQL Server username and password, with the application
 * version in the title bar. Validate rejects an empty username with a message box and returns
 * Abort. An empty password is accepted. The entered values stay in the two public text boxes.
 */
using System;
using System.Windows.Forms;

using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// SQLAdmin logon dialog.
    /// </summary>
    public class ExtDesk_Compact_SqlAdministration: ExtDesk_Panel_Info
    {
        public ExtDesk_TextBox ctlsaPassword;
        public ExtDesk_TextBox ctlsaUsername;

        public ExtDesk_Compact_SqlAdministration(
            ExtCore_Context context,
            Control controlOwner
            ) : base(context, controlOwner)
        {
            // This is the registry key that will hold window position details.
            WindowId = 51963;
            WindowPreferenceVersion = 1;
        }
                
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            base.Text = "SQLAdmin Logon - Version: " + context.global.ApplVersionNumber_Format_0_0_0000_00000;

            layout.OpenColumn();
            {
                ctlsaUsername = layout.CreateTextBox("Username: ", 100, 60);
                ctlsaPassword = layout.CreateTextBox("Password: ", 100, 60);
                // Masks the typed password with asterisks.
                ctlsaPassword.PasswordChar = '*';
            }
            layout.CloseColumn();
        }

        protected override DialogResult Validate(object sender, EventArgs evArgs)
        {
            // Only an exactly empty username is rejected, so a name made only of spaces passes.
            if (ctlsaUsername.Text == "")
            {
                MessageBox.Show("Please enter user Name for SQL Server.");
                return DialogResult.Abort;
            }

            return DialogResult.OK;
        }

    }
}
