/*
 * Static date helpers that turn a reference date, a year or a month into single dates, start and
 * end pairs, and ExtCore_DateRange values for months, quarters, weeks and calendar or fiscal
 * years, and that parse and format dates as text. Weeks run Sunday to Saturday, and quarters are
 * fixed calendar quarters of months 1-3, 4-6, 7-9 and 10-12. The next-period and last-period
 * methods shift the date and then call the basic first-day or last-day routine, and the range
 * builders pair such a first-day call with a last-day call. Fiscal methods read FiscalMonthBase
 * and FiscalMonthLimit from context.global; most other methods only pass context along. Several
 * range methods read the clock through DateTime.Now, so their results depend on when they are
 * called. End dates are mostly midnight at the start of the last day, not an end-of-day instant.
 */
using System;
using System.Globalization;


namespace ExtCore
{
    public static class ExtCore_DateTime
    {
		

        // METHODS

		public static int EnsureDayWithinMax(ExtCore_Context context, int intYear, int intMonth, int intDay)
        {
	        // Clamps only downward: a day past the month's length becomes the last day, so month 2
	        // of a non-leap year with day 31 gives 28. A day of 0 or less passes through
	        // unchanged, and DaysInMonth throws ArgumentOutOfRangeException for a month outside
	        // 1-12.
	        int intDaysInMonth = DateTime.DaysInMonth(intYear, intMonth);
	        if (intDay > intDaysInMonth)
	        {
		        intDay = intDaysInMonth;
	        }
	        return intDay;
        }// end; EnsureDayWithinMax

		/// <summary>
		/// Rebuilds the value from year, month and day, so the time becomes midnight. Because this
		/// constructor sets no Kind, the result has DateTimeKind.Unspecified whatever the input's
		/// Kind was.
		/// </summary>
		public static DateTime GetDateAtStart(ExtCore_Context context, DateTime datetime)
        {
	        datetime = new DateTime(datetime.Year, datetime.Month, datetime.Day);	// this is at start of day
	        return datetime;
        }// end; GetDateAtStart

	    /// <summary>
	    /// Converts a 1-based day of the year into a date by walking the months and subtracting
	    /// each month's length until the remainder fits inside the current month.
	    /// </summary>
	    public static DateTime GetDateFromDayOfYear(ExtCore_Context context, int intYear, int intDayOfYear)
        {
	        int intRemainingDays = intDayOfYear;
	        int intMonth;
	        // Example for day 60 in a non-leap year: January leaves 29, February's 28 is less than
	        // 29 so it leaves 1, and March stops the loop, giving 1 March. In a leap year February
	        // has 29 days, so the loop stops there and gives 29 February.
	        for (intMonth = 1; intMonth <= 12; intMonth++)
	        {
		        int intDaysInMonth = DateTime.DaysInMonth(intYear, intMonth);
		        if (intRemainingDays <= intDaysInMonth)
		        {
					// then break out
					break;
		        }
		        intRemainingDays = intRemainingDays - intDaysInMonth;
	        }// end; for intMonth...
	        // The loop only runs past December when the day number exceeds the year's length, such
	        // as 366 in a non-leap year, and that case raises ExtCore_Exception.
	        if (intMonth > 12)
	        {
					throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_DateTime.CS", "GetDateFromDayOfYear", 44);

	        }// end; if(intMonth)
	        // A day number of 0 or below stops in January with a remainder under 1, which this
	        // constructor rejects with ArgumentOutOfRangeException.
	        DateTime datetimeReturn = new DateTime(intYear, intMonth, intRemainingDays);
	        return datetimeReturn;
        }// end; GetDateFromDayOfYear

	    /// <summary>
	    /// AddYears keeps the month, day and time of day, except that 29 February becomes 28
	    /// February when the target year is not a leap year.
	    /// </summary>
	    public static DateTime GetDateLastYear(ExtCore_Context context, DateTime datetime)
        {
	        datetime = datetime.AddYears(-1);
	        return datetime;
        }// end; GetDateLastYear

	    /// <summary>
	    /// Both values are midnight. A timestamp later on 31 December compares greater than
	    /// datetimeEnd, so callers must treat the end as a date.
	    /// </summary>
	    public static void GetDatesForCalendarYear(ExtCore_Context context, int intYearCalendar, out DateTime datetimeStart, out DateTime datetimeEnd)
        {
            datetimeStart = new DateTime(intYearCalendar, 1, 1);
            datetimeEnd = new DateTime(intYearCalendar, 12, 31);
        }// end; GetDatesForCalendarYear

		/// <summary>
		/// A fiscal year is numbered by the calendar year in which it ends. It starts on day 1 of
		/// FiscalMonthBase in the year before intYearFiscal and ends on the last day of
		/// FiscalMonthLimit in intYearFiscal.
		/// </summary>
		public static void GetDatesForFiscalYear(ExtCore_Context context, int intYearFiscal, out DateTime datetimeStart, out DateTime datetimeEnd)
        {
			// Base months below 2 raise ExtCore_Exception before any date is built. The start
			// below is always placed in the year before intYearFiscal.
			if (context.global.FiscalMonthBase < 2)
			{
					throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_DateTime.CS", "GetDatesForFiscalYear", 69);

			}// end; if (context.global.FiscalMonthBase
            // Example: with base 7 and limit 6, fiscal year Y runs from 1 July of Y-1 to 30 June
            // of Y. DaysInMonth supplies 30 for June and gives February its leap-year length when
            // needed.
            datetimeStart = new DateTime(intYearFiscal - 1, context.global.FiscalMonthBase, 1);
            datetimeEnd = new DateTime(intYearFiscal, context.global.FiscalMonthLimit, DateTime.DaysInMonth(intYearFiscal, context.global.FiscalMonthLimit));

        }// end; GetDatesForFiscalYear

	    /// <summary>
	    /// Takes the local clock's year minus one and returns 1 January and 31 December of that
	    /// year, both at midnight.
	    /// </summary>
	    public static void GetDatesForLastCalendarYear(ExtCore_Context context, out DateTime datetimeStart, out DateTime datetimeEnd)
        {
	        int intYear = DateTime.Now.Year - 1;
            datetimeStart = new DateTime(intYear, 1, 1);
            datetimeEnd = new DateTime(intYear, 12, 31);
        }// end; GetDatesForLastCalendarYear

		/// <summary>
		/// Uses the same fiscal layout and base-month check as GetDatesForFiscalYear, applied to
		/// the fiscal year before the one GetTodaysFiscalYear reports.
		/// </summary>
		public static void GetDatesForLastFiscalYear(ExtCore_Context context, out DateTime datetimeStart, out DateTime datetimeEnd)
        {

			if (context.global.FiscalMonthBase < 2)
			{
					throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_DateTime.CS", "GetDatesForLastFiscalYear", 94);

			}// end; if (context.global.FiscalMonthBase
	        // intYear is the previous fiscal year's number, so its start falls in intYear - 1 and
	        // its end falls in intYear.
	        int intYear = context.global.GetTodaysFiscalYear() - 1;
            datetimeStart = new DateTime(intYear - 1, context.global.FiscalMonthBase, 1);
            datetimeEnd = new DateTime(intYear, context.global.FiscalMonthLimit, DateTime.DaysInMonth(intYear, context.global.FiscalMonthLimit));

        }// end; GetDatesForLastFiscalYear

	    /// <summary>
	    /// Any value other than Fiscal falls through to the calendar-year branch.
	    /// </summary>
	    public static void GetDatesForLastYear(ExtCore_Context context, ExtCore_Enum_CalendarOrFiscal calendarorfiscal, out DateTime datetimeBase, out DateTime datetimeLimit)
        {
	        if (calendarorfiscal == ExtCore_Enum_CalendarOrFiscal.Fiscal)
	        {
		        GetDatesForLastFiscalYear(context, out datetimeBase, out datetimeLimit);

	        }// end; if(calendarorfiscal == 
	        else
	        {
		        GetDatesForLastCalendarYear(context, out datetimeBase, out datetimeLimit);
	        }// end; if(calendarorfiscal
        }// end; GetDatesForLastYear

	    /// <summary>
	    /// The year comes from DateTime.Now, so the result changes when the local clock passes
	    /// midnight on 1 January.
	    /// </summary>
	    public static void GetDatesForThisCalendarYear(ExtCore_Context context, out DateTime datetimeStart, out DateTime datetimeEnd)
        {
	        int intYear = DateTime.Now.Year;
            datetimeStart = new DateTime(intYear, 1, 1);
            datetimeEnd = new DateTime(intYear, 12, 31);
        }// end; GetDatesForThisCalendarYear

		/// <summary>
		/// Applies the same rules as GetDatesForFiscalYear, with the fiscal year number taken from
		/// context.global.GetTodaysFiscalYear().
		/// </summary>
		public static void GetDatesForThisFiscalYear(ExtCore_Context context, out DateTime datetimeStart, out DateTime datetimeEnd)
        {
			if (context.global.FiscalMonthBase < 2)
			{
					throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_DateTime.CS", "GetDatesForThisFiscalYear", 131);

			}// end; if (context.global.FiscalMonthBase
	        int intYear = context.global.GetTodaysFiscalYear();
            datetimeStart = new DateTime(intYear - 1, context.global.FiscalMonthBase, 1);
            datetimeEnd = new DateTime(intYear, context.global.FiscalMonthLimit, DateTime.DaysInMonth(intYear, context.global.FiscalMonthLimit));

        }// end; GetDatesForThisFiscalYear

	    /// <summary>
	    /// Dispatches like GetDatesForLastYear; only Fiscal selects the fiscal routine.
	    /// </summary>
	    public static void GetDatesForThisYear(ExtCore_Context context, ExtCore_Enum_CalendarOrFiscal calendarorfiscal, out DateTime datetimeBase, out DateTime datetimeLimit)
        {
	        if (calendarorfiscal == ExtCore_Enum_CalendarOrFiscal.Fiscal)
	        {
		        GetDatesForThisFiscalYear(context, out datetimeBase, out datetimeLimit);

	        }// end; if(calendarorfiscal == 
	        else
	        {
		        GetDatesForThisCalendarYear(context, out datetimeBase, out datetimeLimit);
	        }// end; if(calendarorfiscal
        }// end; GetDatesForThisYear

		/// <summary>
		/// Delegates to GetDatesForFiscalYear or GetDatesForCalendarYear. For Fiscal, intYear is
		/// the fiscal year number, so the range starts in the year before it.
		/// </summary>
		public static void GetDatesForYear(ExtCore_Context context, ExtCore_Enum_CalendarOrFiscal calendarorfiscal, int intYear, out DateTime datetimeBase, out DateTime datetimeLimit)
        {
	        if (calendarorfiscal == ExtCore_Enum_CalendarOrFiscal.Fiscal)
	        {
		        GetDatesForFiscalYear(context, intYear, out datetimeBase, out datetimeLimit);

	        }// end; if(calendarorfiscal == 
	        else
	        {
		        GetDatesForCalendarYear(context, intYear, out datetimeBase, out datetimeLimit);
	        }// end; if(calendarorfiscal
        }// end; GetDatesForYear

		/// <summary>
		/// AddYears(-2) keeps the time of day and moves 29 February to 28 February when the target
		/// year is not a leap year.
		/// </summary>
		public static DateTime GetDateTwoYearsAgo(ExtCore_Context context, DateTime datetime)
        {
	        datetime = datetime.AddYears(-2);
	        return datetime;
        }// end; GetDateTwoYearsAgo

		/// <summary>
		/// Normalising to day 1 before AddMonths(-1) keeps day clamping out of play and drops the
		/// time of day. January rolls back to December of the prior year.
		/// </summary>
		public static DateTime GetFirstDayOfLastMonth(ExtCore_Context context, DateTime datetimeParm)
        {
	        DateTime datetime = new DateTime(datetimeParm.Year, datetimeParm.Month, 1);
	        datetime = datetime.AddMonths(-1);
	        return datetime;
        }// end; GetFirstDayOfLastMonth

		/// <summary>
		/// Stepping back three months always lands in the previous quarter, whatever the day. For
		/// example, month 5 becomes month 2, whose quarter starts in month 1, and month 1 becomes
		/// month 10 of the prior year.
		/// </summary>
		public static DateTime GetFirstDayOfLastQuarter(ExtCore_Context context, DateTime datetimeParm)
        {
	        DateTime datetime = datetimeParm.AddMonths(-3);
	        datetime = GetFirstDayOfQuarter(context, datetime);
	        return datetime;
        }// end; GetFirstDayOfLastQuarter

		/// <summary>
		/// Going back seven days lands in the previous Sunday-to-Saturday week, and
		/// GetFirstDayOfWeek then finds that week's Sunday.
		/// </summary>
		public static DateTime GetFirstDayOfLastWeek(ExtCore_Context context, DateTime datetimeParm)
        {
	        DateTime datetime = datetimeParm.AddDays(-7);
	        datetime = GetFirstDayOfWeek(context, datetime);
	        return datetime;
        }// end; GetFirstDayOfLastWeek

		/// <summary>
		/// Built from the year alone, so the result is midnight on 1 January of the prior year.
		/// </summary>
		public static DateTime GetFirstDayOfLastYear(ExtCore_Context context, DateTime datetimeParm)
        {
	        return new DateTime(datetimeParm.Year - 1, 1, 1);
        }// end; GetFirstDayOfLastYear

		public static DateTime GetFirstDayOfMonth(ExtCore_Context context, DateTime datetimeParm)
        {
	        return new DateTime(datetimeParm.Year, datetimeParm.Month, 1);
        }// end; GetFirstDayOfMonth

		public static DateTime GetFirstDayOfMonthLastYear(ExtCore_Context context, DateTime datetimeParm)
        {
	        return new DateTime(datetimeParm.Year - 1, datetimeParm.Month, 1);
        }// end; GetFirstDayOfMonthLastYear

		public static DateTime GetFirstDayOfMonthYearBeforeLast(ExtCore_Context context, DateTime datetimeParm)
        {
	        return new DateTime(datetimeParm.Year - 2, datetimeParm.Month, 1);
        }// end; GetFirstDayOfMonthYearBeforeLast

		/// <summary>
		/// Moves to the last day of the input's month and adds one day, which rolls December into
		/// January of the next year. The result is at midnight.
		/// </summary>
		public static DateTime GetFirstDayOfNextMonth(ExtCore_Context context, DateTime datetimeParm)
        {
	        DateTime datetime = GetLastDayOfMonth(context, datetimeParm);
	        datetime = datetime.AddDays(1);
	        return datetime;

        }// end; GetFirstDayOfNextMonth

		/// <summary>
		/// Same as GetFirstDayOfNextMonth but one year back. Month 12 of year Y yields 1 January of
		/// Y; any other month yields day 1 of the following month in Y-1.
		/// </summary>
		public static DateTime GetFirstDayOfNextMonthLastYear(ExtCore_Context context, DateTime datetimeParm)
        {
	        DateTime datetime = GetLastDayOfMonthLastYear(context, datetimeParm);
	        datetime = datetime.AddDays(1);
	        return datetime;

        }// end; GetFirstDayOfNextMonthLastYear

		/// <summary>
		/// Two years back instead of one, so month 12 of year Y yields 1 January of Y-1.
		/// </summary>
		public static DateTime GetFirstDayOfNextMonthYearBeforeLast(ExtCore_Context context, DateTime datetimeParm)
        {
	        DateTime datetime = GetLastDayOfMonthYearBeforeLast(context, datetimeParm);
	        datetime = datetime.AddDays(1);
	        return datetime;

        }// end; GetFirstDayOfNextMonthYearBeforeLast

		/// <summary>
		/// Adding three months moves into the next quarter. For example, month 11 becomes month 2
		/// of the next year, whose quarter starts on 1 January.
		/// </summary>
		public static DateTime GetFirstDayOfNextQuarter(ExtCore_Context context, DateTime datetimeParm)
        {
	        DateTime datetime = datetimeParm.AddMonths(3);
	        datetime = GetFirstDayOfQuarter(context, datetime);
	        return datetime;
        }// end; GetFirstDayOfNextQuarter

		/// <summary>
		/// AddMonths(-9) is three months forward and twelve back. It gives the start of the quarter
		/// after the input's quarter, one year earlier: month 11 of Y becomes month 2 of Y, so the
		/// result is 1 January of Y.
		/// </summary>
		public static DateTime GetFirstDayOfNextQuarterLastYear(ExtCore_Context context, DateTime datetimeParm)
        {
	        DateTime datetime = datetimeParm.AddMonths(-9);
	        datetime = GetFirstDayOfQuarter(context, datetime);
	        return datetime;
        }// end; GetFirstDayOfNextQuarterLastYear

		/// <summary>
		/// AddMonths(-21) is three months forward and twenty-four back. This is the
		/// GetFirstDayOfNextQuarterLastYear step moved two years earlier instead of one.
		/// </summary>
		public static DateTime GetFirstDayOfNextQuarterYearBeforeLast(ExtCore_Context context, DateTime datetimeParm)
        {
	        DateTime datetime = datetimeParm.AddMonths(-21);
	        datetime = GetFirstDayOfQuarter(context, datetime);
	        return datetime;
        }// end; GetFirstDayOfNextQuarterYearBeforeLast

		/// <summary>
		/// GetLastDayOfWeek returns the week's Saturday, so one day later is the following Sunday.
		/// The input's time of day carries through.
		/// </summary>
		public static DateTime GetFirstDayOfNextWeek(ExtCore_Context context, DateTime datetimeParm)
        {
	        DateTime datetime = GetLastDayOfWeek(context, datetimeParm);
	        datetime = datetime.AddDays(1);
	        return datetime;
        }// end; GetFirstDayOfNextWeek
				
		public static DateTime GetFirstDayOfNextYear(ExtCore_Context context, DateTime datetimeParm)
        {
	        return new DateTime(datetimeParm.Year + 1, 1, 1);
        }// end; GetFirstDayOfNextYear

		/// <summary>
		/// Maps the month onto the first month of its calendar quarter (1, 4, 7 or 10) and returns
		/// day 1 at midnight. For example, month 8 gives month 7.
		/// </summary>
		public static DateTime GetFirstDayOfQuarter(ExtCore_Context context, DateTime datetimeParm)
        {
	        int intMonth = datetimeParm.Month;
	        if (intMonth <= 3)
	        {
		        intMonth = 1;
	        }// end; if(intMonth
	        else if (intMonth <= 6)
	        {
		        intMonth = 4;
	        }// end; if(intMonth
	        else if (intMonth <= 9)
	        {
		        intMonth = 7;
	        }// end; if(intMonth
	        else
	        {
		        intMonth = 10;
	        }// end; if(intMonth

	        return new DateTime(datetimeParm.Year, intMonth, 1);
        }// end; GetFirstDayOfQuarter

		public static DateTime GetFirstDayOfQuarterLastYear(ExtCore_Context context, DateTime datetimeParm)
        {
	        // The year shift can move 29 February to 28 February, but only the month and year are
	        // used afterwards, so the quarter chosen is unaffected.
	        return GetFirstDayOfQuarter(context, datetimeParm.AddYears(-1));
        }// end; GetFirstDayOfQuarterLastYear

		public static DateTime GetFirstDayOfQuarterYearBeforeLast(ExtCore_Context context, DateTime datetimeParm)
        {
	        return GetFirstDayOfQuarter(context, datetimeParm.AddYears(-2));
        }// end; GetFirstDayOfQuarterYearBeforeLast

		/// <summary>
		/// Weeks start on Sunday. Each case subtracts the number of days since Sunday, so Thursday
		/// steps back 4 days and Saturday steps back 6.
		/// </summary>
		public static DateTime GetFirstDayOfWeek(ExtCore_Context context, DateTime datetime)
        {

	        switch (datetime.DayOfWeek)
	        {
		        case DayOfWeek.Monday:
			        datetime = datetime.AddDays(-1);
			        break;
		        case DayOfWeek.Tuesday:
			        datetime = datetime.AddDays(-2);
			        break;
		        case DayOfWeek.Wednesday:
			        datetime = datetime.AddDays(-3);
			        break;
		        case DayOfWeek.Thursday:
			        datetime = datetime.AddDays(-4);
			        break;
		        case DayOfWeek.Friday:
			        datetime = datetime.AddDays(-5);
			        break;
		        case DayOfWeek.Saturday:
			        datetime = datetime.AddDays(-6);
			        break;
		        case DayOfWeek.Sunday:
			        datetime = datetime.Date;			// this is the start of the day
			        break;
		        // DateTime.DayOfWeek only yields the seven named days, so this branch is reached
		        // only if the switch no longer covers one of them.
		        default:
					throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_DateTime.CS", "GetFirstDayOfWeek", 376);
	        }// end; switch
	        return datetime;

        }// end; GetFirstDayOfWeek

		public static DateTime GetFirstDayOfYear(ExtCore_Context context, DateTime datetimeParm)
        {
	        return new DateTime(datetimeParm.Year, 1, 1);
        }// end; GetFirstDayOfYear

		public static DateTime GetFirstDayOfYearBeforeLast(ExtCore_Context context, DateTime datetimeParm)
        {
	        return new DateTime(datetimeParm.Year - 2, 1, 1);
        }// end; GetFirstDayOfYearBeforeLast

		/// <summary>
		/// Takes day 1 of the previous month and rebuilds it with that month's day count. For
		/// example, an input in month 3 of a leap year gives 29 February.
		/// </summary>
		public static DateTime GetLastDayOfLastMonth(ExtCore_Context context, DateTime datetimeParm)
        {
	        DateTime datetime = GetFirstDayOfLastMonth(context, datetimeParm);
	        datetime = new DateTime(datetime.Year, datetime.Month, DateTime.DaysInMonth(datetime.Year, datetime.Month));
	        return datetime;
        }// end; GetLastDayOfLastMonth

		/// <summary>
		/// Three months back is in the previous quarter, whose last day is then found. For example,
		/// month 2 of Y becomes month 11 of Y-1 and gives 31 December of Y-1.
		/// </summary>
		public static DateTime GetLastDayOfLastQuarter(ExtCore_Context context, DateTime datetimeParm)
        {
	        DateTime datetime = datetimeParm.AddMonths(-3);
	        datetime = GetLastDayOfQuarter(context, datetime);
	        return datetime;
        }// end; GetLastDayOfLastQuarter

		/// <summary>
		/// The start of last week plus six days is that week's Saturday.
		/// </summary>
		public static DateTime GetLastDayOfLastWeek(ExtCore_Context context, DateTime datetime)
        {
	        datetime = GetFirstDayOfLastWeek(context, datetime);
	        datetime = datetime.AddDays(6);
	        return datetime;
        }// end; GetLastDayOfLastWeek

		public static DateTime GetLastDayOfLastYear(ExtCore_Context context, DateTime datetimeParm)
        {
	        return new DateTime(datetimeParm.Year - 1, 12, 31);
        }// end; GetLastDayOfLastYear

		/// <summary>
		/// Day 1 of the month is rebuilt with DaysInMonth as the day, so the time of day is
		/// dropped.
		/// </summary>
		public static DateTime GetLastDayOfMonth(ExtCore_Context context, DateTime datetimeParm)
        {
	        DateTime datetime = GetFirstDayOfMonth(context, datetimeParm);
	        datetime = new DateTime(datetime.Year, datetime.Month, DateTime.DaysInMonth(datetime.Year, datetime.Month));
	        return datetime;
        }// end; GetLastDayOfMonth

		/// <summary>
		/// Works one year back, so February's end follows that earlier year's leap status.
		/// </summary>
		public static DateTime GetLastDayOfMonthLastYear(ExtCore_Context context, DateTime datetimeParm)
        {
	        DateTime datetime = GetFirstDayOfMonthLastYear(context, datetimeParm);
	        datetime = new DateTime(datetime.Year, datetime.Month, DateTime.DaysInMonth(datetime.Year, datetime.Month));
	        return datetime;
        }// end; GetLastDayOfMonthLastYear

		public static DateTime GetLastDayOfMonthYearBeforeLast(ExtCore_Context context, DateTime datetimeParm)
        {
	        DateTime datetime = GetFirstDayOfMonthYearBeforeLast(context, datetimeParm);
	        datetime = new DateTime(datetime.Year, datetime.Month, DateTime.DaysInMonth(datetime.Year, datetime.Month));
	        return datetime;
        }// end; GetLastDayOfMonthYearBeforeLast

		/// <summary>
		/// GetFirstDayOfNextMonth already crosses December into January, so DaysInMonth here
		/// measures the following month.
		/// </summary>
		public static DateTime GetLastDayOfNextMonth(ExtCore_Context context, DateTime datetimeParm)
        {
	        DateTime datetime = GetFirstDayOfNextMonth(context, datetimeParm);
	        datetime = new DateTime(datetime.Year, datetime.Month, DateTime.DaysInMonth(datetime.Year, datetime.Month));
	        return datetime;
        }// end; GetLastDayOfNextMonth

		/// <summary>
		/// The first day of the next quarter plus two months is that quarter's last month. For
		/// example, month 2 leads to 1 April, then 1 June, then 30 June.
		/// </summary>
		public static DateTime GetLastDayOfNextQuarter(ExtCore_Context context, DateTime datetimeParm)
        {
	        DateTime datetime = GetFirstDayOfNextQuarter(context, datetimeParm);
	        datetime = datetime.AddMonths(2);
	        datetime = GetLastDayOfMonth(context, datetime);
	        return datetime;
        }// end; GetLastDayOfNextQuarter

		/// <summary>
		/// The following Sunday plus six days is the Saturday after next.
		/// </summary>
		public static DateTime GetLastDayOfNextWeek(ExtCore_Context context, DateTime datetimeParm)
        {
	        DateTime datetime = GetFirstDayOfNextWeek(context, datetimeParm);
	        datetime = datetime.AddDays(6);
	        return datetime;
        }// end; GetLastDayOfNextWeek
				
		public static DateTime GetLastDayOfNextYear(ExtCore_Context context, DateTime datetimeParm)
        {
	        return new DateTime(datetimeParm.Year + 1, 12, 31);
        }// end; GetLastDayOfNextYear

		/// <summary>
		/// Maps the month to its quarter's last month (3, 6, 9 or 12) and returns that month's last
		/// day at midnight. For example, month 5 gives 30 June.
		/// </summary>
		public static DateTime GetLastDayOfQuarter(ExtCore_Context context, DateTime datetimeParm)
        {
	        int intMonth = datetimeParm.Month;
	        if (intMonth <= 3)
	        {
		        intMonth = 3;
	        }// end; if(intMonth
	        else if (intMonth <= 6)
	        {
		        intMonth = 6;
	        }// end; if(intMonth
	        else if (intMonth <= 9)
	        {
		        intMonth = 9;
	        }// end; if(intMonth
	        else
	        {
		        intMonth = 12;
	        }// end; if(intMonth

	        return new DateTime(datetimeParm.Year, intMonth, DateTime.DaysInMonth(datetimeParm.Year, intMonth));
        }// end; GetLastDayOfQuarter

		public static DateTime GetLastDayOfQuarterLastYear(ExtCore_Context context, DateTime datetimeParm)
        {
	        return GetLastDayOfQuarter(context, datetimeParm.AddYears(-1));
        }// end; GetLastDayOfQuarterLastYear

		public static DateTime GetLastDayOfQuarterYearBeforeLast(ExtCore_Context context, DateTime datetimeParm)
        {
	        return GetLastDayOfQuarter(context, datetimeParm.AddYears(-2));
        }// end; GetLastDayOfQuarterYearBeforeLast

		/// <summary>
		/// Weeks end on Saturday. Each case adds the days left until Saturday, so Monday adds 5,
		/// and a Saturday input is returned unchanged with its time of day.
		/// </summary>
		public static DateTime GetLastDayOfWeek(ExtCore_Context context, DateTime datetime)
        {

	        switch (datetime.DayOfWeek)
	        {
		        case DayOfWeek.Sunday:
			        datetime = datetime.AddDays(6);
			        break;
		        case DayOfWeek.Monday:
			        datetime = datetime.AddDays(5);
			        break;
		        case DayOfWeek.Tuesday:
			        datetime = datetime.AddDays(4);
			        break;
		        case DayOfWeek.Wednesday:
			        datetime = datetime.AddDays(3);
			        break;
		        case DayOfWeek.Thursday:
			        datetime = datetime.AddDays(2);
			        break;
		        case DayOfWeek.Friday:
			        datetime = datetime.AddDays(1);
			        break;
		        case DayOfWeek.Saturday:
			        break;
		        default:
					throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_DateTime.CS", "GetLastDayOfWeek", 610);
	        }// end; switch
	        return datetime;

        }// end; GetLastDayOfWeek

		public static DateTime GetLastDayOfYear(ExtCore_Context context, DateTime datetimeParm)
        {
	        return new DateTime(datetimeParm.Year, 12, 31);
        }// end; GetLastDayOfYear

		public static DateTime GetLastDayOfYearBeforeLast(ExtCore_Context context, DateTime datetimeParm)
        {
	        return new DateTime(datetimeParm.Year - 2, 12, 31);
        }// end; GetLastDayOfYearBeforeLast

		/// <summary>
		/// Counts both ends: with intDays 7 the range ends at datetimeParm and starts 6 days
		/// earlier, and intDays 1 gives a single-day range. datetimeParm's time of day is kept on
		/// both ends.
		/// </summary>
		public static ExtCore_DateRange GetLastDays(ExtCore_Context context, DateTime datetimeParm, int intDays)
        {
			ExtCore_DateRange daterange = new ExtCore_DateRange(context)
	        {
					Start = datetimeParm.AddDays(-(intDays - 1)),
					End = datetimeParm};
			return daterange;

        }// end; GetLastDays

		/// <summary>
		/// intMonth must be 1-12; other values index outside the array and throw
		/// IndexOutOfRangeException. The abbreviations are fixed English text that does not depend
		/// on culture.
		/// </summary>
		public static string GetMonthAbbreviation(ExtCore_Context context, int intMonth)
        {
	        string[] arrayAbbreviation = { "Jan", "Feb", "Mar", "Apr",  "May", "Jun",  "Jul", "Aug",  "Sep", "Oct", "Nov",  "Dec" };     
	        return arrayAbbreviation[intMonth - 1];
        }// end; GetMonthAbbreviation

		/// <summary>
		/// Quarter q covers months 3q-2 to 3q, so quarter 3 gives 7 and 9. Quarters outside 1-4 are
		/// not checked and produce months outside 1-12.
		/// </summary>
		public static void GetMonthLimitsForQuarter(ExtCore_Context context, int intQuarter, out int intMonthBase, out int intMonthLimit)
        {
	        intMonthBase = ((intQuarter - 1) * 3) + 1;
	        intMonthLimit = intMonthBase + 2;
        }// end; GetMonthLimitsForQuarter

		/// <summary>
		/// End is intDays after the start. With intDays 7 the ends are seven days apart, so the
		/// range touches eight dates, and the time of day is kept.
		/// </summary>
		public static ExtCore_DateRange GetNextDays(ExtCore_Context context, DateTime datetimeParm, int intDays)
        {
			ExtCore_DateRange daterange = new ExtCore_DateRange(context)
	        {
					Start = datetimeParm,
					End = datetimeParm.AddDays(intDays)};
			return daterange;
        }// end; GetNextDays

		/// <summary>
		/// Builds a label such as Qtr 3 from the number as given, without a range check.
		/// </summary>
		public static string GetQuarterAbbreviation(ExtCore_Context context, int intQuarter)
        {
			return "Qtr " + intQuarter.ToString();
        }// end; GetQuarterAbbreviation

		/// <summary>
		/// Both ends are midnight. An invalid year, month or day throws ArgumentOutOfRangeException
		/// from the DateTime constructor.
		/// </summary>
		public static ExtCore_DateRange GetRangeDates(ExtCore_Context context, int intYearBase, int intMonthBase, int intDayBase, int intYearLimit, int intMonthLimit, int intDayLimit)
        {
			ExtCore_DateRange daterange = new ExtCore_DateRange(context)
	        {
					Start = new DateTime(intYearBase, intMonthBase, intDayBase),
					End = new DateTime(intYearLimit, intMonthLimit, intDayLimit)};
			return daterange;
        }// end; GetRangeDates

		/// <summary>
		/// Start and End are the same midnight value.
		/// </summary>
		public static ExtCore_DateRange GetRangeDay(ExtCore_Context context, int intYear, int intMonth, int intDay)
        {
			ExtCore_DateRange daterange = new ExtCore_DateRange(context)
			{
				Start = new DateTime(intYear, intMonth, intDay)
			};
			daterange.End = daterange.Start;
			return daterange;
        }// end; GetRangeDay

		public static ExtCore_DateRange GetRangeForCalendarYear(ExtCore_Context context, int intYear)
		{
			DateTime datetimeStart = new DateTime(intYear, 1, 1);
			DateTime datetimeEnd = new DateTime(intYear, 12, 31);
			ExtCore_DateRange daterange = new ExtCore_DateRange(context)
			{
				Start = datetimeStart,
				End = datetimeEnd
			};
			return daterange;
		}// end; GetRangeForCalendarYear

		/// <summary>
		/// The fiscal start and end come from context.global.GetFiscalYearDates rather than from
		/// GetDatesForFiscalYear. This method adds no base-month check of its own.
		/// </summary>
		public static ExtCore_DateRange GetRangeForFiscalYear(ExtCore_Context context, int intYearFiscal)
		{
			DateTime datetimeStart;
			DateTime datetimeEnd;
			ExtCore_DateRange daterange = new ExtCore_DateRange(context);
			context.global.GetFiscalYearDates(intYearFiscal, out datetimeStart, out datetimeEnd);
			 daterange.Start =datetimeStart;
			daterange.End = datetimeEnd;
			return daterange;

		}// end; GetRangeForFiscalYear

		/// <summary>
		/// Only Fiscal selects the fiscal range; every other value yields 1 January to 31 December
		/// of intYear.
		/// </summary>
		public static ExtCore_DateRange GetRangeForYear(ExtCore_Context context, ExtCore_Enum_CalendarOrFiscal calendarorfiscal, int intYear)
		{
			ExtCore_DateRange daterange;
	        if (calendarorfiscal == ExtCore_Enum_CalendarOrFiscal.Fiscal)
	        {
				daterange = GetRangeForFiscalYear(context, intYear);
	        }// end; if(calendarorfiscal == 
	        else
	        {
				daterange = GetRangeForCalendarYear(context, intYear);
	        }// end; if(calendarorfiscal
			return daterange;

		}// end; GetRangeForYear

		/// <summary>
		/// Both ends come from the previous month at midnight. For example, an input in month 1 of
		/// Y gives 1 to 31 December of Y-1.
		/// </summary>
		public static ExtCore_DateRange GetRangeLastMonth(ExtCore_Context context, DateTime datetimeParm)
        {
			ExtCore_DateRange daterange = new ExtCore_DateRange(context)
	        {
					Start = GetFirstDayOfLastMonth(context, datetimeParm),
					End = GetLastDayOfLastMonth(context, datetimeParm)
					};
			return daterange;
        }// end; GetRangeLastMonth

	   /// <summary>
	   /// The quarter is taken from DateTime.Now at the moment of the call. For example, a call in
	   /// month 5 yields 1 January to 31 March of the same year.
	   /// </summary>
	   public static ExtCore_DateRange GetRangeLastQuarter(ExtCore_Context context, DateTime datetimeWork)
        {
			ExtCore_DateRange daterange = new ExtCore_DateRange(context);
            DateTime datetimeTemp = DateTime.Now;
			daterange.Start = GetFirstDayOfLastQuarter(context, datetimeTemp);
			daterange.End = GetLastDayOfLastQuarter(context, datetimeTemp);
			return daterange;

	   }// end; GetRangeLastQuarter

	   /// <summary>
	   /// Runs from Sunday to Saturday of the week before the one containing datetimeParm.
	   /// </summary>
	   public static ExtCore_DateRange GetRangeLastWeek(ExtCore_Context context, DateTime datetimeParm)
        {
			ExtCore_DateRange daterange = new ExtCore_DateRange(context)
	        {
					Start = GetFirstDayOfLastWeek(context, datetimeParm),
					End = GetLastDayOfLastWeek(context, datetimeParm)
					};
			return daterange;
        }// end; GetRangeLastWeek

	   /// <summary>
	   /// Runs from 1 January to 31 December of the year before datetimeParm's year, both at
	   /// midnight.
	   /// </summary>
	   public static ExtCore_DateRange GetRangeLastYear(ExtCore_Context context, DateTime datetimeParm)
        {
			ExtCore_DateRange daterange = new ExtCore_DateRange(context)
	        {
					Start = GetFirstDayOfLastYear(context, datetimeParm),
					End = GetLastDayOfLastYear(context, datetimeParm)
					};
			return daterange;

        }// end; GetRangeLastYear

	   /// <summary>
	   /// Covers the whole month containing datetimeParm, from day 1 to the last day, both at
	   /// midnight.
	   /// </summary>
	   public static ExtCore_DateRange GetRangeMonth(ExtCore_Context context, DateTime datetimeParm)
        {
			ExtCore_DateRange daterange = new ExtCore_DateRange(context)
	        {
					Start = new DateTime(datetimeParm.Year, datetimeParm.Month, 1),
					End = new DateTime(datetimeParm.Year, datetimeParm.Month, DateTime.DaysInMonth(datetimeParm.Year, datetimeParm.Month))};
			return daterange;

        }// end; GetRangeMonth

	   /// <summary>
	   /// Same as the DateTime overload but built from an explicit year and month. A month outside
	   /// 1-12 throws ArgumentOutOfRangeException.
	   /// </summary>
	   public static ExtCore_DateRange GetRangeMonth(ExtCore_Context context, int intYear, int intMonth)
        {
			ExtCore_DateRange daterange = new ExtCore_DateRange(context)
	        {
					Start = new DateTime(intYear, intMonth, 1),
					End = new DateTime(intYear, intMonth, DateTime.DaysInMonth(intYear, intMonth))};
			return daterange;

        }// end; GetRangeMonth

		/// <summary>
		/// Runs from day 1 of the base month to the last day of the limit month. There is no check
		/// that the limit comes after the base.
		/// </summary>
		public static ExtCore_DateRange GetRangeMonths(ExtCore_Context context, int intYearBase, int intMonthBase, int intYearLimit, int intMonthLimit)
        {
			ExtCore_DateRange daterange = new ExtCore_DateRange(context)
	        {
					Start = new DateTime(intYearBase, intMonthBase, 1),
					End = new DateTime(intYearLimit, intMonthLimit, DateTime.DaysInMonth(intYearLimit, intMonthLimit))
					};
			return daterange;

        }// end; GetRangeMonths

		/// <summary>
		/// The end is rebuilt from datetimeParm's date, so both ends are at midnight and the time
		/// of day is dropped.
		/// </summary>
		public static ExtCore_DateRange GetRangeMonthToDate(ExtCore_Context context, DateTime datetimeParm)
        {
			ExtCore_DateRange daterange = new ExtCore_DateRange(context)
	        {
					Start = new DateTime(datetimeParm.Year, datetimeParm.Month, 1),
					End = new DateTime(datetimeParm.Year, datetimeParm.Month, datetimeParm.Day)
					};
			return daterange;
        }// end; GetRangeMonthToDate

		/// <summary>
		/// Month 12 rolls to month 1 of the next year before DaysInMonth is read, so the end day
		/// matches the target month.
		/// </summary>
		public static ExtCore_DateRange GetRangeNextMonth(ExtCore_Context context, DateTime datetimeWork)
        {
			ExtCore_DateRange daterange = new ExtCore_DateRange(context);
            DateTime datetimeStart, datetimeEnd;
			int intMonth = datetimeWork.Month + 1;
            int intYear = datetimeWork.Year;
            if (intMonth > 12)
            {
                intMonth = 1;
                intYear++;
            }// end; if(intMonth
            int intDaysInMonth = DateTime.DaysInMonth(intYear, intMonth);
            datetimeStart = new DateTime(intYear, intMonth, 1);
            datetimeEnd = new DateTime(intYear, intMonth, intDaysInMonth);
			daterange.Start = datetimeStart;
			daterange.End = datetimeEnd;
			return daterange;
        }// end; GetRangeNextMonth

	   /// <summary>
	   /// Uses DateTime.Now. For example, a call in month 11 gives 1 January to 31 March of the
	   /// next year.
	   /// </summary>
	   public static ExtCore_DateRange GetRangeNextQuarter(ExtCore_Context context, DateTime datetimeWork)
        {
			ExtCore_DateRange daterange = new ExtCore_DateRange(context);
            DateTime datetimeTemp = DateTime.Now;
			daterange.Start = GetFirstDayOfNextQuarter(context, datetimeTemp);
			daterange.End = GetLastDayOfNextQuarter(context, datetimeTemp);
			return daterange;

	   }// end; GetRangeNextQuarter

	   /// <summary>
	   /// intStartDay is how many days datetimeWork lies after Sunday, matching DayOfWeek's
	   /// numbering from Sunday 0 to Saturday 6.
	   /// </summary>
	   public static ExtCore_DateRange GetRangeNextWeek(ExtCore_Context context, DateTime datetimeWork)
        {
			ExtCore_DateRange daterange = new ExtCore_DateRange(context);
            int intStartDay = 0;
            if (datetimeWork.DayOfWeek == DayOfWeek.Sunday)
            {
                intStartDay = 0;
            }// end; if(context....
            else if (datetimeWork.DayOfWeek == DayOfWeek.Monday)
            {
                intStartDay = 1;
            }// end; if(datetimework...
            else if (datetimeWork.DayOfWeek == DayOfWeek.Tuesday)
            {
                intStartDay = 2;
            }// end; if(context.eh...
            else if (datetimeWork.DayOfWeek == DayOfWeek.Wednesday)
            {
                intStartDay = 3;

            }// end; if(context.eh..
            else if (datetimeWork.DayOfWeek == DayOfWeek.Thursday)
            {
                intStartDay = 4;
            }// end; if(context...
            else if (datetimeWork.DayOfWeek == DayOfWeek.Friday)
            {
                intStartDay = 5;
            }// end; if(context.e...
            else if (datetimeWork.DayOfWeek == DayOfWeek.Saturday)
            {
                intStartDay = 6;
            }// end; if(context.e..
            DateTime datetimeStart, datetimeEnd;
            // The start is one week after now, pulled back by intStartDay. If datetimeWork and
            // today are both Wednesdays, 7 - 3 = 4 days ahead is next Sunday, and the end is six
            // days later. Both ends keep the current time of day.
            DateTime datetimeStepOne = DateTime.Now.AddDays(7);
            datetimeStart = datetimeStepOne.AddDays(-intStartDay);
            datetimeEnd = datetimeStart.AddDays(6);
			daterange.Start = datetimeStart;
			daterange.End = datetimeEnd;
			return daterange;
        }// end; GetRangeNextWeek

	   public static ExtCore_DateRange GetRangeNextYear(ExtCore_Context context, DateTime datetimeParm)
        {
			ExtCore_DateRange daterange = new ExtCore_DateRange(context)
	        {
					Start = GetFirstDayOfNextYear(context, datetimeParm),
					End = GetLastDayOfNextYear(context, datetimeParm)
					};
			return daterange;
        }// end; GetRangeNextYear

	   public static ExtCore_DateRange GetRangeThisMonth(ExtCore_Context context, DateTime datetimeWork)
        {
			ExtCore_DateRange daterange = new ExtCore_DateRange(context);
            DateTime datetimeStart, datetimeEnd;
            int intDaysInMonth = DateTime.DaysInMonth(datetimeWork.Year, datetimeWork.Month);
            int intMonth = datetimeWork.Month;
            int intYear = datetimeWork.Year;
            datetimeStart = new DateTime(intYear, intMonth, 1);
            datetimeEnd = new DateTime(intYear, intMonth, intDaysInMonth);
			daterange.Start = datetimeStart;
			daterange.End = datetimeEnd;
			return daterange;
        }// end; GetRangeThisMonth

	   public static ExtCore_DateRange GetRangeThisMonthLastYear(ExtCore_Context context, DateTime datetimeWork)
        {
			ExtCore_DateRange daterange = new ExtCore_DateRange(context);
            DateTime datetimeStart, datetimeEnd;
            int intMonth = datetimeWork.Month;
            int intYear = datetimeWork.Year - 1;
            int intDaysInMonth = DateTime.DaysInMonth(intYear, datetimeWork.Month);
            datetimeStart = new DateTime(intYear, intMonth, 1);
            datetimeEnd = new DateTime(intYear, intMonth, intDaysInMonth);
			daterange.Start = datetimeStart;
			daterange.End = datetimeEnd;
			return daterange;
        }// end; GetRangeThisMonthLastYear

	   public static ExtCore_DateRange GetRangeThisMonthTwoYearsAgo(ExtCore_Context context, DateTime datetimeWork)
        {
			ExtCore_DateRange daterange = new ExtCore_DateRange(context);
            DateTime datetimeStart, datetimeEnd;
            int intMonth = datetimeWork.Month;
            int intYear = datetimeWork.Year - 2;
            int intDaysInMonth = DateTime.DaysInMonth(intYear, datetimeWork.Month);
            datetimeStart = new DateTime(intYear, intMonth, 1);
            datetimeEnd = new DateTime(intYear, intMonth, intDaysInMonth);
			daterange.Start = datetimeStart;
			daterange.End = datetimeEnd;
			return daterange;
        }// end; GetRangeThisMonthTwoYearsAgo

		public static ExtCore_DateRange GetRangeThisMonthYearsAgo(ExtCore_Context context, DateTime datetimeWork, int intYears)
        {
			ExtCore_DateRange daterange = new ExtCore_DateRange(context);
            DateTime datetimeStart, datetimeEnd;
            int intMonth = datetimeWork.Month;
            int intYear = datetimeWork.Year - intYears;
            int intDaysInMonth = DateTime.DaysInMonth(intYear, datetimeWork.Month);
            datetimeStart = new DateTime(intYear, intMonth, 1);
            datetimeEnd = new DateTime(intYear, intMonth, intDaysInMonth);
			daterange.Start = datetimeStart;
			daterange.End = datetimeEnd;
			return daterange;
        }// end; GetRangeThisMonthYearsAgo

	   public static ExtCore_DateRange GetRangeThisQuarter(ExtCore_Context context, DateTime datetimeWork)
        {
			ExtCore_DateRange daterange = new ExtCore_DateRange(context);
            DateTime datetimeTemp = DateTime.Now;
			daterange.Start = GetFirstDayOfQuarter(context, datetimeTemp);
			daterange.End = GetLastDayOfQuarter(context, datetimeTemp);
			return daterange;

	   }// end; GetRangeThisQuarter

	   public static ExtCore_DateRange GetRangeThisQuarterLastYear(ExtCore_Context context, DateTime datetimeWork)
        {
			ExtCore_DateRange daterange = new ExtCore_DateRange(context);
            DateTime datetimeTemp = DateTime.Now.AddYears(-1);
			daterange.Start = GetFirstDayOfQuarter(context, datetimeTemp);
			daterange.End = GetLastDayOfQuarter(context, datetimeTemp);
			return daterange;

	   }// end; GetRangeThisQuarterLastYear

	   public static ExtCore_DateRange GetRangeThisQuarterTwoYearsAgo(ExtCore_Context context, DateTime datetimeWork)
        {
			ExtCore_DateRange daterange = new ExtCore_DateRange(context);
            DateTime datetimeTemp = DateTime.Now.AddYears(-2);
			daterange.Start = GetFirstDayOfQuarter(context, datetimeTemp);
			daterange.End = GetLastDayOfQuarter(context, datetimeTemp);
			return daterange;

	   }// end; GetRangeThisQuarterTwoYearsAgo

	   public static ExtCore_DateRange GetRangeThisQuarterYearsAgo(ExtCore_Context context, DateTime datetimeWork, int intYears)
        {
			ExtCore_DateRange daterange = new ExtCore_DateRange(context);
            DateTime datetimeTemp = DateTime.Now.AddYears(-intYears);
			daterange.Start = GetFirstDayOfQuarter(context, datetimeTemp);
			daterange.End = GetLastDayOfQuarter(context, datetimeTemp);
			return daterange;

	   }// end; GetRangeThisQuarterYearsAgo

	   /// <summary>
	   /// Uses the same weekday offset as GetRangeNextWeek, computed from datetimeWork.
	   /// </summary>
	   public static ExtCore_DateRange GetRangeThisWeek(ExtCore_Context context, DateTime datetimeWork)
        {
			ExtCore_DateRange daterange = new ExtCore_DateRange(context);
            int intStartDay = 0;
            if (datetimeWork.DayOfWeek == DayOfWeek.Sunday)
            {
                intStartDay = 0;
            }// end; if(context....
            else if (datetimeWork.DayOfWeek == DayOfWeek.Monday)
            {
                intStartDay = 1;
            }// end; if(datetimework...
            else if (datetimeWork.DayOfWeek == DayOfWeek.Tuesday)
            {
                intStartDay = 2;
            }// end; if(context.eh...
            else if (datetimeWork.DayOfWeek == DayOfWeek.Wednesday)
            {
                intStartDay = 3;

            }// end; if(context.eh..
            else if (datetimeWork.DayOfWeek == DayOfWeek.Thursday)
            {
                intStartDay = 4;
            }// end; if(context...
            else if (datetimeWork.DayOfWeek == DayOfWeek.Friday)
            {
                intStartDay = 5;
            }// end; if(context.e...
            else if (datetimeWork.DayOfWeek == DayOfWeek.Saturday)
            {
                intStartDay = 6;
            }// end; if(context.e..
            DateTime datetimeStart, datetimeEnd;
            // The offset is applied to DateTime.Now without the seven-day step. When datetimeWork
            // falls on today's weekday, the range is this week's Sunday to Saturday, carrying the
            // current time of day.
            DateTime datetimeStepOne = DateTime.Now;
            datetimeStart = datetimeStepOne.AddDays(-intStartDay);
            datetimeEnd = datetimeStart.AddDays(6);
			daterange.Start = datetimeStart;
			daterange.End = datetimeEnd;
			return daterange;

        }// end; GetRangeThisWeek

	   /// <summary>
	   /// Picks the weekend's Saturday by an offset from datetimeWork's weekday: Monday adds 5,
	   /// Friday adds 1 and Sunday steps back 1. The range then runs from that Saturday to the next
	   /// day.
	   /// </summary>
	   public static ExtCore_DateRange GetRangeThisWeekend(ExtCore_Context context, DateTime datetimeWork)
        {
			ExtCore_DateRange daterange = new ExtCore_DateRange(context);
            DateTime datetimeStart, datetimeEnd;
            // The offsets are added to DateTime.Now, so both ends carry the current time of day.
            DateTime datetimeTemp = DateTime.Now;
            if (datetimeWork.DayOfWeek == DayOfWeek.Saturday)
            {
                datetimeTemp = DateTime.Now;
            }// end; if(context.sa
            else if (datetimeWork.DayOfWeek == DayOfWeek.Sunday)
            {
                datetimeTemp = DateTime.Now.AddDays(-1);
            }// end; if(context.sun
            else if (datetimeWork.DayOfWeek == DayOfWeek.Monday)
            {
                datetimeTemp = DateTime.Now.AddDays(5);
            }// end; if(context.Mon
            else if (datetimeWork.DayOfWeek == DayOfWeek.Tuesday)
            {
                datetimeTemp = DateTime.Now.AddDays(4);
            }// end; if(context.tue
            else if (datetimeWork.DayOfWeek == DayOfWeek.Wednesday)
            {
                datetimeTemp = DateTime.Now.AddDays(3);
            }// end; if(context.w
            else if (datetimeWork.DayOfWeek == DayOfWeek.Thursday)
            {
                datetimeTemp = DateTime.Now.AddDays(2);
            }// end; if(context.t
            else if (datetimeWork.DayOfWeek == DayOfWeek.Friday)
            {
                datetimeTemp = DateTime.Now.AddDays(1);
            }// end; if(context.f
            datetimeStart = datetimeTemp;
            datetimeEnd = datetimeStart.AddDays(1);
			daterange.Start = datetimeStart;
			daterange.End = datetimeEnd;
			return daterange;

        }// end; GetRangeThisWeekend

	   /// <summary>
	   /// Covers the whole calendar year of datetimeWork, with both ends at midnight.
	   /// </summary>
	   public static ExtCore_DateRange GetRangeThisYear(ExtCore_Context context, DateTime datetimeWork)
        {
			ExtCore_DateRange daterange = new ExtCore_DateRange(context);
            DateTime datetimeStart, datetimeEnd;
            int intYear = datetimeWork.Year;
            datetimeStart = new DateTime(intYear, 1, 1);
            datetimeEnd = new DateTime(intYear, 12, 31);
			daterange.Start = datetimeStart;
			daterange.End = datetimeEnd;
			return daterange;
        }// end; GetRangeThisYear

		/// <summary>
		/// Start and End are both datetimeWork unchanged, time of day included.
		/// </summary>
		public static ExtCore_DateRange GetRangeToday(ExtCore_Context context, DateTime datetimeWork)
        {
			ExtCore_DateRange daterange = new ExtCore_DateRange(context)
			{
				Start = datetimeWork,
				End = datetimeWork
			};
			return daterange;
        }// end; GetRangeToday

		/// <summary>
		/// Both ends are one day after datetimeWork, with its time of day kept.
		/// </summary>
		public static ExtCore_DateRange GetRangeTomorrow(ExtCore_Context context, DateTime datetimeWork)
        {
			ExtCore_DateRange daterange = new ExtCore_DateRange(context)
			{
				Start = datetimeWork.AddDays(1)
			};
			daterange.End = daterange.Start;
			return daterange;
        }// end; GetRangeTomorrow

	   /// <summary>
	   /// Runs from Sunday of datetimeParm's week to datetimeParm itself.
	   /// </summary>
	   public static ExtCore_DateRange GetRangeWeekToDate(ExtCore_Context context, DateTime datetimeParm)
        {
			ExtCore_DateRange daterange = new ExtCore_DateRange(context)
	        {
					Start = GetFirstDayOfWeek(context, datetimeParm),
					End = datetimeParm
					};
			return daterange;
        }// end; GetRangeWeekToDate

	   public static ExtCore_DateRange GetRangeYear(ExtCore_Context context, int intYear)
        {
			ExtCore_DateRange daterange = new ExtCore_DateRange(context)
	        {
					Start = new DateTime(intYear, 1, 1),
					End = new DateTime(intYear, 12, 31)};
			return daterange;

        }// end; GetRangeYear

	   /// <summary>
	   /// Runs from 1 January of intYearBase to 31 December of intYearLimit; equal years give a
	   /// single year.
	   /// </summary>
	   public static ExtCore_DateRange GetRangeYears(ExtCore_Context context, int intYearBase, int intYearLimit)
        {
			ExtCore_DateRange daterange = new ExtCore_DateRange(context)
	        {
					Start = new DateTime(intYearBase, 1, 1),
					End = new DateTime(intYearLimit, 12, 31)};
			return daterange;

        }// end; GetRangeYears

	   /// <summary>
	   /// Runs from 1 January at midnight to datetimeParm, keeping its time of day.
	   /// </summary>
	   public static ExtCore_DateRange GetRangeYearToDate(ExtCore_Context context, DateTime datetimeParm)
        {
			ExtCore_DateRange daterange = new ExtCore_DateRange(context)
	        {
					Start = GetFirstDayOfYear(context, datetimeParm),
					End = datetimeParm
					};
			return daterange;

        }// end; GetRangeYearToDate

		/// <summary>
		/// Both ends are one day before datetimeParm, with its time of day kept.
		/// </summary>
		public static ExtCore_DateRange GetRangeYesterday(ExtCore_Context context, DateTime datetimeWork)
        {
			ExtCore_DateRange daterange = new ExtCore_DateRange(context)
			{
				Start = datetimeWork.AddDays(-1)
			};
			daterange.End = daterange.Start;
			return daterange;
        }// end; GetRangeYesterday

		/// <summary>
		/// Local time with seven fraction digits, 21 digits in all. The width is fixed, so text
		/// order follows time order while the local clock moves forward.
		/// </summary>
		public static string GetTimeStamp(ExtCore_Context context)
        {
	        return DateTime.Now.ToString("yyyyMMddHHmmssfffffff");
        }// end; GetTimeStamp

	    /// <summary>
	    /// Seconds and milliseconds are set to zero. The result has DateTimeKind.Unspecified
	    /// because this constructor takes no Kind.
	    /// </summary>
	    public static DateTime GetTimeWithoutSeconds(ExtCore_Context context, DateTime datetime)
        {
	        datetime = new DateTime(datetime.Year, datetime.Month, datetime.Day, datetime.Hour, datetime.Minute, 0, 0);
	        return datetime;
        }// end; GetTimeWithoutSeconds

		/// <summary>
		/// DateTime inequality compares ticks only, so two values with equal ticks but a different
		/// Kind count as unchanged.
		/// </summary>
		public static bool IfChanged(ExtCore_Context context, DateTime datetime1, DateTime datetime2)
        {
	        if (datetime1 != datetime2)
	        {
		        return true;
	        }// end; if(datetime1
	        return false;
        }// end; IfChanged

	    /// <summary>
	    /// A card stays valid through the last day of its expiry month. GetLastDayOfMonth returns
	    /// midnight of that day and today's date is also midnight, so the card counts as expired
	    /// only from day 1 of the next month.
	    /// </summary>
	    public static bool IsCreditCardExpired(ExtCore_Context context, DateTime dateExpired)
        {

	        DateTime datetimeLast = ExtCore_DateTime.GetLastDayOfMonth(context, dateExpired);
            if (DateTime.Now.Date > datetimeLast)
	        {
		        // then it is expired
		        return true;
	        }
	        return false;
        }// end; IsCreditCardExpired

	    /// <summary>
	    /// Treats a value on 1 January as probably carrying only a year; the time of day is not
	    /// checked.
	    /// </summary>
	    public static bool IsLikelyYearOnly(ExtCore_Context context, DateTime datetime)
        {
	        if (datetime.Year == 0)
	        {
		        return false;
	        }// end; if(datetime
	        if (datetime.Month == 1 && datetime.Day == 1)
	        {
		        return true;
	        }// end; if(datetime
	        return false;
        }// end; IsLikelyYearOnly

	    /// <summary>
	    /// DateTime.Parse uses the current culture, so the same text can parse differently on
	    /// machines with different settings. Any exception, including the one for null input, is
	    /// caught and reported through flgError, with DateTime.MinValue as the result.
	    /// </summary>
	    public static DateTime Parse(ExtCore_Context context, string strInput, out bool flgError)
        {
	        DateTime datetime;
	        try
	        {
		        datetime = DateTime.Parse(strInput);
		        flgError = false;
	        }// end; try
	        catch (Exception e)
	        {
		        datetime = DateTime.MinValue;
		        flgError = true;
	        }// end; catch(Exception e
	        return datetime;
        }// end; Parse

		public static DateTime? ParseNullable(ExtCore_Context context, string strInput, out bool flgError)
        {
	        // Only the exact lowercase text null maps to a null result with no error. A failed
	        // parse still returns DateTime.MinValue wrapped in the nullable, not null.
	        if (strInput == "null")
	        {
		        flgError = false;
		        return null;
	        }// end; if(strInput
	        DateTime? datetimeParsed = Parse(context, strInput, out flgError);
	        return datetimeParsed;
        }// end; ParseNullable

		public static DateTime Parse_yyyyMMdd(ExtCore_Context context, string strInput, out bool flgError)
        {
	        // The 1900 date is the fallback returned with flgError set when parsing fails.
	        DateTime datetimeReturn = new DateTime(1900, 1, 1);
	        // Removing slashes lets yyyy/MM/dd input pass the compact pattern. Replace runs before
	        // the try, so a null strInput throws NullReferenceException instead of setting
	        // flgError.
	        strInput = strInput.Replace("/", "");
	        try
	        {
		        datetimeReturn = DateTime.ParseExact(strInput, "yyyyMMdd" , CultureInfo.InvariantCulture);
	        }// end; try
	        catch (Exception e)
	        {
		        flgError = true;
		        return datetimeReturn;
	        }// end; try
	        flgError = false;
	        return datetimeReturn;
        }// end; Parse_yyyyMMdd

		public static DateTime Parse_yyyyMMdd_HH_mm_ss_Invariant(ExtCore_Context context, string strInput, out bool flgError)
        {
	        DateTime datetimeReturn = new DateTime(1900, 1, 1);
	        // Only slashes are removed, so the single space and both colons must match the pattern
	        // exactly.
	        strInput = strInput.Replace("/", "");
	        try
	        {
		        datetimeReturn = DateTime.ParseExact(strInput, "yyyyMMdd HH:mm:ss" , CultureInfo.InvariantCulture);
	        }// end; try
	        catch (Exception e)
	        {
		        flgError = true;
		        return datetimeReturn;
	        }// end; catch(Exception e
	        flgError = false;
	        return datetimeReturn;
        }// end; Parse_yyyyMMdd_HH_mm_ss_Invariant

		public static DateTime Parse_yyyyMMdd_HHmmss_Invariant(ExtCore_Context context, string strInput, out bool flgError)
        {
	        DateTime datetimeReturn = new DateTime(1900, 1, 1);
	        strInput = strInput.Replace("/", "");
	        try
	        {
		        // Expects six time digits after a single space, with hours in 24-hour form.
		        datetimeReturn = DateTime.ParseExact(strInput, "yyyyMMdd HHmmss" , CultureInfo.InvariantCulture);
	        }// end; try
	        catch (Exception e)
	        {
		        flgError = true;
		        return datetimeReturn;
	        }// end; catch(Exception e
	        flgError = false;
	        return datetimeReturn;
        }// end; Parse_yyyyMMdd_HHmmss_Invariant

		public static DateTime ParseExact(ExtCore_Context context, string strDate, string strDateCultureFormat, out bool flgError)
        {
	        // strDateCultureFormat is like "MM/dd/yyyy"
	        // or like "dd/MM/yyyy" for countries
	        DateTime datetimeReturn;
	        // The en-US format info supplies month names and the '/' date separator for the
	        // caller's pattern, whatever the machine's culture is.
	        CultureInfo ci = new CultureInfo("en-US");
	        try
	        {
		        datetimeReturn = DateTime.ParseExact(strDate, strDateCultureFormat, ci.DateTimeFormat);
		        flgError = false;
	        }// end; try
	        catch (Exception e)
	        {
		        datetimeReturn = new DateTime(1900, 1, 1);
		        flgError = true;
	        }// end; catch(Exception e
	        return datetimeReturn;
        }// end; ParseExact

	    /// <summary>
	    /// There is no error flag: a failed parse returns the 1900 fallback, which callers receive
	    /// as an ordinary value.
	    /// </summary>
	    public static DateTime ParseMMddyyyy(ExtCore_Context context, string strMMddyyyy)
        {
	        CultureInfo ci = new CultureInfo("en-US");
	        DateTime datetimeReturn = new DateTime(1900, 1, 1);
	        strMMddyyyy = strMMddyyyy.Replace("/", "");
	        try
	        {
		        datetimeReturn = DateTime.ParseExact(strMMddyyyy, "MMddyyyy", ci.DateTimeFormat);
	        }// end; try
	        catch (Exception e)
	        {
	        }// end; catch(Exception e
	        return datetimeReturn;
        }// end; ParseMMddyyyy

	    public static string ToQuotedString(ExtCore_Context context, DateTime datetime)
        {
	        string strQuotedString;
	        // Wraps the compact yyyyMMdd date in single quotes.
	        strQuotedString = "'" + datetime.ToString("yyyyMMdd") + "'";
	        return strQuotedString;
        }// end; ToQuotedString

	    public static string ToString_ByTimePassed(ExtCore_Context context, DateTime datetime)
        {
	        int intDaysPassed;
	        int intSecondsPassed;
	        TimeSpan oTimePassed;

	        // Measures time since datetime on the local clock. The casts truncate toward zero, so
	        // 47 hours counts as 1 day.
	        oTimePassed = DateTime.Now.Subtract(datetime);
	        intDaysPassed = (int)oTimePassed.TotalDays;
	        intSecondsPassed = (int)oTimePassed.TotalSeconds;
	        // Values more than a day in the future and values 31 days or older return null. A
	        // future value less than a day ahead truncates to 0 days, and its negative seconds
	        // fall into just now.
	        if (intDaysPassed < 0 || intDaysPassed >= 31)
	        {
		        return null;
	        }

	        // The seconds bands are checked first: 150 seconds gives floor(2.5) = 2 minutes, 5000
	        // seconds gives 1 hour ago, and 40000 seconds gives 11 hours.
	        if (intSecondsPassed < 60)
	        {
		        return "just now";
	        }
	        if (intSecondsPassed < 120)
	        {
		        return "1 minute ago";
	        }
	        if (intSecondsPassed < 3600)
	        {
		        return String.Format("{0} minutes ago", Math.Floor((double)intSecondsPassed / 60));
	        }
	        if (intSecondsPassed < 7200)
	        {
		        return "1 hour ago";
	        }
	        if (intSecondsPassed < 86400)
	        {
		        return String.Format("{0} hours ago", Math.Floor((double)intSecondsPassed / 3600));
	        }
	        // Past 86400 seconds the day counts take over: 1 day gives yesterday, 2-6 days give N
	        // days, and 7-30 days round up to weeks, so 10 days gives ceiling(10/7) = 2 weeks.
	        if (intDaysPassed == 1)
	        {
		        return "yesterday";
	        }
	        if (intDaysPassed < 7)
	        {
		        return String.Format("{0} days ago", intDaysPassed);
	        }
	        if (intDaysPassed < 31)
	        {
		        return String.Format("{0} weeks ago", Math.Ceiling((double)intDaysPassed / 7));
	        }
	        return null;
        }// end; ToString_ByTimePassed

	    public static string ToString_CultureSensitive(ExtCore_Context context, DateTime datetime)
        {
	        string strDateTime;
	        // The d specifier is the current culture's short date pattern.
	        strDateTime = datetime.ToString("d");
	        return strDateTime;
        }// end; ToString_CultureSensitive

	    public static string ToString_CultureSensitive_D(ExtCore_Context context, DateTime datetime)
        {
	        string strDateTime;
	        // The D specifier is the current culture's long date pattern.
	        strDateTime = datetime.ToString("D");
	        return strDateTime;
        }// end; ToString_CultureSensitive_D

	    public static string ToString_CultureSensitive_F(ExtCore_Context context, DateTime datetime)
        {
	        string strDateTime;
	        // The F specifier is the current culture's long date plus long time.
	        strDateTime = datetime.ToString("F");
	        return strDateTime;
        }// end; ToString_CultureSensitive_F

	    public static string ToString_CultureSensitive_g(ExtCore_Context context, DateTime datetime)
        {
	        string strDateTime;
	        // The g specifier is the current culture's short date plus short time.
	        strDateTime = datetime.ToString("g");
	        return strDateTime;
        }// end; ToString_CultureSensitive_g

	    public static string ToString_Time_CultureSensitive(ExtCore_Context context, DateTime datetime)
        {
	        string strDateTimeTime;
	        // Joins the culture's short date and short time with one space.
	        strDateTimeTime = datetime.ToString("d") + " " + datetime.ToString("t");
	        return strDateTimeTime;
        }// end; ToString_Time_CultureSensitive

	    public static string ToString_yyyyMMdd(ExtCore_Context context, DateTime datetime)
        {
			// This is the same compact pattern that Parse_yyyyMMdd reads back.
			string strDateTime = datetime.ToString("yyyyMMdd");
	        return strDateTime;
        }// end; ToString_yyyyMMdd

	    public static string ToString_yyyyMMdd_HH_mm_ss_Invariant(ExtCore_Context context, DateTime datetime)
        {
	        string strDateTimeTime;
	        // Produces the layout Parse_yyyyMMdd_HH_mm_ss_Invariant expects, with hours in 24-hour
	        // form.
	        strDateTimeTime = datetime.ToString("yyyyMMdd HH:mm:ss");

	        return strDateTimeTime;
        }// end; ToString_yyyyMMdd_HH_mm_ss_Invariant

	    public static string ToString_yyyyMMdd_HHmmss_Invariant(ExtCore_Context context, DateTime datetime)
        {
	        string strDateTimeTime;
	        // Produces the layout Parse_yyyyMMdd_HHmmss_Invariant expects.
	        strDateTimeTime = datetime.ToString("yyyyMMdd HHmmss");

	        return strDateTimeTime;
        }// end; ToString_yyyyMMdd_HHmmss_Invariant

	    public static string ToStringOnAt_CultureSensitive(ExtCore_Context context, DateTime datetime)
        {
	        string strDateTimeTime;
	        // Wraps the culture's short date and short time in fixed English words.
	        strDateTimeTime = "on " + datetime.ToString("d") + " at " + datetime.ToString("t");

	        return strDateTimeTime;
        }// end; ToStringOnAt_CultureSensitive

	    public static string ToStringUTC(ExtCore_Context context, DateTime datetime)
        {
	        DateTime datetimeUTC;
	        string strFormat = "yyyyMMdd'T'HHmmss'Z'";
	        // ToUniversalTime converts Local and Unspecified values as local time and leaves Utc
	        // values as they are. The quoted T and Z are literals, giving the compact ISO 8601
	        // basic form.
	        datetimeUTC = datetime.ToUniversalTime();
	        return datetimeUTC.ToString(strFormat);
        }
    }// end; class
}// end; namespace
