using System;
using ExtCore;
using System.Data;

using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;

namespace ExtDeskNet
{
  /// <summary>
  /// Combo column whose choices come from a two-column table it builds itself, with the column
  /// extension kept in Tag.
  /// </summary>
  public class ExtDesk_DataGridViewComboBoxColumn : DataGridViewComboBoxColumn
  {
    // Provides access to the Context service
    public ExtCore_Context context { get; set; }
    
    // The custom action callback
    public ExtCore_Delegate_ObjectValueChanged ObjectValueChanged;

    // Define names of column to satisfy requirements.
    public static readonly string _CL_DisplayMember = "CL044257";
    /// <summary>
    /// The display and value column names used in the choices table and by the binding below.
    /// </summary>
    public static readonly string _CL_ValueMember = "CL044258";

    // A table that holds the source of data for the combobox.
    public ExtCore_DataTable
      DTableSource;

    // Holds flag to indicate whether system is processing (true) or not (false);
    public bool Processing;

    // Holds the width of the biggest dropdown string in pixels.
    public int MaxDropDownWidth;
    
		// Used for extended dropbox width handling.
		public int Pointleft;

    // This guy allows autocompletion from the dropdown box (provide a list of strings).
		public System.Windows.Forms.AutoCompleteStringCollection AutoCompleteString;

    // This guy allows a subset of the data in the table to show.
    public BindingSource
      filteredBindingSource;

    // Obtain the associated extension.
    public ExtDesk_DataGridViewColumnExt
      Extension
    {
      get
      {
        return ((ExtDesk_DataGridViewColumnExt)this.Tag);
      }
    }
    
    // Obtain the owning datagridview.
    public ExtDesk_DataGridView
      datagridview
    {
      get
      {
        return ((ExtDesk_DataGridView)this.DataGridView);
      }
    }

    // Constructor.
    public ExtDesk_DataGridViewComboBoxColumn()
    {  
      // context is still null when this runs, because it is a property set after construction, so
      // the extension and the template cell both get a null context.
      ExtDesk_DataGridViewComboBoxCell
        newComboboxCell;
      
      // Create the column extension.
      this.Tag = new ExtDesk_DataGridViewColumnExt(context, this);
      
      // Make the column readonly.
      this.ReadOnly = true;
      
      // Create the new cell (a combobox cell).
      newComboboxCell = new ExtDesk_DataGridViewComboBoxCell(context);
      this.CellTemplate = newComboboxCell;

      // Set the column sort mode.
      this.SortMode = DataGridViewColumnSortMode.Programmatic;
    }

    // Add the specified data to the data store (combobox).
    public void
      Add(string strWork, object objWork)
    { 
      // Adding a row goes through CreateDataSourceIfNeeded, so the binding is set up before the
      // first choice is added.
      DataRow drow;

      // Create the data source if needed.
      this.CreateDataSourceIfNeeded();

      // Create a new row.
      drow = ((DataTable)DTableSource).NewRow();
      drow[_CL_DisplayMember] = strWork;
      drow[_CL_ValueMember] = objWork;

      // Insert the row.
      ((DataTable)this.DTableSource).Rows.Add(drow);
      
      // Set the dropdown width for this cell.
      SetDropDownWidth(strWork);
    }

    // Add a blank zero (pre-populated combobox columns benefit from this) to make it easier to determine a choice.
    public void AddBlankZero()
    {
      // Use the traditional BlankZero combobox entry.
      Add(" ", 0);
    }

    // Create the data store if it's missing (combobox).
    public void
      CreateDataSourceIfNeeded()
    {
      // Determine if data source already exists. If so, done.
      if (this.DTableSource == null)
      {
        // Create the datatable.
        this.DTableSource = new ExtCore_DataTable(context);

        // Now that we have a table, create the display and value columns.
        this.DTableSource.CreateColumn(_CL_DisplayMember, typeof(string));
        // The value column is typed object, so values of mixed types can be stored. Filter builds
        // its expression from ToString.
        this.DTableSource.CreateColumn(_CL_ValueMember, typeof(object));

        // Assign the data source and other "required" pointers.
        this.DataSource = this.DTableSource;
        // DataSource is assigned before the member names, so the names can be resolved against the
        // new table.
        this.DisplayMember = _CL_DisplayMember;
        this.ValueMember = _CL_ValueMember;
      }
    }
    
    // Handle Dispose processing.
    protected override void Dispose(bool disposing)
    {
      // Disposes the header cell before the base dispose.
      if (disposing && HeaderCell != null)
      {
        HeaderCell.Dispose();
      }
      
      base.Dispose(disposing);
    }
    
    // Filter data source from combobox data source.
    public void Filter(object objWork)
    {
      // Filter out undesired rows.
      this.filteredBindingSource.Filter = _CL_ValueMember + " = " + objWork.ToString();
    }

    // Load an array into the Combobox skipping the first array element.
    public void LoadArraySkippingFirst(string[] strItems)
    {
      // Element 0 is skipped, so the value stored for each item equals its array index:
      // {x,"A",null,"C"} adds "A"=1 and "C"=3.
      int i;
      
      // Copy the string array into the grid.
      for (i = 1; i < strItems.Length; i = i + 1)
      {
        // If not blank.
        if (strItems[i] != null)
        {
          Add(strItems[i], i);
        }
      }
    }

    // Remove a previously established datatable filter from the data source (combobox).
    public void RemoveFilter()
    {
      // Throws if filteredBindingSource was never assigned; the code shown never assigns it.
      this.filteredBindingSource.RemoveFilter();
    }

    // Set the dropdown width to accommodate the longest line.
    public void SetDropDownWidth(string strWork)
    {
      int
        intWidth;
      System.Drawing.SizeF
        size;

      // Needs the column to be in a grid already; before that, DataGridView is null and Add
      // throws.
      using (System.Drawing.Graphics g = this.DataGridView.CreateGraphics())
      {
        // Determine the width to use.
        intWidth = 0;

        // Measure how wide this string is in this fonts.
        size = g.MeasureString(strWork, this.DataGridView.Font);

        // Keep the max of what is known to be there and this string's width.
        intWidth = Math.Max(intWidth, (int)size.Width);
        
        // Increase this a bit to give it an extra bit of pad.
        intWidth = intWidth + 20;

        // Save off to enlarge should this guy need to be bigger than others.
        this.DropDownWidth = Math.Max(intWidth, this.DropDownWidth);
      }
    }

    // Update Menu text.
    public void
      UpdateMenuText_Caption(string strText)
    {
      // Passes the call to the extension held in Tag.
      this.Extension.UpdateMenuText_Caption(strText);
    }
  }
}
