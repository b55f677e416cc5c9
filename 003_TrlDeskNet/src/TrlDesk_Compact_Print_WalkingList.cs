/*
 * Shows an options panel for printing a walking list and saves the user's choices as per-user
 * boolean settings. PrepareControls builds a title box and two columns of check boxes. Each check
 * box is loaded with ExtCore_User.GetRegistryBool under its own numeric key and then checkpointed.
 * When the panel is processed, ActionProcess compares each box with its checkpoint and writes back
 * only the ones that differ, using the same key. PrepareControls must therefore run before
 * ActionProcess, because the control fields are only assigned there.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_Print_WalkingList : TrlDesk_Panel_Process
    {
        /// <summary>
        /// These public control fields stay null until PrepareControls creates them, so any caller
        /// that reads them has to wait until the panel has been prepared.
        /// </summary>
        public ExtDesk_CheckBox ctlNewPageOnStreetChange;
        public ExtDesk_CheckBox ctlOddEvenOrder;
        public ExtDesk_CheckBox ctlPrintContribution;

        public ExtDesk_CheckBox ctlPrintGridLines;
        public ExtDesk_CheckBox ctlPrintGroup;
        public ExtDesk_CheckBox ctlPrintIssue;
        public ExtDesk_CheckBox ctlPrintLawnSignOpt;
        public ExtDesk_CheckBox ctlPrintNote;
        public ExtDesk_CheckBox ctlPrintSupport;
        public ExtDesk_CheckBox ctlPrintVolunteer;
        public ExtDesk_CheckBox ctlSkipHouseholdWhenPhoneNumbersmissing;
        public ExtDesk_CheckBox ctlStartStreetOnOddPage;
        public ExtDesk_TextBox ctlTitle;

        public TrlDesk_Compact_Print_WalkingList(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            // The three walking-list panels each set a different WindowId (51806, 51807, 51808),
            // so this panel keeps its own window identity and is not confused with the landscape
            // or attribute variants.
            WindowId = 51806;
            WindowPreferenceVersion = 1;
        }

        /// <summary>
        /// Writes back only the settings the user changed, by comparing each box's Checked value
        /// with the Checkpoint_Checked value recorded at load. Every box must use the same registry
        /// key here as in PrepareControls, or a change would be saved under a key that is never
        /// read back. Always returns OK.
        /// </summary>
        public override DialogResult ActionProcess(object sender, EventArgs evArgs)
        {
            // Example: Print Contributions loads as false from key 43774 and the user ticks it.
            // Checked (true) now differs from Checkpoint_Checked (false), so true is stored under
            // 43774. An untouched box causes no write.
            if (ctlPrintContribution.Checked != ctlPrintContribution.Checkpoint_Checked)
                ExtCore_User.SetRegistryBool(context, 43774, ctlPrintContribution.Checked);
            if (ctlPrintGroup.Checked != ctlPrintGroup.Checkpoint_Checked)
                ExtCore_User.SetRegistryBool(context, 43772, ctlPrintGroup.Checked);
            if (ctlPrintIssue.Checked != ctlPrintIssue.Checkpoint_Checked)
                ExtCore_User.SetRegistryBool(context, 43769, ctlPrintIssue.Checked);
            if (ctlPrintLawnSignOpt.Checked != ctlPrintLawnSignOpt.Checkpoint_Checked)
                ExtCore_User.SetRegistryBool(context, 7703, ctlPrintLawnSignOpt.Checked);
            if (ctlPrintSupport.Checked != ctlPrintSupport.Checkpoint_Checked)
                ExtCore_User.SetRegistryBool(context, 43770, ctlPrintSupport.Checked);
            if (ctlPrintVolunteer.Checked != ctlPrintVolunteer.Checkpoint_Checked)
                ExtCore_User.SetRegistryBool(context, 43768, ctlPrintVolunteer.Checked);
            if (ctlPrintNote.Checked != ctlPrintNote.Checkpoint_Checked)
                ExtCore_User.SetRegistryBool(context, 43771, ctlPrintNote.Checked);
            if (ctlSkipHouseholdWhenPhoneNumbersmissing.Checked != ctlSkipHouseholdWhenPhoneNumbersmissing.Checkpoint_Checked)
                ExtCore_User.SetRegistryBool(context, 43818, ctlSkipHouseholdWhenPhoneNumbersmissing.Checked);
            if (ctlPrintGridLines.Checked != ctlPrintGridLines.Checkpoint_Checked)
                ExtCore_User.SetRegistryBool(context, 43750, ctlPrintGridLines.Checked);
            if (ctlStartStreetOnOddPage.Checked != ctlStartStreetOnOddPage.Checkpoint_Checked)
                ExtCore_User.SetRegistryBool(context, 43741, ctlStartStreetOnOddPage.Checked);
            if (ctlNewPageOnStreetChange.Checked != ctlNewPageOnStreetChange.Checkpoint_Checked)
                ExtCore_User.SetRegistryBool(context, 43775, ctlNewPageOnStreetChange.Checked);
            if (ctlOddEvenOrder.Checked != ctlOddEvenOrder.Checkpoint_Checked)
                ExtCore_User.SetRegistryBool(context, 43817, ctlOddEvenOrder.Checked);
            return DialogResult.OK;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // The report title is always reset to "Walking List" and is not checkpointed or saved
            // by ActionProcess, so an edited title lasts only for the current use of the panel.
            Text = "Walking List";
            layout.OpenSection();
            ctlTitle = layout.CreateTextBox("Report Title", 250, 255);
            ctlTitle.Text = "Walking List";
            layout.CloseSection();

            // This section holds two columns. The first column holds the content options, and the
            // second holds the layout and filtering options.
            layout.OpenSection();
            layout.OpenColumn();
            // Each box follows the same three steps: create it, load its stored value with a
            // default (false here, true for the others in this column), then Checkpoint it. The
            // Checkpoint call must come after the value is loaded, or ActionProcess would see
            // every loaded value as a user change.
            ctlPrintContribution = layout.CreateCheckBox("Print Contributions", 225);
            ctlPrintContribution.Checked = ExtCore_User.GetRegistryBool(context, 43774, false);
            ctlPrintContribution.Checkpoint();
            ctlPrintGroup = layout.CreateCheckBox("Print Groups", 225);
            ctlPrintGroup.Checked = ExtCore_User.GetRegistryBool(context, 43772, true);
            ctlPrintGroup.Checkpoint();
            ctlPrintSupport = layout.CreateCheckBox("Print Support Choices", 225);
            ctlPrintSupport.Checked = ExtCore_User.GetRegistryBool(context, 43770, true);
            ctlPrintSupport.Checkpoint();
            ctlPrintIssue = layout.CreateCheckBox("Print Issues", 225);
            ctlPrintIssue.Checked = ExtCore_User.GetRegistryBool(context, 43769, true);
            ctlPrintIssue.Checkpoint();
            ctlPrintLawnSignOpt = layout.CreateCheckBox("Print Lawn Signs", 225);
            ctlPrintLawnSignOpt.Checked = ExtCore_User.GetRegistryBool(context, 7703, true);
            ctlPrintLawnSignOpt.Checkpoint();
            ctlPrintVolunteer = layout.CreateCheckBox("Print Volunteer Choices", 225);
            ctlPrintVolunteer.Checked = ExtCore_User.GetRegistryBool(context, 43768, true);
            ctlPrintVolunteer.Checkpoint();
            ctlPrintNote = layout.CreateCheckBox("Print Notes", 225);
            ctlPrintNote.Checked = ExtCore_User.GetRegistryBool(context, 43771, true);
            ctlPrintNote.Checkpoint();
            layout.CloseColumn();

            layout.OpenColumn();
            // Layout boxes use their own keys, 43750 through 43818. These keys are separate from
            // the ones used by the landscape and attribute variants of this panel.
            ctlPrintGridLines = layout.CreateCheckBox("Print Grid Lines", 275);
            ctlPrintGridLines.Checked = ExtCore_User.GetRegistryBool(context, 43750, true);
            ctlPrintGridLines.Checkpoint();
            ctlOddEvenOrder = layout.CreateCheckBox("Odd/Even Order", 275);
            ctlOddEvenOrder.Checked = ExtCore_User.GetRegistryBool(context, 43817, true);
            ctlOddEvenOrder.Checkpoint();
            ctlNewPageOnStreetChange = layout.CreateCheckBox("New Page on Street Change", 275);
            ctlNewPageOnStreetChange.Checked = ExtCore_User.GetRegistryBool(context, 43775, true);
            ctlNewPageOnStreetChange.Checkpoint();
            // This box and the skip-household box default to false, while every other box in the
            // panel defaults to true.
            ctlStartStreetOnOddPage = layout.CreateCheckBox("Start New Street on Odd Page (if duplex printer)", 275);
            ctlStartStreetOnOddPage.Checked = ExtCore_User.GetRegistryBool(context, 43741, false);
            ctlStartStreetOnOddPage.Checkpoint();
            ctlSkipHouseholdWhenPhoneNumbersmissing = layout.CreateCheckBox("Skip Household When Phone Numbers Missing", 275);
            ctlSkipHouseholdWhenPhoneNumbersmissing.Checked = ExtCore_User.GetRegistryBool(context, 43818, false);
            ctlSkipHouseholdWhenPhoneNumbersmissing.Checkpoint();
            layout.CloseColumn();
            layout.CloseSection();
        }

        /// <summary>
        /// Performs no checks, so any combination of these options is accepted when the panel is
        /// processed.
        /// </summary>
        public override void VerifyParameters()
        {
        }
    }
}
