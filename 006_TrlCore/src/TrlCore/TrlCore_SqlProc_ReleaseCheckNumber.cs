/*
 * Returns a check number to an account, so that it can be issued again, provided it is the most
 * recent number taken. Call runs on the client: it sends the current primary-database session key,
 * the account ID and the check number to the registered procedure, and returns the released number
 * or 0. Process runs on the server: it stores the session key on both the global primary database
 * and the connection, and then calls Process_Detail. Process_Detail compares the check number with
 * the account's starting check number inside an audit transaction, and either moves the starting
 * number back by one or rolls back. Register declares the three int parameters in the same order
 * that Call binds them.
 */
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using ExtCore;

namespace TrlCore
{
    public class TrlCore_SqlProc_ReleaseCheckNumber : TrlCore_SqlProc
    {
        public static string ClassName { get; } = "_TY015415";
        public static string MethodName { get; } = "_FU125152";

        // +------------------------------------------------+
        // | Call_ReleaseCheckNumber - Execute sp_ReleaseCheckNumber|
        // | with supplied parameters.                     |
        // +------------------------------------------------+
        public static int Call (
                TrlCore_Context context,
                ExtCore_SqlConn sqlconn,
                int intAccountID,
                int intCheckNumber)
        {
            SqlCommand ocmd;
            string strParameterName;
            string strParameterValue;
            string strError;

            ocmd = (SqlCommand)sqlconn.GetCommand("");

            strParameterName = "PM051534";    // intSessionKey
            strParameterValue = "@" + strParameterName;
            DbParameter oparam_Arg1 = ocmd.Parameters.Add (new SqlParameter (strParameterValue, SqlDbType.Int));
            oparam_Arg1.SourceColumn = strParameterValue;
            // The session key is not a parameter of Call. It is taken from the global primary
            // database, so that value must be set before Call is used.
            oparam_Arg1.Value = context.global.sqldatabasePrimary.SessionKey;
            strParameterName = "PM051533";    // intAccountID
            strParameterValue = "@" + strParameterName;
            DbParameter oparam_Arg2 = ocmd.Parameters.Add (new SqlParameter (strParameterValue, SqlDbType.Int));
            oparam_Arg2.SourceColumn = strParameterName;
            oparam_Arg2.Value = intAccountID;
            strParameterName = "PM051535";
            strParameterValue = "@" + strParameterName;
            DbParameter oparam_Arg3 = ocmd.Parameters.Add (new SqlParameter (strParameterValue, SqlDbType.Int));
            oparam_Arg3.SourceColumn = strParameterName;
            oparam_Arg3.Value = intCheckNumber;
            // This ReturnValue parameter carries the number Process_Detail returns: the released
            // check number on success, or 0 when nothing was released.
            SqlParameter oparam_intReleasedCheckNumber = ocmd.Parameters.Add (new SqlParameter ());
            oparam_intReleasedCheckNumber.Direction = ParameterDirection.ReturnValue;
            ocmd.CommandType = CommandType.StoredProcedure;
            ocmd.CommandText = TrlCore_SqlProc_ReleaseCheckNumber.MethodName;
            ocmd.CommandTimeout = 180;

            try
            {
                ocmd.ExecuteNonQuery ();
            }
            catch (SqlException osqlexception_1)
            {
                strError = osqlexception_1.GetMessage ();
                strError = strError + "\n\nSQL=\n" + ocmd.CommandText;
                throw new ExtCore_OurSqlException (context, strError, osqlexception_1);
            }
            catch
            {
                throw;
            }
            return (int)oparam_intReleasedCheckNumber.Value;
        }

        // +------------------+
        // |      Process     |
        // +------------------+
        // Internal entry point for use by calling programs.
        // Processes specified parameters.
        public int Process (
            int intSessionKey,
            int intAccountID,
            int intCheckNumber)
        {
            int intResult;
            ExtCore_SqlConn sqlconn;

            Initialize (flgWithinTransaction: true);

            // The session key is stored globally and also on the connection before it opens. Call
            // depends on the global value, and the audit transaction runs on this connection.
            context.global.sqldatabasePrimary.SessionKey = intSessionKey;

            using (SqlConnection connection = new SqlConnection (
                                                    "context connection=true"))
            {
                sqlconn = new ExtCore_SqlConnection (context, connection);
                sqlconn.ConnectionType = SqlConnectionType.SqlProc;
                sqlconn.SessionKey = intSessionKey;
                sqlconn.Open ();
                intResult = Process_Detail (sqlconn, intAccountID, intCheckNumber);
            }
            return intResult;
        }

        // +------------------+
        // |Process_Detail    |
        // +------------------+
        // Performs the actual process work.
        public int Process_Detail (
                ExtCore_SqlConn sqlconn,
                int intAccountID,
                int intCheckNumber)
        {
            TrlCore_SqlTable_Account oaccount; // account
            bool flgIsNumeric;
            int intStartingCheckNumber;

            oaccount = new TrlCore_SqlTable_Account (context);
            // Only the account ID and the starting check number are selected, so the update later
            // writes back just these columns.
            oaccount.SelectColumn (oaccount.AccountId);
            oaccount.SelectColumn (oaccount.StartingCheckNumber);

            // begin tran
            oaccount.BeginAuditTran (sqlconn,
                                    oaccount.TableId, intAccountID,
                                    "Release check number");

            oaccount.SqlRead (sqlconn, intAccountID);

            intStartingCheckNumber = ExtCore_Int32.Parse (context, oaccount.StartingCheckNumber.Text, out flgIsNumeric);
            if (flgIsNumeric == true)
            {
                throw new ExtCore_Exception ("non-numeric data found in starting-check-number column.  Data = \"" +
                                                oaccount.StartingCheckNumber.Text + "\"");
            }
            // The release succeeds only when the number being returned is the one just below the
            // account's next starting number. Example: starting number 1043 with check number 1042
            // gives 1043 == 1042 + 1, so the release proceeds; releasing 1040 rolls back and
            // returns 0.
            if (intStartingCheckNumber != intCheckNumber + 1)
            {
                oaccount.RollbackTran (sqlconn);
                return 0;
            }
            // The starting number is set to the released number, so the next check issued reuses
            // it. In the example, the starting number goes back to 1042.
            oaccount.StartingCheckNumber.Text = intCheckNumber.ToString ();
            oaccount.SqlUpdate (sqlconn, intAccountID);
            // commit tran
            oaccount.CommitAuditTran (sqlconn);

            // The released number is returned on success, which lets a result of 0 mean that the
            // release was refused.
            return intCheckNumber;
        }

        // +------------------+
        // |    Register      |
        // +------------------+
        // Registers this sql proc.
        public static void Register (
                TrlCore_Context context,
                ExtCore_SqlDatabase sqldatabase,
                ExtCore_SqlConn sqlconn)
        {
            TrlCore_SqlProc_ReleaseCheckNumber osqlproc = new TrlCore_SqlProc_ReleaseCheckNumber ();
            // The session key is listed first, matching the first parameter that Call binds. The
            // account ID and the check number follow.
            osqlproc.AddParm ("PM051534", "int");
            osqlproc.AddParm ("PM051533", "int");
            osqlproc.AddParm ("PM051535", "int");

            string strSql = osqlproc.GetRegistrationSql (
                        ClassName,
                        MethodName);

            sqldatabase.ExecuteNonQuery (
                            sqlconn: sqlconn,
                            strSQL: strSql);
        }
    }
}
