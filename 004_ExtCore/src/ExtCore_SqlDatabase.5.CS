#pragma warning disable CS0108 // Member hides inherited member; missing new keyword

using System;
using System.Data;
using ExtCore;

namespace ExtCore
{
  public partial class ExtCore_SqlDatabase : ExtCore_Database
  {
    #region Static Data

    static public readonly string SessionKeyName = "@SESSIONKEY";
    public static readonly string TranDescription = "@TRANDESCRIPTION";
    public static readonly string TranDescriptionAtCommit = "@TRANDESCRIPTIONATCOMMIT";

    public static readonly string TranRefKey = "@TRANREFKEY";
    public static readonly string TranRefKeyAtCommit = "@TRANREFKEYATCOMMIT";
    public static readonly string TranRefType = "@TRANREFTYPE";
    public static readonly string TranRefTypeAtCommit = "@TRANREFTYPEATCOMMIT";

    #endregion

    #region ** methods

    public void RenameDerivedColumns(ExtCore_ControlSet_Progress_Base controlsetprogress)
    {
      ExtCore_SqlConn sqlconn = null;
      ExtCore_SqlTable sqltable;
      int intRenamed = 0;

      LockPrimaryConnection(ref sqlconn);

      try
      {
        context.@global.TableList = null;
        context.@global.LoadTables();

        controlsetprogress.Reset(context.@global.TableList.Count);

        for (int indTable = 0; (context.@global.TableList.Count) > (indTable); indTable++)
        {
          controlsetprogress.Step();

          sqltable = (ExtCore_SqlTable)context.@global.TableList[indTable];

          if (!sqltable.RegisteredDatabasesOnly || sqltable.IsDatabaseRegistered(sqltable.sqldatabase.DatabaseNameProperty))
            sqltable.RenameDerivedColumns(sqlconn, ref intRenamed);
        }
      }
      finally
      {
        UnlockPrimaryConnection(ref sqlconn);

        context.@global.TableList = null;
      }
    }

    public virtual void RestoreDatabaseReferences(ExtCore_SqlDatabase sqldatabaseSave)
    {
      context.@global.sqldatabasePrimary = sqldatabaseSave;
    }

    public virtual void RollbackDynamicTran(ExtCore_SqlConn sqlconn)
    {
      VerifyDynamicConnection(sqlconn);

      sqlconn.RollbackTran();
      sqlconn.timeTransactionStarted = DateTime.MinValue; // Reset to indicate not in transaction state
    }

    public virtual void RollbackTran(ExtCore_SqlConn sqlconn)
    {
      if (sqlconn == null)
        throw new ExtCore_Exception
          (
            "Transaction not active",
            "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlDatabase.CS",
            "RollbackTran",
            5737
          );

      if (sqlconn.ConnectionType == SqlConnectionType.Dynamic || sqlconn.ConnectionType == SqlConnectionType.SqlProc)
      {
        RollbackDynamicTran(sqlconn);

        return;
      }

      VerifyTransactionActive();

      if (sqlconn != sqlconnPrimary)
        throw new ExtCore_Exception
          (
            "sqlconn ne sqlconnMain",
            "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlDatabase.CS",
            "RollbackTran",
            5748
          );

      try
      {
        ExecuteNonQuery(sqlconn, "ROLLBACK TRAN");
      }
      catch (Exception) { }

      TransactionActive = false;
      TransactionBatchMode = false;

      BatchBuffer = null;

      UnlockPrimaryConnection(ref sqlconn);
    }

    public virtual void RollbackTran(ref ExtCore_SqlConn sqlconn)
    {
      if (sqlconn == null)
        throw new ExtCore_Exception
          (
            "Transaction not active",
            "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlDatabase.CS",
            "RollbackTran",
            5768
          );

      if (TransactionActive == false)
        throw new ExtCore_Exception
          (
            "Transaction not active -- not set in ExtCore_SqlDatabase.",
            "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlDatabase.CS",
            "RollbackTran",
            5771
          );

      if (sqlconn != sqlconnPrimary)
        throw new ExtCore_Exception
          (
            "sqlconn ne sqlconnMain",
            "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlDatabase.CS",
            "RollbackTran",
            5774
          );

      try
      {
        ExecuteNonQuery(sqlconn, "ROLLBACK TRAN");
      }
      catch (Exception) { }

      TransactionActive = false;
      TransactionBatchMode = false;

      BatchBuffer = null;

      UnlockPrimaryConnection(ref sqlconn);
    }

    public string SaveIdentityKey_Batch()
    {
      return "SET @SAVEIDENTITYKEY = SCOPE_IDENTITY()\n";
    }

    public virtual ExtCore_SqlDatabase SaveSetDatabaseReferences()
    {
      ExtCore_SqlDatabase sqldatabaseSave = context.@global.sqldatabasePrimary;

      context.@global.sqldatabasePrimary = this;

      return sqldatabaseSave;
    }

    public void SetAdminPasswordDefault()
    {
      GetAdminPassword_NoPrompt();
    }

    public void SetDatabaseContainment(ExtCore_SqlConn sqlconn)
    {
      string strExecute = "ALTER DATABASE [" + DatabaseNameProperty?.Replace("]", "]]") + "] SET CONTAINMENT = PARTIAL";

      ExecuteNonQuery(sqlconn, strExecute);
    }

    public void SetDatabaseLevel(string strLevel)
    {
      ExtCore_SqlConn sqlconn = null;

      ExtCore_SqlTable_Registry sqlregistry = new ExtCore_SqlTable_Registry(context, this, true);
      sqlregistry.DeleteTrigger_Insert(null);
      sqlregistry.DeleteTrigger_Update(null);

      BeginTran(ref sqlconn);
      sqlregistry.SetRegistry(sqlconn, 0, 43328, 0, strLevel);
      CommitTran(ref sqlconn);

      sqlregistry.CreateTrigger_Insert(null);
      sqlregistry.CreateTrigger_Update(null);
    }

    public void SetMinApplLevel(string strLevel)
    {
      ExtCore_SqlConn sqlconn = null;

      ExtCore_SqlTable_Registry sqlregistry = new ExtCore_SqlTable_Registry(context, this, true);
      sqlregistry.DeleteTrigger_Insert(null);
      sqlregistry.DeleteTrigger_Update(null);

      BeginTran(ref sqlconn);
      sqlregistry.SetRegistry(sqlconn, 0, 8465, 0, strLevel);
      CommitTran(ref sqlconn);

      sqlregistry.CreateTrigger_Insert(null);
      sqlregistry.CreateTrigger_Update(null);
    }

    public bool UpdateAdminUserPassword(string password)
    {
      ExtCore_SqlDatabase sqldatabaseSave = SwitchToThisDatabaseForConnectionToDoWork_ReturnReferenceToOriginalForLater();
      ExtCore_SqlConn sqlconn = null;

      ExtCore_SqlTable_User sqluser = (ExtCore_SqlTable_User)context.@global.sqluserTemplate.GetInstance();
      sqluser.SelectColumn(sqluser.LogonPassword);
      sqluser.SelectColumn(sqluser.UserName);

      sqluser.SelectColumn(sqluser.UserId);

      sqluser.SelectColumn(sqluser.EncryptionSalt);

      try
      {
        if (sqluser.Read_ByLogonUserId(sqlconn, "Admin") == 0)
        {
          TurnOffsqlUserTriggerSoCanRemotelyUpdateDatabase_NoErrorsForTransactionLog(sqluser, sqlconn);
          sqluser.LogonPassword.Text = password;
          sqluser.SqlUpdate(sqlconn, (long)sqluser.UserId.Data);
        }
        else
          return false;
      }
      catch (Exception)
      {
        return false;
      }
      finally
      {
        TurnOnsqlUserTriggerAfterRemotelyUpdateDatabase_NoErrorsForTransactionLog(sqluser, sqlconn);
        SwitchBackToOriginalDatabaseForConnection(sqldatabaseSave);
      }

      return true;
    }

    private bool SwitchBackToOriginalDatabaseForConnection(ExtCore_SqlDatabase sqldatabaseSave)
    {
      RestoreDatabaseReferences(sqldatabaseSave);
      return false;
    }

    private ExtCore_SqlDatabase SwitchToThisDatabaseForConnectionToDoWork_ReturnReferenceToOriginalForLater()
    {
      return SaveSetDatabaseReferences();
    }

    private static void TurnOnsqlUserTriggerAfterRemotelyUpdateDatabase_NoErrorsForTransactionLog
    (
      ExtCore_SqlTable_User sqluser,
      ExtCore_SqlConn sqlconn
    )
    {
      sqluser.CreateTrigger_Insert(sqlconn);
      sqluser.CreateTrigger_Update(sqlconn);
    }

    private static void TurnOffsqlUserTriggerSoCanRemotelyUpdateDatabase_NoErrorsForTransactionLog
    (
      ExtCore_SqlTable_User sqluser,
      ExtCore_SqlConn sqlconn
    )
    {
      sqluser.DeleteTrigger_Insert(sqlconn);
      sqluser.DeleteTrigger_Update(sqlconn);
    }

    public void SetPassword(ExtCore_SqlConn sqlconn)
    {
      ExecuteNonQuery(sqlconn, "USE [" + DatabaseNameProperty?.Replace("]", "]]") + "]");
      context.@global.Developer = false;
      context.@global.Developer = false;
      GetLogonCredentials_Internal(out string strLogonId1, out string strPassword1);
      GetLogonCredentials_InternalBulk(out string strLogonId2, out string strPassword2);
      GetLogonCredentials_ReadOnly(out string strLogonId3, out string strPassword3);
      GetLogonCredentials_ReadOnlyBulk(out string strLogonId4, out string strPassword4);
      GetLogonCredentials_ReadWrite(out string strLogonId5, out string strPassword5);
      GetLogonCredentials_ReadWriteBulk(out string strLogonId6, out string strPassword6);
      GetLogonCredentials_Setup(out string strLogonId7, out string strPassword7);
      context.@global.Developer = true;
      context.@global.Developer = true;
      SetPassword_AlterUser(sqlconn, strLogonId1, strPassword1);
      SetPassword_AlterUser(sqlconn, strLogonId2, strPassword2);
      SetPassword_AlterUser(sqlconn, strLogonId3, strPassword3);
      SetPassword_AlterUser(sqlconn, strLogonId4, strPassword4);
      SetPassword_AlterUser(sqlconn, strLogonId5, strPassword5);
      SetPassword_AlterUser(sqlconn, strLogonId6, strPassword6);
      SetPassword_AlterUser(sqlconn, strLogonId7, strPassword7);
    }

    public void SetPassword_AlterUser(ExtCore_SqlConn sqlconn, string strUser, string strPassword)
    {
      string strSQL = "";

      strSQL = ExtCore_String.Append(context, strSQL, 'A');
      strSQL = ExtCore_String.Append(context, strSQL, 'L');
      strSQL = ExtCore_String.Append(context, strSQL, 'T');
      strSQL = ExtCore_String.Append(context, strSQL, 'E');
      strSQL = ExtCore_String.Append(context, strSQL, 'R');
      strSQL = ExtCore_String.Append(context, strSQL, ' ');
      strSQL = ExtCore_String.Append(context, strSQL, 'U');
      strSQL = ExtCore_String.Append(context, strSQL, 'S');
      strSQL = ExtCore_String.Append(context, strSQL, 'E');
      strSQL = ExtCore_String.Append(context, strSQL, 'R');
      strSQL = ExtCore_String.Append(context, strSQL, ' ');
      strSQL = ExtCore_String.Append(context, strSQL, '[');
      strSQL = ExtCore_String.Append(context, strSQL, strUser?.Replace("]", "]]"));
      strSQL = ExtCore_String.Append(context, strSQL, ']');
      strSQL = ExtCore_String.Append(context, strSQL, ' ');
      strSQL = ExtCore_String.Append(context, strSQL, 'W');
      strSQL = ExtCore_String.Append(context, strSQL, 'I');
      strSQL = ExtCore_String.Append(context, strSQL, 'T');
      strSQL = ExtCore_String.Append(context, strSQL, 'H');
      strSQL = ExtCore_String.Append(context, strSQL, ' ');
      strSQL = ExtCore_String.Append(context, strSQL, 'P');
      strSQL = ExtCore_String.Append(context, strSQL, 'A');
      strSQL = ExtCore_String.Append(context, strSQL, 'S');
      strSQL = ExtCore_String.Append(context, strSQL, 'S');
      strSQL = ExtCore_String.Append(context, strSQL, 'W');
      strSQL = ExtCore_String.Append(context, strSQL, 'O');
      strSQL = ExtCore_String.Append(context, strSQL, 'R');
      strSQL = ExtCore_String.Append(context, strSQL, 'D');
      strSQL = ExtCore_String.Append(context, strSQL, '=');
      strSQL = ExtCore_String.Append(context, strSQL, "'");
      strSQL = ExtCore_String.Append(context, strSQL, strPassword?.Replace("'", "''"));
      strSQL = ExtCore_String.Append(context, strSQL, "'");

      ExecuteNonQuery(sqlconn, strSQL);
    }

    public void SetProgress_Clear()
    {
      if (context.@global.PlatformType != ExtCore_PlatformType.Desktop)
        return;

      if (ProgressControlSet == null)
        return;

      ProgressControlSet.SetText("...");

      context.@global.DoEvents();
    }

    public void SetProgress_Submitting()
    {
      if (context.@global.PlatformType != ExtCore_PlatformType.Desktop)
        return;

      if (ProgressControlSet == null)
        return;

      ProgressControlSet.SetText("Submitting SQL batch " + BatchNumber.ToString() + ", waiting for response...");

      context.@global.DoEvents();
    }

    public void SqlDropTable(ExtCore_SqlConn sqlconn, string strName)
    {
      string strExecute = "DROP TABLE " + strName;

      ExecuteNonQuery(sqlconn, strExecute);
    }

    public static string SqlInjection_ProtectWhereClause(ExtCore_Context context, string strSource)
    {
      string strSQL = "";

      foreach (string strItem in ExtCore_String.ParseSQL(context, strSource))
      {
        switch (strItem.ToUpper())
        {
          case "DROP":
            continue;
          case "EXEC":
            continue;
          case "BACKUP":
            continue;
          case "COMMIT":
            continue;
          case "CREATE":
            continue;
          case "DELETE":
            continue;
          case "INSERT":
            continue;
          case "UPDATE":
            continue;
          case "ALTER":
            continue;
          case "BEGIN":
            continue;
          case "GRANT":
            continue;
          case "CHECKPOINT":
            continue;
          case "EXECUTE":
            continue;
          case "RESTORE":
            continue;
          case "ROLLBACK":
            continue;
          case ";":
            continue;
          case "(":
          case ")":
          case "<":
          case "=":
          case ">":
            strSQL += strItem;
            continue;
          case "AND":
          case "NOT":
          case "OR":
          case "ON":
          case "NULL":
          case "JOIN":
          case "FROM":
          case "SELECT":
          case "WHERE":
          case "INNER":
          case "OUTER":
          case "TABLE":
          case "COUNT":
            strSQL += " " + strItem + " ";
            continue;
        }

        if (strItem.Substring(0, 1) == "'")
          strSQL += " " + strItem + " ";
        else
          strSQL += " " + strItem + " ";
      }

      return strSQL;
    }

    public override void UnlockPrimaryConnection(ref ExtCore_SqlConn sqlconn)
    {
      try
      {
        if (sqlconn == null)
          throw new ExtCore_Exception
            (
              "sqlconn is null.  Should have a reference to an Net/SqlConnection object.",
              "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlDatabase.CS",
              "UnlockPrimaryConnection",
              6153
            );

        if (PrimaryConnectionLocked == false)
          throw new ExtCore_Exception
            (
              "Primary connection is not locked.",
              "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlDatabase.CS",
              "UnlockPrimaryConnection",
              6155
            );
      }
      finally
      {
        sqlconn = null;

        LockThreadId = 0;
        PrimaryConnectionLocked = false;

        try
        {
          System.Threading.Monitor.Exit(this);
        }
        catch (Exception) { }
      }
    }

    public void UnRegisterPauseIfRequested(ExtCore_Delegate_NoParms delegatenoparms)
    {
      if (PauseIfRequested == null)
        throw new ExtCore_Exception("PauseIfRequested not registered", "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlDatabase.CS", "UnRegisterPauseIfRequested", 6179);

      PauseIfRequested = null;
    }

    public void Upgrade(ExtCore_ControlSet_Progress_Base controlsetprogress)
    {
      ExtCore_SqlConn sqlconn = null;
      ExtCore_ArrayList arraylistCreateAtUpgradeOnly = new ExtCore_ArrayList(context);
      ExtCore_ArrayList arraylistUpgradeContentToo = new ExtCore_ArrayList(context);
      ExtCore_ArrayList arraylistRefreshIndex = new ExtCore_ArrayList(context);
      ExtCore_SqlTable sqltable;
      ExtCore_SqlTable_SysTables sqltableSysTables;
      ExtCore_SqlTable_SysColumns sqltableSysColumns;
      ExtCore_SqlDatabase sqldatabaseSave = null;

      sqltableSysTables = new ExtCore_SqlTable_SysTables(context, this);
      sqltableSysTables.SelectColumn(sqltableSysTables.TABLE_NAME);

      sqltableSysColumns = new ExtCore_SqlTable_SysColumns(context, this);
      sqltableSysColumns.SelectColumn(sqltableSysColumns.TABLE_NAME);
      sqltableSysColumns.SelectColumn(sqltableSysColumns.COLUMN_NAME);

      LockPrimaryConnection(ref sqlconn);

      try
      {
        sqldatabaseSave = SaveSetDatabaseReferences();

        try
        {
          // 1st, read SYSTABLES & SYSCOLUMNS
          sqltableSysTables.Where(sqltableSysTables.TABLE_NAME, " LIKE ", "TB%");
          sqltableSysTables.SqlLoad(sqlconn);

          sqltableSysColumns.strOrder = sqltableSysColumns.TABLE_NAME.SqlColName + "," + sqltableSysColumns.COLUMN_NAME.SqlColName;
          sqltableSysColumns.Where(sqltableSysColumns.COLUMN_NAME, " LIKE ", "CL%");
          sqltableSysColumns.SqlLoad(sqlconn);

          context.@global.TableList = null;
          context.@global.LoadTables();

          if (controlsetprogress != null)
            controlsetprogress.Reset(context.@global.TableList.Count);

          for (int indTable = 0; (context.@global.TableList.Count) > (indTable); indTable++)
          {
            if (controlsetprogress != null)
              controlsetprogress.Step();

            sqltable = (ExtCore_SqlTable)context.@global.TableList[indTable];

            if (sqltable.sqldatabase.DatabaseName != DatabaseName)
              continue;

            if (sqltable.RegisteredDatabasesOnly && sqltable.IsDatabaseRegistered(DatabaseNameProperty) == false)
              continue;

            sqltableSysTables.FindRow(sqltableSysTables.TABLE_NAME, sqltable.TableName);

            if (sqltableSysTables.drow == null)
            {
              if (sqltable.CreateManually == false)
              {
                arraylistCreateAtUpgradeOnly.Add(sqltable);

                arraylistRefreshIndex.Add(sqltable);
              }
            }
            else
            {
              if (controlsetprogress != null)
                controlsetprogress.SetText("Upgrading table \"" + sqltable.DisplayName + "\" ...");

              sqltable.Upgrade(sqlconn, sqltableSysColumns);

              arraylistUpgradeContentToo.Add(sqltable);

              sqltable.RefreshIndexes(sqlconn, false, true, true, false, false);

              arraylistRefreshIndex.Add(sqltable);
            }
          }

          foreach (object objectLoop in arraylistCreateAtUpgradeOnly)
          {
            sqltable = (ExtCore_SqlTable)objectLoop;

            if (controlsetprogress != null)
              controlsetprogress.SetText("Creating table \"" + sqltable.DisplayName + "\" ...");

            sqltable.SqlCreate(sqlconn);
          }

          // a table's seed rows may go into tables later in the list, so every table is created first
          foreach (object objectLoop in arraylistCreateAtUpgradeOnly)
          {
            sqltable = (ExtCore_SqlTable)objectLoop;

            if (sqltable.TableBuildType == 45808)
            {
              if (DatabaseNameProperty.ToLower() == "license")
              {
                sqltable.SelectAll();
                sqltable.Load(sqlconn);
              }
            }
            else
            {
              sqltable.SelectAll();
              sqltable.Load(sqlconn);
            }
          }

          // the audit triggers come after every seed row, as a seed may go into another table
          foreach (object objectLoop in arraylistCreateAtUpgradeOnly)
          {
            sqltable = (ExtCore_SqlTable)objectLoop;

            if (sqltable.TriggersSupplied)
              sqltable.CreateTrigger_All(sqlconn);
          }

          foreach (object objectLoop in arraylistUpgradeContentToo)
          { // unique first time around for some reason
            sqltable = (ExtCore_SqlTable)objectLoop;

            if (controlsetprogress != null)
              controlsetprogress.SetText("Creating unique constraints for table \"" + sqltable.DisplayName + "\" ...");

            sqltable.Conditional = true;

            try
            {
              sqltable.RefreshConstraints_Unique(sqlconn);
            }
            finally
            {
              sqltable.Conditional = false;
            }
          }

          foreach (object objectLoop in arraylistCreateAtUpgradeOnly)
          { // unique second time around for some reason
            sqltable = (ExtCore_SqlTable)objectLoop;

            if (controlsetprogress != null)
              controlsetprogress.SetText("Creating unique constraints for table \"" + sqltable.DisplayName + "\" ...");

            sqltable.Conditional = true;

            try
            {
              sqltable.CreateConstraints_Unique(sqlconn, false);
            }
            finally
            {
              sqltable.Conditional = false;
            }
          }

          foreach (object objectLoop in arraylistUpgradeContentToo)
          {
            sqltable = (ExtCore_SqlTable)objectLoop;

            if (controlsetprogress != null)
              controlsetprogress.SetText("Creating constraints for table \"" + sqltable.DisplayName + "\" ...");

            sqltable.Conditional = true;

            try
            {
              sqltable.RefreshConstraints(sqlconn);
            }
            finally
            {
              sqltable.Conditional = false;
            }
          }

          foreach (object objectLoop in arraylistCreateAtUpgradeOnly)
          {
            sqltable = (ExtCore_SqlTable)objectLoop;

            if (controlsetprogress != null)
              controlsetprogress.SetText("Creating constraints for table \"" + sqltable.DisplayName + "\" ...");

            sqltable.Conditional = true;

            try
            {
              sqltable.CreateConstraints(sqlconn, false);
            }
            finally
            {
              sqltable.Conditional = false;
            }

            if (controlsetprogress != null)
              controlsetprogress.SetText("Creating indexes for table \"" + sqltable.DisplayName + "\" ...");

            sqltable.CreateIndexes(sqlconn, false);
          }
        }
        finally
        {
          UnlockPrimaryConnection(ref sqlconn);
        }

        foreach (object objectLoop in arraylistRefreshIndex)
        {
          sqltable = (ExtCore_SqlTable)objectLoop;

          if (controlsetprogress != null)
            controlsetprogress.SetText("Upgrading contents for table \"" + sqltable.DisplayName + "\" ...");

          sqltable.UpgradeContents();
        }
      }
      finally
      {
        RestoreDatabaseReferences(sqldatabaseSave);

        context.@global.TableList = null;
        context.@global.LoadTables();
      }
    }

    public void VerifyDynamicConnection(ExtCore_SqlConn sqlconn)
    {
      if (sqlconn == null)
        throw new ExtCore_Exception
          (
            "Null dynamic connection object.",
            "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlDatabase.CS",
            "VerifyDynamicConnection",
            6389
          );

      if (sqlconn.ConnectionType != SqlConnectionType.Dynamic && sqlconn.ConnectionType != SqlConnectionType.SqlProc)
        throw new ExtCore_Exception
          (
            "Dynamic sql connection expected.",
            "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlDatabase.CS",
            "VerifyDynamicConnection",
            6392
          );
    }

    public void VerifyDynamicTransactionActive(ExtCore_SqlConn sqlconn)
    {
      if (sqlconn.TransactionActive == false)
        throw new ExtCore_Exception
          (
            "Independent transaction is not active.  Operation rejected.",
            "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlDatabase.CS",
            "VerifyDynamicTransactionActive",
            6398
          );
    }

    public void VerifyDynamicTransactionNotActive(ExtCore_SqlConn sqlconn)
    {
      if (sqlconn.TransactionActive)
        throw new ExtCore_Exception
          (
            "Dynamic transaction is already active.  Operation rejected.",
            "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlDatabase.CS",
            "VerifyDynamicTransactionNotActive",
            6404
          );
    }

    public void VerifyConnectionIsPrimary(ExtCore_SqlConn sqlconn)
    {
      if (sqlconn != sqlconnPrimary)
        throw new ExtCore_Exception
          (
            "Connection is not primary connection.",
            "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlDatabase.CS",
            "VerifyConnectionIsPrimary",
            6410
          );
    }

    public int VerifyExistenceOfTable(string strTable)
    {
      string strSQL = "";

      strSQL = "SELECT COUNT(*) FROM ";
      strSQL += strTable;

      try
      {
        ExecuteScalar(sqlconnPrimary, strSQL);
      }
      catch (Exception)
      {
        return 1;
      }

      return 0;
    }

    public int VerifyExistenceOfTable(ExtCore_SqlConn sqlconn, string strTable)
    {
      string strSQL = "";

      strSQL = "SELECT COUNT(*) FROM ";
      strSQL += strTable;

      try
      {
        ExecuteScalar(sqlconn, strSQL);
      }
      catch (Exception)
      {
        return 1;
      }

      return 0;
    }

    public int VerifyReplica(ExtCore_SqlConn sqlconnPrimary, ExtCore_SqlConn sqlconnReplica, ExtCore_ControlSet_Progress_Base controlsetprogress)
    {
      ExtCore_ArrayList arraylist = new ExtCore_ArrayList(context);
      ExtCore_SqlTable sqltable;
      ExtCore_SqlDatabase sqldatabaseSave = null;

      bool temporaryControl = false;

      if (controlsetprogress != null)
        temporaryControl = true;

      try
      {
        sqldatabaseSave = SaveSetDatabaseReferences();

        context.@global.TableList = null;
        context.@global.LoadTables();

        controlsetprogress.SetMaximum(context.@global.TableList.Count);
        controlsetprogress.SetValue(0);

        if (temporaryControl == false)
        {
          controlsetprogress.SetText("Verifying SQL replicas...");
          context.@global.DoEvents();
        }

        for (int indTable = 0; (context.@global.TableList.Count) > (indTable); indTable++)
        {
          if (temporaryControl == true && indTable == 0)
          {
            controlsetprogress.SetText("Getting list of tables currently in database...");
            context.@global.DoEvents();
          }

          controlsetprogress.Step();

          sqltable = (ExtCore_SqlTable)context.@global.TableList[indTable];

          if (sqltable.CreateManually)
            continue;

          if (sqltable.RegisteredDatabasesOnly && sqltable.IsDatabaseRegistered(DatabaseNameProperty) == false)
            continue;

          if (temporaryControl == true)
          {
            controlsetprogress.SetText("Verifying SQL replica table \"" + sqltable.DisplayName + "\" ...");
            context.@global.DoEvents();
          }

          try
          {
            int intCountPrimary = sqltable.GetCount(sqlconnPrimary);

            int intCountReplica = sqltable.GetCount(sqlconnReplica);

            if (intCountPrimary != intCountReplica)
              return 1;
          }
          catch (Exception)
          {
            ExtCore_Util.DisplayError(context, "Unable to verify SQL replica for database \"" + DatabaseNameProperty + "\" table \"" + sqltable.DebugName + "\"");
          }
        }
      }
      finally
      {
        RestoreDatabaseReferences(sqldatabaseSave);

        context.@global.TableList = null;
        context.@global.LoadTables();
      }

      return 0;
    }

    public void VerifyTransactionActive()
    {
      if (TransactionActive == false)
        throw new ExtCore_Exception
          (
            "Transaction is not active.  Operation rejected.",
            "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlDatabase.CS",
            "VerifyTransactionActive",
            6524
          );
    }

    public void VerifyTransactionNotActive()
    {
      if (TransactionActive)
        throw new ExtCore_Exception
          (
            "Transaction is already active.  Operation rejected.",
            "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\Ext.ExtCore\\ExtCore\\Source\\ExtCore_Database\\ExtCore_SqlDatabase.CS",
            "VerifyTransactionNotActive",
            6530
          );
    }

    public string WrapDate(System.DateTime datetime)
    {
      // our objective below, it to bypass the cultures that might insert periods ('.') Year-Day-.Month in any part
      // of the date string, all of which SQL Server will not accept 

      string strDate = datetime.ToString("d");

      strDate = datetime.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);

      return WrapDate(strDate);
    }

    public string WrapDate(string strDate)
    {
      strDate = strDate.Trim();

      if (sqltype == ExtCore_SqlTypes.SqlTypes_Access)
        strDate = '#' + strDate + '#';
      else
        strDate = '\'' + strDate + '\'';

      return strDate;
    }

    #endregion
  }
}
