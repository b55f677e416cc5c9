/*
 * Refreshes constraints on each included database in the meta-database list that has a level, one
 * database at a time, with overall and phase progress. ActionProcess raises SettingConstraints for
 * the run, so ActionCancel only sets FlgCancel. The loop reads FlgCancel at the start of each row,
 * which lets it stop between databases and report the count. Each database is refreshed only after
 * its upgrade-verification table is found through its primary connection. The button state and
 * SettingConstraints are restored in a finally block, which also runs on the cancel return and on
 * exceptions.
 */
using System.Threading.Tasks;

namespace TrlDeskNet
{
   public class TrlDesk_Compact_RefreshConstraints: TrlDesk_Panel_Process
   {
      public TrlCore.TrlCore_SqlTable_MetaDatabase sqlmetadatabase;

      public bool FlgCancel = false;

      public bool SettingConstraints = false;

      public TrlDesk_Compact_RefreshConstraints (TrlCore.TrlCore_Context context, System.Windows.Forms.Control controlOwner) : base (context, controlOwner)
      {
         WindowId = 51940;
         WindowPreferenceVersion = 1;
      }
      public override async Task<int> ActionCancel ()
      {
         if (SettingConstraints == true)
         {
            FlgCancel = true;

            return (0);
         }

         StandardCancel();

         return (0);
      }
      public override System.Windows.Forms.DialogResult ActionProcess (object sender, System.EventArgs eventargs)
      {
         int count = 0;

         ExtCore.ExtCore_SqlConn sqlconn = null;

         // Lock processing on the Cancel button is turned off and Process is disabled for the
         // duration of the run, so a second run cannot be started from this panel while one is in
         // progress.
         Button_Cancel.Extension.PerformLockProcessing = false;

         Button_Process.Enabled = false;

         SettingConstraints = true;

         try
         {

            ControlSet_Overall.SetMaximum(sqlmetadatabase.dtable.Rows.Count);

            FlgCancel = false;

            for (var i = 0; i < sqlmetadatabase.dtable.Rows.Count; i++)
            {
               sqlmetadatabase.GetData(i);

               ControlSet_Overall.Step();

               if (FlgCancel == true)
               {
                  ExtCore.ExtCore_Util.DisplayWarning(context, this, "Operation cancelled -- constraints refreshed for " + count.ToString() + " databases before cancellation.");

                  return (System.Windows.Forms.DialogResult.Cancel);
               }

               if (sqlmetadatabase.Include.Data == false) continue;

               if (ExtCore.Include.BackupFunction == true && (sqlmetadatabase.DatabaseTypeId.Data != (int)TrlCore.TrlCore_Enum_DatabaseType.TrailBlazer)) continue;

               // Rows with an empty Level are skipped before any connection is touched.
               if (sqlmetadatabase.Level.Text == "") continue;

               var sqlcustomerdatabase = context.global.FindCustomerDatabase(sqlmetadatabase.DatabaseName.Text);

               sqlcustomerdatabase.LockPrimaryConnection(ref sqlconn);

               try
               {
                  int err = sqlcustomerdatabase.VerifyExistenceOfTable(context.global.TableNameUsedForUpgradeVerification);

                  // On a nonzero table-check result, the primary connection is closed and cleared
                  // and the database is skipped. The continue still runs the finally, so
                  // UnlockPrimaryConnection is called either way.
                  if (err != 0)
                  {
                     sqlcustomerdatabase.sqlconnPrimary.Close();

                     sqlcustomerdatabase.sqlconnPrimary = null;

                     continue;
                  }
               }

               finally
               {
                  sqlcustomerdatabase.UnlockPrimaryConnection(ref sqlconn);
               }

               ControlSet_Overall.SetText("Refreshing constraints for \"" + sqlmetadatabase.DatabaseName.Text + "\"");

               // Only databases that reach this call are counted in the result message.
               sqlcustomerdatabase.RefreshConstraints(ControlSet_Phase);

               count++;
            }
         }
         finally
         {
            Button_Cancel.Extension.PerformLockProcessing = true;

            Button_Process.Enabled = true;

            SettingConstraints = false;
         }

         ExtCore.ExtCore_Util.DisplayResult(context, this, "Operation complete -- constraints refreshed for " + count.ToString() + " databases.");

         return (System.Windows.Forms.DialogResult.OK);
      }
      protected override void PrepareControls (ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout)
      {
         var sqlregistry = new ExtCore.ExtCore_SqlTable_Registry(context, true);

         Text = "Refresh Constraints";

         var ctlMessage = layout.CreateRichTextBox(320, 60, true);

         ctlMessage.SetFontBold();

         ctlMessage.Text = "For each included database in the current list, all constraints will be refreshed.";

         layout.NewHalfLine();

         IncludePhaseProgressBar = true;

         IncludeProgressBar = true;
      }
   }
}
