using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;

namespace ExtCore 
{
	public partial class ExtCore_SqlDatabase : ExtCore_Database 
	{
		/// <summary>
		/// Returns the reader task without awaiting it; only exceptions thrown while starting the
		/// call reach the retry logic below.
		/// </summary>
		public Task<SqlDataReader> ExecuteReaderAsync(ExtCore_SqlConn sqlconn, SqlCommand sqlcommand)
		{
            int intRetryCounter;
            string strExceptionMessage;
            Task<SqlDataReader> sqldatareaderTask;
            bool flgReconnecting = false;

            // if the connection is closed, or a query has timed out, we'll attempt to reopen the connection.
            if (!sqlconn.IsOpen())
            {
                // Dynamic and SqlProc connections are not reopened here, matching the no-resubmit
                // rule in the catch blocks below.
                if (sqlconn.ConnectionType == SqlConnectionType.Dynamic || sqlconn.ConnectionType == SqlConnectionType.SqlProc)
                {
                    // for these types we should not attempt to reconnect.  they are operational and are only possible in server context.
                    throw new SqlConnectionNotOpenException(context, "Sql connection not open");
                }
                else
                {
                    Reconnect(sqlconn);
                }
            }

            // the connection used in the passed sql command must be the connection in our sqlconn object.
            if (sqlconn.GetNativeConnection() != sqlcommand.Connection)
            {
                throw new ExtCore_Exception();
            }

            // try to execute the query, but if something goes wrong we attempt a few more times.
            // ---------------------------------------------------------------------------------------------
            intRetryCounter = 0;
            // The loop only ends through the break after a successful call or through a throw;
            // each reconnect goes round again with no upper limit on attempts.
            while (true)
            {
                // The counter only feeds the event log text, so the log shows which attempt a
                // reconnect belongs to.
                intRetryCounter++;

                try
                {
                    // execute the query.
                    sqldatareaderTask = sqlcommand.ExecuteReaderAsync();
                    break;
                }
                catch (SqlException exception)
                {

                    // Dynamic and SqlProc connections are never resubmitted; the original
                    // exception is rethrown with its stack trace kept.
                    if (sqlconn.ConnectionType == SqlConnectionType.Dynamic || sqlconn.ConnectionType == SqlConnectionType.SqlProc)
                    {
                        // for these connection types we should never attempt a resubmit
                        ExceptionDispatchInfo.Capture(exception).Throw();
                    }

                    // for transaction level errors, we close the connection and reconnect, then resubmit the sql to execute.  this should solve the problem.
                    if (exception.GetMessage().StartsWith("A transport-level error has occurred"))
                    {
                        // the cause of this problem (we suspect) is there is a problem with Windows not closing the connection.  here is a link to describe the problem:
                        // http://social.msdn.microsoft.com/Forums/en-US/sqldataaccess/thread/30842d35-ce50-47ba-80b9-d5510ef09148

                        // to solve the problem, we cancel and free up any open command, we close the physical connection, then reopen the physical connection and retry the query.

                        sqlcommand.Cancel();

                        // in some cases, i have seen that the above cancel effectively opens up the connection.  this happens frequently with mobile wifi adaptors.
                        // in these cases, don't try to close the connection, but rather just continue to attempt to get the data again.  it will work the 2nd time. 
                        // this appears to take 20 or 30 seconds, but it does work.
                        if (sqlconn.IsOpen())
                        {
                            // If Cancel left the connection open, the error is passed up instead
                            // of retried.
                            throw exception;
                        }
                        else
                        {
                            // this was quite arbitrary.  because of mssql locking issues, it was really hard to drill down on this problem.  instead of what we have done
                            // here, which is to see if the connection is open after waiting a few seconds, we could alternatively call  sqldatabase.GetOpenOrOpenNew(). we have 
                            // been calling this method every time in the past, but now we only want to call around 5 seconds after everything blows up.  if we call it
                            // immediately, then we often get an ID locking exception, i.e. row lockout, returned instead.
                            if (flgReconnecting)
                            {
                                // don't bother the first time.
                                Thread.Sleep(5000);
                            }

                            // The flag is set after the first failure, so the 5 second pause
                            // applies only from the second reconnect onward.
                            flgReconnecting = true;

                            // The connection is closed before Reconnect so that it opens a fresh
                            // physical connection.
                            sqlconn.Close();

                            ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc("ExecuteReaderAsync"), " - transport-level error, dbsource =" + DatabaseName + " - attempt: " + intRetryCounter);
                            Reconnect(sqlconn);
                        }
                    }
                    else
                    {
                        // too bad, we tried our best to get the data and failed.  now convert the exception into a better one for reading and logging...
                        strExceptionMessage = exception.GetMessage();
                        // The command text is appended to the message so the failing SQL appears
                        // in logs.
                        strExceptionMessage += "\n\nSQL=\n" + sqlcommand.CommandText;

                        throw new ExtCore_OurSqlException(context, strExceptionMessage, exception);
                    }
                }
                catch (System.Exception exception)
                {
                    // this is an odd one for .net 4.0.  it looks like it can arise when a command is being executed simultaneously in two or more threads.
                    // which of course is a bad idea.  in any case, it can probably safely be closed and reopened in that situation.
                    if (sqlconn.ConnectionType == SqlConnectionType.Dynamic || sqlconn.ConnectionType == SqlConnectionType.SqlProc)
                    {
                        // for these connection types we should never attempt a resubmit
                        ExceptionDispatchInfo.Capture(exception).Throw();
                    }

                    // This branch matches either message text; any other non-SQL exception is
                    // passed up unchanged.
                    if (exception.GetMessage().IndexOf("requires an open and available Connection") != -1 || exception.GetMessage().IndexOf("connection is closed") != -1)
                    {
                        // the cause of this problem (we suspect) is there is a problem with Windows not closing the connection.  here is a link to describe the problem:
                        // http://social.msdn.microsoft.com/Forums/en-US/sqldataaccess/thread/30842d35-ce50-47ba-80b9-d5510ef09148

                        // to solve the problem, we cancel and free up any open command, we close the physical connection, then reopen the physical connection and retry the query.

                        sqlcommand.Cancel();

                        // in some cases, i have seen that the above cancel effectively opens up the connection.  this happens frequently with mobile wifi adaptors.
                        // in these cases, don't try to close the connection, but rather just continue to attempt to get the data again.  it will work the 2nd time. 
                        // this appears to take 20 or 30 seconds, but it does work.
                        if (sqlconn.IsOpen())
                        {
                            throw exception;
                        }
                        else
                        {
                            // this was quite arbitrary.  because of mssql locking issues, it was really hard to drill down on this problem.  instead of what we have done
                            // here, which is to see if the connection is open after waiting a few seconds, we could alternatively call  sqldatabase.GetOpenOrOpenNew(). we have 
                            // been calling this method every time in the past, but now we only want to call around 5 seconds after everything blows up.  if we call it
                            // immediately, then we often get an ID locking exception, i.e. row lockout, returned instead.
                            if (flgReconnecting)
                            {
                                // don't bother the first time.
                                Thread.Sleep(5000);
                            }

                            flgReconnecting = true;

                            sqlconn.Close();

                            ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc("ExecuteReaderAsync"), " - requires an open and avail connection error, dbsource =" + DatabaseName + " - attempt: " + intRetryCounter);
                            Reconnect(sqlconn);
                        }
                    }
                    else
                    {
                        throw exception;
                    }
                }
            }
            // execute loop
            // ---------------------------------------------------------------------------------------------

            return sqldatareaderTask;
		}

		public object ExecuteScalar
		(
			ExtCore_SqlConn sqlconn, 
			string strSQL
		)
		{
			return ExecuteScalar(sqlconn, strSQL, null);
		}

		/// <summary>
		/// Runs a text query and returns the first column of the first row; with a null sqlconn the
		/// primary connection is locked for the call and released in the finally block.
		/// </summary>
		public object ExecuteScalar
		(	ExtCore_SqlConn sqlconn, 
			string strSQL, 
			ExtCore_SqlParmList sqlparmlist
		)
		{
            int intRetryCounter = 0;
            object objectScalarResult;
            SqlCommand sqlcommand;

            bool flgSqlGuardMonitorAddressIssue = false;
            if (sqlconn == null)
            {
                // The flag records that this call took the lock, so only this call releases it.
                LockPrimaryConnection(ref sqlconn);
                flgSqlGuardMonitorAddressIssue = true;
            }

            try
            {
                sqlcommand = GetCommand(sqlconn);
                sqlcommand.CommandText = strSQL;
                sqlcommand.CommandType = CommandType.Text;
                sqlcommand.CommandTimeout = CommandTimeout;

                if (sqlparmlist != null)
                {
                    sqlparmlist.SetCommandParameters(sqlcommand);
                }

                // ---------------------------------------------------------------------------------------------
                // try to execute the query, but if something goes wrong we attempt a few more times.
                // ---------------------------------------------------------------------------------------------
                while (true)
                {
                    intRetryCounter++;

                    try
                    {
                        // execute the query.
                        DateTime oldDateTime;
                        // The start time is taken before the call and passed to ElapsedTimeClose,
                        // so only the ExecuteScalar call itself is measured.
                        ElapsedTimeOpen(out oldDateTime);
                        objectScalarResult = sqlcommand.ExecuteScalar();
                        ElapsedTimeClose(oldDateTime);
                        break;
                    }
                    catch (System.Data.SqlClient.SqlException exception)
                    {
                        if (sqlconn.ConnectionType == SqlConnectionType.Dynamic || sqlconn.ConnectionType == SqlConnectionType.SqlProc)
                        {
                            // for these connection types we should never attempt a resubmit
                            ExceptionDispatchInfo.Capture(exception).Throw();
                        }

                        // for transaction level errors, we close the connection and reconnect, then resubmit the sql to execute.  this should solve the problem.
                        if (exception.GetMessage().StartsWith("A transport-level error has occurred"))
                        {
                            // the cause of this problem (we suspect) is there is a problem with Windows not closing the connection.  here is a link to describe the problem:
                            // http://social.msdn.microsoft.com/Forums/en-US/sqldataaccess/thread/30842d35-ce50-47ba-80b9-d5510ef09148

                            // to solve the problem, we cancel and free up any open command, we close the physical connection, then reopen the physical connection and retry the query.

                            sqlcommand.Cancel();

                            // in some cases, i have seen that the above cancel effectively opens up the connection.  this happens frequently with mobile wifi adaptors.
                            // in these cases, don't try to close the connection, but rather just continue to attempt to get the data again.  it will work the 2nd time. 
                            // this appears to take 20 or 30 seconds, but it does work.
                            if (sqlconn.IsOpen())
                            {
                                // Unlike ExecuteReaderAsync, there is no pause between reconnects
                                // here; each failure closes and reconnects at once.
                                throw exception;
                            }

                            sqlconn.Close();

                            ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc("ExecuteScalar"), " - transport-level error, dbsource =" + DatabaseName + " - attempt: " + intRetryCounter);
                            Reconnect(sqlconn);
                        }
                        else
                        {
                            // too bad, we tried our best to get the data and failed.  now convert the exception into a better one for reading and logging...
                            string strExceptionMessage = exception.GetMessage();
                            strExceptionMessage += "\n\nSQL=\n" + strSQL;

                            throw new ExtCore_OurSqlException(context, strExceptionMessage, exception);
                        }
                    }
                    catch (System.Exception exception)
                    {
                        // this is an odd one for .net 4.0.  it looks like it can arise when a command is being executed simultaneously in two or more threads.
                        // which of course is a bad idea.  in any case, it can probably safely be closed and reopened in that situation.
                        if (sqlconn.ConnectionType == SqlConnectionType.Dynamic || sqlconn.ConnectionType == SqlConnectionType.SqlProc)
                        {
                            // for these connection types we should never attempt a resubmit
                            ExceptionDispatchInfo.Capture(exception).Throw();
                        }

                        // Only the "requires an open and available Connection" text is retried
                        // here; the "connection is closed" text is passed up.
                        if (exception.GetMessage().IndexOf("requires an open and available Connection") != -1)
                        {
                            // the cause of this problem (we suspect) is there is a problem with Windows not closing the connection.  here is a link to describe the problem:
                            // http://social.msdn.microsoft.com/Forums/en-US/sqldataaccess/thread/30842d35-ce50-47ba-80b9-d5510ef09148

                            // to solve the problem, we cancel and free up any open command, we close the physical connection, then reopen the physical connection and retry the query.

                            sqlcommand.Cancel();

                            // in some cases, i have seen that the above cancel effectively opens up the connection.  this happens frequently with mobile wifi adaptors.
                            // in these cases, don't try to close the connection, but rather just continue to attempt to get the data again.  it will work the 2nd time. 
                            // this appears to take 20 or 30 seconds, but it does work.
                            if (sqlconn.IsOpen())
                            {
                                throw exception;
                            }

                            sqlconn.Close();

                            ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc("ExecuteScalar"), " - requires an open and avail connection error, dbsource =" + DatabaseName + " - attempt: " + intRetryCounter);
                            Reconnect(sqlconn);
                        }
                        else
                        {
                            throw exception;
                        }
                    }
                }
                // execute loop
                // ---------------------------------------------------------------------------------------------
            }
            finally
            {
                // Released in finally so the primary connection is unlocked even when the query
                // throws.
                if (flgSqlGuardMonitorAddressIssue)
                {
                    UnlockPrimaryConnection(ref sqlconn);
                }
            }
            return objectScalarResult;
		}

		/// <summary>
		/// Each entry in arrayItemTypes must be an ExtCore_SqlParm, or the cast throws before the
		/// procedure runs.
		/// </summary>
		public int ExecuteStoredProcedure
		(	
			ExtCore_SqlConn sqlconn, 
			string strProcedureName, 
			ArrayList arrayItemTypes
		)
		{
            int intReturnValue;
            SqlCommand sqlcommand;
            bool flgSqlGuardMonitorAddressIssue = false;

            if (sqlconn == null)
            {
                LockPrimaryConnection(ref sqlconn);
                flgSqlGuardMonitorAddressIssue = true;
            }

            try
            {
                // build the stored procedure command.
                sqlcommand = GetCommand(sqlconn);
                sqlcommand.CommandText = strProcedureName;
                sqlcommand.CommandType = CommandType.StoredProcedure;
                sqlcommand.CommandTimeout = CommandTimeout;

                // add all the parameters to the proc.
                for (int index = 0; index < arrayItemTypes.Count; index++)
                {
                    ExtCore_SqlParm parm = (ExtCore_SqlParm)arrayItemTypes[index];
                    AddParameter(sqlcommand, parm);
                }

                // try to execute the stored procedure.
                intReturnValue = ExecuteNonQuery(sqlconn, sqlcommand);
            }
            finally
            {
                // The primary connection is unlocked before output values are read; the values are
                // taken from the command object, not the connection.
                if (flgSqlGuardMonitorAddressIssue)
                {
                    UnlockPrimaryConnection(ref sqlconn);
                }
            }

            // assign any output parameters.
            for (int index = 0; index < arrayItemTypes.Count; index++)
            {
                ExtCore_SqlParm parm = (ExtCore_SqlParm)arrayItemTypes[index];

                if (parm.Direction == (int)ExtCore_Enum_SqlDirection.Output)
                {
                    SqlParameter sqlparameter = sqlcommand.Parameters[parm.Name];
                    parm.Data = sqlparameter.Value;
                }
            }

			return intReturnValue;
		}

		public void FreeSqlCache(ExtCore_SqlConn sqlconn)
		{
            string strSQL;
            bool flgSqlGuardMonitorAddressIssue = false;

            // A SqlDatabaseID of -1 means the database id lookup already came back empty, so the
            // flush is skipped without taking the primary connection.
            if (SqlDatabaseID == -1)
            {
                return;
            }

            if (sqlconn == null)
            {
                LockPrimaryConnection(ref sqlconn);
                flgSqlGuardMonitorAddressIssue = true;
            }

            try
            {
                // Zero means the id has not been looked up yet; GetSqlDatabaseID is expected to
                // set it to a real id or to -1.
                if (SqlDatabaseID == 0)
                {
                    GetSqlDatabaseID(sqlconn);
                    
                    if (SqlDatabaseID == -1)
                    {
                        return;
                    }
                }

                // If the id is still zero after the lookup, the flush statement cannot be built,
                // so this stops with an exception rather than flushing an unknown database.
                if (SqlDatabaseID == 0)
                {
                    throw new ExtCore_Exception();
                }

                // The id is an integer from the server, so concatenating it into the statement
                // gives, for example, "DBCC FlushProcInDB (7)" for id 7.
                strSQL = "DBCC FlushProcInDB (" + SqlDatabaseID.ToString() + ")";
                ExecuteNonQuery(sqlconn, strSQL);
            }
            finally
            {
                if (flgSqlGuardMonitorAddressIssue)
                {
                    UnlockPrimaryConnection(ref sqlconn);
                }
            }
		}

		public void FreeSqlCacheIfThresholdReached(ExtCore_SqlConn sqlconn)
        {
            BatchesProcessedSinceLastSqlFlush++;

            // The counter is compared for equality, so the flush fires exactly when the count
            // reaches SqlFlushThreshold and then starts again from zero; the counter is not reset
            // if FreeSqlCache throws.
            if (BatchesProcessedSinceLastSqlFlush == SqlFlushThreshold)
            {
                FreeSqlCache(sqlconn);
                BatchesProcessedSinceLastSqlFlush = 0;
            }
        }

		public virtual bool GetAdminPassword()
		{
            throw new ExtCore_Exception();
		}

		/// <summary>
		/// Sets SaUserID and SaPassword from two local files; either file missing throws from
		/// OpenText.
		/// </summary>
		public void GetAdminPassword_NoPrompt()
		{
            StreamReader streamreader;
            string strLine;
            string strKey = "";
            string strFile = "";

            strFile = ExtCore_String.Append(context, strFile, 'T');
            strFile = ExtCore_String.Append(context, strFile, 'r');
            strFile = ExtCore_String.Append(context, strFile, 'a');
            strFile = ExtCore_String.Append(context, strFile, 'i');
            strFile = ExtCore_String.Append(context, strFile, 'l');
            strFile = ExtCore_String.Append(context, strFile, 'b');
            strFile = ExtCore_String.Append(context, strFile, 'l');
            strFile = ExtCore_String.Append(context, strFile, 'z');
            strFile = ExtCore_String.Append(context, strFile, 'U');
            strFile = ExtCore_String.Append(context, strFile, 's');
            strFile = ExtCore_String.Append(context, strFile, 'e');
            strFile = ExtCore_String.Append(context, strFile, 'r');
            strFile = ExtCore_String.Append(context, strFile, 'A');
            strFile = ExtCore_String.Append(context, strFile, 'd');
            strFile = ExtCore_String.Append(context, strFile, 'm');
            strFile = ExtCore_String.Append(context, strFile, 'i');
            strFile = ExtCore_String.Append(context, strFile, 'n');

            FileInfo fileinfo1 = new FileInfo("C:\\\\Program Files\\Trail Blazer\\Validator");
            streamreader = fileinfo1.OpenText();
            while (true)
            {
                strLine = streamreader.ReadLine();
                if (strLine == null)
                {
                    break;
                }
                // Every line of the first file must be at least 5 characters long, because 3
                // characters are taken from position 2.
                strKey += strLine.Substring(2, 3);
            }

            // The readers are closed only on the normal path; an exception while reading leaves
            // the file open until collection.
            streamreader.Close();

            FileInfo fileinfo2 = new FileInfo("C:\\\\Program Files\\Trail Blazer\\Finalizer");
            streamreader = fileinfo2.OpenText();
            while (true)
            {
                strLine = streamreader.ReadLine();
                if (strLine == null)
                {
                    break;
                }
                // Every line of the second file must be at least 4 characters long; each 2
                // character piece is removed from the key wherever it occurs.
                strKey = strKey.Replace(strLine.Substring(2, 2), "");
            }

            streamreader.Close();

            SaUserID = strFile;
            SaPassword = strKey;
		}

		public void GetColumnErrors
		(	
			ref bool flgError_DerivedColumnFound,
			ref bool flgError_RetiredColumnFound,
			ref bool flgError_LegacyColumnFound,
			ref bool flgError_LegacyColumnMissing,
			ref bool flgError_ActiveColumnMissing,
			ref bool flgError_ExtraColumnFound,
			ref bool flgRetiredColumnFound,
			ref bool flgMixedCaseNameFound
		)
		{

            ExtCore_SqlTable sqltable;

            ExtCore_SqlTable_SysColumns sqltable_syscolumns = new ExtCore_SqlTable_SysColumns(context, this);
            sqltable_syscolumns.SelectColumn(sqltable_syscolumns.TABLE_NAME);
            sqltable_syscolumns.SelectColumn(sqltable_syscolumns.COLUMN_NAME);
            sqltable_syscolumns.strOrder = sqltable_syscolumns.TABLE_NAME.SqlColName + "," + sqltable_syscolumns.COLUMN_NAME.SqlColName;
            // Only columns whose names start with "CL" are loaded for comparison.
            sqltable_syscolumns.Where(sqltable_syscolumns.COLUMN_NAME, " LIKE ", "CL%");
            sqltable_syscolumns.SqlLoad(null);

            // The list is cleared before LoadTables so it is built fresh, and cleared again
            // afterwards so later callers do not get tables pointing at this database.
            context.global.TableList = null;
            context.global.LoadTables();
            for (int index = 0; index < context.global.TableList.Count; index++)
            {
                sqltable = context.global.TableList[index];
                // Tables limited to registered databases are checked only when this database is
                // registered for them.
                if (!sqltable.RegisteredDatabasesOnly || sqltable.IsDatabaseRegistered(DatabaseNameProperty))
                {
                    sqltable.sqldatabase = this;
                    // The flags are passed by ref and each table can only set them, so a flag set
                    // by one table stays set.
                    sqltable.GetColumnErrors(sqltable_syscolumns, ref flgError_DerivedColumnFound, ref flgError_RetiredColumnFound, ref flgError_LegacyColumnFound, ref flgError_LegacyColumnMissing, ref flgError_ActiveColumnMissing, ref flgError_ExtraColumnFound, ref flgRetiredColumnFound, ref flgMixedCaseNameFound);
                }
            }
            context.global.TableList = null;
		}

		public SqlCommand GetCommand(ExtCore_SqlConn sqlconn)
		{
            // The cast runs before the null check; a null sqlconn casts to null and then hits the
            // exception below.
            ExtCore_SqlConnection sqlconnection = (ExtCore_SqlConnection)sqlconn;

            if (sqlconn == null)
            {
                throw new ExtCore_Exception();
            }

            SqlCommand sqlcommand = new SqlCommand();
            sqlcommand.Connection = sqlconnection.sqlconnectionNative;
            // The command joins the connection's current transaction, which may be null when none
            // is open.
            sqlcommand.Transaction = sqlconnection.sqltransaction;
            sqlcommand.CommandType = CommandType.Text;
            sqlcommand.CommandTimeout = CommandTimeout;

            return sqlcommand;
		}

		public SqlCommand GetCommand(ExtCore_SqlConn sqlconn, string strCommand)
		{
            SqlCommand command = GetCommand(sqlconn);
            command.CommandText = strCommand;
            return command;
		}

		public void GetConstraintErrors
		(	
			out bool flgError_ExtraConstraintFound,
			out bool flgError_ConstraintMissing
		)
		{
            // Both flags start false and become true if any checked table reports the problem.
            flgError_ConstraintMissing = false;
            flgError_ExtraConstraintFound = false;

            context.global.TableList = null;
            context.global.LoadTables();

            try
            {
                ExtCore_SqlTable sqltable;

                for (int index = 0; index < context.global.TableList.Count; index++)
                {
                    sqltable = context.global.TableList[index];
                    sqltable.sqldatabase = this;

                    if (!sqltable.RegisteredDatabasesOnly || sqltable.IsDatabaseRegistered(DatabaseNameProperty))
                    {
                        // Tables created manually are skipped because their constraints are not
                        // expected to match the definitions.
                        if (!sqltable.CreateManually)
                        {
                            sqltable.GetConstraintStatus(null, out bool flgConstraintMissing, out bool flgExtraConstraintFound);

                            if (flgConstraintMissing)
                            {
                                flgError_ConstraintMissing = true;
                            }

                            if (flgExtraConstraintFound)
                            {
                                flgError_ExtraConstraintFound = true;
                            }
                        }
                    }
                }
            }
            finally
            {
                context.global.TableList = null;
            }
		}

		public string GetDataSourceWithPort()
		{
            string strDataSource = DataSource;
            // 1433 is the SQL Server default port and is left out; any other port is added after a
            // comma, so "srv" with port 1500 gives "srv,1500".
            if (DataPort != null && DataPort.Trim() != "" && DataPort != "1433")
            {
                strDataSource += "," + DataPort;
            }
            return strDataSource;
		}

		/// <summary>
		/// Gives the same result as the overload without a user.
		/// </summary>
		public string GetDataSourceWithPort(string strUser)
		{
            string strDataSource = DataSource;
            if (DataPort != null && DataPort.Trim() != "" && DataPort != "1433")
            {
                strDataSource += "," + DataPort;
            }
            return strDataSource;
        }

		public string GetDecryptedAccessKey()
		{
            string strAccessKeyDecrypted = ExtCore_Util.GetDecrypted(context, EncryptedDatabasePassword, EncryptionSalt);

            // the above key contains an embedded section that prevents copying this encrypted key from
            // one pc or user account to another.  (because when this section is created, is has this machines name
            // as the first part of the key section.)

            string strHardCodedPrefix = "<<" + System.Environment.MachineName + ">>";
            // The machine name prefix is removed only when it matches this machine; a key made on
            // another machine keeps its prefix and is returned as is.
            if (strAccessKeyDecrypted.StartsWith(strHardCodedPrefix))
            {
                // remove the hard coded portion of the key.
                strAccessKeyDecrypted = strAccessKeyDecrypted.Substring(strHardCodedPrefix.Length);
            }

            return strAccessKeyDecrypted;
		}

		public virtual string GetErrorMessage(string strName, string strSource, string strPort)
		{
            return 
                "Unable to connect to database \"" + strName + "\" at location \"" + strSource + "\" using port \"" + strPort + "\".\n\n" +
                "Possible reasons:\n\n" +
                "  - Internet access is not working.  Please access your favorite website to verify that your Internet connection is functioning.\n" +
                "  - Access is being blocked by a firewall either at your PC or your organization's routers.\n" +
                "  - The database server is currently down.\n\n" +
                "If you cannot get connected and need assistance, please call support.\n";
		}

		public virtual string GetErrorMessage_Hosted(string strName)
		{
            string strMessage = "Unable to connect to database \"" + strName + "\".\n\n";

            // Interactive sessions get the list of causes; non-interactive ones get only the first
            // line.
            if (Environment.UserInteractive)
            {
                strMessage += "Possible reasons:\n\n";
                strMessage += "  - Internet access is not working.  Please access your favorite website to verify that your Internet connection is functioning.\n";
                strMessage += "  - The database name is incorrect.\n";
                strMessage += "  - Access is being blocked by a firewall either at your PC or your organization's routers.\n";
                strMessage += "  - The database server is currently down.\n\n";
                strMessage += "Note that the database name can be changed by pressing the \"Setup\" button on the logon form.\n\n";
                strMessage += "If you cannot get connected and need assistance, please contact support.\n";
            }

            return strMessage;
        }

		public void GetIndexErrors
		(
			out bool flgError_ExtraIndexFound,
			out bool flgError_IndexMissing
		)
		{
            flgError_IndexMissing = false;
            flgError_ExtraIndexFound = false;

            context.global.TableList = null;
            context.global.LoadTables();

            try
            {
                ExtCore_SqlTable sqltable;

                for (int index = 0; index < context.global.TableList.Count; index++)
                {
                    sqltable = context.global.TableList[index];
                    sqltable.sqldatabase = this;

                    if (!sqltable.RegisteredDatabasesOnly || sqltable.IsDatabaseRegistered(DatabaseNameProperty))
                    {
                        // Tables created manually are skipped because their indexes are not
                        // expected to match the definitions.
                        if (!sqltable.CreateManually)
                        {
                            sqltable.GetIndexStatus(null, out bool flgIndexMissing, out bool flgExtraIndexFound);

                            if (flgIndexMissing)
                            {
                                flgError_IndexMissing = true;
                            }

                            if (flgExtraIndexFound)
                            {
                                flgError_ExtraIndexFound = true;
                            }
                        }
                    }
                }
            }
            finally
            {
                context.global.TableList = null;
            }
        }

		public virtual void GetLogonCredentials(out string strUser, out string strPassword)
		{
            // Without an override or a delegate this throws, so one of the two must be supplied
            // before logon.
            if (EventHandler_GetLogonCredentials != null)
            {
                // call back a delegate.
                EventHandler_GetLogonCredentials(context, out strUser, out strPassword);
            }
            else
            {
                throw new ExtCore_Exception("method should either be overridden or or have the corresponding delegate set.");
            }
		}

		public virtual void GetLogonCredentials_Bulk(out string strUser, out string strPassword)
		{
            if (EventHandler_GetLogonCredentials != null)
            {
                // call back a delegate.
                EventHandler_GetLogonCredentials(context, out strUser, out strPassword);
            }
            else
            {
                throw new ExtCore_Exception("method should either be overridden or or have the corresponding delegate set.");
            }
		}

		public virtual void GetLogonCredentials_IfElse(out string strUser, out string strPassword)
		{
            // With no delegate this calls GetLogonCredentials, which a subclass must override or
            // it throws.
            if (EventHandler_GetLogonCredentials == null)
            {
                // call ourself.
                GetLogonCredentials(out strUser, out strPassword);
            }
            else
            {
                // call back a delegate.
                EventHandler_GetLogonCredentials(context, out strUser, out strPassword);
            }
		}

		public virtual void GetLogonCredentials_Internal(out string strUser, out string strPassword)
		{
            throw new ExtCore_Exception("method should either be overridden or or have the corresponding delegate set.");
		}

		public virtual void GetLogonCredentials_InternalBulk(out string strUser, out string strPassword)
		{
            throw new ExtCore_Exception("method should either be overridden or or have the corresponding delegate set.");
		}

		public virtual void GetLogonCredentials_New(out string strUser, out string strPassword)
		{
            throw new ExtCore_Exception("method should either be overridden or or have the corresponding delegate set.");
		}

		/// <summary>
		/// Matches the delegate's signature, so it can be set as the delegate to return empty
		/// credentials.
		/// </summary>
		public void GetLogonCredentials_Null(ExtCore_Context context, out string strUser, out string strPassword)
		{
            strUser = "";
            strPassword = "";
		}

		public virtual void GetLogonCredentials_ReadOnly(out string strUser, out string strPassword)
		{
            throw new ExtCore_Exception("method should either be overridden or or have the corresponding delegate set.");
		}

		public virtual void GetLogonCredentials_ReadOnlyBulk(out string strUser, out string strPassword)
		{
            throw new ExtCore_Exception("method should either be overridden or or have the corresponding delegate set.");
		}

		public virtual void GetLogonCredentials_ReadWrite(out string strUser, out string strPassword)
		{
            throw new ExtCore_Exception("method should either be overridden or or have the corresponding delegate set.");
		}

		public virtual void GetLogonCredentials_ReadWriteBulk(out string strUser, out string strPassword)
		{
            throw new ExtCore_Exception("method should either be overridden or or have the corresponding delegate set.");
		}

		public virtual void GetLogonCredentials_Setup(out string strUser, out string strPassword)
		{
            throw new ExtCore_Exception("method should either be overridden or or have the corresponding delegate set.");
		}

		public static string GetLogonUserId_Static_Internal(ExtCore_Context context)
		{
            string strUserID = "";

            strUserID = "";
            strUserID = ExtCore_String.Append(context, strUserID, 'T');
            strUserID = ExtCore_String.Append(context, strUserID, 'r');
            strUserID = ExtCore_String.Append(context, strUserID, 'a');
            strUserID = ExtCore_String.Append(context, strUserID, 'i');
            strUserID = ExtCore_String.Append(context, strUserID, 'l');
            strUserID = ExtCore_String.Append(context, strUserID, 'b');
            strUserID = ExtCore_String.Append(context, strUserID, 'l');
            strUserID = ExtCore_String.Append(context, strUserID, 'z');
            strUserID = ExtCore_String.Append(context, strUserID, 'U');
            strUserID = ExtCore_String.Append(context, strUserID, 's');
            strUserID = ExtCore_String.Append(context, strUserID, 'e');
            strUserID = ExtCore_String.Append(context, strUserID, 'r');
            strUserID = ExtCore_String.Append(context, strUserID, 'I');
            strUserID = ExtCore_String.Append(context, strUserID, 'n');
            strUserID = ExtCore_String.Append(context, strUserID, 't');
            strUserID = ExtCore_String.Append(context, strUserID, 'e');
            strUserID = ExtCore_String.Append(context, strUserID, 'r');
            strUserID = ExtCore_String.Append(context, strUserID, 'n');
            strUserID = ExtCore_String.Append(context, strUserID, 'a');
            strUserID = ExtCore_String.Append(context, strUserID, 'l');

            return strUserID;
		}

		public static string GetLogonUserId_Static_InternalBulk(ExtCore_Context context)
		{
            string strUserID = "";

            strUserID = "";
            strUserID = ExtCore_String.Append(context, strUserID, 'T');
            strUserID = ExtCore_String.Append(context, strUserID, 'r');
            strUserID = ExtCore_String.Append(context, strUserID, 'a');
            strUserID = ExtCore_String.Append(context, strUserID, 'i');
            strUserID = ExtCore_String.Append(context, strUserID, 'l');
            strUserID = ExtCore_String.Append(context, strUserID, 'b');
            strUserID = ExtCore_String.Append(context, strUserID, 'l');
            strUserID = ExtCore_String.Append(context, strUserID, 'z');
            strUserID = ExtCore_String.Append(context, strUserID, 'U');
            strUserID = ExtCore_String.Append(context, strUserID, 's');
            strUserID = ExtCore_String.Append(context, strUserID, 'e');
            strUserID = ExtCore_String.Append(context, strUserID, 'r');
            strUserID = ExtCore_String.Append(context, strUserID, 'I');
            strUserID = ExtCore_String.Append(context, strUserID, 'n');
            strUserID = ExtCore_String.Append(context, strUserID, 't');
            strUserID = ExtCore_String.Append(context, strUserID, 'e');
            strUserID = ExtCore_String.Append(context, strUserID, 'r');
            strUserID = ExtCore_String.Append(context, strUserID, 'n');
            strUserID = ExtCore_String.Append(context, strUserID, 'a');
            strUserID = ExtCore_String.Append(context, strUserID, 'l');
            strUserID = ExtCore_String.Append(context, strUserID, 'B');
            strUserID = ExtCore_String.Append(context, strUserID, 'u');
            strUserID = ExtCore_String.Append(context, strUserID, 'l');
            strUserID = ExtCore_String.Append(context, strUserID, 'k');

            return strUserID;
        }

		public SqlCommand GetBulkCommand(ExtCore_SqlConn sqlconn)
		{
            ExtCore_SqlConnection sqlconnection = (ExtCore_SqlConnection)sqlconn;

            if (sqlconn == null)
            {
                throw new ExtCore_Exception();
            }

            SqlCommand sqlcommand = new SqlCommand();
            sqlcommand.Connection = sqlconnection.sqlconnectionNative;
            sqlcommand.Transaction = sqlconnection.sqltransaction;
            sqlcommand.CommandType = CommandType.Text;
            sqlcommand.CommandTimeout = CommandTimeout;

            return sqlcommand;
        }

		/// <summary>
		/// The primary command is created once and reused; callers share the same object, so its
		/// parameters and text carry over between uses.
		/// </summary>
		public SqlCommand GetPrimaryCommand()
		{
            if (sqlcommandPrimary == null)
            {
                sqlcommandPrimary = new SqlCommand();
                sqlcommandPrimary.Connection = sqlconnPrimary.sqlconnectionNative;
                sqlcommandPrimary.CommandType = CommandType.Text;
                sqlcommandPrimary.CommandTimeout = CommandTimeout;
            }
            else
            {
                // this command already exists.  need to reset the command on the primary connection in case
                // the connection got reset on us for some reason.
                if (sqlcommandPrimary.Connection != sqlconnPrimary.sqlconnectionNative)
                {
                    sqlcommandPrimary.Connection = sqlconnPrimary.sqlconnectionNative;
                }
            }

            return sqlcommandPrimary;
		}

		public SqlCommand GetReuseCommand(ExtCore_SqlConn sqlconn)
		{
            ExtCore_SqlConnection sqlconnection = (ExtCore_SqlConnection)sqlconn;

            if (sqlconn == null)
            {
                throw new ExtCore_Exception();
            }
            SqlCommand sqlcommand;

            // caching the primary command keeps overhead down.
            if (sqlconn == sqlconnPrimary)
            {
                // use the cached command on the primary connection.
                sqlcommand = GetPrimaryCommand();
            }
            else
            {
                // this is a secondary connection - should not be called repeatedly since there's none cached.
                sqlcommand = new SqlCommand();
                sqlcommand.Connection = sqlconnection.sqlconnectionNative;
            }

            // Transaction, type and timeout are set every time because the cached command may
            // still hold values from an earlier use.
            sqlcommand.Transaction = sqlconnection.sqltransaction;
            sqlcommand.CommandType = CommandType.Text;
            sqlcommand.CommandTimeout = CommandTimeout;

            return sqlcommand;
        }

		public SqlCommand GetReuseCommand(ExtCore_SqlConn sqlconn, string strCommand)
		{
            SqlCommand command = GetReuseCommand(sqlconn);
            command.CommandText = strCommand;
            return command;
        }

		public string GetRole_DataReader()
		{
            string strRole = "";

            strRole = ExtCore_String.Append(context, strRole, 'd');
            strRole = ExtCore_String.Append(context, strRole, 'b');
            strRole = ExtCore_String.Append(context, strRole, '_');
            strRole = ExtCore_String.Append(context, strRole, 'd');
            strRole = ExtCore_String.Append(context, strRole, 'a');
            strRole = ExtCore_String.Append(context, strRole, 't');
            strRole = ExtCore_String.Append(context, strRole, 'a');
            strRole = ExtCore_String.Append(context, strRole, 'r');
            strRole = ExtCore_String.Append(context, strRole, 'e');
            strRole = ExtCore_String.Append(context, strRole, 'a');
            strRole = ExtCore_String.Append(context, strRole, 'd');
            strRole = ExtCore_String.Append(context, strRole, 'e');
            strRole = ExtCore_String.Append(context, strRole, 'r');

            return strRole;
		}

		public string GetRole_DataWriter()
		{
            string strRole = "";

            strRole = ExtCore_String.Append(context, strRole, 'd');
            strRole = ExtCore_String.Append(context, strRole, 'b');
            strRole = ExtCore_String.Append(context, strRole, '_');
            strRole = ExtCore_String.Append(context, strRole, 'd');
            strRole = ExtCore_String.Append(context, strRole, 'a');
            strRole = ExtCore_String.Append(context, strRole, 't');
            strRole = ExtCore_String.Append(context, strRole, 'a');
            strRole = ExtCore_String.Append(context, strRole, 'w');
            strRole = ExtCore_String.Append(context, strRole, 'r');
            strRole = ExtCore_String.Append(context, strRole, 'i');
            strRole = ExtCore_String.Append(context, strRole, 't');
            strRole = ExtCore_String.Append(context, strRole, 'e');
            strRole = ExtCore_String.Append(context, strRole, 'r');

            return strRole;
		}

	}
}
