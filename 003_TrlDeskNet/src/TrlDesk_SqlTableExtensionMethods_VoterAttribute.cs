/*
 * Fills a tree view from the voter attribute table. Rows with parent id 0 become top-level groups,
 * and LoadTreeView_Detail then adds, recursively, the rows whose parent id equals a node's
 * attribute id, descending only into folder rows. Each level rescans the whole view, and node
 * fonts mark which nodes received children.
 */
using System.Drawing;
using ExtCore;
using ExtDeskNet;
using TrlCore;

//-----------------------------------------------------------------------------------------------------------------
namespace TrlDeskNet
{
	//=====================================================================================================
	// TrlDesk_SqlTableExtensionMethods_VoterAttribute
	//=====================================================================================================
	public static class TrlDesk_SqlTableExtensionMethods_VoterAttribute
	{
		//=========================================================================================
		// LoadTreeView method
		//=========================================================================================
		public static void LoadTreeView ( this TrlCore_SqlTable_VoterAttribute sqlvoterattribute , ExtDesk_TreeView treeview )
		{
			TrlCore_Context context = sqlvoterattribute.context ;
			treeview.BeginUpdate ( ) ;
			for ( int i = 0 ; i < sqlvoterattribute.dataview.Count ; i++ )
			{
				sqlvoterattribute.GetDataThruView ( i ) ;
				if ( sqlvoterattribute.AttributeParentId.Data != 0 )
					continue ;
				ExtDesk_TreeNode tn = treeview.CreateGroup ( sqlvoterattribute.AttributeName.Text , sqlvoterattribute.AttributeId.Data ) ;
				// The recursion moves the table's current row, so everything needed from this row
				// is read before the call, and the next iteration reads its own row again.
				LoadTreeView_Detail ( sqlvoterattribute , treeview , tn , sqlvoterattribute.AttributeId.Data ) ;
			}
			treeview.EndUpdate ( ) ;
		}
		//
		public static void LoadTreeView_Detail ( this TrlCore_SqlTable_VoterAttribute sqlvoterattribute , ExtDesk_TreeView treeview , ExtDesk_TreeNode treenodeParent , int intParent )
		{
			TrlCore_Context context = sqlvoterattribute.context ;
			for ( int i = 0 ; i < sqlvoterattribute.dataview.Count ; i++ )
			{
				sqlvoterattribute.GetDataThruView ( i ) ;
				if ( sqlvoterattribute.AttributeParentId.Data != intParent )
					continue ;
				ExtDesk_TreeNode tn = treenodeParent.Create ( sqlvoterattribute.AttributeName.Text , sqlvoterattribute.AttributeId.Data ) ;
				// Only folder rows are searched for children, so rows under a non-folder parent
				// are not shown. Parent ids must form a tree, because a cycle would recurse
				// without end.
				if ( sqlvoterattribute.IsFolder.Data )
					LoadTreeView_Detail ( sqlvoterattribute , treeview , tn , sqlvoterattribute.AttributeId.Data ) ;
				//
				if ( tn.Nodes.Count == 0 ) //should not have expand box
				{
					// Leaves keep the tree's normal font, and nodes that received children get the
					// heading font. This step comes after the recursive call, so Nodes.Count is
					// already known.
					tn.NodeFont = treeview.Font ;
					bool flgExpand = false ;
				}
				else //has
				{
					tn.NodeFont = treeview.HeadingFont ;
					bool flgExpand = false ;
				}
				tn.ForeColor = Color.Black ;
			}
		}

	}
}
