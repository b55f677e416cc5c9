using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// Voter search panel on memberships bought through orders: finds contacts whose membership
	/// starts or ends in the date ranges, is current today, or is not reconciled.
	/// </summary>
	public class TrlDesk_SearchUnit_Voter_Sales_Membership : TrlDesk_SearchUnit
	{
		public ExtDesk_DateRangeSelector ctlStartDate, ctlEndDate;
		public ExtDesk_CheckBox ctlCurrentOnly, ctlNotReconciledOnly;
		TrlCore_SqlTable_OrderLine sqlorderline;
		TrlCore_SqlTable_Order sqlorder;
		TrlCore_SqlTable_Voter sqlvoter;

		public TrlDesk_SearchUnit_Voter_Sales_Membership(TrlCore_Context context, TrlCore_SqlTable_Voter sqlvoter) : base(context)
		{
			this.sqlorderline = new TrlCore_SqlTable_OrderLine(context);
			this.sqlorder = sqlorderline.Join_Order();
			this.sqlvoter = sqlvoter;
			SearchPanelTypeId = (int)SearchUnitClass.Voter_Sales_Membership;
			ExplicitIncludeRequired = true;
			SetWidth(560);
		}

		public override void Clear()
		{
			base.Clear();
		}

		public override ExtDesk_SearchUnit CreateNewInstance()
		{
			ExtDesk_SearchUnit unit = new TrlDesk_SearchUnit_Voter_Sales_Membership(context, sqlvoter);
			return unit;
		}

		public override string GetSql()
		{
			string strWhere = ExtCore_SqlTable.StringFromRelation(context, sqlorder.VoterId, "=", sqlvoter.ContactId);
			bool wherePresent = false;

			ExtCore_SqlTable.SetWhere(context, ctlStartDate.GetSql(sqlorderline.MembershipStartDate), ref strWhere, ref wherePresent);
			ExtCore_SqlTable.SetWhere(context, ctlEndDate.GetSql(sqlorderline.MembershipEndDate), ref strWhere, ref wherePresent);
			if (ctlCurrentOnly.Checked)
			{
				string strToday = "'" + DateTime.Today.ToString("yyyy-MM-dd") + "'";
				strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, ExtCore_SqlTable.StringFromRelation(context, sqlorderline.MembershipStartDate, "<=", strToday, false));
				strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, ExtCore_SqlTable.StringFromRelation(context, sqlorderline.MembershipEndDate, ">=", strToday, false));
				wherePresent = true;
			}
			if (ctlNotReconciledOnly.Checked)
			{
				strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, sqlorderline.MembershipPeriodReconciled, "=", 0);
				wherePresent = true;
			}

			if (wherePresent == false) return "";

			strWhere = "(EXISTS (SELECT " + sqlorderline.OrderLineId.SqlColName + " FROM " + sqlorderline.SetSqlSelect_Table() + " WHERE " + strWhere + "))";
			strWhere = GetSql_Common(strWhere);
			if (strWhere != "") sqlvoter.UsedInSQLWhere = true;
			return strWhere;
		}

		public override void Prepare()
		{
			ExtDesk_Layout layout = Prepare_Prolog("Membership", ExtDesk_Icon.users24);
			layout.OpenColumn(83);
			ctlCurrentOnly = layout.CreateCheckBox("Current members only", 200);
			ctlNotReconciledOnly = layout.CreateCheckBox("Not reconciled only", 200);
			layout.CloseColumn();
			layout.OpenColumn(83);
			ctlStartDate = layout.CreateDateRangeSelector("Membership Start", DateTimeKind.Local);
			ctlEndDate = layout.CreateDateRangeSelector("Membership End", DateTimeKind.Local);
			layout.CloseColumn();
			Prepare_Epilog();
		}
	}
}
