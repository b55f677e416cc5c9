/*
 * Refreshes the C# procedures of every included database listed in the meta-database table and
 * reports how many were refreshed. ActionProcess walks the rows of sqlmetadatabase.dtable by
 * index. For each row it calls GetData(i) before reading that row's fields, then skips the row if
 * it is excluded, if it fails the backup-function type check, or if the upgrade-verification table
 * check fails. PrepareControls builds only an explanatory message and turns on the overall and
 * phase progress bars.
 */
using System;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
  {
  public partial class TrlDesk_Compact_RefreshCshProcs : TrlDesk_Panel_Process
    {
    public ExtDesk_RichTextBox ctlMessage;
    /// <summary>
    /// Never assigned in this class, so the owner must set it before ActionProcess runs, which
    /// reads dtable at its first step.
    /// </summary>
    public TrlCore_SqlTable_MetaDatabase sqlmetadatabase;
    //-------
    //-------
    public TrlDesk_Compact_RefreshCshProcs(TrlCore_Context context,Control controlOwner) : base(context,controlOwner)
      {
      WindowId = 51941;
      WindowPreferenceVersion = 1;
      }

    //-------
    //-------
    public override DialogResult ActionProcess(object sender,EventArgs eventargs)
      {
      // Counts databases actually refreshed, not rows visited; both the cancel and the completion
      // messages report it.
      int n = 0;
      // The maximum is the full row count because Step runs before any skip check, so skipped rows
      // advance the bar too.
      ControlSet_Overall.SetMaximum(sqlmetadatabase.dtable.Rows.Count);
      for (int i = 0; i < sqlmetadatabase.dtable.Rows.Count; i++)
        {
        sqlmetadatabase.GetData(i);
        ControlSet_Overall.Step();
        // The flag is tested at the top of each row, so a database already being refreshed
        // finishes and is counted before the loop stops.
        if (CancelFlag)
          {
          ExtCore_Util.DisplayWarning(context,this,"Operation cancelled -- C# procedures refreshed for " + n + " databases before cancellation.");
          return DialogResult.Cancel;
          }

        if (!sqlmetadatabase.Include.Data)
          continue;

        // With the backup function on, only rows whose DatabaseTypeId is 1 go on.
        if (Include.BackupFunction && sqlmetadatabase.DatabaseTypeId.Data != 1)
          continue;

        ExtCore_SqlDatabase sqldatabase = context.global.FindCustomerDatabase(sqlmetadatabase.DatabaseName.Text,sqlmetadatabase.Location.Text);

        // Any non-zero result skips the database without counting it.
        int nn = sqldatabase.VerifyExistenceOfTable(context.global.TableNameUsedForUpgradeVerification);
        if (nn != 0)
          continue;

        Label_Overall.Text = "Refreshing C# procedures for \"" + sqlmetadatabase.DatabaseName.Text + "\"";
        // Lets the new label paint, and lets pending clicks such as Cancel be handled, before the
        // long refresh starts.
        ExtCore_Application.DoEvents(context);

        // The phase bar is handed over so the refresh can show progress within this one database.
        sqldatabase.RefreshCshProcedures(ControlSet_Phase);
        n++;
        }
        
      ExtCore_Util.DisplayResult(context,this,"Operation complete -- C# procedures refreshed for " + n + " databases.");
      return DialogResult.OK;
      }

    //-------
    //-------
    protected override void PrepareControls(ExtDesk_Panel panel,ExtDesk_Layout layout)
      {
      Text = "Refresh C# Procedures";
      ctlMessage = layout.CreateRichTextBox(320,60,true);
      ctlMessage.SetFontBold();
      ctlMessage.Text = "For each included database in the current list, all C# procedures will be refreshed.";
      layout.NewHalfLine();

      IncludeProgressBar = true;
      IncludePhaseProgressBar = true;
      }
    }
  }
