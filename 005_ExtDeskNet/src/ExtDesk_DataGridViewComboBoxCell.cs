using ExtCore;

namespace ExtDeskNet
{
  /// <summary>
  /// Combo box cell that carries the context so that clones keep it.
  /// </summary>
  public class ExtDesk_DataGridViewComboBoxCell : System.Windows.Forms.DataGridViewComboBoxCell
  { 
    // Provides access to the Context service
    public ExtCore_Context context { get; set; }
    
    /// <summary>
    /// The parameterless constructor leaves context null; Clone copies whatever the source cell
    /// holds.
    /// </summary>
    public ExtDesk_DataGridViewComboBoxCell(ExtCore_Context context)
    {
      // Remember service references.
      this.context = context;
    }

    // Overloaded constructor.
    public ExtDesk_DataGridViewComboBoxCell()
    {}

    // Provides a means to obtain a copy of the cell and its contents.
    public override object Clone()
    {
      // Without this override, base.Clone would not carry context over to the clone.
      ExtDesk_DataGridViewComboBoxCell 
        ewtcbcItem;     
      
      // Create the new cell after calling base (parent).
      ewtcbcItem = (ExtDesk_DataGridViewComboBoxCell)base.Clone();
      ewtcbcItem.context = this.context;

      return ewtcbcItem;
    }
    
    // Get the owning column as a checkbox column.
    public ExtDesk_DataGridViewCheckBoxColumn
      GetDataGridViewCheckBoxColumn()
    {
      // The cast throws unless the owning column is an ExtDesk_DataGridViewCheckBoxColumn.
      ExtDesk_DataGridViewCheckBoxColumn
        ewtcbcItem;
      
      // Take the owning column.
      ewtcbcItem = (ExtDesk_DataGridViewCheckBoxColumn)this.OwningColumn;
      
      return ewtcbcItem;
    }
  }
}
