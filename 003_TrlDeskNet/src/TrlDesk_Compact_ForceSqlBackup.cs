/*
 * Forces either a differential or a full SQL backup flag on loaded MetaDatabase rows, depending on
 * which radio button is chosen. ActionProcess checks the choice, loads the needed columns and
 * opens one audit transaction. It then walks the view, skipping rows that are not included or
 * whose DatabaseTypeId is not 1. For each remaining row it refreshes the flags from the stored
 * record, and ActionProcess_Detail sets the chosen flag and writes the record back.
 */
using System;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
	public class TrlDesk_Compact_ForceSqlBackup : TrlDesk_Panel_Process
	{
		public TrlCore.TrlCore_SqlTable_MetaDatabase sqlmetadatabase { get; set; }

		private ExtDesk_RadioButton ctlForceDifferential;
		private ExtDesk_RadioButton ctlForceFull;
		public TrlDesk_Compact_ForceSqlBackup(TrlCore.TrlCore_Context context, Control controlOwner)
			: base(context, controlOwner)
		{
			WindowId                = 57556;
			WindowPreferenceVersion = 1;
		}
		public override DialogResult ActionProcess(object sender, EventArgs evArgs)
		{
			bool flgUpdated;
			int cRow = 0;
			int cPassed = 0;
			int cUpdated = 0;
			string strDescription;
			ExtCore_SqlConn sqlconn = null;

			// ActionProcess_Detail throws when neither button is checked, so this check stops that
			// from happening partway through the loop.
			if (!ctlForceDifferential.Checked && !ctlForceFull.Checked)
			{
				ExtDesk_Util.DisplayError("Please select the type of backup you wish to force.");
				return DialogResult.Abort;
			}
			// Loads the four columns the loop reads; if the user cancels the load, the method
			// returns before any transaction begins.
			sqlmetadatabase.EnsureDataPresentOpen();
			sqlmetadatabase.EnsureSelected(sqlmetadatabase.DatabaseId);
			sqlmetadatabase.EnsureSelected(sqlmetadatabase.DatabaseTypeId);
			sqlmetadatabase.EnsureSelected(sqlmetadatabase.ForceDifferentialBackup);
			sqlmetadatabase.EnsureSelected(sqlmetadatabase.ForceFullBackup);
			sqlmetadatabase.EnsureDataPresentClose();
			if (sqlmetadatabase.EnsureDataPresentCancelled)
				return DialogResult.Cancel;
			// A second table instance that only reads the stored flag values for one database at a
			// time over the open connection.
			TrlCore.TrlCore_SqlTable_MetaDatabase sqlmetadatabaseLocal     = new TrlCore.TrlCore_SqlTable_MetaDatabase(context);
			sqlmetadatabaseLocal.EnsureSelected(sqlmetadatabaseLocal.DatabaseId);
			sqlmetadatabaseLocal.EnsureSelected(sqlmetadatabaseLocal.ForceDifferentialBackup);
			sqlmetadatabaseLocal.EnsureSelected(sqlmetadatabaseLocal.ForceFullBackup);
			ProgressOpen(sqlmetadatabase.ViewRowCount);
			try
			{
				if (ctlForceDifferential.Checked)
					strDescription = "Force SQL Differential Backups";
				else
					strDescription = "Force SQL Full Backups";
				// Every update shares this one transaction, which is committed after the loop even
				// when cancel ends it early; an exception skips the commit.
				sqlmetadatabase.BeginAuditTran(100, ref sqlconn, 13321, 0, strDescription);
				for (cRow = 0; cRow < sqlmetadatabase.ViewRowCount; cRow++)
				{
					if (ProgressForm.Cancel)
						break;
					sqlmetadatabase.GetDataThruView(cRow);
					// Counted before the filters, so the final processed figure includes rows that
					// were then skipped.
					cPassed++;
					if (!sqlmetadatabase.RowIncluded)
						continue;
					if (sqlmetadatabase.DatabaseTypeId.Data != 1)
						continue;
					
					// Replaces the view row's flags with the stored ones, so ActionProcess_Detail
					// compares against current values rather than the values loaded into the view.
					sqlmetadatabaseLocal.SqlRead(sqlconn, sqlmetadatabase.DatabaseId.Data);
					sqlmetadatabase.ForceDifferentialBackup.AssignIfDifferent(sqlmetadatabaseLocal.ForceDifferentialBackup);
					sqlmetadatabase.ForceFullBackup.AssignIfDifferent(sqlmetadatabaseLocal.ForceFullBackup);
					sqlmetadatabase.SetData();
					ProgressStep("Processing " + cRow.ToString() + " of " + sqlmetadatabase.ViewRowCount.ToString() + " rows, " + cUpdated.ToString() + " rows updated.");
					ActionProcess_Detail(sqlconn, out flgUpdated);
					if (!flgUpdated)
						continue;
					cUpdated++;
					sqlmetadatabase.CheckpointIfLimitReached(ref sqlconn);
				}
				sqlmetadatabase.CommitAuditTran(ref sqlconn);
			}
			finally
			{
				ProgressClose();
			}
			ExtCore_Util.DisplayResult(context, cPassed.ToString() + " MetaDatabase records processed, " + cUpdated.ToString() + " MetaDatabase records updated.");
			return DialogResult.OK;
		}
		/// <summary>
		/// flgUpdated is true only when the chosen flag changes from false to true; the record is
		/// written either way.
		/// </summary>
		protected void ActionProcess_Detail(ExtCore_SqlConn sqlconn, out bool flgUpdated)
		{
			flgUpdated = false;
			if (ctlForceDifferential.Checked)
				sqlmetadatabase.ForceDifferentialBackup.AssignIfDifferent(true, ref flgUpdated);
			else if (ctlForceFull.Checked)
				sqlmetadatabase.ForceFullBackup.AssignIfDifferent(true, ref flgUpdated);
			else
				throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Compact\\TrlDesk_Compact_ForceSqlBackup.CS", "ActionProcess_Detail", 119);
			sqlmetadatabase.SqlUpdate(sqlconn, sqlmetadatabase.DatabaseId.Data);
			sqlmetadatabase.SetData();
		}
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			Text = "Force SQL Backup";

			layout.OpenColumn();
			ctlForceDifferential = layout.CreateRadioButton("Force differential backup", 200);
			ctlForceFull         = layout.CreateRadioButton("Force full backup", 200);
			layout.CloseColumn();
		}
	}
}
