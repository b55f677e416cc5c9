/*
 * Assigns each attribute in a comma-separated list to each voter in another comma-separated list,
 * and counts the assignments actually inserted. Call is the client wrapper: it sends both lists as
 * nvarchar parameters to the registered procedure and returns its return value. Process runs
 * inside the server: it rejects empty lists, splits them, and calls Process_Detail once per
 * attribute ID. Process_Detail builds a single parameterised "insert if not exists" statement and
 * runs it for each voter, changing only the voter parameter between runs. Register installs the
 * procedure with two nvarchar(4000) parameters.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using ExtCore;

namespace TrlCore
{
    public class TrlCore_SqlProc_SetAttributes : TrlCore_SqlProc
    {
        public static string ClassName { get; } = "_TY015072";
        public static string MethodName { get; } = "_FU120251";

        // +------------------------------------------------+
        // | Call_SetAttributes - Execute sql SetAttributes                 |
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

            strParameterName = "PM050067";
            strParameterValue = "@" + strParameterName;
            DbParameter oparam_Arg1 = ocmd.Parameters.Add (new SqlParameter (strParameterValue, SqlDbType.NVarChar));
            oparam_Arg1.SourceColumn = strParameterName;
            oparam_Arg1.Value = strVoterList;
            strParameterName = "PM050068";
            strParameterValue = "@" + strParameterName;
            DbParameter oparam_Arg2 = ocmd.Parameters.Add (new SqlParameter (strParameterValue, SqlDbType.NVarChar));
            oparam_Arg2.SourceColumn = strParameterName;
            oparam_Arg2.Value = strAttributeList;
            // The ReturnValue parameter receives the total count of new assignments that Process
            // returns.
            SqlParameter oparam_intResultId = ocmd.Parameters.Add (new SqlParameter ());
            oparam_intResultId.Direction = ParameterDirection.ReturnValue;
            ocmd.CommandType = CommandType.StoredProcedure;
            ocmd.CommandText = TrlCore_SqlProc_SetAttributes.MethodName;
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

            if (strAttributeIds == "")
            {
                throw new ExtCore_Exception (null);
            }

            // Empty strings are rejected for both lists. A blank entry inside a list, as in
            // "1,,2", still fails later in int.Parse.
            if (strVoterIds == "")
            {
                throw new ExtCore_Exception (null);
            }

            Initialize (flgWithinTransaction: true);

            arrayAttributeIds = strAttributeIds.Split (arraySeparator);
            arrayVoterIds = strVoterIds.Split (arraySeparator);

            using (SqlConnection connection = new SqlConnection (
                                                    "context connection=true"))
            {
                sqlconn = new ExtCore_SqlConnection (context, connection);
                sqlconn.ConnectionType = SqlConnectionType.SqlProc;
                sqlconn.Open ();
                GetEnvironment (sqlconn);
                // Attributes are handled one at a time, and the counts are summed. Example: two
                // voters and three attributes run the statement six times, and the result counts
                // only the inserts that reported a nonzero row count.
                for (i = 0; i < arrayAttributeIds.Length; i++)
                {
                    intAttributeId = int.Parse (arrayAttributeIds[i]);
                    intResult += Process_Detail (sqlconn, arrayVoterIds, intAttributeId);
                }
            }
            return intResult;
        }

        // +------------------+
        // |Process_Detail    |
        // +------------------+
        // Performs the actual process work.
        public int Process_Detail (ExtCore_SqlConn sqlconn, string[] arrayVoterIds, int intAttributeID)
        {
            // One timestamp is taken per attribute. Every row inserted in this call gets the same
            // DateTimeSet value.
            DateTime datetimeNow = DateTime.Now;
            int intDetailResult = 0;
            int intResult = 0;
            int i, intVoterID;
            TrlCore_SqlTable_VoterAttributeAssignment ovoterattributeassignment; // assignment

            ovoterattributeassignment = new TrlCore_SqlTable_VoterAttributeAssignment (context);

            ExtCore_SqlParmList osqlparmlist;
            ExtCore_SqlParm osqlparm_IntVoterId,
                            osqlparm_IntAttributeId,
                            osqlparm_DateTimeSet;
            string strValues;
            string strCells;
            string strInsert;
            string strSql;
            string strNotExists;
            string strWhere;

            osqlparmlist = new ExtCore_SqlParmList (context);
            // The voter parameter starts at 0 as a placeholder. It is overwritten before each
            // execution, while the attribute and date parameters stay fixed for the whole loop.
            osqlparm_IntVoterId = osqlparmlist.AddParm_Integer (0);
            osqlparm_IntAttributeId = osqlparmlist.AddParm_Integer (intAttributeID);
            osqlparm_DateTimeSet = osqlparmlist.AddParm_Date (datetimeNow);

            strCells = ovoterattributeassignment.ContactId.Name + "," + ovoterattributeassignment.AttributeId.Name +
                       "," + ovoterattributeassignment.DateTimeSet.Name;
            strValues = osqlparm_IntVoterId.ParmName + "," + osqlparm_IntAttributeId.ParmName +
                        "," + osqlparm_DateTimeSet.ParmName;

            // The insert uses the ROWLOCK hint and names the contact, attribute and date columns
            // explicitly, in the same order as the parameter list in strValues.
            strInsert = "INSERT INTO " + ovoterattributeassignment.TableName + " WITH (ROWLOCK) (" + strCells +
                    ") VALUES (" + strValues + ")";

            strWhere = ExtCore_SqlTable.StringFromRelation (context, ovoterattributeassignment.ContactId, "=",
                                                osqlparm_IntVoterId.Name, flgQuote: false);
            strWhere = ExtCore_SqlTable.StringFromRelationAnd (context, strWhere, ovoterattributeassignment.AttributeId,
                                                "=", osqlparm_IntAttributeId.Name, flgQuote: false);

            strSql = "SELECT " + ovoterattributeassignment.ContactAttributeAssignId.Name + " FROM " + ovoterattributeassignment.TableName +
                            " WHERE " + strWhere;

            // Guarding the insert with IF NOT EXISTS skips voter/attribute pairs that are already
            // assigned. In that case the statement affects no rows, and the pair is not counted.
            strNotExists = "IF NOT EXISTS (" + strSql + ") "; 
            
            strSql = strNotExists + strInsert; 

            for (i = 0; i < arrayVoterIds.Length; i++)
            {
                intVoterID = int.Parse (arrayVoterIds[i]);
                // Changing the parameter's data in place reuses the same SQL text and parameter
                // list for each voter.
                osqlparm_IntVoterId.Data = intVoterID;
                try
                {
                    // intDetailResult is reset before every attempt, so a swallowed failure counts
                    // as 0 rather than carrying over the previous voter's result.
                    intDetailResult = 0;
                        intDetailResult = ovoterattributeassignment.SqlExecuteNonQuery (sqlconn,
                                                            strSql,
                                                            osqlparmlist);
                }
                catch (Exception exception)
                {
                    // An exception is ignored only if its message contains "constraint", in any
                    // case. Every other error is rethrown and aborts the whole call.
                    if( exception.Message.ToLower().IndexOf("constraint") == -1) {
                        throw;
                    }
                }
                if (intDetailResult != 0)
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
            TrlCore_SqlProc_SetAttributes osqlproc = new TrlCore_SqlProc_SetAttributes ();
            // The parameter order must match Call: the voter list is PM050067, and the attribute
            // list is PM050068.
            osqlproc.AddParm ("PM050067", "nvarchar(4000)");
            osqlproc.AddParm ("PM050068", "nvarchar(4000)");

            string strSql = osqlproc.GetRegistrationSql (
                        ClassName,
                        MethodName);

            sqldatabase.ExecuteNonQuery (
                            sqlconn: sqlconn,
                            strSQL: strSql);
        }
    }
}
