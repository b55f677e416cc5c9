/*
 * Builds the WHERE clause for a voter search panel with two checkboxes about committing to match
 * contributions from others. It ANDs an EXISTS or NOT EXISTS test against a related table, then
 * the shared conditions from GetSql_Common.
 */
using System.Linq;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_SearchUnit_Voter_General_Other : TrlDesk_SearchUnit
	{
		public ExtDesk_CheckBox ctlMatchCommitted;
		public ExtDesk_CheckBox ctlMatchNotCommitted;
		public new TrlCore_SqlTable_Voter sqlvoter;
		public TrlDesk_SearchUnit_Voter_General_Other(TrlCore_Context context, TrlCore_SqlTable_Voter sqlvoter) : base(context)
		{
			this.sqlvoter = sqlvoter;
			SearchPanelTypeId = 17648;
			SetWidth(453);
		}
		public override void Clear()
		{
			base.Clear();
		}
		public override ExtDesk_SearchUnit CreateNewInstance()
		{
			ExtDesk_SearchUnit ext = new TrlDesk_SearchUnit_Voter_General_Other(context, sqlvoter);
			return ext;
		}
		public override string GetSql()
		{
			string sql;
			string wherestatement = "";
			// A filter is added only when exactly one box is checked. With neither or both checked
			// (count 0 or 2), only the common conditions remain.
			int count = 0;
			if (ctlMatchCommitted.Checked)
				count++;
			if (ctlMatchNotCommitted.Checked)
				count++;
			if (count == 1)
			{
				if (ctlMatchCommitted.Checked == true)
				{
					// Both branches build the same condition linking the voter ContactId to the
					// related table, and the not-committed branch wraps the EXISTS in NOT.
					sql = ExtCore_SqlTable.StringFromRelation(context, sqlvoter.ContactId, "=", "CL046763", false);
					sql = ExtCore_SqlTable.StringFromExists(context, "TB046761", sql);
					wherestatement = ExtCore_SqlTable.StringFromAnd(context, wherestatement, sql);
				}
				if (ctlMatchNotCommitted.Checked == true)
				{
					sql = ExtCore_SqlTable.StringFromRelation(context, sqlvoter.ContactId, "=", "CL046763", false);
					sql = "(NOT " + ExtCore_SqlTable.StringFromExists(context, "TB046761", sql) + ")";
					wherestatement = ExtCore_SqlTable.StringFromAnd(context, wherestatement, sql);
				}
			}
			wherestatement = GetSql_Common(wherestatement);
			if (wherestatement != "")
				sqlvoter.UsedInSQLWhere = true;
			return wherestatement;
		}
		public override void Prepare()
		{
			ExtDesk_Layout l = Prepare_Prolog("Other", ExtDesk_Icon.properties24);
			l.OpenColumn();
			ctlMatchCommitted = l.CreateCheckBox("Committed to matching contributions from others", 400);
			l.y -= 4;
			ctlMatchNotCommitted = l.CreateCheckBox("Not committed to matching contributions from others", 400);
			l.CloseColumn();
			Prepare_Epilog();
		}
	}
}
