/*
 * Adds one list-address row per address id to a list, numbering the rows with consecutive sequence
 * values. Call is the client side: it sends the list header id, the starting sequence and the
 * comma-separated id string to the stored procedure named by MethodName, and returns the
 * procedure's integer return value. Process runs inside the database on the context connection. It
 * splits the string and hands each parsed id to Process_Detail, which inserts the row. Register
 * declares the same three parameter names and types that Call sends, and executes the registration
 * SQL built from ClassName and MethodName.
 */
namespace TrlCore
{
using System;
using System.Data;
using System.Data.SqlClient;

using ExtCore;

public class TrlCore_SqlProc_CreateCanvasAddressRecord : TrlCore_SqlProc
{
public static int Call
	(
	TrlCore_Context context,
	ExtCore_SqlConn sqlconn,

	int        intListHeaderID,
	int        intSequence,
	String     strAddressIds
	)
{
SqlParameter sp;

SqlParameter         sqlparm_RetVal;

String      strParmName;
String      strFullParmName;
String      strErrorMessage="";

// ***********************************
// Create the stored procedure parameters

SqlCommand sqlcommand = (SqlCommand)sqlconn.GetCommand("");

// The "@"-prefixed names must match those declared in Register. SourceColumn keeps the bare name
// without the "@".
strParmName = "PM050307"; strFullParmName="@"+strParmName;
sp = sqlcommand.Parameters.Add(new SqlParameter(strFullParmName, SqlDbType.Int));
sp.SourceColumn = strParmName;
sp.Value = intListHeaderID;

strParmName = "PM050308"; strFullParmName="@"+strParmName;
sp = sqlcommand.Parameters.Add(new SqlParameter(strFullParmName, SqlDbType.Int));
sp.SourceColumn = strParmName;
sp.Value = intSequence;

strParmName = "PM050309"; strFullParmName="@"+strParmName;
sp = sqlcommand.Parameters.Add(new SqlParameter(strFullParmName, SqlDbType.NVarChar));
sp.SourceColumn = strParmName;
sp.Value = strAddressIds;

// This unnamed parameter receives the procedure's RETURN value. The cast at the end of the method
// assumes the procedure set one.
sqlparm_RetVal = sqlcommand.Parameters.Add(new SqlParameter());
sqlparm_RetVal.Direction = ParameterDirection.ReturnValue;

// ***********************************
// Execute the command

sqlcommand.CommandType = CommandType.StoredProcedure;
sqlcommand.CommandText = TrlCore_SqlProc_CreateCanvasAddressRecord.MethodName;
sqlcommand.CommandTimeout = 180;

try
	{
	sqlcommand.ExecuteNonQuery();
	}
catch (SqlException ex)
	{
	// The command text, which is the procedure name, is appended so the wrapped exception shows
	// which procedure failed. Exceptions that are not SqlException are rethrown unchanged.
	strErrorMessage = ex.GetMessage();
	strErrorMessage += "\n\n" + "SQL=\n" +  sqlcommand.CommandText;
	throw new ExtCore_OurSqlException((ExtCore_Context)context, strErrorMessage, ex);
	}
catch (Exception)
	{
	throw;
	}

return (int)sqlparm_RetVal.Value;
}

public int Process
	(
	int    intListHeaderID,
	int    intSequence,
	String strAddressIds
	)
{
char[]          delimiters = {','};

int             intCount;
int             intAddressID;
int             intReturnValue=0;

String[]    arrRows;

ExtCore_SqlConn sqlconn;


// Empty input is rejected before any connection is opened. A null string passes this test and then
// fails at Split.
if (strAddressIds=="")
	{
	throw new ExtCore_Exception();
	}

this.Initialize(true);

// For example, "12,7,30" with intSequence 5 inserts address 12 at sequence 5, address 7 at 6 and
// address 30 at 7, and returns 3. An empty or non-numeric item makes int.Parse throw, which stops
// the loop.
arrRows = strAddressIds.Split(delimiters);

// The "context connection=true" string works only inside a SQL Server CLR routine, where it reuses
// the caller's session.
using (SqlConnection sqlconnection = new SqlConnection("context connection=true"))
	{
	sqlconn = new ExtCore_SqlConnection((ExtCore_Context)context, sqlconnection);

	sqlconn.ConnectionType = SqlConnectionType.SqlProc;
	sqlconn.Open();

	for (intCount=0; intCount<arrRows.Length; intCount++)
		{
		intAddressID  = int.Parse(arrRows[intCount]);
		intReturnValue = intReturnValue + Process_Detail(sqlconn, intListHeaderID, intSequence,
			intAddressID);
		intSequence++;
		}
	}

return intReturnValue;
}

/// <summary>
/// Inserts one row with the selected columns and returns 1. Any insert failure propagates to
/// Process.
/// </summary>
public int Process_Detail
	(
	ExtCore_SqlConn sqlconn,

	int       intListHeaderID,
	int       intSequence,
	int       intAddressId
	)
{
int      intReturnValue=0;

TrlCore_SqlTable_ListAddress       trlSqlListAddress;

trlSqlListAddress = new TrlCore_SqlTable_ListAddress(context);

trlSqlListAddress.SelectColumn(trlSqlListAddress.ListAddressId);
trlSqlListAddress.SelectColumn(trlSqlListAddress.ListHeaderId);
trlSqlListAddress.SelectColumn(trlSqlListAddress.AddressId);
trlSqlListAddress.SelectColumn(trlSqlListAddress.Sequence);
trlSqlListAddress.ListHeaderId.Data = intListHeaderID;
trlSqlListAddress.AddressId.Data = intAddressId;
trlSqlListAddress.Sequence.Data = intSequence;
trlSqlListAddress.SqlInsert(sqlconn);

intReturnValue = intReturnValue + 1;


return intReturnValue;
}


public static void Register(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, ExtCore_SqlConn sqlconn)
{
TrlCore_SqlProc_CreateCanvasAddressRecord         trlSqlProc;

String  strSql;

trlSqlProc = new TrlCore_SqlProc_CreateCanvasAddressRecord();

trlSqlProc.AddParm("PM050307", "int");
trlSqlProc.AddParm("PM050308", "int");
trlSqlProc.AddParm("PM050309", "nvarchar(4000)");

strSql = trlSqlProc.GetRegistrationSql
	(
	TrlCore_SqlProc_CreateCanvasAddressRecord.ClassName,
	TrlCore_SqlProc_CreateCanvasAddressRecord.MethodName
	);

sqldatabase.ExecuteNonQuery(sqlconn, strSql);
}


public static String ClassName { get; } = "_TY015084";
public static String MethodName { get; } = "_FU120336";

}

}
