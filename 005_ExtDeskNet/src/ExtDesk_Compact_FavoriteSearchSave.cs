/*
 * Shows the favorite searches stored for one table, then either saves the caller's SQL under a
 * name or loads a stored favorite's SQL back. IsSaveAs picks the mode and must be set before
 * PrepareControls runs, because it decides the title, which check boxes exist and which button is
 * the accept button. PrepareControls_AddItems fills the list and the name combo from the database.
 * Selecting a row copies its name into the combo, and Save, Load and double-click act on that
 * combo text. A context menu on the list offers Delete, Properties and Rename for the selected
 * row, each addressed by the record id held in the row's Tag.
 */
using ExtCore;
using System;
using System.Windows.Forms;

namespace ExtDeskNet;

public class ExtDesk_Compact_FavoriteSearchSave : ExtDesk_Panel_Form
{
	public bool IsSaveAs;

	public ExtDesk_CheckBox ctlDetails;

	public ExtDesk_CheckBox ctlPrivate;

	public ExtDesk_CheckBox ctlProtect;

	public ExtDesk_ComboBox ctlSavedSearchName;

	public ExtDesk_ListView ctlSavedSearchList;

	public int TableId;

	/// <summary>
	/// In save mode the caller puts the SQL to store here. In load mode OnClickLoad fills it with
	/// the stored SQL before closing with OK.
	/// </summary>
	public string SQL;

	public ExtDesk_Compact_FavoriteSearchSave(ExtCore_Context context, Control controlOwner) : base(context, controlOwner)
	{
		WindowId = 51915;
		WindowPreferenceVersion = 1;
	}

	/// <summary>
	/// List view shows only the names, and Details view shows the created, owner, scope and
	/// protection columns as well.
	/// </summary>
	public void OnCheckChanged(object sender, EventArgs evArgs)
	{
		if (ctlDetails.Checked)
		{
			ctlSavedSearchList.View = View.Details;
		}
		else
		{
			ctlSavedSearchList.View = View.List;
		}
	}

	public void OnClickDelete(object sender, EventArgs evArgs)
	{
		string eventDescription;
		ExtCore_SqlTable_FavoriteSearch eSearch;
		ListViewItem itSearch;
		ExtCore_SqlConn eConn = null;
		itSearch = ctlSavedSearchList.GetItem();
		if (itSearch == null)
		{
			return;
		}
		eSearch = new ExtCore_SqlTable_FavoriteSearch(context, context.global.sqldatabasePrimary, flgSelect: true);
		int intId = (int)itSearch.Tag;
		// The record is read fresh by id, because the list may be stale. A non-zero return means
		// no row was found.
		if (eSearch.SqlReadConditional(null, intId) != 0)
		{
			ExtDesk_Util.DisplayError("Favorite \"" + ctlSavedSearchName.Text + "\" evidently has already been deleted.");
			return;
		}
		if (eSearch.UpdateProtect.Data)
		{
			ExtDesk_Util.DisplayError("Favorite \"" + ctlSavedSearchName.Text + "\" is currently in a protected state.  Delete not allowed.");
			return;
		}
		// If the favorite is in use, the method stops here before asking the user to confirm.
		if (eSearch.IsInUse())
		{
			return;
		}
		if (ExtDesk_MessageBox.VerifyIntent(this, "Favorite \"" + itSearch.Text + "\" will be deleted.") == DialogResult.Cancel)
		{
			return;
		}
		eSearch = new ExtCore_SqlTable_FavoriteSearch(context, context.global.sqldatabasePrimary, flgSelect: true);
		eventDescription = "Delete Saved Search: " + itSearch.Text + " [" + intId + "]";
		// 6069 is the audit event code also used by OnClickSave. The row is removed from the list
		// only after the commit.
		eSearch.BeginAuditTran(ref eConn, 6069, intId, eventDescription);
		eSearch.SqlDelete(eConn, intId);
		eSearch.CommitAuditTran(ref eConn);
		ctlSavedSearchList.Items.Remove(itSearch);
	}

	public void OnClickLoad(object sender, EventArgs evArgs)
	{
		if (ctlSavedSearchName.Text == "")
		{
			MessageBox.Show("Please select an existing saved search name or click Cancel.");
			return;
		}
		ExtCore_SqlTable_FavoriteSearch e = new ExtCore_SqlTable_FavoriteSearch(context, context.global.sqldatabasePrimary, flgSelect: true);
		// Lookup is by table and name, not by row id, so a name typed into the combo loads just as
		// a selected row does.
		if (e.ReadConditional(null, TableId, ctlSavedSearchName.Text) != 0)
		{
			MessageBox.Show("Saved search specification \"" + ctlSavedSearchName.Text + "\" not found.");
			return;
		}
		ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " \"" + e.SQL.Text + "\"");
		SQL = e.SQL.Text;
		ReturnToParentForm(DialogResult.OK);
	}

	public void OnClickProperties(object sender, EventArgs evArgs)
	{
		ListViewItem itFavorite = ctlSavedSearchList.GetItem();
		if (itFavorite == null)
		{
			return;
		}
		ExtCore_SqlTable_FavoriteSearch eSearch = new ExtCore_SqlTable_FavoriteSearch(context, context.global.sqldatabasePrimary);
		eSearch.JoinOuter_OwnerUser();
		eSearch.SelectColumn(eSearch.OwnerUserId);
		eSearch.SelectColumn(eSearch.sqluserOwner.UserName);
		int intId = (int)itFavorite.Tag;
		if (eSearch.SqlReadConditional(null, intId) != 0)
		{
			ExtDesk_Util.DisplayError("Favorite \"" + itFavorite.Text + "\" evidently has been deleted since this list was created.");
			return;
		}
		// User id 1 skips the owner check, and everyone else may open properties only for
		// favorites they own.
		if (context.global.LogonUserIdFromUserTable != 1 && eSearch.OwnerUserId.Data != context.global.LogonUserIdFromUserTable)
		{
			ExtDesk_Util.DisplayError("Properties for a favorite can only be modified by its owner.  Favorite \"" + itFavorite.Text + "\" is owned by user \"" + eSearch.sqluserOwner.UserName.Text + "\".");
			return;
		}
		ExtDesk_Compact_FavoriteSearchProperties dialog = new ExtDesk_Compact_FavoriteSearchProperties(context, this)
		{
			RecordID = intId
		};
		dialog.LaunchAsModalDialog();
		dialog.FreeResources();
	}

	public void OnClickRename(object sender, EventArgs evArgs)
	{
		ListViewItem itFavorite = ctlSavedSearchList.GetItem();
		if (itFavorite == null)
		{
			return;
		}
		// The rename dialog writes the new name straight onto itFavorite, so the list updates with
		// no reload here.
		ExtDesk_Compact_FavoriteSearchRename dialog = new ExtDesk_Compact_FavoriteSearchRename(context, this, itFavorite, TableId);
		dialog.LaunchAsModalDialog();
		dialog.FreeResources();
	}

	public void OnClickSave(object sender, EventArgs evArgs)
	{
		string eventDescription;
		bool flgReplace;
		ExtCore_SqlTable_FavoriteSearch eSave;
		ExtCore_SqlConn eConn = null;
		if (ctlSavedSearchName.Text == "")
		{
			MessageBox.Show("Name required to store search criteria as a favorite.");
			return;
		}
		eSave = new ExtCore_SqlTable_FavoriteSearch(context, context.global.sqldatabasePrimary);
		eSave.JoinOuter_OwnerUser();
		eSave.SelectAll();
		eSave.SelectColumn(eSave.sqluserOwner.UserName);
		flgReplace = false;
		// This first lookup runs outside any transaction. It only decides whether to refuse the
		// name or ask to replace an existing favorite.
		if (eSave.ReadConditional(null, TableId, ctlSavedSearchName.Text) == 0)
		{
			if (eSave.ScopePrivate.Data && eSave.OwnerUserId.Data != context.global.LogonUserIdFromVoterTable)
			{
				ExtDesk_Util.DisplayError("Favorite \"" + ctlSavedSearchName.Text + "\" already exists as a private favorite of user " + eSave.sqluserOwner.UserName.Text + ".  Please select another name.");
				return;
			}
			if (eSave.UpdateProtect.Data)
			{
				ExtDesk_Util.DisplayError("Favorite \"" + ctlSavedSearchName.Text + "\" already exists and is currently in a protected state.  Please select another name.");
				return;
			}
			if (ExtDesk_MessageBox.VerifyIntent(this, "Favorite \"" + ctlSavedSearchName.Text + "\" already exists.  Do you want to replace existing favorite?") == DialogResult.Cancel)
			{
				return;
			}
			flgReplace = true;
		}
		// The name is read again on the transaction's connection. If the favorite vanished after
		// the confirmation, flgReplace is cleared and a new record is inserted instead.
		eSave.BeginAuditTran(ref eConn, 0, 0, null);
		if (eSave.ReadConditional(eConn, TableId, ctlSavedSearchName.Text) != 0)
		{
			flgReplace = false;
		}
		// A replace keeps the existing row's id, name and table. It resets the created date, the
		// creator and owner to the current user, the flags and the SQL. ctlPrivate and ctlProtect
		// exist only in save mode, and this handler is reached only in that mode.
		if (flgReplace)
		{
			eSave.DateCreated.Data = DateTime.Now;
			eSave.ScopePrivate.Data = ctlPrivate.Checked;
			eSave.UpdateProtect.Data = ctlProtect.Checked;
			eSave.CreateUserId.Data = context.global.LogonUserIdFromUserTable;
			eSave.OwnerUserId.Data = context.global.LogonUserIdFromUserTable;
			eSave.SQL.Text = SQL;
			eSave.SqlUpdate(eConn, eSave.FavoriteSearchId.Data);
			eventDescription = "Replaced saved search: " + eSave.GetDescription();
			eSave.CommitAuditTran(ref eConn, 6069, eSave.FavoriteSearchId.Data, eventDescription);
		}
		else
		{
			// An insert fills every field the row needs, including SearchTableId, so the new
			// favorite shows up under TableId next time.
			eSave.SearchTableId.Data = TableId;
			eSave.Name.Text = ctlSavedSearchName.Text;
			eSave.DateCreated.Data = DateTime.Now;
			eSave.CreateUserId.Data = context.global.LogonUserIdFromUserTable;
			eSave.OwnerUserId.Data = context.global.LogonUserIdFromUserTable;
			eSave.UpdateProtect.Data = ctlProtect.Checked;
			eSave.ScopePrivate.Data = ctlPrivate.Checked;
			eSave.SQL.Text = SQL;
			ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - user = " + eSave.CreateUserId.Data.ToString());
			eSave.SqlInsert(eConn);
			eventDescription = "Created Saved Search: " + eSave.GetDescription();
			eSave.CommitAuditTran(ref eConn, 6069, eSave.FavoriteSearchId.Data, eventDescription);
		}
		ReturnToParentForm(DialogResult.OK);
	}

	public void OnColumnClick(object sender, ExtCore_ColumnClickEventArgs columnclickeventargs)
	{
	}

	/// <summary>
	/// Double-clicking a row acts like the dialog's accept button: Save in save mode, Load
	/// otherwise.
	/// </summary>
	public void OnDoubleClick(object sender, EventArgs evArgs)
	{
		if (IsSaveAs)
		{
			OnClickSave(sender, evArgs);
		}
		else
		{
			OnClickLoad(sender, evArgs);
		}
	}

	/// <summary>
	/// Checks only that the named favorite exists before closing with OK, and does not set SQL.
	/// </summary>
	public void OnDoubleClick_Open(object sender, EventArgs evArgs)
	{
		ExtCore_SqlTable_FavoriteSearch e = new ExtCore_SqlTable_FavoriteSearch(context, context.global.sqldatabasePrimary, flgSelect: true);
		if (e.ReadConditional(null, TableId, ctlSavedSearchName.Text) != 0)
		{
			MessageBox.Show("Format \"" + ctlSavedSearchName.Text + "\" not found.");
		}
		else
		{
			ReturnToParentForm(DialogResult.OK);
		}
	}

	public void OnSelectedIndexChanged(object sender, EventArgs eventargs)
	{
		// MultiSelect is off, so at most one row is selected. Its first column holds the name.
		if (ctlSavedSearchList.SelectedItems.Count != 0)
		{
			ListViewItem.ListViewSubItem item0 = ctlSavedSearchList.SelectedItems[0].SubItems[0];
			ctlSavedSearchName.Text = item0.Text;
		}
	}

	protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
	{
		ImageList ilist = new ImageList();
		SupportsResizing = true;
		if (IsSaveAs)
		{
			Text = "Save Search Criteria as a \"Favorite\"";
		}
		else
		{
			Text = "Load \"Favorite\" Search Criteria";
		}
		layout.OpenColumn(60);
		ctlSavedSearchName = layout.CreateComboBox("Name", 325, 255);
		ctlSavedSearchName.DropDownStyle = ComboBoxStyle.DropDown;
		ctlSavedSearchName.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
		ctlSavedSearchName.AutoCompleteSource = AutoCompleteSource.ListItems;
		ctlSavedSearchName.Sorted = true;
		// The Protect and Private boxes are created only when saving, so they stay null in load
		// mode.
		if (IsSaveAs)
		{
			ctlProtect = layout.CreateCheckBox("Protect", 100, false, true);
			ctlPrivate = layout.CreateCheckBox("Private", 100);
		}
		layout.y += 5;
		ctlSavedSearchList = layout.CreateListView(440, 240);
		ctlSavedSearchList.AnchorAllSides();
		ctlSavedSearchList.FullRowSelect = true;
		ctlSavedSearchList.HideSelection = false;
		ctlSavedSearchList.AllowColumnReorder = true;
		ctlSavedSearchList.MultiSelect = false;
		ctlSavedSearchList.Name = "listviewSavedSearchSave";
		ctlSavedSearchList.TabIndex = 0;
		ctlSavedSearchList.View = View.List;
		ctlSavedSearchList.Scrollable = true;
		ctlSavedSearchList.GridLines = true;
		ctlSavedSearchList.AddHeader("Saved Search Name", 210);
		ctlSavedSearchList.AddHeader("Created", 80);
		ctlSavedSearchList.AddHeader("Owned By User ", 140);
		ctlSavedSearchList.AddHeader("Scope", 80);
		ctlSavedSearchList.AddHeader("Protection", 80);
		ilist.Images.Add(ExtDesk_Icon.table16);
		ctlSavedSearchList.SmallImageList = ilist;
		// Rows are added before PrepareSorting is called on the list.
		PrepareControls_AddItems();
		ctlSavedSearchList.PrepareSorting();
		ctlSavedSearchList.RegisterDoubleClick(OnDoubleClick);
		ctlSavedSearchList.RegisterSelectedIndexChanged(OnSelectedIndexChanged);
		layout.NewLine();
		ctlDetails = layout.CreateCheckBox("Details");
		ctlDetails.AnchorBottomLeft();
		ctlDetails.RegisterCheckedChanged(OnCheckChanged);
		layout.CloseColumn();
		CreateControlButton_Cancel();
		if (IsSaveAs)
		{
			AcceptButton = CreateControlButton("Save", OnClickSave);
		}
		else
		{
			AcceptButton = CreateControlButton("Load", OnClickLoad);
		}
		PrepareControls_ContextMenu();
	}

	/// <summary>
	/// Lists the favorites for TableId that are either public or owned by the current user. Each
	/// row is added to both the list and the name combo.
	/// </summary>
	public void PrepareControls_AddItems()
	{
		int i;
		ExtCore_SqlTable_FavoriteSearch eSearch = new ExtCore_SqlTable_FavoriteSearch(context, context.global.sqldatabasePrimary);
		eSearch.JoinOuter_OwnerUser();
		eSearch.SelectColumn(eSearch.FavoriteSearchId);
		eSearch.SelectColumn(eSearch.Name);
		eSearch.SelectColumn(eSearch.DateCreated);
		eSearch.SelectColumn(eSearch.ScopePrivate);
		eSearch.SelectColumn(eSearch.UpdateProtect);
		eSearch.SelectColumn(eSearch.sqluserOwner.UserName);
		eSearch.AltWhere(eSearch.SearchTableId, "=", TableId);
		ExtCore_SqlParm parmUserId = eSearch.AddParm_Integer(context.global.LogonUserIdFromUserTable);
		ExtCore_SqlParm parmFalse = eSearch.AddParm_Bool(false);
		// The two conditions are ORed, giving ScopePrivate = false OR OwnerUserId = current user.
		// The result is ANDed with the table filter.
		string strWhere = ExtCore_SqlTable.StringFromRelation(context, eSearch.ScopePrivate, "=", parmFalse.ParmName, false);
		strWhere = ExtCore_SqlTable.StringFromRelationOr(context, strWhere, eSearch.OwnerUserId, "=", parmUserId.ParmName, false);
		eSearch.WhereAnd(strWhere);
		eSearch.strOrder = "CL006066";
		eSearch.SqlLoad(null);
		for (i = 0; i < eSearch.dtable.Rows.Count; i++)
		{
			eSearch.GetData(i);
			string strDate = eSearch.DateCreated.Text;
			PrepareControls_AddItems_Detail(eSearch.Name.Text, strDate, eSearch.sqluserOwner.UserName.Text, eSearch.ScopePrivate.Data, eSearch.UpdateProtect.Data, eSearch.FavoriteSearchId.Data);
		}
	}

	/// <summary>
	/// Sub-items follow the header order: created, owner, scope, protection. An empty string is
	/// added for public or unprotected favorites so the later columns stay aligned.
	/// </summary>
	public void PrepareControls_AddItems_Detail(string strText, string strDate, string strUser, bool flgPrivate, bool flgProtected, int intId)
	{
		ListViewItem itAdd = new ListViewItem("")
		{
			ImageIndex = 0,
			Text = strText
		};
		itAdd.SubItems.Add(strDate);
		itAdd.SubItems.Add(strUser);
		if (flgPrivate)
		{
			itAdd.SubItems.Add("Private");
		}
		else
		{
			itAdd.SubItems.Add("");
		}
		if (flgProtected)
		{
			itAdd.SubItems.Add("Protected");
		}
		else
		{
			itAdd.SubItems.Add("");
		}
		// The handlers cast this Tag back to int to get the record id.
		itAdd.Tag = intId;
		ctlSavedSearchList.Items.Add(itAdd);
		ctlSavedSearchList.Refresh();
		ctlSavedSearchName.Add(strText);
	}

	public void PrepareControls_ContextMenu()
	{
		ExtDesk_ContextMenuStrip contextmenu = new ExtDesk_ContextMenuStrip(context);
		ImageList ilist = new ImageList();
		ctlSavedSearchList.SetContextMenuStrip(contextmenu);
		// The images are added in the order Delete, Properties, Rename, which matches the indices
		// 0, 1 and 2 passed to CreateMenuItem below.
		ilist.Images.Add(ExtDesk_Icon.delete_x16);
		ilist.Images.Add(ExtDesk_Icon.properties16);
		ilist.Images.Add(ExtDesk_Icon.table16);
		contextmenu.ImageList = ilist;
		contextmenu.CreateMenuItem(0, "Delete", null, OnClickDelete);
		contextmenu.CreateMenuItem(1, "Properties...", null, OnClickProperties);
		contextmenu.CreateMenuItem(2, "Rename...", null, OnClickRename);
	}
}
