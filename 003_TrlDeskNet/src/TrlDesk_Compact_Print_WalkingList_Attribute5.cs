/*
 * Shows a walking-list options panel whose first five item labels come from the caller, while its
 * end-column label, check boxes and optional font size are kept as per-user stored values. The
 * constructor stores the five caller strings, and PrepareControls puts them into text boxes
 * alongside the loaded and checkpointed settings. The font-size combo box is created only when
 * FlgFontOpt is true at the time PrepareControls runs. ActionProcess writes back whichever of the
 * checkpointed controls changed, and it skips the font size when the combo box was never created.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_Print_WalkingList_Attribute5 : TrlDesk_Panel_Process
    {
        /// <summary>
        /// Must be set before PrepareControls runs to have any effect, since that method reads it
        /// once to decide whether to build the font-size combo box.
        /// </summary>
        public bool FlgFontOpt;
        public ExtDesk_CheckBox ctlNewPageOnStreetChange;
        public ExtDesk_CheckBox ctlOddEvenOrder;
        public ExtDesk_CheckBox ctlPrintGridLines;
        public ExtDesk_CheckBox ctlSkipHouseholdWhenPhoneNumbersmissing;
        public ExtDesk_CheckBox ctlStartStreetOnOddPage;
        public ExtDesk_ComboBox ctlFontSize;
        public ExtDesk_TextBox ctlPrintItem1;

        public ExtDesk_TextBox ctlPrintItem2;

        public ExtDesk_TextBox ctlPrintItem3;

        public ExtDesk_TextBox ctlPrintItem4;

        public ExtDesk_TextBox ctlPrintItem5;

        public ExtDesk_TextBox ctlPrintItem6;
        public ExtDesk_TextBox ctlTitle;
        /// <summary>
        /// Hold the five label texts passed to the constructor until PrepareControls copies them
        /// into ctlPrintItem1 to ctlPrintItem5.
        /// </summary>
        private string StrName1 = "";
        private string StrName2 = "";
        private string StrName3 = "";

        private string StrName4 = "";

        private string StrName5 = "";

        /// <summary>
        /// The five strings are only stored here and reach the text boxes later, in
        /// PrepareControls.
        /// </summary>
        public TrlDesk_Compact_Print_WalkingList_Attribute5(TrlCore_Context context, Control controlOwner, string str1,
            string str2, string str3, string str4, string str5) : base(context, controlOwner)
        {
            WindowId = 51808;
            WindowPreferenceVersion = 1;
            StrName1 = str1;
            StrName2 = str2;
            StrName3 = str3;
            StrName4 = str4;
            StrName5 = str5;
        }

        /// <summary>
        /// Saves the five check boxes, the end-column label and, if present, the font size,
        /// comparing each with its checkpoint. The text in items 1 to 5 and the title is neither
        /// compared nor written here. Always returns OK.
        /// </summary>
        public override DialogResult ActionProcess(object sender, EventArgs evArgs)
        {
            if (ctlSkipHouseholdWhenPhoneNumbersmissing.Checked != ctlSkipHouseholdWhenPhoneNumbersmissing.Checkpoint_Checked)
                ExtCore_User.SetRegistryBool(context, 46333, ctlSkipHouseholdWhenPhoneNumbersmissing.Checked);
            if (ctlPrintGridLines.Checked != ctlPrintGridLines.Checkpoint_Checked)
                ExtCore_User.SetRegistryBool(context, 46335, ctlPrintGridLines.Checked);
            if (ctlStartStreetOnOddPage.Checked != ctlStartStreetOnOddPage.Checkpoint_Checked)
                ExtCore_User.SetRegistryBool(context, 46334, ctlStartStreetOnOddPage.Checked);
            if (ctlNewPageOnStreetChange.Checked != ctlNewPageOnStreetChange.Checkpoint_Checked)
                ExtCore_User.SetRegistryBool(context, 46331, ctlNewPageOnStreetChange.Checked);
            if (ctlOddEvenOrder.Checked != ctlOddEvenOrder.Checkpoint_Checked)
                ExtCore_User.SetRegistryBool(context, 46332, ctlOddEvenOrder.Checked);
            if (ctlPrintItem6.Text != ctlPrintItem6.Checkpoint_Text)
                ExtCore_User.SetRegistry(context, 46330, ctlPrintItem6.Text);
            // ctlFontSize stays null when FlgFontOpt was false, and the outer check avoids a
            // NullReferenceException in that case. If the user picks "12" from a loaded "10", the
            // text "12" is stored under 46367.
            if (ctlFontSize != null)
                if (ctlFontSize.Checkpoint_Text != ctlFontSize.Text)
                    ExtCore_User.SetRegistry(context, 46367, ctlFontSize.Text);

            return DialogResult.OK;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Walking List";
            layout.OpenSection();
            // As in the plain panel, the title starts as "Walking List" every time and is not
            // saved.
            ctlTitle = layout.CreateTextBox("Report Title", 250, 255);
            ctlTitle.Text = "Walking List";
            layout.CloseSection();

            layout.OpenSection();
            layout.OpenColumn();
            // Items 1 to 5 show the caller's strings directly, with no stored value and no
            // Checkpoint call. Null or empty strings from the caller appear as they are.
            ctlPrintItem1 = layout.CreateTextBox("Label Box Item 1", 175, 30);
            ctlPrintItem1.Text = StrName1;
            ctlPrintItem2 = layout.CreateTextBox("Label Box Item 2", 175, 30);
            ctlPrintItem2.Text = StrName2;
            ctlPrintItem3 = layout.CreateTextBox("Label Box Item 3", 175, 30);
            ctlPrintItem3.Text = StrName3;
            ctlPrintItem4 = layout.CreateTextBox("Label Box Item 4", 175, 40);
            ctlPrintItem4.Text = StrName4;
            ctlPrintItem5 = layout.CreateTextBox("Label Box Item 5", 175, 50);
            ctlPrintItem5.Text = StrName5;
            // Only this sixth box, labelled as the end column, is loaded from storage, with
            // "Comment" as its default.
            ctlPrintItem6 = layout.CreateTextBox("Label End Column", 175, 60);
            ctlPrintItem6.Text = ExtCore_User.GetRegistry(context, 46330, "Comment");
            ctlPrintItem6.Checkpoint();
            ctlPrintGridLines = layout.CreateCheckBox("Print Grid Lines", 175);
            ctlPrintGridLines.Checked = ExtCore_User.GetRegistryBool(context, 46335, true);
            ctlPrintGridLines.Checkpoint();
            ctlOddEvenOrder = layout.CreateCheckBox("Odd/Even Order", 175);
            ctlOddEvenOrder.Checked = ExtCore_User.GetRegistryBool(context, 46332, true);
            ctlOddEvenOrder.Checkpoint();
            ctlNewPageOnStreetChange = layout.CreateCheckBox("New Page on Street Change", 175);
            ctlNewPageOnStreetChange.Checked = ExtCore_User.GetRegistryBool(context, 46331, true);
            ctlNewPageOnStreetChange.Checkpoint();
            ctlStartStreetOnOddPage = layout.CreateCheckBox("Start New Street on Odd Page", 175);
            ctlStartStreetOnOddPage.Checked = ExtCore_User.GetRegistryBool(context, 46334, false);
            ctlStartStreetOnOddPage.Checkpoint();
            ctlSkipHouseholdWhenPhoneNumbersmissing = layout.CreateCheckBox("Skip Household When Phone Numbers Missing", 175);
            ctlSkipHouseholdWhenPhoneNumbersmissing.Checked = ExtCore_User.GetRegistryBool(context, 46333, false);
            ctlSkipHouseholdWhenPhoneNumbersmissing.Checkpoint();
            // The warning label is added just above the font-size combo box, and both appear only
            // in the font-option mode.
            if (FlgFontOpt)
            {
                layout.CreateLabel("Changing font may have unknown issues");
                ctlFontSize = layout.CreateComboBox("Font Size", 175, 175);
                // Each entry pairs its display text with a number. The setting is saved and
                // restored by text, not by that number.
                ctlFontSize.Add("8", 46364);
                ctlFontSize.Add("10", 46365);
                ctlFontSize.Add("12", 46366);
                // SetIndex_Text selects the entry whose text matches the stored value, and "10" is
                // the default. Checkpoint is called after this selection so that ActionProcess
                // sees only later changes.
                ctlFontSize.SetIndex_Text(ExtCore_User.GetRegistry(context, 46367, "10"));
                ctlFontSize.Checkpoint();
            }

            layout.CloseColumn();
            layout.CloseSection();
        }

        /// <summary>
        /// Performs no checks, so the caller's labels and the chosen options are accepted without
        /// validation.
        /// </summary>
        public override void VerifyParameters()
        {
        }
    }
}
