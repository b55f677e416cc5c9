/*
 * Deletes constraints from each included database that has a level, one database at a time, and
 * lets the user cancel between databases. ActionProcess sets SettingConstraints for the whole run.
 * ActionCancel uses that flag to choose between raising FlgCancel, which the loop checks at the
 * top of each row, and the standard cancel. A database is processed only after its
 * upgrade-verification table is found through its primary connection; otherwise that connection is
 * closed and the database is skipped. The button and flag changes made at the start are undone in
 * a finally block, which also runs on the cancel return and on exceptions.
 */
using System.Threading.Tasks;

namespace TrlDeskNet
{
   public class TrlDesk_Compact_DeleteConstraints: TrlDesk_Panel_Process
   {
      public TrlCore.TrlCore_SqlTable_MetaDatabase sqlmetadatabase;

      public bool FlgCancel = false;

      public bool SettingConstraints = false;

      public TrlDesk_Compact_DeleteConstraints (TrlCore.TrlCore_Context context, System.Windows.Forms.Control controlOwner) : base (context, controlOwner)
      {
         WindowId = 53037;
         WindowPreferenceVersion = 1;
      }
      /// <summary>
      /// While a run is active, cancelling only raises FlgCancel, so the loop can stop cleanly
      /// between databases and report how many were done; otherwise the base StandardCancel is
      /// used.
      /// </summary>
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

         Button_Cancel.Extension.PerformLockProcessing = false;

         Button_Process.Enabled = false;

         SettingConstraints = true;

         try
         {

            SetMaximumOverall(sqlmetadatabase.dtable.Rows.Count);

            FlgCancel = false;

            for (var i = 0; i < sqlmetadatabase.dtable.Rows.Count; i++)
            {
               sqlmetadatabase.GetData(i);

               StepOverall();

               if (FlgCancel == true)
               {
                  ExtCore.ExtCore_Util.DisplayWarning(context, this, "Operation cancelled -- constraints deleted for " + count.ToString() + " databases before cancellation.");

                  return (System.Windows.Forms.DialogResult.Cancel);
               }

               if (sqlmetadatabase.Include.Data == false) continue;

               if (ExtCore.Include.BackupFunction == true && (sqlmetadatabase.DatabaseTypeId.Data != (int)TrlCore.TrlCore_Enum_DatabaseType.TrailBlazer)) continue;

               // Rows with an empty Level are skipped before any connection is touched.
               if (sqlmetadatabase.Level.Text == "") continue;

               var sqlcustomerdatabase = context.global.FindCustomerDatabase(sqlmetadatabase.DatabaseName.Text);

               // A customer database whose primary connection is already open aborts the whole run
               // with an exception; the outer finally still restores the buttons.
               if (sqlcustomerdatabase.sqlconnPrimary != null) throw new ExtCore.ExtCore_Exception(null);

               sqlcustomerdatabase.LockPrimaryConnection(ref sqlconn);

               try
               {
                  int err = sqlcustomerdatabase.VerifyExistenceOfTable(context.global.TableNameUsedForUpgradeVerification);

                  // On a nonzero table-check result, the primary connection is closed and cleared
                  // and the database is skipped. The continue still passes through the finally, so
                  // UnlockPrimaryConnection runs for skipped databases too.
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

               SetTextOverall("Refreshing constraints for \"" + sqlmetadatabase.DatabaseName.Text + "\"");

               ExtCore.ExtCore_Application.DoEvents(context);

               sqlcustomerdatabase.DeleteConstraints(WrapperProgressPhase);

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

         Text = "Delete Constraints";

         layout.OpenSection();

         layout.OpenColumn();

         layout.CloseColumn();

         layout.CloseSection();

         IncludeProgressBar = true;

         IncludePhaseProgressBar = true;
      }
   }
}
