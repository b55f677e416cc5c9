/*
 * Shows an options panel for a walking-list layout with six labelled item boxes, keeping every
 * setting, including the text fields, as a per-user stored value. PrepareControls loads a title,
 * four legend lines, six short item labels and five check boxes from ExtCore_User, and checkpoints
 * each control right after loading it. ActionProcess then compares each control with its
 * checkpoint. It writes changed booleans with SetRegistryBool and changed text with SetRegistry,
 * under the same key used to read each one. The controls exist only after PrepareControls, so it
 * has to run before ActionProcess.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_Print_WalkingList_6CheckLandscap : TrlDesk_Panel_Process
    {
        public ExtDesk_CheckBox ctlNewPageOnStreetChange;
        public ExtDesk_CheckBox ctlOddEvenOrder;
        public ExtDesk_CheckBox ctlPrintGridLines;
        public ExtDesk_CheckBox ctlSkipHouseholdWhenPhoneNumbersmissing;
        public ExtDesk_CheckBox ctlStartStreetOnOddPage;
        /// <summary>
        /// Four free-text legend lines, each stored under its own key from 45229 to 45232 and empty
        /// by default.
        /// </summary>
        public ExtDesk_TextBox ctlLegend1;

        public ExtDesk_TextBox ctlLegend2;

        public ExtDesk_TextBox ctlLegend3;

        public ExtDesk_TextBox ctlLegend4;
        /// <summary>
        /// Six short labels for the item boxes, stored under consecutive keys 45218 to 45223.
        /// </summary>
        public ExtDesk_TextBox ctlPrintItem1;

        public ExtDesk_TextBox ctlPrintItem2;

        public ExtDesk_TextBox ctlPrintItem3;

        public ExtDesk_TextBox ctlPrintItem4;

        public ExtDesk_TextBox ctlPrintItem5;

        public ExtDesk_TextBox ctlPrintItem6;
        public ExtDesk_TextBox ctlTitle;

        public TrlDesk_Compact_Print_WalkingList_6CheckLandscap(TrlCore_Context context, Control controlOwner) : base(
            context, controlOwner)
        {
            WindowId = 51807;
            WindowPreferenceVersion = 1;
        }

        /// <summary>
        /// Works the same way as the plain walking-list panel, but it also saves text: every text
        /// box is compared with its Checkpoint_Text. The keys here must match the ones read in
        /// PrepareControls exactly. For example, the grid-lines box reads 45217 and must write
        /// 45217, not the 43750 used by the plain panel.
        /// </summary>
        public override DialogResult ActionProcess(object sender, EventArgs evArgs)
        {
            if (ctlSkipHouseholdWhenPhoneNumbersmissing.Checked != ctlSkipHouseholdWhenPhoneNumbersmissing.Checkpoint_Checked)
                ExtCore_User.SetRegistryBool(context, 45226, ctlSkipHouseholdWhenPhoneNumbersmissing.Checked);
            if (ctlPrintGridLines.Checked != ctlPrintGridLines.Checkpoint_Checked)
                ExtCore_User.SetRegistryBool(context, 45217, ctlPrintGridLines.Checked);
            if (ctlStartStreetOnOddPage.Checked != ctlStartStreetOnOddPage.Checkpoint_Checked)
                ExtCore_User.SetRegistryBool(context, 45227, ctlStartStreetOnOddPage.Checked);
            if (ctlNewPageOnStreetChange.Checked != ctlNewPageOnStreetChange.Checkpoint_Checked)
                ExtCore_User.SetRegistryBool(context, 45224, ctlNewPageOnStreetChange.Checked);
            if (ctlOddEvenOrder.Checked != ctlOddEvenOrder.Checkpoint_Checked)
                ExtCore_User.SetRegistryBool(context, 45225, ctlOddEvenOrder.Checked);
            // C# string inequality compares the contents of the strings. If item 1 still reads
            // "Itm1", nothing is written. If the user types "Yes", "Yes" is stored under 45218 and
            // loaded as the item 1 text next time.
            if (ctlPrintItem1.Text != ctlPrintItem1.Checkpoint_Text)
                ExtCore_User.SetRegistry(context, 45218, ctlPrintItem1.Text);
            if (ctlPrintItem2.Text != ctlPrintItem2.Checkpoint_Text)
                ExtCore_User.SetRegistry(context, 45219, ctlPrintItem2.Text);
            if (ctlPrintItem3.Text != ctlPrintItem3.Checkpoint_Text)
                ExtCore_User.SetRegistry(context, 45220, ctlPrintItem3.Text);
            if (ctlPrintItem4.Text != ctlPrintItem4.Checkpoint_Text)
                ExtCore_User.SetRegistry(context, 45221, ctlPrintItem4.Text);
            if (ctlPrintItem5.Text != ctlPrintItem5.Checkpoint_Text)
                ExtCore_User.SetRegistry(context, 45222, ctlPrintItem5.Text);
            if (ctlPrintItem6.Text != ctlPrintItem6.Checkpoint_Text)
                ExtCore_User.SetRegistry(context, 45223, ctlPrintItem6.Text);
            // Unlike the plain panel, the title is saved. If the user changes it once, that title
            // becomes the loaded value on every later use of this panel.
            if (ctlTitle.Text != ctlTitle.Checkpoint_Text)
                ExtCore_User.SetRegistry(context, 45228, ctlTitle.Text);
            if (ctlLegend1.Text != ctlLegend1.Checkpoint_Text)
                ExtCore_User.SetRegistry(context, 45229, ctlLegend1.Text);
            if (ctlLegend2.Text != ctlLegend2.Checkpoint_Text)
                ExtCore_User.SetRegistry(context, 45230, ctlLegend2.Text);
            if (ctlLegend3.Text != ctlLegend3.Checkpoint_Text)
                ExtCore_User.SetRegistry(context, 45231, ctlLegend3.Text);
            if (ctlLegend4.Text != ctlLegend4.Checkpoint_Text)
                ExtCore_User.SetRegistry(context, 45232, ctlLegend4.Text);
            return DialogResult.OK;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Walking List";
            layout.OpenSection();
            // The title's stored default is "Walking List". Because Checkpoint follows the load,
            // an unchanged title is never rewritten.
            ctlTitle = layout.CreateTextBox("Report Title", 250, 190);
            ctlTitle.Text = ExtCore_User.GetRegistry(context, 45228, "Walking List");
            ctlTitle.Checkpoint();
            // An empty default means a legend line has no text until the user enters some and it
            // is saved.
            ctlLegend1 = layout.CreateTextBox("Legend Text 1", 250, 162);
            ctlLegend1.Text = ExtCore_User.GetRegistry(context, 45229, "");
            ctlLegend1.Checkpoint();
            ctlLegend2 = layout.CreateTextBox("Legend Text 2", 250, 162);
            ctlLegend2.Text = ExtCore_User.GetRegistry(context, 45230, "");
            ctlLegend2.Checkpoint();
            ctlLegend3 = layout.CreateTextBox("Legend Text 3", 250, 162);
            ctlLegend3.Text = ExtCore_User.GetRegistry(context, 45231, "");
            ctlLegend3.Checkpoint();
            ctlLegend4 = layout.CreateTextBox("Legend Text 4", 250, 162);
            ctlLegend4.Text = ExtCore_User.GetRegistry(context, 45232, "");
            ctlLegend4.Checkpoint();
            layout.CloseSection();

            // A single column holds both the item labels and the check boxes, unlike the
            // two-column layout of the plain panel.
            layout.OpenSection();
            layout.OpenColumn();
            // Each item label defaults to "Itm" followed by its number. The label is created with
            // the arguments 40 and 5, which are much smaller than the title's 250 and 190.
            ctlPrintItem1 = layout.CreateTextBox("Label Box Item 1", 40, 5);
            ctlPrintItem1.Text = ExtCore_User.GetRegistry(context, 45218, "Itm1");
            ctlPrintItem1.Checkpoint();
            ctlPrintItem2 = layout.CreateTextBox("Label Box Item 2", 40, 5);
            ctlPrintItem2.Text = ExtCore_User.GetRegistry(context, 45219, "Itm2");
            ctlPrintItem2.Checkpoint();
            ctlPrintItem3 = layout.CreateTextBox("Label Box Item 3", 40, 5);
            ctlPrintItem3.Text = ExtCore_User.GetRegistry(context, 45220, "Itm3");
            ctlPrintItem3.Checkpoint();
            ctlPrintItem4 = layout.CreateTextBox("Label Box Item 4", 40, 5);
            ctlPrintItem4.Text = ExtCore_User.GetRegistry(context, 45221, "Itm4");
            ctlPrintItem4.Checkpoint();
            ctlPrintItem5 = layout.CreateTextBox("Label Box Item 5", 40, 5);
            ctlPrintItem5.Text = ExtCore_User.GetRegistry(context, 45222, "Itm5");
            ctlPrintItem5.Checkpoint();
            ctlPrintItem6 = layout.CreateTextBox("Label Box Item 6", 40, 5);
            ctlPrintItem6.Text = ExtCore_User.GetRegistry(context, 45223, "Itm6");
            ctlPrintItem6.Checkpoint();
            // These check boxes default the same way as in the plain panel (true for grid lines,
            // order and page break, false for the odd-page start), but they are stored under this
            // panel's own keys.
            ctlPrintGridLines = layout.CreateCheckBox("Print Grid Lines", 175);
            ctlPrintGridLines.Checked = ExtCore_User.GetRegistryBool(context, 45217, true);
            ctlPrintGridLines.Checkpoint();
            ctlOddEvenOrder = layout.CreateCheckBox("Odd/Even Order", 175);
            ctlOddEvenOrder.Checked = ExtCore_User.GetRegistryBool(context, 45225, true);
            ctlOddEvenOrder.Checkpoint();
            ctlNewPageOnStreetChange = layout.CreateCheckBox("New Page on Street Change", 175);
            ctlNewPageOnStreetChange.Checked = ExtCore_User.GetRegistryBool(context, 45224, true);
            ctlNewPageOnStreetChange.Checkpoint();
            ctlStartStreetOnOddPage = layout.CreateCheckBox("Start New Street on Odd Page", 175);
            ctlStartStreetOnOddPage.Checked = ExtCore_User.GetRegistryBool(context, 45227, false);
            ctlStartStreetOnOddPage.Checkpoint();
            // This box is given the value 300 instead of the 175 used by the other boxes in this
            // column.
            ctlSkipHouseholdWhenPhoneNumbersmissing = layout.CreateCheckBox("Skip Household When Phone Numbers Missing", 300);
            ctlSkipHouseholdWhenPhoneNumbersmissing.Checked = ExtCore_User.GetRegistryBool(context, 45226, false);
            ctlSkipHouseholdWhenPhoneNumbersmissing.Checkpoint();
            layout.CloseColumn();
            layout.CloseSection();
        }

        /// <summary>
        /// Performs no checks, so empty legends or empty item labels are accepted as they are.
        /// </summary>
        public override void VerifyParameters()
        {
        }
    }
}
