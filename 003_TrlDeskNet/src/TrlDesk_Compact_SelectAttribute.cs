/*
 * Lets the user browse a folder tree of voter attributes and pick one attribute that is not a
 * folder. Every lookup goes through one attribute table object, and FindRow or GetDataThruView
 * moves that table's current row, so each handler must position the row before it reads fields or
 * calls SetPathText. PrepareControls chooses the starting folder and calls Load, which lists the
 * children of a parent ID. Double-click moves into a folder or accepts a leaf, and the up-folder
 * button moves to the grandparent. Validate accepts only a non-folder and stores the current
 * folder for the next session.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TrlCore;
using ExtDeskNet;
using ExtCore;

namespace TrlDeskNet
{
	public class TrlDesk_Compact_SelectAttribute : TrlDesk_Panel_Info
	{
		public ExtDesk_Label ctlPath;
		public ExtDesk_ListView ctlAttributeList;
		public ExtDesk_ToolStripButton ctlNew;
		public ExtDesk_ToolStripButton ctlUpFolder;

		/// <summary>
		/// ID of the folder whose children are listed. The value 1 is treated as the root: the
		/// up-folder handler stops there, and it is the fallback start folder.
		/// </summary>
		public int CurrentParentID;
		/// <summary>
		/// A caller can set this before the panel is built to preselect an attribute; 0 means no
		/// preselection, and the saved folder is opened instead. Selection, double-click, create
		/// and Validate update it.
		/// </summary>
		public int SelectedAttributeID;

		// ---------------------------------------------------------------------------
		//  The data object
		// ---------------------------------------------------------------------------

		public TrlCore_SqlTable_VoterAttribute sqlvoterattribute;

		// ---------------------------------------------------------------------------
		//  Constructor.
		// ---------------------------------------------------------------------------

		public TrlDesk_Compact_SelectAttribute(TrlCore_Context context, Control controlOwner)
			: base(context, controlOwner)
		{
			this.WindowId = 51849;
			this.WindowPreferenceVersion = 1;
			this.ShowToolStrip = true;
			// All navigation in this panel uses this one table object, so its field properties
			// (AttributeId, IsFolder, AttributeParentId) always describe whichever row was located
			// last.
			sqlvoterattribute = context.global.sqldatabasePrimary.sqlvoterattribute.GetReference();
		}

		// ---------------------------------------------------------------------------
		//  Load the list box
		// ---------------------------------------------------------------------------

		public void Load(int intParentID)
		{
			ListViewItem listviewitem;
			// The loop below moves the table through every view row, so the current row is saved
			// here and restored at the end. Without that, PrepareControls' SetPathText after Load
			// would show the last scanned row instead of the row it had located.
			DataRow drow = sqlvoterattribute.drow;

			ctlAttributeList.Items.Clear();

			// Makes one pass over the whole view and keeps only rows whose parent ID matches, so
			// items appear in view order.
			for (int i = 0; i < sqlvoterattribute.dataview.Count; i++)
			{
				sqlvoterattribute.GetDataThruView(i);

				if (sqlvoterattribute.AttributeParentId.Data != intParentID)
					continue;

				listviewitem = new ListViewItem("");

				// Index 1 is the folder icon and 0 is the attribute icon, matching the order in
				// which PrepareControls fills the image list.
				if (sqlvoterattribute.IsFolder.Data)
					listviewitem.ImageIndex = 1;
				else
					listviewitem.ImageIndex = 0;

				listviewitem.Text = sqlvoterattribute.AttributeName.Text;
				// The attribute ID is kept in Tag; the handlers cast it back to int and pass it to
				// FindRow.
				listviewitem.Tag = sqlvoterattribute.AttributeId.Data;
				
				ctlAttributeList.Items.Add(listviewitem);

				if (sqlvoterattribute.AttributeId.Data == SelectedAttributeID)
				{
					// The flag is raised only while the item is selected in code, and finally
					// clears it even if selecting throws. If selection events were handled here,
					// OnSelectedIndexChanged would call FindRow and move the row this loop is
					// reading.
					ctlAttributeList.Extension.SkipEventProcessing = true;

					try
					{
						listviewitem.Selected = true;
					}
					finally
					{
						ctlAttributeList.Extension.SkipEventProcessing = false;
					}
				}
			}
			ctlAttributeList.Refresh();

			sqlvoterattribute.GetData(drow);
		}

		// ---------------------------------------------------------------------------
		//  Add a new.
		// ---------------------------------------------------------------------------

		public void OnClickNew(object sender, EventArgs evArgs)
		{
			TrlDesk_Compact_VoterAttributeCreate dlg;
			ListViewItem item;
			DialogResult dlgresult;

			dlg = new TrlDesk_Compact_VoterAttributeCreate(context, this);

			// The dialog gets this same table object. The code after OK reads the new attribute's
			// name, folder flag and ID from the table's current row, so the dialog must leave that
			// row on the record it created.
			dlg.sqlvoterattribute = this.sqlvoterattribute;
			dlg.ParentAttributeID = CurrentParentID;
			dlgresult = dlg.LaunchAsModalDialog();

			// FreeResources runs on both paths: after a cancel that returns early, and after OK.
			try
			{
				if (dlgresult != DialogResult.OK)
					return;
			}
			finally
			{
				dlg.FreeResources();
			}

			item = new ListViewItem("");

			if (sqlvoterattribute.IsFolder.Data)
				item.ImageIndex = 1;
			else
				item.ImageIndex = 0;

			item.Text = sqlvoterattribute.AttributeName.Text;
			item.Tag = sqlvoterattribute.AttributeId.Data;
			// The new item is inserted in order and then sorted again below; selecting it is
			// guarded by the same event flag that Load uses.
			ctlAttributeList.InsertInSequence(item);

			ctlAttributeList.Extension.SkipEventProcessing = true;
			try
			{
				item.Selected = true;
			}
			finally
			{
				ctlAttributeList.Extension.SkipEventProcessing = false;
			}

			ctlAttributeList.Refresh();
			ctlAttributeList.Sort();
			SetPathText();
			SelectedAttributeID = sqlvoterattribute.AttributeId.Data;
		}

		// ---------------------------------------------------------------------------
		//  Navigate up one folder.
		// ---------------------------------------------------------------------------

		public void OnClickUpFolder(object sender, EventArgs evArgs)
		{
			// The root (ID 1) has no parent to move to.
			if (CurrentParentID == 1)
				return;

			// Moving up takes two lookups. Example: while viewing folder 7 whose parent is 3,
			// FindRow(7) reads parent 3, then FindRow(3) makes folder 3 the current row, so
			// CurrentParentID becomes 3 and its children are listed.
			sqlvoterattribute.FindRow(CurrentParentID);
			
			if (sqlvoterattribute.drow == null)
				throw new ExtCore_Exception(null);

			sqlvoterattribute.FindRow(sqlvoterattribute.AttributeParentId.Data);

			if (sqlvoterattribute.drow == null)
				throw new ExtCore_Exception(null);

			// The path label shows the folder being entered, because SetPathText runs while that
			// folder is the current row.
			SetPathText();

			CurrentParentID = sqlvoterattribute.AttributeId.Data;
			Load(CurrentParentID);
		}

		// ---------------------------------------------------------------------------
		//  Double click.
		// ---------------------------------------------------------------------------

		public void OnDoubleClick(object sender, EventArgs evArgs)
		{
			// The list has MultiSelect off, so this returns only when nothing is selected.
			if (ctlAttributeList.SelectedItems.Count != 1)
				return;

			ListViewItem listviewitem = ctlAttributeList.SelectedItems[0];

			sqlvoterattribute.FindRow((int)listviewitem.Tag);

			if (sqlvoterattribute.drow == null)
				throw new ExtCore_Exception(null);

			SetPathText();

			SelectedAttributeID = sqlvoterattribute.AttributeId.Data;

			// A folder is opened in place. A leaf closes the panel with OK, and
			// SelectedAttributeID already holds its ID.
			if (sqlvoterattribute.IsFolder.Data)
			{
				CurrentParentID = sqlvoterattribute.AttributeId.Data;
				Load(sqlvoterattribute.AttributeId.Data);
			}
			else
				ReturnToParentForm(DialogResult.OK);
		}

		// ---------------------------------------------------------------------------
		//  Selected index changed.
		// ---------------------------------------------------------------------------

		public void OnSelectedIndexChanged(object sender, EventArgs eventargs)
		{
			// An empty selection leaves the previous SelectedAttributeID and path text unchanged.
			if (ctlAttributeList.SelectedItems.Count == 0)
				return;

			ListViewItem listviewitem = ctlAttributeList.SelectedItems[0];
			ListViewItem.ListViewSubItem listviewitemsubitem = listviewitem.SubItems[0];

			sqlvoterattribute.FindRow((int)listviewitem.Tag);

			SetPathText();

			SelectedAttributeID = sqlvoterattribute.AttributeId.Data;
		}

		// ---------------------------------------------------------------------------
		//  Create the form.
		// ---------------------------------------------------------------------------

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			ImageList imagelist = new ImageList();
			
			this.Text = "Select Attribute";
			 this.SupportsResizing = true;

			layout.OpenColumn(60);

			layout.OpenGroup("Full Attribute Path");
			ctlPath = layout.CreateLabel("", 380, 40);
			ctlPath.SetFontBold();
			layout.CloseGroup();

			layout.NewLine();
			layout.y += 5;

			ctlAttributeList = layout.CreateListView(400, 200);
			ctlAttributeList.AnchorAllSides();
			ctlAttributeList.FullRowSelect = true;
			ctlAttributeList.HideSelection = false;
			ctlAttributeList.AllowColumnReorder = true;
			ctlAttributeList.MultiSelect = false;
			ctlAttributeList.Name = "listviewFormatSave";
			ctlAttributeList.TabIndex = 0;
			ctlAttributeList.View = View.List;
			ctlAttributeList.Scrollable = true;
			ctlAttributeList.GridLines = true;

			ctlAttributeList.AddHeader("Attribute Name", 150);

			// The order of these images fixes the icon indexes used in Load and OnClickNew: 0 for
			// attributes and 1 for folders.
			imagelist.Images.Add(ExtDesk_Icon.properties16);
			imagelist.Images.Add(ExtDesk_Icon.folder_closed16);
			ctlAttributeList.SmallImageList = imagelist;

			layout.NewLine();

			layout.CloseColumn();
			
			// ------------------------------------
			// Load the initial parent
			// ------------------------------------

			if (SelectedAttributeID == 0)
			{
				// read last parent id from preference
				CurrentParentID = ExtCore_User.GetRegistryInt(context, 46328, 0, 1);

				// if not found default to root
				sqlvoterattribute.FindRow(CurrentParentID);
				
				if (sqlvoterattribute.drow == null)
				{
					// If the saved folder no longer exists, the root is used instead; a missing
					// root is an error.
					CurrentParentID = 1;
					sqlvoterattribute.FindRow(CurrentParentID);

					if (sqlvoterattribute.drow == null)
						throw new ExtCore_Exception(null);
				}
			}
			else
			{
				sqlvoterattribute.FindRow(SelectedAttributeID);
				
				if (sqlvoterattribute.drow == null)
					throw new ExtCore_Exception(null);

				// With a preselected attribute, its parent folder is opened so the attribute is
				// listed, and Load selects it.
				CurrentParentID = sqlvoterattribute.AttributeParentId.Data;
			}

			// ------------------------------------
			//  Load the atttributes
			// ------------------------------------

			Load(CurrentParentID);
			SetPathText();

			// The handlers are registered after the first Load, so the initial fill and
			// preselection do not trigger them.
			ctlAttributeList.RegisterDoubleClick(OnDoubleClick);
			ctlAttributeList.RegisterSelectedIndexChanged(OnSelectedIndexChanged);
		}


		// ---------------------------------------------------------------------------
		//  Add the toolstrip buttons.
		// ---------------------------------------------------------------------------

		public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
		{
			ctlNew = toolstrip.AddButton("New", "Create new attribute in current folder", ExtDesk_Icon.field_insertb16, OnClickNew);
			ctlUpFolder = toolstrip.AddButton(null, "", ExtDesk_Icon.up_folder16, OnClickUpFolder);
			// ctlNew is disabled when attribute customization is not allowed, and the up-folder
			// button is disabled at the root.
			SetToolStripButtonStatus();
		}


		// ---------------------------------------------------------------------------
		//  Set the path text.
		// ---------------------------------------------------------------------------

		public void SetPathText()
		{
			// GetFullName describes the table's current row, so callers must locate the intended
			// row first.
			ctlPath.Text = sqlvoterattribute.GetFullName();
		}


		// ---------------------------------------------------------------------------
		//  Set the toolstrip buttons.
		// ---------------------------------------------------------------------------

		public void SetToolStripButtonStatus()
		{
			// This method only ever disables ctlNew; it never enables it.
			if (!context.global.AllowCustomization_Attributes)
				ctlNew.Enabled = false;

			if (CurrentParentID == 1)
				ctlUpFolder.Enabled = false;
			else
				ctlUpFolder.Enabled = true;
		}

		// ---------------------------------------------------------------------------
		//  Validate entries.
		// ---------------------------------------------------------------------------

		protected override DialogResult Validate(object sender, EventArgs evArgs)
		{
			// Returning Abort after the message rejects the entry instead of accepting it.
			if (ctlAttributeList.SelectedItems.Count != 1)
			{
				ExtDesk_Util.DisplayError("Attribute not selected -- please select the desired attribute.");
				return(DialogResult.Abort);
			}

			ListViewItem listviewitem = ctlAttributeList.SelectedItems[0];

			sqlvoterattribute.FindRow((int)listviewitem.Tag);

			if (sqlvoterattribute.drow == null)
				throw new ExtCore_Exception(null);

			// Folders can be browsed but not chosen.
			if (sqlvoterattribute.IsFolder.Data)
			{
				ExtDesk_Util.DisplayError("Attribute \"" + sqlvoterattribute.AttributeName.Text + "\" is a folder -- please select an attribute that is not a folder.");
				return(DialogResult.Abort);
			}

			SelectedAttributeID = sqlvoterattribute.AttributeId.Data;

			// Saves the open folder under the same preference key that PrepareControls reads when
			// no attribute is preselected.
			ExtCore_User.SetRegistryInt(context, 46328, CurrentParentID);

			return(DialogResult.OK);
		}

		// ---------------------------------------------------------------------------
		//  VerifyParameters
		// ---------------------------------------------------------------------------

		public override void VerifyParameters()
		{
		}
	}
}
