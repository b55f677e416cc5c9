/*
 * Submits an import job already set up on an ImportJob card for background processing. The
 * constructor shares the card's job and run table objects rather than creating new ones.
 * ActionProcess validates and copies the notification and review-threshold choices into the job.
 * It then applies the card and creates a new run record. After that, developer logons write a
 * job-queue row directly through SqlInsert_JobQueue. Everyone else asks the SendMail web service
 * to queue the job and then reads back the queued date. SqlInsert_JobQueue confirms that
 * CustomerID maps to the primary database before inserting the queue row and marking the run and
 * job as queued.
 */
using System;
using System.Drawing.Drawing2D;
using System.Linq;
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
	public class TrlDesk_Compact_SubmitImportJob : TrlDesk_Compact_SubmitJob
	{
		public TrlDesk_Card_ImportJob cardimportjob { get; set; }
		public TrlCore_SqlTable_ImportJob sqlimportjob { get; set; }
		public TrlCore_SqlTable_ImportRun sqlimportrun { get; set; }

		public TrlDesk_Compact_SubmitImportJob(TrlCore_Context context, TrlDesk_Card_ImportJob cardimportjob) : base(context, cardimportjob)
		{
			this.cardimportjob = cardimportjob;
			this.sqlimportjob = cardimportjob.sqlimportjob;
			this.sqlimportrun = cardimportjob.sqlimportrun;

			WindowId = 54280;
			WindowPreferenceVersion = 4;
			SupportPauseFunction = true;

			// Seeds the base panel's threshold box; a stored value of zero leaves pause-for-review
			// unchecked and the box disabled.
			DefaultReviewThreshold = sqlimportjob.ReviewThreshold.Data;

			this.Text = "Submit Import Job";
		}

		public override DialogResult ActionProcess(object sender, EventArgs evArgs)
		{
			DialogResult dr = Validate();
			if (dr != DialogResult.OK)
				return dr;

			bool flgUpdated = false;

			// Unlike the merge panel, the threshold is always copied here, because
			// SupportPauseFunction is true and the box exists.
			sqlimportjob.ReviewThreshold.AssignIfDifferent(ctlReviewThreshold.Data, ref flgUpdated);

			sqlimportjob.NotifyWhenJobStarts.AssignIfDifferent(ctlNotifyWhenJobStarts.Checked, ref flgUpdated);
			sqlimportjob.NotifyWhenJobCompletes.AssignIfDifferent(ctlNotifyWhenJobCompletes.Checked, ref flgUpdated);

			sqlimportjob.SubmittedByUserId.Data = context.global.LogonUserIdFromUserTable;

			if (context.global.Developer)
			{
				sqlimportjob.SubmittedByDeveloper.AssignIfDifferent(true);
				sqlimportjob.SubmittedByDeveloperUserId.AssignIfDifferent(context.global.UserId);
			}
			else
			{
				sqlimportjob.SubmittedByDeveloper.AssignIfDifferent(false);
				// For non-developers the developer user id takes the logon user id, stored as null
				// when that id is zero.
				sqlimportjob.SubmittedByDeveloperUserId.AssignIfDifferent_NullIfZero(context.global.LogonUserIdFromUserTable);
			}

			cardimportjob.ActionApply();
			
			// CreateImportRunRecord runs after ActionApply; any result other than OK aborts before
			// anything is queued.
			SqlResult rc = cardimportjob.CreateImportRunRecord();
			if (rc != SqlResult.OK)
				return DialogResult.Abort;

			// NumberRuns takes the number of the run just created, so creating a third run leaves
			// NumberRuns at 3.
			sqlimportjob.NumberRuns.Data = sqlimportrun.ImportRunNumber.Data;

			// Developer logons bypass the web service and write the queue row themselves.
			if (context.global.Developer)
				SqlInsert_JobQueue();
			else
			{
				/* Submit the import job via the SendMail web service running on the back end web server */
				string strUri = "https://jobs.backend.example/" + context.global.sqldatabasePrimary.DatabaseNameProperty.Trim() + "/soap/sendmail.asmx";

				ExtDesk_WebSoapClient_SendMail sendmail = new ExtDesk_WebSoapClient_SendMail(context, strUri);

				// A true return is treated as a failed submission and aborts before the queued
				// date is read back.
				bool result = sendmail.WebMethod_SubmitJob(CustomerID, sqlimportjob.ImportJobId.Data);
				if (result)
				{
					MessageBox.Show("There was a problem submitting your import job -- please contact SybeTro.");
					return DialogResult.Abort;
				}

				// A separate table object reads just DateJobQueued for this run, and the value is
				// copied into the card's run object and shown through SetData.
				TrlCore_SqlTable_ImportRun sqlimportrun1 = new TrlCore_SqlTable_ImportRun(context);
				sqlimportrun1.SelectColumn(sqlimportrun1.DateJobQueued);
				sqlimportrun1.SqlRead(null, sqlimportrun.ImportRunId.Data);
				sqlimportrun.DateJobQueued.Data = sqlimportrun1.DateJobQueued.Data;
				sqlimportrun.SetData();
			}

			ExtDesk_MessageBox.DisplayInfo(this, "Import job \"" + sqlimportjob.FileName.Text + "\" submitted for background processing.");

			return DialogResult.OK;
		}

		public override void VerifyParameters()
		{
		}

		/// <summary>
		/// Writes the job-queue row into the license database directly, then marks the run and job
		/// as queued in the primary database.
		/// </summary>
		private void SqlInsert_JobQueue()
		{
			/* Read the organization's meta-database id and name from the license database */

			int iOrgId = Int32.Parse(CustomerID);

			// Validate has already rejected an empty CustomerID; non-numeric text makes
			// Int32.Parse throw before anything is read or written.
			TrlCore_SqlTable_Organization sqlorg = new TrlCore_SqlTable_Organization(context, context.global.sqldatabaseLicense);
			sqlorg.JoinOuter_MetaDatabase();
			sqlorg.SelectColumn(sqlorg.DatabaseId);
			sqlorg.SelectColumn(sqlorg.sqlmetadatabase.DatabaseName);
			// The organization row is read by id, and the name check below compares
			// case-insensitively and throws before any queue row exists.
			sqlorg.SqlRead(null, iOrgId);

			/* Check that our passed CustomerId corresponds to the DbName that already exists in the online table */

			if (String.Compare(sqlorg.sqlmetadatabase.DatabaseName.Text, context.global.sqldatabasePrimary.DatabaseName, StringComparison.OrdinalIgnoreCase) != 0)
				throw new ExtCore_Exception(

					$"Database name mismatch -- CustomerId = {iOrgId}, " +
					$"sqlorg.DatabaseId.Data = {sqlorg.DatabaseId.Data}, " +
					$"sqlorg.sqlmetadatabase.DatabaseName.Text = \"{sqlorg.sqlmetadatabase.DatabaseName.Text}\", " +
					$"sqldatabase.DatabaseName = \"{context.global.sqldatabasePrimary.DatabaseName}\""
				);

			TrlCore_SqlTable_JobQueue sqltable_jobqueue = new TrlCore_SqlTable_JobQueue(context, context.global.sqldatabaseLicense);
			sqltable_jobqueue.SelectAll();

			ExtCore_SqlConn sqlconn = null;

			// BeginTran fills sqlconn by reference; the queue insert commits in this transaction,
			// separately from the job and run updates below.
			sqltable_jobqueue.BeginTran(ref sqlconn);
			try
			{
				sqltable_jobqueue.TimeQueued.Data = DateTime.Now;
				sqltable_jobqueue.ImportJobId.Data = sqlimportjob.ImportJobId.Data;
				sqltable_jobqueue.JobName.Text = ExtCore_String.TrimTrailingString(sqlimportjob.FileName.Text, ".csv");
				// A run id of zero means there is no run record, and the queue row's run columns
				// are left unset.
				if (sqlimportrun.ImportRunId.Data != 0)
				{
					sqltable_jobqueue.ImportRunId.Data = sqlimportrun.ImportRunId.Data;
					sqltable_jobqueue.ImportRunNumber.Data = sqlimportrun.ImportRunNumber.Data;
				}
				sqltable_jobqueue.MetaDatabaseId.Data = sqlorg.DatabaseId.Data;
				sqltable_jobqueue.OrgId.Data = iOrgId;
				// Queues only the lines still to import: 1,000 uploaded with 400 already imported
				// gives 600.
				sqltable_jobqueue.ImportLines.Data = sqlimportjob.LinesUploaded.Data - sqlimportjob.LinesImported.Data;

				// A zero job type falls back to one derived from the import type; an unlisted
				// import type throws, which the catch rethrows after cleanup.
				if (sqlimportjob.JobQueueTypeId.Data == 0)
				{
					switch ((TrlCore_Enum_ImportType)sqlimportjob.ImportTypeId.Data)
					{
						case TrlCore_Enum_ImportType.Voter:
							sqltable_jobqueue.JobQueueTypeId.Data = (int)JobQueueType.Import_Contact;
							break;
						case TrlCore_Enum_ImportType.CivicHQ:
							sqltable_jobqueue.JobQueueTypeId.Data = (int)JobQueueType.BgImportCivicHQ;
							break;
						case TrlCore_Enum_ImportType.CHQSupporter:
							sqltable_jobqueue.JobQueueTypeId.Data = (int)JobQueueType.BgImportCHQSupporter;
							break;
						default:
							throw new ExtCore_Exception();
					}
				}
				else
					sqltable_jobqueue.JobQueueTypeId.Data = sqlimportjob.JobQueueTypeId.Data;

				sqltable_jobqueue.JobQueueStatusId.Data = (int)JobQueueStatus.Queued;
				sqltable_jobqueue.SqlInsert(sqlconn);
				sqltable_jobqueue.CommitTran(ref sqlconn);

				/* Update the ImportJob record */

				ExtCore_SqlConn sqlconn1 = null;

				// The job and run updates share a second transaction that opens after the queue
				// row is already committed.
				sqlimportrun.BeginTran(ref sqlconn1);

				if (sqlimportrun.ImportRunId.Data != 0)
				{
					sqlimportrun.ImportRunStatusId.Data = (int)ImportRunStatus.Queued;
					// The run's queued date matches the queue row's TimeQueued exactly.
					sqlimportrun.DateJobQueued.Data = sqltable_jobqueue.TimeQueued.Data;
					sqlimportrun.SqlUpdate(sqlconn1, sqlimportrun.ImportRunId.Data);
				}

				sqlimportjob.ImportJobStatusId.Data = (int)ImportJobStatus.Queued;
				sqlimportjob.SqlUpdate(sqlconn1, sqlimportjob.ImportJobId.Data);

				sqlimportrun.CommitTran(ref sqlconn1);
				sqlimportrun.SetData();
				sqlimportjob.SetData();
			}
			catch (Exception)
			{
				// Any failure runs Cleanup on the license database and then propagates to the
				// caller.
				ExtCore_Util.Cleanup(context, sqltable_jobqueue.sqldatabase);
				throw;
			}
		}
	}
}
