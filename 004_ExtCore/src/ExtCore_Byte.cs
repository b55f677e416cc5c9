// Ext.ExtCore/ExtCore/ExtCore_Byte.cs

//<part of="Ext.ExtCore.DLL" />

using System;

namespace ExtCore
{
/// <summary>
/// Converts between strings and raw bytes, and formats, compares and parses byte values.
/// </summary>
public static class ExtCore_Byte
{
	// https://stackoverflow.com/questions/472906/net-string-to-byte-array-c-sharp


	/// <history>
	///		2017/12/12, PAG, Version 2017.346.
	///			Originally created in Ext.ExtCore.DLL.
	/// </history>
	public static byte[] GetBytes(ExtCore_Context context, string strwork)
	{
		// Copies the string's UTF-16 code units as raw memory, two bytes per char, in the
		// machine's byte order. No encoding is applied. For example, "AB" becomes 4 bytes.
		byte[] bytes = new byte[strwork.Length * sizeof(char)];
		System.Buffer.BlockCopy(strwork.ToCharArray(), 0, bytes, 0, bytes.Length);
		return bytes;
	}



	/// <history>
	///		2017/12/12, PAG, Version 2017.346.
	///			Originally created in Ext.ExtCore.DLL.
	/// </history>
	public static string GetString(ExtCore_Context context, byte[] bytes)
	{
		// Reverses GetBytes. An odd byte count leaves the char array one byte too small for
		// BlockCopy, which then throws.
		char[] chars = new char[bytes.Length / sizeof(char)];
		System.Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
		return new string(chars);
	}






	/// <history>
	///		2015/06/09, BP, Version 2015.160.
	///			Created from copy / paste of ExtCore_Word.GetFormatted in Version 2001.
	/// </history>
	public static string GetFormatted(ExtCore_Context context, byte byteValue)
	{
		// ================= Vars =================

		string strFormatString;
		string strOut;

		// ================= Process =================

		strFormatString = "##0";
		// "##0" always prints at least one digit and never pads or groups. For example, 0 gives
		// "0" and 255 gives "255".
		strOut = byteValue.ToString(strFormatString);

		// ================= Return =================

		return strOut;
	}



	/// <history>
	///		2014/10/12, BP, Version 2014.286.
	///			Created.
	/// </history>
	public static byte GetMaximum(ExtCore_Context context, byte byteValue1, byte byteValue2)
	{
		byte byteValueGreater;

		byteValueGreater = byteValue1;
		if (byteValue2 > byteValueGreater)
		{
			byteValueGreater = byteValue2;
		}

		return byteValueGreater;
	}



	/// <renew>OK.2012</renew>
	public static bool IfChanged(ExtCore_Context context, byte byte1, byte byte2)
	{
		if (byte1 != byte2)
		{
			return true;
		}
		return false;
	}

	/// <renew>OK.2012</renew>
	public static bool IfChanged(ExtCore_Context context, byte byte1, object obj2)
	{
		// Both null and DBNull count as a change, whatever the byte value is.
		if (obj2 == null) return true;
		if (obj2 is DBNull) return true;

		// The unboxing cast needs a boxed byte exactly. A boxed int of the same value throws.
		byte byte2 = (byte)obj2;

		return ExtCore_Byte.IfChanged(context, byte1, byte2);
	}



	/// <renew>OK.2012</renew>
	public static byte LesserOf(ExtCore_Context context, byte byteValue1, byte byteValue2)
	{
		if (byteValue1 < byteValue2) return byteValue1;
		return byteValue2;
	}



	/// <renew>OK.2012</renew>
	public static byte Parse(ExtCore_Context context, string strInput, out bool flgError)
	{
		byte byteValue;

		try
		{
			// Commas are removed before parsing, so "1,2" parses as 12. A null input throws here,
			// inside the try block.
			strInput = strInput.Replace(",", "");
			byteValue = byte.Parse(strInput);
			flgError = false;
		}
		catch (System.Exception)
		{
			// Any failure, including out-of-range text such as "256" or a null input, returns 0
			// with flgError set to true.
			byteValue = 0;
			flgError = true;
		}

		return byteValue;
	}
}
}
