using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
   /// <summary>
   /// Panel that picks the asset a task card is associated with. The choice is written into the
   /// card's task row (and its joined asset columns and toolstrip button); the card saves it.
   /// </summary>
   public class TrlDesk_Compact_AssociateAsset : TrlDesk_Panel_Process
   {
      public ExtDesk_ComboBox ctlAsset;

      //-----------------------------------------------------------------------
      public TrlCore_SqlTable_Task sqltask;
      public ExtDesk_ToolStripButton ctlAssociateAsset;
      //-----------------------------------------------------------------------
      public TrlDesk_Compact_AssociateAsset(TrlCore_Context context, Control controlOwner) :
                                          base(context, controlOwner)
      {
         WindowId = (int)TrlCore_Enum_CompactWin.AssociateAsset;
         WindowPreferenceVersion = 1;
      }
      //-----------------------------------------------------------------------
      public override DialogResult ActionProcess(Object sender, EventArgs eventargs)
      {
         if (ctlAsset.SelectedIndex == -1)
         {
            ExtDesk_Util.DisplayError("Please select an asset.");
            return DialogResult.Abort;
         }

         int intAssetId = ctlAsset.GetId();

         sqltask.AssetId.Data = intAssetId;
         if (sqltask.sqlasset != null)
         {
            sqltask.sqlasset.AssetId.Data = intAssetId;
            sqltask.sqlasset.Description.Text = ctlAsset.Text;
         }

         if (ctlAssociateAsset != null)
         {
            ctlAssociateAsset.Text = ctlAsset.Text;
            ctlAssociateAsset.Enabled = true;
         }

         return DialogResult.OK;
      }
      //-----------------------------------------------------------------------
      protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
      {
         Text = "Associate an Asset with this Task";

         layout.OpenSection();
         layout.OpenColumn();
         ctlAsset = layout.CreateComboBox("Asset", 300, 0);
         PrepareControls_Asset();
         layout.CloseColumn();
         layout.CloseSection();
      }
      //-----------------------------------------------------------------------
      public void PrepareControls_Asset()
      {
         // Assets live in the same database as the task.
         TrlCore_SqlTable_Asset sqlasset = new TrlCore_SqlTable_Asset(context, sqltask.sqldatabase);
         sqlasset.SelectColumn(sqlasset.AssetId);
         sqlasset.SelectColumn(sqlasset.Description);
         sqlasset.SetOrder(sqlasset.Description);
         sqlasset.SqlLoad(null);

         for (int intRow = 0; intRow < sqlasset.dtable.Rows.Count; intRow++)
         {
            sqlasset.GetData(intRow);
            ctlAsset.Add(sqlasset.Description.Text, sqlasset.AssetId.Data);
         }

         if (sqltask.AssetId.Data != 0)
            ctlAsset.SetIndex_Id(sqltask.AssetId.Data);
      }
   }
}
