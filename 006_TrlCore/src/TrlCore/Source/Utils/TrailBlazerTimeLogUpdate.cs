using ExtCore;
using System;

namespace TrlCore.Source.Utils
{
   /// <summary>
   /// methods to support time logging batch
   /// </summary>
   public class TrailBlazerTimeLogUpdate
   {
      public TrailBlazerTimeLogUpdate()
      {
      }

      /// <summary>
      /// open the dates of the next 3 days so that entry is allowed for new dates, and close dates older than 14 days
      /// NOTE: this should be run once very early am since the entries in this table are limited to one-time initialization
      /// </summary>
      /// <param name="context"></param>
      public void OpenNewDatesForTimeLog(TrlCore_Context context)
      {
         // only do it in core
         if (context.global.DBName.ToLower() != "license") { return; }

         // Local server time drives both the hour check and the date windows.
         var now = DateTime.Now;

         // only run in the first two hours after midnight
         if (now.Hour > 1) { return; }

         // add the next 3 days
         DateTime daysFromNow = now.AddDays(3);

         TrlCore_SqlTable_Date sqldate;

         // do it always on final database only 
         ExtCore.ExtCore_SqlConn sqlconn = context.global.sqldatabasePrimary.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Interactive);
         // Does nothing if no read-write connection could be opened.
         if (sqlconn == null) { return; }

         try
         {

            // open new dates for time logging
            sqldate = new TrlCore_SqlTable_Date(context);
            sqldate.SelectColumn(sqldate.Date);
            sqldate.SelectColumn(sqldate.DateId);
            sqldate.SelectColumn(sqldate.OpenState_TimeLog);
            // Dates are compared as DateTime.ToString text, so the outcome depends on the current
            // culture's format.
            sqldate.Where(sqldate.Date, ">=", now.ToString(), true);
            sqldate.WhereAnd(sqldate.Date, "<=", daysFromNow.ToString(), true);
            sqldate.WhereAnd(sqldate.OpenState_TimeLog, "=", false);
            sqldate.WhereAnd(sqldate.OpenState_TimeLog, "=", false);
            sqldate.SqlLoad(sqlconn);

            // Each date gets its own audit transaction; a failure rolls back that one date and
            // stops everything after it, including the closing pass.
            for (int i = 0; i < sqldate.dtable.Rows.Count; i++)
            {
               sqldate.GetData(i);
               sqldate.OpenState_TimeLog.Data = true;

               sqldate.BeginAuditTran(sqlconn, 0, 0, "Open date for time logging");

               try
               {
                  sqldate.SqlUpdate(sqlconn, sqldate.DateId.Data);
                  sqldate.CommitAuditTran(sqlconn);
               }
               catch (Exception)
               {
                  sqlconn.RollbackTran();
                  return;
               }
            }

            // Reuses the variable as the cutoff for closing, fourteen days back.
            daysFromNow = now.AddDays(-14);

            // close any dates that are older than 14 days
            sqldate = new TrlCore_SqlTable_Date(context);
            sqldate.SelectColumn(sqldate.Date);
            sqldate.SelectColumn(sqldate.DateId);
            sqldate.SelectColumn(sqldate.OpenState_TimeLog);
            sqldate.Where(sqldate.Date, "<=", daysFromNow.ToString(), true);
            sqldate.WhereAnd(sqldate.OpenState_TimeLog, "=", true);
            sqldate.WhereAnd(sqldate.OpenState_TimeLog, "=", true);
            sqldate.SqlLoad(sqlconn);

            // Logs how many dates are about to be closed.
            ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "sqldate.dtable.Rows.Count  " + sqldate.dtable.Rows.Count.ToString(), ExtCore_Debug.GetSourceLoc());


            for (int i = 0; i < sqldate.dtable.Rows.Count; i++)
            {
               sqldate.GetData(i);
               sqldate.OpenState_TimeLog.Data = false;

               sqldate.BeginAuditTran(sqlconn, 0, 0, "Close date(s) for time logging");

               try
               {
                  sqldate.SqlUpdate(sqlconn, sqldate.DateId.Data);
                  sqldate.CommitAuditTran(sqlconn);
               }
               catch (Exception)
               {
                  sqlconn.RollbackTran();
                  return;
               }

            }
         }
         catch (Exception)
         {

            // not sure we really care if anything messes up in these events
            return;
         }
         finally
         {
            // Runs on every exit path, including the early returns in the loops.
            sqlconn.Close();
         }

      }
   }

}
