/*
 * Removes attribute assignments from voters. Register creates the database procedure with two
 * nvarchar(4000) list parameters. Call invokes that procedure from a client connection by name and
 * returns its return value. Inside SQL Server, Process splits both comma-separated id lists and
 * deletes each attribute/voter assignment through Process_Detail, then returns how many deletes
 * removed rows. The parameter names in Call must match the ones added in Register, because the
 * command binds parameters by name.
 */
using ExtCore;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace TrlCore
{
public class TrlCore_SqlProc_ClearAttributes : TrlCore_SqlProc
{

/// <summary>
/// Call and Register both use these names, so changing one changes both the registered procedure
/// and the procedure that Call invokes.
/// </summary>
public static string   ClassName      { get; } = "_TY015073";
public static string   MethodName     { get; } = "_FU120258";



/// <summary>
/// Builds a stored-procedure command on the caller's connection, binds both lists to their named
/// parameters and runs the command. Returns the procedure's integer return value.
/// </summary>
public static int Call (TrlCore_Context context, ExtCore_SqlConn sqlconn, string strVoterList, string strAttributeList)
{
    SqlCommand
    sqlcommand = (SqlCommand)sqlconn.GetCommand("");

    string
    strName = "PM050071";

    string
    strSqlName = "@" + strName;
    DbParameter
    pm1        = sqlcommand.Parameters.Add(new SqlParameter(strSqlName, SqlDbType.NVarChar));
    pm1.SourceColumn = strName;
    pm1.Value = strVoterList;

    strName = "PM050072";

    strSqlName = "@" + strName;
    DbParameter
    pm2        = sqlcommand.Parameters.Add(new SqlParameter(strSqlName, SqlDbType.NVarChar));
    pm2.SourceColumn = strName;
    pm2.Value = strAttributeList;

    SqlParameter            // return value
    rv = sqlcommand.Parameters.Add(new SqlParameter());
    rv.Direction = System.Data.ParameterDirection.ReturnValue;

    sqlcommand.CommandType = CommandType.StoredProcedure;

    sqlcommand.CommandText = MethodName;

    // Timeout in seconds (180 s, three minutes), because large lists can produce many deletes.
    sqlcommand.CommandTimeout = 180;

    try
    {
        sqlcommand.ExecuteNonQuery();
    }
    catch (SqlException ex)
    {
        // A SqlException is rethrown as ExtCore_OurSqlException, with the command text appended to
        // its message. Any other exception propagates unchanged.
        string
        strErrorMsg = ex.GetMessage();

        strErrorMsg += "\n\nSQL=\n" + sqlcommand.CommandText;

        throw new ExtCore_OurSqlException(context, strErrorMsg, ex);
    }
    catch(Exception)
    {
        throw;
    }

    return (int)rv.Value;
}



/// <summary>
/// Runs inside SQL Server. An empty string in either list throws before any database work. Example:
/// attributes "5,6" and voters "10,11,12" lead to six delete attempts, and the result can be
/// anywhere from 0 to 6.
/// </summary>
public int Process (string strVoterIds, string strAttributeIds)
{
    char[] charArray   = {','};
    int    i;
    int    intCount = 0;
    int    intAttributeId;

    if (strAttributeIds == "")
    {
        throw new ExtCore_Exception("strAttributeIds is empty", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlProc\\TrlCore_SqlProc_ClearAttributes.CS", "Process", 81);
    }

    if (strVoterIds == "")
    {
        throw new ExtCore_Exception("strVoterIds is empty", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlProc\\TrlCore_SqlProc_ClearAttributes.CS", "Process", 83);
    }

    // Passing true turns on TransactionAudit for the primary database.
    this.Initialize(true);

    // The lists are split on commas only. int.Parse later accepts surrounding spaces, but an empty
    // token, such as the one produced by a trailing comma, throws FormatException.
    string[]
    arrayAttributeIds = strAttributeIds.Split(charArray);
    string[]
    arrayVoterIds     = strVoterIds.Split(charArray);

    // The context connection is the caller's own session, so the deletes run on that connection.
    using (SqlConnection conn = new SqlConnection("context connection=true"))
    {
        ExtCore_SqlConn
        sqlconn               = new ExtCore_SqlConnection(context, conn);
            sqlconn.ConnectionType   = SqlConnectionType.SqlProc;
        sqlconn.Open();
        
        base.GetEnvironment(sqlconn);

        for (i = 0; i < arrayAttributeIds.Length; i ++)
        {
            intAttributeId = int.Parse(arrayAttributeIds[i]);
            intCount      += Process_Detail(sqlconn, intAttributeId, arrayVoterIds);
        }
    }

    return intCount;
}



/// <summary>
/// Reuses one table object for every voter. A voter adds 1 to the count when Delete reports any
/// rows, however many rows that is.
/// </summary>
public int Process_Detail (ExtCore_SqlConn sqlconn, int intAttributeID, string[] arrayVoterIds)
{
    int
    i;
    int
    intCount = 0;
    int
    intVoterId;

    TrlCore_SqlTable_VoterAttributeAssignment sql = new TrlCore_SqlTable_VoterAttributeAssignment (context);


    for (i = 0; i < arrayVoterIds.Length; i ++)
    {
        intVoterId = int.Parse(arrayVoterIds[i]);

        int rowsAffected = sql.Delete(sqlconn, intVoterId, intAttributeID);
        if (rowsAffected != 0)
        {
            intCount ++;
        }
    }

    return intCount;
}



/// <summary>
/// Parameter order and names here define the procedure's signature, and the names must match the
/// SqlParameters built in Call.
/// </summary>
public static void Register (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, ExtCore_SqlConn sqlconn)
{
    TrlCore_SqlProc_ClearAttributes
    proc   = new TrlCore_SqlProc_ClearAttributes();

    proc.AddParm("PM050071", "nvarchar(4000)");
    proc.AddParm("PM050072", "nvarchar(4000)");

    string
    sql  = proc.GetRegistrationSql(ClassName, MethodName);

    sqldatabase.ExecuteNonQuery(sqlconn, sql);
}


}
}
