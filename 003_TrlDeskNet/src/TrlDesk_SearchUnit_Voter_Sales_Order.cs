using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// Voter search panel on sales orders: finds contacts having an order in the date range, in
	/// one of the checked statuses, or with an open amount.
	/// </summary>
	public class TrlDesk_SearchUnit_Voter_Sales_Order : TrlDesk_SearchUnit
	{
		public ExtDesk_DateRangeSelector ctlDateRange;
		public ExtDesk_CheckedListPanel ctlOrderStatus;
		public ExtDesk_CheckBox ctlUnpaidOnly;
		TrlCore_SqlTable_Order sqlorder;
		TrlCore_SqlTable_Voter sqlvoter;

		public TrlDesk_SearchUnit_Voter_Sales_Order(TrlCore_Context context, TrlCore_SqlTable_Voter sqlvoter) : base(context)
		{
			this.sqlorder = new TrlCore_SqlTable_Order(context);
			this.sqlvoter = sqlvoter;
			SearchPanelTypeId = (int)SearchUnitClass.Voter_Sales_Order;
			ExplicitIncludeRequired = true;
			SetWidth(560);
		}

		public override void Clear()
		{
			base.Clear();
		}

		public override ExtDesk_SearchUnit CreateNewInstance()
		{
			ExtDesk_SearchUnit unit = new TrlDesk_SearchUnit_Voter_Sales_Order(context, sqlvoter);
			return unit;
		}

		public override string GetSql()
		{
			string strWhere = ExtCore_SqlTable.StringFromRelation(context, sqlorder.VoterId, "=", sqlvoter.ContactId);
			bool wherePresent = false;

			ExtCore_SqlTable.SetWhere(context, ctlDateRange.GetSql(sqlorder.OrderDate), ref strWhere, ref wherePresent);
			ExtCore_SqlTable.SetWhere(context, ctlOrderStatus.GetSql(sqlorder.OrderStatusId.SqlColName), ref strWhere, ref wherePresent);
			if (ctlUnpaidOnly.Checked)
			{
				strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, sqlorder.AmountOpen, "<>", 0);
				wherePresent = true;
			}

			if (wherePresent == false) return "";

			strWhere = "(EXISTS (SELECT " + sqlorder.OrderId.SqlColName + " FROM " + sqlorder.SetSqlSelect_Table() + " WHERE " + strWhere + "))";
			strWhere = GetSql_Common(strWhere);
			if (strWhere != "") sqlvoter.UsedInSQLWhere = true;
			return strWhere;
		}

		public override void Prepare()
		{
			ExtDesk_Layout layout = Prepare_Prolog("Orders", ExtDesk_Icon.point_of_sale24);
			layout.OpenColumn(83);
			ctlOrderStatus = layout.CreateCheckedListPanel_Or("Order Status", 200, 100, true);
			Prepare_OrderStatus();
			ctlUnpaidOnly = layout.CreateCheckBox("Unpaid orders only", 200);
			layout.CloseColumn();
			layout.OpenColumn(83);
			ctlDateRange = layout.CreateDateRangeSelector("Order Date", DateTimeKind.Local);
			layout.CloseColumn();
			Prepare_Epilog();
		}

		public void Prepare_OrderStatus()
		{
			TrlCore_SqlTable_OrderStatus sqlorderstatus = new TrlCore_SqlTable_OrderStatus(context);
			sqlorderstatus.SelectColumn(sqlorderstatus.OrderStatusId);
			sqlorderstatus.SelectColumn(sqlorderstatus.OrderStatus);
			sqlorderstatus.strOrder = sqlorderstatus.OrderStatusId.SqlColName;
			sqlorderstatus.SqlLoad(null);
			for (int i = 0; i < sqlorderstatus.dtable.Rows.Count; i++)
			{
				sqlorderstatus.GetData(i);
				ctlOrderStatus.AddFull(sqlorderstatus.OrderStatus.Text, sqlorderstatus.OrderStatusId.Data, false);
			}
		}

		public override void Prepare_After()
		{
			ctlOrderStatus.PrepareAfter();
		}
	}
}
