/*
 * Removes attributes from every member of the given households. Register creates the database
 * procedure with two nvarchar(4000) list parameters. Call binds the household list and the
 * attribute list by name and returns the procedure's return value. Inside SQL Server, Process
 * validates and splits both lists, opens the context connection and builds one voter query object.
 * For each attribute, Process_Detail loads the members of each household and deletes that
 * attribute from each member. The count returned covers every member delete that removed rows.
 */
using ExtCore;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace TrlCore
{
public class TrlCore_SqlProc_ClearHouseholdMemberAttributes : TrlCore_SqlProc
{

public static string   ClassName      { get; } = "_TY015068";
public static string   MethodName     { get; } = "_FU120222";



/// <summary>
/// The argument order (attributes, then households) differs from the order in which parameters are
/// added. Binding goes by parameter name, so each list still reaches the procedure parameter with
/// the same name in Register.
/// </summary>
public static int Call (TrlCore_Context context, ExtCore_SqlConn sqlconn, string strAttributeList, string strHouseholdList)
{
    SqlCommand
    sqlcommand = (SqlCommand)sqlconn.GetCommand("");

    string
    strName = "PM050254";

    string
    strSqlName = "@" + strName;
    DbParameter
    pm1        = sqlcommand.Parameters.Add(new SqlParameter(strSqlName, SqlDbType.NVarChar));
    pm1.SourceColumn = strName;
    pm1.Value = strHouseholdList;

    strName = "PM050253";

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

    // Timeout in seconds (180 s).
    sqlcommand.CommandTimeout = 180;

    try
    {
        sqlcommand.ExecuteNonQuery();
    }
    catch (SqlException ex)
    {
        // A SqlException is wrapped in ExtCore_OurSqlException with the command text appended.
        // Other exceptions are rethrown as they are.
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
/// The empty-string checks run before Initialize and before any connection is opened. Ids must
/// parse as int. An empty token, such as one from ",," or a trailing comma, throws FormatException
/// partway through, after earlier deletes have already run.
/// </summary>
public int Process (string strHouseholdIds, string strAttributeIds)
{
    char[]
    charArray = {','};
    int
    i, intAttributeID;
    int
    intCount  = 0;

    if (strAttributeIds == "")
    {
        throw new ExtCore_Exception("strAttributeIds is empty", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlProc\\TrlCore_SqlProc_ClearHouseholdMemberAttributes.CS", "Process", 81);
    }

    if (strHouseholdIds == "")
    {
        throw new ExtCore_Exception("strHouseholdIds is empty", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlProc\\TrlCore_SqlProc_ClearHouseholdMemberAttributes.CS", "Process", 83);
    }

    this.Initialize(true);

    // This voter query object is shared by every call to Process_Detail. Only ContactId and
    // HouseholdId are selected, because those are the only columns used.
    TrlCore_SqlTable_Voter
    sqlvoter = new TrlCore_SqlTable_Voter(context);
    sqlvoter.SelectColumn(sqlvoter.ContactId);
    sqlvoter.SelectColumn(sqlvoter.HouseholdId);

    string[]
    arrayAttributeIds = strAttributeIds.Split(charArray);
    string[]
    arrayHouseholdIds = strHouseholdIds.Split(charArray);

    using (SqlConnection conn = new SqlConnection("context connection=true"))
    {
        ExtCore_SqlConn
        sqlconn               = new ExtCore_SqlConnection(context, conn);
            sqlconn.ConnectionType   = SqlConnectionType.SqlProc;
        sqlconn.Open();

        // Households are reloaded once per attribute. For example, 2 attributes and 3 households
        // give 6 voter loads.
        for (i = 0; i < arrayAttributeIds.Length; i ++)
        {
            intAttributeID = int.Parse(arrayAttributeIds[i]);
            intCount      += Process_Detail(sqlconn, sqlvoter, arrayHouseholdIds, intAttributeID);
        }
    }

    return intCount;
}



/// <summary>
/// Counts members, not rows. In a household of 3 where 2 members carry the attribute, the count
/// rises by 2 if each delete reports rows.
/// </summary>
public int Process_Detail (ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Voter sqlvoter,
string[] arrayHouseholdIds, int intAttributeID)
{
    int
    i, j, intHouseholdId;
    int
    intCount = 0;

    TrlCore_SqlTable_VoterAttributeAssignment voterattributeassignmentsql = new TrlCore_SqlTable_VoterAttributeAssignment(context);

    for (i = 0; i < arrayHouseholdIds.Length; i ++)
    {
        intHouseholdId = int.Parse(arrayHouseholdIds[i]);

        // The filter is set to the current household before each load, so the rows read come from
        // that household.
        sqlvoter.AltWhere(sqlvoter.HouseholdId, "=", intHouseholdId);
        sqlvoter.SqlLoad(sqlconn, true);
        for (j = 0; j < sqlvoter.dtable.Rows.Count; j ++)
        {
            // Copies row j into the column objects, so ContactId.Data holds that member's id for
            // the delete below.
            sqlvoter.GetData(j);

            int rowsAffected = voterattributeassignmentsql.Delete(sqlconn, sqlvoter.ContactId.Data, intAttributeID);
            if (rowsAffected != 0)
            {
                intCount ++;
            }
        }
    }

    return intCount;
}



/// <summary>
/// Registers the household parameter first and the attribute parameter second. Process receives
/// them in that same order.
/// </summary>
public static void Register (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, ExtCore_SqlConn sqlconn)
{
    TrlCore_SqlProc_ClearHouseholdMemberAttributes
    proc   = new TrlCore_SqlProc_ClearHouseholdMemberAttributes();

    proc.AddParm("PM050254", "nvarchar(4000)");
    proc.AddParm("PM050253", "nvarchar(4000)");

    string
    sql  = proc.GetRegistrationSql(ClassName, MethodName);

    sqldatabase.ExecuteNonQuery(sqlconn, sql);
}


}
}
