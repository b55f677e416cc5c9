/*
 * Builds the "General" search panel for SQL backups, laid out in four grouped columns. The groups
 * cover backup type, created date with database name, the delete/maintain flags, and relation to
 * the last full backup. GetSql ANDs together the conditions from each group, reaching the database
 * name and the last-full-backup id through the backup table's linked meta-database table. Prepare
 * checks Maintain by default and must run before GetSql, which reads every control.
 */
using System;
using ExtDeskNet;
using ExtCore;
using TrlCore;

namespace TrlDeskNet {
  public class TrlDesk_SearchUnit_SqlBackup_General : TrlDesk_SearchUnit {
    public ExtDesk_CheckBox ctlMaintain {get; set;}
    public ExtDesk_CheckBox ctlDelete {get; set;}
    public ExtDesk_CheckBox ctlIncludeDifferential {get; set;}
    public ExtDesk_CheckBox ctlIncludeFull {get; set;}
    public ExtDesk_CheckBox ctlIncludeLog {get; set;}
    public ExtDesk_CheckBox ctlRelatedToLastFullBackup {get; set;}
    public ExtDesk_CheckBox ctlNotRelatedToLastFullBackup {get; set;}
    public ExtDesk_DateRangeSelector ctlDate {get; set;}
    public ExtDesk_TextBox ctlDatabaseName {get; set;}
    public TrlCore_SqlTable_SqlBackup sqlbackup {get; set;}

    public TrlDesk_SearchUnit_SqlBackup_General(TrlCore_Context context, TrlCore_SqlTable_SqlBackup sqlbackup) : base(context) {
      this.sqlbackup = sqlbackup;
      SearchPanelTypeId = 56320;
      SetWidth(1000);
    }//TrlDesk_SearchUnit_SqlBackup_General

    public override void Clear() {
      base.Clear();
    }//Clear

    public override ExtDesk_SearchUnit CreateNewInstance() {
      ExtDesk_SearchUnit core;
      core = new TrlDesk_SearchUnit_SqlBackup_General(context, sqlbackup);
      return core;
    }//CreateNewInstance

    public override string GetSql() {
      string result;
      string expression = "";

      result = ctlDatabaseName.GetSql(sqlbackup.sqlmetadatabase.DatabaseName);
      if(result != "") expression = ExtCore_SqlTable.StringFromAnd(context, expression, result);

      result = ctlDate.GetSql(sqlbackup.DateUsedInPathName);
      if(result != "") expression = ExtCore_SqlTable.StringFromAnd(context, expression, result);

      // Backup types are ORed within their group, then ANDed in as one piece. With none ticked, no
      // type condition is added and every type matches. Example: ticking Full and Log gives (type
      // = Full OR type = Log).
      if(ctlIncludeFull.Checked || ctlIncludeDifferential.Checked || ctlIncludeLog.Checked) {
        result = "";
        if(ctlIncludeFull.Checked) result = ExtCore_SqlTable.StringFromRelationOr(context, result, sqlbackup.SqlBackupTypeId, "=", (int)TrlCore_Enum_SqlBackupType.Full);
        if(ctlIncludeDifferential.Checked) result = ExtCore_SqlTable.StringFromRelationOr(context, result, sqlbackup.SqlBackupTypeId, "=", (int)TrlCore_Enum_SqlBackupType.Differential);
        if(ctlIncludeLog.Checked) result = ExtCore_SqlTable.StringFromRelationOr(context, result, sqlbackup.SqlBackupTypeId, "=", (int)TrlCore_Enum_SqlBackupType.Log);
        expression = ExtCore_SqlTable.StringFromAnd(context, expression, result);
      }//if

      // Delete and Maintain work as a pair. Only Delete gives Deleted = true, only Maintain gives
      // Deleted = false, and both or neither add nothing. The default, Maintain alone, therefore
      // hides deleted backups.
      if(ctlDelete.Checked) {
        if(!ctlMaintain.Checked) expression = ExtCore_SqlTable.StringFromRelationAnd(context, expression, sqlbackup.Deleted, "=", true);
      } else {
        if(ctlMaintain.Checked) expression = ExtCore_SqlTable.StringFromRelationAnd(context, expression, sqlbackup.Deleted, "=", false);
      }//if

      // Same pair logic: only Related keeps rows whose BaseSqlBackupId equals the meta-database's
      // LastFullSqlBackupId, only Not Related wraps that test in NOT, and both or neither leave it
      // out.
      if(ctlRelatedToLastFullBackup.Checked) {
        if(!ctlNotRelatedToLastFullBackup.Checked) {
          expression = ExtCore_SqlTable.StringFromRelationAnd(context, expression, sqlbackup.BaseSqlBackupId, "=", sqlbackup.sqlmetadatabase.LastFullSqlBackupId);
        }//if
      } else {
        if(ctlNotRelatedToLastFullBackup.Checked) {
          string sql1, sql2;

          sql1 = ExtCore_SqlTable.StringFromRelation(context, sqlbackup.BaseSqlBackupId, "=", sqlbackup.sqlmetadatabase.LastFullSqlBackupId);
          sql2 = ExtCore_SqlTable.StringFromNot(context, sql1);
          expression = ExtCore_SqlTable.StringFromAnd(context, expression, sql2);
        }//if
      }//if

      expression = GetSql_Common(expression);
      if(expression != "") sqlbackup.UsedInSQLWhere = true;
      return expression;
    }//GetSql

    public override void Prepare() {
      ExtDesk_Layout layout;
      System.Windows.Forms.GroupBox column, group1, group2, group3;

      layout = Prepare_Prolog("General", ExtDesk_Icon.databases24);

      layout.OpenColumn();
        group1 = layout.OpenGroup();
        ctlIncludeFull = layout.CreateCheckBox("Full Backups", 150);
        ctlIncludeDifferential = layout.CreateCheckBox("Differential Backups", 150);
        ctlIncludeLog = layout.CreateCheckBox("Log Backups", 150);
        layout.CloseGroup();
      layout.CloseColumn();

      layout.OpenColumn();
        layout.NewLine();
        group2 = layout.OpenGroup();
        ctlDate = layout.CreateDateRangeSelector("Date Created", DateTimeKind.Local);
        // The name box takes the date selector's width so the two controls line up inside the same
        // group.
        ctlDatabaseName = layout.CreateTextBox("Database Name", ctlDate.ctlDateSelection.Width, 255);
        layout.CloseGroup();
      layout.CloseColumn();

      layout.OpenColumn();
        layout.NewLine();
        group3 = layout.OpenGroup();
        ctlDelete = layout.CreateCheckBox("Delete (Delete Flag On)", 180);
        ctlMaintain = layout.CreateCheckBox("Maintain (Delete Flag Off)", 180);
        layout.CloseGroup();
      layout.CloseColumn();

      layout.OpenColumn();
        layout.NewLine();
        column = layout.OpenGroup();
        ctlRelatedToLastFullBackup = layout.CreateCheckBox("Related to Last Full Backup", 180);
        ctlNotRelatedToLastFullBackup = layout.CreateCheckBox("Not Related to Last Full Backup", 180);
        layout.CloseGroup();
      layout.CloseColumn();

      layout.SyncHeights(group1, group2, group3, column);

      // Maintain is the only control given a starting value here, which makes non-deleted backups
      // the default filter.
      ctlMaintain.Checked = true;
      Prepare_Epilog();
    }//Prepare
  }//TrlDesk_SearchUnit_SqlBackup_General
}//TrlDeskNet
