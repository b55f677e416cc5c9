using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;

namespace ExtCore
{
	/// <summary>
	/// Running SQL over System.Data.SqlClient (ExecuteReader, ExecuteNonQuery), the audit
	/// transaction on the primary connection (BeginAuditTran) and the SQL batch buffer.
	/// </summary>
	public partial class ExtCore_SqlDatabase : ExtCore_Database
	{
		public void ElapsedTimeOpen(out DateTime datetimeStart)
		{
			datetimeStart = DateTime.Now;
		}

		/// <summary>
		/// Adds the time since datetimeStart to the time this database has spent waiting on the server.
		/// </summary>
		public void ElapsedTimeClose(DateTime datetimeStart)
		{
			ElapsedTime = ElapsedTime.Add(DateTime.Now - datetimeStart);
			ElapsedCount++;
		}

		/// <summary>
		/// Adds one ExtCore_SqlParm to a command with its SQL type, size, value and direction.
		/// </summary>
		public void AddParameter(SqlCommand sqlcommand, ExtCore_SqlParm parm)
		{
			SqlParameter sqlparameter = new SqlParameter();
			sqlparameter.ParameterName = parm.ParmName;

			switch ((ExtCore_Enum_SqlType)parm.Type)
			{
				case ExtCore_Enum_SqlType.Bool:
					sqlparameter.SqlDbType = SqlDbType.Bit;
					break;
				case ExtCore_Enum_SqlType.Int:
					sqlparameter.SqlDbType = SqlDbType.Int;
					break;
				case ExtCore_Enum_SqlType.Long:
					sqlparameter.SqlDbType = SqlDbType.BigInt;
					break;
				case ExtCore_Enum_SqlType.Decimal:
					sqlparameter.SqlDbType = SqlDbType.Decimal;
					break;
				case ExtCore_Enum_SqlType.DateTime:
					sqlparameter.SqlDbType = SqlDbType.DateTime;
					break;
				case ExtCore_Enum_SqlType.String:
					sqlparameter.SqlDbType = SqlDbType.VarChar;
					sqlparameter.Size = parm.Size;
					break;
				default:
					throw new ExtCore_Exception("Unexpected parameter type " + parm.Type + " for parameter \"" + parm.ParmName + "\"");
			}

			if (parm.Direction == (int)ExtCore_Enum_SqlDirection.Output)
			{
				sqlparameter.Direction = ParameterDirection.Output;
			}
			else
			{
				sqlparameter.Direction = ParameterDirection.Input;
				sqlparameter.Value = parm.Data ?? DBNull.Value;
			}

			sqlcommand.Parameters.Add(sqlparameter);
		}

		/// <summary>
		/// Runs one call on the command with the same recovery as ExecuteScalar: a transport-level
		/// error or a closed connection on a primary connection closes, reconnects and tries again;
		/// any other SQL error becomes an ExtCore_OurSqlException carrying the SQL text.
		/// </summary>
		private T ExecuteWithRetry<T>(ExtCore_SqlConn sqlconn, SqlCommand sqlcommand, string strLocation, Func<T> funcExecute)
		{
			int intRetryCounter = 0;

			if (!sqlconn.IsOpen())
			{
				if (sqlconn.ConnectionType == SqlConnectionType.Dynamic || sqlconn.ConnectionType == SqlConnectionType.SqlProc)
				{
					throw new SqlConnectionNotOpenException(context, "Sql connection not open");
				}
				Reconnect(sqlconn);
				sqlcommand.Connection = ((ExtCore_SqlConnection)sqlconn).sqlconnectionNative;
			}

			while (true)
			{
				intRetryCounter++;
				try
				{
					DateTime datetimeStart;
					ElapsedTimeOpen(out datetimeStart);
					T result = funcExecute();
					ElapsedTimeClose(datetimeStart);
					return result;
				}
				catch (SqlException exception)
				{
					if (sqlconn.ConnectionType == SqlConnectionType.Dynamic || sqlconn.ConnectionType == SqlConnectionType.SqlProc)
					{
						ExceptionDispatchInfo.Capture(exception).Throw();
					}

					if (exception.GetMessage().StartsWith("A transport-level error has occurred"))
					{
						sqlcommand.Cancel();
						if (sqlconn.IsOpen())
						{
							throw;
						}
						sqlconn.Close();
						ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc(strLocation), " - transport-level error, dbsource =" + DatabaseName + " - attempt: " + intRetryCounter);
						Reconnect(sqlconn);
						sqlcommand.Connection = ((ExtCore_SqlConnection)sqlconn).sqlconnectionNative;
					}
					else
					{
						string strExceptionMessage = exception.GetMessage();
						strExceptionMessage += "\n\nSQL=\n" + sqlcommand.CommandText;
						throw new ExtCore_OurSqlException(context, strExceptionMessage, exception);
					}
				}
				catch (System.Exception exception)
				{
					if (sqlconn.ConnectionType == SqlConnectionType.Dynamic || sqlconn.ConnectionType == SqlConnectionType.SqlProc)
					{
						ExceptionDispatchInfo.Capture(exception).Throw();
					}

					if (exception.GetMessage().IndexOf("requires an open and available Connection") != -1)
					{
						sqlcommand.Cancel();
						if (sqlconn.IsOpen())
						{
							throw;
						}
						sqlconn.Close();
						ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc(strLocation), " - requires an open and avail connection error, dbsource =" + DatabaseName + " - attempt: " + intRetryCounter);
						Reconnect(sqlconn);
						sqlcommand.Connection = ((ExtCore_SqlConnection)sqlconn).sqlconnectionNative;
					}
					else
					{
						throw;
					}
				}
			}
		}

		public SqlDataReader ExecuteReader(ExtCore_SqlConn sqlconn, string strSQL)
		{
			return ExecuteReader(sqlconn, strSQL, (List<ExtCore_SqlParm>)null);
		}

		/// <summary>
		/// The reader stays open on the connection; the caller closes it.
		/// </summary>
		public SqlDataReader ExecuteReader(ExtCore_SqlConn sqlconn, string strSQL, List<ExtCore_SqlParm> listSqlParms)
		{
			SqlCommand sqlcommand = GetCommand(sqlconn, strSQL);
			if (listSqlParms != null)
			{
				foreach (ExtCore_SqlParm parm in listSqlParms)
				{
					AddParameter(sqlcommand, parm);
				}
			}
			return ExecuteWithRetry(sqlconn, sqlcommand, "ExecuteReader", () => sqlcommand.ExecuteReader());
		}

		public override int ExecuteNonQuery(ExtCore_SqlConn sqlconn, string strSQL)
		{
			return ExecuteNonQuery(sqlconn, strSQL, (ExtCore_SqlParmList)null, CommandTimeout);
		}

		public override int ExecuteNonQuery(ExtCore_SqlConn sqlconn, string strSQL, int intTimeout)
		{
			return ExecuteNonQuery(sqlconn, strSQL, (ExtCore_SqlParmList)null, intTimeout);
		}

		public override int ExecuteNonQuery(ExtCore_SqlConn sqlconn, string strSQL, ExtCore_SqlParmList sqlparmlist)
		{
			return ExecuteNonQuery(sqlconn, strSQL, sqlparmlist, CommandTimeout);
		}

		public override int ExecuteNonQuery(ExtCore_SqlConn sqlconn, string strSQL, List<ExtCore_DescObj> listOutputParms)
		{
			return ExecuteNonQuery(sqlconn, strSQL, listOutputParms, CommandTimeout);
		}

		/// <summary>
		/// With a null sqlconn the primary connection is locked for the call and released after it.
		/// </summary>
		public override int ExecuteNonQuery(ExtCore_SqlConn sqlconn, string strSQL, ExtCore_SqlParmList sqlparmlist, int intTimeout)
		{
			bool flgOwnConnection = false;
			if (sqlconn == null)
			{
				LockPrimaryConnection(ref sqlconn);
				flgOwnConnection = true;
			}
			try
			{
				SqlCommand sqlcommand = GetCommand(sqlconn, strSQL);
				sqlcommand.CommandTimeout = intTimeout;
				if (sqlparmlist != null)
				{
					sqlparmlist.SetCommandParameters(sqlcommand);
				}
				return ExecuteNonQuery(sqlconn, sqlcommand);
			}
			finally
			{
				if (flgOwnConnection)
				{
					UnlockPrimaryConnection(ref sqlconn);
				}
			}
		}

		/// <summary>
		/// Each descriptor of listOutputParms is bound as an output parameter named by its SQL
		/// variable (ParmName); after the statement runs, its value is stored in the descriptor.
		/// </summary>
		public override int ExecuteNonQuery(ExtCore_SqlConn sqlconn, string strSQL, List<ExtCore_DescObj> listOutputParms, int intTimeout)
		{
			bool flgOwnConnection = false;
			if (sqlconn == null)
			{
				LockPrimaryConnection(ref sqlconn);
				flgOwnConnection = true;
			}
			try
			{
				SqlCommand sqlcommand = GetCommand(sqlconn, strSQL);
				sqlcommand.CommandTimeout = intTimeout;
				if (listOutputParms != null)
				{
					foreach (ExtCore_DescObj descobj in listOutputParms)
					{
						SqlParameter sqlparameter = new SqlParameter();
						sqlparameter.ParameterName = descobj.ParmName;
						sqlparameter.Direction = ParameterDirection.Output;
						if (descobj is ExtCore_DescInteger) { sqlparameter.SqlDbType = SqlDbType.Int; }
						else if (descobj is ExtCore_DescLong) { sqlparameter.SqlDbType = SqlDbType.BigInt; }
						else if (descobj is ExtCore_DescBool) { sqlparameter.SqlDbType = SqlDbType.Bit; }
						else if (descobj is ExtCore_DescDecimal) { sqlparameter.SqlDbType = SqlDbType.Decimal; sqlparameter.Precision = 19; sqlparameter.Scale = 4; }
						else if (descobj is ExtCore_DescDateTime) { sqlparameter.SqlDbType = SqlDbType.DateTime; }
						else if (descobj is ExtCore_DescString) { sqlparameter.SqlDbType = SqlDbType.VarChar; sqlparameter.Size = -1; }
						else
						{
							throw new ExtCore_Exception("Unexpected descriptor type for output parameter = " + descobj.GetType()?.ToString());
						}
						sqlcommand.Parameters.Add(sqlparameter);
					}
				}

				int intRows = ExecuteNonQuery(sqlconn, sqlcommand);

				if (listOutputParms != null)
				{
					foreach (ExtCore_DescObj descobj in listOutputParms)
					{
						object objValue = sqlcommand.Parameters[descobj.ParmName].Value;
						if (objValue == null || objValue == DBNull.Value)
						{
							descobj.NullValue_Actual = true;
						}
						else
						{
							descobj.SetDataObj(objValue);
						}
					}
				}
				return intRows;
			}
			finally
			{
				if (flgOwnConnection)
				{
					UnlockPrimaryConnection(ref sqlconn);
				}
			}
		}

		public override int ExecuteNonQuery(ExtCore_SqlConn sqlconn, SqlCommand sqlcommand)
		{
			if (sqlconn.GetNativeConnection() != sqlcommand.Connection)
			{
				throw new ExtCore_Exception("The command does not belong to the connection passed.");
			}
			return ExecuteWithRetry(sqlconn, sqlcommand, "ExecuteNonQuery", () => sqlcommand.ExecuteNonQuery());
		}

		/// <summary>
		/// A new database object of the same kind as this one (a template), for another database.
		/// </summary>
		public virtual ExtCore_SqlDatabase CreateNewInstance(ExtCore_SqlTypes sqltype, string strDataSource, string strDatabaseName)
		{
			return new ExtCore_SqlDatabase(context, sqltype, strDataSource, strDatabaseName);
		}

		/// <summary>
		/// Adds the program's logon users to a database that Create has just made (a contained
		/// database, so each user carries its own password), each in the role its access needs:
		/// read-only users read, read-write users read and write, the internal and setup users own.
		/// </summary>
		public void AddUser(ExtCore_SqlConn sqlconn)
		{
			ExecuteNonQuery(sqlconn, "USE [" + (DatabaseNameProperty ?? "").Replace("]", "]]") + "]");
			context.@global.Developer = false;
			GetLogonCredentials_Internal(out string strLogonId1, out string strPassword1);
			GetLogonCredentials_InternalBulk(out string strLogonId2, out string strPassword2);
			GetLogonCredentials_ReadOnly(out string strLogonId3, out string strPassword3);
			GetLogonCredentials_ReadOnlyBulk(out string strLogonId4, out string strPassword4);
			GetLogonCredentials_ReadWrite(out string strLogonId5, out string strPassword5);
			GetLogonCredentials_ReadWriteBulk(out string strLogonId6, out string strPassword6);
			GetLogonCredentials_Setup(out string strLogonId7, out string strPassword7);
			context.@global.Developer = true;
			AddUser_Detail(sqlconn, strLogonId1, strPassword1, GetRole_Owner());
			AddUser_Detail(sqlconn, strLogonId2, strPassword2, GetRole_Owner());
			AddUser_Detail(sqlconn, strLogonId3, strPassword3, GetRole_DataReader());
			AddUser_Detail(sqlconn, strLogonId4, strPassword4, GetRole_DataReader());
			AddUser_Detail(sqlconn, strLogonId5, strPassword5, GetRole_DataReader(), GetRole_DataWriter());
			AddUser_Detail(sqlconn, strLogonId6, strPassword6, GetRole_DataReader(), GetRole_DataWriter());
			AddUser_Detail(sqlconn, strLogonId7, strPassword7, GetRole_Owner());
		}

		/// <summary>
		/// The names and the password go in as parameters and are quoted by the server.
		/// </summary>
		public void AddUser_Detail(ExtCore_SqlConn sqlconn, string strUser, string strPassword, params string[] arrayRoles)
		{
			StringBuilder sbExec = new StringBuilder();
			sbExec.AppendLine("DECLARE @SQL nvarchar(max)");
			sbExec.AppendLine("SET @SQL = N'CREATE USER ' + QUOTENAME(@USERNAME) + N' WITH PASSWORD = ' + QUOTENAME(@USERPASSWORD, '''')");
			sbExec.AppendLine("EXEC (@SQL)");
			for (int i = 0; i < arrayRoles.Length; i++)
			{
				sbExec.AppendLine("SET @SQL = N'ALTER ROLE ' + QUOTENAME(@ROLE" + i + ") + N' ADD MEMBER ' + QUOTENAME(@USERNAME)");
				sbExec.AppendLine("EXEC (@SQL)");
			}

			ExtCore_SqlParmList sp = new ExtCore_SqlParmList(context);
			sp.AddParm_String("@USERNAME", strUser);
			sp.AddParm_String("@USERPASSWORD", strPassword);
			for (int i = 0; i < arrayRoles.Length; i++)
			{
				sp.AddParm_String("@ROLE" + i, arrayRoles[i]);
			}
			ExecuteNonQuery(sqlconn, sbExec.ToString(), sp);
		}

		#region Audit transaction on the primary connection

		public override void BeginAuditTran(ref ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
		{
			BeginAuditTran(0, ref sqlconn, 0, intRefType, intRefKey, strDescription);
		}

		public override void BeginAuditTran(ref ExtCore_SqlConn sqlconn, int intSessionKey, int intRefType, int intRefKey, string strDescription)
		{
			BeginAuditTran(0, ref sqlconn, intSessionKey, intRefType, intRefKey, strDescription);
		}

		public override void BeginAuditTran(int intCheckpointMaximum, ref ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
		{
			BeginAuditTran(intCheckpointMaximum, ref sqlconn, 0, intRefType, intRefKey, strDescription);
		}

		/// <summary>
		/// Locks the primary connection, begins a transaction on it and records the audit
		/// transaction row; the row's key is kept in the session's CONTEXT_INFO for CommitAudit.
		/// The connection stays locked until CommitAuditTran or RollbackTran.
		/// </summary>
		public override void BeginAuditTran(int intCheckpointMaximum, ref ExtCore_SqlConn sqlconn, int intSessionKey, int intRefType, int intRefKey, string strDescription)
		{
			if (context.@global.AuditTransactions == false)
			{
				BeginTran(intCheckpointMaximum, ref sqlconn);
				return;
			}
			if (sqlconn != null)
			{
				if ((sqlconn.ConnectionType == SqlConnectionType.Dynamic) || (sqlconn.ConnectionType == SqlConnectionType.SqlProc))
				{
					BeginDynamicAuditTran(intCheckpointMaximum, sqlconn, intSessionKey, intRefType, intRefKey, strDescription);
					return;
				}
				throw new ExtCore_Exception("Transaction already active");
			}

			LockPrimaryConnection(ref sqlconn);

			bool flgTranBegun = false;
			try
			{
				VerifyTransactionNotActive();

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
				}
				TransactionDescriptionContinue = "Continue - " + TransactionDescription;

				if (intSessionKey == 0)
				{
					intSessionKey = (int)SessionKey;
				}

				ExecuteNonQuery(sqlconn, "BEGIN TRAN");
				flgTranBegun = true;

				StringBuilder sbExec = new StringBuilder(1024);
				sbExec.AppendLine("DECLARE @TRANSACTIONKEY bigint");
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
				ExtCore_StringBuilder.AppendListItem(sbExec, TranRefType);
				ExtCore_StringBuilder.AppendListItem(sbExec, TranRefKey);
				ExtCore_StringBuilder.AppendListItem(sbExec, TranDescription);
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

				ExtCore_SqlParmList sp = new ExtCore_SqlParmList(context);
				sp.AddParm_Integer(SessionKeyName, intSessionKey);
				sp.AddParm_Integer(TranRefType, intRefType);
				sp.AddParm_Integer(TranRefKey, intRefKey);
				sp.AddParm_String(TranDescription, strDescription);

				SqlDataReader rdr = ExecuteReader(sqlconn, sbExec.ToString(), sp.SqlParms);
				try
				{
					rdr.Read();
					TransactionKey = Convert.ToInt64(rdr.GetValue(0));
				}
				finally
				{
					rdr.Close();
					rdr.Dispose();
				}

				TransactionRefType = intRefType;
				TransactionRefKey = intRefKey;
				CheckpointMaximum = intCheckpointMaximum;
				CheckpointCounter = 0;
				TransactionActive = true;
				TransactionAudit = true;
				TransactionBatchMode = false;
			}
			catch (Exception)
			{
				if (flgTranBegun)
				{
					try
					{
						ExecuteNonQuery(sqlconn, "ROLLBACK TRAN");
					}
					catch (Exception) { }
				}
				TransactionRefType = 0;
				TransactionRefKey = 0;
				TransactionActive = false;
				TransactionAudit = false;
				TransactionBatchMode = false;
				UnlockPrimaryConnection(ref sqlconn);
				throw;
			}
		}

		public override void BeginAuditTran(ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
		{
			BeginDynamicAuditTran(sqlconn, intRefType, intRefKey, strDescription);
		}

		public override void BeginAuditTran(ExtCore_SqlConn sqlconn, int intSessionKey, int intRefType, int intRefKey, string strDescription)
		{
			BeginDynamicAuditTran(sqlconn, intSessionKey, intRefType, intRefKey, strDescription);
		}

		public override void BeginAuditTran(int intCheckpointMaximum, ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
		{
			BeginDynamicAuditTran(intCheckpointMaximum, sqlconn, intRefType, intRefKey, strDescription);
		}

		public override void BeginAuditTran(int intCheckpointMaximum, ExtCore_SqlConn sqlconn, int intSessionKey, int intRefType, int intRefKey, string strDescription)
		{
			BeginDynamicAuditTran(intCheckpointMaximum, sqlconn, intSessionKey, intRefType, intRefKey, strDescription);
		}

		/// <summary>
		/// A batch audit transaction whose buffer is submitted only by CommitBatchAuditTran.
		/// </summary>
		public void BeginBatchAuditTran(ref ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
		{
			BeginBatchAuditTran(0, ref sqlconn, intRefType, intRefKey, strDescription);
		}

		#endregion

		#region SQL batch

		/// <summary>
		/// Starts an empty batch buffer. intMaxSize is the length at which BatchBuild submits the
		/// buffer; 0 means no limit. An audit batch is submitted whole by CommitBatchAuditTran.
		/// </summary>
		public void BatchOpen(int intMaxSize)
		{
			if (BatchBuffer != null)
			{
				throw new ExtCore_Exception("Batch buffer is already open.");
			}
			BatchBuffer = "";
			BatchBufferMaxSize = intMaxSize;
			BatchNumber = 0;
		}

		public void BatchBuild(string strCommand)
		{
			if (BatchBuffer == null)
			{
				throw new ExtCore_Exception("Batch buffer is not open.");
			}
			BatchBuffer += strCommand;
			if (!BatchBuffer.EndsWith("\n"))
			{
				BatchBuffer += "\n";
			}
			if (BatchBufferMaxSize > 0 && BatchBuffer.Length >= BatchBufferMaxSize && !TransactionBatchMode)
			{
				BatchSubmit(null);
				// Every batch starts with the header's declarations.
				BatchBuffer = BatchHeader ?? "";
			}
		}

		/// <summary>
		/// Submits what is left in the buffer and closes it; returns the rows affected by that last
		/// submission.
		/// </summary>
		public int BatchClose(List<ExtCore_DescObj> listOutputParms)
		{
			if (BatchBuffer == null)
			{
				throw new ExtCore_Exception("Batch buffer is not open.");
			}
			try
			{
				if (BatchBuffer.Trim().Length == 0 || BatchBuffer == (BatchHeader ?? ""))
				{
					return 0;
				}
				return BatchSubmit(listOutputParms);
			}
			finally
			{
				BatchBuffer = null;
			}
		}

		/// <summary>
		/// Runs the buffer on the primary connection: the one this thread holds locked, or else
		/// the primary connection locked for the call.
		/// </summary>
		private int BatchSubmit(List<ExtCore_DescObj> listOutputParms)
		{
			ExtCore_SqlConn sqlconn = null;
			if (PrimaryConnectionLocked && LockThreadId == Thread.CurrentThread.ManagedThreadId)
			{
				sqlconn = sqlconnPrimary;
			}
			BatchNumber++;
			SetProgress_Submitting();
			int intRows = ExecuteNonQuery(sqlconn, BatchBuffer, listOutputParms, CommandTimeout);
			SetProgress_Clear();
			return intRows;
		}

		#endregion
	}
}
