/*
 * Builds a background contact-merge job from the options on a VoterMerge panel and hands it to the
 * back-end server. ActionProcess first runs the inherited Validate. It then inserts an import job
 * record inside a recoverable audited transaction on the primary database and closes the
 * connection. Last, it passes the customer id and the new ImportJobId to the SendMail web
 * service's SubmitJob. The sqlimportjob property is filled during that transaction and read
 * afterwards by the submit call and the confirmation message, so the web call can only follow a
 * successful insert.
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
	public class TrlDesk_Compact_SubmitContactMergeJob : TrlDesk_Compact_SubmitJob
	{
		/// <summary>
		/// The merge panel whose checkboxes pick the merge key and options; ActionProcess reads
		/// them while building the job record.
		/// </summary>
		private TrlDesk_Compact_VoterMerge compactMerge;
		public TrlCore_SqlTable_ImportJob sqlimportjob { get; set; }
		public TrlDesk_Compact_SubmitContactMergeJob(TrlCore_Context context, TrlDesk_Compact_VoterMerge compactvotermerge) : base(context, compactvotermerge)
		{
			WindowId = 56385;
			WindowPreferenceVersion = 2;
			this.compactMerge = compactvotermerge;
			// With pausing off, the base panel creates no pause checkbox or threshold box, and
			// ActionProcess skips the ReviewThreshold assignment that would read that box.
			SupportPauseFunction = false;

			this.Text = "Submit Merge Job";
		}
		public override DialogResult ActionProcess(object sender, EventArgs evArgs)
		{
			DialogResult dr = Validate();
			if (dr != DialogResult.OK)
				return dr;

			bool flgUpdated = false;

			/* Create an import job record for the merge, to be processed by the back-end server */
			ExtCore_SqlConn sqlconn = this.OpenInteractiveConnection(context.global.sqldatabasePrimary);
			if (sqlconn == null)
				return DialogResult.Abort;

			try
			{
				// ExtDesk_SqlRecovery.Execute supplies the transactional connection to this
				// delegate; any result other than SqlResult.OK aborts before the web service is
				// called.
				SqlResult rc = ExtDesk_SqlRecovery.Execute(context, this, sqlconn, delegate (ExtCore_SqlConn sqlconnTran)
				{
					sqlimportjob = new TrlCore_SqlTable_ImportJob(context, true);
					sqlimportjob.BeginAuditTran(sqlconnTran, sqlimportjob.TableId, 0, "Create contact merge job");

					// BgContactMerge is only the starting type. Each checked merge option below
					// overwrites it, so when several are checked the last one tested wins: email
					// and phone both checked gives Merge_Contact_ByPhone.
					sqlimportjob.JobQueueTypeId.Data = (int)JobQueueType.BgContactMerge;
					sqlimportjob.ImportJobStatusId.Data = (int)ImportJobStatus.Queued;

					if (compactMerge.ctlMergeByEmail.Checked)
						sqlimportjob.JobQueueTypeId.Data = (int)JobQueueType.Merge_Contact_ByEmail;

					if (compactMerge.ctlMergeByEmployeeID.Checked)
						sqlimportjob.JobQueueTypeId.Data = (int)JobQueueType.Merge_Contact_ByEmployeeId;

					if (compactMerge.ctlMergeByPhoneNumber.Checked)
						sqlimportjob.JobQueueTypeId.Data = (int)JobQueueType.Merge_Contact_ByPhone;

					if (compactMerge.ctlMergeByNameHomeAddress.Checked)
						sqlimportjob.JobQueueTypeId.Data = (int)JobQueueType.Merge_Contact_ByNameAndHomeAddress;

					if (compactMerge.ctlMergeByNameWorkAddress.Checked)
						sqlimportjob.JobQueueTypeId.Data = (int)JobQueueType.Merge_Contact_ByNameAndWorkAddress;

					if (compactMerge.ctlMergeBySOSNumber.Checked)
						sqlimportjob.JobQueueTypeId.Data = (int)JobQueueType.Merge_Contact_BySOSNumber;

					if (context.global.Developer)
					{
						if (compactMerge.ctlMergeByUser001.Checked)
							sqlimportjob.JobQueueTypeId.Data = (int)JobQueueType.Merge_Contact_ByUser001;
					}

					// A zero type id throws inside the delegate, so SqlInsert is never reached and
					// no job without a type is written.
					if (sqlimportjob.JobQueueTypeId.Data == 0)
						throw new ExtCore_Exception();

					if (compactMerge.ctlLowest.Checked)
						sqlimportjob.LowestIsPrimary.Data = true;

					if (context.global.Developer)
					{
						if (compactMerge.ctlIncludeSOSVoterNumber.Checked)
							sqlimportjob.IncludeSOSNumberInSearch.Data = true;

						if (compactMerge.ctlMarkPotentialDups.Checked)
							sqlimportjob.MarkPotentialDuplicates.Data = true;
					}

					// SupportPauseFunction is set false in the constructor, so this branch does
					// not run for merge jobs.
					if (SupportPauseFunction)
						sqlimportjob.ReviewThreshold.AssignIfDifferent(ctlReviewThreshold.Data, ref flgUpdated);

					sqlimportjob.NotifyWhenJobStarts.AssignIfDifferent(ctlNotifyWhenJobStarts.Checked, ref flgUpdated);
					sqlimportjob.NotifyWhenJobCompletes.AssignIfDifferent(ctlNotifyWhenJobCompletes.Checked, ref flgUpdated);

					sqlimportjob.SubmittedByUserId.Data = context.global.LogonUserIdFromUserTable;

					// Developer logons also record the developer's own UserId next to the
					// table-based logon id.
					if (context.global.Developer)
					{
						sqlimportjob.SubmittedByDeveloper.Data = true;
						sqlimportjob.SubmittedByDeveloperUserId.Data = context.global.UserId;
					}

					// FileName serves as the job's display name and is echoed in the confirmation
					// message below.
					sqlimportjob.FileName.Text = "Merge All Contacts";
					sqlimportjob.FileDate.Data = DateTime.Now;
					sqlimportjob.SqlInsert(sqlconnTran);
					sqlimportjob.CommitAuditTran(sqlconnTran);

					return SqlResult.OK;
				});

				if (rc != SqlResult.OK)
					return DialogResult.Abort;
			}
			finally
			{
				// The connection is closed whether the delegate succeeded, returned a failure or
				// threw.
				sqlconn.Close();
			}

			/* Submit the merge job via the SendMail web service running on the back end web server */

			string strUri = "https://jobs.backend.example/" + context.global.sqldatabasePrimary.DatabaseNameProperty.Trim() + "/soap/sendmail.asmx";

			ExtDesk_WebSoapClient_SendMail sendmail = new ExtDesk_WebSoapClient_SendMail(context, strUri);

			// A true return from WebMethod_SubmitJob is handled as a failed submission: the user
			// is told and the dialog aborts, while the job record inserted above remains
			// committed.
			bool result = sendmail.WebMethod_SubmitJob(CustomerID, sqlimportjob.ImportJobId.Data);
			if (result)
			{
				MessageBox.Show("There was a problem submitting your import job -- please contact SybeTro.");
				return DialogResult.Abort;
			}
			else
				ExtDesk_MessageBox.DisplayInfo(this, "Merge job \"" + sqlimportjob.FileName.Text + "\" submitted for background processing.");

			return DialogResult.OK;
		}
		/// <summary>
		/// Left empty; the checks this panel needs run in Validate at the start of ActionProcess.
		/// </summary>
		public override void VerifyParameters()
		{
		}
	}
}
