/*
 * Lets the logged-on user delete all of their saved window size and location preference records.
 * The process button is enabled only while the single checkbox is ticked, through
 * OnCheckedChanged_ClearWindowPreferences. ActionProcess deletes the user's rows inside an audit
 * transaction. It refreshes the desk-level window preference records on that connection before
 * committing.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{
	public class TrlDesk_Compact_DeleteWindowPreferences : TrlDesk_Panel_Process
	{
		public ExtDesk_CheckBox ctlDeleteWindowPreferences;
		public ExtDesk_RichTextBox ctlMessage;
		public ExtCore_SqlTable_WindowPreference sqlwindowpreferencexx;

		public TrlDesk_Compact_DeleteWindowPreferences (TrlCore_Context context, Object objOwner) : base (context, objOwner)
		{
	// Self-initializing stuff
			this.WindowId = 52147;
			this.WindowPreferenceVersion = 1;
		}
//-----------------------------------------------------------------------------------------------------------------

        public override DialogResult ActionProcess(object sender, EventArgs eventargs)
        {
			ExtCore_SqlConn sqlconn = null;

			if (this.ctlDeleteWindowPreferences.Checked)
			{
				// Uses a new local table object; the sqlwindowpreferencexx field is not involved.
				ExtCore_SqlTable_WindowPreference sqlwindowpreference = new ExtCore_SqlTable_WindowPreference (context);
				sqlwindowpreference.BeginAuditTran (ref sqlconn, sqlwindowpreference.TableId, 0, "Delete Window preference settings");

				// Only the logged-on user's rows are deleted.
				sqlwindowpreference.AltWhere (sqlwindowpreference.UserId, "=", context.global.LogonUserIdFromUserTable);
				sqlwindowpreference.SqlDelete (sqlconn);
				// Reloaded through globalDesk on the open connection before the commit, so the
				// refresh already sees the delete.
				this.globalDesk.GetWindowPreferenceRecords_Refresh (sqlconn);
				sqlwindowpreference.CommitAuditTran (ref sqlconn);
			}
			// Shown whether or not the checkbox was ticked.
			ExtCore_Util.DisplayResult (context, this, "Operation complete.");
			return DialogResult.OK;
        }
//-----------------------------------------------------------------------------------------------------------------

		public void OnCheckedChanged_ClearWindowPreferences (object sender, EventArgs evArgs)
		{
			// intVal is 1 when ticked and 0 otherwise, and it selects which button call runs.
			int intVal = 0;
			if (this.ctlDeleteWindowPreferences.Checked) {intVal ++;}

			if (intVal == 0) {this.DisableProcessButton ();}
			else {this.EnableProcessButton ();}
		}
//-----------------------------------------------------------------------------------------------------------------

		protected override void PrepareControls (ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			base.Text = "Delete Window Preferences";

			this.ctlDeleteWindowPreferences = layout.CreateCheckBox ("Delete custom window size and location preferences", 300);
			this.ctlDeleteWindowPreferences.RegisterCheckedChanged (this.OnCheckedChanged_ClearWindowPreferences);

			// The button starts disabled, and only ticking the checkbox enables it.
			base.DisableProcessButton ();
		}
//------------------------------------------------------------------------  

		public override void VerifyParameters ()
		{
		}
//------------------------------------------------------------------------  
    }
}
