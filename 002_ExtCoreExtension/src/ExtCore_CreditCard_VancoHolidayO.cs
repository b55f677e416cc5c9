/*
 * Holds a context and a Date, which is DateTime.MaxValue until a caller assigns one.
 */
using System;

#pragma warning disable 1591, 0109

namespace ExtCore.Extension
{

	public class ExtCore_CreditCard_VancoHolidayO
	{
		public ExtCore_Context context;

		public DateTime Date;

		public ExtCore_CreditCard_VancoHolidayO(ExtCore_Context context)
		{
			this.context = context;

			Date = DateTime.MaxValue;
		}
	}
}
