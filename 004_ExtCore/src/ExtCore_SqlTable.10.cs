/*
 * Moves column values for one row into the table's field descriptors and tracks which fields
 * changed. Values come from a DataRow in the table's DataTable or from an open data reader. The
 * shared `drow` field is the current row: the `GetData` and `GetDataModified` overloads set it,
 * then walk `FieldList` and every joined table's `FieldList`, reading from that same row.
 * `GetData_Column` converts each raw value into its descriptor and then clears `Modified`.
 * `GetDataModified_Column` also loads the row's Original version and sets `Modified` when the two
 * differ. The file also builds a COUNT(*) statement and counts rows for a cross-tab cell.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace ExtCore
{
	public abstract partial class ExtCore_SqlTable : System.IComparable
	{
		/// <summary>
		/// Appends to whatever `strSql` already holds, so a caller can prefix it. An empty
		/// `strWhere` gives no WHERE clause. For example, with `strWhere` "A=1" and `Recompile`
		/// set, the text added is "SELECT COUNT(*) FROM " plus the `SetSqlSelect_Table()` result,
		/// then " WHERE A=1 OPTION (RECOMPILE)".
		/// </summary>
		public virtual void GetCountNet20_Select(ref string strSql)
		{
			if (strWhere == "")
			{
				strSql = strSql + "SELECT COUNT(*) FROM " + SetSqlSelect_Table();
			}
			else
			{
				strSql = strSql + "SELECT COUNT(*) FROM " + SetSqlSelect_Table() + " WHERE " + strWhere;
			}
			if (Recompile)
			{
				strSql += " OPTION (RECOMPILE)";
			}
		}

		/// <summary>
		/// Counts non-deleted rows in `dtable` whose row descriptor equals `objValueRow` and whose
		/// column descriptor equals `objValueCol`. Each row is loaded through `GetData(r)`, so
		/// `drow`, `RowNumber` and every descriptor are left holding the last row examined. For
		/// example, if 3 of 10 rows match both values, the result is 3.
		/// </summary>
		public int GetCrossTabCount(ExtCore_DescObj descobjRow, object objValueRow, ExtCore_DescObj descobjCol, object objValueCol)
		{
			int r;
			int cnt = 0;
			string strRow;
			string strCol;

			for (r = 0; r < dtable.Rows.Count; r++)
			{
				// `GetData(int)` returns 1 for a deleted row, and that row is skipped before any
				// comparison.
				if (GetData(r) != 0)//get row, but skip deleted rows...
				{
					continue;
				}

				// String descriptors are compared by their `Text` against the value cast to
				// string, so `objValueRow` must be a string or null here or the cast throws. Other
				// descriptors are compared with `object.Equals` on their boxed data.
				if (descobjRow is ExtCore_DescString)
				{
					ExtCore_DescString dobjRow = (ExtCore_DescString)descobjRow;
					strRow = (string)objValueRow;
					if (dobjRow.Text != strRow)
					{
						continue;
					}
				}
				else
				{
					if (!object.Equals(descobjRow.GetDataObj(), objValueRow))
					{
						continue;
					}
				}
				if (descobjCol is ExtCore_DescString)
				{
					ExtCore_DescString dobjCol = (ExtCore_DescString)descobjCol;
					strCol = (string)objValueCol;
					if (dobjCol.Text != strCol)
					{
						continue;
					}
				}
				else
				{
					if (!object.Equals(descobjCol.GetDataObj(), objValueCol))
					{
						continue;
					}
				}
				cnt++;
			}
			return cnt;
		}
		/// <summary>
		/// Returns null here; a derived table can override it to list the cross-tab months for a
		/// year.
		/// </summary>
		public virtual ExtCore_ArrayList GetCrossTabMonths(int intYear)
		{
			return null;
		}
		public virtual ExtCore_ArrayList GetCrossTabQuarters(int intYear)
		{
			return null;
		}
		public virtual ExtCore_ArrayList GetCrossTabYears()
		{
			return null;
		}
		public void GetData()
		{
			GetData(false);
		}
		/// <summary>
		/// Loads the current `drow` into the descriptors of this table and of all its joins. A null
		/// row, or a deleted row when `flgAllowDeletedRowAccess` is false, calls `SqlInitialize`
		/// instead of reading columns.
		/// </summary>
		public void GetData(bool flgAllowDeletedRowAccess)
		{
			// Joined tables have no row of their own. Their columns are read from the root table's
			// `drow` by the recursive overload below, so a call must start at the root.
			if (sqltableJoin != null)
			{//we can only get data at the base table level
				throw new ExtCore_Exception("GetData operation for Sql table \"" + TableName + "\" not allowed, must be specified at root table level.");
			}
			if (drow == null)
			{
				SqlInitialize();
				return;
			}
			if (flgAllowDeletedRowAccess == false)
			{
				if (drow.RowState == DataRowState.Deleted)
				{
					SqlInitialize();
					return;
				}
			}

			GetData(this);
		}
		/// <summary>
		/// Reads every selected field of `sqltable` from this instance's `drow`, not from
		/// `sqltable`'s own row, then recurses into each join. This lets one joined row fill the
		/// whole tree of tables.
		/// </summary>
		public void GetData(ExtCore_SqlTable sqltable)
		{
			int i;
			ExtCore_SqlJoin sqljoin;
			ExtCore_DescObj descobj;
			object objWork;
			string strWork;

			for (i = 0; i < sqltable.FieldList.Count; i++)
			{
				descobj = sqltable.FieldList[i];
				if (descobj.Selected == false)
				{
					continue;
				}
				// The column name depends on naming mode. With `UseQ`, or when the table has a
				// `TableNameAs` alias, the grid column name is used; otherwise the plain field
				// `Name` is used. A name not present in the row's table makes the DataRow indexer
				// throw.
				if (context.UseQ == true)
				{
					strWork = descobj.SqlGridColName;
				}
				else
				{
					strWork = descobj.Name;
					if (sqltable.TableNameAs != null)
					{
						strWork = descobj.SqlGridColName;
					}
				}
				objWork = drow[strWork];
				GetData_Column(descobj, objWork);
			}

			for (i = 0; i < sqltable.JoinList.Count; i++)
			{
				sqljoin = sqltable.JoinList[i];
				GetData(sqljoin.sqltable);
			}

			return;
		}

		/// <summary>
		/// Makes row `intRow` current and loads it, then records `RowNumber` even when the row is
		/// deleted. Returns 1 for a deleted row and 0 otherwise. An index outside `dtable.Rows`
		/// throws from the collection.
		/// </summary>
		public int GetData(int intRow)
		{
			drow = dtable.Rows[intRow];
			GetData();
			RowNumber = intRow;
			if (drow.RowState == DataRowState.Deleted)
			{
				return 1;
			}

			return 0;
		}
		public void GetData(DataRowView datarowview)
		{
			drow = datarowview.Row;
			GetData();
		}
		public void GetData(DataRow datarow)
		{
			drow = datarow;
			GetData();
		}
		/// <summary>
		/// Same as `GetData(DataRow)`, but passes the flag through so a caller can read a deleted
		/// row when it asks to.
		/// </summary>
		public void GetData(DataRow datarow, bool flgAllowDeletedRowAccess)
		{
			drow = datarow;
			GetData(flgAllowDeletedRowAccess);
		}

		/// <summary>
		/// Converts one raw column value into the matching descriptor type and throws for any type
		/// it does not expect. DBNull is written through the `_Actual` members together with
		/// `NullValue_Actual`, rather than through `Data`/`Text`. Each branch that completes ends
		/// with `Modified` cleared, so a freshly loaded field never reads as changed.
		/// </summary>
		public void GetData_Column(ExtCore_DescObj descobj, object objWork)
		{
			ExtCore_DescXml descXml;
			ExtCore_DescString descString;
			ExtCore_DescBool descBool;
			ExtCore_DescDecimal descDecimal;
			ExtCore_DescInteger descInteger;
			ExtCore_DescLong descLong;
			ExtCore_DescDateTime descDateTime;
			ExtCore_DescImage descImage;
			if (descobj is ExtCore_DescXml)
			{
				descXml = (ExtCore_DescXml)descobj;
				if (objWork == DBNull.Value)
				{
					descXml.Text_Actual = "";
					descXml.NullValue_Actual = true;
				}
				else if (objWork is string)
				{//we did NOT try to process the streaming form of the data, just the form that is read in...
					// Only an xml value already read as a string is accepted here.
					descXml.Text = (string)objWork;
				}
				else
				{
					throw new ExtCore_Exception("Column \"" + descobj.Name + "\" - Unexpected object type \"" + objWork.GetType()?.ToString() + "\" encountered while processing xml descriptor.  Data = \"" + objWork.ToString() + "\"");
				}
			}
			else if (descobj is ExtCore_DescString)
			{
				if (descobj is ExtCore_DescXml)
				{
					throw new ExtCore_Exception(null);
				}
				descString = (ExtCore_DescString)descobj;
				if (objWork == DBNull.Value)
				{
					descString.Text_Actual = "";
					descString.NullValue_Actual = true;
				}
				else if (objWork is byte[])
				{
					if (descString.Encrypt == false)
					{
						throw new ExtCore_Exception(null);
					}
					byte[] by = (byte[])(objWork);
					descString.EncryptedBytes = by;
					descString.NullValue_Actual = false;
				}
				else if (objWork is string)
				{
					if (descString.Encrypt == true)
					{
						throw new ExtCore_Exception(null);
					}
					descString.Text = (string)objWork;
					// `TrimEnd` with an empty char array removes trailing white space, so "abc  "
					// becomes "abc". A value ending in a newline is kept exactly as read.
					if (descString.Text.EndsWith("\n") == false)
					{
						descString.Text = descString.Text.TrimEnd(new char[] { });
					}
				}
				else
				{
					throw new ExtCore_Exception("Column \"" + descobj.Name + "\" - Unexpected object type \"" + objWork.GetType()?.ToString() + "\" encountered while processing string descriptor.  Data = \"" + objWork.ToString() + "\"");
				}
			}
			else if (descobj is ExtCore_DescBool)
			{
				descBool = (ExtCore_DescBool)descobj;
				if (objWork == DBNull.Value)
				{
					descBool.Data_Actual = false;
					descBool.NullValue_Actual = true;
				}
				else if (objWork is bool)
				{
					descBool.Data = (bool)objWork;
				}
				else if (objWork is int)
				{
					// Get this on SQL Server LIKE selects for some reason
					if ((int)objWork == 0)
					{
						descBool.Data_Actual = false;
					}
					else
					{
						descBool.Data_Actual = true;
					}
				}
				else
				{
					throw new ExtCore_Exception("Column \"" + descobj.Name + "\" - Unexpected object type \"" + objWork.GetType()?.ToString() + "\" encountered while processing bool descriptor.  Data = \"" + objWork.ToString() + "\"");
				}
			}
			else if (descobj is ExtCore_DescDecimal)
			{
				double dTemp;
				descDecimal = (ExtCore_DescDecimal)descobj;
				if (objWork == DBNull.Value)
				{
					descDecimal.Data_Actual = 0.0M;
					descDecimal.NullValue_Actual = true;
				}
				else if (objWork is Double)
				{
					// The value is cast from double to decimal. A double outside decimal's range,
					// or NaN or infinity, makes that cast throw OverflowException.
					dTemp = (double)objWork;
					descDecimal.Data = (decimal)dTemp;
				}
				else if (objWork is Decimal)
				{
					descDecimal.Data = (decimal)objWork;
				}
				else
				{
					throw new ExtCore_Exception("Column \"" + descobj.Name + "\" - Unexpected object type \"" + objWork.GetType()?.ToString() + "\" encountered while processing decimal descriptor.  Data = \"" + objWork.ToString() + "\"");
				}
			}
			else if (descobj is ExtCore_DescInteger)
			{
				string strWork;
				descInteger = (ExtCore_DescInteger)descobj;
				if (objWork == DBNull.Value)
				{
					descInteger.Data_Actual = 0;
					descInteger.NullValue_Actual = true;
				}
				else if (objWork is byte)
				{
					descInteger.Data = Convert.ToInt32((byte)objWork);
				}
				else if (objWork is short)
				{
					descInteger.Data = Convert.ToInt32((short)objWork);
				}
				else if (objWork is int)
				{
					descInteger.Data = (int)objWork;

				}
				else if (objWork is System.String)
				{
					strWork = (string)objWork;
					strWork = strWork.Trim();
					if (strWork.Length == 0)
					{
						descInteger.Data = 0;
					}
					else
					{
						descInteger.Data = int.Parse(strWork);
					}
				}
				else
				{
					throw new ExtCore_Exception(
						$"Column \"{descobj.Name}\" - Unexpected object type \"{objWork.GetType()}\" encountered while processing integer descriptor.  " +
						$"Data = \"{objWork}\" -- descobj.SelectCol = {descobj.SelectCol} -- strSelect = \"{strSelect}\"");
				}
			}
			else if (descobj is ExtCore_DescLong)
			{
				descLong = (ExtCore_DescLong)descobj;
				if (objWork == DBNull.Value)
				{
					descLong.Data_Actual = 0;
					descLong.NullValue_Actual = true;
				}
				else if (objWork is long)
				{
					descLong.Data = (long)objWork;
				}
				else
				{
					throw new ExtCore_Exception("Column \"" + descobj.Name + "\" - Unexpected object type \"" + objWork.GetType()?.ToString() + "\" encountered while processing long descriptor.  Data = \"" + objWork.ToString() + "\"");
				}
			}
			else if (descobj is ExtCore_DescDateTime)
			{
				string strWork;
				descDateTime = (ExtCore_DescDateTime)descobj;
				if (objWork == DBNull.Value)
				{
					// A null date is represented as `DateTime.MaxValue` with the null flag set.
					descDateTime.Data = DateTime.MaxValue;
					descDateTime.NullValue_Actual = true;
				}
				else if (objWork is DateTime)
				{
					descDateTime.Data = (DateTime)objWork;
				}
				else if (objWork is string)
				{//Some Local databases (e.g.Excel spreadsheets) CAN provide back dates as strings
					strWork = (string)objWork;
					// A string that does not parse as a date is stored the same way as a database
					// null: `MaxValue` with `NullValue_Actual` set.
					try { descDateTime.Data = DateTime.Parse(strWork); }
					catch (Exception) { descDateTime.Data = DateTime.MaxValue; descDateTime.NullValue_Actual = true; }//Treat outside of range as null (per new Ext.20 convention).

				}
				else
				{
					throw new ExtCore_Exception("Column \"" + descobj.Name + "\" - Unexpected object type \"" + objWork.GetType()?.ToString() + "\" encountered while processing datetime descriptor.  Data = \"" + objWork.ToString() + "\"");
				}
			}
			else if (descobj is ExtCore_DescGeography)
			{ // This is a No-Op in SqlTable, since object will be handled via ExtCore_DescObj.GetDataObj() as it is null.
				// Nothing is assigned for geography columns; only a console line is written, and
				// `Modified` is still cleared below.
				Console.WriteLine(ExtCore_Debug.GetSourceLoc("GetData_Column") + "- DescGeography skipping binding");
			}
			else if (descobj is ExtCore_DescImage)
			{
				descImage = (ExtCore_DescImage)descobj;
				if (objWork == DBNull.Value)
				{
					descImage.Data = null;
					descImage.NullValue_Actual = true;
				}
				else if (objWork is byte[])
				{
					descImage.Data = (byte[])objWork;
				}
				else
				{
					throw new ExtCore_Exception("Column \"" + descobj.Name + "\" - Unexpected object type \"" + objWork.GetType()?.ToString() + "\" encountered while processing image descriptor.  Data = \"" + objWork.ToString() + "\"");
				}
			}
			else
			{
				throw new ExtCore_Exception("Column " + objWork.ToString() + " Unexpected descriptor type = " + descobj.GetType()?.ToString());
			}
			descobj.Modified = false;//set to un-modified immediately after GetData operation
		}

		public void GetDataFromDataReader()
		{
			GetDataFromDataReader_Detail(this);
		}
		public void GetDataFromDataReader(ExtCore_SqlConn sqlconn)
		{
			GetDataFromDataReader_Detail(sqlconn, this);
		}

		/// <summary>
		/// Reads the current data-reader row into `IncrementalSelectList`, in order. When
		/// `RequestType` is 53410, it reads reader column 0, named "Count", into `CountResult`
		/// instead. That value must be a boxed int, or the cast throws.
		/// </summary>
		public void GetDataFromDataReader_Detail(ExtCore_SqlTable sqltable)
		{
			int i;
			ExtCore_DescObj descobj;
			object objWork;

			if (RequestType == 53410)
			{
				objWork = GetDataFromDataReader_Obj(0, "Count");
				CountResult = (int)objWork;
				return;
			}

			for (i = 0; i < IncrementalSelectList.Count; i++)
			{
				descobj = IncrementalSelectList[i];
				// Each descriptor's `SelectCol` must equal its position in the list. For example,
				// a descriptor at position 2 with `SelectCol` 3 throws before anything is read.
				if (descobj.SelectCol != i)
				{//Something is wrong...
					throw new ExtCore_Exception(null);
				}
				objWork = GetDataFromDataReader_Obj(descobj.SelectCol, descobj.DebugName);
				GetData_Column(descobj, objWork);
			}
		}
		/// <summary>
		/// Same as the overload above, but reads from the reader owned by `sqlconn` instead of this
		/// table's `sqldatareader`.
		/// </summary>
		public void GetDataFromDataReader_Detail(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable)
		{
			int i;
			ExtCore_DescObj descobj;
			object objWork;

			if (RequestType == 53410)
			{
				objWork = GetDataFromDataReader_Obj(sqlconn, 0, "Count");
				CountResult = (int)objWork;
				return;
			}

			for (i = 0; i < IncrementalSelectList.Count; i++)
			{
				descobj = IncrementalSelectList[i];
				if (descobj.SelectCol != i)
				{//Something is wrong...
					throw new ExtCore_Exception(null);
				}
				objWork = GetDataFromDataReader_Obj(sqlconn, descobj.SelectCol, descobj.DebugName);
				GetData_Column(descobj, objWork);
			}
		}

		/// <summary>
		/// Name-based lookup is supported only when the database type is SQL Server; any other type
		/// throws.
		/// </summary>
		public object GetDataFromDataReader_Obj(string strName)
		{
			object objReturn = null;

			if (sqldatabase.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer)
			{
				objReturn = sqldatareader[strName];
			}
			else
			{
				throw new ExtCore_Exception("missing OleDB code");
			}

			return objReturn;
		}
		public object GetDataFromDataReader_Obj(ExtCore_SqlConn sqlconn, string strName)
		{
			object objReturn = null;

			if (sqldatabase.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer)
			{
				objReturn = sqlconn.sqldatareader[strName];
			}
			else
			{
				throw new ExtCore_Exception("missing OleDB code");
			}

			return objReturn;
		}
		/// <summary>
		/// Index-based lookup reads the reader column directly. `strColumn` takes no part in the
		/// lookup.
		/// </summary>
		public object GetDataFromDataReader_Obj(int intCol, string strColumn)
		{
			return sqldatareader[intCol];
		}
		public object GetDataFromDataReader_Obj(ExtCore_SqlConn sqlconn, int intCol, string strColumn)
		{
			return sqlconn.sqldatareader[intCol];
		}

		public void GetDataModified()
		{
			GetDataModified(this);
		}

		/// <summary>
		/// Makes row `intRow` current and loads both its current and Original values. A deleted row
		/// returns 1 before `RowNumber` is set or any field is read. Unlike `GetData(int)`, this
		/// leaves `RowNumber` unchanged for deleted rows.
		/// </summary>
		public int GetDataModified(int intRow)
		{
			drow = dtable.Rows[intRow];
			//For insert and delete, original vs. current data is moot
			if (drow.RowState == DataRowState.Deleted)
			{
				return 1;
			}
			RowNumber = intRow;
			GetDataModified();
			return 0;
		}
		/// <summary>
		/// Unlike `GetData(ExtCore_SqlTable)`, this chooses the column name only from `UseQ` and
		/// ignores `TableNameAs`. Reading `DataRowVersion.Original` requires the row to have an
		/// original version. In ADO.NET, a row added since the last `AcceptChanges` has none, and
		/// the indexer throws.
		/// </summary>
		public void GetDataModified(ExtCore_SqlTable sqltable)
		{
			int i;
			ExtCore_SqlJoin sqljoin;
			ExtCore_DescObj descobj;
			object objCurrent;
			object objOriginal;

			for (i = 0; i < sqltable.FieldList.Count; i++)
			{
				descobj = sqltable.FieldList[i];
				if (descobj.Selected == false)
				{
					continue;
				}
				if (context.UseQ == true)
				{
					objCurrent = drow[descobj.SqlGridColName];
					objOriginal = drow[descobj.SqlGridColName, DataRowVersion.Original];
				}
				else
				{
					objCurrent = drow[descobj.Name];
					objOriginal = drow[descobj.Name, DataRowVersion.Original];
				}
				GetDataModified_Column(descobj, objCurrent, objOriginal);
			}

			// Joined tables are compared only when the application id is 41934; otherwise only the
			// root table's fields are checked.
			if (context.@global.ApplID == 41934)
			{
				for (i = 0; i < sqltable.JoinList.Count; i++)
				{
					sqljoin = sqltable.JoinList[i];
					GetDataModified(sqljoin.sqltable);
				}
			}

			return;
		}

		/// <summary>
		/// Loads the current value into the descriptor and the original value into its `Original`,
		/// then sets `Modified` only when the two differ. A null original becomes the type's
		/// default: "", false, 0, or `datetimeMax`. So a field that is null in both versions is not
		/// flagged. For example, current "abc" and original "abd" give `Modified` true.
		/// </summary>
		public void GetDataModified_Column(ExtCore_DescObj descobj, object objCurrent, object objOriginal)
		{
			ExtCore_DescString descString;
			ExtCore_DescBool descBool;
			ExtCore_DescDecimal descDecimal;
			ExtCore_DescInteger descInteger;
			ExtCore_DescLong descLong;
			ExtCore_DescDateTime descDateTime;
			ExtCore_DescImage descImage;
			if (descobj is ExtCore_DescString)
			{
				descString = (ExtCore_DescString)descobj;
				if (objCurrent == DBNull.Value)
				{
					descString.Text_Actual = "";
					descString.NullValue_Actual = true;
				}
				else if (objCurrent is string)
				{
					// String values are stored as read here, without the trailing white-space trim
					// that `GetData_Column` applies.
					descString.Text = (string)objCurrent;
				}
				else
				{
					throw new ExtCore_Exception("Unexpected object type \"" + objCurrent.GetType()?.ToString() + "\" encountered while processing string descriptor");
				}
				if (objOriginal == DBNull.Value)
				{
					descString.Original = "";
				}
				else if (objOriginal is string)
				{
					descString.Original = (string)objOriginal;
				}
				else
				{
					throw new ExtCore_Exception("Unexpected object type \"" + objOriginal.GetType()?.ToString() + "\" encountered while processing string descriptor");
				}
				descString.Modified = false;
				if (descString.Text != descString.Original)
				{
					descString.Modified = true;
				}
			}
			else if (descobj is ExtCore_DescBool)
			{
				descBool = (ExtCore_DescBool)descobj;
				if (objCurrent == DBNull.Value)
				{
					descBool.Data_Actual = false;
					descBool.NullValue_Actual = true;
				}
				else if (objCurrent is bool)
				{
					descBool.Data = (bool)objCurrent;
				}
				else
				{
					throw new ExtCore_Exception("Unexpected object type \"" + objCurrent.GetType()?.ToString() + "\" encountered while processing bool descriptor");
				}
				if (objOriginal == DBNull.Value)
				{
					descBool.Original = false;
				}
				else if (objOriginal is bool)
				{
					descBool.Original = (bool)objOriginal;
				}
				else
				{
					throw new ExtCore_Exception("Unexpected object type \"" + objOriginal.GetType()?.ToString() + "\" encountered while processing bool descriptor");
				}
				descBool.Modified = false;
				if (descBool.Data != descBool.Original)
				{
					descBool.Modified = true;
				}
			}
			else if (descobj is ExtCore_DescDecimal)
			{
				descDecimal = (ExtCore_DescDecimal)descobj;
				if (objCurrent == DBNull.Value)
				{
					descDecimal.Data_Actual = 0.0M;
					descDecimal.NullValue_Actual = true;
				}
				else if (objCurrent is Double)
				{
					double dTemp = (double)objCurrent;
					descDecimal.Data = (decimal)dTemp;
				}
				else if (objCurrent is Decimal)
				{
					descDecimal.Data = (decimal)objCurrent;
				}
				else
				{
					throw new ExtCore_Exception("Unexpected object type \"" + objCurrent.GetType()?.ToString() + "\" encountered while processing decimal descriptor");
				}
				if (objOriginal == DBNull.Value)
				{
					descDecimal.Original = 0.0M;
					descDecimal.NullValue_Actual = true;
				}
				else if (objOriginal is Double)
				{
					double dTemp = (double)objOriginal;
					descDecimal.Original = (decimal)dTemp;
				}
				else if (objOriginal is Decimal)
				{
					descDecimal.Original = (decimal)objOriginal;
				}
				else
				{
					throw new ExtCore_Exception("Unexpected object type \"" + objOriginal.GetType()?.ToString() + "\" encountered while processing decimal descriptor");
				}
				descDecimal.Modified = false;
				if (descDecimal.Data != descDecimal.Original)
				{
					descDecimal.Modified = true;
				}
			}
			else if (descobj is ExtCore_DescInteger)
			{
				descInteger = (ExtCore_DescInteger)descobj;
				if (objCurrent == DBNull.Value)
				{
					descInteger.Data_Actual = 0;
					descInteger.NullValue_Actual = true;
				}
				else if (objCurrent is byte)
				{
					descInteger.Data = Convert.ToInt32((byte)objCurrent);
				}
				else if (objCurrent is short)
				{
					descInteger.Data = Convert.ToInt32((short)objCurrent);
				}
				else if (objCurrent is int)
				{
					descInteger.Data = (int)objCurrent;
				}
				else
				{
					throw new ExtCore_Exception("Unexpected object type \"" + objCurrent.GetType()?.ToString() + "\" encountered while processing integer descriptor");
				}
				if (objOriginal == DBNull.Value)
				{
					descInteger.Original = 0;
				}
				else if (objOriginal is byte)
				{
					descInteger.Original = Convert.ToInt32((byte)objOriginal);
				}
				else if (objOriginal is short)
				{
					descInteger.Original = Convert.ToInt32((short)objOriginal);
				}
				else if (objOriginal is int)
				{
					descInteger.Original = (int)objOriginal;
				}
				else
				{
					throw new ExtCore_Exception("Unexpected object type \"" + objOriginal.GetType()?.ToString() + "\" encountered while processing integer descriptor");
				}
				descInteger.Modified = false;
				if (descInteger.Data != descInteger.Original)
				{
					descInteger.Modified = true;
				}
			}
			else if (descobj is ExtCore_DescLong)
			{
				descLong = (ExtCore_DescLong)descobj;
				if (objCurrent == DBNull.Value)
				{
					descLong.Data_Actual = 0;
					descLong.NullValue_Actual = true;
				}
				else if (objCurrent is long)
				{
					descLong.Data = (long)objCurrent;
				}
				else
				{
					throw new ExtCore_Exception("Unexpected object type \"" + objCurrent.GetType()?.ToString() + "\" encountered while processing integerlarge descriptor");
				}
				if (objOriginal == DBNull.Value)
				{
					descLong.Original = 0;
				}
				else if (objOriginal is long)
				{
					descLong.Original = (long)objOriginal;
				}
				else
				{
					throw new ExtCore_Exception("Unexpected object type \"" + objOriginal.GetType()?.ToString() + "\" encountered while processing integerlarge descriptor");
				}
				descLong.Modified = false;
				if (descLong.Data != descLong.Original)
				{
					descLong.Modified = true;
				}
			}
			else if (descobj is ExtCore_DescDateTime)
			{
				descDateTime = (ExtCore_DescDateTime)descobj;
				if (objCurrent == DBNull.Value)
				{
					descDateTime.Data = DateTime.MaxValue;
					descDateTime.NullValue_Actual = true;
				}
				else if (objCurrent is DateTime)
				{
					descDateTime.Data = (DateTime)objCurrent;
				}
				else
				{
					throw new ExtCore_Exception("Unexpected object type \"" + objCurrent.GetType()?.ToString() + "\" encountered while processing datetime descriptor");
				}
				if (objOriginal == DBNull.Value)
				{
					descDateTime.Original = ExtCore_DescDateTime.datetimeMax;
				}
				else if (objOriginal is DateTime)
				{
					descDateTime.Original = (DateTime)objOriginal;
				}
				else
				{
					throw new ExtCore_Exception("Unexpected object type \"" + objOriginal.GetType()?.ToString() + "\" encountered while processing datetime descriptor");
				}
				// For a date that is not a large datetime, the original is cut to the start of its
				// day before comparing. This keeps a stored time part from flagging an unchanged
				// date as modified.
				if (descDateTime.LargeDateTime == false)
				{//We need to remove the time info from the original for this conversion
					descDateTime.Original = ExtCore_Util.GetDateAtStart(context, descDateTime.Original);
				}
				descDateTime.Modified = false;
				if (descDateTime.Data != descDateTime.Original)
				{
					descDateTime.Modified = true;
				}
			}
			else if (descobj is ExtCore_DescImage)
			{
				descImage = (ExtCore_DescImage)descobj;
				if (objCurrent == DBNull.Value)
				{
					descImage.Data_Actual = null;
					descImage.NullValue_Actual = true;
				}
				else if (objCurrent is byte[])
				{
					descImage.Data = (byte[])objCurrent;
				}
				else
				{
					throw new ExtCore_Exception("Unexpected object type \"" + objCurrent.GetType()?.ToString() + "\" encountered while processing image descriptor");
				}
				// The original image bytes are only type-checked, not stored on the descriptor.
				// The change test below compares the two raw objects through
				// `ExtCore_ByteArray.IfDifferent`.
				if (objOriginal == DBNull.Value)
				{
				}
				else if (objOriginal is byte[])
				{
				}
				else
				{
					throw new ExtCore_Exception("Unexpected object type \"" + objOriginal.GetType()?.ToString() + "\" encountered while processing image descriptor");
				}
				descImage.Modified = false;
				if (ExtCore_ByteArray.IfDifferent(context, objCurrent, objOriginal) == true)
				{
					descImage.Modified = true;
				}
			}
			else
			{
				throw new ExtCore_Exception("Unexpected descriptor type = " + descobj.GetType()?.ToString());
			}
		}

		/// <summary>
		/// Delegates to the data provider's list, so it does not read `dtable` or change `drow`.
		/// </summary>
		public ExtCore_DataRecord GetDataRecordGeneric(int intRow)
		{
			return dataprovider.datalist.GetDataRecord(intRow);
		}

		/// <summary>
		/// Returns the row as stored, including a deleted row, without making it current.
		/// </summary>
		public DataRow GetDataRow(int intRow)
		{
			return dtable.Rows[intRow];
		}

		/// <summary>
		/// Reads the processing-info column of the current `drow`. It throws unless
		/// `ProvideProcessingInfoInDataRow` is set.
		/// </summary>
		public object GetDataRowInfo()
		{
			if (ProvideProcessingInfoInDataRow == false)
			{
				throw new ExtCore_Exception("ProvideProcessingInfoinDataRow flag not set.");
			}
			return drow[_CL_ProcessingInfo];
		}

		public object GetDataRowInfo(int intRow)
		{
			if (ProvideProcessingInfoInDataRow == false)
			{
				throw new ExtCore_Exception("ProvideProcessingInfoinDataRow flag not set.");
			}
			// This local `drow` shadows the field, so looking up a row here does not change the
			// current row.
			DataRow drow = dtable.Rows[intRow];
			// Reading a current column value from a deleted DataRow throws in ADO.NET, so DBNull
			// is returned for such a row instead.
			if (drow.RowState == DataRowState.Deleted)
			{
				return DBNull.Value;
			}
			return drow[_CL_ProcessingInfo];
		}
	}
}
