using System;
using ExtCore;
using System.Drawing;
using System.Windows.Forms;
 
namespace ExtDeskNet
{
  /// <summary>
  /// Header cell whose click either sorts, or opens and closes the column's context menu, depending
  /// on a global setting.
  /// </summary>
  public class ExtDesk_DataGridViewColumnHeaderCell : DataGridViewColumnHeaderCell
  {
    // Provides access to the Context service
    public ExtCore_Context context { get; set; }
    
    // Provides access to the DataGridView service.
    public ExtDesk_DataGridView xxxDataGridView;
    
    // Provides access to the MouseStage service.
    public int MouseStage;

    // Constructor.
    public ExtDesk_DataGridViewColumnHeaderCell(ExtCore_Context context)
    {    
      // Remember service references.
      this.context = context;
    }
    
    // Must override to accomodate the need for a customer header cell to have a context.
    public override object Clone()
    {
      // DataGridView clones header cells from templates; without copying context here, the clone
      // would have a null context and the logging and exception calls would fail.
      ExtDesk_DataGridViewColumnHeaderCell basecell;
      
      // Call the parent so that checkboxcell is created.
      basecell = (ExtDesk_DataGridViewColumnHeaderCell)base.Clone();

      // Remember some important information.
      basecell.context = this.context;

      // Send back the cell containing the clone.
      return basecell;
    }

    // Left or right mouse click events are captured here.
    protected override void OnMouseClick(DataGridViewCellMouseEventArgs datagridviewcellmouseeventargs)
    {
      DataGridViewColumn
        gridcolumn;
      ExtDesk_DataGridViewColumnExt
        gridcolumnext;
      Rectangle
        rectangle;
      ExtDesk_DataGridView
        gridview;
      ExtDesk_DataGridUnit
        datagridunit;

      try
      {
        // Left button press?
        if (datagridviewcellmouseeventargs.Button == MouseButtons.Left)
        {
          ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() 
            + " - " 
            + "Left button");
        }
        else if (datagridviewcellmouseeventargs.Button == MouseButtons.Right)
        {
          ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() 
            + " - " 
            + "Right button");
        }
        else
        {
          ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc());
        }

        // If hitting the DropDown button is our preferred method for launching the grid menu.
        if (context.@global.UseButton_GridColumnMenu == 53014)
        {
          // Get a reference to the column.
          gridcolumn = this.DataGridView.Columns[this.ColumnIndex];

          // Skip, If not a sortable column.
          if (gridcolumn.SortMode == DataGridViewColumnSortMode.NotSortable)
          {
            // Non-sortable columns ignore the click completely in this mode; the base handler is
            // not called either.
            return;
          }

          // Figure out the controlling grid.
          gridview = (ExtDesk_DataGridView)gridcolumn.DataGridView;

          // Figure out the controlling datagrid.
          datagridunit = gridview.datagridunit;
          
          // Skip, If the controlling grid is not a datagridunit type.
          if (datagridunit == null)
          {
            // Chain.
            base.OnMouseClick(datagridviewcellmouseeventargs);
            
            // Done.
            return;
          }

          // Perform the sort.
          if (gridcolumn == gridview.SortedColumn)
          {
            // Clicking the currently sorted column toggles the order; any other column always
            // starts ascending.
            if (gridview.SortOrder == SortOrder.Ascending)
            {
              datagridunit.SortDescending(gridcolumn);            
            }
            else
            {
              datagridunit.SortAscending(gridcolumn);            
            }
          }
          else
          {
            datagridunit.SortAscending(gridcolumn);
          }

          // Done.
          return;
        }

        // This is the menu mode; GetExtension must not return null here, or the Menu check throws.
        gridcolumn = this.DataGridView.Columns[this.ColumnIndex];
        gridview = (ExtDesk_DataGridView)gridcolumn.DataGridView;
        datagridunit = gridview.datagridunit;
        gridcolumnext = gridcolumn.GetExtension();

        if (gridcolumnext.Menu != null)
        {
          // MouseStage 1 means this header's menu is open, so a second click closes it.
          // OnMouseLeave sets 2, so after the pointer leaves, the next click opens the menu again
          // instead of closing it.
          if (this.MouseStage == 1)
          {
            gridcolumnext.Menu.Visible = false;
            this.MouseStage = 0;
          }
          else
          {
            // Set the menu item availability, then show the menu below the header.
            gridcolumnext.SetMenuEnable();
            
            // Row index -1 gives the header cell's rectangle, so the menu opens just below the
            // header.
            rectangle = this.DataGridView.GetCellDisplayRectangle(this.ColumnIndex, -1, false);
            gridcolumnext.Menu.Show(this.DataGridView, rectangle.Left, rectangle.Bottom);
            this.MouseStage = 1;
          }
        }
      }
      catch (Exception exception)
      {
        // All errors are reported and swallowed, so a failing click never reaches the grid's own
        // event loop.
        ExtCore_Util.ProcessException(this.context, exception);
      }
    }

    // Mouse enter events are captured here.
    protected override void OnMouseEnter(int intRow)
    {
      base.OnMouseEnter(intRow);
    }

    // Mouse leave events are captured here.
    protected override void OnMouseLeave(int intRow)
    {   
      // Remember stage.
      this.MouseStage = 2;  

      // Chain.
      base.OnMouseLeave(intRow);
    }
  }  
}
