/*
 * Queues bulk outbound email messages for a campaign from one comma-separated specification
 * string. Call sends the campaign id, the logged-on user's id taken from the context, and the
 * string to the stored procedure named by MethodName. Process parses each item into voter,
 * optional contribution, two option flags and a recipient address. It skips any triple of
 * campaign, voter and address that already has a message. For the rest, it finds or creates the
 * recipient's EmailDomain row and inserts an EmailMessage row. It returns how many rows were
 * inserted. Register declares the list parameter as nvarchar(max), so the string has no
 * 4000-character limit.
 */
namespace TrlCore
{
using System;
using System.Data;
using System.Data.SqlClient;

using ExtCore;

public class TrlCore_SqlProc_CreateEmailAddressRecord : TrlCore_SqlProc
{
public static void Call
	(
	TrlCore_Context context,
	ExtCore_SqlConn sqlconn,

	int        intCampaignId,
	String     strEmailAddressList
	)
{
SqlParameter sp;

String      strParmName;
String      strFullParmName;
String      strErrorMessage="";

// ***********************************
// Create the stored procedure parameters

SqlCommand sqlcommand = (SqlCommand)sqlconn.GetCommand("");

strParmName = "PM050073"; strFullParmName="@"+strParmName;
sp = sqlcommand.Parameters.Add(new SqlParameter(strFullParmName, SqlDbType.Int));
sp.SourceColumn = strParmName;
sp.Value = intCampaignId;

strParmName = "PM050074"; strFullParmName="@"+strParmName;
sp = sqlcommand.Parameters.Add(new SqlParameter(strFullParmName, SqlDbType.Int));
sp.SourceColumn = strParmName;
// This value comes from the context, not from the caller's arguments.
sp.Value = context.global.LogonUserIdFromVoterTable;

strParmName = "PM050075"; strFullParmName="@"+strParmName;
sp = sqlcommand.Parameters.Add(new SqlParameter(strFullParmName, SqlDbType.NVarChar));
sp.SourceColumn = strParmName;
sp.Value = strEmailAddressList;

SqlParameter sqlparm_RetVal = sqlcommand.Parameters.Add(new SqlParameter());
sqlparm_RetVal.Direction = ParameterDirection.ReturnValue;

// ***********************************
// Execute the command

sqlcommand.CommandType = CommandType.StoredProcedure;
sqlcommand.CommandText = TrlCore_SqlProc_CreateEmailAddressRecord.MethodName;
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
/// containing VoterId, address, and options.
/// It is split into individual rows and each processed
/// to generate and EmailMessage table row for the email that is going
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
bool            boolRequestConfirmation;
bool            boolRequestReadReceipt;

int             intContributionId;
int             intCount;
int             intReturnValue=0;
int             intVoterId;

String[]    arrRows;
String[]    arrSpecifications;

String      strAddressTo;
String      strOption;
String strSpecification=null;
String      strWork;

TrlCore_SqlTable_EmailDomain        trlSqlDomain2;
TrlCore_SqlTable_EmailMessage       trlSqlEmailMessage;
TrlCore_SqlTable_EmailMessage       trlSqlEmailMessage2;

// One timestamp is taken for the whole batch. Every message gets the same DateCreated, and new
// domains get its date part.
DateTime dateTime = DateTime.Now;

ExtCore_SqlConn sqlconn;

if (strList=="")
	{
	throw new ExtCore_Exception();
	}

this.Initialize(true);
// This one object is reused for every insert. Its columns are selected once here, and
// SqlInitialize clears it before each row.
trlSqlEmailMessage = new TrlCore_SqlTable_EmailMessage(context);
trlSqlEmailMessage.SelectColumn(trlSqlEmailMessage.CreateVoterId);
trlSqlEmailMessage.SelectColumn(trlSqlEmailMessage.ContributionId);
trlSqlEmailMessage.SelectColumn(trlSqlEmailMessage.VoterId);
trlSqlEmailMessage.SelectColumn(trlSqlEmailMessage.AddressTo);
trlSqlEmailMessage.SelectColumn(trlSqlEmailMessage.ToDomain);
trlSqlEmailMessage.SelectColumn(trlSqlEmailMessage.ToDomainId);
trlSqlEmailMessage.SelectColumn(trlSqlEmailMessage.BulkMail);
trlSqlEmailMessage.SelectColumn(trlSqlEmailMessage.DateCreated);
trlSqlEmailMessage.SelectColumn(trlSqlEmailMessage.OutboundMail);
trlSqlEmailMessage.SelectColumn(trlSqlEmailMessage.RequestConfirmation);
trlSqlEmailMessage.SelectColumn(trlSqlEmailMessage.RequestReadReceipt);
trlSqlEmailMessage.SelectColumn(trlSqlEmailMessage.CampaignId);

trlSqlEmailMessage.CreateDataTable();

// This object is used only to test whether a message already exists, so it selects just MessageId.
trlSqlEmailMessage2 = new TrlCore_SqlTable_EmailMessage(context);
trlSqlEmailMessage2.SelectColumn(trlSqlEmailMessage2.MessageId);

trlSqlDomain2 = new TrlCore_SqlTable_EmailDomain(context);
trlSqlDomain2.SelectColumn(trlSqlDomain2.EmailDomainId);
trlSqlDomain2.SelectColumn(trlSqlDomain2.Domain);
trlSqlDomain2.SelectColumn(trlSqlDomain2.DateCreated);
trlSqlDomain2.SelectColumn(trlSqlDomain2.HighVolumeDomain);

arrRows = ExtCore_String.SplitByCommas((ExtCore_Context)context, strList);

using (SqlConnection sqlconnection = new SqlConnection("context connection=true"))
	{
	sqlconn = new ExtCore_SqlConnection((ExtCore_Context)context, sqlconnection);

	sqlconn.ConnectionType = SqlConnectionType.SqlProc;
	sqlconn.Open();

	for (intCount=0; intCount<arrRows.Length; intCount++)
		{
		strSpecification = arrRows[intCount];
		// For example, "42:7-10-" followed by an address gives voter 42, contribution 7, a
		// confirmation request and no read receipt. Commas and dashes inside the address must
		// arrive escaped as [$comma$] and [$dash$], or the splits would break the address apart.
		arrSpecifications = ExtCore_String.SplitByDashes((ExtCore_Context)context, strSpecification);
		if (arrSpecifications.Length!=3)
			{
			throw new ExtCore_Exception("invalid specification \"" + strSpecification + "\", should be 3 parts");
			}

		strWork = arrSpecifications[0];	// the VoterId, Contribution Id
		strOption = arrSpecifications[1];		// the request Confirmation and Read Receipt
		strAddressTo = arrSpecifications[2];		// the email Address

		// The escapes are undone only after splitting, so the restored characters cannot create
		// extra parts.
		strAddressTo = strAddressTo.Replace("[$comma$]", ",");
		strAddressTo = strAddressTo.Replace("[$dash$]", "-");


		// One or two colon parts are allowed. With one part, the contribution stays 0 and
		// ContributionId is not set.
		arrSpecifications = ExtCore_String.SplitByColons((ExtCore_Context)context, strWork);
		if (arrSpecifications.Length>2)
			{
			throw new ExtCore_Exception("invalid specification \"" + strWork + "\", should be <= 2 parts");
			}

		intVoterId = int.Parse(arrSpecifications[0]);
		intContributionId = 0;
		if (arrSpecifications.Length==2)
			{
			intContributionId = int.Parse(arrSpecifications[1]);
			}

		// Each flag character must be '0' or '1'. Anything else throws and abandons the rest of
		// the list.
		if (strOption.Length!=2)
			{
			throw new ExtCore_Exception("option part should be two bytes long");
			}

		boolRequestConfirmation = false;
		if (strOption[0]=='1')
			{
			boolRequestConfirmation = true;
			}
		else if (strOption[0]!='0')
			{
			throw new ExtCore_Exception();
			}

		boolRequestReadReceipt = false;
		if (strOption[1]=='1')
			{
			boolRequestReadReceipt = true;
			}
		else if (strOption[1]!='0')
			{
			throw new ExtCore_Exception();
			}

		// The filter is set again on each pass, so it matches this item's campaign, voter and
		// address.
		trlSqlEmailMessage2.AltWhere(trlSqlEmailMessage2.CampaignId, "=", intCampaignId);
		trlSqlEmailMessage2.AltWhereAnd(trlSqlEmailMessage2.VoterId, "=", intVoterId);
		trlSqlEmailMessage2.AltWhereAnd(trlSqlEmailMessage2.AddressTo, "=", strAddressTo);

		// A non-zero result, meaning no existing message was found, is the only case that builds a
		// new row. A repeated triple is skipped and not counted.
		if (trlSqlEmailMessage2.SqlReadConditional(sqlconn)!=0)
			{
			trlSqlEmailMessage.SqlInitialize();
			trlSqlEmailMessage.CreateVoterId.Data = intCreateId;
			trlSqlEmailMessage.VoterId.Data = intVoterId;
			if (intContributionId!=0)
				{
				trlSqlEmailMessage.ContributionId.Data = intContributionId;
				}

			trlSqlEmailMessage.AddressTo.Text = strAddressTo;

			trlSqlEmailMessage.SetToDomain();
			if (trlSqlEmailMessage.ToDomain.Text!="")
				{
				trlSqlDomain2.AltWhere(trlSqlDomain2.Domain, "=", trlSqlEmailMessage.ToDomain.Text);
				// A domain with no existing row gets a new EmailDomain row dated today, with its
				// HighVolumeDomain value set by SetHighVolumeDomain. In both branches,
				// EmailDomainId is then read from trlSqlDomain2.
				if (trlSqlDomain2.SqlReadConditional(sqlconn)!=0)
					{
					trlSqlDomain2.Domain.Text = trlSqlEmailMessage.ToDomain.Text;
					trlSqlDomain2.DateCreated.Data = dateTime.Date;
					trlSqlDomain2.SetHighVolumeDomain();
					trlSqlDomain2.SqlInsert(sqlconn);
					}

				trlSqlEmailMessage.ToDomainId.Data = trlSqlDomain2.EmailDomainId.Data;
				}

			trlSqlEmailMessage.BulkMail.Data = true;
			trlSqlEmailMessage.DateCreated.Data = dateTime;
			trlSqlEmailMessage.OutboundMail.Data = true;
			trlSqlEmailMessage.CampaignId.Data = intCampaignId;

			if (boolRequestConfirmation)
				{
				trlSqlEmailMessage.RequestConfirmation.Data = true;
				}

			if (boolRequestReadReceipt)
				{
				trlSqlEmailMessage.RequestReadReceipt.Data = true;
				}

			try
				{
				trlSqlEmailMessage.SqlInsert(sqlconn);
				intReturnValue = intReturnValue + 1;
				}
				catch (Exception e)
				{
				// As in the other list procedures, inserts rejected with a "constraint" message
				// are skipped and not counted. Other errors abort the batch.
				if (e.Message.ToLower().IndexOf("constraint")==-1)
			{
				throw;
			}
				}
			}
		}
	}

return intReturnValue;
}

public static void Register(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, ExtCore_SqlConn sqlconn)
{
TrlCore_SqlProc_CreateEmailAddressRecord         trlSqlProc;

String  strSql;

trlSqlProc = new TrlCore_SqlProc_CreateEmailAddressRecord();

trlSqlProc.AddParm("PM050073", "int");
trlSqlProc.AddParm("PM050074", "int");
trlSqlProc.AddParm("PM050075", "nvarchar(max)");

strSql = trlSqlProc.GetRegistrationSql
	(
	TrlCore_SqlProc_CreateEmailAddressRecord.ClassName,
	TrlCore_SqlProc_CreateEmailAddressRecord.MethodName
	);

sqldatabase.ExecuteNonQuery(sqlconn, strSql);
}


public static String ClassName { get; } = "_TY015074";
public static String MethodName { get; } = "_FU120265";

}
}
