// Ext.ExtCore/ExtCore/ByteArray.Bool.cs

//<part of="Ext.ExtCore.Dll" />

using System;

namespace ExtCore
{
/// <summary>
/// Compares byte arrays by length and then element by element. The overloads that take objects also
/// treat DBNull as a value.
/// </summary>
public static class ExtCore_ByteArray
{
	public static bool IfDifferent(ExtCore_Context context, byte[] bytearray1, byte[] bytearray2)
	{
		// Arrays of different lengths count as different before any element is compared. Two empty
		// arrays count as equal.
		if (bytearray1.Length != bytearray2.Length) return true;
		for (int i = 0; i < bytearray1.Length; i++)
		{
			if (bytearray1[i] != bytearray2[i]) return true;
		}

		return false;
	}

	public static bool IfDifferent(ExtCore_Context context, object obj1, object obj2)
	{
		// Two DBNull values count as equal, and a DBNull on only one side counts as different.
		// Anything else must be a byte array, or the casts below throw.
		if (obj1 == DBNull.Value)
		{
			if (obj2 != DBNull.Value) return true;
			return false;
		}
		if (obj2 == DBNull.Value) return true;

		byte[] bytearray1 = (byte[])obj1;
		byte[] bytearray2 = (byte[])obj2;

		return ExtCore_ByteArray.IfDifferent(context, bytearray1, bytearray2);
	}

	public static bool IfEqual(ExtCore_Context context, byte[] bytearray1, byte[] bytearray2)
	{
		return !ExtCore_ByteArray.IfDifferent(context, bytearray1, bytearray2);
	}

	public static bool IfEqual(ExtCore_Context context, object obj1, object obj2)
	{
		return !ExtCore_ByteArray.IfDifferent(context, obj1, obj2);
	}
}
}
