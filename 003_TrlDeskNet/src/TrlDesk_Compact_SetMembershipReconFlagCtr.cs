/*
 * Sets or clears the MembershipReconciled flag on the contributions listed in sqlcontributionGrid.
 * For each grid row, ActionProcess rereads the contribution by ContributionId into a separate
 * table that selects only the id and the flag. It skips the row when the flag is already in the
 * requested state and otherwise writes the change in an audit transaction, all through
 * ExtDesk_SqlRecovery on one bulk connection. Changed values are copied back into the grid row so
 * the list shows the new flag. PrepareControls creates the radio buttons and note box that
 * ActionProcess reads.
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
	public class TrlDesk_Compact_SetMembershipReconFlagCtr : TrlDesk_Panel_Process
		{
		public TrlCore_SqlTable_Contribution sqlcontributionGrid;

		public RichTextBox ctlNote;

		public ExtDesk_RadioButton ctlClear;
		public ExtDesk_RadioButton ctlSet;

		public TrlDesk_Compact_SetMembershipReconFlagCtr (TrlCore_Context context, Control controlOwner, TrlCore_SqlTable_Contribution sqlcontributionGrid) : base(context, controlOwner)
			{
			WindowId = 54143;
			WindowPreferenceVersion = 1;
			IncludeProgressBar = true;
			this.sqlcontributionGrid = sqlcontributionGrid;
			}

		/// <summary>
		/// Shared note text: PrepareControls appends a prompt to it, and ActionProcess resets the
		/// box to the plain text once processing starts.
		/// </summary>
		private static string NoteText = 
			"This routine will set or clear the membership reconciliation flag for all " +
			"included records in the current list.";

		public override DialogResult ActionProcess (object sender, EventArgs evArgs)
			{
			int rc;
			TrlCore_SqlTable_Contribution sqlcontribution;
			ExtCore_SqlConn sqlconn;
			int intUpdates = 0;

			// One of the two radio buttons must be chosen, or the run returns Abort before
			// connecting.
			if (!ctlClear.Checked && !ctlSet.Checked)
				{
				ExtDesk_MessageBox.DisplayError("Please specify whether the membership period reconciled flag is to set or cleared");
				return DialogResult.Abort;
				}

			ctlNote.Text = NoteText;

			// A separate table reads the stored values, so the decision is based on the database
			// flag rather than the grid's copy.
			sqlcontribution = new TrlCore_SqlTable_Contribution(context);
			sqlcontribution.SelectColumn(sqlcontribution.ContributionId);
			sqlcontribution.SelectColumn(sqlcontribution.MembershipReconciled);

			sqlconn = OpenBulkConnection(sqlcontribution.sqldatabase);

			if (sqlconn == null)
				return DialogResult.Cancel;

			try
				{
				SetMaximum(sqlcontributionGrid.dtable.Rows.Count);

				for (int i = 0;  i < sqlcontributionGrid.dtable.Rows.Count;  i++)
					{
					if (CancelFlag)
						{
						break;
						}

					// Step comes before GetData, so rows that fail to load still advance the bar.
					// The count uses the zero-based i, so the first row shows "Processed 0 of N
					// records."
					Step(string.Format("Processed {0} of {1} records.", i, sqlcontributionGrid.dtable.Rows.Count));

					rc = sqlcontributionGrid.GetData(i);

					if (rc != 0)
						continue;

					SqlResult rcSql =
						ExtDesk_SqlRecovery.Execute
							(context, this, sqlconn,
							 delegate ()
								{
								// A contribution that is not found returns 0, which counts as
								// success, so the loop continues without an update.
								rc = sqlcontribution.SqlReadConditional(sqlconn, sqlcontributionGrid.ContributionId.Data);

								if (rc != 0)
									return 0;

								if (ctlClear.Checked)
									{
									// A flag that is already clear means no write, and the row is
									// not counted.
									if (!sqlcontribution.MembershipReconciled.Data)
										return 0;

									sqlcontribution.BeginAuditTran(sqlconn, sqlcontribution.TableId,
																   sqlcontribution.ContributionId.Data,
																   "Clear Membership Reconciled Flag");

									sqlcontribution.MembershipReconciled.Data = false;
									sqlcontribution.SqlUpdate(sqlconn, (long) sqlcontribution.ContributionId.Data);
									sqlcontribution.CommitAuditTran(sqlconn);
									}

								else if (ctlSet.Checked)
									{
									if (sqlcontribution.MembershipReconciled.Data)
										return 0;

									sqlcontribution.BeginAuditTran(sqlconn, sqlcontribution.TableId,
																   sqlcontribution.ContributionId.Data,
																   "Set Membership Reconciled Flag");

									sqlcontribution.MembershipReconciled.Data = true;
									sqlcontribution.SqlUpdate(sqlconn, (long) sqlcontribution.ContributionId.Data);
									sqlcontribution.CommitAuditTran(sqlconn);
									}

								else throw new ExtCore_Exception();

								// Brings the reread contribution's values into the current grid
								// row, and SetData then stores them, so the list shows the new
								// flag.
								sqlcontributionGrid.CopySelected(sqlcontribution, true, false);
								sqlcontributionGrid.SetData();
								intUpdates++;

								return 0;
								} );

					// A nonzero result stops processing with Cancel. Updates already committed in
					// earlier transactions remain, and the finally block closes the connection.
					if (rcSql != 0)
						return DialogResult.Cancel;
					}
				}

			finally
				{
				sqlconn.Close();
				}

			ExtCore_Util.DisplayResult(context, this,
									   "Membership reconciliation flag updated for " + intUpdates + " records.");
	
			return DialogResult.OK;
			}

		protected override void PrepareControls (ExtDesk_Panel panel, ExtDesk_Layout layout)
			{
			this.Text = "Set/Clear Membership Reconciled Flag";
			SupportsResizing = false;

			layout.OpenSection();

			layout.OpenColumn();
			ctlNote = layout.CreateRichTextBox(300, 50, true);
			ctlNote.ReadOnly = true;
			ctlNote.Text = NoteText + "  Please press OK to proceed.";

			GroupBox grpBox = layout.OpenGroup("Membership Reconcilation Flag");
			ctlClear = layout.CreateRadioButton("Clear");
			ctlSet = layout.CreateRadioButton("Set");
			layout.CloseGroup();

			layout.CloseColumn();

			layout.CloseSection();

			// Gives the flag group box and the note box matching widths.
			layout.SyncWidths(grpBox, ctlNote);
			}
		}
	}
