/*
 * Adds list-voter rows to a list from a comma-separated string. Each item has the form
 * "voter-address-sequence". Call sends the list header id and the string to the stored procedure
 * named by MethodName and returns its integer return value. Process, running on the context
 * connection, parses each item and passes it to Process_Detail. Process_Detail inserts the row and
 * returns 1, or returns 0 when the insert is rejected with a constraint error. Register declares
 * the two parameters in the same order Call adds them.
 */
namespace TrlCore
{
using System;
using System.Data;
using System.Data.SqlClient;

using ExtCore;

public class TrlCore_SqlProc_CreateCanvasVoterRecord : TrlCore_SqlProc
{
public static int Call
	(
	TrlCore_Context context,
	ExtCore_SqlConn sqlconn,

	int        intListHeaderID,
	String     strItemList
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

strParmName = "PM050311"; strFullParmName="@"+strParmName;
sp = sqlcommand.Parameters.Add(new SqlParameter(strFullParmName, SqlDbType.Int));
sp.SourceColumn = strParmName;
sp.Value = intListHeaderID;

// The list parameter is declared after the header id even though its name sorts first. Register
// uses the same order.
strParmName = "PM050310"; strFullParmName="@"+strParmName;
sp = sqlcommand.Parameters.Add(new SqlParameter(strFullParmName, SqlDbType.NVarChar));
sp.SourceColumn = strParmName;
sp.Value = strItemList;

sqlparm_RetVal = sqlcommand.Parameters.Add(new SqlParameter());
sqlparm_RetVal.Direction = ParameterDirection.ReturnValue;

// ***********************************
// Execute the command

sqlcommand.CommandType = CommandType.StoredProcedure;
sqlcommand.CommandText = TrlCore_SqlProc_CreateCanvasVoterRecord.MethodName;
sqlcommand.CommandTimeout = 180;

try
	{
	sqlcommand.ExecuteNonQuery();
	}
catch (SqlException ex)
	{
	strErrorMessage = ex.GetMessage();
	strErrorMessage += "\n\n" + "SQL=\n" +  sqlcommand.CommandText;
	throw new ExtCore_OurSqlException((ExtCore_Context)context, strErrorMessage, ex);
	}

return (int)sqlparm_RetVal.Value;
}

public int Process
	(
	int    intListHeaderID,
	String strItemList
	)
{
char[]          delimiters = {','};
char[]          delimiters2 = {'-'};

int             intCount;
int             intAddressId;
int             intReturnValue=0;
int             intSequence;
int             intVoterId;

String[]    arrVoters;
String[]    arrRow;

ExtCore_SqlConn sqlconn;


// An empty string throws at once. A null string reaches Split and fails there.
if (strItemList=="")
	{
	throw new ExtCore_Exception();
	}

this.Initialize(true);

arrVoters = strItemList.Split(delimiters);

using (SqlConnection sqlconnection = new SqlConnection("context connection=true"))
	{
	sqlconn = new ExtCore_SqlConnection((ExtCore_Context)context, sqlconnection);

	sqlconn.ConnectionType = SqlConnectionType.SqlProc;
	sqlconn.Open();

	for (intCount=0; intCount<arrVoters.Length; intCount++)
		{
		// For example, "101-55-1,102-0-2" inserts voter 101 with address 55 at sequence 1, and
		// voter 102 with no address at sequence 2. Any item that does not have exactly three
		// dash-separated parts throws and abandons the remaining items.
		arrRow = arrVoters[intCount].Split(delimiters2);
		if (arrRow.Length!=3)
			{
			throw new ExtCore_Exception();
			}

		intVoterId  = int.Parse(arrRow[0]);
		intAddressId = int.Parse(arrRow[1]);
		intSequence = int.Parse(arrRow[2]);

		intReturnValue = intReturnValue + Process_Detail(sqlconn, intListHeaderID,
			intVoterId, intAddressId, intSequence)
			;
		}
	}

return intReturnValue;
}

public int Process_Detail
	(
	ExtCore_SqlConn sqlconn,

	int       intListHeaderID,
	int       intVoterId,
	int       intAddressId,
	int       intSequence    )
{
TrlCore_SqlTable_ListVoter          trlSqlListVoter;

int      intReturnValue=0;

trlSqlListVoter = new TrlCore_SqlTable_ListVoter(context);

trlSqlListVoter.SelectColumn(trlSqlListVoter.ListVoterId);
trlSqlListVoter.SelectColumn(trlSqlListVoter.ListHeaderId);
trlSqlListVoter.SelectColumn(trlSqlListVoter.VoterId);
trlSqlListVoter.SelectColumn(trlSqlListVoter.AddressId);
trlSqlListVoter.SelectColumn(trlSqlListVoter.Sequence);


trlSqlListVoter.ListHeaderId.Data = intListHeaderID;
trlSqlListVoter.VoterId.Data = intVoterId;
// An address id of 0 means no address. AddressId is then left at whatever value the new table
// object starts with.
if (intAddressId!=0)
	{
	trlSqlListVoter.AddressId.Data = intAddressId;
	}
trlSqlListVoter.Sequence.Data = intSequence;
try
	{
	trlSqlListVoter.SqlInsert(sqlconn);
	intReturnValue = intReturnValue + 1;
	}
	catch (Exception e)
	{
	// A failure whose message contains "constraint", in any letter case, is swallowed, so that row
	// is skipped and returns 0. Any other failure is rethrown.
	if (e.Message.ToLower().IndexOf("constraint")==-1)
{
	throw;
}
	}

return intReturnValue;
}

public static void Register(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, ExtCore_SqlConn sqlconn)
{
TrlCore_SqlProc_CreateCanvasVoterRecord         trlSqlProc;

String  strSql;

trlSqlProc = new TrlCore_SqlProc_CreateCanvasVoterRecord();

trlSqlProc.AddParm("PM050311", "int");
trlSqlProc.AddParm("PM050310", "nvarchar(4000)");

strSql = trlSqlProc.GetRegistrationSql
	(
	TrlCore_SqlProc_CreateCanvasVoterRecord.ClassName,
	TrlCore_SqlProc_CreateCanvasVoterRecord.MethodName
	);

sqldatabase.ExecuteNonQuery(sqlconn, strSql);
}


public static String ClassName { get; } = "_TY015085";
public static String MethodName { get; } = "_FU120343";
}
}
