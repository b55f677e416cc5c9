using System;
using ExtCore;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ExtDeskNet
{
  /// <summary>
  /// Extra state kept for one grid column, reached through the column's Tag. The menu item fields
  /// stay null until the matching CreateMenuItem_ method runs, so every method that touches them
  /// checks for null first.
  /// </summary>
  public class ExtDesk_DataGridViewColumnExt 
  {
    // Provides access to the Context service
    public ExtCore_Context context { get; set; }

    // A flag to indicate if the separatorneeded.
    public bool SeparatorNeeded;

    // A flag to indicate if we need to show average capabilities
    public bool ShowAverage;

    // A flag to indicate if we need to show maximum capabilities
    public bool ShowMaximum;

    // A flag to indicate if we need to show minimum capabilities
    public bool ShowMinimum;

    // A flag to indicate if we need to show percentage capabilities
    public bool ShowPercent;

    // A flag to indicate if we need to show quotient capabilities
    public bool ShowQuotient;

    // A flag to indicate if we need to show total capabilities
    public bool ShowTotal;

    // A flag to indicate if we need to allow word wrap
    public bool WordWrap;

    // A public variable to hold the decimal total.
    public decimal decTotal;

    // A public variable to hold the header lines of this column.
    public ExtCore_ArrayList HeaderLines;

    // A public variable to hold the datagridviewtextboxcellTotal.
    public ExtDesk_DataGridViewTextBoxCell datagridviewtextboxcellTotal;

    // A public variable to hold description of this column.
    public ExtCore_DescObj descobjUseWithCaution;

    // A public variable to hold the id.
    public int ID;
    /// <summary>
    /// No shown code reads or writes this value.
    /// </summary>
    public int AdditionalInstanceId;

    // A public variable to hold the int total.
    public int intTotal;

    // A public variable to hold the long int total.
    public long lngTotal;

    // A public variable to the datagrid column.
    public DataGridViewColumn datagridviewcolumn;

    // A public variable that contains a sibling in our grid that also resides in the underlying sqltable.
    public DataGridViewColumn datagridviewcolumnAssociated;

    // A public variable that defines the denominator cell within a datagridview
    public ExtDesk_DataGridViewTextBoxCell datagridviewtextboxcellDenominator;

    // A public variable that defines the numerator cell within a datagridview
    public ExtDesk_DataGridViewTextBoxCell datagridviewtextboxcellNumerator;

    // A public variable that defines the denominator column within a datagridview
    public ExtDesk_DataGridViewTextBoxColumn datagridviewtextboxcolumnDenominator;

    // A public variable that defines the numerator column within a datagridview
    public ExtDesk_DataGridViewTextBoxColumn datagridviewtextboxcolumnNumerator;

    // Define the join path (if any).
    public string JoinPath;

    // Merge key word.
    public string MergeKeyword;

    // Stores the column drow from the table that defined the metric column.
    public DataRow MetricColumnDrow;

    // A public variable that holds the Activated By menu item.
    public ExtDesk_ToolStripMenuItem menuitemActivateBy;
    
    // A public variable that holds the Count menu item.
    public ExtDesk_ToolStripMenuItem menuitemCount;

    // A public variable that holds the Derivation menu item.
    public ExtDesk_ToolStripMenuItem menuitemDerivation;
    
    // A public variable that holds the Hide option.
    public ExtDesk_ToolStripMenuItem menuitemHide;

    // A public variable that holds the Pivot option.
    public ExtDesk_ToolStripMenuItem menuitemPivot;
    
    // A public variable that holds the ascending sort option.
    public ExtDesk_ToolStripMenuItem menuitemSortAscending;
    
    // A public variable that holds the descending sort option.
    public ExtDesk_ToolStripMenuItem menuitemSortDescending;

    // A public variable that holds the sort option.
    public ExtDesk_ToolStripMenuItem menuitemSortOptions;

    // A public variable that holds the Unhide option.
    public ExtDesk_ToolStripMenuItem menuitemUnhide;

    // A public variable that holds the Unhide all option.
    public ExtDesk_ToolStripMenuItem menuitemUnhideAll;

    // A public variable that holds the undo last hide option.
    public ExtDesk_ToolStripMenuItem menuitemUndoLastHide;
    
    // A public variable that holds the Update Heading menu item.
    public ExtDesk_ToolStripMenuItem menuitemUpdateHeading;
    
    // A public variable that holds the header context menu strip object.
    public ExtDesk_ContextMenuStrip HeaderContextMenuStrip;

    // A public variable that holds the context menu strip object.
    public ExtDesk_ContextMenuStrip Menu;

    // A public variable that holds the menu caption label to be displayed.
    public ExtDesk_ToolStripLabel menulabelCaption;

    // A flag indicating if this cell is readonly or not (readonly cells are shaded to indicate readonly).
    public bool ReadOnlyPrescribedOpt = true;

    // Constructor.
    public ExtDesk_DataGridViewColumnExt(ExtCore_Context context
      , DataGridViewColumn datagridviewcolumn)
    {
      // Remember service references.
      this.context = context;
      
      // Remember parameters.
      this.datagridviewcolumn = datagridviewcolumn;
    }

    // Return the datagridview this grid column relates to.
    public ExtDesk_DataGridView
      datagridview
    {
      // Casts the owning grid, so it is null while the column is not in a grid, and the cast
      // throws if the grid is not an ExtDesk_DataGridView.
      get
      {
        return ((ExtDesk_DataGridView)this.datagridviewcolumn.DataGridView);
      }
    }

    // Create the menu.
    public virtual ExtDesk_ContextMenuStrip CreateMenu()
    {
      // Callers keep the result in Menu; every CreateMenuItem_ method dereferences Menu, so it has
      // to be set before any of them runs.
      ExtDesk_ContextMenuStrip
        newMenu;
      
      // Create the basic menu.
      newMenu = new ExtDesk_ContextMenuStrip(this.context);

      // Return the new menu.
      return newMenu;
    }
    
    // Provides a means to create the Activate By menu item.
    public void
      CreateMenuItem_ActivateBy()
    {
      // Create a divider line.
      Menu.CreateDivider();
      
      // Create menu item.
      menuitemActivateBy = Menu.CreateMenuItem(
          null
        , "Configure...", "Configure menu options."
        , null, datagridview.OnClickConfigureMenu);
    }

    // Provides a means to create the Count menu item.
    public void
      CreateMenuItem_Count()
    {
      // Leave, If running under the application id that has no column menus.
      if (context.@global.ApplID == 41934) { return; }
      
      // Leave, If datagridview's datagridunit is null.
      if (this.datagridview.datagridunit == null) { return; }

      // Leave, If datagridview's datagridunit sqltable is null.
      if (this.datagridview.datagridunit.sqltable == null) { return; }

      // Create menu item.
      menuitemCount = this.Menu.CreateMenuItem(
          null
        , "Count", "Create a pivot table, providing a count of occurrences for each value of this column."
        , this.datagridviewcolumn
        , this.datagridview.datagridunit.OnClickCount);
    }

    // Provide a means to create the Derivation menu item.
    public void
      CreateMenuItem_Derivation()
    {
      // Leave, If running under the application id that has no column menus.
      if (context.@global.ApplID == 41934) { return; }
      
      // Leave, If datagridview's datagridunit is null.
      if (this.datagridview.datagridunit == null) { return; }

      // Leave, If datagridview's datagridunit sqltable is null.
      if (this.datagridview.datagridunit.sqltable == null) { return; }

      // Create menu item.
      menuitemDerivation = Menu.CreateMenuItem(
          null
        , "Derivation...", "Update column SQL derivation."
        , this.datagridviewcolumn
        , this.datagridview.datagridunit.OnClickDerivation);

      // This lookup runs after the menu item is added, so the item exists even when the lookup
      // fails and the method throws.
      ExtCore_DescObj
        descobjSQLColumnToDerive;

      descobjSQLColumnToDerive = this.datagridview.datagridunit.sqltable.FindSelectedColumnByGridColName(this.datagridviewcolumn.Name);
      if (descobjSQLColumnToDerive == null)
      {
        // A grid column with no matching selected SQL column is treated as an error instead of
        // simply leaving the item out.
        throw new ExtCore_Exception((string)null);
      }

      // Determine if allowed to update derivation.
      if (descobjSQLColumnToDerive.AllowDerivationUpdate == false)
      {
        // The item stays visible but cannot be clicked, so menu layout is the same for every
        // column.
        this.menuitemDerivation.Enabled = false;
      }
    }

    // Provides a means to create the Hide/UndoLastHide menu items.
    public void
      CreateMenuItem_Hide()
    {
      // Hide and Undo Last Hide are created together, so menuitemUndoLastHide is null exactly when
      // Hide was skipped.
      ExtDesk_DataGridUnit datagridunit;
      
      // Leave, If running under the application id that has no column menus.
      if (context.@global.ApplID == 41934) { return; }
      
      
      // Get a reference to the controlling datagridunit.
      datagridunit = this.datagridview.datagridunit;

      // Leave, If datagridview's datagridunit is null.
      if (datagridunit == null) { return; }

      // Leave, If datagridview's datagridunit sqltable is null.
      if (datagridunit.sqltable == null) { return; }

      // Create menu item 1.
      this.menuitemHide = this.Menu.CreateMenuItem(
          null
        , "Hide", "Hide column."
        , this.datagridviewcolumn
        , datagridunit.OnClickHideColumn);
      
      // Create menu item 2.
      menuitemUndoLastHide = Menu.CreateMenuItem(
          ExtDesk_Icon.undo_square16
        , "Undo Last Hide", "Make the last column hidden visible again."
        , null
        , datagridunit.OnClickUndoLastHide);
    }

    // Provides a means to create the Sort menu items.
    public void
      CreateMenuItem_Sort()
    {
      ExtDesk_DataGridUnit
        datagridunit;
      string
        strCaptionAscending;
      string
        strCaptionDescending;

      // No null check here, unlike the other builders: a null datagridunit throws when its
      // handlers are bound below.
      datagridunit = this.datagridview.datagridunit;

      // Create a divider line.
      Menu.CreateDivider();
      
      // Broken out for clarity.
      if (datagridviewcolumn.ValueType == null)
      {
        // ValueType can be null for an unbound column; the plain captions are used then.
        strCaptionAscending = "Sort Ascending";
        strCaptionDescending = "Sort Descending";
      }
      else
      {
        // Matching is on the short type name, lower-cased, so "Boolean" and "boolean" both match,
        // and a type from any namespace with this name matches too.
        if (datagridviewcolumn.ValueType.Name.ToLower() == "boolean")
        {
          strCaptionAscending = "Sort Ascending (checked lines at bottom)";
          strCaptionDescending = "Sort Descending (checked lines at top)";
        }
        else
        if (datagridviewcolumn.ValueType.Name.ToLower() == "datetime")
        {
          strCaptionAscending = "Sort Ascending (oldest date on top)";
          strCaptionDescending = "Sort Descending (most recent date on top)";
        }
        else
        if (datagridviewcolumn.ValueType.Name.ToLower() == "decimal")
        {
          // Decimal and Int32 share the numeric wording; other numeric types such as Int64 or
          // Double fall through to the a-z captions.
          strCaptionAscending = "Sort Ascending (0-9)";
          strCaptionDescending = "Sort Descending (9-0)";
        }
        else
        if (datagridviewcolumn.ValueType.Name.ToLower() == "int32")
        {
          strCaptionAscending = "Sort Ascending (0-9)";
          strCaptionDescending = "Sort Descending (9-0)";
        }
        else
        {
          strCaptionAscending = "Sort Ascending (a-z)";
          strCaptionDescending = "Sort Descending (z-a)";
        }
      }

      // Create menu item 1.
      this.menuitemSortAscending = this.Menu.CreateMenuItem(
          ExtDesk_Icon.sort_ascending16
        , strCaptionAscending, "Sort records based upon the selected column."
        , this.datagridviewcolumn
        , datagridunit.OnSortAscending);
      
      // Create menu item 2.
      this.menuitemSortDescending = this.Menu.CreateMenuItem(
          ExtDesk_Icon.sort_descending16
        , strCaptionDescending, "Sort records based upon the selected column in a descending sequence."
        , this.datagridviewcolumn
        , datagridunit.OnSortDescending);

      // If no sort mode, disable the two menu items.
      if (this.datagridviewcolumn.SortMode == DataGridViewColumnSortMode.NotSortable)
      {
        // Items are disabled rather than left out, so the menu keeps the same shape.
        this.menuitemSortAscending.Enabled = false;
        this.menuitemSortDescending.Enabled = false;
      }
    }

    // Provides a means to create the Summarize menu item.
    public void
      CreateMenuItem_Summarize()
    {
      // Leave, If running under the application id that has no column menus.
      if (context.@global.ApplID == 41934) { return; }
      
      
      // Leave, If datagridview's datagridunit is null.
      if (this.datagridview.datagridunit == null) { return; }

      // Leave, If datagridview's datagridunit sqltable is null.
      if (this.datagridview.datagridunit.sqltable == null) { return; }

      // Create menu item.
      menuitemPivot = this.Menu.CreateMenuItem(
          null
        , "Summarize", "Create a pivot table, providing summary information for each value of this column."
        , this.datagridviewcolumn
        , this.datagridview.datagridunit.OnClickSummarize);
    }
    
    // Set the menu and selected items availability.
    public void
      SetMenuEnable()
    {
      // Leave, If running under the application id that has no column menus.
      if (context.@global.ApplID == 41934) { return; }
      
      //
      // MENU ITEMS.
      //
      
      // Simply pass along the request.
      SetMenuEnable_HideUndo();
      // Sort availability is re-read from SortMode every time the menu opens, because SortMode can
      // change after the items were built.
      SetMenuEnable_SortAscending();
      SetMenuEnable_SortDescending();
    }
    
    // Set the menu Hide/UndoLast availability based upon hide undo state.
    public void SetMenuEnable_HideUndo()
    {
      // No null check on datagridunit; that is fine because it is only read inside the
      // menuitemUndoLastHide != null branch, which can only be true when a datagridunit existed at
      // build time.
      ExtDesk_DataGridUnit
        datagridunit;

      // Leave, If running under the application id that has no column menus.
      if (context.@global.ApplID == 41934) { return; }
      
      // Get a reference to the controlling datagridunit.
      datagridunit = this.datagridview.datagridunit;

      // Skip, If Undo menu item not usable in this instance.
      if (this.menuitemUndoLastHide != null)
      {
        // Enable/Disable Undo Last Hide menu item.
        if (datagridunit.IsHideUndoLogEmpty() == true)
        {
          // Disable menu item.
          this.menuitemUndoLastHide.Enabled = false;  
        }
        else
        {
          // Enable menu item.
          this.menuitemUndoLastHide.Enabled = true;  
        }
      }
    }
    
    // Set the ascending menu item availability
    public void
      SetMenuEnable_SortAscending(bool flgEnable)
    {
      // Skip, If sort menu not usable in this instance.
      if (this.menuitemSortAscending != null)
      {
        // Enable/Disable the menu item.
        this.menuitemSortAscending.Enabled = flgEnable;
      }
    }

    // Set the ascending menu item availability
    public void SetMenuEnable_SortAscending()
    {
      // If no sort mode, disable the menu item.
      if (this.datagridviewcolumn.SortMode == DataGridViewColumnSortMode.NotSortable)
      {
        // A null sort item makes this call do nothing, so it is fine on columns whose menu has no
        // sort items.
        this.SetMenuEnable_SortAscending(false);  
      }
      else
      {
        this.SetMenuEnable_SortAscending(true);  
      }
    }
    
    // Set the descending menu item availability
    public void
      SetMenuEnable_SortDescending(bool flgEnable)
    {
      // Skip, If sort menu not usable in this instance.
      if (this.menuitemSortDescending != null)
      {
        // Enable/Disable the menu item.
        this.menuitemSortDescending.Enabled = flgEnable;
      }
    }

    // Set the descending menu item availability
    public void SetMenuEnable_SortDescending()
    {
      // If no sort mode, disable the menu item.
      if (this.datagridviewcolumn.SortMode == DataGridViewColumnSortMode.NotSortable)
      {
        this.SetMenuEnable_SortDescending(false);  
      }
      else
      {
        this.SetMenuEnable_SortDescending(true);  
      }
    }
  
    // Set the update heading menuitem availability
    public void
      SetMenuEnable_UpdateHeading(bool flgEnable)
    {
      // Leave, If running under the application id that has no column menus.
      if (context.@global.ApplID == 41934) { return; }
      
      // Skip, If update heading menu not usable in this instance.
      if (this.menuitemUpdateHeading != null)
      {
        // Enable/Disable the menu item.
        this.menuitemUpdateHeading.Enabled = flgEnable;  
      }
    }
    
    // Set the Separator indication.
    public void
      SetSeparator(bool flgSeparatorNeeded)
    {
      // If already correctly set, done.
      if (flgSeparatorNeeded == this.SeparatorNeeded) { return; }

      // If turning on the separator.
      if (flgSeparatorNeeded == true)
      {
        // Set the width. We extend widths of all columns.
        this.datagridviewcolumn.Width += 1;
        // Width grows by the same pixel the divider takes, so the content area keeps its width.
        // SeparatorNeeded must track this exactly; setting the field directly would break the
        // pairing with the removal below.
        this.datagridviewcolumn.DividerWidth += 1;

        // Remember separator is now in place.
        this.SeparatorNeeded = true;

        // Done.
        return;
      }

      // Remove the separator.
      this.datagridviewcolumn.Width -= 1;
      // This exactly undoes the +1 pair. It only runs when SeparatorNeeded was true, so repeated
      // calls never shrink the column twice.
      this.datagridviewcolumn.DividerWidth -= 1;

      // Remember separator is now gone.
      this.SeparatorNeeded = false;
    }

    // Update Menu text.
    public void
      UpdateMenuText_Caption(string strText)
    {
      // Leave, If running under the application id that has no column menus.
      if (context.@global.ApplID == 41934) { return; }
      
      // Put in new text.
      if (this.menulabelCaption != null)
      {
        // A null caption label means the menu has no caption, and the text is dropped without
        // error.
        this.menulabelCaption.Text = strText;  
      }
    }
    // Update Ascending Menu text.
    public void
      UpdateMenuText_SortAscending(string strText)
    {
      // Leave, If running under the application id that has no column menus.
      if (context.@global.ApplID == 41934) { return; }
      
      // Put in new text.
      if (this.menuitemSortAscending != null)
      {
        // Changes only the visible caption; the click handler bound at creation stays the same.
        this.menuitemSortAscending.Text = strText;  
      }
    }

    // Update Descending Menu text.
    public void
      UpdateMenuText_SortDescending(string strText)
    {
      // Leave, If running under the application id that has no column menus.
      if (context.@global.ApplID == 41934) { return; }
      
      // Put in new text.
      if (this.menuitemSortDescending != null)
      {
        this.menuitemSortDescending.Text = strText;  
      }
    }
  }
}
