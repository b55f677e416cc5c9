using System;
using ExtCore;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace ExtDeskNet
{
  /// <summary>
  /// Header cell that draws a tri-state checkbox in place of header text and reports clicks on it
  /// through OnCheckBoxClicked.
  /// </summary>
  public class ExtDesk_DataGridViewColumnHeaderCellCheckBox : ExtDesk_DataGridViewColumnHeaderCell
  {
    // Provides access to the checked flag.
    public bool _checked;

    // Provides access to the checkedparts flag.
    public bool _checkedParts;
    
    // Provides access to the checkbox state.
    public CheckBoxState _cbState = CheckBoxState.UncheckedNormal;
    
    // Provides a flag to indicate if a tip has been displayed for the checkbox.
    private bool IsTipShowing;
    
    // This little trick supports the notion to ignore a checkbox click. (See ExtDesk_Grid_DeliveryMethod.cs)
    public bool IgnoreClick;
    
    // Provides a flag to indicate if we are locally processing or not.
    public bool Processing;
    
    // Provides a flag to indicate if we are processing - and if so then to go ahead and lock class member properties.
    public bool PerformLockProcessing;
    
    // Provides a tooltip message to use when checked.
    public string ToolTipMessage_Check = "Click to check all lines (or if multiple lines selected, all selected lines).";
    
    // Provides a tooltip message to use when unchecked.
    public string ToolTipMessage_Uncheck = "Click to uncheck all lines (or if multiple lines selected, all selected lines).";

    // Provides access to the event handler when a checkbox is clicked on.
    public ExtDesk_Delegate_IncludeCheckBoxClicked OnCheckBoxClicked;
    
    // Provides access to the class members to allow argumentless utilization.
    // Paint
    public int rowIndex;
    /// <summary>
    /// Apart from pnt, these public fields are not set by the code shown; HasCheckbox reads pnt, so
    /// pnt must be assigned before HasCheckbox is called.
    /// </summary>
    public DataGridViewCellMouseEventArgs dataGridViewCellMouseEventArgs;
    public DataGridViewCellStyle cellStyle;
    public DataGridViewElementStates elementState;
    public DataGridViewPaintParts paintParts;
    public object formattedValue;
    /// <summary>
    /// _cellLocation, checkBoxLocation and checkBoxSize are set only by Paint, so hit tests before
    /// the first paint compare against an empty box at the origin.
    /// </summary>
    private Point _cellLocation;
    private Point checkBoxLocation;
    public Point pnt;
    public Point pntTool;
    public Rectangle cellBounds;
    public Rectangle clipBounds;
    private Size checkBoxSize;
    public ExtCore_SortOrder direction;
    public string errorText;
    
    // Constructor.
    public ExtDesk_DataGridViewColumnHeaderCellCheckBox(ExtCore_Context context) : base(context)
    {
      // Already done in base.
    }
    
    // Provides a means to find out whether all include flags are checked or unchecked (or both).
    public void FindIncludeCheckTriState(DataView dataview)
    {
      DataGridViewColumn
        datagridviewcolumn;
      bool
        blnParts;
      int
        i;
      int
        IncludeTrue;
      int
        IncludeFalse;

      // Figure out the column.
      datagridviewcolumn = this.xxxDataGridView.GetColumn(this.ColumnIndex);

      // We use these numbers to determine if we found both checked and unchecked lines.
      blnParts = false;
      // 0/1 flags rather than counts; the loop stops as soon as both values are seen. For an empty
      // view, blnParts stays false.
      IncludeTrue = 0;
      IncludeFalse = 0;

      // Traverse all the lines in the data grid.
      for (i = 0; i < dataview.Count; i = i + 1)
      {
        // If include flag is checked?
        if ((bool)dataview[i].Row[datagridviewcolumn.DataPropertyName] == true)
        {
          // The cast throws on DBNull, so every row in the view must hold a real boolean in this
          // column.
          IncludeTrue = 1;
        }
        else
        {
          IncludeFalse = 1;
        }

        // If we have both checked and unchecked lines.
        if ((IncludeTrue == 1) && (IncludeFalse == 1))
        {
          blnParts = true;
          break;
        }
      }

      // Remember the state of checked/unchecked/checked+unchecked.
      this._checkedParts = blnParts;
      
      // Invalidate.
      this.DataGridView.InvalidateCell(this);
    }
    
    // Determines if the location is within the checkbox for our grid.
    public bool
      HasCheckbox()
    {
      // Edges are inclusive, so the hit area is one pixel larger than the glyph on each axis.
      if (pnt.X >= this.checkBoxLocation.X 
        && pnt.X <= this.checkBoxLocation.X + this.checkBoxSize.Width
        && pnt.Y >= this.checkBoxLocation.Y 
        && pnt.Y <= this.checkBoxLocation.Y + this.checkBoxSize.Height)
      {
        return true;
      }

      return false;
    }

    // Mouse click events are captured here..
    protected override void OnMouseClick(DataGridViewCellMouseEventArgs datagridviewcellmouseeventargs)
    {
      Point pnt;

      // If instructed to ignore since programmatically invoked.
      if (this.IgnoreClick == true) { return; }

      // If shutdown requested.
      if (this.context.@global.ShutdownRequested_UnableToReconnect == true) { return; }

      // Skip, If processing already, don't process again.
      if (this.Processing == true) { return; }
      
      // If performing locking yet process flag is set againagain, done.
      if (this.PerformLockProcessing == true)
      {
        // With PerformLockProcessing set, the global Processing flag is a lock shared across
        // cells, so a click is dropped while any other locked work is running.
        if (this.context.@global.Processing == true)
        {
          return;
        }
      }

      try
      {    
        // Left button press?
        if (datagridviewcellmouseeventargs.Button == MouseButtons.Left)
        {
          ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() 
            + " - " 
            + "Left button");
        }
        else
        {
          if (datagridviewcellmouseeventargs.Button == MouseButtons.Right)
          {
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() 
              + " - " 
              + "Right button");
          }
          else
          {
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc());
          }
        }

        // Both flags are cleared in finally, including on the early return and in the exception
        // paths.
        this.Processing = true;
        if (this.PerformLockProcessing == true)
        {
          this.context.@global.Processing = true;
        }

        // Obtain the click point.
        pnt = new Point(
            datagridviewcellmouseeventargs.X + this._cellLocation.X
          , datagridviewcellmouseeventargs.Y + this._cellLocation.Y);

        // If checkbox was clicked.
        if (pnt.X >= this.checkBoxLocation.X 
          && pnt.X <= this.checkBoxLocation.X + this.checkBoxSize.Width
          && pnt.Y >= this.checkBoxLocation.Y 
          && pnt.Y <= this.checkBoxLocation.Y + this.checkBoxSize.Height)
        {        
          // If multiple lines selected and checked and unchecked lines are present (checked+unchecked).
          if (this._checkedParts == true)
          {
            // We want to check all of the selected lines.
            this._checked = true;
            
            // Turn off the parts flag.
            this._checkedParts = false;
          }
          else
          {
            // Simulatneous with the click, our checkbox was checked or unchecked. We want to invert that
            // to determine if they intended to select the line - or - select all lines (if mutiple lines were selected).
            this._checked = !this._checked;

            // Turn off the parts flag.
            this._checkedParts = false;
          }

          // Call event handler if enabled.
          if (this.OnCheckBoxClicked != null)
          {
            // Get value from event handler.
            this._checked = this.OnCheckBoxClicked(this._checked, ref this._checkedParts);

            // Repaint.
            this.DataGridView.InvalidateCell(this);

            // Figure out the selected rows on the grid.
            DataGridViewSelectedRowCollection
              selectedrows = this.DataGridView.SelectedRows;

            // Figure out if there's a current cell.
            DataGridViewCell
              datagridviewcellCurrent = this.DataGridView.CurrentCell;
            
            // Force a rebuild of the deselected rows (which would occur when the grid is repopulated).
            // This allows our changes to clear all the selections and select the true (intended) selections.
            this.DataGridView.CurrentCell = null;
            // Setting CurrentCell to null and back rebuilds the grid's selection; the selection
            // collection captured above is then used to put the user's rows back.
            this.DataGridView.CurrentCell = datagridviewcellCurrent;
            
            // Go through all the selections once more.
            for (var i = 0; i < selectedrows.Count; i = i + 1)
            {
              // Select the guy again.
              ((ExtDesk_DataGridViewRow)selectedrows[i]).Selected = true;
            }
          }
        }
        else
        {
          // Chain to pickup the sort.
          base.OnMouseClick(datagridviewcellmouseeventargs);
        }

        // Done.
        return;
      }
      catch (Exception exception)
      {
        // If shutdown requested due to the inability to reconnect.
        if (this.context.@global.ShutdownRequested_UnableToReconnect == true)
        {
          // System shutdown in process.
          this.context.@global.ShutDown();
          // finally still runs after this return and clears the processing flags.
          return;
        }

        // Process exception and continue.
        ExtCore_Util.ProcessException_Core(this.context, exception);
        // Unlike the base cell, which calls ProcessException, this uses ProcessException_Core.
        return;
      }
      finally
      {   
        // Turn off the processing flag.
        this.Processing = false;

        // Unlock the global processing flag.
        if (this.PerformLockProcessing == true)
        {
          this.context.@global.Processing = false;
        }
      }
    }

    // Mouse leave events are captured here.
    protected override void OnMouseLeave(int rowIndex)
    {
      // Kill the tip (and note that a tip no longer exists).
      this.DataGridView.RemoveToolTip();
      // Reset here so the tip can show again on the next hover; OnMouseMove shows it only once per
      // visit.
      this.IsTipShowing = false;

      // Chain.
      base.OnMouseLeave(rowIndex);
    }

    // Mouse move events are captured here.
    protected override void OnMouseMove(DataGridViewCellMouseEventArgs datagridviewcellmouseeventargs)
    {
      Point pnt;
      Point pntTool;

      // Calculate the mouse pointer.
      pnt = new Point(
          datagridviewcellmouseeventargs.X + this._cellLocation.X
        , datagridviewcellmouseeventargs.Y + this._cellLocation.Y);
        
      // Calculate the where the tool location.
      pntTool = new Point(datagridviewcellmouseeventargs.Location.X, datagridviewcellmouseeventargs.Location.Y);
      
      // If clicks are being ignored.
      if (this.IgnoreClick == true)
      {
        // Done, Nothing to do here.
        base.OnMouseMove(datagridviewcellmouseeventargs);
        // While clicks are ignored, no tip is offered, because clicking would do nothing.
        return;
      }

      // Just put it some where near the mouse cursor (not condensed for clarity).
      pntTool.X = pntTool.X + 15;
      pntTool.Y = pntTool.Y + 15;

      // If checkbox hit.
      if (pnt.X >= this.checkBoxLocation.X 
        && pnt.X <= this.checkBoxLocation.X + this.checkBoxSize.Width
        && pnt.Y >= this.checkBoxLocation.Y 
        && pnt.Y <= this.checkBoxLocation.Y + this.checkBoxSize.Height)
      {
        // If the tip is not already up.
        if (this.IsTipShowing == false)
        {
          // Put appropriate tip up.
          if (_checked == true)
          {
            // The tip describes the action the next click will take, so a checked box offers to
            // uncheck.
            this.DataGridView.SetToolTip(this.ToolTipMessage_Uncheck);
          }
          else
          {
            this.DataGridView.SetToolTip(this.ToolTipMessage_Check);
          }

          // Remember that a tip is displayed.
          this.IsTipShowing = true;
        }
      }
      
      // Done.
      base.OnMouseMove(datagridviewcellmouseeventargs);
    }

    // Provides the means to paint (as desired).
    protected override void Paint(
      Graphics graphics, 
      Rectangle clipBounds, 
      Rectangle cellBounds, 
      int rowIndex,
      DataGridViewElementStates datagridviewelementstates, 
      object objValue, // value will be undefined over header cell
      object formattedValue, 
      string errorText,
      DataGridViewCellStyle datagridviewcellstyle, 
      DataGridViewAdvancedBorderStyle datagridviewadvancedborderstyle,
      DataGridViewPaintParts datagridviewpaintparts)
    {
      Size
        size;
      Point
        point;

      // Blank out any formatted text.
      if (formattedValue is string)
      {
        // Clearing the text stops the base from drawing a caption under the checkbox.
        formattedValue = "";    
      }
     
      // Set as desired.
      if (this._checked == true)
      {
        this._cbState = CheckBoxState.CheckedNormal;
      }
      else
      {
        this._cbState = CheckBoxState.UncheckedNormal;
      }

      // If checked and unchecked lines are found.
      if (this._checkedParts == true)
      {   
        // Mixed overrides the checked state, so _checkedParts wins whenever it is set.
        this._cbState = CheckBoxState.MixedNormal; 
      }

      // Drop the content foreground from the remembered paint parts.
      paintParts = paintParts & (~DataGridViewPaintParts.ContentForeground);
      
      // Chain to get the base keep the 'ParentOfCell Pattern' operative.
      base.Paint(
        graphics, 
        clipBounds, 
        cellBounds,
        rowIndex, 
        datagridviewelementstates, 
        objValue, // value will be undefined over header cell
        formattedValue, 
        errorText,
        datagridviewcellstyle, 
        datagridviewadvancedborderstyle,
        datagridviewpaintparts);

      // Figure out the dimensions of the checkbox to be painted.
      size = CheckBoxRenderer.GetGlyphSize(graphics, _cbState);

      // Make sure the coordinates can sit within the cell.
      point = new Point(cellBounds.X, cellBounds.Y);

      // Get the pieces to put the checkbox in the center of the cell.
      point.X = point.X + ((cellBounds.Width - size.Width) / 2);
      // Centres the glyph; for example, a cell 100x24 with a 13x13 glyph puts it at offset (43,5),
      // then +1 down gives (43,6).
      point.Y = point.Y + ((cellBounds.Height - size.Height) / 2);

      // Tuck on the down a bit.
      point.Y = point.Y + 1;

      // If there's enough width to print the checkbox.
      if ((size.Width + 5) < cellBounds.Width)
      {
        // Paint the checkbox.
        CheckBoxRenderer.DrawCheckBox(graphics, point, _cbState);
      }

      // Remember the cell location, and the point of the checkbox.
      this._cellLocation = cellBounds.Location;
      // Hit-test geometry is recorded even when the glyph is not drawn, so clicks on a narrow
      // header still toggle.
      this.checkBoxLocation = point;
      this.checkBoxSize = size;
    }
  }  
}
