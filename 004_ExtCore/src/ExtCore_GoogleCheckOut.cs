/*
 * Turns a checkout timestamp string into a DateTime, using the current local time whenever parsing
 * fails.
 */
using System;

namespace ExtCore {
	public class ExtCore_GoogleCheckOut {
		public ExtCore_Context context;
		public ExtCore_GoogleCheckOut(ExtCore_Context context) {
			this.context = context;
		}
		// Parses a checkout timestamp, falling back to the current time
		public DateTime GetDate(string strWork) {
			DateTime dt;
			System.Globalization.CultureInfo culture_info = new System.Globalization.CultureInfo("en-US");
			try {
				// Milliseconds and a trailing Z are required, and the Z is matched only as a
				// literal, so the result is not shifted to local time.
				dt = DateTime.ParseExact(strWork, "yyyy-MM-ddTHH:mm:ss.fffZ", culture_info.DateTimeFormat);
			} catch (Exception) {
				dt = DateTime.Now;
			}
			return dt;
		}
	}
}
