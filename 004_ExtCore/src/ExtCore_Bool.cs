// Ext/ExtCore/ExtCore_Bool.cs

//<use path="string_handling/ExtCore_String" />

using System;

namespace ExtCore
{
/// <summary>
/// Converts, compares, counts and parses boolean values. The parsers accept 0/1, false/true and
/// no/yes.
/// </summary>
public static class ExtCore_Bool
{
	/// <history>
	///		2015/08/01, BP, Version 2015.213.
	///			Created from copy / paste from ExtCore_ToolColumn.
	/// </history>
	public static string GetExportText(ExtCore_Context context, bool flgValue)
	{
		string strOut;

		// Export text is numeric, "1" for true and "0" for false, not the words true or false.
		if (flgValue)
		{
			strOut = "1";
		}
		else
		{
			strOut = "0";
		}
		return strOut;
	}

	/// <history>
	///		2014/11/03, PAG, Version 2014.307.
	///			Validated.
	///		2013/09/26, PAG, Version 2013.266.
	///			Created.
	/// </history>
	public static int GetTrueValueCount(
		bool flgValue1,
		bool flgValue2,
		bool flgValue3 = false,
		bool flgValue4 = false,
		bool flgValue5 = false,
		bool flgValue6 = false,
		bool flgValue7 = false
	)
	{
		int intTrueValueCount;

		// Counts how many of up to seven flags are true. Unused parameters default to false and
		// add nothing. For example, (true, false, true) returns 2.
		intTrueValueCount = 0;
		if (flgValue1) intTrueValueCount++;
		if (flgValue2) intTrueValueCount++;
		if (flgValue3) intTrueValueCount++;
		if (flgValue4) intTrueValueCount++;
		if (flgValue5) intTrueValueCount++;
		if (flgValue6) intTrueValueCount++;
		if (flgValue7) intTrueValueCount++;

		return intTrueValueCount;
	}

	/// <renew>OK.2011</renew>
	public static bool IfChanged(ExtCore_Context context, bool flgValue1, bool flgValue2)
	{
		if (flgValue1 != flgValue2)
		{
			return true;
		}
		return false;
	}

	/// <renew>OK.2011</renew>
	public static bool IfChanged(ExtCore_Context context, bool flgValue1, object obj2)
	{
		// What counts as a missing value depends on the platform. Mobile treats null as changed,
		// other platforms treat DBNull as changed. On non-mobile platforms, a null obj2 reaches
		// the unboxing cast below, which throws.
		if (context.global.PlatformType == ExtCore_PlatformType.Mobile)
		{
			if (obj2 == null) return true;
		}
		else
		{
			if (obj2 is DBNull) return true;
		}

		// The unboxing cast throws if obj2 holds anything other than a boxed bool.
		bool flgValue2 = (bool)obj2;

		return ExtCore_Bool.IfChanged(context, flgValue1, flgValue2);
	}

	/// <history>
	///		2015/12/24, BP, Version 2015.358.
	///			Scanned.
	///		2009/04/23, BP, Version 2009.113.
	///			Created.
	/// </history>
	public static bool IsExactlyOneTrue(
		bool flgValue1,
		bool flgValue2,
		bool flgValue3 = false,
		bool flgValue4 = false
	)
	{
		// The check passes only for a count of exactly one. For example, (true, true) counts 2 and
		// returns false, and all false counts 0 and returns false.
		int intTrueValueCount = ExtCore_Bool.GetTrueValueCount(
			flgValue1: flgValue1,
			flgValue2: flgValue2,
			flgValue3: flgValue3,
			flgValue4: flgValue4
		);
		if (intTrueValueCount == 1)
		{
			return true;
		}
		return false;
	}


	public static bool Parse(ExtCore_Context context, string strSource)
	{
		string strWork;
		bool flgReturn;

		// TrimEnd with an empty array removes trailing white space only. Leading spaces stay, so "
		// true" does not parse. A null source throws here because this overload has no null check.
		strWork = strSource.TrimEnd(new char[] { });
		// The comparison is case-insensitive through ToLower, so "YES", "Yes" and "yes" all give
		// true. Any other text throws.
		switch (strWork.ToLower())
		{
			case "0":
			case "false":
			case "no":
				flgReturn = false;
				break;
			case "1":
			case "true":
			case "yes":
				flgReturn = true;
				break;
			default:
				throw new ExtCore_Exception("String \"" + strSource + "\" cannot be parsed to a boolean.","C:\\Users\\builduser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_Bool.CS","Parse",98);
		}
		return flgReturn;
	}

	/// <history>
	///		2014/10/31, PAG, Version 2014.304.
	///			Created from copy / paste of ExtCore_Bool.Parse().
	/// </history>
	public static bool Parse(ExtCore_Context context, string strSource, bool flgDefaultValue)
	{
		string strWork;
		bool flgReturn;

		// Null is turned into an empty string, which matches no case and so returns the default
		// value.
		if (strSource == null)
		{
			strSource = "";
		}

		strWork = strSource.TrimEnd(new char[] { });
		switch (strWork.ToLower())
		{
			case "0":
			case "false":
			case "no":
				flgReturn = false;
				break;
			case "1":
			case "true":
			case "yes":
				flgReturn = true;
				break;
			default:
				flgReturn = flgDefaultValue;
				break;
		}
		return flgReturn;
	}



	/// <history>
	///		2014/10/31, PAG, Version 2014.304.
	///			Created from copy / paste of ExtCore_Bool.Parse().
	/// </history>
	public static bool Parse(ExtCore_Context context, string strSource, out bool flgError)
	{
		string strWork;
		bool flgReturn;

		if (strSource == null)
		{
			strSource = "";
		}

		strWork = strSource.TrimEnd(new char[] { });

		strWork = strWork.ToLower();

		// flgError is cleared before the switch so that every path leaves it assigned. Unparseable
		// input returns false with flgError set to true.
		flgError = false;
		switch (strWork)
		{
			case "0":
			case "false":
			case "no":
				{
					flgReturn = false;
					break;
				}
			case "1":
			case "true":
			case "yes":
				{
					flgReturn = true;
					break;
				}
			default:
				{
					flgError = true;
					flgReturn = false;
					break;
				}
		}
		return flgReturn;
	}



	/// <history>
	///		2015/07/29, BP, Version 2015.211.
	///			Scanned.
	///		2014/10/31, PAG, Version 2014.304.
	///			Created from copy / paste of ExtCore_Bool.Parse().
	/// </history>
	public static bool? ParseNullable(ExtCore_Context context, string strInput, out bool flgError)
	{
		bool? flgNullableValue;

		// Only the exact lower-case string "null" gives null without an error. "NULL" or " null"
		// go to Parse and report an error, and a null reference becomes "" and also reports an
		// error.
		if (strInput == "null")
		{
			flgError = false;
			flgNullableValue = null;
		}
		else
		{
			flgNullableValue = ExtCore_Bool.Parse(context, strInput, out flgError);
		}

		return flgNullableValue;
	}



	/// <renew>OK.2011</renew>
	public static string XmlToString(ExtCore_Context context, bool flgValue)
	{
		// bool.ToString gives "True" or "False". Lowering it gives "true" or "false", the forms
		// XML booleans use.
		return flgValue.ToString().ToLower();
	}
}
}
