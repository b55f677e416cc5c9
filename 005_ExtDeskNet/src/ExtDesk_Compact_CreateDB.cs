/*
 * Shows a tabbed dialog for creating a database. The General page holds an application-mode list
 * and four size radio buttons, and four read-only pages follow, describing when to pick each size.
 * PrepareControls builds the tab control, then each page, then the OK button wired to OnClickOK.
 * Validate rejects the dialog until an application mode is chosen. OnClickOK copies the radio
 * button states into the four size flags and returns OK to the parent form, after which
 * GetInitialSizeInMB and GetGrowthSizeInMB turn the chosen size into pairs of megabyte figures.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

using ExtSys = ExtCore;
using System.Windows.Forms.DataVisualization.Charting;
using System.Reflection.Emit;

#endregion

namespace ExtDeskNet
{
    public class ExtDesk_Compact_CreateDB : ExtDesk_Panel_Info
    {
        #region Fields

        private ExtDesk_Button ctlCreateDatabase;

        /// <summary>
        /// Public, unlike the radio buttons; its selection is the only input that Validate checks.
        /// </summary>
        public ExtDesk_ComboBox ctlApplMode;

        private ExtDesk_RadioButton ctlCreateSmall;
        private ExtDesk_RadioButton ctlCreateMedium;
        private ExtDesk_RadioButton ctlCreateLarge;
        private ExtDesk_RadioButton ctlCreateExtraLarge;

        private ExtDesk_RichTextBox ctlExplainSmall;
        private ExtDesk_RichTextBox ctlExplainMedium;
        private ExtDesk_RichTextBox ctlExplainLarge;
        private ExtDesk_RichTextBox ctlExplainExtraLarge;

        public ExtDesk_TabControl TabControl;
        public ExtDesk_TabPage TabpageGeneral;
        public ExtDesk_TabPage TabpageSmall;
        public ExtDesk_TabPage TabpageMedium;
        public ExtDesk_TabPage TabpageLarge;
        public ExtDesk_TabPage TabpageExtraLarge;

        /// <summary>
        /// These flags are written only by OnClickOK. Until then all four are false, and the size
        /// getters treat that like Small.
        /// </summary>
        bool IsSmall;
        bool IsMedium;
        bool IsLarge;
        bool IsExtraLarge;

        #endregion

        #region Constructors

        public ExtDesk_Compact_CreateDB(ExtSys.ExtCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            WindowId = 51905;
            WindowPreferenceVersion = 1;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns OK without reading any control or flag.
        /// </summary>
        public DialogResult ActionProcess(Object sender, EventArgs evArgs)
        {
            return DialogResult.OK;
        }

        /// <summary>
        /// Needs TabControl to exist, so it must be called after PrepareControls has created it.
        /// This page is created before any of the guidance pages.
        /// </summary>
        public void CreatePage_General()
        {
            TabpageGeneral = TabControl.CreateTabPage("General");

            ExtDesk_Layout layout = TabpageGeneral.OpenLayout();

            // Offsets the layout cursor by 5 in each direction so the group boxes sit inset from
            // the tab page's edge.
            layout.x += 5;
            layout.y += 5;

            layout.OpenColumn();

            GroupBox grouppatcher = layout.OpenGroup("General");

            ctlApplMode = layout.CreateComboBox("Application Mode", 160, 0);

            layout.CloseGroup();

            GroupBox groupdbsize = layout.OpenGroup("Database Size");

            ctlCreateSmall = layout.CreateRadioButton("Create Small Database?", 300);
            // Small starts checked so the dialog opens with a size already selected; the other
            // three start cleared.
            ctlCreateSmall.Checked = true;

            // Moves the layout cursor down by 6 before the next radio button, spacing the four
            // options apart.
            layout.y += 6;

            ctlCreateMedium = layout.CreateRadioButton("Create Medium Database?", 300);
            ctlCreateMedium.Checked = false;

            layout.y += 6;

            ctlCreateLarge = layout.CreateRadioButton("Create Large Database?", 300);
            ctlCreateLarge.Checked = false;

            layout.y += 6;

            ctlCreateExtraLarge = layout.CreateRadioButton("Create Extra Large Database?", 300);
            ctlCreateExtraLarge.Checked = false;

            layout.CloseGroup();

            layout.CloseColumn();

            //
            // Adjust the widths to make them equal.
            //
            layout.SyncWidths(grouppatcher, groupdbsize);

            TabpageGeneral.CloseLayout();

           // Each item carries its ExtCore_Enum_ApplMode value cast to int, so the selected item
           // maps back to the mode enum.
           ctlApplMode.Add("Non-Profit Manager", (int)ExtSys.ExtCore_Enum_ApplMode.NonProfit);
           ctlApplMode.Add("Campaign Manager", (int)ExtSys.ExtCore_Enum_ApplMode.CampaignManager);
           ctlApplMode.Add("PAC Manager", (int)ExtSys.ExtCore_Enum_ApplMode.PACManager); 
           ctlApplMode.Add("Professional Edition", (int)ExtSys.ExtCore_Enum_ApplMode.ProfessionalEdition);
        }

        public void CreatePage_GuidanceExtraLarge()
        {
            TabpageExtraLarge = TabControl.CreateTabPage("Extra Large");

            ExtDesk_Layout layout = TabpageExtraLarge.OpenLayout();
            layout.AdjustVerticalSpacingBetweenRadioButtons = true;

            layout.x += 5;
            layout.y += 5;

            layout.OpenColumn();

            ctlExplainExtraLarge = layout.CreateRichTextBox(420, 240, true);

            // The message is built by appending one line at a time with +=. The doubled single
            // quotes in these literals show as two quote characters.
            ctlExplainExtraLarge.Text = "Select ''ExtraLarge'' database size if any of the following apply" + "\n" + "\n";
            ctlExplainExtraLarge.Text += "- Parties with more than 5m voters." + "\n";
            ctlExplainExtraLarge.Text += "- Campaigns with more than 5m voters." + "\n";
            ctlExplainExtraLarge.Text += "\n" + "\n";
            ctlExplainExtraLarge.Text += " If in doubt, look at the contract and select extra large if the number of voters/donors/contacts are above 5m." + "\n";

            // Setting BackColor explicitly overrides the grey that WinForms gives read-only text
            // boxes by default.
            ctlExplainExtraLarge.ReadOnly = true;
            ctlExplainExtraLarge.BackColor = Color.White;

            layout.CloseColumn();

            TabpageExtraLarge.CloseLayout();
        }

        /// <summary>
        /// Same layout as the Extra Large page, but its text covers parties and campaigns with 1m
        /// to 5m voters.
        /// </summary>
        public void CreatePage_GuidanceLarge()
        {
            TabpageLarge = TabControl.CreateTabPage("Large");

            ExtDesk_Layout layout = TabpageLarge.OpenLayout();
            layout.AdjustVerticalSpacingBetweenRadioButtons = true;

            layout.x += 5;
            layout.y += 5;

            layout.OpenColumn();

            ctlExplainLarge = layout.CreateRichTextBox(420, 240, true);

            ctlExplainLarge.Text = "Select ''Large'' database size if any of the following apply" + "\n" + "\n";
            ctlExplainLarge.Text += "- Parties with 1m to 5m voters." + "\n";
            ctlExplainLarge.Text += "- Campaigns..." + "\n";
            ctlExplainLarge.Text += "   1) Most state-wide races (1m to 5m voters). " + "\n";
            ctlExplainLarge.Text += "   2) Most U.S. Senate races (1m to 5m voters)." + "\n";
            ctlExplainLarge.Text += "   3) Very large City/Mayor/County races (1m to 5m voters)." + "\n";
            ctlExplainLarge.Text += "- SybeTro State Voter Databases." + "\n";
            ctlExplainLarge.Text += "\n" + "\n";
            ctlExplainLarge.Text += " If in doubt, look at the contract and select large if the number of voters/donors/contacts are above 1m and below 5m." + "\n";

            ctlExplainLarge.ReadOnly = true;
            ctlExplainLarge.BackColor = Color.White;

            layout.CloseColumn();

            TabpageLarge.CloseLayout();
        }

        /// <summary>
        /// Same layout again, with text for the range above 100k and below 1m.
        /// </summary>
        public void CreatePage_GuidanceMedium()
        {
            TabpageMedium = TabControl.CreateTabPage("Medium");

            ExtDesk_Layout layout = TabpageMedium.OpenLayout();
            layout.AdjustVerticalSpacingBetweenRadioButtons = true;

            layout.x += 5;
            layout.y += 5;

            layout.OpenColumn();

            ctlExplainMedium = layout.CreateRichTextBox(420, 240, true);

            ctlExplainMedium.Text = "Select ''Medium'' database size if any of the following apply" + "\n" + "\n";
            ctlExplainMedium.Text += "- Professional Edition  above 100k contacts." + "\n";
            ctlExplainMedium.Text += "- Parties above 100k voters" + "\n";
            ctlExplainMedium.Text += "- PACs: above 100k voters." + "\n";
            ctlExplainMedium.Text += "- Non-Profits: above 100k donors." + "\n";
            ctlExplainMedium.Text += "- Campaigns..." + "\n";
            ctlExplainMedium.Text += "   1) Larger SD races (over 100k voters). " + "\n";
            ctlExplainMedium.Text += "   2) CD races." + "\n";
            ctlExplainMedium.Text += "   3) Larger city/Mayoral/County races." + "\n";
            ctlExplainMedium.Text += "   4) State-wide races where state population less than 1.5m."  + "\n";
            ctlExplainMedium.Text += "\n" + "\n";
            ctlExplainMedium.Text += " If in doubt, look at the contract and select medium if the number of voters/donors/contacts are above 100k and below 1m." + "\n";

            ctlExplainMedium.ReadOnly = true;
            ctlExplainMedium.BackColor = Color.White;

            layout.CloseColumn();

            TabpageMedium.CloseLayout();
        }

        /// <summary>
        /// Unlike the other guidance pages, this one applies its y offset after OpenColumn and does
        /// not set AdjustVerticalSpacingBetweenRadioButtons. It also adds a NewLine before closing
        /// the column.
        /// </summary>
        public void CreatePage_GuidanceSmall()
        {
            TabpageSmall = TabControl.CreateTabPage("Small");

            ExtDesk_Layout layout = TabpageSmall.OpenLayout();

            layout.x += 5;

            layout.OpenColumn();

            layout.y += 5;

            ctlExplainSmall = layout.CreateRichTextBox(420, 240, true);

            ctlExplainSmall.Text = "Select ''Small'' database size if any of the following apply" + "\n" + "\n";
            ctlExplainSmall.Text += "- Professional Edition  under 100k contacts." + "\n";
            ctlExplainSmall.Text += "- Parties with under 100k voters" + "\n";
            ctlExplainSmall.Text += "- PACs: either just starting or under 100k voters." + "\n";
            ctlExplainSmall.Text += "- Non-Profits: either just starting or under 100k donors." + "\n";
            ctlExplainSmall.Text += "- Campaigns..." + "\n";
            ctlExplainSmall.Text += "   1) LD races. " + "\n";
            ctlExplainSmall.Text += "   2) Smaller SD races (about 100k voters or less)" + "\n";
            ctlExplainSmall.Text += "   3) Referendums with under 100k voters" + "\n";
            ctlExplainSmall.Text += "   4) City Council/Mayor/County races with under 100k voters)" + "\n";
            ctlExplainSmall.Text += "\n" + "\n";
            ctlExplainSmall.Text += " If in doubt, look at the contract and select small if the number of voters/donors/contacts are under 100k" + "\n";

            ctlExplainSmall.ReadOnly = true;
            ctlExplainSmall.BackColor = Color.White;

            layout.NewLine();

            layout.CloseColumn();

            TabpageSmall.CloseLayout();
        }

        /// <summary>
        /// Checks the flags from Small to Extra Large and takes the first one set, so if several
        /// were true the smallest size wins. With none set it falls back to the Small pair. For
        /// example, after OK with Large checked, intSize is 48 and intSize2 is 96.
        /// </summary>
        public void GetGrowthSizeInMB(out int intSize, out int intSize2)
        {
            if (IsSmall == true)
            {
                intSize = 4;
                intSize2 = 16;
            }
            else if (IsMedium == true)
            {
                intSize = 12;
                intSize2 = 64;
            }
            else if (IsLarge == true)
            {
                intSize = 48;
                intSize2 = 96;
            }
            else if (IsExtraLarge == true)
            {
                intSize = 64;
                intSize2 = 128;
            }
            else
            {
                intSize = 4;
                intSize2 = 16;
            }
        }

        /// <summary>
        /// Uses the same flag order and Small fallback as GetGrowthSizeInMB. For example, Medium
        /// gives intSize 480 and intSize2 320, and Extra Large gives 4096 and 640.
        /// </summary>
        public void GetInitialSizeInMB(out int intSize, out int intSize2)
        {
            if (IsSmall == true)
            {
                intSize = 64;
                intSize2 = 64;
            }
            else if (IsMedium == true)
            {
                intSize = 480;
                intSize2 = 320;
            }
            else if (IsLarge == true)
            {
                intSize = 2048;
                intSize2 = 480;
            }
            else if (IsExtraLarge == true)
            {
                intSize = 4096;
                intSize2 = 640;
            }
            else
            {
                intSize = 64;
                intSize2 = 64;
            }
        }

        /// <summary>
        /// Reads all four radio buttons at once, so the flags mirror the dialog's final state. The
        /// size getters reflect the chosen size only after this runs.
        /// </summary>
        public void OnClickOK(Object sender, EventArgs evArgs)
        {
            IsSmall = ctlCreateSmall.Checked;
            IsMedium = ctlCreateMedium.Checked;
            IsLarge = ctlCreateLarge.Checked;
            IsExtraLarge = ctlCreateExtraLarge.Checked;

            // Hands OK back to the parent form; the flags stay set on this object for the caller
            // to query through the size getters.
            ReturnToParentForm(DialogResult.OK);
        }
        #endregion
        #region Delegates

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            this.Text = "Create Database";

            // The tab control must be created before the page builders, because each of them adds
            // its page to it.
            TabControl = layout.CreateTabControl(440, 280);

            layout.NewLine();
            layout.y += 5;

            // Pages are created in order: General first, then Small through Extra Large.
            CreatePage_General();

            CreatePage_GuidanceSmall();
            CreatePage_GuidanceMedium();
            CreatePage_GuidanceLarge();
            CreatePage_GuidanceExtraLarge();

            // The OK button's handler is OnClickOK, the only place where the size flags are set.
            ctlCreateDatabase = CreateControlButton("OK", new EventHandler(this.OnClickOK));

            ctlCreateDatabase.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        }

        protected override DialogResult Validate(Object sender, EventArgs evArgs)
        {
            // A SelectedIndex of -1 means no application mode has been chosen, which returns Abort
            // with an error message; only a chosen mode yields OK.
            if (ctlApplMode.SelectedIndex == -1)
            {
                ExtDesk_MessageBox.DisplayError("Please select an application mode.");
                return DialogResult.Abort;
            }

            return DialogResult.OK;
        }

        #endregion
    }
}
