/*
 * Shows the election's turfs in a checked list panel, adds a right-click Delete and Rename menu
 * for each item, and builds a geography filter clause from a turf's stored polygon. ActionRefresh
 * saves the checked ids, reloads the turfs from context.global.GetTurfs(true), reapplies the
 * checks and reapplies any active compact filter. OnMouseDown builds a new context menu for the
 * item under the pointer and tags each menu entry with that item's list index, which OnClickDelete
 * and OnClickRename read back. Prepare_User fills the initial list from the cached
 * context.global.sqlturf and turns on TreatZeroAsNull.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ExtCore;
using TrlCore;
using ExtDeskNet;
using System.Drawing;

namespace TrlDeskNet
{
  /// <summary>A user control that allows a user to select from among the turfs in the current election.</summary>
  public class TrlDesk_CheckedListPanel_Turfs : ExtDesk_CheckedListPanel
  {
    #region Properties
    /* === Properties === */

    public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

    #endregion

    #region Controls

    /* === Controls === */

    public bool IncludeNotAssignedItem = true;

    #endregion

    #region Constructors
    /* === Constructors === */
    public TrlDesk_CheckedListPanel_Turfs(TrlCore_Context context) : base(context)
    {
      // Prepare_User copies these starting sizes into Width and Height.
      InitialWidth = 400;
      InitialHeight = 150;
      bool compress = false;
      ShowRefreshButton = true;
      ShowCaption = true;
    }
    #endregion

    #region Actions

    /* === Actions === */

    public override void ActionRefresh()
    {
      // Save off checked values list before refreshing the list
      ExtCore_ArrayList list = GetCheckedItemIds();
      // Prepare to refresh the list
      Restore();
      // Grab latest values
      TrlCore_SqlTable_Turf sqlturf = context.global.GetTurfs(true);
      // The list is rebuilt from empty, so the saved checked ids are the only state that carries
      // across the reload.
      ClearFull();
      // The placeholder gets id 0 and goes ahead of the real turfs. Prepare_User does not add it,
      // so it appears only after a refresh.
      if (IncludeNotAssignedItem) AddFull("<not assigned>", 0, false);
      LoadSqlTable(sqlturf, sqlturf.Name, sqlturf.TurfId, false);
      // Rebuild checkmarks
      CheckIds(list);
      // A compact filter is optional. When one is attached and active, it is applied again so the
      // reloaded list matches the current filter.
      if (compactcheckedlistpanelfilter != null)
      {
        if (compactcheckedlistpanelfilter.IsFilterActive()) compactcheckedlistpanelfilter.ApplyFilter();
      }

      Show();
    }

    #endregion

    #region Operations

    /* === Operations === */

    public override string GetSql(string strColumn)
    {
      string sqlturf;

      // Reads the well-known-text polygon of a single turf row. It doubles each single quote so
      // the text can sit inside a SQL string literal, then wraps it in geography::STPolyFromText
      // with SRID 4326 inside an STWithin test compared to 0.
      ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "GetSQL entered  ", ExtCore_Debug.GetSourceLoc());

      // This code is for the polygon string approach
      bool blnFirst = true;
      ExtCore_SqlConn sqlconnection = null;
      TrlCore_SqlTable_Turf sqlturf2CrossLang = new TrlCore_SqlTable_Turf(context);
      sqlturf2CrossLang.SelectColumn(sqlturf2CrossLang.TurfId);
      sqlturf2CrossLang.SelectColumn(sqlturf2CrossLang.PolygonWellKnownText);
      int intSelect = sqlturf2CrossLang.SqlRead_WhereDesc(sqlconnection, sqlturf2CrossLang.TurfId, 2);
      sqlturf = sqlturf2CrossLang.PolygonWellKnownText.Text;
      // If no polygon text was read, ?? turns null into an empty literal instead of failing on
      // Replace. For example, the text a'b becomes a''b inside the quotes.
      sqlturf = @"CL053472.STWithin(geography::STPolyFromText('" + (sqlturf ?? "").Replace("'", "''") + "', 4326))=0";

      // Logs the finished clause so the generated SQL can be inspected.
      ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "sqlturf.polygon  " + sqlturf, ExtCore_Debug.GetSourceLoc());

      return sqlturf;

    }

    /// <summary>
    /// Builds the same predicate as GetSql, but reads the turf whose id is passed in.
    /// </summary>
    public string GetSql_FromPolygon(int intTurfID)
    {
      ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "GetSQL entered  ", ExtCore_Debug.GetSourceLoc());
      string sqlturf;
      bool blnFirst = true;
      ExtCore_SqlConn sqlconnection = null;
      TrlCore_SqlTable_Turf sqlturf2CrossLang = new TrlCore_SqlTable_Turf(context);
      sqlturf2CrossLang.SelectColumn(sqlturf2CrossLang.TurfId);
      sqlturf2CrossLang.SelectColumn(sqlturf2CrossLang.PolygonWellKnownText);
      int intSelect = sqlturf2CrossLang.SqlRead_WhereDesc(sqlconnection, sqlturf2CrossLang.TurfId, intTurfID);
      sqlturf = sqlturf2CrossLang.PolygonWellKnownText.Text;
      sqlturf = @"CL053472.STWithin(geography::STPolyFromText('" + (sqlturf ?? "").Replace("'", "''") + "', 4326))=0";

      ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "sqlturf.polygon  " + sqlturf, ExtCore_Debug.GetSourceLoc());

      return sqlturf;
    }

    public void OnClickDelete(object sender, EventArgs evArgs)
    {
      // The Tag holds the list index that OnMouseDown stored when it built this menu.
      ExtDesk_ToolStripMenuItem menuitem = (ExtDesk_ToolStripMenuItem)sender;
      int i = (int)menuitem.Tag;

      ExtDesk_ListBoxItem item = GetItem(i);

      ExtCore_SqlConn sqlconnection = null;
      TrlCore_SqlTable_Turf sqlturf = new TrlCore_SqlTable_Turf(context, (ExtCore_SqlDatabase)context.global.sqldatabasePrimary, true);
      // Rereads the turf from the primary database before asking the user. A nonzero result is
      // taken to mean the row is already gone, so the user is told and nothing is deleted.
      int intSelect = sqlturf.SqlReadConditional(null, item.ID);
      if (intSelect != 0)
      {
        ExtDesk_Util.DisplayError("Turf \"" + item.Text + "\" evidently has already been deleted.");
        return;
      }

      DialogResult rc;
      rc = ExtDesk_MessageBox.VerifyIntent(this, "Turf \"" + item.Text + "\" will be deleted.");
      if (rc == DialogResult.Cancel) return;

      sqlturf = new TrlCore_SqlTable_Turf(context, true);
      string strDesc = "Delete Turf: " + item.Text + " [" + item.ID + "]";

      // The ref connection starts as null and is supplied by BeginAuditTran. The delete then runs
      // inside an audit transaction that records the turf id and a description such as "Delete
      // Turf: North [12]".
      sqlturf.BeginAuditTran(ref sqlconnection, 53498, item.ID, strDesc);
      sqlturf.SqlDelete(sqlconnection, item.ID);
      sqlturf.CommitAuditTran(ref sqlconnection);

      // Selection moves to the following item before the removal. For example, deleting index 3 of
      // 6 selects index 4, which becomes index 3 after RemoveAt. When the last item is deleted, no
      // new selection is set.
      if ((i + 1) < checkedlistbox.Items.Count) checkedlistbox.SelectedIndex = i + 1;
      checkedlistbox.Items.RemoveAt(i);
      // Refreshes the cached turf table in context.global. The visible list is only trimmed, not
      // reloaded.
      context.global.GetTurfs(true);
    }

    public void OnClickRename(object sender, EventArgs evArgs)
    {
      ExtDesk_ToolStripMenuItem menuitem = (ExtDesk_ToolStripMenuItem)sender;
      int i = (int)menuitem.Tag;

      ExtDesk_ListBoxItem item = GetItem(i);
      // The rename dialog receives the list item itself. On OK only that item's rectangle is
      // invalidated, so just that row is redrawn.
      TrlDesk_Compact_TurfRename panel = new TrlDesk_Compact_TurfRename(context, this, item);
      DialogResult rc = panel.LaunchAsModalDialog();
      panel.FreeResources();
      if (rc == DialogResult.OK)
      {
        Rectangle rect = checkedlistbox.GetItemRectangle(i);
        checkedlistbox.Invalidate(rect);
      }
    }

    public void OnMouseDown(object sender, MouseEventArgs mouseeventargs)
    {
      // Only right clicks are handled. A click on empty space clears the list's menu so nothing
      // pops up there.
      if (mouseeventargs.Button != MouseButtons.Right) return;
      int i = checkedlistbox.IndexFromPoint(mouseeventargs.Location);
      if (i == -1)
      {
        checkedlistbox.ContextMenuStrip = null;
      }
      else
      {
        // A new menu is built on every right click because the item index is stored in each menu
        // entry's Tag.
        ExtDesk_ContextMenuStrip contextmenustrip = new ExtDesk_ContextMenuStrip(context);
        ImageList imagelist = new ImageList();
        ContextMenuStrip = null;
        checkedlistbox.SetContextMenuStrip(contextmenustrip);
        // Images are added in the order the menu entries below refer to them by number, 0 for
        // Delete and 1 for Rename.
        imagelist.Images.Add(ExtDesk_Icon.delete_x16);
        imagelist.Images.Add(ExtDesk_Icon.folder_closed16);

        contextmenustrip.ImageList = imagelist;
        contextmenustrip.CreateMenuItem(0, "Delete", i, OnClickDelete);
        contextmenustrip.CreateMenuItem(1, "Rename...", i, OnClickRename);
      }
    }

    #endregion

    #region Prepare

    /* === Prepare === */

    public override void Prepare_User()
    {
      TrlCore_SqlTable_Turf sqlturf = context.global.sqlturf;

      Caption = "Turf Shape Names";
      labelCaption.Text = Caption;
      labelCaption.Image = ExtDesk_Icon.green_font_ascii_char124_16;
      labelCaption.ImageAlign = ContentAlignment.MiddleLeft;
      labelCaption.TextAlign = ContentAlignment.MiddleCenter;

      Width = InitialWidth;
      Height = InitialHeight;

      // Loads from the already cached turf table without rereading the database, and does not add
      // the "<not assigned>" entry.
      LoadSqlTable(sqlturf, sqlturf.Name, sqlturf.TurfId, false);
      // Set after loading; ActionRefresh leaves it unchanged.
      TreatZeroAsNull = true;
    }

    #endregion
  }
}
