using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DateTime = System.DateTime;
using System.Data;

namespace ExtDeskNet
{
	public class ExtDesk_TreeGridUnit_Attribute : ExtDesk_TreeGridUnit
	{
		#region Public Instance Attributes
		public bool AllowAttributeUpdates { get; set; } = true;

		public bool CellFormatting { get; set; }

		public bool DisableCheckAllChildrenOperation { get; set; }

		public bool DisableDeleteWhenChecked { get; set; }

		public bool InitializingTree { get; set; }

		public string OwnerTitle { get; set; }

		public ExtDesk_Delegate_AttributeMerge EventHandler_AttributeMerge { get; set; }

		public ExtCore.ExtCore_Delegate_IsAttributeInUse EventHandler_IsAttributeInUse { get; set; }

		public ExtCore.ExtCore_Delegate_IsAttributeDeletable EventHandler_IsNodeDeletable { get; set; }

		public ExtCore.ExtCore_Delegate_MoveAttribute EventHandler_MoveAttribute { get; set; }

		public ExtCore.ExtCore_Delegate_NoParms IncludeCountChanged { get; set; }

		public ExtCore.ExtCore_Delegate_PropertiesSelected EventHandler_PropertiesSelected { get; set; }

		public ExtCore.ExtCore_SqlTable sqltableAttribute { get; set; }

		public ExtCore.ExtCore_SqlTable sqltableAttributeAssignment { get; set; }

		public ExtCore.ExtCore_SqlTable sqltableAttributeProfile { get; set; }

		#endregion Public Instance Attributes

		#region Protected Instance Attributes

		public object DragSourceObject { get; set; }

		public Rectangle rectangleDragFromMouseDown { get; set; }
		#endregion Protected Instance Attributes
		#region Constructors
		public ExtDesk_TreeGridUnit_Attribute(ExtCore.ExtCore_Context context) : base(context)
		{
		}
		#endregion Constructors

		#region Public Instance Methods

		public virtual void ActionHideFolder(object sender, EventArgs evArgs)
        {
			ExtCore.ExtCore_SqlConn _sqlconn = null;

			ExtDesk_TreeGridNode treegridnode = (ExtDesk_TreeGridNode)((ExtDesk_ToolStripMenuItem)sender).Tag;
			int intAttribute = (int)treegridnode.Tag;

			if (VerifyAttributeExistence(treegridnode, out string strValue) != 0) return;

			sqltableAttributeProfile.SqlInitialize();
			sqltableAttributeProfile.descintegerUserId.Data = context.global.LogonUserIdFromUserTable;
			sqltableAttributeProfile.descintegerAttributeKey.Data = intAttribute;
			sqltableAttributeProfile.descboolHide.Data = true;
			sqltableAttributeProfile.BeginAuditTran(ref _sqlconn, sqltableAttributeProfile.TableId, 0,
				"Hide attribute folder");
			sqltableAttributeProfile.SqlInsert(_sqlconn);
			sqltableAttributeProfile.CommitAuditTran(ref _sqlconn);
			sqltableAttributeProfile.CreateDataRow();

			treegridnode.SetValue(HiddenColumn, "H");
			if (!ShowHidden)
				treegridnode._parent.Nodes.Remove(treegridnode);
		}

		public virtual void ActionHideItem(object sender, EventArgs evArgs)
		{
			ExtCore.ExtCore_SqlConn _sqlconn = null;
			ExtDesk_TreeGridNode treegridnode = (ExtDesk_TreeGridNode)((ExtDesk_ToolStripMenuItem)sender).Tag;
			int attributeId = (int)treegridnode.Tag;

			if (VerifyAttributeExistence(treegridnode, out String strValue) != 0) return;

			sqltableAttributeProfile.SqlInitialize();
			sqltableAttributeProfile.descintegerUserId.Data = context.global.LogonUserIdFromUserTable;
			sqltableAttributeProfile.descintegerAttributeKey.Data = attributeId;
			sqltableAttributeProfile.descboolHide.Data = true;
			sqltableAttributeProfile.BeginAuditTran(ref _sqlconn, sqltableAttributeProfile.TableId, 0, "Hide attribute folder");
			sqltableAttributeProfile.SqlInsert(_sqlconn);
			sqltableAttributeProfile.CommitAuditTran(ref _sqlconn);
			sqltableAttributeProfile.CreateDataRow();

			treegridnode.SetValue(HiddenColumn, "H");
			if (!ShowHidden)
				treegridnode._parent.Nodes.Remove(treegridnode);
		}

		public virtual void ActionProperties(int intAttributeID)
		{
			;
		}

		protected virtual void DeleteAssignmentsforDeletedContacts(ExtCore.ExtCore_SqlConn sqlconn, 
			int intAttributeId)
		{
			;
		}


		protected override void Dispose(bool disposing)
		{
			if (IsDisposed)
				return;

			if (disposing)
			{
				EventHandler_AttributeMerge = null;
				EventHandler_IsNodeDeletable = null;
				EventHandler_MoveAttribute = null;
				EventHandler_PropertiesSelected = null;
			}

			base.Dispose(disposing);
		}

		public bool IfAnyChecked()
		{
			return treegridview.IfAnyChecked(treegridview.Nodes);
		}

		public virtual bool IsAttributeInUse(int intId)
		{
			sqltableAttributeAssignment.AltWhere(sqltableAttributeAssignment.descintegerAttributeKey, "=", intId);
			if (sqltableAttributeAssignment.GetCount() != 0) return true;

			if (context.global.IsAttributeInUse(intId))
				return true;

			return false;
		}

		public bool IsAttributeInUseInFormat(ExtDesk_TreeGridNode treegridnode, int intAttributeId)
		{
			ExtCore.ExtCore_SqlTable_FormatDetail sqltableFormatDetail = new ExtCore.ExtCore_SqlTable_FormatDetail(context);
			sqltableFormatDetail.Join_FormatHeader();
			sqltableFormatDetail.SelectColumn(sqltableFormatDetail.sqlformatheader.FormatHeaderId);
			sqltableFormatDetail.SelectColumn(sqltableFormatDetail.sqlformatheader.Name);
			sqltableFormatDetail.SetOrder(sqltableFormatDetail.sqlformatheader.Name, sqltableFormatDetail.sqlformatheader.FormatHeaderId);
			sqltableFormatDetail.AltWhere(sqltableFormatDetail.AttributeId, "=", intAttributeId);
			sqltableFormatDetail.SqlLoad();

			if (sqltableFormatDetail.dtable.Rows.Count == 0)
				return false;
			String strMessage = "Attribute \"" + treegridnode.GetTreeValue() + "\" cannot be merged into another attribute because it is currently in use within the following list formats:  ";
			strMessage += "\n";
			for (int i = 0; i < sqltableFormatDetail.dtable.Rows.Count; i++)
			{
				sqltableFormatDetail.GetData(i);
				strMessage += "\n";
				strMessage += sqltableFormatDetail.sqlformatheader.Name.Text;
			}

			ExtDesk_MessageBox.DisplayError(strMessage);
			return true;

		}

		public override bool IsDataPresent()
		{
			if (sqltableAttributeAssignment == null) return false;

			if (sqltableAttributeAssignment.dtable == null) return false;

			if (sqltableAttributeAssignment.dtable.ActiveRowCount != 0)
				return true;

			return false;
		}

		public void Merge(ExtDesk_TreeGridNode treegridnodeDest, ExtDesk_TreeGridNode treegridnodeSource)
		{
			if (EventHandler_AttributeMerge == null || treegridnodeSource.IsFolder)
			{
				ExtDesk_MessageBox.DisplayError("\"" + treegridnodeDest.GetTreeValue() + "\" is not a folder.  Move operation ignored.");
				return;
			}

			EventHandler_AttributeMerge(treegridnodeDest, treegridnodeSource);
		}

		public void MergeCallBack(ExtDesk_TreeGridNode treegridnodeDest, ExtDesk_TreeGridNode treegridnodeSource)
		{
			ExtDesk_TreeGridNode treegridnodeParent = treegridnodeSource.Parent;
			int intSourceId = (int)treegridnodeSource.Tag;
			bool boolSource = treegridnodeSource.Checked;

			treegridnodeParent.Remove(treegridnodeSource);
			if (boolSource)
			{
				treegridnodeParent.NumberChildNodesChecked--;
				if (treegridnodeParent.NumberChildNodesChecked != treegridnodeParent.CalculateChildNodesChecked())
					throw new ExtCore.ExtCore_Exception();
				if (!treegridnodeDest.Checked)
					treegridnodeDest.Check(true);
			}

			treegridnodeDest.Selected = true;
		}

		public void MoveNode(ExtDesk_TreeGridNode treegridnodeNewParent, ExtDesk_TreeGridNode treegridnodeChild)
		{
			ExtCore.ExtCore_SqlConn _sqlconn = null;

			if (EventHandler_MoveAttribute == null)
				throw new ExtCore.ExtCore_Exception();

			int intParentId = (int)treegridnodeNewParent.Tag;
			int intChildId = (int)treegridnodeChild.Tag;
			sqltableAttribute.FindRow(intChildId);
			if (sqltableAttribute.drow == null)
				throw new ExtCore.ExtCore_Exception();
			string strChildName = treegridnodeChild.GetTreeValue();
			sqltableAttribute.BeginAuditTran(ref _sqlconn, 0, 0,
				"Move attribute \"" + strChildName + "\" to folder \"" + treegridnodeNewParent.GetTreeValue() + "\"");

			EventHandler_MoveAttribute(context, _sqlconn, intParentId, intChildId);
			sqltableAttribute.descintegerParentKey.Data = intParentId;
			sqltableAttribute.CommitAuditTran(ref _sqlconn);
			sqltableAttribute.SetData();

			ExtDesk_DataGridViewCheckBoxCell cellTemp = treegridnodeChild.GetIncludeCell();
			bool boolChecked = treegridnodeChild.Checked;
			bool boolOriginalCheckValue = (bool)cellTemp.OriginalValue;

			ExtDesk_DataGridViewCalendarCell calendardatasetcellTemp = treegridnodeChild.GetCalendarDateSetCell();
			object objCalendarCellValue = calendardatasetcellTemp.Value;
			object objCalendarCellOriginalValue = calendardatasetcellTemp.OriginalValue;
			ExtDesk_DataGridViewTextBoxCell cellValue = treegridnodeChild.GetValueCell();

			object objValueCellValue = cellValue.Value;
			object objValueCellOriginalValue = cellValue.OriginalValue;
			if (boolChecked) treegridnodeChild.Uncheck(true);
			treegridview.VerifyChildNodeCheckedCount();
			treegridnodeChild.Parent.Remove(treegridnodeChild);
			treegridview.VerifyChildNodeCheckedCount();
			treegridnodeChild._level = -1;
			treegridnodeNewParent.Insert(treegridnodeChild, strChildName);
			cellTemp = treegridnodeChild.GetIncludeCell();
			if (boolChecked) treegridnodeChild.Check(true);
			cellTemp.OriginalValue = boolOriginalCheckValue;

			calendardatasetcellTemp = treegridnodeChild.GetCalendarDateSetCell();
			calendardatasetcellTemp.Value = objCalendarCellValue;
			calendardatasetcellTemp.OriginalValue = objCalendarCellOriginalValue;
			cellValue = treegridnodeChild.GetValueCell();

			cellValue.Value = objValueCellValue;
			cellValue.OriginalValue = objValueCellOriginalValue;

			treegridnodeChild.SetTreeValue(strChildName);
			treegridview.VerifyChildNodeCheckedCount();
		}

		protected void OnCellDirty(object sender, EventArgs eventargs)
		{
			if (treegridview.CurrentCell is DataGridViewCheckBoxCell)
				if (treegridview.IsCurrentCellDirty)
					treegridview.CommitEdit(DataGridViewDataErrorContexts.Commit);

			if (treegridview.CurrentCell is ExtDesk_DataGridViewCalendarCell calendarcell)
				if (treegridview.IsCurrentCellDirty)
					treegridview.CommitEdit(DataGridViewDataErrorContexts.Commit);

			if (treegridview.CurrentCell is ExtDesk_DataGridViewTextBoxCell textboxcell)
				if (treegridview.IsCurrentCellDirty)
					treegridview.CommitEdit(DataGridViewDataErrorContexts.Commit);
		}

		public void OnClick_CheckAllChildren(object sender, EventArgs evArgs)
		{
			ExtDesk_TreeGridNode treegridnode = (ExtDesk_TreeGridNode)((ExtDesk_ToolStripMenuItem)sender).Tag;

			if (VerifyAttributeExistence(treegridnode) != 0) return;

			CellFormatting = true;
			treegridview.ProcessNodeUpdatedHandler = true;
			treegridnode.CheckAllChildren();
			treegridview.ProcessNodeUpdatedHandler = false;
			CellFormatting = false;
			if (IncludeCountChanged != null)
				IncludeCountChanged();
		}

		public void OnClick_Delete(object sender, EventArgs evArgs)
		{
			bool boolChecked;
			ExtCore.ExtCore_SqlConn _sqlconn = null;
			ExtDesk_TreeGridNode treegridnode = (ExtDesk_TreeGridNode)((ExtDesk_ToolStripMenuItem)sender).Tag;
			ExtDesk_TreeGridNode treegridnodeParent;

			int intAttribute = (int)treegridnode.Tag;

			DataGridViewCell cellValue = treegridnode.cells[0];

			if (VerifyAttributeExistence(treegridnode) != 0) return;

			if (ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel("Attribute \"" + cellValue.Value.ToString() + "\" will be deleted.")
				== DialogResult.Cancel)
				return;

			sqltableAttribute.AltWhere(sqltableAttribute.descintegerParentKey, "=", intAttribute);
			if (sqltableAttribute.GetCount(_sqlconn) != 0)
			{
				ExtDesk_MessageBox.DisplayError("Attribute \"" + cellValue.Value.ToString() + "\" has child attributes, cannot delete.");
				return;
			}


			if (IsAttributeInUse(intAttribute))
			{
				ExtDesk_MessageBox.DisplayError("Attribute \"" + cellValue.Value.ToString() + "\" is in use -- cannot delete.");
				return;
			}

			if (EventHandler_IsAttributeInUse != null)
				if (EventHandler_IsAttributeInUse(context, intAttribute))
					return;


			treegridnodeParent = treegridnode.Parent;
			boolChecked = treegridnode.Checked;
			string strMessage = "Attribute Deleted: " + cellValue.Value.ToString() + " [" + intAttribute.ToString() + "]";
			sqltableAttribute.BeginAuditTran(ref _sqlconn, sqltableAttribute.TableId, intAttribute, strMessage);

			ExtCore.ExtCore_SqlTable_FormatDetail sqltableFormatDetail = new ExtCore.ExtCore_SqlTable_FormatDetail(context);
			sqltableFormatDetail.AltWhere(sqltableFormatDetail.AttributeId, "=", intAttribute);
			sqltableFormatDetail.WhereAndNotNull(sqltableFormatDetail.AttributeId);
			sqltableFormatDetail.SqlDelete(_sqlconn);

			if (sqltableAttributeProfile != null)
            {
				sqltableAttributeProfile.AltWhere(sqltableAttributeProfile.descintegerAttributeKey, "=", intAttribute);
				sqltableAttributeProfile.SqlDelete(_sqlconn);
			}

			DeleteAssignmentsforDeletedContacts(_sqlconn, intAttribute);
			sqltableAttribute.SqlDelete(_sqlconn, intAttribute);
			sqltableAttribute.CommitAuditTran(ref _sqlconn);
			sqltableAttribute.DeleteDataRow(intAttribute);


			treegridnodeParent.Remove(treegridnode);
			if (boolChecked)
			{
				treegridnodeParent.NumberChildNodesChecked--;
				if (treegridnodeParent.NumberChildNodesChecked != treegridnodeParent.CalculateChildNodesChecked())
					throw new ExtCore.ExtCore_Exception();
			}
		}

		public void OnClick_ExpandAll(object sender, EventArgs evArgs)
		{
			ExtDesk_TreeGridNode treegridnode = (ExtDesk_TreeGridNode)((ExtDesk_ToolStripMenuItem)sender).Tag;
		}

		public void OnClick_HideFolder(object sender, EventArgs evArgs)
		{
			ActionHideFolder(sender, evArgs);
		}

		public void OnClick_HideItem(object sender, EventArgs evArgs)
		{
			ActionHideItem(sender, evArgs);
		}

		public void OnClick_InsertFolder(object sender, EventArgs evArgs)
		{
			ExtDesk_TreeGridNode treegridnode = (ExtDesk_TreeGridNode)((ExtDesk_ToolStripMenuItem)sender).Tag;

			int intAttribute = (int)treegridnode.Tag;

			if (VerifyAttributeExistence(treegridnode) != 0) return;

			ExtDesk_Compact_AttributeInsertFolder formInsertFolder = new ExtDesk_Compact_AttributeInsertFolder(context, null);
			formInsertFolder.sqltableAttribute = sqltableAttribute;
			formInsertFolder.TreegridnodeParent = treegridnode;
			formInsertFolder.Treegridview = treegridview;
			formInsertFolder.LaunchAsModalDialog();
			formInsertFolder.FreeResources();
		}

		public void OnClick_InsertItem(object sender, EventArgs evArgs)
		{
			ExtDesk_TreeGridNode treegridnode = (ExtDesk_TreeGridNode)((ExtDesk_ToolStripMenuItem)sender).Tag;

			int intAttributeID = (int)treegridnode.Tag;

			if (VerifyAttributeExistence(treegridnode) != 0) return;

			ExtDesk_Compact_AttributeInsertItem formInsertItem = new ExtDesk_Compact_AttributeInsertItem(context, null);
			formInsertItem.sqltableAttribute = sqltableAttribute;
			formInsertItem.TreegridnodeParent = treegridnode;
			formInsertItem.Treegridview = treegridview;
			formInsertItem.LaunchAsModalDialog();
			formInsertItem.FreeResources();
		}

		public void OnClick_Properties(object sender, EventArgs evArgs)
		{
			ExtDesk_TreeGridNode treegridnode = (ExtDesk_TreeGridNode)((ExtDesk_ToolStripMenuItem)sender).Tag;
			int intAttribute = (int)treegridnode.Tag;

			if (VerifyAttributeExistence(treegridnode) != 0) return;
			EventHandler_PropertiesSelected(intAttribute);
		}

		public void OnClick_Rename(object sender, EventArgs evArgs)
		{
			ExtDesk_TreeGridNode treegridnode = (ExtDesk_TreeGridNode)((ExtDesk_ToolStripMenuItem)sender).Tag;
			int intAttribute = (int)treegridnode.Tag;

			if (VerifyAttributeExistence(treegridnode) != 0) return;

			ExtDesk_Compact_AttributeRename formRename =
				new ExtDesk_Compact_AttributeRename(context, this);
			formRename.sqltableAttribute = sqltableAttribute;
			formRename.IntAttribute = intAttribute;
			formRename.Treegridnode = treegridnode;
			formRename.LaunchAsModalDialog();
			formRename.FreeResources();
		}

		public void OnClick_UncheckAllChildren(object sender, EventArgs evArgs)
		{
			ExtDesk_TreeGridNode treegridnode = (ExtDesk_TreeGridNode)((ExtDesk_ToolStripMenuItem)sender).Tag;

			if (VerifyAttributeExistence(treegridnode) != 0) return;

			CellFormatting = true;
			treegridview.ProcessNodeUpdatedHandler = true;
			treegridnode.UncheckAllChildren();
			treegridview.ProcessNodeUpdatedHandler = false;
			CellFormatting = false;
			if (IncludeCountChanged != null)
				IncludeCountChanged();
		}

		public void OnClick_UnhideFolder(object sender, EventArgs evArgs)
		{
			ExtCore.ExtCore_SqlConn _sqlconn = null;

			ExtDesk_TreeGridNode treegridnode = (ExtDesk_TreeGridNode)((ExtDesk_ToolStripMenuItem)sender).Tag;
			int intAttribute = (int)treegridnode.Tag;

			if (VerifyAttributeExistence(treegridnode, out string strValue) != 0) return;

			sqltableAttributeProfile.FindRowUsingViewKeys(intAttribute);
			if (sqltableAttributeProfile.drow != null)
				sqltableAttributeProfile.DeleteDataRow(sqltableAttributeProfile.drow);
			sqltableAttributeProfile.BeginAuditTran(
				ref _sqlconn,
				sqltableAttributeProfile.TableId,
				0,
				"Unhide attribute folder");
			sqltableAttributeProfile.AllowZeroRowsDeleted = true;
			sqltableAttributeProfile.AltWhere(
				sqltableAttributeProfile.descintegerUserId,
				"=",
				context.global.LogonUserIdFromUserTable);
			sqltableAttributeProfile.AltWhereAnd(
				sqltableAttributeProfile.descintegerAttributeKey,
				"=",
				intAttribute);
			sqltableAttributeProfile.SqlDelete(_sqlconn);
			sqltableAttributeProfile.AllowZeroRowsDeleted = false;
			sqltableAttributeProfile.CommitAuditTran(ref _sqlconn);

			treegridnode.SetValue(HiddenColumn, "");
		}

		public void OnClick_UnhideItem(object sender, EventArgs evArgs)
		{
			ExtCore.ExtCore_SqlConn _sqlconn = null;
			ExtDesk_TreeGridNode treegridnode = (ExtDesk_TreeGridNode)((ExtDesk_ToolStripMenuItem)sender).Tag;
			int intAttribute = (int)treegridnode.Tag;

			if (VerifyAttributeExistence(treegridnode, out String strValue) != 0) return;

			sqltableAttributeProfile.FindRowUsingViewKeys(intAttribute);
			if (sqltableAttributeProfile.drow != null)
				sqltableAttributeProfile.DeleteDataRow(sqltableAttributeProfile.drow);
			sqltableAttributeProfile.BeginAuditTran(
				ref _sqlconn,
				sqltableAttributeProfile.TableId,
				0,
				"Unhide attribute folder");
			sqltableAttributeProfile.AllowZeroRowsDeleted = true;
			sqltableAttributeProfile.AltWhere(
				sqltableAttributeProfile.descintegerUserId,
				"=",
				context.global.LogonUserIdFromUserTable);
			sqltableAttributeProfile.AltWhereAnd(
				sqltableAttributeProfile.descintegerAttributeKey,
				"=",
				intAttribute);
			sqltableAttributeProfile.SqlDelete(_sqlconn);
			sqltableAttributeProfile.AllowZeroRowsDeleted = false;
			sqltableAttributeProfile.CommitAuditTran(ref _sqlconn);

			treegridnode.SetValue(HiddenColumn, "");
		}

		public void OnCollapse(object sender, ExtDesk_TreeGridCollapsedEventArgs treegridcollapsedeventargs)
		{
			sqltableAttribute.FindRow((int)treegridcollapsedeventargs.EventNode.Tag);
			if (sqltableAttribute.drow == null)
			{
				ExtDesk_MessageBox.DisplayError("Attribute folder appears to have been deleted, probably from another window -- cannot complete normal processing.");
				return;
			}
			sqltableAttribute.descboolExpanded.Data = false;
			sqltableAttribute.descboolExpanded.Modified = true;
			sqltableAttribute.SetData();
			treegridcollapsedeventargs.EventNode.ImageIndex = 0;
		}

		public void OnContextMenu(object sender,
			MouseEventArgs mouseeventargs)
		{
			bool boolReturn = false;
			bool boolShowContextMenu = false;
			if (ProcessingContextMenu) return;
			try
			{
				ProcessingContextMenu = true;
				DataGridView.HitTestInfo hittestinfo = treegridview.HitTest(mouseeventargs.X, mouseeventargs.Y);
				if (hittestinfo.RowIndex == -1) return;
				if (mouseeventargs.Button == MouseButtons.Right)
				{
					bool boolItemDeletable;
					ImageList imagelist = new ImageList();
					imagelist.Images.Add(ExtDesk_Icon.delete_x16);
					imagelist.Images.Add(ExtDesk_Icon.folder_closed16);
					imagelist.Images.Add(ExtDesk_Icon.folder_options16);
					imagelist.Images.Add(ExtDesk_Icon.properties16);
					if (ContextMenuStripAnchor != null)
					{
						ContextMenuStripAnchor.Dispose();
						ContextMenuStripAnchor = null;
					}
					ExtDesk_ContextMenuStrip contextmenustrip =
						new ExtDesk_ContextMenuStrip(context);
					ContextMenuStripAnchor = contextmenustrip;
					contextmenustrip.ImageList = imagelist;

					ExtDesk_TreeGridNode treegridnode =
						(ExtDesk_TreeGridNode)treegridview.GetNodeForRow(hittestinfo.RowIndex);
					treegridnode.Selected = true;

					if (sqltableAttributeProfile != null)
                    {
						int intAttribute = (int)treegridnode.Tag;
						sqltableAttributeProfile.FindRowUsingViewKeys(intAttribute);
						boolReturn = false;
						if (sqltableAttributeProfile.descboolHide.Data)
							boolReturn = true;
                    }

					boolItemDeletable = true;
					if (EventHandler_IsNodeDeletable != null)
						boolItemDeletable = EventHandler_IsNodeDeletable(context, (int)treegridnode.Tag);
					DataGridViewCell cellTreeButton = treegridview[0, hittestinfo.RowIndex];

					if (treegridnode.IsFolder)
					{
						ExtDesk_ToolStripMenuItem menuItem =
							contextmenustrip.CreateMenuItem(1, "Check all children", treegridnode,
															new EventHandler(OnClick_CheckAllChildren));
						if (treegridnode.NumberChildNodesChecked == treegridnode.Nodes.Count)
							menuItem.Enabled = false;
						if (DisableCheckAllChildrenOperation) menuItem.Enabled = false;

						menuItem =
							contextmenustrip.CreateMenuItem(1, "Uncheck all children", treegridnode,
															new EventHandler(OnClick_UncheckAllChildren));
						if (DisableCheckAllChildrenOperation) menuItem.Enabled = false;

						if (context.global.Developer)
							menuItem =
								contextmenustrip.CreateMenuItem(1, "Expand All", treegridnode,
																new EventHandler(OnClick_ExpandAll));

						if (treegridnode.NumberChildNodesChecked == 0)
							menuItem.Enabled = false;

						if (AllowAttributeUpdates)
						{
							contextmenustrip.CreateDivider();
							contextmenustrip.CreateMenuItem(1, "Insert folder...", treegridnode,
															new EventHandler(OnClick_InsertFolder));

							contextmenustrip.CreateMenuItem(2, "Insert item (attribute)...", treegridnode,
															new EventHandler(OnClick_InsertItem));

							if (EventHandler_PropertiesSelected != null)
								contextmenustrip.CreateMenuItem(3, "Properties ...",
																treegridnode, new EventHandler(OnClick_Properties));

							contextmenustrip.CreateMenuItem(1, "Rename ...",
															treegridnode, new EventHandler(OnClick_Rename));

							menuItem = contextmenustrip.CreateMenuItem(0, "Delete ...",
															treegridnode, new EventHandler(OnClick_Delete));
							if (treegridnode.Nodes.Count != 0)
								boolItemDeletable = false;

							if (!boolItemDeletable)
								menuItem.Enabled = false;
						}

						if (sqltableAttributeProfile != null)
						{
							contextmenustrip.CreateDivider();
							if (boolReturn)
								contextmenustrip.CreateMenuItem(1, "Unhide folder",
																treegridnode, new EventHandler(OnClick_UnhideFolder));
							else
								contextmenustrip.CreateMenuItem(1, "Hide folder",
																treegridnode, new EventHandler(OnClick_HideFolder));
							boolShowContextMenu = true;
						}

						boolShowContextMenu = true;
					}
					else
					{
						if (AllowAttributeUpdates)
						{
							if (EventHandler_PropertiesSelected != null)
								contextmenustrip.CreateMenuItem(3, "Properties ...",
																treegridnode, new EventHandler(OnClick_Properties));

							contextmenustrip.CreateMenuItem(1, "Rename ...",
															treegridnode, new EventHandler(OnClick_Rename));

							ExtDesk_ToolStripMenuItem menuItem =
							contextmenustrip.CreateMenuItem(0, "Delete ...",
															treegridnode, new EventHandler(OnClick_Delete));

							if (DisableDeleteWhenChecked)
                            {
								if (treegridnode.Checked) boolItemDeletable = false;
								if (IncludeDateColumn != null)
									if (treegridnode.Checked_IncludeDate) boolItemDeletable = false;
								if (IncludeValueColumn != null)
									if (treegridnode.Checked_IncludeValue) boolItemDeletable = false;
							}


							if (!boolItemDeletable)
								menuItem.Enabled = false;

							boolShowContextMenu = true;
						}

						if (sqltableAttributeProfile != null)
						{
							contextmenustrip.CreateDivider();
							if (boolReturn)
								contextmenustrip.CreateMenuItem(1, "Unhide item",
													treegridnode, new EventHandler(OnClick_UnhideItem));
							else
								contextmenustrip.CreateMenuItem(1, "Hide item",
													treegridnode, new EventHandler(OnClick_HideItem));
							boolShowContextMenu = true;
						}
					}

					if (boolShowContextMenu)
						contextmenustrip.Show(this, mouseeventargs.Location);
				}
			}
			finally
			{
				ProcessingContextMenu = false;
			}
		}

		public void OnDragDrop(object sender, DragEventArgs drageventargs)
		{
			if (context.global.Processing) return;
			context.global.Processing = true;
			try
			{

				Point clientPoint = treegridview.PointToClient(new Point(drageventargs.X, drageventargs.Y));
				DataGridView.HitTestInfo hittestinfo = treegridview.HitTest(clientPoint.X, clientPoint.Y);
				if (hittestinfo.RowIndex < 0) return;

				ExtDesk_TreeGridNode treegridnodeGridDest =
					(ExtDesk_TreeGridNode)treegridview.Rows[hittestinfo.RowIndex];

				ExtDesk_TreeGridNode treegridnodeDragNode =
					(ExtDesk_TreeGridNode)DragSourceObject;

				if (treegridnodeGridDest == treegridnodeDragNode) return;

				if (!treegridnodeGridDest.IsFolder)
				{
					Merge(treegridnodeGridDest, treegridnodeDragNode);
					return;
				}

				if (treegridnodeGridDest.Nodes == treegridnodeDragNode._owner)
				{
					ExtDesk_MessageBox.DisplayError("Item \"" + treegridnodeDragNode.GetTreeValue()
						+ "\" is already a member of folder \"" + treegridnodeGridDest.GetTreeValue() + "\".  Operation ignored.");
					return;
				}

				if (treegridnodeDragNode.IsFolder)
				{
					int intChildID = (int)treegridnodeDragNode.Tag;
					int intDestId = (int)treegridnodeGridDest.Tag;
					sqltableAttribute.FindRow(intDestId);
					if (sqltableAttribute.drow == null)
					{
						ExtDesk_MessageBox.DisplayError("Source attribute folder appears to have been deleted, probabl from another window -- cannot complete operation.");
						return;
					}

					if (sqltableAttribute.IsDescendantOf(intChildID))
					{
						ExtDesk_MessageBox.DisplayError("Folder \"" + treegridnodeGridDest.GetTreeValue()
							+ "\" is a descendent of folder \"" + treegridnodeDragNode.GetTreeValue()
							+ "\".  Operation not possible, request ignored.");
						return;
					}
				}

				string strChildName = treegridnodeDragNode.GetTreeValue();

				int intIdDestFolder = (int)treegridnodeGridDest.Tag;
				sqltableAttribute.FindRow(intIdDestFolder);
				if (sqltableAttribute.drow == null)
				{
					ExtDesk_MessageBox.DisplayError("Destination attribute folder appears to have been deleted, probabl from another window -- cannot complete operation.");
					return;
				}
				bool boolFound = sqltableAttribute.IsChildOf_Advanced(null, strChildName);


				if (boolFound)
				{
					ExtDesk_MessageBox.DisplayError("Folder \"" + treegridnodeGridDest.GetTreeValue()
				+ "\" already has an item of name \"" + strChildName
				+ "\".  Operation not possible, request ignored.");
					return;
				}

				DialogResult dialogresult = ExtDesk_MessageBox.VerifyIntent("Item \"" + treegridnodeDragNode.GetTreeValue() +
												  "\" will be moved to folder \"" + treegridnodeGridDest.GetTreeValue() + "\"");
				if (dialogresult != DialogResult.OK) return;

				bool boolExpanded = treegridnodeDragNode.IsExpanded;
				if (boolExpanded)
					treegridnodeDragNode.Collapse();

				this.UseWaitCursor = true;
				Application.DoEvents();
				this.Enabled = false;
				try
				{
					MoveNode(treegridnodeGridDest, treegridnodeDragNode);
					if (boolExpanded) treegridnodeDragNode.Expand();
					if (treegridnodeGridDest.IsExpanded)
						treegridnodeDragNode.Selected = true;
					else
						treegridnodeGridDest.Selected = true;
				}
				finally
				{
					this.Enabled = true;
					this.UseWaitCursor = false;
				}
			}
			finally
			{
				context.global.Processing = false;
			}
		}

		public void OnDragOver(object sender, DragEventArgs drageventargs)
		{
			drageventargs.Effect = DragDropEffects.Move;
		}

		public void OnExpand(object sender, ExtDesk_TreeGridExpandedEventArgs treegridexpandedeventargs)
		{
			if (InitializingTree) return;
			if (treegridexpandedeventargs.EventNode.HasChildren)
				treegridexpandedeventargs.EventNode.ImageIndex = 1;
			sqltableAttribute.FindRow((int)treegridexpandedeventargs.EventNode.Tag);
			if (sqltableAttribute.drow == null)
			{
				ExtDesk_MessageBox.DisplayError("Attribute folder appears to have been deleted, probably from another window -- cannot complete normal processing.");
				return;
			}
			sqltableAttribute.descboolExpanded.Data = true;
			sqltableAttribute.descboolExpanded.Modified = true;
			sqltableAttribute.SetData();
			DataGridViewCheckBoxCell cellCheck;
            ExtDesk_DataGridViewTextBoxCell cellValue;
            ExtDesk_TreeGridNode treegridnodeChild;
            int intRow;
			int intRowIndex = treegridexpandedeventargs.EventNode.RowIndex;
			int intDisplayedRow = treegridview.FirstDisplayedScrollingRowIndex;
			int intClientRectangleHeight = treegridview.ClientRectangle.Height / treegridview.CurrentRow.Height;
			int intLastVisibleRowAfterExpanded = intDisplayedRow + intClientRectangleHeight - 1;
			int intNodes = treegridexpandedeventargs.EventNode.Nodes.Count;
			for (intRow = 0; intRow < intNodes; intRow++)
			{
				treegridnodeChild = (ExtDesk_TreeGridNode)treegridexpandedeventargs.EventNode.Nodes[intRow];
				if (treegridnodeChild == null)
					continue;
				cellCheck = (DataGridViewCheckBoxCell)(treegridnodeChild.cells[IncludeColumn.Index]);
				if (ValueColumn != null)
				{
					cellValue = (ExtDesk_DataGridViewTextBoxCell)(treegridnodeChild.cells[ValueColumn.Index]);
					if (cellCheck.Value != null)
						if ((bool)(cellCheck.Value) == true)
							cellValue.ReadOnly = false;
				}
			}

            int intLastRowAfterExpanded = intRowIndex + intNodes;
			if (intLastRowAfterExpanded > intLastVisibleRowAfterExpanded - 2)
                if (intNodes >= intClientRectangleHeight - 1)
					treegridview.FirstDisplayedCell = treegridexpandedeventargs.EventNode.GetTreeCell();
				else
                {
					intDisplayedRow = intLastRowAfterExpanded - intClientRectangleHeight + 3;
					if (intDisplayedRow < 0) intDisplayedRow = 0;
					treegridview.FirstDisplayedScrollingRowIndex = intDisplayedRow;
				}
		}

		public void OnMerge(ExtDesk_TreeGridNode treegridnodeDest,
							ExtDesk_TreeGridNode treegridnodeSource)
		{
			int intId = (int)treegridnodeSource.Tag;

			string strError;
			if (!sqltableAttribute.CreateNewInstance(sqltableAttribute.sqldatabase).IsAttributeMergeAllowed(intId, out strError))
			{
				ExtDesk_MessageBox.DisplayError(strError);
				return;
			}

			if (IsAttributeInUseInFormat(treegridnodeSource, intId))
				return;

			ExtDesk_Compact_MergeAttribute formMergeAttribute =
					new ExtDesk_Compact_MergeAttribute(context, this);
			formMergeAttribute.Treegridunitattribute = this;
			formMergeAttribute.TreegridnodeDest = treegridnodeDest;
			formMergeAttribute.TreegridnodeSource = treegridnodeSource;
			formMergeAttribute.LaunchAsModalDialog();
			formMergeAttribute.FreeResources();
		}

		public void OnMouseDown(object sender,
			MouseEventArgs mouseeventargs)
		{
			Size dragSize = SystemInformation.DragSize;
			DataGridView.HitTestInfo hittestinfo = treegridview.HitTest(mouseeventargs.X, mouseeventargs.Y);
			if (hittestinfo.RowIndex == -1)
			{
				rectangleDragFromMouseDown = Rectangle.Empty;
				DragSourceObject = null;
				return;
			}
			if (hittestinfo.ColumnIndex >= 0)
			{
				DataGridViewColumn columnTemp = treegridview.Columns[hittestinfo.ColumnIndex];
				if (columnTemp is ExtDesk_DataGridViewLinkColumn ||
					columnTemp is ExtDesk_DataGridViewButtonColumn ||
					columnTemp is ExtDesk_DataGridViewCheckBoxColumn)
				{
					rectangleDragFromMouseDown = Rectangle.Empty;
					DragSourceObject = null;
					return;
				}
			}

			rectangleDragFromMouseDown = new Rectangle(
				new Point(
					mouseeventargs.X - dragSize.Width / 2,
					mouseeventargs.Y - dragSize.Height / 2),
				dragSize);
			DragSourceObject = treegridview.Rows[hittestinfo.RowIndex];
			globalDesk.DragSourceObject = DragSourceObject;
		}

		public void OnMouseMove(object sender,
			MouseEventArgs mouseeventargs)
		{
			if (mouseeventargs.Button == MouseButtons.Left)
			{
				Rectangle rectangleTemp = rectangleDragFromMouseDown;
				if (rectangleTemp != Rectangle.Empty &&
					rectangleTemp.Contains(mouseeventargs.X, mouseeventargs.Y))
					DoDragDrop(DragSourceObject, DragDropEffects.Copy | DragDropEffects.Move);
			}
		}

		public void OnMouseUp(object sender, MouseEventArgs mouseeventargs)
		{
			if (mouseeventargs.Button == MouseButtons.Right)
			{
				OnContextMenu(sender, mouseeventargs);
				return;
			}
			rectangleDragFromMouseDown = Rectangle.Empty;
		}

		public void RegisterEvents()
		{
			treegridview.NodeExpanded += new ExtDesk_TreeGrid_ExpandedEventHandler(OnExpand);
			treegridview.NodeCollapsed += new ExtDesk_TreeGrid_CollapsedEventHandler(OnCollapse);
			treegridview.RegisterMouseUp(new MouseEventHandler(OnMouseUp));
			if (AllowAttributeUpdates)
			{
				treegridview.RegisterMouseDown(new MouseEventHandler(OnMouseDown));
				treegridview.RegisterMouseMove(new MouseEventHandler(OnMouseMove));
				treegridview.AllowDrop = true;
				treegridview.RegisterDragDrop(new DragEventHandler(OnDragDrop));
				treegridview.RegisterDragOver(new DragEventHandler(OnDragOver));
			}
		}

		public void RegisterIncludeCountChanged(ExtCore.ExtCore_Delegate_NoParms delegatenoparms)
        {
			if (IncludeCountChanged != null)
				throw new ExtCore.ExtCore_Exception();
			IncludeCountChanged += delegatenoparms;
        }

		public void RegisterIsAttributeInUse(ExtCore.ExtCore_Delegate_IsAttributeInUse delegateisattributeinuse)
        {
			if (EventHandler_IsAttributeInUse != null)
				throw new ExtCore.ExtCore_Exception();
			EventHandler_IsAttributeInUse += delegateisattributeinuse;
		}

		public void RegisterIsNodeDeletable(ExtCore.ExtCore_Delegate_IsAttributeDeletable delegateisnodedeletable)
		{
			if (EventHandler_IsNodeDeletable != null)
				throw new ExtCore.ExtCore_Exception();
			EventHandler_IsNodeDeletable += delegateisnodedeletable;
		}

		public void RegisterMerge(ExtDesk_Delegate_AttributeMerge delegateattributemerge)
        {
			if (EventHandler_AttributeMerge != null)
				throw new ExtCore.ExtCore_Exception();
			EventHandler_AttributeMerge += delegateattributemerge;
		}

		public void RegisterMoveAttribute(ExtCore.ExtCore_Delegate_MoveAttribute delegatemoveattribute)
        {
			if (EventHandler_MoveAttribute != null)
				throw new ExtCore.ExtCore_Exception();
			EventHandler_MoveAttribute += delegatemoveattribute;
		}

		public void RegisterPropertiesSelected(ExtCore.ExtCore_Delegate_PropertiesSelected delegatepropertiesselected)
        {
			if (EventHandler_PropertiesSelected != null)
				throw new ExtCore.ExtCore_Exception();
			EventHandler_PropertiesSelected += delegatepropertiesselected;
		}

		public void SetCellStyles()
		{
			DataGridViewCellStyle celldefaultstyle = new DataGridViewCellStyle();
			celldefaultstyle.BackColor = Color.WhiteSmoke;
			if (context.global.ExperimentalColors || context.global.UserId == 2 || context.global.UserId == 43955)
			{
				if (Application.RenderWithVisualStyles)
					celldefaultstyle.BackColor = SystemColors.GradientInactiveCaption;
				else
					celldefaultstyle.BackColor = Color.FromArgb(215, 228, 242);
				celldefaultstyle.SelectionForeColor = Color.WhiteSmoke;
			}
			else
			{
				celldefaultstyle.SelectionForeColor = Color.Yellow;
				treegridview.AdvancedCellBorderStyle.All = DataGridViewAdvancedCellBorderStyle.Outset;
			}
			treegridview.DefaultCellStyle = celldefaultstyle;
			celldefaultstyle = new DataGridViewCellStyle();
			if (context.global.ExperimentalColors || context.global.UserId == 2 || context.global.UserId == 43955)
			{
				celldefaultstyle.BackColor = Color.WhiteSmoke;
				celldefaultstyle.SelectionForeColor = Color.WhiteSmoke;
			}
			else
			{
				celldefaultstyle.BackColor = Color.Beige;
				celldefaultstyle.SelectionForeColor = Color.Yellow;
			}

			treegridview.AlternatingRowsDefaultCellStyle = celldefaultstyle;
		}

		public void SetImages()
		{
			ImageList imagelist = new ImageList();
			imagelist.Images.Add(ExtDesk_Icon.folder_closed16);
			imagelist.Images.Add(ExtDesk_Icon.folder_open16);
			imagelist.Images.Add(ExtDesk_Icon.properties16);
			treegridview.ImageList = imagelist;
		}

		public void SetUserRegistryBool(int intKey)
		{
		}

		public void SpecifyAttributeAssignmentTable(ExtCore.ExtCore_SqlTable sqltable)
        {
			if (sqltable.GenericTableType != ExtCore.ExtCore_Data.TableId.ContactApplication_AttributeAssignment)
				throw new ExtCore.ExtCore_Exception("table has not been prepared as generic table type \"AttributeAssignment\".  Need to call PrepareAsGenericAttributeAssignmentTable meth");
			sqltableAttributeAssignment = sqltable;
		}

		public void SpecifyAttributeProfileTable(ExtCore.ExtCore_SqlTable sqltable)
        {
			if (sqltable == null)
				throw new ExtCore.ExtCore_Exception();
			if (sqltable.GenericTableType != ExtCore.ExtCore_Data.TableId.ContactApplication_AttributeProfile)
				throw new ExtCore.ExtCore_Exception("- table has not been prepared as generic table type \"AttributeProfile\".  Need to call PrepareAsGenericAttributeProfileTable method.");
			sqltableAttributeProfile = sqltable;
			if (sqltableAttributeProfile.dataview == null)
				throw new ExtCore.ExtCore_Exception();
		}

		public void SpecifyAttributeTable(ExtCore.ExtCore_SqlTable sqltable)
		{
			if (sqltable.GenericTableType != ExtCore.ExtCore_Data.TableId.ContactApplication_Attribute)
				throw new ExtCore.ExtCore_Exception("- table has not been prepared as generic table type \"Attribute\".  Need to call PrepareAsGenericAttributeTable method.");
			sqltableAttribute = sqltable;
			if (sqltableAttribute.dataview == null)
				throw new ExtCore.ExtCore_Exception();
		}
		public void UnregisterEvents()
		{
			treegridview.NodeExpanded -= new ExtDesk_TreeGrid_ExpandedEventHandler(OnExpand);
			treegridview.NodeCollapsed -= new ExtDesk_TreeGrid_CollapsedEventHandler(OnCollapse);
			treegridview.DeregisterMouseUp(new MouseEventHandler(OnMouseUp));
			if (AllowAttributeUpdates)
			{
				treegridview.DeregisterMouseDown(new MouseEventHandler(OnMouseDown));
				treegridview.DeregisterMouseMove(new MouseEventHandler(OnMouseMove));
				treegridview.DeregisterDragDrop(new DragEventHandler(OnDragDrop));
				treegridview.DeregisterDragOver(new DragEventHandler(OnDragOver));
			}
		}

		public int VerifyAttributeExistence(ExtDesk_TreeGridNode treegridnode)
		{
				int intAttribute = (int)treegridnode.Tag;
				DataGridViewCell cellValue = treegridnode.cells[0];
				ExtCore.ExtCore_SqlTable sqltableAttribute =
					this.sqltableAttribute.GetInstance();
				sqltableAttribute.SelectColumn(sqltableAttribute.descintegerIdentity);
				if (sqltableAttribute.SqlReadConditional((ExtCore.ExtCore_SqlConn)null, intAttribute) != 0)
				{
					ExtDesk_MessageBox.DisplayError("Attribute \"" + cellValue.Value.ToString() + "\" appears to have been deleted, probably from another window -- cannot perform operation.");
					return 1;
				}
				return 0;
		}

		public int VerifyAttributeExistence(ExtDesk_TreeGridNode treegridnode, out string strDescription)
		{
			strDescription = "";
			int intAttribute = (int)treegridnode.Tag;
			DataGridViewCell cellValue = treegridnode.cells[0];
			ExtCore.ExtCore_SqlTable sqltableAttribute =
				this.sqltableAttribute.GetInstance();
			sqltableAttribute.SelectColumn(sqltableAttribute.descintegerIdentity);
			if (sqltableAttribute.SqlReadConditional((ExtCore.ExtCore_SqlConn)null, intAttribute) != 0)
			{
				ExtDesk_MessageBox.DisplayError("Attribute \"" + cellValue.Value.ToString() + "\" appears to have been deleted, probably from another window -- cannot perform operation.");
				return 1;
			}
			strDescription = cellValue.Value.ToString();
			return 0;
		}

		public virtual void VerifyParameters()
		{
			if (sqltableAttribute == null)
				throw new ExtCore.ExtCore_Exception_ParameterMissing("sqltableattribute");
		}

		#endregion Public Instance Methods
	}
}
