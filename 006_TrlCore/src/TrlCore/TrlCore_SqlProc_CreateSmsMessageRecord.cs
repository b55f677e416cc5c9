/*
 * Queues SMS messages for an SMS campaign from a comma-separated list of "voterId-phone" items,
 * then moves the number queued from the committee's reserved count to its pending count. Call
 * sends the campaign id, the logged-on user's id and the list to the stored procedure named by
 * MethodName. Process reads the campaign row once to get its CommitteeId. It inserts an SmsMessage
 * row for each item whose voter exists and whose phone number starts with "+". After the loop it
 * updates the committee row by the number inserted.
 */
namespace TrlCore
{
using System;
using System.Data;
using System.Data.SqlClient;

using ExtCore;

public class TrlCore_SqlProc_CreateSmsMessageRecord : TrlCore_SqlProc
{
public static void Call
	(
	TrlCore_Context context,
	ExtCore_SqlConn sqlconn,

	int        intCampaignId,
	String     strList
	)
{
SqlParameter sp;

String      strParmName;
String      strFullParmName;
String      strErrorMessage="";

// ***********************************
// Create the stored procedure parameters

SqlCommand sqlcommand = (SqlCommand)sqlconn.GetCommand("");

strParmName = "PM050796"; strFullParmName="@"+strParmName;
sp = sqlcommand.Parameters.Add(new SqlParameter(strFullParmName, SqlDbType.Int));
sp.SourceColumn = strParmName;
sp.Value = intCampaignId;

strParmName = "PM050797"; strFullParmName="@"+strParmName;
sp = sqlcommand.Parameters.Add(new SqlParameter(strFullParmName, SqlDbType.Int));
sp.SourceColumn = strParmName;
// The creator id comes from the context, not from the caller's arguments.
sp.Value = context.global.LogonUserIdFromVoterTable;

strParmName = "PM050798"; strFullParmName="@"+strParmName;
sp = sqlcommand.Parameters.Add(new SqlParameter(strFullParmName, SqlDbType.NVarChar));
sp.SourceColumn = strParmName;
sp.Value = strList;

SqlParameter sqlparm_RetVal = sqlcommand.Parameters.Add(new SqlParameter());
sqlparm_RetVal.Direction = ParameterDirection.ReturnValue;

// ***********************************
// Execute the command

sqlcommand.CommandType = CommandType.StoredProcedure;
sqlcommand.CommandText = TrlCore_SqlProc_CreateSmsMessageRecord.MethodName;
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
catch (Exception)
	{
	throw;
	}
}
/// <summary>
/// The strList parameter is a text string sent by the caller
/// containing VoterId and phone number.
/// It is split into individual rows and each processed
/// to generate and SmsMessage table row for the sms message that is going
/// to be sent.
/// </summary>
///
public int Process
	(
	int    intCampaignId,
    int    intCreateId,
	String strList
	)
{
int             intCount;
int             intReturnValue=0;
int             intVoterId;

String[]    arrRows;
String[]    arrSpecifications;

String      strPhoneNumber;
String strSpecification=null;

TrlCore_SqlTable_Committee          trlSqlCommittee;
TrlCore_SqlTable_SmsCampaign        trlSqlSmsCampaign;
TrlCore_SqlTable_SmsMessage         trlSqlSmsMessage;
TrlCore_SqlTable_Voter              trlSqlVoter;

// All messages in the batch share this DateCreated.
DateTime dateTime = DateTime.Now;

ExtCore_SqlConn sqlconn;

if (strList=="")
	{
	throw new ExtCore_Exception();
	}

this.Initialize(true);
trlSqlCommittee = new TrlCore_SqlTable_Committee(context);
trlSqlCommittee.SelectColumn(trlSqlCommittee.CommitteeId);
trlSqlCommittee.SelectColumn(trlSqlCommittee.SmsPending);
trlSqlCommittee.SelectColumn(trlSqlCommittee.SmsReserved);

trlSqlSmsCampaign = new TrlCore_SqlTable_SmsCampaign(context);
trlSqlSmsCampaign.SelectColumn(trlSqlSmsCampaign.SmsCampaignId);
trlSqlSmsCampaign.SelectColumn(trlSqlSmsCampaign.CommitteeId);

// This object is used only to check that each voter id exists.
trlSqlVoter = new TrlCore_SqlTable_Voter(context);
trlSqlVoter.SelectColumn(trlSqlVoter.ContactId);


trlSqlSmsMessage = new TrlCore_SqlTable_SmsMessage(context);
trlSqlSmsMessage.SelectColumn(trlSqlSmsMessage.SmsCampaignId);
trlSqlSmsMessage.SelectColumn(trlSqlSmsMessage.CommitteeId);
trlSqlSmsMessage.SelectColumn(trlSqlSmsMessage.CreateVoterId);
trlSqlSmsMessage.SelectColumn(trlSqlSmsMessage.DateCreated);
trlSqlSmsMessage.SelectColumn(trlSqlSmsMessage.SmsMessageId);
trlSqlSmsMessage.SelectColumn(trlSqlSmsMessage.TargetPhoneNumber);
trlSqlSmsMessage.SelectColumn(trlSqlSmsMessage.VoterId);

trlSqlSmsMessage.CreateDataTable();

arrRows = ExtCore_String.SplitByCommas((ExtCore_Context)context, strList);

using (SqlConnection sqlconnection = new SqlConnection("context connection=true"))
	{
	sqlconn = new ExtCore_SqlConnection((ExtCore_Context)context, sqlconnection);

	sqlconn.ConnectionType = SqlConnectionType.SqlProc;
	sqlconn.Open();

	// The campaign is read once, before the loop. Its CommitteeId is stamped on every message and
	// chooses the committee row updated at the end.
	trlSqlSmsCampaign.SqlRead(sqlconn, intCampaignId);

	for (intCount=0; intCount<arrRows.Length; intCount++)
		{
		strSpecification = arrRows[intCount];
		// Each item must split into exactly two parts, the voter id and the number. Any other
		// count throws and abandons the remaining items.
		arrSpecifications = ExtCore_String.SplitByDashes((ExtCore_Context)context, strSpecification);
		if (arrSpecifications.Length!=2)
			{
			throw new ExtCore_Exception("invalid specification \"" + strSpecification + "\", should be 2 parts");
			}

		intVoterId = int.Parse(arrSpecifications[0]);

		// check valid existing voter
		if (trlSqlVoter.SqlReadConditional(sqlconn, intVoterId)==0)
			{
			strPhoneNumber = arrSpecifications[1];	// the phone number to use
			// A number without a leading "+" throws. In that case the committee counters below are
			// never updated.
			if (!strPhoneNumber.StartsWith("+"))
				{
				throw new ExtCore_Exception("phone number \"" + strPhoneNumber + "\" should start with a plus sign");
				}

			// The single SmsMessage object is reset before each row so that no values carry over
			// from the previous item.
			trlSqlSmsMessage.SqlInitialize();
			trlSqlSmsMessage.SmsCampaignId.Data = intCampaignId;
			trlSqlSmsMessage.CommitteeId.Data = trlSqlSmsCampaign.CommitteeId.Data;
			trlSqlSmsMessage.CreateVoterId.Data = intCreateId;
			trlSqlSmsMessage.VoterId.Data = intVoterId;
			trlSqlSmsMessage.DateCreated.Data = dateTime;

			trlSqlSmsMessage.TargetPhoneNumber.Text = strPhoneNumber;

			trlSqlSmsMessage.SqlInsert(sqlconn);

			intReturnValue = intReturnValue + 1;
			}
		}

	// The counters move by the number of rows inserted. For example, pending 10 and reserved 50
	// with 3 inserts become 13 and 47. If nothing was inserted, both are written back unchanged.
	trlSqlCommittee.SqlRead(sqlconn, trlSqlSmsCampaign.CommitteeId.Data);
	trlSqlCommittee.SmsPending.Data = trlSqlCommittee.SmsPending.Data + intReturnValue;
	trlSqlCommittee.SmsReserved.Data = trlSqlCommittee.SmsReserved.Data - intReturnValue;
	trlSqlCommittee.SqlUpdate(sqlconn, trlSqlCommittee.CommitteeId.Data);
	}

return intReturnValue;
}

public static void Register(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, ExtCore_SqlConn sqlconn)
{
TrlCore_SqlProc_CreateSmsMessageRecord         trlSqlProc;

String  strSql;

trlSqlProc = new TrlCore_SqlProc_CreateSmsMessageRecord();

trlSqlProc.AddParm("PM050796", "int");
trlSqlProc.AddParm("PM050797", "int");
trlSqlProc.AddParm("PM050798", "nvarchar(max)");

strSql = trlSqlProc.GetRegistrationSql
	(
	TrlCore_SqlProc_CreateSmsMessageRecord.ClassName,
	TrlCore_SqlProc_CreateSmsMessageRecord.MethodName
	);

sqldatabase.ExecuteNonQuery(sqlconn, strSql);
}


public static String ClassName { get; } = "_TY015204";
public static String MethodName { get; } = "_FU121914";

}
}
