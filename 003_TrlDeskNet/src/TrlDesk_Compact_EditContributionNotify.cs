/*
 * Edits one third-party notification on a contribution, stored as a row of a soft-credit table.
 * PrepareControls builds the party block with a Find button, a household checkbox and a reason
 * combo that starts with a blank id-0 entry, then binds the row to these controls. OnClick_Find
 * lets the user pick a voter into sqlvoter. ActionProcess validates the input, writes the controls
 * back, copies the chosen voter's name and home address onto the row's attached voter, and
 * unbinds. Delete only confirms, sets DeleteRequested and closes with OK; nothing here removes the
 * row.
 */
using System;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Data;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_EditContributionNotify : TrlDesk_Panel_Process
    {
        public TrlCore_SqlTable_Contribution sqlcontribution;
        public TrlCore_SqlTable_SoftCredit sqlcontributionnotify;
        /// <summary>
        /// Null until Find returns a voter; when set, its contact id, name and home address are
        /// copied onto the row at save.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoter;

        /// <summary>
        /// True means a new row: a party must be chosen, and the contribution's ids are copied onto
        /// the row at save.
        /// </summary>
        public bool CreateNewFlag = false;
        /// <summary>
        /// Set only by OnClick_Delete; the dialog still closes with OK, so this flag is what tells
        /// a delete apart from a save.
        /// </summary>
        public bool DeleteRequested = false;
        /// <summary>
        /// When true, PrepareControls disables editing and the Delete button.
        /// </summary>
        public bool FlgReadOnly = false;

        public ExtDesk_Button ctlFind;
        public ExtDesk_CheckBox ctlNotifyHousehold;
        public ExtDesk_ComboBox ctlNotifyType;
        public ExtDesk_RichTextBox ctlVoterBlock;
        public ExtDesk_ToolStripButton ctlDelete;


        public TrlDesk_Compact_EditContributionNotify(TrlCore_Context context, Control controlOwner)
            : base(context, controlOwner)
        {
            WindowId = 51650;
            WindowPreferenceVersion = 1;
            AutoAccept = true;
            ShowToolStrip = true;
        }

        public override DialogResult ActionProcess(object sender, EventArgs evArgs)
        {

            // A new record has no party yet, so one must be picked through Find before it can be
            // saved.
            if (CreateNewFlag)
            {
                if (sqlvoter == null)
                {
                    ExtDesk_Util.DisplayError("Please select the third party that is to receive notification of this contribution.");
                    return DialogResult.Abort;
                }
            }

            // Index 0 is the blank entry that PrepareControls adds first, so this rejects a save
            // with no reason chosen.
            if (ctlNotifyType.SelectedIndex == 0)
            {
                ExtDesk_Util.DisplayError("Please select a notification type.");
                return DialogResult.Abort;
            };

            // Writes the bound control values into the row before the explicit assignments below
            // are made.
            Layout_Panel.BindUpdate();

            if (CreateNewFlag)
            {
                // For a new row the contribution's contact and id are copied first; the chosen
                // party's contact id, which the check above requires for a new row, is then
                // applied over the contact id below.
                sqlcontributionnotify.ContactId.Data = sqlcontribution.ContactId.Data;
                sqlcontributionnotify.ContributionId.Data = sqlcontribution.ContributionId.Data;
            }


            if (sqlvoter != null)
            {
                // Copies the chosen voter onto the row and its attached voter so the stored name
                // and address follow the new party.
                sqlcontributionnotify.ContactId.AssignIfDifferent(sqlvoter.ContactId.Data);
                sqlcontributionnotify.sqlvoter.ContactId.AssignIfDifferent(sqlvoter.ContactId.Data);
                sqlcontributionnotify.sqlvoter.LastName.AssignIfDifferent(sqlvoter.LastName.Text);
                sqlcontributionnotify.sqlvoter.FirstName.AssignIfDifferent(sqlvoter.FirstName.Text);
                sqlcontributionnotify.sqlvoter.MiddleName.AssignIfDifferent(sqlvoter.MiddleName.Text);
                sqlcontributionnotify.sqlvoter.sqladdressHome.Street.AssignIfDifferent(sqlvoter.sqladdressHome.Street.Text);
                sqlcontributionnotify.sqlvoter.sqladdressHome.Street2.AssignIfDifferent(sqlvoter.sqladdressHome.Street2.Text);
                sqlcontributionnotify.sqlvoter.sqladdressHome.Street3.AssignIfDifferent(sqlvoter.sqladdressHome.Street3.Text);
                sqlcontributionnotify.sqlvoter.sqladdressHome.City.AssignIfDifferent(sqlvoter.sqladdressHome.City.Text);
                sqlcontributionnotify.sqlvoter.sqladdressHome.State.AssignIfDifferent(sqlvoter.sqladdressHome.State.Text);
                sqlcontributionnotify.sqlvoter.sqladdressHome.ZipCode.AssignIfDifferent(sqlvoter.sqladdressHome.ZipCode.Text);
            }

            // Keeps the attached reason description in step with the text shown in the combo.
            sqlcontributionnotify.sqlnotifyreason.Description.AssignIfDifferent(ctlNotifyType.Text);


            // Detaches the row from the controls only after every write above is done.
            ActionUnbind();

            return DialogResult.OK;
        }

        public override void ActionUnbind()
        {
            sqlcontributionnotify.UnbindAll();
        }

        public void OnClick_Delete(object sender, EventArgs eventargs)
        {
            // Cancelling the confirmation leaves the record and the dialog as they were.
            DialogResult dresult = ExtDesk_MessageBox.VerifyIntent(this, "This contribution notify record will be deleted.  Do you wish to proceed?");
            if (dresult != DialogResult.OK) return;

            DeleteRequested = true;

            ActionUnbind();

            ReturnToParentForm(DialogResult.OK);
        }

        public void OnClick_Find(object sender, EventArgs eventargs)
        {
            TrlDesk_Compact_FindVoter dformsub;

            dformsub = new TrlDesk_Compact_FindVoter(context, this);

            // When editing, the search is seeded with the current party's first and last name.
            if (CreateNewFlag == false)
            {
                dformsub.StrFirstName = sqlcontributionnotify.sqlvoter.FirstName.Text;
                dformsub.StrLastName = sqlcontributionnotify.sqlvoter.LastName.Text;
            };

            dformsub.LaunchAsModalDialog();

            // FreeResources runs on both the cancel path and the accept path, and the voter
            // reference is taken before it runs; a cancel returns before the block is refreshed,
            // so the previous selection stays.
            try
            {
                if (dformsub.DialogResult == DialogResult.Cancel) return;
                sqlvoter = dformsub.sqlvoter;
            }
            finally
            {
                dformsub.FreeResources();
            }

            ctlVoterBlock.SetText(sqlvoter.GetFullName() + "\n" + sqlvoter.sqladdressHome.GetDescription_AddressBlock());
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            TrlCore_SqlTable_ContributionNotifyReason sql;
            int i;

            sql = sqlcontributionnotify.sqldatabase.sqlnotifyreason;


            Text = "Notify Third Party";

            layout.OpenColumn();

            ExtDesk_GroupBox ct1 = layout.OpenGroup("Party to Notify");

            // This box is not bound to a column; its text is set by hand below and after each
            // Find.
            ctlVoterBlock = layout.CreateRichTextBox(200, 80, false);

            // Shifts the layout cursor 30 down for the Find button only, then restores it so the
            // next line starts where it would have.
            layout.y += 30;
            ctlFind = layout.CreateButton("Find", new EventHandler(OnClick_Find));
            layout.y -= 30;

            layout.NewLine();
            ctlNotifyHousehold = layout.CreateCheckBox("Use household salutation if available", 240, sqlcontributionnotify.NotifyHousehold);

            layout.CloseGroup();

            layout.NewLine();

            ExtDesk_GroupBox ct2 = layout.OpenGroup("Reason for Notification");

            layout.x += 60;

            ctlNotifyType = layout.CreateComboBox(null, 220, 255, sqlcontributionnotify.NotifyReasonId);


            layout.CloseGroup();

            layout.CloseColumn();

            layout.SyncWidths(ct1, ct2);

            // The blank id-0 entry comes first, and ActionProcess treats it as no reason chosen.
            // Each reason row is then loaded with GetData(i) and added by its description and id.
            ctlNotifyType.Add("", 0);

            for (i = 0; i < sql.dtable.Rows.Count; i++)
            {
                sql.GetData(i);

                ctlNotifyType.Add(sql.Description.Text, sql.NotifyReasonId.Data);
            };

            // Binding after the items are added lets the combo select the stored reason id.
            layout.BindDisplay();

            ctlVoterBlock.SetReadOnly(true);
            ctlVoterBlock.SetText(sqlcontributionnotify.sqlvoter.GetFullName() + "\n" + sqlcontributionnotify.sqlvoter.sqladdressHome.GetDescription_AddressBlock());

            // ctlDelete is created in PrepareToolStrip, so it must already exist when FlgReadOnly
            // is set.
            if (FlgReadOnly)
            {
                panel.DisableEditOperations();
                ctlDelete.Enabled = false;
            };

        }

        public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
        {
            ctlDelete = toolstrip.AddButton(null, "Delete this contribution notification record.", ExtDesk_Icon.delete_x16, OnClick_Delete);
        }

        public override void VerifyParameters()
        {

        }

    } // class

} // namespace
