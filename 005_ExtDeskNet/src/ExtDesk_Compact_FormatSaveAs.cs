/*
 * Lets a user save a grid's current format under a typed or chosen name, scoped to TableId and
 * LocationId, and delete or rename saved formats. PrepareControls builds a name combo box and a
 * list filled from the format header rows for that table and location, and each list item carries
 * its header id in Tag. Selecting a row copies its name into the combo box. Save, Enter or a
 * double-click either overwrites the grid's own format or writes a new one through datagridunit.
 * Delete and Rename re-read the header by the Tag id before acting, and TableId and LocationId
 * must be set before PrepareControls runs.
 */
using System;
using ExtCore;

namespace ExtDeskNet
{
	public class ExtDesk_Compact_FormatSaveAs : ExtDesk_Panel_Form
	{
		public bool						SaveAs ;

		public ExtDesk_CheckBox			ctlDetails ;

		public ExtDesk_ComboBox			ctlFormatName ;

		public ExtDesk_Compact_Format	Compactformat ;

		/// <summary>
		/// Grid whose format is written; OnClickSave compares its FormatHeaderId with the row found
		/// by name and then calls its SaveFormat or SaveFormatAs.
		/// </summary>
		public ExtDesk_DataGridUnit		datagridunit ;

		public ExtDesk_ListView			ctlFormatList ;

		public ExtCore_SqlDatabase		sqldatabase ;

		public Int32					LocationId ;

		/// <summary>
		/// Paired with LocationId, limits which headers are listed and which existing names count
		/// as a clash on save.
		/// </summary>
		public Int32					TableId ;



		public ExtDesk_Compact_FormatSaveAs(
			ExtCore_Context						context,
			System.Windows.Forms.Control		controlOwner
			) : base (context, controlOwner)
		{
			WindowId = 51920;
			WindowPreferenceVersion = 1;
		}



		/// <summary>
		/// Details view shows the Created and Usage sub-items; List view shows only the format
		/// names.
		/// </summary>
		public void OnCheckChanged(
			object		sender,
			EventArgs	evArgs
			)
		{
			if (ctlDetails.Checked == true)
				ctlFormatList.View = System.Windows.Forms.View.Details;
			else
				ctlFormatList.View = System.Windows.Forms.View.List;
		}



		/// <summary>
		/// Deletes the selected format only if its header row still exists and has a zero UseCount,
		/// and only after the user confirms.
		/// </summary>
		public void OnClickDelete(
			object		sender,
			EventArgs	evArgs
			)
		{
			System.Windows.Forms.ListViewItem		item ;
			ExtCore_SqlConn			sqlconn ;
			ExtCore_SqlTable_FormatDetail		sqlformatdetail ;
			ExtCore_SqlTable_FormatHeader		sqlformatheader ;
			String					strMessage ;
			Int32					intId ;

			item = ctlFormatList.GetItem();
			if (item == null)
				return;

			sqlconn = null;
			intId = (Int32) item.Tag;

			sqlformatheader = new ExtCore_SqlTable_FormatHeader(context, context.global.sqldatabasePrimary);
			sqlformatheader.SelectColumn(sqlformatheader.FormatHeaderId);
			sqlformatheader.SelectColumn(sqlformatheader.UseCount);
			sqlformatheader.SelectColumn(sqlformatheader.Name);
			// A nonzero result is treated as the row being gone, for example removed by someone
			// else after the list was loaded.
			if (sqlformatheader.SqlReadConditional(null, intId) != 0)
			{
				ExtDesk_Util.DisplayError("Format \"" + item.Text + "\" appears to have already been deleted.");
				return;
			}
			// UseCount is the number shown as "Default for N user(s)"; any nonzero count blocks
			// the delete.
			if (sqlformatheader.UseCount.Data != 0)
			{
				ExtDesk_Util.DisplayError("Format \"" + sqlformatheader.Name.Text + "\" is currently in use -- cannot be deleted.");
				return;
			}
			if (ExtDesk_MessageBox.VerifyIntent(this, "Format \"" + item.Text + "\" will be deleted.") == System.Windows.Forms.DialogResult.Cancel)
				return;

			sqlformatdetail = new ExtCore_SqlTable_FormatDetail(context, context.global.sqldatabasePrimary);

			// Write audit table record 

			strMessage = "Delete Format: " + sqlformatheader.Name.Text + " [" + sqlformatheader.FormatHeaderId.Data.ToString() + "]";
			// Opens a transaction on sqlconn, passed by ref and starting as null, together with
			// the audit record, so both deletes below run on that connection and take effect
			// together at CommitAuditTran.
			sqlformatheader.BeginAuditTran(ref sqlconn, 43618, sqlformatheader.FormatHeaderId.Data, strMessage);

			// Delete cascade header detail rows

			sqlformatdetail.DeleteRowsForHeader(sqlconn, sqlformatheader.FormatHeaderId.Data);

			// Delete header row

			sqlformatheader.SqlDelete(sqlconn, sqlformatheader.FormatHeaderId.Data);

			// Commit

			sqlformatheader.CommitAuditTran(ref sqlconn);

			// Erase GUI item

			ctlFormatList.Items.Remove(item);
		}



		public void OnClickRename(
			object		sender,
			EventArgs	evArgs
			)
		{
			ExtDesk_Compact_FormatRename		dialog ;
			System.Windows.Forms.ListViewItem	item ;
			Int32								intId ;
			ExtCore_SqlTable_FormatHeader		sqlformatheader ;

			item = ctlFormatList.GetItem();
			if (item == null)
				return;

			intId = (Int32) item.Tag;

			sqlformatheader = new ExtCore_SqlTable_FormatHeader(context, context.global.sqldatabasePrimary);
			sqlformatheader.SelectColumn(sqlformatheader.FormatHeaderId);
			// GlobalDefault is read only when setting the global default is not allowed, because
			// only then is it checked below.
			if (!context.global.AllowSettingGlobalFormatDefault)
				sqlformatheader.SelectColumn(sqlformatheader.GlobalDefault);
			sqlformatheader.SelectColumn(sqlformatheader.Name);
			if (sqlformatheader.SqlReadConditional(null, intId) != 0)
			{
				ExtDesk_Util.DisplayError("Format \"" + item.Text + "\" appears to have been deleted.");
				return;
			}
			if (!context.global.AllowSettingGlobalFormatDefault)
				if (sqlformatheader.GlobalDefault.Data == true)
				{
					ExtDesk_Util.DisplayError("Format \"" + sqlformatheader.Name.Text + "\" is currently in use as the global default -- it can be renamed only by a system administrator.");
					return;
				}

			// The rename dialog gets this form, the list item and the table and location scope,
			// and its resources are released once the modal call returns.
			dialog = new ExtDesk_Compact_FormatRename(context, this, item, TableId, LocationId);
			dialog.LaunchAsModalDialog();
			dialog.FreeResources();
		}



		public void OnClickSave(
			object		sender,
			EventArgs	evArgs
			)
		{
			ExtCore_SqlTable_FormatHeader		sqlformatheader ;

			// Only an empty name is rejected; a name of spaces gets through.
			if (ctlFormatName.Text == "")
			{
				ExtDesk_Util.DisplayError(this, "Format name required.");
				return;
			}

			sqlformatheader = new ExtCore_SqlTable_FormatHeader(context, context.global.sqldatabasePrimary);
			sqlformatheader.SelectColumn(sqlformatheader.FormatHeaderId);
			sqlformatheader.SelectColumn(sqlformatheader.GlobalDefault);
			// A zero result means a header with this name already exists for this table and
			// location. For example, if "Monthly" has id 12 and the grid's FormatHeaderId is 12,
			// the grid's own format is overwritten. If the grid's id is 7, the save is refused as
			// a duplicate name.
			if (sqlformatheader.ReadConditional(null, TableId, LocationId, ctlFormatName.Text) == 0)
				if (sqlformatheader.FormatHeaderId.Data == datagridunit.FormatHeaderId)
				{
					if ((sqlformatheader.GlobalDefault.Data == true) && (!context.global.AllowSettingGlobalFormatDefault))
					{
						ExtDesk_Util.DisplayError(this, "Format \"" + ctlFormatName.Text + "\" is assigned as the global default, and can only be updated by an administrator.");
						return;
					}

					datagridunit.SaveFormat();
					ReturnToParentForm(System.Windows.Forms.DialogResult.OK);
					return;
				}
				else
				{
					ExtDesk_Util.DisplayError(this, "Format \"" + ctlFormatName.Text + "\" already exists.  Please either enter another name or first delete or rename the existing format.");
					return;
				}

			// No header has this name: clear the grid's format id and give it the typed name, then
			// SaveFormatAs writes it as a new format.
			datagridunit.FormatHeaderId = 0;
			datagridunit.FormatName = ctlFormatName.Text;
			datagridunit.SaveFormatAs();
			ReturnToParentForm(System.Windows.Forms.DialogResult.OK);
		}



		public void OnColumnClick(
			object							sender,
			ExtCore_ColumnClickEventArgs	columnclickeventargs
			)
		{
		}



		/// <summary>
		/// A double-click first selects the row, and OnSelectedIndexChanged copies its name into
		/// ctlFormatName, so the save uses that name.
		/// </summary>
		public void OnDoubleClick(
			object		sender,
			EventArgs	evArgs
			)
		{
			OnClickSave(sender, evArgs);
		}



		public void OnDoubleClick_Open(
			object		sender,
			EventArgs	evArgs
			)
		{
		}



		public void OnSelectedIndexChanged(
			object		sender,
			EventArgs	eventargs
			)
		{
			// SelectedIndexChanged also fires when the selection is cleared, leaving no item to
			// read.
			if (ctlFormatList.SelectedItems.Count == 0)
				return;

			System.Windows.Forms.ListViewItem.ListViewSubItem		subitem ;

			// Sub-item 0 of a ListViewItem is the item's own text, here the format name.
			subitem = ctlFormatList.SelectedItems[0].SubItems[0];
			ctlFormatName.Text = subitem.Text;
		}



		protected override void PrepareControls(
			ExtDesk_Panel	panel,
			ExtDesk_Layout	layout
			)
		{
			System.Windows.Forms.ImageList		imagelist ;

			imagelist = new System.Windows.Forms.ImageList();

			Text = "Save Format";
			SupportsResizing = true;

			// One column

			layout.OpenColumn(60);

			// Format name (string)---list of choices

			ctlFormatName = layout.CreateComboBox("Name", 225, 255);
			// DropDown style lets the user type a new name while autocomplete suggests names from
			// the list items.
			ctlFormatName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			ctlFormatName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			ctlFormatName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			ctlFormatName.Sorted = true;

			layout.y += 5;

			// Format name (list of existing names)

			ctlFormatList = layout.CreateListView(360, 160);
			ctlFormatList.AnchorAllSides();
			ctlFormatList.FullRowSelect = true;
			ctlFormatList.HideSelection = false;
			ctlFormatList.AllowColumnReorder = true;
			ctlFormatList.MultiSelect = false;
			ctlFormatList.Name = "listviewFormatSave";
			ctlFormatList.TabIndex = 0;
			// Starts in List view to match the Details box, which starts unchecked.
			ctlFormatList.View = System.Windows.Forms.View.List;
			ctlFormatList.Scrollable = true;
			ctlFormatList.GridLines = true;
			ctlFormatList.AddHeader("Format Name", 150);
			ctlFormatList.AddHeader("Created", 80);
			ctlFormatList.AddHeader("Usage", 120);

			// The single image sits at index 0, which every item uses.
			imagelist.Images.Add(ExtDesk_Icon.table16);
			ctlFormatList.SmallImageList = imagelist;
			PrepareControls_AddFormatItems();
			ctlFormatList.PrepareSorting();
			ctlFormatList.RegisterDoubleClick(OnDoubleClick);
			ctlFormatList.RegisterSelectedIndexChanged(OnSelectedIndexChanged);

			// Details button

			layout.NewLine();
			ctlDetails = layout.CreateCheckBox("Details");
			ctlDetails.AnchorBottomLeft();

			ctlDetails.RegisterCheckedChanged(OnCheckChanged);

			layout.CloseColumn();
			CreateControlButton_Cancel();
			// Making Save the AcceptButton means Enter runs OnClickSave.
			AcceptButton = CreateControlButton("Save", OnClickSave);

			PrepareControls_ContextMenu();
		}



		/// <summary>
		/// Loads every header for TableId and LocationId in the order strOrder gives and adds one
		/// row for each. Usage text: a global default shows "Global default" whatever its UseCount.
		/// Otherwise a UseCount of 3 shows "Default for 3 user(s)", and a count of 0 shows nothing.
		/// </summary>
		public void PrepareControls_AddFormatItems()
		{
			ExtCore_SqlTable_FormatHeader		sqlformatheader ;
			String						strDate ;
			String						strUsage ;
			Int32						intRow ;

			sqlformatheader = new ExtCore_SqlTable_FormatHeader(context, context.global.sqldatabasePrimary);
			sqlformatheader.SelectColumn(sqlformatheader.FormatHeaderId);
			sqlformatheader.SelectColumn(sqlformatheader.Name);
			sqlformatheader.SelectColumn(sqlformatheader.DateCreated);
			sqlformatheader.SelectColumn(sqlformatheader.GlobalDefault);
			sqlformatheader.SelectColumn(sqlformatheader.UseCount);
			sqlformatheader.strOrder = "CL043623";
			sqlformatheader.AltWhere(sqlformatheader.OwnerTableId, "=", TableId);
			sqlformatheader.AltWhereAnd(sqlformatheader.LocationId, "=", LocationId);
			sqlformatheader.SqlLoad(null);
			for (intRow = 0; intRow < sqlformatheader.dtable.Rows.Count; intRow++)
			{
				sqlformatheader.GetData(intRow);

				strDate = sqlformatheader.DateCreated.Text;

				strUsage = "";
				if (sqlformatheader.GlobalDefault.Data == true)
					strUsage = "Global default";
				else
					if (sqlformatheader.UseCount.Data != 0)
						strUsage = "Default for " + sqlformatheader.UseCount.Data.ToString() + " user(s)";

				PrepareControls_AddFormatItems_Detail(sqlformatheader.Name.Text, strDate, strUsage, sqlformatheader.FormatHeaderId.Data);
			}
		}



		/// <summary>
		/// Tag holds the header id that Delete, Rename and the save logic read back, and the name
		/// is also added to the combo box choices.
		/// </summary>
		public void PrepareControls_AddFormatItems_Detail(
			String		strText,
			String		strDate,
			String		strUsage,
			int			intId
			)
		{
			System.Windows.Forms.ListViewItem		item ;

			item = new System.Windows.Forms.ListViewItem("");
			item.ImageIndex = 0;
			item.Text = strText;
			item.SubItems.Add(strDate);
			item.SubItems.Add(strUsage);

			item.Tag = intId;

			ctlFormatList.Items.Add(item);

			ctlFormatList.Refresh();

			ctlFormatName.Add(strText);
		}



		public void PrepareControls_ContextMenu()
		{
			ExtDesk_ContextMenuStrip		contextmenustrip ;

			contextmenustrip = new ExtDesk_ContextMenuStrip(context);
			ctlFormatList.SetContextMenuStrip(contextmenustrip);

			contextmenustrip.CreateMenuItem(ExtDesk_Icon.delete_x16, "Delete", null, OnClickDelete);
			contextmenustrip.CreateMenuItem(ExtDesk_Icon.properties16, "Rename", null, OnClickRename);
		}
	}
}
