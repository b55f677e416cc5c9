using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// Expenditure search panel: payment date, check number, description and memo, and the paid
	/// and FEC memo flags.
	/// </summary>
	public class TrlDesk_SearchUnit_Expenditure_General : TrlDesk_SearchUnit
	{
		public ExtDesk_DateRangeSelector ctlDateRange;
		public ExtDesk_TextBox ctlCheckNumber, ctlDescription, ctlMemo;
		public ExtDesk_CheckBox ctlUnpaidOnly, ctlFECMemoOnly;
		TrlCore_SqlTable_Expenditure sqlexpenditure;

		public TrlDesk_SearchUnit_Expenditure_General(TrlCore_Context context, TrlCore_SqlTable_Expenditure sqlexpenditure) : base(context)
		{
			this.sqlexpenditure = sqlexpenditure;
			SearchPanelTypeId = (int)SearchUnitClass.Expenditure_General;
			SetWidth(560);
		}

		public override void Clear()
		{
			base.Clear();
		}

		public override ExtDesk_SearchUnit CreateNewInstance()
		{
			ExtDesk_SearchUnit unit = new TrlDesk_SearchUnit_Expenditure_General(context, sqlexpenditure);
			return unit;
		}

		public override string GetSql()
		{
			string where = "";
			bool booland = false;

			ExtCore_SqlTable.SetWhere(context, ctlDateRange.GetSql(sqlexpenditure.ExpenditureDate), ref where, ref booland);
			ExtCore_SqlTable.SetWhere(context, ctlCheckNumber.GetSql(sqlexpenditure.CheckNumber), ref where, ref booland);
			ExtCore_SqlTable.SetWhere(context, ctlDescription.GetSql(sqlexpenditure.Description), ref where, ref booland);
			ExtCore_SqlTable.SetWhere(context, ctlMemo.GetSql(sqlexpenditure.Memo), ref where, ref booland);
			if (ctlUnpaidOnly.Checked)
				where = ExtCore_SqlTable.StringFromRelationAnd(context, where, sqlexpenditure.Paid, "=", 0);
			if (ctlFECMemoOnly.Checked)
				where = ExtCore_SqlTable.StringFromRelationAnd(context, where, sqlexpenditure.FECMemoFlag, "=", 1);

			where = GetSql_Common(where);
			if (where != "") sqlexpenditure.UsedInSQLWhere = true;
			return where;
		}

		public override void Prepare()
		{
			ExtDesk_Layout layout = Prepare_Prolog("General", ExtDesk_Icon.bank_outgoing24);
			layout.OpenColumn(83);
			ctlCheckNumber = layout.CreateTextBox("Check Number", 120, 50);
			ctlDescription = layout.CreateTextBox("Description", 200, 255);
			ctlMemo = layout.CreateTextBox("Memo", 200, 255);
			ctlUnpaidOnly = layout.CreateCheckBox("Unpaid only", 200);
			ctlFECMemoOnly = layout.CreateCheckBox("FEC memo entries only", 200);
			layout.CloseColumn();
			layout.OpenColumn(83);
			ctlDateRange = layout.CreateDateRangeSelector("Payment Date", DateTimeKind.Local);
			layout.CloseColumn();
			Prepare_Epilog();
		}
	}
}
