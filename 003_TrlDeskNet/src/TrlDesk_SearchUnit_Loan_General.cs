using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// Loan search panel: loan date, due date, description and check number, and the paid,
	/// bank loan and line of credit flags.
	/// </summary>
	public class TrlDesk_SearchUnit_Loan_General : TrlDesk_SearchUnit
	{
		public ExtDesk_DateRangeSelector ctlDate, ctlDateDue;
		public ExtDesk_TextBox ctlDescription, ctlCheckNumber;
		public ExtDesk_CheckBox ctlUnpaidOnly, ctlBankLoanOnly, ctlLineOfCreditOnly;
		TrlCore_SqlTable_Loan sqlloan;

		public TrlDesk_SearchUnit_Loan_General(TrlCore_Context context, TrlCore_SqlTable_Loan sqlloan) : base(context)
		{
			this.sqlloan = sqlloan;
			SearchPanelTypeId = (int)SearchUnitClass.Loan_General;
			SetWidth(560);
		}

		public override void Clear()
		{
			base.Clear();
		}

		public override ExtDesk_SearchUnit CreateNewInstance()
		{
			ExtDesk_SearchUnit unit = new TrlDesk_SearchUnit_Loan_General(context, sqlloan);
			return unit;
		}

		public override string GetSql()
		{
			string where = "";
			bool booland = false;

			ExtCore_SqlTable.SetWhere(context, ctlDate.GetSql(sqlloan.Date), ref where, ref booland);
			ExtCore_SqlTable.SetWhere(context, ctlDateDue.GetSql(sqlloan.DateDue), ref where, ref booland);
			ExtCore_SqlTable.SetWhere(context, ctlDescription.GetSql(sqlloan.Description), ref where, ref booland);
			ExtCore_SqlTable.SetWhere(context, ctlCheckNumber.GetSql(sqlloan.CheckNumber), ref where, ref booland);
			if (ctlUnpaidOnly.Checked)
				where = ExtCore_SqlTable.StringFromRelationAnd(context, where, sqlloan.Paid, "=", 0);
			if (ctlBankLoanOnly.Checked)
				where = ExtCore_SqlTable.StringFromRelationAnd(context, where, sqlloan.BankLoan, "=", 1);
			if (ctlLineOfCreditOnly.Checked)
				where = ExtCore_SqlTable.StringFromRelationAnd(context, where, sqlloan.LineOfCredit, "=", 1);

			where = GetSql_Common(where);
			if (where != "") sqlloan.UsedInSQLWhere = true;
			return where;
		}

		public override void Prepare()
		{
			ExtDesk_Layout layout = Prepare_Prolog("General", ExtDesk_Icon.bank_incoming24);
			layout.OpenColumn(83);
			ctlDescription = layout.CreateTextBox("Description", 200, 255);
			ctlCheckNumber = layout.CreateTextBox("Check Number", 120, 50);
			ctlUnpaidOnly = layout.CreateCheckBox("Unpaid loans only", 200);
			ctlBankLoanOnly = layout.CreateCheckBox("Bank loans only", 200);
			ctlLineOfCreditOnly = layout.CreateCheckBox("Lines of credit only", 200);
			layout.CloseColumn();
			layout.OpenColumn(83);
			ctlDate = layout.CreateDateRangeSelector("Loan Date", DateTimeKind.Local);
			ctlDateDue = layout.CreateDateRangeSelector("Date Due", DateTimeKind.Local);
			layout.CloseColumn();
			Prepare_Epilog();
		}
	}
}
