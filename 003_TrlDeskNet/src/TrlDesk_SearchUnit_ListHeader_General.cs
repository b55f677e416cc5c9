using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// Walk list header search panel: description and the created, opened and closed dates.
	/// </summary>
	public class TrlDesk_SearchUnit_ListHeader_General : TrlDesk_SearchUnit
	{
		public ExtDesk_TextBox ctlDescription;
		public ExtDesk_DateRangeSelector ctlDateCreated, ctlDateOpened, ctlDateClosed;
		TrlCore_SqlTable_ListHeader sqllistheader;

		public TrlDesk_SearchUnit_ListHeader_General(TrlCore_Context context, TrlCore_SqlTable_ListHeader sqllistheader) : base(context)
		{
			this.sqllistheader = sqllistheader;
			SearchPanelTypeId = (int)SearchUnitClass.ListHeader_General;
			SetWidth(560);
		}

		public override void Clear()
		{
			base.Clear();
		}

		public override ExtDesk_SearchUnit CreateNewInstance()
		{
			ExtDesk_SearchUnit unit = new TrlDesk_SearchUnit_ListHeader_General(context, sqllistheader);
			return unit;
		}

		public override string GetSql()
		{
			string where = "";
			bool booland = false;

			ExtCore_SqlTable.SetWhere(context, ctlDescription.GetSql(sqllistheader.Description), ref where, ref booland);
			ExtCore_SqlTable.SetWhere(context, ctlDateCreated.GetSql(sqllistheader.DateCreated), ref where, ref booland);
			ExtCore_SqlTable.SetWhere(context, ctlDateOpened.GetSql(sqllistheader.DateOpened), ref where, ref booland);
			ExtCore_SqlTable.SetWhere(context, ctlDateClosed.GetSql(sqllistheader.DateClosed), ref where, ref booland);

			where = GetSql_Common(where);
			if (where != "") sqllistheader.UsedInSQLWhere = true;
			return where;
		}

		public override void Prepare()
		{
			ExtDesk_Layout layout = Prepare_Prolog("General", ExtDesk_Icon.details24);
			layout.OpenColumn(83);
			ctlDescription = layout.CreateTextBox("Description", 200, 255);
			layout.CloseColumn();
			layout.OpenColumn(83);
			ctlDateCreated = layout.CreateDateRangeSelector("Date Created", DateTimeKind.Local);
			ctlDateOpened = layout.CreateDateRangeSelector("Date Opened", DateTimeKind.Local);
			ctlDateClosed = layout.CreateDateRangeSelector("Date Closed", DateTimeKind.Local);
			layout.CloseColumn();
			Prepare_Epilog();
		}
	}
}
