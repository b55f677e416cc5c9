/*
 * Image metadata record in which each Present flag tells whether its matching values were filled.
 */
using System;

namespace ExtCore {
	public class ExtCore_ImageMeta {
		public ExtCore_Context context;
		public ExtCore_ImageMeta(ExtCore_Context context) {
			this.context = context;
		}
		/// <summary>
		/// Unset fields keep their defaults, such as zero or DateTime.MinValue.
		/// </summary>
		public bool DateTakenPresent, LocationPresent, TimeZoneOffsetPresent;
		public DateTime DateTaken;
		public int TimeZoneOffsetInMinutes;
		public double Latitude, Longitude;  // in Degree Converted
	}
}
