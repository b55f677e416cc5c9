/*
 * Provides extension methods that limit a date picker to the logged-on committee's disbursement or
 * receipt period when that period is active. A null bound falls back to the picker's default
 * minimum or maximum.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public static class TrlDesk_DateTimePicker
    {
        /// <summary>
        /// When the disbursement period is inactive, both limits go back to the defaults through
        /// ResetMinMaxDates. Dates are cut to their day part, so the whole base day and the whole
        /// limit day can still be picked.
        /// </summary>
        public static void SetDateBoundsForDisbursementPeriod(this ExtDesk_DateTimePicker datetimepicker)
        {
            TrlCore_Context context = (TrlCore_Context)datetimepicker.context;

            if (context.global.sqlcommitteeLogon.DisbursementPeriodActive.Data)
            {
                if (context.global.sqlcommitteeLogon.DisbursementPeriodBaseDate.NullValue)
                    datetimepicker.MinDate = datetimepicker.DefaultMinDate;
                else datetimepicker.MinDate = context.global.sqlcommitteeLogon.DisbursementPeriodBaseDate.Data.Date;

                if (context.global.sqlcommitteeLogon.DisbursementPeriodLimitDate.NullValue)
                    datetimepicker.MaxDate = datetimepicker.DefaultMaxDate;
                else datetimepicker.MaxDate = context.global.sqlcommitteeLogon.DisbursementPeriodLimitDate.Data.Date;
            }
            else datetimepicker.ResetMinMaxDates();
        }

        /// <summary>
        /// Follows the same rules using the receipt period fields. A committee can have one period
        /// active and the other inactive, and each picker then follows its own period.
        /// </summary>
        public static void SetDateBoundsForReceiptPeriod(this ExtDesk_DateTimePicker datetimepicker)
        {
            TrlCore_Context context = (TrlCore_Context)datetimepicker.context;

            if (context.global.sqlcommitteeLogon.ReceiptPeriodActive.Data)
            {
                if (context.global.sqlcommitteeLogon.ReceiptPeriodBaseDate.NullValue)
                    datetimepicker.MinDate = datetimepicker.DefaultMinDate;
                else datetimepicker.MinDate = context.global.sqlcommitteeLogon.ReceiptPeriodBaseDate.Data.Date;

                if (context.global.sqlcommitteeLogon.ReceiptPeriodLimitDate.NullValue)
                    datetimepicker.MaxDate = datetimepicker.DefaultMaxDate;
                else datetimepicker.MaxDate = context.global.sqlcommitteeLogon.ReceiptPeriodLimitDate.Data.Date;
            }
            else datetimepicker.ResetMinMaxDates();
        }
    }
}
