/*
 * Moves one voter attribute under a new parent folder, as a SQL CLR stored procedure plus a
 * client-side wrapper for calling it. Call runs on the client: it passes the new parent ID and the
 * attribute ID to the registered procedure and returns the procedure's return value. Process is
 * the server-side entry: it opens the in-process context connection inside a transaction and hands
 * it to Process_Detail. Process_Detail checks that the move is valid, rejects any move that would
 * create a cycle, and then rewrites the attribute's parent ID. Register installs the procedure
 * with the same two int parameters, in the same order that Call binds them.
 */
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using ExtCore;

namespace TrlCore
{
    public class TrlCore_SqlProc_MoveAttribute : TrlCore_SqlProc
    {
        /// <summary>
        /// The registration SQL uses both names, and Call uses MethodName as the stored procedure
        /// name in CommandText, so changing either one also changes which database object is
        /// created and called.
        /// </summary>
        public static string ClassName { get; } = "_TY015082";
        public static string MethodName { get; } = "_FU120324";

        // +------------------------------------------------+
        // | Call_MoveAttribute - Execute MoveAttribute     |
        // | with supplied parameters.                     |
        // +------------------------------------------------+
        public static int Call (
            ExtCore_Context context,
            ExtCore_SqlConn sqlconn,
            int intNewParentAttributeID,
            int intAttributeID)
        {
            SqlCommand ocmd;
            string strParameterName;
            string strParameterValue;
            string strError;

            ocmd = (SqlCommand)sqlconn.GetCommand("");

            strParameterName = "PM050305";
            strParameterValue = "@" + strParameterName;
            DbParameter oparam_Arg1 = ocmd.Parameters.Add (new SqlParameter (strParameterValue, SqlDbType.Int));
            oparam_Arg1.SourceColumn = strParameterName;
            oparam_Arg1.Value = intNewParentAttributeID;
            strParameterName = "PM050306";
            strParameterValue = "@" + strParameterName;
            DbParameter oparam_Arg2 = ocmd.Parameters.Add (new SqlParameter (strParameterValue, SqlDbType.Int));
            oparam_Arg2.SourceColumn = strParameterName;
            oparam_Arg2.Value = intAttributeID;
            // An unnamed parameter with the ReturnValue direction receives the procedure's integer
            // return code, which is read back after execution.
            SqlParameter oparam_intAttributeID = ocmd.Parameters.Add (new SqlParameter ());
            oparam_intAttributeID.Direction = ParameterDirection.ReturnValue;
            ocmd.CommandType = CommandType.StoredProcedure;
            ocmd.CommandText = TrlCore_SqlProc_MoveAttribute.MethodName;
            // The timeout is in seconds, so the call may run for up to three minutes before the
            // client gives up.
            ocmd.CommandTimeout = 180;

            try
            {
                ocmd.ExecuteNonQuery ();
            }
            catch (SqlException osqlexception_1)
            {
                // The SqlException is wrapped with the procedure name appended after a "SQL="
                // marker, so the error shows which procedure failed; any other exception is
                // rethrown unchanged.
                strError = osqlexception_1.GetMessage ();
                strError = strError + "\n\nSQL=\n" + ocmd.CommandText;
                throw new ExtCore_OurSqlException (context, strError, osqlexception_1);
            }
            catch
            {
                throw;
            }
            return (int)oparam_intAttributeID.Value;
        }

        // +------------------+
        // |      Process     |
        // +------------------+
        // Internal entry point for use by calling programs.
        // Processes specified parameters.
        public int Process (int intNewParentAttributeID, int intAttributeID)
        {
            ExtCore_SqlConn sqlconn;
            int intResult;

            // The work runs inside a transaction, so the UPDLOCK reads in Process_Detail keep
            // their locks until the update is committed.
            Initialize (flgWithinTransaction: true);

            // "context connection=true" reuses the caller's SQL Server session, so this only works
            // when the code runs inside the server as a CLR procedure.
            using (SqlConnection connection = new SqlConnection (
                                                    "context connection=true"))
            {
                sqlconn = new ExtCore_SqlConnection (context, connection);
                sqlconn.ConnectionType = SqlConnectionType.SqlProc;
                sqlconn.Open ();
                intResult = Process_Detail (sqlconn, intNewParentAttributeID, intAttributeID);
            }
            return intResult;
        }

        // +------------------+
        // |Process_Detail    |
        // +------------------+
        // Performs the actual process work.
        public int Process_Detail (ExtCore_SqlConn sqlconn, int intNewParentAttributeID, int intAttributeID)
        {
            // Moving an attribute into itself is rejected up front. This also means the ancestor
            // walk below never needs to check the destination node itself against the moved ID.
            if (intNewParentAttributeID == intAttributeID)
            {
                throw new ExtCore_Exception (null);
            }
            TrlCore_SqlTable_VoterAttribute ovoterattribute_tobemoved; // this record to be moved
            TrlCore_SqlTable_VoterAttribute ovoterattribute_candestination; // can-destination-be-target-of-move test
            TrlCore_SqlTable_VoterAttribute ovoterattribute_searchparent; // search up parent list


            ovoterattribute_tobemoved = new TrlCore_SqlTable_VoterAttribute (context);
            ovoterattribute_tobemoved.SelectColumn (ovoterattribute_tobemoved.AttributeId);
            ovoterattribute_tobemoved.SelectColumn (ovoterattribute_tobemoved.AttributeName);
            ovoterattribute_tobemoved.SelectColumn (ovoterattribute_tobemoved.AttributeParentId);
            ovoterattribute_tobemoved.SelectColumn (ovoterattribute_tobemoved.IsFolder);
            // All three readers use the UPDLOCK hint, so rows read during validation stay
            // update-locked against other writers until the transaction ends.
            ovoterattribute_tobemoved.strWith = "UPDLOCK";

            ovoterattribute_candestination = new TrlCore_SqlTable_VoterAttribute (context);
            ovoterattribute_candestination.SelectColumn (ovoterattribute_candestination.AttributeId);
            ovoterattribute_candestination.SelectColumn (ovoterattribute_candestination.AttributeName);
            ovoterattribute_candestination.SelectColumn (ovoterattribute_candestination.AttributeParentId);
            ovoterattribute_candestination.SelectColumn (ovoterattribute_candestination.IsFolder);
            ovoterattribute_candestination.strWith = "UPDLOCK";

            ovoterattribute_searchparent = new TrlCore_SqlTable_VoterAttribute (context);
            ovoterattribute_searchparent.SelectColumn (ovoterattribute_searchparent.AttributeId);
            ovoterattribute_searchparent.SelectColumn (ovoterattribute_searchparent.AttributeName);
            ovoterattribute_searchparent.SelectColumn (ovoterattribute_searchparent.AttributeParentId);
            ovoterattribute_searchparent.SelectColumn (ovoterattribute_searchparent.IsFolder);
            ovoterattribute_searchparent.strWith = "UPDLOCK";

            // Step 1 - Get record to be moved
            ovoterattribute_tobemoved.SqlRead (sqlconn, intAttributeID);
            // Attribute ID 1 is treated as the root folder: it can never be moved, and the
            // ancestor walk below stops when it reaches it.
            if (ovoterattribute_tobemoved.AttributeId.Data == 1)
            {
                throw new ExtCore_Exception ("the root attribute cannot be moved.  The root attribute folder must remain" +
                                            " the final parent of all other attributes.");
            }

            // Step 2 - Get record for specified new parent
            ovoterattribute_candestination.SqlRead (sqlconn, intNewParentAttributeID);
            // The new parent must be a folder. Any other attribute type cannot hold children.
            if (!ovoterattribute_candestination.IsFolder.Data)
            {
                throw new ExtCore_Exception ("attribute \"" + ovoterattribute_candestination.GetDescription () +
                                                "\" is not a folder.");
            }

            // Step 3 - Ensure no existing attribute with the same name.
            if (ovoterattribute_searchparent.ReadConditional (sqlconn,
                                                                intNewParentAttributeID,
                                                                ovoterattribute_tobemoved.AttributeName.Text) == 0)
            {
                // This is reached when ReadConditional, given the destination folder and the moved
                // attribute's name, returns 0. That result is reported as a sibling with the same
                // name already being in that folder.
                throw new ExtCore_Exception ("there is already an attribute of name \"" + ovoterattribute_tobemoved.AttributeName.Text +
                                            "\" in folder \"" + ovoterattribute_candestination.AttributeName.Text + "\"");
            }

            // Step 4 - cannot be one of this folder's descendents
            if (ovoterattribute_tobemoved.IsFolder.Data)
            {
                // Only folders are checked for cycles. The search cursor starts as a copy of the
                // destination row and then climbs one parent per iteration.
                ovoterattribute_searchparent.CopySelected (ovoterattribute_candestination);

                int i;
                // The walk is capped at 100 levels. Example: to move folder 5 into folder 9, where
                // 9's parent is 7 and 7's parent is 5, the walk reads 7 (not 5) and then 5 (equal
                // to the moved ID), so it throws a circular-reference error.
                for (i = 0; i < 100; i++)
                {
                    if (ovoterattribute_searchparent.AttributeId.Data == 1) // stop when reach root folder.
                    {
                        break;
                    }
                    // read node for current parentID
                    ovoterattribute_searchparent.SqlRead (sqlconn, ovoterattribute_searchparent.AttributeParentId.Data);
                    // Every ancestor found on the walk must be a folder. A non-folder parent means
                    // the hierarchy data is inconsistent, and the move is aborted.
                    if (!ovoterattribute_searchparent.IsFolder.Data)
                    {
                        throw new ExtCore_Exception (null);
                    }
                    if (ovoterattribute_searchparent.AttributeId.Data == intAttributeID)
                    {
                        throw new ExtCore_Exception ("attribute \"" + ovoterattribute_candestination.GetDescription () +
                                                        "\" is a descendent of \"" + ovoterattribute_tobemoved.GetDescription () +
                                                        "\", so move operation cannot be performed as it would " +
                                                        "create a circular reference.");
                    }
                }
                // The loop breaks early only when it reaches the root. A count of 100 means no
                // root was found within 100 levels, so the move is refused.
                if (i == 100)
                {
                    throw new ExtCore_Exception (null);
                }
            }
            // Only the parent ID is changed. The name and folder flag read earlier stay as they
            // are in the update.
            ovoterattribute_tobemoved.AttributeParentId.Data = intNewParentAttributeID;
            ovoterattribute_tobemoved.SqlUpdate (sqlconn, intAttributeID);
            // Process_Detail returns 0 on success. Every failure is reported by throwing an
            // exception, never by the return value.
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
            // The parameters are registered in the same order that Call binds them: new parent ID
            // first, then the attribute ID.
            TrlCore_SqlProc_MoveAttribute osqlproc = new TrlCore_SqlProc_MoveAttribute ();
            osqlproc.AddParm ("PM050305", "int");
            osqlproc.AddParm ("PM050306", "int");

            string strSql = osqlproc.GetRegistrationSql (
                        ClassName,
                        MethodName);

            sqldatabase.ExecuteNonQuery (
                            sqlconn: sqlconn,
                            strSQL: strSql);
        }
    }
}
