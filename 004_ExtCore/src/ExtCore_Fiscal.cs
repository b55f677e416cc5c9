#nullable disable


namespace ExtCore
{
    /// <summary>
    /// Converts between fiscal and calendar periods. A fiscal year is numbered by the calendar year
    /// it ends in, so the months from FiscalStartMonth to December fall in the previous calendar
    /// year.
    /// </summary>
    public class ExtCore_Fiscal
    {
        /// <summary>
        /// The static methods below read the context passed to them, not this field.
        /// </summary>
        public ExtCore_Context context;

        #region public methods

        //constructor
        public ExtCore_Fiscal
        (
             ExtCore_Context
                context
        )
        :
            base()
        {
            this.context = context;
        }


        //**************** GetCalendarMonthFromFiscalMonth ****************//
        //
        // Purpose :        //In a fiscal year there is a calendar month that is the first month of the year
        //It begins with the fiscal month in the previous calendar year
        //
        // Return Value:      nothing
        // Parameters :       ExtCore_Context           context
        //                    int             intYearFiscal
        //                    int             intMonthFiscal
        //                    out int             intYearCalendar        //return value
        //                    out int             intMonthCalendar       //return value
        //
        // created:           3/5/2019

        public static void
        GetCalendarMonthFromFiscalMonth
        (
            ExtCore_Context
                context,
            int
                intYearFiscal,
            int
                intMonthFiscal,
            out int
                intYearCalendar,
            out int
                intMonthCalendar
        )
        {
            // A start month of 1 or less is rejected. With a January start no month passes
            // December, so the year shifts below would put every period in the previous calendar
            // year.
            if (context.global.FiscalStartMonth < 2)
                throw new ExtCore_Exception
                          (
                              null,
                              "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_Fiscal.CS",
                              "GetCalendarMonthFromFiscalMonth",
                              17
                          );


            // Example with FiscalStartMonth 7: fiscal month 1 gives calendar month 7 of the prior
            // year, and fiscal month 7 gives calendar month 1 of the same year.
            if (intMonthFiscal < context.global.FiscalStartMonth)         //fiscal month is in the second year
            {
                intYearCalendar = intYearFiscal - 1;
                intMonthCalendar = intMonthFiscal - 1 + context.global.FiscalStartMonth;
            }
            else
            {
                intYearCalendar = intYearFiscal;
                intMonthCalendar = intMonthFiscal - (context.global.FiscalStartMonth - 1);
            }
        }



        //**************** GetCalendarMonthFromFiscalQuarter ****************//
        //
        // Return Value:      nothing
        // Parameters :       ExtCore_Context           context
        //                    int             intYearFiscal
        //                    int             intQuarterFiscal
        //                    out int             intYearCalendar        //return value
        //                    out int             intMonthCalendar       //return value
        //
        // created:           3/5/2019

        public static void
        GetCalendarMonthFromFiscalQuarter
        (
            ExtCore_Context
                context,
            int
                intYearFiscal,
            int
                intQuarterFiscal,
            out int
                intYearCalendar,
            out int
                intMonthCalendar
        )
        {
            if (context.global.FiscalStartMonth < 2)
                throw new ExtCore_Exception
                          (
                              null,
                              "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_Fiscal.CS",
                              "GetCalendarMonthFromFiscalQuarter",
                              36
                          );


            // First calendar month of the quarter, before wrapping. Example with FiscalStartMonth
            // 10: quarter 1 gives 10 in the prior year, and quarter 2 gives 13, which wraps to
            // January of intYearFiscal.
            intMonthCalendar = context.global.FiscalStartMonth + (intQuarterFiscal - 1) * 3;

            // Months past December belong to the calendar year the fiscal year is named after.
            if (intMonthCalendar > 12)
            {
                intYearCalendar = intYearFiscal;
                intMonthCalendar = intMonthCalendar - 12;
            }
            else
                intYearCalendar = intYearFiscal - 1;
        }



        //**************** GetFiscalMonthFromFiscalQuarter ****************//
        //
        // Purpose :        //The first month of a fiscal quarter
        //
        // Return Value:      nothing
        // Parameters :       ExtCore_Context           context
        //                    int             intYearFiscal
        //                    int             intQuarterFiscal
        //                    out int             intMonthFiscal         //return value
        //
        // created:           4/19/2021

        public static void
        GetFiscalMonthFromFiscalQuarter
        (
            ExtCore_Context
                context,
            int
                intYearFiscal,
            int
                intQuarterFiscal,
            out int
                intMonthFiscal
        )
        {
            if (context.global.FiscalStartMonth < 2)
                throw new ExtCore_Exception
                          (
                              null,
                              "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_Fiscal.CS",
                              "GetFiscalMonthFromFiscalQuarter",
                              113
                          );


            // Same month arithmetic as GetCalendarMonthFromFiscalQuarter, with no year computed.
            // Example with FiscalStartMonth 10: quarter 4 gives 19, which wraps to 7.
            intMonthFiscal = context.global.FiscalStartMonth + (intQuarterFiscal - 1) * 3;

            if (intMonthFiscal > 12)
            {
                intMonthFiscal = intMonthFiscal - 12;
            }
        }
        #endregion
    }
}
