/*
 * Supplies the per-database step and the title for the all-databases process panel: for each
 * database the base class hands over, it deletes extra tables and reports progress through the
 * phase control set.
 */
namespace TrlDeskNet
{
   public class TrlDesk_Compact_DeleteExtraTables: TrlDesk_Panel_ProcessAllDatabases
   {
      public TrlDesk_Compact_DeleteExtraTables (TrlCore.TrlCore_Context context, System.Windows.Forms.Control controlOwner) : base (context, controlOwner)
      {
         WindowId = 51912;
         WindowPreferenceVersion = 1;
      }
      protected override void ActionProcess_Detail (ExtCore.ExtCore_SqlDatabase sqldatabase)
      {
         sqldatabase.DeleteExtraTables(ControlSet_Phase);
      }
      protected override void PrepareControls_Title ()
      {
         Text = "Delete Extra Tables";
      }
   }
}
