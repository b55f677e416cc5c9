/*
 * Lets the logged-on user delete all of their stored report preference records. The process button
 * starts disabled, and OnCheckedChanged_DeleteReportPreferences enables it only while the single
 * checkbox is ticked. ActionProcess deletes the user's rows inside an audit transaction. It
 * reloads the global report preference records on that same connection before committing.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{
	public class TrlDesk_Compact_DeleteReportPreferences : TrlDesk_Panel_Process
	{
		public ExtDesk_CheckBox ctlDeleteReportPreferences;
		public ExtDesk_RichTextBox ctlMessage;
		public ExtCore_SqlTable_ReportPreference sqlreportpreference;
//-----------------------------------------------------------------------------------------------------------------

		public TrlDesk_Compact_DeleteReportPreferences (TrlCore_Context context, Object objOwner) : base (context, objOwner)
		{
	// Self-initializing stuff
			this.WindowId = 53245;
			this.WindowPreferenceVersion = 1;
		}
//-----------------------------------------------------------------------------------------------------------------

        public override DialogResult ActionProcess(object sender, EventArgs eventargs)
        {
			ExtCore_SqlConn sqlconn = null;

			if (this.ctlDeleteReportPreferences.Checked)
			{
				// This local table object shadows the sqlreportpreference field, which is not used
				// here.
				ExtCore_SqlTable_ReportPreference sqlreportpreference = new ExtCore_SqlTable_ReportPreference (context);
				// The audit entry uses the table's own id and a record id of 0.
				sqlreportpreference.BeginAuditTran (ref sqlconn, sqlreportpreference.TableId, 0, "Delete report preference settings");

				// Restricts the delete to the logged-on user's rows, so other users' preferences
				// are untouched.
				sqlreportpreference.AltWhere (sqlreportpreference.UserId, "=", context.global.LogonUserIdFromUserTable);
				sqlreportpreference.SqlDelete (sqlconn);
				// The reload runs on the transaction's connection before the commit, so it sees
				// the rows as already deleted.
				context.global.GetReportPreferenceRecords_Refresh (sqlconn);
				sqlreportpreference.CommitAuditTran (ref sqlconn);
			}
			// This message is shown even when nothing was deleted because the box was unticked.
			ExtCore_Util.DisplayResult (context, this, "Operation complete.");
			return DialogResult.OK;
        }
//-----------------------------------------------------------------------------------------------------------------

		public void OnCheckedChanged_DeleteReportPreferences (object sender, EventArgs evArgs)
		{
			// intVal is 1 when the box is ticked and 0 otherwise, and it drives the process button
			// state.
			int intVal = 0;
			if (this.ctlDeleteReportPreferences.Checked) {intVal ++;}

			if (intVal == 0) {this.DisableProcessButton ();}
			else {this.EnableProcessButton ();}
		}
//-----------------------------------------------------------------------------------------------------------------

		protected override void PrepareControls (ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			base.Text = "Delete Report Preferences";

			this.ctlDeleteReportPreferences = layout.CreateCheckBox ("Delete custom report preferences (margins, etc)", 300);
			this.ctlDeleteReportPreferences.RegisterCheckedChanged (this.OnCheckedChanged_DeleteReportPreferences);

			// The button stays disabled until the checkbox handler enables it.
			base.DisableProcessButton ();
		}
//------------------------------------------------------------------------  

		public override void VerifyParameters ()
		{
		}
//------------------------------------------------------------------------  
    }
}
