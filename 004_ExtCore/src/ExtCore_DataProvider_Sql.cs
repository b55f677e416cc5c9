/*
 * Adapts a SQL-backed table to the data-provider contract. Batch and transaction calls are
 * forwarded unchanged to the table's database, while counts, totals and earliest/latest lookups
 * are computed in memory over the rows of the data list's table. State is borrowed from the
 * members sqltable and datalist, so the properties here only cast or unwrap them. Every calculator
 * skips rows marked Deleted and rows whose date is DBNull, truncates row dates to midnight, and
 * applies a committee filter: a row counts when the committee descriptor is null (where a method
 * allows that), is not Selected, or reads 1. A null date descriptor falls back to
 * descdatetimeProcess, and dtable.Rows is read without a null check, so a data list must be
 * attached before any Calc method runs.
 */
using System.Data;
using System.Data.SqlClient;

namespace ExtCore
{

 public partial class ExtCore_DataProvider_Sql : ExtCore_DataProvider
  {
   /// <summary>
   /// Built in the constructor from the same context that is handed to the base class.
   /// </summary>
   public ExtCore_DataSet dset;
   public ExtCore_DataTable dtableCache;

   /////////////////////////////////////////////////////////////////////////////
   public new ExtCore_Context context
    {
     get
      {
       // The new modifier hides the inherited member, but the getter just returns base.context, so
       // both names reach the same object.
       return base.context;
      }
    }
   /////////////////////////////////////////////////////////////////////////////
   public ExtCore_SqlDatabase sqldatabase
    {
     get
      {
       // Cast of the table's database; every batch and transaction method below goes through it,
       // so a database of another type throws InvalidCastException at the first such call.
       return (ExtCore_SqlDatabase)sqltable.database;
      }
    }
   /////////////////////////////////////////////////////////////////////////////
   public string DebugName
    {
     get
      {
       // Feeds the table name into the exception messages raised when no transaction date is
       // registered.
       return sqltable.DebugName;
      }
    }
   /////////////////////////////////////////////////////////////////////////////
   public ExtCore_DataList_Sql datalistsql
    {
     get
      {
       // A null datalist yields null, while a list of another type throws at the cast; the setter
       // takes only this list type, so anything stored through it passes the getter's cast.
       return (ExtCore_DataList_Sql)datalist;
      }
     set
      {
       datalist = value;
      }
    }
   /////////////////////////////////////////////////////////////////////////////
   public DataRow drow
    {
     get
      {
       // The current row is held on sqltable, so assigning it here changes it for every user of
       // that table; the Calc methods declare a local drow that hides this property inside their
       // loops.
       return sqltable.drow;
      }
     set
      {
       sqltable.drow = value;
      }
    }
   /////////////////////////////////////////////////////////////////////////////
   public ExtCore_DataTable dtable
    {
     get
      {
       // Null-safe only for a missing list; the Calc methods dereference dtable.Rows directly, so
       // they throw when no list is attached.
       if (datalistsql == null)
        {
         return null;
        }
       return datalistsql.dtable;
      }
    }
   /////////////////////////////////////////////////////////////////////////////
   public ExtCore_DescDateTime descdatetimeProcess
    {
     get
      {
       // The default transaction date column, used whenever a caller passes a null date
       // descriptor.
       return sqltable.descdatetimeProcess;
      }
    }
   /////////////////////////////////////////////////////////////////////////////
   public ExtCore_DescDecimal descdecimalAmount
    {
     get
      {
       // The amount column read by the First/Last amount lookups and by the period totals; those
       // methods throw when it is null.
       return sqltable.descdecimalAmount;
      }
    }
   /////////////////////////////////////////////////////////////////////////////
   public ExtCore_DescInteger descintegerCommitteeId
    {
     get
      {
       // Committee column behind the row filter in every calculator; some methods accept it as
       // null, while others throw.
       return sqltable.descintegerCommitteeId;
      }
    }

   /////////////////////////////////////////////////////////////////////////////
   public ExtCore_DataProvider_Sql(ExtCore_Context context) : base(context)
    {
     // Each provider instance gets its own data set rather than sharing one through the context.
     dset = new ExtCore_DataSet(context);
    }
   /////////////////////////////////////////////////////////////////////////////
   public override void AlterSeed(ExtCore_SqlConn sqlconn, int intSeed)
    {
     // The table name and seed are concatenated into the command text, so a seed of 100 yields a
     // command ending in ", RESEED, 100)"; the command runs on the connection supplied by the
     // caller.
     string strCommand = "DBCC CHECKIDENT (" + sqltable.TableName + ", RESEED, " + intSeed.ToString() + ")";
     SqlExecuteNonQuery(sqlconn, strCommand);
    }
   /////////////////////////////////////////////////////////////////////////////
   public override void BatchBuild(string strCommand)
    {
     // Batch state is held by the database object rather than by this provider, so providers whose
     // tables share a database work on the same batch.
     sqldatabase.BatchBuild(strCommand);
    }
   /////////////////////////////////////////////////////////////////////////////
   public override void BatchClose()
    {
     // Closes through the database with a null argument instead of a connection.
     sqldatabase.BatchClose(null);
    }
   /////////////////////////////////////////////////////////////////////////////
   public override void BatchOpen(int intMaxSize)
    {
     // The maximum batch size is passed through unchanged.
     sqldatabase.BatchOpen(intMaxSize);
    }
   /////////////////////////////////////////////////////////////////////////////
   public override void BeginAuditTran(ref ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
    {
     // The ref overloads let the database assign a connection back into the caller's variable; the
     // others differ only by an optional session key or checkpoint maximum and forward every
     // argument unchanged.
     sqldatabase.BeginAuditTran(ref sqlconn, intRefType, intRefKey, strDescription);
    }
   /////////////////////////////////////////////////////////////////////////////
   public override void BeginAuditTran(ref ExtCore_SqlConn sqlconn, int intSessionKey, int intRefType, int intRefKey, string strDescription)
    {
     sqldatabase.BeginAuditTran(ref sqlconn, intSessionKey, intRefType, intRefKey, strDescription);
    }
   /////////////////////////////////////////////////////////////////////////////
   public override void BeginAuditTran(int intCheckpointMaximum, ref ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
    {
     sqldatabase.BeginAuditTran(intCheckpointMaximum, ref sqlconn, intRefType, intRefKey, strDescription);
    }
   /////////////////////////////////////////////////////////////////////////////
   public override void BeginAuditTran(ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
    {
     sqldatabase.BeginAuditTran(sqlconn, intRefType, intRefKey, strDescription);
    }
   /////////////////////////////////////////////////////////////////////////////
   public override void BeginAuditTran(ExtCore_SqlConn sqlconn, int intSessionKey, int intRefType, int intRefKey, string strDescription)
    {
     sqldatabase.BeginAuditTran(sqlconn, intSessionKey, intRefType, intRefKey, strDescription);
    }
   /////////////////////////////////////////////////////////////////////////////
   public override void BeginAuditTran(int intCheckpointMaximum, ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
    {
     sqldatabase.BeginAuditTran(intCheckpointMaximum, sqlconn, intRefType, intRefKey, strDescription);
    }
   /////////////////////////////////////////////////////////////////////////////
   public override void BeginBatchAuditTran(ref ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
    {
     // Batch variant of the audit transaction, optionally bounded by a buffer size; the connection
     // is passed by ref as in the matching BeginAuditTran overloads.
     sqldatabase.BeginBatchAuditTran(ref sqlconn, intRefType, intRefKey, strDescription);
    }
   /////////////////////////////////////////////////////////////////////////////
   public override void BeginBatchAuditTran(int intBufferMaxSize, ref ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
    {
     sqldatabase.BeginBatchAuditTran(intBufferMaxSize, ref sqlconn, intRefType, intRefKey, strDescription);
    }
   /////////////////////////////////////////////////////////////////////////////
   public override void BeginDynamicAuditTran(ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
    {
     // Dynamic audit variants take the connection by value, so the caller's variable is never
     // reassigned.
     sqldatabase.BeginDynamicAuditTran(sqlconn, intRefType, intRefKey, strDescription);
    }
   /////////////////////////////////////////////////////////////////////////////
   public override void BeginDynamicAuditTran(ExtCore_SqlConn sqlconn, int intSessionKey, int intRefType, int intRefKey, string strDescription)
    {
     sqldatabase.BeginDynamicAuditTran(sqlconn, intSessionKey, intRefType, intRefKey, strDescription);
    }
   /////////////////////////////////////////////////////////////////////////////
   public override void BeginDynamicAuditTran(int intCheckpointMaximum, ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
    {
     sqldatabase.BeginDynamicAuditTran(intCheckpointMaximum, sqlconn, intRefType, intRefKey, strDescription);
    }
   /////////////////////////////////////////////////////////////////////////////
   public override void BeginDynamicTran(ExtCore_SqlConn sqlconn)
    {
     // Plain dynamic transaction with no audit reference, optionally capped by a checkpoint
     // maximum.
     sqldatabase.BeginDynamicTran(sqlconn);
    }
   /////////////////////////////////////////////////////////////////////////////
   public override void BeginDynamicTran(int intCheckpointMaximum, ExtCore_SqlConn sqlconn)
    {
     sqldatabase.BeginDynamicTran(intCheckpointMaximum, sqlconn);
    }
   /////////////////////////////////////////////////////////////////////////////
   public override void BeginTran(ref ExtCore_SqlConn sqlconn)
    {
     // By-ref forms allow the database to replace the caller's connection variable; the by-value
     // forms below cannot.
     sqldatabase.BeginTran(ref sqlconn);
    }
   /////////////////////////////////////////////////////////////////////////////
   public override void BeginTran(int intCheckpointMaximum, ref ExtCore_SqlConn sqlconn)
    {
     sqldatabase.BeginTran(intCheckpointMaximum, ref sqlconn);   
    }
   /////////////////////////////////////////////////////////////////////////////
   public override void BeginTran(ExtCore_SqlConn sqlconn)
    {
     sqldatabase.BeginTran(sqlconn);
    }
   /////////////////////////////////////////////////////////////////////////////
   public override void BeginTran(int intCheckpointMaximum, ExtCore_SqlConn sqlconn)
    {
     sqldatabase.BeginTran(intCheckpointMaximum, sqlconn);
    }
   /////////////////////////////////////////////////////////////////////////////
   public override int CalcCountLifetime()
    {
     int intCountLifetime = 0;
     // Counts rows without any date test, so rows with a null or missing date still count.
     // Example: five rows, one Deleted and one reading 0 while the committee column is Selected,
     // give 3.
     for (int intIndex = 0; intIndex < dtable.Rows.Count; intIndex++)
      {
       DataRow drow = dtable.Rows[intIndex];

       if (drow.RowState != DataRowState.Deleted)
        {
         // Short-circuit order matters: the null test must come before Selected, and GetData runs
         // only for a selected column. Unlike CalcTotalLifetime, a null descriptor counts all live
         // rows instead of throwing.
         if (sqltable.descintegerCommitteeId == null || sqltable.descintegerCommitteeId.Selected == false || ExtCore_DataRow.GetData(context, drow, sqltable.descintegerCommitteeId) == 1)
          {
           intCountLifetime++;
          }
        }
      }
     return intCountLifetime;
    }
   /////////////////////////////////////////////////////////////////////////////
   public override int CalcCountMonth(ExtCore_DescDateTime descdatetimeTransaction, System.DateTime dateBase, System.DateTime dateLimit, int intYear, int intMonth)
    {
     DataRow drow;
     System.DateTime dateTransaction;
     int intCountMonth = 0;

     if (descdatetimeTransaction == null)
      {
       // Fallback to the table's process date column; if that is also unregistered, the message
       // names the table through DebugName.
       descdatetimeTransaction = sqltable.descdatetimeProcess;
       if (descdatetimeTransaction == null)
        {
         throw new ExtCore_Exception("a transaction date has not been registered for table \"" + sqltable.DebugName + "\"");
        }
      }

     // This counter requires the committee descriptor even when it is not Selected, whereas the
     // quarter and year counters treat a null descriptor as no filter.
     if (sqltable.descintegerCommitteeId == null)
      {
       throw new ExtCore_Exception();
      }

     for (int intIndex = 0; intIndex < dtable.Rows.Count; intIndex++)
      {
       drow = dtable.Rows[intIndex];

       if (drow.RowState != DataRowState.Deleted)
        {
         bool bDBNull;

         // DBNull is reported through the out flag; such rows are skipped rather than counted as a
         // default date.
         dateTransaction = ExtCore_DataRow.GetData(context, drow, descdatetimeTransaction, out bDBNull);
         if (bDBNull == false)
          {
           dateTransaction = dateTransaction.Date;
           // Only year and month are compared, so dateBase and dateLimit play no part in the
           // monthly count.
           if (dateTransaction.Year == intYear && dateTransaction.Month == intMonth)
            {
             if (sqltable.descintegerCommitteeId.Selected == false || ExtCore_DataRow.GetData(context, drow, sqltable.descintegerCommitteeId) == 1)
              {
               intCountMonth++;
              }
            }
          }
        }
      }

     return intCountMonth;
    }
   /////////////////////////////////////////////////////////////////////////////
   public override int CalcCountQuarter(ExtCore_DescDateTime descdatetimeTransaction, System.DateTime dateBase, System.DateTime dateLimit, int intYear, int intQuarter)
    {
     DataRow drow;
     System.DateTime dateTransaction;
     int intCountQuarter = 0;

     if (descdatetimeTransaction == null)
      {
       descdatetimeTransaction = sqltable.descdatetimeProcess;
       if (descdatetimeTransaction == null)
        {
         throw new ExtCore_Exception("a transaction date has not been registered for table \"" + sqltable.DebugName + "\"");
        }
      }

     // Turns the quarter into an inclusive month range once, before the loop; the bounds come from
     // ExtCore_DateTime.
     ExtCore_DateTime.GetMonthLimitsForQuarter(context, intQuarter, out int intMonthBegin, out int intMonthEnd);

     for (int intIndex = 0; intIndex < dtable.Rows.Count; intIndex++)
      {
       drow = dtable.Rows[intIndex];

       if (drow.RowState != DataRowState.Deleted)
        {
         bool bDBNull;

         dateTransaction = ExtCore_DataRow.GetData(context, drow, descdatetimeTransaction, out bDBNull);
         if (bDBNull == false)
          {
           dateTransaction = dateTransaction.Date;
           // A row counts when its year equals intYear and its month lies in
           // intMonthBegin..intMonthEnd, with both ends inclusive.
           if (dateTransaction.Year == intYear && dateTransaction.Month >= intMonthBegin && dateTransaction.Month <= intMonthEnd)
            {
             if (sqltable.descintegerCommitteeId == null || sqltable.descintegerCommitteeId.Selected == false || ExtCore_DataRow.GetData(context, drow, sqltable.descintegerCommitteeId) == 1)
              {
               intCountQuarter++;
              }
            }
          }
        }
      }

     return intCountQuarter;
    }
   /////////////////////////////////////////////////////////////////////////////
   public override int CalcCountYear(ExtCore_DescDateTime descdatetimeTransaction, System.DateTime dateBase, System.DateTime dateLimit, int intYear)
    {
     DataRow drow;
     System.DateTime dateTransaction;
     int intCountYtd = 0;

     if (descdatetimeTransaction == null)
      {
       // This method and the ones after it read the descriptors through this class's wrapper
       // properties; the values are the same as reading sqltable directly.
       descdatetimeTransaction = descdatetimeProcess;
       if (descdatetimeTransaction == null)
        {
         throw new ExtCore_Exception("a transaction date has not been registered for table \"" + DebugName + "\"");
        }
      }

     for (int intIndex = 0; intIndex < dtable.Rows.Count; intIndex++)
      {
       drow = dtable.Rows[intIndex];

       if (drow.RowState != DataRowState.Deleted)
        {
         bool bDBNull;

         dateTransaction = ExtCore_DataRow.GetData(context, drow, descdatetimeTransaction, out bDBNull);
         if (bDBNull == false)
          {
           dateTransaction = dateTransaction.Date;
           // Matches on calendar year alone; dateBase and dateLimit are not consulted.
           if (dateTransaction.Year == intYear)
            {
             if (descintegerCommitteeId == null || descintegerCommitteeId.Selected == false || ExtCore_DataRow.GetData(context, drow, descintegerCommitteeId) == 1)
              {
               intCountYtd++;
              }
            }
          }
        }
      }

     return intCountYtd;
    }
   /////////////////////////////////////////////////////////////////////////////
   public override int CalcCountYtd(ExtCore_DescDateTime descdatetimeTransaction, System.DateTime dateBase, System.DateTime dateLimit, int intYear)
    {
     DataRow drow;
     System.DateTime dateTransaction;
     int intCountYtd = 0;

     if (descdatetimeTransaction == null)
      {
       descdatetimeTransaction = descdatetimeProcess;
       if (descdatetimeTransaction == null)
        {
         throw new ExtCore_Exception("a transaction date has not been registered for table \"" + DebugName + "\"");
        }
      }

     System.DateTime dateBeyondLimit;

     dateBeyondLimit = dateLimit.AddDays(1);
     // Adding a day and then rebuilding from year, month and day drops the time of day, so a limit
     // of day D at 15:45 becomes day D+1 at 00:00, and every row dated on day D passes the strict
     // < test below.
     dateBeyondLimit = new System.DateTime(dateBeyondLimit.Year, dateBeyondLimit.Month, dateBeyondLimit.Day);

     for (int intIndex = 0; intIndex < dtable.Rows.Count; intIndex++)
      {
       drow = dtable.Rows[intIndex];

       if (drow.RowState != DataRowState.Deleted)
        {
         bool bDBNull;

         dateTransaction = ExtCore_DataRow.GetData(context, drow, descdatetimeTransaction, out bDBNull);
         if (bDBNull == false)
          {
           dateTransaction = dateTransaction.Date;
           // Half-open range from dateBase up to dateBeyondLimit; intYear is not used. dateBase
           // keeps any time it carries, so a base of day D at 10:00 excludes rows dated day D,
           // because row dates are truncated to 00:00.
           if (dateTransaction.Date >= dateBase && dateTransaction.Date < dateBeyondLimit)
            {
             if (descintegerCommitteeId == null || descintegerCommitteeId.Selected == false || ExtCore_DataRow.GetData(context, drow, descintegerCommitteeId) == 1)
              {
               intCountYtd++;
              }
            }
          }
        }
      }

     return intCountYtd;
    }
   /////////////////////////////////////////////////////////////////////////////
   public override decimal CalcFirstAmount(ExtCore_DescDateTime descdatetimeTransaction)
    {
     DataRow drow;
     System.DateTime dateTransaction, dateEarliest;
     // Starts at zero, which is what the method returns when no row qualifies.
     decimal decAmount = new decimal();
  
     if (descdatetimeTransaction == null)
      {
       descdatetimeTransaction = descdatetimeProcess;
       if (descdatetimeTransaction == null)
        {
         throw new ExtCore_Exception("a transaction date has not been registered for table \"" + DebugName + "\"");
        }
      }

     // The amount column is required because the value is read from the chosen row.
     if (descdecimalAmount == null)
      {
       throw new ExtCore_Exception();
      }


     // Sentinel upper bound: only rows dated strictly before it can replace it, so rows on or
     // after that day are never picked.
     dateEarliest = new System.DateTime(2099, 12, 31);
     for (int intIndex = 0; intIndex < dtable.Rows.Count; intIndex++)
      {
       drow = dtable.Rows[intIndex];

       if (drow.RowState != DataRowState.Deleted)
        {
         bool bDBNull;

         dateTransaction = ExtCore_DataRow.GetData(context, drow, descdatetimeTransaction, out bDBNull);
         if (bDBNull == false)
          {
           dateTransaction = dateTransaction.Date;
           if (descintegerCommitteeId == null || descintegerCommitteeId.Selected == false || ExtCore_DataRow.GetData(context, drow, descintegerCommitteeId) == 1)
            {
             // Strict < keeps the first row met among rows that share the earliest day; later ties
             // do not replace its amount.
             if (dateTransaction < dateEarliest)
              {
               dateEarliest = dateTransaction;
               // The amount is read from the same row that set the new earliest date, so the date
               // and amount stay paired.
               decAmount = ExtCore_DataRow.GetData(context, drow, descdecimalAmount);
              }
            }
          }
        }
      }

     return decAmount;
    }
   /////////////////////////////////////////////////////////////////////////////
   public override decimal CalcFirstAmount(ExtCore_DescDateTime descdatetimeTransaction, int intPeriodType, System.DateTime dateBase, System.DateTime dateLimit, int intYear, int intMonth, int intQuarter)
    {
     // The period arguments are not used; the result covers every live, committee-passing row,
     // just as the single-argument overload does.
     return CalcFirstAmount(descdatetimeTransaction);
    }
   /////////////////////////////////////////////////////////////////////////////
   public override System.DateTime CalcFirstDate(ExtCore_DescDateTime descdatetimeTransaction)
    {
     DataRow drow;
     System.DateTime dateTransaction, dateEarliest;
  
     if (descdatetimeTransaction == null)
      {
       descdatetimeTransaction = descdatetimeProcess;
       if (descdatetimeTransaction == null)
        {
         throw new ExtCore_Exception("a transaction date has not been registered for table \"" + DebugName + "\"");
        }
      }

     // Sentinel returned unchanged when no row qualifies, so callers cannot tell it apart from a
     // real row with that date.
     dateEarliest = new System.DateTime(2099, 12, 31);
     for (int intIndex = 0; intIndex < dtable.Rows.Count; intIndex++)
      {
       drow = dtable.Rows[intIndex];

       if (drow.RowState != DataRowState.Deleted)
        {
         bool bDBNull;

         dateTransaction = ExtCore_DataRow.GetData(context, drow, descdatetimeTransaction, out bDBNull);
         if (bDBNull == false)
          {
           dateTransaction = dateTransaction.Date;
           if (descintegerCommitteeId == null || descintegerCommitteeId.Selected == false || ExtCore_DataRow.GetData(context, drow, descintegerCommitteeId) == 1)
            {
             if (dateTransaction < dateEarliest)
              {
               dateEarliest = dateTransaction;
              }
            }
          }
        }
      }

     return dateEarliest;
    }
   /////////////////////////////////////////////////////////////////////////////
   public override System.DateTime CalcFirstDate(ExtCore_DescDateTime descdatetimeTransaction, int intPeriodType, int intYear, int intMonth, int intQuarter)
    {
     // The period arguments are not used; the earliest date is taken over all qualifying rows.
     return CalcFirstDate(descdatetimeTransaction);
    }
   /////////////////////////////////////////////////////////////////////////////
   public override decimal CalcLastAmount(ExtCore_DescDateTime descdatetimeTransaction)
    {
     DataRow drow;
     System.DateTime dateTransaction, dateLatest;
     // Zero is returned when no qualifying row is dated after the floor below.
     decimal decAmount = new decimal();
  
     if (descdatetimeTransaction == null)
      {
       descdatetimeTransaction = descdatetimeProcess;
       if (descdatetimeTransaction == null)
        {
         throw new ExtCore_Exception("a transaction date has not been registered for table \"" + DebugName + "\"");
        }
      }

     if (descdecimalAmount == null)
      {
       throw new ExtCore_Exception();
      }


     // Sentinel floor: only rows dated strictly after it register, and ties on the latest day keep
     // the first row met.
     dateLatest = new System.DateTime(1900, 1, 1);
     for (int intIndex = 0; intIndex < dtable.Rows.Count; intIndex++)
      {
       drow = dtable.Rows[intIndex];

       if (drow.RowState != DataRowState.Deleted)
        {
         bool bDBNull;

         dateTransaction = ExtCore_DataRow.GetData(context, drow, descdatetimeTransaction, out bDBNull);
         if (bDBNull == false)
          {
           dateTransaction = dateTransaction.Date;
           if (descintegerCommitteeId == null || descintegerCommitteeId.Selected == false || ExtCore_DataRow.GetData(context, drow, descintegerCommitteeId) == 1)
            {
             if (dateTransaction > dateLatest)
              {
               dateLatest = dateTransaction;
               // Read from the row that moved dateLatest forward, so the returned amount belongs
               // to the latest-dated row.
               decAmount = ExtCore_DataRow.GetData(context, drow, descdecimalAmount);
              }
            }
          }
        }
      }

     return decAmount;
    }
   /////////////////////////////////////////////////////////////////////////////
   public override decimal CalcLastAmount(ExtCore_DescDateTime descdatetimeTransaction, int intPeriodType, System.DateTime dateBase, System.DateTime dateLimit, int intYear, int intMonth, int intQuarter)
    {
     // Ignores the period arguments and returns the latest amount over all qualifying rows.
     return CalcLastAmount(descdatetimeTransaction);
    }
   /////////////////////////////////////////////////////////////////////////////
   public override System.DateTime CalcLastDate(ExtCore_DescDateTime descdatetimeTransaction)
    {
     DataRow drow;
     System.DateTime dateTransaction, dateLatest;
  
     if (descdatetimeTransaction == null)
      {
       descdatetimeTransaction = descdatetimeProcess;
       if (descdatetimeTransaction == null)
        {
         throw new ExtCore_Exception("a transaction date has not been registered for table \"" + DebugName + "\"");
        }
      }

     // Returned as is when nothing qualifies, so an empty table yields this floor value.
     dateLatest = new System.DateTime(1900, 1, 1);
     for (int intIndex = 0; intIndex < dtable.Rows.Count; intIndex++)
      {
       drow = dtable.Rows[intIndex];

       if (drow.RowState != DataRowState.Deleted)
        {
         bool bDBNull;

         dateTransaction = ExtCore_DataRow.GetData(context, drow, descdatetimeTransaction, out bDBNull);
         if (bDBNull == false)
          {
           dateTransaction = dateTransaction.Date;
           if (descintegerCommitteeId == null || descintegerCommitteeId.Selected == false || ExtCore_DataRow.GetData(context, drow, descintegerCommitteeId) == 1)
            {
             if (dateTransaction > dateLatest)
              {
               dateLatest = dateTransaction;
              }
            }
          }
        }
      }

     return dateLatest;
    }
   /////////////////////////////////////////////////////////////////////////////
   public override System.DateTime CalcLastDate(ExtCore_DescDateTime descdatetimeTransaction, int intPeriodType, int intYear, int intMonth, int intQuarter)
    {
     // The period arguments are not used here either.
     return CalcLastDate(descdatetimeTransaction);
    }
   /////////////////////////////////////////////////////////////////////////////
   public override decimal CalcTotal(ExtCore_DescDateTime descdatetimeTransaction, System.DateTime dateBase, System.DateTime dateLimit)
    {
     // Supplies the table's registered amount column; the overload below throws if that column is
     // null.
     return CalcTotal(descdecimalAmount, descdatetimeTransaction, dateBase, dateLimit);
    }
   /////////////////////////////////////////////////////////////////////////////
   public override decimal CalcTotal(ExtCore_DescDecimal descdecimalAmount, ExtCore_DescDateTime descdatetimeTransaction, System.DateTime dateBase, System.DateTime dateLimit)
    {
     // The parameter descdecimalAmount hides the property of the same name, so every read in this
     // method uses the caller's column.
     DataRow drow;
     System.DateTime dateTransaction, dateBeyondLimit;
     decimal decTotal = new decimal();

     if (descdatetimeTransaction == null)
      {
       descdatetimeTransaction = descdatetimeProcess;
       if (descdatetimeTransaction == null)
        {
         throw new ExtCore_Exception("a transaction date has not been registered for table \"" + DebugName + "\"");
        }
      }

     if (descdecimalAmount == null)
      {
       throw new ExtCore_Exception();
      }

     // Both bounds are cut to midnight and the limit is then moved one day ahead, giving whole
     // days from dateBase through dateLimit; for example, base day 1 at 09:00 and limit day 31 at
     // 18:00 become day 1 00:00 up to, but not including, the next day after day 31 at 00:00.
     dateBase = new System.DateTime(dateBase.Year, dateBase.Month, dateBase.Day, 0, 0, 0);
     dateBeyondLimit = new System.DateTime(dateLimit.Year, dateLimit.Month, dateLimit.Day, 0, 0, 0);
     dateBeyondLimit = dateBeyondLimit.AddDays(1);

     for (int intIndex = 0; intIndex < dtable.Rows.Count; intIndex++)
      {
       drow = dtable.Rows[intIndex];

       if (drow.RowState != DataRowState.Deleted)
        {
         bool bDBNull;

         dateTransaction = ExtCore_DataRow.GetData(context, drow, descdatetimeTransaction, out bDBNull);
         if (bDBNull == false)
          {
           dateTransaction = dateTransaction.Date;
           // Unlike CalcCountYtd, dateBase has already been cut to midnight here, so rows on the
           // base day are included whatever time the caller passed.
           if (dateTransaction.Date >= dateBase && dateTransaction.Date < dateBeyondLimit)
            {
             if (descintegerCommitteeId == null || descintegerCommitteeId.Selected == false || ExtCore_DataRow.GetData(context, drow, descintegerCommitteeId) == 1)
              {
               decimal decAmount;

               decAmount = ExtCore_DataRow.GetData(context, drow, descdecimalAmount);
               decTotal += decAmount;
              }
            }
          }
        }
      }

     return decTotal;
    }
   /////////////////////////////////////////////////////////////////////////////
   public override decimal CalcTotal(ExtCore_DescDateTime descdatetimeTransaction, int intPeriodType, System.DateTime dateBase, System.DateTime dateLimit, int intYear, int intMonth, int intQuarter)
    {
     // A year of 0 selects the lifetime total before the period type is looked at, so the period
     // type and dates are ignored in that case.
     if (intYear == 0)
      {
       return CalcTotalLifetime();
      }

     ExtCore_Enum_PeriodType periodtype;

     // The cast does not validate the integer; a value that matches no case falls through to the
     // exception after the switch.
     periodtype = (ExtCore_Enum_PeriodType)intPeriodType;
     switch (periodtype)
      {
       case ExtCore_Enum_PeriodType.Year:
        // The yearly total filters on dateBase..dateLimit, while the month and quarter totals
        // filter on intYear.
        return CalcTotalYear(descdatetimeTransaction, dateBase, dateLimit, intYear);
       case ExtCore_Enum_PeriodType.Month:
        return CalcTotalMonth(descdatetimeTransaction, dateBase, dateLimit, intYear, intMonth);
       case ExtCore_Enum_PeriodType.Quarter:
        return CalcTotalQuarter(descdatetimeTransaction, dateBase, dateLimit, intYear, intQuarter);
       case ExtCore_Enum_PeriodType.YearToDate:
        return CalcTotalYtd(descdatetimeTransaction, dateBase, dateLimit, intYear);
      }

     throw new ExtCore_Exception();
    }
   /////////////////////////////////////////////////////////////////////////////
   public override decimal CalcTotal(ExtCore_DescDecimal descdecimalAmount)
    {
     // Sums the given column over all live rows, with no committee or date filter, so rows with a
     // null date are included.
     DataRow drow;
     decimal decTotal = new decimal();
  
     for (int intIndex = 0; intIndex < dtable.Rows.Count; intIndex++)
      {
       drow = dtable.Rows[intIndex];

       if (drow.RowState != DataRowState.Deleted)
        {
         decimal decAmount;

         decAmount = ExtCore_DataRow.GetData(context, drow, descdecimalAmount);
         decTotal += decAmount;
        }
      }

     return decTotal;
    }
   /////////////////////////////////////////////////////////////////////////////
   public override decimal CalcTotalLifetime()
    {
     DataRow drow;
     decimal decTotal = new decimal();

     // Both descriptors are mandatory here, while CalcCountLifetime accepts a null committee
     // descriptor.
     if (descintegerCommitteeId == null)
      {
       throw new ExtCore_Exception();
      }

     if (descdecimalAmount == null)
      {
       throw new ExtCore_Exception();
      }

     for (int intIndex = 0; intIndex < dtable.Rows.Count; intIndex++)
      {
       drow = dtable.Rows[intIndex];

       if (drow.RowState != DataRowState.Deleted)
        {
         // A Selected committee column admits only rows reading 1; an unselected one admits every
         // live row.
         if (descintegerCommitteeId.Selected == false || ExtCore_DataRow.GetData(context, drow, descintegerCommitteeId) == 1)
          {
           decimal decAmount;

           decAmount = ExtCore_DataRow.GetData(context, drow, descdecimalAmount);
           decTotal += decAmount;
          }
        }
      }

     return decTotal;
    }
   /////////////////////////////////////////////////////////////////////////////
   public override decimal CalcTotalMonth(ExtCore_DescDateTime descdatetimeTransaction, System.DateTime dateBase, System.DateTime dateLimit, int intYear, int intMonth)
    {
     DataRow drow;
     System.DateTime dateTransaction;
     decimal decTotal = new decimal();

     if (descdatetimeTransaction == null)
      {
       descdatetimeTransaction = descdatetimeProcess;
       if (descdatetimeTransaction == null)
        {
         throw new ExtCore_Exception("a transaction date has not been registered for table \"" + DebugName + "\"");
        }
      }

     // Month and quarter totals reject a null committee descriptor, while the year total treats it
     // as no filter.
     if (descintegerCommitteeId == null)
      {
       throw new ExtCore_Exception();
      }
     if (descdecimalAmount == null)
      {
       throw new ExtCore_Exception();
      }

     for (int intIndex = 0; intIndex < dtable.Rows.Count; intIndex++)
      {
       drow = dtable.Rows[intIndex];
       if (drow.RowState != DataRowState.Deleted)
        {
         bool bDBNull;

         dateTransaction = ExtCore_DataRow.GetData(context, drow, descdatetimeTransaction, out bDBNull);
         if (bDBNull == false)
          {
           dateTransaction = dateTransaction.Date;
           // Selection uses year and month only, so the dateBase and dateLimit arguments do not
           // affect the monthly total.
           if (dateTransaction.Year == intYear && dateTransaction.Month == intMonth)
            {
             if (descintegerCommitteeId.Selected == false || ExtCore_DataRow.GetData(context, drow, descintegerCommitteeId) == 1)
              {
               decimal decAmount;

               decAmount = ExtCore_DataRow.GetData(context, drow, descdecimalAmount);
               decTotal += decAmount;
              }
            }
          }
        }
      }

     return decTotal;
    }
   /////////////////////////////////////////////////////////////////////////////
   public override decimal CalcTotalQuarter(ExtCore_DescDateTime descdatetimeTransaction, System.DateTime dateBase, System.DateTime dateLimit, int intYear, int intQuarter)
    {
     DataRow drow;
     System.DateTime dateTransaction;
     decimal decTotal = new decimal();

     if (descdatetimeTransaction == null)
      {
       descdatetimeTransaction = descdatetimeProcess;
       if (descdatetimeTransaction == null)
        {
         throw new ExtCore_Exception("a transaction date has not been registered for table \"" + DebugName + "\"");
        }
      }

     if (descintegerCommitteeId == null)
      {
       throw new ExtCore_Exception();
      }
     if (descdecimalAmount == null)
      {
       throw new ExtCore_Exception();
      }

     // Quarter bounds come from ExtCore_DateTime as an inclusive month range, computed once per
     // call.
     ExtCore_DateTime.GetMonthLimitsForQuarter(context, intQuarter, out int intMonthBegin, out int intMonthEnd);

     for (int intIndex = 0; intIndex < dtable.Rows.Count; intIndex++)
      {
       drow = dtable.Rows[intIndex];
       if (drow.RowState != DataRowState.Deleted)
        {
         bool bDBNull;

         dateTransaction = ExtCore_DataRow.GetData(context, drow, descdatetimeTransaction, out bDBNull);
         if (bDBNull == false)
          {
           dateTransaction = dateTransaction.Date;
           // Rows outside intYear are excluded even when their month falls within the quarter's
           // range.
           if (dateTransaction.Year == intYear && dateTransaction.Month >= intMonthBegin && dateTransaction.Month <= intMonthEnd)
            {
             if (descintegerCommitteeId.Selected == false || ExtCore_DataRow.GetData(context, drow, descintegerCommitteeId) == 1)
              {
               decimal decAmount;

               decAmount = ExtCore_DataRow.GetData(context, drow, descdecimalAmount);
               decTotal += decAmount;
              }
            }
          }
        }
      }

     return decTotal;
    }
   /////////////////////////////////////////////////////////////////////////////
   public override decimal CalcTotalYear(ExtCore_DescDateTime descdatetimeTransaction, System.DateTime dateBase, System.DateTime dateLimit, int intYear)
    {
     DataRow drow;
     System.DateTime dateTransaction, dateBeyondLimit;
     decimal decTotal = new decimal();

     if (descdatetimeTransaction == null)
      {
       descdatetimeTransaction = descdatetimeProcess;
       if (descdatetimeTransaction == null)
        {
         throw new ExtCore_Exception("a transaction date has not been registered for table \"" + DebugName + "\"");
        }
      }

     if (descdecimalAmount == null)
      {
       throw new ExtCore_Exception();
      }

     // Same whole-day normalisation as the four-argument CalcTotal; the range comes from dateBase
     // and dateLimit, and intYear is not read.
     dateBase = new System.DateTime(dateBase.Year, dateBase.Month, dateBase.Day, 0, 0, 0);
     dateBeyondLimit = new System.DateTime(dateLimit.Year, dateLimit.Month, dateLimit.Day, 0, 0, 0);
     dateBeyondLimit = dateBeyondLimit.AddDays(1);

     for (int intIndex = 0; intIndex < dtable.Rows.Count; intIndex++)
      {
       drow = dtable.Rows[intIndex];
       if (drow.RowState != DataRowState.Deleted)
        {
         bool bDBNull;

         dateTransaction = ExtCore_DataRow.GetData(context, drow, descdatetimeTransaction, out bDBNull);
         if (bDBNull == false)
          {
           dateTransaction = dateTransaction.Date;
           if (dateTransaction.Date >= dateBase && dateTransaction.Date < dateBeyondLimit)
            {
             // A null committee descriptor is allowed here and means every dated row in range is
             // summed.
             if (descintegerCommitteeId == null || descintegerCommitteeId.Selected == false || ExtCore_DataRow.GetData(context, drow, descintegerCommitteeId) == 1)
              {
               decimal decAmount;

               decAmount = ExtCore_DataRow.GetData(context, drow, descdecimalAmount);
               decTotal += decAmount;
              }
            }
          }
        }
      }

     return decTotal;
    }
  }

 }
