using System;
using System.Data;
using System.Data.SqlClient;
using ExtCore;
using TrlCore;

namespace TrlCore
{
  public class TrlCore_SqlProc_Skel : TrlCore_SqlProc
  {
    static public string ClassName { get; } = "_TY015071";
    static public string MethodName { get; } = "_FU120244";
    static public int Call(TrlCore_Context context, ExtCore_SqlConn sqlconn, string strAttributeList, string strHouseholdList)
    {
      SqlCommand sqlcmd = (SqlCommand)sqlconn.GetCommand("");
      string columnName;
      string parameterName;
      columnName = "PM050252";
      parameterName = "@" + columnName;
      System.Data.Common.DbParameter sqlparameterHouseholdList = sqlcmd.Parameters.Add(new SqlParameter(parameterName, SqlDbType.NVarChar));
      sqlparameterHouseholdList.SourceColumn = columnName;
      sqlparameterHouseholdList.Value = strHouseholdList;
      columnName = "PM050249";
      parameterName = "@" + columnName;
      System.Data.Common.DbParameter sqlparameterAttributeList = sqlcmd.Parameters.Add(new SqlParameter(parameterName, SqlDbType.NVarChar));
      sqlparameterAttributeList.SourceColumn = columnName;
      sqlparameterAttributeList.Value = strAttributeList;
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
      TrlCore_SqlProc_Skel sqlproc = new TrlCore_SqlProc_Skel();
      sqlproc.AddParm("PM050252", "nvarchar(4000)");
      sqlproc.AddParm("PM050249", "nvarchar(4000)");
      string sql = sqlproc.GetRegistrationSql(ClassName, MethodName);
      sqldatabase.ExecuteNonQuery(sqlconn, sql);
    }
    public int Process(string strHouseholdIds, string strAttributeIds)
    {
      char[] delimeter = new char[] { ','};
      string[] arrayAttributeIds;
      string[] arrayHouseholdIds;
      TrlCore_SqlTable_Voter sqlvoter;
      int attributeId;
      int counter = 0;
      int i;
  
      if (strAttributeIds == "")
      {
        throw new ExtCore_Exception("strAttributeIds==", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlProc\\TrlCore_SqlProc_Skel.CS", "Process", 81);
      }
      if (strHouseholdIds == "")
      {
        throw new ExtCore_Exception("strHouseholdIds==", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlProc\\TrlCore_SqlProc_Skel.CS", "Process", 83);
      }
      Initialize(true);
      sqlvoter = new TrlCore_SqlTable_Voter(context);
      sqlvoter.SelectColumn(sqlvoter.ContactId);
      sqlvoter.SelectColumn(sqlvoter.HouseholdId);
      arrayAttributeIds = strAttributeIds.Split(delimeter);
      arrayHouseholdIds = strHouseholdIds.Split(delimeter);
      using (SqlConnection conn = new SqlConnection("context connection=true"))
      {
        ExtCore_SqlConn sqlconn;
        sqlconn = new ExtCore_SqlConnection(context, conn);
        sqlconn.ConnectionType = SqlConnectionType.SqlProc;
        sqlconn.Open();
        for (i = 0;  i < arrayAttributeIds.Length; i++)
        {
          attributeId = int.Parse(arrayAttributeIds[i]);
          counter = counter + Process_Detail(sqlconn, sqlvoter, arrayHouseholdIds, attributeId);
        }
      }
      return (counter);
    }
    public int Process_Detail(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Voter sqlvoter, string[] arrayHouseholdIds, int intAttributeID)
    {
      int j;
      int k;
      int householdId;
      int counter = 0;

      for (j = 0; j < arrayHouseholdIds.Length; j++)
      {
        householdId = int.Parse(arrayHouseholdIds[j]);
        sqlvoter.AltWhere(sqlvoter.HouseholdId, "=", householdId);
        sqlvoter.SqlLoad(sqlconn, true);
        for (k = 0; k < sqlvoter.dtable.Rows.Count; k++)
        {
          sqlvoter.GetData(k);
          counter = counter + TrlCore_SqlTable_VoterAttributeAssignment.Set_Static(context, sqlconn, sqlvoter.ContactId.Data, intAttributeID);
        }
      }
      return (counter);
    }


  }
}
