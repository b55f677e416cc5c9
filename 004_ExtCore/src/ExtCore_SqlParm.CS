using System;
using System.Data.SqlClient;
//================================
namespace ExtCore
{// open namespace

public class ExtCore_SqlParm
{
private const int SqlOperator_Default = 49113;
private const int ApplId_Trailblazer = 41934;
public ExtCore_Context context;

public int Direction;
public int Size;
public int Type;
public object Data;

public string Name;
public ExtCore_DescObj descobj;
public int DataInteger
{// open method
get
{
	return (int)Data;
}
}// close method
public int Oper = SqlOperator_Default;
public string ParmName
{// open method
get
{
	return this.GetParmName();
}
}// close method

public string WhereAdditional;

public ExtCore_SqlParm(ExtCore_Context context)
{// open constructor
	this.context = context;
}// close constructor
public string GetParmName()
{// open method
	if (descobj == null)
	{// open if
		if (Name == null)
			throw new ExtCore_Exception(null);
// CHECK PARAMETER
		if (Name.StartsWith("@") == false)
		{
			throw new ExtCore_Exception(null);
		}
		return Name;
	}// close if
	string strName;
	if (descobj.OwnerTable.TableName.StartsWith("TB") == false)
	{// open if
		strName = "@" + descobj.Name;
	}// close if
	else
	{// open else
		strName = "@" + descobj.GridColName;
// PATCH FOR DYNAMIC PROCS
		if (context.global.ApplID == ApplId_Trailblazer)
			strName = strName.Replace(".", "_");
	}// close else

	return strName;
}// close method
public string GetSqlOperator()
{// open method
	string s = null;
// SQL OPERATOR
	switch ((ExtCore_Enum_SqlOperator)this.Oper)
	{// open switch
		case ExtCore_Enum_SqlOperator.Equal:
			s = "=";
			break;
		case ExtCore_Enum_SqlOperator.NotEqual:
			s = "<>";
			break;
		case ExtCore_Enum_SqlOperator.LessThan:
			s = "<";
			break;
		case ExtCore_Enum_SqlOperator.LessThanOrEqual:
			s = "<=";
			break;
		case ExtCore_Enum_SqlOperator.GreaterThan:
			s = ">";
			break;
		case ExtCore_Enum_SqlOperator.GreaterThanOrEqual:
			s = ">=";
			break;
		case ExtCore_Enum_SqlOperator.Like:
			s = " LIKE ";
			break;
		default:
			throw new ExtCore_Exception(null);
	}// close switch
// RETURN VALUE
	return s;
}// close method
}// close class

}// close namespace
