/*
 * Dialog that lets the user mark one format, identified by FormatHeaderId for table TableId and
 * location LocationId, as their personal default, as the global default for all users, or both.
 * PrepareControls builds two check boxes, ticks each one whose current default matches
 * FormatHeaderId, and checkpoints them. ActionProcess then writes only the boxes changed since
 * that checkpoint. Personal rows carry the logon user's id and global rows a null UserId; a
 * FormatHeaderId of 0 stands for the system format and is matched by a null FormatHeaderId. The
 * caller sets FormatHeaderId, TableId and LocationId before the panel is prepared.
 */
using System;
using ExtCore;

namespace ExtDeskNet
{
	public class ExtDesk_Compact_FormatAssignDefault : ExtDesk_Panel_Process
	{
		public ExtDesk_CheckBox ctlAssignMyDefault;
		public ExtDesk_CheckBox ctlAssignGlobalDefault;
		public ExtCore_SqlTable_FormatHeader sqlformatheader;
		public ExtDesk_TextBox ctlFormatName;
		public int FormatHeaderId;
		public int TableId;
		public int LocationId;

		/// <summary>
		/// Sets the window identity and panel behaviour flags; the three id fields stay at 0 until
		/// assigned afterwards, and PrepareControls rejects a TableId of 0.
		/// </summary>
		public ExtDesk_Compact_FormatAssignDefault (ExtCore_Context context, System.Windows.Forms.Control controlOwner) : base(context, controlOwner)
		{
			WindowId = 51917;
			WindowPreferenceVersion = 1;
			AutoAccept = true;
			VerifyIfUpdated = true;
		}

		/// <summary>
		/// Applies the check-box changes inside one audit transaction, opened before the first
		/// write and committed after the last, so personal and global edits are recorded together.
		/// One table object is reused for every query: each branch starts a fresh filter with
		/// AltWhere, and a read result of 0 is taken as a match whose DefaultFormatId is then
		/// deleted.
		/// </summary>
		public override System.Windows.Forms.DialogResult ActionProcess (object sender, EventArgs eventargs)
		{
			ExtCore_SqlTable_FormatDefault sqlformatdefaultGlobal;
			ExtCore_SqlConn sqlconn = null;

			// Check if anything is updated
			if (!ctlAssignMyDefault.IsUpdated_Unbound() && !ctlAssignGlobalDefault.IsUpdated_Unbound())
				return System.Windows.Forms.DialogResult.OK;
			// Only these columns are read; DefaultFormatId is needed as the key for SqlDelete.
			sqlformatdefaultGlobal = new ExtCore_SqlTable_FormatDefault(context, context.global.sqldatabasePrimary);
			sqlformatdefaultGlobal.SelectColumn(sqlformatdefaultGlobal.DefaultFormatId);
			sqlformatdefaultGlobal.SelectColumn(sqlformatdefaultGlobal.FormatHeaderId);
			sqlformatdefaultGlobal.SelectColumn(sqlformatdefaultGlobal.FormatTableId);
			sqlformatdefaultGlobal.SelectColumn(sqlformatdefaultGlobal.LocationId);
			sqlformatdefaultGlobal.SelectColumn(sqlformatdefaultGlobal.UserId);
			string description = "Set Default Format";

			sqlformatdefaultGlobal.BeginAuditTran(ref sqlconn, 15400, 0, description); 

			if (ctlAssignMyDefault.IsUpdated_Unbound()) {
				if (ctlAssignMyDefault.Checked) {
					// Ticking the personal box first removes the user's existing default for this
					// table and location, whatever format it names, so the insert below replaces
					// it rather than adding a second one.
					sqlformatdefaultGlobal.AltWhere(sqlformatdefaultGlobal.FormatTableId, "=", TableId);
					sqlformatdefaultGlobal.AltWhereAnd(sqlformatdefaultGlobal.LocationId, "=", LocationId);
					sqlformatdefaultGlobal.AltWhereAnd(sqlformatdefaultGlobal.UserId, "=", context.global.LogonUserIdFromUserTable);
					if (sqlformatdefaultGlobal.SqlReadConditional(sqlconn) == 0)
						sqlformatdefaultGlobal.SqlDelete(sqlconn, sqlformatdefaultGlobal.DefaultFormatId.Data);
					// SqlInitialize clears the row just read before the new one is built; when
					// FormatHeaderId is 0 the column keeps its initialized value, which the
					// unticked branches match with a null test.
					sqlformatdefaultGlobal.SqlInitialize();
					if (FormatHeaderId != 0)
						sqlformatdefaultGlobal.FormatHeaderId.Data = FormatHeaderId;
					sqlformatdefaultGlobal.FormatTableId.Data = TableId;
					sqlformatdefaultGlobal.LocationId.Data = LocationId;
					sqlformatdefaultGlobal.UserId.Data = context.global.LogonUserIdFromUserTable;
					sqlformatdefaultGlobal.SqlInsert(sqlconn);
				} else {
					// Unticking deletes the personal row only when it names this format, so a
					// default that already points at another format is left alone.
					sqlformatdefaultGlobal.AltWhere(sqlformatdefaultGlobal.FormatTableId, "=", TableId);
					sqlformatdefaultGlobal.AltWhereAnd(sqlformatdefaultGlobal.LocationId, "=", LocationId);
					if (FormatHeaderId == 0)
						sqlformatdefaultGlobal.WhereAndNull(sqlformatdefaultGlobal.FormatHeaderId);
					else
						sqlformatdefaultGlobal.AltWhereAnd(sqlformatdefaultGlobal.FormatHeaderId, "=", FormatHeaderId);
					sqlformatdefaultGlobal.AltWhereAnd(sqlformatdefaultGlobal.UserId, "=", context.global.LogonUserIdFromUserTable);
					if (sqlformatdefaultGlobal.SqlReadConditional(sqlconn) == 0)
						sqlformatdefaultGlobal.SqlDelete(sqlconn, sqlformatdefaultGlobal.DefaultFormatId.Data);
				}
			}
			if (ctlAssignGlobalDefault.IsUpdated_Unbound()) {
				if (ctlAssignGlobalDefault.Checked) {
					// Same replace step as the personal case, but on the row whose null UserId
					// marks it as global.
					sqlformatdefaultGlobal.AltWhere(sqlformatdefaultGlobal.FormatTableId, "=", TableId);
					sqlformatdefaultGlobal.AltWhereAnd(sqlformatdefaultGlobal.LocationId, "=", LocationId);
					sqlformatdefaultGlobal.WhereAndNull(sqlformatdefaultGlobal.UserId);	// Settings which apply to all users
					if (sqlformatdefaultGlobal.SqlReadConditional(sqlconn) == 0)
						sqlformatdefaultGlobal.SqlDelete(sqlconn, sqlformatdefaultGlobal.DefaultFormatId.Data);
					sqlformatdefaultGlobal.SqlInitialize();
					if (FormatHeaderId != 0)
						sqlformatdefaultGlobal.FormatHeaderId.Data = FormatHeaderId;
					sqlformatdefaultGlobal.FormatTableId.Data = TableId;
					sqlformatdefaultGlobal.LocationId.Data = LocationId;
					// No UserId is set, which leaves the inserted row global.
					sqlformatdefaultGlobal.SqlInsert(sqlconn);
				} else {
					// Unticking removes the global row only if it still names this format.
					sqlformatdefaultGlobal.AltWhere(sqlformatdefaultGlobal.FormatTableId, "=", TableId);
					sqlformatdefaultGlobal.AltWhereAnd(sqlformatdefaultGlobal.LocationId, "=", LocationId);
					if (FormatHeaderId == 0)
						sqlformatdefaultGlobal.WhereAndNull(sqlformatdefaultGlobal.FormatHeaderId);
					else
						sqlformatdefaultGlobal.AltWhereAnd(sqlformatdefaultGlobal.FormatHeaderId, "=", FormatHeaderId);
					sqlformatdefaultGlobal.WhereAndNull(sqlformatdefaultGlobal.UserId);	// Settings which apply to all users
					if (sqlformatdefaultGlobal.SqlReadConditional(sqlconn) == 0)
						sqlformatdefaultGlobal.SqlDelete(sqlconn, sqlformatdefaultGlobal.DefaultFormatId.Data);
				}
			}
			sqlformatdefaultGlobal.CommitAuditTran(ref sqlconn); 

			// Ensure format default list is reread to get new settings
			context.global.sqlformatdefault = null;
			return System.Windows.Forms.DialogResult.OK;
		}

		/// <summary>
		/// True when either check box differs from the state checkpointed in PrepareControls.
		/// </summary>
		public override bool IsUpdated_User()
		{
			if (ctlAssignMyDefault.IsUpdated_Unbound() || ctlAssignGlobalDefault.IsUpdated_Unbound()) {
				return true;
			} else {
				return false;
			}
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			string formatname;
			int format;
			int formatglobal;

			// A TableId of 0 aborts preparation with an exception that carries no message.
			if (TableId == 0)
				throw new ExtCore_Exception((string)null);
			// A FormatHeaderId of 0 has no header row, so a fixed label is shown instead of
			// reading one.
			if (FormatHeaderId == 0)
				formatname = "<System Format>";
			else {
				sqlformatheader = new ExtCore_SqlTable_FormatHeader(context);
				sqlformatheader.SelectColumn(sqlformatheader.FormatHeaderId);
				sqlformatheader.SelectColumn(sqlformatheader.Name);
				// A nonzero result means the header was not found; the error is shown and the
				// controls are not created.
				if (sqlformatheader.SqlReadConditional(null, FormatHeaderId) != 0) {
					ExtDesk_Util.DisplayError("Format not found -- appears to have been deleted");
					return;
				}
				formatname = sqlformatheader.Name.Text;
			}
			Text = "Assign Format Default";
			layout.OpenColumn();
			ctlFormatName = layout.CreateInfoBox("Format", 60, 250, 255);
			ctlFormatName.Text = formatname;
			layout.y += 10;
			ctlAssignMyDefault = layout.CreateCheckBox("This format is used as my personal default.", 320);
			ctlAssignGlobalDefault = layout.CreateCheckBox("This format is used as the global default, affecting all users.", 320);
			layout.CloseColumn();
			// Fetches the current personal and global default format ids; each one equal to
			// FormatHeaderId ticks its box, so for FormatHeaderId 0 a returned 0 ticks it.
			ExtCore_SqlTable_FormatDefault.GetPersonalAndGlobalDefaultFormats(context, null, TableId, LocationId, out format, out formatglobal); 
			if (format == FormatHeaderId)
				ctlAssignMyDefault.Checked = true;
			if (formatglobal == FormatHeaderId)
				ctlAssignGlobalDefault.Checked = true;
			// Checkpointing after the initial ticks makes IsUpdated_Unbound report only the user's
			// own changes, so ActionProcess writes nothing when the boxes are left as loaded.
			ctlAssignMyDefault.Checkpoint();
			ctlAssignGlobalDefault.Checkpoint();
			// Without the global permission the box keeps its loaded state but cannot be changed
			// by the user.
			if (!context.global.AllowSettingGlobalFormatDefault)
				ctlAssignGlobalDefault.Enabled = false;
		}
	}
}
