/*
 * Builds the SQL condition that keeps a voter when their contributions match the panel's filters,
 * and handles the panel controls that feed it. GetSql gathers the contribution filters into one
 * condition tied to the outer voter's contact id: committee, dates, election, payment method,
 * event, fund, use type and thank-you flags. It then wraps that condition in a SUM, EXISTS or NOT
 * EXISTS subquery chosen by the amount range. GetSql_AmountWhere turns the sum subquery into bound
 * comparisons. The Load methods fill combo boxes whose text and ids GetSql later reads, and the
 * click and value handlers keep the count range controls consistent.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Windows;
using System.Linq;
using System.Data.SqlClient;

using ExtCore;

using ExtDeskNet;

using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_SearchUnit_Voter_Contribute : TrlDesk_SearchUnit
	{
		/// <summary>
		/// Sentinels for an open bound. GetSql maps "maximum", "minimum", blank or unparseable text
		/// to them, and GetSql_AmountWhere compares against them as strings to drop a bound, so the
		/// exact text matters.
		/// </summary>
		private static string StrMaximumAmount = "9999999999";
		private static string StrMinimumAmount = ".01";

		public ExtDesk_CheckBox ctlAwaitingThankYouLetter { get; set; }
		public ExtDesk_CheckBox ctlAwaitingThankYouCall { get; set; }
		public ExtDesk_CheckBox ctlSingleContribution { get; set; }

		public ExtDesk_CheckedListDropDown ctlElection { get; set; }
		public ExtDesk_CheckedListDropDown ctlEvent { get; set; }
		public ExtDesk_CheckedListDropDown ctlPaymentMethod { get; set; }
        public ExtDesk_CheckedListDropDown ctlFund { get; set; }
        public ExtDesk_CheckedListPanel ctlCommittee { get; set; }

        public ExtDesk_ComboBox ctlAmountFrom { get; set; }
		public ExtDesk_ComboBox ctlAmountTo { get; set; }
		public ExtDesk_ComboBox ctlCountFrom { get; set; }
		public ExtDesk_ComboBox ctlCountTo { get; set; }
		public ExtDesk_ComboBox ctlUseType { get; set; }

		private ExtDesk_RadioButton ctlRange { get; set; }
		private ExtDesk_NumericUpDown ctlIn { get; set; }
		private ExtDesk_NumericUpDown ctlTo { get; set; }
		private ExtDesk_Label LabelTo { get; set; }
		public ExtDesk_DateRangeSelector ctlDateRange { get; set; }

		/// <summary>
		/// Voter table of the outer query. Its contact id column correlates every subquery, and
		/// GetSql marks it as used in the WHERE when a condition is produced.
		/// </summary>
		private TrlCore_SqlTable_Voter sqlvoter
		{
			get; set;
		}

		public TrlDesk_SearchUnit_Voter_Contribute(TrlCore_Context context, TrlCore_SqlTable_Voter sqlvoter) : base(context)
		{
			this.sqlvoter = sqlvoter;

			SearchPanelTypeId = 17639;
			ExplicitIncludeRequired = true;
			SetWidth(868);
		}

		public override void Clear()
		{
			base.Clear();
		}

		public override ExtDesk_SearchUnit CreateNewInstance()
		{
			// The copy shares this unit's context and voter table, so its subqueries correlate to
			// the same outer voter columns.
			ExtDesk_SearchUnit searchunit = new TrlDesk_SearchUnit_Voter_Contribute(context, sqlvoter);
			return searchunit;
		}

		public override string GetSql()
		{
			string strComplete = "";
			string strVary;
			string strAndRightAppend;
			string strSubQuery;

			// for specific voter, only consider contributions from him
			strComplete = ExtCore_SqlTable.StringFromRelation(context, "CL010595", "=",
				sqlvoter.ContactId.SqlColName, false);

			// An explicit committee panel takes precedence. Without one, the logged-on user's
			// committee restricts the contributions when it is set, and with neither no committee
			// filter is added.
			if (ctlCommittee != null)
				strComplete = ExtCore_SqlTable.StringFromAnd(context, strComplete, ctlCommittee.GetSql("CL010796"));
			else
			{
				if (!context.global.sqluserLogon.CommitteeId.NullValue)
					strComplete = ExtCore_SqlTable.StringFromRelationAnd(context, strComplete, "CL010796", "=", context.global.sqluserLogon.CommitteeId.Data);				
			}

			// where:  apply given date range
			string strRange = ctlDateRange.GetSql("CL010568");
			if (strRange != "")
				strComplete = ExtCore_SqlTable.StringFromAnd(context, strComplete, strRange);

			strComplete = ExtCore_SqlTable.StringFromAnd(context, strComplete, ctlElection.GetSql("CL010572"));
			strComplete = ExtCore_SqlTable.StringFromAnd(context, strComplete, ctlPaymentMethod.GetSql("CL010582"));
			if (ctlEvent != null)
				strComplete = ExtCore_SqlTable.StringFromAnd(context, strComplete, ctlEvent.GetSql("CL042407"));

			// where:  apply given fund type
			if (context.global.ApplMode == 43958)
			{
				strVary = ctlFund.GetSql("CL046744");

                if (strVary != "")
                {
                    // The fund condition is tested inside an EXISTS that joins three tables
                    // through the two column equalities for the same contact, and only when the
                    // fund list yields a condition. Appending " AND " directly works because
                    // strComplete always holds at least the contact relation here.
                    strAndRightAppend = ExtCore_SqlTable.StringFromRelation(context, 
                        "CL010595", "=", 
                        sqlvoter.ContactId);

                    strComplete = strComplete + " AND "
                        + "EXISTS (SELECT * from "
                        + "TB046743, TB010611, TB046742 "
                        + "WHERE " + strAndRightAppend
                        + " AND (CL010562=CL046747)"
                        + " AND (CL046748=CL046744)"
                        + " AND " + strVary
                        + ")";

                        TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, 
                            "strWhere =   " + strComplete, ExtCore_Debug.GetSourceLoc());
                }
			}

			// where: apply a given use type
			if (ctlUseType is not null)
			{
				// -1 is the "<ignore>" entry added by LoadUseType, so only a real type or "(none)"
				// (0) filters.
				if (ctlUseType.GetId() > -1)
				{
					int UseTypeId = ctlUseType.GetId();
					strAndRightAppend = ExtCore_SqlTable.StringFromRelation(context, "CL011197", "=", UseTypeId.ToString(), false);
					strComplete = ExtCore_SqlTable.StringFromAnd(context, strComplete, strAndRightAppend);
				}
			}

			// where: apply awaiting thank you call/letter checkboxes
			if (ctlAwaitingThankYouLetter is not null)
			{
				// A checked box keeps only contributions whose flag column is 0. An unchecked box
				// adds nothing; it does not require the flag to be set.
				if (ctlAwaitingThankYouLetter.Checked)
				{
					strAndRightAppend = ExtCore_SqlTable.StringFromRelation(context, "CL011184", "=", 0.ToString(), false);
					strComplete = ExtCore_SqlTable.StringFromAnd(context, strComplete, strAndRightAppend);
				}
			}

			if (ctlAwaitingThankYouCall is not null)
			{
				if (ctlAwaitingThankYouCall.Checked)
				{
					strAndRightAppend = ExtCore_SqlTable.StringFromRelation(context, "CL046337", "=", 0.ToString(), false);
					strComplete = ExtCore_SqlTable.StringFromAnd(context, strComplete, strAndRightAppend);
				}
			}

			// where: apply givem amount boundaries
			string strAmountFrom = ctlAmountFrom.Text;

			// Amount text is normalised to a number string. "minimum" or blank become the .01
			// sentinel, "0 (none)" becomes 0, and text that is not a plain unsigned decimal falls
			// back to the sentinel. For example, "1,000" or "-5" fail AllowDecimalPoint parsing
			// and act as "minimum".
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

			// Same rules for the upper bound, with the maximum sentinel as fallback: "2500" stays
			// "2500" and "abc" becomes 9999999999.
			if (strAmountTo is "maximum" or "")
				strAmountTo = StrMaximumAmount;
			else
			{
				if (strAmountTo == "0 (none)")
					strAmountTo = "0";
				else if (!decimal.TryParse(strAmountTo, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out _))
					strAmountTo = StrMaximumAmount;
			}

			// Without a single-contribution box, totals are compared. When it is checked, the
			// subquery instead asks whether any one matching contribution lies between the two
			// bounds, so the bounds are built in here rather than applied by GetSql_AmountWhere.
			if (ctlSingleContribution is null)
				strSubQuery = "(SELECT SUM(CL010666) FROM TB010611 WHERE " + strComplete + ")";
			else
			{
				if (ctlSingleContribution.Checked)
					strSubQuery = "(EXISTS (SELECT CL010595 FROM TB010611 WHERE CL010666 BETWEEN " + strAmountFrom
						+ " AND " + strAmountTo + " AND" + strComplete + "))";
				else
					strSubQuery = "(SELECT SUM(CL010666) FROM TB010611 WHERE " + strComplete + ")";
			}

			// Count subquery is very expensive in name search.  Speed it up by minimizing subquery instances.
			// However, it actually always will evaluate two subquery instances even if criterion is simple.
			// But at least it will be only two.
			string strCountSubQuery = "(EXISTS (SELECT CL010562 FROM TB010611 WHERE " + strComplete + "))";
			string strCountSubQueryNot = "(NOT EXISTS (SELECT CL010562 FROM TB010611 WHERE " + strComplete + "))";

			// Decision on the normalised bounds. 0 to 0 keeps voters with no matching
			// contribution, and 0 to maximum returns an empty string so the panel adds no
			// restriction. 0 to X keeps voters who pass the amount test or have no matching
			// contribution, since no rows give a NULL sum that fails any comparison. Minimum to
			// maximum needs any matching contribution, and anything else uses the comparisons
			// alone: 100 to maximum becomes SUM >= 100.
			if (strAmountFrom == "0")
			{
				if (strAmountTo == "0")
					strComplete = strCountSubQueryNot;
				else
				{
					// don't restrict voter to a class of voters having any contribution at all
					if (strAmountTo == StrMaximumAmount)
						return "";

					strComplete = GetSql_AmountWhere(strSubQuery, strAmountFrom, strAmountTo);
					strComplete = ExtCore_SqlTable.StringFromOr(context, strComplete, strCountSubQueryNot);
				}
			}
			else if (strAmountFrom == StrMinimumAmount && strAmountTo == StrMaximumAmount)
				strComplete = strCountSubQuery;
			else
				strComplete = GetSql_AmountWhere(strSubQuery, strAmountFrom, strAmountTo);

			// Only a non-empty result marks the voter table as used; the early return above skips
			// both steps.
			strComplete = base.GetSql_Common(strComplete);

			if (strComplete != "")
				sqlvoter.UsedInSQLWhere = true;

			return strComplete;
		}

		/// <summary>
		/// For totals, a bound left at its sentinel is omitted. From .01 to 500 gives only SUM
		/// &lt;= 500, and both sentinels give an empty string. With single contribution checked,
		/// the EXISTS subquery already holds the range and is passed through unchanged.
		/// </summary>
		public string GetSql_AmountWhere(string strSubQuery, string strFrom, string strTo)
		{
			string strVary;
			string strComplete = "";

			if (!ctlSingleContribution.Checked)
			{
				if (strFrom != StrMinimumAmount)
				{
					strVary = ExtCore_SqlTable.StringFromRelation(context, strSubQuery, ">=", strFrom, false);
					strComplete = ExtCore_SqlTable.StringFromAnd(context, strComplete, strVary);
				}

				if (strTo != StrMaximumAmount)
				{
					strVary = ExtCore_SqlTable.StringFromRelation(context, strSubQuery, "<=", strTo, false);
					strComplete = ExtCore_SqlTable.StringFromAnd(context, strComplete, strVary);
				}
			}
			else
				strComplete = ExtCore_SqlTable.StringFromAnd(context, strComplete, strSubQuery);

			return strComplete;
		}

		public void LoadAmounts(ExtDesk_ComboBox combobox)
		{
			// GetSql parses the combo text, not these ids, so the display text must stay a plain
			// number.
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

		public void LoadCounts(ExtDesk_ComboBox combobox)
		{
			combobox.Add("1", 1);

			combobox.Add("2", 2);
			combobox.Add("3", 3);
			combobox.Add("4", 4);
			combobox.Add("5", 5);
			combobox.Add("6", 6);
			combobox.Add("7", 7);
			combobox.Add("8", 8);
			combobox.Add("9", 9);
			combobox.Add("10", 10);
			combobox.Add("11", 11);
			combobox.Add("12", 12);

			combobox.Add("24", 24);
			combobox.Add("36", 36);
			combobox.Add("48", 48);
		}

		public void LoadUseType()
		{
			TrlCore_SqlTable_AccountTypeFEC sqland = null;

			sqland = context.global.sqlaccounttypefec;

			// GetSql treats the -1 "<ignore>" entry as no filter, while 0 "(none)" filters on use
			// type id 0. Each row of the global account type table follows, with GetData(i)
			// loading row i before its columns are read.
			ctlUseType.Add("<ignore>", -1);
			ctlUseType.Add("(none)", 0);

			for (int i = 0; i < sqland.dtable.Rows.Count; i++)
			{
				sqland.GetData(i);
				ctlUseType.Add(sqland.AccountFECType.Text, sqland.AccountFECTypeId.Data);
			}
		}

		public void OnClickAll(object sender, EventArgs eventargs)
		{
		}

		/// <summary>
		/// Single-value mode: the upper bound is zeroed and disabled along with its label, leaving
		/// only ctlIn editable.
		/// </summary>
		public void OnClickAtLeast(object sender, EventArgs eventargs)
		{
			ctlIn.Enabled = true;
			ctlTo.Value = 0;
			ctlTo.Enabled = false;
			LabelTo.Enabled = false;
		}

		public void OnClickPrecisely(object sender, EventArgs eventargs)
		{
			ctlIn.Enabled = true;
			ctlTo.Value = 0;
			ctlTo.Enabled = false;
			LabelTo.Enabled = false;
		}

		/// <summary>
		/// Range mode re-enables the upper bound and raises it to the lower value if needed, so In
		/// 5, To 0 becomes To 5.
		/// </summary>
		public void OnClickRange(object sender, EventArgs eventargs)
		{
			ctlIn.Enabled = true;

			if (ctlTo.Value < ctlIn.Value)
				ctlTo.Value = ctlIn.Value;

			ctlTo.Enabled = true;
			LabelTo.Enabled = true;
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

		public ExtDesk_Compact_CheckedList OnGetCompactCheckedList_Fund()
		{
			TrlDesk_Compact_CheckedList_Fund ctl = new TrlDesk_Compact_CheckedList_Fund(context, this);
			return ctl;
		}

		/// <summary>
		/// Both amount boxes share one key handler, which is told the sentinel word its box uses.
		/// </summary>
		public void OnKeyPress_AmountFrom(object sender, KeyPressEventArgs keypresseventargs)
		{
			OnKeyPress_ContributionAmount(sender, keypresseventargs, "minimum");
		}

		public void OnKeyPress_AmountTo(object sender, KeyPressEventArgs keypresseventargs)
		{
			OnKeyPress_ContributionAmount(sender, keypresseventargs, "maximum");
		}

		public void OnKeyPress_CountFrom(object sender, KeyPressEventArgs keypresseventargs)
		{
			OnKeyPress_ContributionCount(sender, keypresseventargs, " ");
		}

		public void OnKeyPress_CountTo(object sender, KeyPressEventArgs keypresseventargs)
		{
			OnKeyPress_ContributionCount(sender, keypresseventargs, "");
		}

		/// <summary>
		/// An emptied upper box is reset to "0". In range mode, a larger lower value pushes the
		/// upper one up so In never exceeds To.
		/// </summary>
		public void OnValueChanged_In(object sender, EventArgs eventargs)
		{
			if (ctlTo.Text == "")
				ctlTo.Text = "0";

			if (ctlRange.Checked)
			{
				if (ctlTo.Value < ctlIn.Value)
					ctlTo.Value = ctlIn.Value;
			}
		}

		/// <summary>
		/// In range mode, a smaller upper value pulls the lower one down: setting To to 3 with In
		/// at 5 makes In 3.
		/// </summary>
		public void OnValueChanged_To(object sender, EventArgs eventargs)
		{
			if (ctlTo.Text == "")
				ctlTo.Text = "0";

			if (ctlRange.Checked)
			{
				if (ctlIn.Value > ctlTo.Value)
					ctlIn.Value = ctlTo.Value;
			}
		}

        /// <summary>
        /// The committee panel's after-preparation step runs only when the panel exists; otherwise
        /// GetSql falls back to the user's committee.
        /// </summary>
        public override void Prepare_After()
        {
            if (ctlCommittee != null)
                ctlCommittee.PrepareAfter();            
        }

        public void SetOfLabel()
		{
		}
	}
}
