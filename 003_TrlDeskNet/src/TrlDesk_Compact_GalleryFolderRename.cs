/*
 * Renames the folder behind a tree node and updates the node's text to match. The node comes from
 * the constructor, and sqldocumentreference_model must be assigned before ActionProcess runs
 * because it is the template for the table instance. ActionProcess rejects an empty or unchanged
 * name, checks for a name clash unless only the letter case changed, and then writes the new name
 * inside an audit transaction.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
  public class TrlDesk_Compact_GalleryFolderRename : TrlDesk_Panel_Process
  {
    public ExtDesk_TextBox ctlFolderNameCurrent = null;
    public ExtDesk_TextBox ctlFolderNameNew = null;
    public ExtDesk_TreeNode TreeNode = null;
    public TrlCore_SqlTable_DocumentReference sqldocumentreference_model = null;

    public TrlDesk_Compact_GalleryFolderRename(TrlCore_Context context, Control controlOwner, ExtDesk_TreeNode treenodeParm) : base(context, controlOwner)
    {
      WindowId = 51691; WindowPreferenceVersion = 1;
      TreeNode = treenodeParm;
      AutoAccept = true;
    }

    public override DialogResult ActionProcess(object sender, EventArgs eventargs)
    {
      ExtCore_SqlConn sqlconn = null;
      string sLocalFolderNameNew = ctlFolderNameNew.Text.TrimEnd();
      if (sLocalFolderNameNew == "")
      {
        ExtDesk_Util.DisplayError("Please enter new folder name.");
        ctlFolderNameNew.Focus();
        return DialogResult.Abort;
      }

      // An exact match with the current name aborts without a message; "Docs" to "docs" is not
      // equal, so it continues.
      if (sLocalFolderNameNew == ctlFolderNameCurrent.Text)
      {
        ctlFolderNameNew.Focus();
        return DialogResult.Abort;
      }

      int DocumentReferenceId_Local = (int) TreeNode.Tag;

      TrlCore_SqlTable_DocumentReference sqldocumentreference_local = sqldocumentreference_model.GetInstance() as TrlCore_SqlTable_DocumentReference;
      sqldocumentreference_local.SelectColumn(sqldocumentreference_local.Name);
      // A change only in letter case, such as "photos" to "Photos", skips the clash lookup.
      if (sLocalFolderNameNew.ToLower() != ctlFolderNameCurrent.Text.ToLower())
      {
        // The lookup filters on children whose parent id is this folder's own id, and a zero count
        // is treated as a clash.
        sqldocumentreference_local.AltWhere(    sqldocumentreference_local.ParentDocumentReferenceId, "=",  DocumentReferenceId_Local);
        sqldocumentreference_local.AltWhereAnd( sqldocumentreference_local.Name , "=", sLocalFolderNameNew);
        int iCount = sqldocumentreference_local.SqlReadConditional(null);
        if (iCount == 0)
        {
          ExtDesk_Util.DisplayError("An item named \"" + sLocalFolderNameNew + "\" already exists in the current folder.  Please choose another name.");
          return DialogResult.Abort;
        }
      }

      string sTransaction = "Rename Folder: " + TreeNode.Text + " -> " + ctlFolderNameNew.Text;
      // The audit entry gets the table, the folder id and the description when it opens, and the
      // update by id runs before the commit.
      sqldocumentreference_local.BeginAuditTran(ref sqlconn, sqldocumentreference_local.TableId, DocumentReferenceId_Local, sTransaction);       
      sqldocumentreference_local.Name.Text = sLocalFolderNameNew;  
      sqldocumentreference_local.SqlUpdate(sqlconn, DocumentReferenceId_Local);
      sqldocumentreference_local.CommitAuditTran(ref sqlconn);

      // The tree text changes only after the commit call returns.
      TreeNode.Text = sLocalFolderNameNew;
      return DialogResult.OK;
    }

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      Text = "Rename Folder";

      layout.OpenColumn();
      {
        ExtDesk_GroupPanel gp = layout.OpenGroupPanel("Folder Name", ExtDesk_Icon.mail_folder24, 380, 80);
        layout.y += 5;
        // Both boxes start with the current name, so accepting without editing hits the
        // unchanged-name abort.
        ctlFolderNameCurrent = layout.CreateInfoBox("Current", 60, 250, 255);
        ctlFolderNameCurrent.Text = TreeNode.Text;
        layout.y += 5;
        ctlFolderNameNew = layout.CreateTextBox("New", 60, 250, 255);
        ctlFolderNameNew.Text = TreeNode.Text;

        layout.CloseGroupPanel();
        gp.HeaderOnly = true;
      }
      layout.CloseColumn();

      ctlFolderNameNew.TabIndex = 0; 
      ctlFolderNameCurrent.TabIndex = 1;
    }
  }
}
