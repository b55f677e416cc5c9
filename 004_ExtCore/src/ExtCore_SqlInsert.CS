using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
//================================
namespace ExtCore
{// open namespace

public class ExtCore_SqlInsert
{
public ExtCore_Context context;
private StringBuilder sbColumns = new StringBuilder();
private StringBuilder sbValues = new StringBuilder();
private ExtCore_SqlTable sqltable;
public ExtCore_SqlInsert(ExtCore_Context context, ExtCore_SqlTable sqltableParm)
{// open constructor
	this.context = context;
	this.sqltable = sqltableParm;
}// close constructor
public void AddItem(ExtCore_DescObj descobj, string strValue)
{// open method
	if (sbColumns.Length > 0)
	{
		sbColumns.Append(",");
		sbValues.Append(",");
	}
	sbColumns.Append(descobj.Name);
	sbValues.Append(strValue);
}// close method
public void AddItem(ExtCore_DescObj descobj, ExtCore_SqlParm sqlparm)
{
	AddItem(descobj, sqlparm.ParmName);
}
public string GetSql()
{// open method
	string strSql;
//
	strSql = "INSERT INTO " + sqltable.TableName + " WITH (ROWLOCK) ";
	strSql += "(" + sbColumns.ToString() + ") ";
	strSql += "VALUES ";
	strSql += "(" + sbValues.ToString() + ")";
//
	return strSql;
}// close method
public void Initialize()
{// open method
	this.sbColumns.Remove(0, this.sbColumns.Length);
	this.sbValues.Remove(0, this.sbValues.Length);
}// close method
}// close class

}// close namespace
