/*
 * Sets or clears a chosen group of module activation flags on the organization of every included
 * voter row. PrepareControls creates sqlorgUpdate and binds each module checkbox to one of its
 * boolean fields. ActionProcess validates the choices, asks for confirmation, loads voter keys and
 * then runs ActionProcess_Set or ActionProcess_Clear. Both passes open one bulk connection and
 * walk the voter view. For each included row they write the checked flags into sqlorgUpdate and
 * update that row's organization inside its own audit transaction.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using ExtDeskNet;
using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Compact_SetModuleActivation : TrlDesk_Panel_Process
	{
		public TrlCore.TrlCore_SqlTable_Voter        sqlvoter           { get; set; }
		/// <summary>
		/// A scratch organization record reset for each row; the checkboxes are bound to its
		/// fields, so it is replaced in PrepareControls before they are created.
		/// </summary>
		public TrlCore.TrlCore_SqlTable_Organization sqlorgUpdate       { get; set; }

		/// <summary>
		/// Holds every module checkbox in display order; ActionProcess requires at least one to be
		/// checked, and both passes walk it to find the checked ones.
		/// </summary>
		private List<ExtDesk_CheckBox>               listCheckboxes     { get; set; } = new List<ExtDesk_CheckBox>();

		private ExtDesk_RadioButton                  ctlSet             { get; set; }
		private ExtDesk_RadioButton                  ctlClear           { get; set; }

		public TrlDesk_Compact_SetModuleActivation(TrlCore.TrlCore_Context context, ExtDesk_Form frmPar)
			: base(context, frmPar)
		{
			WindowId                = 57686;
			WindowPreferenceVersion = 1;
		}
		public override DialogResult ActionProcess(object sender, EventArgs evArgs)
		{
			DialogResult resDlgResult;

			if (!listCheckboxes.Exists(checkbox => checkbox.Checked))
			{
				ExtDesk_Util.DisplayError(this, "Please select the module activation flags to be processed.");
				return DialogResult.Abort;
			}
			if (!ctlSet.Checked && !ctlClear.Checked)
			{
				ExtDesk_Util.DisplayError(this, "Please indicate whether you wish to set or clear the module activation flags.");
				return DialogResult.Abort;
			}
			// Any answer other than Cancel continues. The count is voters, not organizations, and
			// voters sharing an organization cause that organization to be written once per voter.
			resDlgResult = ExtDesk_MessageBox.VerifyIntent(this, sqlvoter.IncludedCount.ToString() + " " + context.global.VoterTitlePlural + " may be updated.  Do you wish to proceed?");
			if (resDlgResult == DialogResult.Cancel)
				return DialogResult.Abort;
			// OrgId from the voter's joined organization is the key each row's update is written
			// to.
			sqlvoter.EnsureDataPresentOpen();
			sqlvoter.EnsureSelected(sqlvoter.ContactId);
			sqlvoter.EnsureSelected(sqlvoter.sqlorg.OrgId);
			sqlvoter.EnsureDataPresentClose();
			if (sqlvoter.EnsureDataPresentCancelled)
				return DialogResult.Cancel;
			// The result of either pass is discarded, so OK is returned even when the bulk
			// connection could not be opened.
			if (ctlSet.Checked)
				ActionProcess_Set();
			else
				ActionProcess_Clear();
			return DialogResult.OK;
		}
		public DialogResult ActionProcess_Set()
		{
			string   strDescription;
			int      cUpdated     = 0;
			int      cRow;
			SqlResult  sqlresUpdate = 0;

			// Sized one step beyond the row count to allow for the initial step below.
			ProgressOpen(sqlvoter.ViewRowCount + 1);
			ProgressStep("Processing...");
			ExtCore_SqlConn sqlconnBulk;
			try
			{
				sqlconnBulk = OpenBulkConnection(sqlvoter.sqldatabase, "Set " + context.global.VoterTitle.ToLower() + " module activation flags");
				// A null connection returns Cancel; the outer finally still closes the progress
				// form.
				if (sqlconnBulk == null)
					return DialogResult.Cancel;
				try
				{
					strDescription      = "Set " + context.global.VoterTitle + " Module Activation Flags";
					for (cRow = 0; cRow < sqlvoter.ViewRowCount; cRow++)
					{
						if (ProgressForm.Cancel)
							break;
						sqlvoter.GetDataThruView(cRow);
						if (!sqlvoter.RowIncluded)
							continue;

						// Reset before assigning, so only the flags checked this time are set on
						// the buffer for this row.
						sqlorgUpdate.SqlInitialize();
						foreach (ExtDesk_CheckBox checkbox in listCheckboxes)
						{
							if (checkbox.Checked)
							{
								// Each checkbox's Dobj is expected to be the ExtCore_DescBool it
								// was created with; setting Data writes straight into
								// sqlorgUpdate.
								ExtCore_DescBool descBool = (ExtCore_DescBool)(object)checkbox.Dobj;

								descBool.Data = true;
							}
						}

						// ExtDesk_SqlRecovery.Execute runs the delegate on the bulk connection,
						// and each organization update gets its own begin and commit audit pair. A
						// SqlResult.Cancel result ends the loop, so rows already updated stay
						// committed.
						sqlresUpdate     = ExtDesk_SqlRecovery.Execute(context, this, sqlconnBulk, delegate(ExtCore_SqlConn sqlconn)
						{
							// Audit starting tran
							sqlvoter.BeginAuditTran(sqlconn, 0, 0, strDescription);

							sqlorgUpdate.SqlUpdate(sqlconn, sqlvoter.sqlorg.OrgId.Data);

							// Audit closing tran
							sqlvoter.CommitAuditTran(sqlconn);
							return 0;
						});
						if (sqlresUpdate == SqlResult.Cancel)
							break;
						ProgressStep("Processing...");

						// Counts rows whose update ran, not organizations whose flags actually
						// changed.
						cUpdated++;
					}
				}
				finally
				{
					// Runs whether the loop ends normally, by cancel, or by an exception.
					sqlconnBulk.Close();
				}
			}
			finally
			{
				ProgressClose();
			}
			ExtCore_Util.DisplayResult(context, this, cUpdated.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " processed.");
			return DialogResult.OK;
		}
		/// <summary>
		/// Mirrors ActionProcess_Set but writes false to the checked flags, and its progress form
		/// is sized to the row count alone.
		/// </summary>
		public DialogResult ActionProcess_Clear()
		{
			string   strDescription;
			int      cUpdated     = 0;
			int      cRow;
			SqlResult  sqlresUpdate = 0;

			ProgressOpen(sqlvoter.ViewRowCount);
			ProgressStep("Processing...");
			ExtCore_SqlConn sqlconnBulk;
			try
			{
				sqlconnBulk = OpenBulkConnection(sqlvoter.sqldatabase, "Clear " + context.global.VoterTitle.ToLower() + " module activation flags");
				if (sqlconnBulk == null)
					return DialogResult.Cancel;
				try
				{
					strDescription      = "Clear " + context.global.VoterTitle + " Module Activation Flags";
					for (cRow = 0; cRow < sqlvoter.ViewRowCount; cRow++)
					{
						if (ProgressForm.Cancel)
							break;
						sqlvoter.GetDataThruView(cRow);
						if (!sqlvoter.RowIncluded)
							continue;

						sqlorgUpdate.SqlInitialize();
						foreach (ExtDesk_CheckBox checkbox in listCheckboxes)
						{
							if (checkbox.Checked)
							{
								ExtCore_DescBool descBool = (ExtCore_DescBool)(object)checkbox.Dobj;

								descBool.Data = false;
							}
						}

						sqlresUpdate     = ExtDesk_SqlRecovery.Execute(context, this, sqlconnBulk, delegate(ExtCore_SqlConn sqlconn)
						{
							// Audit starting tran
							sqlvoter.BeginAuditTran(sqlconn, 0, 0, strDescription);

							sqlorgUpdate.SqlUpdate(sqlconn, sqlvoter.sqlorg.OrgId.Data);

							// Audit closing tran
							sqlvoter.CommitAuditTran(sqlconn);
							return 0;
						});
						if (sqlresUpdate == SqlResult.Cancel)
							break;
						ProgressStep("Processing...");

						cUpdated++;
					}
				}
				finally
				{
					sqlconnBulk.Close();
				}
			}
			finally
			{
				ProgressClose();
			}
			ExtCore_Util.DisplayResult(context, this, cUpdated.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " processed.");
			return DialogResult.OK;
		}
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			// Must exist before the checkboxes below are bound to its fields; building the
			// controls again would replace it.
			sqlorgUpdate = new TrlCore.TrlCore_SqlTable_Organization(context, true);
			SetWindowTitle("Set Module Activation Flags");
			SupportsResizing = true;

			// A narrow first column holds the two radio buttons, indented 5 units, with the left
			// margin moved to match.
			layout.OpenColumn(160);
			layout.x += 5;
			layout.xLeftMargin = layout.x;

			layout.y += 10;
			ctlSet = layout.CreateRadioButton("Set selected module activation flags for " + context.global.VoterTitlePlural.ToLower(), 130, true);
			// Both radio buttons are made taller and spaced apart with extra y offsets.
			ctlSet.Height += 15;

			layout.y += 20;
			ctlClear = layout.CreateRadioButton("Clear selected module activation flags for " + context.global.VoterTitlePlural.ToLower(), 130, true);
			ctlClear.Height += 25;
			layout.CloseColumn();

			layout.OpenColumn();
			// Each checkbox is bound to the ModuleActive field of the same module, and the order
			// added is the order both passes walk.
			listCheckboxes.Add(layout.CreateCheckBox("Banking",                200, sqlorgUpdate.ModuleActive_Banking));
			listCheckboxes.Add(layout.CreateCheckBox("Calendar",               200, sqlorgUpdate.ModuleActive_Calendar));
			listCheckboxes.Add(layout.CreateCheckBox("Canvassing",             200, sqlorgUpdate.ModuleActive_Canvassing));
			listCheckboxes.Add(layout.CreateCheckBox("Dashboard",              200, sqlorgUpdate.ModuleActive_Dashboard));
			listCheckboxes.Add(layout.CreateCheckBox("Disbursements",          200, sqlorgUpdate.ModuleActive_Disbursements));
			listCheckboxes.Add(layout.CreateCheckBox("Donation Management",    200, sqlorgUpdate.ModuleActive_DonationManagement));
			listCheckboxes.Add(layout.CreateCheckBox("Email Campaign",         200, sqlorgUpdate.ModuleActive_EmailCampaign));
			listCheckboxes.Add(layout.CreateCheckBox("Event Management",       200, sqlorgUpdate.ModuleActive_EventManagement));
			listCheckboxes.Add(layout.CreateCheckBox("FEC Filing",             200, sqlorgUpdate.ModuleActive_FecFiling));
			listCheckboxes.Add(layout.CreateCheckBox("Financial",              200, sqlorgUpdate.ModuleActive_Financial));
			listCheckboxes.Add(layout.CreateCheckBox("Financial Reports",      200, sqlorgUpdate.ModuleActive_FinancialReports));
			listCheckboxes.Add(layout.CreateCheckBox("Full CRM",               200, sqlorgUpdate.ModuleActive_FullCRM));
			listCheckboxes.Add(layout.CreateCheckBox("Future",                 200, sqlorgUpdate.ModuleActive_Future));
			listCheckboxes.Add(layout.CreateCheckBox("Gallery",                200, sqlorgUpdate.ModuleActive_Gallery));
			listCheckboxes.Add(layout.CreateCheckBox("Household Management",  200, sqlorgUpdate.ModuleActive_HouseholdManagement));
			listCheckboxes.Add(layout.CreateCheckBox("IQ",                     200, sqlorgUpdate.ModuleActive_IQ));
			listCheckboxes.Add(layout.CreateCheckBox("Lawn Sign",              200, sqlorgUpdate.ModuleActive_LawnSign));
			listCheckboxes.Add(layout.CreateCheckBox("Log Management",         200, sqlorgUpdate.ModuleActive_LogManagement));
			listCheckboxes.Add(layout.CreateCheckBox("Metric Displays",        200, sqlorgUpdate.ModuleActive_MetricDisplays));
			listCheckboxes.Add(layout.CreateCheckBox("Pledge Management",      200, sqlorgUpdate.ModuleActive_PledgeManagement));
			listCheckboxes.Add(layout.CreateCheckBox("Polling",                200, sqlorgUpdate.ModuleActive_Polling));
			listCheckboxes.Add(layout.CreateCheckBox("Product Sales",          200, sqlorgUpdate.ModuleActive_ProductSales));
			listCheckboxes.Add(layout.CreateCheckBox("Receipts",               200, sqlorgUpdate.ModuleActive_Receipts));
			listCheckboxes.Add(layout.CreateCheckBox("Relationship Management",200, sqlorgUpdate.ModuleActive_RelationshipManagement));
			listCheckboxes.Add(layout.CreateCheckBox("Reminders",              200, sqlorgUpdate.ModuleActive_Reminders));
			listCheckboxes.Add(layout.CreateCheckBox("Shared Databases",       200, sqlorgUpdate.ModuleActive_SharedDatabases));
			listCheckboxes.Add(layout.CreateCheckBox("Soft Credits",           200, sqlorgUpdate.ModuleActive_SoftCredits));
			listCheckboxes.Add(layout.CreateCheckBox("SQL Search",             200, sqlorgUpdate.ModuleActive_SqlSearch));
			listCheckboxes.Add(layout.CreateCheckBox("State Filing",           200, sqlorgUpdate.ModuleActive_StateFiling));
			listCheckboxes.Add(layout.CreateCheckBox("State Voter List",       200, sqlorgUpdate.ModuleActive_StateVoterList));
			listCheckboxes.Add(layout.CreateCheckBox("Task Management",        200, sqlorgUpdate.ModuleActive_TaskManagement));
			listCheckboxes.Add(layout.CreateCheckBox("Texting",                200, sqlorgUpdate.ModuleActive_Texting));
			listCheckboxes.Add(layout.CreateCheckBox("Time Management",        200, sqlorgUpdate.ModuleActive_TimeManagement));
			listCheckboxes.Add(layout.CreateCheckBox("Venue Charting",         200, sqlorgUpdate.ModuleActive_VenueCharting));
			listCheckboxes.Add(layout.CreateCheckBox("Vote History",           200, sqlorgUpdate.ModuleActive_VoteHistory));
			listCheckboxes.Add(layout.CreateCheckBox("Website Components",     200, sqlorgUpdate.ModuleActive_WebsiteComponents));

			layout.CloseColumn();
		}
	}
}
