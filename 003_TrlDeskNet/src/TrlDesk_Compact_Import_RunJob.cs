/*
 * Runs a voter import job from a dialog. ActionProcess first creates the import run record through
 * the job card's transaction, then builds a TrlCore_VoterImport for the job, subscribes to its run
 * and line events, and runs it. The event handlers keep the in-memory sqlimportrun row current
 * (counts, start and end times, status) and refresh it with SetData. The explicit interface
 * members let the importer read and set the dialog's cancel flag and advance its progress. After
 * Import returns, the run and job statuses are written in one audit transaction, so the table,
 * card and grid properties must be assigned before ActionProcess runs.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
	{
	public class TrlDesk_Compact_Import_RunJob : TrlDesk_Panel_Process, TrlCore_IJobControl
		{
		public ExtDesk_RichTextBox ctlMessage			{ get; set; }

		public TrlCore_SqlTable_ImportJob sqlimportjob	{ get; set; }
		public TrlCore_SqlTable_ImportRun sqlimportrun	{ get; set; }
		public TrlCore_SqlTable_ImportLine sqlimportline{ get; set; }

		public TrlDesk_DataGridUnit_ImportRun gridImportRun	{ get; set; }
		public TrlDesk_Card_ImportJob cardimportjob { get; set; }

		public TrlDesk_Compact_Import_RunJob (TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
			{
			WindowId = 54202;
			WindowPreferenceVersion = 2;
			AutoAccept = true;
			OverallLabelHeight = 120;
			}

		public override DialogResult ActionProcess (object sender, EventArgs eventargs)
			{
			SqlResult rc;

			// A nonzero result means the run record was not created, so the import is not started.
			rc = ProcessTransaction(new ExtCore_Delegate_SqlTransaction_Independent(cardimportjob.CreateImportRunRecordTransaction));

			if (rc != 0)
				return DialogResult.Cancel;

/* Create record processor and configure it */

			TrlCore_VoterImport ic = new TrlCore_VoterImport(context, sqlimportjob.ImportJobId.Data);
			// Passing itself as the job control lets the importer poll CancelFlag and call Step
			// through the interface members at the end of the class.
			ic.IJobControl = this;

			ic.RunStarted     += new EventHandler<ImportRunEventArgs>(OnRunStarted);
			ic.RunCancelled   += new EventHandler<ImportRunEventArgs>(OnRunCanceled);
			ic.RunCompleted   += new EventHandler<ImportRunEventArgs>(OnRunCompleted);
			ic.LineProcessed  += new EventHandler<ImportLineEventArgs>(OnLineProcessed);

/* Execute the import */
			
			ic.Import();

/* Maintain status columns of the import job and import run records */

			ExtCore_SqlConn conn = null;
			string strResult;

			// This runs on every path after Import returns: the stored run status is set to
			// complete and the job moves to awaiting review, and both updates commit together.
			sqlimportrun.BeginAuditTran(ref conn, sqlimportrun.TableId, 0, "Import job run completed");
			sqlimportrun.ImportRunStatusId.Data = 55293;	// Complete
			sqlimportrun.SqlUpdate(conn, (long) sqlimportrun.ImportRunId.Data);

			sqlimportjob.ImportJobStatusId.Data = 55311;	// Awaiting Review
			sqlimportjob.SqlUpdate(conn, (long) sqlimportjob.ImportJobId.Data);
			sqlimportrun.CommitAuditTran(ref conn);

			// Refresh both rows from the values just written.
			sqlimportrun.SetData();
			sqlimportjob.SetData();

			strResult = "Import operation complete";
	
			ExtCore_Util.DisplayResult(context, this, strResult);
			return DialogResult.OK;
			}

		void OnLineProcessed (object sender, ImportLineEventArgs args)
			{
			// Lines with any status other than Rejected or Imported leave both counters unchanged.
			if (args.Status == TrlCore_Enum_ImportLineStatus.Rejected)
				{
				sqlimportrun.LinesRejected.Data++;
				sqlimportrun.SetData();
				return;
				}

			if (args.Status == TrlCore_Enum_ImportLineStatus.Imported)
				{
				sqlimportrun.LinesImported.Data++;
				sqlimportrun.SetData();
				return;
				}
			}

		void OnRunCanceled (object sender, ImportRunEventArgs args)
			{
			sqlimportrun.DateProcessingCompleted.Data = args.DateProcessingCompleted;
			sqlimportrun.ImportRunStatusId.Data = 55292;	// Canceled
			sqlimportrun.SetData();
			}

		void OnRunCompleted (object sender, ImportRunEventArgs args)
			{
			sqlimportrun.DateProcessingCompleted.Data = args.DateProcessingCompleted;
			sqlimportrun.ImportRunStatusId.Data = 55293;	// Complete
			sqlimportrun.SetData();
			}

		void OnRunStarted (object sender, ImportRunEventArgs args)
			{
			// SqlInitialize clears sqlimportrun before it is filled from the event arguments.
			// CreateDataRow then adds it as a new row, and the summary grid is resized to show it.
			sqlimportrun.SqlInitialize();
			sqlimportrun.ImportJobId.Data = args.ImportJobId;
			sqlimportrun.ImportRunId.Data = args.ImportRunId;
			sqlimportrun.LinesInRun.Data = args.LinesInRun;
			sqlimportrun.DateProcessingStarted.Data = args.DateProcessingStarted;
			sqlimportrun.CreateDataRow();
			gridImportRun.PrepareSummaryGrid_Size();
			}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
			{
			Text = "Run Import Job";

			layout.OpenSection();

			layout.OpenColumn(60);
			ctlMessage = layout.CreateRichTextBox(320, 60, true);
			ctlMessage.SetFontBold();
			ctlMessage.Text = "Import job \"" + sqlimportjob.FileName.Text + "\" will be run.  Please press OK to proceed.";
			layout.NewLine();
			layout.CloseColumn();

			layout.CloseSection();

			// The progress bar is driven by the Step calls the importer makes through the
			// job-control interface.
			IncludeProgressBar = true;
			}

		public override void VerifyParameters ()
			{
			}

		bool TrlCore_IJobControl.CancelFlag								{ get { return CancelFlag; } set { CancelFlag = value; } }
		void TrlCore_IJobControl.Step (int intStep)						{ Step(intStep); }
		}
	}
