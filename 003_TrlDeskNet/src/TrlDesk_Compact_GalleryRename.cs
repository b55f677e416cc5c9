/*
 * Renames a document or image shown as a list item and writes the new name to its reference row.
 * The caller must set ListViewItem before PrepareControls and sqldocumentreference before
 * ActionProcess. ActionProcess rejects an empty or unchanged name and confirms the row can still
 * be read by its id. It then updates the name inside an audit transaction and copies the new name
 * to the list item and the row object.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.IO;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
  public class TrlDesk_Compact_GalleryRename : TrlDesk_Panel_Process
  {
    public ExtDesk_TextBox ctlNameCurrent = null;
    public ExtDesk_TextBox ctlNameNew = null;
    public ListViewItem ListViewItem = null;
    public TrlCore_SqlTable_DocumentReference sqldocumentreference = null;

    public TrlDesk_Compact_GalleryRename(TrlCore_Context context, Control controlOwner)  : base(context, controlOwner)
    {
      WindowId = 51692; WindowPreferenceVersion = 1;
      AutoAccept = true;
    }

		public override DialogResult ActionProcess(object sender, EventArgs eventargs)
		{
			ExtCore_SqlConn sqlconn = null;
			string sLocalNameNew = ctlNameNew.Text.TrimEnd();
			if (sLocalNameNew == "")
			{
				ExtDesk_Util.DisplayError("Please enter a new document/image name.");
				ctlNameNew.Focus();
				return DialogResult.Abort;
			}

			// An unchanged name aborts quietly with focus kept on the new-name box.
			if (sLocalNameNew == ctlNameCurrent.Text)
			{
				ctlNameNew.Focus();
				return DialogResult.Abort;
			}

			TrlCore_SqlTable_DocumentReference model = sqldocumentreference.GetInstance() as TrlCore_SqlTable_DocumentReference;
			model.SelectColumn(model.DocumentReferenceId);
			// The read uses the row's id; a non-zero return is taken to mean the row is gone.
			int iCount = model.SqlReadConditional(null, sqldocumentreference.DocumentReferenceId.Data);
			if (iCount != 0)
			{
				ExtDesk_Util.DisplayError("Document/image \"" + sqldocumentreference.Name.Text + "\" appears to have been deleted.");
				// Cancel, rather than Abort, closes this path, because there is nothing left to
				// rename.
				return DialogResult.Cancel;
			}

			string extension = Path.GetExtension(ctlNameNew.Text);
			int iCategory = TrlCore_SqlTable_Document.GetDocumentCategory(context, extension);

			string sTransaction = "Rename Document/Image: " + sqldocumentreference.Name.Text + " -> " + ctlNameNew.Text;
      // The audit description is built from the old name before Name is overwritten on the next
      // line.
      sqldocumentreference.BeginAuditTran(ref sqlconn, sqldocumentreference.TableId, sqldocumentreference.DocumentReferenceId.Data, sTransaction);
      sqldocumentreference.Name.Text = sLocalNameNew;
      sqldocumentreference.SqlUpdate(sqlconn, sqldocumentreference.DocumentReferenceId.Data);
      sqldocumentreference.CommitAuditTran(ref sqlconn);
				
			// The visible item changes only after the commit call returns.
			ListViewItem.Text = sLocalNameNew;
			sqldocumentreference.Name.Text = sLocalNameNew;
			sqldocumentreference.SetData();

      return DialogResult.OK; 
		}

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      // With resizing on, the anchors set at the end of this method tie the group and the two
      // boxes to the dialog's edges.
      SupportsResizing = true;
      Text = "Rename Gallery Item";

      layout.OpenColumn();
      ExtDesk_GroupPanel gp = layout.OpenGroupPanel("Gallery Item Name", ExtDesk_Icon.mail_folder24, 400, 90);
      layout.y += 5;
      ctlNameCurrent = layout.CreateInfoBox("Current", 60, 250, 255);
			ctlNameCurrent.Text = ListViewItem.Text;
			layout.y += 5;
      ctlNameNew = layout.CreateTextBox("New", 60, 250, 255);
			ctlNameNew.Text = ListViewItem.Text;
      layout.CloseGroupPanel();
      gp.HeaderOnly = true;
      layout.CloseColumn();

      ctlNameNew.TabIndex = 0; 
      ctlNameCurrent.TabIndex = 1;

      gp.AnchorAllButBottom();
      ctlNameCurrent.AnchorAllButBottom();
      ctlNameNew.AnchorAllButBottom();
    }
  }
}
