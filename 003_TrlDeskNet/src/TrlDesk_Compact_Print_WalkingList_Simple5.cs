/*
 * Builds the five-label walking-list options panel: six text boxes (five label boxes and an end
 * column), five check boxes and an optional font size selector. PrepareControls loads each control
 * from a per-user registry key with a default and then checkpoints it. ActionProcess later writes
 * back only the values that differ from their checkpoints and returns OK. The font size selector
 * is created only if FlgFontOpt is true when PrepareControls runs, so ActionProcess checks it for
 * null before saving.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using TrlCore;

using ExtDeskNet;

namespace TrlDeskNet
{
    /// <summary>
    /// Keys for this panel lie between 5895 and 5906, plus 7596 to 7598 and 46368. None overlap
    /// with the simple panel's keys, so each panel keeps its own remembered settings.
    /// </summary>
    public class TrlDesk_Compact_Print_WalkingList_Simple5 : TrlDesk_Panel_Process
    {
        /// <summary>
        /// This flag must be set before PrepareControls runs. Setting it later neither adds the
        /// font size box nor saves a font size, because ctlFontSize is created only in that method.
        /// </summary>
        public bool FlgFontOpt = false;

        // ***** CONTROLS *****

        public ExtDesk_CheckBox ctlNewPageOnStreetChange;
        public ExtDesk_CheckBox ctlOddEvenOrder;
        public ExtDesk_CheckBox ctlPrintGridLines;
        public ExtDesk_CheckBox ctlSkipHouseholdWhenPhoneNumbersmissing;
        public ExtDesk_CheckBox ctlStartStreetOnOddPage;
        /// <summary>
        /// Stays null unless FlgFontOpt was true during PrepareControls.
        /// </summary>
        public ExtDesk_ComboBox ctlFontSize;
        public ExtDesk_TextBox ctlPrintItem1;
        public ExtDesk_TextBox ctlPrintItem2;
        public ExtDesk_TextBox ctlPrintItem3;
        public ExtDesk_TextBox ctlPrintItem4;
        public ExtDesk_TextBox ctlPrintItem5;
        public ExtDesk_TextBox ctlPrintItem6;
        public ExtDesk_TextBox ctlTitle;

    /// <summary>
    /// WindowId 51812 distinguishes this panel from the simple panel (51810).
    /// </summary>
    public TrlDesk_Compact_Print_WalkingList_Simple5(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
    {
        // Assign window id

        WindowId = 51812;

        // Assign window preferences revision (increment value when new preferences are required)

        WindowPreferenceVersion = 1;
 }

// ***** CONTROL HANDLERS *****
// *****1 HANDCODE ACTION TO PROCESS THE PRESSING OF THE ACTION BUTTON
// *****

public override DialogResult ActionProcess(Object sender, EventArgs evArgs)
{

// Register value changes with Elteto

if (ctlSkipHouseholdWhenPhoneNumbersmissing.Checked != ctlSkipHouseholdWhenPhoneNumbersmissing.Checkpoint_Checked) { ExtCore_User.SetRegistryBool(context, 5901, ctlSkipHouseholdWhenPhoneNumbersmissing.Checked); }
if (ctlPrintGridLines.Checked != ctlPrintGridLines.Checkpoint_Checked) { ExtCore_User.SetRegistryBool(context, 5896, ctlPrintGridLines.Checked); }
if (ctlStartStreetOnOddPage.Checked != ctlStartStreetOnOddPage.Checkpoint_Checked) { ExtCore_User.SetRegistryBool(context, 5899, ctlStartStreetOnOddPage.Checked); }
if (ctlNewPageOnStreetChange.Checked != ctlNewPageOnStreetChange.Checkpoint_Checked) { ExtCore_User.SetRegistryBool(context, 5902, ctlNewPageOnStreetChange.Checked); }
if (ctlOddEvenOrder.Checked != ctlOddEvenOrder.Checkpoint_Checked) { ExtCore_User.SetRegistryBool(context, 5904, ctlOddEvenOrder.Checked); }
// Text keys are not in label order: item 2 uses 7597, item 3 uses 7598 and item 4 uses 7596. Any
// edit must keep each save key equal to the key its box is loaded from in PrepareControls.
if (ctlPrintItem1.Text != ctlPrintItem1.Checkpoint_Text) { ExtCore_User.SetRegistry(context, 5895, ctlPrintItem1.Text); }
if (ctlPrintItem2.Text != ctlPrintItem2.Checkpoint_Text) { ExtCore_User.SetRegistry(context, 7597, ctlPrintItem2.Text); }
if (ctlPrintItem3.Text != ctlPrintItem3.Checkpoint_Text) { ExtCore_User.SetRegistry(context, 7598, ctlPrintItem3.Text); }
if (ctlPrintItem4.Text != ctlPrintItem4.Checkpoint_Text) { ExtCore_User.SetRegistry(context, 7596, ctlPrintItem4.Text); }
if (ctlPrintItem5.Text != ctlPrintItem5.Checkpoint_Text) { ExtCore_User.SetRegistry(context, 5906, ctlPrintItem5.Text); }
if (ctlPrintItem6.Text != ctlPrintItem6.Checkpoint_Text) { ExtCore_User.SetRegistry(context, 5900, ctlPrintItem6.Text); }
// The null check covers the case where FlgFontOpt was false and no combo box exists. The entry's
// text, such as "12", is stored rather than the id it was added with.
if (ctlFontSize != null) { if (ctlFontSize.Checkpoint_Text != ctlFontSize.Text) { ExtCore_User.SetRegistry(context, 46368, ctlFontSize.Text); } }

    // Always OK, because nothing in ActionProcess can cancel the action.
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
        // As in the simple panel, the title is set to fixed text with no key and no checkpoint, so
        // it is never saved.
        ctlTitle = layout.CreateTextBox("Report Title", 250, 255);
        ctlTitle.Text = "Walking List";
        layout.CloseSection();

    	layout.OpenSection();
		layout.OpenColumn();
		// Each box shows its stored text or the default, then is checkpointed. For example, with
		// nothing stored under 5895 the box shows "Volunteer", and ActionProcess writes only if
		// the user changes it.
		ctlPrintItem1 = layout.CreateTextBox("Label Box Item 1", 175, 30);
		ctlPrintItem1.Text = ExtCore_User.GetRegistry(context, 5895, "Volunteer");
        ctlPrintItem1.Checkpoint();
		ctlPrintItem2 = layout.CreateTextBox("Label Box Item 2", 175, 30);
		ctlPrintItem2.Text = ExtCore_User.GetRegistry(context, 7597, "Lawn Sign");
        ctlPrintItem2.Checkpoint();

		ctlPrintItem3 = layout.CreateTextBox("Label Box Item 3", 175, 30);
		ctlPrintItem3.Text = ExtCore_User.GetRegistry(context, 7598, "For");
        ctlPrintItem3.Checkpoint();
		ctlPrintItem4 = layout.CreateTextBox("Label Box Item 4", 175, 40);
		ctlPrintItem4.Text = ExtCore_User.GetRegistry(context, 7596, "Opposed");
        ctlPrintItem4.Checkpoint();
		ctlPrintItem5 = layout.CreateTextBox("Label Box Item 5", 175, 50);
		ctlPrintItem5.Text = ExtCore_User.GetRegistry(context, 5906, "Undecided");
        ctlPrintItem5.Checkpoint();

		ctlPrintItem6 = layout.CreateTextBox("Label End Column", 175, 60);
		ctlPrintItem6.Text = ExtCore_User.GetRegistry(context, 5900, "Comment");
        ctlPrintItem6.Checkpoint();



		// Grid lines, odd/even order and new page on street change start on when nothing is
		// stored. Start on odd page and skip household start off.
		ctlPrintGridLines = layout.CreateCheckBox("Print Grid Lines", 250);
        ctlPrintGridLines.Checked = ExtCore_User.GetRegistryBool(context, 5896, true);
        ctlPrintGridLines.Checkpoint();
		ctlOddEvenOrder = layout.CreateCheckBox("Even/Odd Order, Horseshoe (vs crossing street)", 250);
        ctlOddEvenOrder.Checked = ExtCore_User.GetRegistryBool(context, 5904, true);
        ctlOddEvenOrder.Checkpoint();
		ctlNewPageOnStreetChange = layout.CreateCheckBox("New Page on Street Change", 250);
        ctlNewPageOnStreetChange.Checked = ExtCore_User.GetRegistryBool(context, 5902, true);
        ctlNewPageOnStreetChange.Checkpoint();
		ctlStartStreetOnOddPage = layout.CreateCheckBox("Start New Street on Odd Page", 250);
        ctlStartStreetOnOddPage.Checked = ExtCore_User.GetRegistryBool(context, 5899, false);
        ctlStartStreetOnOddPage.Checkpoint();
		ctlSkipHouseholdWhenPhoneNumbersmissing = layout.CreateCheckBox("Skip Household When Phone Numbers Missing", 250);
        ctlSkipHouseholdWhenPhoneNumbersmissing.Checked = ExtCore_User.GetRegistryBool(context, 5901, false);
        ctlSkipHouseholdWhenPhoneNumbersmissing.Checkpoint();
        // When the option is on, a warning label and a line break are placed before the font size
        // combo box.
        if (FlgFontOpt)
        {
            layout.CreateLabel("Changing font size may have unknown issues", 250);
            layout.NewLine();
            ctlFontSize = layout.CreateComboBox("Font Size", 175, 175);
            // Each size is added with an id, but only the entry's text is read back for saving.
            ctlFontSize.Add("8", 46364);
            ctlFontSize.Add("10", 46365);
            ctlFontSize.Add("12", 46366);
            // Selects the entry whose text matches the stored value, or "10" if none is stored.
            // The checkpoint taken afterwards lets ActionProcess skip the write when the size is
            // unchanged.
            ctlFontSize.SetIndex_Text(ExtCore_User.GetRegistry(context, 46368, "10"));
            ctlFontSize.Checkpoint();
        }

		// Closes the column and then the section opened before the label boxes, in reverse order
		// of opening.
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
