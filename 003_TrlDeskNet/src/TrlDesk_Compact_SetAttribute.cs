/*
 * Adds or removes a set of attribute assignments for every included voter in bulk. PrepareControls
 * builds a checkbox tree from the attribute table. ActionProcess collects the checked leaf ids
 * into a comma list, asks the user to confirm, loads contact ids, and then calls the add or the
 * remove routine according to the radio buttons. Both routines walk the voter view and gather
 * included contact ids into batches of 100. Each batch goes, together with the attribute list, to
 * a stored procedure inside its own audit transaction on one bulk connection. The two routines
 * differ only in the procedure they call and the text they use.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
public class TrlDesk_Compact_SetAttribute : TrlDesk_Panel_Process
  { 
    private ExtDesk_RadioButton ctlAdd;
    private ExtDesk_RadioButton ctlRemove;
    private ExtDesk_TreeView ctlAttribute;
    /// <summary>
    /// Must be assigned before the panel is prepared, because PrepareControls reads the attribute
    /// table through its database.
    /// </summary>
    public TrlCore_SqlTable_Voter sqlvoter;

    public TrlCore_SqlTable_VoterAttribute sqlvoterattribute;
    public TrlCore_SqlTable_VoterAttributeAssignment sqlvoterattributeassignment;
//
  // +******************************************************************
  // ***
  // *** Constructor
  // ***
  // +******************************************************************
//
  public TrlDesk_Compact_SetAttribute(TrlCore_Context context, ExtDesk_Form frmPar): base(context, frmPar)
    { WindowId = 51857;
      WindowPreferenceVersion = 1;
    }
//
  // +******************************************************************
  // ***
  // *** ActionProcess
  // ***
  // +******************************************************************
//
  public override DialogResult ActionProcess(object sender, EventArgs evArgs)
    { string strAttributeList = null;
      DialogResult dialogresultIntent;
      // An empty string means no leaf box is checked anywhere in the tree; checked folders on
      // their own do not count.
      strAttributeList = ActionProcess_GetAttributeList_DiskBased(ctlAttribute.Nodes);
      if (strAttributeList == "")
        { ExtDesk_Util.DisplayError("Please select the attributes to be processed.");
          return DialogResult.Abort;
        }
      // IncludedCount is only the number offered to the user; rows can still go unprocessed if the
      // progress dialog is cancelled.
      dialogresultIntent = ExtDesk_MessageBox.VerifyIntent(this, sqlvoter.IncludedCount.ToString() + " " + context.@global.VoterTitlePlural + " may be updated.  Do you wish to proceed?");
      if (dialogresultIntent == DialogResult.Cancel) return DialogResult.Abort;
      sqlvoter.EnsureDataPresentOpen();
      // ContactId is the only column needed, since the batches carry contact ids alone.
      sqlvoter.EnsureSelected(sqlvoter.ContactId);
      sqlvoter.EnsureDataPresentClose();
      if (sqlvoter.EnsureDataPresentCancelled) return DialogResult.Cancel;
      if (ctlAdd.Checked) ActionProcess_Add_DiskBased(strAttributeList);
      else ActionProcess_Remove_DiskBased(strAttributeList);
      return DialogResult.OK;
    }
//
  // +******************************************************************
  // ***
  // *** ProcSet
  // ***
  // +******************************************************************
//
  public  DialogResult ActionProcess_Add_DiskBased(string strAttributeList)
    { int intCount = 0;
      int intBatchCount = 0;
      int intRowId;
      SqlResult sqlresult = SqlResult.OK;
      string strDescription;
      StringBuilder sbVoterList;
      ExtCore_SqlConn sqlconn;
      ExtCore_Delegate_SqlTransaction_Independent delegateSetAttributes;

      // There is one progress step for the start plus one per full batch of 100 rows. For 250 rows
      // that is 250 / 100 + 1 = 3 steps.
      ProgressOpen(sqlvoter.ViewRowCount / 100 + 1);
      ProgressStep("Processing...");
      sbVoterList = new StringBuilder(4000);
      try
        { sqlconn = OpenBulkConnection(sqlvoter.sqldatabase, "Set " + context.@global.VoterTitle.ToLower() + " attribute assignments");
          // When no connection is returned, the method leaves before anything is written; the
          // finally block still closes the progress form.
          if (sqlconn == null) return DialogResult.Cancel;
          try
            { strDescription = "Set " + context.@global.VoterTitle + " Attributes";
              // The delegate reads sbVoterList when it runs, not when it is created, so it always
              // sends the current batch. The builder must therefore be cleared only after Execute
              // returns.
              delegateSetAttributes = delegate(ExtCore_SqlConn sqlconnTran)
                { sqlvoter.BeginAuditTran(sqlconnTran, 0, 0, strDescription);
                  TrlCore_SqlProc_SetAttributes.Call(context, sqlconnTran, sbVoterList.ToString(), strAttributeList);
                  sqlvoter.CommitAuditTran(sqlconnTran);
                  return SqlResult.OK;
                };
              for (intRowId = 0; intRowId < sqlvoter.ViewRowCount; intRowId++)
                { if (ProgressForm.Cancel) break;
                  sqlvoter.GetDataThruView(intRowId);
                  if (!sqlvoter.RowIncluded) continue;
                  ExtCore_StringBuilder.AppendList_Integer(context, sbVoterList, sqlvoter.ContactId.Data);
                  intBatchCount++;
                  // A batch is sent when it reaches exactly 100 ids. For 250 included rows that
                  // means two sends here and a final send of 50 after the loop.
                  if (intBatchCount == 100)
                    { sqlresult = ExtDesk_SqlRecovery.Execute(context, this, sqlconn, delegateSetAttributes);
                      // A cancelled batch leaves its ids in the builder, and the check after the
                      // loop then skips the final send.
                      if (sqlresult == SqlResult.Cancel) break;
                      sbVoterList.Clear();
                      intBatchCount = 0;
                      ProgressStep("Processing...");
                    }
                  // intCount counts rows appended to a batch, not rows confirmed by the procedure.
                  intCount++;
                }
              // Sends the leftover partial batch unless a batch was cancelled. The builder is
              // empty here when no row was included or the included count was a multiple of 100.
              if (sqlresult != SqlResult.Cancel)
                { if (sbVoterList.Length != 0) sqlresult = ExtDesk_SqlRecovery.Execute(context, this, sqlconn, delegateSetAttributes);
                }
            }
          finally
            { sqlconn.Close();
            }
        }
      finally
        { ProgressClose();
        }
      ExtCore_Util.DisplayResult(context, this, intCount.ToString() + " " + context.@global.VoterTitlePlural.ToLower() + " processed.");
      return DialogResult.OK;
    }
//
  // +******************************************************************
  // ***
  // *** Determine attribute list
  // ***
  // +******************************************************************
//
  public string ActionProcess_GetAttributeList_DiskBased(TreeNodeCollection treenodecollection)
    { ExtDesk_TreeNode treenode;
      // Builds the list by walking the tree depth first and recursing into folder nodes, so the
      // ids come out in tree order.
      int intRowId, intAttributeId;
      string strAttributeList = "";
      for (intRowId = 0; intRowId < treenodecollection.Count; intRowId++)
        { treenode = (ExtDesk_TreeNode)treenodecollection[intRowId];
          // A folder contributes only the checked leaves beneath it, and the folder's own checkbox
          // is ignored. For a folder holding checked leaves 5 and 9, followed by a folder holding
          // checked leaf 12, the result is "5,9,12".
          if (treenode.IsFolder)
            { string strSubTreeNode = ActionProcess_GetAttributeList_DiskBased(treenode.Nodes);
              if (strSubTreeNode != "")
                { if (strAttributeList != "") strAttributeList += ",";
                  strAttributeList += strSubTreeNode;
                }
            }
          else if (treenode.Checked)
            { intAttributeId = (int)treenode.Tag;
              if (strAttributeList != "") strAttributeList += ",";
              strAttributeList += intAttributeId.ToString();
            }
        }
      return strAttributeList;
    }
//
  // +******************************************************************
  // ***
  // *** ProcClear
  // ***
  // +******************************************************************
//
  public  DialogResult ActionProcess_Remove_DiskBased(string strAttributeList)
    { int intCount = 0;
      // Mirrors the add routine step for step, batching included contact ids by 100. Here each
      // batch goes to the clear-attributes procedure and is audited as a removal.
      int intBatchCount = 0;
      int intRowId;
      SqlResult sqlresult = SqlResult.OK;
      string strDescription;
      StringBuilder sbVoterList;
      ExtCore_SqlConn sqlconn;
      ExtCore_Delegate_SqlTransaction_Independent delegateClearAttributes;

      ProgressOpen(sqlvoter.ViewRowCount / 100 + 1);
      ProgressStep("Processing...");
      sbVoterList = new StringBuilder(4000);
      try
        { sqlconn = OpenBulkConnection(sqlvoter.sqldatabase, "Clear " + context.@global.VoterTitle.ToLower() + " attribute assignments");
          if (sqlconn == null) return DialogResult.Cancel;
          try
            { strDescription = "Clear " + context.@global.VoterTitle + " Attributes";
              delegateClearAttributes = delegate(ExtCore_SqlConn sqlconnTran)
                { sqlvoter.BeginAuditTran(sqlconnTran, 0, 0, strDescription);
                  // The same late read of sbVoterList applies as in the add routine, so the clear
                  // after each Execute must stay after the call.
                  TrlCore_SqlProc_ClearAttributes.Call(context, sqlconnTran, sbVoterList.ToString(), strAttributeList);
                  sqlvoter.CommitAuditTran(sqlconnTran);
                  return SqlResult.OK;
                };
              for (intRowId = 0; intRowId < sqlvoter.ViewRowCount; intRowId++)
                { if (ProgressForm.Cancel) break;
                  sqlvoter.GetDataThruView(intRowId);
                  if (!sqlvoter.RowIncluded) continue;
                  ExtCore_StringBuilder.AppendList_Integer(context, sbVoterList, sqlvoter.ContactId.Data);
                  intBatchCount++;
                  if (intBatchCount == 100)
                    { sqlresult = ExtDesk_SqlRecovery.Execute(context, this, sqlconn, delegateClearAttributes);
                      if (sqlresult == SqlResult.Cancel) break;
                      sbVoterList.Clear();
                      intBatchCount = 0;
                      ProgressStep("Processing...");
                    }
                  intCount++;
                }
              if (sqlresult != SqlResult.Cancel)
                { if (sbVoterList.Length != 0) sqlresult = ExtDesk_SqlRecovery.Execute(context, this, sqlconn, delegateClearAttributes);
                }
            }
          finally
            { sqlconn.Close();
            }
        }
      finally
        { ProgressClose();
        }
      ExtCore_Util.DisplayResult(context, this, intCount.ToString() + " " + context.@global.VoterTitlePlural.ToLower() + " processed.");
      return DialogResult.OK;
    }

    /// <summary>
    /// Adds under treenodeParent every attribute whose parent id equals intParent, recursing into
    /// folders. Each call scans the whole attribute view, so building the tree takes one full pass
    /// per folder.
    /// </summary>
    public void Build_Attribute(ExtDesk_TreeNode treenodeParent, int intParent)
      { ExtDesk_TreeNode treenode;
        int intRowId;

        for (intRowId = 0; intRowId < sqlvoterattribute.dataview.Count; intRowId++)
          { sqlvoterattribute.GetDataThruView(intRowId);
            if (sqlvoterattribute.AttributeParentId.Data != intParent) continue;
            if (sqlvoterattribute.IsFolder.Data)
              { treenode = treenodeParent.CreateGroup(sqlvoterattribute.AttributeName.Text);
                Build_Attribute(treenode, sqlvoterattribute.AttributeId.Data);
              }
            else
              { treenode = treenodeParent.Create(sqlvoterattribute.AttributeName.Text, sqlvoterattribute.AttributeId.Data);
			  treenode.NodeFont = ctlAttribute.Font;
				treenode.ForeColor = Color.Black;
              }
          }
      }
      public void OnClick_AttributeNode(Object sender, TreeNodeMouseClickEventArgs treenodemouseclickeventargs)
        { 
        }

	  protected override  void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    { SetWindowTitle("Set Attributes");
      // Uses the database's shared attribute table, so sqlvoter has to be set before this runs.
      sqlvoterattribute = sqlvoter.sqldatabase.sqlvoterattribute.GetReference();
      sqlvoterattributeassignment = new TrlCore_SqlTable_VoterAttributeAssignment(context);
      sqlvoterattributeassignment.SelectColumn(sqlvoterattributeassignment.ContactId);
      sqlvoterattributeassignment.SelectColumn(sqlvoterattributeassignment.AttributeId);
      sqlvoterattributeassignment.SelectColumn(sqlvoterattributeassignment.DateTimeSet);

      SupportsResizing = true;
      layout.OpenColumn(160);
        layout.x += 5;
        layout.xLeftMargin = layout.x;
        layout.y += 10;
        ctlAdd = layout.CreateRadioButton("Assign selected attributes to " + context.@global.VoterTitlePlural.ToLower(), 130, true);
        ctlAdd.Height += 5;
        layout.y += 10;
        ctlRemove = layout.CreateRadioButton("Remove selected attribute assignments from " + context.@global.VoterTitlePlural.ToLower(), 130, true);
        ctlRemove.Height += 25;
      layout.CloseColumn();
      layout.OpenColumn();
        layout.y += 5;
        ctlAttribute = layout.CreateTreeView(350, 400);
        ctlAttribute.AnchorAllSides();
      layout.CloseColumn();
      // Add is the default mode; ActionProcess calls the remove routine only when this button is
      // unchecked.
      ctlAdd.Checked = true;
      ctlAttribute.CheckBoxes = true;
      ctlAttribute.Nodes.Clear();
      ctlAttribute.RegisterTreeNodeMouseClick(OnClick_AttributeNode);
      // Each row with parent id 0 becomes a top-level group, even when it is not a folder. Its
      // children are attached by Build_Attribute.
      for (int intRowId = 0; intRowId < sqlvoterattribute.dataview.Count; intRowId++)
        { sqlvoterattribute.GetDataThruView(intRowId);
          if (sqlvoterattribute.AttributeParentId.Data != 0) continue;
          ExtDesk_TreeNode treenode = ctlAttribute.CreateGroup(sqlvoterattribute.AttributeName.Text, sqlvoterattribute.AttributeId.Data);
          Build_Attribute(treenode, sqlvoterattribute.AttributeId.Data);
        }
      }
    }
  }
