/*
 * Shows the job queue as an editable list panel with an include checkbox column and a record
 * count, and it does not load rows when it opens. The constructor builds a tree of query
 * structures: the job queue joined to request, status and type, plus organization, with voter
 * hanging off organization. The job queue structure is then handed to the base class as sqltable.
 * The SetSqlOrder, SetSqlSelect, SetHeading and UpdateVirtualColumns overrides fill in that list's
 * order, selected columns, grid columns and computed values. Launch uses the sender both as the
 * source of the context and as the owning form, then opens the panel as an MDI window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	//===================
    public class TrlDesk_Int_List_JobQueue : TrlDesk_Panel_List 
	{
		//--------
		private TrlCore_SqlTable_JobQueue sqljobqueue { get; set; }
		/// <summary>
		/// These join structures are kept as fields, but the select and heading code reach request,
		/// status and type through sqljobqueue's own nested members, and reach only sqlvoter
		/// through a field.
		/// </summary>
		private TrlCore_SqlTable_JobQueueRequest sqljobqueuerequest { get; set; }
		private TrlCore_SqlTable_JobQueueStatus sqljobqueuestatus { get; set; }
		private TrlCore_SqlTable_JobQueueType sqljobqueuetype { get; set; }
		private TrlCore_SqlTable_Organization sqlorganization { get; set; }
		private TrlCore_SqlTable_Voter sqlvoter { get; set; }

		//-----------
		//Constructor
		//-----------
		public TrlDesk_Int_List_JobQueue(TrlCore_Context context,ExtDesk_Form formOwner):base(context,formOwner)
		{
			//Do not load the DataGrid at Startup
			LoadDataGridAtStartup = false;

			//Display the Include Column
			ShowIncludeColumn = true;

			//Display the Record Count
			ShowSummary_All = true;

			//Allow Editing
			AllowEdit = true;

			//New SqlDataStructures
			sqljobqueue = new TrlCore_SqlTable_JobQueue(context);
			// Voter is joined from the organization structure, not from the job queue, so a voter
			// column can only reach a job through its organization.
			sqlorganization = sqljobqueue.JoinOuter_Organization();
			sqlvoter = sqlorganization.JoinOuter_Voter();
			sqljobqueuerequest = sqljobqueue.Join_JobQueueRequest();
			sqljobqueuestatus = sqljobqueue.Join_JobQueueStatus();
			sqljobqueuetype = sqljobqueue.Join_JobQueueType();

			//Assign the SqlDataStructure to the SqlTable
			sqltable = sqljobqueue;
			
			//Image
			TreeNodeImage = ExtDesk_Icon.pricelist16;


		}
		//-----
        public static void Launch(object sender, EventArgs eventargs)
        {
			//Create a Context
			TrlCore_Context context = (TrlCore_Context)(object)sender.GetContext();
			
			//Create the Window
			ExtDesk_Panel_List window = new TrlDesk_Int_List_JobQueue(context, (ExtDesk_Form)sender);
			
			//Display The Window
			window.LaunchAsMDIForm(true, null);

		}
		//-----------
		//Other Methods
		//-----------
		protected override void PrepareControls(ExtDesk_Panel panel,ExtDesk_Layout layout)
		{
			// Sets only the panel caption; the panel and layout arguments are not used.
			Text = "Job Queue";
		}
		//--------
		public override void SetSqlOrder()
		{
			//Set up the Order By
			sqljobqueue.strOrder = "CL054239";

		}
		//-------
		public override void SetSqlSelect()
		{
			//Clear
			SelectClear();

			//Select From The Sql Structure
			//=============================
			SelectColumn(sqljobqueue.Include);

			//SqlDataStructure
			SelectColumn(sqljobqueue.JobQueueId);
			// JobQueueTypeId and JobQueueStatusId are fetched here but get no column in
			// SetHeading; the readable type and status text comes from the joined columns at the
			// end.
			SelectColumn(sqljobqueue.JobQueueTypeId);
			SelectColumn(sqljobqueue.ImportJobId);
			SelectColumn(sqljobqueue.JobName);
			SelectColumn(sqljobqueue.ImportRunNumber);

			//Time
			SelectColumn(sqljobqueue.TimeQueued);
			// TimeCompleted is selected before TimeStarted, but the grid shows Started before
			// Completed.
			SelectColumn(sqljobqueue.TimeCompleted);
			SelectColumn(sqljobqueue.TimeStarted);

			//Results
			SelectColumn(sqljobqueue.ImportLines);
			// ErrorCount sits among the import counters; in the grid it appears right after Lines
			// Imported as "Errors".
			SelectColumn(sqljobqueue.LinesImported);
			SelectColumn(sqljobqueue.ErrorCount);
			SelectColumn(sqljobqueue.RecordsProcessed);
			SelectColumn(sqljobqueue.RecordsProcessedAtCheckpoint);
			SelectColumn(sqljobqueue.TimeCheckpointed);
			SelectColumn(sqljobqueue.TimePauseStarted);
			SelectColumn(sqljobqueue.SecondsTranspiredWhilePaused);
			SelectColumn(sqljobqueue.JobQueueStatusId);
			SelectColumn(sqljobqueue.RecordsProcessedPerSecond);
			SelectColumn(sqljobqueue.RecordsProcessedPerSecondSinceCheckpoint);
			SelectColumn(sqljobqueue.HoursToComplete);

			//Pacing Stuff
			SelectColumn(sqljobqueue.Pacing);
			// PacingEnabled is fetched only when Include.BackgroundServicesUpdate is set, and
			// SetHeading tests the same flag. Changing one test without the other leaves a column
			// with no data or data with no column.
			if (Include.BackgroundServicesUpdate)
			{
				SelectColumn(sqljobqueue.PacingEnabled);
			} // if

			//Transactions
			SelectColumn(sqljobqueue.TransactionsProcessed);
			// Transaction counters follow the same pattern as records: a running total, the total
			// at the last checkpoint, and per-second rates overall and since the checkpoint.
			SelectColumn(sqljobqueue.TransactionsProcessedAtCheckpoint);
			SelectColumn(sqljobqueue.TransactionsProcessedPerSecond);
			SelectColumn(sqljobqueue.TransactionsProcessedPerSecondSinceCheckpoint);

			//Resource Units
			SelectColumn(sqljobqueue.ResourceUnitsConsumed);
			// Resource units add a since-checkpoint total and its own rate, and a separate pacing
			// value, on top of the record and transaction pattern.
			SelectColumn(sqljobqueue.ResourceUnitsConsumedAtCheckpoint);
			SelectColumn(sqljobqueue.ResourceUnitsConsumedPerSecond);
			SelectColumn(sqljobqueue.ResourceUnitsConsumedSinceCheckpoint);
			SelectColumn(sqljobqueue.ResourceUnitsConsumedSinceCheckpointPerSecond);
			SelectColumn(sqljobqueue.ResourceUnitsPacing);

			//Servername
			if (Include.BackgroundServicesUpdate)
			{
				// Server is gated by the same flag as PacingEnabled, and SetHeading repeats the
				// check before adding the Server column.
				SelectColumn(sqljobqueue.Server);
			} // if 

			//Joins
			SelectColumn(sqljobqueue.sqljobqueuerequest.Request);
			SelectColumn(sqljobqueue.sqljobqueuestatus.Status);
			SelectColumn(sqljobqueue.sqljobqueuetype.Description);
			// This voter FirstName is what the grid shows under the "Organization" heading.
			SelectColumn(sqlvoter.FirstName);

		}
		//---------
		public override void SetHeading()
		{
			// One grid column per column selected in SetSqlSelect, in the same order.
			DeleteAllColumns();
			// The include checkbox column comes first, matching sqljobqueue.Include, which is the
			// first column selected.
			CreateIncludeColumn();
			// Id is the only link column.
			CreateLinkColumn(sqljobqueue.JobQueueId, "Id", 50);
			CreateTextBoxColumn(sqljobqueue.sqljobqueuetype.Description, "Type", 120);
			CreateTextBoxColumn(sqljobqueue.ImportJobId, "Import Job", 60);
			CreateTextBoxColumn(sqljobqueue.JobName, "Job Name", 160);
			CreateTextBoxColumn(sqljobqueue.ImportRunNumber, "Run", 40);
			// The Organization column is bound to the voter's FirstName, not to an organization
			// field.
			CreateTextBoxColumn(sqlvoter.FirstName, "Organization", 140);
			CreateTextBoxColumn(sqljobqueue.sqljobqueuerequest.Request, "Request", 100);
			CreateTextBoxColumn(sqljobqueue.sqljobqueuestatus.Status, "Status", 80);
			// The date-time helper takes no width argument, unlike the text and decimal helpers.
			CreateTextBoxColumn_DateTime(sqljobqueue.TimeQueued, "Queued");
			CreateTextBoxColumn_DateTime(sqljobqueue.TimeStarted, "Started");
			CreateTextBoxColumn_DateTime(sqljobqueue.TimeCompleted, "Completed");
			CreateTextBoxColumn(sqljobqueue.ImportLines, "Import Lines", 60);
			CreateTextBoxColumn(sqljobqueue.LinesImported, "Lines Imported", 60);
			CreateTextBoxColumn(sqljobqueue.ErrorCount, "Errors", 50);
			CreateTextBoxColumn(sqljobqueue.RecordsProcessed, "Records Processed", 70);
			CreateTextBoxColumn(sqljobqueue.RecordsProcessedAtCheckpoint, "Records at Checkpoint", 70);
			CreateTextBoxColumn_DateTime(sqljobqueue.TimeCheckpointed, "Checkpointed");
			CreateTextBoxColumn_DateTime(sqljobqueue.TimePauseStarted, "Pause Started");
			CreateTextBoxColumn(sqljobqueue.SecondsTranspiredWhilePaused, "Seconds Paused", 60);
			// Rates and the hours estimate use the decimal helper rather than a plain text box.
			CreateDecimalColumn_Format2(sqljobqueue.RecordsProcessedPerSecond, "Records/Sec", 60);
			CreateDecimalColumn_Format2(sqljobqueue.RecordsProcessedPerSecondSinceCheckpoint, "Records/Sec since Checkpoint", 70);
			CreateDecimalColumn_Format2(sqljobqueue.HoursToComplete, "Hours to Complete", 60);
			CreateTextBoxColumn(sqljobqueue.Pacing, "Pacing", 50);
			if (Include.BackgroundServicesUpdate)
			{
				// Pacing Enabled is shown as a checkbox, and it exists only when the select also
				// fetched it.
				CreateCheckBoxColumn(sqljobqueue.PacingEnabled, "Pacing Enabled", 50);
			} // if
			CreateTextBoxColumn(sqljobqueue.TransactionsProcessed, "Transactions", 70);
			CreateTextBoxColumn(sqljobqueue.TransactionsProcessedAtCheckpoint, "Transactions at Checkpoint", 70);
			CreateDecimalColumn_Format2(sqljobqueue.TransactionsProcessedPerSecond, "Transactions/Sec", 60);
			CreateDecimalColumn_Format2(sqljobqueue.TransactionsProcessedPerSecondSinceCheckpoint, "Transactions/Sec since Checkpoint", 70);
			// Every resource-unit value, totals included, uses the decimal helper, while the
			// record and transaction totals are plain text boxes.
			CreateDecimalColumn_Format2(sqljobqueue.ResourceUnitsConsumed, "Resource Units", 70);
			CreateDecimalColumn_Format2(sqljobqueue.ResourceUnitsConsumedAtCheckpoint, "Resource Units at Checkpoint", 70);
			CreateDecimalColumn_Format2(sqljobqueue.ResourceUnitsConsumedPerSecond, "Resource Units/Sec", 60);
			CreateDecimalColumn_Format2(sqljobqueue.ResourceUnitsConsumedSinceCheckpoint, "Resource Units since Checkpoint", 70);
			CreateDecimalColumn_Format2(sqljobqueue.ResourceUnitsConsumedSinceCheckpointPerSecond, "Resource Units/Sec since Checkpoint", 70);
			CreateDecimalColumn_Format2(sqljobqueue.ResourceUnitsPacing, "Resource Units Pacing", 60);
			if (Include.BackgroundServicesUpdate)
			{
				// Server is the last grid column when the flag is set, just as it comes after the
				// pacing columns in the select.
				CreateTextBoxColumn(sqljobqueue.Server, "Server", 100);
			} // if
		}
		//---------
		public override void UpdateVirtualColumns()
		{
			//Call The Override
			sqljobqueue.UpdateVirtualColumns();    		   

		}
		//-------
	}
}
