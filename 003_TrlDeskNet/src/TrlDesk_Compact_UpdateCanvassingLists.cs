/*
 * Sets the status of each included canvassing list in a grid view to Open or Closed, as chosen in
 * a combo box. ActionProcess checks that the view is not empty, that a status is picked and that
 * the user confirms. It then loads the needed columns and walks the view under a progress window,
 * using one bulk connection. Each included row is re-read from the database and skipped if it
 * cannot be read or already has the chosen status. Otherwise it is updated in its own audited
 * transaction and its grid row is refreshed.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using Microsoft.Web.WebView2.Core;
using TrlCore;
using System.Net.Http;
using System.Text.Json;
using FecDisclosure;

namespace TrlDeskNet
{
	public class TrlDesk_Compact_UpdateCanvassingLists : TrlDesk_Panel_Process
	{
		private ExtDesk_ComboBox ctlStatus { get; set; }
		public TrlCore_SqlTable_ListHeader sqllistheader { get; set; }

		public TrlDesk_Compact_UpdateCanvassingLists(TrlCore_Context context, ExtDesk_Panel panelPar) : base(context, panelPar)
		{
			WindowId = 56335;
			WindowPreferenceVersion = 1;
		}
		public override DialogResult ActionProcess(object sender, EventArgs evArgs)
		{
			string strDescription;

			if (sqllistheader.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyCanvassingListError(context);
				return System.Windows.Forms.DialogResult.Abort;
			}

			if (this.ctlStatus.SelectedIndex == -1)
			{
				ExtDesk_Util.DisplayError("Please select the status to be assigned to each canvassing list.");
				return System.Windows.Forms.DialogResult.Abort;
			}

			// IncludedCount is an upper bound: rows already at the status or no longer readable
			// are skipped, so the final count can be lower.
			DialogResult dr = ExtDesk_MessageBox.VerifyIntent(this, sqllistheader.IncludedCount.ToString() + " canvassing lists may be updated.  Do you wish to proceed?");
			if (dr == DialogResult.Cancel)
				return DialogResult.Abort;

			/* Ensure data for all selected lines is present  */

			sqllistheader.EnsureDataPresentOpen();
			// ListHeaderId, ListStatusId and DateClosed are loaded for every row up front;
			// cancelling that load returns Cancel before anything is changed.
			sqllistheader.EnsureSelected(sqllistheader.ListHeaderId);
			sqllistheader.EnsureSelected(sqllistheader.ListStatusId);
			sqllistheader.EnsureSelected(sqllistheader.DateClosed);
			sqllistheader.EnsureDataPresentClose();
			if (sqllistheader.EnsureDataPresentCancelled)
				return DialogResult.Cancel;

			int _i_updated = 0;

			SqlResult result_SqlOp = SqlResult.OK;

			/* Perform the update */

			ProgressOpen(sqllistheader.ViewRowCount);
			// The progress range is the whole view row count, though only rows that are actually
			// updated take a further step.
			ProgressStep("Processing...");

			try
			{
				// A null connection returns Cancel; the outer finally still closes the progress
				// window.
				ExtCore_SqlConn sqlconn = OpenBulkConnection(sqllistheader.sqldatabase, "Update canvassing lists");
				if (sqlconn == null)
					return System.Windows.Forms.DialogResult.Cancel;

				try
				{
					int rc;

					strDescription = "Update canvassing lists";
					for (rc = 0; rc < sqllistheader.ViewRowCount; rc++)
					{
						if (ProgressForm.Cancel)
							break;

						/* Read the next candidate record */

						sqllistheader.GetDataThruView(rc);

						if (!sqllistheader.RowIncluded)
							continue;

						/* Read and lock the listheader record so we can check if another user has updated this record */

						TrlCore_SqlTable_ListHeader sqltablist = new TrlCore_SqlTable_ListHeader(context);
						sqltablist.SelectColumn(sqltablist.ListHeaderId);
						sqltablist.SelectColumn(sqltablist.ListStatusId);
						// A nonzero return skips this row without counting it.
						int _i_return = sqltablist.SqlReadConditional(sqlconn, sqllistheader.ListHeaderId.Data);
						if (_i_return != 0)
							continue;

						// A list already at the chosen status is skipped and not counted.
						if (sqltablist.ListStatusId.Data == this.ctlStatus.GetId())
							continue;

						result_SqlOp = ExtDesk_SqlRecovery.Execute(context, this, sqlconn, delegate (ExtCore_SqlConn sqlconnTran)
						{
							sqllistheader.BeginAuditTran(sqlconnTran, 0, 0, strDescription);

							sqllistheader.ListStatusId.Data = this.ctlStatus.GetId();
							// DateClosed is stamped with the current time whichever status is
							// chosen, Open included.
							sqllistheader.DateClosed.Data = DateTime.Now;

							sqllistheader.SqlUpdate(sqlconnTran, sqllistheader.ListHeaderId.Data);

							sqllistheader.CommitAuditTran(sqlconnTran);

							return SqlResult.OK;
						});

						// Cancel (recovery gave up) ends the whole batch; lists already changed stay
						// committed.
						if (result_SqlOp == SqlResult.Cancel)
						{
							/* If we got here, we either launched the recovery tool, tried everything possible, and entered nothe.
							 * Abort the batch update */

							break;
						}

						/* Update the display */

						sqllistheader.sqlliststatus.Description.Text = this.ctlStatus.Text;
						// The chosen status text goes into the joined status description so the
						// grid shows the new value once SetData runs.
						sqllistheader.SetData();

						ProgressStep("Processing...");
						// Counts only rows actually written: 5 included rows with 2 already at the
						// status reports 3.
						_i_updated++;
					}
				}
				finally
				{
					sqlconn.Close();
				}
			}
			finally
			{
				ProgressClose();
			}

			ExtCore_Util.DisplayResult(context, this, _i_updated.ToString() + " canvassing lists processed.");

			return DialogResult.OK;
		}
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			SetWindowTitle("Update Canvassing Lists");

			layout.OpenColumn();

			ctlStatus = layout.CreateComboBox("Status:", 120, 255);

			layout.CloseColumn();

			ctlStatus.Add("Open", (int)TrlCore.TrlCore_Enum_ListStatus.Open);
			// Each item's id is the list status enum value, which GetId returns for both the
			// comparison and the update.
			ctlStatus.Add("Closed", (int)TrlCore.TrlCore_Enum_ListStatus.Closed);
		}
	}
}
