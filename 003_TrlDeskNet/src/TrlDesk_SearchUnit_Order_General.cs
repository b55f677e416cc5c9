/*
 * Builds the general order part of a search form and turns its controls into a WHERE fragment over
 * the order table. GetSql joins several clauses with AND: the date range, the event and
 * payment-type lists, an amount range, the order-status panel and an unpaid-only box. It then
 * passes the result through GetSql_Common. The amount boxes accept preset values, free text, or
 * the words "minimum", "maximum" and "0 (none)", which GetSql maps to bounds. The controls are
 * public, so another unit such as the order-line search unit can set the order-status ticks.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_SearchUnit_Order_General: TrlDesk_SearchUnit
    {
        public ExtDesk_CheckBox ctlUnpaidOnly;
        public ExtDesk_CheckedListDropDown ctlEvent, ctlPaymentType;
        public ExtDesk_CheckedListPanel ctlCommittee, ctlOrderStatus;
        public ExtDesk_ComboBox ctlAmountFrom, ctlAmountTo
            , ctlMarketingNotion;
        public ExtDesk_DateRangeSelector ctlDateRange;
        TrlCore_SqlTable_Order sqlorder;
        TrlCore_SqlTable_Voter sqlvoter;
        TrlCore_SqlTable_Legacy_VoterNotion sqlvotermarketingnotion;
        static string MaximumAmount = "9999999999"
            , MinimumAmount = ".01";  //intent is a string that sorts by first digit and is valid under SQL
        public TrlDesk_SearchUnit_Order_General(TrlCore_Context context, TrlCore_SqlTable_Order sqlorder) :
            base(context)
        {
            this.sqlorder = sqlorder;
            sqlvoter = sqlorder.sqlvoter;
            DeferPrepare = false;
            SearchPanelTypeId = 17608;
            SetWidth(510);
        }
        public override void Clear()
        {
            base.Clear();
        }
        public override ExtDesk_SearchUnit CreateNewInstance()
        {
            ExtDesk_SearchUnit searchunit = new TrlDesk_SearchUnit_Order_General(context, sqlorder);
            return searchunit;
        }
        public override string GetSql()
        {
            string sql = "";
            string sqlwhere;
            sqlvotermarketingnotion = new TrlCore_SqlTable_Legacy_VoterNotion(context, true);
            if ((sqlwhere = ctlDateRange.GetSql(sqlorder.OrderDate)) != "")
                sql = ExtCore_SqlTable.StringFromAnd(context, sql, sqlwhere);
            if ((sqlwhere = ctlEvent.GetSql(sqlorder.EventId.SqlColName)) != "")
                sql = ExtCore_SqlTable.StringFromAnd(context, sql, sqlwhere);
            if ((sqlwhere = ctlPaymentType.GetSql(sqlorder.PaymentTypeId.SqlColName)) != "")
                sql = ExtCore_SqlTable.StringFromAnd(context, sql, sqlwhere);
            // When both boxes still show their default words, no amount clause is added at all.
            if (ctlAmountFrom.Text == "minimum" && ctlAmountTo.Text == "maximum")
            {
            }
            else
            {
                string amountfrom, amountto;
                // Blank or "minimum" becomes the ".01" floor, and "0 (none)" becomes 0. Other text
                // is parsed with the invariant culture, so "1,000" yields "1000"; unparsable text
                // falls back to the floor.
                switch (amountfrom = ctlAmountFrom.Text)
                {
                    case "minimum":
                    case "":
                        amountfrom = MinimumAmount;
                        break;
                    case "0 (none)":
                        amountfrom = "0";
                        break;
                    default:
                        decimal amount;
                        amountfrom = decimal.TryParse(amountfrom, NumberStyles.Number, CultureInfo.InvariantCulture, out amount)
                            ? amount.ToString(CultureInfo.InvariantCulture) : MinimumAmount;
                        break;
                }
                // Mirrors the lower bound: blank or "maximum" becomes the ten-digit ceiling, and
                // unparsable text falls back to it.
                switch (amountto = ctlAmountTo.Text)
                {
                    case "maximum":
                    case "":
                        amountto = MaximumAmount;
                        break;
                    case "0 (none)":
                        amountto = "0";
                        break;
                    default:
                        decimal amount;
                        amountto = decimal.TryParse(amountto, NumberStyles.Number, CultureInfo.InvariantCulture, out amount)
                            ? amount.ToString(CultureInfo.InvariantCulture) : MaximumAmount;
                        break;
                }
                // BETWEEN is inclusive; for example "25" to "maximum" gives "(col BETWEEN 25 AND
                // 9999999999)". Bounds are written as invariant numbers, so a comma decimal
                // separator from the user's culture never reaches the SQL text.
                sqlwhere = "(" + sqlorder.Amount.SqlColName + " BETWEEN " + amountfrom + " AND " + amountto + ")";
                sql = ExtCore_SqlTable.StringFromAnd(context, sql, sqlwhere);
            }
            sql = ExtCore_SqlTable.StringFromAnd(context, sql, ctlOrderStatus.GetSql(sqlorder.OrderStatusId.SqlColName));
            // Keeps only orders whose AmountOpen is not zero.
            if (ctlUnpaidOnly.Checked)
                sql = ExtCore_SqlTable.StringFromRelationAnd(context, sql, sqlorder.AmountOpen, "<>", 0);
            sql = GetSql_Common(sql);
            // Flags the order table as used in the WHERE clause only when some condition came out.
            if ((sql != ""))
                sqlorder.UsedInSQLWhere = true;
            return sql;
        }
        /// <summary>
        /// Appends eight preset amounts after any entries the combo already holds; each entry's
        /// numeric id equals its text.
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
        public void OnClickDonationsOnly(System.Object sender, System.EventArgs eventargs)
        {
        }
        public void OnClickEither(System.Object sender, System.EventArgs eventargs)
        {

        }
        public void OnClickMarketingOnly(System.Object sender, System.EventArgs eventargs)
        {
        }
        /// <summary>
        /// Returns a new event list bound to this unit on each call.
        /// </summary>
        public ExtDesk_Compact_CheckedList OnGetCompactCheckedList_Event()
        {
            TrlDesk_Compact_CheckedList_Event compactchecklist = new TrlDesk_Compact_CheckedList_Event(context, this);
            return compactchecklist;
        }
        /// <summary>
        /// Passes "minimum", the word GetSql treats as an open lower end.
        /// </summary>
        public void OnKeyPress_AmountFrom(object sender, KeyPressEventArgs keypresseventargs)
        {
            OnKeyPress_ContributionAmount(sender, keypresseventargs, "minimum");
        }
        /// <summary>
        /// Passes "maximum", the word GetSql treats as an open upper end.
        /// </summary>
        public void OnKeyPress_AmountTo(object sender, KeyPressEventArgs keypresseventargs)
        {
            OnKeyPress_ContributionAmount(sender, keypresseventargs, "maximum");
        }
        public override void Prepare_After() {
            if (ctlCommittee != null)  //this prevents a null exception in property window at desktop.
                ctlCommittee.PrepareAfter();
            // Unlike ctlCommittee, ctlOrderStatus is used without a null check, so it must exist
            // by this point.
            ctlOrderStatus.PrepareAfter();
        }
    }


}
