/*
 * Builds a walking-list print options panel whose values are read and written as per-user settings
 * through ExtCore_User's GetRegistry and SetRegistry calls. PrepareControls creates a print-order
 * picker and a tab control, then fills four tabs in turn; most controls are loaded from a setting
 * with a hard-coded default and then checkpointed. ActionProcess later compares each control with
 * its checkpoint and writes back only what changed, so the pages must be built and checkpointed
 * before it runs. On the Attributes tab, five pickers choose voter attributes for print columns,
 * each linked through Tag to a label box that OnItem1Changed refills when the selection changes.
 * Column labels are stored by attribute id, so an attribute keeps its label in whichever column it
 * is placed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    //  *****************************************************
    //  **
    //  **  This is the class for the Walk List custom options.
    //  **
    //  *****************************************************

    public class TrlDesk_Compact_WalkingList_CustomOptions : TrlDesk_Panel_Process
    {
        /// <summary>
        /// Shared SelectedIndexChanged handler for all five attribute pickers, not only the first.
        /// It looks up the label stored for the newly selected attribute id and puts it in the
        /// paired label box. If nothing is stored, it uses the picker's current text instead.
        /// Example: picking an attribute with id 42 that has no saved label fills the box with that
        /// entry's display text. ActionProcess then saves the box under id 42 if the text differs
        /// from the one captured at load.
        /// </summary>
        public void OnItem1Changed(object sender, EventArgs evArgs)
        {
            // The sender is cast straight to the combo type, so this handler may only be attached
            // to ExtDesk_ComboBox controls, as CreatePage_Attribute does.
            ExtDeskNet.ExtDesk_ComboBox ctlParent = (ExtDeskNet.ExtDesk_ComboBox)sender;
            // Tag must already hold the paired label box. A null Tag leaves this null and the
            // assignment below throws, and a Tag of another type makes the cast throw. The Tag
            // wiring in CreatePage_Attribute therefore has to stay in step with the handler
            // registration.
            ExtDeskNet.ExtDesk_TextBox ctlResultSourceItem1 = (ExtDeskNet.ExtDesk_TextBox)ctlParent.Tag;
            Int32 i = 0;
            string sData = "";

            i = ctlParent.GetId();
            // The selected id is also the index into the label setting, the same index
            // ActionProcess uses when it writes the label back.
            sData = ExtCore_User.GetRegistry(context, ExtCore_User.RegistryName.Walking_List_PrintLabel_, i, "");
            // An empty stored label counts as unset. A label saved as empty is therefore replaced
            // by the picker text the next time that attribute is chosen.
            if (sData == "")
            {
                sData = ctlParent.Text;
            }
            ctlResultSourceItem1.Text = sData;
        }

        /// <summary>
        /// Makes the middle-initial option depend on the include-middle option. It is enabled only
        /// while middle names are included, and turning middle names off also unchecks it.
        /// </summary>
        public void OnMiddleIncludeCheckChanged(object sender, EventArgs evArgs)
        {
            ExtDeskNet.ExtDesk_CheckBox ctlParent = (ExtDeskNet.ExtDesk_CheckBox)sender;
            // Reads ctlNameIncludeMiddle rather than the sender, so the handler only makes sense
            // when attached to that check box, as in CreatePage_FieldLayout.
            if (ctlNameIncludeMiddle.Checked)
                ctlNameUseMiddleInitial.Enabled = true;
            else
            {
                ctlNameUseMiddleInitial.Enabled = false;
                // Clearing Checked here is a real change against the checkpoint. If the initial
                // setting had been saved as true, ActionProcess then writes false for it.
                ctlNameUseMiddleInitial.Checked = false;
            }
        }

        /// <summary>
        /// Hosts all tab pages. PrepareControls creates it before any CreatePage_ method runs,
        /// because each of those methods calls CreateTabPage on it.
        /// </summary>
        public ExtDesk_TabControl TabControl;


        /// <summary>
        /// Holds the "Label info" page built by CreatePage_Settings.
        /// </summary>
        public ExtDesk_TabPage TabPage_Settings;
        /// <summary>
        /// CreatePage_Options assigns this first and CreatePage_FieldLayout overwrites it, so after
        /// PrepareControls it refers to the "Field Options" page.
        /// </summary>
        public ExtDesk_TabPage TabPage_Layout;

        /// <summary>
        /// Report title box. It starts as "Walking List" on each open and, unlike the settings
        /// controls, is neither checkpointed nor written by ActionProcess.
        /// </summary>
        public ExtDesk_TextBox ctlTitle;
        /// <summary>
        /// Label boxes for attribute columns 1 to 5. Each is reached from its picker through Tag
        /// and is saved under the id selected in that picker at save time.
        /// </summary>
        public ExtDesk_TextBox ctlPrintItem1;
        public ExtDesk_TextBox ctlPrintItem2;
        public ExtDesk_TextBox ctlPrintItem3;
        public ExtDesk_TextBox ctlPrintItem4;
        public ExtDesk_TextBox ctlPrintItem5;
        /// <summary>
        /// End-column label, kept in a single setting of its own rather than indexed by attribute
        /// id.
        /// </summary>
        public ExtDesk_TextBox ctlPrintItem6;



        /// <summary>
        /// Page-flow and orientation options. Each is saved as a boolean only when it differs from
        /// its checkpoint.
        /// </summary>
        public ExtDesk_CheckBox ctlPrintGridLines;
        public ExtDesk_CheckBox ctlNewPageOnStreetChange;
        public ExtDesk_CheckBox ctlStartStreetOnOddPage;
        public ExtDesk_CheckBox ctlSkipHouseholdWhenPhoneNumbersmissing;
        public ExtDesk_CheckBox ctlPrintLayout_Landscape;

        /// <summary>
        /// Name formatting options from the Field Options page. OnMiddleIncludeCheckChanged
        /// enables, disables and clears ctlNameUseMiddleInitial.
        /// </summary>
        public ExtDesk_CheckBox ctlNameIncludeMiddle;
        public ExtDesk_CheckBox ctlNameUseMiddleInitial;
        public ExtDesk_CheckBox ctlNameIncludePrefix;
        public ExtDesk_CheckBox ctlNameIncludeSuffix;
        /// <summary>
        /// Phone formatting option, saved as a boolean setting the same way as the name options.
        /// </summary>
        public ExtDesk_CheckBox ctlPhoneIncludeBrackets;


        /// <summary>
        /// Sizes for attribute columns 1 to 5 and the end column. The stored defaults are 80 for
        /// each of the five columns and 65 for the end column.
        /// </summary>
        public ExtDesk_DecimalBox ctlPrint_Size_Item1;
        public ExtDesk_DecimalBox ctlPrint_Size_Item2;
        public ExtDesk_DecimalBox ctlPrint_Size_Item3;
        public ExtDesk_DecimalBox ctlPrint_Size_Item4;
        public ExtDesk_DecimalBox ctlPrint_Size_Item5;
        public ExtDesk_DecimalBox ctlPrint_Size_Item6;

        /// <summary>
        /// Sizes for fixed voter fields. ID, affidavit number and voter number all default to 0.
        /// </summary>
        public ExtDesk_DecimalBox ctlPrint_Size_Name;
        public ExtDesk_DecimalBox ctlPrint_Size_ID;
        public ExtDesk_DecimalBox ctlPrint_Size_AffidavitNumber;
        public ExtDesk_DecimalBox ctlPrint_Size_VoterNumber;

        /// <summary>
        /// Sizes for the twelve user text fields. Their captions come from the context's global
        /// labels, and all default to 0.
        /// </summary>
        public ExtDesk_DecimalBox ctlPrint_Size_UserText01;
        public ExtDesk_DecimalBox ctlPrint_Size_UserText02;
        public ExtDesk_DecimalBox ctlPrint_Size_UserText03;
        public ExtDesk_DecimalBox ctlPrint_Size_UserText04;
        public ExtDesk_DecimalBox ctlPrint_Size_UserText05;
        public ExtDesk_DecimalBox ctlPrint_Size_UserText06;
        public ExtDesk_DecimalBox ctlPrint_Size_UserText07;
        public ExtDesk_DecimalBox ctlPrint_Size_UserText08;
        public ExtDesk_DecimalBox ctlPrint_Size_UserText09;
        public ExtDesk_DecimalBox ctlPrint_Size_UserText10;
        public ExtDesk_DecimalBox ctlPrint_Size_UserText11;
        public ExtDesk_DecimalBox ctlPrint_Size_UserText12;

        /// <summary>
        /// Sizes for the three user date fields and the three user decimal fields, each defaulting
        /// to 0.
        /// </summary>
        public ExtDesk_DecimalBox ctlPrint_Size_UserDate01;
        public ExtDesk_DecimalBox ctlPrint_Size_UserDate02;
        public ExtDesk_DecimalBox ctlPrint_Size_UserDate03;
        public ExtDesk_DecimalBox ctlPrint_Size_UserDecimal01;
        public ExtDesk_DecimalBox ctlPrint_Size_UserDecimal02;
        public ExtDesk_DecimalBox ctlPrint_Size_UserDecimal03;

        /// <summary>
        /// Defaults are phone 0, party 50, age 30 and registration date 0. The party and age
        /// captions state that 0 removes the field.
        /// </summary>
        public ExtDesk_DecimalBox ctlPrint_Size_Phone;
        public ExtDesk_DecimalBox ctlPrint_Size_Party;
        public ExtDesk_DecimalBox ctlPrint_Size_Age;
        public ExtDesk_DecimalBox ctlPrint_Size_RegDate;




        /// <summary>
        /// Walk-order type, stored as the selected entry's enum id. Font size, stored as its text.
        /// </summary>
        public ExtDesk_ComboBox ctlPrintWalkOrder;
        public ExtDesk_ComboBox ctlFontSize;


        /// <summary>
        /// Attribute pickers for columns 1 to 5. Each one's Tag is set to the matching label box so
        /// OnItem1Changed can reach it.
        /// </summary>
        public ExtDesk_ComboBox ctlSelectSourcePrintItem1;
        public ExtDesk_ComboBox ctlSelectSourcePrintItem2;
        public ExtDesk_ComboBox ctlSelectSourcePrintItem3;
        public ExtDesk_ComboBox ctlSelectSourcePrintItem4;
        public ExtDesk_ComboBox ctlSelectSourcePrintItem5;

        /// <summary>
        /// Only ctlNameOrderFirstLast is checkpointed and saved. The last-first choice is recorded
        /// only as that setting being false.
        /// </summary>
        public ExtDesk_RadioButton ctlNameOrderFirstLast;
        public ExtDesk_RadioButton ctlNameOrderLastFirst;
        public bool FlgFontOpt = false;

        /// <summary>
        /// Sets the window id from the compact-window enum and preference version 1 on the base
        /// panel. The controls are not built here but in PrepareControls.
        /// </summary>
        public TrlDesk_Compact_WalkingList_CustomOptions(TrlCore.TrlCore_Context context,
            Control controlOwner)
            : base(context, controlOwner)
        {
            WindowId = (int)TrlCore.TrlCore_Enum_CompactWin.WalkingList_CustomOptions;
            WindowPreferenceVersion = 1;
        }

        /// <summary>
        /// Saves the options by comparing each control with the value captured by its Checkpoint
        /// call at build time and writing only changed ones, so an untouched control never
        /// overwrites its setting. Check boxes compare Checked, while combo, text and decimal boxes
        /// compare Text. Decimal boxes then store Data and pickers store their selected id. The
        /// method returns OK, and exceptions from the ExtCore_User setters are not caught here.
        /// </summary>
        public override DialogResult ActionProcess(object sender, EventArgs evArgs)
        {
            int i;
            // iReg is reset from GetId before each use and carries no value from one block to the
            // next.
            int iReg = 0;
            //  **
            //  ****************************************  Save the options  ***********************
            //  **
            if (this.ctlSkipHouseholdWhenPhoneNumbersmissing.Checked != ctlSkipHouseholdWhenPhoneNumbersmissing.Checkpoint_Checked)
                ExtCore_User.SetRegistryBool(context, ExtCore_User.RegistryName.Walking_List_PrintSkipHouseholdWhenPhoneNumbersmissing, ctlSkipHouseholdWhenPhoneNumbersmissing.Checked);
            // A change that the user undoes before saving matches the checkpoint again and writes
            // nothing. Each option has its own Walking_List_ setting name, as written in these
            // calls.
            if (this.ctlPrintGridLines.Checked != ctlPrintGridLines.Checkpoint_Checked)
                ExtCore_User.SetRegistryBool(context, ExtCore_User.RegistryName.Walking_List_PrintGridLines, ctlPrintGridLines.Checked);
            if (this.ctlStartStreetOnOddPage.Checked != ctlStartStreetOnOddPage.Checkpoint_Checked)
                ExtCore_User.SetRegistryBool(context, ExtCore_User.RegistryName.Walking_List_PrintStreetDupPrint, ctlStartStreetOnOddPage.Checked);
            if (this.ctlNewPageOnStreetChange.Checked != ctlNewPageOnStreetChange.Checkpoint_Checked)
                ExtCore_User.SetRegistryBool(context, ExtCore_User.RegistryName.Walking_List_PrintNewPageStreetOddEven, ctlNewPageOnStreetChange.Checked);
            if (this.ctlPrintLayout_Landscape.Checked != ctlPrintLayout_Landscape.Checkpoint_Checked)
                ExtCore_User.SetRegistryBool(context, ExtCore_User.RegistryName.Walking_List_HorzVert, ctlPrintLayout_Landscape.Checked);


            // Column choices are compared by visible text, but the stored value is the entry id
            // from GetId. Example: leaving column 1 on the placeholder stores the
            // WalkListReserved1 id, which is also the fallback CreatePage_Attribute uses when
            // nothing is saved.
            if (ctlSelectSourcePrintItem1.Text != ctlSelectSourcePrintItem1.Checkpoint_Text)
            {
                // Column n is saved to Walking_List_PrintTB_0n, the same setting
                // CreatePage_Attribute reads to restore that picker.
                iReg = ctlSelectSourcePrintItem1.GetId();
                ExtCore_User.SetRegistryInt(context, ExtCore_User.RegistryName.Walking_List_PrintTB_01, iReg);
            }
            if (ctlSelectSourcePrintItem2.Text != ctlSelectSourcePrintItem2.Checkpoint_Text)
            {
                iReg = ctlSelectSourcePrintItem2.GetId();
                ExtCore_User.SetRegistryInt(context, ExtCore_User.RegistryName.Walking_List_PrintTB_02, iReg);
            }
            if (ctlSelectSourcePrintItem3.Text != ctlSelectSourcePrintItem3.Checkpoint_Text)
            {
                iReg = ctlSelectSourcePrintItem3.GetId();
                ExtCore_User.SetRegistryInt(context, ExtCore_User.RegistryName.Walking_List_PrintTB_03, iReg);
            }
            if (ctlSelectSourcePrintItem4.Text != ctlSelectSourcePrintItem4.Checkpoint_Text)
            {
                iReg = ctlSelectSourcePrintItem4.GetId();
                ExtCore_User.SetRegistryInt(context, ExtCore_User.RegistryName.Walking_List_PrintTB_04, iReg);
            }
            if (ctlSelectSourcePrintItem5.Text != ctlSelectSourcePrintItem5.Checkpoint_Text)
            {
                iReg = ctlSelectSourcePrintItem5.GetId();
                ExtCore_User.SetRegistryInt(context, ExtCore_User.RegistryName.Walking_List_PrintTB_05, iReg);
            }

            // Labels are saved under the attribute id selected now, not the one selected at load.
            // Example: column 1 loads attribute A, then the user switches to B. OnItem1Changed
            // fills B's label, and if that text differs from A's checkpointed text it is written
            // under B's id. If the two texts match, nothing is written for B.
            if (ctlPrintItem1.Text != ctlPrintItem1.Checkpoint_Text)
            {
                iReg = ctlSelectSourcePrintItem1.GetId();
                ExtCore_User.SetRegistry(context, ExtCore_User.RegistryName.Walking_List_PrintLabel_, iReg, ctlPrintItem1.Text);
            }
            if (ctlPrintItem2.Text != ctlPrintItem2.Checkpoint_Text)
            {
                iReg = ctlSelectSourcePrintItem2.GetId();
                ExtCore_User.SetRegistry(context, ExtCore_User.RegistryName.Walking_List_PrintLabel_, iReg, ctlPrintItem2.Text);
            }
            if (ctlPrintItem3.Text != ctlPrintItem3.Checkpoint_Text)
            {
                iReg = ctlSelectSourcePrintItem3.GetId();
                ExtCore_User.SetRegistry(context, ExtCore_User.RegistryName.Walking_List_PrintLabel_, iReg, ctlPrintItem3.Text);
            }
            if (ctlPrintItem4.Text != ctlPrintItem4.Checkpoint_Text)
            {
                iReg = ctlSelectSourcePrintItem4.GetId();
                ExtCore_User.SetRegistry(context, ExtCore_User.RegistryName.Walking_List_PrintLabel_, iReg, ctlPrintItem4.Text);
            }
            if (ctlPrintItem5.Text != ctlPrintItem5.Checkpoint_Text)
            {
                iReg = ctlSelectSourcePrintItem5.GetId();
                ExtCore_User.SetRegistry(context, ExtCore_User.RegistryName.Walking_List_PrintLabel_, iReg, ctlPrintItem5.Text);
            }

            // The end-column label has one setting with no id index, matching how
            // CreatePage_Settings loads it with the default "Comment".
            if (ctlPrintItem6.Text != ctlPrintItem6.Checkpoint_Text)
                ExtCore_User.SetRegistry(context, ExtCore_User.RegistryName.Walking_List_PrintLabel_End_Column, ctlPrintItem6.Text);


            // Change detection uses the box's Text, while the stored value is Data. A default
            // shown at load is never written unless the user edits the box, so an unsaved setting
            // keeps falling back to its default.
            if (ctlPrint_Size_Name.Text != ctlPrint_Size_Name.Checkpoint_Text)
                ExtCore_User.SetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_Name, ctlPrint_Size_Name.Data);
            if (ctlPrint_Size_ID.Text != ctlPrint_Size_ID.Checkpoint_Text)
                ExtCore_User.SetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_ID, ctlPrint_Size_ID.Data);
            if (ctlPrint_Size_AffidavitNumber.Text != ctlPrint_Size_AffidavitNumber.Checkpoint_Text)
                ExtCore_User.SetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_AffidavitNumber, ctlPrint_Size_AffidavitNumber.Data);
            if (ctlPrint_Size_VoterNumber.Text != ctlPrint_Size_VoterNumber.Checkpoint_Text)
                ExtCore_User.SetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_Voter, ctlPrint_Size_VoterNumber.Data);

            // The twelve user text sizes follow the same pattern, each going to its own numbered
            // setting.
            if (ctlPrint_Size_UserText01.Text != ctlPrint_Size_UserText01.Checkpoint_Text)
                ExtCore_User.SetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_UserText01, ctlPrint_Size_UserText01.Data);
            if (ctlPrint_Size_UserText02.Text != ctlPrint_Size_UserText02.Checkpoint_Text)
                ExtCore_User.SetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_UserText02, ctlPrint_Size_UserText02.Data);
            if (ctlPrint_Size_UserText03.Text != ctlPrint_Size_UserText03.Checkpoint_Text)
                ExtCore_User.SetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_UserText03, ctlPrint_Size_UserText03.Data);
            if (ctlPrint_Size_UserText04.Text != ctlPrint_Size_UserText04.Checkpoint_Text)
                ExtCore_User.SetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_UserText04, ctlPrint_Size_UserText04.Data);
            if (ctlPrint_Size_UserText05.Text != ctlPrint_Size_UserText05.Checkpoint_Text)
                ExtCore_User.SetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_UserText05, ctlPrint_Size_UserText05.Data);
            if (ctlPrint_Size_UserText06.Text != ctlPrint_Size_UserText06.Checkpoint_Text)
                ExtCore_User.SetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_UserText06, ctlPrint_Size_UserText06.Data);
            if (ctlPrint_Size_UserText07.Text != ctlPrint_Size_UserText07.Checkpoint_Text)
                ExtCore_User.SetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_UserText07, ctlPrint_Size_UserText07.Data);
            if (ctlPrint_Size_UserText08.Text != ctlPrint_Size_UserText08.Checkpoint_Text)
                ExtCore_User.SetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_UserText08, ctlPrint_Size_UserText08.Data);
            if (ctlPrint_Size_UserText09.Text != ctlPrint_Size_UserText09.Checkpoint_Text)
                ExtCore_User.SetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_UserText09, ctlPrint_Size_UserText09.Data);
            if (ctlPrint_Size_UserText10.Text != ctlPrint_Size_UserText10.Checkpoint_Text)
                ExtCore_User.SetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_UserText10, ctlPrint_Size_UserText10.Data);
            if (ctlPrint_Size_UserText11.Text != ctlPrint_Size_UserText11.Checkpoint_Text)
                ExtCore_User.SetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_UserText11, ctlPrint_Size_UserText11.Data);
            if (ctlPrint_Size_UserText12.Text != ctlPrint_Size_UserText12.Checkpoint_Text)
                ExtCore_User.SetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_UserText12, ctlPrint_Size_UserText12.Data);

            // User date and decimal sizes are handled the same way, three of each.
            if (ctlPrint_Size_UserDate01.Text != ctlPrint_Size_UserDate01.Checkpoint_Text)
                ExtCore_User.SetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_UserDate01, ctlPrint_Size_UserDate01.Data);
            if (ctlPrint_Size_UserDate02.Text != ctlPrint_Size_UserDate02.Checkpoint_Text)
                ExtCore_User.SetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_UserDate02, ctlPrint_Size_UserDate02.Data);
            if (ctlPrint_Size_UserDate03.Text != ctlPrint_Size_UserDate03.Checkpoint_Text)
                ExtCore_User.SetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_UserDate03, ctlPrint_Size_UserDate03.Data);
            if (ctlPrint_Size_UserDecimal01.Text != ctlPrint_Size_UserDecimal01.Checkpoint_Text)
                ExtCore_User.SetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_UserDecimal01, ctlPrint_Size_UserDecimal01.Data);
            if (ctlPrint_Size_UserDecimal02.Text != ctlPrint_Size_UserDecimal02.Checkpoint_Text)
                ExtCore_User.SetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_UserDecimal02, ctlPrint_Size_UserDecimal02.Data);
            if (ctlPrint_Size_UserDecimal03.Text != ctlPrint_Size_UserDecimal03.Checkpoint_Text)
                ExtCore_User.SetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_UserDecimal03, ctlPrint_Size_UserDecimal03.Data);

            // Phone, party, age and registration-date sizes. A 0 entered here is stored like any
            // other value.
            if (ctlPrint_Size_Phone.Text != ctlPrint_Size_Phone.Checkpoint_Text)
                ExtCore_User.SetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_Phone, ctlPrint_Size_Phone.Data);
            if (ctlPrint_Size_Party.Text != ctlPrint_Size_Party.Checkpoint_Text)
                ExtCore_User.SetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_Party, ctlPrint_Size_Party.Data);
            if (ctlPrint_Size_Age.Text != ctlPrint_Size_Age.Checkpoint_Text)
                ExtCore_User.SetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_Age, ctlPrint_Size_Age.Data);
            if (ctlPrint_Size_RegDate.Text != ctlPrint_Size_RegDate.Checkpoint_Text)
                ExtCore_User.SetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_RegDate, ctlPrint_Size_RegDate.Data);

            // Only the first-last button is compared. Choosing last-first is detected through this
            // button becoming unchecked and is stored as false.
            if (ctlNameOrderFirstLast.Checkpoint_Checked != ctlNameOrderFirstLast.Checked)
            {
                ExtCore_User.SetRegistryBool(context, ExtCore_User.RegistryName.Walking_List_NameFirstLast, ctlNameOrderFirstLast.Checked);
            }
            // The middle-initial value saved here may have been cleared by
            // OnMiddleIncludeCheckChanged when middle names were turned off.
            if (ctlNameIncludeMiddle.Checked != ctlNameIncludeMiddle.Checkpoint_Checked)
                ExtCore_User.SetRegistryBool(context, ExtCore_User.RegistryName.Walking_List_NameIncludeMiddle, ctlNameIncludeMiddle.Checked);
            if (ctlNameUseMiddleInitial.Checked != ctlNameUseMiddleInitial.Checkpoint_Checked)
                ExtCore_User.SetRegistryBool(context, ExtCore_User.RegistryName.Walking_List_NameIncludeMiddleIsInitial, ctlNameUseMiddleInitial.Checked);
            // The prefix and suffix options use the settings named IsPrefix and IsSuffix, the same
            // names CreatePage_FieldLayout reads.
            if (ctlNameIncludePrefix.Checked != ctlNameIncludePrefix.Checkpoint_Checked)
                ExtCore_User.SetRegistryBool(context, ExtCore_User.RegistryName.Walking_List_NameIncludeMiddleIsPrefix, ctlNameIncludePrefix.Checked);
            if (ctlNameIncludeSuffix.Checked != ctlNameIncludeSuffix.Checkpoint_Checked)
                ExtCore_User.SetRegistryBool(context, ExtCore_User.RegistryName.Walking_List_NameIncludeMiddleIsSuffix, ctlNameIncludeSuffix.Checked);

            if (ctlPhoneIncludeBrackets.Checked != ctlPhoneIncludeBrackets.Checkpoint_Checked)
                ExtCore_User.SetRegistryBool(context, ExtCore_User.RegistryName.Walking_List_PhoneIncludeBrackets, ctlPhoneIncludeBrackets.Checked);

            // Sizes for columns 1 to 5 come from the Attributes page, and size 6 from the Label
            // info page.
            if (ctlPrint_Size_Item1.Text != ctlPrint_Size_Item1.Checkpoint_Text)
                ExtCore_User.SetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_Item1, ctlPrint_Size_Item1.Data);
            if (ctlPrint_Size_Item2.Text != ctlPrint_Size_Item2.Checkpoint_Text)
                ExtCore_User.SetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_Item2, ctlPrint_Size_Item2.Data);
            if (ctlPrint_Size_Item3.Text != ctlPrint_Size_Item3.Checkpoint_Text)
                ExtCore_User.SetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_Item3, ctlPrint_Size_Item3.Data);
            if (ctlPrint_Size_Item4.Text != ctlPrint_Size_Item4.Checkpoint_Text)
                ExtCore_User.SetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_Item4, ctlPrint_Size_Item4.Data);
            if (ctlPrint_Size_Item5.Text != ctlPrint_Size_Item5.Checkpoint_Text)
                ExtCore_User.SetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_Item5, ctlPrint_Size_Item5.Data);
            if (ctlPrint_Size_Item6.Text != ctlPrint_Size_Item6.Checkpoint_Text)
                ExtCore_User.SetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_Item6, ctlPrint_Size_Item6.Data);
         

            // The walk order is stored as the enum id of the selected entry rather than its text.
            if (ctlPrintWalkOrder.Checkpoint_Text != ctlPrintWalkOrder.Text)
            {
                i = ctlPrintWalkOrder.GetId();
                ExtCore_User.SetRegistryInt(context, ExtCore_User.RegistryName.Walking_List_PrintOrder, i);
            }
            // The null check lets this method run even when CreatePage_Options has not created the
            // font-size picker.
            if (ctlFontSize != null)
            {
                // Font size is stored as its text, such as "10", which CreatePage_Options matches
                // back with SetIndex_Text.
                if (ctlFontSize.Checkpoint_Text != ctlFontSize.Text)
                    ExtCore_User.SetRegistry(context, ExtCore_User.RegistryName.Walking_List_FontSize, ctlFontSize.Text);
            }
            return DialogResult.OK;
        }

        //  **
        //  ****************************************  Page Creates   ***********************
        //  **
        public void CreatePage_Attribute()
        {
            // Builds the Attributes tab as five rows of picker, label box and size box. It then
            // fills every picker with the same attribute list and restores the saved choices and
            // labels. The order of steps matters: entries first, then selection, checkpoint,
            // handler and Tag.
            ExtDesk_TabPage page;
            ExtDesk_Layout layout;
            string sItemText;
            string sItemGroup;
            int i;
            Int32 iItem = 0;


            // This page is held only in the local variable, and neither TabPage field refers to
            // it.
            page = TabControl.CreateTabPage("Attributes");
            layout = page.OpenLayout();

            layout.AdjustVerticalSpacingBetweenRadioButtons = true;
            layout.x = layout.x + 5;
            // The attribute table is loaded once, and its rows feed all five pickers.
            TrlCore_SqlTable_VoterAttribute attributes = new TrlCore_SqlTable_VoterAttribute(context, true);
            attributes.SqlLoad();
            layout.OpenColumn();
            // Each row is created in order picker, label, size. The size is restored and
            // checkpointed at once, while the picker and label wait until the list is filled.
            ctlSelectSourcePrintItem1 = layout.CreateComboBox("Item1", 275, 0, false);
            ctlPrintItem1 = layout.CreateTextBox("Label Box Item 1", 175, 30, false);
            ctlPrint_Size_Item1 = layout.CreateDecimalBox("Size (default 80)", 175, 30, 0);
            ctlPrint_Size_Item1.Data = ExtCore_User.GetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_Item1, 80);
            ctlPrint_Size_Item1.Checkpoint();

            ctlSelectSourcePrintItem2 = layout.CreateComboBox("Item2", 275, 0, false);
            ctlPrintItem2 = layout.CreateTextBox("Label Box Item 2", 175, 30, false);
            ctlPrint_Size_Item2 = layout.CreateDecimalBox("Size (default 80)", 175, 30, 0);
            ctlPrint_Size_Item2.Data = ExtCore_User.GetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_Item2, 80);
            ctlPrint_Size_Item2.Checkpoint();

            ctlSelectSourcePrintItem3 = layout.CreateComboBox("Item3", 275, 0, false);
            ctlPrintItem3 = layout.CreateTextBox("Label Box Item 3", 175, 30, false);
            ctlPrint_Size_Item3 = layout.CreateDecimalBox("Size (default 80)", 175, 30, 0);
            ctlPrint_Size_Item3.Data = ExtCore_User.GetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_Item3, 80);
            ctlPrint_Size_Item3.Checkpoint();

            ctlSelectSourcePrintItem4 = layout.CreateComboBox("Item4", 275, 0, false);
            ctlPrintItem4 = layout.CreateTextBox("Label Box Item 4", 175, 40, false);
            ctlPrint_Size_Item4 = layout.CreateDecimalBox("Size (default 80)", 175, 30, 0);
            ctlPrint_Size_Item4.Data = ExtCore_User.GetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_Item4, 80);
            ctlPrint_Size_Item4.Checkpoint();

            ctlSelectSourcePrintItem5 = layout.CreateComboBox("Item5", 275, 0, false);
            ctlPrintItem5 = layout.CreateTextBox("Label Box Item 5", 175, 50, false);
            ctlPrint_Size_Item5 = layout.CreateDecimalBox("Size (default 80)", 175, 30, 0);
            ctlPrint_Size_Item5.Data = ExtCore_User.GetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_Item5, 80);
            ctlPrint_Size_Item5.Checkpoint();

            // Sorting is enabled before any entry is added, so picker order follows the sort
            // rather than the table's row order.
            ctlSelectSourcePrintItem1.Sorted = true;
            ctlSelectSourcePrintItem2.Sorted = true;
            ctlSelectSourcePrintItem3.Sorted = true;
            ctlSelectSourcePrintItem4.Sorted = true;
            ctlSelectSourcePrintItem5.Sorted = true;


            // Each column gets its own placeholder entry with its own id (the reserved walk list attributes 1 to 5).
            // This id is also the default selection below, so an unset column shows "No Attribute
            // Assigned".
            ctlSelectSourcePrintItem1.Add(" No Attribute Assigned, Blank Boxs in column", (int)TrlCore.TrlCore_Enum_Attr.WalkListReserved1, "skip");
            ctlSelectSourcePrintItem2.Add(" No Attribute Assigned, Blank Boxs in column", (int)TrlCore.TrlCore_Enum_Attr.WalkListReserved2, "skip");
            ctlSelectSourcePrintItem3.Add(" No Attribute Assigned, Blank Boxs in column", (int)TrlCore.TrlCore_Enum_Attr.WalkListReserved3, "skip");
            ctlSelectSourcePrintItem4.Add(" No Attribute Assigned, Blank Boxs in column", (int)TrlCore.TrlCore_Enum_Attr.WalkListReserved4, "skip");
            ctlSelectSourcePrintItem5.Add(" No Attribute Assigned, Blank Boxs in column", (int)TrlCore.TrlCore_Enum_Attr.WalkListReserved5, "skip");
            // Walks the loaded rows by index. GetData(i) makes row i current for the IsFolder,
            // AttributeId and name reads that follow.
            for (i = 0; i < attributes.dtable.Rows.Count; i++)
            {
                attributes.GetData(i);
                // Folder rows are skipped, so no folder can be chosen as a column source.
                if (attributes.IsFolder.Data)
                {
                    continue;
                }
                // The display text is the full name. The parent-and-name string is passed as the
                // third argument to Add.
                sItemText = attributes.GetFullName();
                sItemGroup = attributes.GetParentNameandName();
                // Every non-folder row is added to all five pickers with the same id, so two
                // columns can pick the same attribute and then share one stored label.
                ctlSelectSourcePrintItem1.Add(sItemText, attributes.AttributeId.Data, sItemGroup);
                ctlSelectSourcePrintItem2.Add(sItemText, attributes.AttributeId.Data, sItemGroup);
                ctlSelectSourcePrintItem3.Add(sItemText, attributes.AttributeId.Data, sItemGroup);
                ctlSelectSourcePrintItem4.Add(sItemText, attributes.AttributeId.Data, sItemGroup);
                ctlSelectSourcePrintItem5.Add(sItemText, attributes.AttributeId.Data, sItemGroup);
            }
            // Drop-down widths are adjusted only after all entries are in place.
            ctlSelectSourcePrintItem1.AutoSizeDropDownWidth();
            ctlSelectSourcePrintItem2.AutoSizeDropDownWidth();
            ctlSelectSourcePrintItem3.AutoSizeDropDownWidth();
            ctlSelectSourcePrintItem4.AutoSizeDropDownWidth();
            ctlSelectSourcePrintItem5.AutoSizeDropDownWidth();

            // Each picker reads its own TB setting, and the third GetRegistryInt argument is the
            // reserved placeholder id for that column.
            ctlSelectSourcePrintItem1.SetIndex_Id(ExtCore_User.GetRegistryInt(context, ExtCore_User.RegistryName.Walking_List_PrintTB_01, 0, (int)TrlCore.TrlCore_Enum_Attr.WalkListReserved1));
            ctlSelectSourcePrintItem2.SetIndex_Id(ExtCore_User.GetRegistryInt(context, ExtCore_User.RegistryName.Walking_List_PrintTB_02, 0, (int)TrlCore.TrlCore_Enum_Attr.WalkListReserved2));
            ctlSelectSourcePrintItem3.SetIndex_Id(ExtCore_User.GetRegistryInt(context, ExtCore_User.RegistryName.Walking_List_PrintTB_03, 0, (int)TrlCore.TrlCore_Enum_Attr.WalkListReserved3));
            ctlSelectSourcePrintItem4.SetIndex_Id(ExtCore_User.GetRegistryInt(context, ExtCore_User.RegistryName.Walking_List_PrintTB_04, 0, (int)TrlCore.TrlCore_Enum_Attr.WalkListReserved4));
            ctlSelectSourcePrintItem5.SetIndex_Id(ExtCore_User.GetRegistryInt(context, ExtCore_User.RegistryName.Walking_List_PrintTB_05, 0, (int)TrlCore.TrlCore_Enum_Attr.WalkListReserved5));

            // Checkpoint runs after the saved selection is restored and before the handler is
            // attached. Restoring therefore counts as no change and does not call OnItem1Changed.
            ctlSelectSourcePrintItem1.Checkpoint();
            ctlSelectSourcePrintItem1.RegisterSelectedIndexChanged(new EventHandler(OnItem1Changed));
            ctlSelectSourcePrintItem2.Checkpoint();
            ctlSelectSourcePrintItem2.RegisterSelectedIndexChanged(new EventHandler(OnItem1Changed));
            ctlSelectSourcePrintItem3.Checkpoint();
            ctlSelectSourcePrintItem3.RegisterSelectedIndexChanged(new EventHandler(OnItem1Changed));
            ctlSelectSourcePrintItem4.Checkpoint();
            ctlSelectSourcePrintItem4.RegisterSelectedIndexChanged(new EventHandler(OnItem1Changed));
            ctlSelectSourcePrintItem5.Checkpoint();
            ctlSelectSourcePrintItem5.RegisterSelectedIndexChanged(new EventHandler(OnItem1Changed));

            // Initial labels come straight from the per-attribute setting with an empty default.
            // Unlike OnItem1Changed there is no fallback to picker text, so a column with no saved
            // label starts with an empty box.
            iItem = ctlSelectSourcePrintItem1.GetId();
            ctlPrintItem1.Text = ExtCore_User.GetRegistry(context, ExtCore_User.RegistryName.Walking_List_PrintLabel_, iItem, "");
            // Links the picker to its label box for OnItem1Changed, before the user can change the
            // selection.
            ctlSelectSourcePrintItem1.Tag = ctlPrintItem1;
            // The label box is checkpointed after its text loads. ActionProcess then writes a
            // label only when the user edits it or a new selection brings different text.
            ctlPrintItem1.Checkpoint();
            iItem = ctlSelectSourcePrintItem2.GetId();
            ctlPrintItem2.Text = ExtCore_User.GetRegistry(context, ExtCore_User.RegistryName.Walking_List_PrintLabel_, iItem, "");
            ctlSelectSourcePrintItem2.Tag = ctlPrintItem2;
            ctlPrintItem2.Checkpoint();
            iItem = ctlSelectSourcePrintItem3.GetId();
            ctlPrintItem3.Text = ExtCore_User.GetRegistry(context, ExtCore_User.RegistryName.Walking_List_PrintLabel_, iItem, "");
            ctlSelectSourcePrintItem3.Tag = ctlPrintItem3;
            ctlPrintItem3.Checkpoint();
            iItem = ctlSelectSourcePrintItem4.GetId();
            ctlPrintItem4.Text = ExtCore_User.GetRegistry(context, ExtCore_User.RegistryName.Walking_List_PrintLabel_, iItem, "");
            ctlSelectSourcePrintItem4.Tag = ctlPrintItem4;
            ctlPrintItem4.Checkpoint();
            iItem = ctlSelectSourcePrintItem5.GetId();
            ctlPrintItem5.Text = ExtCore_User.GetRegistry(context, ExtCore_User.RegistryName.Walking_List_PrintLabel_, iItem, "");
            ctlSelectSourcePrintItem5.Tag = ctlPrintItem5;
            ctlPrintItem5.Checkpoint();

        }

        /// <summary>
        /// Builds the "Field Options" tab in three columns: orientation and name options,
        /// fixed-field sizes with phone format, and user-field sizes. Each control is loaded from
        /// its setting with the default named in its caption and then checkpointed for
        /// ActionProcess.
        /// </summary>
        public void CreatePage_FieldLayout()
        {
            // Reassigns TabPage_Layout, replacing the reference to the Options page stored by
            // CreatePage_Options.
            this.TabPage_Layout = this.TabControl.CreateTabPage("Field Options");
            ExtDeskNet.ExtDesk_Layout layout = this.TabPage_Layout.OpenLayout();
            layout.AdjustVerticalSpacingBetweenRadioButtons = true;

            layout.x = layout.x + 5;

            layout.OpenColumn();

            layout.OpenGroup("Page Orientation");
            ctlPrintLayout_Landscape = layout.CreateCheckBox("Landscape (unchecked is Portrait and default)", 350);
            // The caption's 850 is a rough portrait total. With all defaults, the size boxes
            // across these tabs sum to 820: name 275, party 50, age 30, five columns of 80 and the
            // end column 65.
            layout.CreateLabel("Portrait has total size of about 850", 350, true);
            // An unsaved orientation defaults to false, which the caption calls portrait.
            ctlPrintLayout_Landscape.Checked = ExtCore_User.GetRegistryBool(context, ExtCore_User.RegistryName.Walking_List_HorzVert, false);
            ctlPrintLayout_Landscape.Checkpoint();

            layout.CloseGroup();
            layout.OpenGroup("Name Options");
            ctlPrint_Size_Name = layout.CreateDecimalBox("Name Size (default 275)", 165, 30, 0);
            ctlPrint_Size_Name.Data = ExtCore_User.GetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_Name, 275);
            ctlPrint_Size_Name.Checkpoint();

            // A saved true means first-last order, and a missing setting also gives first-last.
            // Only the first-last button is checkpointed, matching ActionProcess.
            ctlNameOrderFirstLast = layout.CreateRadioButton("First Middle Last", 175, true);
            ctlNameOrderLastFirst = layout.CreateRadioButton("Last, First Middle", 175, true);
            bool bNameFirstLast = ExtCore_User.GetRegistryBool(context, ExtCore_User.RegistryName.Walking_List_NameFirstLast, true);
            if (bNameFirstLast)
                ctlNameOrderFirstLast.Checked = true;
            else
                ctlNameOrderLastFirst.Checked = true;
            ctlNameOrderFirstLast.Checkpoint();

            ctlNameIncludeMiddle = layout.CreateCheckBox("Include Middle Name", 200);
            // Checked is loaded before the handler is registered. Setting it therefore does not
            // call OnMiddleIncludeCheckChanged, which touches ctlNameUseMiddleInitial before that
            // box is created a few lines below.
            ctlNameIncludeMiddle.Checked = ExtCore_User.GetRegistryBool(context, ExtCore_User.RegistryName.Walking_List_NameIncludeMiddle, true);
            ctlNameIncludeMiddle.Checkpoint();
            ctlNameIncludeMiddle.RegisterCheckedChanged(new EventHandler(OnMiddleIncludeCheckChanged));
            
            
            // Moves the layout 25 to the right before the middle-initial box, placing it apart
            // from the include-middle box it depends on.
            layout.x += 25;
            ctlNameUseMiddleInitial = layout.CreateCheckBox("Use Only Middle Initial", 200);
            ctlNameUseMiddleInitial.Checked = ExtCore_User.GetRegistryBool(context, ExtCore_User.RegistryName.Walking_List_NameIncludeMiddleIsInitial, false);
            ctlNameUseMiddleInitial.Checkpoint();

            // Prefix and suffix options default to unchecked, and the middle-initial option also
            // defaults to unchecked.
            ctlNameIncludePrefix = layout.CreateCheckBox("Include Prefix/Title (Example Mr., Mrs., Dr.)", 275);
            ctlNameIncludePrefix.Checked = ExtCore_User.GetRegistryBool(context, ExtCore_User.RegistryName.Walking_List_NameIncludeMiddleIsPrefix, false);
            ctlNameIncludePrefix.Checkpoint();

            ctlNameIncludeSuffix = layout.CreateCheckBox("Include Suffix (Example Jr., Sr., III)", 200);
            ctlNameIncludeSuffix.Checked = ExtCore_User.GetRegistryBool(context, ExtCore_User.RegistryName.Walking_List_NameIncludeMiddleIsSuffix, false);
            ctlNameIncludeSuffix.Checkpoint();

            layout.CloseGroup();
            layout.CloseColumn();

            layout.OpenColumn();
            layout.OpenGroup("Other Field Options");
            // Sizes in this column default to 0 except party (50) and age (30).
            ctlPrint_Size_ID = layout.CreateDecimalBox("TB ID Size (default 0)", 185, 30, 0);
            ctlPrint_Size_ID.Data = ExtCore_User.GetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_ID, 0);
            ctlPrint_Size_ID.Checkpoint();

            ctlPrint_Size_AffidavitNumber = layout.CreateDecimalBox("Affidavit Number Size (default 0)", 185, 30, 0);
            ctlPrint_Size_AffidavitNumber.Data = ExtCore_User.GetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_AffidavitNumber, 0);
            ctlPrint_Size_AffidavitNumber.Checkpoint();

            // The caption uses the context's global label for the voter-number field, so its
            // wording follows that configuration.
            ctlPrint_Size_VoterNumber = layout.CreateDecimalBox(this.context.globalLabel.Voter_SecOfStVoter.Label + " Size (default 0)", 185, 30, 0);
            ctlPrint_Size_VoterNumber.Data = ExtCore_User.GetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_Voter, 0);
            ctlPrint_Size_VoterNumber.Checkpoint();

            layout.CreateLabel("Phone Options", true);
            // Phone format defaults to unchecked. The caption shows the bracket-and-dash form that
            // checking it selects.
            ctlPhoneIncludeBrackets  = layout.CreateCheckBox("Include Bracket and Dash, Example (555)555-0100", 280);
            ctlPhoneIncludeBrackets.Checked = ExtCore_User.GetRegistryBool(context, ExtCore_User.RegistryName.Walking_List_PhoneIncludeBrackets, false);
            ctlPhoneIncludeBrackets.Checkpoint(); 
            
            ctlPrint_Size_Phone = layout.CreateDecimalBox("Phone Size (default 0)", 185, 30, 0);
            ctlPrint_Size_Phone.Data = ExtCore_User.GetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_Phone, 0);
            ctlPrint_Size_Phone.Checkpoint();

            ctlPrint_Size_Party = layout.CreateDecimalBox("Party Size (default 50, 0 removes)", 185, 30, 0);
            ctlPrint_Size_Party.Data = ExtCore_User.GetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_Party, 50);
            ctlPrint_Size_Party.Checkpoint();

            ctlPrint_Size_Age = layout.CreateDecimalBox("Age Size (default 30, 0 removes)", 185, 30, 0);
            ctlPrint_Size_Age.Data = ExtCore_User.GetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_Age, 30);
            ctlPrint_Size_Age.Checkpoint();

            ctlPrint_Size_RegDate = layout.CreateDecimalBox("Reg Date Size (default 0)", 185, 30, 0);
            ctlPrint_Size_RegDate.Data = ExtCore_User.GetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_RegDate, 0);
            ctlPrint_Size_RegDate.Checkpoint();

            layout.CloseGroup();
            layout.CloseColumn();

            layout.OpenColumn();
            layout.OpenGroup("Right of Comment, Options (default is 0)");
            // Captions come from the context's global user-field labels, so each box is named
            // after its configured field. All twelve default to 0.
            ctlPrint_Size_UserText01 = layout.CreateDecimalBox(this.context.globalLabel.Voter_UserField01.Label+" (default 0)", 185, 30, 0);
            ctlPrint_Size_UserText01.Data = ExtCore_User.GetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_UserText01, 0);
            ctlPrint_Size_UserText01.Checkpoint();

            ctlPrint_Size_UserText02 = layout.CreateDecimalBox(this.context.globalLabel.Voter_UserField02.Label+" (default 0)", 185, 30, 0);
            ctlPrint_Size_UserText02.Data = ExtCore_User.GetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_UserText02, 0);
            ctlPrint_Size_UserText02.Checkpoint();

            ctlPrint_Size_UserText03 = layout.CreateDecimalBox(this.context.globalLabel.Voter_UserField03.Label +" (default 0)", 185, 30, 0);
            ctlPrint_Size_UserText03.Data = ExtCore_User.GetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_UserText03, 0);
            ctlPrint_Size_UserText03.Checkpoint();

            ctlPrint_Size_UserText04 = layout.CreateDecimalBox(this.context.globalLabel.Voter_UserField04.Label +" (default 0)", 185, 30, 0);
            ctlPrint_Size_UserText04.Data = ExtCore_User.GetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_UserText04, 0);
            ctlPrint_Size_UserText04.Checkpoint();

            ctlPrint_Size_UserText05 = layout.CreateDecimalBox(this.context.globalLabel.Voter_UserField05.Label +" (default 0)", 185, 30, 0);
            ctlPrint_Size_UserText05.Data = ExtCore_User.GetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_UserText05, 0);
            ctlPrint_Size_UserText05.Checkpoint();

            ctlPrint_Size_UserText06 = layout.CreateDecimalBox(this.context.globalLabel.Voter_UserField06.Label +" (default 0)", 185, 30, 0);
            ctlPrint_Size_UserText06.Data = ExtCore_User.GetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_UserText06, 0);
            ctlPrint_Size_UserText06.Checkpoint();

            ctlPrint_Size_UserText07 = layout.CreateDecimalBox(this.context.globalLabel.Voter_UserField07.Label +" (default 0)", 185, 30, 0);
            ctlPrint_Size_UserText07.Data = ExtCore_User.GetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_UserText07, 0);
            ctlPrint_Size_UserText07.Checkpoint();

            ctlPrint_Size_UserText08 = layout.CreateDecimalBox(this.context.globalLabel.Voter_UserField08.Label +" (default 0)", 185, 30, 0);
            ctlPrint_Size_UserText08.Data = ExtCore_User.GetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_UserText08, 0);
            ctlPrint_Size_UserText08.Checkpoint();

            ctlPrint_Size_UserText09 = layout.CreateDecimalBox(this.context.globalLabel.Voter_UserField09.Label + " (default 0)", 185, 30, 0);
            ctlPrint_Size_UserText09.Data = ExtCore_User.GetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_UserText09, 0);
            ctlPrint_Size_UserText09.Checkpoint();

            ctlPrint_Size_UserText10 = layout.CreateDecimalBox(this.context.globalLabel.Voter_UserField10.Label +" (default 0)", 185, 30, 0);
            ctlPrint_Size_UserText10.Data = ExtCore_User.GetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_UserText10, 0);
            ctlPrint_Size_UserText10.Checkpoint();

            ctlPrint_Size_UserText11 = layout.CreateDecimalBox(this.context.globalLabel.Voter_UserField11.Label +" (default 0)", 185, 30, 0);
            ctlPrint_Size_UserText11.Data = ExtCore_User.GetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_UserText11, 0);
            ctlPrint_Size_UserText11.Checkpoint();

            ctlPrint_Size_UserText12 = layout.CreateDecimalBox(this.context.globalLabel.Voter_UserField12.Label +" (default 0)", 185, 30, 0);
            ctlPrint_Size_UserText12.Data = ExtCore_User.GetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_UserText12, 0);
            ctlPrint_Size_UserText12.Checkpoint();

            // Date and decimal user fields follow the same load-then-checkpoint pattern, each with
            // its own setting.
            ctlPrint_Size_UserDate01 = layout.CreateDecimalBox(this.context.globalLabel.General_UserFieldDate1.Label + " (default 0)", 185, 30, 0);
            ctlPrint_Size_UserDate01.Data = ExtCore_User.GetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_UserDate01, 0);
            ctlPrint_Size_UserDate01.Checkpoint();

            ctlPrint_Size_UserDate02 = layout.CreateDecimalBox(this.context.globalLabel.General_UserFieldDate2.Label + " (default 0)", 185, 30, 0);
            ctlPrint_Size_UserDate02.Data = ExtCore_User.GetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_UserDate02, 0);
            ctlPrint_Size_UserDate02.Checkpoint();

            ctlPrint_Size_UserDate03 = layout.CreateDecimalBox(this.context.globalLabel.General_UserFieldDate3.Label + " (default 0)", 185, 30, 0);
            ctlPrint_Size_UserDate03.Data = ExtCore_User.GetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_UserDate03, 0);
            ctlPrint_Size_UserDate03.Checkpoint();

            ctlPrint_Size_UserDecimal01 = layout.CreateDecimalBox(this.context.globalLabel.General_UserDecimal01.Label +" (default 0)", 185, 30, 0);
            ctlPrint_Size_UserDecimal01.Data = ExtCore_User.GetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_UserDecimal01, 0);
            ctlPrint_Size_UserDecimal01.Checkpoint();

            ctlPrint_Size_UserDecimal02 = layout.CreateDecimalBox(this.context.globalLabel.General_UserDecimal02.Label + " (default 0)", 185, 30, 0);
            ctlPrint_Size_UserDecimal02.Data = ExtCore_User.GetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_UserDecimal02, 0);
            ctlPrint_Size_UserDecimal02.Checkpoint();

            ctlPrint_Size_UserDecimal03 = layout.CreateDecimalBox(this.context.globalLabel.General_UserDecimal03.Label +" (default 0)", 185, 30, 0);
            ctlPrint_Size_UserDecimal03.Data = ExtCore_User.GetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_UserDecimal03, 0);
            ctlPrint_Size_UserDecimal03.Checkpoint();
            layout.CloseGroup();
            layout.CloseColumn(); 
            // Closes the layout of the page just created, which TabPage_Layout now holds.
            this.TabPage_Layout.CloseLayout();



        }
        /// <summary>
        /// Builds the "Options" tab with page-flow check boxes and a font-size picker. Each control
        /// is loaded from its setting with a default and then checkpointed for ActionProcess.
        /// </summary>
        public void CreatePage_Options()
        {
            // Stores this page in TabPage_Layout, which CreatePage_FieldLayout overwrites later.
            this.TabPage_Layout = this.TabControl.CreateTabPage("Options");
            ExtDeskNet.ExtDesk_Layout layout = this.TabPage_Layout.OpenLayout();

            layout.AdjustVerticalSpacingBetweenRadioButtons = true;
            layout.x = layout.x + 5;

            layout.OpenColumn();
            ctlPrintGridLines = layout.CreateCheckBox("Print Grid Lines", 250);
            // Grid lines and new page on street change default to checked. The odd-page and
            // skip-household options default to unchecked.
            ctlPrintGridLines.Checked = ExtCore_User.GetRegistryBool(context, ExtCore_User.RegistryName.WalkList_PrintGridLines, true);
            ctlPrintGridLines.Checkpoint();

            ctlNewPageOnStreetChange = layout.CreateCheckBox("New Page on Change Street or Even to Odd", 350);
            // The caption links this option to the order type chosen above the tabs: a street
            // change for one-person orders, even to odd for two-person orders.
            layout.CreateLabel("Street if 1 person, Even to Odd if 2 person", 350, true);
            ctlNewPageOnStreetChange.Checked = ExtCore_User.GetRegistryBool(context, ExtCore_User.RegistryName.WalkList_PrintNewPageStreetOddEven, true);
            ctlNewPageOnStreetChange.Checkpoint();

            ctlStartStreetOnOddPage = layout.CreateCheckBox("Start New Page on Odd Page Number (for duplex printing)", 350);
            ctlStartStreetOnOddPage.Checked = ExtCore_User.GetRegistryBool(context, ExtCore_User.RegistryName.WalkList_PrintStreetDupPrint, false);
            ctlStartStreetOnOddPage.Checkpoint();

            ctlSkipHouseholdWhenPhoneNumbersmissing = layout.CreateCheckBox("Skip Household When Phone Numbers Missing", 350);
            ctlSkipHouseholdWhenPhoneNumbersmissing.Checked = ExtCore_User.GetRegistryBool(context, ExtCore_User.RegistryName.WalkList_PrintSkipHouseholdWhenPhoneNumbersmissing, false);
            ctlSkipHouseholdWhenPhoneNumbersmissing.Checkpoint();

            layout.OpenGroup();
            // The warning label and the picker share one group box, kept apart by two new lines.
            layout.CreateLabel("Changing font size may have unknown issues", 250);
            layout.NewLine();
            layout.NewLine();
            ctlFontSize = layout.CreateComboBox("Font Size", 175, 175);
            // Selection is restored and saved by entry text such as "10", not by the id passed
            // with each entry.
            ctlFontSize.Add("8", 46364);
            ctlFontSize.Add("10", 46365);
            ctlFontSize.Add("12", 46366);
            // With no saved value, "10" selects the middle of the three entries.
            ctlFontSize.SetIndex_Text(ExtCore_User.GetRegistry(context, ExtCore_User.RegistryName.WalkList_FontSize, "10"));
            ctlFontSize.Checkpoint();
            layout.CloseGroup();
            layout.CloseColumn();
            this.TabPage_Layout.CloseLayout();

        }
        /// <summary>
        /// Builds the "Label info" tab with the report title and the end-column label and size. The
        /// end column defaults to the label "Comment" and size 65.
        /// </summary>
        public void CreatePage_Settings()
        {
            this.TabPage_Settings = this.TabControl.CreateTabPage("Label info");
            ExtDeskNet.ExtDesk_Layout layout = this.TabPage_Settings.OpenLayout();

            layout.AdjustVerticalSpacingBetweenRadioButtons = true;
            layout.x = layout.x + 5;

            layout.OpenColumn();
            layout.OpenSection();
            // The title gets a fixed starting text and no checkpoint, so ActionProcess never saves
            // it.
            ctlTitle = layout.CreateTextBox("Report Title", 250, 255);
            ctlTitle.Text = "Walking List";
            layout.CloseSection();

            layout.OpenSection();
            layout.OpenColumn();
            // The end-column label is checkpointed right after loading, so only an edit causes
            // ActionProcess to write it.
            ctlPrintItem6 = layout.CreateTextBox("Label End Column", 175, 60, false);
            ctlPrintItem6.Text = ExtCore_User.GetRegistry(context, ExtCore_User.RegistryName.Walking_List_PrintLabel_End_Column, "Comment");
            ctlPrintItem6.Checkpoint();
            ctlPrint_Size_Item6 = layout.CreateDecimalBox("Size  (default 65)", 75, 30, 0);
            ctlPrint_Size_Item6.Data = ExtCore_User.GetRegistryDecimal(context, ExtCore_User.RegistryName.Walking_List_PrintSize_Item6, 65);
            ctlPrint_Size_Item6.Checkpoint();
            layout.CloseColumn();
            layout.CloseColumn();

            this.TabPage_Settings.CloseLayout();
        }
        /// <summary>
        /// Base-class hook that builds the whole panel: the walk-order picker above the tabs, then
        /// the tab control and its pages. The tab control must exist before the CreatePage_ calls,
        /// and the pages are created in the order Label info, Options, Attributes, Field Options.
        /// </summary>
        protected override void PrepareControls(ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout)
        {
            Text = "Walking List";
            ctlPrintWalkOrder = layout.CreateComboBox("Print Order Type", 250, 250);
            // The three entries carry TrlCore_Enum_WalkOrderType ids, and ActionProcess stores the
            // id.
            ctlPrintWalkOrder.Add("1 Person, Horseshoe even/odd", (int)TrlCore.TrlCore_Enum_WalkOrderType.OnePersonHorseshoeEvenOdd);
            ctlPrintWalkOrder.Add("1 Person, Cross Street", (int)TrlCore.TrlCore_Enum_WalkOrderType.OnePersonCrossStreet);
            ctlPrintWalkOrder.Add("2 Person, Assending", (int)TrlCore.TrlCore_Enum_WalkOrderType.TwoPersonAscending);
            // With no saved value, the one-person horseshoe entry is selected. Checkpointing right
            // after means loading counts as no change.
            ctlPrintWalkOrder.SetIndex_Id(ExtCore_User.GetRegistryInt(context, ExtCore_User.RegistryName.WalkList_PrintOrder, 0, (int)TrlCore.TrlCore_Enum_WalkOrderType.OnePersonHorseshoeEvenOdd));
            ctlPrintWalkOrder.Checkpoint();

            layout.NewLine();

            // The tab control is created at 440 by 280. SizeToContent runs only after every page
            // is filled, so it can take all page contents into account.
            TabControl = layout.CreateTabControl(440, 280);
            layout.NewLine();
            layout.y += 5;
            CreatePage_Settings();

            CreatePage_Options();

            CreatePage_Attribute();

            CreatePage_FieldLayout();
            

            // Adds 30 to the inherited OverallLabelHeight before the tab control is sized.
            OverallLabelHeight += 30;
            TabControl.SizeToContent();
        }

        /// <summary>
        /// Performs no checks, so values reach ActionProcess as entered, with no range check on the
        /// size boxes.
        /// </summary>
        public override void VerifyParameters()
        {
        }
    }


}
