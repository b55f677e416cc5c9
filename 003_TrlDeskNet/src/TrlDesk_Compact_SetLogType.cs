/*
 * Sets one chosen log type on every included row of the loaded log list, inside a single audit
 * transaction. PrepareControls fills the combo box with all log types by name and key id.
 * ActionProcess checks that a type is selected and asks the user to confirm. It makes sure LogId
 * and LogTypeId are loaded, then updates each included row whose type differs. The joined log type
 * fields are changed along with LogTypeId, so the list shows the new type without a reload.
 */
using System;
using System.Windows.Forms;
using System.Data;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
   public class TrlDesk_Compact_SetLogType : TrlDesk_Panel_Process
   {
      /// <summary>
      /// Holds log type names, each paired with its key id; GetId gives the id compared against
      /// LogTypeId.
      /// </summary>
      public ExtDesk_ComboBox ctlLogType;

      //-----------------------------------------------------------------------
      public TrlCore_SqlTable_Log sqllog;
      //-----------------------------------------------------------------------
      public TrlDesk_Compact_SetLogType(TrlCore_Context context, Control controlOwner) :
                                          base(context, controlOwner)
      {
         WindowId = 53999;
         WindowPreferenceVersion = 1;
      }
      //-----------------------------------------------------------------------
      public override DialogResult ActionProcess(Object sender, EventArgs eventargs)
      {
         ExtCore_SqlConn sqlconn = null;
         bool boolCancelled = false;
         int intCount = 0;

                  //check inputs
         if (ctlLogType.SelectedIndex == -1)
         {
            ExtDesk_Util.DisplayError("Please select a log type.");
            return DialogResult.Abort;
         }

         DialogResult dialogresult = ExtDesk_MessageBox.VerifyIntent(this, "The log type will be set for all checked items in the current list.");

         // Only Cancel stops here; other answers go on to the update.
         if (dialogresult == DialogResult.Cancel)
            return DialogResult.Abort;

                  //get data
         sqllog.EnsureDataPresentOpen();
         sqllog.EnsureSelected(sqllog.LogId);
         sqllog.EnsureSelected(sqllog.LogTypeId);
         sqllog.EnsureDataPresentClose();

                  //process
         int intLogTypeId = ctlLogType.GetId();

         SetMaximum(this.sqllog.dtable.Rows.Count);
         sqllog.BeginAuditTran(ref sqlconn, sqllog.TableId, 0, "Assign Log Type");
         // Walks the loaded table rows rather than the view, skipping excluded rows through
         // RowIncluded.
         for (int intRowIterator = 0; intRowIterator < sqllog.dtable.Rows.Count; intRowIterator++)
         {
            sqllog.GetData(intRowIterator);
            Step();//take a step with the progress bar
            if (base.CancelFlag)
            {
               boolCancelled = true;
               break;
            }
            if ( ! sqllog.RowIncluded)
                                       continue;

            // Rows already at the target type are skipped, so they are neither written nor
            // counted.
            if (sqllog.LogTypeId.Data == intLogTypeId)
               continue;

            if (sqllog.LogTypeId.Selected)
               sqllog.LogTypeId.Data = intLogTypeId;

            // Keeps the joined log type columns in step with the new id so the displayed row
            // matches.
            if (sqllog.sqllogtype.LogTypeKeyId.Selected)
               sqllog.sqllogtype.LogTypeKeyId.Data = intLogTypeId;

            if (sqllog.sqllogtype.LogTypeName.Selected)
               sqllog.sqllogtype.LogTypeName.Text = ctlLogType.Text;

            // Writes the row keyed by LogId, then SetData stores the changed values back into the
            // local table.
            sqllog.SqlUpdate(sqlconn, sqllog.LogId.Data);
            sqllog.SetData();
            intCount++;
         }//end for
         sqllog.CommitAuditTran(ref sqlconn);

         if ( boolCancelled )
            System.Windows.Forms.MessageBox.Show("Operation cancelled -- " + intCount.ToString() + " rows were updated prior to cancellation.");
         else
         System.Windows.Forms.MessageBox.Show("Update complete -- " + intCount.ToString() + " rows updated.");

         return DialogResult.OK;
         }
      //-----------------------------------------------------------------------
      protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
         {
         Text = "Mass Update - Set Log Type";

         layout.OpenSection();
         layout.OpenColumn();
         ctlLogType = layout.CreateComboBox("Log Type", 250, 0);
         PrepareControls_LogType();
         layout.CloseColumn();
         layout.CloseSection();

         IncludeProgressBar = true;
         }
      //-----------------------------------------------------------------------
      public void PrepareControls_LogType()
      {
         // Loads every log type, with no filter, into a local table used only to fill the combo
         // box.
         TrlCore_SqlTable_LogType sqllogtype = new TrlCore_SqlTable_LogType(context);
         sqllogtype.SelectAll();
         sqllogtype.SqlLoad(null, true);

         for (int intRow = 0; intRow < sqllogtype.dtable.Rows.Count; intRow++)
         {
            sqllogtype.GetData(intRow);
            ctlLogType.Add(sqllogtype.LogTypeName.Text, sqllogtype.LogTypeKeyId.Data);
         }
      }
   }
}
