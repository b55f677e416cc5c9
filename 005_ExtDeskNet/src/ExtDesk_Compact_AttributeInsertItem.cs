/*
 * Dialog that creates a leaf attribute under a selected tree-grid folder and can stay open to
 * create several in a row. ActionProcess trims and validates the name, rejects a sibling with the
 * same name, inserts inside an audit transaction, reloads the inserted row and adds a leaf node
 * carrying the new identity. TreegridnodeParent must be set before PrepareControls runs.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet;
public class ExtDesk_Compact_AttributeInsertItem : ExtDesk_Panel_Process
{
  public ExtDesk_CheckBox ctlAllowAdditional;
  public ExtDesk_Label ctlNote;
  public ExtDesk_RichTextBox ctlMessage;
  private ExtDesk_TextBox ctlNodeName;
  public ExtCore_SqlTable sqltableAttribute;
  public ExtDesk_TreeGridNode TreegridnodeParent;
  public ExtDesk_TreeGridView Treegridview;

  public ExtDesk_Compact_AttributeInsertItem(ExtCore_Context context, Control controlOwner)
    : base(context, controlOwner)
  {
    WindowId = 51896;
    WindowPreferenceVersion = 1;
    AutoAccept = true;
    AutoCancel = true;
  }

  public override DialogResult ActionProcess(object sender, EventArgs evArgs)
  {
    ExtCore_SqlConn sqlconn = null;

    // Only trailing spaces are trimmed; an empty result aborts without touching the database.
    string strNodeName = ctlNodeName.Text.TrimEnd();
    if (strNodeName == "")
    {
      ExtDesk_Util.DisplayError("Please enter name");
      return (DialogResult.Abort);
    }

    int intParentFolder = (int)TreegridnodeParent.Tag;

    // Verify that name not already in use
    sqltableAttribute.AltWhere(sqltableAttribute.descintegerParentKey, "=", intParentFolder);
    sqltableAttribute.AltWhereAnd(sqltableAttribute.descstrName, "=", strNodeName);
    // The lookup matches parent key and name across folders and attributes alike.
    if (sqltableAttribute.IfFound(null, sqltableAttribute.strWhere, sqltableAttribute.sqlparmlistWhere))
    {
      MessageBox.Show("A folder or item named \"" + strNodeName + "\"" +
        " already exists within \"" + TreegridnodeParent.GetTreeValue() + "\".  Please choose another name.");
      return (DialogResult.Abort);
    }

    sqltableAttribute.BeginAuditTran(ref sqlconn, 0, 0, "Create new attribute:" + ctlNodeName.Text);
    sqltableAttribute.SqlInitialize();
    sqltableAttribute.descintegerParentKey.Data = intParentFolder;
    if (sqltableAttribute.descboolParentIsFolder != null)
    {
      sqltableAttribute.descboolParentIsFolder.Data = true;
    }
    sqltableAttribute.descstrName.Text = strNodeName;

    // descboolIsFolder is not assigned here, so it keeps the value left by SqlInitialize.
    sqltableAttribute.SqlInsert(sqlconn);
    sqltableAttribute.CommitAuditTran(ref sqlconn, 0, 0, null);

    /* Prepare node for insertion */

    // Know this is a leaf
    sqltableAttribute.CreateDataRow();
    DataRow row = sqltableAttribute.drow;

    try
    {
      TreegridnodeParent.Expand();
    }
    finally
    {
      // Reloading the row in finally keeps the identity used for the node Tag tied to the inserted
      // row, whatever Expand did to the table.
      sqltableAttribute.GetData(row);
    }

    ExtDesk_TreeGridNode node = new ExtDesk_TreeGridNode(context);
    node.ImageIndex = 2; // ix_leaf;
    node.Tag = sqltableAttribute.descintegerIdentity.Data;
    TreegridnodeParent.Insert(node, strNodeName);
    node.SetTreeValue(strNodeName);
    node.SetIncludeValue(false);
    // The new leaf's cell is cleared to DBNull only in trees that have a calendar date-set column.
    if (Treegridview.CalendarDateSetColumn != null)
    {
      node.SetValue(Treegridview.CalendarDateSetColumn, DBNull.Value);
    }
    node.Selected = true;

    // In keep-open mode each creation is logged, for example Attribute "Size" created in folder
    // "Products"., then the box is shown and the name is cleared. Abort is returned instead of OK,
    // as with the validation failures above.
    if (ctlAllowAdditional.Checked)
    {
      ctlMessage.AppendText(
        "Attribute \"" + strNodeName + "\"" +
        " created in folder \"" + TreegridnodeParent.GetTreeValue() + "\"." + "\n");
      ctlMessage.Visible = true;
      ctlMessage.ScrollToCaret();
      ctlNodeName.Text = "";
      return (DialogResult.Abort);
    }

    return (DialogResult.OK);
  }

  protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
  {
    Text = "Create New Attribute";

    ExtDesk_GroupPanel grouppanel =
      layout.OpenGroupPanel("New Attribute", ExtDesk_Icon.user_add24, 450, 210);
    layout.y += 5;

    ctlNote = layout.CreateLabel("The new attribute will be created in the \"" + TreegridnodeParent.GetTreeValue() + "\" folder.", grouppanel.Width - 75);
    ctlNote.Height = 35;
    layout.NewLine();

    layout.y += 18;
    layout.CreateLabel("Name:", 65);
    ctlNodeName = layout.CreateTextBox(null, grouppanel.Width - 150, 255);
    layout.NewLine();

    layout.y += 10;
    ctlAllowAdditional = layout.CreateCheckBox("Keep this form open so that additional attributes can be created.", grouppanel.Width - 75);
    layout.NewLine();
    ctlMessage = layout.CreateRichTextBox(grouppanel.Width - 75, 80, true);

    layout.CloseGroupPanel();

    grouppanel.HeaderOnly = true;
    ctlMessage.ReadOnly = true;
    // The log box stays hidden and read-only until the first attribute is created in keep-open
    // mode.
    ctlMessage.Visible = false;
  }
}
