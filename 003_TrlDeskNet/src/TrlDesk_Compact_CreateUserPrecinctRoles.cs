/*
 * Gives a user poll-watcher roles on chosen precincts. The user searches precincts by name into
 * GridPrecincts and ticks the Include box on rows. ActionProcess then walks the ticked rows inside
 * one audit transaction. A precinct already in GridRoles' table is flagged if needed; one found
 * only in the database is flagged and copied into that table; otherwise a new role is inserted and
 * a grid row is built from the precinct's details. UserId, SqlPrecinct and SqlUserPrecinctRole
 * read through to the two grids. PrepareControls creates GridPrecincts, but GridRoles has to be
 * set on its property before processing.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using ExtCore;
using ExtDeskNet;

using TrlCore;

namespace TrlDeskNet
{
#pragma warning disable 0168, 0219

  /// <summary>Create user precinct roles for a list of precincts.</summary>
  public class TrlDesk_Compact_CreateUserPrecinctRoles : TrlDesk_Panel_Process
  {

    public TrlDesk_DataGridUnit_Precinct_CreateUserRole GridPrecincts { get; set; }
    public TrlDesk_DataGridUnit_UserPrecinctRole GridRoles { get; set; }
    public ExtDeskNet.ExtDesk_Button ctlSearch { get; set; }
    public ExtDeskNet.ExtDesk_RadioButton ctlContains { get; set; }
    public ExtDeskNet.ExtDesk_RadioButton ctlStartsWith { get; set; }
    public ExtDeskNet.ExtDesk_TextBox ctlPrecinctName { get; set; }
    /// <summary>
    /// Reads through to GridRoles, so using it while GridRoles is null throws
    /// NullReferenceException.
    /// </summary>
    public int UserId { get => GridRoles.UserId; }
    public TrlCore_SqlTable_Precinct SqlPrecinct { get => GridPrecincts.sqlprecinct; }
    public TrlCore_SqlTable_UserPrecinctRole SqlUserPrecinctRole { get => GridRoles.sqluserprecinctrole; }

    #region Constructors

    /* === Constructors === */

    /// <summary>Construct an initialized instance.</summary>
    public TrlDesk_Compact_CreateUserPrecinctRoles ( TrlCore_Context context , Control controlOwner) : base ( context , controlOwner ) 
    {
      WindowId = 57834;
      WindowPreferenceVersion = 1;
      AutoAccept = true;
    }

    #endregion

    #region Actions

    #region ActionProcess
    /* === Actions === */
    public override DialogResult ActionProcess ( object sender , EventArgs evArgs ) 
    {
      ExtCore_SqlConn conn = null;

      // With no ticked precincts the process aborts before any transaction begins.
      if (SqlPrecinct.IncludedCount == 0)
      {
        ExtDesk_MessageBox.DisplayWarning(this, "Please select one or more precincts.");
        return DialogResult.Abort;
      }
      // The count is an upper bound. Rows that already have PollWatcher set are neither inserted
      // nor updated, so 5 ticked rows with 2 existing poll watchers produce 3 writes.
      DialogResult dr = ExtDesk_MessageBox.VerifyIntent(this, string.Format("{0} records may be created or updated.  Do you with to proceed?", SqlPrecinct.IncludedCount));
      if (dr != DialogResult.OK) return dr;

      int intSelect;
      int intCountInserts = 0;
      int intCountUpdates = 0;

      // All inserts and updates share one audit transaction, recorded under the role table's id
      // with record id 0 because it spans many rows.
      SqlUserPrecinctRole.BeginAuditTran(ref conn, SqlUserPrecinctRole.TableId, 0, "Create User Precinct Roles");
      for (int i = 0; i < SqlPrecinct.dtable.Rows.Count; i++)
      {
        SqlPrecinct.GetData(i);
        if (!SqlPrecinct.Include.Data) continue;
        // Looks in the in-memory role table first. drow stays null when no loaded row has this
        // precinct id.
        SqlUserPrecinctRole.FindRow(SqlUserPrecinctRole.PrecinctId, SqlPrecinct.PrecinctId.Data);
        if (SqlUserPrecinctRole.drow == null)
        {
          // The precinct is not in the grid's table, so the database is checked for a role with
          // this user and precinct.
          TrlCore_SqlTable_UserPrecinctRole sqluserprecinctrole2CrossLang = new TrlCore_SqlTable_UserPrecinctRole(context);
          sqluserprecinctrole2CrossLang.SelectColumn(sqluserprecinctrole2CrossLang.UserPrecinctRoleId);
          sqluserprecinctrole2CrossLang.SelectColumn(sqluserprecinctrole2CrossLang.UserId);
          sqluserprecinctrole2CrossLang.SelectColumn(sqluserprecinctrole2CrossLang.PrecinctId);
          sqluserprecinctrole2CrossLang.SelectColumn(sqluserprecinctrole2CrossLang.PollWatcher);
          sqluserprecinctrole2CrossLang.AltWhere(sqluserprecinctrole2CrossLang.UserId , "=" , UserId);
          sqluserprecinctrole2CrossLang.AltWhereAnd(sqluserprecinctrole2CrossLang.PrecinctId , "=" , SqlPrecinct.PrecinctId.Data);
          // Reads on the transaction connection; 0 means a matching row was found.
          intSelect = sqluserprecinctrole2CrossLang.SqlReadConditional(conn);
          if (intSelect == 0)
          {
            // An existing role without the flag is updated and counted as an update.
            if (!sqluserprecinctrole2CrossLang.PollWatcher.Data)
            {
              sqluserprecinctrole2CrossLang.PollWatcher.Data = true;
              sqluserprecinctrole2CrossLang.SqlUpdate(conn, sqluserprecinctrole2CrossLang.UserPrecinctRoleId.Data);
              intCountUpdates++;
            }

            // Whether or not it was updated, the found row is copied into the grid's table so it
            // shows without a reload. It is never counted as an insert.
            SqlUserPrecinctRole.SqlInitialize();
            SqlUserPrecinctRole.CopySelected(sqluserprecinctrole2CrossLang);
            SqlUserPrecinctRole.CreateDataRow();
            continue;
          }
          // No role exists anywhere, so a new one is inserted with PollWatcher set.
          SqlUserPrecinctRole.SqlInitialize();
          SqlUserPrecinctRole.UserId.Data = UserId;
          SqlUserPrecinctRole.PrecinctId.Data = SqlPrecinct.PrecinctId.Data;
          SqlUserPrecinctRole.PollWatcher.Data = true;

          SqlUserPrecinctRole.SqlInsert(conn);
          // Copies the joined precinct columns from the current precinct row so the new grid row
          // shows the precinct's details.
          SqlUserPrecinctRole.sqlprecinct.PrecinctId.Data = SqlPrecinct.PrecinctId.Data;
          SqlUserPrecinctRole.sqlprecinct.PrecinctName.Text = SqlPrecinct.PrecinctName.Text;
          SqlUserPrecinctRole.sqlprecinct.PrecinctCode.Text = SqlPrecinct.PrecinctCode.Text;
          SqlUserPrecinctRole.sqlprecinct.PollLocation.Text = SqlPrecinct.PollLocation.Text;
          SqlUserPrecinctRole.sqlprecinct.PollAddress.Text = SqlPrecinct.PollAddress.Text;
          SqlUserPrecinctRole.sqlprecinct.UseCount.Data = SqlPrecinct.UseCount.Data;
          SqlUserPrecinctRole.sqlprecinct.ContactCount.Data = SqlPrecinct.ContactCount.Data;
          SqlUserPrecinctRole.CreateDataRow();
          intCountInserts++;
          continue;
        }
        // The role is already loaded. Only a missing flag causes an update, which is written to
        // both the database and the grid row through SetData; an existing poll watcher is left
        // unchanged and uncounted.
        if (!SqlUserPrecinctRole.PollWatcher.Data)
        {
          SqlUserPrecinctRole.PollWatcher.Data = true;
          SqlUserPrecinctRole.SqlUpdate(conn, SqlUserPrecinctRole.UserPrecinctRoleId.Data);
          SqlUserPrecinctRole.SetData();
          intCountUpdates++;
        }
      }

      SqlUserPrecinctRole.CommitAuditTran(ref conn);

      // Redraws the roles grid so the created and copied rows appear.
      GridRoles.PrepareSummaryGrid_Refresh();

      ExtCore_Util.DisplayResult(context, string.Format("Operation complete - {0} user precinct role(s) created, {1} user precinct role(s) updated.", intCountInserts, intCountUpdates));
      return DialogResult.OK;
    }
    #endregion


    public void OnClickSearch(object sender, EventArgs e)
    {
      TrlDesk_Compact_LoadPrecincts panel;
      DialogResult rc;

      GridPrecincts.SuspendLayout();
      try
      {
        // Clears the precinct table, then runs the load dialog with a name pattern. Starts With
        // passes the text as it is, while Contains adds a leading "%", so "12" becomes "%12".
        SqlPrecinct.SqlClear();
        panel = new TrlDesk_Compact_LoadPrecincts(context, this);
        panel.sqlprecinct = SqlPrecinct;
        if (ctlStartsWith.Checked)
          panel.PrecinctName = ctlPrecinctName.Text;
        else panel.PrecinctName = "%" + ctlPrecinctName.Text;
        rc = panel.LaunchAsModalDialog();
        panel.FreeResources();
        // Every loaded row is unticked, so a new search starts with nothing included.
        for (int i = 0; i < SqlPrecinct.dtable.Rows.Count; i++)
        {
          SqlPrecinct.GetData(i);
          SqlPrecinct.Include.Data = false;
          SqlPrecinct.SetData();
        }
      }

      finally
      {
        // Layout resumes in finally, so a failed load does not leave the grid suspended.
        GridPrecincts.ResumeLayout();
      }
      // Clears the header check box to match the unticked rows.
      GridPrecincts.datagridviewcolumnheadercellcheckbox._checked = false;
      GridPrecincts.PrepareSummaryGrid_Refresh();
      GridPrecincts.SetTitle();
      return;
    }

    #endregion

    #region Preparation

    /* === Preparation === */

    /// <summary>Prepare control buttons for this panel.</summary>
    public override void PrepareControlButtons ( ) 
    {
      CreateControlButton_Cancel();
      CreateControlButton_Process("Create User Precint Roles", 200);
      Button_Process.Image = ExtDesk_Icon.post16;
      Button_Process.ImageAlign = ContentAlignment.MiddleLeft;
      if (AutoCancel) CancelButton = Button_Cancel;
    }
    #endregion


    #region Controls

    /* === Controls === */

    /// <summary>Called to instantiate and prepare the controls of this panel.  Layout reads from left to right, then from top to bottom.</summary>
    protected override void PrepareControls ( ExtDesk_Panel panel , ExtDesk_Layout layout ) 
    {
      SupportsResizing = true;
      SetSizeAbsolute(1000, 400);
      Text = "Create User Precinct Roles";

      layout.OpenColumn();

      GroupBox groupbox = layout.OpenGroup();
      ctlPrecinctName = layout.CreateTextBox("Precinct Name", 200, 255, false);
      ctlSearch = layout.CreateButton("Search", OnClickSearch);
      layout.NewLine();
      layout.x = ctlPrecinctName.Left;
      ctlStartsWith = layout.CreateRadioButton("Starts With", false);
      ctlContains = layout.CreateRadioButton("Contains", true);

      layout.CloseGroup();
      layout.NewLine();

      GridPrecincts = new TrlDesk_DataGridUnit_Precinct_CreateUserRole(context);
      GridPrecincts.Prepare();
      // The grid height fills the main panel below the layout cursor, less 40 pixels.
      // AnchorAllSides then lets it grow with the window, since SupportsResizing is on.
      layout.PlaceControl(GridPrecincts, 960, PanelMain.Height - layout.y - 40);

      layout.CloseColumn();

      layout.SyncWidths(groupbox, GridPrecincts);
      GridPrecincts.AnchorAllSides();

      // Selects Starts With as the default, overriding the Contains default given when the button
      // was created. Enter runs Search.
      ctlStartsWith.Checked = true;
      AcceptButton = ctlSearch;
    }

    #endregion

    #region Verification

    /* === Verification === */
    public override void VerifyParameters()
    {
    }
    #endregion

  }
#pragma warning restore 0168, 0219
}
