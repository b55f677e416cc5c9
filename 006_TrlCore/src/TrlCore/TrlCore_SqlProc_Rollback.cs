/*
 * Rolls back a recorded update transaction by its key, as a SQL CLR procedure. Call does not build
 * its own command; it forwards to the ExtCore rollback wrapper. MethodName is also taken from
 * ExtCore, so this class registers under that shared method name. Process prepares the global
 * state first: it loads the table list, points every table at the primary database, and opens the
 * context connection without starting a transaction. Process_Detail then reads the transaction's
 * status and performs the rollback only when that status is 0.
 */
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using ExtCore;

namespace TrlCore
{
    public class TrlCore_SqlProc_Rollback : TrlCore_SqlProc
    {
        public static string ClassName { get; } = "_TY015162";
        public static string MethodName { get; } = ExtCore.ExtCore_SqlProc_TrlCalls.MethodName;

        // +------------------------------------------------+
        // | Call_Rollback - Execute Rollback               |
        // | with supplied parameters.  Calls the one in    |
        // | ExtCore.                                       |
        // +------------------------------------------------+
        public static int Call (
                TrlCore_Context context,
                ExtCore_SqlConn sqlconn,
                int intSessionKey,
                long lngTransactionKey,
                bool flgVerify,
                out string strMessage)
        {
            int intResult;

            // The client call is delegated entirely to ExtCore. The session key, transaction key
            // and verify flag are forwarded unchanged, and the message comes back through the out
            // parameter.
            intResult = ExtCore_SqlProc_TrlCalls.Call_Rollback (
                                            context,
                                            sqlconn,
                                            intSessionKey,
                                            lngTransactionKey,
                                            flgVerify,
                                            out strMessage);
            return intResult;
        }

        // +------------------+
        // |      Process     |
        // +------------------+
        // Internal entry point for use by calling programs.
        // Processes specified parameters.
        public int Process (
                    int intSessionKey,
                    long lngTransactionKey,
                    bool flgVerify,
                    out string strMessage)
        {
            int intResult;
            ExtCore_SqlConn sqlconn;

            // Initialize is called without wrapping the work in a transaction. Process_Detail's
            // reads and the rollback run on the context connection as they are.
            Initialize (flgWithinTransaction: false);
            // Tables are loaded, and then every one is pointed at the primary database. This order
            // is required because SetDatabaseInTableList walks the list that LoadTables fills.
            context.global.LoadTables ();
            SetDatabaseInTableList ();

            using (SqlConnection connection = new SqlConnection (
                                                    "context connection=true"))
            {
                sqlconn = new ExtCore_SqlConnection (context, connection);
                sqlconn.ConnectionType = SqlConnectionType.SqlProc;
                sqlconn.SessionKey = intSessionKey;
                sqlconn.Open ();
                intResult = Process_Detail (
                                            sqlconn,
                                            intSessionKey,
                                            lngTransactionKey,
                                            flgVerify,
                                            out strMessage);
            }
            return intResult;
        }

        // +------------------+
        // |Process_Detail    |
        // +------------------+
        // Performs the actual process work.
        public int Process_Detail (
                        ExtCore_SqlConn sqlconn,
                        int intSessionKey,
                        long lngTransactionKey,
                        bool flgVerify,
                        out string strMessage)
        {
            // The session key is set on the primary database before the UpdateTransaction table
            // object is built from it.
            context.global.sqldatabasePrimary.SessionKey = intSessionKey;
            ExtCore_SqlTable_UpdateTransaction oupdatetransaction = new ExtCore_SqlTable_UpdateTransaction (context, context.global.sqldatabasePrimary);
            oupdatetransaction.SelectColumn (oupdatetransaction.UpdateTransactionKey);
            oupdatetransaction.SelectColumn (oupdatetransaction.RollbackTransactionKey);
            oupdatetransaction.SelectColumn (oupdatetransaction.Status);
            oupdatetransaction.SelectColumn (oupdatetransaction.Description);
            oupdatetransaction.SqlRead (sqlconn,lngTransactionKey);

            // Only a transaction with status 0 is rolled back. Any other status returns 0 with a
            // null message and makes no change.
            if( oupdatetransaction.Status.Data != 0)
            {
                strMessage = null;
                return 0;
            }
            
            // The message returned by Rollback decides the result: a non-null message gives 1, and
            // null gives 0. A caller therefore tells the outcomes apart by the return value
            // together with the message.
            strMessage = oupdatetransaction.Rollback (sqlconn, flgVerify);
            if( strMessage != null)
            {
                return 1;
            }
            return 0;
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
            TrlCore_SqlProc_Rollback osqlproc = new TrlCore_SqlProc_Rollback ();
            // The order of the parameters matches Process: session key (int), transaction key
            // (bigint), verify flag (bit), and an output message of up to 4000 characters.
            osqlproc.AddParm ("PM050639", "int");
            osqlproc.AddParm ("PM050638", "bigint");
            osqlproc.AddParm ("PM050640", "bit");
            osqlproc.AddParm ("PM050641", "nvarchar(4000) OUT");

            string strSql = osqlproc.GetRegistrationSql (
                        ClassName,
                        MethodName);

            sqldatabase.ExecuteNonQuery (
                            sqlconn: sqlconn,
                            strSQL: strSql);
        }

        /// <summary>
        /// Assigns the primary database to each entry in the global table list, so later table
        /// reads and writes in this process all target that database.
        /// </summary>
        public void SetDatabaseInTableList ()
        {
            int i;

            for (i=0; i < context.global.TableList.Count; i++)
            {
                context.global.TableList[i].sqldatabase = context.global.sqldatabasePrimary;
            }
        }
    }
}
