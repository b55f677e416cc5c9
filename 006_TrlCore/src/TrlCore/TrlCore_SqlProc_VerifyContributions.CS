using System;
using System.Data;
using System.Data.SqlClient;
using ExtCore;
using TrlCore;

namespace TrlCore
{
  public class TrlCore_SqlProc_VerifyContributions : TrlCore_SqlProc
  {
    static public string ClassName { get; } = "_TY015106";
    static public string MethodName { get; } = "_FU120663";
    static public int Call(TrlCore_Context context, ExtCore_SqlConn sqlconn, string strContributionList)
    {
      SqlCommand sqlcmd = (SqlCommand)sqlconn.GetCommand("");
      string columnName;
      string parameterName;
      columnName = "PM050446";
      parameterName = "@" + columnName;
      System.Data.Common.DbParameter sqlparameterContributionList = sqlcmd.Parameters.Add(new SqlParameter(parameterName, SqlDbType.NVarChar));
      sqlparameterContributionList.SourceColumn = columnName;
      sqlparameterContributionList.Value = strContributionList;
      SqlParameter sqlparameterReturn = sqlcmd.Parameters.Add(new SqlParameter());
      sqlparameterReturn.Direction = ParameterDirection.ReturnValue;

      sqlcmd.CommandType = CommandType.StoredProcedure;
      sqlcmd.CommandText = MethodName;
      sqlcmd.CommandTimeout = 180;
      try
      {
        sqlcmd.ExecuteNonQuery();
      }
      catch (SqlException e)
      {
        string message = e.GetMessage();
        message = message + "\n\nSQL=\n" + sqlcmd.CommandText;/* Only guaranteed to be what is executed if no exception is thrown */
        throw new ExtCore_OurSqlException(context, message, e);
      }
      catch(Exception)
      {
        throw;
      }
      return (int)(sqlparameterReturn.Value);
    }
    static public void Register(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, ExtCore_SqlConn sqlconn)
    {
      TrlCore_SqlProc_VerifyContributions sqlproc = new TrlCore_SqlProc_VerifyContributions();
      sqlproc.AddParm("PM050446", "nvarchar(4000)");
      string sql = sqlproc.GetRegistrationSql(ClassName, MethodName);
      sqldatabase.ExecuteNonQuery(sqlconn, sql);
    }
    public int Process(string strContributionIds)
    {
      char[] delimeter = new char[] { ','};
      if (strContributionIds == "")
      {
        throw new ExtCore_Exception("strContributionIds==", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlProc\\TrlCore_SqlProc_VerifyContributions.CS", "Process", 70);
      }
      Initialize(false);
      int returnValue;
      string[] arrayContributionIds = strContributionIds.Split(delimeter);
      using (SqlConnection conn = new SqlConnection("context connection=true"))
      {
        ExtCore_SqlConn sqlconn;
        sqlconn = new ExtCore_SqlConnection(context, conn);
        sqlconn.ConnectionType = SqlConnectionType.SqlProc;
        sqlconn.Open();
        returnValue = Process_Detail(sqlconn, arrayContributionIds);
      }
      return (returnValue);
    }
    public int Process_Detail(ExtCore_SqlConn sqlconn, string[] arrayContributionIds)
    {
      int i;
      int counter = 0;
      int contributionId;
      TrlCore_SqlTable_Contribution sqlcontribution = new TrlCore_SqlTable_Contribution(context);
      sqlcontribution.SelectColumn(sqlcontribution.ContributionId);

      for (i = 0; i < arrayContributionIds.Length; i++)
      {
        contributionId = int.Parse(arrayContributionIds[i]);
        if (sqlcontribution.SqlReadConditional(sqlconn, contributionId) == 0)
        {
          counter++;
        }
      }
      return (counter);
    }


  }
}
