/*
 * Removes voter-to-attribute assignments for every pairing of a comma-separated voter ID list with
 * a comma-separated attribute ID list, and returns how many removals succeeded. Call is the client
 * wrapper: it sends both lists as nvarchar parameters to the registered procedure and returns its
 * return value. Process, running inside the server, checks the lists, splits them, opens the
 * context connection within a transaction, and calls Process_Detail once per attribute ID.
 * Process_Detail then issues one Delete for each voter ID, and Register installs the procedure.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using ExtCore;

namespace TrlCore
{
    public class TrlCore_SqlProc_Parse : TrlCore_SqlProc
    {
        public static string ClassName { get; } = "_TY015589";
        public static string MethodName { get; } = "_FU128116";

        // +------------------------------------------------+
        // | Call_Parse - Execute sql Parse                 |
        // | with supplied parameters.                      |
        // +------------------------------------------------+
        public static int Call (
            TrlCore_Context context,
            ExtCore_SqlConn sqlconn,
                string strVoterList,
                string strAttributeList)
        {
            SqlCommand ocmd;
            string strParameterName;
            string strParameterValue;
            string strError;

            ocmd = (SqlCommand)sqlconn.GetCommand("");

            strParameterName = "PM050071";
            strParameterValue = "@" + strParameterName;
            // Both lists are sent as NVarChar parameters, while Register declares them as
            // nvarchar(4000), which limits how long each list can be.
            DbParameter oparam_Arg1 = ocmd.Parameters.Add (new SqlParameter (strParameterValue, SqlDbType.NVarChar));
            oparam_Arg1.SourceColumn = strParameterName;
            oparam_Arg1.Value = strVoterList;
            strParameterName = "PM050072";
            strParameterValue = "@" + strParameterName;
            DbParameter oparam_Arg2 = ocmd.Parameters.Add (new SqlParameter (strParameterValue, SqlDbType.NVarChar));
            oparam_Arg2.SourceColumn = strParameterName;
            oparam_Arg2.Value = strAttributeList;
            // The procedure's return code is taken from this ReturnValue parameter, which carries
            // the total count that Process returns.
            SqlParameter oparam_intResultId = ocmd.Parameters.Add (new SqlParameter ());
            oparam_intResultId.Direction = ParameterDirection.ReturnValue;
            ocmd.CommandType = CommandType.StoredProcedure;
            ocmd.CommandText = TrlCore_SqlProc_Parse.MethodName;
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
            return (int)oparam_intResultId.Value;
        }

        // +------------------+
        // |      Process     |
        // +------------------+
        // Internal entry point for use by calling programs.
        // Processes specified parameters.
        public int Process (string strVoterIds, string strAttributeIds)
        {
            string[] arrayAttributeIds,
                     arrayVoterIds;
            char[] arraySeparator = { ',' };
            ExtCore_SqlConn sqlconn;
            int i,
                intAttributeId;
            int intResult = 0; // zero means NOT found

            // Empty strings are rejected for both lists. A null list, or a list such as "1,,2",
            // gets past these checks, and the resulting blank entry then fails in int.Parse.
            if (strAttributeIds == "")
            {
                throw new ExtCore_Exception (null);
            }

            if (strVoterIds == "")
            {
                throw new ExtCore_Exception (null);
            }

            Initialize (flgWithinTransaction: true);

            // Split keeps empty entries and does not trim spaces, so each entry must be a bare
            // integer, or int.Parse throws a FormatException.
            arrayAttributeIds = strAttributeIds.Split (arraySeparator);
            arrayVoterIds = strVoterIds.Split (arraySeparator);

            using (SqlConnection connection = new SqlConnection (
                                                    "context connection=true"))
            {
                sqlconn = new ExtCore_SqlConnection (context, connection);
                sqlconn.ConnectionType = SqlConnectionType.SqlProc;
                sqlconn.Open ();
                // The environment is loaded on the open connection before any deletes run.
                GetEnvironment (sqlconn);
                for (i = 0; i < arrayAttributeIds.Length; i++)
                {
                    intAttributeId = int.Parse (arrayAttributeIds[i]);
                    // The counts are summed across attributes. Example: voters "10,11" and
                    // attributes "3,4" make four Delete calls, and if only voter 10 had attribute
                    // 3 and voter 11 had attribute 4, the result is 2.
                    intResult += Process_Detail (sqlconn, intAttributeId, arrayVoterIds);
                }
            }
            return intResult;
        }

        // +------------------+
        // |Process_Detail    |
        // +------------------+
        // Performs the actual process work.
        public int Process_Detail (ExtCore_SqlConn sqlconn, int intAttributeID, string[] arrayVoterIds)
        {
            int i, intVoterID;
            int intResult = 0;
            TrlCore_SqlTable_VoterAttributeAssignment ovoterattributeassignment; // assignment

            // One table object is created per attribute and reused for every voter in the list.
            ovoterattributeassignment = new TrlCore_SqlTable_VoterAttributeAssignment (context);

            for (i = 0; i < arrayVoterIds.Length; i++)
            {
                intVoterID = int.Parse (arrayVoterIds[i]);
                // Each Delete call that returns a nonzero value counts as one removed assignment.
                // Pairs that return zero are skipped without raising an error.
                if (ovoterattributeassignment.Delete (sqlconn, intVoterID, intAttributeID) != 0)
                {
                    intResult++;
                }
            }
            return intResult;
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
            TrlCore_SqlProc_Parse osqlproc = new TrlCore_SqlProc_Parse ();
            // The parameter order must match Call: the voter list is PM050071, and the attribute
            // list is PM050072.
            osqlproc.AddParm ("PM050071", "nvarchar(4000)");
            osqlproc.AddParm ("PM050072", "nvarchar(4000)");

            string strSql = osqlproc.GetRegistrationSql (
                        ClassName,
                        MethodName);

            sqldatabase.ExecuteNonQuery (
                            sqlconn: sqlconn,
                            strSQL: strSql);
        }
    }
}
