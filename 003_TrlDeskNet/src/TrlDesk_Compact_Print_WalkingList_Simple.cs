/*
 * Builds the simple walking-list options panel and remembers the user's choices between sessions.
 * PrepareControls creates a title box, three label text boxes and five check boxes, fills each
 * label and check box from a per-user registry key with a default, and then calls Checkpoint to
 * record that starting value. When the action button is pressed, ActionProcess compares each
 * control with its checkpoint and writes back only the values that changed. The key used to load a
 * control must match the key used to save it, for example 44990 for the first label.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using TrlCore;

using ExtDeskNet;

namespace TrlDeskNet
{
    /// <summary>
    /// Settings for this panel use keys 44989 to 44995 and 45032. These are separate from the keys
    /// used by the other walking-list panels, so each panel remembers its own values.
    /// </summary>
    public class TrlDesk_Compact_Print_WalkingList_Simple : TrlDesk_Panel_Process
    {

        // ***** CONTROLS *****

        public ExtDesk_CheckBox ctlNewPageOnStreetChange;
        /// <summary>
        /// These fields are assigned only in PrepareControls, and ActionProcess dereferences them,
        /// so PrepareControls must run before the action button is processed.
        /// </summary>
        public ExtDesk_CheckBox ctlOddEvenOrder;
        public ExtDesk_CheckBox ctlPrintGridLines;
        public ExtDesk_CheckBox ctlSkipHouseholdWhenPhoneNumbersmissing;
        public ExtDesk_CheckBox ctlStartStreetOnOddPage;
        public ExtDesk_TextBox ctlPrintItem1;
        public ExtDesk_TextBox ctlPrintItem2;
        public ExtDesk_TextBox ctlPrintItem3;
        public ExtDesk_TextBox ctlTitle;

    /// <summary>
    /// WindowId 51810 distinguishes this panel from the formattable panel (51809) and the
    /// five-label panel (51812).
    /// </summary>
    public TrlDesk_Compact_Print_WalkingList_Simple(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
    {
        // Assign window id

        WindowId = 51810;

        // Assign window preferences revision (increment value when new preferences are required)

        WindowPreferenceVersion = 1;
 }

// ***** CONTROL HANDLERS *****
// *****1 HANDCODE ACTION TO PROCESS THE PRESSING OF THE ACTION BUTTON
// *****

public override DialogResult ActionProcess(Object sender, EventArgs evArgs)
{

// Register value changes with Elteto

if (ctlSkipHouseholdWhenPhoneNumbersmissing.Checked != ctlSkipHouseholdWhenPhoneNumbersmissing.Checkpoint_Checked) { ExtCore_User.SetRegistryBool(context, 44994, ctlSkipHouseholdWhenPhoneNumbersmissing.Checked); }
if (ctlPrintGridLines.Checked != ctlPrintGridLines.Checkpoint_Checked) { ExtCore_User.SetRegistryBool(context, 44989, ctlPrintGridLines.Checked); }
if (ctlStartStreetOnOddPage.Checked != ctlStartStreetOnOddPage.Checkpoint_Checked) { ExtCore_User.SetRegistryBool(context, 44995, ctlStartStreetOnOddPage.Checked); }
if (ctlNewPageOnStreetChange.Checked != ctlNewPageOnStreetChange.Checkpoint_Checked) { ExtCore_User.SetRegistryBool(context, 44992, ctlNewPageOnStreetChange.Checked); }
if (ctlOddEvenOrder.Checked != ctlOddEvenOrder.Checkpoint_Checked) { ExtCore_User.SetRegistryBool(context, 44993, ctlOddEvenOrder.Checked); }
// A value is written only when it differs from its checkpoint. For example, leaving "Volunteer"
// untouched writes nothing, while changing it to "Helper" stores "Helper" under 44990, and the box
// opens with "Helper" next time.
if (ctlPrintItem1.Text != ctlPrintItem1.Checkpoint_Text) { ExtCore_User.SetRegistry(context, 44990, ctlPrintItem1.Text); }
if (ctlPrintItem2.Text != ctlPrintItem2.Checkpoint_Text) { ExtCore_User.SetRegistry(context, 44991, ctlPrintItem2.Text); }
if (ctlPrintItem3.Text != ctlPrintItem3.Checkpoint_Text) { ExtCore_User.SetRegistry(context, 45032, ctlPrintItem3.Text); }

    // OK is returned whether or not anything was written, because no check here can abort the
    // action.
    return DialogResult.OK;
}




// *****1 HANDCODE CODE TO DO DIALOG LAYOUT
// *****

/// <summary>
/// Builds the dialog box that will prompt the user for the required information.
/// </summary>
    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
        Text = "Walking List";

        //
        // ***** HANDCODE LAYOUT *****
        //

        layout.OpenSection();
        // The title is reset to "Walking List" on every build and is never checkpointed or given a
        // key, so ActionProcess does not save it.
        ctlTitle = layout.CreateTextBox("Report Title", 250, 255);
        ctlTitle.Text = "Walking List";
        layout.CloseSection();

    	layout.OpenSection();
		layout.OpenColumn();
		// The stored value is used if present, otherwise the given default. Checkpoint must follow
		// the assignment so that only later edits count as changes.
		ctlPrintItem1 = layout.CreateTextBox("Label Box Item 1", 175, 30);
		ctlPrintItem1.Text = ExtCore_User.GetRegistry(context, 44990, "Volunteer");
        ctlPrintItem1.Checkpoint();

		ctlPrintItem2 = layout.CreateTextBox("Label Box Item 2", 175, 30);
		ctlPrintItem2.Text = ExtCore_User.GetRegistry(context, 44991, "Lawn Sign");
        ctlPrintItem2.Checkpoint();

		ctlPrintItem3 = layout.CreateTextBox("Label End Column", 175, 30);
		ctlPrintItem3.Text = ExtCore_User.GetRegistry(context, 45032, "Comment");
        ctlPrintItem3.Checkpoint();

		// Grid lines, odd/even order and new page on street change default to on. Start on odd
		// page and skip household default to off.
		ctlPrintGridLines = layout.CreateCheckBox("Print Grid Lines", 175);
        ctlPrintGridLines.Checked = ExtCore_User.GetRegistryBool(context, 44989, true);
        ctlPrintGridLines.Checkpoint();

		ctlOddEvenOrder = layout.CreateCheckBox("Odd/Even Order", 175);
        ctlOddEvenOrder.Checked = ExtCore_User.GetRegistryBool(context, 44993, true);
        ctlOddEvenOrder.Checkpoint();

		ctlNewPageOnStreetChange = layout.CreateCheckBox("New Page on Street Change", 175);
        ctlNewPageOnStreetChange.Checked = ExtCore_User.GetRegistryBool(context, 44992, true);
        ctlNewPageOnStreetChange.Checkpoint();


		ctlStartStreetOnOddPage = layout.CreateCheckBox("Start New Street on Odd Page", 175);
        ctlStartStreetOnOddPage.Checked = ExtCore_User.GetRegistryBool(context, 44995, false);
        ctlStartStreetOnOddPage.Checkpoint();


		ctlSkipHouseholdWhenPhoneNumbersmissing = layout.CreateCheckBox("Skip Household When Phone Numbers Missing", 175);
        ctlSkipHouseholdWhenPhoneNumbersmissing.Checked = ExtCore_User.GetRegistryBool(context, 44994, false);
        ctlSkipHouseholdWhenPhoneNumbersmissing.Checkpoint();

		// Closes the column and then the section, in reverse order of opening.
		layout.CloseColumn();
        layout.CloseSection();
    }

        /// <summary>
  /// Verifies that that the settings, parameters and user inputs are valid.
  /// </summary>
public override void VerifyParameters()
{
}
}
}
