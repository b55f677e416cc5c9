/*
 * Offers one option for the fundraising list, whether to show only donations to the logged-on
 * committee, and saves it per user. PrepareControls shows the committee name from the logon record
 * and loads the stored choice. ActionProcess writes the choice back through the checkbox inside a
 * two-step progress display.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet {
  public class TrlDesk_Compact_Print_VoterFundraiseList : TrlDesk_Panel_Process {
  public ExtDesk_CheckBox
    ctlOnlyOne;

    public TrlDesk_Compact_Print_VoterFundraiseList
      (TrlCore_Context       context,
       System.Windows.Forms.Control controlOwner
       ) : base (context, controlOwner) {
      WindowId =               51805;
      WindowPreferenceVersion =    1;
    }

    public override System.Windows.Forms.DialogResult
      ActionProcess
        (object sender,
         EventArgs evArgs) {

      // The two ProgressStep calls bracket the registry write and match the count given to
      // ProgressOpen.
      ProgressOpen (2);
      ProgressMessage ("Preparing...");
      ProgressStep ();

      ctlOnlyOne.SetUserRegistryBool ((int)TrlCore_Enum_Key.Print_VoterFundraiseList_OnlyOne);

      ProgressStep ();
      ProgressClose ();

      return DialogResult.OK;
    }

    protected override void
      PrepareControls
        (ExtDesk_Panel panel,
         ExtDesk_Layout layout) {

      Text =
       "Fundraising List";

      ctlOnlyOne = layout.CreateCheckBox (          "Show only donations to:", 275, true);
      layout.CreateLabel (context.@global.sqlcommitteeLogon.CommitteeName.Text.Trim (),   275, true);
      layout.CreateLabel (           "Leave unchecked to show all donations in system.", 275, true);

      // Unchecked by default, which means all donations in the system are shown.
      ctlOnlyOne.Checked = ExtCore.ExtCore_User.GetRegistryBool (context, (int)TrlCore_Enum_Key.Print_VoterFundraiseList_OnlyOne, false);
      ctlOnlyOne.Checkpoint ();
    }

    public override void
      VerifyParameters
        () {
    }
  }
}
