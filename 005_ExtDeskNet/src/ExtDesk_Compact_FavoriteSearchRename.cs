/*
 * Renames one saved favorite search from a small dialog and updates the caller's list entry to
 * match. Either constructor records the item being renamed: a ListViewItem whose Tag holds the
 * record id, or an ExtDesk_ListBoxItem whose ID does. PrepareControls fills both boxes with the
 * current name. ActionProcess then checks the new name, refuses it if another favorite in the same
 * table already uses it, writes it inside an audit transaction, and copies it back onto whichever
 * item was supplied.
 */
using ExtCore;
using System;
using System.Windows.Forms;

namespace ExtDeskNet;

public class ExtDesk_Compact_FavoriteSearchRename : ExtDesk_Panel_Process
{
	public ExtDesk_TextBox ctlSavedSearchNameCurrent;

	public ExtDesk_TextBox ctlSavedSearchNameNew;

	public int TableId;

	public ListViewItem ListViewItem;

	public ExtDesk_ListBoxItem ListBoxItem;

	/// <summary>
	/// Only one of ListViewItem and ListBoxItem is set. Later code treats ListBoxItem == null as
	/// meaning the ListViewItem is in use.
	/// </summary>
	public ExtDesk_Compact_FavoriteSearchRename(ExtCore_Context context, Control controlOwner, ListViewItem listviewitemParm, int intTableID) : base(context, controlOwner)
	{
		WindowId = 51914;
		WindowPreferenceVersion = 1;
		ListViewItem = listviewitemParm;
		TableId = intTableID;
		AutoAccept = true;
	}

	public ExtDesk_Compact_FavoriteSearchRename(ExtCore_Context context, Control controlOwner, ExtDesk_ListBoxItem listboxitemParm, int intTableID) : base(context, controlOwner)
	{
		WindowId = 51914;
		WindowPreferenceVersion = 1;
		ListBoxItem = listboxitemParm;
		TableId = intTableID;
		AutoAccept = true;
	}

	public override DialogResult ActionProcess(object sender, EventArgs eventargs)
	{
		string eventDescription;
		ExtCore_SqlTable_FavoriteSearch eLookup;
		ExtCore_SqlConn eConn = null;
		// Only trailing whitespace is removed, so "Daily  " and "Daily" count as the same name,
		// but leading spaces are kept.
		string strNew = ctlSavedSearchNameNew.Text.TrimEnd(Array.Empty<char>());
		if (strNew == "")
		{
			MessageBox.Show("Please enter new name.");
			ctlSavedSearchNameNew.Focus();
			return DialogResult.Abort;
		}
		// The new box starts out holding the current name, so accepting without an edit lands here
		// and aborts without a message.
		if (strNew == ctlSavedSearchNameCurrent.Text)
		{
			ctlSavedSearchNameNew.Focus();
			return DialogResult.Abort;
		}
		eLookup = new ExtCore_SqlTable_FavoriteSearch(context, context.global.sqldatabasePrimary);
		eLookup.JoinOuter_OwnerUser();
		eLookup.SelectColumn(eLookup.Name);
		eLookup.SelectColumn(eLookup.ScopePrivate);
		eLookup.SelectColumn(eLookup.OwnerUserId);
		eLookup.SelectColumn(eLookup.sqluserOwner.UserName);
		// A change that only alters case, such as "daily" to "Daily", skips the lookup. Otherwise
		// the lookup would find this same record and report a duplicate of itself. A return of 0
		// means a favorite with that name exists for TableId.
		if (strNew.ToLower() != ctlSavedSearchNameCurrent.Text.ToLower() && eLookup.ReadConditional(null, TableId, strNew) == 0)
		{
			// Another user's private favorite is not visible in their list, so the message names
			// its owner to explain the clash.
			if (eLookup.ScopePrivate.Data && eLookup.OwnerUserId.Data != context.global.LogonUserIdFromVoterTable)
			{
				MessageBox.Show("A favorite named \"" + strNew + "\" already exists as a private favorite of user " + eLookup.sqluserOwner.UserName.Text + ".  Please choose another name.");
				return DialogResult.Abort;
			}
			MessageBox.Show("A favorite named \"" + strNew + "\" already exists.  Please choose another name.");
			return DialogResult.Abort;
		}
		int intId;
		if (ListBoxItem == null)
		{
			intId = (int)ListViewItem.Tag;
			eventDescription = "Rename Favorite: " + ListViewItem.Text + " -> " + ctlSavedSearchNameNew.Text;
		}
		else
		{
			intId = ListBoxItem.ID;
			eventDescription = "Rename Favorite: " + ListBoxItem.Text + " -> " + ctlSavedSearchNameNew.Text;
		}
		// The update and its audit entry go through the same connection, between BeginAuditTran
		// and CommitAuditTran.
		eLookup.BeginAuditTran(ref eConn, 13273, intId, eventDescription);
		eLookup.Name.Text = ctlSavedSearchNameNew.Text;
		eLookup.SqlUpdate(eConn, intId);
		eLookup.CommitAuditTran(ref eConn);
		// Changing the caller's item directly makes the new name appear without reloading the
		// list.
		if (ListBoxItem == null)
		{
			ListViewItem.Text = ctlSavedSearchNameNew.Text;
		}
		else
		{
			ListBoxItem.Text = ctlSavedSearchNameNew.Text;
		}
		return DialogResult.OK;
	}

	protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
	{
		Text = "Rename Saved Search";
		string strCurrent;
		if (ListBoxItem == null)
		{
			strCurrent = ListViewItem.Text;
		}
		else
		{
			strCurrent = ListBoxItem.Text;
		}
		layout.OpenColumn();
		ExtDesk_GroupPanel pan = layout.OpenGroupPanel("Saved Search Name", ExtDesk_Icon.mail_folder24, 380, 80);
		layout.y += 5;
		ctlSavedSearchNameCurrent = layout.CreateInfoBox("Current", 60, 250, 255);
		ctlSavedSearchNameCurrent.Text = strCurrent;
		layout.y += 5;
		ctlSavedSearchNameNew = layout.CreateTextBox("New", 60, 250, 255);
		ctlSavedSearchNameNew.Text = strCurrent;
		layout.CloseGroupPanel();
		pan.HeaderOnly = true;
		layout.CloseColumn();
		// The new-name box gets the first tab stop, so typing goes there first.
		ctlSavedSearchNameNew.TabIndex = 0;
		ctlSavedSearchNameCurrent.TabIndex = 1;
	}
}
