/*
 * Walks the user rows already loaded in sqluser and, for each included user with a voter id, links
 * the voter record back to that user when the voter has no user id. ActionProcess makes sure the
 * needed columns are loaded, asks for confirmation, then loops under a progress display, calling
 * ActionProcess_Detail for each included row. sqluser acts as a shared cursor: GetData(i)
 * positions it on row i, and the detail method reads that row's fields.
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
	public class TrlDesk_Compact_FixUsers : TrlDesk_Panel_Process
		{
		public TrlCore_SqlTable_User sqluser;

		public TrlDesk_Compact_FixUsers (TrlCore_Context context, Control controlOwner, TrlCore_SqlTable_User sqluser) : base(context, controlOwner)
			{
			WindowId = 51683;
			WindowPreferenceVersion = 1;
			this.sqluser = sqluser;
			}

		public override DialogResult ActionProcess(object sender, EventArgs evArgs)
			{
			bool flgUpdated;
			int intRows = 0;
			int intUpdates = 0;
			ExtCore_SqlConn sqlconn = null;

/* Make sure necessary columns have been selected prior to data load */

			sqluser.EnsureDataPresentOpen();
			sqluser.EnsureSelected(sqluser.UserId);
			sqluser.EnsureSelected(sqluser.VoterId);
			sqluser.EnsureSelected(sqluser.UserName);
			sqluser.EnsureSelected(sqluser.LogonUserId);
			sqluser.EnsureDataPresentClose();

			// When the data load was cancelled, return Cancel without prompting the user.
			if (sqluser.EnsureDataPresentCancelled)
				return DialogResult.Cancel;

			DialogResult result =
				ExtDesk_MessageBox.VerifyIntent(this, sqluser.IncludedCount + " users may be processed.  Do you wish to proceed?");

			// Declining the confirmation returns Abort, distinct from the cancelled-load case
			// above.
			if (result == DialogResult.Cancel)
				return DialogResult.Abort;

			ProgressOpen(sqluser.dtable.Rows.Count);

			try
				{
				for (int i = 0;  i < sqluser.dtable.Rows.Count;  i++)
					{
					if (ProgressForm.Cancel)
						{
						break;
						}

					// Rows that GetData cannot read are skipped and not counted. intRows counts
					// every row read, included or not, so 10 rows read with one voter fixed
					// reports "10 users processed, 1 users updated."
					if (sqluser.GetData(i) != 0)
						continue;

					intRows++;

					if (!sqluser.RowIncluded)
						continue;

					ProgressStep("Processing " + i + " of " + sqluser.dtable.Rows.Count + " rows, " + intUpdates + " rows updated.");

					ActionProcess_Detail(sqlconn, out flgUpdated);

					if (flgUpdated)
						intUpdates++;
					}
				}
			finally
				{
				ProgressClose();
				}

			ExtCore_Util.DisplayResult(context, intRows + " users processed, " + intUpdates + " users updated.");
			return DialogResult.OK;
			}

		public void ActionProcess_Detail (ExtCore_SqlConn sqlconn, out bool flgUpdated)
			{
			flgUpdated = false;

			// A user without a voter id has nothing to link, so the row is left with flgUpdated
			// false.
			if (sqluser.VoterId.NullValue)
				return;

			int rc;

/* Read voter data */

			TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context);
			sqlvoter.SelectColumn(sqlvoter.ContactId);
			sqlvoter.SelectColumn(sqlvoter.UserId);

			// A nonzero result, such as no matching voter, leaves the row unchanged.
			rc = sqlvoter.SqlReadConditional(sqlconn, sqluser.VoterId.Data);

			if (rc != 0)
				return;

/* Data has been read.  If the login user id isn't set in the voter, update the voter table */

			if (sqlvoter.UserId.NullValue)
				{
				// The voter update runs inside an audit transaction keyed to this user row and its
				// description.
				sqluser.BeginAuditTran(ref sqlconn, sqluser.TableId, sqluser.UserId.Data, "Fix user: " + sqluser.GetDescription());

				sqlvoter.UserId.Data = sqluser.UserId.Data;
				sqlvoter.SqlUpdate(sqlconn, (long) sqlvoter.ContactId.Data);

				sqluser.CommitAuditTran(ref sqlconn);
				flgUpdated = true;
				}

/* If the login user id has been set into the voter table, assume the user table is correct */

			else if (sqlvoter.UserId.Data != sqluser.UserId.Data)
				return;
			}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
			{
			PrepareData();
			SupportsResizing = true;

			layout.OpenColumn(160);
			layout.CloseColumn();
			}

		public void PrepareData()
			{
			}
		}
	}
