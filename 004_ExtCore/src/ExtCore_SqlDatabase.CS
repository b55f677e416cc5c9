using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using ExtCore;
using System.Collections.Generic;

namespace ExtCore
{
   public partial class ExtCore_SqlDatabase : ExtCore_Database
   {
      public void BeginBatchAuditTran(int intBufferMaxSize, ref ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
      { // Batch transactions (only available with MS SQL SERVER) permit a stream of statements to be submitted
         // together as a single SQL batch.  The GO statement will be placed at the end of the stream to submit the entire buffer as a batch.
         // Execution of the batch can be forced by exceeding the buffer size threshold.

         if (sqlconn != null)
         {
            throw new ExtCore_Exception("Transaction already active");
         }
         // Locate the primary connection for this thread
         LockPrimaryConnection(ref sqlconn);

         try
         {
            if (TransactionActive)
            {
               throw new ExtCore_Exception("Transaction already active.  Active transaction = " + TransactionDescription);
            }
            // This method is invoked when the audit transaction is described by the information in the
            // description field.
            if (strDescription == null)
            {
               TransactionDescription = "<Audit transaction description not supplied at begin transaction>";
               strDescription = "";
            }
            else
            {
               if (strDescription.Length > 255)
               {
                  strDescription = strDescription.Substring(0, 255);
               }
               TransactionDescription = strDescription;
               strDescription = strDescription.Replace("'", "''");
            }
            TransactionDescriptionContinue = "Continue - " + TransactionDescription;

            TransactionRefType = intRefType;
            TransactionRefKey = intRefKey;

            TransactionActive = true;
            TransactionAudit = true;
            TransactionBatchMode = true;

            // Initialize our batch buffer
            BatchOpen(intBufferMaxSize);

            // Add the necessary code to initiate the batch audit transaction
            string strExec;
            strExec = BeginBatchAuditTran_Detail(intRefType, intRefKey, strDescription);

            // Now add this code to the batch buffer
            BatchBuild(strExec);
         }

         catch (Exception ex)
         {
            // Reset global flags
            BatchBuffer = null;

            TransactionRefType = 0;
            TransactionRefKey = 0;

            TransactionActive = false;
            TransactionAudit = false;
            TransactionBatchMode = false;

            // The unlocking of the primary connection must occurr
            // only during an error since CommitAuditTran must occurr
            // using the same primary connection.
            UnlockPrimaryConnection(ref sqlconn);

            throw;
         }
      }

      public string BeginBatchAuditTran_Detail(int intRefType, int intRefKey, string strDescription)
      {
         string strExec = "";
         if (BatchHeader != null)
         {
            strExec += BatchHeader;
         }
         strExec += "DECLARE @TRANSACTIONKEY bigint" + "\n";
         strExec += "SET XACT_ABORT ON" + "\n";
         strExec += "BEGIN TRAN" + "\n";
         strExec += "INSERT INTO " + ExtCore_TableNames.UpdateTransaction + "\n";
         strExec += "(" + "\n";
         strExec += ExtCore_SqlTable.GetName(context, "CL043155"); // Session Key
         strExec += ",CL043198"; // Reference Type
         strExec += ",CL043197"; // Reference Key
         strExec += ",CL043199"; // Transaction Description
         strExec += ",CL043153"; // Transaction Date
         strExec += ",CL043196"; // Scope

         strExec += ")" + "\n";
         strExec += "VALUES" + "\n";
         strExec += "(" + "\n";
         strExec += SessionKey.ToString();
         strExec += "," + intRefType.ToString();
         strExec += "," + intRefKey.ToString();
         strExec += ",'" + strDescription + "'";
         strExec += ",GETDATE()";
         strExec += "," + 2.ToString(); // Scope

         strExec += ")" + "\n";
         strExec += "IF @@ROWCOUNT <> 1" + "\n";
         strExec += "   RAISERROR ('BeginAuditTran - Unable to create transaction record', 11, 1)" + "\n";
         strExec += "SET @TRANSACTIONKEY = @@IDENTITY" + "\n";
         strExec += "DECLARE @CONTEXT binary(8)" + "\n";
         strExec += "SET @CONTEXT = CAST (@TRANSACTIONKEY AS BINARY(8))" + "\n";
         strExec += "SET CONTEXT_INFO @CONTEXT" + "\n";

         return strExec;
      }

      // This method begins a SQL connection that performs DYNAMIC audit
      // transaction processing.  The transaction has no context with respect to the
      // primary table connection, sqlconnPrimary, but is in fact independent.
      // The invocation of the begin and commit tran methods performs updates
      // to the database.
      public void BeginDynamicAudit(int intCheckpointMaximum,
                                    ExtCore_SqlConn sqlconn,
                                    int intSessionKey,
                                    int intRefType,
                                    int intRefKey,
                                    string strDescription)
      {
         // Checkpointing does not apply to independent transactions, since any transaction that spans more
         // than a single statement is essentially a checkpoint can fail.
         // Connection type is set when actual connection open occurrs
         VerifyDynamicConnection(sqlconn);

         if (strDescription == null)
         {
            strDescription = "<Audit transaction description not supplied at begin transaction>";
         }
         else
         {
            if (strDescription.Length > 255)
            {
               strDescription = strDescription.Substring(0, 255);
            }
            strDescription = strDescription.Replace("'", "''");
         }

         sqlconn.BeginTran();

         SqlDataReader rdr;
         StringBuilder sbExec;
         ExtCore_SqlParmList sp;
         sbExec = new StringBuilder(4096);
         sbExec.AppendLine("DECLARE @TRANSACTIONKEY bigint");

         try
         {
            sbExec.AppendLine("INSERT INTO " + ExtCore_TableNames.UpdateTransaction);
            ExtCore_StringBuilder.OpenList(sbExec);
            sbExec.Append(ExtCore_SqlTable.GetName(context, "CL043155")); // Session Key
            ExtCore_StringBuilder.AppendListItem(sbExec, "CL043198"); // Reference Type
            ExtCore_StringBuilder.AppendListItem(sbExec, "CL043197"); // Reference Key
            ExtCore_StringBuilder.AppendListItem(sbExec, "CL043199"); // Transaction Description
            ExtCore_StringBuilder.AppendListItem(sbExec, "CL043153"); // Transaction Date
            ExtCore_StringBuilder.AppendListItem(sbExec, "CL043196"); // Scope
            ExtCore_StringBuilder.CloseList(sbExec);
            sbExec.AppendLine();

            sbExec.AppendLine("VALUES");
            ExtCore_StringBuilder.OpenList(sbExec);
            sbExec.Append(SessionKeyName);
            ExtCore_StringBuilder.AppendListItem(sbExec, "@TRANREFTYPE");
            ExtCore_StringBuilder.AppendListItem(sbExec, "@TRANREFKEY");
            ExtCore_StringBuilder.AppendListItem(sbExec, "@TRANDESCRIPTION");
            ExtCore_StringBuilder.AppendListItem(sbExec, "GETDATE()");
            ExtCore_StringBuilder.AppendListItem(sbExec, 2);
            ExtCore_StringBuilder.CloseList(sbExec);
            sbExec.AppendLine();

            sbExec.AppendLine("IF @@ROWCOUNT <> 1");
            sbExec.AppendLine("   RAISERROR ('BeginAuditTran - Unable to create transaction record', 11, 1)");
            sbExec.AppendLine("SET @TRANSACTIONKEY = @@IDENTITY");
            sbExec.AppendLine("DECLARE @CONTEXT binary(8)");
            sbExec.AppendLine("SET @CONTEXT = CAST (@TRANSACTIONKEY AS BINARY(8))");
            sbExec.AppendLine("SET CONTEXT_INFO @CONTEXT");
            sbExec.AppendLine("SELECT @TRANSACTIONKEY");

            sp = new ExtCore_SqlParmList(context);
            sp.AddParm_Integer(SessionKeyName, intSessionKey);
            sp.AddParm_Integer("@TRANREFTYPE", intRefType);
            sp.AddParm_Integer("@TRANREFKEY", intRefKey);
            sp.AddParm_String("@TRANDESCRIPTION", strDescription);

            rdr = ExecuteReader(sqlconn, sbExec.ToString(), sp.SqlParms);
            try
            {
               rdr.Read();
               sqlconn.TransactionKey = (long)rdr.GetValue(0);
            }
            finally
            {
               rdr.Close();
               rdr.Dispose();
            }
         }
         catch (Exception ex)
         {
            sqlconn.RollbackTran();
            throw;
         }

         sqlconn.TransactionRefType = intRefType;
         sqlconn.TransactionRefKey = intRefKey;
         sqlconn.TransactionDescription = strDescription;

         sqlconn.CheckpointMaximum = intCheckpointMaximum;
         sqlconn.CheckpointCounter = 0;
         sqlconn.TransactionAudit = true;
      }

      // This method begins a SQL connection that performs DYNAMIC audit
      // transaction processing.  The transaction has no context with respect to the
      // primary table connection, sqlconnPrimary, but is in fact independent.
      // The invocation of the begin and commit tran methods result in updates
      // to the database.
      public void BeginDynamicAuditTran(ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
      {
         BeginDynamicAuditTran(0, sqlconn, 0, intRefType, intRefKey, strDescription);
      }
      public void BeginDynamicAuditTran(ExtCore_SqlConn sqlconn, int intSessionKey, int intRefType, int intRefKey, string strDescription)
      {
         BeginDynamicAuditTran(0, sqlconn, intSessionKey, intRefType, intRefKey, strDescription);
      }
      public void BeginDynamicAuditTran(int intCheckpointMaximum,
                                       ExtCore_SqlConn sqlconn,
                                       int intRefType,
                                       int intRefKey,
                                       string strDescription)
      {
         BeginDynamicAuditTran(intCheckpointMaximum, sqlconn, 0, intRefType, intRefKey, strDescription);
      }
      public void BeginDynamicAuditTran(int intCheckpointMaximum,
                                       ExtCore_SqlConn sqlconn,
                                       int intSessionKey,
                                       int intRefType,
                                       int intRefKey,
                                       string strDescription)
      {
         if (context.@global.AuditTransactions == false)
         {
            BeginDynamicTran(intCheckpointMaximum, sqlconn);
            return;
         }
         if (sqlconn.AuditTransactions == false)
         {  // Allow based on connection setting when global setting is TRUE.
            BeginDynamicTran(intCheckpointMaximum, sqlconn);
            return;
         }
         // Connection type is set when actual connection open occurrs
         VerifyDynamicConnection(sqlconn);

         // Transaction must not already be active
         VerifyDynamicTransactionNotActive(sqlconn);

         // Transactions are the smallest unit of work executed during recovery, and thus must not contain a begin/commit transaction pair.
         // Check to verify this requirement is met.
         if (sqlconn.SqlRecovery != null)
         {
            if (sqlconn.SqlRecovery.BeginTranExecuted)
            {
               throw new ExtCore_Exception("The SqlTransaction class must execute no more than one BeginTran call");
            }
         }

         // SessionKey may be specified, if not internal process is already running in recovery mode
         if (intSessionKey == 0)
         {
            intSessionKey = (int)sqlconn.SessionKey; // Uses Session associated with this connection
         }
         if (intSessionKey == 0)
         {
            ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc("BeginDynamicAuditTran"), "Database = " + DatabaseNameProperty + " Session Key = 0", ExtCore_EventLogEntryType.Error);
            throw new ExtCore_Exception((string)null);
         }

         // TIMER STEP
         try
         {
            // All updatable databases must perform processing as an audit transaction.  Simply provide default values
            // when they are not explicitly provided.

            // Record the time at which the transaction was started.  This can be used to note the point at which a
            // block of transactions was started.
            sqlconn.timeTransactionStarted = DateTime.Now;
            BeginDynamicAudit(intCheckpointMaximum, sqlconn, intSessionKey, intRefType, intRefKey, strDescription);
         }
         catch (Exception ex)
         {
            throw;
         }
         if (sqlconn.SqlRecovery != null)
         {
            sqlconn.SqlRecovery.BeginTranExecuted = true;
         }
      }

      // This method begins a SQL connection that performs DYNAMIC transaction
      // processing.  The transaction has no context with respect to the
      // primary table connection, sqlconnPrimary, but is in fact independent.
      // The invocation of the begin and commit tran methods will have no
      // effect on the primary table connection, nor will in any
      // way interfere with the primary table connections ability to
      // checkpoint.
      public void BeginDynamicTran(ExtCore_SqlConn sqlconn)
      {
         BeginDynamicTran(0, sqlconn);
      }
      public void BeginDynamicTran(int intCheckpointMaximum, ExtCore_SqlConn sqlconn)
      {
         // Connection type is set when actual connection open occurrs
         VerifyDynamicConnection(sqlconn);

         // Transaction must not already be active
         VerifyDynamicTransactionNotActive(sqlconn);

         // Transactions are the smallest unit of work executed during recovery, and thus must not contain a begin/commit transaction pair.
         // Check to verify this requirement is met.
         if (sqlconn.SqlRecovery != null)
         {
            if (sqlconn.SqlRecovery.BeginTranExecuted)
            {
               throw new ExtCore_Exception("The SqlTransaction class must execute no more than one BeginTran call");
            }
         }

         // Record the time at which the transaction was started.  This can be used to note the point at which a
         // block of transactions was started.
         sqlconn.timeTransactionStarted = DateTime.Now;

         sqlconn.BeginTran();

         sqlconn.CheckpointMaximum = intCheckpointMaximum;
         sqlconn.CheckpointCounter = 0;
         sqlconn.TransactionDescription = "<Non-Audited Transaction>";
         if (sqlconn.SqlRecovery != null)
         {
            sqlconn.SqlRecovery.BeginTranExecuted = true;
          }
      }

      public override void BeginTran(ref ExtCore_SqlConn sqlconn)
      {
         BeginTran(0, ref sqlconn);
      }
      public override void BeginTran(int intCheckpointMaximum, ref ExtCore_SqlConn sqlconn)
      {
         if (sqlconn != null)
         {
            if ((sqlconn.ConnectionType == SqlConnectionType.Dynamic) || (sqlconn.ConnectionType == SqlConnectionType.SqlProc))
            {
               BeginDynamicTran(intCheckpointMaximum, sqlconn);
               return;
            }
            throw new ExtCore_Exception("Transaction already active");
         }
         // Locate the primary connection for this thread
         LockPrimaryConnection(ref sqlconn);

         try
         {
            VerifyTransactionNotActive();

            ExecuteNonQuery(sqlconn, "BEGIN TRAN");

            CheckpointMaximum = intCheckpointMaximum;
            CheckpointCounter = 0;
            TransactionActive = true;
            TransactionAudit = false;
            TransactionDescription = "<Non-Audited Transaction>";
         }
         catch (Exception ex)
         {
            TransactionActive = false;
            // Make much effort to unlock the primary connection on exception
            UnlockPrimaryConnection(ref sqlconn);

            throw;
         }
      }

      public override void BeginTran(ExtCore_SqlConn sqlconn)
      {
         BeginTran(0, sqlconn);
      }

      public override void BeginTran(int intCheckpointMaximum, ExtCore_SqlConn sqlconn)
      {
         BeginDynamicTran(intCheckpointMaximum, sqlconn);
         return;
      }

      public virtual int CheckIntegrity(out string strMessage)
      {
         strMessage = "OK";
         return 0;
      }

      public override void Checkpoint(ref ExtCore_SqlConn sqlconn)
      {
         // Invocation of this method does not apply to connections that are dynamic, but many utility processes
         // still use this method.
         if (sqlconn.ConnectionType == SqlConnectionType.Dynamic)
         {
            CheckpointDynamic(sqlconn);
            return;
         }

         VerifyTransactionActive();
         if (context.@global.AuditTransactions)
         {
            CommitAuditTran(ref sqlconn);
            if (PauseIfRequested != null)
            {
               PauseIfRequested();
            }

            if (DelayBetweenTransactions != 0)
            {
               // Permit the thread to receive events which otherwise become enqueued due to DCOM marshalling
               // activity.  Pauses for events, but does not waste CPU.
               ExtCore_Thread.SleepWhileProcessingEvents(context, DelayBetweenTransactions); // In milliseconds
            }

            BeginAuditTran(CheckpointMaximum, ref sqlconn, 0, 0, "Checkpoint/Continue");
            CheckpointCounter = 0;
         }
         else
         {
            if (sqlconn != sqlconnPrimary)
            {
               throw new ExtCore_Exception((string)null);
            }
            ExecuteNonQuery(sqlconn, "COMMIT TRAN");

            if (DelayBetweenTransactions != 0)
            {
               // Permit the thread to receive events which otherwise become enqueued due to DCOM marshalling
               // activity.  Pauses for events, but does not waste CPU.
               ExtCore_Thread.SleepWhileProcessingEvents(context, DelayBetweenTransactions); // In milliseconds
            }

            ExecuteNonQuery(sqlconn, "BEGIN TRAN");
            CheckpointCounter = 0;
         }
      }

      public void CheckpointDynamic(ExtCore_SqlConn sqlconn)
      {
         // Connection type is set when actual connection open occurrs
         VerifyDynamicConnection(sqlconn);
         VerifyDynamicTransactionActive(sqlconn);
         if (context.@global.AuditTransactions)
         {
            CommitDynamicAuditTran(sqlconn);
            if (PauseIfRequested != null)
            {
               PauseIfRequested();
            }

            if (sqlconn.DelayBetweenTransactions != 0)
            {
               // Permit the thread to receive events which otherwise become enqueued due to DCOM marshalling
               // activity.  Pauses for events, but does not waste CPU.
               ExtCore_Thread.SleepWhileProcessingEvents(context, sqlconn.DelayBetweenTransactions); // In milliseconds
            }

            BeginDynamicAuditTran(sqlconn.CheckpointMaximum, sqlconn, 0, 0, "Checkpoint/Continue");
            sqlconn.CheckpointCounter = 0;
         }
         else
         {
            ExecuteNonQuery(sqlconn, "COMMIT TRAN");

            if (sqlconn.DelayBetweenTransactions != 0)
            {
               // Permit the thread to receive events which otherwise become enqueued due to DCOM marshalling
               // activity.  Pauses for events, but does not waste CPU.
               ExtCore_Thread.SleepWhileProcessingEvents(context, sqlconn.DelayBetweenTransactions); // In milliseconds
            }

            ExecuteNonQuery(sqlconn, "BEGIN TRAN");
            sqlconn.CheckpointCounter = 0;
         }
      }

      // This method increments the checkpoint counter for recovery-less connections,
      // where the recovery information is maintained by the calling program.
      public void CheckpointDynamicIfLimitReached(ExtCore_SqlConn sqlconn)
      {
         sqlconn.CheckpointCounter++;
         if (sqlconn.CheckpointCounter > sqlconn.CheckpointMaximum)
         {
            CheckpointDynamic(sqlconn);
         }
      }

      public void Checkpoint_NoAudit(ref ExtCore_SqlConn sqlconn)
      {
         // This method is used to guarantee no auditing Checkpoint is taken.
         // This method is used by the audit audit purge utility and
         // is intended to be executed as part of a non-recoverable transaction
         // that then proceeds to invoke several begin and commit transaction audit methods
         // that either *have not been* or *will never be* committed -- namely
         // COMMIT STRAN/TRAN WITH MARK was executed with the CommitBatchAuditTran_NoAudit medthod.
         VerifyTransactionActive();

         if (sqlconn != sqlconnPrimary)
         {
            throw new ExtCore_Exception((string)null);
         }
         ExecuteNonQuery(sqlconn, "COMMIT TRAN");
         ExecuteNonQuery(sqlconn, "BEGIN TRAN");
         CheckpointCounter = 0;
      }

      public override void CheckpointIfLimitReached(ref ExtCore_SqlConn sqlconn)
      {
         // Assesses if the current checkpoint count has exceeded the checkpoint counter, and
         // if so becomes the mechanism to perform the proper checkpoint processing.

        if (sqlconn.ConnectionType == SqlConnectionType.Dynamic)
        {  // For Dynamic Connections, control the checkpointing process with the connection object
           CheckpointDynamicIfLimitReached(sqlconn);
           return;
        }
        CheckpointCounter++;
         if (CheckpointCounter > CheckpointMaximum)
         {
            Checkpoint(ref sqlconn);
         }
      }

      public override void CheckpointIfLimitReached_NoAudit(ref ExtCore_SqlConn sqlconn)
      {
         // Assesses if the current checkpoint count has exceeded the checkpoint counter, and
         // if so becomes the mechanism to perform the proper checkpoint processing.
         CheckpointCounter++;
         if (CheckpointCounter > CheckpointMaximum)
         {
            Checkpoint_NoAudit(ref sqlconn);
         }
      }

      // This helper method is invoked by CommitAuditTran and CommitDynamicAuditTran to build and
      // execute the SQL that completes an audit transaction
      public void CommitAudit(ExtCore_SqlConn sqlconn)
      {
         CommitAudit(sqlconn, 0, 0, null, true);
      }
      public void CommitAudit(ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription, bool flgPerformCommit = true)
      {
         ExtCore_SqlParmList sp;
         string strExec = "";

         // Retrieve the transaction key that identifies our audit transaction.
         strExec += "DECLARE @TRANSACTIONKEY bigint" + "\n";
         if (SQLVersion == 49140)
         {
            strExec += "DECLARE @CONTEXT binary(128)" + "\n";
            strExec += "SET @CONTEXT = (SELECT context_info FROM master.dbo.sysprocesses WHERE spid = @@SPID)" + "\n";
            strExec += "SET @TRANSACTIONKEY = CAST (SUBSTRING (@CONTEXT, 1, 8) AS bigint)" + "\n";
         }
         else
         {
            strExec += "SET @TRANSACTIONKEY = CAST (SUBSTRING (CONTEXT_INFO (), 1, 8) AS bigint)" + "\n";
         }

         if (strDescription == null)
         {
            // No transaction will be recorded.  Too wasteful to allow the caller to omit this information
            strExec += "UPDATE " + ExtCore_TableNames.UpdateTransaction + " SET \n";
            strExec += "CL043196" + "=" + 0.ToString() + "\n";
            strExec += "WHERE CL043154" + "=@TRANSACTIONKEY" + "\n";
            strExec += "IF @@ROWCOUNT <> 1" + "\n";
            strExec += "   RAISERROR ('CommitAuditTran - Unable to update transaction record', 11, 1)" + "\n";
            if (flgPerformCommit)
            {
               strExec += "COMMIT TRAN" + "\n";
            }

            ExecuteNonQuery(sqlconn, strExec);
         }
         else
         {
            if (strDescription.Length > 255)
            {
               strDescription = strDescription.Substring(0, 255);
            }
            strExec += "UPDATE " + ExtCore_TableNames.UpdateTransaction + " SET \n";
            strExec += "CL043198" + "=" + TranRefType + "\n";
            strExec += "," + "CL043197" + "=" + TranRefKey + "\n";
            strExec += "," + "CL043199" + "=" + TranDescription + "\n";
            strExec += "," + "CL043196" + "=" + 0.ToString() + "\n";
            strExec += "WHERE CL043154" + "=@TRANSACTIONKEY" + "\n";
            strExec += "IF @@ROWCOUNT <> 1" + "\n";
            strExec += "   RAISERROR ('CommitAuditTran - Unable to update transaction record', 11, 1)" + "\n";

            sp = new ExtCore_SqlParmList(context);
            sp.AddParm_Integer(TranRefType, intRefType);
            sp.AddParm_Integer(TranRefKey, intRefKey);
            sp.AddParm_String(TranDescription, strDescription);
            ExecuteNonQuery(sqlconn, strExec, sp);
            if (flgPerformCommit)
            {
               strExec = "COMMIT TRAN";

               ExecuteNonQuery(sqlconn, strExec);
            }
         }
         TransactionAudit = false;
      }

      // This method commits an audit transaction, and is to be preceeded by
      // invoking BeginAuditTran or BeginBatchAuditTran.
      // All COMMIT TRANS must be preceeded by invoking this method
      public override void CommitAuditTran(ref ExtCore_SqlConn sqlconn)
      {
         CommitAuditTran(ref sqlconn, 0, 0, null);
      }
      public override void CommitAuditTran(ref ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
      {
         if (context.@global.AuditTransactions == false)
         {
            CommitTran(ref sqlconn);
            return;
         }
         // For a connection that is using dynamic SQL, the Begin and Commit transaction
         // method must operate without using any existing connection.  This differs from a
         // non-dynamic connection in which the session is manually recorded (as a context setting)
         if ((sqlconn.ConnectionType == SqlConnectionType.Dynamic) || (sqlconn.ConnectionType == SqlConnectionType.SqlProc))
         {
            CommitDynamicAuditTran(sqlconn, intRefType, intRefKey, strDescription);
            return;
         }
         try
         {
            if (sqlconn == null)
            {
               throw new ExtCore_Exception("Transaction not active");
            }
            VerifyTransactionActive();
            if (TransactionAudit == false)
            {
               throw new ExtCore_Exception("Audit transaction not active.");
            }
            if (TransactionBatchMode == true)
            {
               throw new ExtCore_Exception("This is a BATCH audit transaction -- inappropriate call.");
            }
            if (BatchBuffer != null)
            {
               // The Batch buffer can be non-null for a non-batch transaction.
               // This is a vestige of the batch transaction processing that causes the batch
               // buffer to be non-null during an error, and then null during a commit.
               // At the time of the error, the batch buffer gets deleted upon the rollback.
               throw new ExtCore_Exception("Batch buffer is still open, implying BatchClose has not been called.");
            }

            VerifyConnectionIsPrimary(sqlconn);
            CommitAudit(sqlconn, intRefType, intRefKey, strDescription);
         }
         finally
         {
            TransactionActive = false;
            SessionTransactionCount++;
            CheckpointTransactionCount++;

            if (context.@global.IsSqlProc)
            {
               sqlconn = null; // This is here because DisposeDatabaseTable causes the object to be closed and released.
            }
            else
            {
               UnlockPrimaryConnection(ref sqlconn);
            }
         }
      }

      // This method commits an audit transaction, and is to be preceeded by
      // invoking BeginAuditTran or BeginBatchAuditTran.
      // All COMMIT TRANS must be preceeded by invoking this method
      public override void CommitAuditTran(ExtCore_SqlConn sqlconn)
      {
         CommitAuditTran(sqlconn, 0, 0, null);
      }
      public override void CommitAuditTran(ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
      {
         CommitDynamicAuditTran(sqlconn, intRefType, intRefKey, strDescription);
      }

      public int CommitBatchAuditTran(ref ExtCore_SqlConn sqlconn)
      {
         return CommitBatchAuditTran(ref sqlconn, null);
      }
      public int CommitBatchAuditTran(ref ExtCore_SqlConn sqlconn, List<ExtCore_DescObj> listOutputParms)
      {
         try
         {
            if (sqlconn == null)
            {
               throw new ExtCore_Exception("Transaction not active");
            }
            VerifyTransactionActive();
            if (TransactionAudit == false)
            {
               throw new ExtCore_Exception("Audit transaction not active.");
            }
            if (TransactionBatchMode == false)
            {
               throw new ExtCore_Exception("This is not a BATCH audit transaction -- inappropriate call.");
            }

            VerifyConnectionIsPrimary(sqlconn);

            string strExec;
            strExec = CommitBatchAuditTran_Detail();
            BatchBuffer += strExec;
            return BatchClose(listOutputParms);
         }
         finally
         {
            TransactionActive = false;
            TransactionAudit = false;
            TransactionBatchMode = false;
            BatchBuffer = null;
            SessionTransactionCount++;
            CheckpointTransactionCount++;
            UnlockPrimaryConnection(ref sqlconn);
         }
      }

      public string CommitBatchAuditTran_Detail()
      {
         string strExec = "";
         strExec += "UPDATE " + ExtCore_TableNames.UpdateTransaction + " SET \n";
         strExec += "CL043196 = " + 0.ToString() + "\n";
         strExec += "WHERE CL043154 = @TRANSACTIONKEY" + "\n";
         strExec += "IF @@ROWCOUNT <> 1" + "\n";
         strExec += "   RAISERROR ('CommitBatchAuditTran - Unable to update transaction record', 11, 1)" + "\n";
         strExec += "COMMIT TRAN\n";
         return strExec;
      }
      // This method commits an independent transaction that provides an audit capability for
      // connections where DYNAMIC SQL is being used for updates.
      // 
      // The "LastUpdate" fields are not filled-in and are not used for recovery.  All non-durable
      // database updates using dynamic SQL update can simply be updated and are not
      // recoverable in the event of process stoppage.
      public override void CommitDynamicAuditTran(ExtCore_SqlConn sqlconn)
      {
         CommitDynamicAuditTran(sqlconn, 0, 0, null);
      }
      public override void CommitDynamicAuditTran(ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
      {
         if (context.@global.AuditTransactions == false)
         {
            CommitDynamicTran(sqlconn);
            return;
         }
         if (sqlconn.AuditTransactions == false)
         { // This can be used to override the context when this is set to TRUE.
            CommitDynamicTran(sqlconn);
            return;
         }
         VerifyDynamicConnection(sqlconn);
         try
         {
            VerifyDynamicTransactionActive(sqlconn);
            if (sqlconn.TransactionAudit == false)
            {
               throw new ExtCore_Exception("Audit transaction not active.");
            }
            try
            {
               CommitAudit(sqlconn, intRefType, intRefKey, strDescription, false);
               sqlconn.CommitTran();
            }
            catch (Exception ex)
            {
               sqlconn.RollbackTran();

               throw;
            }
         }
         finally
         {
            sqlconn.SessionTransactionCount++;
            sqlconn.CheckpointTransactionCount++;
            TimeSpan timespan = DateTime.Now - sqlconn.timeTransactionStarted;
            sqlconn.timespanWhileInTransactionState = sqlconn.timespanWhileInTransactionState.Add(timespan);
            sqlconn.timeTransactionStarted = DateTime.MinValue; // Reset to indicate not in transaction state
         }
      }

      // This method commits an independent transaction that provides an audit capability for
      // connections where DYNAMIC SQL is being used for updates.
      // 
      // The "LastUpdate" fields are not filled-in and are not used for recovery.  All non-durable
      // database updates using dynamic SQL update can simply be updated and are not
      // recoverable in the event of process stoppage.
      public void CommitDynamicTran(ExtCore_SqlConn sqlconn)
      {
         // Connection type is set when actual connection open occurrs
         VerifyDynamicConnection(sqlconn);

         VerifyDynamicTransactionActive(sqlconn);

         if (sqlconn.TransactionAudit)
         {
            throw new ExtCore_Exception("Independent audit transaction is active.  Must end transaction with CommitBulkAuditTran method.");
         }

         try
         {
            sqlconn.CommitTran();
         }
         finally
         {
            sqlconn.TransactionActive = false;
            TimeSpan timespan = DateTime.Now - sqlconn.timeTransactionStarted;
            sqlconn.timespanWhileInTransactionState = sqlconn.timespanWhileInTransactionState.Add(timespan);
            sqlconn.timeTransactionStarted = DateTime.MinValue; // Reset to indicate not in transaction state
         }
      }

      public override void CommitTran(ref ExtCore_SqlConn sqlconn)
      {
         if ((sqlconn.ConnectionType == SqlConnectionType.Dynamic) || (sqlconn.ConnectionType == SqlConnectionType.SqlProc))
         {
            CommitDynamicTran(sqlconn);
            return;
         }
         try
         {
            VerifyTransactionActive();
            if (sqlconn != sqlconnPrimary)
            {
               throw new ExtCore_Exception(" = sqlconn ne this.sqlconn");
            }
            if (TransactionAudit)
            {
               throw new ExtCore_Exception("Audit transaction is active.  Must end transaction with CommitAuditTran method.");
            }

            ExecuteNonQuery(sqlconn, "COMMIT TRAN");
         }
         finally
         {
            TransactionActive = false;
            // Make much effort to unlock the primary connection on exception
            UnlockPrimaryConnection(ref sqlconn);
         }
      }

      public override void CommitTran(ExtCore_SqlConn sqlconn)
      {
         CommitDynamicTran(sqlconn);
         return;
      }

      public void Correct()
      {
         ExtCore_SqlTable tabledata;
         int intCount;
         ExtCore_SqlConn sqlconn = null;
         ExtCore_SqlDatabase sqldatabaseSave = null;

         sqldatabaseSave = SaveSetDatabaseReferences();
         try
         {
            for (intCount = 0; context.@global.TableList.Count > intCount; intCount++)
            {  // Loop thru each table in the global tablelist
               tabledata = context.@global.TableList[intCount];
               tabledata.sqldatabase = this;
               try
               {
                  // Do not process tables that cannot be registered with this database
                  if (tabledata.RegisteredDatabasesOnly && !tabledata.IsDatabaseRegistered(DatabaseNameProperty))
                  {
                     continue;
                  }
                  tabledata.Correct(sqlconn);
               }
               finally
               {
                  tabledata.sqldatabase = sqldatabaseSave;
               }
            }
         }
         finally
         {
            RestoreDatabaseReferences(sqldatabaseSave);
         }
      }

      public virtual void Create(int intSize, int int1, int intSize2, int int2)
      {
         ExtCore_SqlTypes sqltype;
         sqltype = ExtCore_SqlTypes.SqlTypes_SqlServer;
         string strExec;
         ExtCore_SqlConn sqlconn = new ExtCore_SqlDatabase(context, sqltype, this.DataSource, 0, "master")
         {
            SaPassword = SaPassword,
            SaUserID = SaUserID,
         }.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Interactive, false, null, false);

         try
         {
            strExec = "CREATE DATABASE [" + (DatabaseNameProperty ?? "").Replace("]", "]]") + "] CONTAINMENT=PARTIAL"; // ! ~ db.req ~ create database
            ExecuteNonQuery(sqlconn, strExec);

            AddUser(sqlconn);
         }
         finally
         {
            sqlconn.Close();
         }
      }

      public virtual void CreateClientDatabase(ExtCore_ControlSet_Progress_Base controlsetOverall,
                                              ExtCore_ControlSet_Progress_Base controlsetPhase,
                                              ExtCore_Enum_ApplMode applmode,
                                              int intSize,
                                              int int1,
                                              int intSize2,
                                              int int2,
                                              StringBuilder sbErrors)
      {
         ExtCore_Util.DisplayError(context, ExtCore_Debug.GetSourceLoc("CreateClientDatabase") + " - this method was intended for override.");
      }
   }
}
