/*
 * Builds a menu tree from the menu item rows, read in dataview order. Rows with parent id 0 become
 * top-level groups. LoadTreeView_Detail then recurses through folders, adding each row under the
 * node whose id matches its MenuItemParentId. Both methods move the same table's current row
 * through GetDataThruView, so fields must be read before any nested call.
 */
using ExtCore;
using ExtDeskNet;
using System.Drawing;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    // Extension methods for TrlCore_SqlTable_MenuItem

    public static class TrlDesk_SqlTableExtensionMethods_MenuItem
    {
        public static void LoadTreeView
            (this TrlCore_SqlTable_MenuItem sqlmenuitem, ExtDesk_TreeView treeview)
        {
            TrlCore_Context context = sqlmenuitem.context;

            treeview.BeginUpdate();

            // The dataview is scanned in full once here and again for every folder node, so each
            // level costs one pass over all rows.
            for (int irow = 0; irow < sqlmenuitem.dataview.Count; irow++)
            {
                sqlmenuitem.GetDataThruView(irow);

                // Only rows with parent id 0 become roots. Their children are found by
                // LoadTreeView_Detail, not by this loop.
                if (sqlmenuitem.MenuItemParentId.Data != 0) continue;

                ExtDesk_TreeNode treenode = treeview.CreateGroup(sqlmenuitem.Description.Text, sqlmenuitem.MenuItemId.Data);

                // The id is passed as an argument before the recursion moves the current row, so
                // the nested scan gets this row's id.
                sqlmenuitem.LoadTreeView_Detail(treeview, treenode, sqlmenuitem.MenuItemId.Data);
            }

            treeview.EndUpdate();
        }

        public static void LoadTreeView_Detail
            (this TrlCore_SqlTable_MenuItem sqlmenuitem, ExtDesk_TreeView treeview, ExtDesk_TreeNode treenodeParent, int intParent)
        {
            TrlCore_Context context = sqlmenuitem.context;

            for (int irow = 0; irow < sqlmenuitem.dataview.Count; irow++)
            {
                sqlmenuitem.GetDataThruView(irow);

                // Only direct children of intParent are taken. For example, with intParent 5, a
                // row whose MenuItemParentId is 5 is added and a row whose parent is 7 is skipped.
                if (sqlmenuitem.MenuItemParentId.Data != intParent) continue;

                ExtDesk_TreeNode treenode = treenodeParent.Create(sqlmenuitem.Description.Text, sqlmenuitem.MenuItemId.Data);

                // Only folder rows recurse. After the call the current row has moved, so later
                // steps use only the local treenode.
                if (sqlmenuitem.IsFolder.Data == true)
                    sqlmenuitem.LoadTreeView_Detail(treeview, treenode, sqlmenuitem.MenuItemId.Data);

                // Leaf nodes get the normal font and nodes with children get HeadingFont. A folder
                // with no matching children counts as a leaf.
                if (treenode.Nodes.Count == 0)
                {
                    treenode.NodeFont = treeview.Font;
                }
                else
                {
                    treenode.NodeFont = treeview.HeadingFont;
                }

                {
                    // Every child node is set to black, whether it is a leaf or a heading.
                    treenode.ForeColor = Color.Black;
                }
            }
        }

    }
}
