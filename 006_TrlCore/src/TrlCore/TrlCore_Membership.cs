using ExtCore;
using System.Data;

/// <summary>
///  Business logic layer for membership.
/// </summary>
namespace TrlCore
{
	public class TrlCore_Membership
	{
		public TrlCore_Context context;
		/// <summary>
		/// Shared between methods: loaded by CreateMembershipOrder_IsMembershipRenewal and
		/// ReconcileDates, read by CreateMembershipOrder_InsertRecords. So InsertRecords is only
		/// valid right after IsMembershipRenewal returned true, and a ReconcileDates call in
		/// between replaces the row it copies from.
		/// </summary>
		private TrlCore_SqlTable_OrderLine sqlorderlineExisting;

		public TrlCore_Membership(TrlCore_Context context)
		{
			this.context = context;
		}

        /// <summary>
        ///  Check whether a contribution is for a membership renewal.
        ///  If contribution has been cancelled or reversed (contribution exists with same or later date and negative amount), then not a membership renewal.
        ///  If there is an order for membership with (1) voter, (2) order status = completed, (3) payment method = credit card, (4) recurrence type not one-time, 
        ///                                             (5) amount matches contribution amount, and
        ///     (5a) contribution received before or no more than grace period days after membership end date,
        ///  return true if membership renewal, else false.
        ///  </summary>
        public bool CreateMembershipOrder_IsMembershipRenewal(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Contribution sqlcontribution)
		{
			//	check whether the contribution has been cancelled; e.g. check whether 
			//	a version of the contribution exists except the amount is negative;
			//	return false if cancelled:

			var sqlcontribution2 = new TrlCore_SqlTable_Contribution(context);
            // A later or same-day contribution of exactly the negated amount counts as a
            // cancellation. A zero amount matches itself, so a zero contribution is never a
            // renewal.
            sqlcontribution2.SelectColumn(sqlcontribution2.ContributionId);
            sqlcontribution2.AltWhere(sqlcontribution2.ContactId, "=", sqlcontribution.ContactId.Data);
			sqlcontribution2.AltWhereAnd(sqlcontribution2.ContributionDate, ">=", sqlcontribution.ContributionDate.Data);
			sqlcontribution2.AltWhereAnd(sqlcontribution2.Amount, "=", -sqlcontribution.Amount.Data);
			sqlcontribution2.SqlLoad(sqlconn);
			if (sqlcontribution2.dtable.Rows.Count > 0)
				return false;

            //  get orders for membership relating to contact:

            sqlorderlineExisting = new TrlCore_SqlTable_OrderLine(context);
            sqlorderlineExisting.Join_Order();
            sqlorderlineExisting.Join_Product();
            sqlorderlineExisting.sqlproduct.JoinOuter_DurationUnit();
            sqlorderlineExisting.sqlorder.JoinOuter_Contribution();
            sqlorderlineExisting.SelectColumn(sqlorderlineExisting.OrderLineId);
            sqlorderlineExisting.SelectColumn(sqlorderlineExisting.MembershipStartDate);
            sqlorderlineExisting.SelectColumn(sqlorderlineExisting.MembershipEndDate);
            sqlorderlineExisting.SelectColumn(sqlorderlineExisting.MembershipPeriodReconciled);
            sqlorderlineExisting.SelectColumn(sqlorderlineExisting.QuantityOrdered);
            sqlorderlineExisting.SelectColumn(sqlorderlineExisting.QuantityShipped);
            sqlorderlineExisting.SelectColumn(sqlorderlineExisting.ProductId);
            sqlorderlineExisting.SelectColumn(sqlorderlineExisting.sqlorder.PaymentTypeId);
            sqlorderlineExisting.SelectColumn(sqlorderlineExisting.sqlorder.Amount);
            sqlorderlineExisting.SelectColumn(sqlorderlineExisting.sqlorder.Discount);
            sqlorderlineExisting.SelectColumn(sqlorderlineExisting.sqlorder.AmountBeforeDiscount);
            sqlorderlineExisting.SelectColumn(sqlorderlineExisting.sqlorder.AmountBuyerOptedGatewayFee);
            sqlorderlineExisting.SelectColumn(sqlorderlineExisting.sqlorder.AmountPaid);
            sqlorderlineExisting.SelectColumn(sqlorderlineExisting.sqlorder.AddressBillingId);
            sqlorderlineExisting.SelectColumn(sqlorderlineExisting.sqlorder.AddressShippingId);
            sqlorderlineExisting.SelectColumn(sqlorderlineExisting.sqlorder.EventId);
            sqlorderlineExisting.SelectColumn(sqlorderlineExisting.sqlorder.EventPromoId);
            sqlorderlineExisting.SelectColumn(sqlorderlineExisting.sqlorder.OrderStatusId);
            sqlorderlineExisting.SelectColumn(sqlorderlineExisting.sqlorder.VoterBuyerId);
            sqlorderlineExisting.SelectColumn(sqlorderlineExisting.sqlproduct.DurationUnitId);
			sqlorderlineExisting.SelectColumn(sqlorderlineExisting.sqlproduct.DurationQuantity);
			sqlorderlineExisting.SelectColumn(sqlorderlineExisting.sqlproduct.MembershipBackDateGracePeriod);
            sqlorderlineExisting.SelectColumn(sqlorderlineExisting.sqlorder.sqlcontribution.Amount);
            sqlorderlineExisting.SelectColumn(sqlorderlineExisting.sqlorder.sqlcontribution.PaymentMethodId);
            sqlorderlineExisting.SelectColumn(sqlorderlineExisting.sqlorder.sqlcontribution.RecurrenceTypeId);
            sqlorderlineExisting.AltWhere(sqlorderlineExisting.sqlorder.VoterId, "=", sqlcontribution.ContactId.Data);
            sqlorderlineExisting.WhereAnd(sqlorderlineExisting.sqlproduct.ProductTypeId, "=", 52512);
            // Ordering by end date, then line id, means the loop below ends on the qualifying line
            // with the latest end date. Ties go to the higher line id.
            sqlorderlineExisting.SetOrder(sqlorderlineExisting.MembershipEndDate, sqlorderlineExisting.OrderLineId);
            sqlorderlineExisting.SqlLoad(sqlconn);

			//	if no records, then not a renewal:

			if (sqlorderlineExisting.dtable.Rows.Count == 0)
				return false;

			//	find an existing record that is potentially on the main sequence:

            DataRow drowMatched = null;
            for (int idx = 0; idx < sqlorderlineExisting.dtable.Rows.Count; ++idx)
            {
                sqlorderlineExisting.GetData(idx);
                // The status tested here is the one the renewal order is given at 151, so a
                // renewal can itself be matched by the next payment.
                if (sqlorderlineExisting.sqlorder.OrderStatusId.Data == 49656
                    && sqlorderlineExisting.sqlorder.sqlcontribution.PaymentMethodId.Data == 3   //  credit card
                    && sqlorderlineExisting.sqlorder.sqlcontribution.RecurrenceTypeId.Data != 49225  //  not onetime
                    && sqlorderlineExisting.sqlorder.sqlcontribution.Amount.Data == sqlcontribution.Amount.Data)
                {
                    // A contribution on or before the end date always qualifies. The whole
                    // DateTime is compared here, so a payment later on the end day itself gives
                    // zero days below.
                    if (sqlorderlineExisting.MembershipEndDate.Data < sqlcontribution.ContributionDate.Data)
                    {
                        // Only calendar days count. An end on day 10 and a payment on day 20 gives
                        // 10, which is skipped when the grace period is under 10.
                        var daysToEnd = sqlcontribution.ContributionDate.Data.Date - sqlorderlineExisting.MembershipEndDate.Data.Date;
                        if (daysToEnd.Days > sqlorderlineExisting.sqlproduct.MembershipBackDateGracePeriod.Data)
                            continue;
                    }
                    drowMatched = sqlorderlineExisting.drow;
                }
            }

            //	not renewal if no qualifing record:

            if (drowMatched == null)
                return false;

            // Reload the matched row, because the loop left the fields holding the last row read,
            // not the match.
            sqlorderlineExisting.GetData(drowMatched);
            return true;
		}

        /// <summary>
        ///  Create membership order for renewal.
        ///  </summary>
        public void CreateMembershipOrder_InsertRecords(ExtCore_SqlConn sqlconn,
            TrlCore_SqlTable_Contribution sqlcontribution, out TrlCore_SqlTable_Order sqlorder, out TrlCore_SqlTable_OrderLine sqlorderline)
		{
            // Order amounts are copied from the matched order, while the line amounts below come
            // from the new contribution.
            sqlorder = new TrlCore_SqlTable_Order(context, true);
            sqlorder.VoterId.Data = sqlcontribution.ContactId.Data;
            sqlorder.ContributionId.Data = sqlcontribution.ContributionId.Data;
            sqlorder.OrderStatusId.Data = 49656;
            sqlorder.PaymentTypeId.Data = sqlorderlineExisting.sqlorder.PaymentTypeId.Data;
			sqlorder.OrderDate.Data = sqlcontribution.ContributionDate.Data;
            sqlorder.Amount.Data = sqlorderlineExisting.sqlorder.Amount.Data;
            sqlorder.Discount.Data = sqlorderlineExisting.sqlorder.Discount.Data;
            sqlorder.AmountBeforeDiscount.Data = sqlorderlineExisting.sqlorder.AmountBeforeDiscount.Data;
            sqlorder.AmountBuyerOptedGatewayFee.Data = sqlorderlineExisting.sqlorder.AmountBuyerOptedGatewayFee.Data;
            sqlorder.AmountPaid.Data = sqlorderlineExisting.sqlorder.AmountPaid.Data;
            sqlorder.AddressBillingId.AssignIfDifferent_NullIfZero(sqlorderlineExisting.sqlorder.AddressBillingId.Data);
            sqlorder.AddressShippingId.AssignIfDifferent_NullIfZero(sqlorderlineExisting.sqlorder.AddressShippingId.Data);
            sqlorder.EventId.AssignIfDifferent_NullIfZero(sqlorderlineExisting.sqlorder.EventId.Data);
            sqlorder.EventPromoId.AssignIfDifferent_NullIfZero(sqlorderlineExisting.sqlorder.EventPromoId.Data);
            sqlorder.VoterBuyerId.AssignIfDifferent_NullIfZero(sqlorderlineExisting.sqlorder.VoterBuyerId.Data);
            // Insert the order first so OrderId is set for the line.
            sqlorder.SqlInsert(sqlconn);

            sqlorderline = new TrlCore_SqlTable_OrderLine(context, true);
            sqlorderline.OrderId.Data = sqlorder.OrderId.Data;
            sqlorderline.ProductId.Data = sqlorderlineExisting.ProductId.Data;
            sqlorderline.Extension.Data = sqlcontribution.Amount.Data;
            sqlorderline.UnitPrice.Data = sqlcontribution.Amount.Data;
            sqlorderline.QuantityOrdered.Data = sqlorderlineExisting.QuantityOrdered.Data;
            sqlorderline.QuantityShipped.Data = sqlorderlineExisting.QuantityShipped.Data;
            // A reconciled line chains on with no gap or overlap: an end on day N starts the
            // renewal on day N+1. Otherwise the membership starts on the payment date.
            if (sqlorderlineExisting.MembershipPeriodReconciled.Data)
                sqlorderline.MembershipStartDate.Data = sqlorderlineExisting.MembershipEndDate.Data.AddDays(1);
            else
                sqlorderline.MembershipStartDate.Data = sqlcontribution.ContributionDate.Data;
            // Needs MembershipStartDate to be set already.
            SetEndDate(sqlorderline, sqlorderlineExisting.sqlproduct);
            sqlorderline.SqlInsert(sqlconn);
        }

        /// <summary>
        ///  Reconcile membership start and end dates with other memberships; return error if not reconciled.
        ///  </summary>
        public bool ReconcileDates(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_OrderLine sqlorderline)
        {
            //  get orders for membership relating to contact, but exclude order line:

            sqlorderlineExisting = new TrlCore_SqlTable_OrderLine(context);
            sqlorderlineExisting.Join_Order();
            sqlorderlineExisting.Join_Product();
            sqlorderlineExisting.sqlproduct.JoinOuter_DurationUnit();
            sqlorderlineExisting.SelectColumn(sqlorderlineExisting.OrderLineId);
            sqlorderlineExisting.SelectColumn(sqlorderlineExisting.MembershipStartDate);
            sqlorderlineExisting.SelectColumn(sqlorderlineExisting.MembershipEndDate);
            sqlorderlineExisting.SelectColumn(sqlorderlineExisting.QuantityOrdered);
            sqlorderlineExisting.SelectColumn(sqlorderlineExisting.QuantityShipped);
            sqlorderlineExisting.SelectColumn(sqlorderlineExisting.ProductId);
            sqlorderlineExisting.SelectColumn(sqlorderlineExisting.sqlproduct.DurationUnitId);
            sqlorderlineExisting.SelectColumn(sqlorderlineExisting.sqlproduct.DurationQuantity);
            // The caller must have loaded sqlorder.VoterId, ProductId, OrderLineId, the dates and
            // sqlproduct's grace period on sqlorderline. All are read here.
            sqlorderlineExisting.AltWhere(sqlorderlineExisting.sqlorder.VoterId, "=", sqlorderline.sqlorder.VoterId.Data);
            sqlorderlineExisting.AltWhereAnd(sqlorderlineExisting.OrderLineId, "<>", sqlorderline.OrderLineId.Data);
            sqlorderlineExisting.WhereAnd(sqlorderlineExisting.sqlproduct.ProductTypeId, "=", 52512);
            // The line itself is excluded, and only already reconciled lines of this product type
            // can anchor the sequence.
            sqlorderlineExisting.WhereAnd(sqlorderlineExisting.MembershipPeriodReconciled, "=", true);
            sqlorderlineExisting.SetOrder(sqlorderlineExisting.MembershipEndDate, sqlorderlineExisting.OrderLineId);
            sqlorderlineExisting.SqlLoad(sqlconn);

            //	if no records, then dates are reconciled:

            if (sqlorderlineExisting.dtable.Rows.Count == 0)
                return true;

            //	find an existing record that is potentially on the main sequence (membership matches):

            DataRow drowMatched = null;
            for (int idx = 0; idx < sqlorderlineExisting.dtable.Rows.Count; ++idx)
            {
                sqlorderlineExisting.GetData(idx);
                // Rows are ordered by end date, so the last line of the same product is kept: the
                // one with the latest end.
                if (sqlorderlineExisting.ProductId.Data == sqlorderline.ProductId.Data)
                {
                    drowMatched = sqlorderlineExisting.drow;
                }
            }

            //	dates are reconciled if no qualifing record:

            if (drowMatched == null)
                return true;

            //	do not reconcile if membership end date more than grace period away - a new discontinuous sequence:

            sqlorderlineExisting.GetData(drowMatched);
            // A gap is checked only when the earlier end falls before the new start. An overlap
            // always moves the start.
            if (sqlorderlineExisting.MembershipEndDate.Data.Date < sqlorderline.MembershipStartDate.Data.Date)
            {
                // With no grace period, any gap starts a new sequence and the dates stay as they
                // are.
                if (sqlorderline.sqlproduct.MembershipBackDateGracePeriod.Data == 0)
                    return true;
                // An earlier end on day 10 and a start on day 25 gives 15. With a grace of 14 the
                // dates are kept; with 30 the start moves to day 11.
                var daysBack = sqlorderline.MembershipStartDate.Data.Date - sqlorderlineExisting.MembershipEndDate.Data.Date;
                if (daysBack.Days > sqlorderline.sqlproduct.MembershipBackDateGracePeriod.Data)
                    return true;
            }

            //  get new membership start date, which is one day after the end date of the qualifying record:

            var dtMembershipStartDate = sqlorderlineExisting.MembershipEndDate.Data.AddDays(1);

            //  if start date for this order is same as day after end date for last record, then no reconciliation needed:

            if (sqlorderline.MembershipStartDate.Data.Date == dtMembershipStartDate.Date)
                return true;

            //  set invalid dates that need reconciliation; start date will be changed to a valid date,
            //  and an end date will be determined:

            var sStartDateBefore = ExtCore_DateRange.GetFormattedAlt(context, sqlorderline.MembershipStartDate, sqlorderline.MembershipEndDate);
            sqlorderline.MembershipStartDate.Data = dtMembershipStartDate;
            // The matched line has the same product id, so its duration is this line's duration.
            SetEndDate(sqlorderline, sqlorderlineExisting.sqlproduct);
            var sStartDateAfter = ExtCore_DateRange.GetFormattedAlt(context, sqlorderline.MembershipStartDate, sqlorderline.MembershipEndDate);
            // Append to an existing note, separated by "; ", so earlier adjustments are kept.
            if (sqlorderline.MembershipPeriodReconciledNote.Text != "")
                sqlorderline.MembershipPeriodReconciledNote.Text += "; ";
            sqlorderline.MembershipPeriodReconciledNote.Text += $"{sStartDateBefore} -> {sStartDateAfter}";
            return true;
        }

        /// <summary>
        ///  Set product end date in sqlorderline, given MembershipStartDate and product duration.
        ///  </summary>
        private void SetEndDate(TrlCore_SqlTable_OrderLine sqlorderline, TrlCore_SqlTable_Product sqlproduct)
        {
            // End dates are inclusive: the end is the day before the start plus the duration. A
            // 7-day duration starting on day S ends on day S+6. One month starting on the 1st ends
            // on the last day of that month.
            var dtDayBeforeStartDate = sqlorderline.MembershipStartDate.Data.AddDays(-1);
            switch (sqlproduct.DurationUnitId.Data)
            {
                case 52520:
                    sqlorderline.MembershipEndDate.Data = dtDayBeforeStartDate.AddDays(sqlproduct.DurationQuantity.Data);
                    break;
                case 52521:
                    sqlorderline.MembershipEndDate.Data = dtDayBeforeStartDate.AddDays(sqlproduct.DurationQuantity.Data * 7);
                    break;
                case 52518:
                    // AddMonths and AddYears clamp to the last valid day of the month, so a short
                    // month can end a period early.
                    sqlorderline.MembershipEndDate.Data = dtDayBeforeStartDate.AddMonths(sqlproduct.DurationQuantity.Data);
                    break;
                case 52519:
                    sqlorderline.MembershipEndDate.Data = dtDayBeforeStartDate.AddYears(sqlproduct.DurationQuantity.Data);
                    break;
                // A duration unit outside these four throws, so products with any other unit
                // cannot get an end date.
                default:
                    throw new ExtCore_Exception($"Invalid value for product duration unit - value = {sqlproduct.DurationUnitId.Data}");
            }
        }
    }
}
