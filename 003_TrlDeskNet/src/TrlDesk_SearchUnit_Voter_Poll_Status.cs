using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// Voter search panel on poll status: finds contacts having a poll record of one of the
	/// checked polls, in one of the checked statuses, taken in the date range.
	/// </summary>
	public class TrlDesk_SearchUnit_Voter_Poll_Status : TrlDesk_SearchUnit
	{
		public ExtDesk_CheckedListPanel ctlPoll, ctlStatus;
		public ExtDesk_DateRangeSelector ctlDateRange;
		TrlCore_SqlTable_VoterPoll sqlvoterpoll;
		TrlCore_SqlTable_Voter sqlvoter;

		public TrlDesk_SearchUnit_Voter_Poll_Status(TrlCore_Context context, TrlCore_SqlTable_Voter sqlvoter) : base(context)
		{
			this.sqlvoterpoll = new TrlCore_SqlTable_VoterPoll(context);
			this.sqlvoter = sqlvoter;
			SearchPanelTypeId = (int)SearchUnitClass.Voter_Poll_Status;
			ExplicitIncludeRequired = true;
			SetWidth(760);
		}

		public override void Clear()
		{
			base.Clear();
		}

		public override ExtDesk_SearchUnit CreateNewInstance()
		{
			ExtDesk_SearchUnit unit = new TrlDesk_SearchUnit_Voter_Poll_Status(context, sqlvoter);
			return unit;
		}

		public override string GetSql()
		{
			string strWhere = ExtCore_SqlTable.StringFromRelation(context, sqlvoterpoll.VoterId, "=", sqlvoter.ContactId);
			bool wherePresent = false;

			ExtCore_SqlTable.SetWhere(context, ctlPoll.GetSql(sqlvoterpoll.PollId.SqlColName), ref strWhere, ref wherePresent);
			ExtCore_SqlTable.SetWhere(context, ctlStatus.GetSql(sqlvoterpoll.StatusId.SqlColName), ref strWhere, ref wherePresent);
			ExtCore_SqlTable.SetWhere(context, ctlDateRange.GetSql(sqlvoterpoll.DateStart), ref strWhere, ref wherePresent);

			if (wherePresent == false) return "";

			strWhere = "(EXISTS (SELECT " + sqlvoterpoll.VoterPollId.SqlColName + " FROM " + sqlvoterpoll.SetSqlSelect_Table() + " WHERE " + strWhere + "))";
			strWhere = GetSql_Common(strWhere);
			if (strWhere != "") sqlvoter.UsedInSQLWhere = true;
			return strWhere;
		}

		public override void Prepare()
		{
			ExtDesk_Layout layout = Prepare_Prolog("Status", ExtDesk_Icon.telephone_24);
			layout.OpenColumn(83);
			ctlPoll = layout.CreateCheckedListPanel_Or("Poll", 250, 130, true);
			Prepare_Polls();
			layout.CloseColumn();
			layout.OpenColumn(83);
			ctlStatus = layout.CreateCheckedListPanel_Or("Status", 200, 130, true);
			Prepare_Statuses();
			layout.CloseColumn();
			layout.OpenColumn(83);
			ctlDateRange = layout.CreateDateRangeSelector("Date", DateTimeKind.Local);
			layout.CloseColumn();
			Prepare_Epilog();
		}

		public void Prepare_Polls()
		{
			TrlCore_SqlTable_Poll sqlpoll = new TrlCore_SqlTable_Poll(context);
			sqlpoll.SelectColumn(sqlpoll.PollId);
			sqlpoll.SelectColumn(sqlpoll.PollName);
			sqlpoll.strOrder = sqlpoll.PollName.SqlColName;
			sqlpoll.SqlLoad(null);
			for (int i = 0; i < sqlpoll.dtable.Rows.Count; i++)
			{
				sqlpoll.GetData(i);
				ctlPoll.AddFull(sqlpoll.PollName.Text, sqlpoll.PollId.Data, false);
			}
		}

		public void Prepare_Statuses()
		{
			TrlCore_SqlTable_VoterPollStatus sqlvoterpollstatus = new TrlCore_SqlTable_VoterPollStatus(context);
			sqlvoterpollstatus.SelectColumn(sqlvoterpollstatus.VoterPollStatusId);
			sqlvoterpollstatus.SelectColumn(sqlvoterpollstatus.VoterPollStatus);
			sqlvoterpollstatus.strOrder = sqlvoterpollstatus.VoterPollStatusId.SqlColName;
			sqlvoterpollstatus.SqlLoad(null);
			for (int i = 0; i < sqlvoterpollstatus.dtable.Rows.Count; i++)
			{
				sqlvoterpollstatus.GetData(i);
				ctlStatus.AddFull(sqlvoterpollstatus.VoterPollStatus.Text, sqlvoterpollstatus.VoterPollStatusId.Data, false);
			}
		}

		public override void Prepare_After()
		{
			ctlPoll.PrepareAfter();
			ctlStatus.PrepareAfter();
		}
	}
}
