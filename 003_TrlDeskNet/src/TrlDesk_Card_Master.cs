/*
 * Edits the single master configuration record in a modal dialog. Launch opens the card on record
 * 1, and PrepareControls lays out checkboxes, integer boxes, text boxes and combo boxes bound to
 * columns of sqlmaster, fills the CKEditor version list and hooks two checkbox handlers.
 * SetControlsEnableState runs after binding and on each of those checkbox changes, so the CKEditor
 * and print-margin inputs follow their checkboxes. Before an update, the "<use default>" version
 * choice (id 0) is stored as null. After the transaction commits, a subset of the saved values is
 * copied into context.global and globalDesk.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
    {
    /// <summary>
    /// The card edits one fixed row, so the save and delete buttons are hidden and all persistence
    /// goes through the bound sqlmaster columns.
    /// </summary>
    public class TrlDesk_Card_Master : TrlDesk_Panel_Card
        {

        /*
         * Controls
         */
        public ExtDesk_CheckBox ctlExperimentalColors;
        public ExtDesk_CheckBox ctlExperimentalFonts;
        public ExtDesk_CheckBox ctlExperimentalMenu;
        public ExtDesk_CheckBox ctlExperimentalTabControl;
        public ExtDesk_CheckBox ctlHideReminders;
        public ExtDesk_CheckBox ctlMultiCommitteeMode;
        public ExtDesk_CheckBox ctlOutsideAccessAllowed;
        public ExtDesk_CheckBox ctlSupportCompactCreateContact;
        public ExtDesk_CheckBox ctlSupportTrackingHoursThruRelationships;
        public ExtDesk_CheckBox ctlUseCKEditor;
        public ExtDesk_CheckBox ctlAllowNonMonRedesigReattrib;
        public ExtDesk_CheckBox ctlUseSystemDefaultPrintMargins;

        /// <summary>
        /// The first item is always "&lt;use default&gt;" with id 0, and the remaining items carry
        /// CKEditorVersionId values; see Load_CKEditorVersions and Update_Before.
        /// </summary>
        public ExtDesk_ComboBox ctlCKEditorVersion;
        public ExtDesk_IntegerBox ctlCKEditorDelay1;
        public ExtDesk_IntegerBox ctlCKEditorDelay2;
        public ExtDesk_IntegerBox ctlCKEditorDelay3;
        public ExtDesk_IntegerBox ctlCKEditorDelay4;

        /// <summary>
        /// These boxes are disabled while ctlUseSystemDefaultPrintMargins is checked, and toggling
        /// that checkbox presets them to 25/50.
        /// </summary>
        public ExtDesk_IntegerBox ctlDefaultPrintMarginLeft;
        public ExtDesk_IntegerBox ctlDefaultPrintMarginRight;
        public ExtDesk_IntegerBox ctlDefaultPrintMarginTop;
        public ExtDesk_IntegerBox ctlDefaultPrintMarginBottom;

        /// <summary>
        /// The five credential text boxes are created only when sqlmaster.sqldatabase.IsLicense is
        /// true; otherwise they stay null, so any new code touching them must check for null first.
        /// </summary>
        public ExtDesk_TextBox ctlCrmTextUserId;
        public ExtDesk_TextBox ctlCrmTextPassword;
        public ExtDesk_TextBox ctlTwilioAccountSid;
        public ExtDesk_TextBox ctlTwilioTestAccountSid;
        public ExtDesk_TextBox ctlTwilioAuthToken;
        public ExtDesk_ComboBox ctlTrailBlazerAppDataFolder { get; set; }

        /*
         * SQL
         */
        public TrlCore_SqlTable_MasterConfig sqlmaster { get; set; } 

        /*
         * Last line of constructors is always
         * base.sqltable = sqltable;
         */


        public TrlDesk_Card_Master(TrlCore_Context context,
                                   ExtDesk_Panel_Form panelformCreator)
                         : base(context, panelformCreator)
            {
            // sqlmaster has to exist before it is handed to the base as sqltable and before
            // PrepareControls binds controls to its columns.
            this.sqlmaster = new TrlCore_SqlTable_MasterConfig(context);
            this.WindowId = 52062;
            WindowPreferenceVersion = 5;
            ShowSaveButton = false;
            ShowDeleteButton = false;
            this.sqltable = sqlmaster;
            }

        /// <summary>
        /// Static, with the event-handler signature, so it can be wired directly to a menu or
        /// button; the context comes from the sender, and the creator form is null because the card
        /// runs as its own modal dialog.
        /// </summary>
        public static void Launch(object sender, EventArgs eventargs)
            {
            TrlCore_Context context = (TrlCore_Context)(sender.GetContext());
            TrlDesk_Card_Master panelcard = new TrlDesk_Card_Master(context, null);
            panelcard.RecordID = 1; // this is the default master record
            panelcard.LaunchAsModalDialog();
            }

        /// <summary>
        /// Must run after ctlCKEditorVersion has been created in PrepareControls. It loads every
        /// version row ordered by Version, then Build, and labels each item as version plus build.
        /// For example, Version "4.6" and Build "X1" give "4.6 [Build X1]", stored with that row's
        /// CKEditorVersionId.
        /// </summary>
        public void Load_CKEditorVersions()
            {
            TrlCore_SqlTable_CKEditorVersion sqlckeditorversion 
                = new TrlCore_SqlTable_CKEditorVersion(context);
            sqlckeditorversion.SelectColumn(sqlckeditorversion.Version);
            sqlckeditorversion.SelectColumn(sqlckeditorversion.Build);
            sqlckeditorversion.SelectColumn(sqlckeditorversion.CKEditorVersionId);
            sqlckeditorversion.SetOrder(sqlckeditorversion.Version, sqlckeditorversion.Build);
            sqlckeditorversion.SqlLoad(null);
            ctlCKEditorVersion.Add("<use default>", 0);
            for (int i = 0; i < sqlckeditorversion.dtable.Rows.Count; i++)
                {
                // Loads row i into the column objects, so the Text and Data reads on the next
                // lines come from that row.
                sqlckeditorversion.GetData(i);
                string vers = sqlckeditorversion.Version.Text + " [Build " + sqlckeditorversion.Build.Text + "]";
                ctlCKEditorVersion.Add(vers, sqlckeditorversion.CKEditorVersionId.Data);
                }
            }

        /// <summary>
        /// Registered at the end of PrepareControls.
        /// </summary>
        public void OnCheckedChanged_UseCKEditor(object sender, EventArgs evArgs)
            {
            SetControlsEnableState();
            }

        /// <summary>
        /// Runs on both check and uncheck. After recomputing the enabled state, it presets the
        /// margins to top 25, bottom 50, left 25, right 50, so unchecking the box starts the
        /// editable margins from those numbers rather than leaving them blank.
        /// </summary>
        public void OnCheckedChanged_UseSystemDefaultPrintMargins(object sender, EventArgs evArgs)
            {
            SetControlsEnableState();
            ctlDefaultPrintMarginTop.AssignIfDifferent(25);
            ctlDefaultPrintMarginBottom.AssignIfDifferent(50);
            ctlDefaultPrintMarginLeft.AssignIfDifferent(25);
            ctlDefaultPrintMarginRight.AssignIfDifferent(50);
            }

        /// <summary>
        /// The order of the Create calls is the on-screen order. Each control is bound to the
        /// sqlmaster column passed as its last data argument.
        /// </summary>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
            {
            layout.EventHandler_Activity = ActionActivity;

            layout.OpenColumn(150);
            ctlMultiCommitteeMode = layout.CreateCheckBox("Multi-committee mode", 250, sqlmaster.MultiCommitteeMode);
            ctlOutsideAccessAllowed = layout.CreateCheckBox("Outside access allowed", 250, sqlmaster.OutsideAccessAllowed);
            ctlUseCKEditor = layout.CreateCheckBox("Use CKEditor for HTML editing", 250, sqlmaster.UseCKEditor);
            ctlCKEditorVersion = layout.CreateComboBox("CKEditor version", 250, 255, sqlmaster.CKEditorVersionId);
            ctlCKEditorDelay1 = layout.CreateIntegerBox("CKEditor Delay 1", 60, sqlmaster.CKEditorDelay1);
            ctlCKEditorDelay2 = layout.CreateIntegerBox("CKEditor Delay 2", 60, sqlmaster.CKEditorDelay2);
            ctlCKEditorDelay3 = layout.CreateIntegerBox("CKEditor Delay 3", 60, sqlmaster.CKEditorDelay3);
            ctlCKEditorDelay4 = layout.CreateIntegerBox("CKEditor Delay 4", 60, sqlmaster.CKEditorDelay4);
            ctlUseSystemDefaultPrintMargins = layout.CreateCheckBox("Use system default print margins", 250, sqlmaster.UseSystemDefaultPrintMargins);
            // Left and Top take a trailing false, and the following Right and Bottom boxes have no
            // label, so each pair sits under one shared "Left/Right" or "Top/Bottom" caption.
            ctlDefaultPrintMarginLeft = layout.CreateIntegerBox("Dflt Print Margin Left/Right", 60, sqlmaster.DefaultPrintMarginLeft, false);
            ctlDefaultPrintMarginRight = layout.CreateIntegerBox(null, 60, sqlmaster.DefaultPrintMarginRight);
            ctlDefaultPrintMarginTop = layout.CreateIntegerBox("Dflt Print Margin Top/Bottom", 60, sqlmaster.DefaultPrintMarginTop, false);
            ctlDefaultPrintMarginBottom = layout.CreateIntegerBox(null, 60, sqlmaster.DefaultPrintMarginBottom);
            ctlExperimentalColors = layout.CreateCheckBox("Experimental colors", 250, sqlmaster.ExperimentalColors);
            ctlExperimentalFonts = layout.CreateCheckBox("Experimental fonts", 250, sqlmaster.ExperimentalFonts);
            ctlExperimentalMenu = layout.CreateCheckBox("Experimental menu", 250, sqlmaster.ExperimentalMenu);
            ctlExperimentalTabControl = layout.CreateCheckBox("Experimental tab control", 250, sqlmaster.ExperimentalTabControl);
            ctlHideReminders = layout.CreateCheckBox("Hide reminders on left panel", 250, sqlmaster.HideReminders);
            ctlMultiCommitteeMode = layout.CreateCheckBox("Allow NonMonetary Redesignation/Reattribution", 400, sqlmaster.AllowNonMonRedesigReattrib);
            ctlSupportCompactCreateContact = layout.CreateCheckBox("Support compact create contact", 400, sqlmaster.SupportCompactCreateContact);
            ctlSupportTrackingHoursThruRelationships = layout.CreateCheckBox("Support tracking hours through relationship facility", 400, sqlmaster.SupportTrackingHoursThruRelation);

            // Without the license flag these rows are simply absent, and the related columns keep
            // whatever values the record already holds.
            if (sqlmaster.sqldatabase.IsLicense)
                {
                ctlTwilioAccountSid = layout.CreateTextBox("Twilio Account Sid", 250, sqlmaster.TwilioAccountSid, true, 0, 0);
                ctlTwilioTestAccountSid = layout.CreateTextBox("Twilio Test Account Sid", 250, sqlmaster.TwilioTestAccountSid, true, 0, 0);
                ctlTwilioAuthToken = layout.CreateTextBox("Twilio Auth Token", 250, sqlmaster.TwilioAuthToken, true, 0, 0);
                ctlCrmTextUserId = layout.CreateTextBox("CrmText User Id", 250, sqlmaster.CrmTextUserId, true, 0, 0);
                ctlCrmTextPassword = layout.CreateTextBox("CrmText Password", 250, sqlmaster.CrmTextPassword, true, 0, 0);
                }

            layout.CloseColumn();

            // The second column holds only the data folder choice.
            layout.OpenColumn();

            ctlTrailBlazerAppDataFolder = layout.CreateComboBox("Trail Blazer Data Folder", 250, sqlmaster.TrailBlazerAppDataFolder);
            // DropDown style lets the user type any path as well as pick a listed one, and
            // BoundAsString stores the visible text in the column instead of an item id.
            ctlTrailBlazerAppDataFolder.DropDownStyle = ComboBoxStyle.DropDown;
            ctlTrailBlazerAppDataFolder.BoundAsString = true;
            // The empty entry lets the setting be cleared. The other two entries are kept as
            // environment-variable text exactly as shown.
            ctlTrailBlazerAppDataFolder.Add("");
            ctlTrailBlazerAppDataFolder.Add("%localappdata%");
            ctlTrailBlazerAppDataFolder.Add("%userprofile%\\Documents");

            layout.CloseColumn();

            // Called here because the version combo now exists; its items must be present before
            // binding selects the stored id.
            Load_CKEditorVersions();

            // Handlers are registered last, after every control they touch has been created.
            ctlUseCKEditor.RegisterCheckedChanged(OnCheckedChanged_UseCKEditor);
            ctlUseSystemDefaultPrintMargins.RegisterCheckedChanged(OnCheckedChanged_UseSystemDefaultPrintMargins);
            }

        /// <summary>
        /// Runs once the bound values are in the controls, so the initial enabled state matches the
        /// stored checkbox values rather than the defaults.
        /// </summary>
        protected override void PrepareControlsAfterBind()
            {
            SetControlsEnableState();
            }

        /// <summary>
        /// The CKEditor version and the four delays are enabled exactly when Use CKEditor is
        /// checked, and the four margins are enabled exactly when Use System Default Print Margins
        /// is unchecked. For example, with Use CKEditor off and the system margins box on, all nine
        /// of those inputs are disabled.
        /// </summary>
        public void SetControlsEnableState()
            {
            bool blnChecked = ctlUseCKEditor.Checked;
            ctlCKEditorVersion.Enabled = blnChecked;
            ctlCKEditorDelay1.Enabled = blnChecked;
            ctlCKEditorDelay2.Enabled = blnChecked;
            ctlCKEditorDelay3.Enabled = blnChecked;
            ctlCKEditorDelay4.Enabled = blnChecked;

            blnChecked = ctlUseSystemDefaultPrintMargins.Checked; 
            if (blnChecked)
                {
                ctlDefaultPrintMarginLeft.Enabled = false;
                ctlDefaultPrintMarginRight.Enabled = false;
                ctlDefaultPrintMarginTop.Enabled = false;
                ctlDefaultPrintMarginBottom.Enabled = false;
                }
            else
                {
                ctlDefaultPrintMarginLeft.Enabled = true;
                ctlDefaultPrintMarginRight.Enabled = true;
                ctlDefaultPrintMarginTop.Enabled = true;
                ctlDefaultPrintMarginBottom.Enabled = true;
                }
            }

        /// <summary>
        /// Called only after a committed save, so the shared settings never reflect a failed
        /// transaction. Only colors, fonts, the four CKEditor delays, the print margins and the
        /// data folder are pushed; other flags, such as multi-committee mode, are not copied here.
        /// </summary>
        public override void Update_AfterTransactionCommitted()
            {
            context.global.ExperimentalColors = sqlmaster.ExperimentalColors.Data;
            context.global.ExperimentalFonts = sqlmaster.ExperimentalFonts.Data;
            context.global.CKEditorDelay1 = sqlmaster.CKEditorDelay1.Data;
            context.global.CKEditorDelay2 = sqlmaster.CKEditorDelay2.Data;
            context.global.CKEditorDelay3 = sqlmaster.CKEditorDelay3.Data;
            context.global.CKEditorDelay4 = sqlmaster.CKEditorDelay4.Data;

            globalDesk.DefaultPrintMargins.Left = sqlmaster.DefaultPrintMarginLeft.Data;
            globalDesk.DefaultPrintMargins.Right = sqlmaster.DefaultPrintMarginRight.Data;
            globalDesk.DefaultPrintMargins.Top = sqlmaster.DefaultPrintMarginTop.Data;
            globalDesk.DefaultPrintMargins.Bottom = sqlmaster.DefaultPrintMarginBottom.Data;

            // The text is written into the shared master table object held by context.global, not
            // into a plain field.
            context.global.sqlmaster.TrailBlazerAppDataFolder.Text = sqlmaster.TrailBlazerAppDataFolder.Text;
            }

        /// <summary>
        /// A selection id of 0 means "&lt;use default&gt;", so the column is flagged null and is
        /// stored as NULL rather than as an id of 0.
        /// </summary>
        public void Update_Before(ExtCore_SqlConn sqlconn)
            {
            if (ctlCKEditorVersion.GetId() == 0)
                sqlmaster.CKEditorVersionId.NullValue = true;
            }

        public override void VerifyParameters()
            {
            }
        }
    }
