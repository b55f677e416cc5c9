using System;
using System.Data;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
	/// <summary>
	/// Card for one guarantee of a loan: the guarantor (a contact), the guaranteed amount and the
	/// matching percentage of the loan. Opened from the loan card's guarantor grid, which sets
	/// sqlloanowner.
	/// </summary>
	public class TrlDesk_Card_Loan_Guarantee_NewLogic : TrlDesk_Panel_Card
	{
		public ExtDesk_CheckBox ctlCandidateFlag;
		ExtDesk_DateTimePicker ctlDate;
		public ExtDesk_DecimalBox ctlAmount;
		public ExtDesk_DecimalBox ctlPercent;
		public ExtDesk_TextBox ctlGuarantor;
		public ExtDesk_TextBox ctlGuarantorId;

		public TrlCore_SqlTable_LoanGuarantee sqlloanguarantee;
		public TrlCore_SqlTable_Loan sqlloanowner;

		public TrlDesk_Card_Loan_Guarantee_NewLogic(TrlCore_Context context, ExtDesk_Panel_Form panelformCreator) : base(context, panelformCreator)
		{
			this.sqlloanguarantee = new TrlCore_SqlTable_LoanGuarantee(context);
			this.sqlloanguarantee.Join_Voter();

			this.WindowId = 52056;
			this.WindowPreferenceVersion = 1;
			this.ShowDeleteButton = true;
			this.sqltable = sqlloanguarantee;
		}

		public override void ActionDelete()
		{
			DialogResult drResult;
			ExtCore_SqlConn sqlconn = null;

			drResult = ExtDesk_MessageBox.VerifyIntent(this, "This loan guarantee will be deleted.  Do you wish to continue?");
			if (drResult != DialogResult.OK) return;

			try
			{
				sqlloanguarantee.BeginAuditTran(ref sqlconn, sqlloanguarantee.TableId, sqlloanguarantee.LoanGuaranteeId.Data,
					"Loan Guarantee Deleted: " + sqlloanguarantee.GetDescription());

				sqlloanguarantee.SqlDelete(sqlconn, sqlloanguarantee.LoanGuaranteeId.Data);
				UpdateLoan(sqlconn);

				SignalRecordDeleted(sqlconn, sqlloanguarantee, null);

				sqlloanguarantee.CommitAuditTran(ref sqlconn);

				ReturnToParentForm(DialogResult.OK);
			}
			catch (Exception e)
			{
				if (context.global.ShutdownRequested_UnableToReconnect) throw;
				ExtCore_Util.ProcessException_Core(context, e);
			}
		}

		public override void Insert_After(ExtCore_SqlConn sqlconn)
		{
			UpdateLoan(sqlconn);
			SignalRecordCreated(sqlconn, sqlloanguarantee, null);
		}

		public override void Insert_Before(ExtCore_SqlConn sqlconn)
		{
			sqlloanguarantee.LoanId.Data = sqlloanowner.LoanId.Data;
		}

		/// <summary>
		/// Opens the contact search; the chosen contact becomes the guarantor.
		/// </summary>
		public void OnClick_FindGuarantor(Object sender, EventArgs evArgs)
		{
			TrlDesk_Compact_FindVoter dialog = new TrlDesk_Compact_FindVoter(context, this);
			dialog.LaunchAsModalDialog();
			try
			{
				if (dialog.DialogResult == DialogResult.Cancel) return;
				sqlloanguarantee.VoterId.Data = dialog.VoterID;
				sqlloanguarantee.VoterId.Modified = true;
				ctlGuarantorId.Assign(dialog.VoterID.ToString());
				ctlGuarantor.Assign(GetVoterName(dialog.VoterID));

				BoundControlsUpdated = true;
				SetControlButtonsEnableState();
			}
			finally
			{
				dialog.FreeResources();
			}
		}

		/// <summary>
		/// Amount and percent follow each other: a new amount sets the percent of the loan amount.
		/// </summary>
		public void OnLeave_Amount(Object sender, EventArgs evArgs)
		{
			if (sqlloanowner.Amount.Data == 0) return;
			ctlPercent.AssignIfDifferent(Math.Round(ctlAmount.Data * 100 / sqlloanowner.Amount.Data, 2));
		}

		public void OnLeave_Percent(Object sender, EventArgs evArgs)
		{
			ctlAmount.AssignIfDifferent(Math.Round(sqlloanowner.Amount.Data * ctlPercent.Data / 100, 2));
		}

		public string GetVoterName(int intVoterId)
		{
			if (intVoterId <= 0) return "";
			TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context);
			sqlvoter.SelectColumn(sqlvoter.ContactId);
			sqlvoter.SelectColumn(sqlvoter.FirstName);
			sqlvoter.SelectColumn(sqlvoter.LastName);
			if (sqlvoter.SqlRead(null, intVoterId) != 0) return "";
			return (sqlvoter.FirstName.Text + " " + sqlvoter.LastName.Text).Trim();
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			layout.EventHandler_Activity = ActionActivity;

			layout.OpenColumn();
			layout.y += 4;
			layout.x += 4;

			ExtDesk_GroupBox sectionfields = layout.OpenGroup("Loan Guarantee");

			ctlGuarantorId = layout.CreateTextBox(context.global.VoterTitle + " ID", 60, 0, false);
			layout.CreateButton("Find Guarantor", 110, new EventHandler(OnClick_FindGuarantor));
			layout.NewLine();
			ctlGuarantor = layout.CreateTextBox("Guarantor", 250, 0, true);

			ctlDate = (ExtDesk_DateTimePicker)layout.CreateDateTimePicker("Date", 110, sqlloanguarantee.GuaranteeDate);
			ctlDate.ShowCheckBox = false;

			ctlAmount = layout.CreateDecimalBox("Amount", 110, sqlloanguarantee.Amount, 2);
			ctlPercent = layout.CreateDecimalBox("Percent of Loan", 110, sqlloanguarantee.LoanPercentage, 2);
			ctlCandidateFlag = layout.CreateCheckBox("Guarantor is the candidate", 250, sqlloanguarantee.CandidateFlag);

			layout.CloseGroup();
			layout.CloseColumn();

			ctlGuarantorId.ReadOnly = true;
			ctlGuarantor.ReadOnly = true;

			if (!context.global.AllowUpdate_Financial) sectionfields.SetReadOnly(true);

			if (CreateNewFlag) this.Text = "Create New Loan Guarantee";
			else this.Text = "[" + sqlloanguarantee.LoanGuaranteeId.Data.ToString() + "] Loan Guarantee";
		}

		protected override void PrepareControlsAfterBind()
		{
			if (CreateNewFlag)
			{
				// A new guarantee takes its date from the loan.
				sqlloanguarantee.GuaranteeDate.Data = sqlloanowner.Date.Data;
				ctlDate.Value = sqlloanowner.Date.Data;
			}
			else
			{
				ctlGuarantorId.Assign(sqlloanguarantee.VoterId.Data.ToString());
				ctlGuarantor.Assign((sqlloanguarantee.sqlvoter.FirstName.Text + " " + sqlloanguarantee.sqlvoter.LastName.Text).Trim());
			}

			// Handlers are registered only after the values are set, so those assignments do not
			// trigger them.
			ctlAmount.RegisterLeave(new EventHandler(OnLeave_Amount));
			ctlPercent.RegisterLeave(new EventHandler(OnLeave_Percent));
		}

		public override int Read(int intId)
		{
			sqlloanguarantee.SelectColumn(sqlloanguarantee.LoanGuaranteeId);
			sqlloanguarantee.SelectColumn(sqlloanguarantee.LoanId);
			sqlloanguarantee.SelectColumn(sqlloanguarantee.VoterId);
			sqlloanguarantee.SelectColumn(sqlloanguarantee.GuaranteeDate);
			sqlloanguarantee.SelectColumn(sqlloanguarantee.Amount);
			sqlloanguarantee.SelectColumn(sqlloanguarantee.LoanPercentage);
			sqlloanguarantee.SelectColumn(sqlloanguarantee.ElectionId);
			sqlloanguarantee.SelectColumn(sqlloanguarantee.CandidateFlag);
			sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.FirstName);
			sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.LastName);

			sqlloanguarantee.CreateDataTable();

			// An ID of zero means a new guarantee; no row is read.
			if (intId == 0)
			{
				CreateNewFlag = true;
				RefreshPeriodSettings();
				return 0;
			}

			SqlGroupOpen();
			ExtCore_SqlParm parmLoanGuaranteeId = SqlGroupAddParm_Integer(intId);
			SqlGroupRead(sqlloanguarantee, sqlloanguarantee.SelectID_New(parmLoanGuaranteeId));
			SqlGroupClose();

			if (sqlloanguarantee.dtable.Rows.Count == 0)
			{
				MessageBox.Show("Loan Guarantee " + intId.ToString() + " for Loan " + sqlloanowner.LoanId.Data.ToString() + " not found.");
				return 1;
			}

			sqlloanguarantee.RecordID = sqlloanguarantee.LoanGuaranteeId.Data;

			if (sqlloanguarantee.LoanGuaranteeId.Data != intId) throw new ExtCore_Exception("id mismatch");

			return 0;
		}

		public override void Update_After(ExtCore_SqlConn sqlconn)
		{
			UpdateLoan(sqlconn);
			SignalRecordUpdated(sqlconn, sqlloanguarantee, null);
		}

		public override void Update_BeforeBindUpdate()
		{
			// The guarantee always carries the loan's election.
			sqlloanguarantee.ElectionId.AssignIfDifferent(sqlloanowner.ElectionId.Data);
		}

		/// <summary>
		/// Sets the loan's guarantor flag from whether any guarantee of the loan remains.
		/// </summary>
		public void UpdateLoan(ExtCore_SqlConn sqlconn)
		{
			TrlCore_SqlTable_LoanGuarantee sqlguarantees = new TrlCore_SqlTable_LoanGuarantee(context);
			TrlCore_SqlTable_Loan sqlloan = new TrlCore_SqlTable_Loan(context);
			bool blChanged = false;

			// Counted on the same connection, so the row just written or removed is included.
			sqlguarantees.SelectColumn(sqlguarantees.LoanGuaranteeId);
			sqlguarantees.Where(sqlguarantees.LoanId, "=", sqlguarantees.AddParm_Integer(sqlloanowner.LoanId.Data));
			sqlguarantees.SqlLoad(sqlconn);
			bool flgGuarantors = sqlguarantees.dtable.Rows.Count > 0;

			sqlloan.SelectColumn(sqlloan.LoanId);
			sqlloan.SelectColumn(sqlloan.Guarantors);
			sqlloan.SqlRead(sqlconn, sqlloanowner.LoanId.Data);

			sqlloan.Guarantors.AssignIfDifferent(flgGuarantors, ref blChanged);

			if (blChanged) sqlloan.SqlUpdate(sqlconn, sqlloan.LoanId.Data);

			sqlloanowner.Guarantors.Data = flgGuarantors;
			sqlloanowner.Guarantors.Modified = false;
		}

		public override int Validate()
		{
			if (sqlloanguarantee.VoterId.Data <= 0)
			{
				ExtDesk_Util.DisplayError(this, "Please choose the guarantor.");
				return 1;
			}

			if (ctlAmount.Data <= 0)
			{
				ExtDesk_Util.DisplayError(this, "Please enter the guaranteed amount.");
				ctlAmount.Focus();
				return 1;
			}

			return 0;
		}
	}
}
