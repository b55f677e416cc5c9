/*
 * Hosts a resizable period-group grid inside an info panel. The grid is handed the
 * sqlmetricperiodgroup table that the caller assigns before display, and Validate always accepts.
 */
using ExtCore;
using System;
using System.Windows.Forms;

namespace ExtDeskNet
{
   public class ExtDesk_Compact_Periods : ExtDesk_Panel_Info 
   {
      public ExtDesk_DataGridUnit_PeriodGroup ctlPeriods;
      public ExtCore_SqlTable_MetricPeriodGroup sqlmetricperiodgroup;

      //..................................................................................
      // constructor

      public ExtDesk_Compact_Periods(ExtCore_Context context, Control controlOwner) : base(context, controlOwner)
      {
         WindowId = 52674;
         WindowPreferenceVersion = 1;
      }


      protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
      {
         base.Text = "Specify Time Periods";

         SupportsResizing = true;

         ctlPeriods = new ExtDesk_DataGridUnit_PeriodGroup(context);

         // Must be assigned before Prepare so the grid is prepared against the caller's table.
         ctlPeriods.sqlmetricperiodgroup = sqlmetricperiodgroup;

         ctlPeriods.Prepare();

         layout.OpenColumn();
         layout.PlaceControl(ctlPeriods, 700, 300);
         layout.NewLine();

         layout.CloseColumn();

         // Anchored on all sides so the grid follows the resizable window.
         ctlPeriods.AnchorAllSides();
     }

       protected override DialogResult Validate(object sender, EventArgs evArgs)
      {

         return DialogResult.OK;
      }
   }
}
