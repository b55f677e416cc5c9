/*
 * Static time helpers: an async wait that pads an operation to a minimum length, hours as a
 * decimal without seconds, and a compact offset string.
 */
using System.Threading.Tasks;
using System;

namespace ExtCore
{
	public class ExtCore_TimeSpan
	{
		public ExtCore_Context context;

		/// <summary>
		/// Waits for whatever remains of intSpanRequired milliseconds since datetimeStart. For
		/// example, with 2000 required and 500 already gone it waits 1500. If the time has already
		/// passed it returns at once, and it always returns 0.
		/// </summary>
		public static async Task<int> EnsureTimeToRead(ExtCore_Context context,DateTime datetimeStart,int intSpanRequired)
		{
			int intSpanLeft;
			System.TimeSpan spanCurrent = (System.DateTime.Now.Subtract(datetimeStart));
			intSpanLeft = intSpanRequired - (int)spanCurrent.TotalMilliseconds;
			if (intSpanLeft > 0) { await Task.Delay(intSpanLeft); }
			return 0;
		}

        public static decimal GetHoursWithoutSeconds(ExtCore_Context context,TimeSpan timespan)
            // without the seconds - more nicely presentable
        {
            decimal decimalReturn;
            // Seconds are dropped before dividing. For 1 day, 2 h, 30 m, 45 s that is 1590
            // minutes, and 1590 / 60 gives 26.5.
            decimal calcBasis = (decimal)((timespan.Days * 24 * 60) + (timespan.Hours * 60) + timespan.Minutes);
            decimalReturn = calcBasis / 60;
            decimalReturn = ExtCore_Decimal.Round(context,decimalReturn,2);
            return decimalReturn;
        }

        public static string ToStringTzoOffSet(ExtCore_Context context,TimeSpan timespan)
        {
            string strReturn;
            strReturn = timespan.ToString();
            // TimeSpan.ToString gives hh:mm:ss, so 05:30:00 becomes 05:30 and then 0530. A
            // negative span such as -05:00:00 gives -0500.
            strReturn = strReturn.Substring(0,(strReturn.Length - 3));
            strReturn = strReturn.Replace(":",""); // remove ":" 
            return strReturn;
        }
    }
}
