/*
 * Refreshes the SQL user-defined types of every included database and reports how many were
 * refreshed. It filters rows the same way as the trigger panel and looks each database up by name
 * and location. When Location is exactly "Staging" it forces SQL2016 on before the verification
 * check. The flag value is logged once, after that override. PrepareControls adds only a message
 * and enables both progress bars.
 */
using System;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
  {
  public partial class TrlDesk_Compact_RefreshTypes : TrlDesk_Panel_Process
    {
    public ExtDesk_RichTextBox ctlMessage;
    public TrlCore_SqlTable_MetaDatabase sqlmetadatabase;
    //-------
    //-------
    public TrlDesk_Compact_RefreshTypes(TrlCore_Context context,Control controlOwner) : base(context,controlOwner)
      {
      WindowId = 51943;
      WindowPreferenceVersion = 1;
      }

    //-------
    //-------
    public override DialogResult ActionProcess(object sender,EventArgs eventargs)
      {
      // Counts databases whose types were refreshed; it is reported on both cancel and completion.
      int n = 0;
      ControlSet_Overall.SetMaximum(sqlmetadatabase.dtable.Rows.Count);
      for (int i = 0; i < sqlmetadatabase.dtable.Rows.Count; i++)
        {
        sqlmetadatabase.GetData(i);
        ControlSet_Overall.Step();
        if (CancelFlag)
          {
          ExtCore_Util.DisplayWarning(context,this,"Operation cancelled -- SQL user-defined types refreshed for " + n + " databases before cancellation.");
          return DialogResult.Cancel;
          }

        if (!sqlmetadatabase.Include.Data)
          continue;

        if (Include.BackupFunction && sqlmetadatabase.DatabaseTypeId.Data != 1)
          continue;

        // Rows with an empty Level are skipped before any lookup.
        if (sqlmetadatabase.Level.Text == "")
          continue;

        ExtCore_SqlDatabase sqldatabase = context.global.FindCustomerDatabase(sqlmetadatabase.DatabaseName.Text,sqlmetadatabase.Location.Text);
        // Only the exact text "Staging" forces the flag; the log line that follows records the
        // final value, whichever branch ran.
        if (sqlmetadatabase.Location.Text == "Staging")
          sqldatabase.SQL2016 = true;
        ExtCore_Console.WriteLine(context,ExtCore_Debug.GetSourceLoc() + " - SQL2016 = " + sqldatabase.SQL2016.ToString());
        int nn = sqldatabase.VerifyExistenceOfTable(context.global.TableNameUsedForUpgradeVerification);
        // Any non-zero result skips the database without counting it.
        if (nn != 0)
          continue;

        ControlSet_Overall.SetText("Refreshing SQL user-defined types for \"" + sqlmetadatabase.DatabaseName.Text + "\"");

        // The phase bar tracks progress within this one database.
        sqldatabase.RefreshTypes(ControlSet_Phase);
        n++;
        }
        
      ExtCore_Util.DisplayResult(context,this,"Operation complete -- SQL user-defined types refreshed for " + n + " databases.");
      return DialogResult.OK;
      }

    //-------
    //-------
    protected override void PrepareControls(ExtDesk_Panel panel,ExtDesk_Layout layout)
      {
      Text = "Refresh SQL Types";
      ctlMessage = layout.CreateRichTextBox(320,60,true);
      ctlMessage.SetFontBold();
      ctlMessage.Text = "For each included database in the current list, all SQL user-defined data types will be refreshed.";
      layout.NewHalfLine();

      IncludeProgressBar = true;
      IncludePhaseProgressBar = true;
      }
    }
  }
