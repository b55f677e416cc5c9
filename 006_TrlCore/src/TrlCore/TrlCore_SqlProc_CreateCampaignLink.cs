/*
 * Replaces the tracked-link rows of one email campaign. Register creates the database procedure
 * with an int campaign id and an nvarchar(max) list. Call invokes it and returns its return value.
 * Inside SQL Server, Process deletes every existing link row for the campaign. It then parses the
 * list as comma-separated "linkId-text" pairs and inserts one row per pair through Process_Detail,
 * numbering the rows 1, 2, 3 in list order. Running it again with the same list therefore rebuilds
 * the links rather than adding duplicates.
 */
using ExtCore;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace TrlCore
{
public class TrlCore_SqlProc_CreateCampaignLink : TrlCore_SqlProc
{

public static string   ClassName      { get; } = "_TY015284";
public static string   MethodName     { get; } = "_FU123050";



/// <summary>
/// Binds the campaign id as Int and the list as NVarChar, both by the names used in Register, and
/// returns the procedure's integer return value.
/// </summary>
public static int Call (TrlCore_Context context, ExtCore_SqlConn sqlconn, int intCampaignId, string strList)
{
    SqlCommand
    sqlcommand = (SqlCommand)sqlconn.GetCommand("");

    string
    strName = "PM051086";

    string
    strSqlName = "@" + strName;
    DbParameter
    pm1        = sqlcommand.Parameters.Add(new SqlParameter(strSqlName, SqlDbType.Int));
    pm1.SourceColumn = strName;
    pm1.Value = intCampaignId;

    strName = "PM051085";

    strSqlName = "@" + strName;
    DbParameter
    pm2        = sqlcommand.Parameters.Add(new SqlParameter(strSqlName, SqlDbType.NVarChar));
    pm2.SourceColumn = strName;
    pm2.Value = strList;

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
        // Other exceptions propagate unchanged.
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
/// Returns the number of rows inserted. An empty list only clears the campaign's links and returns
/// 0.
/// </summary>
public int Process (int intCampaignId, string strList)
{
    int
    intCount       = 0;
    int
    intLinkId, intLinkNumber = 0;
    string
    strLinkId;
    string
    strText;

    this.Initialize(true);

    using (SqlConnection conn = new SqlConnection("context connection=true"))
    {
        ExtCore_SqlConn
        sqlconn               = new ExtCore_SqlConnection(context, conn);
            sqlconn.ConnectionType   = SqlConnectionType.SqlProc;
        sqlconn.Open();

        TrlCore_SqlTable_EmailCampaignLink
        sql = new TrlCore_SqlTable_EmailCampaignLink(context);
        // The delete runs before any parsing. A malformed pair found later throws only after the
        // old links have already been deleted on this connection.
        sql.AltWhere(sql.CampaignId, "=", intCampaignId);
        sql.SqlDelete(sqlconn);


        if (strList != "")
        {
            string[]
            arrayPairs = ExtCore_String.SplitByCommas(context, strList);
            foreach (string strPair in arrayPairs)
            {
                string[]
                arrayPair = ExtCore_String.SplitByDashes(context, strPair);
                // Each pair needs exactly two parts. Text that itself contains a comma or dash
                // must therefore arrive escaped, or the split yields the wrong number of parts.
                if (arrayPair.Length != 2)
                {
                    throw new ExtCore_Exception("invalid specification \"" + strPair + "\", should be 2 parts", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlProc\\TrlCore_SqlProc_CreateCampaignLink.CS", "Process", 101);
                }
                strLinkId       = arrayPair[0];
                strText         = arrayPair[1];
                // Escapes are undone after splitting, so separators inside the text survive. For
                // example, "9-Sign up[$dash$]now" gives link id 9 with the text "Sign up-now".
                strText         = strText.Replace("[$comma$]", ",");
                strText         = strText.Replace("[$dash$]", "-");
                intLinkId       = int.Parse(strLinkId);
                // Link numbers follow list position, not the link id. For example, "7-Home,3-Join"
                // gives number 1 for link 7 and number 2 for link 3.
                intLinkNumber   ++;

                intCount += Process_Detail(sqlconn, intCampaignId, intLinkNumber, intLinkId, strText);
            }
        }
    }

    return intCount;
}



/// <summary>
/// Inserts one row holding the campaign id, position, tracked link id and display text.
/// CampaignLinkId is selected but never assigned here. The method returns 1 for each insert that
/// completes.
/// </summary>
public int Process_Detail (ExtCore_SqlConn sqlconn, int intCampaignId, int intLinkNumber, int intLinkId, string strText)
{
    int
    intCount = 0;

    TrlCore_SqlTable_EmailCampaignLink
    sql = new TrlCore_SqlTable_EmailCampaignLink(context);
        sql.SelectColumn(sql.CampaignLinkId);
        sql.SelectColumn(sql.CampaignId);
        sql.SelectColumn(sql.CampaignLinkNumber);
        sql.SelectColumn(sql.TrackedLinkId);
        sql.SelectColumn(sql.DisplayText);
        sql.CampaignId.Data             = intCampaignId;
        sql.CampaignLinkNumber.Data     = intLinkNumber;
        sql.TrackedLinkId.Data          = intLinkId;
        sql.DisplayText.Text            = strText;

        sql.SqlInsert(sqlconn);

    return intCount + 1;
}



/// <summary>
/// Uses nvarchar(max) for the list so that long link lists are not limited to 4000 characters.
/// </summary>
public static void Register (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, ExtCore_SqlConn sqlconn)
{
    TrlCore_SqlProc_CreateCampaignLink
    proc   = new TrlCore_SqlProc_CreateCampaignLink();

    proc.AddParm("PM051086", "int");
    proc.AddParm("PM051085", "nvarchar(max)");

    string
    sql  = proc.GetRegistrationSql(ClassName, MethodName);

    sqldatabase.ExecuteNonQuery(sqlconn, sql);
}


}
}
