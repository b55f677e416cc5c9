/*
 * Marks loan rows as part of a deposit, or takes them out, from a comma-separated list of
 * "id-flag" entries. Call sends six typed parameters to the procedure named by MethodName and
 * returns its integer return value. Register generates and executes the creation SQL for that
 * procedure from ClassName, MethodName and the matching parameter list. Process runs over the
 * in-process context connection, splitting the list and giving each entry to Process_Detail with
 * one shared table object. Unlike the other deposit procedures, the loan update sets no
 * AccountFecTypeId, and the returned count is the number of loan rows written.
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
// TrlCore_SqlProc_DepositLoan
//==============================================================================================

public class TrlCore_SqlProc_DepositLoan : TrlCore_SqlProc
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
		string strLoanList)
	{
		string strName;
		string strParm;
		string strError;

		SqlCommand sql_command = (SqlCommand)sqlconn.GetCommand("");
	
		strName = "PM050476";
		strParm = "@" + strName;
		DbParameter dbparm_PM050476 = sql_command.Parameters.Add(new SqlParameter(strParm, SqlDbType.Int));
		dbparm_PM050476.SourceColumn = strName;
		dbparm_PM050476.Value = intDepositId;

		strName = "PM050474";
		strParm = "@" + strName;
		DbParameter dbparm_PM050474 = sql_command.Parameters.Add(new SqlParameter(strParm, SqlDbType.DateTime));
		dbparm_PM050474.SourceColumn = strName;
		dbparm_PM050474.Value = dateDeposit;

		strName = "PM050472";
		strParm = "@" + strName;
		DbParameter dbparm_PM050472 = sql_command.Parameters.Add(new SqlParameter(strParm, SqlDbType.Int));
		dbparm_PM050472.SourceColumn = strName;
		dbparm_PM050472.Value = intAccountID;

		strName = "PM050471";
		strParm = "@" + strName;
		DbParameter dbparm_PM050471 = sql_command.Parameters.Add(new SqlParameter(strParm, SqlDbType.Int));
		dbparm_PM050471.SourceColumn = strName;
		dbparm_PM050471.Value = intAccountFecTypeId;

		strName = "PM050475";
		strParm = "@" + strName;
		DbParameter dbparm_PM050475 = sql_command.Parameters.Add(new SqlParameter(strParm, SqlDbType.Bit));
		dbparm_PM050475.SourceColumn = strName;
		dbparm_PM050475.Value = flgDeposited;

		strName = "PM050473";
		strParm = "@" + strName;
		DbParameter dbparm_PM050473 = sql_command.Parameters.Add(new SqlParameter(strParm, SqlDbType.NVarChar));
		dbparm_PM050473.SourceColumn = strName;
		dbparm_PM050473.Value = strLoanList;

		// Collects the procedure's RETURN value, converted to int after ExecuteNonQuery returns.
		SqlParameter dbparm_ReturnValue = sql_command.Parameters.Add(new SqlParameter());
		dbparm_ReturnValue.Direction = ParameterDirection.ReturnValue;

		sql_command.CommandType = CommandType.StoredProcedure;
		sql_command.CommandText = TrlCore_SqlProc_DepositLoan.MethodName;
		// Timeout is 180 seconds, above SqlCommand's 30-second default.
		sql_command.CommandTimeout = 180;

		try
		{
			sql_command.ExecuteNonQuery();
		}
		catch (SqlException sqlexception)
		{
			// SQL failures are rethrown as ExtCore_OurSqlException with the procedure name added
			// and the SqlException kept inside; other exceptions are rethrown as they are.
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
			string strLoanList)
	{
		string[] stringlist_temp;
		string strLoanId;
		char[] DELIMITER = {','};
		int intCount;
		int intProcessed = 0;

		// Rejects only the empty string; empty entries produced by "," or a trailing comma are
		// caught later by Process_Detail.
		if (strLoanList == "")
		{
			throw new ExtCore_Exception(null);
		}

		Initialize(true);

		// The same table object is reused for each entry; the selected columns are the key plus
		// the fields Process_Detail checks or assigns.
		TrlCore_SqlTable_Loan sqlloan = new TrlCore_SqlTable_Loan(context);

		sqlloan.SelectColumn(sqlloan.LoanId);
		sqlloan.SelectColumn(sqlloan.DepositId);
		sqlloan.SelectColumn(sqlloan.DepositDate);
		sqlloan.SelectColumn(sqlloan.Deposited);
		sqlloan.SelectColumn(sqlloan.DepositAccountId);
		sqlloan.SelectColumn(sqlloan.AccountFecTypeId);
		sqlloan.SelectColumn(sqlloan.IncludeInDeposit);

		stringlist_temp = strLoanList.Split(DELIMITER);

 		// A context connection only exists inside a SQL Server session, and it is disposed when
 		// the using block exits, normally or by an exception.
 		using (var sqlconnection = new SqlConnection("context connection=true"))

		{
			var sqlconn = new ExtCore_SqlConnection(context, sqlconnection);
			sqlconn.ConnectionType = SqlConnectionType.SqlProc;

			sqlconn.Open();

			// Entries are processed one at a time; an exception ends the loop after earlier
			// entries have already been updated.
			for (intCount = 0; intCount < stringlist_temp.Length; intCount++)
			{
				strLoanId = stringlist_temp[intCount];

				// Adds 0 or 1 per entry: "8-Y,9-Y" with row 9 already attached and deposited gives
				// 1.
				intProcessed = intProcessed + Process_Detail(sqlconn, sqlloan, intDepositId, dateDeposit, intAccountID, intAccountFecTypeId, flgDeposited,strLoanId);
			}
		}

		return intProcessed;
	}
//==============================================================================================
//Process_Detail
//==============================================================================================
	public int Process_Detail (ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Loan sqlloan, int intDepositId, DateTime dateDeposit, int intAccountID, int intAccountFecTypeId, bool flgDeposited, string strLoanValue)
	{
		string[] stringlist_temp;
 		char[] DELIMITER = {'-'};
		int intLoanId;
		int intProcessed = 0;
		bool flgModified = false;
		string strValue;

		// Each entry must be exactly "id-flag": "8-Y" parses to 8 and Y, and any other number of
		// '-' parts throws, as does an id int.Parse cannot read.
		stringlist_temp = strLoanValue.Split(DELIMITER);

		if (stringlist_temp.Length != 2)
		{
			throw new ExtCore_Exception(null);
		}

		intLoanId = int.Parse(stringlist_temp[0]);
		strValue = stringlist_temp[1];

		sqlloan.SqlRead(sqlconn, intLoanId);

		// A loan already tied to another deposit is refused: with intDepositId 2, DepositId 0 or 2
		// passes and 5 throws.
		if ((sqlloan.DepositId.Data != 0) && (sqlloan.DepositId.Data != intDepositId))
		{
			throw new ExtCore_Exception(null);
		}

		// Reset before the switch; every assign call below may set it through ref, and only then
		// is the row written.
		flgModified = false;
		// Exact, case-sensitive match on "Y" or "N"; anything else throws in default.
		switch (strValue)
		{
			case "Y":

				// Deposited loans get the deposited flag, account and date set; otherwise those
				// three are reset.
				if (flgDeposited)
				{
					sqlloan.Deposited.AssignIfDifferent(true, ref flgModified);
					sqlloan.DepositAccountId.AssignIfDifferent(intAccountID, ref flgModified);
					sqlloan.DepositDate.AssignIfDifferent(dateDeposit, ref flgModified);
				}
				else
				{
					sqlloan.Deposited.AssignIfDifferent(false, ref flgModified);
					sqlloan.DepositAccountId.AssignIfDifferent_NullIfZero(0, ref flgModified);
					sqlloan.DepositDate.AssignIfDifferent(null, ref flgModified);
				}

				// Both Y branches reach here, so the loan is included in this deposit either way.
				sqlloan.IncludeInDeposit.AssignIfDifferent(true, ref flgModified);
				sqlloan.DepositId.AssignIfDifferent(intDepositId, ref flgModified);

				break;
			case "N":

				// N clears the loan's date, account, deposited flag, inclusion and DepositId.
				sqlloan.DepositDate.AssignIfDifferent(null, ref flgModified);
				sqlloan.DepositAccountId.AssignIfDifferent_NullIfZero(0, ref flgModified);
				sqlloan.Deposited.AssignIfDifferent(false, ref flgModified);
				sqlloan.IncludeInDeposit.AssignIfDifferent(false, ref flgModified);

				// FEC's original SQL did not include this but I think it was missing

				sqlloan.DepositId.AssignIfDifferent_NullIfZero(0, ref flgModified);

				break;

			// Anything else - toss a fit!

			default:
				throw new ExtCore_Exception(null);
		}

		// Unchanged loans skip SqlUpdate and add 0.
		if (flgModified)
		{
			sqlloan.SqlUpdate(sqlconn, intLoanId);
			intProcessed++;
		}

		return intProcessed;
	}
//==============================================================================================
// Register
//==============================================================================================
	public static string ClassName {get;} = "_TY015112";
	/// <summary>
	/// Shared by Register as the created procedure's name and by Call as CommandText.
	/// </summary>
	public static string MethodName {get;} = "_FU120767";

	public static void Register (
		TrlCore_Context context,
		ExtCore_SqlDatabase sqldatabase,
		ExtCore_SqlConn sqlconn)
	{
		TrlCore_SqlProc_DepositLoan sqlproc = new TrlCore_SqlProc_DepositLoan();

		// These must stay in step with Call's parameter names, order and types; the list is
		// limited to nvarchar(4000).
		sqlproc.AddParm("PM050476","int");
		sqlproc.AddParm("PM050474","datetime");
		sqlproc.AddParm("PM050472","int");
		sqlproc.AddParm("PM050471","int");
		sqlproc.AddParm("PM050475","bit");
		sqlproc.AddParm("PM050473","nvarchar(4000)");

		var sqlstring = sqlproc.GetRegistrationSql(TrlCore_SqlProc_DepositLoan.ClassName,TrlCore_SqlProc_DepositLoan.MethodName);

		sqldatabase.ExecuteNonQuery(sqlconn, sqlstring);
	}
};
}
