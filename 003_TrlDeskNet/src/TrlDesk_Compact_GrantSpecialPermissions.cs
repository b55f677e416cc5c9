/*
 * For each included database in the meta-database list, grants EXECUTE to the client user and then
 * the special table permissions. The EXECUTE grants use one connection opened to the master
 * database of the fixed SQL Server host. The caller must assign sqlmetadatabase before processing.
 * Both grant calls for every database append to the same reportText builder, so it collects output
 * from the whole run, and the connection is closed in a finally block on completion, cancel or
 * exception.
 */
namespace TrlDeskNet
{
   public class TrlDesk_Compact_GrantSpecialPermissions: TrlDesk_Panel_Process
   {
      public ExtDeskNet.ExtDesk_RichTextBox ctlMessage;
      public TrlCore.TrlCore_SqlTable_MetaDatabase sqlmetadatabase;

      public TrlDesk_Compact_GrantSpecialPermissions (TrlCore.TrlCore_Context context, System.Windows.Forms.Control controlOwner) : base (context, controlOwner)
      {
         WindowId = 51925;
         WindowPreferenceVersion = 1;
      }
      public override System.Windows.Forms.DialogResult ActionProcess (object sender, System.EventArgs eventargs)
      {

         int count = 0;

         ExtCore.ExtCore_SqlConn sqlconn = null;

         var databasetype = ExtCore.ExtCore_SqlTypes.SqlTypes_SqlServer;

         var sqldatabase = new ExtCore.ExtCore_SqlDatabase(context, databasetype, "sqlserver1.example", 1433, "master");

         System.Text.StringBuilder reportText = new System.Text.StringBuilder();

         // Progress steps once per row, skipped rows included, so the bar fills to the row count
         // while count reports only the databases that were granted.
         ProgressBar_Overall.Maximum = sqlmetadatabase.dtable.Rows.Count;

         sqldatabase.SetAdminPasswordDefault();

         sqlconn = sqldatabase.OpenConnection(ExtCore.SqlConnectionType.Dynamic, ExtCore.SqlConnectionUsage.Bulk);

         try
         {
            for (var i = 0; i < sqlmetadatabase.dtable.Rows.Count; i++)
            {
               sqlmetadatabase.GetData(i);

               ProgressBar_Overall.PerformStep();

               ExtCore.ExtCore_Application.DoEvents(context);

               // CancelFlag is read right after DoEvents, so a Cancel click handled there stops
               // the run before the current database is granted; databases already processed keep
               // their grants.
               if (CancelFlag == true)
               {
                  ExtCore.ExtCore_Util.DisplayWarning(context, this, "Operation cancelled -- users created for " + count.ToString() + " databases before cancellation.");

                  return (System.Windows.Forms.DialogResult.Cancel);
               }

               if (sqlmetadatabase.Include.Data == false) continue;

               if (ExtCore.Include.BackupFunction == true && (sqlmetadatabase.DatabaseTypeId.Data != (int)TrlCore.TrlCore_Enum_DatabaseType.TrailBlazer)) continue;

               var sqlcustomerdatabase = context.global.FindCustomerDatabase(sqlmetadatabase.DatabaseName.Text);

               Label_Overall.Text = "Granting EXECUTE permission for client user id for database \"" + sqlmetadatabase.DatabaseName.Text + "\"";

               ExtCore.ExtCore_Application.DoEvents(context);

               sqlcustomerdatabase.GrantExecute(sqlconn, reportText);

               // The special table permissions are granted with a null connection, unlike
               // GrantExecute, which uses the shared master connection.
               sqlcustomerdatabase.GrantSpecialTablePermissions(null, reportText);

               count++;
            }
         }

         finally
         {
            sqlconn.Close();
         }

         ExtCore.ExtCore_Util.DisplayResult(context, this, "Operation complete -- Execute permission granted to client user ids for " + count.ToString() + " databases.");

         return (System.Windows.Forms.DialogResult.OK);
      }
      protected override void PrepareControls (ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout)
      {

         Text = "Grant SQL Special Permissions";

         ctlMessage = layout.CreateRichTextBox(320, 60, true);

         ctlMessage.SetFontBold();

         ctlMessage.Text = "For each included database in the current list, special permissions will be granted to SQL user.";

         layout.NewHalfLine();

         IncludeProgressBar = true;

         IncludePhaseProgressBar = true;

      }
   }
}
