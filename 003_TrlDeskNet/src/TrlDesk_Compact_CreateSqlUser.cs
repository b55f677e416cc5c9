/*
 * Runs over every row of the meta-database list and, for each included database, calls AddUser on
 * its customer database object. All of these calls share one connection, opened to the master
 * database of the fixed SQL Server host. The caller must assign sqlmetadatabase before processing,
 * because ActionProcess reads its table with no null check. The shared connection is closed in a
 * finally block, so it is released on completion, on the cancel return and on an exception.
 */
namespace TrlDeskNet
{
   public class TrlDesk_Compact_CreateSqlUser: TrlDesk_Panel_Process
   {
      public ExtDeskNet.ExtDesk_RichTextBox ctlMessage;

      public TrlCore.TrlCore_SqlTable_MetaDatabase sqlmetadatabase;

      public TrlDesk_Compact_CreateSqlUser (TrlCore.TrlCore_Context context, System.Windows.Forms.Control controlOwner) : base (context, controlOwner)
      {
         WindowId = 51909;
         WindowPreferenceVersion = 1;
      }
      public override System.Windows.Forms.DialogResult ActionProcess (object sender, System.EventArgs eventargs)
      {

         int count = 0;

         ExtCore.ExtCore_SqlConn sqlconn = null;

         var databasetype = ExtCore.ExtCore_SqlTypes.SqlTypes_SqlServer;

         var sqldatabase = new ExtCore.ExtCore_SqlDatabase(context, databasetype, "sqlserver1.example", 1433, "master");

         // The bar's maximum is the full row count and it steps once per row, skipped rows
         // included. With 10 rows of which 3 are excluded, the bar still reaches 10 while the
         // result message reports 7.
         ProgressBar_Overall.Maximum = sqlmetadatabase.dtable.Rows.Count;

         sqldatabase.SetAdminPasswordDefault();

         sqlconn = sqldatabase.OpenConnection(ExtCore.SqlConnectionType.Dynamic, ExtCore.SqlConnectionUsage.Bulk);

         try
         {
            for (var i = 0; i < sqlmetadatabase.dtable.Rows.Count; i++)
            {
               sqlmetadatabase.GetData(i);

               ProgressBar_Overall.PerformStep();

               // DoEvents lets a pending Cancel click be handled before CancelFlag is read just
               // below, so cancellation takes effect at the start of a row rather than after the
               // whole run.
               ExtCore.ExtCore_Application.DoEvents(context);

               if (CancelFlag == true)
               {
                  ExtCore.ExtCore_Util.DisplayWarning(context, this, "Operation cancelled -- users created for " + count.ToString() + " databases before cancellation.");

                  return (System.Windows.Forms.DialogResult.Cancel);
               }

               if (sqlmetadatabase.Include.Data == false) continue;

               // With BackupFunction on, only databases of the TrailBlazer type are processed; the
               // others are skipped and not counted.
               if (ExtCore.Include.BackupFunction == true && (sqlmetadatabase.DatabaseTypeId.Data != (int)TrlCore.TrlCore_Enum_DatabaseType.TrailBlazer)) continue;

               var sqlcustomerdatabase = context.global.FindCustomerDatabase(sqlmetadatabase.DatabaseName.Text);

               Label_Overall.Text = "Creating the user for \"" + sqlmetadatabase.DatabaseName.Text + "\"";

               ExtCore.ExtCore_Application.DoEvents(context);

               sqlcustomerdatabase.AddUser(sqlconn);

               count++;

            }

         }

         finally
         {
            sqlconn.Close();
         }

         ExtCore.ExtCore_Util.DisplayResult(context, this, "Operation complete -- users created for " + count.ToString() + " databases.");

         return (System.Windows.Forms.DialogResult.OK);
      }
      protected override void PrepareControls (ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout)
      {

         Text = "Create SQL User";

         ctlMessage = layout.CreateRichTextBox(320, 60, true);

         ctlMessage.SetFontBold();

         ctlMessage.Text = "For each included database in the current list, create a new SQL user.";

         layout.NewHalfLine();

         IncludeProgressBar = true;

         IncludePhaseProgressBar = true;

      }
   }
}
