using ExtCore;
using System.Windows.Forms;

namespace ExtDeskNet
{
  /// <summary>
  /// Links a plain DataGridViewColumn to its ExtDesk_DataGridViewColumnExt stored in Tag.
  /// </summary>
  public static class ExtDesk_DataGridViewColumnExtensionMethods
  {
    // Provide a means to retreive our extension associated with the object data type.
    public static ExtDesk_DataGridViewColumnExt GetExtension(this DataGridViewColumn gridcolumn)
    {
      ExtDesk_DataGridViewColumnExt
        extObj;

      // Figure out the extension.
      extObj = (ExtDesk_DataGridViewColumnExt)((DataGridViewColumn)gridcolumn).Tag;

      // Returns null when Tag is null, and the cast throws if Tag holds some other type; callers
      // that dereference the result assume the column was built with an extension.
      return extObj;
    }
  }  
}
