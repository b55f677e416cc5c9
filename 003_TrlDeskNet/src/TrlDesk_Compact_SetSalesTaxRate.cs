/*
 * Sets one sales tax rate on every zip code row loaded in sqlzipcode, inside a single audit
 * transaction. ActionProcess asks for confirmation, then walks the loaded rows. It skips rows that
 * fail to load or already have the rate, and writes the rest by ZipCodeKey. The count of rows
 * written is shown at the end. There is no inclusion check, so every loaded row is a candidate.
 */
using System;
using System.Windows.Forms;
using System.Data;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
   public class TrlDesk_Compact_SetSalesTaxRate : TrlDesk_Panel_Process
   {
      /// <summary>
      /// Decimal input with four decimal places, whose Data is compared with and copied into each
      /// row's SalesTaxRate.
      /// </summary>
      public ExtDesk_DecimalBox ctlSalesTaxRate;

      //-----------------------------------------------------------------------
      public TrlCore_SqlTable_ZipCode sqlzipcode;
      //-----------------------------------------------------------------------
      public TrlDesk_Compact_SetSalesTaxRate(TrlCore_Context context, Control controlOwner) :
                                          base(context, controlOwner)
      {
         WindowId = 51865;
         WindowPreferenceVersion = 1;
      }
      //-----------------------------------------------------------------------
      public override DialogResult ActionProcess(Object sender, EventArgs eventargs)
      {
         int intCount = 0;
         ExtCore_SqlConn sqlconn = null;

         DialogResult dialogresult = ExtDesk_MessageBox.VerifyIntent(this, "The sales tax rate will be set for all items in the current list.");

         // Only Cancel stops here; other answers go on to the update.
         if (dialogresult == DialogResult.Cancel)
            return DialogResult.Abort;

         base.ProgressOpen(this.sqlzipcode.dtable.Rows.Count);

         try
         {
            // One transaction covers the whole loop and is committed after it, including after a
            // cancel.
            sqlzipcode.BeginAuditTran(ref sqlconn, 11453, 0, "Update sales tax rates");

            for (int intRowIterator = 0; intRowIterator < sqlzipcode.dtable.Rows.Count; intRowIterator++)
            {
               int return_value = sqlzipcode.GetData(intRowIterator);
               if (return_value != 0)
                  continue;

               // The progress step comes before the cancel check, so the bar advances for the row
               // that is being cancelled.
               base.ProgressStep();//take a step with the progress bar
               if (ProgressCancel)
                  break;
               // Rows that already have the rate are skipped, so running twice with the same value
               // updates nothing the second time.
               if (sqlzipcode.SalesTaxRate.Data == ctlSalesTaxRate.Data)
                  continue;

               sqlzipcode.SalesTaxRate.Data = ctlSalesTaxRate.Data;
               // Writes the row keyed by ZipCodeKey, then SetData stores the new rate back into
               // the local table.
               sqlzipcode.SqlUpdate(sqlconn, sqlzipcode.ZipCodeKey.Data);
               sqlzipcode.SetData();
               intCount++;
            }//end for

            sqlzipcode.CommitAuditTran(ref sqlconn);
         }
         finally
         {
            base.ProgressClose();
         }

         // Reports rows actually written, which excludes skipped and failed rows.
         System.Windows.Forms.MessageBox.Show("Update complete -- " + intCount.ToString() + " rows updated.");

         return DialogResult.OK;
      }
      //-----------------------------------------------------------------------
      protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
      {
         Text = "Mass Update - Set Sales Tax Rate";

         layout.OpenColumn();
         ctlSalesTaxRate = layout.CreateDecimalBox("Sales Tax Rate", 100, 4);
         layout.CloseColumn();
      }
      //-----------------------------------------------------------------------
      public void PrepareData()
         {
         }
      //-----------------------------------------------------------------------
      public override void VerifyParameters()
         {
         }
   }
}
