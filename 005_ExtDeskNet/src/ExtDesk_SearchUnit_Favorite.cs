/*
 * Shows the saved favorite searches for one table as a checked list and ORs the stored SQL of
 * every checked favorite into the search filter. Build queries the favorite-search table for rows
 * tied to sqltable's TableId that are either public or owned by the logged-on user. It loads them
 * through a modal load dialog and adds each name with its record id. A right-click on an item
 * opens a menu whose entries carry the item's index, which Delete, Properties and Rename read back
 * from the sender's Tag. GetSql fetches each checked favorite's SQL once and caches it on the
 * item.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using ExtCore;

namespace ExtDeskNet
{
	public class ExtDesk_SearchUnit_Favorite : ExtDesk_SearchUnit
	{
		public ExtDesk_CheckedListPanel ctlFavorite;
		/// <summary>
		/// Optional callback; Enable and Disable call it only when it is set.
		/// </summary>
		public ExtCore_Delegate_NoParms UpdateEnableStatus;
		/// <summary>
		/// The table being searched. Its TableId selects which favorites are listed, and it is
		/// passed along when a favorite's SQL is built.
		/// </summary>
		public ExtCore_SqlTable sqltable;

		#region ExtDesk_SearchUnit_Favorite
		public ExtDesk_SearchUnit_Favorite(ExtCore_Context context, ExtCore_SqlTable sqltable)
			: base(context)
		{
			this.sqltable = sqltable;
			this.SearchPanelTypeId = (int)ExtDesk_SearchUnitClassIds.Favorite;

			ShowZoomButton = true;

			SetWidth(461);
		}
		#endregion

		#region Build
		public void Build()
		{
			// This local hides the field of the same name, so the searched table is reached below
			// through this.sqltable.
			ExtCore_SqlTable_FavoriteSearch sqltable;
			ExtCore_SqlParm sqlParm_TableId;
			ExtCore_SqlParm sqlParm_False;
			ExtCore_SqlParm sqlParm_Logon;
			string sqlFilter;

			sqltable = new ExtCore_SqlTable_FavoriteSearch(context, context.global.sqldatabasePrimary);
			sqltable.SelectColumn(sqltable.Name);
			sqltable.SelectColumn(sqltable.FavoriteSearchId);
			sqltable.CreateParmList();
			sqlParm_TableId = sqltable.AddParm_Integer(this.sqltable.TableId);
			sqlParm_False = sqltable.AddParm_Bool(false);
			sqlParm_Logon = sqltable.AddParm_Integer(context.global.LogonUserIdFromUserTable);
			sqltable.Where(sqltable.SearchTableId, "=", sqlParm_TableId);
			// The resulting filter is SearchTableId = table id AND (ScopePrivate = false OR
			// OwnerUserId = logged-on user), which leaves out private favorites of other users.
			sqlFilter = ExtCore_SqlTable.StringFromRelation(context, sqltable.ScopePrivate, "=", sqlParm_False);
			sqlFilter = ExtCore_SqlTable.StringFromRelationOr(context, sqlFilter, sqltable.OwnerUserId, "=", sqlParm_Logon);
			sqltable.WhereAnd(sqlFilter);
			sqltable.strOrder = sqltable.Name.SqlColName;

			// The rows read in the loop below come from sqltable.dtable once the modal load dialog
			// has returned.
			ExtDesk_Compact_LoadTable loadtable = new ExtDesk_Compact_LoadTable(context, this);
			loadtable.Text = "Load favorites";
			loadtable.sqltable = sqltable;
			loadtable.LaunchAsModalDialog();
			loadtable.FreeResources();

			int i;
			for (i = 0; i < sqltable.dtable.Rows.Count; i++)
            {
				// GetData(i) loads row i into the column objects, so Name.Text and
				// FavoriteSearchId.Data refer to that row; each favorite is added unchecked.
				sqltable.GetData(i);
				ctlFavorite.AddFull(sqltable.Name.Text, sqltable.FavoriteSearchId.Data, false);
            }
		}
		#endregion

		#region CheckedListBox_OnMouseDown
		public void CheckedListBox_OnMouseDown(
			object sender,
			MouseEventArgs mouseeventargs
		)
		{

			ExtDesk_ContextMenuStrip cmstrip;
			int nSelectedIndex;
			System.Windows.Forms.ImageList imagelist;

			// Only a right click builds a menu; other buttons leave the list alone.
			if (mouseeventargs.Button != System.Windows.Forms.MouseButtons.Right)
			{
				return;
			}

			nSelectedIndex = ctlFavorite.checkedlistbox.IndexFromPoint(mouseeventargs.Location);
			// A click outside any item removes the list's menu, so a menu built for an earlier
			// item does not appear.
			if (nSelectedIndex == -1)
			{
				ctlFavorite.checkedlistbox.SetContextMenuStrip(null);
				return;
			}

			cmstrip = new ExtDesk_ContextMenuStrip(context);
			imagelist = new System.Windows.Forms.ImageList();

			ctlFavorite.SetContextMenuStrip(null);
			ctlFavorite.checkedlistbox.SetContextMenuStrip(cmstrip);

			// Image indexes 0, 1 and 2 match the first argument of the CreateMenuItem calls below.
			// Each menu item also receives nSelectedIndex, which the handlers read back as the
			// sender's Tag.
			imagelist.Add(null, ExtDesk_Icon.delete_x16);
			imagelist.Add(null, ExtDesk_Icon.properties16);
			imagelist.Add(null, ExtDesk_Icon.table16);
			cmstrip.ImageList = imagelist;

			cmstrip.CreateMenuItem(0, "Delete",
				     nSelectedIndex,
				     new EventHandler(OnClickDelete));

			cmstrip.CreateMenuItem(1, "Properties...",
				     nSelectedIndex,
				     new System.EventHandler(OnClickProperties));

			cmstrip.CreateMenuItem(2, "Rename...",
				     nSelectedIndex,
				     new System.EventHandler(OnClickRename));
		}
		#endregion

		#region Clear
		public override void Clear()
		{
			ctlFavorite.UnCheckAll();
			ctlFavorite.Reset();
			// The include box is reset to checked, and enabled state refreshed, only when it had
			// been unchecked.
			if (!ctlInclude.Checked)
			{
				ctlInclude.Checked = true;
				SetEnabledStatus();
			}
		}
		#endregion

		#region CreateNewInstance
		public override ExtDesk_SearchUnit CreateNewInstance()
		{
			return (new ExtDesk_SearchUnit_Favorite(this.context, this.sqltable));
		}
		#endregion

		#region Disable
		/// <summary>
		/// Disable and Enable both do nothing but invoke the optional callback; the list itself is
		/// not switched here.
		/// </summary>
		public void Disable()
		{
			if (UpdateEnableStatus != null)
			{
				UpdateEnableStatus();
			}
		}
		#endregion

		#region Enable
		public void Enable()
		{
			if (UpdateEnableStatus != null)
			{
				UpdateEnableStatus();
			}
		}
		#endregion

		#region GetSql
		public override string GetSql()
		{
			int i;
			string strSql;
			ExtDesk_ListBoxItem ctlItem;

			strSql = "";
			for (i = 0; i < ctlFavorite.Items.Count; i++)
			{
				ctlItem = ctlFavorite.GetItem(i);
				if (ctlItem.Checked)
				{
					// Tag caches the favorite's SQL, so the database is read only the first time a
					// checked item has no cached text. For example, with two checked favorites
					// holding A and B, the result is A and B joined by StringFromOr before
					// GetSql_Common.
					if (ctlItem.Tag == null)
					{
						ctlItem.Tag = ExtCore_SqlTable_FavoriteSearch.GetSQL(context, ctlItem.ID, sqltable);
					}

					strSql = ExtCore_SqlTable.StringFromOr(context, strSql, (string)ctlItem.Tag);
				}
			}

			strSql = GetSql_Common(strSql);

			return (strSql);
		}

        #endregion

        #region OnClickDelete
        public void OnClickDelete(
			object sender,
			EventArgs evArgs
		)
		{
			ExtCore_SqlTable_FavoriteSearch sqltable;
			ExtDesk_ListBoxItem ctlItem;
			ExtCore_SqlConn sqlconn = null;
			int nIndex;
			string strAudit;

			// The menu item's Tag holds the list index stored when the context menu was built.
			nIndex = (int)((ToolStripItem)sender).Tag;
			ctlItem = ctlFavorite.GetItem(nIndex);

			sqltable = new ExtCore_SqlTable_FavoriteSearch(context, context.global.sqldatabasePrimary, true);
			// A nonzero result from the conditional read is treated as the record no longer
			// existing.
			if (sqltable.SqlReadConditional(null, ctlItem.ID) != 0)
			{
				ExtDesk_Util.DisplayError("Favorite \"" + ctlItem.Text + "\" evidently has already been deleted.");
				return;
			}
			if (sqltable.UpdateProtect.Data)
			{
				ExtDesk_Util.DisplayError("Favorite \"" + ctlItem.Text + "\" is currently in a protected state.  Delete not allowed.");
				return;
			}
			// A favorite reported in use returns without a message from this method.
			if (sqltable.IsInUse())
			{
				return;
			}

			if (ExtDesk_MessageBox.VerifyIntent(this, "Favorite \"" + ctlItem.Text + "\" will be deleted.") == System.Windows.Forms.DialogResult.Cancel)
			{
				return;
			}

			sqltable = new ExtCore_SqlTable_FavoriteSearch(context, context.global.sqldatabasePrimary, true);

			// The delete runs inside an audit transaction opened with the record id and a text
			// naming the favorite. BeginAuditTran fills sqlconn, which is then handed to SqlDelete
			// and CommitAuditTran.
			strAudit = "Delete Saved Search: " + ctlItem.Text + " [" + ctlItem.ID + "]";
			sqlconn = null;
			sqltable.BeginAuditTran(
										ref sqlconn,
										6069,
										ctlItem.ID,
										strAudit
									   );

			sqltable.SqlDelete(sqlconn, ctlItem.ID);

			sqltable.CommitAuditTran(ref sqlconn);

			// The selection moves to the following item before removal, so after RemoveAt that
			// item sits at the deleted position. When the last item is deleted, the selection is
			// left as is.
			if (nIndex + 1 < ctlFavorite.checkedlistbox.Items.Count)
			{
				ctlFavorite.checkedlistbox.SelectedIndex = nIndex + 1;
			}
			ctlFavorite.checkedlistbox.Items.RemoveAt(nIndex);
		}
		#endregion

		#region OnClickProperties
		public void OnClickProperties(
			object sender,
			EventArgs evArgs
		)
		{
			ExtDesk_ListBoxItem ctlItem;
			ExtCore_SqlTable_FavoriteSearch sqltable;
			int nIndex;

			nIndex = (int)((ToolStripItem)sender).Tag;
			ctlItem = ctlFavorite.GetItem(nIndex);

			// The owner user is joined so that the error below can name the owner.
			sqltable = new ExtCore_SqlTable_FavoriteSearch(context, context.global.sqldatabasePrimary);
			sqltable.JoinOuter_OwnerUser();
			sqltable.SelectColumn(sqltable.OwnerUserId);
			sqltable.SelectColumn(sqltable.sqluserOwner.UserName);

			if (sqltable.SqlReadConditional(null, ctlItem.ID) != 0)
			{
				ExtDesk_Util.DisplayError("Favorite \"" + ctlItem.Text + "\" evidently has been deleted since this list was created.");
				return;
			}

			// User id 1 passes regardless of ownership; any other user must match OwnerUserId.
			if (context.global.LogonUserIdFromUserTable != 1 &&	/// admin can always get properties
				sqltable.OwnerUserId.Data != context.global.LogonUserIdFromUserTable)
			{
				ExtDesk_Util.DisplayError("Properties for a favorite can only be modified by its owner.  Favorite \"" + ctlItem.Text + "\" is owned by user \"" + sqltable.sqluserOwner.UserName.Text + "\".");
				return;
			}

			ExtDesk_Compact_FavoriteSearchProperties favoriteproperties = new ExtDesk_Compact_FavoriteSearchProperties(context, this);
			favoriteproperties.RecordID = ctlItem.ID;
			favoriteproperties.LaunchAsModalDialog();
			favoriteproperties.FreeResources();
		}
		#endregion

		#region OnClickRefresh
		public override void OnClickRefresh(object sender, System.EventArgs eventargs)
		{
			if(ExtDesk_MessageBox.VerifyIntent(this, "The saved search check list will be refreshed by rereading the database.  Do you wish to proceed?") == System.Windows.Forms.DialogResult.Cancel)
			{
				return;
			}
			// The refresh empties the list completely and reruns the database query through Build.
			ctlFavorite.ClearFull();
			this.Build();
			ctlFavorite.ShowAll();
		}
		#endregion

		#region OnClickRename
		public void OnClickRename(
			object sender,
			EventArgs evArgs
		)
		{
			ExtDesk_ListBoxItem ctlItem;
			ExtDesk_Compact_FavoriteSearchRename rename;
			int nIndex;
			DialogResult dialogresult;

			nIndex = (int)((ToolStripItem)sender).Tag;
			ctlItem = ctlFavorite.GetItem(nIndex);

			rename = new ExtDesk_Compact_FavoriteSearchRename(context, this, ctlItem, sqltable.TableId);
			dialogresult = rename.LaunchAsModalDialog();
			rename.FreeResources();
			// Only a confirmed rename repaints the item's rectangle, so the list redraws the item
			// the dialog was given.
			if (dialogresult == System.Windows.Forms.DialogResult.OK)
			{
				Rectangle rect = ctlFavorite.checkedlistbox.GetItemRectangle(nIndex);
				ctlFavorite.checkedlistbox.Invalidate(rect);
			}
		}
		#endregion

		#region Prepare
		public override void Prepare()
		{
			/* columns */
			ExtDesk_Layout anchoringpanel = Prepare_Prolog("Saved Searches", ExtDesk_Icon.favorites24);

			anchoringpanel.OpenColumn(200);
			ctlFavorite = anchoringpanel.CreateCheckedListPanel_Or("Favorite Searches", 400, 130, true);
			ctlFavorite.Sorted = true;
			ctlFavorite.Caption = "Favorites";
			// Build fills ctlFavorite, so it must run after the list is created above.
			Build();
			anchoringpanel.CloseColumn();
			ctlFavorite.RegisterRefresh(OnClickRefresh);
			Prepare_Epilog();


			ctlFavorite.AnchorAllSides();

			ctlFavorite.checkedlistbox.RegisterMouseDown(new System.Windows.Forms.MouseEventHandler(CheckedListBox_OnMouseDown));
		}
		#endregion
		public override void Prepare_After()
		{
			ctlFavorite.PrepareAfter();
		}
		#region WillGenerateSql
		public override bool WillGenerateSql()
		{
			// With no checked favorites, GetSql has nothing to OR, so the panel reports that it
			// adds no SQL.
			if (ctlFavorite.CheckedItemCount == 0)
			{
				return false;
			}
			else
			{
				return true;
			}
		}
		#endregion
	}
}
