using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ExtCore
   {
   public class ExtCore_DataProvider
      {
      public ExtCore_Context context;

      public bool XmrPreparingRecord;

      public ExtCore_DataList datalist;

      public ExtCore_Delegate_GetList EventHandler_GetList;

      public ExtCore_SqlTable sqltable;

      public ExtCore_Database database
         {
         get
            {
            return sqltable.database;
            }
         }

      public ExtCore_DataRecord datarecordCurrent
         {
         get
            {
            if (datalist == null)
               {
               ThrowError_DataTableNotCreated(ExtCore_Debug.GetSourceLoc());
               }

            return datalist.datarecordCurrent;
            }
         set
            {
            if (datalist == null)
               {
               ThrowError_DataTableNotCreated(ExtCore_Debug.GetSourceLoc());
               }

            datalist.datarecordCurrent = value;
            }
         }

      public bool DataTableCreated
         {
         get
            {
            return GetDataTableCreatedStatus();
            }
         }

      public int RowCount
         {
         get
            {
            if (datalist == null)
               {
               ThrowError_DataTableNotCreated(ExtCore_Debug.GetSourceLoc());
               }

            return datalist.GetRowCount();
            }
         }

      public ExtCore_DataProvider(ExtCore_Context context)
         {
         this.context = context;
         }

      public virtual void AlterSeed(ExtCore_SqlConn sqlconn, int intSeed)
         {
         throw new ExtCore_Exception();
         }

      public virtual void BatchBuild(string strCommand)
         {
         throw new ExtCore_Exception();
         }

      public virtual void BatchClose()
         {
         throw new ExtCore_Exception();
         }

      public virtual void BatchOpen(int intMaxSize)
         {
         throw new ExtCore_Exception();
         }

      public virtual void BeginAuditTran(ref ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
         {
         throw new ExtCore_Exception();
         }

      public virtual void BeginAuditTran(ref ExtCore_SqlConn sqlconn, int intSessionKey, int intRefType, int intRefKey, string strDescription)
         {
         throw new ExtCore_Exception();
         }

      public virtual void BeginAuditTran(int intCheckpointMaximum, ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
         {
         throw new ExtCore_Exception();
         }

      public virtual void BeginAuditTran(ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
         {
         throw new ExtCore_Exception();
         }

      public virtual void BeginAuditTran(ExtCore_SqlConn sqlconn, int intSessionKey, int intRefType, int intRefKey, string strDescription)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual void BeginAuditTran(int intCheckpointMaximum, ref ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual void BeginBatchAuditTran(ref ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
         {
         throw new ExtCore_Exception();
         }

      public virtual void BeginBatchAuditTran(int intBufferMaxSize, ref ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
         {
         throw new ExtCore_Exception();
         }

      public virtual void BeginDynamicAuditTran(ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
         {
         throw new ExtCore_Exception();
         }

      public virtual void BeginDynamicAuditTran(ExtCore_SqlConn sqlconn, int intSessionKey, int intRefType, int intRefKey, string strDescription)
         {
         throw new ExtCore_Exception();
         }

      public virtual void BeginDynamicAuditTran(int intCheckpointMaximum, ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
         {
         throw new ExtCore_Exception();
         }

      public virtual void BeginDynamicTran(int intCheckpointMaximum, ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual void BeginDynamicTran(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual void BeginTran(int intCheckpointMaximum, ref ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual void BeginTran(ref ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual void BeginTran(int intCheckpointMaximum, ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual void BeginTran(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public decimal CalcAverage(ExtCore_DescDateTime descdatetimeTransaction, int intPeriodType, DateTime dateBase, DateTime dateLimit,
                                 int intYear, int intMonth, int intQuarter)
         {
         decimal decTotal = CalcTotal(descdatetimeTransaction, intPeriodType, dateBase, dateLimit, intYear, intMonth, intQuarter);
         int     intCount = CalcCount(descdatetimeTransaction, intPeriodType, dateBase, dateLimit, intYear, intMonth, intQuarter);

         return ExtCore_Decimal.Divide(context, decTotal, intCount, 2);
         }

      public decimal CalcAverageLifetime()
         {
         decimal decTotal = CalcTotalLifetime();
         int     intCount = CalcCountLifetime();

         return ExtCore_Decimal.Divide(context, decTotal, intCount, 2);
         }
      
      public decimal CalcAverageMonth(ExtCore_DescDateTime descdatetimeTransaction, DateTime dateBase, DateTime dateLimit, int intYear, int intMonth)
         {
         decimal decTotal = CalcTotalMonth(descdatetimeTransaction, dateBase, dateLimit, intYear, intMonth);
         int     intCount = CalcCountMonth(descdatetimeTransaction, dateBase, dateLimit, intYear, intMonth);

         return ExtCore_Decimal.Divide(context, decTotal, intCount, 2);
         }

      public decimal CalcAverageYear(ExtCore_DescDateTime descdatetimeTransaction, DateTime dateBase, DateTime dateLimit, int intYear)
         {
         decimal decTotal = CalcTotalYear(descdatetimeTransaction, dateBase, dateLimit, intYear);
         int     intCount = CalcCountYear(descdatetimeTransaction, dateBase, dateLimit, intYear);

         return ExtCore_Decimal.Divide(context, decTotal, intCount, 2);
         }

      public decimal CalcAverageYtd(ExtCore_DescDateTime descdatetimeTransaction, DateTime dateBase, DateTime dateLimit, int intYear)
         {
         decimal decTotal = CalcTotalYtd(descdatetimeTransaction, dateBase, dateLimit, intYear);
         int     intCount = CalcCountYtd(descdatetimeTransaction, dateBase, dateLimit, intYear);

         return ExtCore_Decimal.Divide(context, decTotal, intCount, 2);
         }
      
      public int CalcCount()
         {
         return CalcCountLifetime();
         }
      
      public int CalcCount(ExtCore_DescDateTime descdatetimeTransaction, int intPeriodType, DateTime dateBase, DateTime dateLimit,
                           int intYear, int intMonth, int intQuarter)
         {
         if (intYear == 0)
            {
            return CalcCountLifetime();
            }

         if (descdatetimeTransaction == null)
            {
            descdatetimeTransaction = sqltable.descdatetimeProcess;

            if (descdatetimeTransaction == null)
               {
               throw new ExtCore_Exception("a transaction date has not been registered for table " + "\"" + 
                                           sqltable.DebugName + "\"");
               }
            }

         switch ((ExtCore_Enum_PeriodType)intPeriodType)
            {
            case ExtCore_Enum_PeriodType.Year:

               return CalcCountYear(descdatetimeTransaction, dateBase, dateLimit, intYear);

            case ExtCore_Enum_PeriodType.Month:

               return CalcCountMonth(descdatetimeTransaction, dateBase, dateLimit, intYear, intMonth);

            case ExtCore_Enum_PeriodType.Quarter:

               return CalcCountQuarter(descdatetimeTransaction, dateBase, dateLimit, intYear, intQuarter);
               
            case ExtCore_Enum_PeriodType.YearToDate:

               return CalcCountYtd(descdatetimeTransaction, dateBase, dateLimit, intYear);

            default:

               break;
            }

         throw new ExtCore_Exception();
         }
      
      public virtual int CalcCountLifetime()
         {
         throw new ExtCore_Exception();
         }

      public virtual int CalcCountMonth(ExtCore_DescDateTime descdatetimeTransaction, DateTime dateBase, DateTime dateLimit, int intYear, int intMonth)
         {
         throw new ExtCore_Exception();
         }

      public virtual int CalcCountQuarter(ExtCore_DescDateTime descdatetimeTransaction, DateTime dateBase, DateTime dateLimit, int intYear, int intQuarter)
         {
         throw new ExtCore_Exception();
         }

      public virtual int CalcCountYear(ExtCore_DescDateTime descdatetimeTransaction, DateTime dateBase, DateTime dateLimit, int intYear)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual int CalcCountYtd(ExtCore_DescDateTime descdatetimeTransaction, DateTime dateBase, DateTime dateLimit, int intYear)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual decimal CalcFirstAmount(ExtCore_DescDateTime descdatetimeTransaction)
         {
         throw new ExtCore_Exception();
         }

      public virtual decimal CalcFirstAmount(ExtCore_DescDateTime descdatetimeTransaction, int intPeriodType, DateTime dateBase, DateTime dateLimit,
                                             int intYear, int intMonth, int intQuarter)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual DateTime CalcFirstDate(ExtCore_DescDateTime descdatetimeTransaction)
         {
         throw new ExtCore_Exception();
         }

      public virtual DateTime CalcFirstDate(ExtCore_DescDateTime descdatetimeTransaction, int intPeriodType, int intYear, int intMonth, int intQuarter)
         {
         throw new ExtCore_Exception();
         }

      public virtual decimal CalcLastAmount(ExtCore_DescDateTime descdatetimeTransaction)
         {
         throw new ExtCore_Exception();
         }

      public virtual decimal CalcLastAmount(ExtCore_DescDateTime descdatetimeTransaction, int intPeriodType, DateTime dateBase, DateTime dateLimit,
                                            int intYear, int intMonth, int intQuarter)
         {
         throw new ExtCore_Exception();
         }

      public virtual DateTime CalcLastDate(ExtCore_DescDateTime descdatetimeTransaction)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual DateTime CalcLastDate(ExtCore_DescDateTime descdatetimeTransaction, int intPeriodType, int intYear, int intMonth, int intQuarter)
         {
         throw new ExtCore_Exception();
         }

      public virtual decimal CalcTotal(ExtCore_DescDateTime descdatetimeTransaction, int intPeriodType, DateTime dateBase, DateTime dateLimit,
                                       int intYear, int intMonth, int intQuarter)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual decimal CalcTotal(ExtCore_DescDecimal descdecimalAmount)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual decimal CalcTotal(ExtCore_DescDateTime descdatetimeTransaction, DateTime dateBase, DateTime dateLimit)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual decimal CalcTotal(ExtCore_DescDecimal descdecimalAmount, ExtCore_DescDateTime descdatetimeTransaction,
                                       DateTime dateBase, DateTime dateLimit)
         {
         throw new ExtCore_Exception();
         }

      public virtual decimal CalcTotalLifetime()
         {
         throw new ExtCore_Exception();
         }
      
      public virtual decimal CalcTotalMonth(ExtCore_DescDateTime descdatetimeTransaction, DateTime dateBase, DateTime dateLimit, int intYear, int intMonth)
         {
         throw new ExtCore_Exception();
         }

      public virtual decimal CalcTotalQuarter(ExtCore_DescDateTime descdatetimeTransaction, DateTime dateBase, DateTime dateLimit, int intYear, int intQuarter)
         {
         throw new ExtCore_Exception();
         }

      public virtual decimal CalcTotalYear(ExtCore_DescDateTime descdatetimeTransaction, DateTime dateBase, DateTime dateLimit, int intYear)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual decimal CalcTotalYtd(ExtCore_DescDateTime descdatetimeTransaction, DateTime dateBase, DateTime dateLimit, int intYear)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual void CancelRecordDeployment()
         {
         throw new ExtCore_Exception();
         }

      public virtual void Checkpoint(ref ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual void CheckpointDynamic(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual void CheckpointDynamicIfLimitReached(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual void CheckpointIfLimitReached(ref ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual void CheckpointIfLimitReached_NoAudit(ref ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual void CloseReader(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual void CloseXmlReader()
         {
         throw new ExtCore_Exception();
         }

      public virtual void CommitAuditTran(ref ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual void CommitAuditTran(ref ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual void CommitAuditTran(ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual void CommitAuditTran(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual Task<int> CommitAuditTran_Async(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual Task<int> CommitAuditTran_Async(ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
         {
         throw new ExtCore_Exception();
         }

      public virtual Task<int> CommitAuditTran_Basic_Async(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual Task<int> CommitAuditTran_Basic_Async(ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
         {
         throw new ExtCore_Exception();
         }

      public virtual string CommitAuditTran_GetCompletedXML(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual int CommitBatchAuditTran(ref ExtCore_SqlConn sqlconn, List<ExtCore_DescObj> listOutputParms)
         {
         throw new ExtCore_Exception();
         }

      public virtual int CommitBatchAuditTran(ref ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }
   
      public virtual void CommitDynamicAuditTran(ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual void CommitDynamicAuditTran(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual void CommitDynamicTran(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual void CommitTran(ref ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual void CommitTran(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual void CommitUpdates(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual void CreateDataColumn(string strName, Type typeObj)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual void CreateDataRow(int intRowInsert)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual void CreateDataRow()
         {
         throw new ExtCore_Exception();
         }
      
      public virtual int CreateDataRow_DateSequence()
         {
         throw new ExtCore_Exception();
         }

      public virtual void CreateDataRow_DetailExtra(ExtCore_SqlTable sqltable, ref bool flgDynamic)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual void CreateDataTable()
         {
         throw new ExtCore_Exception();
         }

      public virtual void CreateIndexes(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual (bool flgCreated, List<string> list) CreateIndexes(ExtCore_SqlConn sqlconn, bool flgConditional= false)
         {
         throw new ExtCore_Exception();
         }

      public virtual List<string> CreateList(ExtCore_DescString descstr)
         {
         throw new ExtCore_Exception();
         }

      public virtual void CreateRecord()
         {
         throw new ExtCore_Exception();
         }

      public virtual void CreateTrigger_Delete(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual void CreateTrigger_Insert(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual void CreateTrigger_Update(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual void CreateUnattachedDataRow()
         {
         throw new ExtCore_Exception();
         }
      
      public virtual void CreateView(ExtCore_SqlConn sqlconn)
         {
         }

      public virtual void DeleteDataTable()
         {
         throw new ExtCore_Exception();
         }

      public virtual void DeleteIndexes(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual void DeleteTrigger_All(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual void DeleteTrigger_Delete(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual void DeleteTrigger_Insert(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual void DeleteTrigger_Update(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual void DeleteTriggers(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual void DeleteTriggersAndIndexes(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual void DeployRecord()
         {
         throw new ExtCore_Exception();
         }

      public virtual void DeployRecord(int intRow)
         {
         throw new ExtCore_Exception();
         }

      public virtual object GetDataTable()
         {
         throw new ExtCore_Exception();
         }

      public virtual bool GetDataTableCreatedStatus()
         {
         throw new ExtCore_Exception();
         }

      public virtual object GetDset()
         {
         throw new ExtCore_Exception();
         }

      public int GetGenericData(int intRow)
         {
         return datalist.GetGenericData(intRow);
         }

      public void GetGenericData(ExtCore_DataRecord datarecord)
         {
         datalist.GetGenericData(datarecord);
         }

      public void GetGenericDataFromCurrentRecord(bool flgAllowDeletedRowAccess)
         {
         }

      public void GetGenericDataFromCurrentRecord(ExtCore_SqlTable sqltable)
         {
         }

      public virtual decimal GetIdentity(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual ExtCore_DataProvider GetInstance()
         {
         throw new ExtCore_Exception();
         }

      public virtual ExtCore_DataList GetList()
         {
         throw new ExtCore_Exception();
         }

      public virtual void Initialize(ExtCore_SqlTable sqltableParm)
         {
         throw new ExtCore_Exception();
         }

      public virtual void LockPrimaryConnection(ref ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual ExtCore_SqlConn OpenConnection(SqlConnectionType connectionType, SqlConnectionUsage connectionUsage, bool flgConditional)
         {
         throw new ExtCore_Exception();
         }

      public virtual void OpenReader(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual void OpenReader_Basic(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual void OpenReader_SqlProc(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual void OpenXmlReader()
         {
         throw new ExtCore_Exception();
         }

      public virtual void RemoveCurrentDataRow()
         {
         throw new ExtCore_Exception();
         }

      public virtual void SqlAlter(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual void SqlClear()
         {
         throw new ExtCore_Exception();
         }

      public virtual void SqlCreate(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual void SqlDelete(ExtCore_SqlConn sqlconn, int intIdentity)
         {
         throw new ExtCore_Exception();
         }

      public virtual void SqlDelete(ExtCore_SqlConn sqlconn, long lngIdentity)
         {
         throw new ExtCore_Exception();
         }

      public virtual int SqlDelete(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual int SqlDeleteJoined(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual string SqlDelete_Batch()
         {
         throw new ExtCore_Exception();
         }

      public virtual string SqlDelete_Batch(ExtCore_SqlParm sqlparm)
         {
         throw new ExtCore_Exception();
         }

      public virtual string SqlDelete_Batch(int intIdentity)
         {
         throw new ExtCore_Exception();
         }

      public virtual string SqlDelete_Batch(string strIdentityParmName)
         {
         throw new ExtCore_Exception();
         }

      public virtual int SqlDelete_QualifiedByJoin(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltableJoin)
         {
         throw new ExtCore_Exception();
         }

      public virtual int SqlDeleteAll(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }
      public virtual void SqlDrop(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual void SqlDropConstraint(ExtCore_SqlConn sqlconn, string strNameConstraint)
         {
         throw new ExtCore_Exception();
         }

      public virtual void SqlDropConstraint_Check(ExtCore_SqlConn sqlconn, ExtCore_SqlCheckConstraint sqlcheckconstraint)
         {
         throw new ExtCore_Exception();
         }

      public virtual void SqlDropConstraint_Foreign(ExtCore_SqlConn sqlconn, ExtCore_DescObj descobj, string strTableRef, string strColumnRef)
         {
         throw new ExtCore_Exception();
         }

      public virtual void SqlDropConstraint_Unique(ExtCore_SqlConn sqlconn, 
                                                   ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4,
                                                   ExtCore_DescObj descobj5, ExtCore_DescObj descobj6, ExtCore_DescObj descobj7)
         {
         throw new ExtCore_Exception();
         }

      public virtual void SqlDropConstraint_Unique(ExtCore_SqlConn sqlconn, List<ExtCore_DescObj> listDescObj)
         {
         throw new ExtCore_Exception();
         }

      public virtual void SqlDropConstraint_Unique(ExtCore_SqlConn sqlconn,
                                                   ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4, ExtCore_DescObj descobj5)
         {
         throw new ExtCore_Exception();
         }

      public virtual void SqlDropConstraint_Unique(ExtCore_SqlConn sqlconn,
                                                   ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4, ExtCore_DescObj descobj5, ExtCore_DescObj descobj6)
         {
         throw new ExtCore_Exception();
         }

      public virtual void SqlDropConstraint_Unique(ExtCore_SqlConn sqlconn,
                                                   ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3)
         {
         throw new ExtCore_Exception();
         }

      public virtual void SqlDropConstraint_Unique(ExtCore_SqlConn sqlconn,
                                                   ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4)
         {
         throw new ExtCore_Exception();
         }

      public virtual void SqlDropConstraint_Unique(ExtCore_SqlConn sqlconn,
                                                   ExtCore_DescObj descobj1, ExtCore_DescObj descobj2)
         {
         throw new ExtCore_Exception();
         }

      public virtual void SqlDropConstraint_Unique(ExtCore_SqlConn sqlconn,
                                                   ExtCore_DescObj descobj1)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual void SqlDropDefaultValue(ExtCore_SqlConn sqlconn, ExtCore_DescObj descobj)
         {
         throw new ExtCore_Exception();
         }

      public virtual void SqlDropIndex(ExtCore_SqlConn sqlconn, List<ExtCore_DescObj> listDescObj)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual void SqlDropIndex(ExtCore_SqlConn sqlconn, ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3,
                                                                ExtCore_DescObj descobj4, ExtCore_DescObj descobj5, ExtCore_DescObj descobj6)
         {
         throw new ExtCore_Exception();
         }

      public virtual void SqlDropIndex(ExtCore_SqlConn sqlconn, ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4, ExtCore_DescObj descobj5)
         {
         throw new ExtCore_Exception();
         }

      public virtual void SqlDropIndex(ExtCore_SqlConn sqlconn, string strName)
         {
         throw new ExtCore_Exception();
         }

      public virtual void SqlDropIndex(ExtCore_SqlConn sqlconn, ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3)
         {
         throw new ExtCore_Exception();
         }

      public virtual void SqlDropIndex(ExtCore_SqlConn sqlconn, ExtCore_DescObj descobj1, ExtCore_DescObj descobj2)
         {
         throw new ExtCore_Exception();
         }

      public virtual void SqlDropIndex(ExtCore_SqlConn sqlconn, ExtCore_DescObj descobj1)
         {
         throw new ExtCore_Exception();
         }

      public virtual void SqlDropIndex(ExtCore_SqlConn sqlconn, ExtCore_DescObj descobj1, ExtCore_DescObj descobj2, ExtCore_DescObj descobj3, ExtCore_DescObj descobj4)
         {
         throw new ExtCore_Exception();
         }

      public virtual void SqlDropView(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual int SqlExecuteNonQuery(ExtCore_SqlConn sqlconn, string strCommand)
         {
         throw new ExtCore_Exception();
         }

      public virtual int SqlExecuteNonQuery(ExtCore_SqlConn sqlconn, string strCommand, ExtCore_SqlParmList sqlparmlist)
         {
         throw new ExtCore_Exception();
         }

      public virtual int SqlGetCount(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual Task<int> SqlGetCount_Async(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual void SqlInsert(ExtCore_SqlConn sqlconn, bool flgIfNotExists)
         {
         throw new ExtCore_Exception();
         }

      public virtual void SqlInsert(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual string SqlInsert_Batch()
         {
         throw new ExtCore_Exception();
         }

      public virtual string SqlInsert_Batch(ExtCore_SqlParmList sqlparmlist)
         {
         throw new ExtCore_Exception();
         }

      public virtual void SqlInsert_ForUseByImportFunction(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual void SqlInsert_ForUseByImportFunction(ExtCore_SqlConn sqlconn, bool flgIfNotExists)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual void SqlInsert_WithMinimumKey(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual void SqlInsertIfNotFound(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual void SqlInsertIfNotFound(ExtCore_SqlConn sqlconn, bool flgUpdateWhenFound)
         {
         throw new ExtCore_Exception();
         }

      public virtual string SqlInsertIfNotFound_Batch(bool flgUpdateWhenFound)
         {
         throw new ExtCore_Exception();
         }

      public virtual void SqlLoad(ExtCore_SqlConn sqlconn, bool flgClear)
         {
         throw new ExtCore_Exception();
         }

      public virtual void SqlLoad(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual Task<int> SqlLoad_Async(ExtCore_SqlConn sqlconn, bool flgClear)
         {
         throw new ExtCore_Exception();
         }

      public virtual Task<int> SqlLoad_Async(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual void SqlLoadExtra(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual void SqlLoadList(ExtCore_SqlConn sqlconn, bool flgClear)
         {
         throw new ExtCore_Exception();
         }

      public virtual void SqlLoadList(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual void SqlLoadList_AutoRefresh(ExtCore_SqlConn sqlconn, bool flgClear)
         {
         throw new ExtCore_Exception();
         }

      public virtual void SqlLoadList_AutoRefresh(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual int SqlRead(ExtCore_SqlConn sqlconn, string strWhere, bool flgDeferEventProcessing)
         {
         throw new ExtCore_Exception();
         }

      public virtual int SqlRead(ExtCore_SqlConn sqlconn, long longKey, bool flgDeferEventProcessing)
         {
         throw new ExtCore_Exception();
         }

      public virtual int SqlRead(ExtCore_SqlConn sqlconn, int intKey, bool flgDeferEventProcessing)
         {
         throw new ExtCore_Exception();
         }

      public virtual int SqlRead(ExtCore_SqlConn sqlconn, bool flgDeferEventProcessing)
         {
         throw new ExtCore_Exception();
         }

      public virtual int SqlRead(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual int SqlRead(ExtCore_SqlConn sqlconn, long longKey)
         {
         throw new ExtCore_Exception();
         }

      public virtual int SqlRead(ExtCore_SqlConn sqlconn, int intKey)
         {
         throw new ExtCore_Exception();
         }

      public virtual int SqlRead(ExtCore_SqlConn sqlconn, string strWhere)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual Task<int> SqlRead_Async(ExtCore_SqlConn sqlconn, int intKey, bool flgDeferEventProcessing)
         {
         throw new ExtCore_Exception();
         }

      public virtual Task<int> SqlRead_Async(ExtCore_SqlConn sqlconn, string strWhere, bool flgDeferEventProcessing)
         {
         throw new ExtCore_Exception();
         }

      public virtual Task<int> SqlRead_Async(ExtCore_SqlConn sqlconn, bool flgDeferEventProcessing)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual Task<int> SqlRead_Async(ExtCore_SqlConn sqlconn, long longKey, bool flgDeferEventProcessing)
         {
         throw new ExtCore_Exception();
         }

      public virtual Task<int> SqlRead_Async(ExtCore_SqlConn sqlconn, long longKey)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual Task<int> SqlRead_Async(ExtCore_SqlConn sqlconn, int intKey)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual Task<int> SqlRead_Async(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual Task<int> SqlRead_Async(ExtCore_SqlConn sqlconn, string strWhere)
         {
         throw new ExtCore_Exception();
         }

      public virtual int SqlRead_WhereDesc(ExtCore_SqlConn sqlconn, ExtCore_DescString descstr, string strValue)
         {
         throw new ExtCore_Exception();
         }

      public virtual int SqlRead_WhereDesc(ExtCore_SqlConn sqlconn, ExtCore_DescString descstr, int intOperator, string strValue)
         {
         throw new ExtCore_Exception();
         }

      public virtual int SqlRead_WhereDesc(ExtCore_SqlConn sqlconn, ExtCore_DescInteger descint, int intValue)
         {
         throw new ExtCore_Exception();
         }

      public virtual int SqlRead_WhereDesc(ExtCore_SqlConn sqlconn, ExtCore_DescInteger descint, int intOperator, int intValue)
         {
         throw new ExtCore_Exception();
         }

      public virtual int SqlRead_WhereParms(ExtCore_SqlConn sqlconn, ExtCore_SqlParmList sqlparmlist)
         {
         throw new ExtCore_Exception();
         }

      public virtual int SqlRead_WhereParms(ExtCore_SqlConn sqlconn, List<ExtCore_SqlParm> listSqlParm)
         {
         throw new ExtCore_Exception();
         }

      public virtual int SqlReadConditional(ExtCore_SqlConn sqlconn, long longKey, bool flgDeferEventProcessing)
         {
         throw new ExtCore_Exception();
         }

      public virtual int SqlReadConditional(ExtCore_SqlConn sqlconn, int intKey, bool flgDeferEventProcessing)
         {
         throw new ExtCore_Exception();
         }

      public virtual int SqlReadConditional(ExtCore_SqlConn sqlconn, bool flgDeferEventProcessing)
         {
         throw new ExtCore_Exception();
         }

      public virtual int SqlReadConditional(ExtCore_SqlConn sqlconn, ExtCore_SqlParmList sqlparmlist, bool flgDeferEventProcessing)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual int SqlReadConditional(ExtCore_SqlConn sqlconn, long longKey)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual int SqlReadConditional(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }
      
      public virtual int SqlReadConditional(ExtCore_SqlConn sqlconn, ExtCore_SqlParmList sqlparmlist)
         {
         throw new ExtCore_Exception();
         }

      public virtual int SqlReadConditional(ExtCore_SqlConn sqlconn, int intKey)
         {
         throw new ExtCore_Exception();
         }

      public virtual void SqlUpdate(ExtCore_SqlConn sqlconn, long longIdentity)
         {
         throw new ExtCore_Exception();
         }

      public virtual int SqlUpdate(ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }

      public virtual string SqlUpdate_Batch(long longIdentity)
         {
         throw new ExtCore_Exception();
         }

      public virtual string SqlUpdate_Batch(string strIdentityParmName)
         {
         throw new ExtCore_Exception();
         }

      public virtual string SqlUpdate_Batch(ExtCore_SqlParm sqlparm)
         {
         throw new ExtCore_Exception();
         }

      public virtual string SqlUpdate_Batch()
         {
         throw new ExtCore_Exception();
         }

      public void ThrowError_DataError(string strSourceLoc)
         {
         throw new Exception(strSourceLoc + " - data error -- please retry");
         }
      
      public void ThrowError_DataError(string strSourceLoc, string strError)
         {
         throw new Exception(strSourceLoc + " - data error: " + "\"" + strError + "\"");
         }

      public void ThrowError_DataTableNotCreated(string strSourceLoc)
         {
         throw new Exception(strSourceLoc + " - data table has not been created for table " + "\"" + sqltable.DebugName + "\"");
         }

      public virtual void UnlockPrimaryConnection(ref ExtCore_SqlConn sqlconn)
         {
         throw new ExtCore_Exception();
         }
      }
   }
