/*
 * Dialog that marks one metric configuration as the current user's default, the global default, or
 * both, for table TableId. PrepareControls requires a nonzero TableId and looks up the
 * configuration name, using the license database when HostedInLicense is set. It pre-checks each
 * box whose current default equals MetricHeaderId, then checkpoints both boxes so later change
 * tests compare against that state. ActionProcess does nothing unless a box changed. Otherwise,
 * inside one audit transaction, each changed box removes the existing default row and inserts a
 * new one if the box is checked. Afterwards it clears the cached defaults held on context.global.
 */
using System;
using ExtCore;

namespace ExtDeskNet
{
  public class ExtDesk_Compact_MetricAssignDefault:ExtDesk_Panel_Process
    /*********************************************************************************/
  {
    /*********************************************************************************/
    // Data members

    public ExtDesk_CheckBox ctlAssignMyDefault;
    public ExtDesk_CheckBox ctlAssignGlobalDefault;

    /// <summary>
    /// Set only when MetricHeaderId is nonzero; it is used to show the configuration name.
    /// </summary>
    public ExtCore_SqlTable_MetricHeader sqlmetricheader;

    public ExtDesk_TextBox ctlMetricName;

    /*********************************************************************************/
    // Data members -- Parameters

    public int MetricHeaderId = 0;
    public int TableId;
    /// <summary>
    /// Selects both the database used for the name lookup and which header id column is written on
    /// insert.
    /// </summary>
    public bool HostedInLicense = false;

    /*********************************************************************************/
    // Construction

    public ExtDesk_Compact_MetricAssignDefault(ExtCore.ExtCore_Context context, System.Windows.Forms.Control controlOwner):
      base(context, controlOwner)
    {
      WindowId = 52806;
      WindowPreferenceVersion = 1;

      AutoAccept = true;
      VerifyIfUpdated = true;
    }

    /*********************************************************************************/
    // Operations

    public override System.Windows.Forms.DialogResult ActionProcess(object sender, System.EventArgs eventargs)
    {
      // Leaves the database untouched when neither checkbox differs from its checkpointed state.
      if (ctlAssignMyDefault.IsUpdated_Unbound() == false && ctlAssignGlobalDefault.IsUpdated_Unbound() == false)
        return System.Windows.Forms.DialogResult.OK;

      ExtCore_SqlTable_MetricDefault sqlmetricdefault = new ExtCore_SqlTable_MetricDefault(context, context.global.sqldatabasePrimary);

      sqlmetricdefault.SelectColumn(sqlmetricdefault.DefaultMetricId);
      sqlmetricdefault.SelectColumn(sqlmetricdefault.MetricHeaderId);
      sqlmetricdefault.SelectColumn(sqlmetricdefault.LicenseMetricHeaderId);
      sqlmetricdefault.SelectColumn(sqlmetricdefault.MetricTableId);
      sqlmetricdefault.SelectColumn(sqlmetricdefault.UserId);
      sqlmetricdefault.SelectColumn(sqlmetricdefault.HostedInLicense);

      ExtCore_SqlConn sqlconn = null; // Caller-maintained
      string strAuditTextDetail = "Set Default Metric Configuration";
      sqlmetricdefault.BeginAuditTran(ref sqlconn, 15548, 0, strAuditTextDetail);

      // My default.

      if (ctlAssignMyDefault.IsUpdated_Unbound() == true)
      {
        if (ctlAssignMyDefault.Checked == true)
        {
          sqlmetricdefault.AltWhere(sqlmetricdefault.MetricTableId, "=", TableId);
          sqlmetricdefault.AltWhereAnd(sqlmetricdefault.UserId, "=", context.global.LogonUserIdFromUserTable);

          // A 0 return means a row was found (PrepareControls treats nonzero as not found), so the
          // existing personal default for this table is deleted before any new one is inserted.
          if (sqlmetricdefault.SqlReadConditional(sqlconn) == 0)
            sqlmetricdefault.SqlDelete(sqlconn, sqlmetricdefault.DefaultMetricId.Data);

          // Resets the row just read before the new default's columns are assigned.
          sqlmetricdefault.SqlInitialize();
          // Example: with MetricHeaderId 7 and HostedInLicense true, LicenseMetricHeaderId becomes
          // 7 and HostedInLicense true; with MetricHeaderId 0, neither is set.
          if (MetricHeaderId != 0)
          {
            if (HostedInLicense == true)
              sqlmetricdefault.LicenseMetricHeaderId.Data = MetricHeaderId;
            else
              sqlmetricdefault.MetricHeaderId.Data = MetricHeaderId;
            sqlmetricdefault.HostedInLicense.Data = HostedInLicense;
          }
          sqlmetricdefault.MetricTableId.Data = TableId;
          // The user id is what makes this row the personal default rather than the global one.
          sqlmetricdefault.UserId.Data = context.global.LogonUserIdFromUserTable;

          sqlmetricdefault.SqlInsert(sqlconn);
        }
        else
        {
          // Unchecking only deletes the personal row, leaving the table with no personal default.
          sqlmetricdefault.AltWhere(sqlmetricdefault.MetricTableId, "=", TableId);
          sqlmetricdefault.AltWhereAnd(sqlmetricdefault.UserId, "=", context.global.LogonUserIdFromUserTable);

          if (sqlmetricdefault.SqlReadConditional(sqlconn) == 0)
            sqlmetricdefault.SqlDelete(sqlconn, sqlmetricdefault.DefaultMetricId.Data);
        }
      }

      // Global default.

      if (ctlAssignGlobalDefault.IsUpdated_Unbound() == true)
      {
        if (ctlAssignGlobalDefault.Checked == true)
        {
          sqlmetricdefault.AltWhere(sqlmetricdefault.MetricTableId, "=", TableId);
          // The global default is the row for this table whose UserId is null.
          sqlmetricdefault.WhereAndNull(sqlmetricdefault.UserId);

          if (sqlmetricdefault.SqlReadConditional(sqlconn) == 0)
            sqlmetricdefault.SqlDelete(sqlconn, sqlmetricdefault.DefaultMetricId.Data);

          sqlmetricdefault.SqlInitialize();
          if (MetricHeaderId != 0)
          {
            if (HostedInLicense == true)
              sqlmetricdefault.LicenseMetricHeaderId.Data = MetricHeaderId;
            else
              sqlmetricdefault.MetricHeaderId.Data = MetricHeaderId;
            sqlmetricdefault.HostedInLicense.Data = HostedInLicense;
          }
          sqlmetricdefault.MetricTableId.Data = TableId;

          // No UserId is set, so the inserted row is the one matched by the null filter above.
          sqlmetricdefault.SqlInsert(sqlconn);
        }
        else
        {
          sqlmetricdefault.AltWhere(sqlmetricdefault.MetricTableId, "=", TableId);
          sqlmetricdefault.WhereAndNull(sqlmetricdefault.UserId);

          if (sqlmetricdefault.SqlReadConditional(sqlconn) == 0)
            sqlmetricdefault.SqlDelete(sqlconn, sqlmetricdefault.DefaultMetricId.Data);
        }
      }

      sqlmetricdefault.CommitAuditTran(ref sqlconn);

      context.global.sqlmetricdefault = null; // Forces reload for next query.

      return System.Windows.Forms.DialogResult.OK;
    }

    /// <summary>
    /// Feeds VerifyIfUpdated, and reports a change when either checkbox differs from its
    /// checkpoint.
    /// </summary>
    public override bool IsUpdated_User()
    {
      if (ctlAssignMyDefault.IsUpdated_Unbound() == true || ctlAssignGlobalDefault.IsUpdated_Unbound() == true)
        return true;

      return false;
    }

    /*********************************************************************************/
    // Generated code

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      // A TableId of 0 throws before any lookup or layout.
      if (TableId == 0)
        throw new ExtCore.ExtCore_Exception();

      bool SupportsMyDefault;
      int CurrentMyDefaultId;
      bool SupportsGlobalDefault;
      int CurrentGlobalDefaultId;

      string strMetricHeaderName;

      if (MetricHeaderId == 0)
        strMetricHeaderName = "<System Configuration>";
      else
      {
        sqlmetricheader = new ExtCore_SqlTable_MetricHeader(context);

        if (HostedInLicense == true)
          sqlmetricheader.sqldatabase = context.global.sqldatabaseLicense;

        sqlmetricheader.SelectColumn(sqlmetricheader.MetricHeaderId);
        sqlmetricheader.SelectColumn(sqlmetricheader.Name);

        // A nonzero return means no header row was found; the error is shown and the method
        // returns before any controls are created.
        if (sqlmetricheader.SqlReadConditional(null, MetricHeaderId) != 0)
        {
          ExtDesk_Util.DisplayError("Metric configuration not found -- appears to have been deleted");
          return;
        }

        strMetricHeaderName = sqlmetricheader.Name.Text;
      }

      // Form attributes.

      Text = "Assign Metric Configuration Default";

      layout.OpenColumn(80); // -> Column

      ctlMetricName = layout.CreateInfoBox(/*strHeader*/"Configuration", 250, 255); ;
      ctlMetricName.Text = strMetricHeaderName;

      layout.y += 10;

      ctlAssignMyDefault = layout.CreateCheckBox("This metric configuration is used as my personal default.", 320);
      ctlAssignGlobalDefault = layout.CreateCheckBox("This metric configuration is used as the global default, affecting all users.", 320);

      layout.CloseColumn(); // -> Column

      // Settings.

      ExtCore_SqlTable_MetricDefault.GetPersonalAndGlobalDefaultMetricConfigs(context, null, TableId, out SupportsMyDefault, out CurrentMyDefaultId, out SupportsGlobalDefault, out CurrentGlobalDefaultId);

      // Pre-checks a box when the stored default equals MetricHeaderId, including when both are 0.
      if (CurrentMyDefaultId == MetricHeaderId)
        ctlAssignMyDefault.Checked = true;

      if (CurrentGlobalDefaultId == MetricHeaderId)
        ctlAssignGlobalDefault.Checked = true;

      // Records the pre-checked state as the baseline for IsUpdated_Unbound, so only the user's
      // later clicks count as changes.
      ctlAssignMyDefault.Checkpoint();
      ctlAssignGlobalDefault.Checkpoint();

      // The global box is disabled but keeps its pre-checked state when setting the global default
      // is not allowed.
      if (context.global.AllowSettingGlobalMetricConfigDefault == false)
        ctlAssignGlobalDefault.Enabled = false;
    }

    /*********************************************************************************/
  }
}
