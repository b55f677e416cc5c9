// Ext.ExtCore/ExtCore/ExtCore_Char.cs

using System;
using System.Globalization;

namespace ExtCore
{
/// <summary>
/// Turns hex code text into characters.
/// </summary>
public static class ExtCore_Char
{
	/// <renew>OK.2011</renew>
	public static string HexCurrencyUnicodeToString(ExtCore_Context context, string strHex, out bool flgError)
	{
		string strReturn = "";
		char charIncrement;

		try
		{
			// Same as in Ext/BlobRecord.FormatCurrencyValue

			foreach (string strHexSub in strHex.Split(new char[] { ',' }))
			{
				// Each comma-separated piece is trimmed and left-padded to four hex digits. For
				// example, "41,42" gives "AB". An empty piece, such as after a trailing comma,
				// becomes "0000" and adds a character with code 0 without raising an error.
				charIncrement = (char)UInt16.Parse(strHexSub.Trim().PadLeft(4,'0').ToUpper(), NumberStyles.HexNumber);
				strReturn += charIncrement.ToString();
			}

			flgError = false;
		}
		catch (System.Exception)
		{
			flgError = true;
			// On any failure, the partial result is dropped and replaced by the single character
			// parsed from the fixed hex text.
			charIncrement = (char)UInt16.Parse("a4", NumberStyles.HexNumber);
			strReturn = charIncrement.ToString();
		}

		return strReturn;
	}

	/// <renew>OK.2011</renew>
	public static char HexToChar(ExtCore_Context context, string strHex)
	{
		// There is no trimming or padding here. Invalid hex or a value above four hex digits
		// throws.
		return (char) UInt16.Parse(strHex, NumberStyles.HexNumber);
	}
}
}
