using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
   public class ExtDesk_TreeGridUnit_Attribute_Search : ExtDesk_TreeGridUnit_Attribute
   {
      public bool UseCondensedFormat { set; get; } = false;
      public ExtDesk_TreeGridNode treegridnodeNot { set; get; } = null;
      public int CheckCount
      {
         get
         {
            return GetCheckCount(treegridview.Nodes, 0);
         }
      }
      public int NotID { set; get; }
      public int ColumnWidth_Value { set; get; } = 300;
      public string Heading_Include { set; get; } = "Include";
      public string Heading_Tree { set; get; } = "Tree";
      public string Heading_Value { set; get; } = "Value";
      /// <param name="context"></param>
      public ExtDesk_TreeGridUnit_Attribute_Search(ExtCore.ExtCore_Context context) : base(context)
      {
         ShowToolStrip_Top = false;
         ShowToolStrip_Right = true;
         ShowCheckedOnlyButton = false;
         ShowHiddenButton = true;
         ShowHidden = context.global.ShowHiddenAttributes;
      }
      public override void ActionClearAll()
      {
         UnCheckAll();
      }
      public override void ActionSelectAll()
      {
         ExtDesk_TreeGridNode treegridnode = (ExtDesk_TreeGridNode)treegridview.Nodes[0];
         CellFormatting = true;
         treegridnode.CheckAllChildren();
         CellFormatting = false;
         IncludeCountChanged?.Invoke();
      }
      public override void ActionShowHidden()
      {
         if(GetCheckCount(treegridview.Nodes, 0) != 0)
         {
            // Showing/Hiding rows, involves resetting RowCount (which eliminates 
            // all checkedList items; these checked items are created when the 
            // Include property is created - so this routine must run before any
            // include property has been formed.

            ExtCore_MessageBox.DisplayWarning(context, "Changing the Show-Hidden state must be " + 
               "performed before any attribute items are checked.  Please clear all items (you can " + 
               "press the Clear-All icon) and then retry.");
            return;
         }
         base.ActionShowHidden();
      }
      public void BuildTree()
      {
         int a;
         DataView dataviewChild;
         ExtDesk_TreeGridNode treegridnode;

         treegridview.Deregister_CurrentCellDirtyStateChanged(OnCellDirty);
         treegridview.Deregister_CellValueChanged(OnCellValueChanged);
         dataviewChild = sqltableAttribute.CreateDataView("", sqltableAttribute.descintegerParentKey.GridColName);
         for (a = 0; a < sqltableAttribute.dataview.Count; a++)
         {
            sqltableAttribute.GetDataThruView(a);
            if (sqltableAttribute.descintegerParentKey.Data == 0)
            {
               treegridnode = treegridview.Nodes.Add(sqltableAttribute.descstrName.Text, sqltableAttribute.descintegerIdentity.Data);
               treegridnode.IsFolder = sqltableAttribute.descboolIsFolder.Data;
               treegridnode.Height = treegridview.RowTemplate.Height;
               if (treegridnode.IsFolder)
               {
                  treegridnode.ImageIndex = 0;
               }
               else
               {
                  treegridnode.ImageIndex = 2;
               }
               treegridnode.SetValue(treegridview.IncludeColumn, false);
               treegridnode.SetValue(treegridview.CalendarDateSetColumn, DBNull.Value);
               treegridnode.SetValue(treegridview.CalendarDateLimitColumn, DBNull.Value);
               if (!treegridnode.IsRoot && sqltableAttribute.descboolExpanded.Data)
               {
                  treegridnode.ImageIndex = 0;
                  treegridnode.Expand();
               }
               if (treegridnode.IsFolder)
               {
                  BuildTree_Detail(dataviewChild, treegridnode, sqltableAttribute.descintegerIdentity.Data);
               }
            }
         }
         treegridnode = null;
         BuildTree_Formatting(treegridview.Nodes);
         treegridview.Register_CurrentCellDirtyStateChanged(OnCellDirty);
         treegridview.Register_CellValueChanged(OnCellValueChanged);
      }
      /// <param name="treegridnodeParent"></param>
      /// <param name="intParent"></param>
      public void BuildTree_Detail(DataView dataview, ExtDesk_TreeGridNode treegridnodeParent, int intParent)
      {
         DataRowView[] datarowviewArray;
         int intIdentity;
         ExtDesk_TreeGridNode treegridnode;

         datarowviewArray = dataview.FindRows(intParent);
         ExtDesk_TreeGridUnit_DataRowViews_Sort comparer = new ExtDesk_TreeGridUnit_DataRowViews_Sort(context);
         comparer.ColumnName = sqltableAttribute.descstrName.GridColName;
         Array.Sort(datarowviewArray, comparer);
         foreach (DataRowView datarowview in datarowviewArray)
         {
            sqltableAttribute.GetData(datarowview);
            intIdentity = sqltableAttribute.descintegerIdentity.Data;
            if(sqltableAttributeProfile != null && !ShowHidden)
            {
               sqltableAttributeProfile.FindRowUsingViewKeys(intIdentity);
               if(sqltableAttributeProfile.drow != null && sqltableAttributeProfile.descboolHide.Data)
               {
                  continue;
               }
            }
            treegridnode = treegridnodeParent.Nodes.Add(sqltableAttribute.descstrName.Text, intIdentity);
            if(sqltableAttributeProfile != null && ShowHidden)
            {
               sqltableAttributeProfile.FindRowUsingViewKeys(intIdentity);
               if (sqltableAttributeProfile.drow != null && sqltableAttributeProfile.descboolHide.Data)
               {
                  treegridnode.SetValue(HiddenColumn, "H");
               }
            }
            treegridnode.Height = treegridview.RowTemplate.Height;
            treegridnode.IsFolder = sqltableAttribute.descboolIsFolder.Data;
            if (treegridnode.IsFolder)
            {
               treegridnode.ImageIndex = 0;
            }
            else
            {
               treegridnode.ImageIndex = 2;
            }
            treegridnode.SetValue(treegridview.IncludeColumn, false);
            treegridnode.SetValue(treegridview.CalendarDateSetColumn, DBNull.Value);
            treegridnode.SetValue(treegridview.CalendarDateLimitColumn, DBNull.Value);
            treegridnode.SetReadOnly(treegridview.NoteColumn, true);
            if (sqltableAttribute.descintegerIdentity.Data == NotID)
            {
               treegridnodeNot = treegridnode;
            }
            if (!treegridnode.IsRoot && sqltableAttribute.descboolExpanded.Data)
            {
               treegridnode.Expand();
            }
            BuildTree_Detail(dataview, treegridnode, sqltableAttribute.descintegerIdentity.Data);
         }
      }
      /// <param name="treegridnodecollection"></param>
      public void BuildTree_Formatting(ExtDesk_TreeGridNodeCollection treegridnodecollection)
      {
         ExtDesk_TreeGridNode treegridnode;
         ExtDesk_DataGridViewTextBoxCell datagridviewtextboxcellTree;
         ExtDesk_DataGridViewCheckBoxCell datagridviewcheckboxcellInclude;
         ExtDesk_DataGridViewCalendarCell datagridviewcalendarcellDate = null;
         ExtDesk_DataGridViewCalendarCell datagridviewcalendarcellLimit = null;
         ExtDesk_DataGridViewTextBoxCell datagridviewtextboxcellNote;

         for (int a = 0; a < treegridnodecollection.Count; a++)
         {

            treegridnode = (ExtDesk_TreeGridNode)treegridnodecollection[a];
            datagridviewtextboxcellTree = (ExtDesk_DataGridViewTextBoxCell)treegridnode.cells[0];
            datagridviewcheckboxcellInclude = (ExtDesk_DataGridViewCheckBoxCell)treegridnode.cells[treegridview.IncludeColumn.Index];
            datagridviewcalendarcellDate = (ExtDesk_DataGridViewCalendarCell)treegridnode.cells[treegridview.CalendarDateSetColumn.Index];
            datagridviewcalendarcellLimit = (ExtDesk_DataGridViewCalendarCell)treegridnode.cells[treegridview.CalendarDateLimitColumn.Index];
            datagridviewtextboxcellNote = (ExtDesk_DataGridViewTextBoxCell)treegridnode.cells[treegridview.NoteColumn.Index];

            if(treegridnode.IsFolder)
            {
               datagridviewcheckboxcellInclude.ReadOnly = true;
               datagridviewcalendarcellDate.ReadOnly = true;
               datagridviewcalendarcellLimit.ReadOnly = true;
               datagridviewtextboxcellNote.ReadOnly = true;
            }
            else
            {
               datagridviewcheckboxcellInclude.ReadOnly = false;
               if((bool)datagridviewcheckboxcellInclude.Value)
               {
                  datagridviewcalendarcellDate.ReadOnly = false;
                  datagridviewcalendarcellLimit.ReadOnly = false;
                  datagridviewtextboxcellNote.ReadOnly = false;
               }
               else
               {
                  datagridviewcalendarcellDate.ReadOnly = true;
                  datagridviewcalendarcellLimit.ReadOnly = true;
                  datagridviewtextboxcellNote.ReadOnly = true;
               }
            }
            BuildTree_Formatting(treegridnode.Nodes);
         }
      }
      /// <param name="treegridnode"></param>
      public void CheckAllChildren(ExtDesk_TreeGridNode treegridnode)
      {
         CellFormatting = true;
         treegridnode.CheckAllChildren();
         CellFormatting = false;
         IncludeCountChanged?.Invoke();
      }
      /// <param name="treegridnodecollection"></param>
      /// <param name="intCount"></param>
      /// <returns></returns>
      public int GetCheckCount(ExtDesk_TreeGridNodeCollection treegridnodecollection, int intCount)
      {
         return treegridview.GetCheckCount(treegridview.Nodes, intCount);
      }
      public override Size GetZoomSize()
      {
         int ht = 500;
         int wd = 800;
         wd = ExtCore_Int32.GetMaximum(context, wd, this.Width);
         return new Size(wd, ht);
      }

      public void OnCellValueChanged(object sender, DataGridViewCellEventArgs datagridviewcelleventargs)
      {
         ExtDesk_TreeGridNode treegridnode;
         ExtDesk_DataGridViewTextBoxCell datagridviewtextboxcellTree;
         ExtDesk_DataGridViewTextBoxCell datagridviewtextboxcellNote;
         ExtDesk_DataGridViewCalendarCell datagridviewcalendarcellDate = null;
         ExtDesk_DataGridViewCalendarCell datagridviewcalendarcellMaximum = null;
         ExtDesk_DataGridViewCheckBoxCell datagridviewcheckboxcellInclude;

         if(CellFormatting) return;

         try
         {
            CellFormatting = true;
            if(datagridviewcelleventargs.ColumnIndex < 0)				// If column heading selected
            {
               return;												// No code needed - this way click works
            }
            if(datagridviewcelleventargs.RowIndex < 0)
            {
               return;
            }
            DataGridViewColumn datagridviewcolumnClicked = treegridview.Columns[datagridviewcelleventargs.ColumnIndex];
            treegridnode = (ExtDesk_TreeGridNode)treegridview.Rows[datagridviewcelleventargs.RowIndex];
            datagridviewtextboxcellTree = treegridnode.GetTreeCell();
            if(datagridviewcolumnClicked is ExtDesk_DataGridViewCheckBoxColumn)
            {
               datagridviewcheckboxcellInclude = treegridnode.GetIncludeCell();
               datagridviewcalendarcellDate = (ExtDesk_DataGridViewCalendarCell)treegridnode.Cells[treegridview.CalendarDateSetColumn.Index];
               datagridviewcalendarcellMaximum = (ExtDesk_DataGridViewCalendarCell)treegridnode.Cells[treegridview.CalendarDateLimitColumn.Index];
               datagridviewtextboxcellNote = (ExtDesk_DataGridViewTextBoxCell)treegridnode.Cells[treegridview.NoteColumn.Index];
               if((bool)datagridviewcheckboxcellInclude.Value)
               {
                  if(datagridviewtextboxcellNote.Value != null && datagridviewtextboxcellNote.Value.ToString() == "")
                  {
                     datagridviewtextboxcellNote.Value = datagridviewtextboxcellNote.OriginalValue;
                  }
                  datagridviewcalendarcellDate.ReadOnly = false;
                  datagridviewcalendarcellMaximum.ReadOnly = false;
                  datagridviewtextboxcellNote.ReadOnly = false;
                  treegridnode.SetFontHighlight();

                  // Need to highlight the entire consortium count if this element has been checked

                  if(treegridnode.Parent != null && !treegridnode.Parent.IsRoot)
                  {
                     treegridnode.Parent.NumberChildNodesChecked++;
                     if(treegridnode.Parent.NumberChildNodesChecked != treegridnode.Parent.CalculateChildNodesChecked())
                     {
                        throw new ExtCore_Exception("- Attribute = " + datagridviewtextboxcellTree.Value?.ToString() + 
                        ", treegridnode.Parent.NumberChildNodesChecked = " + treegridnode.Parent.NumberChildNodesChecked +
                        ", treegridnode.Parent.CalculateChildNodesChecked = " + treegridnode.Parent.CalculateChildNodesChecked());
                     }
                     if(treegridnode.Parent.NumberChildNodesChecked == 1)
                     {
                        treegridnode.Parent.Check(true);
                     }
                  }
               }
               else
               {
                  treegridnode.SetFontRegular();
                  if(datagridviewtextboxcellNote.OriginalValue != null && 
                     datagridviewtextboxcellNote.OriginalValue.ToString() == "")
                  {
                     datagridviewtextboxcellNote.OriginalValue = datagridviewtextboxcellNote.Value;
                  }
                  datagridviewcalendarcellDate.Value = DBNull.Value;
                  datagridviewcalendarcellMaximum.Value = DBNull.Value;
                  datagridviewcalendarcellDate.ReadOnly = true;
                  datagridviewcalendarcellMaximum.ReadOnly = true;
                  datagridviewtextboxcellNote.Value = "";
                  datagridviewtextboxcellNote.ReadOnly = true;
                  // Need to un-highlight the entire consortium count 
                  // if all elements for the consortium have been un-checked

                  if(treegridnode.Parent != null && !treegridnode.Parent.IsRoot)
                  {
                     if(treegridnode.Parent.NumberChildNodesChecked < 1)
                     {
                        throw new ExtCore_Exception(null);
                     }
                     treegridnode.Parent.NumberChildNodesChecked--;
                     if(treegridnode.Parent.NumberChildNodesChecked != treegridnode.Parent.CalculateChildNodesChecked())
                     {
                        throw new ExtCore_Exception("- Attribute = " + datagridviewtextboxcellTree.Value?.ToString() + 
                        ", treegridnode.Parent.NumberChildNodesChecked = " + treegridnode.Parent.NumberChildNodesChecked +
                        ", treegridnode.Parent.CalculateChildNodesChecked = " + treegridnode.Parent.CalculateChildNodesChecked());
                     }
                     if(treegridnode.Parent.NumberChildNodesChecked == 0)
                     {
                        treegridnode.Parent.Uncheck(true);
                     }
                  }
               }
            }

            IncludeCountChanged?.Invoke();
            treegridview.Invalidate();
         }
         finally
         {
            CellFormatting = false;
         }
      }
      public void Prepare()
      {
         VerifyParameters();
         Prepare_TreeGridUnit();
         treegridview.MultiSelect = false;
         treegridview.AllowUserToAddRows = false;
         treegridview.AllowUserToDeleteRows = false;
         treegridview.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
         treegridview.EditMode = DataGridViewEditMode.EditProgrammatically;
         treegridview.UpdateParentNodesWhenSettingCheckState = false;
         if(UseCondensedFormat)
         {
            treegridview.RowTemplate.Height = treegridview.Font.Height + 6;
         }
         treegridview.RowHeadersWidth = 24;
         SetImages();
         SetCellStyles();
         SetColumns();
         RegisterEvents();
         BuildTree();
      }
      public override void RebuildTree()
      {
         Nodes.Clear();
         BuildTree();
      }
      public void SetColumns()
      {
         treegridview.CreateColumnTreeGrid(Heading_Tree);
         if(sqltableAttributeProfile != null)
         {
            HiddenColumn = treegridview.CreateColumnTextBox("H", 25);
            HiddenColumn.DividerWidth = 0;
            HiddenColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            HiddenColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            HiddenColumn.ReadOnly = true;
            if(!ShowHidden)
            {
               HiddenColumn.Visible = false;
            }
         }
         treegridview.IncludeColumn = treegridview.CreateCheckBoxColumn(1, null, Heading_Include, 50);
         treegridview.IncludeColumn.ReadOnly = false;
         treegridview.IncludeColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
         treegridview.IncludeColumn.Frozen = true;
         treegridview.CalendarDateSetColumn = treegridview.CreateCalendarColumn(2, null, "Date From", 100);
         treegridview.CalendarDateSetColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
         treegridview.CalendarDateLimitColumn = treegridview.CreateCalendarColumn(2, null, "Date To", 100);
         treegridview.CalendarDateLimitColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
         treegridview.NoteColumn = treegridview.CreateColumnTextBox(Heading_Value, ColumnWidth_Value);
         treegridview.NoteColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
         treegridview.NoteColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      }
      public void UnCheckAll()
      {
         CellFormatting = true;
         treegridview.UnCheckAll();
         CellFormatting = false;
         IncludeCountChanged?.Invoke();
      }
   }

   public class ExtDesk_TreeGridUnit_DataRowViews_Sort : System.Collections.IComparer
   {
      public ExtCore.ExtCore_Context context { set; get; } = null;
      public string ColumnName { set; get; }

      public ExtDesk_TreeGridUnit_DataRowViews_Sort(ExtCore.ExtCore_Context context)
      {
         this.context = context;
      }

      public int Compare(object obj1, object obj2)
      {
         DataRowView datarowview1 = (DataRowView)obj1;
         DataRowView datarowview2 = (DataRowView)obj2;
         DataRow datarow1 = datarowview1.Row;
         DataRow datarow2 = datarowview2.Row;
         string strCol1 = (string)datarow1[ColumnName];
         string strCol2 = (string)datarow2[ColumnName];
         return string.Compare(strCol1, strCol2);
      }
    }
}
