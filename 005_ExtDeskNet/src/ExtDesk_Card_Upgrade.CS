using System;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet;

public class ExtDesk_Card_Upgrade : ExtDesk_Panel_Popup
{
    private string StrUpgradeLog = "";

    private ExtDesk_Button ButtonCreateConstraints;

    private ExtDesk_Button ButtonCreateIndexes;

    private ExtDesk_Button ButtonCreateTable;

    private ExtDesk_Button ButtonDeleteConstraints;

    private ExtDesk_Button ButtonDeleteIndexes;

    private ExtDesk_Button ButtonDeleteTable;

    private ExtDesk_Button ButtonPrint;

    private ExtDesk_Button ButtonRefreshConstraints;

    private ExtDesk_Button ButtonRefreshIndexes;

    private ExtDesk_Button ButtonSave;

    private ExtDesk_Button ButtonSetIdentityRow;

    private ExtDesk_Button ButtonCreateTriggers;

    private ExtDesk_Button ButtonDeleteTriggers;

    private ExtDesk_Button ButtonCreateView;

    private ExtDesk_Button ButtonDeleteView;

    private ExtDesk_ListBox ctlTables;

    private ExtDesk_RichTextBox ctlLog;

    private ExtDesk_TextBox ctlIDBox;

    public ExtDesk_Card_Upgrade(ExtCore.ExtCore_Context context, Control controlOwner)
        : base(context, controlOwner)
    {
        base.WindowId = 52129;
        base.WindowPreferenceVersion = 1;
        base.ShowToolStrip = true;
    }

    public static void Launch(object sender, EventArgs eventargs)
    {
        ExtDesk_Form owner = (ExtDesk_Form)sender;
        ExtDesk_Card_Upgrade extDesk_Card_Upgrade = new ExtDesk_Card_Upgrade(owner.context, owner);
        extDesk_Card_Upgrade.LaunchAsModalDialog();
        extDesk_Card_Upgrade.FreeResources();
    }

    public ExtCore.ExtCore_SqlTable LoadTable(ExtCore.ExtCore_SqlTable sqltable)
    {
        if (sqltable.sqldatabase != context.global.sqldatabasePrimary)
        {
            throw new ExtCore.ExtCore_Exception("table \"" + sqltable.DebugName + "\" points at an external database -- not allowed.");
        }
        string text = sqltable.TableName;
        if (text.Length == 8 && text.Substring(0, 2) == "TB")
        {
            text += " (" + sqltable.DisplayName + ")";
        }
        ctlTables.Add(text, sqltable.DisplayName).Tag = sqltable;
        return sqltable;
    }

    public void LoadTableList()
    {
        if (context.global.TableList == null)
        {
            context.global.LoadTables();
        }
        foreach (ExtCore.ExtCore_SqlTable item in context.global.TableList)
        {
            ExtCore.ExtCore_SqlTable extCore_SqlTable = (ExtCore.ExtCore_SqlTable)item;
            if (extCore_SqlTable.sqldatabase != context.global.sqldatabasePrimary)
            {
                continue;
            }
            ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc("LoadTableList") + " - table = " + extCore_SqlTable.SymbolicName);
            if (!extCore_SqlTable.RegisteredDatabasesOnly || extCore_SqlTable.IsDatabaseRegistered(extCore_SqlTable.sqldatabase.DatabaseNameProperty))
            {
                LoadTable(extCore_SqlTable);
            }
        }
    }

    public void LogLine(string strLine)
    {
        ctlLog.WriteLine(strLine);
        ButtonSave.Enabled = true;
        ButtonPrint.Enabled = true;
    }

    private static string QuoteName(string name)
    {
        return "[" + (name ?? "").Replace("]", "]]") + "]";
    }

    private void OnClick_Fix_Orphaned(object sender, EventArgs evArgs)
    {
        SqlConnection sqlConnection = null;
        ExtCore.ExtCore_SqlDatabase dbMaster = new ExtCore.ExtCore_SqlDatabase(context);
        dbMaster.SetAdminPasswordDefault();
        if (dbMaster.GetAdminPassword())
        {
            MessageBox.Show("Orphaned correction canceled.");
            return;
        }
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.AppendFormat("user id={0};password={1};Data Source={2};Initial Catalog=master", dbMaster.SaUserID, dbMaster.SaPassword, context.global.DBSource);
        sqlConnection = new SqlConnection(stringBuilder.ToString());
        sqlConnection.Open();
        try
        {
            new SqlCommand("USE " + QuoteName(context.global.DBName))
            {
                Connection = sqlConnection
            }.ExecuteNonQuery();
            new SqlCommand("sp_change_users_login 'update_one', 'AlrolorUser', 'AlrolorUser'")
            {
                Connection = sqlConnection
            }.ExecuteNonQuery();
            MessageBox.Show("Orphaned USER account created on database [" + dbMaster.DatabaseNameProperty + "].");
        }
        catch (SqlException ex)
        {
            MessageBox.Show("Error fixing Orphane:\n" + ex.GetMessage());
        }
        finally
        {
            sqlConnection?.Close();
        }
    }

    private void OnClick_Log_Print(object sender, EventArgs evArgs)
    {
        ctlLog.ShowPrintDialog();
    }

    private void OnClick_Log_Save(object sender, EventArgs evArgs)
    {
    }

    private void OnClick_SetIdentityRowDirect(object sender, EventArgs evArgs)
    {
        ExtCore.ExtCore_SqlTable sqltable = (ExtCore.ExtCore_SqlTable)ctlTables.GetTag();
        if (MessageBox.Show("Insert id:" + ctlIDBox.Text + " in Table: " + sqltable.DisplayName + " ?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
        {
            return;
        }
        sqltable.SetIdentity(int.Parse(ctlIDBox.Text));
        MessageBox.Show("Identity set for table ( " + sqltable.DisplayName + " ) Identity Row = " + ctlIDBox.Text);
    }

    private void OnClickCreateConstraints(object sender, EventArgs evArgs)
    {
        ExtCore.ExtCore_SqlConn PrimaryConn = null;
        ExtCore.ExtCore_SqlTable sqltable = (ExtCore.ExtCore_SqlTable)ctlTables.GetTag();
        sqltable.LoadingTable = false;
        string text = "Constraints for table " + sqltable.GetTableDescription() + " will be created.";
        if (ExtDesk_MessageBox.VerifyIntent(this, text) == DialogResult.Cancel)
        {
            return;
        }
        sqltable.LockPrimaryConnection(ref PrimaryConn);
        try
        {
            sqltable.CreateConstraints(PrimaryConn);
            text = "Constraints for table " + sqltable.GetTableDescription() + " created.";
            LogLine(text);
            ExtCore.ExtCore_Util.DisplayResult(context, this, text);
        }
        catch (ExtCore.ExtCore_OurSqlException sqlException)
        {
            text = "Unable to create constraints for table " + sqltable.GetTableDescription();
            ExtDesk_Util.DisplayOurSQLError(this, sqlException, text);
        }
        finally
        {
            sqltable.UnlockPrimaryConnection(ref PrimaryConn);
        }
    }

    private void OnClickCreateIndexes(object sender, EventArgs evArgs)
    {
        ExtCore.ExtCore_SqlConn PrimaryConn = null;
        ExtCore.ExtCore_SqlTable sqltable = (ExtCore.ExtCore_SqlTable)ctlTables.GetTag();
        sqltable.LoadingTable = false;
        string text = "Indexes for table \"" + sqltable.TableName + "\" will be created.";
        if (ExtDesk_MessageBox.VerifyIntent(this, text) == DialogResult.Cancel)
        {
            return;
        }
        sqltable.LockPrimaryConnection(ref PrimaryConn);
        try
        {
            sqltable.CreateIndexes(PrimaryConn);
            text = "Indexes for table " + sqltable.GetTableDescription() + " created.";
            LogLine(text);
            ExtCore.ExtCore_Util.DisplayResult(context, this, text);
        }
        catch (ExtCore.ExtCore_OurSqlException sqlException)
        {
            text = "Unable to create indexes for table " + sqltable.GetTableDescription();
            ExtDesk_Util.DisplayOurSQLError(this, sqlException, text);
        }
        finally
        {
            sqltable.UnlockPrimaryConnection(ref PrimaryConn);
        }
    }

    private void OnClickCreateProcs(object sender, EventArgs evArgs)
    {
        ExtCore.ExtCore_SqlConn PrimaryConn = null;
        string text = "SQL procedures will be created.";
        if (ExtDesk_MessageBox.VerifyIntent(this, text) == DialogResult.Cancel)
        {
            return;
        }
        ExtCore.ExtCore_SqlDatabase extCore_SqlDatabase = context.global.sqldatabasePrimary;
        extCore_SqlDatabase.LockPrimaryConnection(ref PrimaryConn);
        extCore_SqlDatabase.DeleteProcedure_BeginAuditTran(PrimaryConn);
        extCore_SqlDatabase.DeleteProcedure_CommitAuditTran(PrimaryConn);
        extCore_SqlDatabase.CreateProcedure_BeginAuditTran(PrimaryConn);
        extCore_SqlDatabase.CreateProcedure_CommitAuditTran(PrimaryConn);
        extCore_SqlDatabase.UnlockPrimaryConnection(ref PrimaryConn);
        MessageBox.Show("SQL Procedures created.");
    }

    private void OnClickCreateTable(object sender, EventArgs evArgs)
    {
        ExtCore.ExtCore_SqlConn PrimaryConn = null;
        ExtCore.ExtCore_SqlTable sqltable = (ExtCore.ExtCore_SqlTable)ctlTables.GetTag();
        string text = "Table " + sqltable.GetTableDescription() + " will be created.";
        if (ExtDesk_MessageBox.VerifyIntent(this, text) == DialogResult.Cancel)
        {
            return;
        }
        sqltable.LockPrimaryConnection(ref PrimaryConn);
        try
        {
            sqltable.DeselectAll();
            sqltable.SelectAll();
            sqltable.SqlCreate(PrimaryConn);
        }
        catch (ExtCore.ExtCore_OurSqlException sqlException2)
        {
            ExtDesk_Util.DisplayOurSQLError(this, sqlException2, "Unable to create table " + sqltable.GetTableDescription());
            sqltable.UnlockPrimaryConnection(ref PrimaryConn);
            return;
        }
        try
        {
            sqltable.CreateConstraints(PrimaryConn);
            sqltable.CreateIndexes(PrimaryConn);
            sqltable.Load(PrimaryConn);
            if (sqltable.TriggersSupplied)
            {
                sqltable.CreateTriggers(PrimaryConn);
            }
        }
        catch (ExtCore.ExtCore_OurSqlException sqlException)
        {
            ExtDesk_Util.DisplayOurSQLError(this, sqlException, "Unable to create table " + sqltable.GetTableDescription());
            sqltable.SqlDrop(PrimaryConn);
            return;
        }
        finally
        {
            sqltable.UnlockPrimaryConnection(ref PrimaryConn);
        }
        text = "Table " + sqltable.GetTableDescription() + " created.";
        LogLine(text);
        ExtCore.ExtCore_Util.DisplayResult(context, this, text);
    }

    private void OnClickCreateTrigger(object sender, EventArgs evArgs)
    {
        string text = "";
        ExtCore.ExtCore_SqlConn PrimaryConn = null;
        ExtCore.ExtCore_SqlTable sqltable = (ExtCore.ExtCore_SqlTable)ctlTables.GetTag();
        sqltable.LoadingTable = false;
        if (!sqltable.TriggersSupplied)
        {
            ExtDesk_Util.DisplayError(this, "Audit triggers have not been defined for table " + sqltable.GetTableDescription() + ".");
            return;
        }
        string text2 = "Audit triggers for table " + sqltable.GetTableDescription() + " will be created.";
        text2 = text2 + "\nfor database \"" + sqltable.sqldatabase.DatabaseNameProperty + "\".";
        if (ExtDesk_MessageBox.VerifyIntent(this, text2) == DialogResult.Cancel)
        {
            return;
        }
        sqltable.LockPrimaryConnection(ref PrimaryConn);
        try
        {
            ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc("OnClickCreateTrigger") + " - " + text2);
            sqltable.CreateTriggers(PrimaryConn);
        }
        catch (ExtCore.ExtCore_OurSqlException sqlException)
        {
            text = "Unable to create audit triggers for table " + sqltable.GetTableDescription();
            ExtDesk_Util.DisplayOurSQLError(this, sqlException, text);
            return;
        }
        finally
        {
            sqltable.UnlockPrimaryConnection(ref PrimaryConn);
        }
        text = "Audit triggers for table " + sqltable.GetTableDescription() + " created.";
        LogLine(text);
        ExtCore.ExtCore_Util.DisplayResult(context, this, text);
    }

    private void OnClickCreateTriggers(object sender, EventArgs evArgs)
    {
        string text = "";
        ExtCore.ExtCore_SqlConn PrimaryConn = null;
        ExtCore.ExtCore_SqlDatabase extCore_SqlDatabase = context.global.sqldatabasePrimary;
        bool flag = false;
        string text2 = "Auditing triggers for all tables will be created.  Do you wish to proceed?";
        if (ExtDesk_MessageBox.VerifyIntent(this, text2) == DialogResult.Cancel)
        {
            return;
        }
        extCore_SqlDatabase.LockPrimaryConnection(ref PrimaryConn);
        ExtDesk_Compact_Progress extDesk_Compact_Progress = new ExtDesk_Compact_Progress(context, formContainer, context.global.TableList.Count);
        extDesk_Compact_Progress.Launch();
        foreach (ExtCore.ExtCore_SqlTable item in context.global.TableList)
        {
            ExtCore.ExtCore_SqlTable extCore_SqlTable = (ExtCore.ExtCore_SqlTable)item;
            if (extDesk_Compact_Progress.Cancel)
            {
                flag = true;
                break;
            }
            if (extCore_SqlTable.sqldatabase != context.global.sqldatabasePrimary)
            {
                continue;
            }
            if (!extCore_SqlTable.RegisteredDatabasesOnly || extCore_SqlTable.IsDatabaseRegistered(extCore_SqlTable.sqldatabase.DatabaseNameProperty))
            {
                if (extCore_SqlTable.CreateManually)
                {
                    continue;
                }
                extDesk_Compact_Progress.Step();
                extDesk_Compact_Progress.SetText("Creating auditing triggers for table " + extCore_SqlTable.GetTableDescription() + "...");
                if (!extCore_SqlTable.TriggersSupplied)
                {
                    continue;
                }
                if (extCore_SqlTable.descintegerIdentity == null)
                {
                    Console.WriteLine(ExtCore.ExtCore_Debug.GetSourceLoc("OnClickCreateTriggers") + " - Table " + extCore_SqlTable.GetTableDescription() + " bypassed -- no identity column defined");
                    continue;
                }
                extCore_SqlTable.CreateTriggers(PrimaryConn);
                text = "Auditing triggers for table " + extCore_SqlTable.GetTableDescription() + " created.";
                LogLine(text);
            }
        }
        extDesk_Compact_Progress.Close();
        extCore_SqlDatabase.UnlockPrimaryConnection(ref PrimaryConn);
        if (!flag)
        {
            MessageBox.Show("Auditing triggers for all tables created.");
        }
    }

    private void OnClickCreateView(object sender, EventArgs evArgs)
    {
        string text = "";
        ExtCore.ExtCore_SqlConn PrimaryConn = null;
        ExtCore.ExtCore_SqlTable sqltable = (ExtCore.ExtCore_SqlTable)ctlTables.GetTag();
        sqltable.LoadingTable = false;
        string text2 = "\"" + sqltable.ViewName + "\" for table \"" + sqltable.TableName + "\"";
        string text3 = "View " + text2 + " will be created.";
        if (ExtDesk_MessageBox.VerifyIntent(this, text3) == DialogResult.Cancel)
        {
            return;
        }
        sqltable.LockPrimaryConnection(ref PrimaryConn);
        try
        {
            sqltable.CreateView(PrimaryConn);
        }
        catch (ExtCore.ExtCore_OurSqlException sqlException)
        {
            ExtDesk_Util.DisplayOurSQLError(this, sqlException, "Unable to create view " + text2);
            return;
        }
        finally
        {
            sqltable.UnlockPrimaryConnection(ref PrimaryConn);
        }
        text = "View " + text2 + " created.";
        LogLine(text);
        ExtCore.ExtCore_Util.DisplayResult(context, this, text);
    }

    private void OnClickCreateViews(object sender, EventArgs evArgs)
    {
        ExtCore.ExtCore_SqlConn PrimaryConn = null;
        ExtCore.ExtCore_SqlDatabase extCore_SqlDatabase = context.global.sqldatabasePrimary;
        bool flag = false;
        int num = 0;
        int num2 = 0;
        string text = "Views for all tables will be created.  Do you wish to proceed?";
        if (ExtDesk_MessageBox.VerifyIntent(this, text) == DialogResult.Cancel)
        {
            return;
        }
        extCore_SqlDatabase.LockPrimaryConnection(ref PrimaryConn);
        ExtDesk_Compact_Progress extDesk_Compact_Progress = new ExtDesk_Compact_Progress(context, formContainer, context.global.TableList.Count);
        extDesk_Compact_Progress.Launch();
        foreach (ExtCore.ExtCore_SqlTable item in context.global.TableList)
        {
            ExtCore.ExtCore_SqlTable extCore_SqlTable = (ExtCore.ExtCore_SqlTable)item;
            if (extDesk_Compact_Progress.Cancel)
            {
                flag = true;
                break;
            }
            if (extCore_SqlTable.sqldatabase != context.global.sqldatabasePrimary)
            {
                continue;
            }
            if (!extCore_SqlTable.RegisteredDatabasesOnly || extCore_SqlTable.IsDatabaseRegistered(extCore_SqlTable.sqldatabase.DatabaseNameProperty))
            {
                if (extCore_SqlTable.CreateManually)
                {
                    continue;
                }
                extDesk_Compact_Progress.Step();
                if (extCore_SqlTable.ViewName == "")
                {
                    ExtCore.ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "table name:  " + extCore_SqlTable.DisplayName, ExtCore.ExtCore_Debug.GetSourceLoc("OnClickCreateViews"));
                    continue;
                }
                extDesk_Compact_Progress.SetText("Creating view \"" + extCore_SqlTable.ViewName + "\" for table \"" + extCore_SqlTable.TableName + "\"...");
                try
                {
                    extCore_SqlTable.CreateView(PrimaryConn);
                    string line = "View \"" + extCore_SqlTable.ViewName + "\" for table \"" + extCore_SqlTable.TableName + "\" created.";
                    LogLine(line);
                    num2++;
                }
                catch (ExtCore.ExtCore_OurSqlException ex)
                {
                    string line = "** Unable to create view \"" + extCore_SqlTable.ViewName + "\" for table \"" + extCore_SqlTable.TableName + "\".  SQL error = " + ex.GetMessage();
                    LogLine(line);
                    num++;
                }
            }
        }
        extDesk_Compact_Progress.Close();
        extCore_SqlDatabase.UnlockPrimaryConnection(ref PrimaryConn);
        if (!flag)
        {
            if (num == 0)
            {
                MessageBox.Show("Views for all tables created.");
            }
            else
            {
                MessageBox.Show(num2 + " views created, " + num + " errors attempting to create views -- see log for detail.");
            }
        }
    }

    private void OnClickDeleteConstraints(object sender, EventArgs evArgs)
    {
        ExtCore.ExtCore_SqlConn PrimaryConn = null;
        ExtCore.ExtCore_SqlTable sqltable = (ExtCore.ExtCore_SqlTable)ctlTables.GetTag();
        string text = "Constraints for table " + sqltable.GetTableDescription() + " will be deleted.";
        if (ExtDesk_MessageBox.VerifyIntent(this, text) == DialogResult.Cancel)
        {
            return;
        }
        sqltable.LockPrimaryConnection(ref PrimaryConn);
        try
        {
            sqltable.DeleteConstraints(PrimaryConn);
        }
        catch (ExtCore.ExtCore_OurSqlException sqlException)
        {
            text = "Unable to delete constraints for table " + sqltable.GetTableDescription();
            ExtDesk_Util.DisplayOurSQLError(this, sqlException, text);
            return;
        }
        finally
        {
            sqltable.UnlockPrimaryConnection(ref PrimaryConn);
        }
        text = "Constraints for table " + sqltable.GetTableDescription() + " deleted.";
        LogLine(text);
        ExtCore.ExtCore_Util.DisplayResult(context, this, text);
    }

    private void OnClickDeleteIndexes(object sender, EventArgs evArgs)
    {
        ExtCore.ExtCore_SqlConn PrimaryConn = null;
        ExtCore.ExtCore_SqlTable sqltable = (ExtCore.ExtCore_SqlTable)ctlTables.GetTag();
        sqltable.LoadingTable = false;
        string text = "Indexes for table \"" + sqltable.TableName + "\" will be deleted.";
        if (ExtDesk_MessageBox.VerifyIntent(this, text) == DialogResult.Cancel)
        {
            return;
        }
        sqltable.LockPrimaryConnection(ref PrimaryConn);
        try
        {
            sqltable.DeleteIndexes(PrimaryConn);
            text = "Indexes for table " + sqltable.GetTableDescription() + " deleted.";
            LogLine(text);
            ExtCore.ExtCore_Util.DisplayResult(context, this, text);
        }
        catch (ExtCore.ExtCore_OurSqlException sqlException)
        {
            text = "Unable to delete indexes for table " + sqltable.GetTableDescription();
            ExtDesk_Util.DisplayOurSQLError(this, sqlException, text);
        }
        finally
        {
            sqltable.UnlockPrimaryConnection(ref PrimaryConn);
        }
    }

    private void OnClickDeleteProcs(object sender, EventArgs evArgs)
    {
        ExtCore.ExtCore_SqlConn PrimaryConn = null;
        string text = "SQL procedures will be deleted.";
        if (ExtDesk_MessageBox.VerifyIntent(this, text) == DialogResult.Cancel)
        {
            return;
        }
        ExtCore.ExtCore_SqlDatabase extCore_SqlDatabase = context.global.sqldatabasePrimary;
        extCore_SqlDatabase.LockPrimaryConnection(ref PrimaryConn);
        extCore_SqlDatabase.DeleteProcedure_BeginAuditTran(PrimaryConn);
        extCore_SqlDatabase.DeleteProcedure_CommitAuditTran(PrimaryConn);
        extCore_SqlDatabase.UnlockPrimaryConnection(ref PrimaryConn);
        MessageBox.Show("SQL Procedures deleted.");
    }

    private void OnClickDeleteTable(object sender, EventArgs evArgs)
    {
        string text;
        ExtCore.ExtCore_SqlTable table = (ExtCore.ExtCore_SqlTable)ctlTables.GetTag();
        if (table.TableId == 46164)
        {
            ExtDesk_MessageBox.DisplayInputRequest("ImportColumnAlias should not be updated via delete/create mechanism.  Rather update by adding additional entries incrementally");
            return;
        }
        string text2 = "Table " + table.GetTableDescription() + " will be deleted.";
        text2 = text2 + "\nfor database \"" + table.sqldatabase.DatabaseNameProperty + "\".";
        if (ExtDesk_MessageBox.VerifyIntent(this, text2) == DialogResult.Cancel)
        {
            return;
        }
        try
        {
            table.SqlDrop(null);
        }
        catch (ExtCore.ExtCore_OurSqlException sqlException)
        {
            ExtDesk_Util.DisplayOurSQLError(this, sqlException, "Unable to delete table " + table.GetTableDescription());
            return;
        }
        text = "Table " + table.GetTableDescription() + " deleted.";
        LogLine(text);
        ExtCore.ExtCore_Util.DisplayResult(context, this, text);
    }

    private void OnClickDeleteTrigger(object sender, EventArgs evArgs)
    {
        string text = "";
        ExtCore.ExtCore_SqlConn PrimaryConn = null;
        ExtCore.ExtCore_SqlTable sqltable = (ExtCore.ExtCore_SqlTable)ctlTables.GetTag();
        if (!sqltable.TriggersSupplied)
        {
            ExtDesk_Util.DisplayError(this, "Audit triggers have not been defined for table " + sqltable.GetTableDescription() + ".");
            return;
        }
        string text2 = "Audit triggers for table " + sqltable.GetTableDescription() + " will be deleted.";
        text2 = text2 + "\nfor database \"" + sqltable.sqldatabase.DatabaseNameProperty + "\".";
        if (ExtDesk_MessageBox.VerifyIntent(this, text2) == DialogResult.Cancel)
        {
            return;
        }
        sqltable.LockPrimaryConnection(ref PrimaryConn);
        try
        {
            sqltable.DeleteTriggers(PrimaryConn);
        }
        catch (ExtCore.ExtCore_OurSqlException sqlException)
        {
            ExtDesk_Util.DisplayOurSQLError(this, sqlException, "Unable to delete audit triggers for table " + sqltable.GetTableDescription());
            return;
        }
        finally
        {
            sqltable.UnlockPrimaryConnection(ref PrimaryConn);
        }
        text = "Audit triggers for table " + sqltable.GetTableDescription() + " deleted.";
        LogLine(text);
        ExtCore.ExtCore_Util.DisplayResult(context, this, text);
    }

    private void OnClickDeleteTriggers(object sender, EventArgs evArgs)
    {
        string text = "";
        ExtCore.ExtCore_SqlConn PrimaryConn = null;
        ExtCore.ExtCore_SqlDatabase extCore_SqlDatabase = context.global.sqldatabasePrimary;
        bool flag = false;
        int num = 0;
        int num2 = 0;
        string text2 = "Audit triggers for all tables will be deleted.   Do you wish to proceed?";
        if (ExtDesk_MessageBox.VerifyIntent(this, text2) == DialogResult.Cancel)
        {
            return;
        }
        extCore_SqlDatabase.LockPrimaryConnection(ref PrimaryConn);
        ExtDesk_Compact_Progress extDesk_Compact_Progress = new ExtDesk_Compact_Progress(context, formContainer, context.global.TableList.Count);
        extDesk_Compact_Progress.Launch();
        foreach (ExtCore.ExtCore_SqlTable item in context.global.TableList)
        {
            ExtCore.ExtCore_SqlTable extCore_SqlTable = (ExtCore.ExtCore_SqlTable)item;
            if (extDesk_Compact_Progress.Cancel)
            {
                flag = true;
                break;
            }
            if (extCore_SqlTable.sqldatabase != context.global.sqldatabasePrimary)
            {
                continue;
            }
            if (!extCore_SqlTable.RegisteredDatabasesOnly || extCore_SqlTable.IsDatabaseRegistered(extCore_SqlTable.sqldatabase.DatabaseNameProperty))
            {
                if (extCore_SqlTable.CreateManually)
                {
                    continue;
                }
                extDesk_Compact_Progress.Step();
                extDesk_Compact_Progress.SetText("Deleting audit triggers for table " + extCore_SqlTable.GetTableDescription() + "...");
                try
                {
                    extCore_SqlTable.DeleteTriggers(PrimaryConn);
                    text = "Auditing triggers for table " + extCore_SqlTable.GetTableDescription() + " deleted.";
                    LogLine(text);
                    num2++;
                }
                catch (ExtCore.ExtCore_OurSqlException ex)
                {
                    text = "** Unable to delete auditing triggers for table " + extCore_SqlTable.GetTableDescription() + ".  SQL error = " + ex.GetMessage();
                    LogLine(text);
                    num++;
                    continue;
                }
            }
        }
        extDesk_Compact_Progress.Close();
        extCore_SqlDatabase.UnlockPrimaryConnection(ref PrimaryConn);
        if (!flag)
        {
            if (num == 0)
            {
                MessageBox.Show("Audit triggers for all tables deleted.");
            }
            else
            {
                MessageBox.Show("Audit triggers for " + num2 + " tables deleted, unable to delete audit triggers for " + num + " tables -- see log for detail.");
            }
        }
    }

    private void OnClickDeleteView(object sender, EventArgs evArgs)
    {
        string text = "";
        ExtCore.ExtCore_SqlConn PrimaryConn = null;
        ExtCore.ExtCore_SqlTable sqltable = (ExtCore.ExtCore_SqlTable)ctlTables.GetTag();
        string text2 = "\"" + sqltable.ViewName + "\" for table \"" + sqltable.TableName + "\"";
        string text3 = "View " + text2 + " will be deleted for database \"" + sqltable.sqldatabase.DatabaseNameProperty + "\".";
        if (ExtDesk_MessageBox.VerifyIntent(this, text3) == DialogResult.Cancel)
        {
            return;
        }
        sqltable.LockPrimaryConnection(ref PrimaryConn);
        try
        {
            sqltable.SqlDropView(PrimaryConn);
        }
        catch (ExtCore.ExtCore_OurSqlException sqlException)
        {
            ExtDesk_Util.DisplayOurSQLError(this, sqlException, "Unable to delete view " + text2);
            return;
        }
        finally
        {
            sqltable.UnlockPrimaryConnection(ref PrimaryConn);
        }
        text = "View " + text2 + " deleted.";
        LogLine(text);
        ExtCore.ExtCore_Util.DisplayResult(context, this, text);
    }

    private void OnClickDeleteViews(object sender, EventArgs evArgs)
    {
        ExtCore.ExtCore_SqlConn PrimaryConn = null;
        ExtCore.ExtCore_SqlDatabase extCore_SqlDatabase = context.global.sqldatabasePrimary;
        int num = 0;
        int num2 = 0;
        string text = "Views for all tables will be deleted.  This may cause existing user-build SQL queries to fail even if views are recreated.  Do you wish to proceed?";
        if (ExtDesk_MessageBox.VerifyIntent(this, text) == DialogResult.Cancel)
        {
            return;
        }
        extCore_SqlDatabase.LockPrimaryConnection(ref PrimaryConn);
        ExtDesk_Compact_Progress extDesk_Compact_Progress = new ExtDesk_Compact_Progress(context, formContainer, context.global.TableList.Count);
        extDesk_Compact_Progress.Launch();
        foreach (ExtCore.ExtCore_SqlTable item in context.global.TableList)
        {
            ExtCore.ExtCore_SqlTable extCore_SqlTable = (ExtCore.ExtCore_SqlTable)item;
            if (extDesk_Compact_Progress.Cancel)
            {
                break;
            }
            if (extCore_SqlTable.sqldatabase != context.global.sqldatabasePrimary)
            {
                continue;
            }
            if (!extCore_SqlTable.RegisteredDatabasesOnly || extCore_SqlTable.IsDatabaseRegistered(extCore_SqlTable.sqldatabase.DatabaseNameProperty))
            {
                if (extCore_SqlTable.CreateManually)
                {
                    continue;
                }
                extDesk_Compact_Progress.Step();
                extDesk_Compact_Progress.SetText("Deleting view \"" + extCore_SqlTable.ViewName + "\" for table \"" + extCore_SqlTable.TableName + "\"...");
                try
                {
                    extCore_SqlTable.SqlDropView(PrimaryConn);
                    string line = "View \"" + extCore_SqlTable.ViewName + "\" for table \"" + extCore_SqlTable.TableName + "\" deleted.";
                    LogLine(line);
                    num2++;
                }
                catch (ExtCore.ExtCore_OurSqlException ex)
                {
                    string line = "** Unable to delete view \"" + extCore_SqlTable.ViewName + "\" for table \"" + extCore_SqlTable.TableName + "\" deleted.  SQL error = " + ex.GetMessage();
                    LogLine(line);
                    num++;
                }
            }
        }
        extDesk_Compact_Progress.Close();
        extCore_SqlDatabase.UnlockPrimaryConnection(ref PrimaryConn);
        if (num == 0)
        {
            MessageBox.Show("Views for all tables deleted.");
        }
        else
        {
            MessageBox.Show(num2 + " views deleted, " + num + " errors attempting to delete views -- see log for detail");
        }
    }

    private void OnClickRefreshConstraints(object sender, EventArgs evArgs)
    {
        ExtCore.ExtCore_SqlConn PrimaryConn = null;
        ExtCore.ExtCore_SqlTable sqltable = (ExtCore.ExtCore_SqlTable)ctlTables.GetTag();
        sqltable.LoadingTable = false;
        string text = "Constraints for table " + sqltable.GetTableDescription() + " will be refreshed.";
        if (ExtDesk_MessageBox.VerifyIntent(this, text) == DialogResult.Cancel)
        {
            return;
        }
        sqltable.LockPrimaryConnection(ref PrimaryConn);
        try
        {
            sqltable.RefreshConstraints(PrimaryConn);
            text = "Constraints for table " + sqltable.GetTableDescription() + " refreshed.";
            LogLine(text);
            ExtCore.ExtCore_Util.DisplayResult(context, this, text);
        }
        catch (ExtCore.ExtCore_OurSqlException sqlException)
        {
            text = "Unable to refresh constraints for table " + sqltable.GetTableDescription();
            ExtDesk_Util.DisplayOurSQLError(this, sqlException, text);
        }
        finally
        {
            sqltable.UnlockPrimaryConnection(ref PrimaryConn);
        }
    }

    private void OnClickRefreshIndexes(object sender, EventArgs evArgs)
    {
        ExtCore.ExtCore_SqlConn PrimaryConn = null;
        ExtCore.ExtCore_SqlTable sqltable = (ExtCore.ExtCore_SqlTable)ctlTables.GetTag();
        sqltable.LoadingTable = false;
        string text = "Indexes for table " + sqltable.GetTableDescription() + " will be refreshed.";
        if (ExtDesk_MessageBox.VerifyIntent(this, text) == DialogResult.Cancel)
        {
            return;
        }
        sqltable.LockPrimaryConnection(ref PrimaryConn);
        try
        {
            sqltable.RefreshIndexes(PrimaryConn, flgDeleteAll: false, flgDeleteExtra: true, flgCreateMissing: true, flgReorganize: false, flgRebuild: false);
            text = "Indexes for table " + sqltable.GetTableDescription() + " refreshed.";
            LogLine(text);
            ExtCore.ExtCore_Util.DisplayResult(context, this, text);
        }
        catch (ExtCore.ExtCore_OurSqlException sqlException)
        {
            text = "Unable to refresh indexes for table " + sqltable.GetTableDescription();
            ExtDesk_Util.DisplayOurSQLError(this, sqlException, text);
        }
        finally
        {
            sqltable.UnlockPrimaryConnection(ref PrimaryConn);
        }
    }

    private void OnClickSetRecoveryBulk(object sender, EventArgs evArgs)
    {
        string text = "";
        ExtCore.ExtCore_SqlDatabase extCore_SqlDatabase = context.global.sqldatabasePrimary;
        if (ExtDesk_MessageBox.VerifyIntent(this, "This function changes the database RECOVERY option from FULL to BULK_LOGGED.  It should be used only for the purposes of bulk loading of very large databases, after appropriate backups have been taken.  After the bulk load is complete, the RECOVERY option should be set back to FULL and appropriate backups be taken again.") == DialogResult.Cancel)
        {
            return;
        }
        text = "ALTER DATABASE " + QuoteName(extCore_SqlDatabase.DatabaseNameProperty) + " SET RECOVERY BULK_LOGGED";
        extCore_SqlDatabase.ExecuteNonQuery(null, text);
        string text2 = "Set database RECOVERY option to BULK_LOGGED.";
        LogLine(text2);
        MessageBox.Show(text2);
    }

    private void OnClickSetRecoveryFull(object sender, EventArgs evArgs)
    {
        string text = "";
        ExtCore.ExtCore_SqlDatabase extCore_SqlDatabase = context.global.sqldatabasePrimary;
        if (ExtDesk_MessageBox.VerifyIntent(this, "This function sets the database RECOVERY option to FULL, after previously setting it to BULK_LOGGED.  FULL is the normal RECOVERY setting.  Appropriate backups should be taken after setting RECOVERY to FULL.") == DialogResult.Cancel)
        {
            return;
        }
        text = "ALTER DATABASE " + QuoteName(extCore_SqlDatabase.DatabaseNameProperty) + " SET RECOVERY FULL";
        extCore_SqlDatabase.ExecuteNonQuery(null, text);
        string text2 = "Set database RECOVERY option to FULL.";
        LogLine(text2);
        text2 += "  Appropriate backups should be taken now.";
        MessageBox.Show(text2);
    }

    private void OnClickUpgrade(object sender, EventArgs evArgs)
    {
        if (ExtDesk_MessageBox.VerifyIntent(this, "This function will update the database to be compatible with the current release of Trail Blazer.") != DialogResult.Cancel)
        {
            context.global.sqldatabasePrimary.Upgrade(null);
            ExtCore.ExtCore_Util.DisplayResult(context, this, "Database upgrade operation complete.");
        }
    }

    private void OnSelectedIndexChanged(object sender, EventArgs evArgs)
    {
        ExtCore.ExtCore_SqlTable extCore_SqlTable = (ExtCore.ExtCore_SqlTable)ctlTables.GetTag();
        if (context.global.Developer)
        {
            ButtonCreateTable.Enabled = true;
            ButtonDeleteTable.Enabled = true;
            ButtonCreateConstraints.Enabled = true;
            ButtonDeleteConstraints.Enabled = true;
            ButtonRefreshConstraints.Enabled = true;
            ButtonCreateIndexes.Enabled = true;
            ButtonDeleteIndexes.Enabled = true;
            ButtonRefreshIndexes.Enabled = true;
            ButtonSetIdentityRow.Enabled = true;
            ctlIDBox.Enabled = true;
        }
        if (extCore_SqlTable.TriggersSupplied)
        {
            ButtonCreateTriggers.Enabled = true;
            ButtonDeleteTriggers.Enabled = true;
        }
        else
        {
            ButtonCreateTriggers.Enabled = false;
            ButtonDeleteTriggers.Enabled = false;
        }
        ButtonCreateView.Enabled = true;
        ButtonDeleteView.Enabled = true;
    }

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
        Text = "Database Upgrade Utility (Database = " + context.global.sqldatabasePrimary.DatabaseNameProperty + ")";
        layout.OpenColumn();
        ctlTables = layout.CreateListBox(275, 450);
        ctlTables.Sorted = true;
        ctlTables.AnchorAllButRight();
        layout.CloseColumn();
        layout.OpenColumn();
        if (context.global.Developer)
        {
            ButtonCreateTable = layout.CreateButton("Create Table", 110, OnClickCreateTable);
            ButtonCreateTable.Enabled = false;
            layout.NewLine();
            ButtonDeleteTable = layout.CreateButton("Delete Table", 110, OnClickDeleteTable);
            ButtonDeleteTable.Enabled = false;
            layout.NewLine();
            layout.y += 10;
        }
        ButtonCreateView = layout.CreateButton("Create View", 110, OnClickCreateView);
        ButtonCreateView.Enabled = false;
        layout.NewLine();
        ButtonDeleteView = layout.CreateButton("Delete View", 110, OnClickDeleteView);
        ButtonDeleteView.Enabled = false;
        layout.NewLine();
        layout.y += 10;
        ButtonCreateConstraints = layout.CreateButton("Create Constraints", 110, OnClickCreateConstraints);
        ButtonCreateConstraints.Enabled = false;
        layout.NewLine();
        ButtonDeleteConstraints = layout.CreateButton("Delete Constraints", 110, OnClickDeleteConstraints);
        ButtonDeleteConstraints.Enabled = false;
        layout.NewLine();
        layout.NewLine();
        ButtonRefreshConstraints = layout.CreateButton("Refresh Constraints", 110, OnClickRefreshConstraints);
        ButtonRefreshConstraints.Enabled = false;
        layout.NewLine();
        layout.y += 10;
        ButtonCreateIndexes = layout.CreateButton("Create Indexes", 110, OnClickCreateIndexes);
        ButtonCreateIndexes.Enabled = false;
        layout.NewLine();
        ButtonDeleteIndexes = layout.CreateButton("Delete Indexes", 110, OnClickDeleteIndexes);
        ButtonDeleteIndexes.Enabled = false;
        layout.NewLine();
        ButtonRefreshIndexes = layout.CreateButton("Refresh Indexes", 110, OnClickRefreshIndexes);
        ButtonRefreshIndexes.Enabled = false;
        layout.NewLine();
        layout.y += 10;
        ButtonCreateTriggers = layout.CreateButton("Create Trigger", 110, OnClickCreateTrigger);
        ButtonCreateTriggers.Enabled = false;
        layout.NewLine();
        ButtonDeleteTriggers = layout.CreateButton("Delete Trigger", 110, OnClickDeleteTrigger);
        ButtonDeleteTriggers.Enabled = false;
        layout.NewLine();
        layout.y += 10;
        if (context.global.Developer)
        {
            ctlIDBox = layout.CreateTextBox(null, 110, 110);
            ctlIDBox.Enabled = false;
            layout.NewLine();
            ButtonSetIdentityRow = layout.CreateButton("Set Indentity Row", 110, OnClick_SetIdentityRowDirect);
            ButtonSetIdentityRow.Enabled = false;
            layout.NewLine();
        }
        layout.CloseColumn();
        layout.OpenColumn();
        ctlLog = layout.CreateRichTextBox(350, 450, false); ctlLog.ScrollBars = RichTextBoxScrollBars.None;
        ctlLog.Text = StrUpgradeLog;
        ctlLog.ReadOnly = true;
        ctlLog.AnchorAllSides();
        layout.NewLine();
        layout.y += 10;
        ButtonSave = layout.CreateButton("Save", OnClick_Log_Save);
        ButtonSave.Enabled = false;
        ButtonSave.AnchorBottomLeft();
        ButtonPrint = layout.CreateButton("Print", OnClick_Log_Print);
        ButtonPrint.Enabled = false;
        ButtonPrint.AnchorBottomLeft();
        layout.NewLine();
        layout.CloseColumn();
        LoadTableList();
        ctlTables.RegisterSelectedIndexChanged(OnSelectedIndexChanged);
    }

    public void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
    {
        menufile.Add("Fix Orphaned", OnClick_Fix_Orphaned);
        menufile.CreateDivider();
        menufile.Add("Set database RECOVERY option to FULL", OnClickSetRecoveryFull);
        menufile.Add("Set database RECOVERY option to BULK_LOGGED", OnClickSetRecoveryBulk);
        menufile.CreateDivider();
        menufile.Add("Create Triggers", OnClickCreateTriggers);
        menufile.Add("Delete Triggers", OnClickDeleteTriggers);
        if (context.global.Developer)
        {
            menufileinternalsi.CreateDivider();
            menufileinternalsi.Add("[Internal] Upgrade", OnClickUpgrade);
            menufileinternalsi.CreateDivider();
            menufileinternalsi.Add("[Internal] Create Views", OnClickCreateViews);
            menufileinternalsi.Add("[Internal] Delete Views", OnClickDeleteViews);
            menufileinternalsi.Add("[Internal] Create Constraints", OnClickCreateConstraints);
            menufileinternalsi.Add("[Internal] Delete Constraints", OnClickDeleteConstraints);
        }
    }

    public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
    {
        PrepareToolStrip_FileEdit();
        PrepareToolStrip_FileInternal();
        PrepareToolStrip_EditInternal();
        PrepareToolStrip_Help();
        PrepareMenu_File(base.MenuButton_File, base.MenuItem_FileInternal);
    }
}
