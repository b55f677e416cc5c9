/*
 * Builds a form panel that shows its tool strip and hides its control panel; PrepareControls and
 * PrepareToolStrip add nothing, so both areas stay empty.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  public class TrlDesk_Panel_HouseholdVoter : TrlDesk_Panel_Form
  {
    // constructors

    public TrlDesk_Panel_HouseholdVoter(TrlCore_Context context, object objOwner) : base(context,objOwner)
    {
      ShowToolStrip = true;
      ShowControlPanel = false;
    }

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
    }

    public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
    {
    }
  }
}
