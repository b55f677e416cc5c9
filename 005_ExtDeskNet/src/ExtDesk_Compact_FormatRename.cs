/*
 * Dialog that renames the format whose header id is stored in the Tag of the supplied list item.
 * PrepareControls shows the item's text as the current name and prefills the new-name box with it.
 * ActionProcess validates the entry and checks that no other format of the same table and location
 * already has that name. It then updates the header row inside an audit transaction and writes the
 * new name back to the list item.
 */
using System;
using ExtCore;
using ExtDeskNet;

namespace ExtDeskNet
{
	public class ExtDesk_Compact_FormatRename : ExtDesk_Panel_Process
	{
		public ExtDesk_TextBox ctlFormatNameCurrent;
		public ExtDesk_TextBox ctlFormatNameNew;
		public System.Windows.Forms.ListViewItem Listviewitem;
		public int TableId;
		public int LocationId;

		/// <summary>
		/// The list item must carry the format header id as an int in its Tag, since ActionProcess
		/// casts it directly.
		/// </summary>
		public ExtDesk_Compact_FormatRename (ExtCore_Context context, System.Windows.Forms.Control controlOwner, System.Windows.Forms.ListViewItem listviewitemParm, int intTableID, int intLocationId) : base(context, controlOwner)
		{
			WindowId = 51918;
			WindowPreferenceVersion = 1;
			Listviewitem = listviewitemParm;
			TableId = intTableID;
			LocationId = intLocationId;
			AutoAccept = true;
		}

		public override System.Windows.Forms.DialogResult ActionProcess (object sender, EventArgs eventargs)
		{
			ExtCore_SqlTable_FormatHeader sqlformatheader;
			ExtCore_SqlConn sqlconn = null;
			string description;

			// Only trailing spaces are removed for these checks; a blank result blocks the rename.
			string newname = ctlFormatNameNew.Text.TrimEnd();
			if (newname == "") {
				ExtDesk_Util.DisplayError("Please enter new name.");
				ctlFormatNameNew.Focus();
				return System.Windows.Forms.DialogResult.Abort;
			}
			// An unchanged name aborts without a message and returns focus to the box.
			if (newname == ctlFormatNameCurrent.Text) {
				ctlFormatNameNew.Focus();
				return System.Windows.Forms.DialogResult.Abort;
			}
			sqlformatheader = new ExtCore_SqlTable_FormatHeader(context, context.global.sqldatabasePrimary);
			sqlformatheader.SelectColumn(sqlformatheader.Name);
			// The duplicate lookup is skipped when only letter case changes, since the one match
			// would be this format itself; for example, renaming Sales to SALES goes straight to
			// the update. A read result of 0 is taken as a name already in use.
			if (newname.ToLower() != ctlFormatNameCurrent.Text.ToLower()) {
				if (sqlformatheader.ReadConditional(null, TableId, LocationId, newname) == 0) {
					ExtDesk_Util.DisplayError("A format named \"" + newname + "\" already exists." + "  Please choose another name.");
					return System.Windows.Forms.DialogResult.Abort;
				}
			}
			int formatheaderid = (int)(Listviewitem.Tag);
			description = "Rename Format" + ": " + Listviewitem.Text + " -> " + ctlFormatNameNew.Text;
			sqlformatheader.BeginAuditTran(ref sqlconn, 12753, formatheaderid, description);
			sqlformatheader.Name.Text = ctlFormatNameNew.Text;
			sqlformatheader.SqlUpdate(sqlconn, formatheaderid);
			sqlformatheader.CommitAuditTran(ref sqlconn);
			// Updating the list item after the commit lets the caller's list show the new name
			// without reloading.
			Listviewitem.Text = ctlFormatNameNew.Text;
			return System.Windows.Forms.DialogResult.OK;
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			Text = "Rename Format";
			layout.OpenColumn();
			ExtDesk_GroupPanel groupPanel = layout.OpenGroupPanel("Format Name", ExtDesk_Icon.mail_folder24, 380, 80);
			layout.y += 5;
			ctlFormatNameCurrent = layout.CreateInfoBox("Current", 60, 250, 255);
			ctlFormatNameCurrent.Text = Listviewitem.Text;
			layout.y += 5;
			ctlFormatNameNew = layout.CreateTextBox("New", 60, 250, 255);
			ctlFormatNameNew.Text = Listviewitem.Text;
			layout.CloseGroupPanel();
			groupPanel.HeaderOnly = true;
			layout.CloseColumn();
			// Tab order puts the editable new-name box first.
			ctlFormatNameNew.TabIndex = 0;
			ctlFormatNameCurrent.TabIndex = 1;
		}
	}
}
