/*
 * Deletes the e-mail campaigns in sqlemailcampaign that match the kinds the user ticks: test,
 * unsent production, and, for developers, sent production. ActionProcess checks the choices and
 * makes sure the needed columns are loaded. It counts the matching rows and asks for confirmation,
 * then walks the rows again and deletes each match inside its own audit transaction.
 * IsCampaignSelected decides each match by re-reading the campaign's test flag and status from the
 * database by id. Deleting a production campaign also deletes its test campaigns through
 * ActionProcess_DeleteTestCampaigns in the same transaction, and those count toward the reported
 * total.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{
	public class TrlDesk_Compact_DeleteEmailCampaigns : TrlDesk_Panel_Process
	{
		ExtDesk_CheckBox ctlDeleteSentProduction;
		ExtDesk_CheckBox ctlDeleteTest;
		ExtDesk_CheckBox ctlDeleteUnsentProduction;
		/// <summary>
		/// The caller supplies this table. PrepareControls reads its database name, and
		/// ActionProcess iterates its loaded rows.
		/// </summary>
		public TrlCore_SqlTable_EmailCampaign sqlemailcampaign;
//-----------------------------------------------------------------------

		public TrlDesk_Compact_DeleteEmailCampaigns (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
		{
	// Register this window
			this.WindowId = 51619;
			this.WindowPreferenceVersion = 1;
		}
//-----------------------------------------------------------------------

		public override DialogResult ActionProcess(object sender, EventArgs eventargs)
		{
			ExtCore_SqlConn sqlconn = null;
			int intRowDeleted = 0;
			int intRowSelected = 0;
			// Counts ticked checkboxes, not rows. If the count is zero there is nothing to delete
			// and the run aborts.
			int intColumnsSelected = 0;

			if (this.ctlDeleteTest.Checked) {intColumnsSelected++;}
			if (this.ctlDeleteUnsentProduction.Checked) {intColumnsSelected++;}
		
			// The sent-production checkbox is created only for developers, so it is null for other
			// users.
			if (this.ctlDeleteSentProduction != null)
			{
				if (this.ctlDeleteSentProduction.Checked)
				{
					// Ticking sent production costs an extra confirmation. Declining aborts before
					// any data is loaded.
					DialogResult dg = ExtDesk_MessageBox.VerifyIntent (this, "[Internal] Production campaigns should generally NOT be deleted.  The history of sends and opens provides valuable information to the client, but also to SybeTro staff when devising strategies to improve Internet reputation and deliverability for the client.  Knowing this, do you still want to proceed?");
					if (dg != DialogResult.OK) {return DialogResult.Abort;}
					intColumnsSelected++;
				}
			}

			if (intColumnsSelected == 0)
			{
				ExtDesk_Util.DisplayError ("Please check at least one of the campaign type/status selections.");
				return DialogResult.Abort;
			}

			// Makes sure the id, name, status and test flag columns are loaded, because the id and
			// test flag are read from the current row below.
			this.sqlemailcampaign.EnsureDataPresentOpen ();
			this.sqlemailcampaign.EnsureSelected (this.sqlemailcampaign.EmailCampaignId);
			this.sqlemailcampaign.EnsureSelected (this.sqlemailcampaign.CampaignName);
			this.sqlemailcampaign.EnsureSelected (this.sqlemailcampaign.Status);
			this.sqlemailcampaign.EnsureSelected (this.sqlemailcampaign.TestRun);
			this.sqlemailcampaign.EnsureDataPresentClose ();

			// The user cancelled the data load, so nothing is counted or deleted.
			if (this.sqlemailcampaign.EnsureDataPresentCancelled) {return DialogResult.Cancel;}

			// This first pass only counts matches for the confirmation prompt. It skips the same
			// rows the deleting pass skips: nonzero GetData, not RowIncluded, or not selected.
			for (int  i = this.sqlemailcampaign.dtable.Rows.Count - 1; i >= 0; i --)
			{
				int intReturn;
				intReturn = this.sqlemailcampaign.GetData (i);
				if (intReturn != 0) {continue;}
				
				if (this.sqlemailcampaign.RowIncluded == false) {continue;}
				if (IsCampaignSelected () == false) {continue;}

				intRowSelected ++;
			}

			if (intRowSelected == 0)
			{
				ExtCore_Util.DisplayWarning (context, "No e-mail campaigns meet the selection criteria.  No action was performed.");
				return DialogResult.Abort;
			}

			DialogResult dgVerify = ExtDesk_MessageBox.VerifyIntent (this, intRowSelected.ToString () + " e-mail campaign(s) will be deleted.  Do you wish to proceed?");
			if (dgVerify != DialogResult.OK) {return DialogResult.Abort;}

			// The maximum is every row, not just the matches, because the bar steps once for each
			// row read successfully, before the inclusion checks.
			this.ProgressBar_Overall.Maximum = this.sqlemailcampaign.dtable.Rows.Count;

			for (int i = this.sqlemailcampaign.dtable.Rows.Count - 1; i >= 0; i --)
			{
				int intRet;
				intRet = this.sqlemailcampaign.GetData (i);
				
				if (intRet != 0) {continue;}

				// Cancel is checked only between campaigns, so a campaign whose delete has started
				// is committed before the loop stops.
				if (this.CancelFlag) {break;}
				this.ProgressBar_Overall.PerformStep ();
				// i counts down, so with 10 rows the first message reads "Processing record 9 of
				// 10".
				this.Label_Overall.Text = "Processing record " + i.ToString () + " of " + this.sqlemailcampaign.dtable.Rows.Count.ToString () + ", " + intRowDeleted.ToString () + " campaigns have been deleted.";

				if (this.sqlemailcampaign.RowIncluded == false) {continue;}
				if (IsCampaignSelected () == false) {continue;}

				this.Label_Overall.Text = "Deleting e-mail campaign " + this.sqlemailcampaign.GetDescription () + " ...";
				String strDescription = "Delete E-Mail Campaign: " + this.sqlemailcampaign.GetDescription ();
				// Opens the audit transaction on sqlconn. The test-campaign deletes, the campaign
				// delete and the commit all use this connection.
				this.sqlemailcampaign.BeginAuditTran (ref sqlconn, 42304, this.sqlemailcampaign.EmailCampaignId.Data, strDescription);

				if (this.sqlemailcampaign.TestRun.Data == false)
				{
	// Production campaign -- need to delete corresponding test campaign
					ActionProcess_DeleteTestCampaigns (sqlconn, ref intRowDeleted);
				}

				this.sqlemailcampaign.DeleteIncludingSubsidiaryTables (sqlconn);
				this.sqlemailcampaign.CommitAuditTran (ref sqlconn);
				// Also drops the campaign from the loaded data. RemoveDeletedRows after the loop
				// completes that cleanup.
				this.sqlemailcampaign.DeleteCurrentDataRow ();

				intRowDeleted ++;
			}

			this.sqlemailcampaign.RemoveDeletedRows ();
			if (this.CancelFlag)
			{
				ExtCore_Util.DisplayResult (context, this, "Operation cancelled -- " + intRowDeleted.ToString () + " campaign(s) deleted before cancellation.  (This number includes any test campaigns associated with deleted production campaigns");
			}
			else
			{
				ExtCore_Util.DisplayResult (context, this, "Operation complete -- " + intRowDeleted.ToString () + " campaign(s) deleted.  (This number includes any test campaigns associated with deleted production campaigns.)");
			}
			// Returns OK even after a cancellation, and the result message tells the two cases
			// apart.
			return DialogResult.OK;
		}
//-----------------------------------------------------------------------

		public void ActionProcess_DeleteTestCampaigns (ExtCore_SqlConn sqlconn, ref int intRowsDeleted)
		{
			// A separate table object is used, so loading test campaigns leaves sqlemailcampaign's
			// loaded rows alone.
			TrlCore_SqlTable_EmailCampaign sqlEmailCampaignTest = new TrlCore_SqlTable_EmailCampaign (this.context);

			sqlEmailCampaignTest.SelectColumn (sqlEmailCampaignTest.EmailCampaignId);
			// Test campaigns are linked to their production campaign through ProductionCampaignId.
			sqlEmailCampaignTest.AltWhere (sqlEmailCampaignTest.ProductionCampaignId, "=", this.sqlemailcampaign.EmailCampaignId.Data);
			// Loads on the caller's open audit connection, so these deletes join that transaction.
			sqlEmailCampaignTest.SqlLoad (sqlconn);

			// FindRow below moves sqlemailcampaign's current row, so the production row is saved
			// here and restored at the end. Without that, the caller's next delete would act on
			// the last test row found.
			DataRow drPerm = this.sqlemailcampaign.drow;

			for (int i = 0; i < sqlEmailCampaignTest.dtable.Rows.Count; i ++)
			{
				sqlEmailCampaignTest.GetData (i);

				sqlEmailCampaignTest.DeleteIncludingSubsidiaryTables (sqlconn);

				// A test campaign missing from the loaded rows is still deleted from the database
				// and counted.
				this.sqlemailcampaign.FindRow (sqlEmailCampaignTest.EmailCampaignId.Data);
				if (this.sqlemailcampaign.drow != null)
				{
					this.sqlemailcampaign.DeleteCurrentDataRow ();
				}

				intRowsDeleted ++;
			}

			this.sqlemailcampaign.GetData (drPerm);
		}
//-----------------------------------------------------------------------

		public bool IsCampaignSelected ()
		{
			// Reads the campaign fresh by id, passing a null connection, so the decision uses
			// stored values and not the loaded row.
			TrlCore_SqlTable_EmailCampaign temp = new TrlCore_SqlTable_EmailCampaign (this.context);

			temp.SelectColumn (temp.EmailCampaignId);
			temp.SelectColumn (temp.TestRun);
			temp.SelectColumn (temp.Status);
			int intReturn = temp.SqlRead (null, this.sqlemailcampaign.EmailCampaignId.Data);
			// A campaign that cannot be read is treated as not selected.
			if (intReturn != 0) {return false;}

			if (temp.TestRun.Data)
			{
				if (this.ctlDeleteTest.Checked == false) {return false;}
			}
			else
			{
				// Production campaigns with status 2 are governed by the sent-production checkbox,
				// and any other status by the unsent one. Without that checkbox, status 2
				// campaigns never match.
				if (temp.Status.Data == 2)
				{
					if (this.ctlDeleteSentProduction != null)
					{
						if (this.ctlDeleteSentProduction.Checked == false) {return false;}
					}
					else {return false;}
				}
				else
				{
					if (this.ctlDeleteUnsentProduction.Checked == false) {return false;}
				}
			}
			return true;
		}
//-----------------------------------------------------------------------

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout) 
		{
			base.Text = "Delete E-Mail Campaigns";
 			layout.OpenSection ();
			layout.OpenColumn ();

			layout.OpenGroup ("Delete");

			this.ctlDeleteTest = layout.CreateCheckBox ("Test campaigns", 400);
			// Moves the next checkbox up 5 units to tighten the spacing.
			layout.y -= 5;
			this.ctlDeleteUnsentProduction = layout.CreateCheckBox ("Production campaigns that have not yet been sent", 400);
			layout.y -= 5;
			// Only developers get the sent-production option.
			if (this.context.global.Developer)
			{
				this.ctlDeleteSentProduction = layout.CreateCheckBox ("[Internal] Production campaigns that have already been sent.", 400);

				// The option stays enabled only when the lowercased database name is one of the
				// listed names. For any other database it is shown but disabled.
				switch (this.sqlemailcampaign.sqldatabase.DatabaseNameProperty.ToLower ())
				{
					case "democampaign":
					case "democampaign_pkimattr":
					case "demononprofit":
					case "demononprofitattributes":
					case "demononprofitpkim":
					case "jdoe":
					case "testingdatabase":
					case "testingdatabase_ar":
					case "testingdatabase_pkim":
					case "testingdatabase_rlee":
					case "testingdatabase_va":
					case "license":
						break;
					default:
						this.ctlDeleteSentProduction.Enabled = false;
						break;
				}
			}

			layout.CloseGroup ();
			layout.CloseColumn ();
			layout.CloseSection ();

			this.IncludeProgressBar = true;
			this.ProgressBarWidth = 400;
		}
    }
}
