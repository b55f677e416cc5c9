/*
 * Shows the time log records kept against one task in a grid on the task card, with each entry's
 * contact, date, start time, hours and comment. The caller sets TaskId and sqltimelog and then
 * calls Prepare. ActionRefresh refills the shared table through a modal loader filtered by TaskId.
 * The ID link opens a modal time log card, and its result decides whether the matching grid row is
 * deleted or updated. There are no clock buttons here.
 */
using ExtCore;
using ExtDeskNet;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_DataGridUnit_TimeLog_ForTaskCard : TrlDesk_DataGridUnit
	{

		/// <summary>
		/// The task whose entries are loaded; it is handed to the loader on refresh.
		/// </summary>
		public   int TaskId;

		/// <summary>
		/// Shared table filled by the loader, bound by Prepare and passed to each card; it must be
		/// set before Prepare or ActionRefresh.
		/// </summary>
		public TrlCore_SqlTable_TimeLog  sqltimelog;

		//==================================================
		// Constructor
		//
		//==================================================
		public TrlDesk_DataGridUnit_TimeLog_ForTaskCard (TrlCore_Context context) : base (context)
		{
			AllowExport = context.global.AllowExport;

			//=====================================
			// default features
			//=====================================
			ShowSummary = true;
			ShowToolStrip = true;
			ShowNewButton = false;
			ShowIncludeColumn = true;
			ShowRefreshButton = true;
			ShowSortFilterFormatButtons = true;
			MultiSelect = true;
		}

		//============================================
		// ActionRefresh
		//============================================
		public override void ActionRefresh ()
		{
			//================================
			// Reset results table
			//================================
			sqltimelog.SqlClear ();
			// Clear, check, rebuild the selected columns and check again, before the loader fills
			// the table.
			sqltimelog.VerifyColumnsInSyncWithDescriptors (); //fixes old Ids in Descriptors
			sqltimelog.SelectRebuild ();  //include appropriate columns
			sqltimelog.VerifyColumnsInSyncWithDescriptors (); //fixes old Ids in Descriptors

			//================================
			// Bring up results
			//================================
		  TrlDesk_Compact_LoadTimeLog_ForTask panelform = new TrlDesk_Compact_LoadTimeLog_ForTask (context, this);

			// The loader receives the task id and the same table instance the grid is bound to.
			panelform.TaskId = TaskId;
			panelform.sqltimelog = sqltimelog;
			panelform.LaunchAsModalDialog ();
			panelform.FreeResources ();

			//.........................................................
			SetAutoSizeRowsAsAppropriate ();

			//................................................
			// Refresh summary
			//................................................
			PrepareSummaryGrid_Refresh ();

			//................................................
			// reload top entry
			//................................................
			sqltimelog.SqlLoad (null, true);
		}

		//========================================================
		// OpenExisting ()
		//========================================================
		public void OpenExisting(int intRow, int intId)
		{
			TrlDesk_Card_TimeLog cardtimelog = new TrlDesk_Card_TimeLog (context, panelformOwner);

			//...........................
			cardtimelog.RecordID = intId;
			cardtimelog.sqltimeloggrid = sqltimelog;
			cardtimelog.CalledFromTaskCard = true;
			cardtimelog.PublishDelete = false;

			//.......................................................
			DialogResult dlgResults = cardtimelog.LaunchAsModalDialog ();

			// Cancel leaves the grid untouched; a delete removes the current row and returns after
			// resizing the summary; otherwise the card's values update the current row. The card
			// is freed in every case.
			try
			{
				//.......................................................
				// Case Cancel
				//.......................................................
				if (dlgResults != DialogResult.OK)
					return;

				//.......................................................
				// Case delete
				//.......................................................
				if (cardtimelog.DeleteOccurred == true)
				{
					sqltimelog.DeleteCurrentDataRow ();

					//.....................................
					PrepareSummaryGrid_Size ();
					PrepareSummaryGrid_Calculate ();
					return;
				}

				//.......................................................
				// Case Update
				//.......................................................
				sqltimelog.CopySelected (cardtimelog.sqltimelogcard, true, true);

				// The joined contact fields are set explicitly: the id from the record's VoterId
				// and the name from the card's name text box. This keeps the contact ID and name
				// columns in step with the contact chosen on the card.
				sqltimelog.sqlvoter.ContactId.Data = sqltimelog.VoterId.Data;

				sqltimelog.sqlvoter.LastFirstMiddleName.Text = cardtimelog.ctlNameTextBox.Text;

				sqltimelog.SetData ();

				//========================================
				// resize summary display
				//========================================
				PrepareSummaryGrid_Calculate ();
			}
			finally
			{
				cardtimelog.FreeResources ();
			}
		}

		//========================================
		// Prepare display
		//========================================
		public void Prepare ()
		{
			SetDataSource (sqltimelog);
			datatable = sqltimelog.dtable;

			DeleteAllColumns ();

			CaptionText = "Time Log";

			CreateIncludeColumn ();

			CreateLinkColumn (sqltimelog.TimeLogId, "Time Log ID", 50, OpenExisting, null);
			// The contact columns use the configured VoterTitle as the name header; the id column
			// is created with width 0.
			CreateLinkColumn (sqltimelog.sqlvoter.ContactId, "Voter ID", 0);
			CreateLinkColumn (sqltimelog.sqlvoter.LastFirstMiddleName, context.global.VoterTitle, 160);
			CreateTextBoxColumn_Date (sqltimelog.Date, "Date");
			CreateTextBoxColumn_DateTime ("hh:mm tt", sqltimelog.StartTime, "Start Time");

			Freeze ();

			CreateTextBoxColumn_Format2 (sqltimelog.Hours, "Hours", 60);

			ActivateSummary_Total ();

			//......................................
			if (context.global.SupportTimeLogEvents == true)
			{
				// The event column is added only when SupportTimeLogEvents is set.
				CreateLinkColumn (sqltimelog.sqlevent.EventName, "Event", 200);
			}

			//.....................................
			CreateTextBoxColumn (sqltimelog.Comment, "Comment", 200);

			//....................................
			PrepareSummaryGrid ();

			PrepareHandlers();
		}


	}
}
