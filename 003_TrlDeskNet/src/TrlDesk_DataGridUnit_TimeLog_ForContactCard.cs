/*
 * Shows one contact's time log records in a grid on the contact card and runs clock-in, clock-out,
 * new-entry and resume actions from its tool strip and link columns. The caller assigns
 * sqltimelog, ContactId and LastFirstMiddleName, then calls Prepare to build the columns. The
 * tool-strip buttons must exist before InheritReadOnlyState or SetClockInStatus touch them. Each
 * button and link action opens a time log card modally over the shared sqltimelog table and frees
 * the card afterwards. On OK the summary is resized or recalculated, and the clock-in state is
 * read again from the database to decide which buttons are enabled.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_DataGridUnit_TimeLog_ForContactCard : TrlDesk_DataGridUnit
	{

		/// <summary>
		/// These buttons are created in CreateToolStripButtons_AfterNewButton and stay null until
		/// then, so InheritReadOnlyState and SetClockInStatus must run after it.
		/// </summary>
		public ExtDesk_ToolStripButton ctlClockIn;
		public ExtDesk_ToolStripButton  ctlClockOut;
		public   ExtDesk_ToolStripButton ctlNew;
		/// <summary>
		/// The contact whose records are loaded; it is handed to the loader, to new cards and to
		/// the clock-state queries.
		/// </summary>
		public   int ContactId;
		/// <summary>
		/// Prefilled as the contact name on cards opened by Clock In, New and Resume.
		/// </summary>
		public   string LastFirstMiddleName;

		/// <summary>
		/// Set by InheritReadOnlyState and passed to the card as DenyUpdateAccess when an existing
		/// record is opened.
		/// </summary>
		public   bool FlgReadOnly = false;

		/// <summary>
		/// Shared result table: the loader fills it, Prepare binds the grid to it, and every card
		/// receives it as sqltimeloggrid. It must be assigned before Prepare or ActionRefresh run.
		/// </summary>
		public TrlCore_SqlTable_TimeLog  sqltimelog;

		//==================================================
		// Constructor
		//
		//==================================================
		public TrlDesk_DataGridUnit_TimeLog_ForContactCard (TrlCore_Context context) : base (context)
		{
			AllowExport = context.global.AllowExport;

			//=====================================
			// default features
			//=====================================
			ShowSummary = true;
			ShowToolStrip = true;
			// The stock New button is hidden because this grid adds its own New button, tied to
			// the clock session, in CreateToolStripButtons_AfterNewButton.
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
			// Order matters: clear, check, rebuild the selected columns, then check again against
			// the rebuilt set, all before the loader fills the table.
			sqltimelog.VerifyColumnsInSyncWithDescriptors (); //fixes old Ids in Descriptors
			sqltimelog.SelectRebuild ();  //include appropriate columns
			sqltimelog.VerifyColumnsInSyncWithDescriptors (); //fixes old Ids in Descriptors

			//================================
			// Bring up results
			//================================
		  TrlDesk_Compact_LoadTimeLog_ForContact panelform = new TrlDesk_Compact_LoadTimeLog_ForContact (context, this);

			// The loader gets the contact id and the same table instance, so the rows it loads
			// land in the table this grid is bound to.
			panelform.ContactId = ContactId;

		   panelform.sqltimelog = sqltimelog;

		   panelform.LaunchAsModalDialog ();
		   // The loader is modal, so its resources are freed only after the user closes it.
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

		//============================================
		// CreateToolStripButtons_AfterNewButton
		//============================================
		public override void CreateToolStripButtons_AfterNewButton ()
		{
			// The strip order is Clock In, New, Clock Out; which of them are enabled is decided
			// later by SetClockInStatus or InheritReadOnlyState.
			ctlClockIn = toolstrip.AddButton("Clock In", "Clock in to " + "time management system.", ExtDesk_Icon.login16, OnClick_ClockIn);
			ctlNew = toolstrip.AddButton("New", "Create new time log record within clock-in session.", ExtDesk_Icon.plus16, OnClick_New);
			ctlClockOut = toolstrip.AddButton("Clock Out", "Clock out of " + "time management system.", ExtDesk_Icon.logout16, OnClick_ClockOut);
		}

		//======================================================
		// InheritReadOnlyState
		//======================================================
		public void InheritReadOnlyState (bool flgReadOnlyParent)
		{
			// Read-only comes from the parent and is forced on when the global AllowUpdate_TimeLog
			// is false; for example, a writable parent with that permission false still gives
			// read-only.
			FlgReadOnly = flgReadOnlyParent;

			if (context.global.AllowUpdate_TimeLog == false)
				FlgReadOnly = true;

			// This only disables buttons; when FlgReadOnly is false, button states are left for
			// SetClockInStatus to decide.
			if (FlgReadOnly == true)
			{
				ctlClockIn.Enabled = false;
				SetEnableState_NewButton (false);
				ctlClockOut.Enabled = false;
			}
		}

		//===============================================
		// OnClick_ClockIn
		//===============================================
		public void OnClick_ClockIn(object objSender, EventArgs eventargs)
		{
		  // RecordID 0, rather than an existing id as in OpenExisting, opens the card for a new
		  // record prefilled with this contact.
		  TrlDesk_Card_TimeLog cardtimelog = new TrlDesk_Card_TimeLog (context, panelformOwner);

				cardtimelog.RecordID = 0;
				cardtimelog.sqltimeloggrid = sqltimelog;

				//.................................
				cardtimelog.CalledFromContactCard = true;

				cardtimelog.InitialContactId = ContactId;
				cardtimelog.InitialContactName = LastFirstMiddleName;

				//.......................................................
				DialogResult dlgResults = cardtimelog.LaunchAsModalDialog ();

				// The finally frees the card on both cancel and OK, and a cancel returns before
				// any grid or summary refresh.
				try
				{
					//.......................................................
					// Case Cancel
					//.......................................................
					if (dlgResults != DialogResult.OK)
						return;
				}
				finally
				{
					cardtimelog.FreeResources ();
				}
				 //------------------------------------------
				// SUCCESS

				//==========================================
				// RESIZE
				//==========================================
				PrepareSummaryGrid_Size ();
				// A row may have been added, so the summary is resized as well as recalculated
				// before the grid moves to the table's current row.
				PrepareSummaryGrid_Calculate ();

				//==========================================
				PositionRowByCurrentSqlTableRow ();

				//==========================================
				SetClockInStatus ();
		}

		//===========================================================================================
		// Onclick_ClockOut
		//===========================================================================================
		public void OnClick_ClockOut(object objSender, EventArgs eventargs)
		{
			//.............................
			DateTime dtmNow = ExtCore_DateTime.GetTimeWithoutSeconds (context, DateTime.Now);

			// A separate table instance reads the open session, so the query does not move or
			// overwrite the grid's current row.
			TrlCore_SqlTable_TimeLog sqltimeloginner = new TrlCore_SqlTable_TimeLog (context);

			sqltimeloginner.JoinSearchTables ();
			sqltimeloginner.SelectColumnsForClockOperation ();
			// Any nonzero result is treated as having no open session: the error is shown, the
			// buttons are forced to the clocked-out state and no card opens.
			int intResults = sqltimeloginner.ReadClockedIn (null, ContactId);
			if (intResults != 0)
			{
			// The message uses the configured VoterTitle in lower case, so a title of "Voter"
			// gives "This voter is already in a punched-out state."
			string strX = "This " + context.global.VoterTitle.ToLower () + " is already in a punched-out state.";
				ExtDesk_Util.DisplayError (strX);
				ctlClockIn.Enabled = true;
				ctlClockOut.Enabled = false;
				return;
			}

			//.......................................
			// reposition time log row
			// because, oftentimes, the user
			// might have tasks and comments that
			// have to be filled in
			//.......................................
			sqltimelog.FindRow (sqltimeloginner.TimeLogId.Data);

			// FindRow leaves drow null when the open record is not among the loaded rows; the grid
			// position is then left unchanged.
			if (sqltimelog.drow != null)
				PositionRowByCurrentSqlTableRow ();

		 TrlDesk_Card_TimeLog cardtimelog =new TrlDesk_Card_TimeLog (context, panelformOwner);

			// The card opens the open session's record with delete and type changes disabled and
			// SetEndTime set.
			cardtimelog.RecordID = sqltimeloginner.TimeLogId.Data;

			cardtimelog.CalledFromContactCard = true;

			cardtimelog.sqltimeloggrid = sqltimelog;

			//.....................................
			cardtimelog.EnableDeleteButton = false;
			cardtimelog.AllowUpdate_Type = false;

			cardtimelog.SetEndTime = true;

			//.......................................................
			DialogResult dlgResults = cardtimelog.LaunchAsModalDialog ();

			// Unlike Clock In and New, the OK path only recalculates the summary without resizing,
			// since an existing row is edited rather than added.
			try
			{
				//.......................................................
				// Case Cancel
				//.......................................................
				if (dlgResults != DialogResult.OK)
					return;
			}
			finally
			{
				cardtimelog.FreeResources ();
			}
			 //------------------------------------------
			// SUCCESS

			//==========================================
			// RESIZE
			//==========================================
			PrepareSummaryGrid_Calculate ();

			//==========================================
			SetClockInStatus ();
		}

		//===============================================
		// OnClick_New
		//===============================================
		public void OnClick_New(object objSender, EventArgs eventargs)
		{
			// Same flow as Clock In, but the New button is only enabled while the contact is
			// clocked in, per SetClockInStatus.
			TrlDesk_Card_TimeLog cardtimelog = new TrlDesk_Card_TimeLog (context, panelformOwner);

			cardtimelog.RecordID = 0;
			cardtimelog.sqltimeloggrid = sqltimelog;

			//.................................
			cardtimelog.CalledFromContactCard = true;

			cardtimelog.InitialContactId = ContactId;
			cardtimelog.InitialContactName = LastFirstMiddleName;

			//.......................................................
			DialogResult dlgResults = cardtimelog.LaunchAsModalDialog ();

			try
			{
				//.......................................................
				// Case Cancel
				//.......................................................
				if (dlgResults != DialogResult.OK)
					return;
			}
			finally
			{
				cardtimelog.FreeResources ();
			}
			 //------------------------------------------
			// SUCCESS

			//==========================================
			// RESIZE
			//==========================================
			PrepareSummaryGrid_Size ();
			PrepareSummaryGrid_Calculate ();

			//==========================================
			PositionRowByCurrentSqlTableRow ();

			//==========================================
			SetClockInStatus ();
		}

		//===============================================
		// OnClick_Resume
		//===============================================
		public void OnClick_Resume(int intRow, int intTimeLogId)
		{
			// Opens a new record prefilled with the contact and with the comment of sqltimelog's
			// current row, so the comment copied depends on where the table is positioned.
			TrlDesk_Card_TimeLog cardtimelog = new TrlDesk_Card_TimeLog (context, panelformOwner);

			cardtimelog.RecordID = 0;
			cardtimelog.sqltimeloggrid = sqltimelog;

			//.................................
			cardtimelog.InitialContactId = ContactId;
			cardtimelog.InitialContactName = LastFirstMiddleName;
			cardtimelog.InitialComment = sqltimelog.Comment.Text;

		// Here the launch is inside the try, so the finally also frees the card if the launch
		// throws.
		try 
		{
				//.......................................................
				DialogResult dlgResults = cardtimelog.LaunchAsModalDialog();

				//.......................................................
				// Case Cancel
				//.......................................................
				if (dlgResults != DialogResult.OK)
					return;
			}
			finally
			{
				cardtimelog.FreeResources ();
			}
		 //------------------------------------------
		// SUCCESS

		//==========================================
		// RESIZE
		//==========================================
		PositionRowByCurrentSqlTableRow ();

		PrepareSummaryGrid_Size ();
		PrepareSummaryGrid_Calculate ();

		//==========================================
		SetClockInStatus ();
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
			cardtimelog.CalledFromContactCard = true;
			cardtimelog.PublishDelete = false;
			// The grid's read-only state reaches the card as DenyUpdateAccess, and PublishDelete
			// is turned off.
			cardtimelog.DenyUpdateAccess = FlgReadOnly;

			//.......................................................
			DialogResult dlgResults = cardtimelog.LaunchAsModalDialog ();

			// There are three outcomes. Cancel changes nothing. Delete removes the row and returns
			// early, skipping the SetClockInStatus at the end, so clock state is then refreshed
			// only through the AfterUpdate handler that Prepare subscribes. Any other OK updates
			// the row.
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
					// DeleteCurrentDataRow acts on the table's current row, so that row must be
					// the record the card deleted.
					sqltimelog.DeleteCurrentDataRow ();

					//.....................................
					PrepareSummaryGrid_Size ();
					PrepareSummaryGrid_Calculate ();

					//.....................................
					if (sqltimelog.EventHandler_AfterUpdate != null)
						sqltimelog.EventHandler_AfterUpdate ();

					return;
				}

				//.......................................................
				// Case Update
				//.......................................................
				sqltimelog.CopySelected (cardtimelog.sqltimelogcard, true, true);
				// The card's values are copied into the current row of the grid's table before
				// SetData is called, then the parent is notified.
				sqltimelog.SetData ();

				// notify parent of update (used when single grid displays are used)
				if (sqltimelog.EventHandler_AfterUpdate != null)
					sqltimelog.EventHandler_AfterUpdate ();

			//========================================
			// resize summary display
			//========================================
			PrepareSummaryGrid_Calculate ();
		}
			finally
			{
				cardtimelog.FreeResources ();
			}
  		//------------------------------------------
  		// SUCCESS

  		//==========================================
  		SetClockInStatus ();
	}

		//========================================
		// Prepare display
		//========================================
		public void Prepare ()
		{
			// The grid binds to sqltimelog and keeps its DataTable, so sqltimelog must be assigned
			// before Prepare.
			SetDataSource (sqltimelog);
			datatable = sqltimelog.dtable;

			// Columns are removed first so each Prepare call builds the layout from nothing.
			DeleteAllColumns ();

			CaptionText = "Time Log";

			CreateIncludeColumn ();

			// The ID column links to OpenExisting, which receives the row's id.
			CreateLinkColumn (sqltimelog.TimeLogId, "Time Log ID", 50, OpenExisting, null);
			CreateTextBoxColumn_Date (sqltimelog.Date, "Date");
			CreateTextBoxColumn_DateTime ("hh:mm tt", sqltimelog.StartTime, "Start Time");
			CreateTextBoxColumn_DateTime ("hh:mm tt", sqltimelog.EndTime, "End Time");

			Freeze ();

			//.......................................
			CreateTextBoxColumn_Format0 (sqltimelog.MinutesDeducted, "Minutes Deducted", 60);
			CreateTextBoxColumn (sqltimelog.DeductionReason, "Reason", 60);
			CreateTextBoxColumn_Format2 (sqltimelog.Hours, "Hours", 60);

			ActivateSummary_Total ();

			//...........................................
			CreateTextBoxColumn (sqltimelog.sqltimetype.TimeTypeId, "Type ID", 0);
			CreateTextBoxColumn (sqltimelog.sqltimetype.Description, "Type", 80);

			CreateCheckBoxColumn (sqltimelog.Approved, "Approved", 55);

			ActivateSummary_Total ();

			// The Resume link calls OnClick_Resume and is tied to the TimeLogId column.
			CreateLinkColumn (sqltimelog.Resume, "Resume", 55, OnClick_Resume, sqltimelog.TimeLogId);

			//........................................
			if (sqltimelog.sqldatabase.IsLicense == true)
			{
				// Project and category columns exist only when IsLicense is true, and event
				// columns only when SupportTimeLogEvents is set, so the column set varies with
				// these flags.
				CreateTextBoxColumn (sqltimelog.sqlproject.Description, "Project", 150);
				CreateTextBoxColumn (sqltimelog.sqlprojectcategory.Description, "Category", 150);
			}

			//......................................
			if (context.global.SupportTimeLogEvents == true)
			{
				CreateLinkColumn (sqltimelog.sqlevent.EventId, "Event ID", 0);
				CreateLinkColumn (sqltimelog.sqlevent.EventName, "Event", 200);
			}

			CreateLinkColumn (sqltimelog.sqltask.TaskId, "Task ID", 0);
			CreateLinkColumn (sqltimelog.sqltask.Description, "Task", 200);

			//.....................................
			CreateTextBoxColumn (sqltimelog.Comment, "Comment", 200);

			//....................................
			PrepareSummaryGrid ();

			PrepareHandlers();

			// The buttons must already exist here. After the initial clock state is set,
			// ActionAfterUpdate is added to sqltimelog's AfterUpdate event, so each raise of it,
			// including OpenExisting's delete and update paths, reads the clock state again.
			SetClockInStatus ();

			//........................................
			// Special out-of-band handlers
			//........................................
			sqltimelog.EventHandler_AfterUpdate += ActionAfterUpdate;
		}

		//========================================
		// SetClockInStatus
		//========================================
		public void SetClockInStatus()
		{
			DateTime dtmTemp;

			// The clock state is queried from the database for ContactId on each call rather than
			// cached.
			bool flgClockedIn = TrlCore_SqlTable_TimeLog.IsClockedIn (context, null, ContactId, out dtmTemp);

			// When clocked in, Clock In is off and New and Clock Out are on; otherwise the
			// reverse, so New is usable only within an open session.
			if (flgClockedIn == true)
			{
				ctlClockIn.Enabled = false;
				ctlNew.Enabled = true;
				ctlClockOut.Enabled = true;
			}
			else
			{
				ctlClockIn.Enabled = true;
				ctlNew.Enabled = false;
				ctlClockOut.Enabled = false;
			}
		}

		/// <summary>
		/// Handler for sqltimelog.EventHandler_AfterUpdate, subscribed in Prepare.
		/// </summary>
		public void ActionAfterUpdate ()
		{
			SetClockInStatus ();
		}


	}
}
