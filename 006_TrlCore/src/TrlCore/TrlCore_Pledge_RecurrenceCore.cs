namespace TrlCore {
        using System;
    using System.Collections.Generic;
	 
    /// <summary>
    /// Handles the details of all of the calculations required for
    /// the recurrence patterns that are mixed into the variety of business entities
    /// </summary>
	public class TrlCore_Pledge_RecurrenceCore
	{
		/// <summary>
		/// Every method here is static and takes its own context; this field is only set by the
		/// constructor.
		/// </summary>
		public TrlCore_Context context; //access to object space context
		private const int DAYS_IN_A_WEEK = 7;

        /// <summary>
        /// create a new core with the specified context
        /// </summary>
        /// <param name="context"></param>
        public TrlCore_Pledge_RecurrenceCore(TrlCore_Context context)
        {
            this.context = context;
        }
 
		/// <summary>
		/// Determine the number of recurrences that actually occur
		/// between the started and stop times
		/// </summary>
		/// <param name="context"></param>
		/// <param name="rec"></param>
		/// <param name="startDate"></param>
		/// <param name="enddate"></param>
		/// <returns></returns>
		private static List<DateTime> CalculateDailyRecurrenceDatesInInterval(TrlCore_Context context,
            TrlCore_Pledge_RecurrencePattern rec,
			DateTime startDate, DateTime enddate)
		{
			Console.WriteLine(ExtCore.ExtCore_Debug.GetSourceLoc("CalculateDailyRecurrenceDatesInInterval",@"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\Other\TrlCore_Pledge_RecurrenceCore.CS",27));
			if ((rec.intRecurEvery != 1) && (startDate > rec.StartDate))
			{
				TimeSpan dayswithoffset = startDate.Subtract(rec.StartDate);
				// Moves the start back to an occurrence at or before the requested start. Example:
				// the pattern starts Jan 1, every 3 days, requested Jan 12. That is 11 days
				// elapsed, (11-1)/3 = 3, so stepping restarts at Jan 1 + 9 = Jan 10.
				int intTotalRecurrence = (dayswithoffset.Days-1)/rec.intRecurEvery;
				startDate = rec.StartDate.AddDays((intTotalRecurrence * rec.intRecurEvery));
				Console.WriteLine(ExtCore.ExtCore_Debug.GetSourceLoc("CalculateDailyRecurrenceDatesInInterval", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\Other\TrlCore_Pledge_RecurrenceCore.CS", 41));
			}
			List<DateTime> listDates = new List<DateTime>();
			DateTime curdate = startDate;
			int intCount = 1;

			// intRecurEvery must be at least 1; with 0, curdate never advances and the loop does
			// not end.
			while (curdate <= enddate)
			{
				Console.WriteLine(ExtCore.ExtCore_Debug.GetSourceLoc("CalculateDailyRecurrenceDatesInInterval", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\Other\TrlCore_Pledge_RecurrenceCore.CS", 55));
				// Only the date comes from the stepped value; the time of day always comes from
				// the pattern's StartTime.
				listDates.Add(new DateTime(curdate.Year, curdate.Month, curdate.Day, rec.StartTime.Hours, rec.StartTime.Minutes, rec.StartTime.Seconds));
				curdate = startDate.AddDays(intCount * rec.intRecurEvery);
				intCount = intCount + 1;
			}
			Console.WriteLine(ExtCore.ExtCore_Debug.GetSourceLoc("CalculateDailyRecurrenceDatesInInterval", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\Other\TrlCore_Pledge_RecurrenceCore.CS",60));
			return listDates;
		}

		/// <summary>
		/// Calculate the occurrence dates in the interval starting at startdate inclusive, and ending at enddate just before the recurrence data hits
		/// </summary>
		/// <param name="context"></param>
		/// <param name="pledgerecurrencepattern"></param>
		/// <param name="datetimeStart"></param>
		/// <param name="datetimeEnd"></param>
		/// <returns></returns>
		public static List<DateTime> CalculateDatesInInterval(TrlCore_Context context, TrlCore_Pledge_RecurrencePattern pledgerecurrencepattern, DateTime datetimeStart, DateTime datetimeEnd)
		{

			// The requested interval is narrowed to the pattern's own start and computed end
			// before any dates are produced.
			if (datetimeStart < pledgerecurrencepattern.StartDate)
				datetimeStart = pledgerecurrencepattern.StartDate;

			DateTime realEndTime = RealRecurrenceEndTime(context, pledgerecurrencepattern);
			if (realEndTime < datetimeEnd)
				datetimeEnd = realEndTime;
			// Overwrites the caller's pattern EndDate with the computed end. This is
			// DateTime.MaxValue when the pattern never ends.
			pledgerecurrencepattern.EndDate = realEndTime;
			switch (pledgerecurrencepattern.RecurrenceType) 
			{
				case TrlCore_Enum_Pledge_RecurrenceType.Daily:
					Console.WriteLine(ExtCore.ExtCore_Debug.GetSourceLoc("CalculateDatesInInterval",@"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\Other\TrlCore_Pledge_RecurrenceCore.CS", 95) + " Daily");
					return CalculateDailyRecurrenceDatesInInterval(context, pledgerecurrencepattern, datetimeStart, datetimeEnd);
				case TrlCore_Enum_Pledge_RecurrenceType.Weekly:
					Console.WriteLine(ExtCore.ExtCore_Debug.GetSourceLoc("CalculateDatesInInterval", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\Other\TrlCore_Pledge_RecurrenceCore.CS",99) + " Weekly");
					return CalculateWeeklyRecurrenceDatesInInterval(context, pledgerecurrencepattern, datetimeStart, datetimeEnd);
				case TrlCore_Enum_Pledge_RecurrenceType.Monthly:
                case TrlCore_Enum_Pledge_RecurrenceType.Quarterly:
					Console.WriteLine(ExtCore.ExtCore_Debug.GetSourceLoc("CalculateDatesInInterval", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\Other\TrlCore_Pledge_RecurrenceCore.CS", 104) + " Monthly or Quarterly");
					return CalculateMonthlyRecurrenceDatesInInterval(context, pledgerecurrencepattern, datetimeStart, datetimeEnd);

				case TrlCore_Enum_Pledge_RecurrenceType.Yearly:
					Console.WriteLine(ExtCore.ExtCore_Debug.GetSourceLoc("CalculateDatesInInterval", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\Other\TrlCore_Pledge_RecurrenceCore.CS",108) + " Yearly");
					return CalculateYearlyRecurrenceDatesInInterval(context, pledgerecurrencepattern, datetimeStart, datetimeEnd);
			}
			Console.WriteLine(ExtCore.ExtCore_Debug.GetSourceLoc("CalculateDatesInInterval",@"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\Other\TrlCore_Pledge_RecurrenceCore.CS",115));
			// Reached for any recurrence type not listed above, so callers receive null, not an
			// empty list.
			return null;
		}

		/// <summary>
		/// Calculate the number of months that are present between the start and end dates, essentially inclusively
		/// </summary>
		/// <param name="context"></param>
		/// <param name="startDate"></param>
		/// <param name="enddate"></param>
		/// <returns></returns>
		public static int CalculateMonthDifference( TrlCore_Context context, DateTime startDate, DateTime enddate)
		{
			// Counts whole calendar months between the two dates, ignoring days and argument
			// order. Jan 31 to Feb 1 gives 1, and Jan to Mar of the following year gives 14.
			return Math.Abs(12 * (startDate.Year - enddate.Year) + startDate.Month - enddate.Month);
		}
 
		/// <summary>
		/// Determine the number of monthly recurrences occur
		/// </summary>
		/// <param name="context"></param>
		/// <param name="rec"></param>
		/// <param name="startDate"></param>
		/// <param name="enddate"></param>
		/// <returns></returns>
		private static List<DateTime> CalculateMonthlyRecurrenceDatesInInterval( TrlCore_Context context, TrlCore_Pledge_RecurrencePattern rec,
			DateTime startDate, DateTime enddate)
		{
			List<DateTime> listDates = new List<DateTime>();

			if (rec.intRecurEvery != 1 && startDate > rec.StartDate)
			{
				Console.WriteLine(ExtCore.ExtCore_Debug.GetSourceLoc("CalculateMonthlyRecurrenceDatesInInterval", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\Other\TrlCore_Pledge_RecurrenceCore.CS",142));
				int tmpelapsed = CalculateMonthDifference(context, rec.StartDate, startDate);
				// Pulls the month back to the last stepped month at or before the requested start,
				// keeping the requested day. Example: the pattern starts Jan 15, every 3 months,
				// requested Jun 20. That is 5 months elapsed, 5/3*3 = 3, so the start becomes Apr
				// 20. When the elapsed count is already a multiple, startDate is kept as is.
				if (tmpelapsed % rec.intRecurEvery != 0)
				{
					System.DateTime newEndYear = rec.StartDate.AddMonths(tmpelapsed / rec.intRecurEvery * rec.intRecurEvery);
					startDate = new System.DateTime(newEndYear.Year, newEndYear.Month, startDate.Day);
				}
				Console.WriteLine(ExtCore.ExtCore_Debug.GetSourceLoc("CalculateMonthlyRecurrenceDatesInInterval",@"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\Other\TrlCore_Pledge_RecurrenceCore.CS",150));
			}
			DateTime curdate = startDate;
			int intCount = 1;
			while (curdate <= enddate)
			{
				foreach (int interestDateOfMonth in rec.listDates)
				{
					if (DateTime.DaysInMonth(curdate.Year, curdate.Month) >= interestDateOfMonth)
					{
						DateTime tmpdate = new System.DateTime(curdate.Year, curdate.Month, interestDateOfMonth, rec.StartTime.Hours, rec.StartDate.Minute, rec.StartDate.Second);
						// Only dates inside the interval are kept, compared by date alone, with
						// time of day ignored and both ends inclusive.
						if (((tmpdate.Date <= enddate.Date) && (tmpdate.Date >= startDate.Date)))
						{
							listDates.Add(tmpdate);
						}
					}
					else
					{
						DateTime temp = new System.DateTime(curdate.Year, curdate.Month, curdate.Day, rec.StartTime.Hours, rec.StartDate.Minute, rec.StartDate.Second);
						if (((temp.Date <= enddate.Date) && (temp.Date >= startDate.Date)))
						{
							listDates.Add(temp);
						}
					}
				}
				// Each step is taken from the fixed start rather than from the previous step,
				// because AddMonths clamps to the month's last day. Jan 31 stepped twice by one
				// month gives Mar 28, but Jan 31 plus two months gives Mar 31.
				curdate = startDate.AddMonths(intCount * rec.intRecurEvery);
				intCount = intCount + 1;
			}
			Console.WriteLine(ExtCore.ExtCore_Debug.GetSourceLoc("CalculateMonthlyRecurrenceDatesInInterval", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\Other\TrlCore_Pledge_RecurrenceCore.CS",213));
			return listDates;
		}

		/// <summary>
		/// Determine the number of recurrences that actually occur
		/// between the started and stop times
		/// </summary>
		/// <param name="context"></param>
		/// <param name="rec"></param>
		/// <param name="startDate"></param>
		/// <param name="enddate"></param>
		/// <returns></returns>
		private static List<DateTime> CalculateWeeklyRecurrenceDatesInInterval( TrlCore_Context context, TrlCore_Pledge_RecurrencePattern rec,
			DateTime startDate, DateTime enddate)
		{
			Console.WriteLine(ExtCore.ExtCore_Debug.GetSourceLoc("CalculateWeeklyRecurrenceDatesInInterval",@"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\Other\TrlCore_Pledge_RecurrenceCore.CS",229));
			List<DateTime> listDates = new List<DateTime>();
			if (rec.intRecurEvery != 1 && startDate > rec.StartDate)
			{
				DateTime tempStart = rec.StartDate;
				TimeSpan dayswithoffset = startDate.Subtract(rec.StartDate);
				// Same realignment, in whole multiples of intRecurEvery weeks. Example: the
				// pattern starts Jan 1, every 2 weeks, requested Feb 1. That is 31 days, (31-1)/14
				// = 2, so stepping restarts at Jan 1 + 28 = Jan 29.
				int intTotalRecurrence = (dayswithoffset.Days-1)/(rec.intRecurEvery * 7);
				startDate = tempStart.AddDays(intTotalRecurrence * rec.intRecurEvery * DAYS_IN_A_WEEK);
			}
			DateTime realstart = startDate;
			DateTime curdate = realstart;
			int intCount = 1;
			while (curdate <= enddate)
			{
				listDates.Add(new DateTime(curdate.Year, curdate.Month, curdate.Day, rec.StartTime.Hours, rec.StartTime.Minutes, rec.StartTime.Seconds));
				curdate = realstart.AddDays((intCount * 7 * rec.intRecurEvery));
                intCount = intCount + 1;
			}
			
			Console.WriteLine(ExtCore.ExtCore_Debug.GetSourceLoc("CalculateWeeklyRecurrenceDatesInInterval", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\Other\TrlCore_Pledge_RecurrenceCore.CS",258));
			return listDates;
		}

		/// <summary>
		/// Determine the number of recurrences that actually occur between the actual start and stop dates
		/// </summary>
		/// <param name="context"></param>
		/// <param name="rec"></param>
		/// <param name="startDate"></param>
		/// <param name="enddate"></param>
		/// <returns></returns>
		private static List<DateTime> CalculateYearlyRecurrenceDatesInInterval( TrlCore_Context context, TrlCore_Pledge_RecurrencePattern rec, DateTime startDate, DateTime enddate)
		{
			List<DateTime> listDates = new List<DateTime>();
			Console.WriteLine(ExtCore.ExtCore_Debug.GetSourceLoc("CalculateYearlyRecurrenceDatesInInterval", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\Other\TrlCore_Pledge_RecurrenceCore.CS",268) + " enddate.year=" + enddate.Year.ToString() + " startdate.year=" + startDate.Year.ToString() + " intRecurEvery=" + rec.intRecurEvery.ToString());
			// Years are counted from startDate's year, and the years of both ends are included.
			// Dates outside the interval are filtered out below.
			for (int inty = 0; inty <= (enddate.Year - startDate.Year); inty++)
			{
				if (inty % rec.intRecurEvery == 0)
				{
					foreach (TrlCore_Enum_Pledge_Month interestMonth in rec.listMonths)
					{
						// A day the month does not have is skipped for that month, with no
						// fallback. Day 31 never lands in April, and day 29 lands in February only
						// in leap years.
						if (DateTime.DaysInMonth(startDate.Year + inty, (int)interestMonth) >= rec.intDayOfMonthInYearlyRecurrence)
						{
							DateTime tmpdate = new System.DateTime(startDate.Year + inty, (int)interestMonth, rec.intDayOfMonthInYearlyRecurrence, rec.StartTime.Hours, rec.StartDate.Minute, rec.StartDate.Second);
							if (((tmpdate.Date <= enddate.Date) && (tmpdate.Date >= startDate.Date)))
							{
								Console.WriteLine(ExtCore.ExtCore_Debug.GetSourceLoc("CalculateYearlyRecurrenceDatesInInterval",@"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\Other\TrlCore_Pledge_RecurrenceCore.CS",287) + " inty=" + inty.ToString() + " tmpdate=" + tmpdate.ToString());
								listDates.Add(tmpdate);
							}
						}
					}
				}
			}
			return listDates;
		}


		 
		/// <summary>
		///  Given a pattern and a date, get the next date after the date given that conforms to the pattern
		/// </summary>
		/// <param name="context"></param>
		/// <param name="rec"></param>
		/// <param name="dateCurrent"></param>
		/// <returns></returns>
		private static DateTime GetNextDailyRecurrence( TrlCore_Context context, TrlCore_Pledge_RecurrencePattern rec, DateTime dateCurrent )
		{
			// Searches from dateCurrent to intRecurEvery years later and takes the earliest date
			// found. The daily helper is called directly, so the window is not cut at the
			// pattern's end and EndDate is left untouched.
			List<DateTime> interestDates = CalculateDailyRecurrenceDatesInInterval(context, rec, dateCurrent, dateCurrent.AddYears(rec.intRecurEvery));
			// DateTime.MaxValue comes back when the window holds no date, while GetNextRecurrence
			// itself uses DateTime.MinValue for none, so callers must test both.
			DateTime nextDate = DateTime.MaxValue;
			foreach( DateTime interestDateTime in interestDates )
			{
				if (interestDateTime < nextDate)
					nextDate = interestDateTime;
			}
			return nextDate;
		}
	
	 
		/// <summary>
		/// Given a a recurrence patten, and a date, get the date greater than the given date that fits the recurrence pattern
		/// </summary>
		/// <param name="context"></param>
		/// <param name="rec"></param>
		/// <param name="dateCurrent"></param>
		/// <returns></returns>
		private static DateTime GetNextMonthlyRecurrence(TrlCore_Context context, TrlCore_Pledge_RecurrencePattern rec, DateTime dateCurrent)
		{
			// The window spans one step of intRecurEvery months after dateCurrent.
			List<DateTime> interestDates = CalculateMonthlyRecurrenceDatesInInterval(context, rec, dateCurrent, dateCurrent.AddMonths(rec.intRecurEvery));
			DateTime nextDate = DateTime.MaxValue;
			foreach( DateTime interestDateTime in interestDates )
			{
				if (interestDateTime < nextDate)
					nextDate = interestDateTime;
			}
			return nextDate;
		}
		

		/// <summary>
		/// Given a recurrence pattern and a current Date, determine the next Date in the-future that matches
		/// the RecurrencePattern On failure, return Date.MinValue
		/// </summary>
		/// <param name="context"></param>
		/// <param name="pledgerecurrencepattern"></param>
		/// <param name="datetimeCurrent"></param>
		/// <returns></returns>
		public static DateTime GetNextRecurrence( TrlCore_Context context, TrlCore_Pledge_RecurrencePattern pledgerecurrencepattern, DateTime datetimeCurrent )
		{
			// A time before the pattern begins gets the first occurrence itself.
			if (datetimeCurrent.Date < pledgerecurrencepattern.StartDate)
				return pledgerecurrencepattern.StartDateWithTime;
			DateTime realEndTime = RealRecurrenceEndTime(context, pledgerecurrencepattern);
			// After the pattern's last day there is no next occurrence, and DateTime.MinValue
			// signals it.
			if (datetimeCurrent.Date > realEndTime.Date)
				return DateTime.MinValue;

			Console.WriteLine(ExtCore.ExtCore_Debug.GetSourceLoc("GetNextRecurrence",@"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\Other\TrlCore_Pledge_RecurrenceCore.CS",342) + " :rec.RecurrenceType=" + pledgerecurrencepattern.RecurrenceType.ToString());
			switch (pledgerecurrencepattern.RecurrenceType) 
			{
				case TrlCore_Enum_Pledge_RecurrenceType.Daily:
					return GetNextDailyRecurrence(context, pledgerecurrencepattern, datetimeCurrent);
				case TrlCore_Enum_Pledge_RecurrenceType.Weekly:
					return GetNextWeeklyRecurrence(context, pledgerecurrencepattern, datetimeCurrent);
				case TrlCore_Enum_Pledge_RecurrenceType.Monthly:
                case TrlCore_Enum_Pledge_RecurrenceType.Quarterly:
					return GetNextMonthlyRecurrence(context, pledgerecurrencepattern, datetimeCurrent);
				case TrlCore_Enum_Pledge_RecurrenceType.Yearly:
					return GetNextYearlyRecurrence(context, pledgerecurrencepattern, datetimeCurrent);
			}
			return DateTime.MinValue;
		}
		

		/// <summary>
		/// Given a recurrence pattern and a date, get the next date after the given date that fits the pattern
		/// </summary>
		/// <param name="context"></param>
		/// <param name="rec"></param>
		/// <param name="dateCurrent"></param>
		/// <returns></returns>
		private static DateTime GetNextWeeklyRecurrence( TrlCore_Context context, TrlCore_Pledge_RecurrencePattern rec, DateTime dateCurrent)
		{
			// Goes through CalculateDatesInInterval, so the window is clamped to the pattern's
			// start and end, and the pattern's EndDate is rewritten as a side effect.
			List<DateTime> interestDates = CalculateDatesInInterval(context, rec, dateCurrent, dateCurrent.AddDays((rec.intRecurEvery * 7)));

			DateTime nextDate = DateTime.MaxValue;
			foreach( DateTime interestDateTime in interestDates )
			{
				if (interestDateTime < nextDate)
					nextDate = interestDateTime;
			}
			return nextDate;
		}
		 

		/// <summary>
		/// given a recurrence pattern and a datetime, get the next datetime after the given datetime that matches the
		/// recurrence pattern
		/// </summary>
		/// <param name="context"></param>
		/// <param name="rec"></param>
		/// <param name="dateCurrent"></param>
		/// <returns></returns>
		private static DateTime GetNextYearlyRecurrence(TrlCore_Context context, TrlCore_Pledge_RecurrencePattern rec, DateTime dateCurrent)
		{
			// The window spans intRecurEvery years after dateCurrent, enough to reach the next
			// stepped year.
			List<DateTime> interestDates = CalculateYearlyRecurrenceDatesInInterval(context, rec, dateCurrent, dateCurrent.AddYears(rec.intRecurEvery));
			DateTime nextDate = DateTime.MaxValue;
			foreach( DateTime interestDateTime in interestDates )
			{
				if (interestDateTime < nextDate)
					nextDate = interestDateTime;
			}
			return nextDate;
		}

		/// <summary>
		/// see if the dateCurrent is in the daily recurrence
		/// </summary>
		/// <param name="context"></param>
		/// <param name="rec"></param>
		/// <param name="dateCurrent"></param>
		/// <returns></returns>
		private static bool IsDateTimeInDailyRecurrence( TrlCore_Context context, TrlCore_Pledge_RecurrencePattern rec, DateTime dateCurrent )
		{
			// The whole days since the pattern start must be a multiple of intRecurEvery. With a
			// start of Jan 1, every 3 days, Jan 7 (6 days) matches and Jan 8 does not.
			if (((dateCurrent.Date - rec.StartDate).TotalDays % rec.intRecurEvery) != 0.0d)
			{
				return false;
			}
			return IsTimeRight(context, rec, dateCurrent);
		}

		/// <summary>
		/// Determine whether the given datetime qualifies for the monthly recurrence
		/// </summary>
		/// <param name="context"></param>
		/// <param name="rec"></param>
		/// <param name="dateCurrent"></param>
		/// <returns></returns>
		private static bool IsDateTimeInMonthlyRecurrence( TrlCore_Context context, TrlCore_Pledge_RecurrencePattern rec, DateTime dateCurrent )
		{
            if (rec.listDates.Contains(dateCurrent.Day)!=true)
            {
                return false;
            }
            // The month distance must be a multiple of intRecurEvery. With a start in January,
            // every 2 months, March and May pass and April fails.
            int difference = CalculateMonthDifference(context, rec.StartDate, dateCurrent);
			if (difference % rec.intRecurEvery != 0)
				return false;

            DateTime curMonth = rec.StartDate.AddMonths(difference);
            if (DateTime.DaysInMonth(curMonth.Year, curMonth.Month) < dateCurrent.Day)
				return false;
			return IsTimeRight(context, rec, dateCurrent);
		}


		/// <summary>
		/// Is the dateCurrent a match for the recurrence pattern?
		/// </summary>
		/// <param name="context"></param>
		/// <param name="pledgerecurrencepattern"></param>
		/// <param name="datetimeCurrent"></param>
		/// <returns></returns>
		public static bool IsDateTimeInRecurrence( TrlCore_Context context, TrlCore_Pledge_RecurrencePattern pledgerecurrencepattern, DateTime datetimeCurrent )
		{
			if (datetimeCurrent.Date < pledgerecurrencepattern.StartDate)
				return false;
			DateTime realEndTime = RealRecurrenceEndTime(context, pledgerecurrencepattern);
			if (datetimeCurrent.Date > realEndTime.Date)
				return false;

			switch (pledgerecurrencepattern.RecurrenceType) 
			{
				case TrlCore_Enum_Pledge_RecurrenceType.Daily:
					return IsDateTimeInDailyRecurrence(context, pledgerecurrencepattern, datetimeCurrent);
				case TrlCore_Enum_Pledge_RecurrenceType.Weekly:
					return IsDateTimeInWeeklyRecurrence(context, pledgerecurrencepattern, datetimeCurrent);
				case TrlCore_Enum_Pledge_RecurrenceType.Monthly:
					return IsDateTimeInMonthlyRecurrence(context, pledgerecurrencepattern, datetimeCurrent);
				case TrlCore_Enum_Pledge_RecurrenceType.Yearly:
					return IsDateTimeInYearlyRecurrence(context, pledgerecurrencepattern, datetimeCurrent);
			}
			// Also reached for Quarterly, which has no case in this switch, so such patterns
			// report no match here.
			return false;
		}

		/// <summary>
		/// Determines whether the given dateCurrent fits the weekly recurrence
		/// </summary>
		/// <param name="context"></param>
		/// <param name="rec"></param>
		/// <param name="dateCurrent"></param>
		/// <returns></returns>
		private static bool IsDateTimeInWeeklyRecurrence( TrlCore_Context context, TrlCore_Pledge_RecurrencePattern rec, DateTime dateCurrent )
		{
			if (rec.listWeekdays.Contains(dateCurrent.DayOfWeek)!=true)
            {
                return false;
            }
            // The first occurrence on each listed weekday is the pattern start moved forward at
            // most six days.
            DateTime tmpdateStart = rec.StartDateWithTime;
			//Shift the start our original start until we match the day of the week we are interested in, starting from the start date
			while (dateCurrent.DayOfWeek != tmpdateStart.DayOfWeek)
				tmpdateStart = tmpdateStart.AddDays(1);
			// Compares full date and time, so a matching day earlier in the day than the first
			// occurrence's time is rejected.
			if (dateCurrent < tmpdateStart)
				return false;
			// Example: the start is Monday Jan 1, Wednesdays, every 2 weeks. The first match is
			// Jan 3, then Jan 17 and Jan 31.
			if ((((dateCurrent.Date - tmpdateStart.Date)).TotalDays % (rec.intRecurEvery * 7)) != 0.0d)
				return false;
			return IsTimeRight(context, rec, dateCurrent);
		}
		
		/// <summary>
		/// Determine whether the given datetime qualifies for the yearly recurrence
		/// </summary>
		/// <param name="context"></param>
		/// <param name="rec"></param>
		/// <param name="dateCurrent"></param>
		/// <returns></returns>
		private static bool IsDateTimeInYearlyRecurrence(TrlCore_Context context, TrlCore_Pledge_RecurrencePattern rec, DateTime dateCurrent)
		{
			// Only the year step is tested here. With start year Y, every 2 years, Y+2 passes and
			// Y+3 fails.
			if (((dateCurrent.Year - rec.StartDate.Year) % rec.intRecurEvery) != 0)
				return false;
			return IsTimeRight(context, rec, dateCurrent);
		}

		/// <summary>
		/// See whether the given time is in the right time
		/// </summary>
		/// <param name="context"></param>
		/// <param name="rec"></param>
		/// <param name="dateCurrent"></param>
		/// <returns></returns>
		private static bool IsTimeRight( TrlCore_Context context, TrlCore_Pledge_RecurrencePattern rec, DateTime dateCurrent )
		{

			// Seconds are dropped, so 09:30:45 is compared as 09:30.
			TimeSpan curtime = new System.TimeSpan(dateCurrent.Hour, dateCurrent.Minute, 0);
			// With an end time, the match is the inclusive window from start to end within one
			// day, without wrapping past midnight. An end earlier than the start therefore matches
			// nothing. Without an end time, only the exact start minute matches.
			if (rec.UseEndTime)
			{
				if (curtime >= rec.StartDateWithTime.TimeOfDay)
				{
					return curtime <= rec.EndDateWithTime.TimeOfDay;
				}
				return false;
			}
			else
			{
				if (curtime == rec.StartDateWithTime.TimeOfDay)
					return true;
				return false;
			}
		}

		/// <summary>
		/// Determine the last daily recurrence
		/// </summary>
		/// <param name="context"></param>
		/// <param name="rec"></param>
		/// <returns></returns>
		private static DateTime RealDailyRecurrenceEndTime( TrlCore_Context context, TrlCore_Pledge_RecurrencePattern rec )
		{
            // The last occurrence is the start plus (count - 1) steps, so 5 occurrences every 2
            // days from Jan 1 end on Jan 9. A count of 0 puts the end one step before the start.
            return rec.StartDate.AddDays((rec.intEndAfterOccurences-1) * rec.intRecurEvery);
		}
		

		/// <summary>
		/// Calculate the last date monthly recurrence
		/// </summary>
		/// <param name="context"></param>
		/// <param name="rec"></param>
		/// <returns></returns>
		private static DateTime RealMonthlyRecurrenceEndTime( TrlCore_Context context, TrlCore_Pledge_RecurrencePattern rec )
		{
            // Example: 4 occurrences every 3 months from Jan 15 end on Oct 15.
            return rec.StartDate.AddMonths((rec.intEndAfterOccurences - 1)*rec.intRecurEvery);
		}
		
		/// <summary>
		/// Given a pledge recurrence pattern, determine the last datetime of the pattern
		/// </summary>
		/// <param name="context"></param>
		/// <param name="pledgerecurrencepattern"></param>
		/// <returns></returns>
		private static DateTime RealRecurrenceEndTime( TrlCore_Context context, TrlCore_Pledge_RecurrencePattern pledgerecurrencepattern )
		{
			switch (pledgerecurrencepattern.RecurrenceEndType) 
			{
				// A pattern without an end runs to DateTime.MaxValue.
				case TrlCore_Enum_Pledge_RecurrenceEndType.None:
					return DateTime.MaxValue;
				case TrlCore_Enum_Pledge_RecurrenceEndType.Occurrences:
					Console.WriteLine(ExtCore.ExtCore_Debug.GetSourceLoc("RealRecurrenceEndTime",@"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\Other\TrlCore_Pledge_RecurrenceCore.CS",554) + " Trl/Pledge/Enum/RecurrenceEndType.Occurrences");
					switch (pledgerecurrencepattern.RecurrenceType) 
					{
						case TrlCore_Enum_Pledge_RecurrenceType.Daily:
							return RealDailyRecurrenceEndTime(context, pledgerecurrencepattern);
						case TrlCore_Enum_Pledge_RecurrenceType.Weekly:
							return RealWeeklyRecurrenceEndTime(context, pledgerecurrencepattern);
						case TrlCore_Enum_Pledge_RecurrenceType.Monthly:
                        case TrlCore_Enum_Pledge_RecurrenceType.Quarterly:
							return RealMonthlyRecurrenceEndTime(context, pledgerecurrencepattern);
						case TrlCore_Enum_Pledge_RecurrenceType.Yearly:
							return RealYearlyRecurrenceEndTime(context, pledgerecurrencepattern);
					}
					// A count-based end with an unlisted recurrence type falls through to the
					// open-ended value below.
					break;
				case TrlCore_Enum_Pledge_RecurrenceEndType.Date:
                    // A fixed end date carries its time of day with it.
                    return pledgerecurrencepattern.EndDateWithTime;
			}
			return DateTime.MaxValue;
		}
		

		/// <summary>
		/// calculate the last datetime of a weekly pattern that ends after a number of occurrences
		/// </summary>
		/// <param name="context"></param>
		/// <param name="rec"></param>
		/// <returns></returns>
		private static DateTime RealWeeklyRecurrenceEndTime( TrlCore_Context context, TrlCore_Pledge_RecurrencePattern rec )
		{
            DateTime maxtime = DateTime.MinValue;
            DateTime startDate = rec.StartDate;
            // Example: 3 occurrences every 2 weeks from Jan 1 end on Jan 29.
            DateTime projectedMaxTime = startDate.AddDays((rec.intEndAfterOccurences- 1) * DAYS_IN_A_WEEK * rec.intRecurEvery);

			if (projectedMaxTime > maxtime)
				maxtime = projectedMaxTime;

			return maxtime;
		}
 
		/// <summary>
		/// determine the last date of the yearly recurrence, the end of the year of the last occurrence
		/// </summary>
		/// <param name="context"></param>
		/// <param name="rec"></param>
		/// <returns></returns>
		private static DateTime RealYearlyRecurrenceEndTime( TrlCore_Context context, TrlCore_Pledge_RecurrencePattern rec )
		{
            // The end is Dec 31 at midnight of the last occurrence's year. With start year Y,
            // every 2 years and 3 occurrences, that gives Dec 31 of Y+4.
            return new System.DateTime(rec.StartDate.AddYears(rec.intRecurEvery * (rec.intEndAfterOccurences - 1)).Year, 12, 31);
		}
    }
}
