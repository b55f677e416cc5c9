using System;
using System.Text;

namespace ExtCore
{
	/// <summary>
	/// Maintenance run from the upgrade and administration windows: dropping tables and triggers
	/// the program no longer defines, and the stored procedures that begin and commit an audit
	/// transaction (ExtCore_ProcName.BeginAuditTran, ExtCore_ProcName.CommitAuditTran).
	/// </summary>
	public partial class ExtCore_SqlDatabase : ExtCore_Database
	{
		/// <summary>
		/// Deletes the triggers of every table of this database.
		/// </summary>
		public void DeleteTriggers(ExtCore_ControlSet_Progress_Base controlsetprogress)
		{
			ExtCore_SqlConn sqlconn = null;
			ExtCore_SqlTable sqltable;
			ExtCore_SqlDatabase sqldatabaseSave = null;

			LockPrimaryConnection(ref sqlconn);
			try
			{
				sqldatabaseSave = SaveSetDatabaseReferences();
				context.global.TableList = null;
				context.global.LoadTables();

				if (controlsetprogress != null)
				{
					controlsetprogress.SetMaximum(context.global.TableList.Count);
					controlsetprogress.SetValue(0);
				}

				for (int i = 0; context.global.TableList.Count > i; i++)
				{
					if (controlsetprogress != null)
					{
						controlsetprogress.Step();
					}

					sqltable = context.global.TableList[i];
					if (sqltable.CreateManually)
					{
						continue;
					}
					if (sqltable.RegisteredDatabasesOnly && !sqltable.IsDatabaseRegistered(DatabaseNameProperty))
					{
						continue;
					}

					if (controlsetprogress != null)
					{
						controlsetprogress.SetText("Deleting triggers for \"" + sqltable.DisplayName + "\" ...");
						context.global.DoEvents();
					}
					try
					{
						sqltable.DeleteTriggers(sqlconn);
					}
					catch (System.Exception)
					{
						ExtCore_Util.DisplayError(context, "Unable to delete SQL triggers for database \"" + DatabaseNameProperty + "\" table \"" + sqltable.DebugName + "\"");
					}
				}
			}
			finally
			{
				UnlockPrimaryConnection(ref sqlconn);
				RestoreDatabaseReferences(sqldatabaseSave);
				context.global.TableList = null;
				context.global.LoadTables();
			}
		}

		/// <summary>
		/// Drops the tables of this database (names starting with "TB") that no table of the
		/// program defines, the "extra tables" GetTableErrors reports.
		/// </summary>
		public void DeleteExtraTables(ExtCore_ControlSet_Progress_Base controlsetprogress)
		{
			ExtCore_SqlConn sqlconn = null;
			ExtCore_SqlTable_SysTables sqltable_systables = new ExtCore_SqlTable_SysTables(context, this);
			sqltable_systables.SelectColumn(sqltable_systables.TABLE_NAME);
			sqltable_systables.Where(sqltable_systables.TABLE_NAME, " LIKE ", "TB%");
			sqltable_systables.SqlLoad(null);

			context.global.TableList = null;
			context.global.LoadTables();
			LockPrimaryConnection(ref sqlconn);
			try
			{
				if (controlsetprogress != null)
				{
					controlsetprogress.SetMaximum(sqltable_systables.dtable.Rows.Count);
					controlsetprogress.SetValue(0);
				}

				for (int i = 0; i < sqltable_systables.dtable.Rows.Count; i++)
				{
					if (controlsetprogress != null)
					{
						controlsetprogress.Step();
					}

					sqltable_systables.GetData(i);
					string strTableName = sqltable_systables.TABLE_NAME.Text;
					if (ExtCore_SqlTable.FindInArrayList(context, context.global.TableList, strTableName) != null)
					{
						continue;
					}

					if (controlsetprogress != null)
					{
						controlsetprogress.SetText("Deleting extra table \"" + strTableName + "\" ...");
						context.global.DoEvents();
					}
					SqlDropTable(sqlconn, "[" + strTableName.Replace("]", "]]") + "]");
				}
			}
			finally
			{
				UnlockPrimaryConnection(ref sqlconn);
				context.global.TableList = null;
			}
		}

		public void DeleteProcedure_BeginAuditTran(ExtCore_SqlConn sqlconn)
		{
			DeleteProcedure(sqlconn, ExtCore_ProcName.BeginAuditTran);
		}

		public void DeleteProcedure_CommitAuditTran(ExtCore_SqlConn sqlconn)
		{
			DeleteProcedure(sqlconn, ExtCore_ProcName.CommitAuditTran);
		}

		/// <summary>
		/// Drops the procedure if it exists.
		/// </summary>
		public void DeleteProcedure(ExtCore_SqlConn sqlconn, string strProcName)
		{
			ExecuteNonQuery(sqlconn, "IF OBJECT_ID('" + strProcName + "', 'P') IS NOT NULL DROP PROCEDURE " + strProcName);
		}

		/// <summary>
		/// The procedure does what BeginDynamicAudit sends: it records the audit transaction, keeps
		/// its key in the session's CONTEXT_INFO and returns the key.
		/// </summary>
		public void CreateProcedure_BeginAuditTran(ExtCore_SqlConn sqlconn)
		{
			StringBuilder sbExec = new StringBuilder(2048);
			sbExec.AppendLine("CREATE PROCEDURE " + ExtCore_ProcName.BeginAuditTran);
			sbExec.AppendLine("   " + SessionKeyName + " int");
			sbExec.AppendLine("  ," + TranRefType + " int");
			sbExec.AppendLine("  ," + TranRefKey + " int");
			sbExec.AppendLine("  ," + TranDescription + " varchar(255)");
			sbExec.AppendLine("AS");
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
			ExtCore_StringBuilder.AppendListItem(sbExec, (int)ExtCore_TransactionStatus.TransactionInProcess);
			ExtCore_StringBuilder.CloseList(sbExec);
			sbExec.AppendLine();
			sbExec.AppendLine("IF @@ROWCOUNT <> 1");
			sbExec.AppendLine("   RAISERROR ('BeginAuditTran - Unable to create transaction record', 11, 1)");
			sbExec.AppendLine("SET @TRANSACTIONKEY = SCOPE_IDENTITY()");
			sbExec.AppendLine("DECLARE @CONTEXT binary(8)");
			sbExec.AppendLine("SET @CONTEXT = CAST (@TRANSACTIONKEY AS BINARY(8))");
			sbExec.AppendLine("SET CONTEXT_INFO @CONTEXT");
			sbExec.AppendLine("SELECT @TRANSACTIONKEY");
			ExecuteNonQuery(sqlconn, sbExec.ToString());
		}

		/// <summary>
		/// The procedure does what CommitAudit sends: it marks the audit transaction of the
		/// session's CONTEXT_INFO as complete, with the reference and description given.
		/// </summary>
		public void CreateProcedure_CommitAuditTran(ExtCore_SqlConn sqlconn)
		{
			StringBuilder sbExec = new StringBuilder(2048);
			sbExec.AppendLine("CREATE PROCEDURE " + ExtCore_ProcName.CommitAuditTran);
			sbExec.AppendLine("   " + TranRefType + " int");
			sbExec.AppendLine("  ," + TranRefKey + " int");
			sbExec.AppendLine("  ," + TranDescription + " varchar(255)");
			sbExec.AppendLine("AS");
			sbExec.AppendLine("DECLARE @TRANSACTIONKEY bigint");
			sbExec.AppendLine("SET @TRANSACTIONKEY = CAST (SUBSTRING (CONTEXT_INFO (), 1, 8) AS bigint)");
			sbExec.AppendLine("UPDATE " + ExtCore_TableNames.UpdateTransaction + " SET");
			sbExec.AppendLine("CL043198" + "=" + TranRefType);
			sbExec.AppendLine("," + "CL043197" + "=" + TranRefKey);
			sbExec.AppendLine("," + "CL043199" + "=" + TranDescription);
			sbExec.AppendLine("," + "CL043196" + "=" + 0.ToString());
			sbExec.AppendLine("WHERE CL043154" + "=@TRANSACTIONKEY");
			sbExec.AppendLine("IF @@ROWCOUNT <> 1");
			sbExec.AppendLine("   RAISERROR ('CommitAuditTran - Unable to update transaction record', 11, 1)");
			ExecuteNonQuery(sqlconn, sbExec.ToString());
		}
	}
}
