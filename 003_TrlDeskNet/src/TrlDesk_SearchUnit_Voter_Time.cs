using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// Voter search panel on time logs: finds contacts having a time log in the date range,
	/// with the given comment text, approved or not.
	/// </summary>
	public class TrlDesk_SearchUnit_Voter_Time : TrlDesk_SearchUnit
	{
		public ExtDesk_DateRangeSelector ctlDateRange;
		public ExtDesk_TextBox ctlComment;
		public ExtDesk_CheckBox ctlApprovedOnly;
		TrlCore_SqlTable_TimeLog sqltimelog;
		TrlCore_SqlTable_Voter sqlvoter;

		public TrlDesk_SearchUnit_Voter_Time(TrlCore_Context context, TrlCore_SqlTable_Voter sqlvoter) : base(context)
		{
			this.sqltimelog = new TrlCore_SqlTable_TimeLog(context);
			this.sqlvoter = sqlvoter;
			SearchPanelTypeId = (int)SearchUnitClass.Voter_Time;
			ExplicitIncludeRequired = true;
			SetWidth(560);
		}

		public override void Clear()
		{
			base.Clear();
		}

		public override ExtDesk_SearchUnit CreateNewInstance()
		{
			ExtDesk_SearchUnit unit = new TrlDesk_SearchUnit_Voter_Time(context, sqlvoter);
			return unit;
		}

		public override string GetSql()
		{
			string strWhere = ExtCore_SqlTable.StringFromRelation(context, sqltimelog.VoterId, "=", sqlvoter.ContactId);
			bool wherePresent = false;

			ExtCore_SqlTable.SetWhere(context, ctlDateRange.GetSql(sqltimelog.Date), ref strWhere, ref wherePresent);
			ExtCore_SqlTable.SetWhere(context, ctlComment.GetSql(sqltimelog.Comment), ref strWhere, ref wherePresent);
			if (ctlApprovedOnly.Checked)
			{
				strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, sqltimelog.Approved, "=", 1);
				wherePresent = true;
			}

			if (wherePresent == false) return "";

			strWhere = "(EXISTS (SELECT " + sqltimelog.TimeLogId.SqlColName + " FROM " + sqltimelog.SetSqlSelect_Table() + " WHERE " + strWhere + "))";
			strWhere = GetSql_Common(strWhere);
			if (strWhere != "") sqlvoter.UsedInSQLWhere = true;
			return strWhere;
		}

		public override void Prepare()
		{
			ExtDesk_Layout layout = Prepare_Prolog("Time", ExtDesk_Icon.timer24);
			layout.OpenColumn(83);
			ctlComment = layout.CreateTextBox("Comment", 200, 255);
			ctlApprovedOnly = layout.CreateCheckBox("Approved time only", 200);
			layout.CloseColumn();
			layout.OpenColumn(83);
			ctlDateRange = layout.CreateDateRangeSelector("Date", DateTimeKind.Local);
			layout.CloseColumn();
			Prepare_Epilog();
		}
	}
}
