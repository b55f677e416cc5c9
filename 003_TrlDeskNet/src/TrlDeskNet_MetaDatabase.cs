/*
 * Four process panels for maintenance over a list of SQL databases and their backup records. The
 * backup-flag panel sets or clears chosen location flags on every included row of a loaded backup
 * table. It rereads and updates each row in its own audited transaction and copies the stored
 * values back into the grid. The replica panel opens each included database read-only on a primary
 * and a replica server and writes a verdict into that database's row. The other two panels store a
 * default log type for the user and write a chosen desktop release name into each processed
 * meta-database record. Each panel builds its controls in a PrepareControls override and does its
 * work in ActionProcess-family overrides.
 */
using System;

using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using System.Web;

using Microsoft.VisualBasic;

using ExtCore;
using ExtDeskNet;

using TrlCore;

namespace TrlDeskNet
{
  #region TrlDesk_Compact_SetSqlBackupFlags

  /// <summary>
  /// Panel that sets or clears selected backup-location flags for every included row of sqlbackup.
  /// The radio buttons choose the direction and the six checkboxes choose which columns are
  /// affected.
  /// </summary>
  public class TrlDesk_Compact_SetSqlBackupFlags: TrlDesk_Panel_Process
    {
    #region Control Fields

    ExtDesk_CheckBox ctlMSSQL01;
    ExtDesk_CheckBox ctlMSSQL02;
    ExtDesk_CheckBox ctlJGIBSON;
    ExtDesk_CheckBox ctlJGIBSON_ExternalDisk1;
    ExtDesk_CheckBox ctlJGIBSON_ExternalDisk2;
    ExtDesk_CheckBox ctlJGIBSON_ExternalDisk3;
    ExtDesk_RadioButton ctlSet;
    ExtDesk_RadioButton ctlClear;

    #endregion

    #region Sql TableSet Fields

    /// <summary>
    /// Must be assigned before ActionProcess runs. Its loaded rows and their RowIncluded flags
    /// decide which records are touched, and its rows are refreshed in place after each update.
    /// </summary>
    public TrlCore_SqlTable_SqlBackup sqlbackup;

    #endregion

    string strRef1 = "BackupFunction";

    #region Constructor

    public TrlDesk_Compact_SetSqlBackupFlags(TrlCore_Context context, ExtDesk_Form frmPar): base(context, frmPar)
      {
      WindowId = 57522;
      WindowPreferenceVersion = 3;
      }

    #endregion

    #region Process

    /// <summary>
    /// Validates the form, asks for confirmation, makes sure the needed columns are loaded, then
    /// dispatches to Set or Clear. Validation failures and a declined confirmation return Abort. A
    /// cancelled column load returns Cancel before any record is changed.
    /// </summary>
    public override DialogResult ActionProcess(object sender, EventArgs evArgs)
      {
      string strDescription;
      DialogResult intRes;

      if (!ctlMSSQL01.Checked && !ctlMSSQL02.Checked && !ctlJGIBSON_ExternalDisk1.Checked && !ctlJGIBSON_ExternalDisk2.Checked && !ctlJGIBSON_ExternalDisk3.Checked && !ctlJGIBSON.Checked)
        {
        ExtDesk_Util.DisplayError("Please select one or more of the SQL backup flags.");
        return DialogResult.Abort;
        }

      if (!ctlSet.Checked && !ctlClear.Checked)
        {
        ExtDesk_Util.DisplayError("Please select whether you want to set or clear selected backup flags.");
        return DialogResult.Abort;
        }

      // Uses IncludedCount, so the prompt counts every included row. The prompt says "may" because
      // rows whose flags already hold the target value are read but not written.
      intRes = ExtDesk_MessageBox.VerifyIntent(this, sqlbackup.IncludedCount.ToString() + " SQL backup records may be updated.  Do you wish to proceed?");
      if (intRes == DialogResult.Cancel)
        return DialogResult.Abort;

      // Makes sure the id and all six flag columns are present in the loaded table. The loop reads
      // SqlBackupId per row, and the copy-back writes the flags into the grid. The open/close pair
      // brackets these requests, and the cancelled flag is checked only after the close.
      sqlbackup.EnsureDataPresentOpen();
      sqlbackup.EnsureSelected(sqlbackup.SqlBackupId);
      sqlbackup.EnsureSelected(sqlbackup.ExistsOnMSSQL01);
      sqlbackup.EnsureSelected(sqlbackup.ExistsOnMSSQL02);
      sqlbackup.EnsureSelected(sqlbackup.ExistsOnVELRODOR);
      sqlbackup.EnsureSelected(sqlbackup.ExistsOnVELRODOR_ExternalDisk1);
      sqlbackup.EnsureSelected(sqlbackup.ExistsOnVELRODOR_ExternalDisk2);
      sqlbackup.EnsureSelected(sqlbackup.ExistsOnVELRODOR_ExternalDisk3);
      sqlbackup.EnsureDataPresentClose();
      if (sqlbackup.EnsureDataPresentCancelled)
        return DialogResult.Cancel;

      // Exactly one radio button is guaranteed by the checks above, so the else branch always
      // means Clear.
      if (ctlSet.Checked)
        ActionProcess_Set();
      else
        ActionProcess_Clear();
      return DialogResult.OK;
      }

    /// <summary>
    /// Walks every row of sqlbackup, skips rows that are not included, and runs one independent
    /// transaction per included row through ExtDesk_SqlRecovery. Each transaction sets the chosen
    /// flags to true.
    /// </summary>
    public DialogResult ActionProcess_Set()
      {
      string strDescription;
      int intCount;
      int intRow;
      SqlResult intResult;
      ExtCore_SqlConn sqlconnBulk;

      // The progress maximum is the full row count, but only included rows step it. With excluded
      // rows present, the bar stops short of its maximum.
      ProgressOpen(sqlbackup.dtable.Rows.Count);
      ProgressStep("Processing...");
      try
        {
        // A null connection returns Cancel at once. The outer finally still closes the progress
        // form, but no result message is shown.
        sqlconnBulk = OpenBulkConnection(sqlbackup.sqldatabase, "Set SQL Backup Flags");
        if (sqlconnBulk == null)
          return DialogResult.Cancel;

        try
          {
          strDescription = "Set SQL Backup Flags";
          intCount = 0;

          // The user's cancel on the progress form stops the loop between rows. Rows already
          // committed stay committed.
          for (intRow = 0; intRow < sqlbackup.dtable.Rows.Count; intRow++)
            {
            if (ProgressForm.Cancel)
              {

              break;
              }

            // Loads row intRow into the table's field objects, so sqlbackup.SqlBackupId.Data
            // inside the delegate refers to this row.
            sqlbackup.GetData(intRow);
            if (!sqlbackup.RowIncluded)
              continue;

            // The delegate receives its own connection argument. Only a Cancel result stops the
            // loop; any other result counts the row as processed.
            intResult = ExtDesk_SqlRecovery.Execute(context,
              this,
              sqlconnBulk,
              new ExtCore_Delegate_SqlTransaction_Independent(delegate(ExtCore_SqlConn sqlconn)
                {
                bool blnChanged = false;
                // A fresh table object is read from the database, so the comparison uses the
                // currently stored flags rather than the possibly stale grid copy.
                TrlCore_SqlTable_SqlBackup sqlbackupLocal = new TrlCore_SqlTable_SqlBackup(context);

                sqlbackupLocal.SelectColumn(sqlbackupLocal.SqlBackupId);
                sqlbackupLocal.SelectColumn(sqlbackupLocal.ExistsOnMSSQL01);
                sqlbackupLocal.SelectColumn(sqlbackupLocal.ExistsOnMSSQL02);
                sqlbackupLocal.SelectColumn(sqlbackupLocal.ExistsOnVELRODOR);
                sqlbackupLocal.SelectColumn(sqlbackupLocal.ExistsOnVELRODOR_ExternalDisk1);
                sqlbackupLocal.SelectColumn(sqlbackupLocal.ExistsOnVELRODOR_ExternalDisk2);
                sqlbackupLocal.SelectColumn(sqlbackupLocal.ExistsOnVELRODOR_ExternalDisk3);

                sqlbackupLocal.SqlRead(sqlconn, sqlbackup.SqlBackupId.Data);
                // AssignIfDifferent raises blnChanged only when a value actually changes. Example:
                // if only the first box is checked and that flag is already true, blnChanged stays
                // false and no update or audit entry is written.
                if (ctlMSSQL01.Checked) sqlbackupLocal.ExistsOnMSSQL01.AssignIfDifferent(true, ref blnChanged);
                if (ctlMSSQL02.Checked) sqlbackupLocal.ExistsOnMSSQL02.AssignIfDifferent(true, ref blnChanged);
                if (ctlJGIBSON.Checked) sqlbackupLocal.ExistsOnVELRODOR.AssignIfDifferent(true, ref blnChanged);
                if (ctlJGIBSON_ExternalDisk1.Checked) sqlbackupLocal.ExistsOnVELRODOR_ExternalDisk1.AssignIfDifferent(true, ref blnChanged);
                if (ctlJGIBSON_ExternalDisk2.Checked) sqlbackupLocal.ExistsOnVELRODOR_ExternalDisk2.AssignIfDifferent(true, ref blnChanged);
                if (ctlJGIBSON_ExternalDisk3.Checked) sqlbackupLocal.ExistsOnVELRODOR_ExternalDisk3.AssignIfDifferent(true, ref blnChanged);

                // The update is wrapped in an audit transaction that carries strDescription.
                // Unchanged rows skip both the update and the audit.
                if (blnChanged)
                  {
                  sqlbackupLocal.BeginAuditTran(sqlconn, 0, 0, strDescription);
                  sqlbackupLocal.SqlUpdate(sqlconn, sqlbackupLocal.SqlBackupId.Data);
                  sqlbackupLocal.CommitAuditTran(sqlconn);

                  // Copies the stored values back into the current grid row, and SetData writes
                  // them into dtable so the list shows the new flags.
                  bool blnFound = false;
                  sqlbackup.CopySelectedIfDifferent(sqlbackupLocal, true, ref blnFound);
                  sqlbackup.SetData();
                  }

                return SqlResult.OK;
                }));

            if (intResult == SqlResult.Cancel)
              {

              break;
              }

            ProgressStep("Processing...");
            // Counts every included row handled, changed or not. Example: with 10 included rows of
            // which 4 were already set, the message still reports 10.
            intCount += 1;
            }
          }

        finally
          {
          // Closes the bulk connection even when an exception escapes the loop. The outer finally
          // then closes the progress form.
          sqlconnBulk.Close();
          }
        }

      finally
        {
        ProgressClose();
        }

      ExtCore_Util.DisplayResult(context, this, intCount.ToString() + " SQL backup records processed.");
      return DialogResult.OK;
      }

    /// <summary>
    /// Mirrors ActionProcess_Set step for step, except that each checked flag is assigned false.
    /// Any change to one method needs the same change in the other.
    /// </summary>
    public DialogResult ActionProcess_Clear()
      {
      string strDescription;
      int intCount;
      int intRow;
      SqlResult intResult;
      ExtCore_SqlConn sqlconnBulk;

      ProgressOpen(sqlbackup.dtable.Rows.Count);
      ProgressStep("Processing...");
      try
        {
        sqlconnBulk = OpenBulkConnection(sqlbackup.sqldatabase, "Clear SQL Backup Flags");
        if (sqlconnBulk == null)
          return DialogResult.Cancel;

        try
          {
          strDescription = "Clear SQL Backup Flags";
          intCount = 0;

          for (intRow = 0; intRow < sqlbackup.dtable.Rows.Count; intRow++)
            {
            if (ProgressForm.Cancel)
              {

              break;
              }

            sqlbackup.GetData(intRow);
            if (!sqlbackup.RowIncluded)
              continue;

            intResult = ExtDesk_SqlRecovery.Execute(context,
              this,
              sqlconnBulk,
              new ExtCore_Delegate_SqlTransaction_Independent(delegate(ExtCore_SqlConn sqlconn)
                {
                bool blnChanged = false;
                TrlCore_SqlTable_SqlBackup sqlbackupLocal = new TrlCore_SqlTable_SqlBackup(context);

                sqlbackupLocal.SelectColumn(sqlbackupLocal.SqlBackupId);
                sqlbackupLocal.SelectColumn(sqlbackupLocal.ExistsOnMSSQL01);
                sqlbackupLocal.SelectColumn(sqlbackupLocal.ExistsOnMSSQL02);
                sqlbackupLocal.SelectColumn(sqlbackupLocal.ExistsOnVELRODOR);
                sqlbackupLocal.SelectColumn(sqlbackupLocal.ExistsOnVELRODOR_ExternalDisk1);
                sqlbackupLocal.SelectColumn(sqlbackupLocal.ExistsOnVELRODOR_ExternalDisk2);
                sqlbackupLocal.SelectColumn(sqlbackupLocal.ExistsOnVELRODOR_ExternalDisk3);

                sqlbackupLocal.SqlRead(sqlconn, sqlbackup.SqlBackupId.Data);
                // Assigning false raises blnChanged only for flags that are currently true. A row
                // with all chosen flags already clear is left untouched.
                if (ctlMSSQL01.Checked) sqlbackupLocal.ExistsOnMSSQL01.AssignIfDifferent(false, ref blnChanged);
                if (ctlMSSQL02.Checked) sqlbackupLocal.ExistsOnMSSQL02.AssignIfDifferent(false, ref blnChanged);
                if (ctlJGIBSON.Checked) sqlbackupLocal.ExistsOnVELRODOR.AssignIfDifferent(false, ref blnChanged);
                if (ctlJGIBSON_ExternalDisk1.Checked) sqlbackupLocal.ExistsOnVELRODOR_ExternalDisk1.AssignIfDifferent(false, ref blnChanged);
                if (ctlJGIBSON_ExternalDisk2.Checked) sqlbackupLocal.ExistsOnVELRODOR_ExternalDisk2.AssignIfDifferent(false, ref blnChanged);
                if (ctlJGIBSON_ExternalDisk3.Checked) sqlbackupLocal.ExistsOnVELRODOR_ExternalDisk3.AssignIfDifferent(false, ref blnChanged);

                if (blnChanged)
                  {
                  sqlbackupLocal.BeginAuditTran(sqlconn, 0, 0, strDescription);
                  sqlbackupLocal.SqlUpdate(sqlconn, sqlbackupLocal.SqlBackupId.Data);
                  sqlbackupLocal.CommitAuditTran(sqlconn);

                  bool blnFound = false;
                  sqlbackup.CopySelectedIfDifferent(sqlbackupLocal, true, ref blnFound);
                  sqlbackup.SetData();
                  }

                return SqlResult.OK;
                }));

            if (intResult == SqlResult.Cancel)
              {

              break;
              }

            ProgressStep("Processing...");
            intCount += 1;
            }
          }

        finally
          {
          sqlconnBulk.Close();
          }
        }

      finally
        {
        ProgressClose();
        }

      ExtCore_Util.DisplayResult(context, this, intCount.ToString() + " SQL backup records processed.");
      return DialogResult.OK;
      }
    #endregion

    #region Form Design

    /// <summary>
    /// Lays out the two radio buttons in a 160-wide column and the six checkboxes in a group beside
    /// it. The first two checkboxes drive the two MSSQL columns, and the other four drive the
    /// remaining four flag columns in order.
    /// </summary>
    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
      {
      SetWindowTitle("Set SQL Backup Flags");
      SupportsResizing = true;

      layout.OpenColumn(160);

      layout.x += 5;
      layout.xLeftMargin = layout.x;
      layout.y += 10;

      ctlSet = layout.CreateRadioButton("Set selected SQL backup flags", 130, true);
      ctlSet.Height += 5;
      layout.y += 10;
      ctlClear = layout.CreateRadioButton("Clear selected SQL backup flags", 130, true);
      ctlClear.Height += 25;

      layout.CloseColumn();

      layout.OpenColumn();
      layout.y += 5;
      layout.OpenGroup("SQL Backup Flag");
      ctlMSSQL01 = layout.CreateCheckBox("MSSQL01", 160);
      ctlMSSQL02 = layout.CreateCheckBox("MSSQL02", 160);
      ctlJGIBSON = layout.CreateCheckBox("XPS8940-WKSTN01", 160);
      ctlJGIBSON_ExternalDisk1 = layout.CreateCheckBox("WKSTN01 External Disk 1", 160);
      ctlJGIBSON_ExternalDisk2 = layout.CreateCheckBox("WKSTN01 External Disk 2", 160);
      ctlJGIBSON_ExternalDisk3 = layout.CreateCheckBox("WKSTN01 External Disk 3", 160);
      layout.CloseGroup();
      layout.CloseColumn();
      }

    #endregion
    }

  #endregion

  #region TrlDesk_Compact_VerifyReplica

  /// <summary>
  /// Panel that compares each included database on the primary server against its copy on the
  /// replica server. It records "Verified", a mismatch, or an open failure in the row's
  /// ErrorMessage field.
  /// </summary>
  public class TrlDesk_Compact_VerifyReplica: TrlDesk_Panel_Process
    {
    #region Control Fields

    public ExtDesk_RichTextBox ctlMessage;

    #endregion

    #region Sql TableSet Fields

    /// <summary>
    /// Must be assigned before ActionProcess runs. Rows are read with GetData and results written
    /// back with SetData.
    /// </summary>
    public TrlCore_SqlTable_MetaDatabase sqlmetadatabase;

    #endregion

    #region Constructor

    public TrlDesk_Compact_VerifyReplica(TrlCore_Context context, Control controlOwner): base(context, controlOwner)
      {
      WindowId = 56463;
      WindowPreferenceVersion = 1;
      }

    #endregion

    public override DialogResult ActionProcess(object sender, EventArgs eventargs)
      {
      int didsDone;
      TrlCore_SqlDatabase sqldatabaseMain;
      TrlCore_SqlDatabase sqldatabaseReplica;

      ExtCore_SqlConn sqlconnMain = null;
      ExtCore_SqlConn sqlconnReplica = null;

      // The overall bar is stepped before the skip checks, so it advances once per row, including
      // skipped rows, and reaches its maximum.
      ControlSet_Overall.SetMaximum(sqlmetadatabase.dtable.Rows.Count);

      didsDone = 0;
      for (int row = 0; row < sqlmetadatabase.dtable.Rows.Count; row += 1)
        {
        sqlmetadatabase.GetData(row);

        ControlSet_Overall.Step();

        // Cancellation is checked once per row, before any connection is opened. It returns Cancel
        // and reports how many databases were counted so far.
        if (CancelFlag)
          {
          ExtCore_Util.DisplayWarning(context, this, "Operation cancelled -- SQL replica verified for " + didsDone.ToString() + " databases before cancellation.");
          return DialogResult.Cancel;
          }

        // Rows that are not included, rows with an empty Level, and, when
        // ExtCore.Include.BackupFunction is on, rows of any other database type are skipped
        // without a message.
        if (sqlmetadatabase.Include.Data == false)
          continue;

        if (sqlmetadatabase.Level.Text == "")
          continue;

        if (ExtCore.Include.BackupFunction)
          if (sqlmetadatabase.DatabaseTypeId.Data != (int) TrlCore_Enum_DatabaseType.TrailBlazer)
            continue;

        ControlSet_Overall.SetText("Verifying replica for \"" + sqlmetadatabase.DatabaseName.Text + "\"");

        try
          {
          // Both servers are opened with ReadOnlyOpt set, so the comparison is meant only to read.
          sqldatabaseMain = new TrlCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_SqlServer, "mssql1.dbhost.example", sqlmetadatabase.DatabaseName.Text);
          sqldatabaseMain.ReadOnlyOpt = true;
          sqlconnMain = sqldatabaseMain.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk, false, null, false);
          // On failure the message is stored in the row and the loop continues. The continue
          // bypasses the counter at the bottom, but the finally still runs.
          if (sqlconnMain == null)
            {
            sqlmetadatabase.ErrorMessage.Text = "Unable to open primary database \"" + sqlmetadatabase.DatabaseName.Text + "\" on mssql1.dbhost.example";
            sqlmetadatabase.SetData();
            continue;
            }

          // A nonzero result from VerifyExistenceOfTable skips the database silently. No message
          // is written and it is not counted.
          if (sqldatabaseMain.VerifyExistenceOfTable(sqlconnMain, context.global.TableNameUsedForUpgradeVerification) != 0)
            continue;

          sqldatabaseReplica = new TrlCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_SqlServer, "mssql2.dbhost.example", sqlmetadatabase.DatabaseName.Text);
          sqldatabaseReplica.ReadOnlyOpt = true;
          sqlconnReplica = sqldatabaseReplica.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk, false, null, false);
          if (sqlconnReplica == null)
            {
            sqlmetadatabase.ErrorMessage.Text = "Unable to open replica database \"" + sqlmetadatabase.DatabaseName.Text + "\" on mssql2.dbhost.example";
            sqlmetadatabase.SetData();
            continue;
            }

          // A status of 0 means the two copies matched. ControlSet_Phase is passed so the
          // comparison can report its own progress on the phase bar.
          int intStatus = sqldatabaseMain.VerifyReplica(sqlconnMain, sqlconnReplica, ControlSet_Phase);
          if (intStatus == 0)
            sqlmetadatabase.ErrorMessage.Text = "Verified";
          else
            sqlmetadatabase.ErrorMessage.Text = "Primary and replica not identical";
          sqlmetadatabase.SetData();
          }

        finally
          {
          // Runs on every exit from the try, including each continue, so connections opened for a
          // skipped or failed database are closed and disposed.
          if (sqlconnMain != null)
            {
            sqlconnMain.Close();
            sqlconnMain.Dispose();
            }
          if (sqlconnReplica != null)
            {
            sqlconnReplica.Close();
            sqlconnReplica.Dispose();
            }
          }

        // Reached only when the comparison ran, so didsDone counts databases actually compared,
        // whatever their verdict.
        didsDone += 1;
        continue;
        }

      ExtCore_Util.DisplayResult(context, this, "Operation complete -- replica verified for " + didsDone.ToString() + " databases.");

      return DialogResult.OK;
      }

    #region Form Design

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
      {
      Text = "Verify Replica";

      ctlMessage = layout.CreateRichTextBox(320, 60, true);
      ctlMessage.SetFontBold();
      ctlMessage.Text = "For each included database in the current list, SQL replica will be verified.";

      layout.NewHalfLine();

      // Both bars are needed by ActionProcess: the overall bar tracks rows, and the phase bar is
      // handed to VerifyReplica.
      IncludeProgressBar = true;
      IncludePhaseProgressBar = true;
      }
    #endregion
    }

  #endregion

  #region TrlDesk_Compact_SetLogTypeDefault

  /// <summary>
  /// Panel that saves the user's chosen default log type for new log notes.
  /// </summary>
  public class TrlDesk_Compact_SetLogTypeDefault: TrlDesk_Panel_Process
    {
    #region Control Fields

    public ExtDesk_ComboBox ctlLogType;

    #endregion

    #region Constructor

    public TrlDesk_Compact_SetLogTypeDefault(TrlCore_Context context, Control controlOwner): base(context, controlOwner)
      {
      WindowId = 56337;
      WindowPreferenceVersion = 1;
      }

    #endregion

    #region Process

    public override DialogResult ActionProcess(object sender, EventArgs eventargs)
      {
      // SelectedIndex is -1 when no entry is chosen.
      if (ctlLogType.SelectedIndex == -1)
        {
        ExtDesk_Util.DisplayError("Please select a type to be used as a default for new log notes.");
        return DialogResult.Abort;
        }

      // Persists the chosen id under user setting 56336 and also updates context.global. The
      // current session uses the new default at once, without rereading the setting. GetId returns
      // the LogTypeKeyId stored with the entry in PrepareControls_LogType.
      ExtCore_User.SetRegistryInt(context, 56336, ctlLogType.GetId());
      context.global.DefaultLogType = ctlLogType.GetId();

      ExtDesk_MessageBox.DisplayResult(this, "Your default log type is now \"" + ctlLogType.Text + "\"");

      return DialogResult.OK;
      }

    #endregion

    #region Form Design Process

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
      {
      Text = "Set Log Type Default";

      layout.OpenSection();
      layout.OpenColumn();

      ctlLogType = layout.CreateComboBox("Log Type", 200, 0);
      PrepareControls_LogType();

      layout.CloseColumn();
      layout.CloseSection();
      }

    /// <summary>
    /// Loads every log type and adds each name with its LogTypeKeyId as the item id, in the order
    /// SqlLoad returns them.
    /// </summary>
    public void PrepareControls_LogType()
      {
      TrlCore_SqlTable_LogType sqlloglutype = new TrlCore_SqlTable_LogType(context);
      sqlloglutype.SelectAll();
      sqlloglutype.SqlLoad(null, true);
      for (int row = 0; row < sqlloglutype.dtable.Rows.Count; row++)
        {
        sqlloglutype.GetData(row);
        ctlLogType.Add(sqlloglutype.LogTypeName.Text, sqlloglutype.LogTypeKeyId.Data);
        }
      }
    #endregion
    }

  #endregion

  #region TrlDesk_Compact_SetRdpTBDesktopVersion

  /// <summary>
  /// Writes a chosen desktop release name into RdpExeVersion for each database processed by the
  /// all-databases base panel. ActionProcess_Validate guards the selection, and
  /// ActionProcess_Detail is the per-database step.
  /// </summary>
  public class TrlDesk_Compact_SetRdpTBDesktopVersion: TrlDesk_Panel_ProcessAllDatabases
    {
    #region Controls
    ExtDesk_ComboBox ctlVersion { get; set; }
    #endregion

    #region Constructor

    public TrlDesk_Compact_SetRdpTBDesktopVersion(TrlCore_Context context, Control controlOwner): base(context, controlOwner)
      {
      WindowId = 56456;
      WindowPreferenceVersion = 1;
      }

    #endregion

    #region Process

    /// <summary>
    /// Updates the current sqlmetadatabase row inside an audit transaction tagged with the database
    /// id and name. SetData then refreshes the grid row. Choosing "&lt;clear&gt;" writes an empty
    /// string.
    /// </summary>
    protected override void ActionProcess_Detail(ExtCore_SqlDatabase sqldatabase)
      {
      ExtCore_SqlConn sqlconn = null;

      // sqlconn starts null and is passed by ref. The same variable is then used for the update
      // and passed by ref to the commit.
      sqlmetadatabase.BeginAuditTran(ref sqlconn, 8435, sqlmetadatabase.DatabaseId.Data, "Update RDP TB Desktop Version: " + sqlmetadatabase.DatabaseName.Text);
      sqlmetadatabase.RdpExeVersion.Text = ctlVersion.GetCode();
      sqlmetadatabase.SqlUpdate(sqlconn, sqlmetadatabase.DatabaseId.Data);
      sqlmetadatabase.CommitAuditTran(ref sqlconn);

      sqlmetadatabase.SetData();
      return;
      }

    /// <summary>
    /// Returns Abort when no entry is selected, including before any list item is picked.
    /// "&lt;clear&gt;" counts as a valid selection.
    /// </summary>
    public override DialogResult ActionProcess_Validate()
      {
      if (ctlVersion.SelectedIndex == -1)
        {
        ExtDesk_Util.DisplayError("Please select the SybeTro RDP desktop version");
        return DialogResult.Abort;
        }
      return DialogResult.OK;
      }
    #endregion

    protected override void PrepareControls_Title()
      {
      Text = "Set RDP SybeTro Desktop Version";
      return;
      }

    #region Form Design Process

    /// <summary>
    /// Builds the version combo box and fills it with releases of product 1 that are flagged as
    /// desktop releases and have no retirement date, ordered by name.
    /// </summary>
    protected override void PrepareControls_TopSection(ExtDesk_Panel panel, ExtDesk_Layout layout)
      {
      layout.intLabelWidth = 120;
      layout.OpenGroup();
      ctlVersion = layout.CreateComboBox("TB Desktop Version", 180, 14);
      layout.CloseGroup();

      TrlCore_SqlTable_ProductRelease sqlproductrelease = new TrlCore_SqlTable_ProductRelease(context);
      sqlproductrelease.SelectColumn(sqlproductrelease.ReleaseId);
      sqlproductrelease.SelectColumn(sqlproductrelease.ReleaseName);
      sqlproductrelease.SelectColumn(sqlproductrelease.BetaReleaseDate);
      sqlproductrelease.SelectColumn(sqlproductrelease.ReleaseDate);
      sqlproductrelease.Where(sqlproductrelease.ProductId, "=", 1);
      sqlproductrelease.WhereAnd(sqlproductrelease.RdpDesktopRelease, "=", true);
      sqlproductrelease.WhereAndNull(sqlproductrelease.RetirementDate);
      sqlproductrelease.SetOrder(sqlproductrelease.ReleaseName);
      sqlproductrelease.SqlLoad(null);
      // The "<clear>" entry comes first with an empty code, so selecting it blanks the stored
      // version.
      ctlVersion.Add("<clear>", "");
      for (int row = 0; row < sqlproductrelease.dtable.Rows.Count; row++)
        {
        sqlproductrelease.GetData(row);
        // Releases with neither a beta nor a final date are left out of the list.
        if (sqlproductrelease.BetaReleaseDate.NullValue && sqlproductrelease.ReleaseDate.NullValue)
          continue;
        sqlproductrelease.GetData(row);
        string strDate = sqlproductrelease.ReleaseName.Text;
        // Labels show the final date when present, otherwise the beta date marked "beta". Example:
        // a release with only a beta date appears as "name (MM/dd/yyyy beta)".
        if (sqlproductrelease.ReleaseDate.NullValue)
          strDate = strDate + " (" + sqlproductrelease.BetaReleaseDate.Data.ToString("MM/dd/yyyy") + " beta)";
        else
          strDate = strDate + " (" + sqlproductrelease.ReleaseDate.Data.ToString("MM/dd/yyyy") + ")";
        // The item code is the bare ReleaseName, so the date suffix is display-only and never
        // stored.
        ctlVersion.Add(strDate, sqlproductrelease.ReleaseName.Text);
        }
      }
    #endregion
    }

  #endregion
}
