/*
 * Shows one resizable data grid captioned Pivot Table, with sort, wrap and chart buttons and a
 * summary, but no pivot button. Validate always accepts.
 */
using ExtCore;
using System;
using System.Windows.Forms;

namespace ExtDeskNet
{
   public class ExtDesk_Compact_PivotTable : ExtDesk_Panel_Info
   {
      /// <summary>
      /// Read in PrepareControls, so it must be set before the controls are built to take effect.
      /// </summary>
      public bool WordWrapSetting = false;

      /// <summary>
      /// Public so the owner can fill the grid after it is prepared.
      /// </summary>
      public ExtDesk_DataGridUnit Datagridunit;

      //..................................................................................
      // constructor

      public ExtDesk_Compact_PivotTable(ExtCore_Context context, Control controlOwner) : base(context, controlOwner)
      {
         WindowId = 51935;
         WindowPreferenceVersion = 1;

         this.TreeNodeImage = ExtDesk_Icon.redo_square16;

      }

      protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
      {
         base.Text = "Pivot Table";

         SupportsResizing = true;
         layout.OpenColumn();

         Datagridunit = layout.CreateDataGridUnit(400, 260);

         Datagridunit.ShowToolStrip = true;
         Datagridunit.ShowSortButton = true;
         Datagridunit.ShowWrapButton = true;
         Datagridunit.ShowPivotButton = false;
         Datagridunit.ShowChartButton = true;
         Datagridunit.ShowSummary = true;
         // Copied before PrepareBase so the initial wrap state is applied during preparation.
         Datagridunit.WordWrapSetting = WordWrapSetting;
         Datagridunit.PrepareBase();
         Datagridunit.SetCaptionText("Pivot Table");
         

         layout.CloseColumn();

         Datagridunit.AnchorAllSides();
      }

       protected override DialogResult Validate(object sender, EventArgs evArgs)
      {

         return DialogResult.OK;
      }
     
      }
}
