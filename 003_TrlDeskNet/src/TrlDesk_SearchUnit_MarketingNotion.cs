using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// Marketing notion search panel: dates requested and filled, the filled flag and the note.
	/// </summary>
	public class TrlDesk_SearchUnit_MarketingNotion : TrlDesk_SearchUnit
	{
		public ExtDesk_DateRangeSelector ctlDateRequested, ctlDateFilled;
		public ExtDesk_TextBox ctlNote;
		public ExtDesk_CheckBox ctlUnfilledOnly;
		TrlCore_SqlTable_Legacy_VoterNotion sqlvotermarketingnotion;

		public TrlDesk_SearchUnit_MarketingNotion(TrlCore_Context context, TrlCore_SqlTable_Legacy_VoterNotion sqlvotermarketingnotion) : base(context)
		{
			this.sqlvotermarketingnotion = sqlvotermarketingnotion;
			SearchPanelTypeId = (int)SearchUnitClass.MarketingNotion;
			SetWidth(560);
		}

		public override void Clear()
		{
			base.Clear();
		}

		public override ExtDesk_SearchUnit CreateNewInstance()
		{
			ExtDesk_SearchUnit unit = new TrlDesk_SearchUnit_MarketingNotion(context, sqlvotermarketingnotion);
			return unit;
		}

		public override string GetSql()
		{
			string where = "";
			bool booland = false;

			ExtCore_SqlTable.SetWhere(context, ctlDateRequested.GetSql(sqlvotermarketingnotion.DateRequested), ref where, ref booland);
			ExtCore_SqlTable.SetWhere(context, ctlDateFilled.GetSql(sqlvotermarketingnotion.DateFilled), ref where, ref booland);
			ExtCore_SqlTable.SetWhere(context, ctlNote.GetSql(sqlvotermarketingnotion.Note), ref where, ref booland);
			if (ctlUnfilledOnly.Checked)
				where = ExtCore_SqlTable.StringFromRelationAnd(context, where, sqlvotermarketingnotion.FilledFlag, "=", 0);

			where = GetSql_Common(where);
			if (where != "") sqlvotermarketingnotion.UsedInSQLWhere = true;
			return where;
		}

		public override void Prepare()
		{
			ExtDesk_Layout layout = Prepare_Prolog("Marketing Notion", ExtDesk_Icon.point_of_sale24);
			layout.OpenColumn(83);
			ctlNote = layout.CreateTextBox("Note", 200, 255);
			ctlUnfilledOnly = layout.CreateCheckBox("Unfilled only", 200);
			layout.CloseColumn();
			layout.OpenColumn(83);
			ctlDateRequested = layout.CreateDateRangeSelector("Date Requested", DateTimeKind.Local);
			ctlDateFilled = layout.CreateDateRangeSelector("Date Filled", DateTimeKind.Local);
			layout.CloseColumn();
			Prepare_Epilog();
		}
	}
}
