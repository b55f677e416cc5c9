/*
 * Walks the meta-database list and starts a background web request for each included database that
 * passes the type, web-service and card-provider checks. Each request asks that database's
 * transaction-activity endpoint to sync card activity for the chosen date range. ActionProcess
 * validates the dates and then starts the requests one at a time: before each new one, it polls
 * TasksActive until the previous request has finished. DownloadCompleted lowers that counter under
 * TasksActiveLock and writes the outcome into the ErrorMessage column of the row passed as the
 * request's user state. After the loop, ActionProcess waits for the counter to reach zero and
 * reports how many requests started and how many failed to start.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Data;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Compact_CreditCardBackfill : TrlDesk_Panel_Process
	{
		/// <summary>
		/// This counts requests that have been started but not yet completed. It is raised in
		/// ActionProcess and lowered in DownloadCompleted, always while holding TasksActiveLock.
		/// </summary>
		private int TasksActive { get; set; }

		private int TasksInitiated { get; set; }

		private int ErrorsInitiatingTasks { get; set; }

		public bool FlgCancel { get; set; } = false;

		public bool VerifyingWebReleases { get; set; } = false;

		private ExtDesk_DateRangeSelector ctlDateRange { get; set; }

		private object TasksActiveLock = new object();

		public TrlCore_SqlTable_MetaDatabase sqlmetadatabase { get; set; }

		public ExtDesk_RichTextBox ctlMessage { get; set; }

		public TrlDesk_Compact_CreditCardBackfill(TrlCore_Context context, Control controlOwner)
			: base(context, controlOwner)
		{
			WindowId = 56454;
			WindowPreferenceVersion = 1;
		}

		public override async Task<int> ActionCancel()
		{
			// While VerifyingWebReleases is true, cancel only sets FlgCancel; otherwise the
			// standard cancel runs.
			if (VerifyingWebReleases)
			{
				FlgCancel = true;
				return 0;
			}
			base.StandardCancel();
			return 0;
		}

		/// <summary>
		/// For each checked production database with web services enabled and a live Vanco
		/// credit card provider, initiate a credit card backfill for the selected date range.
		/// </summary>
		public override DialogResult ActionProcess(object sender, EventArgs eventargs)
		{
			ExtCore_SqlDatabase sqldatabase;
			int rowindex;
			string strMessage;
			ExtCore_SqlConn sqlconn = null;
			ExtCore_WebClient webclient;
			int count;

			// Verify starting date
			if (ctlDateRange.ctlDateFrom.Value < DateTime.Now.AddDays(-90.0))
			{
				// The limit is measured from the current date and time, so a start date exactly 90
				// days back can still fail depending on its time of day.
				ExtDesk_MessageBox.DisplayError("Please select a starting date within 90 days of today's date");
				return DialogResult.Abort;
			}

			// Verify starting and ending dates
			if(ctlDateRange.ctlDateTo.Value.Date < ctlDateRange.ctlDateFrom.Value.Date)
			{
				ExtDesk_MessageBox.DisplayError("Ending date should be at or after starting date.");
				return DialogResult.Abort;
			}

			// Loop through table
			ProgressBar_Overall.Maximum = sqlmetadatabase.dtable.Rows.Count;
			for (rowindex = 0; rowindex < sqlmetadatabase.dtable.Rows.Count; rowindex++)
			{
				sqlmetadatabase.GetData(rowindex);
				ProgressBar_Overall.PerformStep();
				// DoEvents lets the window handle input during the loop, which is how a cancel
				// click can set CancelFlag before the check that follows.
				ExtCore_Application.DoEvents(context);
				if (CancelFlag)
				{
					ExtCore_Util.DisplayWarning(context, this, "Operation cancelled -- credit card backfill initiated for " + TasksInitiated.ToString() + " databases before cancellation.");
					return DialogResult.Cancel;
				}

				// Include row must not be zero (checked)
				if (!sqlmetadatabase.Include.Data)
				{
					continue;
				}

				// Proceed only for prod databases
				if ((Include.BackupFunction) && (sqlmetadatabase.DatabaseTypeId.Data != (int)TrlCore_Enum_DatabaseType.TrailBlazer))
				{
					continue;
				}

				// Proceed only if services are enabled
				if (!sqlmetadatabase.WebServicesEnabled.Data)
				{
					continue;
				}

				/// Web services are enabled -- begin verification ...

				// Wait for existing web tasks to complete before beginning new web tasks
				while (true)
				{
					lock (TasksActiveLock)
					{
						count = TasksActive;
					}
					if (count < 1)
					{
						break;
					}
					Thread.Sleep(1000);
					ExtCore_Application.DoEvents(context);
				}

				// Find the customer database
				sqldatabase = context.global.FindCustomerDatabase(sqlmetadatabase.DatabaseName.Text);
				sqlconn = sqldatabase.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk, false, null, false);
				// When no connection can be opened, a warning is shown and the database is skipped
				// without a request.
				if (sqlconn == null)
				{
					ExtDesk_MessageBox.DisplayWarning(this, "Unable to open a connection to database \"" + sqldatabase.DatabaseName + "\"");
					continue;
				}

				// Read the credit card provider data
				try
				{
					ExtCore_SqlTable_CreditCardProvider sqlccprovider = new ExtCore_SqlTable_CreditCardProvider(context);
					sqlccprovider.SelectColumn(sqlccprovider.ProviderTypeId);
					sqlccprovider.SelectColumn(sqlccprovider.TestAccountEnabled);
					// Reads one provider row, with only the provider type and the test-account
					// flag selected.
					sqlccprovider.SqlRead(sqlconn, 1);
					if(sqlccprovider.TestAccountEnabled.Data)
					{
						continue;
					}

					// Continue only if provider type is Vanco
					if(sqlccprovider.ProviderTypeId.Data != ExtCore_CreditCard_Provider_Enum.Vanco)
					{
						continue;
					}
				}
				finally
				{
					// The finally block closes the connection on every path, including the two
					// continue statements above.
					sqlconn.Close();
				}

				/// Download in background
				SetTextOverall("Initiating credit card backfill for database " + sqldatabase.DatabaseName);
				webclient = new ExtCore_WebClient(context);
				webclient.DownloadDataCompleted += DownloadCompleted;
				try
				{
					// The dates are sent as yyyy-MM-dd, with forcesync=true added to the query.
					string url = "https://www.donor-portal.example/" + sqldatabase.DatabaseName + "/Vanco/EFTTransactionActivity.ashx" +
						"?fromdate=" + ctlDateRange.ctlDateFrom.Value.ToString("yyyy-MM-dd") + 
						"&todate=" + ctlDateRange.ctlDateTo.Value.ToString("yyyy-MM-dd") +
						"&forcesync=true";

					Uri uri = new Uri(url);
					// The meta-database row is passed as user state so that DownloadCompleted can
					// write its result to that same row.
					webclient.DownloadDataAsync(uri, sqlmetadatabase.drow);
					lock (TasksActiveLock)
					{
						count = TasksActive;
						// The active and initiated counts are raised together under the lock after
						// the request has been started.
						TasksActive = count + 1;
						count = TasksInitiated;
						TasksInitiated = count + 1;
					}
					Thread.Sleep(1000);
				}
				catch (Exception)
				{
					// A request that fails to start is counted here and is not added to
					// TasksActive.
					count = ErrorsInitiatingTasks;
					ErrorsInitiatingTasks = count + 1;
				}
			}

			// Wait for all tasks to complete
			while(true)
			{
				int tasksActive;
				lock(TasksActiveLock)
				{
					tasksActive = TasksActive;
				}
				if(tasksActive == 0)
				{
					break;
				}
				MessageBox.Show($"Web release verification still processing -- {tasksActive} tasks still active");
			}

			// Return after completion
			strMessage = string.Format("Credit card backfill initiation complete -- tasks initiated = {0}, errors while initiating = {1}", 
				TasksInitiated, ErrorsInitiatingTasks);
			MessageBox.Show(strMessage);
			return DialogResult.OK;
		}

		/// <summary>
		/// Invoked when a download activity completes
		/// </summary>
		private void DownloadCompleted(object sender, DownloadDataCompletedEventArgs eventargs)
		{
			string strMessage;

			lock (TasksActiveLock)
			{
				// The counter is lowered first, so the wait loops in ActionProcess can move on
				// however this request ended.
				TasksActive--;
			}
			DataRow drow = (DataRow)eventargs.UserState;
			if (eventargs.Cancelled)
			{
				drow[sqlmetadatabase.ErrorMessage.GridColName] = "Task cancelled";
				return;
			}
			try
			{
				// Reading Result throws when the download failed. The exception is caught below,
				// and its inner exception's message is preferred when there is one.
				strMessage = string.Format("Result length = {0}", eventargs.Result.Length);
				drow[sqlmetadatabase.ErrorMessage.GridColName] = strMessage;
			}
			catch (Exception ex)
			{
				if (ex.InnerException == null)
				{
					// Messages are truncated to the ErrorMessage column's maximum length before
					// being stored in the row. A successful result is stored as its byte count
					// instead, for example "Result length = 512".
					strMessage = ExtCore_String.Truncate(ex.Message, sqlmetadatabase.ErrorMessage.MaxLength);
				}
				else
				{
					strMessage = ExtCore_String.Truncate(ex.InnerException.Message, sqlmetadatabase.ErrorMessage.MaxLength);
				}
				drow[sqlmetadatabase.ErrorMessage.GridColName] = strMessage;
			}
		}
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			// Set title
			Text = "Credit Card Backfill";

			// Prepare message control
			ctlMessage = layout.CreateRichTextBox(320, 60, true);
			ctlMessage.SetFontBold();
			ctlMessage.Text = "For each included database in the current list, credit card backfill will be initiated.";

			// Prepare for credit card dates
			layout.NewHalfLine();
			// The date range selector uses local DateTimeKind, which matches the local
			// DateTime.Now used in the 90-day check.
			ctlDateRange = layout.CreateDateRangeSelector("Date range:", DateTimeKind.Local);

			// Set phase progress bar flag true
			IncludePhaseProgressBar = true;
			IncludeProgressBar = true;
		}
	}
}
