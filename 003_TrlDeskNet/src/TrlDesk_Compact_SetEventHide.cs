/*
 * Sets or clears the Hide flag on every event row marked included in the list held by sqlevent.
 * ActionProcess checks that one of the two radio buttons is chosen, confirms with the user, and
 * ensures Include, EventId and Hide are loaded. It then opens one bulk connection and walks the
 * rows, writing only rows whose flag actually changes, each in its own audit transaction run
 * through ExtDesk_SqlRecovery. After the loop the global event cache is cleared and the number of
 * updated rows is reported.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
	{
	public class TrlDesk_Compact_SetEventHide : TrlDesk_Panel_Process
		{
		public ExtDesk_RadioButton ctlSetHideFlag;
		public ExtDesk_RadioButton ctlClearHideFlag;

		public TrlCore_SqlTable_Event sqlevent;

		public TrlDesk_Compact_SetEventHide (TrlCore_Context context, Control controlOwner, TrlCore_SqlTable_Event sqlevent) : base(context, controlOwner)
			{
			WindowId = 53999;
			WindowPreferenceVersion = 1;

			this.sqlevent = sqlevent;
			}

		public override DialogResult ActionProcess(object sender, EventArgs eventargs)
			{
			bool flgCanceled = false;
			int rc;
			int intUpdates = 0;
			ExtCore_SqlConn sqlconn;

/* Verify that a Set or Clear option has been selected */

			if (!ctlSetHideFlag.Checked && !ctlClearHideFlag.Checked)
				{
				ExtDesk_Util.DisplayError("Please indicate whether you want to set or clear the hide-event flag.");
				// With no choice made, return Abort before any data is read or written.
				return DialogResult.Abort;
				}

/* Verify that the user intends to update the hide-flag for events that have been checked in the list */

			DialogResult result;

			if (ctlSetHideFlag.Checked)
				 result = ExtDesk_MessageBox.VerifyIntent(this, "The hide-event flag will be set for all checked items in the current list.");
			else result = ExtDesk_MessageBox.VerifyIntent(this, "The hide-event flag will be cleared for all checked items in the current list.");

			if (result == DialogResult.Cancel)
				return DialogResult.Abort;

/* Read events.  Set or clear hide-event flags that are set for events that have been checked in the list. */

			sqlevent.EnsureDataPresentOpen();
			sqlevent.EnsureSelected(sqlevent.Include);
			sqlevent.EnsureSelected(sqlevent.EventId);
			sqlevent.EnsureSelected(sqlevent.Hide);
			sqlevent.EnsureDataPresentClose();

			// The progress maximum is the full row count, including rows that are later skipped.
			SetMaximum(sqlevent.dtable.Rows.Count);

			sqlconn = OpenBulkConnection(sqlevent.sqldatabase);

			if (sqlconn == null)
				return DialogResult.Cancel;

			try
				{
				for (int i = 0;  i < sqlevent.dtable.Rows.Count;  i++)
					{
					rc = sqlevent.GetData(i);

					if (rc != 0)
						continue;

					// Step and the cancel check come only after a row is read. On cancel, rows
					// already written stay written and are counted in the final message.
					Step();

					if (CancelFlag)
						{
						flgCanceled = true;
						break;
						}

					if (!sqlevent.RowIncluded)
						continue;
					
					if (ctlSetHideFlag.Checked)
						{
						// Rows already in the requested state are skipped without a write. For
						// example, setting the flag on 5 included rows where 2 are already hidden
						// gives 3 updates.
						if (sqlevent.Hide.Data)
							continue;

						sqlevent.Hide.Data = true;
						}

					else
						{
						if (!sqlevent.Hide.Data)
							continue;

						sqlevent.Hide.Data = false;
						}

					// Hide.Data is already changed in memory. A nonzero result from the recovery
					// helper ends the whole run with Cancel, and the finally block still closes
					// the connection.
					SqlResult rc2 = ExtDesk_SqlRecovery.Execute
											(context, this,
											 sqlconn,
											 delegate ()
												{
												sqlevent.BeginAuditTran(ref sqlconn, sqlevent.TableId, 0, "Set/clear hide-event flag");
												sqlevent.SqlUpdate(sqlconn, (long) sqlevent.EventId.Data);
												sqlevent.CommitAuditTran(ref sqlconn);
												return 0;
												} );

					if (rc2 != 0)
						return DialogResult.Cancel;

					sqlevent.SetData();

					intUpdates++;
					}
				}
			finally
				{
				// Runs on every exit from the loop, including the early Cancel return.
				sqlconn.Close();
				}

			// Cleared after all writes so cached event data reflects the new flags.
			context.global.ClearEventCache();

			if (flgCanceled)
				MessageBox.Show("Operation cancelled -- " + intUpdates + " rows were updated prior to cancellation.");
			else MessageBox.Show("Update complete -- " + intUpdates + " rows updated.");
			
			return DialogResult.OK;
			}

		protected override void PrepareControls (ExtDesk_Panel panel, ExtDesk_Layout layout)
			{
			Text = "Mass Update - Set/Clear Event Hide Flag";

			layout.OpenSection();

			layout.OpenColumn();

			layout.OpenGroup();
			ctlSetHideFlag = layout.CreateRadioButton("Set hide-event flag", 200);
			ctlClearHideFlag = layout.CreateRadioButton("Clear hide-event flag", 200);
			layout.CloseGroup();

			layout.CloseColumn();

			layout.CloseSection();

			IncludeProgressBar = true;
			}
		}
	}
