using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

namespace ExtCore
{
	public partial class ExtCore_SqlDatabase : ExtCore_Database
	{
		#region GetSQLVersion

		/// <summary>
		/// The matches are checked in order and the first one wins. Both spellings of the 2000
		/// banner are accepted. Any unrecognised banner falls back to the newest flags with an
		/// empty version string.
		/// </summary>
		public void GetSQLVersion()
		{

			string str = ( string )ExecuteScalar(null, "SELECT @@VERSION");
			string spacer = "SQL Server 2000 - ";
			int index = str.IndexOf(spacer);

			if (index != -1)
			{
				index += spacer.Length;
				// Substring throws if fewer than 8 (or 12 in later branches) characters follow the
				// match.
				SQLVersionString = str.Substring(index, 8);
				SQLVersion = 49140;
				SQL2005 = false;
				return;
			}

			spacer = "SQL Server  2000 - ";
			index = str.IndexOf(spacer);
			if (index != -1)
			{
				index += spacer.Length;
				SQLVersionString = str.Substring(index, 8);
				SQLVersion = 49140;
				SQL2005 = false;
				return;
			}

			spacer = "SQL Server 2005 - ";
			index = str.IndexOf(spacer);
			if (index != -1)
			{
				ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("GetSQLVersion")+" - SQL 2005");
				index += spacer.Length;
				SQLVersionString = str.Substring(index, 12);
				SQLVersion = 49141;
				SQL2005 = true;
				return;
			}

			// This match has no " - " suffix, so the version text taken starts right after the
			// year.
			spacer = "SQL Server 2012";
			index = str.IndexOf(spacer);
			if (index != -1)
			{
				ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("GetSQLVersion")+" - SQL 2012");
				index += spacer.Length;
				SQLVersionString = str.Substring(index, 12);
				SQLVersion = 49142;
				SQL2005 = true;
				SQL2012 = true;
				return;
			}

			spacer = "SQL Server 2016";
			index = str.IndexOf(spacer);
			if (index != -1)
			{
				ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("GetSQLVersion")+" - SQL 2016");
				index += spacer.Length;
				SQLVersionString = str.Substring(index, 12);
				SQLVersion = 53017;
				SQL2005 = true;
				SQL2012 = true;
				SQL2016 = true;
				return;
			}

			spacer = "SQL Server 2019";
			index = str.IndexOf(spacer);
			if (index != -1)
			{
				ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("GetSQLVersion")+" - SQL 2016");
				index += spacer.Length;
				SQLVersionString = str.Substring(index, 12);
				SQLVersion = 53017;
				SQL2005 = true;
				SQL2012 = true;
				SQL2016 = true;
				return;
			}

			SQLVersionString = "";
			SQLVersion = 53017;
			SQL2005 = true;
			SQL2012 = true;
			SQL2016 = true;
		}
		#endregion

		public virtual void GetTableAttributesFromMaster()
		{
		}

		#region GetTableErrors
		public void GetTableErrors(out bool flgError_ExtraTableFound,out bool flgError_TableMissing)
		{
			flgError_ExtraTableFound = false;
			flgError_TableMissing = false;
			ExtCore_SqlTable_SysTables sqltable_systables;

            ExtCore_SqlTable sqltable;

            sqltable_systables = new ExtCore_SqlTable_SysTables(context,this);
			sqltable_systables.SelectColumn(sqltable_systables.TABLE_NAME);
			// Only database tables whose names start with "TB" take part in either check.
			sqltable_systables.Where(sqltable_systables.TABLE_NAME,
				" LIKE ",
				"TB%");
			sqltable_systables.SqlLoad(null);

			// The global table list is cleared and reloaded so the comparison uses a fresh list,
			// and it is cleared again in finally.
			context.global.TableList = null;
			context.global.LoadTables();
			try
			{
				for (int i = 0; context.global.TableList.Count > i; i++)
				{
					sqltable = context.global.TableList[i];
					sqltable.sqldatabase = this;
					if (sqltable.RegisteredDatabasesOnly && !sqltable.IsDatabaseRegistered(DatabaseNameProperty))
					{
						continue;
					}

					// Tables created manually are never reported missing. Because the extra-table
					// check below searches the whole list, they are not reported as extra either.
					if (!sqltable.CreateManually)
					{
						sqltable_systables.FindRow(sqltable_systables.TABLE_NAME,sqltable.TableName);
						if (sqltable_systables.drow == null)
						{
							flgError_TableMissing = true;
						}
					}
				}

				for (int i = 0; i < sqltable_systables.dtable.Rows.Count; i++)
				{
					sqltable_systables.GetData(i);

					sqltable = ExtCore_SqlTable.FindInArrayList(context, context.global.TableList,
						sqltable_systables.TABLE_NAME.Text);
					if (sqltable == null)
					{
						flgError_ExtraTableFound = true;
					}
				}


			}
			finally
			{
				context.global.TableList = null;
			}

		}
		#endregion

		#region GetTriggerStatus
		public void GetTriggerStatus(out int intTablesProcessed, out int intTablesMissingTriggers, out int intTriggersFound)
		{
			intTablesProcessed = 0;
			intTablesMissingTriggers = 0;
			intTriggersFound = 0;

			ExtCore_SqlTable sqltable;
			int i;
			bool flg;
			string str;

			ExtCore_SqlTable_SysTables sqltable_systables;
			ExtCore_SqlTable_SysTriggers sqltable_systriggers;

			sqltable_systables = new ExtCore_SqlTable_SysTables(context,this);
			sqltable_systables.SelectColumn(sqltable_systables.TABLE_NAME);
			sqltable_systables.Where(sqltable_systables.TABLE_NAME,
				" LIKE ",
				"TB%");
			sqltable_systables.SqlLoad(null);

			sqltable_systriggers = new ExtCore_SqlTable_SysTriggers(context,this);
			sqltable_systriggers.SelectColumn(sqltable_systriggers.name);
			sqltable_systriggers.SqlLoad(null);

			context.global.TableList = null;
			context.global.LoadTables();
			for (i = 0; context.global.TableList.Count > i; i++)
			{
				sqltable = context.global.TableList[i];
				if (sqltable.RegisteredDatabasesOnly && !sqltable.IsDatabaseRegistered(DatabaseNameProperty))
				{
					continue;
				}

				// A table is counted only if it is supplied with triggers and exists in the
				// database. For example, two such tables, one with all three triggers and one with
				// only the insert trigger, give processed 2, missing 1, found 4.
				if (!sqltable.CreateManually && sqltable.TriggersSupplied)
				{
					sqltable_systables.FindRow(sqltable_systables.TABLE_NAME,sqltable.TableName);
					if (sqltable_systables.drow != null)
					{
						flg = false;

						// Trigger names are expected to follow the TG_Insert_, TG_Update_ and
						// TG_Delete_ prefix plus the table name exactly.
						str = "TG_Insert_" + sqltable.TableName;
						sqltable_systriggers.FindRow(sqltable_systriggers.name, str);
						if (sqltable_systriggers.drow == null)
						{
							flg = true;
						}
						else
						{
							intTriggersFound++;
						}
						
						str = "TG_Update_" + sqltable.TableName;
						sqltable_systriggers.FindRow(sqltable_systriggers.name, str);
						if (sqltable_systriggers.drow == null)
						{
							flg = true;
						}
						else
						{
							intTriggersFound++;
						}
						
						str = "TG_Delete_" + sqltable.TableName;
						sqltable_systriggers.FindRow(sqltable_systriggers.name, str);
						if (sqltable_systriggers.drow == null)
						{
							flg = true;
						}
						else
						{
							intTriggersFound++;
						}

						intTablesProcessed++;
						if (flg)
						{
							intTablesMissingTriggers++;
						}
					}
				}
			}
			context.global.TableList = null;

		}
		#endregion

		#region GrantExecute
		public void GrantExecute(ExtCore_SqlConn sqlconn,StringBuilder sbErrors)
		{
			// Any "]" in the name is doubled so it stays one bracketed identifier, and null
			// becomes an empty name. For example, a]b becomes [a]]b].
			ExecuteNonQuery(sqlconn, "USE [" + (DatabaseNameProperty ?? "").Replace("]", "]]") + "]");

			// Granting requires developer mode. The flag is cleared only while both sets of
			// credentials are fetched and is then set again.
			if (!context.global.Developer)
			{
				throw new ExtCore_Exception("Func 017556 Error 1");
			}

			context.global.Developer = false;
			string strUser_ReadWrite;
			string strPassword_ReadWrite;

			GetLogonCredentials_ReadWrite(out strUser_ReadWrite, out strPassword_ReadWrite);

            string strUser_ReadWriteBulk;
            string strPassword_ReadWriteBulk;
			GetLogonCredentials_ReadWriteBulk(out strUser_ReadWriteBulk, out strPassword_ReadWriteBulk);

			context.global.Developer = true;

			GrantExecute_Detail(sqlconn, strUser_ReadWrite);

			GrantExecute_Detail(sqlconn, strUser_ReadWriteBulk);
		}
		#endregion

		#region GrantExecute_Detail
		public void GrantExecute_Detail(ExtCore_SqlConn sqlconn,string strUser)
		{
			// Builds a GRANT EXECUTE TO statement for the user, bracket-quoted the same way as the
			// database name in GrantExecute.
			string str = "";
			str = ExtCore_String.Append(context, str, 'G');
			str = ExtCore_String.Append(context, str, 'R');
			str = ExtCore_String.Append(context, str, 'A');
			str = ExtCore_String.Append(context, str, 'N');
			str = ExtCore_String.Append(context, str, 'T');
			str = ExtCore_String.Append(context, str, ' ');
			str = ExtCore_String.Append(context, str, 'E');
			str = ExtCore_String.Append(context, str, 'X');
			str = ExtCore_String.Append(context, str, 'E');
			str = ExtCore_String.Append(context, str, 'C');
			str = ExtCore_String.Append(context, str, 'U');
			str = ExtCore_String.Append(context, str, 'T');
			str = ExtCore_String.Append(context, str, 'E');
			str = ExtCore_String.Append(context, str, ' ');
			str = ExtCore_String.Append(context, str, 'T');
			str = ExtCore_String.Append(context, str, 'O');
			str = ExtCore_String.Append(context, str, ' ');
			str = ExtCore_String.Append(context, str, "[" + (strUser ?? "").Replace("]", "]]") + "]");
			
			ExecuteNonQuery(sqlconn, str);

		}
		#endregion

		#region GrantSpecialTablePermissions
		public void GrantSpecialTablePermissions(ExtCore_SqlConn sqlconn, StringBuilder sbErrors)
		{
			ExtCore_SqlTable_ConnectionAudit sqltable_connectionaudit;

			sqltable_connectionaudit = new ExtCore_SqlTable_ConnectionAudit(context,this);

			// A failure is added to sbErrors instead of being thrown, so the caller can continue.
			try
			{
				sqltable_connectionaudit.GrantInsert_AlrolorUserReadOnly(sqlconn);
			}
			catch (System.Exception ex)
			{
				sbErrors.AppendLine("Error granting special permissions for table \"" + sqltable_connectionaudit.DebugName + "\", error = \"" + ex.Message + "\"");
			}
		}
		#endregion

		#region IsHostedUrl
		public static bool IsHostedUrl(string strUrl)
		{

			// The match ignores case, and a null URL throws.
			switch (strUrl.ToLower())
			{
				case "mssql.hostdb.example":
				case "mssql1.hostdb.example":
				case "mssql2.hostdb.example":
				case "mssql3.hostdb.example":
				case "mssql4.hostdb.example":
				case "mssql5.hostdb.example":
				case "mssql6.hostdb.example":
					return true;
				default:
					return false;
			}

		}
		#endregion

		#region KillDatabaseSPID
		public virtual void KillDatabaseSPID(string strName)
		{
		}
		#endregion

		#region LockPrimaryConnection
		public override void LockPrimaryConnection(ref ExtCore_SqlConn sqlconn)
		{
			string str;
			// The caller must pass a null reference; the locked primary connection is returned
			// through it.
			if (sqlconn != null)
			{
				throw new ExtCore_Exception("sqlconn appears to already have a value.  Should be null.");
			}

			Monitor.Enter(ThreadsWaitingLock);
			// Counts threads blocked on the monitor below. The finally block decrements it whether
			// or not Monitor.Enter succeeds, so the count never drifts.
			ThreadsWaitingOnLock++;
			Monitor.Exit(ThreadsWaitingLock);

			try
			{
				Monitor.Enter(this);
			}
			catch (System.Exception ex)
			{
				throw;
			}
			finally
			{
				Monitor.Enter(ThreadsWaitingLock);
				ThreadsWaitingOnLock--;
				Monitor.Exit(ThreadsWaitingLock);
			}

			try
			{
				if (PrimaryConnectionLocked)
				{
					// Monitor is re-entrant, so the same thread gets past Monitor.Enter a second
					// time; this thread-id check is what turns a nested lock into an error instead
					// of silently handing out the same connection twice.
					if (Thread.CurrentThread.ManagedThreadId == LockThreadId)
					{
						LockedByCurrentThreadError = true;
						str = "Primary connection for database \"" + DatabaseNameProperty + "\" is already locked by current thread.";
						if (LockStackTrace != null)
						{
							str +=  "\nStack trace at point of original lock: \n";	
							str += LockStackTrace.GetFormattedTrace();
						}
						throw new ExtCore_Exception(str);
					}

					throw new ExtCore_Exception("Primary connection for database \"" + DatabaseNameProperty + "\" is already locked by other thread.");
				}

				if (sqlconnPrimary == null)
				{
					sqlconnPrimary = ( ExtCore_SqlConnection )this.OpenConnection(SqlConnectionType.Primary,
						SqlConnectionUsage.Interactive,false,null,false);
				}
				sqlconn = ( ExtCore_SqlConn )sqlconnPrimary;
				LockThreadId = Thread.CurrentThread.ManagedThreadId;
				LockStackTrace = new ExtCore_StackTrace(context);
				PrimaryConnectionLocked = true;

			}
			catch (System.Exception ex)
			{
				// Any failure after the monitor was entered releases it before rethrowing. On
				// success the monitor stays held after return, and the caller must pair this call
				// with UnlockPrimaryConnection, as the Refresh methods do in their finally blocks.
				Monitor.Exit(this);
				throw;
			}
		}
		#endregion

		#region OpenConnection
		public ExtCore_SqlConn OpenConnection(SqlConnectionType connectionType,SqlConnectionUsage connectionUsage,bool flgConditional = false,string sessionLabel = null,bool flgUseSpecialNetworkPath = false)
		{
			string str;
			int count;
			ExtCore_SqlConn sqlconnection; 

			if (sqltype != ExtCore_SqlTypes.SqlTypes_SqlServer)
			{
				throw new ExtCore_Exception();
			}

			// These assignments overwrite DataSource and FailoverSource on this instance, so later
			// connections and error messages use the chosen server too.
			if (Include.ImportPerformance)
			{
				if (flgUseSpecialNetworkPath)
				{
					if (Environment.MachineName == "MSSQL01")
					{
						DataSource = "10.0.0.10";
						FailoverSource = "10.0.0.20";
					}
					else
					{
						if (Environment.MachineName == "MSSQL02")
						{
							DataSource = "10.0.0.20";
							FailoverSource = "10.0.0.10";
						}
						else
						{
							if (IsHosted)
							{
								DataSource = "mssql.hostdb.example";
								FailoverSource = null;
							}
						}
					}
				}
				else
				{
					if (IsHosted)
					{
						DataSource = "mssql.hostdb.example";
						FailoverSource = null;
					}
				}
			}
			else
			{
				if (IsHosted)
				{
					DataSource = "mssql.hostdb.example";
					FailoverSource = null;
				}
			}

			count = 0;
			while (true)
			{
				try
				{
					count++;
					if (count == 1)
					{
						str = "Connecting to database \"" + DatabaseNameProperty + "\"\n   at \"" + DataSource + "\" using port " + DataPort + "...";
					}
					else
					{
						str = "Connection attempt number " + count.ToString() + " to database \"" + DatabaseNameProperty + "\"\n at \"" + DataSource + "\" using port " + DataPort + "...";
					}

					if (EventHandler_Log != null)
					{
						EventHandler_Log(str);
					}
					
					var sqlconnectionNative = new SqlConnection();

					if (connectionUsage == SqlConnectionUsage.Interactive)
					{
						sqlconnectionNative.ConnectionString = GetSqlConnectionString();
					}
					else
					{
						if (connectionUsage == SqlConnectionUsage.Bulk)
						{
							sqlconnectionNative.ConnectionString = GetSqlConnectionString_Bulk();
						}
						else
						{
							throw new ExtCore_Exception();
						}
					}
					
					sqlconnectionNative.Open();
					sqlconnection = new ExtCore_SqlConnection(context,sqlconnectionNative);
					break;
				}
				catch (System.Exception ex)
				{
					if (EventHandler_Log != null)
					{
						EventHandler_Log("Unable to connect to database \"" + DatabaseNameProperty + "\".");
					}
					// Up to five attempts are made with a one-second pause after each of the first
					// four failures. Once count reaches five, every later failure skips the pause
					// and goes straight to the rules below.
					if (count < 5)
					{
						Thread.Sleep(1000);
						continue;
					}

					// With flgConditional set, failure never throws: a desktop user may retry,
					// which loops back for another single attempt, otherwise null is returned.
					// Callers passing flgConditional must handle null.
					if (!flgConditional)
					{
						throw;
					}

                    if (context.global.PlatformType == ExtCore_PlatformType.Desktop)
					{
						if (IsHosted)
						{
							str = GetErrorMessage_Hosted(DatabaseNameProperty);
						}
						else
						{
							str = GetErrorMessage(DatabaseNameProperty,DataSource,DataPort);
						}
						if (ExtCore_MessageBox.Show(context, null, str, "Database Connection Error", 
							ExtCore_MessageBoxButtons.RetryCancel, ExtCore_MessageBoxIcon.Error, 
							ExtCore_MessageBoxDefaultButton.Button1, ExtCore_MessageBoxOptions.None) == ExtCore_DialogResult.Retry)
						{
							continue;
						}
					}
					return null;
					
				}
			}
			sqlconnection.sqldatabase = this;
			sqlconnection.ConnectionType = connectionType;
			sqlconnection.ConnectionUsage = connectionUsage;

			// Only the primary database gets session handling. A bulk connection with a label gets
			// its own bulk session, and every other connection shares this database's SessionKey.
			if (this == context.global.sqldatabasePrimary)
			{
				if (connectionUsage == SqlConnectionUsage.Bulk && sessionLabel != null)
				{
					try
					{
						sqlconnection.CreateBulkSession(sessionLabel);
					}
					catch (System.Exception ex2)
					{
						// The half-initialised connection is closed before reporting, and a
						// failure while closing is ignored so the bulk-session error is the one
						// reported.
						try
						{
							sqlconnection.Close();
						}
                        catch { }
						
						if (flgConditional)
						{
							return null;

						}

						str = ex2.GetMessage() + "\r\n\r\n" + ex2.StackTrace;
						ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc("OpenConnection"), str);
                        throw new ExtCore_Exception(str);
					}
				}
				else
				{
					sqlconnection.SessionKey = SessionKey;

				}
			}
			return sqlconnection;
		}
		#endregion

		#region PerformDatabaseBackup
		public virtual void PerformDatabaseBackup(string strName,bool bool1)
		{
		}
		#endregion

		#region Reconnect
		public override void Reconnect(ExtCore_SqlConn sqlconn)
		{
			// Reconnecting is delegated entirely to the registered handler, and calling this with
			// no handler registered throws.
			if (EventHandler_Reconnect == null)
			{
				throw new ExtCore_Exception("event handler EventHandler_Reconnect not registered for Data Source: " + sqlconn.GetDataSource());
			}
			EventHandler_Reconnect(context,this,sqlconn);
		}
		#endregion

		#region ReconnectService
		public static void ReconnectService(ExtCore_SqlDatabase sqldatabase,ExtCore_SqlConn sqlconn)
		{
			int count;
			ExtCore_Context context = sqldatabase.context;

			if (sqldatabase.sqltype != ExtCore_SqlTypes.SqlTypes_SqlServer)
			{
				throw new ExtCore_Exception();
			}

			if (context.global.SqlServers == null)
			{
				context.global.SqlServers = new ExtCore_SqlServers(context);
			}

			count = 0;
			while (true)
			{
				count++;
				// A MaxReconnectionAttempts of zero means there is no limit.
				if (sqldatabase.MaxReconnectionAttempts != 0 && count > sqldatabase.MaxReconnectionAttempts)
				{
					throw new ExtCore_Exception(
						string.Format("Max reconnection attempts of {0} exceeded.  Database = {1}.", 
							sqldatabase.MaxReconnectionAttempts, sqldatabase.DatabaseName));
				}

				// The first attempt starts at once. Attempts two to ten wait 5 s each, and later
				// ones wait 60 s, so the first ten attempts spend 45 s waiting.
				if (count > 10)
				{
					Thread.Sleep(60000);
				}
				else
				{
					if(count > 1)
					{
						Thread.Sleep(5000);
					}
				}

				foreach(ExtCore_SqlServerSet sqlserverset in context.global.SqlServers.ServerSets)
				{
					// Each try overwrites the database's DataSource and FailoverSource with the
					// server set being tried, so a successful reconnect leaves them pointing at
					// that set.
					sqldatabase.DataSource = sqlserverset.Primary;
					sqldatabase.FailoverSource = sqlserverset.Secondary;
					try
					{
						SqlConnection sqlconnectionNative = new SqlConnection();
						sqlconnectionNative.ConnectionString = sqldatabase.GetSqlConnectionString();
						sqlconnectionNative.Open();
						( sqlconn as ExtCore_SqlConnection).sqlconnectionNative = sqlconnectionNative;
						return;
					}
					catch(System.Exception) 
					{ 
						break;
					}
				}
			}
		}
		#endregion

		#region RefreshConstraints
		public void RefreshConstraints(ExtCore_ControlSet_Progress_Base controlsetprogress)
		{
			int i;
			ExtCore_SqlConn sqlconn = null;		
			ExtCore_SqlTable sqltable;
			ExtCore_SqlDatabase extractSqlDatabase = null;

			LockPrimaryConnection(ref sqlconn);
			try
			{
				// The references saved here are restored in finally after the lock is released.
				// The table list is then reloaded so the global list matches the restored
				// references.
				extractSqlDatabase = SaveSetDatabaseReferences();
				context.global.TableList = null;
				context.global.LoadTables();

				if (controlsetprogress != null)
				{
					controlsetprogress.Reset(context.global.TableList.Count);
				}

				for (i = 0; context.global.TableList.Count > i; i++)
				{
					if (controlsetprogress != null)
					{
						controlsetprogress.Step();
					}

					sqltable = context.global.TableList[i];
					if (!sqltable.CreateManually)
					{
						if (sqltable.RegisteredDatabasesOnly)
						{
							if (!sqltable.IsDatabaseRegistered(DatabaseNameProperty))
							{
								continue;
							}
						}

						if (controlsetprogress != null)
						{
							controlsetprogress.SetText("Refreshing constraints for \"" + sqltable.DisplayName + "\" ...");
						}
						// An error on one table is shown and the loop moves on, so one bad table
						// does not stop the rest.
						try
						{
							sqltable.RefreshConstraints(sqlconn);
						}
						catch (System.Exception ex)
						{
							ExtCore_Util.DisplayError(context, "Unable to refresh constraints for database \"" + DatabaseNameProperty +
								"\" table \"" + sqltable.DebugName + "\"");
						}
					}
				}
			}
			finally
			{
				UnlockPrimaryConnection(ref sqlconn);
				RestoreDatabaseReferences(extractSqlDatabase);
				context.global.TableList = null;
				context.global.LoadTables();
			}

		}
		#endregion

		#region DeleteConstraints
		/// <summary>
		/// Drops the check, foreign and unique constraints of every table of this database, table
		/// by table as RefreshConstraints walks them; a later refresh creates them again.
		/// </summary>
		public void DeleteConstraints(ExtCore_Wrapper_Progress wrapperprogress)
		{
			ExtCore_SqlConn sqlconn = null;
			ExtCore_SqlDatabase extractSqlDatabase = null;

			LockPrimaryConnection(ref sqlconn);
			try
			{
				extractSqlDatabase = SaveSetDatabaseReferences();
				context.global.TableList = null;
				context.global.LoadTables();

				if (wrapperprogress != null)
				{
					wrapperprogress.Reset(context.global.TableList.Count);
				}

				for (int i = 0; context.global.TableList.Count > i; i++)
				{
					if (wrapperprogress != null)
					{
						wrapperprogress.Step();
					}

					ExtCore_SqlTable sqltable = context.global.TableList[i];
					if (sqltable.CreateManually) continue;
					if (sqltable.RegisteredDatabasesOnly && !sqltable.IsDatabaseRegistered(DatabaseNameProperty)) continue;

					if (wrapperprogress != null)
					{
						wrapperprogress.SetText("Deleting constraints for \"" + sqltable.DisplayName + "\" ...");
					}
					try
					{
						sqltable.DeleteConstraints(sqlconn);
					}
					catch (System.Exception)
					{
						ExtCore_Util.DisplayError(context, "Unable to delete constraints for database \"" + DatabaseNameProperty +
							"\" table \"" + sqltable.DebugName + "\"");
					}
				}
			}
			finally
			{
				UnlockPrimaryConnection(ref sqlconn);
				RestoreDatabaseReferences(extractSqlDatabase);
				context.global.TableList = null;
				context.global.LoadTables();
			}
		}
		#endregion

		#region RefreshCshProcedures
		public virtual void RefreshCshProcedures(ExtCore_ControlSet_Progress_Base controlsetprogress)
		{
			throw new ExtCore_Exception("this method should have been overridden.");
		}
		#endregion

		#region RefreshIndexes
		public void RefreshIndexes(ExtCore_ControlSet_Progress_Base controlsetprogress, 
			bool flgDeleteAll, bool flgDeleteExtra, bool flgCreateMissing,bool flgReorganize,bool flgRebuild)
		{
			int i;
			ExtCore_SqlConn sqlconn = null;
			ExtCore_SqlTable sqltable;
			ExtCore_SqlDatabase extractSqlDatabase = null;

			LockPrimaryConnection(ref sqlconn);
			try
			{
				extractSqlDatabase = SaveSetDatabaseReferences();
				context.global.TableList = null;
				context.global.LoadTables();

				if (controlsetprogress != null)
				{
					controlsetprogress.Reset(context.global.TableList.Count);
				}

				for (i = 0; context.global.TableList.Count > i; i++)
				{
					if (controlsetprogress != null)
					{
						controlsetprogress.Step();
					}

					sqltable = context.global.TableList[i];
					if (!sqltable.CreateManually)
					{
						if (sqltable.RegisteredDatabasesOnly)
						{
							if (!sqltable.IsDatabaseRegistered(DatabaseNameProperty))
							{
								continue;
							}
						}

						if (controlsetprogress != null)
						{
							controlsetprogress.SetText("Processing indexes for table \"" + sqltable.DisplayName + "\" ...");
						}
						try
						{
							sqltable.RefreshIndexes(sqlconn, flgDeleteAll, flgDeleteExtra, flgCreateMissing, flgReorganize, flgRebuild);
						}
						catch (System.Exception ex)
						{
							ExtCore_Util.DisplayError(context, "Unable to perform index operation for database \"" + DatabaseNameProperty +
								"\" table \"" + sqltable.DebugName + "\"");
						}
					}
				}
			}
			finally
			{
				UnlockPrimaryConnection(ref sqlconn);
				RestoreDatabaseReferences(extractSqlDatabase);
				context.global.TableList = null;
				context.global.LoadTables();
			}
		}
		#endregion

		#region RefreshSQLProcedures
		public virtual void RefreshSQLProcedures(ExtCore_ControlSet_Progress_Base controlsetprogress)
		{
		}
		#endregion

		#region RefreshTriggers
		public void RefreshTriggers(ExtCore_ControlSet_Progress_Base controlsetprogress)
		{
			int i;
			ExtCore_SqlConn sqlconn = null;	
			ExtCore_ArrayList arraylist_Errors = new ExtCore_ArrayList(context);
			ExtCore_SqlTable sqltable;
			ExtCore_SqlDatabase extractSqlDatabase = null;
			bool flgProgressBar = false;

			if (controlsetprogress != null)
			{
				flgProgressBar = true;
			}

			LockPrimaryConnection(ref sqlconn);
			try
			{
				extractSqlDatabase = SaveSetDatabaseReferences();
				context.global.TableList = null;
				context.global.LoadTables();

				if (flgProgressBar)
				{
					controlsetprogress.SetMaximum(context.global.TableList.Count);
					controlsetprogress.SetValue(0);
				}

				if(flgProgressBar)
				{
					controlsetprogress.SetText("Refreshing triggers...");
					context.global.DoEvents();
				}

				for (i = 0; context.global.TableList.Count > i; i++)
				{

					// On the first pass this text replaces the "Refreshing triggers" text set just
					// above before the per-table text takes over.
					if (flgProgressBar && i == 0)
					{
						controlsetprogress.SetText("Getting list of tables currently in database...");
						context.global.DoEvents();
					}
					if (flgProgressBar)
					{
						controlsetprogress.Step();
					}

					sqltable = context.global.TableList[i];
					if (!sqltable.CreateManually)
					{
						if (sqltable.RegisteredDatabasesOnly)
						{
							if (!sqltable.IsDatabaseRegistered(DatabaseNameProperty))
							{
								continue;
							}
						}

						if (flgProgressBar)
						{
							controlsetprogress.SetText("Refreshing triggers for \"" + sqltable.DisplayName + "\" ...");
							context.global.DoEvents();
						}
						try
						{
							// Tables not supplied with triggers have any existing triggers
							// deleted, so the database follows the TriggersSupplied setting both
							// ways.
							if (sqltable.TriggersSupplied)
							{					
								sqltable.CreateTriggers(sqlconn);
							}
							else
							{			
								sqltable.DeleteTriggers(sqlconn);
							}
						}
						catch (System.Exception ex)
						{
							ExtCore_Util.DisplayError(context, "Unable to create SQL procedures for database \"" + DatabaseNameProperty +
								"\" table \"" + sqltable.DebugName + "\"");
						}
					}
				}
			}
			finally
			{
				UnlockPrimaryConnection(ref sqlconn);
				RestoreDatabaseReferences(extractSqlDatabase);
				context.global.TableList = null;
				context.global.LoadTables();
			}
		}
		#endregion

		#region RefreshTypes
		public void RefreshTypes(ExtCore_ControlSet_Progress_Base controlsetprogress)
		{
			ExtCore_SqlConn sqlconn = null;
			ExtCore_SqlDatabase extractSqlDatabase = null;
			bool flgProgressBar = false;

			if (controlsetprogress != null)
			{
				flgProgressBar = true;
			}

			LockPrimaryConnection(ref sqlconn);
			try
			{
				extractSqlDatabase = SaveSetDatabaseReferences();
				context.global.TableList = null;
				context.global.LoadTables();

				if (flgProgressBar)
				{
					controlsetprogress.Reset(context.global.TableList.Count);
				}

				if(flgProgressBar)
				{
					controlsetprogress.SetText("Refreshing SQL table types...");
				}

				RefreshTypes_Detail(sqlconn, true);
			}
			finally
			{
				UnlockPrimaryConnection(ref sqlconn);
				RestoreDatabaseReferences(extractSqlDatabase);
				context.global.TableList = null;
				context.global.LoadTables();
			}
		}
		#endregion

		#region RefreshTypes_Detail
		public void RefreshTypes_Detail(ExtCore_SqlConn sqlconn,bool flgRefresh)
		{
			RefreshTypes_IdentityKeyTable(sqlconn, flgRefresh);
			RefreshTypes_RecordIdTable(sqlconn, flgRefresh);
		}
		#endregion

		#region RefreshTypes_IdentityKeyTable
		/// <summary>Creates a SQL type that holds a list of integer identity key of a SQL record.</summary>
		/// <param name="sqlconn">This is used as a handle to the database we are accessing via SQL.</param>
		/// <param name="flgRefresh">If true, the existing type is dropped before it is created.</param>
		public void RefreshTypes_IdentityKeyTable(ExtCore_SqlConn sqlconn,bool flgRefresh)
		{
			string str = "";

			if (flgRefresh)
			{
				// Drop errors are ignored, for example when the type does not exist yet. SQL
				// Server also refuses to drop a table type that is still referenced by a procedure
				// or function, and then the create below fails.
				try
				{
					str = "DROP TYPE TT053033\n";
					ExecuteNonQuery(sqlconn, str);
				}
				catch (System.Exception ex)
				{
				}
			}

			StringBuilder sb = new StringBuilder(4000);
			sb.AppendLine("CREATE TYPE TT053033 AS TABLE");
			sb.AppendLine("(");
			sb.AppendLine("CL053032 int");
			sb.AppendLine(");");

			str = sb.ToString();

			// With flgRefresh false an existing type makes CREATE fail. That failure is shown as
			// information, not thrown.
			try
			{
				ExecuteNonQuery(sqlconn, str);
			}
			catch (System.Exception ex)
			{
				ExtCore_Util.DisplayInformation(context,ExtCore_Debug.GetSourceLoc("RefreshTypes_IdentityKeyTable") + 
					" - error = " + ex.GetMessage());
			}
		}
		#endregion

		#region RefreshTypes_RecordIdTable
		/// <summary>Creates a SQL type that holds a list of integer identity keys and record ids.</summary>
		/// <param name="sqlconn">This is used as a handle to the database we are accessing via SQL.</param>
		/// <param name="flgRefresh">If true, the existing type is dropped before it is created.</param>

		public void RefreshTypes_RecordIdTable(ExtCore_SqlConn sqlconn,bool flgRefresh)
		{
			string str;

			str = "";

			if (flgRefresh)
			{
				// Unlike the identity-key type, drop errors here are written to the console.
				try
				{
					str = "DROP TYPE TT053029\n";
					ExecuteNonQuery(sqlconn, str);
				}
				catch (System.Exception ex)
				{
					ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("RefreshTypes_RecordIdTable") + 
						" - error = " + ex.GetMessage());
				}
			}

			StringBuilder sb = new StringBuilder(4000);
			sb.AppendLine("CREATE TYPE TT053029 AS TABLE");
			sb.AppendLine("(");
			sb.AppendLine("IdentityKey int");
			sb.AppendLine(",RecordId int");
			sb.AppendLine(")");

			str = sb.ToString();

			try
			{
				ExecuteNonQuery(sqlconn, str);
			}
			catch (System.Exception ex)
			{
				ExtCore_Util.DisplayInformation(context, ExtCore_Debug.GetSourceLoc("RefreshTypes_RecordIdTable") + 
					" - error = " + ex.GetMessage());
			}
		}
		#endregion

		#region RegisterGetLogonCredentials
		public void RegisterGetLogonCredentials(ExtCore_Delegate_GetLogonCredentials delegategetlogoncredentials)
		{
			// Only one handler may be registered, and a second registration throws.
			if (EventHandler_GetLogonCredentials != null)
			{
				throw new ExtCore_Exception("event handler already registered");
			}
			EventHandler_GetLogonCredentials += delegategetlogoncredentials;
		}
		#endregion

		#region RegisterLog

		public void RegisterLog(ExtCore_Delegate_String delegatestring)
		{
			if (EventHandler_Log != null)
			{
				throw new ExtCore_Exception("event handler already registered");
			}
			EventHandler_Log += delegatestring;
		}
		#endregion

		#region RegisterPauseIfRequested
		public void RegisterPauseIfRequested(ExtCore_Delegate_NoParms delegatenoparms)
		{
			if (PauseIfRequested != null)
			{
				throw new ExtCore_Exception("PauseIfRequested already registered");
			}
			PauseIfRequested += delegatenoparms;
		}
		#endregion
	}
}
