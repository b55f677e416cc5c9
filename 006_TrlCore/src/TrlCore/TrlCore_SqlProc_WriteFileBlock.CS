using System;
using System.Data;
using System.Data.SqlClient;
using ExtCore;
using TrlCore;

namespace TrlCore
{
  public class TrlCore_SqlProc_WriteFileBlock : TrlCore_SqlProc
  {
    static public string ClassName { get; } = "_TY054129";
    static public string MethodName { get; } = "_FU054130";
    static public int Call(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intImportJobId, int intStartLineNumber, int intNumberLines, string strLines)
    {
      SqlCommand sqlcmd = (SqlCommand)sqlconn.GetCommand("");
      string columnName;
      string parameterName;
      columnName = "PM054132";
      parameterName = "@" + columnName;
      System.Data.Common.DbParameter sqlparameterImportJobId = sqlcmd.Parameters.Add(new SqlParameter(parameterName, SqlDbType.Int));
      sqlparameterImportJobId.SourceColumn = columnName;
      sqlparameterImportJobId.Value = intImportJobId;
      columnName = "PM054133";
      parameterName = "@" + columnName;
      System.Data.Common.DbParameter sqlparameterStartLineNumber = sqlcmd.Parameters.Add(new SqlParameter(parameterName, SqlDbType.Int));
      sqlparameterStartLineNumber.SourceColumn = columnName;
      sqlparameterStartLineNumber.Value = intStartLineNumber;
      columnName = "PM054134";
      parameterName = "@" + columnName;
      System.Data.Common.DbParameter sqlparameterNumberLines = sqlcmd.Parameters.Add(new SqlParameter(parameterName, SqlDbType.Int));
      sqlparameterNumberLines.SourceColumn = columnName;
      sqlparameterNumberLines.Value = intNumberLines;
      columnName = "PM054131";
      parameterName = "@" + columnName;
      System.Data.Common.DbParameter sqlparameterLines = sqlcmd.Parameters.Add(new SqlParameter(parameterName, SqlDbType.NVarChar));
      sqlparameterLines.SourceColumn = columnName;
      sqlparameterLines.Value = strLines;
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
      return (int)(sqlparameterReturn.Value);
    }
    static public void Register(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, ExtCore_SqlConn sqlconn)
    {
      TrlCore_SqlProc_WriteFileBlock sqlproc = new TrlCore_SqlProc_WriteFileBlock();
      sqlproc.AddParm("PM054132", "int");
      sqlproc.AddParm("PM054133", "int");
      sqlproc.AddParm("PM054134", "int");
      sqlproc.AddParm("PM054131", "nvarchar(max)");
      string sql = sqlproc.GetRegistrationSql(ClassName, MethodName);
      sqldatabase.ExecuteNonQuery(sqlconn, sql);
    }
    public int Process(int intImportJobId, int intStartLineNumber, int intNumberLines, string strLines)
    {
      int linesReceived = 0;

      if (strLines == "")
      {
        throw new ExtCore_Exception("strLines==", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlProc\\TrlCore_SqlProc_WriteFileBlock.CS", "Process", 82);
      }
      Initialize(true);
      ExtCore_SqlConn sqlconn;
      TrlCore_SqlTable_ImportJob sqlimportjob = new TrlCore_SqlTable_ImportJob(context);
      sqlimportjob.SelectColumn(sqlimportjob.ImportJobId);
      sqlimportjob.SelectColumn(sqlimportjob.LinesInFile);
      sqlimportjob.SelectColumn(sqlimportjob.LinesUploaded);
      sqlimportjob.SelectColumn(sqlimportjob.FileName);
      sqlimportjob.SelectColumn(sqlimportjob.FileSize);
      sqlimportjob.SelectColumn(sqlimportjob.FileDate);
      sqlimportjob.SelectColumn(sqlimportjob.DateUploadStarted);
      sqlimportjob.SelectColumn(sqlimportjob.DateUploadCompleted);
      sqlimportjob.SelectColumn(sqlimportjob.ImportJobStatusId);
      sqlimportjob.SelectColumn(sqlimportjob.UploadContactId);
      TrlCore_SqlTable_ImportLine sqlimportline = new TrlCore_SqlTable_ImportLine(context, true);
      string[] arrayLines = strLines.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);

      if (arrayLines.Length != intNumberLines + 1)
      {
        throw new ExtCore_Exception(string.Format("arrayLines.Length = {0}, intNumberLines = {1}", arrayLines.Length, intNumberLines), "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlProc\\TrlCore_SqlProc_WriteFileBlock.CS", "Process", 104);
      }
      using (SqlConnection conn = new SqlConnection("context connection=true"))
      {
        sqlconn = new ExtCore_SqlConnection(context, conn);
        sqlconn.ConnectionType = SqlConnectionType.SqlProc;
        sqlconn.Open();
        this.GetEnvironment(sqlconn);
        sqlimportjob.SqlRead(sqlconn, intImportJobId);

        if (intStartLineNumber != sqlimportjob.LinesUploaded.Data + 1)
        {
          throw new ExtCore_Exception("Lines out of sequence", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlProc\\TrlCore_SqlProc_WriteFileBlock.CS", "Process", 115);
        }
        for (int i = 0; i < intNumberLines; i++)
        {
          string line = arrayLines[i];
          this.Process_Detail(sqlconn, sqlimportjob, line);
          linesReceived++;
        }

        if (linesReceived != intNumberLines)
        {
          throw new ExtCore_Exception(string.Format("Records created = {0}, number lines specified in request = {1}", linesReceived, intNumberLines), "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlProc\\TrlCore_SqlProc_WriteFileBlock.CS", "Process", 125);
        }
        sqlimportjob.SqlUpdate(sqlconn, intImportJobId);
      }
      return (linesReceived);
    }
    public void Process_Detail(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_ImportJob sqlimportjob, string strLine)
    {
      sqlimportjob.LinesUploaded.Data++;
      TrlCore_SqlTable_ImportLine sqlimportline = new TrlCore_SqlTable_ImportLine(context);
      sqlimportline.SelectColumn(sqlimportline.ImportLineId);
      sqlimportline.SelectColumn(sqlimportline.ImportJobId);
      sqlimportline.SelectColumn(sqlimportline.LineNumber);
      sqlimportline.SelectColumn(sqlimportline.LineText);
      sqlimportline.SelectColumn(sqlimportline.ImportLineStatusId);
      sqlimportline.ImportJobId.Data = sqlimportjob.ImportJobId.Data;
      sqlimportline.ImportLineStatusId.Data = 51317;
      sqlimportline.LineNumber.Data = sqlimportjob.LinesUploaded.Data;
      sqlimportline.LineText.Text = strLine;
      sqlimportline.SqlInsert(sqlconn);
    }


  }
}
