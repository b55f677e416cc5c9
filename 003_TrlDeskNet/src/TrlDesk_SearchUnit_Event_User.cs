using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// Event search panel on the four user-defined fields and the organizer of the event.
	/// </summary>
	public class TrlDesk_SearchUnit_Event_User : TrlDesk_SearchUnit
	{
		public ExtDesk_TextBox ctlUser01, ctlUser02, ctlUser03, ctlUser04, ctlOrganizerName, ctlOrganizerEmail;
		TrlCore_SqlTable_Event sqlevent;

		public TrlDesk_SearchUnit_Event_User(TrlCore_Context context, TrlCore_SqlTable_Event sqlevent) : base(context)
		{
			this.sqlevent = sqlevent;
			SearchPanelTypeId = (int)SearchUnitClass.Event_User;
			SetWidth(408);
		}

		public override void Clear()
		{
			base.Clear();
		}

		public override ExtDesk_SearchUnit CreateNewInstance()
		{
			ExtDesk_SearchUnit unit = new TrlDesk_SearchUnit_Event_User(context, sqlevent);
			return unit;
		}

		public override string GetSql()
		{
			string where = "";
			bool booland = false;

			ExtCore_SqlTable.SetWhere(context, ctlUser01.GetSql(sqlevent.User01), ref where, ref booland);
			ExtCore_SqlTable.SetWhere(context, ctlUser02.GetSql(sqlevent.User02), ref where, ref booland);
			ExtCore_SqlTable.SetWhere(context, ctlUser03.GetSql(sqlevent.User03), ref where, ref booland);
			ExtCore_SqlTable.SetWhere(context, ctlUser04.GetSql(sqlevent.User04), ref where, ref booland);
			ExtCore_SqlTable.SetWhere(context, ctlOrganizerName.GetSql(sqlevent.OrganizerName), ref where, ref booland);
			ExtCore_SqlTable.SetWhere(context, ctlOrganizerEmail.GetSql(sqlevent.OrganizerEmail), ref where, ref booland);

			where = GetSql_Common(where);
			if (where != "") sqlevent.UsedInSQLWhere = true;
			return where;
		}

		public override void Prepare()
		{
			ExtDesk_Layout layout = Prepare_Prolog("User", ExtDesk_Icon.calendar24);
			layout.OpenColumn(100);
			ctlUser01 = layout.CreateTextBox("User 1", 200, 255);
			ctlUser02 = layout.CreateTextBox("User 2", 200, 255);
			ctlUser03 = layout.CreateTextBox("User 3", 200, 255);
			ctlUser04 = layout.CreateTextBox("User 4", 200, 255);
			ctlOrganizerName = layout.CreateTextBox("Organizer Name", 200, 255);
			ctlOrganizerEmail = layout.CreateTextBox("Organizer Email", 200, 255);
			layout.CloseColumn();
			Prepare_Epilog();
		}
	}
}
