/*
 * Builds a menu panel that can only be created when the global ExperimentalMenu setting is on and
 * throws otherwise; it sets PreventFormClose and adds no controls of its own.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;

using TrlCore;

namespace TrlDeskNet
{
  public class TrlDesk_Panel_Menu : ExtDesk_Panel_Menu
  {
    public new TrlCore_Context context { get { return (TrlCore_Context) base.context; } }

    public TrlDesk_Panel_Menu (TrlCore_Context context, object objOwner): base(context, objOwner)
    {
      if (!context.@global.ExperimentalMenu) throw new ExtCore_Exception();
      PreventFormClose = true;
    }

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
    }
  }
}
