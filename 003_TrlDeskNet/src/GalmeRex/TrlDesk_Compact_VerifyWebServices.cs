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
	/// <summary>
	/// Process panel that checks each qualifying database's web site by downloading its page in the
	/// background, one at a time.
	/// </summary>
	public class TrlDesk_Compact_VerifyWebServices : TrlDesk_Panel_Process
	{
		private int TasksActive;

		private int TasksInitiated;

		private int ErrorsInitiatingTasks;

		public bool FlgCancel = false;

		public bool VerifyingWebReleases = false;

		/// <summary>
		/// Guards the task counters shared with the completion handler.
		/// </summary>
		private object TasksActiveLock = new object();

		public TrlCore_SqlTable_MetaDatabase sqlmetadatabase;

		public ExtDesk_RichTextBox ctlMessage;

		public TrlDesk_Compact_VerifyWebServices(TrlCore_Context context, Control controlOwner)
			: base(context, controlOwner)
		{
			WindowId = 54026;
			WindowPreferenceVersion = 1;
		}

		public override async Task<int> ActionCancel()
		{
			if (VerifyingWebReleases)
			{
				FlgCancel = true;
				return 0;
			}
			base.StandardCancel();
			return 0;
		}

		/// <summary>
		/// For each checked database with web services enabled, verify web service functionality
		/// by downloading the web site for the database in the background.
		/// </summary>
		public override DialogResult ActionProcess(object sender, EventArgs eventargs)
		{
			ExtCore_SqlDatabase sqldatabase;
			int rowindex;
			string strMessage;
			ExtCore_WebClient webclient;
			int count;

			// Loop through table
			ProgressBar_Overall.Maximum = sqlmetadatabase.dtable.Rows.Count;
			for (rowindex = 0; rowindex < sqlmetadatabase.dtable.Rows.Count; rowindex++)
			{
				sqlmetadatabase.GetData(rowindex);
				ProgressBar_Overall.PerformStep();
				ExtCore_Application.DoEvents(context);
				if (CancelFlag)
				{
					ExtCore_Util.DisplayWarning(context, this, "Operation cancelled -- web service tasks initiated for " + TasksInitiated.ToString() + " databases before cancellation.");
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
				/// Wait for existing web tasks to complete before beginning new web tasks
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
				SetTextOverall("Verifying web services for database " + sqldatabase.DatabaseName);

				/// Download in background
				webclient = new ExtCore_WebClient(context);
				webclient.DownloadDataCompleted += DownloadCompleted;
				try
				{
					string url = "https://www.donor-portal.example/" + sqldatabase.DatabaseName;
					Uri uri = new Uri(url);
					// The grid row rides along as UserState so the result lands on the matching
					// database.
					webclient.DownloadDataAsync(uri, sqlmetadatabase.drow);
					// The counters change only after the request has started; a throw on start
					// counts as an error instead.
					lock (TasksActiveLock)
					{
						TasksActive++;
						TasksInitiated++;
					}
					// Pauses a second after each start before moving to the next row.
					Thread.Sleep(1000);
				}
				catch (Exception )
				{
					ErrorsInitiatingTasks++;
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
			strMessage = string.Format("Web release verification complete -- tasks initiated = {0}, errors while initiating = {1}", 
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
				// Result throws on a failed download, so failures end up in the catch.
				strMessage = string.Format("Result length = {0}", eventargs.Result.Length);
				drow[sqlmetadatabase.ErrorMessage.GridColName] = strMessage;
			}
			catch (Exception ex)
			{
				if (ex.InnerException == null)
				{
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
			Text = "Verify Web Releases";

			// Prepare message control
			ctlMessage = layout.CreateRichTextBox(320, 60, true);
			ctlMessage.SetFontBold();
			ctlMessage.Text = "For each included database in the current list, web services will be verified as functioning.";
			layout.NewHalfLine();

			// Set phase progress bar flag true
			IncludePhaseProgressBar = true;
			IncludeProgressBar = true;
		}
	}
}
