using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// Event search panel: name, city, date range of the event's start, and the accounting and
	/// website flags.
	/// </summary>
	public class TrlDesk_SearchUnit_Event_General : TrlDesk_SearchUnit
	{
		public ExtDesk_TextBox ctlEventName, ctlCity;
		public ExtDesk_DateRangeSelector ctlDateRange;
		public ExtDesk_CheckBox ctlAccountingOnly, ctlPublishedOnly, ctlExcludeHidden;
		TrlCore_SqlTable_Event sqlevent;

		public TrlDesk_SearchUnit_Event_General(TrlCore_Context context, TrlCore_SqlTable_Event sqlevent) : base(context)
		{
			this.sqlevent = sqlevent;
			SearchPanelTypeId = (int)SearchUnitClass.Event_General;
			SetWidth(560);
		}

		public override void Clear()
		{
			base.Clear();
		}

		public override ExtDesk_SearchUnit CreateNewInstance()
		{
			ExtDesk_SearchUnit unit = new TrlDesk_SearchUnit_Event_General(context, sqlevent);
			return unit;
		}

		public override string GetSql()
		{
			string where = "";
			bool booland = false;

			ExtCore_SqlTable.SetWhere(context, ctlEventName.GetSql(sqlevent.EventName), ref where, ref booland);
			ExtCore_SqlTable.SetWhere(context, ctlCity.GetSql(sqlevent.City), ref where, ref booland);
			ExtCore_SqlTable.SetWhere(context, ctlDateRange.GetSql(sqlevent.BeginTime), ref where, ref booland);
			if (ctlAccountingOnly.Checked)
				where = ExtCore_SqlTable.StringFromRelationAnd(context, where, sqlevent.AccountingEvent, "=", 1);
			if (ctlPublishedOnly.Checked)
				where = ExtCore_SqlTable.StringFromRelationAnd(context, where, sqlevent.PublishEventOnWebsite, "=", 1);
			if (ctlExcludeHidden.Checked)
				where = ExtCore_SqlTable.StringFromRelationAnd(context, where, sqlevent.Hide, "=", 0);

			where = GetSql_Common(where);
			if (where != "") sqlevent.UsedInSQLWhere = true;
			return where;
		}

		public override void Prepare()
		{
			ExtDesk_Layout layout = Prepare_Prolog("General", ExtDesk_Icon.calendar24);
			layout.OpenColumn(83);
			ctlEventName = layout.CreateTextBox("Event Name", 200, 255);
			ctlCity = layout.CreateTextBox("City", 200, 255);
			ctlAccountingOnly = layout.CreateCheckBox("Accounting events only", 200);
			ctlPublishedOnly = layout.CreateCheckBox("Published on website only", 200);
			ctlExcludeHidden = layout.CreateCheckBox("Exclude hidden events", 200);
			layout.CloseColumn();
			layout.OpenColumn(83);
			ctlDateRange = layout.CreateDateRangeSelector("Event Date", DateTimeKind.Local);
			layout.CloseColumn();
			Prepare_Epilog();
		}
	}
}
