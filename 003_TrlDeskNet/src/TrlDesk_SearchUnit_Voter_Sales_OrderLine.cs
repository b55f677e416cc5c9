using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// Voter search panel on order lines: finds contacts having ordered one of the checked
	/// products, on an order dated in the range.
	/// </summary>
	public class TrlDesk_SearchUnit_Voter_Sales_OrderLine : TrlDesk_SearchUnit
	{
		public ExtDesk_CheckedListPanel ctlProduct;
		public ExtDesk_DateRangeSelector ctlDateRange;
		TrlCore_SqlTable_OrderLine sqlorderline;
		TrlCore_SqlTable_Order sqlorder;
		TrlCore_SqlTable_Voter sqlvoter;

		public TrlDesk_SearchUnit_Voter_Sales_OrderLine(TrlCore_Context context, TrlCore_SqlTable_Voter sqlvoter) : base(context)
		{
			this.sqlorderline = new TrlCore_SqlTable_OrderLine(context);
			this.sqlorder = sqlorderline.Join_Order();
			this.sqlvoter = sqlvoter;
			SearchPanelTypeId = (int)SearchUnitClass.Voter_Sales_OrderLine;
			ExplicitIncludeRequired = true;
			SetWidth(560);
		}

		public override void Clear()
		{
			base.Clear();
		}

		public override ExtDesk_SearchUnit CreateNewInstance()
		{
			ExtDesk_SearchUnit unit = new TrlDesk_SearchUnit_Voter_Sales_OrderLine(context, sqlvoter);
			return unit;
		}

		public override string GetSql()
		{
			string strWhere = ExtCore_SqlTable.StringFromRelation(context, sqlorder.VoterId, "=", sqlvoter.ContactId);
			bool wherePresent = false;

			ExtCore_SqlTable.SetWhere(context, ctlProduct.GetSql(sqlorderline.ProductId.SqlColName), ref strWhere, ref wherePresent);
			ExtCore_SqlTable.SetWhere(context, ctlDateRange.GetSql(sqlorder.OrderDate), ref strWhere, ref wherePresent);

			if (wherePresent == false) return "";

			strWhere = "(EXISTS (SELECT " + sqlorderline.OrderLineId.SqlColName + " FROM " + sqlorderline.SetSqlSelect_Table() + " WHERE " + strWhere + "))";
			strWhere = GetSql_Common(strWhere);
			if (strWhere != "") sqlvoter.UsedInSQLWhere = true;
			return strWhere;
		}

		public override void Prepare()
		{
			ExtDesk_Layout layout = Prepare_Prolog("Order Lines", ExtDesk_Icon.point_of_sale24);
			layout.OpenColumn(83);
			ctlProduct = layout.CreateCheckedListPanel_Or("Product", 250, 130, true);
			Prepare_Products();
			layout.CloseColumn();
			layout.OpenColumn(83);
			ctlDateRange = layout.CreateDateRangeSelector("Order Date", DateTimeKind.Local);
			layout.CloseColumn();
			Prepare_Epilog();
		}

		public void Prepare_Products()
		{
			TrlCore_SqlTable_Product sqlproduct = new TrlCore_SqlTable_Product(context);
			sqlproduct.SelectColumn(sqlproduct.ProductId);
			sqlproduct.SelectColumn(sqlproduct.Description);
			sqlproduct.strOrder = sqlproduct.Description.SqlColName;
			sqlproduct.SqlLoad(null);
			for (int i = 0; i < sqlproduct.dtable.Rows.Count; i++)
			{
				sqlproduct.GetData(i);
				ctlProduct.AddFull(sqlproduct.Description.Text, sqlproduct.ProductId.Data, false);
			}
		}

		public override void Prepare_After()
		{
			ctlProduct.PrepareAfter();
		}
	}
}
