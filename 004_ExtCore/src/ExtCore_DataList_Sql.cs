using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace ExtCore
{
	/// <summary>
	/// The data list of the SQL data provider: the records are the rows of one ADO data table
	/// (dtable), each seen through an ExtCore_DataRecord_Ado. A row keeps the same record object
	/// for the life of the list, so records can be held in trees and dictionaries.
	/// </summary>
	public class ExtCore_DataList_Sql : ExtCore_DataList
	{
		public ExtCore_DataTable dtable;

		private Dictionary<DataRow, ExtCore_DataRecord_Ado> dictionaryRecords;
		private Dictionary<int, ExtCore_DataRecord> dictionaryIdentity;

		public ExtCore_DataList_Sql(ExtCore_Context context) : base(context)
		{
		}

		public override void Initialize()
		{
			dtable = new ExtCore_DataTable(context);
			if (sqltable != null)
			{
				dtable.sqldatabase = sqltable.sqldatabase;
				dtable.TableName = sqltable.TableName;
			}
			dictionaryRecords = new Dictionary<DataRow, ExtCore_DataRecord_Ado>();
			dictionaryIdentity = null;
			datarecordCurrent = null;
		}

		public override int GetRowCount()
		{
			return dtable.Rows.Count;
		}

		public override object GetList()
		{
			return dtable;
		}

		public override ExtCore_DataRecord GetDataRecord(int intRow)
		{
			return GetRecord(dtable.Rows[intRow]);
		}

		/// <summary>
		/// The record object of a row, made on first use.
		/// </summary>
		public ExtCore_DataRecord_Ado GetRecord(DataRow datarow)
		{
			ExtCore_DataRecord_Ado datarecord;
			if (!dictionaryRecords.TryGetValue(datarow, out datarecord))
			{
				datarecord = new ExtCore_DataRecord_Ado(context);
				datarecord.datarow = datarow;
				dictionaryRecords.Add(datarow, datarecord);
			}
			return datarecord;
		}

		public override void SetCurrentRecord(int intRow)
		{
			datarecordCurrent = GetDataRecord(intRow);
		}

		public override void SetCurrentRecord(ExtCore_DataRecord datarecord)
		{
			if (datarecord != null && !(datarecord is ExtCore_DataRecord_Ado datarecordAdo && datarecordAdo.datarow.Table == dtable))
			{
				ThrowError_RecordNotOwnedByTable("SetCurrentRecord");
			}
			datarecordCurrent = datarecord;
		}

		public override int GetGenericData(int intRow)
		{
			return sqltable.GetGenericData(intRow);
		}

		public override void GetGenericData(ExtCore_DataRecord datarecord)
		{
			sqltable.GetGenericData(datarecord);
		}

		/// <summary>
		/// Indexes the live rows by the table's identity column.
		/// </summary>
		public override void CreateIdentityDictionary()
		{
			if (sqltable.descintegerIdentity == null)
			{
				throw new ExtCore_Exception("table \"" + sqltable.TableName + "\" has no identity column");
			}
			dictionaryIdentity = new Dictionary<int, ExtCore_DataRecord>();
			for (int intRow = 0; intRow < dtable.Rows.Count; intRow++)
			{
				DataRow datarow = dtable.Rows[intRow];
				if (datarow.RowState == DataRowState.Deleted)
				{
					continue;
				}
				dictionaryIdentity[GetGenericData_Integer(GetRecord(datarow), sqltable.descintegerIdentity)] = GetRecord(datarow);
			}
		}

		public override ExtCore_DataRecord GetRecordThruDictionary(int intId)
		{
			if (dictionaryIdentity == null)
			{
				CreateIdentityDictionary();
			}
			ExtCore_DataRecord datarecord;
			dictionaryIdentity.TryGetValue(intId, out datarecord);
			return datarecord;
		}

		/// <summary>
		/// Checks that every live row is found in the identity dictionary under its own identity.
		/// </summary>
		public override Task<int> VerifyIdentityDictionary(string strLocation)
		{
			if (dictionaryIdentity == null)
			{
				throw new ExtCore_Exception(strLocation + " - identity dictionary not created for table \"" + sqltable.TableName + "\"");
			}
			int intCount = 0;
			for (int intRow = 0; intRow < dtable.Rows.Count; intRow++)
			{
				DataRow datarow = dtable.Rows[intRow];
				if (datarow.RowState == DataRowState.Deleted)
				{
					continue;
				}
				int intId = GetGenericData_Integer(GetRecord(datarow), sqltable.descintegerIdentity);
				ExtCore_DataRecord datarecord;
				if (!dictionaryIdentity.TryGetValue(intId, out datarecord) || datarecord != GetRecord(datarow))
				{
					throw new ExtCore_Exception(strLocation + " - identity dictionary out of step for table \"" + sqltable.TableName + "\", id = " + intId);
				}
				intCount++;
			}
			if (intCount != dictionaryIdentity.Count)
			{
				throw new ExtCore_Exception(strLocation + " - identity dictionary holds " + dictionaryIdentity.Count + " entries for " + intCount + " rows of table \"" + sqltable.TableName + "\"");
			}
			return Task.FromResult(intCount);
		}

		/// <summary>
		/// The row of the record given, or of the current record when none is given.
		/// </summary>
		private DataRow GetDataRow(ExtCore_DataRecord datarecord, string strSourceLoc)
		{
			if (datarecord == null)
			{
				datarecord = datarecordCurrent;
				if (datarecord == null)
				{
					ThrowError_CurrentRecordNotSet(strSourceLoc);
				}
			}
			ExtCore_DataRecord_Ado datarecordAdo = datarecord as ExtCore_DataRecord_Ado;
			if (datarecordAdo == null || datarecordAdo.datarow.Table != dtable)
			{
				ThrowError_RecordNotOwnedByTable(strSourceLoc);
			}
			return datarecordAdo.datarow;
		}

		private object GetCell(ExtCore_DataRecord datarecord, ExtCore_DescObj descobj, string strSourceLoc)
		{
			return GetDataRow(datarecord, strSourceLoc)[descobj.DataTableCol];
		}

		private void SetCell(ExtCore_DataRecord datarecord, ExtCore_DescObj descobj, object objValue, bool flgNull, string strSourceLoc)
		{
			GetDataRow(datarecord, strSourceLoc)[descobj.DataTableCol] = flgNull ? DBNull.Value : objValue;
		}

		public override bool GetGenericData_Bool(ExtCore_DataRecord datarecord, ExtCore_DescBool descbool)
		{
			object objData = GetCell(datarecord, descbool, "GetGenericData_Bool");
			if (objData == DBNull.Value)
			{
				return false;
			}
			return Convert.ToBoolean(objData);
		}

		public override DateTime GetGenericData_DateTime(ExtCore_DataRecord datarecord, ExtCore_DescDateTime descdatetime)
		{
			bool flgNull;
			return GetGenericData_DateTime(datarecord, descdatetime, out flgNull);
		}

		/// <summary>
		/// A null date reads as DateTime.MaxValue, as the SQL reader stores it.
		/// </summary>
		public override DateTime GetGenericData_DateTime(ExtCore_DataRecord datarecord, ExtCore_DescDateTime descdatetime, out bool flgNull)
		{
			object objData = GetCell(datarecord, descdatetime, "GetGenericData_DateTime");
			flgNull = objData == DBNull.Value;
			if (flgNull)
			{
				return DateTime.MaxValue;
			}
			return (DateTime)objData;
		}

		public override decimal GetGenericData_Decimal(ExtCore_DataRecord datarecord, ExtCore_DescDecimal descdecimal)
		{
			object objData = GetCell(datarecord, descdecimal, "GetGenericData_Decimal");
			if (objData == DBNull.Value)
			{
				return 0;
			}
			return Convert.ToDecimal(objData);
		}

		public override byte[] GetGenericData_Image(ExtCore_DataRecord datarecord, ExtCore_DescImage descimage)
		{
			object objData = GetCell(datarecord, descimage, "GetGenericData_Image");
			if (objData == DBNull.Value)
			{
				return null;
			}
			return (byte[])objData;
		}

		public override int GetGenericData_Integer(ExtCore_DataRecord datarecord, ExtCore_DescInteger descint)
		{
			object objData = GetCell(datarecord, descint, "GetGenericData_Integer");
			if (objData == DBNull.Value)
			{
				return 0;
			}
			return Convert.ToInt32(objData);
		}

		public override long GetGenericData_Long(ExtCore_DataRecord datarecord, ExtCore_DescLong desclong)
		{
			object objData = GetCell(datarecord, desclong, "GetGenericData_Long");
			if (objData == DBNull.Value)
			{
				return 0;
			}
			return Convert.ToInt64(objData);
		}

		public override string GetGenericData_String(ExtCore_DataRecord datarecord, ExtCore_DescString descstr)
		{
			object objData = GetCell(datarecord, descstr, "GetGenericData_String");
			if (objData == DBNull.Value)
			{
				return "";
			}
			if (!(objData is string))
			{
				throw new ExtCore_Exception("Column \"" + descstr.Name + "\" - Unexpected object type \"" + objData.GetType()?.ToString() + "\" encountered while reading string descriptor.");
			}
			return (string)objData;
		}

		public override void SetGenericData_Bool(ExtCore_DataRecord datarecord, ExtCore_DescBool descbool, bool flgValue, bool flgNull)
		{
			SetCell(datarecord, descbool, flgValue, flgNull, "SetGenericData_Bool");
		}

		public override void SetGenericData_DateTime(ExtCore_DataRecord datarecord, ExtCore_DescDateTime descdatetime, DateTime datetime, bool flgNull)
		{
			SetCell(datarecord, descdatetime, datetime, flgNull, "SetGenericData_DateTime");
		}

		public override void SetGenericData_Decimal(ExtCore_DataRecord datarecord, ExtCore_DescDecimal descdecimal, decimal decValue, bool flgNull)
		{
			SetCell(datarecord, descdecimal, decValue, flgNull, "SetGenericData_Decimal");
		}

		public override void SetGenericData_Image(ExtCore_DataRecord datarecord, ExtCore_DescImage descimage, byte[] bytes, bool flgNull)
		{
			SetCell(datarecord, descimage, bytes, flgNull || bytes == null, "SetGenericData_Image");
		}

		public override void SetGenericData_Integer(ExtCore_DataRecord datarecord, ExtCore_DescInteger descint, int intValue, bool flgNull)
		{
			// The column type follows the descriptor's size (byte, short or int).
			object objValue = intValue;
			if (descint.Size == 1) { objValue = (byte)intValue; }
			else if (descint.Size == 2) { objValue = (short)intValue; }
			SetCell(datarecord, descint, objValue, flgNull, "SetGenericData_Integer");
		}

		public override void SetGenericData_Long(ExtCore_DataRecord datarecord, ExtCore_DescLong desclong, long lngValue, bool flgNull)
		{
			SetCell(datarecord, desclong, lngValue, flgNull, "SetGenericData_Long");
		}

		public override void SetGenericData_String(ExtCore_DataRecord datarecord, ExtCore_DescString descstr, string strValue, bool flgNull)
		{
			SetCell(datarecord, descstr, strValue, flgNull || strValue == null, "SetGenericData_String");
		}

		public override void SetGenericData_String(ExtCore_DataRecord datarecord, ExtCore_DescString descstr, byte[] bytes, bool flgNull)
		{
			SetCell(datarecord, descstr, bytes, flgNull || bytes == null, "SetGenericData_String");
		}

		public override void IncrementGenericData_Integer(ExtCore_DataRecord datarecord, ExtCore_DescInteger descint)
		{
			IncrementGenericData_Integer(datarecord, descint, 1);
		}

		public override void IncrementGenericData_Integer(ExtCore_DataRecord datarecord, ExtCore_DescInteger descint, int intIncrement)
		{
			SetGenericData_Integer(datarecord, descint, GetGenericData_Integer(datarecord, descint) + intIncrement, false);
		}

		public override void DecrementGenericData_Integer(ExtCore_DataRecord datarecord, ExtCore_DescInteger descint)
		{
			IncrementGenericData_Integer(datarecord, descint, -1);
		}

		/// <summary>
		/// Loading reads the cell into the descriptor the same way the SQL reader does.
		/// </summary>
		public override void LoadGenericData_Bool(ExtCore_DataRecord datarecord, ExtCore_DescBool descbool)
		{
			sqltable.GetData_Column(descbool, GetCell(datarecord, descbool, "LoadGenericData_Bool"));
		}

		public override void LoadGenericData_DateTime(ExtCore_DataRecord datarecord, ExtCore_DescDateTime descdatetime)
		{
			sqltable.GetData_Column(descdatetime, GetCell(datarecord, descdatetime, "LoadGenericData_DateTime"));
		}

		public override void LoadGenericData_Decimal(ExtCore_DataRecord datarecord, ExtCore_DescDecimal descdecimal)
		{
			sqltable.GetData_Column(descdecimal, GetCell(datarecord, descdecimal, "LoadGenericData_Decimal"));
		}

		public override void LoadGenericData_Image(ExtCore_DataRecord datarecord, ExtCore_DescImage descimage)
		{
			sqltable.GetData_Column(descimage, GetCell(datarecord, descimage, "LoadGenericData_Image"));
		}

		public override void LoadGenericData_Integer(ExtCore_DataRecord datarecord, ExtCore_DescInteger descint)
		{
			sqltable.GetData_Column(descint, GetCell(datarecord, descint, "LoadGenericData_Integer"));
		}

		public override void LoadGenericData_Long(ExtCore_DataRecord datarecord, ExtCore_DescLong desclong)
		{
			sqltable.GetData_Column(desclong, GetCell(datarecord, desclong, "LoadGenericData_Long"));
		}

		public override void LoadGenericData_String(ExtCore_DataRecord datarecord, ExtCore_DescString descstr)
		{
			sqltable.GetData_Column(descstr, GetCell(datarecord, descstr, "LoadGenericData_String"));
		}

		/// <summary>
		/// Flushing writes the descriptor's own value into the record's cell.
		/// </summary>
		public override void FlushGenericData_Bool(ExtCore_DataRecord datarecord, ExtCore_DescBool descbool)
		{
			SetGenericData_Bool(datarecord, descbool, descbool.Data_Actual, descbool.NullValue_Actual);
		}

		public override void FlushGenericData_DateTime(ExtCore_DataRecord datarecord, ExtCore_DescDateTime descdatetime)
		{
			SetGenericData_DateTime(datarecord, descdatetime, descdatetime.Data_Actual, descdatetime.NullValue_Actual);
		}

		public override void FlushGenericData_Decimal(ExtCore_DataRecord datarecord, ExtCore_DescDecimal descdecimal)
		{
			SetGenericData_Decimal(datarecord, descdecimal, descdecimal.Data_Actual, descdecimal.NullValue_Actual);
		}

		public override void FlushGenericData_Image(ExtCore_DataRecord datarecord, ExtCore_DescImage descimage)
		{
			SetGenericData_Image(datarecord, descimage, descimage.Data_Actual, descimage.NullValue_Actual);
		}

		public override void FlushGenericData_Integer(ExtCore_DataRecord datarecord, ExtCore_DescInteger descint)
		{
			SetGenericData_Integer(datarecord, descint, descint.Data_Actual, descint.NullValue_Actual);
		}

		public override void FlushGenericData_Long(ExtCore_DataRecord datarecord, ExtCore_DescLong desclong)
		{
			SetGenericData_Long(datarecord, desclong, desclong.Data_Actual, desclong.NullValue_Actual);
		}

		public override void FlushGenericData_String(ExtCore_DataRecord datarecord, ExtCore_DescString descstr)
		{
			if (descstr.Encrypt)
			{
				SetGenericData_String(datarecord, descstr, descstr.EncryptedBytes, descstr.NullValue_Actual);
			}
			else
			{
				SetGenericData_String(datarecord, descstr, descstr.Text_Actual, descstr.NullValue_Actual);
			}
		}
	}
}
