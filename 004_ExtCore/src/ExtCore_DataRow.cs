using System;
using System.Data;

namespace ExtCore
{
	/// <summary>
	/// Reads and assigns single columns of an ADO DataRow, by descriptor or by column name.
	/// A DBNull cell reads as the type's empty value (0, false, "").
	/// </summary>
	public static class ExtCore_DataRow
	{
		public static DateTime GetData(ExtCore_Context context, DataRow datarow, ExtCore_DescDateTime descdatetime, out bool flgNull)
		{
			return descdatetime.GetData(datarow, out flgNull);
		}

		public static int GetData(ExtCore_Context context, DataRow datarow, ExtCore_DescInteger descint)
		{
			bool flgNull;
			return descint.GetData(datarow, out flgNull);
		}

		public static decimal GetData(ExtCore_Context context, DataRow datarow, ExtCore_DescDecimal descdecimal)
		{
			object objData = datarow[descdecimal.DataTableCol];
			if (objData == null || objData == DBNull.Value)
			{
				return 0;
			}
			return Convert.ToDecimal(objData);
		}

		public static int GetData_Integer(ExtCore_Context context, DataRow datarow, string strColName)
		{
			object objData = datarow[strColName];
			if (objData == null || objData == DBNull.Value)
			{
				return 0;
			}
			return Convert.ToInt32(objData);
		}

		public static bool GetData_Bool(ExtCore_Context context, DataRow datarow, string strColName)
		{
			object objData = datarow[strColName];
			if (objData == null || objData == DBNull.Value)
			{
				return false;
			}
			return Convert.ToBoolean(objData);
		}

		public static string GetData_String(ExtCore_Context context, DataRow datarow, string strColName)
		{
			object objData = datarow[strColName];
			if (objData == null || objData == DBNull.Value)
			{
				return "";
			}
			return Convert.ToString(objData);
		}

		/// <summary>
		/// Stores intValue in the column only when the cell holds another value (or DBNull);
		/// flgModified tells whether it was stored.
		/// </summary>
		public static void AssignIfDifferent_Integer(ExtCore_Context context, DataRow datarow, string strColName, int intValue, out bool flgModified)
		{
			object objData = datarow[strColName];
			if (objData != null && objData != DBNull.Value && Convert.ToInt32(objData) == intValue)
			{
				flgModified = false;
				return;
			}
			datarow[strColName] = intValue;
			flgModified = true;
		}
	}
}
