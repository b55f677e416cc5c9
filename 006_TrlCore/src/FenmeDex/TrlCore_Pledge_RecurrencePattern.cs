using System;
using System.Collections.Generic;
using ExtCore;

namespace TrlCore
{
    /// <summary>
    /// Settings of a repeating pledge; the scheduling rules live in TrlCore_Pledge_RecurrenceCore,
    /// which receives this whole object.
    /// </summary>
    public class TrlCore_Pledge_RecurrencePattern
    {
        public TrlCore_Context context;
        private bool _useEndTime = false;
        public bool IsRecurring;
        private int _DayOfMontInYearlyRecurrence = 0;
        public int intDailyRecurrenceMode;
        public int intDayOfMonth;
        public int intDayOfMonthInYearlyRecurrence
        {
            set { this._DayOfMontInYearlyRecurrence = value; }
            get { return this._DayOfMontInYearlyRecurrence; }
        }
        /// <summary>
        /// Defaults to the current moment, time included, but StartDateWithTime takes only its date
        /// part.
        /// </summary>
        public DateTime StartDate = DateTime.Now;
        private DateTime _EndDate;
        public DateTime EndDate
        {
            // The setter already strips the time, so EndDate always reads back as midnight of that
            // day.
            get { return _EndDate.Date; }
            set { this._EndDate = value.Date; }
        }
        public DateTime EndDateWithTime
        {
            get
            {
                // Uses only the hours and minutes of EndTime. Whole days and seconds are dropped,
                // so 1.02:30:45 gives 02:30 on EndDate.
                return new DateTime(EndDate.Year, EndDate.Month, EndDate.Day, EndTime.Hours, EndTime.Minutes, 0);
            }
        }
        public DateTime StartDateWithTime
        {
            get
            {
                // Builds the start from StartDate's date plus StartTime's hours and minutes. A
                // StartDate of 14:10 with a StartTime of 09:00 gives 09:00.
                return new DateTime(StartDate.Year, StartDate.Month, StartDate.Day, StartTime.Hours, StartTime.Minutes, 0);
            }
        }
        public int intDayOfWeek;
        public int intEndAfterOccurences;
        public int intInterval;
        public int intOccurrenceInMonth;
        public int intRecurEvery;
        public int intRecurrenceEndMode;
        public int MonthOfYear;
        private List<TrlCore_Enum_Pledge_Month> _months = new List<TrlCore_Enum_Pledge_Month>();
        public List<TrlCore_Enum_Pledge_Month> listMonths
        {
            get { return this._months; }
            set { this._months = value; }
        }
        private List<DayOfWeek> _weekdays = new List<DayOfWeek>();
        public List<DayOfWeek> listWeekdays
        {
            get { return this._weekdays; }
            set { this._weekdays = value; }
        }
        public List<int> listDates = new List<int>();
        private TimeSpan _EndTime;
        public TimeSpan EndTime
        {
            get { return this._EndTime; }
            set { this._EndTime = value; }
        }
        private TimeSpan _StartTime;
        public TimeSpan StartTime
        {
            get { return this._StartTime; }
            set { this._StartTime = value; }
        }
        private TrlCore_Enum_Pledge_RecurrenceEndType _RecurrenceEndType;
        public TrlCore_Enum_Pledge_RecurrenceEndType RecurrenceEndType
        {
            get { return this._RecurrenceEndType; }
            set { this._RecurrenceEndType = value; }
        }
        private TrlCore_Enum_Pledge_RecurrenceType _RecurrenceType;
        public TrlCore_Enum_Pledge_RecurrenceType RecurrenceType
        {
            get { return this._RecurrenceType; }
            set { this._RecurrenceType = value; }
        }
        public bool UseEndTime
        {
            set
            {
                this._useEndTime = value;
            }
            get
            {
                return this._useEndTime;
            }
        }
        public TrlCore_Pledge_RecurrencePattern(TrlCore_Context context)
        {
            this.context = context;
        }
        /// <summary>
        /// Passes this pattern and the context to the shared core logic. The result depends
        /// entirely on the fields set above.
        /// </summary>
        public DateTime GetNextRecurrence(DateTime tmpDate)
        {
            return TrlCore_Pledge_RecurrenceCore.GetNextRecurrence(context, this, tmpDate);
        }
        public List<DateTime> GetRecurrenceDatesArray(DateTime datetimeStart, DateTime datetimeEnd)
        {
            // Writes the call site and both bounds to the console on every call.
            Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " :startDate- " + datetimeStart.ToString() + " endDate- " + datetimeEnd.ToString());
            return TrlCore_Pledge_RecurrenceCore.CalculateDatesInInterval(context, this, datetimeStart, datetimeEnd);
        }
        public bool IsDateTimeInRecurrence(DateTime tmpDate)
        {
            return TrlCore_Pledge_RecurrenceCore.IsDateTimeInRecurrence(context, this, tmpDate);
        }
    }
}
