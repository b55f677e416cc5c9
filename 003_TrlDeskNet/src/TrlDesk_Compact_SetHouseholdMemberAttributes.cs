/*
 * Adds or removes a chosen set of voter attributes for the members of every included household in
 * the household list. PrepareControls builds a checkbox tree of attributes from sqlvoterattribute.
 * ActionProcess turns the checked leaves into a comma list of attribute ids, and the Add/Remove
 * radio choice sends that list to ActionProcess_Set or ActionProcess_Clear. Both walk the
 * household view, gather included household ids in batches of 100, and pass each batch with the
 * attribute list to a stored procedure inside one audit transaction. PrepareControls must run
 * before ActionProcess, because it fills sqlvoterattribute and the controls that ActionProcess
 * reads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

using TrlCore;
using ExtDeskNet;
using ExtCore;

namespace TrlDeskNet
{
   public class TrlDesk_Compact_SetHouseholdMemberAttributes : TrlDesk_Panel_Process
   {
      /// <summary>
      /// Paired with ctlRemove; PrepareControls checks this one, so assigning is the default and
      /// ActionProcess clears only when it is unchecked.
      /// </summary>
      ExtDesk_RadioButton ctlAdd;
      ExtDesk_RadioButton ctlRemove;
      /// <summary>
      /// Checkbox tree of attributes; only checked non-folder nodes feed the attribute list.
      /// </summary>
      ExtDesk_TreeView ctlAttribute;

      /// <summary>
      /// Must be set before PrepareControls runs, which reads its sqldatabase; its view and
      /// inclusion flags decide which households are processed.
      /// </summary>
      public TrlCore_SqlTable_Household sqlhousehold;
      /// <summary>
      /// Filled in PrepareControls from the household table's database; it supplies the tree rows
      /// and owns the audit transaction used by Set and Clear.
      /// </summary>
      public TrlCore_SqlTable_VoterAttribute sqlvoterattribute;

      public TrlDesk_Compact_SetHouseholdMemberAttributes(TrlCore_Context context, ExtDesk_Form frmPar)
            : base(context, frmPar)
      {
         WindowId = 51863;
         WindowPreferenceVersion = 1;
      }

      public override DialogResult ActionProcess(Object sender, EventArgs evArgs)
      {
                  //verify that the user has selected attributes
         string strAttributeList = ActionProcess_GetAttributeList(ctlAttribute.Nodes);
         // An empty list means no leaf is checked; a checked folder with no checked children also
         // gives an empty list.
         if (strAttributeList == "")
         {
            ExtDesk_Util.DisplayError("Please select the attributes to be processed." );
            return DialogResult.Abort;
            }
                  //confirm intent
         DialogResult dialogresult = ExtDesk_MessageBox.VerifyIntent(this, "Members for " + sqlhousehold.IncludedCount.ToString() + " households may be updated.  Do you wish to proceed?");
         // Any answer other than OK ends the run before any data is loaded or changed.
         if ( dialogresult != DialogResult.OK)
         return DialogResult.Abort;

         // Both batch loops read HouseholdId and HouseholdName for every row, so those columns are
         // loaded first; if the user cancels the load, nothing is changed.
         sqlhousehold.EnsureDataPresentOpen();
         sqlhousehold.EnsureSelected(sqlhousehold.HouseholdId);
         sqlhousehold.EnsureSelected(sqlhousehold.HouseholdName);
         sqlhousehold.EnsureDataPresentClose();
         if (sqlhousehold.EnsureDataPresentCancelled)
            return DialogResult.Cancel;

         if (ctlAdd.Checked)
            ActionProcess_Set(strAttributeList);
         else
            ActionProcess_Clear(strAttributeList);

                  //default return value
         return DialogResult.OK;
      }
      //----------------------------------------------------------------------------
      public DialogResult ActionProcess_Clear(string strAttributeList)
      {
         // intCount counts included households visited; sqlconn starts null and is filled by
         // BeginAuditTran through ref.
         int intCount = 0;
         ExtCore_SqlConn sqlconn = null;

         // The bar is sized to every view row, but ProgressStep runs only for included rows.
         base.ProgressOpen(sqlhousehold.ViewRowCount);
         StringBuilder sb = new StringBuilder(4000);

         int intHouseholdCount = 0;
         int intRowsAffected = 0;
         try
         {
            string strAuditDescription = "Clear Attributes for Household Members";
            sqlvoterattribute.BeginAuditTran(ref sqlconn, 0, 0, strAuditDescription);

            // GetDataThruView loads the row at this view position into the table's current-row
            // fields, which the next lines read.
            for (int intRow = 0; intRow < sqlhousehold.ViewRowCount; intRow++)
            {
               if (ProgressForm.Cancel)
                  break;
               sqlhousehold.GetDataThruView(intRow);
               if (!sqlhousehold.RowIncluded)
                  continue;
               ProgressStep("Processing " + sqlhousehold.HouseholdName.Text + "...");

               // Appends this household id to the comma list being built in sb.
               ExtCore_StringBuilder.AppendList_Integer(context, sb, sqlhousehold.HouseholdId.Data);
               intHouseholdCount++;
               // With 250 included households, the procedure runs at the 100th and 200th, and the
               // last 50 are sent after the loop.
               if (intHouseholdCount == 100)
               {
                  intRowsAffected = TrlCore_SqlProc_ClearHouseholdMemberAttributes.Call(context, sqlconn, strAttributeList, sb.ToString());
                  sb.Clear();
                  intHouseholdCount = 0;
                  // Checkpoint runs only when the batch changed rows; an empty batch result leaves
                  // the transaction as it is.
                  if (intRowsAffected != 0)
                     sqlvoterattribute.Checkpoint(ref sqlconn);
               }
               intCount++;
            } //end for

            // Sends the last partial batch. After a cancel the ids already gathered are still
            // sent, and the work is committed.
            if (sb.Length != 0)
               TrlCore_SqlProc_ClearHouseholdMemberAttributes.Call(context, sqlconn, strAttributeList, sb.ToString());
            sqlvoterattribute.CommitAuditTran(ref sqlconn);
         }
         finally
         {
            // Runs on success, cancel or exception. On an exception, CommitAuditTran has not been
            // reached.
            base.ProgressClose();
         }

         ExtCore_Util.DisplayResult(context, this, intCount.ToString() + " households processed.");
         return DialogResult.OK;
      }
      //----------------------------------------------------------------------------
      public string ActionProcess_GetAttributeList(TreeNodeCollection treenodecollection)
      {
         ExtDesk_TreeNode node;
         string strReturn = "";
         // Walks the tree depth first in display order. Example: a folder holding checked ids 3
         // and 7, then a checked top-level leaf 12, gives "3,7,12".
         for (int intNode = 0; intNode < treenodecollection.Count; intNode++)
         {
            node = (ExtDesk_TreeNode)treenodecollection[intNode];
            // A folder adds only what its descendants yield; the folder's own checkbox is ignored.
            if (node.IsFolder)
            {
               string strFolder = ActionProcess_GetAttributeList(node.Nodes);
               if ( strFolder != "" )
               {
                  if ( strReturn != "")
                     strReturn += ",";
                  strReturn += strFolder;
                  }
               continue;
               }

            if ( ! node.Checked)
               continue;
            // The cast requires every non-folder node's Tag to hold an int.
            int intAttributeId = (int)node.Tag;
            if (strReturn != "")
               strReturn += ",";
            strReturn += intAttributeId.ToString();
         }//end for
         return strReturn;
      }
      //----------------------------------------------------------------------------
      public DialogResult ActionProcess_Set(string strAttributeList)
      {
         // Mirrors ActionProcess_Clear, with the set procedure in place of the clear procedure and
         // a different audit description.
         string strAuditDescription = "Set Attributes for Household Members";
         ExtCore_SqlConn sqlconn = null;

         int intRowCount = 0;
         int intCount = 0;
         int intRowsAffected = 0;

         base.ProgressOpen(sqlhousehold.ViewRowCount);
         StringBuilder sb = new StringBuilder(4000);

         try
         {
            sqlvoterattribute.BeginAuditTran(ref sqlconn, 0, 0, strAuditDescription);

            for (int intRow = 0; intRow < sqlhousehold.ViewRowCount; intRow++)
            {
               if (ProgressForm.Cancel)
                  break;
               sqlhousehold.GetDataThruView(intRow);
               if (!sqlhousehold.RowIncluded)
                  continue;
               ProgressStep("Processing " + sqlhousehold.HouseholdName.Text + "...");

               ExtCore_StringBuilder.AppendList_Integer(context, sb, sqlhousehold.HouseholdId.Data);
               // intRowCount is the size of the current batch and resets at 100; intCount keeps
               // the total that is reported.
               intRowCount++;

               //once in a while call the stored procedure so the string doesn't get too long
               if (intRowCount == 100)
               {
                  intRowsAffected = TrlCore_SqlProc_SetHouseholdMemberAttributes.Call(context, sqlconn, strAttributeList, sb.ToString());
                  sb.Clear();
                  intRowCount = 0;
                  // Same checkpoint rule as in Clear: only after a batch that changed rows.
                  if (intRowsAffected != 0)
                     sqlvoterattribute.Checkpoint(ref sqlconn);
               }
               intCount++;
            }//end for

            // Flushes the remaining ids, including those gathered before a cancel, and then
            // commits.
            if (sb.Length != 0)
               TrlCore_SqlProc_SetHouseholdMemberAttributes.Call(context, sqlconn, strAttributeList, sb.ToString());
            sqlvoterattribute.CommitAuditTran(ref sqlconn);
         }
         finally
         {
            base.ProgressClose();
         }
         // Reports included households visited, not rows changed by the procedures.
         ExtCore_Util.DisplayResult(context, this, intCount.ToString() + " households processed.");
         return DialogResult.OK;
      }
      //-----------------------------------------------------------------------
      public void Build_Attribute(ExtDesk_TreeNode treenodeParent, int intParent)
      {
         ExtDesk_TreeNode treenodeIterator;
         // Each call scans the whole attribute view for the children of intParent, so building the
         // tree takes rows times nodes steps.
         for (int intRow = 0; intRow < sqlvoterattribute.dataview.Count; intRow++)
         {
            // The recursion below moves the table's current row, so each iteration reloads its own
            // row before reading fields.
            sqlvoterattribute.GetDataThruView(intRow);
            if (sqlvoterattribute.AttributeParentId.Data != intParent)
               continue;
            // A folder becomes a group node and is filled recursively with its own children.
            if (sqlvoterattribute.IsFolder.Data)
            {
               treenodeIterator = treenodeParent.CreateGroup(sqlvoterattribute.AttributeName.Text);
               Build_Attribute(treenodeIterator, sqlvoterattribute.AttributeId.Data);
               continue;
            }
                     //single data item
            treenodeIterator = treenodeParent.Create(sqlvoterattribute.AttributeName.Text, sqlvoterattribute.AttributeId.Data);
            // Leaf nodes take the tree's font and black text.
            treenodeIterator.NodeFont = ctlAttribute.Font;
            treenodeIterator.ForeColor = Color.Black;
         }  //end for
      }
      //-----------------------------------------------------------------------
      protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
      {
         SetWindowTitle( "Set Attributes" );

         // Must come before the tree is built below, which reads this table.
         sqlvoterattribute = sqlhousehold.sqldatabase.sqlvoterattribute.GetReference();
         SupportsResizing = true;

         layout.OpenColumn(160);
         layout.x += 5;
         layout.xLeftMargin = layout.x;
         layout.y += 10;
         // The two radio buttons sit in one column and together decide between Set and Clear.
         ctlAdd = layout.CreateRadioButton("Assign selected attributes to all household members", 130, true);
         ctlAdd.Height += 20;
         layout.y += 25;
         ctlRemove = layout.CreateRadioButton("Remove selected attribute assignments from all household members", 130, true);
         ctlRemove.Height += 25;
         layout.CloseColumn();

                  //attribute list
         layout.OpenColumn();
         layout.y += 5;
         ctlAttribute = layout.CreateTreeView(350, 400);
         // Anchored on all sides so the tree grows with the resizable panel.
         ctlAttribute.AnchorAllSides();
         layout.CloseColumn();
         
         ctlAdd.Checked = true;
         ctlAttribute.CheckBoxes = true;
         ctlAttribute.Nodes.Clear();
         ExtDesk_TreeNode node;
         for (int intRow = 0; intRow < sqlvoterattribute.dataview.Count; intRow++)
         {
            sqlvoterattribute.GetDataThruView(intRow);
            // Only rows with parent 0 start the tree. Each of them becomes a group whatever its
            // IsFolder value, and Build_Attribute adds the rest.
            if (sqlvoterattribute.AttributeParentId.Data != 0)
               continue;
                  //folder
            node = ctlAttribute.CreateGroup(sqlvoterattribute.AttributeName.Text, sqlvoterattribute.AttributeId.Data);
            Build_Attribute(node, sqlvoterattribute.AttributeId.Data);
         }//end for
      }
   }//end TrlDesk_Compact_SetHouseholdMemberAttributes class
}//end namespace
