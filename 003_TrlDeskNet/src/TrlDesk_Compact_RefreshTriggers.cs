/*
 * Refreshes the SQL triggers of every included database and reports how many were refreshed. Each
 * row is loaded with GetData(i) and advances the overall bar, and the loop then checks for cancel.
 * It skips rows that are excluded, that fail the backup-function type check or that have an empty
 * Level. A database found by name then goes on only if the upgrade-verification table check
 * returns zero. PrepareControls adds only a message and enables both progress bars.
 */
using System;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
  {
  public partial class TrlDesk_Compact_RefreshTriggers : TrlDesk_Panel_Process
    {
    public ExtDesk_RichTextBox ctlMessage;
    public TrlCore_SqlTable_MetaDatabase sqlmetadatabase;
    //-------
    //-------
    public TrlDesk_Compact_RefreshTriggers(TrlCore_Context context,Control controlOwner) : base(context,controlOwner)
      {
      WindowId = 51944;
      WindowPreferenceVersion = 1;
      }

    //-------
    //-------
    public override DialogResult ActionProcess(object sender,EventArgs eventargs)
      {
      // Counts databases whose triggers were refreshed, not rows visited.
      int n = 0;
      ControlSet_Overall.SetMaximum(sqlmetadatabase.dtable.Rows.Count);
      for (int i = 0; i < sqlmetadatabase.dtable.Rows.Count; i++)
        {
        sqlmetadatabase.GetData(i);
        ControlSet_Overall.Step();
        // Checked after the bar steps, so a cancelled run shows the bar one row further on than
        // the count reports.
        if (CancelFlag)
          {
          ExtCore_Util.DisplayWarning(context,this,"Operation cancelled -- SQL triggers refreshed for " + n + " databases before cancellation.");
          return DialogResult.Cancel;
          }

        if (!sqlmetadatabase.Include.Data)
          continue;

        if (Include.BackupFunction && sqlmetadatabase.DatabaseTypeId.Data != 1)
          continue;

        if (sqlmetadatabase.Level.Text == "")
          continue;

        // The lookup uses the database name only; Location is not passed.
        ExtCore_SqlDatabase sqldatabase = context.global.FindCustomerDatabase(sqlmetadatabase.DatabaseName.Text);

        int nn = sqldatabase.VerifyExistenceOfTable(context.global.TableNameUsedForUpgradeVerification);
        if (nn != 0)
          continue;

        // The text goes through ControlSet_Overall, so no explicit DoEvents call is made here.
        ControlSet_Overall.SetText("Refreshing SQL triggers for \"" + sqlmetadatabase.DatabaseName.Text + "\"");

        // The phase bar tracks progress within this database's trigger refresh.
        sqldatabase.RefreshTriggers(ControlSet_Phase);
        n++;
        }
        
      ExtCore_Util.DisplayResult(context,this,"Operation complete -- SQL triggers refreshed for " + n + " databases.");
      return DialogResult.OK;
      }

    //-------
    //-------
    protected override void PrepareControls(ExtDesk_Panel panel,ExtDesk_Layout layout)
      {
      Text = "Refresh SQL Triggers";
      ctlMessage = layout.CreateRichTextBox(320,60,true);
      ctlMessage.SetFontBold();
      ctlMessage.Text = "For each included database in the current list, all SQL triggers will be refreshed.";
      layout.NewHalfLine();

      IncludeProgressBar = true;
      IncludePhaseProgressBar = true;
      }
    }
  }
