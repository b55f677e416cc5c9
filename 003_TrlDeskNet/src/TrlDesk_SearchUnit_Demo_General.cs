/*
 * Builds the demo search panel: checked lists for status, product and demonstrator, plus a
 * start-time date range. Prepare fills the lists and sets their default checks. GetSql joins each
 * list's condition on its column with AND, adds the date range only when it is non-empty, and
 * passes the result through the shared base filter. Prepare_After forwards to the three checked
 * lists but not to the date selector.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_SearchUnit_Demo_General : TrlDesk_SearchUnit
	{
		public ExtDesk_CheckedListPanel ctlDemonstrator;
		public ExtDesk_CheckedListPanel ctlDemoStatus;
		public ExtDesk_CheckedListPanel ctlProduct;
		public ExtDesk_DateRangeSelector ctlDateRange;

		public TrlCore_SqlTable_Demo sqldemo;
		public TrlCore_SqlTable_Voter sqlvoter;

		public TrlDesk_SearchUnit_Demo_General(TrlCore_Context context, TrlCore_SqlTable_Demo sqldemoParameter) : base(context)
		{
			sqldemo = new TrlCore_SqlTable_Demo(context);

			sqldemo = sqldemoParameter;

			SearchPanelTypeId = 17570;
			DeferPrepare = false;

			SetWidth(865);
		}

		public override void Clear()
		{
			base.Clear();
		}

		public override ExtDesk_SearchUnit CreateNewInstance()
		{
			ExtDesk_SearchUnit search = new TrlDesk_SearchUnit_Demo_General(context, sqldemo);
			return search;
		}

		/// <summary>
		/// Status and product filter columns of the demo table. The demonstrator filter uses the
		/// employee column of the linked appointment table.
		/// </summary>
		public override string GetSql()
		{
			string where = "";
			where = ExtCore_SqlTable.StringFromAnd(context, where, ctlDemoStatus.GetSql(sqldemo.Status.SqlColName));
			where = ExtCore_SqlTable.StringFromAnd(context, where, ctlProduct.GetSql(sqldemo.ProductId.SqlColName));
			where = ExtCore_SqlTable.StringFromAnd(context, where, ctlDemonstrator.GetSql(sqldemo.sqlappointment.EmployeeID_VoterId.SqlColName));

			// Only the date range is checked for an empty result before joining. The list
			// conditions go straight into StringFromAnd.
			string sqlvalue = ctlDateRange.GetSql(sqldemo.StartTime);
			if (sqlvalue != "") where = ExtCore_SqlTable.StringFromAnd(context, where, sqlvalue);

			where = base.GetSql_Common(where);

			if (where != "") sqldemo.UsedInSQLWhere = true;

			return where;
		}

		public override void Prepare()
		{
			ExtDesk_Layout layout;

			layout = Prepare_Prolog("Demo", ExtDesk_Icon.bank_incoming24);


			layout.OpenColumn();

			ctlDemoStatus = layout.CreateCheckedListPanel(150);
			ctlDemoStatus.Caption = "Demo Status";

			TrlDesk_Int_SqlTableExtension_Demo.LoadCheckedListPanel_Status(context, ctlDemoStatus);
			
			layout.CloseColumn();

			layout.OpenColumn();
			ctlProduct = layout.CreateCheckedListPanel(140);
			ctlProduct.Caption = "Product";
			// Three fixed products. The third argument is true for all of them, and the product
			// list has no later uncheck step.
			ctlProduct.AddFull("Campaign Manager", 43957, true);
			ctlProduct.AddFull("Non-Profit Manager", 43958, true);
			ctlProduct.AddFull("PAC Manager", 44182, true);
			layout.CloseColumn();

			layout.OpenColumn();


			ctlDemonstrator = layout.CreateCheckedListPanel(140);
			ctlDemonstrator.Caption = "Demonstrator";

			layout.CloseColumn();

			layout.OpenColumn();


			ctlDateRange = layout.CreateDateRangeSelector("Date Range", DateTimeKind.Local);

			layout.CloseColumn();



			// Resets the status list so that only the single id 48226 starts checked.
			ctlDemoStatus.UnCheckAll();
			ctlDemoStatus.CheckId(48226);

			// default to mine
			ctlDemonstrator.AddFull("Alex", 461, false);
			ctlDemonstrator.AddFull("Robin", 40841, false);
			ctlDemonstrator.AddFull("Casey", 37, false);
			// For the one user id matched in the case below, only the entry with id 461 is
			// checked. Every other user starts with all three demonstrators checked.
			switch (context.global.UserId)
			{
				case 43955:
					ctlDemonstrator.CheckId(461);
					break;

				default:
					ctlDemonstrator.CheckAll();
					break;
			}

			Prepare_Epilog();
		}

		public override void Prepare_After()
		{
			ctlDemoStatus.PrepareAfter();
			ctlProduct.PrepareAfter();
			ctlDemonstrator.PrepareAfter();
		}
	}
}
