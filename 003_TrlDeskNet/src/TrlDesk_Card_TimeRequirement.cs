/*
 * Provides a desktop card for editing one time-requirement record: the employee (voter) it belongs
 * to, a requirement date, the covered date range and the hours. The constructor builds the record
 * table with a voter join and gives it to the base card as its sqltable, so the base card's apply
 * and read logic works on that table. PrepareControls binds each control to a column of that
 * table. Read selects the columns and, for an existing record, loads the row by id. When a new
 * record is applied, ActionApply also copies the saved values into a second table held by the
 * caller, so that table gains a matching row.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet {
	public class TrlDesk_Card_TimeRequirement : TrlDesk_Panel_Card {

		public ExtDesk_DateTimePicker ctlDate;
		public ExtDesk_DateTimePicker ctlStartDate;
		public ExtDesk_DateTimePicker ctlEndDate;
		public ExtDesk_DecimalBox ctlHours;
		public ExtDesk_ComboBox ctlName;

		public TrlCore_SqlTable_TimeRequirement sqltimerequirement;
		/// <summary>
		/// Not created in this class; ActionApply uses it when CreateNewFlag is set, so it must be
		/// assigned before a new record is applied.
		/// </summary>
		public TrlCore_SqlTable_TimeRequirement sqltimerequirementcaller;

		public TrlDesk_Card_TimeRequirement(TrlCore_Context context, object objCreator)
			: base(context, objCreator) {
			this.WindowId = 52092;
			this.WindowPreferenceVersion = 1;

			this.ShowDeleteButton = true;
			this.sqltimerequirement = new TrlCore_SqlTable_TimeRequirement(context);
			// The voter join provides the sqlvoter columns that Read selects (ContactId and
			// LastFirstMiddleName) and that ActionApply fills on the caller table.
			this.sqltimerequirement.Join_Voter();
			this.sqltable = this.sqltimerequirement;
		}

		public override void ActionApply() {

			// An existing record needs only the standard apply; the caller row is added only for a
			// newly created record.
			if (!this.CreateNewFlag) {
				base.ActionApply();
				return;
			}

			base.ActionApply();

			this.sqltimerequirementcaller.SqlInitialize();
			this.sqltimerequirementcaller.Include.Data = true;
			this.sqltimerequirementcaller.TimeRequirementId.Data = this.sqltimerequirement.TimeRequirementId.Data;
			this.sqltimerequirementcaller.VoterId.Data = this.sqltimerequirement.VoterId.Data;

			// The employee name is taken from the combo box text, which is the name shown to the
			// user, and not from a joined column.
			this.sqltimerequirementcaller.sqlvoter.LastFirstMiddleName.Text = this.ctlName.Text;
			this.sqltimerequirementcaller.Date.Assign(this.sqltimerequirement.Date);
			this.sqltimerequirementcaller.StartDate.Assign(this.sqltimerequirement.StartDate);
			this.sqltimerequirementcaller.EndDate.Assign(this.sqltimerequirement.EndDate);
			this.sqltimerequirementcaller.Hours.Data = this.sqltimerequirement.Hours.Data;

			// Adds the fields set above as a new row in the caller's table.
			this.sqltimerequirementcaller.CreateDataRow();
		}

		public override void Insert_Before(ExtCore_SqlConn sqlconn) {
			// The creation stamp comes from the server date, not the local clock.
			this.sqltimerequirement.CreateDate.AssignServerDate();
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout) {
			ExtDesk_GroupBox gpDate;
			TrlCore_SqlTable_TimeType sqlTimeType = this.context.global.sqltimetype;

			layout.EventHandler_Activity = new EventHandler(this.ActionActivity);

			//
			// On create new record set assign the logon user as the voter
			//
			if (this.CreateNewFlag) {
				// The logon user is set as the default voter before the combo box is bound, so a
				// new record starts with that employee selected.
				this.sqltimerequirement.VoterId.Data = this.context.global.LogonUserIdFromVoterTable;
			}

			layout.OpenColumn();

			gpDate = layout.OpenGroup();

			this.ctlName = layout.CreateComboBox("Employee", 200, 255, this.sqltimerequirement.VoterId);
			// Only the logon user id 37 can choose another employee; for every other user the
			// employee field is read-only.
			if (this.context.global.LogonUserIdFromVoterTable != 37) {
				this.ctlName.ReadOnly = true;
			}

			this.ctlDate = layout.CreateDateTimePicker("Requirement Date", 200, this.sqltimerequirement.Date);
			// With the check box hidden, the requirement date cannot be left unchecked; the From
			// and To pickers keep the default.
			this.ctlDate.ShowCheckBox = false;

			this.ctlStartDate = layout.CreateDateTimePicker("Covers From", 200, this.sqltimerequirement.StartDate);
			this.ctlEndDate = layout.CreateDateTimePicker("Covers To", 200, this.sqltimerequirement.EndDate);
			this.ctlHours = layout.CreateDecimalBox("Hours", 60, this.sqltimerequirement.Hours);
			
			layout.CloseGroup();

			layout.NewLine();
			layout.CloseColumn();

			// The employee list is filled only after the layout has created the combo box.
			TrlDesk_SqlTableExtension_Voter.LoadCombobox_TrailBlazerEmployees(this.context, this.ctlName);
		}

		public override int Read(int intTimeRequirementId) {

			// The columns are selected even when creating a new record, so both paths use the same
			// column set; a new record then returns 0 before any query runs.
			this.sqltimerequirement.SelectColumn(this.sqltimerequirement.Hours);
			this.sqltimerequirement.SelectColumn(this.sqltimerequirement.Date);
			this.sqltimerequirement.SelectColumn(this.sqltimerequirement.CreateDate);
			this.sqltimerequirement.SelectColumn(this.sqltimerequirement.EndDate);
			this.sqltimerequirement.SelectColumn(this.sqltimerequirement.StartDate);
			this.sqltimerequirement.SelectColumn(this.sqltimerequirement.TimeRequirementId);
			this.sqltimerequirement.SelectColumn(this.sqltimerequirement.VoterId);

			this.sqltimerequirement.SelectColumn(this.sqltimerequirement.sqlvoter.ContactId);
			this.sqltimerequirement.SelectColumn(this.sqltimerequirement.sqlvoter.LastFirstMiddleName);

			if (this.CreateNewFlag)
				return 0;

			SqlGroupOpen();

			ExtCore_SqlParm parm = SqlGroupAddParm_Integer(intTimeRequirementId);
			this.SqlGroupRead(this.sqltimerequirement, this.sqltimerequirement.SelectID_New(parm));

			SqlGroupClose();
			this.sqltimerequirement.RecordID = this.sqltimerequirement.TimeRequirementId.Data;

			int iStatus = 0;
			// Returns 0 when the row is found, or shows an error and returns 1 when the read gives
			// no rows.
			if (this.sqltimerequirement.dtable.Rows.Count == 0) {
				ExtDesk_Util.DisplayError("TimeLog number " + intTimeRequirementId.ToString() + " not found.");
				iStatus = 1;
			}

			return iStatus;
		}

		public override void VerifyParameters() {
		}
	}
}
