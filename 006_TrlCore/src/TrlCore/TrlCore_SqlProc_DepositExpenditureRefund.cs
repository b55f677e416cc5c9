/*
 * Attaches expenditure refund rows to a deposit, or removes them from it, according to a
 * comma-separated list of "id-flag" items. Call executes the procedure named by MethodName with
 * six typed parameters and returns the procedure's integer return value. Register builds and runs
 * the SQL that creates that procedure from ClassName, MethodName and the same parameter names.
 * Process works over the context connection available only inside SQL Server, splitting the list
 * and feeding each item to Process_Detail with a single reused table object. The total it returns
 * is the number of refund rows Process_Detail actually updated.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using ExtCore;
using TrlCore;

namespace TrlCore
{
//==============================================================================================
// TrlCore_SqlProc_DepositExpenditureRefund
//==============================================================================================

public class TrlCore_SqlProc_DepositExpenditureRefund : TrlCore_SqlProc
{
//==============================================================================================
//call Method
//==============================================================================================
	public static int Call (
		TrlCore_Context context,
		ExtCore_SqlConn sqlconn,
		int intDepositId,
		DateTime dateDeposit,
		int intAccountID,
		int intAccountFecTypeId,
		bool flgDeposited,
		string strExpenditureRefundList)
	{
		string strName;
		string strParm;
		string strError;

		SqlCommand sql_command = (SqlCommand)sqlconn.GetCommand("");
	
		strName = "PM050488";
		strParm = "@" + strName;
		DbParameter dbparm_PM050488 = sql_command.Parameters.Add(new SqlParameter(strParm, SqlDbType.Int));
		dbparm_PM050488.SourceColumn = strName;
		dbparm_PM050488.Value = intDepositId;

		strName = "PM050486";
		strParm = "@" + strName;
		DbParameter dbparm_PM050486 = sql_command.Parameters.Add(new SqlParameter(strParm, SqlDbType.DateTime));
		dbparm_PM050486.SourceColumn = strName;
		dbparm_PM050486.Value = dateDeposit;

		strName = "PM050484";
		strParm = "@" + strName;
		DbParameter dbparm_PM050484 = sql_command.Parameters.Add(new SqlParameter(strParm, SqlDbType.Int));
		dbparm_PM050484.SourceColumn = strName;
		dbparm_PM050484.Value = intAccountID;

		strName = "PM050483";
		strParm = "@" + strName;
		DbParameter dbparm_PM050483 = sql_command.Parameters.Add(new SqlParameter(strParm, SqlDbType.Int));
		dbparm_PM050483.SourceColumn = strName;
		dbparm_PM050483.Value = intAccountFecTypeId;

		strName = "PM050487";
		strParm = "@" + strName;
		DbParameter dbparm_PM050487 = sql_command.Parameters.Add(new SqlParameter(strParm, SqlDbType.Bit));
		dbparm_PM050487.SourceColumn = strName;
		dbparm_PM050487.Value = flgDeposited;

		strName = "PM050485";
		strParm = "@" + strName;
		DbParameter dbparm_PM050485 = sql_command.Parameters.Add(new SqlParameter(strParm, SqlDbType.NVarChar));
		dbparm_PM050485.SourceColumn = strName;
		dbparm_PM050485.Value = strExpenditureRefundList;

		// This unnamed parameter with ReturnValue direction holds the procedure's RETURN value
		// after execution, read back as an int.
		SqlParameter dbparm_ReturnValue = sql_command.Parameters.Add(new SqlParameter());
		dbparm_ReturnValue.Direction = ParameterDirection.ReturnValue;

		sql_command.CommandType = CommandType.StoredProcedure;
		sql_command.CommandText = TrlCore_SqlProc_DepositExpenditureRefund.MethodName;
		// Lets the procedure run up to 180 seconds instead of SqlCommand's 30-second default.
		sql_command.CommandTimeout = 180;

		try
		{
			sql_command.ExecuteNonQuery();
		}
		catch (SqlException sqlexception)
		{
			// A SqlException becomes ExtCore_OurSqlException carrying the procedure name in its
			// message and the original as inner exception; any other exception passes through
			// unchanged via throw.
			strError = sqlexception.GetMessage();
			strError = strError + "\n\nSQL=\n" + sql_command.CommandText;
			throw new ExtCore_OurSqlException(context, strError, sqlexception);
		}
		catch (Exception)
		{
			throw;
		}

		// Finally return the ReturnValue

		return (int)dbparm_ReturnValue.Value;
	}
//==============================================================================================
//Process
//==============================================================================================
	public int Process (
			int intDepositId,
			DateTime dateDeposit,
			int intAccountID,
			int intAccountFecTypeId,
			bool flgDeposited,
			string strExpenditureRefundList)
	{
		string[] stringlist_temp;
		string strRefundId;
		char[] DELIMITER = {','};
		int intCount;
		int intProcessed = 0;

		// Only "" is refused here. Lists like "," or "5-Y," get past this check, but their empty
		// entries make Process_Detail throw.
		if (strExpenditureRefundList == "")
		{
			throw new ExtCore_Exception(null);
		}

		Initialize(true);

		// The table object is created once and reused for every item; its selected columns cover
		// the key and every field Process_Detail reads or sets.
		TrlCore_SqlTable_ExpenditureRefund sqlexpenditurerefund = new TrlCore_SqlTable_ExpenditureRefund(context);

		sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.RefundId);
		sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.DepositId);
		sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.DepositDate);
		sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.Deposited);
		sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.DepositAccountId);
		sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.AccountFecTypeId);
		sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.IncludeInDeposit);

		stringlist_temp = strExpenditureRefundList.Split(DELIMITER);

 		// The context connection reuses the calling SQL Server session, so Process cannot run from
 		// an ordinary client; the using block disposes it even if an item throws.
 		using (var sqlconnection = new SqlConnection("context connection=true"))

		{
			var sqlconn = new ExtCore_SqlConnection(context, sqlconnection);
			sqlconn.ConnectionType = SqlConnectionType.SqlProc;

			sqlconn.Open();

			// Items run in list order, each fully read and written before the next. A throw stops
			// the loop, leaving items already handled updated and later ones untouched.
			for (intCount = 0; intCount < stringlist_temp.Length; intCount++)
			{
				strRefundId = stringlist_temp[intCount];

				// Each Process_Detail call adds 1 when a row was written and 0 otherwise: for
				// "3-N,4-Y" where only row 4 changes, Process returns 1.
				intProcessed = intProcessed + Process_Detail(sqlconn, sqlexpenditurerefund, intDepositId, dateDeposit, intAccountID, intAccountFecTypeId, flgDeposited,strRefundId);
			}
		}

		return intProcessed;
	}
//==============================================================================================
//Process_Detail
//==============================================================================================
	public int Process_Detail (ExtCore_SqlConn sqlconn, TrlCore_SqlTable_ExpenditureRefund sqlexpenditurerefund, int intDepositId, DateTime dateDeposit, int intAccountID, int intAccountFecTypeId, bool flgDeposited, string strExpenditureRefundValue)
	{
		string[] stringlist_temp;
 		char[] DELIMITER = {'-'};
		int intRefundId;
		int intProcessed = 0;
		bool flgModified = false;
		string strValue;

		// A valid item has exactly one '-': "5-N" yields id 5 and flag N. "5" and "5-N-1" throw,
		// and int.Parse throws for an id that is not a valid int.
		stringlist_temp = strExpenditureRefundValue.Split(DELIMITER);

		if (stringlist_temp.Length != 2)
		{
			throw new ExtCore_Exception(null);
		}

		intRefundId = int.Parse(stringlist_temp[0]);
		strValue = stringlist_temp[1];

		sqlexpenditurerefund.SqlRead(sqlconn, intRefundId);

		// An already linked row must belong to this deposit. With intDepositId 4, a row whose
		// DepositId is 0 or 4 is processed, while one holding 6 throws before anything is
		// assigned.
		if ((sqlexpenditurerefund.DepositId.Data != 0) && (sqlexpenditurerefund.DepositId.Data != intDepositId))
		{
			throw new ExtCore_Exception(null);
		}

		// flgModified is shared by ref across all assign calls below and decides whether SqlUpdate
		// runs.
		flgModified = false;
		// Flags are matched exactly, so "Y" and "N" work but lowercase or padded values throw in
		// default.
		switch (strValue)
		{
			case "Y":

				// Deposited refunds get the deposited flag, account, AccountFecTypeId and date
				// set. Otherwise the AccountFecTypeId is still set, while the deposited flag,
				// account and date are reset.
				if (flgDeposited)
				{
					sqlexpenditurerefund.Deposited.AssignIfDifferent(true, ref flgModified);
					sqlexpenditurerefund.DepositAccountId.AssignIfDifferent(intAccountID, ref flgModified);
					sqlexpenditurerefund.AccountFecTypeId.AssignIfDifferent(intAccountFecTypeId, ref flgModified);
					sqlexpenditurerefund.DepositDate.AssignIfDifferent(dateDeposit, ref flgModified);
				}
				else
				{
					sqlexpenditurerefund.AccountFecTypeId.AssignIfDifferent(intAccountFecTypeId, ref flgModified);
					sqlexpenditurerefund.Deposited.AssignIfDifferent(false, ref flgModified);
					sqlexpenditurerefund.DepositAccountId.AssignIfDifferent_NullIfZero(0, ref flgModified);
					sqlexpenditurerefund.DepositDate.AssignIfDifferent(null, ref flgModified);
				}

				// Set in either Y branch, so the row belongs to this deposit whether or not it is
				// marked deposited.
				sqlexpenditurerefund.IncludeInDeposit.AssignIfDifferent(true, ref flgModified);
				sqlexpenditurerefund.DepositId.AssignIfDifferent(intDepositId, ref flgModified);

				break;
			case "N":

				// N takes the refund out of the deposit by resetting date, account, deposited
				// flag, inclusion and DepositId, leaving AccountFecTypeId as it was.
				sqlexpenditurerefund.DepositDate.AssignIfDifferent(null, ref flgModified);
				sqlexpenditurerefund.DepositAccountId.AssignIfDifferent_NullIfZero(0, ref flgModified);
				sqlexpenditurerefund.Deposited.AssignIfDifferent(false, ref flgModified);
				sqlexpenditurerefund.IncludeInDeposit.AssignIfDifferent(false, ref flgModified);

				// FEC's original SQL did not include this but I think it was missing

				sqlexpenditurerefund.DepositId.AssignIfDifferent_NullIfZero(0, ref flgModified);

				break;

			// Anything else - toss a fit!

			default:
				throw new ExtCore_Exception(null);
		}

		// If no assign call reported a change, nothing is written and the item adds 0.
		if (flgModified)
		{
			sqlexpenditurerefund.SqlUpdate(sqlconn, intRefundId);
			intProcessed++;
		}

		return intProcessed;
	}
//==============================================================================================
// Register
//==============================================================================================
	public static string ClassName {get;} = "_TY015114";
	/// <summary>
	/// Used as the procedure name by both GetRegistrationSql and Call's CommandText, so both must
	/// see the same value.
	/// </summary>
	public static string MethodName {get;} = "_FU120781";

	public static void Register (
		TrlCore_Context context,
		ExtCore_SqlDatabase sqldatabase,
		ExtCore_SqlConn sqlconn)
	{
		TrlCore_SqlProc_DepositExpenditureRefund sqlproc = new TrlCore_SqlProc_DepositExpenditureRefund();

		// These names, their order and their SQL types match what Call sends; the list parameter
		// is limited to nvarchar(4000), which bounds how long the list can be.
		sqlproc.AddParm("PM050488","int");
		sqlproc.AddParm("PM050486","datetime");
		sqlproc.AddParm("PM050484","int");
		sqlproc.AddParm("PM050483","int");
		sqlproc.AddParm("PM050487","bit");
		sqlproc.AddParm("PM050485","nvarchar(4000)");

		var sqlstring = sqlproc.GetRegistrationSql(TrlCore_SqlProc_DepositExpenditureRefund.ClassName,TrlCore_SqlProc_DepositExpenditureRefund.MethodName);

		sqldatabase.ExecuteNonQuery(sqlconn, sqlstring);
	}
};
}
