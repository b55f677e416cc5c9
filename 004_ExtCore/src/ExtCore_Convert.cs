/*
 * Converts text to an int by hand, with optional bounds.
 */
using System;



namespace ExtCore
{
	public class ExtCore_Convert
	{
        public ExtCore_Context?     context;

        public static int ToInt32(ExtCore_Context context, string str)
        {
            return ToInt32(context, str, int.MinValue, int.MaxValue);
        }
		/// <summary>
		/// Trims, skips commas and treats a minus anywhere as negating the whole result, so
		/// "-1,234" builds 1234, then -1234. Any other non-digit throws FormatException, an empty
		/// string gives 0, and a result outside intMin to intMax throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public static int ToInt32(ExtCore_Context context, string str, int intMin, int intMax)
		{
			int num = 0;
			char chr;
            bool flg = false;
            
            str = str.Trim();

			for(int i = 0;  i < str.Length;  ++i)
			{
				chr = str[i];
				if(chr == ',')
				{
					continue;
				}
                if (chr == '-')
                {
                    flg = true;
                    continue;
                }
				if(chr < '0' || chr > '9')
				{
					throw new FormatException("Non-numeric data \"" + str + "\" cannot convert to integer");
				}
				int i2 = chr;
				i2-='0';
				num*=10;
				num+=i2;
			}
            
			if (flg)
            {
                num = 0 - num;
            }
            if (num < intMin || num > intMax)
            {
                throw new ArgumentOutOfRangeException("Negative number not allowed");
            }
            return num;
		}
	}
}
