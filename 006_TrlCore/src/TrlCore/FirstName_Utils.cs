/*
 * Rebuilds a first-name table in a given database from the license database. CreateFirstNames runs
 * four steps in order. Step one opens both table wrappers and loads the source rows that have a
 * nonzero male or female census frequency. Step two begins an audit transaction and deletes every
 * destination row. Step three copies one source row per call, and step four commits. The sqlconn
 * variable starts as null and is passed by ref through steps two and three, so whatever connection
 * those calls assign is the one step four commits on.
 */
using System;
using System.Data;
using System.Linq;

namespace TrlCore
{
   public class FirstName_Utils
   {
      public static void CreateFirstNames(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase destDatabase)
      {
         FirstNameRefreshStepOne(context, destDatabase, out TrlCore_SqlTable_FirstName sqlfirstnameSource,
             out TrlCore_SqlTable_FirstName sqlfirstnameDest);

         ExtCore.ExtCore_SqlConn sqlconn = null;
         int intRecordsCreated = 0;

         try
         {
            FirstNameRefreshStepTwo(sqlfirstnameDest, ref sqlconn);

            // With no matching source rows the loop does nothing, and step four commits only the
            // delete, which leaves the destination table empty.
            for (int i = 0; i < sqlfirstnameSource.dtable.Rows.Count; i++)
            {
               FirstNameRefreshStepThree_loopSource(sqlfirstnameSource, i, sqlfirstnameDest, ref sqlconn, ref intRecordsCreated);
            }

            FirstNameRefreshStepFour_last(sqlfirstnameDest, sqlconn);

         }
         catch (Exception exception)
         {
            // Rethrows the caught exception with its original stack trace kept, so the caller sees
            // where it was first thrown.
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exception).Throw();
         }
      }

      public static void FirstNameRefreshStepFour_last(TrlCore_SqlTable_FirstName sqlfirstnameDest, ExtCore.ExtCore_SqlConn sqlconn)
      {
         sqlfirstnameDest.CommitAuditTran(ref sqlconn);
      }

      /// <summary>
      /// Copy one first name record from the core table to the destination table
      /// </summary>
      /// <param name="sqlconn"></param>
      public static void FirstNameRefreshStepThree_loopSource(TrlCore_SqlTable_FirstName sqlfirstnameSource, int intRow, TrlCore_SqlTable_FirstName sqlfirstnameDest,
          ref ExtCore.ExtCore_SqlConn sqlconn, ref int intRecordsCreated)
      {

         sqlfirstnameSource.GetData(intRow);

         sqlfirstnameDest.SqlInitialize();

         sqlfirstnameDest.CensusFrequencyAsFemale.Data = sqlfirstnameSource.CensusFrequencyAsFemale.Data;
         sqlfirstnameDest.CensusFrequencyAsMale.Data = sqlfirstnameSource.CensusFrequencyAsMale.Data;
         sqlfirstnameDest.FirstName.Text = sqlfirstnameSource.FirstName.Text;

         sqlfirstnameDest.SqlInsert(sqlconn);
         sqlfirstnameDest.CheckpointIfLimitReached(ref sqlconn);
         intRecordsCreated = intRecordsCreated + 1;

      }

      public static void FirstNameRefreshStepTwo(TrlCore_SqlTable_FirstName sqlfirstnameDest, ref ExtCore.ExtCore_SqlConn sqlconn)
      {
         sqlfirstnameDest.BeginAuditTran(100, ref sqlconn, 0, 0, "Load First Name Table");
         sqlfirstnameDest.DeleteAll(sqlconn);
      }

      /// <summary>
      /// Open db connections and source tables 
      /// </summary>
      /// <param name="context"></param>
      /// <param name="sqlfirstnameSource"></param>
      /// <param name="sqlfirstnameDest"></param>
      public static void FirstNameRefreshStepOne(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase database,
          out TrlCore_SqlTable_FirstName sqlfirstnameSource, out TrlCore_SqlTable_FirstName sqlfirstnameDest)
      {
         sqlfirstnameSource = new TrlCore_SqlTable_FirstName(context, context.global.sqldatabaseLicense);
         sqlfirstnameDest = new TrlCore_SqlTable_FirstName(context, database);

         // Together these build an OR filter: a row with male frequency 0 and female 0.4 is
         // loaded, and a row with both at 0 is not.
         sqlfirstnameSource.AltWhere(sqlfirstnameSource.CensusFrequencyAsMale, "<>", 0m);
         sqlfirstnameSource.AltWhereOr(sqlfirstnameSource.CensusFrequencyAsFemale, "<>", 0m);
         sqlfirstnameSource.SqlLoad(null);

      }

   }
}
