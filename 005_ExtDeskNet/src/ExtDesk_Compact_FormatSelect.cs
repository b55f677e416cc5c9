/*
 * Lets a user apply a saved format, or the built-in system format, to a grid, and delete or rename
 * saved formats. The list starts with a "<System Format>" row tagged 0, followed by the header
 * rows for TableId and LocationId. Select checks that a nonzero id still exists, then passes the
 * id and name to datagridunit.SelectFormat. Select and Close does the same and then closes with
 * OK. Both buttons stay disabled until the list selection first changes, and Delete and Rename
 * re-read the header before acting.
 */
using System;
using ExtCore;

namespace ExtDeskNet
{
	public class ExtDesk_Compact_FormatSelect : ExtDesk_Panel_Form
	{
		public ExtDesk_Button						ctlSelect ;

		public ExtDesk_Button						ctlSelectAndClose ;

		public ExtDesk_CheckBox						ctlDetails ;

		public ExtDesk_DataGridUnit					datagridunit ;

		public ExtDesk_ListView						ctlFormatList ;

		/// <summary>
		/// Set by OnClickSelect to the header read for the chosen id; the list loader uses its own
		/// local of the same name.
		/// </summary>
		public ExtCore_SqlTable_FormatHeader		sqlformatheader ;

		public Int32								LocationId ;

		public Int32								TableId ;



		public ExtDesk_Compact_FormatSelect(
			ExtCore_Context						context,
			System.Windows.Forms.Control		controlOwner
			) : base(context, controlOwner)
		{
			WindowId = 51921;
			WindowPreferenceVersion = 1;
		}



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
		/// Deletes the selected format only if its header still exists and its UseCount is zero,
		/// after the user confirms.
		/// </summary>
		public void OnClickDelete(
			object		sender,
			EventArgs	evArgs
			)
		{
			System.Windows.Forms.ListViewItem		item ;
			ExtCore_SqlConn					sqlconn ;
			ExtCore_SqlTable_FormatDetail		sqlformatdetail ;
			ExtCore_SqlTable_FormatHeader		sqlformatheader ;
			String								strMessage ;
			Int32								intId ;

			item = ctlFormatList.GetItem();
			if (item == null)
				return;

			sqlconn = null;
			intId = (Int32) item.Tag;

			sqlformatheader = new ExtCore_SqlTable_FormatHeader(context, context.global.sqldatabasePrimary);
			sqlformatheader.SelectColumn(sqlformatheader.FormatHeaderId);
			sqlformatheader.SelectColumn(sqlformatheader.UseCount);
			sqlformatheader.SelectColumn(sqlformatheader.Name);
			if (sqlformatheader.SqlReadConditional(null, intId) != 0)
			{
				ExtDesk_Util.DisplayError("Format \"" + item.Text + "\" appears to have already been deleted.");
				return;
			}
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
			// The audit record and both deletes share sqlconn and are committed together by
			// CommitAuditTran.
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
			// GlobalDefault is read only when it will be checked, that is when setting the global
			// default is not allowed.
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

			dialog = new ExtDesk_Compact_FormatRename(context, this, item, TableId, LocationId);
			dialog.LaunchAsModalDialog();
			dialog.FreeResources();
		}



		public void OnClickSelect(
			object		sender,
			EventArgs	evArgs
			)
		{
			System.Windows.Forms.ListViewItem	item ;
			Int32								intId ;

			item = ctlFormatList.GetItem();
			if (item == null)
			{
				ExtDesk_Util.DisplayError(this, "Please select a format.");
				return;
			}

			intId = (Int32) item.Tag;
			// Id 0 is the "<System Format>" row, which has no header row, so the existence check
			// is skipped for it.
			if (intId != 0)
			{
				sqlformatheader = new ExtCore_SqlTable_FormatHeader(context, context.global.sqldatabasePrimary, true);
				if (sqlformatheader.SqlReadConditional(null, intId) != 0)
				{
					ExtDesk_Util.DisplayError(this, "Format \"" + item.Text + " not found, so apparently has been deleted.  Please select another format.");
					return;
				}
			}

			// Runs for id 0 as well, passing the text "<System Format>" as the name.
			datagridunit.SelectFormat(intId, item.Text);
		}



		public void OnClickSelectAndClose(
			object		sender,
			EventArgs	evArgs
			)
		{
			OnClickSelect(sender, evArgs);
			ReturnToParentForm(System.Windows.Forms.DialogResult.OK);
		}



		public void OnColumnClick(
			object							sender,
			ExtCore_ColumnClickEventArgs	columnclickeventargs
			)
		{
		}



		public void OnDoubleClick(
			object		sender,
			EventArgs	evArgs
			)
		{
			OnClickSelectAndClose(sender, evArgs);
		}



		/// <summary>
		/// Enables both buttons on any selection change, and nothing disables them again;
		/// OnClickSelect's null check covers the case where nothing is selected.
		/// </summary>
		public void OnSelectedIndexChanged(
			object		sender,
			EventArgs	eventargs
			)
		{
			ctlSelectAndClose.Enabled = true;
			ctlSelect.Enabled = true;
		}



		protected override void PrepareControls(
			ExtDesk_Panel	panel,
			ExtDesk_Layout	layout
			)
		{
			System.Windows.Forms.ImageList		imagelist ;

			imagelist = new System.Windows.Forms.ImageList();

			Text = "Select Format";
			SupportsResizing = true;

			// One column

			layout.OpenColumn(60);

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
			ctlFormatList.View = System.Windows.Forms.View.List;
			ctlFormatList.Scrollable = true;
			ctlFormatList.GridLines = true;
			ctlFormatList.AddHeader("Format Name", 150);
			ctlFormatList.AddHeader("Created", 80);
			ctlFormatList.AddHeader("Usage", 120);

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
			ctlSelectAndClose = CreateControlButton("Select and Close", 110, OnClickSelectAndClose);
			AcceptButton = ctlSelectAndClose;
			ctlSelect = CreateControlButton("Select", OnClickSelect);
			// Both buttons start disabled until the list selection first changes.
			ctlSelectAndClose.Enabled = false;
			ctlSelect.Enabled = false;

			PrepareControls_ContextMenu();
		}



		public void PrepareControls_AddFormatItems()
		{
			ExtCore_SqlTable_FormatHeader		sqlformatheader ;
			String						strDate ;
			String						strUsage ;
			Int32						intRow ;

			sqlformatheader = new ExtCore_SqlTable_FormatHeader(context, context.global.sqldatabasePrimary);
			// The system format row is added before the query, so it is always first, with tag 0
			// and empty Created and Usage columns.
			PrepareControls_AddFormatItems_Detail("<System Format>", "", "", 0);

			sqlformatheader.SelectColumn(sqlformatheader.FormatHeaderId);
			sqlformatheader.SelectColumn(sqlformatheader.Name);
			sqlformatheader.SelectColumn(sqlformatheader.DateCreated);
			sqlformatheader.SelectColumn(sqlformatheader.GlobalDefault);
			sqlformatheader.SelectColumn(sqlformatheader.UseCount);
			sqlformatheader.strOrder = "CL043623";
			sqlformatheader.AltWhere(sqlformatheader.OwnerTableId, "=", TableId);
			sqlformatheader.AltWhereAnd(sqlformatheader.LocationId, "=", LocationId);
			sqlformatheader.SqlLoad(null);
			// Usage text follows the same rule as the save form: the global default wins,
			// otherwise a nonzero UseCount gives "Default for N user(s)".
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
		/// Tag holds the header id that OnClickSelect, Delete and Rename read back; unlike the save
		/// form, no combo box is filled here.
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
