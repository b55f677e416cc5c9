/*
 * Links contribution rows to a deposit, or detaches them, from a comma-separated list of "id-flag"
 * items. Call runs the database procedure named by MethodName with six typed arguments and returns
 * its integer return value. Register creates that procedure through GetRegistrationSql from
 * ClassName, MethodName and a parameter list matching Call's. Process runs over the in-process
 * context connection: it splits the list and passes each item, with one shared table object, to
 * Process_Detail. Process_Detail reads the row, checks it, and writes it only when a field
 * changes; Process returns the number of rows written.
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
// TrlCore_SqlProc_DepositContribution
//==============================================================================================

public class TrlCore_SqlProc_DepositContribution : TrlCore_SqlProc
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
		string strContributionList)
	{
		string strName;
		string strParm;
		string strError;

		SqlCommand sql_command = (SqlCommand)sqlconn.GetCommand("");
	
		strName = "PM050466";
		strParm = "@" + strName;
		DbParameter dbparm_PM050466 = sql_command.Parameters.Add(new SqlParameter(strParm, SqlDbType.Int));
		dbparm_PM050466.SourceColumn = strName;
		dbparm_PM050466.Value = intDepositId;

		strName = "PM050467";
		strParm = "@" + strName;
		DbParameter dbparm_PM050467 = sql_command.Parameters.Add(new SqlParameter(strParm, SqlDbType.DateTime));
		dbparm_PM050467.SourceColumn = strName;
		dbparm_PM050467.Value = dateDeposit;

		strName = "PM050468";
		strParm = "@" + strName;
		DbParameter dbparm_PM050468 = sql_command.Parameters.Add(new SqlParameter(strParm, SqlDbType.Int));
		dbparm_PM050468.SourceColumn = strName;
		dbparm_PM050468.Value = intAccountID;

		strName = "PM050469";
		strParm = "@" + strName;
		DbParameter dbparm_PM050469 = sql_command.Parameters.Add(new SqlParameter(strParm, SqlDbType.Int));
		dbparm_PM050469.SourceColumn = strName;
		dbparm_PM050469.Value = intAccountFecTypeId;

		strName = "PM050470";
		strParm = "@" + strName;
		DbParameter dbparm_PM050470 = sql_command.Parameters.Add(new SqlParameter(strParm, SqlDbType.Bit));
		dbparm_PM050470.SourceColumn = strName;
		dbparm_PM050470.Value = flgDeposited;

		strName = "PM050465";
		strParm = "@" + strName;
		DbParameter dbparm_PM050465 = sql_command.Parameters.Add(new SqlParameter(strParm, SqlDbType.NVarChar));
		dbparm_PM050465.SourceColumn = strName;
		dbparm_PM050465.Value = strContributionList;

		// Receives the procedure's RETURN value once ExecuteNonQuery completes; it is cast to int
		// at the end.
		SqlParameter dbparm_ReturnValue = sql_command.Parameters.Add(new SqlParameter());
		dbparm_ReturnValue.Direction = ParameterDirection.ReturnValue;

		sql_command.CommandType = CommandType.StoredProcedure;
		sql_command.CommandText = TrlCore_SqlProc_DepositContribution.MethodName;
		// Raised from SqlCommand's 30-second default to 180 seconds.
		sql_command.CommandTimeout = 180;

		try
		{
			sql_command.ExecuteNonQuery();
		}
		catch (SqlException sqlexception)
		{
			// SQL errors are wrapped in ExtCore_OurSqlException, with the procedure name appended
			// to the message and the original kept as the inner exception; other exceptions are
			// rethrown with their stack trace intact.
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
			string strContributionValues)
	{
		string[] stringlist_temp;
		string strMonetaryContributionId;
		char[] DELIMITER = {','};
		int intCount;
		int intProcessed = 0;

		// Only the empty string is rejected here. A list such as "," passes and then fails in
		// Process_Detail, because Split keeps empty entries; a trailing comma fails the same way.
		if (strContributionValues == "")
		{
			throw new ExtCore_Exception(null);
		}

		Initialize(true);

		// One table object serves every item; the selected columns are the key plus each field
		// Process_Detail checks or assigns.
		TrlCore_SqlTable_Contribution sqlcontribution = new TrlCore_SqlTable_Contribution(context);

		sqlcontribution.SelectColumn(sqlcontribution.ContributionId);
		sqlcontribution.SelectColumn(sqlcontribution.DepositId);
		sqlcontribution.SelectColumn(sqlcontribution.DepositDate);
		sqlcontribution.SelectColumn(sqlcontribution.Deposited);
		sqlcontribution.SelectColumn(sqlcontribution.DepositAccountId);
		sqlcontribution.SelectColumn(sqlcontribution.AccountFecTypeId);
		sqlcontribution.SelectColumn(sqlcontribution.IncludeInDeposit);

		stringlist_temp = strContributionValues.Split(DELIMITER);

 		// The context connection belongs to the SQL Server session running this code, so this path
 		// works only in-process; it is disposed when the loop finishes or an item throws.
 		using (var sqlconnection = new SqlConnection("context connection=true"))

		{
			var sqlconn = new ExtCore_SqlConnection(context, sqlconnection);
			sqlconn.ConnectionType = SqlConnectionType.SqlProc;

			sqlconn.Open();

			// Each item is read, changed and written before the next. If one throws, earlier items
			// have already had SqlUpdate called and later ones are skipped.
			for (intCount = 0; intCount < stringlist_temp.Length; intCount++)
			{
				strMonetaryContributionId = stringlist_temp[intCount];

				// Process_Detail returns 0 or 1, so the sum counts rows written, not items: for
				// "12-Y,15-N" where row 12 already matches, the result is 1.
				intProcessed = intProcessed + Process_Detail(sqlconn, sqlcontribution, intDepositId, dateDeposit, intAccountID, intAccountFecTypeId, flgDeposited,strMonetaryContributionId);
			}
		}

		return intProcessed;
	}
//==============================================================================================
//Process_Detail
//==============================================================================================
	public int Process_Detail (ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Contribution sqlcontribution, int intDepositId, DateTime dateDeposit, int intAccountID, int intAccountFecTypeId, bool flgDeposited, string strContributionValue)
	{
		string[] stringlist_temp;
 		char[] DELIMITER = {'-'};
		int intContributionId;
		int intProcessed = 0;
		bool flgModified = false;
		string strValue;

		// An item must split on '-' into exactly two parts: "12-Y" gives id 12 and flag Y, while
		// "12" or "12-Y-X" throw. int.Parse throws on a non-numeric or out-of-range id.
		stringlist_temp = strContributionValue.Split(DELIMITER);

		if (stringlist_temp.Length != 2)
		{
			throw new ExtCore_Exception(null);
		}

		intContributionId = int.Parse(stringlist_temp[0]);
		strValue = stringlist_temp[1];

		sqlcontribution.SqlRead(sqlconn, intContributionId);

		// A row may change only if it has no deposit yet (DepositId 0) or already has this one:
		// with intDepositId 9, rows holding 0 or 9 go on and a row holding 7 throws.
		if ((sqlcontribution.DepositId.Data != 0) && (sqlcontribution.DepositId.Data != intDepositId))
		{
			throw new ExtCore_Exception(null);
		}

		// Every assign call below gets flgModified by ref; the row is written only if it comes
		// back true.
		flgModified = false;
		// The match is case-sensitive: only "Y" and "N" are accepted, so "y" reaches default and
		// throws.
		switch (strValue)
		{
			case "Y":

				// With flgDeposited, the row is marked deposited with the given account,
				// AccountFecTypeId and date. Otherwise it takes the AccountFecTypeId but has the
				// deposited flag, account and date reset.
				if (flgDeposited)
				{
					sqlcontribution.Deposited.AssignIfDifferent(true, ref flgModified);
					sqlcontribution.DepositAccountId.AssignIfDifferent(intAccountID, ref flgModified);
					sqlcontribution.AccountFecTypeId.AssignIfDifferent(intAccountFecTypeId, ref flgModified);
					sqlcontribution.DepositDate.AssignIfDifferent(dateDeposit, ref flgModified);
				}
				else
				{
					sqlcontribution.AccountFecTypeId.AssignIfDifferent(intAccountFecTypeId, ref flgModified);
					sqlcontribution.Deposited.AssignIfDifferent(false, ref flgModified);
					sqlcontribution.DepositAccountId.AssignIfDifferent_NullIfZero(0, ref flgModified);
					sqlcontribution.DepositDate.AssignIfDifferent(null, ref flgModified);
				}

				// Both Y branches end here, so a row in a deposit not yet marked deposited still
				// carries IncludeInDeposit and this DepositId.
				sqlcontribution.IncludeInDeposit.AssignIfDifferent(true, ref flgModified);
				sqlcontribution.DepositId.AssignIfDifferent(intDepositId, ref flgModified);

				break;
			case "N":

				// N resets the date, account, deposited flag, inclusion and deposit id;
				// AccountFecTypeId keeps its value.
				sqlcontribution.DepositDate.AssignIfDifferent(null, ref flgModified);
				sqlcontribution.DepositAccountId.AssignIfDifferent_NullIfZero(0, ref flgModified);
				sqlcontribution.Deposited.AssignIfDifferent(false, ref flgModified);
				sqlcontribution.IncludeInDeposit.AssignIfDifferent(false, ref flgModified);

				// FEC's original SQL did not include this but I think it was missing

				sqlcontribution.DepositId.AssignIfDifferent_NullIfZero(0, ref flgModified);

				break;

			// Anything else - toss a fit!

			default:
				throw new ExtCore_Exception(null);
		}

		// A row that already held every target value gets no update and adds 0.
		if (flgModified)
		{
			sqlcontribution.SqlUpdate(sqlconn, intContributionId);
			intProcessed++;
		}

		return intProcessed;
	}
//==============================================================================================
// Register
//==============================================================================================
	public static string ClassName {get;} = "_TY015111";
	/// <summary>
	/// MethodName is both the procedure name Register creates and Call's CommandText, so changing
	/// it affects both.
	/// </summary>
	public static string MethodName {get;} = "_FU120760";

	public static void Register (
		TrlCore_Context context,
		ExtCore_SqlDatabase sqldatabase,
		ExtCore_SqlConn sqlconn)
	{
		TrlCore_SqlProc_DepositContribution sqlproc = new TrlCore_SqlProc_DepositContribution();

		// These are the same six parameter names, order and SQL types that Call sends, so a change
		// here needs the same change there; the list parameter is bounded to 4000 characters.
		sqlproc.AddParm("PM050466","int");
		sqlproc.AddParm("PM050467","datetime");
		sqlproc.AddParm("PM050468","int");
		sqlproc.AddParm("PM050469","int");
		sqlproc.AddParm("PM050470","bit");
		sqlproc.AddParm("PM050465","nvarchar(4000)");

		var sqlstring = sqlproc.GetRegistrationSql(TrlCore_SqlProc_DepositContribution.ClassName,TrlCore_SqlProc_DepositContribution.MethodName);

		sqldatabase.ExecuteNonQuery(sqlconn, sqlstring);
	}
};
}
