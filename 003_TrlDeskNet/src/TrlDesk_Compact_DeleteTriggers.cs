/*
 * Deletes all SQL triggers from each included customer database in the meta-database list. An
 * overall progress bar tracks the list, and a phase bar is passed to each deletion. ActionProcess
 * checks for cancellation on every row. It skips rows that are not included, non-primary databases
 * while the backup function is on, rows with an empty Level, and databases without the upgrade
 * verification table, and it counts the rest. sqlmetadatabase is a public field that is not filled
 * here, so it has to be loaded before processing.
 */
using ExtCore;
using TrlCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using System.Data.SqlTypes;

namespace TrlDeskNet
{
#pragma warning disable 0168, 0219

  /// <summary>A panel for deleting database triggers from selected databases.</summary>
  public class TrlDesk_Compact_DeleteTriggers : TrlDesk_Panel_Process
  {

    #region Constructors

    /* === Constructors === */

    /// <summary>Construct an initialized instance.</summary>
    public TrlDesk_Compact_DeleteTriggers ( TrlCore_Context context, Control controlOwner ) : base ( context , controlOwner ) 
    {
      WindowId = 57837;
      WindowPreferenceVersion = 1;
    }

    #endregion

    #region Actions

    #region ActionProcess
    /* === Actions === */
    public override DialogResult ActionProcess ( object sender, EventArgs eventargs ) 
    {
      int i, intSelect, intCount = 0;
      ExtCore_SqlDatabase sqldatabase;

      // The maximum is the full row count, not the included count, because Step runs for every
      // row, including skipped ones.
      ControlSet_Overall.SetMaximum(sqlmetadatabase.dtable.Rows.Count);
      for (i = 0; i < sqlmetadatabase.dtable.Rows.Count; i++)
      {
        sqlmetadatabase.GetData(i);
        ControlSet_Overall.Step();
        // Cancellation is checked after each step. The warning reports how many databases were
        // already done.
        if (CancelFlag)
        {
          ExtCore_Util.DisplayWarning(context, this, "Operation cancelled -- SQL triggers deleted for " + intCount.ToString() + " databases before cancellation.");
          return DialogResult.Cancel;
        }
        if (!sqlmetadatabase.Include.Data) continue;

        // With the backup function enabled, only primary databases are processed
        if (Include.BackupFunction && sqlmetadatabase.DatabaseTypeId.Data != 1) continue;

        // Rows with an empty Level are skipped before any database lookup.
        if (sqlmetadatabase.Level.Text == "") continue;
        sqldatabase = context.global.FindCustomerDatabase(sqlmetadatabase.DatabaseName.Text);
        // Skip databases that lack the upgrade verification table
        intSelect = sqldatabase.VerifyExistenceOfTable(context.global.TableNameUsedForUpgradeVerification);
        if (intSelect != 0) continue;
        ControlSet_Overall.SetText("Deleting SQL triggers for \"" + sqlmetadatabase.DatabaseName.Text + "\"");
        // Each database's deletion drives the phase bar while the overall bar stays on the current
        // database.
        sqldatabase.DeleteTriggers ( ControlSet_Phase );
        intCount++;
      }
      ExtCore_Util.DisplayResult(context, this, "Operation complete -- SQL triggers deleted for " + intCount.ToString() + " databases.");
       return DialogResult.OK;
    }
    #endregion

    #endregion

    #region Controls

    /* === Controls === */

    public ExtDeskNet.ExtDesk_RichTextBox ctlMessage;
    public TrlCore_SqlTable_MetaDatabase sqlmetadatabase;

    /// <summary>Called to instantiate and prepare the controls of this panel.  Layout reads from left to right, then from top to bottom.</summary>
    protected override void PrepareControls ( ExtDesk_Panel panel , ExtDesk_Layout layout ) 
    {
      Text = "Delete SQL Triggers";

      ctlMessage = layout.CreateRichTextBox(320, 60, true);
      ctlMessage.SetFontBold();
      ctlMessage.Text = "For each included database in the current list, all SQL triggers will be deleted.";
      layout.NewHalfLine();

      // Turns on the overall and phase progress bars.
      IncludeProgressBar = true;
      IncludePhaseProgressBar = true;
    }

    #endregion
  }
#pragma warning restore 0168, 0219
}
