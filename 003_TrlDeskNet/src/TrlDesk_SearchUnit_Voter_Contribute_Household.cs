/*
 * Builds the SQL condition that keeps a voter according to contributions made within their
 * household. By default it counts the other members' contributions; with the box checked it counts
 * every member's, including the voter's. GetSql decides which contributions belong to the
 * household and passes each choice to GetSql_Detail. GetSql_Detail adds date, election and event
 * filters and wraps the result in a SUM, EXISTS or NOT EXISTS subquery driven by the amount range,
 * using GetSql_AmountWhere for the bound comparisons. Prepare lays out the controls and fills the
 * amount combo boxes whose text GetSql_Detail later parses.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Linq;
using System.Data.SqlClient;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_SearchUnit_Voter_Contribute_Household : TrlDesk_SearchUnit
	{
		/// <summary>
		/// Sentinels compared as text in GetSql_AmountWhere to drop an open bound, and produced by
		/// GetSql_Detail from "minimum", "maximum", blank or unparseable input.
		/// </summary>
		private static string StrMaximumAmount = "9999999999";
		private static string StrMinimumAmount = ".01";

		public ExtDesk_CheckBox ctlConsiderAllMembers;
		public ExtDesk_CheckedListDropDown ctlElection;
		public ExtDesk_CheckedListDropDown ctlEvent;

		public ExtDesk_ComboBox ctlAmountFrom;
		public ExtDesk_ComboBox ctlAmountTo;

		public ExtDesk_DateRangeSelector ctlDateRange;

		private TrlCore_SqlTable_Voter sqlvoter;

		public TrlDesk_SearchUnit_Voter_Contribute_Household(TrlCore_Context context, TrlCore_SqlTable_Voter sqlvoter) : base(context)
		{
			this.sqlvoter = sqlvoter;

			SearchPanelTypeId = 17640;
			ExplicitIncludeRequired = true;
			SetWidth(868);
		}

		public override void Clear()
		{
			base.Clear();
		}

		public override ExtDesk_SearchUnit CreateNewInstance()
		{
			ExtDesk_SearchUnit searchunit = new TrlDesk_SearchUnit_Voter_Contribute_Household(context, sqlvoter);
			return searchunit;
		}

		public override string GetSql()
		{
			string strComplete = "";
			string strv;
			string strv2;

			// download detail would like to use GetSql_Common as is, but
			// whole string has to be inverted and joined with something other
			// than "AND" when not just caring about totals, or the whole
			// string is wrong.  that's accomplished here.
			TrlCore_SqlTable_Contribution sqlcontribution = new TrlCore_SqlTable_Contribution(context);
			// Joining the voter table gives contribution rows a household id column to compare
			// with the outer voter's.
			sqlcontribution.Join_Voter();

			// Checked builds two OR'd branches, each filtered and amount-tested separately. A
			// voter with no household is judged on their own contributions. A voter with a
			// household is judged on contributions from every contact sharing that household id,
			// themselves included.
			if (ctlConsiderAllMembers.Checked)
			{
				// Regardless, a shared address suffices if not smart post office.
				strv = ExtCore_SqlTable.StringFromNull(context, sqlvoter.HouseholdId);
				strv = ExtCore_SqlTable.StringFromRelationAnd(context, strv, sqlcontribution.ContactId, "=", sqlvoter.ContactId);
				strv = GetSql_Detail(strv, sqlcontribution);

				strv2 = ExtCore_SqlTable.StringFromNotNull(context, sqlvoter.HouseholdId);
				strv2 = ExtCore_SqlTable.StringFromRelationAnd(context, strv2, sqlcontribution.sqlvoter.HouseholdId, "=", sqlvoter.HouseholdId);
				strv2 = GetSql_Detail(strv2, sqlcontribution);

				strComplete = ExtCore_SqlTable.StringFromOr(context, strv, strv2);
			}
			else
			{
				// Only the ones with the exact, non-null address count.
				strComplete = ExtCore_SqlTable.StringFromRelation(context, sqlcontribution.sqlvoter.HouseholdId, "=", sqlvoter.HouseholdId);
				// Unchecked counts contributions from the same household but a different contact,
				// so the voter's own giving never counts.
				strComplete = ExtCore_SqlTable.StringFromRelationAnd(context, strComplete, sqlcontribution.ContactId, "<>", sqlvoter.ContactId);
				strComplete = GetSql_Detail(strComplete, sqlcontribution);
			}

			strComplete = base.GetSql_Common(strComplete);

			// Only a non-empty result marks the voter table as used in the WHERE.
			if (strComplete != "")
				sqlvoter.UsedInSQLWhere = true;

			return strComplete;
		}

		/// <summary>
		/// There is no single-contribution mode here, so this always compares the SUM subquery and
		/// omits a bound at its sentinel. For example, from 50 to 9999999999 gives SUM &gt;= 50.
		/// </summary>
		public string GetSql_AmountWhere(string strSubQuery, string strFrom, string strTo)
		{
			string strv;
			string strComplete = "";

			if (strFrom != StrMinimumAmount)
			{
				strv = ExtCore_SqlTable.StringFromRelation(context, strSubQuery, ">=", strFrom, false);
				strComplete = ExtCore_SqlTable.StringFromAnd(context, strComplete, strv);
			}

			if (strTo != StrMaximumAmount)
			{
				strv = ExtCore_SqlTable.StringFromRelation(context, strSubQuery, "<=", strTo, false);
				strComplete = ExtCore_SqlTable.StringFromAnd(context, strComplete, strv);
			}

			return strComplete;
		}

		public string GetSql_Detail(string strWhere, TrlCore_SqlTable_Contribution sqlcontribution)
		{
			string strv;

			// The date range is added only when it yields a condition; the election and event
			// lists go through StringFromAnd directly.
			string strr = ctlDateRange.GetSql(sqlcontribution.ContributionDate);
			if (strr != "")
				strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, strr);

			strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, ctlElection.GetSql(sqlcontribution.ElectionId.SqlColName));
			strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, ctlEvent.GetSql(sqlcontribution.EventId.SqlColName));

			// must separate into service we are interested in
			// full key id in contribution to be unique
			// this is an improvement over key "Voter|Full Key Id"
			// recall Contribution always derives key from Voter

			string strAmountFrom = ctlAmountFrom.Text;

			// Parsed as in the individual unit: "minimum" or blank become .01, "0 (none)" becomes
			// 0, and text that is not a plain unsigned decimal, such as "1,000", becomes .01.
			if (strAmountFrom is "minimum" or "")
				strAmountFrom = StrMinimumAmount;
			else
			{
				if (strAmountFrom == "0 (none)")
					strAmountFrom = "0";
				else if (!decimal.TryParse(strAmountFrom, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out _))
					strAmountFrom = StrMinimumAmount;
			}

			string strAmountTo = ctlAmountTo.Text;

			if (strAmountTo is "maximum" or "")
				strAmountTo = StrMaximumAmount;
			else
			{
				if (strAmountTo == "0 (none)")
					strAmountTo = "0";
				else if (!decimal.TryParse(strAmountTo, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out _))
					strAmountTo = StrMaximumAmount;
			}

			// This total is NULL when no row matches. That is why the 0-to-X case below adds the
			// NOT EXISTS alternative, so members with no contributions still pass.
			strv = "(SELECT SUM(" + sqlcontribution.Amount.SqlColName + ") FROM " + sqlcontribution.SetSqlSelect_Table() + " WHERE " + strWhere + ")";

			// count subquery is very expensive in name search
			// speed it up by minimizing subquery instances
			// however it actually always will evaluate two subquery instances even
			// if criterion is simple, but at least it will be only two

			string strCountSubQuery = "(EXISTS (SELECT " + sqlcontribution.ContributionId.SqlColName + " FROM " + sqlcontribution.SetSqlSelect_Table() + " WHERE " + strWhere + "))";
			string strCountSubQueryNot = "(NOT EXISTS (SELECT " + sqlcontribution.ContributionId.SqlColName + " FROM " + sqlcontribution.SetSqlSelect_Table() + " WHERE " + strWhere + "))";

			// 0 to 0 needs no matching contribution, and 0 to maximum returns an empty string so
			// this branch adds no restriction. 0 to X accepts a passing total or no contributions,
			// minimum to maximum needs any contribution, and other ranges compare the total.
			if (strAmountFrom == "0")
			{
				if (strAmountTo == "0")
					strWhere = strCountSubQueryNot;
				else
				{
					// don't restrict voter to a class of voters having any contribution at all
					if (strAmountTo == StrMaximumAmount)
						return "";

					strWhere = GetSql_AmountWhere(strv, strAmountFrom, strAmountTo);
					strWhere = ExtCore_SqlTable.StringFromOr(context, strWhere, strCountSubQueryNot);
				}
			}
			else if (strAmountFrom == StrMinimumAmount && strAmountTo == StrMaximumAmount)
				strWhere = strCountSubQuery;
			else
				strWhere = GetSql_AmountWhere(strv, strAmountFrom, strAmountTo);

			return strWhere;
		}

		public void LoadAmounts(ExtDesk_ComboBox combobox)
		{
			combobox.Add("10", 10);
			combobox.Add("25", 25);
			combobox.Add("50", 50);
			combobox.Add("100", 100);
			combobox.Add("250", 250);
			combobox.Add("500", 500);
			combobox.Add("1000", 1000);
			combobox.Add("2000", 2000);
			combobox.Add("2500", 2500);
			combobox.Add("5000", 5000);
		}

		public ExtDesk_Compact_CheckedList OnGetCompactCheckedList_Election()
		{
			TrlDesk_Compact_CheckedList_Election ctl = new TrlDesk_Compact_CheckedList_Election(context, this);
			return ctl;
		}

		public ExtDesk_Compact_CheckedList OnGetCompactCheckedList_Event()
		{
			TrlDesk_Compact_CheckedList_Event ctl = new TrlDesk_Compact_CheckedList_Event(context, this);
			return ctl;
		}

		public void OnKeyPress_AmountFrom(object sender, KeyPressEventArgs keypresseventargs)
		{
			OnKeyPress_ContributionAmount(sender, keypresseventargs, "minimum");
		}

		public void OnKeyPress_AmountTo(object sender, KeyPressEventArgs keypresseventargs)
		{
			OnKeyPress_ContributionAmount(sender, keypresseventargs, "maximum");
		}

		public override void Prepare()
		{
			TrlCore_SqlDatabase sqldatabase = sqlvoter.sqldatabase;
			ExtDesk_Layout layout = Prepare_Prolog("Contribution", ExtDesk_Icon.cash_24);

			// contribution
			layout.OpenColumn(83);
			ctlDateRange = layout.CreateDateRangeSelector("Date Range", DateTimeKind.Local);
			layout.y += 2;

			ctlElection = layout.CreateCheckedListDropDown(context.global.GetElectionLabel(), 224, true, null);
			// The registrations follow each drop-down's creation, ahead of population as the
			// existing notes require.
			ctlElection.RegisterGetCompactCheckedList(OnGetCompactCheckedList_Election);			// this statement must precede populate
			ctlEvent = layout.CreateCheckedListDropDown("Event", 224, true, null);
			ctlEvent.RegisterGetCompactCheckedList(OnGetCompactCheckedList_Event);					// this statement must precede populate

			ctlAmountFrom = layout.CreateComboBox("Amount Range", 102, 10, false);
			ctlAmountFrom.AllowEdit();
			ctlAmountFrom.RegisterKeyPress(OnKeyPress_AmountFrom);

			layout.CreateLabel("to", 15);
			ctlAmountTo = layout.CreateComboBox(null, 102, 10, true);
			ctlAmountTo.AllowEdit();
			ctlAmountTo.RegisterKeyPress(OnKeyPress_AmountTo);
			// The "to" box shares the "Amount Range" label of the from box.
			ctlAmountTo.ctlLabel = ctlAmountFrom.ctlLabel;
			layout.CloseColumn();

			// column 2 options
			layout.OpenColumn();
			ctlConsiderAllMembers = layout.CreateCheckBox("Consider all members of household, not just other members", 350);
			layout.CloseColumn();

			// "minimum" and "0 (none)" both carry id 0, but GetSql_Detail reads the text, so they
			// still mean different things. The defaults "minimum" and "maximum" together produce
			// an EXISTS test for any matching contribution.
			ctlAmountFrom.Add("0 (none)", 0);
			ctlAmountFrom.Add("minimum", 0);
			LoadAmounts(ctlAmountFrom);
			ctlAmountFrom.Text = "minimum";

			ctlAmountTo.Add("0 (none)", 0);
			LoadAmounts(ctlAmountTo);
			ctlAmountTo.Add("maximum", 0);
			ctlAmountTo.Text = "maximum";

			Prepare_Epilog();
		}

		/// <summary>
		/// Nothing runs after preparation, as this unit has no committee panel.
		/// </summary>
		public override void Prepare_After()
		{
		}
	}
}
