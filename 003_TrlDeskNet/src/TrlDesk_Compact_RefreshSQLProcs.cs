/*
 * Refreshes the SQL procedures of every included database and reports how many were refreshed. It
 * drives ProgressBar_Overall directly and calls DoEvents on every row. For rows located at
 * "Staging" it forces the SQL2016 flag on the looked-up database object, logging the flag before
 * and after. Each database that passes the checks has its table attributes loaded from master
 * before its procedures are refreshed.
 */
using System;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
  {
  public partial class TrlDesk_Compact_RefreshSQLProcs : TrlDesk_Panel_Process
    {
    public ExtDesk_RichTextBox ctlMessage;
    public TrlCore_SqlTable_MetaDatabase sqlmetadatabase;
    //-------
    //-------
    public TrlDesk_Compact_RefreshSQLProcs(TrlCore_Context context,Control controlOwner) : base(context,controlOwner)
      {
      WindowId = 51943;
      WindowPreferenceVersion = 1;
      }

    //-------
    //-------
    public override DialogResult ActionProcess(object sender,EventArgs eventargs)
      {
      int n = 0;
      // Sets the bar's maximum directly, rather than through ControlSet_Overall, and advances it
      // with PerformStep once per row, skipped rows included.
      ProgressBar_Overall.Maximum = sqlmetadatabase.dtable.Rows.Count;
      for (int i = 0; i < sqlmetadatabase.dtable.Rows.Count; i++)
        {
        sqlmetadatabase.GetData(i);
        ProgressBar_Overall.PerformStep();
        // Pumping messages on every row lets a Cancel click set CancelFlag before the check that
        // follows.
        ExtCore_Application.DoEvents(context);
        if (CancelFlag)
          {
          ExtCore_Util.DisplayWarning(context,this,"Operation cancelled -- SQL procedures refreshed for " + n + " databases before cancellation.");
          return DialogResult.Cancel;
          }

        if (!sqlmetadatabase.Include.Data)
          continue;

        if (Include.BackupFunction && sqlmetadatabase.DatabaseTypeId.Data != 1)
          continue;

        // Rows with an empty Level are skipped before any database lookup.
        if (sqlmetadatabase.Level.Text == "")
          continue;

        ExtCore_Console.WriteLine(context,ExtCore_Debug.GetSourceLoc() + " - location = " + sqlmetadatabase.Location.Text);
        ExtCore_SqlDatabase sqldatabase = context.global.FindCustomerDatabase(sqlmetadatabase.DatabaseName.Text,sqlmetadatabase.Location.Text);
        ExtCore_Console.WriteLine(context,ExtCore_Debug.GetSourceLoc() + " - SQL2016 = " + sqldatabase.SQL2016.ToString());
        // The comparison is exact and case-sensitive, so only the text "Staging" turns SQL2016 on;
        // other locations keep whatever the lookup returned.
        if (sqlmetadatabase.Location.Text == "Staging")
          sqldatabase.SQL2016 = true;
        ExtCore_Console.WriteLine(context,ExtCore_Debug.GetSourceLoc() + " - SQL2016 = " + sqldatabase.SQL2016.ToString());
        int nn = sqldatabase.VerifyExistenceOfTable(context.global.TableNameUsedForUpgradeVerification);
        // Any non-zero result skips the database uncounted, after the SQL2016 override has already
        // been applied.
        if (nn != 0)
          continue;

        Label_Overall.Text = "Refreshing SQL procedures for \"" + sqlmetadatabase.DatabaseName.Text + "\"";
        ExtCore_Application.DoEvents(context);

        // Runs for each database that passed the checks, before the refresh below.
        sqldatabase.GetTableAttributesFromMaster();

        // Gets the phase bar for progress within this one database; n counts only databases that
        // reach this call.
        sqldatabase.RefreshSQLProcedures(ControlSet_Phase);
        n++;
        }
        
      ExtCore_Util.DisplayResult(context,this,"Operation complete -- SQL procedures refreshed for " + n + " databases.");
      return DialogResult.OK;
      }

    //-------
    //-------
    protected override void PrepareControls(ExtDesk_Panel panel,ExtDesk_Layout layout)
      {
      Text = "Refresh SQL Procedures";
      ctlMessage = layout.CreateRichTextBox(320,60,true);
      ctlMessage.SetFontBold();
      ctlMessage.Text = "For each included database in the current list, all SQL procedures will be refreshed.";
      layout.NewHalfLine();

      IncludeProgressBar = true;
      IncludePhaseProgressBar = true;
      }
    }
  }
