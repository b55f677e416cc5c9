using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// Event participant search panel: event, date responded, guest count and comment.
	/// </summary>
	public class TrlDesk_SearchUnit_Events_Voter_General : TrlDesk_SearchUnit
	{
		public ExtDesk_CheckedListDropDown ctlEvent;
		public ExtDesk_DateRangeSelector ctlDateResponded;
		public ExtDesk_TextBox ctlComment;
		public ExtDesk_CheckBox ctlWithGuestsOnly;
		TrlCore_SqlTable_EventVoter sqlvoterevent;

		public TrlDesk_SearchUnit_Events_Voter_General(TrlCore_Context context, TrlCore_SqlTable_EventVoter sqlvoterevent) : base(context)
		{
			this.sqlvoterevent = sqlvoterevent;
			SearchPanelTypeId = (int)SearchUnitClass.Events_Voter_General;
			SetWidth(560);
		}

		public override void Clear()
		{
			base.Clear();
		}

		public override ExtDesk_SearchUnit CreateNewInstance()
		{
			ExtDesk_SearchUnit unit = new TrlDesk_SearchUnit_Events_Voter_General(context, sqlvoterevent);
			return unit;
		}

		public override string GetSql()
		{
			string where = "";
			bool booland = false;

			ExtCore_SqlTable.SetWhere(context, ctlEvent.GetSql(sqlvoterevent.EventId.SqlColName), ref where, ref booland);
			ExtCore_SqlTable.SetWhere(context, ctlDateResponded.GetSql(sqlvoterevent.DateResponded), ref where, ref booland);
			ExtCore_SqlTable.SetWhere(context, ctlComment.GetSql(sqlvoterevent.Comment), ref where, ref booland);
			if (ctlWithGuestsOnly.Checked)
				where = ExtCore_SqlTable.StringFromRelationAnd(context, where, sqlvoterevent.GuestCount, ">", 0);

			where = GetSql_Common(where);
			if (where != "") sqlvoterevent.UsedInSQLWhere = true;
			return where;
		}

		public ExtDesk_Compact_CheckedList OnGetCompactCheckedList_Event()
		{
			TrlDesk_Compact_CheckedList_Event compactchecklist = new TrlDesk_Compact_CheckedList_Event(context, this);
			return compactchecklist;
		}

		public override void Prepare()
		{
			ExtDesk_Layout layout = Prepare_Prolog("General", ExtDesk_Icon.calendar24);
			layout.OpenColumn(83);
			ctlEvent = layout.CreateCheckedListDropDown("Event", 200, true, null);
			ctlEvent.RegisterGetCompactCheckedList(OnGetCompactCheckedList_Event);
			ctlComment = layout.CreateTextBox("Comment", 200, 255);
			ctlWithGuestsOnly = layout.CreateCheckBox("With guests only", 200);
			layout.CloseColumn();
			layout.OpenColumn(83);
			ctlDateResponded = layout.CreateDateRangeSelector("Date Responded", DateTimeKind.Local);
			layout.CloseColumn();
			Prepare_Epilog();
		}
	}
}
