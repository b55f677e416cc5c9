/*
 * Static decimal helpers for rounding, division, formatting, parsing and range checks, plus
 * GPS-style conversions and a small indented text collector. The formatting methods build custom
 * .NET format strings for 0 to 8 decimal places and throw ExtCore_Exception for any other count;
 * VerifyDecimalPositions uses the same range. The Parse methods report failure through an out flag
 * instead of throwing, and the Verify methods return true when a value fails. TranslateGPS splits
 * a value into weighted units and TranslateToGPS rebuilds it, and the two Add/Subtract GPS methods
 * go through that pair. ExtCore_DumpInfo keeps its own Level and StringBuilder state between
 * WriteLine calls.
 */
using System;
namespace ExtCore
{

	public static class ExtCore_Decimal
    {
		//--------------------------------
		//  adds given GPS units; normalizes
		//--------------------------------
		public static decimal AddGPSFractionalUnits(ExtCore_Context context, decimal decValue, decimal decIncrement)
		{
			decimal					dec4, dec3, dec2, dec1, decrem;

			// The value is split into degree, minute, second and fractional parts so the increment
			// can be carried upward in base 60.
			TranslateGPS(context, decValue, out dec4, out dec3, out dec2, out dec1);

			//add given
			dec1 += decIncrement;			//add given

			//overflow to normalize
			if (dec1 > 59)
			{
				// Carry example: fractional 50 plus increment 15 gives 65, so 1 is carried into
				// seconds and 5 remains; exactly 60 carries 1 and leaves 0.
				decrem = decimal.Truncate(dec1 / 60);
				dec1 = dec1 % 60;
				dec2 += decrem;
			}

			if (dec2 > 59)
			{
				decrem = decimal.Truncate(dec2 / 60);
				dec2 = dec2 % 60;
				dec3 += decrem;
			}

			// Degrees receive the last carry and are never capped; negative parts are not carried,
			// since only values above 59 are checked.
			if (dec3 > 59)
			{
				decrem = decimal.Truncate(dec3 / 60);
				dec3 = dec3 % 60;
				dec4 += decrem;
			}

			// TranslateToGPS weighs the parts linearly, so carrying keeps the weighted sum, and
			// the result equals decValue plus decIncrement / 1,000,000.
			decValue = TranslateToGPS(context, dec4, dec3, dec2, dec1);
			return decValue;
		}

		//----------------------------------------------
		//	Numeric function name
		//		Divide - Divides decimal operands
		//    Call:  z = ExtCore_Decimal.Divide(context, z, y, 5);
		//----------------------------------------------
		public static decimal Divide(ExtCore_Context context, decimal decDividend, decimal decDivisor, int intDecPos)
		{
			decimal				decResult;

			decResult = 0;
			// A zero divisor gives 0 rather than a DivideByZeroException.
			if (decDivisor != 0)
			{
				decResult = decDividend / decDivisor;
			}

			// decimal.Round uses banker's rounding: 1 / 8 with 2 places is 0.125, which becomes
			// 0.12. A place count outside 0 to 28 throws ArgumentOutOfRangeException.
			decResult = decimal.Round(decResult, intDecPos);

			return decResult;
		}


		//----------------------------------------------
		//	string function name (returns decimal value)
		//		GetAbsolute - gets absolute value
		//    Call: decValue = GetAbsolute(context, decValue);
		//----------------------------------------------
		public static decimal GetAbsolute(ExtCore_Context context, decimal decValue)
		{
			if (decValue < 0)
				decValue = -decValue;

			return decValue;
		}

		//----------------------------------------------
		//	string function name (returns string)
		//		GetFormatted - gets formatted dec string
		//    Call: strResult = ExtCore_Decimal.GetFormatted(context, decResult, 2);
		//    Call: strResult = ExtCore_Decimal.GetFormatted(context, decResult, 3, true);	//zero fill version
		//----------------------------------------------
		public static string GetFormatted(ExtCore_Context context, decimal decValue, int intDecPos, bool flgZeroFill)
		{
			string					strDec, strAny;
			string					strResult;

			strAny = "";
			// Zero fill only makes the units digit required: with 2 places, 0.5 formats as "0.50"
			// with zero fill and as ".50" without.
			if (flgZeroFill)
				strAny = "###,###,##0";			// with comma
			else
				strAny = "###,###,###";			// with comma

			strDec = "";
			
			// Each case adds that many required decimal digits after the point; the integer
			// pattern shows every digit of values above nine digits.
			switch (intDecPos)
			{
				case 0:
					strDec="";
					break;
				case 1:
					strDec=".0";
					break;
				case 2:
					strDec=".00";
					break;
				case 3:
					strDec=".000";
					break;
				case 4:
					strDec=".0000";
					break;
				case 5:
					strDec=".00000";
					break;
				case 6:
					strDec=".000000";
					break;
				case 7:
					strDec=".0000000";
					break;
				case 8:
					strDec=".00000000";
					break;
				default:
					// Any place count outside 0 to 8, including negatives, throws instead of
					// formatting.
					throw new ExtCore_Exception();
			}

			strResult = strAny + strDec;
			// Grouping and decimal symbols follow the current culture; with 0 places and no zero
			// fill, a value of 0 formats as an empty string.
			strResult = decValue.ToString(strResult);
			return strResult;
		}

		//---------------------------------------------------------
		//Below defaults to no zero fill 
		//--------------------------------------------------------
		public static string GetFormatted(ExtCore_Context context, decimal decValue, int intDecPos)
		{
			return (ExtCore_Decimal.GetFormatted(context, decValue, intDecPos, false));
		}

		public static string GetFormatted_NoCommas(ExtCore_Context context, decimal decValue, int intDecPos)
		{
			string					strDec, strAny;
			string					strResult;

            // No grouping separators; larger numbers still show all their integer digits.
            strAny = "#########"; // without comma

            strDec = "";

			switch (intDecPos)
			{
				case 0:
					strDec = "";
					break;
				case 1:
					strDec = ".0";
					break;
				case 2:
					strDec = ".00";
					break;
				case 3:
					strDec = ".000";
					break;
				case 4:
					strDec = ".0000";
					break;
				case 5:
					strDec = ".00000";
					break;
				case 6:
					strDec = ".000000";
					break;
				case 7:
					strDec = ".0000000";
					break;
				case 8:
					strDec = ".00000000";
					break;
                default:
                    throw new ExtCore_Exception();
			}

			strResult = strAny + strDec;
            strResult = decValue.ToString(strResult);
            return strResult;
		}

		//---------------------------------------------------------
		//Below suppresses all trailing zeros 
		//--------------------------------------------------------
		public static string GetFormatted_SuppressTrailingZeros(ExtCore_Context context, decimal decValue, int intDecPos)
		{
			char[]			c0, c1;
			string			strResult;

            // Goes through the grouped, no-zero-fill GetFormatted, so 12.5 with 3 places starts as
            // "12.500".
            strResult = ExtCore_Decimal.GetFormatted(context, decValue, intDecPos);

			//remove all trailing zeros
			c0 = new char[] { '0' };
			// "12.500" becomes "12.5", and "3.00" becomes "3.".
			strResult = strResult.TrimEnd(c0);
			
			//remove trailing decimal if all decimals removed
			c1 = new char[] { '.' };
            // Removes the point left behind when every decimal was zero, so "3." becomes "3".
            strResult = strResult.TrimEnd(c1);

            return strResult;
		}

		//---------------------------------------------------------
		//  Returns maximum of two decimal values
		//--------------------------------------------------------
		public static decimal GetMaximum (ExtCore_Context context, decimal decValue1, decimal decValue2)
		{
			// On a tie both values are equal, so returning either one gives the same result.
			if (decValue1 > decValue2)
			{
				return decValue1;
			}

			return decValue2;
		}

		//---------------------------------------------------------
		//  Returns minimum of two decimal values
		//--------------------------------------------------------
		public static decimal GetMinimum (ExtCore_Context context, decimal decValue1, decimal decValue2)
		{
			if (decValue1 < decValue2)
			{
				return decValue1;
			}

			return decValue2;
		}

		//----------------------------------------------
		//  Compares Two Decimals for IfChanged Function 
		//  Call: flgChanged = ExtCore_Decimal.IfChanged(context, dec1, dec2);
		//----------------------------------------------
		public static bool IfChanged(ExtCore_Context context, decimal dec1, decimal dec2)
		{
			// Decimal equality ignores scale, so 1.0 and 1.00 count as unchanged.
			if (dec1 != dec2)
			{
			    return true;
			}
			return false;
		}

		//--------------------------------------------------------
		//  Compares Object Value for IfChanged Function  
		//--------------------------------------------------------
		public static bool IfChanged (ExtCore_Context context, decimal dec1, object obj2)
		{
			decimal					dec2;

			// A null object or a database DBNull always counts as a change, even though dec1
			// cannot be null.
			if (obj2 == null)
			{
				return true;
			}

			if (obj2 is System.DBNull)
			{
				return true;
			}

			// Unboxing needs a boxed decimal; a boxed int or double throws InvalidCastException
			// here.
			dec2 = (decimal) obj2;

			return (ExtCore_Decimal.IfChanged(context, dec1, dec2));
		}

		//----------------------------------------------
		//	numeric function name 
		//		Multiply - outputs product of multiply with strResult and decResult
        //    Call: dec = ExtCore_Decimal.Multiply(context, dec1, dec1, dec4, ref str5);
		//----------------------------------------------
		public	static decimal	Multiply(ExtCore_Context context, decimal decOperand1, decimal decOperand2, int intDecPos, ref string strResult)
		{
			decimal					decResult;
			
			decResult = decOperand1 * decOperand2;
			// The product is rounded with banker's rounding before it is returned or formatted.
			decResult = decimal.Round(decResult, intDecPos);

			// The string is filled only when the caller passes in a non-null string, so passing
			// null leaves it null and skips formatting.
			if (strResult != null)
				strResult = ExtCore_Decimal.GetFormatted(context, decResult, intDecPos);

			return decResult;
		}

		//----------------------------------------------
		//  Does same as above, but no strResult
		//----------------------------------------------
		public	static decimal	Multiply(ExtCore_Context context, decimal decOperand1, decimal decOperand2, int intDecPos)
		{
			// Same rounding as the overload above, with no formatted string.
			return decimal.Round(decOperand1 * decOperand2, intDecPos);;
		}

		//----------------------------------------------
		//	No decimal positions validation
		//		Parse - converts string to decimal
		//  Call: dec = ExtCore_Decimal.Parse(context, "156", out flgError);
		//----------------------------------------------
		public static decimal Parse(ExtCore_Context context, string strInput, out bool flgError)
		{
			decimal					decResult;

			try
			{
				// decimal.Parse uses the current culture and number style, so grouping separators
				// and a sign are accepted but a currency symbol is not; a null input ends in the
				// catch as well.
				decResult = decimal.Parse(strInput);
				flgError = false;
			}
			catch (Exception)
			{
				decResult = 0;
				flgError = true;
			}
			return decResult;
		}

		//----------------------------------------------
		//  Decimal Position validation is used
		//----------------------------------------------
		public static decimal Parse(ExtCore_Context context, string strInput, int intDecPos, out bool flgError)
		{
			decimal 		decResult;

			// A parse failure returns 0 with flgError true before any decimal check.
			decResult = ExtCore_Decimal.Parse(context, strInput, out flgError);
			if (flgError)
				return decResult;			//incoming parse error given

			// VerifyDecimalPositions returns true when there are too many decimals, so "1.234"
			// with 2 places parses but sets flgError; "1.230" passes.
			flgError = ExtCore_Decimal.VerifyDecimalPositions(context, decResult, intDecPos);
			return decResult;
		}

		//------------------------------------------------------------
		//  Takes 'null' as 'null'
		//------------------------------------------------------------
		public static decimal? ParseNullable(ExtCore_Context context, string strInput, out bool flgError)
		{
			// Only the exact lowercase text "null" maps to null; "NULL" falls through and fails to
			// parse.
			if (strInput == "null")
			{
				flgError = false;
				return null;
			}

			return ExtCore_Decimal.Parse(context, strInput, out flgError);
		}

		public static decimal? ParseNullable(ExtCore_Context context, string strInput, int intDecPos, out bool flgError)
		{
			if (strInput == "null")
			{
				flgError = false;
				return null;
			}

			return ExtCore_Decimal.Parse(context, strInput, intDecPos, out flgError);
		}

		//----------------------------------------------
		//  Decimal as Currency; supports as lead dollar sign
		//----------------------------------------------
		public static decimal ParseCurrency(ExtCore_Context context, string strInput, out bool flgError)
		{
			decimal					decResult;
			try
            {
                // Only one leading dollar sign is stripped; "-$5" keeps its sign before the symbol
                // and fails to parse, while "$-5" gives -5.
                if (strInput.StartsWith("$"))
                {
                    // A lone "$" would leave nothing to parse, so it is reported as an error
                    // straight away.
                    if (strInput.Length < 2)
                    {
                        flgError = true;
                        return decimal.Zero;
                    }
                    strInput = strInput.Substring(1);
                }

                decResult = decimal.Parse(strInput);
				flgError = false;
			}
			catch (Exception)
			{
				decResult = 0;
				flgError = true;
			}
			return decResult;
		}

		//----------------------------------------------
		//  Rounds decimal to passed decimal position
		//----------------------------------------------
		public static decimal Round (ExtCore_Context context, decimal decValue, int intDecPos)
		{
			//legit?
			if (intDecPos >= 0)
				return decimal.Round(decValue, intDecPos);

			//integer rounding
			if (intDecPos == -1)
			{
				// Rounding to tens: 24 becomes 25, 2.5 rounds to 2 by banker's rounding, giving
				// 20; 26 becomes 27, 2.7 rounds to 3, giving 30.
				decValue += 1;
				decValue /= 10;
				decValue = decimal.Round(decValue, 0);
				decValue *= 10;
            }

			// Reached after rounding to tens, or with the value unchanged for any negative
			// position other than -1; non-negative positions have already returned through
			// decimal.Round.
			return decValue;
        }

		//--------------------------------
		//  subtracts given GPS units; normalizes
		//--------------------------------
		public static decimal SubtractGPSFractionalUnits(ExtCore_Context context, decimal decValue, decimal decIncrement)
		{
			decimal					dec4, dec3, dec2, dec1;

			TranslateGPS(context, decValue, out dec4, out dec3, out dec2, out dec1);
			// decIncrement is added as given, with no carry. Because TranslateToGPS is linear, the
			// result is decValue plus decIncrement / 1,000,000.
			dec1 += decIncrement;			//add given

			decValue = TranslateToGPS(context, dec4, dec3, dec2, dec1);
			return decValue;
		}

		//--------------------------------
		//  translates gps to Deg, Mins, Secs, Fractional Unit values
		//	By definition input to this process assumes decimal contains fractions
		//--------------------------------
		public static void TranslateGPS(ExtCore_Context context, decimal decValue, out decimal decDegrees, out decimal decMinutes, out decimal decSeconds, out decimal decFractionalUnits)
		{
			// Scales to whole units and splits them base 60 upward: 0.216061 becomes 216061,
			// giving degrees 1, remainder 61, minutes 0, seconds 1 and fractional 1.
			decFractionalUnits = decValue * 1000000;

			// Truncate and % both work toward zero, so a negative input gives parts that are all
			// negative, and TranslateToGPS still rebuilds the same value.
			decDegrees		= decimal.Truncate(decFractionalUnits / 216000);			//this truncates to integer contained within

			decFractionalUnits = decFractionalUnits % 216000;		//get remainder to work with

			decMinutes = decimal.Truncate(decFractionalUnits / 3600);
			decFractionalUnits = decFractionalUnits % 3600;

			decSeconds = decimal.Truncate(decFractionalUnits / 60);
			decFractionalUnits = decFractionalUnits % 60;

		}

		//--------------------------------------------------------
		//  Translates Hours to MM:SS.NN display format
		//--------------------------------------------------------
		public static string TranslateHours(ExtCore_Context context, decimal decValue)
		{
			decimal						decMinutes;
			string						strResult;

			if (decValue == 0)
			{
				// Zero gets a placeholder display instead of "00:00.00".
				return "__:__.__";
			}

			// Hours become seconds: 0.5 hours is 1800 seconds, and 0.01 hours is 36 seconds.
			decValue *= 3600;

            // Whole-second rounding applies only above 60 seconds, so short times keep their
            // hundredths.
            if (decValue > 60)
            {
                decValue = decimal.Round(decValue, 0);
            }

			// Minutes are not wrapped into hours, so 2 hours gives "120:00.00"; 0.5 hours gives
			// "30:00.00".
			decMinutes = decValue / 60;
			decMinutes = decimal.Truncate(decMinutes);
			decValue = decValue % 60;

			strResult = decMinutes.ToString("00");
			strResult += ":" + decValue.ToString("00.00");

			return strResult;
		}

		//--------------------------------------------------------
		//  Translates Seconds to HH:MM:SS format
		//--------------------------------------------------------
		public static string TranslateSeconds_HHMMSS(ExtCore_Context context, decimal decValue)
		{
			decimal						decHours, decMinutes;
			string						strResult;

			if (decValue == 0)
			{
				// Zero gets a placeholder display instead of "00:00:00".
				return "__:__:__";
			}

			//make whole number and away we go ...
			decValue = decimal.Round(decValue, 0);

			// After banker's rounding to whole seconds, 3725 splits into 62 minutes and 5 seconds,
			// then 1 hour and 2 minutes, giving "01:02:05"; hours are not wrapped into days.
			decMinutes = decValue / 60;
			decMinutes = decimal.Truncate(decMinutes);

			decValue = decValue % 60;

			decHours = decMinutes / 60;
			decHours = decimal.Truncate(decHours);

			decMinutes = decMinutes % 60;

			strResult = decHours.ToString("00");
			strResult += ":" + decMinutes.ToString("00");
			strResult += ":" + decValue.ToString("00");

			return strResult;
		}

		//--------------------------------------------------------
		//  Translates Seconds to MM:SS.NN display format
		//--------------------------------------------------------
		public static string TranslateSeconds_MMSSNN(ExtCore_Context context, decimal decValue)
		{
			decimal						decMinutes;
			string						strResult;

			if (decValue == 0)
			{
				// Zero gets the same placeholder as TranslateHours.
				return "__:__.__";
			}

			// 75.456 rounds to 75 and shows as "01:15.00"; 45.678 is not rounded here, and the
			// format shows it as "00:45.68".
			if (decValue > 60)
			{
				decValue = decimal.Round(decValue, 0);
			}

            decMinutes = decValue / 60;
			decMinutes = decimal.Truncate(decMinutes);
			decValue = decValue % 60;

			strResult = decMinutes.ToString("00");
			strResult += ":" + decValue.ToString("00.00");

			return strResult;
		}

		//--------------------------------
		//  translates GPS back to decimal
		//--------------------------------
		public static decimal TranslateToGPS(ExtCore_Context context, decimal decDegrees, decimal decMinutes, decimal decSeconds, decimal decFractionalUnits)
		{
			// Reverses TranslateGPS with the same weights 216000, 3600 and 60: 1, 0, 1 and 1
			// rebuild 216061, which gives 0.216061.
			return (decDegrees * 216000 + decMinutes * 3600 + decSeconds * 60 + decFractionalUnits) / 1000000;
		}

		//-----------------------------------------
		//  verifies entry into coordinate; checks legitimate decimals only
		//-----------------------------------------
		public static bool VerifyDecimalPositions(ExtCore_Context context, decimal decValue, int intDecPos)
		{
			decimal					decLocal;

			decLocal = 0;
			// Picks the smallest step allowed for the given place count; counts outside 0 to 8
			// throw ExtCore_Exception.
			switch (intDecPos)
			{
				case 0:
					decLocal = 1;
					break;
				case 1:
					decLocal = (decimal) .1;
					break;
				case 2:
					decLocal = (decimal) .01;
					break;
				case 3:
					decLocal = (decimal) .001;
					break;
				case 4:
					decLocal = (decimal) .0001;
					break;
				case 5:
					decLocal = (decimal) .00001;
					break;
				case 6:
					decLocal = (decimal) .000001;
					break;
				case 7:
					decLocal = (decimal) .0000001;
					break;
				case 8:
					decLocal = (decimal) .00000001;
					break;
				default:
					throw new ExtCore_Exception();
			}

			// A nonzero remainder means digits finer than the step: 1.25 with 1 place leaves 0.05,
			// so the value fails.
			if (decimal.Remainder(decValue, decLocal) != 0)
			{
				return true;				//does NOT verify
			}

			return false;					//does verify
		}

		//verify decimal limits range ...
		public static	bool VerifyLimits(ExtCore_Context context,  decimal decValue, decimal decMinimum, decimal decMaximum)
		{
			// Both limits are inclusive: with 0 to 10, the value 10 passes and 10.01 fails.
			if (decValue < decMinimum || decValue > decMaximum)
			{
				return true;				//does NOT verify
			}

			return false;					//does verify
		}
	}

    //---------------------------------------------------------
    //Collects indented dump information lines
    //--------------------------------------------------------

    public class ExtCore_DumpInfo
    {
        /// <summary>
        /// Level 1 means no indent; callers change Level between WriteLine calls to nest lines.
        /// </summary>
        public int Level = 1;
        public ExtCore_Context context;
        public System.Text.StringBuilder stringbuilder = new System.Text.StringBuilder();

        public ExtCore_DumpInfo(ExtCore_Context context)
        {
            this.context = context;
        }

        //--------------------
        //Writeline + Indent
        //--------------------
        public void WriteLine(string strLine)
        {
            // Each level above 1 adds four spaces, so Level 3 gives eight; any Level of 1 or less
            // adds none.
            for (int i = Level; i > 1; i--)
            {
                strLine = "    " + strLine;
            }

            // Lines build up in stringbuilder, each ended with Environment.NewLine, until a caller
            // reads the builder.
            stringbuilder.AppendLine(strLine);
        }
    }
}
