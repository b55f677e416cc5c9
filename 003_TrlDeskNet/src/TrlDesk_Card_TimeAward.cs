/*
 * Edits one time award record and, when a new one is applied, copies it into a caller's table. The
 * constructor makes sqltimeaward the base card's table, with the voter join. Read selects the
 * columns and, for an existing record, loads it by id. PrepareControls sets defaults for a new
 * record and binds the controls to the columns. Insert_Before stamps the create date, and
 * ActionApply then copies the applied new record into sqltimeawardcaller, which this class never
 * assigns and so must be set before a new record is applied.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Card_TimeAward : TrlDesk_Panel_Card
	{
		//====================================================================================
		// Declarations
		//====================================================================================

		public ExtDesk_ComboBox ctlTimeType;
		public ExtDesk_DateTimePicker ctlDate;
		public ExtDesk_DateTimePicker ctlStartDate;
		public ExtDesk_DateTimePicker ctlEndDate;
		public ExtDesk_DecimalBox ctlHours;
		public ExtDesk_RichTextBox ctlComment;
		public ExtDesk_ComboBox ctlName;

		/// <summary>
		/// The card's own record, also handed to the base class as sqltable, so base reads and
		/// applies act on it.
		/// </summary>
		public TrlCore_SqlTable_TimeAward sqltimeaward;
		/// <summary>
		/// The caller's table that receives a copy of each newly created award; only ActionApply
		/// uses it.
		/// </summary>
		public TrlCore_SqlTable_TimeAward sqltimeawardcaller;


		//====================================================================================
		// METHOD:		TRLINDESK_CARD_TIMEAWARD::CONSTRUCTOR
		//====================================================================================

		public TrlDesk_Card_TimeAward(TrlCore_Context context, object objCreator) : base(context, objCreator)
		{
			WindowId = 52090;
			WindowPreferenceVersion = 1;
			ShowDeleteButton = true;
			sqltimeaward = new TrlCore_SqlTable_TimeAward(context);
			// The voter join is made here so that Read can select the sqlvoter columns ContactId
			// and LastFirstMiddleName.
			sqltimeaward.Join_Voter();
			sqltable = sqltimeaward;
		}


		//====================================================================================
		// METHOD:		TRLINDESK_CARD_TIMEAWARD::ACTIONAPPLY
		//====================================================================================

		public override void ActionApply()
		{
			// Existing records need only the base apply; nothing is copied to the caller.
			if (!CreateNewFlag)
			{
				base.ActionApply();
				return;
			}

			// The base apply runs before the copy, so the copy takes sqltimeaward's values as they
			// stand after it.
			base.ActionApply();
			sqltimeawardcaller.SqlInitialize();
			sqltimeawardcaller.Include.Data = true;
			sqltimeawardcaller.TimeAwardId.Data = sqltimeaward.TimeAwardId.Data;
			sqltimeawardcaller.VoterId.Data = sqltimeaward.VoterId.Data;
			// The name and the type description come from the combo boxes' shown text, so the
			// caller's row displays them without reading the joined tables again.
			sqltimeawardcaller.sqlvoter.LastFirstMiddleName.Text = ctlName.Text;
			sqltimeawardcaller.Date.Assign(sqltimeaward.Date);
			sqltimeawardcaller.StartDate.Assign(sqltimeaward.StartDate);
			sqltimeawardcaller.EndDate.Assign(sqltimeaward.EndDate);
			sqltimeawardcaller.Hours.Data = sqltimeaward.Hours.Data;
			sqltimeawardcaller.TimeTypeId.Data = sqltimeaward.TimeTypeId.Data;
			sqltimeawardcaller.sqltimetype.Description.Text = ctlTimeType.Text;
			sqltimeawardcaller.Comment.Text = sqltimeaward.Comment.Text;
			sqltimeawardcaller.CreateDataRow();
		}


		//====================================================================================
		// METHOD:		TRLINDESK_CARD_TIMEAWARD::INSERT_BEFORE
		//====================================================================================

		public override void Insert_Before(ExtCore_SqlConn sqlconn)
		{
			// The create date comes from the server clock just before insert; no control edits it,
			// though Read selects it.
			sqltimeaward.CreateDate.AssignServerDate();
		}


		//====================================================================================
		// METHOD:		TRLINDESK_CARD_TIMEAWARD::PREPARECONTROLS
		// PURPOSE:		Called to give the card a chance to update the
		//				controls with the current data.
		//====================================================================================

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			TrlCore_SqlTable_TimeType sqltimetype = context.global.sqltimetype;

			layout.EventHandler_Activity = new EventHandler(ActionActivity);
			// A new record defaults to the logged-on user's voter id and to type 49551, which the
			// type list below adds as "Vacation".
			if (CreateNewFlag)
			{
				sqltimeaward.VoterId.Data = context.global.LogonUserIdFromVoterTable;
				sqltimeaward.TimeTypeId.Data = 49551;
			}

			layout.OpenColumn();
			ExtDesk_GroupBox group = layout.OpenGroup();
			ctlName = layout.CreateComboBox("Employee", 200, 255, sqltimeaward.VoterId);
			// Unless the logon voter id is 37, the Employee box is read-only, so the record stays
			// with the default voter.
			if (context.global.LogonUserIdFromVoterTable != 37)
				ctlName.ReadOnly = true;


			ctlTimeType = layout.CreateComboBox("Type", 160, 255, sqltimeaward.TimeTypeId);
			ctlDate = layout.CreateDateTimePicker("Award Date", 200, sqltimeaward.Date);
			ctlDate.ShowCheckBox = false;
			ctlStartDate = layout.CreateDateTimePicker("Covers From", 200, sqltimeaward.StartDate);
			ctlEndDate = layout.CreateDateTimePicker("Covers To", 200, sqltimeaward.EndDate);
			ctlHours = layout.CreateDecimalBox("Hours", 60, sqltimeaward.Hours, true, true);

			layout.CloseGroup();
			layout.NewLine();
			ExtDesk_GroupBox group2 = layout.OpenGroup();
			ctlComment = layout.CreateRichTextBox(304, 80, sqltimeaward.Comment);
			layout.CloseGroup();
			layout.CloseColumn();

			// Gives the field group and the comment group the same width.
			layout.SyncWidths(group, group2);

			TrlDesk_SqlTableExtension_Voter.LoadCombobox_TrailBlazerEmployees(context, ctlName);

			// Only these two types are offered; a stored TimeTypeId with another value has no
			// matching entry here.
			ctlTimeType.Add("Personal", 49552);
			ctlTimeType.Add("Vacation", 49551);
		}


		//====================================================================================
		// METHOD:		TRLINDESK_CARD_TIMEAWARD::READ
		//====================================================================================

		public override int Read(int intTimeLogId)
		{
			// Columns are selected even for a new record, so the table's columns are set before
			// the early return of 0.
			sqltimeaward.SelectColumn(sqltimeaward.Comment);
			sqltimeaward.SelectColumn(sqltimeaward.Hours);
			sqltimeaward.SelectColumn(sqltimeaward.Date);
			sqltimeaward.SelectColumn(sqltimeaward.CreateDate);
			sqltimeaward.SelectColumn(sqltimeaward.EndDate);
			sqltimeaward.SelectColumn(sqltimeaward.StartDate);
			sqltimeaward.SelectColumn(sqltimeaward.TimeAwardId);
			sqltimeaward.SelectColumn(sqltimeaward.TimeTypeId);
			sqltimeaward.SelectColumn(sqltimeaward.VoterId);
			sqltimeaward.SelectColumn(sqltimeaward.sqlvoter.ContactId);
			sqltimeaward.SelectColumn(sqltimeaward.sqlvoter.LastFirstMiddleName);

			if (CreateNewFlag)
				return (0);

			SqlGroupOpen();
			ExtCore_SqlParm sqlparm = SqlGroupAddParm_Integer(intTimeLogId);
			SqlGroupRead(sqltimeaward, sqltimeaward.SelectID_New(sqlparm));
			SqlGroupClose();
			// RecordID is taken from the loaded TimeAwardId, not from the requested id.
			sqltimeaward.RecordID = sqltimeaward.TimeAwardId.Data;

			int errcode = 0;
			// With no matching row, for example Read(5), the card shows "TimeLog number 5 not
			// found." and returns 1; otherwise it returns 0.
			if (sqltimeaward.dtable.Rows.Count == 0)
			{
				ExtDesk_Util.DisplayError("TimeLog number " + intTimeLogId.ToString() + " not found.");
				errcode = 1;
			}
			return (errcode);
		}


		//====================================================================================
		// METHOD:		TRLINDESK_CARD_TIMEAWARD::VERIFYPARAMETERS
		//====================================================================================

		public override void VerifyParameters()
		{
		}
	}
}
