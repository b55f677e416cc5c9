/*
 * Builds the General deposit search panel: an optional committee list, a deposit date range, an
 * editable amount range, a credit-card-only check box and a deposit id box. GetSql turns each
 * active control into a condition, joins them with AND, applies the shared base filter, and marks
 * the deposit table as used. The committee list exists only when context.global.ShowCommittee was
 * true at Prepare time. Without it, GetSql falls back to the logged-on user's committee, if one is
 * set. The amount texts are normalized and reparsed as decimals before they are placed into a
 * BETWEEN clause.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Data.SqlTypes;
using System.Globalization;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_SearchUnit_Deposit_General : TrlDesk_SearchUnit
	{
	    public ExtDesk_CheckBox ctlHasCreditCardItem;
		public ExtDesk_CheckedListPanel ctlCommittee;
		public ExtDesk_ComboBox ctlAmountFrom;
		public ExtDesk_ComboBox ctlAmountTo;
		public ExtDesk_ComboBox ctlElection;
		public ExtDesk_DateRangeSelector ctlDateRange;
		public ExtDesk_TextBox ctlDepositID;

		TrlCore_SqlTable_Deposit sqldeposit;

		public TrlDesk_SearchUnit_Deposit_General(TrlCore_Context context, TrlCore_SqlTable_Deposit sqldeposit) : base(context)
		{
			this.sqldeposit = sqldeposit;
			SearchPanelTypeId = 17571;
			SetWidth(610);
		}

		public override void Clear()
		{
			base.Clear();
		}

		public override ExtDesk_SearchUnit CreateNewInstance()
		{
			ExtDesk_SearchUnit search = new TrlDesk_SearchUnit_Deposit_General(context, sqldeposit);
			return search;
		}

		public override string GetSql()
		{
			string where = "";
			string sqlvalue;

			//committees
			if (ctlCommittee != null)
				where = ExtCore_SqlTable.StringFromAnd(context, where, ctlCommittee.GetSql("CL011319"));
			else if (!context.global.sqluserLogon.CommitteeId.NullValue)
				where = ExtCore_SqlTable.StringFromRelationAnd(context, where, sqldeposit.CommitteeId, "=", context.global.sqluserLogon.CommitteeId.Data);

			// date
			sqlvalue = ctlDateRange.GetSql(sqldeposit.DepositDate);
			if (sqlvalue != "") where = ExtCore_SqlTable.StringFromAnd(context, where, sqlvalue);

			// amount
			if (ctlAmountFrom.Text == "minimum" && ctlAmountTo.Text == "maximum")
			{
				// no bother
			}
			else
			{
				string AmountFrom;
				string AmountTo;
				decimal amount;

				// "minimum" or empty becomes ".01" and "0 (none)" becomes "0". The text is then
				// parsed with the invariant culture, and an unparsable value falls back to the
				// minimum. For example, "minimum" yields 0.01 and "abc" also yields 0.01.
				AmountFrom = ctlAmountFrom.Text;
				switch (AmountFrom)
				{
					case "minimum":
					case "":
						AmountFrom = MinimumAmount;
						break;
					case "0 (none)":
						AmountFrom = "0";
						break;
				}
				AmountFrom = decimal.TryParse(AmountFrom, NumberStyles.Number, CultureInfo.InvariantCulture, out amount) ? amount.ToString(CultureInfo.InvariantCulture) : MinimumAmount;

				// Mirrors the lower bound. "maximum" or empty, as well as unparsable text, becomes
				// 9999999999. For example, From "25" and To "maximum" give (CL011305 BETWEEN 25
				// AND 9999999999).
				AmountTo = ctlAmountTo.Text;
				switch (AmountTo)
				{
					case "maximum":
					case "":
						AmountTo = MaximumAmount;
						break;
					case "0 (none)":
						AmountTo = "0";
						break;
				}
				AmountTo = decimal.TryParse(AmountTo, NumberStyles.Number, CultureInfo.InvariantCulture, out amount) ? amount.ToString(CultureInfo.InvariantCulture) : MaximumAmount;

				// The bounds come only from decimal.ToString with the invariant culture or from
				// the two constants, so both are plain numeric literals.
				sqlvalue = (string)"(CL011305 BETWEEN " + AmountFrom + " AND " + AmountTo + ")";
				where = ExtCore_SqlTable.StringFromAnd(context, where, sqlvalue);
			}

            //check for only deposits that contain credit cards
            if (ctlHasCreditCardItem.Checked)
            {
                // A correlated subquery: a deposit is kept when at least one TB010611 row has
                // CL011200 equal to the deposit's CL011300 and CL010582 equal to 3.
                sqlvalue = "(SELECT count (*) FROM TB010611 WHERE ((CL011200=CL011300) AND (CL010582=3))) > 0";
                where = ExtCore_SqlTable.StringFromAnd(context, where, sqlvalue);
            }

			// The trimmed id text is converted with Convert.ToInt32 and compared for equality with
			// DepositId.
			if (ctlDepositID.Text != null && ctlDepositID.Text.Trim() != "")
			{
				where = ExtCore_SqlTable.StringFromRelationAnd(context, where, sqldeposit.DepositId, "=", Convert.ToInt32(ctlDepositID.Text.Trim()));
			}

			where = base.GetSql_Common(where);
			if (where != "") sqldeposit.UsedInSQLWhere = true;
			return where;
		}

		private static string MaximumAmount = "9999999999";
		private static string MinimumAmount = ".01";

		/// <summary>
		/// Both amount lists take these same eight values. GetSql reads the combo's Text, not these
		/// ids.
		/// </summary>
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
		}

		public override void Prepare()
		{
			ExtDesk_Layout layout = Prepare_Prolog("General", ExtDesk_Icon.bank_incoming24);
			// The committee list is created only here. Prepare_After and GetSql both check it for
			// null.
			if ((context.global.ShowCommittee))
			{
				layout.OpenColumn();
				ctlCommittee = layout.CreateCheckedListPanel_Or("Committees", 220, 130, true);
				TrlDesk_SqlTableExtension_Committee.PrepareCheckedListPanelForCommitteeSelect(context, ctlCommittee, true);
				ctlCommittee.UnCheckAll();
				// Starts with only the logged-on committee checked.
				ctlCommittee.CheckId(context.global.sqlcommitteeLogon.CommitteeId.Data);
				ctlCommittee.ShowAll();
				layout.CloseColumn();
			}

			layout.OpenColumn(83);

			ctlDateRange = layout.CreateDateRangeSelector("Date Range", DateTimeKind.Local);

			layout.y += 2;

			ctlAmountFrom = layout.CreateComboBox("Amount Range", 102, 10);
			// AllowEdit lets the user type an amount that is not in the list. GetSql handles such
			// text through its parse-and-fallback path.
			ctlAmountFrom.AllowEdit();

			layout.CreateLabel("to", 15);

			ctlAmountTo = layout.CreateComboBox(null, 102, 10, true);
			ctlAmountTo.AllowEdit();

			layout.NewLine();
			ctlHasCreditCardItem = layout.CreateCheckBox("Contains credit card contributions", 200);

			ctlDepositID = layout.CreateTextBox("Deposit ID");
			ctlDepositID.RegisterKeyPress(ctlDepositID.OnKeyPress_NumericOnly);

			layout.CloseColumn();

			//load amount choices
			ctlAmountFrom.Add("0 (none)", 0);
			ctlAmountFrom.Add("minimum", 0);
			LoadAmounts(ctlAmountFrom);
			// Setting the default texts makes GetSql skip the amount clause until the user changes
			// one of them.
			ctlAmountFrom.Text = "minimum";
			ctlAmountTo.Add("0 (none)", 0);
			LoadAmounts(ctlAmountTo);
			ctlAmountTo.Add("maximum", 0);
            ctlAmountTo.Text = "maximum";

			Prepare_Epilog();
		}
		public override void Prepare_After()
		{
			if (ctlCommittee != null) ctlCommittee.PrepareAfter();
		}
}
}
