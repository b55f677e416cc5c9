using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// Log search panel of the log list: date range, text and log type of the log rows
	/// themselves. The voter table is the one the log list joins to its logs.
	/// </summary>
	public class TrlDesk_SearchUnit_Log_Logs_Log : TrlDesk_SearchUnit
	{
		public ExtDesk_CheckedListDropDown ctlLogType;
		public ExtDesk_DateRangeSelector ctlDateRange;
		public ExtDesk_RichTextBox ctlLogText;
		public TrlCore_SqlTable_Log sqllog;
		TrlCore_SqlTable_Voter sqlvoter;

		/// <summary>
		/// Date selection (a date filter id) the date range starts on; 0 keeps the control's own
		/// default. Must be set before the page is created.
		/// </summary>
		public int InitialDateRangeSelection = 0;

		public TrlDesk_SearchUnit_Log_Logs_Log(TrlCore_Context context, TrlCore_SqlTable_Voter sqlvoter) : base(context)
		{
			this.sqllog = new TrlCore_SqlTable_Log(context, true);
			this.sqlvoter = sqlvoter;
			SearchPanelTypeId = (int)SearchUnitClass.Log_Logs_Log;
			SetWidth(633);
		}

		public override void Clear()
		{
			base.Clear();
		}

		public override ExtDesk_SearchUnit CreateNewInstance()
		{
			TrlDesk_SearchUnit_Log_Logs_Log unit = new TrlDesk_SearchUnit_Log_Logs_Log(context, sqlvoter);
			unit.InitialDateRangeSelection = InitialDateRangeSelection;
			return unit;
		}

		public override string GetSql()
		{
			string strWhere = "";
			bool wherePresent = false;

			ExtCore_SqlTable.SetWhere(context, ctlDateRange.GetSql("CL010621"), ref strWhere, ref wherePresent);
			ExtCore_SqlTable.SetWhere(context, ctlLogText.GetSql(sqllog.Content.SqlColName), ref strWhere, ref wherePresent);
			ExtCore_SqlTable.SetWhere(context, ctlLogType.GetSql(sqllog.LogTypeId.SqlColName), ref strWhere, ref wherePresent);

			strWhere = GetSql_Common(strWhere);
			if (strWhere != "") sqllog.UsedInSQLWhere = true;
			return strWhere;
		}

		public ExtDesk_Compact_CheckedList OnGetCompactCheckedList_LogType()
		{
			TrlDesk_Compact_CheckedList_LogType cl = new TrlDesk_Compact_CheckedList_LogType(context, this);
			return cl;
		}

		public override void Prepare()
		{
			ExtDesk_Layout l = Prepare_Prolog("Log", ExtDesk_Icon.journal24);

			l.OpenColumn(80);
			ctlDateRange = l.CreateDateRangeSelector("Date Range", DateTimeKind.Local);
			if (InitialDateRangeSelection != 0) ctlDateRange.ctlDateSelection.SetIndex_Id(InitialDateRangeSelection);
			l.y += 2;
			ExtDesk_Label lbctlLabel = l.CreateLabel("Text");
			ctlLogText = l.CreateRichTextBox(224, 70, true);
			ctlLogText.ctlLabel = lbctlLabel;
			lbctlLabel.AssociateControl(ctlLogText);
			l.CloseColumn();

			l.OpenColumn(80);
			ctlLogType = l.CreateCheckedListDropDown("Log Type", 170, true, null);
			ctlLogType.RegisterGetCompactCheckedList(OnGetCompactCheckedList_LogType);
			l.CloseColumn();

			Prepare_Epilog();
		}
	}
}
