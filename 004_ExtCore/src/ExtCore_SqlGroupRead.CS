using System;
using System.Data.SqlClient;
using System.Diagnostics;
//================================
namespace ExtCore
{// open namespace

public class ExtCore_SqlGroupRead
{
private const int SqlRequestType_Count = 53410;
public ExtCore_Context context;
private ExtCore_ArrayList SqlReadItems;
public ExtCore_SqlParmList sqlparmlist;
public ExtCore_SqlTable sqltable;
public ExtCore_SqlGroupRead(ExtCore_Context context)
{// open constructor
	this.context = context;
	SqlReadItems = new ExtCore_ArrayList(context);
	sqlparmlist = new ExtCore_SqlParmList(context);
}// close constructor
public void AddParm(ExtCore_SqlParm sqlparm)
{
	sqlparmlist.AddParm(sqlparm);
}
public ExtCore_SqlParm AddParm_API(string strName, int intType, string strValue)
{
	return sqlparmlist.AddParm_API(strName, intType, strValue);
}
public ExtCore_SqlParm AddParm_Bool(string strName, bool flgValue)
{
	return sqlparmlist.AddParm_Bool(strName, flgValue);
}
public ExtCore_SqlParm AddParm_Bool(bool flgValue)
{
	return sqlparmlist.AddParm_Bool(flgValue);
}
public ExtCore_SqlParm AddParm_Date(string strName, DateTime datetimeValue)
{
	return sqlparmlist.AddParm_Date(strName, datetimeValue);
}
public ExtCore_SqlParm AddParm_Date(DateTime datetimeValue)
{
	return sqlparmlist.AddParm_Date(datetimeValue);
}
public ExtCore_SqlParm AddParm_Integer(string strName, int intValue)
{
	return sqlparmlist.AddParm_Integer(strName, intValue);
}
public ExtCore_SqlParm AddParm_Integer(int intValue)
{
	return sqlparmlist.AddParm_Integer(intValue);
}
public ExtCore_SqlParm AddParm_String(string strName, string strValue)
{
	return sqlparmlist.AddParm_String(strName, strValue);
}
public ExtCore_SqlParm AddParm_String(string strValue)
{
	return sqlparmlist.AddParm_String(strValue);
}
public void Read(ExtCore_SqlTable sqltable, string strSelect)
{
	ExtCore_SqlReadItem sqlreaditem = new ExtCore_SqlReadItem(context);
// INITIALIZE SQL TABLE
	if (sqltable.DataTableCreated == true)
	{
		sqltable.SqlClear();
	}
	else
		sqltable.CreateDataTable();
// REFERENCE SQL TABLE
	sqlreaditem.sqltable = sqltable;
// STORE SQL
	sqlreaditem.strSelect = strSelect;
// ADD ITEM
	SqlReadItems.Add(sqlreaditem);
// SAVE FIRST TABLE FOR COUNT PROPERTY
	if (this.sqltable == null)
	{
		this.sqltable = sqltable;
	}
}
public void Send()
{// open method
	Send(null);
}// close method
public void Send(ExtCore_SqlConn sqlconn)
{// open method
// EXIT IF NO TABLES FOUND
	if (SqlReadItems.Count == 0)
		return;
// BUILD COMBINED SQL
	string strSql = "";
	ExtCore_SqlReadItem sqlreaditem;
	for (int intIndex = 0; intIndex < SqlReadItems.Count; intIndex++)
	{// open loop
		sqlreaditem = (ExtCore_SqlReadItem)SqlReadItems[intIndex];
		strSql += (string)sqlreaditem.strSelect;
		strSql += "\n";
	}// close loop
// CONSTRUCT SQL DATA READER
	bool flgLock = false;
	if (sqlconn == null)
	{
		sqltable.LockPrimaryConnection(ref sqlconn);
		flgLock = true;
	}
	try
	{
		SqlDataReader reader = sqltable.sqldatabase.ExecuteReader(sqlconn, strSql, sqlparmlist.SqlParms);
		if (sqlconn.ConnectionType == SqlConnectionType.Dynamic || sqlconn.ConnectionType == SqlConnectionType.SqlProc)
		{
			sqlconn.sqldatareader = reader;
		}

		try
		{
			bool flgSqlRead = false;
			sqlreaditem = null;
			for (int intIndex = 0; intIndex < SqlReadItems.Count; intIndex++)
			{// open loop
				sqlreaditem = (ExtCore_SqlReadItem)SqlReadItems[intIndex];
				if (sqltable.DebugOpt)
				{
					ExtCore_Console.WriteLine(context, "Process before " + (string)sqlreaditem.sqltable.TableName + " Time= " + DateTime.Now.ToString("T"));
				}

				if (intIndex != 0 && flgSqlRead == false)
					throw new ExtCore_Exception("result set missing on group read; intIndex = " + intIndex.ToString() + ", table = " + sqlreaditem.sqltable.DebugName);
// VALIDATE COLUMN COUNT
				if (sqlreaditem.sqltable.RequestType != SqlRequestType_Count)
				{
					if (reader.FieldCount != sqlreaditem.sqltable.NextSelectColumn)
						throw new ExtCore_Exception("incorrect number of columns in result set; table = " + sqlreaditem.sqltable.DebugName + ", sqldatareader.FieldCount = " + reader.FieldCount.ToString() + ", sqltable.NextSelectColumn = " + sqlreaditem.sqltable.NextSelectColumn.ToString());
				}
// READ RESULT SET
				flgSqlRead = false;
				flgSqlRead = sqlreaditem.sqltable.SqlReadResultSet(sqlconn, reader);
				if (sqltable.DebugOpt)
				{
					ExtCore_Console.WriteLine(context, "Process after " + (string)sqlreaditem.sqltable.TableName + " Time= " + DateTime.Now.ToString("T"));
				}
			}// next table
		}// end try
		finally
		{
			if (sqlconn.ConnectionType == SqlConnectionType.Dynamic || sqlconn.ConnectionType == SqlConnectionType.SqlProc)
			{
				sqlconn.CleanupReader();
			}
			else
			{
				reader.Close();
				reader.Dispose();
			}
			SqlReadItems = null;

		}
	}// end try
	finally
	{
		if (flgLock == true)
		{
			sqltable.UnlockPrimaryConnection(ref sqlconn);
		}
	}
// VERBOSE
	if (sqltable.DebugOpt)
	{
		ExtCore_Console.WriteLine(context, "Done reading Time= " + DateTime.Now.ToString("T"));
	}
}// close method
}// close class

}// close namespace
