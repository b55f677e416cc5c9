/*
 * Provides the desktop card for viewing, creating, editing and deleting one election record. The
 * card is bound to a TrlCore_SqlTable_Election that also serves as the base card's sqltable.
 * PrepareControls builds the name box first, then the General page and, in political mode only,
 * the Limits and Poll Watch pages; each control is bound to a column of sqlelection. Changing the
 * election type or date rebuilds the FEC code in two application modes. Validate checks that the
 * name is unique before a save, and ActionApply asks the global context for elections again
 * afterwards. Deleting the record and switching poll watching on or off each write through an
 * audit transaction opened on sqlelection.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Data;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Card_Election: TrlDesk_Panel_Card
	{
		ExtDesk_Button ctlActivatePollWatch;
		ExtDesk_ComboBox ctlElectionType;
		ExtDesk_ComboBox ctlStateElectionType;
		ExtDesk_DateTimePicker ctlElectionDate;
		ExtDesk_DateTimePicker ctlCycleDate;
		ExtDesk_DecimalBox ctlLimitCtrTypeCandidate;
		ExtDesk_DecimalBox ctlLimitCtrTypeCorporation;
		ExtDesk_DecimalBox ctlLimitCtrTypeIndividual;
		ExtDesk_DecimalBox ctlLimitCtrTypeMCPC;
		ExtDesk_DecimalBox ctlLimitCtrTypePartnership;
		ExtDesk_DecimalBox ctlLimitCtrTypePoliticalCommittee;
		ExtDesk_DecimalBox ctlLimitCtrTypeRegPPC;
		ExtDesk_GroupBox ctlGpCtrLimits;
		ExtDesk_GroupBox ctlGpElectionDates;
		ExtDesk_TextBox ctlElectionName;
		ExtDesk_TextBox ctlElectionFECCode;
		ExtDesk_TextBox ctlPollWatchAttribute;
		ExtDesk_TextBox ctlPollWatchStatus;
		/// <summary>
		/// The one table object for this card, also assigned to the base sqltable. Base loading and
		/// saving therefore work on the same column objects the controls are bound to.
		/// </summary>
		TrlCore_SqlTable_Election sqlelection;

	// ==================================================================================

	public TrlDesk_Card_Election(TrlCore_Context context, Object objCreator):
		base(context, objCreator)
		{
		// The table object must exist before the base card prepares controls, because every
		// Create* call below binds a control to one of its columns.
		sqlelection = new TrlCore_SqlTable_Election(context);
		WindowId = 52010;
		WindowPreferenceVersion = 1;
		IncludeTabControl = true;
		ShowSaveButton = true;
		ShowCancelButton = true;
		ShowDeleteButton = true;
		ShowPrintButton = false;
		ShowSaveAndCloseButton = true;
		sqltable = sqlelection;
		}

	// ==================================================================================

	public override void ActionApply()
		{
		StandardApply();
		// GetElections is called with true only after StandardApply has saved, so it runs against
		// the updated election row.
		context.global.GetElections(true);
		}

	// ==================================================================================

	public override void ActionDelete()
		{
		DialogResult result;
		ExtCore_SqlConn sqlconn = null;
		String thismsg;

		/* Committee records have been assigned to this election. */

		int count = sqlelection.GetUseCount_Committee(null);
		// Each use count is checked in turn, and the first nonzero one stops the delete with a
		// message naming that kind of record. The confirmation prompt is reached only when all
		// eight counts are zero.
		if (count != 0)
			{
			ExtDesk_Util.DisplayError("Election is referenced by a committee record -- cannot delete this record.");
			return;
			}

		/* Individual transactions have been created assigned to this election. */

		count = sqlelection.GetUseCount_Contribution(null);
		if (count != 0)
			{
			ExtDesk_Util.DisplayError("Election is referenced by a contribution record -- cannot delete this record.");
			return;
			}

		/* Expenditure transactions have been created assigned to this election. */

		count = sqlelection.GetUseCount_Expenditure(null);
		if (count != 0)
			{
			ExtDesk_Util.DisplayError("Election is referenced by an expenditure record -- cannot delete this record.");
			return;
			}

		/* Invoices have been created assigned to this election. */

		count = sqlelection.GetUseCount_Invoice(null);
		if (count != 0)
			{
			ExtDesk_Util.DisplayError("Election is referenced by an invoice record -- cannot delete this record.");
			return;
			}

		/* Loan transactions have been created assigned to this election. */

		count = sqlelection.GetUseCount_Loan(null);
		if (count != 0)
			{
			ExtDesk_Util.DisplayError("Election is referenced by a loan record -- cannot delete this record.");
			return;
			}

		/* Loan transactions have been created assigned to this election. */

		count = sqlelection.GetUseCount_LoanGuarantee(null);
		if (count != 0)
			{
			ExtDesk_Util.DisplayError("Election is referenced by a loan guarantee record -- cannot delete this record.");
			return;
			}

		/* Loan transactions have been created assigned to this election. */

		count = sqlelection.GetUseCount_LoanOut(null);
		if (count != 0)
			{
			ExtDesk_Util.DisplayError("Election is referenced by a loan out record -- cannot delete this record.");
			return;
			}

		/* Polls are created assigned to this election. */

		count = sqlelection.GetUseCount_Poll(null);
		if (count != 0)
			{
			ExtDesk_Util.DisplayError("Election is referenced by a poll record -- cannot delete this record.");
			return;
			}

		thismsg = "Election \"" + sqlelection.GetDescription() + "\" will be deleted.  Would you like to proceed?";
		result = ExtDesk_MessageBox.VerifyIntent(this, thismsg);
		// Only a Cancel result stops here; any other dialog result goes on to the delete.
		if (result == DialogResult.Cancel) return;

		/* Delete record. */

		String auditdesc = "Delete Election: " + sqlelection.GetDescription();
		// BeginAuditTran fills sqlconn, the delete runs on that same connection, and
		// CommitAuditTran finishes it. This ties the audit entry described by auditdesc to this
		// one delete.
		sqlelection.BeginAuditTran(ref sqlconn, sqlelection.TableId, (int) sqlelection.ElectionId.Data, auditdesc);
		sqlelection.SqlDelete(sqlconn, (int) sqlelection.ElectionId.Data);
		sqlelection.CommitAuditTran(ref sqlconn);

		/* Delete detail rows in affected lists. */

		DeleteRowsInRelatedLists();

		/* Return to previous form. */

		ReturnToParentForm(DialogResult.OK);
		}

	// ==================================================================================

	public void CreatePage_General()
		{
		ExtDesk_TabPage tabpage;
		ExtDesk_Layout layout;

		tabpage = CreateTabPage("General");
		layout = tabpage.OpenLayout();
		layout.EventHandler_Activity = ActionActivity;
		layout.OpenColumn(140);

		/*
		Start election section.
		*/

		String electionlabel = context.global.GetElectionLabel();

		ctlGpElectionDates = layout.OpenGroup(electionlabel + " Info");

		if (context.global.IsModePolitical)
			{
			switch (context.global.sqlcommitteeLogon.OfficeSought.Data)
				{
					case (int)TrlCore_Enum_Office.US_President:
					case (int)TrlCore_Enum_Office.US_Representative:
					case (int)TrlCore_Enum_Office.US_Senator:

						// ctlElectionName was created in PrepareControls before this page is
						// built, so it exists here. When the logged-on committee seeks a US
						// President, Representative or Senator office, the name is capped at 20
						// characters; other offices keep the length set at creation.
						ctlElectionName.MaxLength = 20;
						break;
				}
			}

		// Each picker is bound to its column on sqlelection. The election date is labelled "End
		// Date" outside political mode but writes to the same ElectionDate column.
		ctlCycleDate = layout.CreateDateTimePicker("Cycle Start Date", 200, sqlelection.CycleStartDate);
		if (context.global.IsModePolitical)
			ctlElectionDate = layout.CreateDateTimePicker("Election Date", 200, sqlelection.ElectionDate);
		else
			ctlElectionDate = layout.CreateDateTimePicker("End Date", 200, sqlelection.ElectionDate);

		ctlElectionDate.Format = DateTimePickerFormat.Short;
		// A date change reruns UpdateCode, so the year part of the FEC code follows the picker.
		ctlElectionDate.RegisterValueChanged(OnElectionDateChanged);

		if (context.global.IsModePolitical)
			{
			// The combo stores the enum integer in ElectionTypeId. UpdateCode switches on the
			// displayed text instead, so these labels must match its case strings exactly.
			ctlElectionType = layout.CreateComboBox("Election Type", 200, 0, sqlelection.ElectionTypeId);
			ctlElectionType.Add("General", (int)TrlCore_Enum_ElectionType.General);
			ctlElectionType.Add("Primary", (int)TrlCore_Enum_ElectionType.Primary);
			ctlElectionType.Add("Runoff", (int)TrlCore_Enum_ElectionType.Runoff);
			ctlElectionType.Add("Special", (int)TrlCore_Enum_ElectionType.Special);
			ctlElectionType.Add("Convention", (int)TrlCore_Enum_ElectionType.Convention);
			ctlElectionType.Add("Other", (int)TrlCore_Enum_ElectionType.Other);
			ctlElectionType.RegisterSelectedIndexChanged(OnElectionChanged);

			ctlStateElectionType = layout.CreateComboBox("State Election Type", 200, 0, sqlelection.StateElectionTypeId);

			ctlElectionFECCode = layout.CreateTextBox("FEC Code", 50, sqlelection.ElectionFECCode);
			// The FEC code is editable only for developers; everyone else sees the value
			// UpdateCode writes.
			if (context.global.Developer == false)
				ctlElectionFECCode.ReadOnly = true;

			layout.CreateCheckBox("Is Recount", 200, sqlelection.IsRecountCycleFund);
			}

		/* Common window title. */

		if (sqlelection.RecordID == 0)
			Text = "Create New " + electionlabel + " Card";
		else
			Text = sqlelection.ElectionName.Text + " (" + sqlelection.RecordID + ") " + electionlabel + " Card";

		layout.CloseGroup();
		layout.CloseColumn();
		tabpage.CloseLayout();

		// ctlStateElectionType is created only in political mode, so this block is skipped
		// otherwise. GetData(K) loads row K of the cached state election types. Only rows whose
		// state code equals the committee master's state are added, and if none match, the combo
		// is disabled.
		if (ctlStateElectionType != null)
			{
			TrlCore_SqlTable_StateElectionType sqlstateelectiontype = context.global.sqlstateelectiontype;
			for (int K = 0; K < sqlstateelectiontype.dtable.Rows.Count; K++)
				{
				sqlstateelectiontype.GetData(K);
				if (sqlstateelectiontype.sqlstate.StateCode.Text != context.global.sqlcommitteeMaster.State.Text)
					continue;
				ctlStateElectionType.Add(sqlstateelectiontype.ElectionTypeName.Text, sqlstateelectiontype.StateElectionTypeId.Data);
				}
			if (ctlStateElectionType.Items.Count == 0)
				ctlStateElectionType.Enabled = false;
			}
		}

	// ==================================================================================

	public void CreatePage_Limits()
		{
		ExtDesk_TabPage tabpage;
		ExtDesk_Layout layout;

		tabpage = CreateTabPage("Limits");
		layout = tabpage.OpenLayout();
		layout.EventHandler_Activity = ActionActivity;
		layout.OpenColumn();

		ctlGpCtrLimits = layout.OpenGroup("Contribution Limits");
		ctlLimitCtrTypeCandidate = layout.CreateDecimalBox("Candidate", 150, sqlelection.LimitCtrTypeCandidate, 2);
		ctlLimitCtrTypeCorporation = layout.CreateDecimalBox("Corporation", 150, sqlelection.LimitCtrTypeCorporation, 2);
		ctlLimitCtrTypeIndividual = layout.CreateDecimalBox("Individual", 150, sqlelection.LimitCtrTypeIndividual, 2);
		ctlLimitCtrTypeMCPC = layout.CreateDecimalBox("MCPC", 150, sqlelection.LimitCtrTypeMCPC, 2);
		ctlLimitCtrTypePartnership = layout.CreateDecimalBox("Partnership", 150, sqlelection.LimitCtrTypePartnership, 2);
		ctlLimitCtrTypePoliticalCommittee = layout.CreateDecimalBox("Political Committee", 150, sqlelection.LimitCtrTypePolCmmt_Federal, 2);
		ctlLimitCtrTypeRegPPC = layout.CreateDecimalBox("RegPPC", 150, sqlelection.LimitCtrTypeRegPPC, 2);
		layout.CloseGroup();

		layout.CloseColumn();
		tabpage.CloseLayout();
		}

	// ==================================================================================

	public void CreatePage_PollWatch()
		{
		ExtDesk_TabPage tabpage;
		ExtDesk_Layout layout;

		tabpage = CreateTabPage("Poll Watch");
		layout = tabpage.OpenLayout();
		layout.EventHandler_Activity = ActionActivity;
		layout.OpenColumn(120);

		layout.OpenGroup("");

		// Status and attribute boxes are read-only; only the button below changes poll-watch
		// state.
		ctlPollWatchStatus = layout.CreateTextBox("Poll Watch Status", 240, 255);
		ctlPollWatchStatus.ReadOnly = true;

		ctlPollWatchAttribute = layout.CreateTextBox("Poll Watch Attribute", layout.intLabelWidth, 240, 60, 1024, true);
		ctlPollWatchAttribute.ReadOnly =true;

		layout.NewLine();

		ctlActivatePollWatch = layout.CreateButton("Activate", OnClick_ActivateDeactivatePollWatch);
		layout.NewLine();
		layout.CloseGroup();
		
		layout.CloseColumn();
		
		// Status and button captions start from the stored PollWatchActive flag, and the click
		// handler keeps them in step after each toggle.
		if (sqlelection.PollWatchActive.Data)
			{
			ctlPollWatchStatus.Text = "Active";
			ctlActivatePollWatch.Text = "Inactivate";
			}
		else
			ctlPollWatchStatus.Text = "Inactive";

		// An id of 0 means no Voted attribute has been created yet. When the name is not found in
		// the attribute cache, the cache is reloaded once and the lookup retried; a second miss
		// throws.
		if (sqlelection.PollWatchVotedAttributeId.Data != 0)
            {
			String attributename = TrlCore_SqlTable_VoterAttribute.GetFullName_Static(context, sqlelection.PollWatchVotedAttributeId.Data);	
			if (attributename == null)
				{
				sqlelection.sqldatabase.LoadCached_GetAttributes(true);
				attributename = TrlCore_SqlTable_VoterAttribute.GetFullName_Static(context, sqlelection.PollWatchVotedAttributeId.Data);
				if (attributename == null)
					throw new ExtCore_Exception();
                }
			ctlPollWatchAttribute.Text = attributename;
			}
		tabpage.CloseLayout();
		}

	// ==================================================================================

	public override String GetTransactionDescription()
		{
		String auditdesc;

		if (CreateNewFlag)
			auditdesc = "Create ";
		else
			auditdesc = "Update ";
		auditdesc = auditdesc + "Election ";
		return auditdesc;
		}

	// ==================================================================================

	public void OnClick_ActivateDeactivatePollWatch(Object sender, EventArgs evArgs)
		{
		ExtCore_SqlConn sqlconn = null;

		/* New record must be saved first. */
		if (CreateNewFlag)
			{
			ExtDesk_Util.DisplayError("Please press Save first.");
			return;
			}

		/* Currently activated - deactivate. */
        if (sqlelection.PollWatchActive.Data)
            {
            string auditdesc = "Deactivate Poll Watch";
            // Deactivation only clears the flag. PollWatchVotedAttributeId is kept, so a later
            // activation reuses the same attribute instead of creating new ones.
            sqlelection.BeginAuditTran(ref sqlconn, sqlelection.TableId, (int)sqlelection.ElectionId.Data, auditdesc);

            sqlelection.PollWatchActive.Data = false;
            sqlelection.SqlUpdate(sqlconn, sqlelection.ElectionId.Data);

            sqlelection.CommitAuditTran(ref sqlconn);

            ctlPollWatchStatus.Text ="Inactive";
            ctlActivatePollWatch.Text = "Activate";
            ExtCore_Util.DisplayResult(context, "Poll watching has been inactivated for this election.");
            }
        /* Activate. */
        else
            {
            string auditdesc = "Activate Poll Watch";
            sqlelection.BeginAuditTran(ref sqlconn, sqlelection.TableId, (int)sqlelection.ElectionId.Data, auditdesc);

            int pollwatchattributeid;
            // On the first activation, two voter attributes are inserted inside the same audit
            // transaction. The first is a folder named "Poll Watch - " plus the election name
            // under parent 1. The second is a "Voted" attribute placed under that folder.
            if (sqlelection.PollWatchVotedAttributeId.Data == 0)
                {
                TrlCore_SqlTable_VoterAttribute sqlvoterattribute = new TrlCore_SqlTable_VoterAttribute(context);

                sqlvoterattribute.SelectColumn(sqlvoterattribute.AttributeId);
                sqlvoterattribute.SelectColumn(sqlvoterattribute.AttributeName);
                sqlvoterattribute.SelectColumn(sqlvoterattribute.AttributeParentId);
                sqlvoterattribute.SelectColumn(sqlvoterattribute.IsFolder);
                sqlvoterattribute.SelectColumn(sqlvoterattribute.SystemUse);

                sqlvoterattribute.AttributeName.Text = "Poll Watch - " + sqlelection.ElectionName.Text;
                sqlvoterattribute.AttributeParentId.Data = 1;
                sqlvoterattribute.IsFolder.Data = true;
                sqlvoterattribute.SqlInsert(sqlconn);

                // The folder's id is read after its insert and before SqlInitialize resets the
                // object for the second row; that id becomes the Voted row's parent.
                pollwatchattributeid = sqlvoterattribute.AttributeId.Data;
                sqlvoterattribute.SqlInitialize();

                sqlvoterattribute.AttributeName.Text = "Voted";
                sqlvoterattribute.AttributeParentId.Data = pollwatchattributeid;
                sqlvoterattribute.SqlInsert(sqlconn);

                // The Voted attribute's id, not the folder's, is what the election stores and what
                // CreatePage_PollWatch later resolves to a name.
                sqlelection.PollWatchVotedAttributeId.Data = sqlvoterattribute.AttributeId.Data;
                }			

            sqlelection.PollWatchActive.Data = true;
            sqlelection.SqlUpdate(sqlconn, sqlelection.ElectionId.Data);

            // One commit covers the attribute inserts and the election update together.
            sqlelection.CommitAuditTran(ref sqlconn);

            ctlPollWatchStatus.Text="Active";

            // Becomes available immediately.
            sqlelection.sqldatabase.LoadCached_GetAttributes(true);
            // The cache was reloaded just above so the newly inserted attribute can be found; if
            // it still cannot be resolved, an exception is thrown.
            String attributename = TrlCore_SqlTable_VoterAttribute.GetFullName_Static(context, sqlelection.PollWatchVotedAttributeId.Data);
			if (attributename == null)
				throw new ExtCore_Exception();
            ctlPollWatchAttribute.Text = attributename;
            
            ctlActivatePollWatch.Text = "Inactivate";
         
            ExtCore_Util.DisplayResult(context, "Poll watching has been activated for this election.");

			ExtCore_Util.DisplayWarning(context, "BE SURE this election is the current election on the committee record!!");
            }
        }

	// ==================================================================================

	public void OnElectionChanged(Object sender, EventArgs evArgs)
		{
		// Election type changes feed the same code rebuild as date changes.
		UpdateCode();
		}

	// ==================================================================================

	public void OnElectionDateChanged(Object sender, EventArgs evArgs)
		{
		UpdateCode();
		}

	// ==================================================================================

	protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
		layout.EventHandler_Activity = ActionActivity;

		layout.OpenColumn(100);
		String electionlabel = context.global.GetElectionLabel();
		// Built before the tab pages because CreatePage_General sets MaxLength on this box.
		ctlElectionName = layout.CreateTextBox(electionlabel, 200, sqlelection.ElectionName, true, 0, 0);
		layout.CloseColumn();

		// The General page is always created, while Limits and Poll Watch exist only in political
		// mode.
		CreatePage_General();
		if (context.global.IsModePolitical)
			{
			CreatePage_Limits();
			CreatePage_PollWatch();
			}
		}

	// ==================================================================================

	public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}
	
	// ==================================================================================

	public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
		}

	// ==================================================================================

	public override void Update_After(ExtCore_SqlConn sqlconn)
		{
		}

	// ==================================================================================

	public void UpdateCode()
		{
		String election_fec_code;
		DateTime election_date;

		/* Houston and Contrib Exceed modes = owned by FEC. */

		if (context.global.ApplMode == 43957 || context.global.ApplMode == 44182)
			{
			// Only in the two application modes checked here is the FEC code rebuilt from the
			// displayed type text and the picker's year. For example, "Primary" yields "P"
			// followed by the four-digit year. This reads ctlElectionType and ctlElectionFECCode,
			// which CreatePage_General creates only in political mode.
			election_date = ctlElectionDate.Value;

			switch (ctlElectionType.Text)
				{
				case "General":
					election_fec_code = "G" + election_date.ToString("yyyy");
					break;
				case "Primary":
					election_fec_code = "P" + election_date.ToString("yyyy");
					break;
				case "Runoff":
					election_fec_code = "R" + election_date.ToString("yyyy");
					break;
				case "Special":
					election_fec_code = "S" + election_date.ToString("yyyy");
					break;
				case "Convention":
					election_fec_code = "C" + election_date.ToString("yyyy");
					break;
				case "Other":
					election_fec_code = "O" + election_date.ToString("yyyy");
					break;

				// Any unlisted text, including an empty selection, falls back to the "O" prefix,
				// the same as "Other".
				default:
					election_fec_code = "O" + election_date.ToString("yyyy");
					break;
				}
			// The FEC code is assigned only when different, so an unchanged type and year leaves
			// the box as it is.
			ctlElectionFECCode.AssignIfDifferent(election_fec_code);
			}
		}
		
	// ==================================================================================
	
	public override int Validate()
		{
		int code;

		/* Exceed modes = Houston, CA. */

		if (context.global.ApplMode == 43957 || context.global.ApplMode == 44182)
			{
			// In the same two modes, a missing cycle start date or election date only warns; the
			// save still proceeds.
			if (ctlCycleDate.Checked == false)
				{
				ExtCore_Util.DisplayWarning(context, this, "Saving an election without a \"Cycle Start Date\" will cause FEC reporting problems.");
				}
			if (ctlElectionDate.Checked == false)
				{
				ExtCore_Util.DisplayWarning(context, this, "Saving an election without a \"Election Date\" will cause FEC reporting problems.");
				}
			}

		/* Verify unique key. */

		code = EnsureUniqueStringValue(sqlelection.ElectionName, ctlElectionName, "Election", "an election name");
		// Any nonzero result from the unique-name check blocks the save with 1; 0 means every test
		// passed.
		if (code != 0)
			return 1;

		/* Passed all tests. */

		return 0;
		}
	}
}
