/*
 * Adds a shared context, an extension object kept in base.Tag, a Tag routed to that extension, and
 * deregistration on Dispose to a ToolStripDropDown.
 */
using System.Windows.Forms;

namespace ExtDeskNet
{
 	public class ExtDesk_ToolStripDropDownMenu : ToolStripDropDown
	{
    public ExtCore.ExtCore_Context context { get; set; }

    public ExtDesk_ToolStripItemExtension Extension
    {
      get
      {
        return (ExtDesk_ToolStripItemExtension)base.Tag;
      }
    }

    public object Tag 
    {
      get 
      {
        return Extension.Tag;
      }
      set
      {
        Extension.Tag = value;
      }
    }

    public ExtDesk_ToolStripDropDownMenu (ExtCore.ExtCore_Context context)
    {
      this.context = context;
      base.Tag = new ExtDesk_Control_Extension(context, this);
    }

    protected override void Dispose(bool disposing)	
    {
      // Keeps a second Dispose from deregistering again.
      if (IsDisposed)
      {
        return;
      }
      
      if (disposing) 
      {
        Extension.Deregister();
      }
      
      base.Dispose(disposing);
    }
  }
}
