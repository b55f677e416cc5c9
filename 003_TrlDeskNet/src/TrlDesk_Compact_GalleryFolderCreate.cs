/*
 * Shows a small dialog that adds a new folder record beneath the folder held in TreeNodeParent and
 * then adds a matching child node to the tree. PrepareControls builds the parent and name boxes,
 * and ActionProcess does the work when the dialog is accepted. ActionProcess checks the name,
 * looks for an existing item with that name under the same parent, inserts the row inside an audit
 * transaction, and tags the new node with the new row's id. TreeNodeParent must be assigned before
 * the dialog is shown, because both methods read it.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Web;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
  public class TrlDesk_Compact_GalleryFolderCreate : TrlDesk_Panel_Process
  {
    /// <summary>
    /// Zero means no owner: the duplicate lookup is not filtered by owner and the new row gets no
    /// OwnerId.
    /// </summary>
    public int OwnerId = 0;
    /// <summary>
    /// Supplied by the constructor and used two ways: as the template for a separate lookup
    /// instance, and as the row that is initialized and inserted, so after success it holds the new
    /// folder's id.
    /// </summary>
    public TrlCore.TrlCore_SqlTable_DocumentReference sqldocumentreference = null;

    public ExtDesk_TextBox ctlFolderName = null;
    private ExtDesk_TextBox ctlParentFolder = null;
    /// <summary>
    /// Set only after a successful insert, so callers should read it only when the result is OK.
    /// </summary>
    public ExtDesk_TreeNode TreeNodeNew = null;
    public ExtDesk_TreeNode TreeNodeParent = null;

    public TrlDesk_Compact_GalleryFolderCreate(TrlCore_Context context, Control controlOwner, TrlCore_SqlTable_DocumentReference sqldocumentreference)
      : base(context, controlOwner)
    {
      WindowId = 51690; WindowPreferenceVersion = 1;
      this.sqldocumentreference = sqldocumentreference;
      AutoAccept = true;
    }

    public override DialogResult ActionProcess(object sender, EventArgs eventargs)
    {
      ExtCore_SqlConn sqlconn = null;
      // Only trailing whitespace is removed, so a name made only of spaces becomes empty and is
      // rejected here.
      string sLocalFolderName = ctlFolderName.Text.TrimEnd();
      if (sLocalFolderName == "")
      {
        ExtDesk_Util.DisplayError(this, "Please enter a new folder name.");
        ctlFolderName.Focus();
        return DialogResult.Abort;
      }   

      // The parent node's Tag must hold a boxed int id, or this cast throws; an id of zero skips
      // setting the parent column on insert.
      int DocumentReferenceId_Parent = (int) TreeNodeParent.Tag;

      // A fresh instance runs the lookup, so its column and filter choices do not touch the shared
      // row object that is inserted below.
      TrlCore_SqlTable_DocumentReference sqldocumentreference_local = sqldocumentreference.GetInstance() as TrlCore_SqlTable_DocumentReference;
      sqldocumentreference_local.SelectColumn(sqldocumentreference_local.DocumentId);
      sqldocumentreference_local.AltWhere(sqldocumentreference_local.ParentDocumentReferenceId, "=",  DocumentReferenceId_Parent);
      if (OwnerId != 0)
      {
        sqldocumentreference_local.AltWhereAnd(sqldocumentreference_local.OwnerId, "=", OwnerId);
      }
      // The lookup matches the untrimmed text, while the insert uses the trimmed name: for "Docs "
      // the lookup checks "Docs " and the row is stored as "Docs".
      sqldocumentreference_local.AltWhereAnd(sqldocumentreference_local.Name , "=", ctlFolderName.Text);
      // A zero return is read as a clash with an existing item, and the dialog stays open.
      int count = sqldocumentreference_local.SqlReadConditional(sqlconn);
      if (count == 0)
      {
         ExtDesk_Util.DisplayError(this, "An item of name \"" + ctlFolderName.Text + "\" already exists in parent folder \"" + TreeNodeParent.Text + "\".  Please enter a unique name.");
         return DialogResult.Abort;
      }

      // The transaction is opened before the row is initialized, and the commit below logs the new
      // DocumentReferenceId that the insert produced.
      sqldocumentreference.BeginAuditTran(ref sqlconn); 
      sqldocumentreference.SqlInitialize();
      if (DocumentReferenceId_Parent != 0)
      {
         sqldocumentreference.ParentDocumentReferenceId.Data = DocumentReferenceId_Parent;             
      }
      sqldocumentreference.IsFolder.Data = true;
      sqldocumentreference.Name.Text = sLocalFolderName;
      if (OwnerId != 0)
      {
        sqldocumentreference.OwnerId.Data = OwnerId;  
      }
      sqldocumentreference.SqlInsert(sqlconn);

      sqldocumentreference.CommitAuditTran(ref sqlconn, sqldocumentreference.TableId, sqldocumentreference.DocumentReferenceId.Data, "Create New Document Reference Folder: " + sqldocumentreference.GetDescription());

      sqldocumentreference.CreateDataRow();

      // The new node's Tag carries the new id as an int, matching how the parent id was read
      // above.
      TreeNodeNew = TreeNodeParent.Create( sLocalFolderName );
      TreeNodeNew.Tag = sqldocumentreference.DocumentReferenceId.Data;
      return DialogResult.OK;
    }

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      Text = "New Folder";
     
      // Add the folder path and name controls (in their own group)
      layout.OpenColumn();
      {
        ExtDesk_GroupPanel gp = layout.OpenGroupPanel("New Folder Name", ExtDesk_Icon.mail_folder24, 380, 90);
        layout.y += 5;
        ctlParentFolder = layout.CreateInfoBox("Parent", 60, 250, 250);
        ctlFolderName = layout.CreateTextBox("Name", 60, 250, 250);
        layout.CloseGroupPanel();
        gp.HeaderOnly = true;
      }
      layout.CloseColumn();

      ctlFolderName.TabIndex = 1;
      ctlParentFolder.Text = TreeNodeParent.Text;
      ctlFolderName.TabIndex = 0;
    }
  }
}
