/*
 * Dialog that creates a new attribute folder under a selected tree-grid node. ActionProcess
 * validates the name, rejects a sibling with the same name, inserts the folder row inside an audit
 * transaction, and then adds a matching folder node to the tree. TreegridnodeParent must be set
 * before PrepareControls runs, because the prompt text reads the parent's name.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet;
public class ExtDesk_Compact_AttributeInsertFolder : ExtDesk_Panel_Process
{
  public ExtDesk_Label ctlMsg;
  private ExtDesk_TextBox ctlNodeName;
  public ExtCore_SqlTable sqltableAttribute;
  public ExtDesk_TreeGridNode TreegridnodeParent;
  public ExtDesk_TreeGridView Treegridview;

  public ExtDesk_Compact_AttributeInsertFolder(ExtCore_Context context, Control controlOwner)
    : base(context, controlOwner)
  {
    WindowId = 51895;
    WindowPreferenceVersion = 1;
    AutoAccept = true;
    AutoCancel = true;
  }

  public override DialogResult ActionProcess(object sender, EventArgs evArgs)
  {
    ExtCore_SqlConn sqlconn = null;

    // Only trailing spaces are trimmed, so "  Sales " is stored as "  Sales". A blank name aborts
    // before any database work.
    string strNodeName = ctlNodeName.Text.TrimEnd();
    if (strNodeName == "")
    {
      ExtDesk_Util.DisplayError("Please enter folder name");
      return (DialogResult.Abort);
    }

    // The parent node's Tag holds the parent's integer key. The new node gets its own identity in
    // Tag below, so it can later serve as a parent too.
    int intParentFolder = (int)TreegridnodeParent.Tag;

    // Verify that name not already in use
    sqltableAttribute.AltWhere(sqltableAttribute.descintegerParentKey, "=", intParentFolder);
    sqltableAttribute.AltWhereAnd(sqltableAttribute.descstrName, "=", strNodeName);
    // Folders and attributes share this table, so a folder cannot take the name of any sibling of
    // either kind.
    if (sqltableAttribute.IfFound(null, sqltableAttribute.strWhere, sqltableAttribute.sqlparmlistWhere))
    {
      MessageBox.Show("A folder or attribute named \"" + strNodeName + "\"" +
        " already exists within \"" + TreegridnodeParent.GetTreeValue() + "\".  Please choose another name.");
      return (DialogResult.Abort);
    }

    // The fields are reset by SqlInitialize, filled, and written between BeginAuditTran and
    // CommitAuditTran on the same connection.
    sqltableAttribute.BeginAuditTran(ref sqlconn, 0, 0, "Create new attribute folder:" + ctlNodeName.Text);
    sqltableAttribute.SqlInitialize();
    sqltableAttribute.descintegerParentKey.Data = intParentFolder;
    if (sqltableAttribute.descboolParentIsFolder != null)
    {
      sqltableAttribute.descboolParentIsFolder.Data = true;
    }
    sqltableAttribute.descstrName.Text = strNodeName;
    sqltableAttribute.descboolIsFolder.Data = true;
    sqltableAttribute.SqlInsert(sqlconn);
    sqltableAttribute.CommitAuditTran(ref sqlconn, 0, 0, null);

    // Prepare to insert the node
    sqltableAttribute.CreateDataRow();
    DataRow row = sqltableAttribute.drow;

    try
    {
      TreegridnodeParent.Expand();
    }
    finally
    {
      // GetData in finally reloads the row captured by CreateDataRow, so the identity read for the
      // node Tag comes from the inserted row whether Expand succeeds or throws.
      sqltableAttribute.GetData(row);
    }

    // Insert node into tree
    ExtDesk_TreeGridNode node = new ExtDesk_TreeGridNode(context);
    node.IsFolder = true;
    node.ImageIndex = 0; // ix_folder;
    node.Tag = sqltableAttribute.descintegerIdentity.Data;
    TreegridnodeParent.Insert(node, strNodeName);
    node.SetTreeValue(strNodeName);
    node.SetIncludeValue(false);
    node.Selected = true;

    return (DialogResult.OK);
  }

  protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
  {
    Text = "Create New Folder";

    ExtDesk_GroupPanel grouppanel =
      layout.OpenGroupPanel("New Folder", ExtDesk_Icon.user_add24, 450, 155);
    layout.y += 5;

    ctlMsg = layout.CreateLabel("The new folder will be created in the \"" + TreegridnodeParent.GetTreeValue() + "\" folder.", grouppanel.Width - 75);
    ctlMsg.Height = 35;
    layout.NewLine();

    layout.y += 25;
    layout.CreateLabel("Name:", 65);
    ctlNodeName = layout.CreateTextBox(null, grouppanel.Width - 150, 255);
    ctlNodeName.AnchorAllSides();

    layout.CloseGroupPanel();

    grouppanel.AnchorAllSides();

    grouppanel.HeaderOnly = true;
  }
}
