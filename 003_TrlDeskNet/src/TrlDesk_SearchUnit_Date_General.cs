/*
 * Provides a one-control search panel that filters the date table by a date range. GetSql turns
 * the selected range into a condition on the Date column, skips it when the range yields an empty
 * string, and then applies the shared base filter.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_SearchUnit_Date_General : TrlDesk_SearchUnit
	{
	

		public ExtDesk_DateRangeSelector ctlDateRange;

	

		public TrlCore_SqlTable_Date sqldate;

	

		/// <summary>
		/// After construction, sqldate refers to the table passed in by the caller.
		/// </summary>
		public TrlDesk_SearchUnit_Date_General(TrlCore_Context context, TrlCore_SqlTable_Date sqldateParameter) : base(context)
		{
			sqldate = new TrlCore_SqlTable_Date(context);

			sqldate = sqldateParameter;

			SearchPanelTypeId = 17569;
			SetWidth(378);
		}

		public override void Clear()
		{
			base.Clear();
		}

		public override ExtDesk_SearchUnit CreateNewInstance()
		{
			ExtDesk_SearchUnit search = new TrlDesk_SearchUnit_Date_General(context, sqldate);
			return search;
		}

		public override string GetSql()
		{
			string where = "";

			string sqlvalue;

			// An empty result means no range was chosen, so no condition is added.
			sqlvalue = ctlDateRange.GetSql(sqldate.Date);
			if (sqlvalue != "") where = ExtCore_SqlTable.StringFromAnd(context, where, sqlvalue);

		

			where = base.GetSql_Common(where);

			if (where != "") sqldate.UsedInSQLWhere = true;

			return where;
		}

		public override void Prepare()
		{
			ExtDesk_Layout layout;

			layout = Prepare_Prolog("date", ExtDesk_Icon.calendar24);

		

			layout.OpenColumn();


			ctlDateRange = layout.CreateDateRangeSelector("Date Range", DateTimeKind.Local);

		
			layout.CloseColumn();

			
			Prepare_Epilog();
		}

		public override void Prepare_After()
		{
		}
	}
}
