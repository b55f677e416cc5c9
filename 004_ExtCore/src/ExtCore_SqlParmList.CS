using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
//================================
namespace ExtCore
{// open namespace

public class ExtCore_SqlParmList
{
private const int SqlDirection_Input = 22128;
private const int SqlType_Bool = 22130;
private const int SqlType_Int = 22131;
private const int SqlType_String = 22132;
private const int SqlType_DateTime = 22133;
private const int SqlType_Decimal = 22134;
private const int SqlType_Long = 49143;
public ExtCore_Context context;

public List<ExtCore_SqlParm> SqlParms = new List<ExtCore_SqlParm>();
public ExtCore_SqlParmList(ExtCore_Context context)
{// open constructor
	this.context = context;
}// close constructor
public void AddParm(ExtCore_SqlParm sqlparm)
{
	SqlParms.Add(sqlparm);
}
public ExtCore_SqlParm AddParm_API(string strName, int intType, string strValue)
{// open method
	ExtCore_SqlParm sqlparm = new ExtCore_SqlParm(context);
// COMMON FIELDS
	sqlparm.Direction = SqlDirection_Input;
	sqlparm.Name = strName;
// UNPACK TYPES
	switch ((ExtCore_Enum_SqlType)intType)
	{// open switch
		case ExtCore_Enum_SqlType.Bool:
			sqlparm.Data = bool.Parse(strValue);
			sqlparm.Size = 1;
			sqlparm.Type = SqlType_Bool;
			break;
		case ExtCore_Enum_SqlType.DateTime:
			sqlparm.Data = DateTime.Parse(strValue);
			sqlparm.Size = 8;
			sqlparm.Type = SqlType_DateTime;
			break;
		case ExtCore_Enum_SqlType.Decimal:
			sqlparm.Data = decimal.Parse(strValue);
			sqlparm.Size = 8;
			sqlparm.Type = SqlType_Decimal;
			break;
		case ExtCore_Enum_SqlType.Int:
			sqlparm.Data = Int32.Parse(strValue);
			sqlparm.Size = 4;
			sqlparm.Type = SqlType_Int;
			break;
		case ExtCore_Enum_SqlType.Long:
			sqlparm.Data = Int64.Parse(strValue);
			sqlparm.Size = 8;
			sqlparm.Type = SqlType_Long;
			break;
		case ExtCore_Enum_SqlType.String:
			sqlparm.Data = strValue;
			if (strValue.Length <= 255)
			{
				sqlparm.Size = 255;
			}
			else if (strValue.Length <= 8000)
			{
				sqlparm.Size = 8000;
			}
			else
			{
				sqlparm.Size = strValue.Length; // max
			}
			sqlparm.Type = SqlType_String;
			break;
		default:
			throw new ExtCore_Exception(null);
	}// close switch
// ADD PARAMETER
	this.AddParm(sqlparm);
	return sqlparm;
}// close method
public ExtCore_SqlParm AddParm_Bool(string strName, bool flgValue)
{// open method
	ExtCore_SqlParm sqlparm = new ExtCore_SqlParm(context);
	sqlparm.Data = flgValue;
	sqlparm.Direction = SqlDirection_Input;
	sqlparm.Name = strName;
	sqlparm.Size = 1;
	sqlparm.Type = SqlType_Bool;
	AddParm(sqlparm);
	return sqlparm;
}// close method
public ExtCore_SqlParm AddParm_Bool(bool flgValue)
{// open method
	string strName = GetDynamicName();
	return AddParm_Bool(strName, flgValue);
}// close method
public ExtCore_SqlParm AddParm_Date(string strName, DateTime datetimeValue)
{
	ExtCore_SqlParm sqlparm = new ExtCore_SqlParm(context);
	sqlparm.Data = datetimeValue;
	sqlparm.Direction = SqlDirection_Input;
	sqlparm.Name = strName;
	sqlparm.Size = 8;
	sqlparm.Type = SqlType_DateTime;
	AddParm(sqlparm);
	return sqlparm;
}
public ExtCore_SqlParm AddParm_Date(DateTime datetimeValue)
{
	string strName = GetDynamicName();
	return AddParm_Date(strName, datetimeValue);
}
public ExtCore_SqlParm AddParm_Decimal(string strName, decimal decValue)
{
	ExtCore_SqlParm sqlparm = new ExtCore_SqlParm(context);
	sqlparm.Data = decValue;
	sqlparm.Direction = SqlDirection_Input;
	sqlparm.Name = strName;
	sqlparm.Size = 8;
	sqlparm.Type = SqlType_Decimal;
	AddParm(sqlparm);
	return sqlparm;
}
public ExtCore_SqlParm AddParm_Decimal(decimal decValue)
{
	string strName = GetDynamicName();
	return AddParm_Decimal(strName, decValue);
}
public ExtCore_SqlParm AddParm_Integer(string strName, int intValue)
{
	ExtCore_SqlParm sqlparm = CreateIntParm(strName, intValue);
	AddParm(sqlparm);
	return sqlparm;
}
public ExtCore_SqlParm AddParm_Integer(int intValue)
{
	string strName = GetDynamicName();
	return AddParm_Integer(strName, intValue);
}
public ExtCore_SqlParm AddParm_Long(string strName, long lngValue)
{
	ExtCore_SqlParm sqlparm = new ExtCore_SqlParm(context);
	sqlparm.Data = lngValue;
	sqlparm.Direction = SqlDirection_Input;
	sqlparm.Name = strName;
	sqlparm.Size = 8;
	sqlparm.Type = SqlType_Long;
	AddParm(sqlparm);
	return sqlparm;
}
public ExtCore_SqlParm AddParm_Long(long lngValue)
{
	string strName = GetDynamicName();
	return AddParm_Long(strName, lngValue);
}
public ExtCore_SqlParm AddParm_String(string strName, string strValue)
{
	ExtCore_SqlParm sqlparm = new ExtCore_SqlParm(context);
	sqlparm.Data = strValue;
	sqlparm.Direction = SqlDirection_Input;
	sqlparm.Name = strName;
	if (strValue.Length <= 255)
	{
		sqlparm.Size = 255;
	}
	else if (strValue.Length <= 8000)
	{
		sqlparm.Size = 8000;
	}
	else
	{
		sqlparm.Size = strValue.Length; // max
	}
	sqlparm.Type = SqlType_String;
	AddParm(sqlparm);
	return sqlparm;
}
public ExtCore_SqlParm AddParm_String(string strValue)
{
	string strName = GetDynamicName();
	return AddParm_String(strName, strValue);
}
public ExtCore_SqlParm CreateIntParm(string strName, int intValue)
{
	ExtCore_SqlParm sqlparm = new ExtCore_SqlParm(context);
	sqlparm.Data = intValue;
	sqlparm.Direction = SqlDirection_Input;
	sqlparm.Name = strName;
	sqlparm.Size = 4;
	sqlparm.Type = SqlType_Int;
	return sqlparm;
}
public string GetDynamicName()
{
	return "@PARM" + this.SqlParms.Count.ToString();
}
public void SetCommandParameters(SqlCommand sqlcommand)
{// open method
	int n;
// INITIALIZE SQL PARAMETERS
	sqlcommand.Parameters.Clear();
// ADD ITEMS
	for (n = 0; n < this.SqlParms.Count; n++)
	{// open loop
		ExtCore_SqlParm sqlparm = (ExtCore_SqlParm)this.SqlParms[n];
		SqlParameter sqlparameter = new SqlParameter();
		string ParmName;
// SET PARAMETER NAME
		if (sqlparm.descobj == null)
		{
			ParmName = sqlparm.Name;
		}
		else
		{
			ParmName = sqlparm.descobj.ParmName;
		}
		sqlparameter.ParameterName = ParmName;
// SET PARAMETER TYPE
		switch ((ExtCore_Enum_SqlType)sqlparm.Type)
		{// open switch
			case ExtCore_Enum_SqlType.Bool:
				sqlparameter.SqlDbType = SqlDbType.Bit;
				sqlparameter.Size = 1;
				break;
			case ExtCore_Enum_SqlType.Decimal:
				sqlparameter.SqlDbType = SqlDbType.Decimal;
				sqlparameter.Size = 8;
				break;
			case ExtCore_Enum_SqlType.Int:
				sqlparameter.SqlDbType = SqlDbType.Int;
				sqlparameter.Size = 4;
				break;
			case ExtCore_Enum_SqlType.Long:
				sqlparameter.SqlDbType = SqlDbType.BigInt;
				sqlparameter.Size = 8;
				break;
			case ExtCore_Enum_SqlType.String:
				sqlparameter.SqlDbType = SqlDbType.VarChar;
				sqlparameter.Size = sqlparm.Size;
				break;
			case ExtCore_Enum_SqlType.DateTime:
				sqlparameter.SqlDbType = SqlDbType.DateTime;
				sqlparameter.Size = sqlparm.Size;
				break;
			default:
				throw new ExtCore_Exception(null);
		}// close switch
// SET PARAMETER VALUE
			sqlparameter.Value = sqlparm.Data;
// INPUT / OUTPUT?
		sqlparameter.Direction = ParameterDirection.Input;
// ADD PARAMETER
		sqlcommand.Parameters.Add(sqlparameter);
	}// close loop
}// close method
}// close class

}// close namespace
