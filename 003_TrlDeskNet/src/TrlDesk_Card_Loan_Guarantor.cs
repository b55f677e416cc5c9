using System;
using System.Data;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// Card listing the guarantors of one loan (RecordID is the loan id). The loan is shown read-only
	/// above a grid of its guarantees, where guarantors are found among the contacts and given an
	/// amount or a percentage of the loan.
	/// </summary>
	public class TrlDesk_Card_Loan_Guarantor : TrlDesk_Panel_Card
	{
		ExtDesk_DateTimePicker ctlDate;
		ExtDesk_DecimalBox ctlAmount;
		ExtDesk_TextBox ctlLender;
		ExtDesk_TextBox ctlDescription;

		public TrlDesk_Card_Lender FormCardLender;
		public TrlDesk_GridPanel_LoanGuarantor ctlGuarantors;

		public TrlCore_SqlTable_Loan sqlloan;
		public TrlCore_SqlTable_LoanGuarantee sqlloanguarantee;

		public TrlDesk_Card_Loan_Guarantor(TrlCore_Context context, object objCreator) : base(context, objCreator)
		{
			this.WindowId = 52057;
			this.WindowPreferenceVersion = 1;
			this.IncludeTabControl = true;
			this.ShowSaveButton = true;
			this.ShowCancelButton = true;
			this.ShowSaveAndCloseButton = true;

			this.sqlloan = new TrlCore_SqlTable_Loan(context);
			this.sqlloan.Join_Lender();
			this.sqlloan.SelectAll();
			this.sqlloan.SelectColumn(this.sqlloan.sqllender.CompanyName);
			this.sqlloan.SelectColumn(this.sqlloan.sqllender.FirstName);
			this.sqlloan.SelectColumn(this.sqlloan.sqllender.LastName);
			this.sqlloan.CreateDataTable();

			// Table must be defined after the master table
			this.sqlloanguarantee = new TrlCore_SqlTable_LoanGuarantee(context);
			this.sqlloanguarantee.Join_Voter();
			this.sqlloanguarantee.SelectAll();
			this.sqlloanguarantee.SelectColumn(this.sqlloanguarantee.sqlvoter.FirstName);
			this.sqlloanguarantee.SelectColumn(this.sqlloanguarantee.sqlvoter.LastName);
			this.sqlloanguarantee.CreateDataTable();

			this.sqltable = this.sqlloan;
			this.TreeNodeImage = ExtDesk_Icon.bank_incoming16;
		}

		public override string GetTransactionDescription()
		{
			String strDescription;

			if (this.CreateNewFlag)
				strDescription = "Create ";
			else
				strDescription = "Update ";

			strDescription += "Loan Guarantors";
			return strDescription;
		}

		public override void OnActivated_User(Object sender, EventArgs evArgs)
		{
			if (this.ctlGuarantors != null)
				this.ctlGuarantors.OnActivated_User(sender, evArgs);
		}

		/// <summary>
		/// Called by the grid when its rows change, so the card counts as modified and Save becomes
		/// enabled.
		/// </summary>
		public void OnUpdate()
		{
			this.BoundControlsUpdated = true;
			this.SetControlButtonsEnableState();
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			this.Text = "[" + this.sqlloan.LoanId.Data.ToString() + "] Loan Guarantors";
			layout.EventHandler_Activity = new EventHandler(this.ActionActivity);

			layout.OpenColumn();
			ExtDesk_GroupBox groupbox = layout.OpenGroup("Loan");
			this.ctlLender = layout.CreateTextBox("Lender", 250, 0, true);
			this.ctlDate = layout.CreateDateTimePicker("Date", 110, this.sqlloan.Date);
			this.ctlAmount = layout.CreateDecimalBox("Amount", 110, this.sqlloan.Amount, 2);
			this.ctlDescription = layout.CreateTextBox("Description", 250, this.sqlloan.Description, true);
			layout.CloseGroup();
			layout.CloseColumn();

			// The loan itself is edited on the lender's loan grid; here it is only shown.
			groupbox.SetReadOnly(true);
			this.ctlLender.Text = GetLenderName();

			ExtDesk_TabPage tabPage = this.CreateTabPage("Guarantors");
			this.ctlGuarantors = new TrlDesk_GridPanel_LoanGuarantor(this.context);
			tabPage.PlacePanel(this.ctlGuarantors);
			// The grid filters guarantees by LoanId equal to this card's RecordID.
			this.ctlGuarantors.SpecifyTable(this.sqlloanguarantee, this.sqlloanguarantee.LoanId, this.sqlloan.RecordID);
			this.ctlGuarantors.SpecifyAdditionalTables(this.sqlloan);
			this.ctlGuarantors.SpecifyParentForm(this.formContainer);
			this.ctlGuarantors.FormCardLoanGuarantors = this;
			this.ctlGuarantors.AllowExport = this.context.global.AllowExport;
			this.ctlGuarantors.RegisterUpdate(OnUpdate);
			this.ctlGuarantors.Launch();
		}

		public string GetLenderName()
		{
			TrlCore_SqlTable_Lender sqllender = this.sqlloan.sqllender;
			if (sqllender.CompanyName.Text != "") return sqllender.CompanyName.Text;
			return (sqllender.FirstName.Text + " " + sqllender.LastName.Text).Trim();
		}

		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}

		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
		}

		public override int Read(int intId)
		{
			this.sqlloan.SqlClear();
			this.sqlloanguarantee.SqlClear();

			SqlGroupOpen();

			ExtCore_SqlParm parm = SqlGroupAddParm_Integer(intId);
			SqlGroupRead(this.sqlloan, this.sqlloan.SelectID_New(parm));
			this.sqlloanguarantee.Where(this.sqlloanguarantee.LoanId, "=", parm);
			this.sqlloanguarantee.SetOrder(this.sqlloanguarantee.LoanGuaranteeId);
			this.sqlloanguarantee.SetSqlSelect();
			SqlGroupRead(this.sqlloanguarantee, this.sqlloanguarantee.strSql);

			SqlGroupClose();

			if (this.sqlloan.dtable.Rows.Count == 0)
			{
				MessageBox.Show("Loan number " + intId.ToString() + " not found.");
				return 1;
			}
			this.sqlloan.RecordID = this.sqlloan.LoanId.Data;
			return 0;
		}

		public override void Update_After(ExtCore_SqlConn sqlconn)
		{
			// Guarantee rows are saved after the loan in the same connection, so they use the
			// loan's RecordID; the loan's guarantor flag follows whether any guarantee is left.
			this.ctlGuarantors.Update(sqlconn, this.sqlloan.RecordID);

			bool blnChanged = false;
			this.sqlloan.Guarantors.AssignIfDifferent(this.sqlloanguarantee.ViewRowCount > 0, ref blnChanged);
			if (blnChanged) this.sqlloan.SqlUpdate(sqlconn, this.sqlloan.LoanId.Data);
		}

		public override void Update_Before(ExtCore_SqlConn sqlconn)
		{
			this.ctlGuarantors.DeleteSqlArray(sqlconn);
		}
	}
}
