/*
 * Edits one soft credit that gives another contact credit for a contribution, with optional
 * notification settings. PrepareControls sets a new credit's amount from ContributionAmount and
 * builds the contact block with Find, the type, amount and note fields, and a notification group.
 * It loads both combos with a blank id-0 entry first and binds the row. Then it either sets the
 * notification controls' enabled state from the Notify box or, without contribution update rights,
 * disables Delete, Find and Process. OnClick_Find stores the picked voter in sqlvoter.
 * ActionProcess refuses a second credit for a contact already in the loaded table, writes the
 * controls back, copies the type and voter details onto the row, and unbinds.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_EditContributionSoftCredit : TrlDesk_Panel_Process
    {
        public TrlCore_SqlTable_Contribution sqlcontribution;
        public TrlCore_SqlTable_SoftCredit sqlsoftcredit;
        /// <summary>
        /// Null until Find returns a voter; on an existing record, null means the contact is left
        /// as it was.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoter;

        public bool CreateNewFlag = false;
        public bool DeleteRequested = false;
        public bool FlgReadOnly = false;

        /// <summary>
        /// Read only for a new record, as the default Amount shown before binding.
        /// </summary>
        public decimal ContributionAmount;

        public ExtDesk_Button ctlFind;
        public ExtDesk_CheckBox ctlNotify;
        public ExtDesk_CheckBox ctlNotifyHousehold;
        public ExtDesk_CheckBox ctlNotifySent;
        public ExtDesk_ComboBox ctlNotifyType;
        public ExtDesk_ComboBox ctlSoftCreditType;
        public ExtDesk_DecimalBox ctlAmount;
        public ExtDesk_RichTextBox ctlNote;
        public ExtDesk_RichTextBox ctlVoterBlock;
        public ExtDesk_ToolStripButton ctlDelete;

        public TrlDesk_Compact_EditContributionSoftCredit(TrlCore_Context context, object objOwner)
            : base(context, objOwner)
        {
            WindowId = 53791;
            WindowPreferenceVersion = 1;
            AutoAccept = true;
            ShowToolStrip = true;
        }

        public override DialogResult ActionProcess(object sender, EventArgs evArgs)
        {
            DataRow row;

            // A new credit needs a chosen contact, and that contact must not already have a row in
            // the loaded soft-credit table.
            if (CreateNewFlag)
            {
                if (sqlvoter == null)
                {
                    ExtDesk_Util.DisplayError("Please select the third party that is to receive soft credit for this contribution.");
                    return DialogResult.Abort;
                }

                row = sqlsoftcredit.FindRow_Alt(sqlsoftcredit.ContactId, sqlvoter.ContactId.Data);

                if (row != null)
                {
                    ExtDesk_Util.DisplayError("A soft credit has already been entered for " + sqlvoter.GetFullNameIfSelected() + ".");
                    return DialogResult.Abort;
                };
            }
            else
            {
                // When editing, the duplicate search runs only if Find picked a different contact,
                // so choosing the current contact again does not match its own row.
                if (sqlvoter != null)
                {
                    if (sqlvoter.ContactId.Data != sqlsoftcredit.ContactId.Data)
                    {
                        row = sqlsoftcredit.FindRow_Alt(sqlsoftcredit.ContactId, sqlvoter.ContactId.Data);

                        if (row != null)
                        {
                            ExtDesk_Util.DisplayError("A soft credit has already been entered for " + sqlvoter.GetFullNameIfSelected() + ".");
                            return DialogResult.Abort;
                        };
                    };
                };
            };


            // Controls are written back only after the duplicate checks pass, so a rejected save
            // leaves the row untouched.
            Layout_Panel.BindUpdate();

            if (CreateNewFlag)
            {
                // A new row is tied to the contribution being edited.
                sqlsoftcredit.ContributionId.Data = sqlcontribution.ContributionId.Data;
            };


            // GetId() returns 0 for the blank type entry, and that value goes through the
            // NullIfZero assignment; the attached type description follows the combo text.
            sqlsoftcredit.SoftCreditTypeId.AssignIfDifferent_NullIfZero(ctlSoftCreditType.GetId());
            sqlsoftcredit.sqlsoftcredittype.Description.AssignIfDifferent(ctlSoftCreditType.Text);


            // Copies the chosen contact's id, names, the combined name from GetLastFirstMiddle and
            // the home address onto the row and its attached voter, so the stored details follow
            // the new contact.
            if (sqlvoter != null)
            {
                sqlsoftcredit.ContactId.AssignIfDifferent(sqlvoter.ContactId.Data);
                sqlsoftcredit.sqlvoter.ContactId.AssignIfDifferent(sqlvoter.ContactId.Data);
                sqlsoftcredit.sqlvoter.LastName.AssignIfDifferent(sqlvoter.LastName.Text);
                sqlsoftcredit.sqlvoter.FirstName.AssignIfDifferent(sqlvoter.FirstName.Text);
                sqlsoftcredit.sqlvoter.MiddleName.AssignIfDifferent(sqlvoter.MiddleName.Text);
                sqlsoftcredit.sqlvoter.LastFirstMiddleName.AssignIfDifferent(sqlvoter.GetLastFirstMiddle());
                sqlsoftcredit.sqlvoter.sqladdressHome.Street.AssignIfDifferent(sqlvoter.sqladdressHome.Street.Text);
                sqlsoftcredit.sqlvoter.sqladdressHome.Street2.AssignIfDifferent(sqlvoter.sqladdressHome.Street2.Text);
                sqlsoftcredit.sqlvoter.sqladdressHome.Street3.AssignIfDifferent(sqlvoter.sqladdressHome.Street3.Text);
                sqlsoftcredit.sqlvoter.sqladdressHome.City.AssignIfDifferent(sqlvoter.sqladdressHome.City.Text);
                sqlsoftcredit.sqlvoter.sqladdressHome.State.AssignIfDifferent(sqlvoter.sqladdressHome.State.Text);
                sqlsoftcredit.sqlvoter.sqladdressHome.ZipCode.AssignIfDifferent(sqlvoter.sqladdressHome.ZipCode.Text);
            };

            ActionUnbind();

            return DialogResult.OK;
        }

        public override void ActionUnbind()
        {
            sqlsoftcredit.UnbindAll();
        }

        /// <summary>
        /// Recomputes which notification controls are enabled each time the Notify box changes.
        /// </summary>
        public void OnCheckChanged_Notify(object sender, EventArgs evArgs)
        {
            SetControlsEnableState();
        }




        public void OnClick_Delete(object sender, EventArgs eventargs)
        {
            DialogResult dresult = ExtDesk_MessageBox.VerifyIntent(this, "This contribution soft credit record will be deleted.  Do you wish to proceed?");
            if (dresult != DialogResult.OK) return;

            DeleteRequested = true;

            ActionUnbind();
            ReturnToParentForm(DialogResult.OK);
        }

        public void OnClick_Find(object sender, EventArgs eventargs)
        {
            TrlDesk_Compact_FindVoter dformsub;

            dformsub = new TrlDesk_Compact_FindVoter(context, this);

            // When editing, the search is seeded with the current contact's first and last name.
            if (CreateNewFlag == false)
            {
                dformsub.StrFirstName = sqlsoftcredit.sqlvoter.FirstName.Text;
                dformsub.StrLastName = sqlsoftcredit.sqlvoter.LastName.Text;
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
            TrlCore_SqlTable_SoftCreditType sqlsct;
            TrlCore_SqlTable_ContributionNotifyReason sql;


            sql = sqlsoftcredit.sqldatabase.sqlnotifyreason;

            // Without contribution update rights the layout is built display-only, and the
            // matching button disables happen at the end of this method.
            if (context.global.AllowUpdate_Contribution == false) layout.DisplayOnly = true;


            Text = "Soft Credit";

            // The amount is assigned before the controls are built and bound, so a new credit
            // opens with the full contribution amount.
            if (CreateNewFlag)
            {
                sqlsoftcredit.Amount.Assign(ContributionAmount);
            };


            layout.OpenColumn();

            ExtDesk_GroupBox ct1 = layout.OpenGroup("Contact Receiving Soft Credit");

            ctlVoterBlock = layout.CreateRichTextBox(200, 80, false);

            // Shifts the layout cursor 30 down for the Find button only, then restores it.
            layout.y += 30;
            ctlFind = layout.CreateButton("Find", new EventHandler(OnClick_Find));
            layout.y -= 30;

            layout.NewLine();

            layout.CloseGroup();

            layout.NewLine();

            ExtDesk_GroupBox ct2 = layout.OpenGroup("Soft Credit");

            ctlSoftCreditType = layout.CreateComboBox("Soft Credit Type", 200, 255, sqlsoftcredit.SoftCreditTypeId);
            ctlAmount = layout.CreateDecimalBox("Amount", 80, sqlsoftcredit.Amount);
            layout.CreateLabel("Note:", layout.intLabelWidth);
            ctlNote = layout.CreateRichTextBox(200, 60, sqlsoftcredit.Note);

            layout.NewLine();


            layout.CloseGroup();


            ExtDesk_GroupBox ct3 = layout.OpenGroup("Notification");

            ctlNotify = layout.CreateCheckBox("Send notification to soft-credit contact", 240, sqlsoftcredit.NotifyRequested);


            ctlNotifyType = layout.CreateComboBox("Notification Type", 200, 255, sqlsoftcredit.NotifyReasonId);
            ctlNotifyHousehold = layout.CreateCheckBox("Use household salutation if available", 240, sqlsoftcredit.NotifyHousehold);
            ctlNotifySent = layout.CreateCheckBox("Notification sent", 240, sqlsoftcredit.NotifySent);

            layout.NewLine();


            layout.CloseGroup();

            layout.CloseColumn();

            layout.SyncWidths(ct1, ct2, ct3);


            // All three groups are shown as bold headers only.
            ct1.HeaderOnly = true;
            ct2.HeaderOnly = true;
            ct3.HeaderOnly = true;

            ct1.SetFontBold();
            ct2.SetFontBold();
            ct3.SetFontBold();


            // Each combo gets a blank id-0 entry ahead of the loaded table rows, so a record with
            // no type or reason can still be shown.
            ctlSoftCreditType.Add("", 0);

            sqlsct = context.global.sqlsoftcredittype;
            ctlSoftCreditType.LoadSqlTable(sqlsct, sqlsct.Description, sqlsct.SoftCreditTypeId);



            ctlNotifyType.Add("", 0);

            ctlNotifyType.LoadSqlTable(sql, sql.Description, sql.NotifyReasonId);



            layout.BindDisplay();

            // The handler is registered after BindDisplay; the initial enabled state is set
            // explicitly below rather than through this handler.
            ctlNotify.RegisterCheckedChanged(OnCheckChanged_Notify);

            ctlVoterBlock.SetReadOnly(true);
            ctlVoterBlock.SetText(sqlsoftcredit.sqlvoter.GetFullName() + "\n" + sqlsoftcredit.sqlvoter.sqladdressHome.GetDescription_AddressBlock());

            // The notification enabled state is set only when editing is allowed; otherwise
            // Delete, Find and Process are all turned off.
            if (context.global.AllowUpdate_Contribution)
            {
                SetControlsEnableState();
            }
            else
            {
                ctlDelete.Enabled = false;
                ctlFind.Enabled = false;
                Button_Process.Enabled = false;
            };

        }

        public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
        {
            ctlDelete = toolstrip.AddButton(null, "Delete this contribution soft credit record.", ExtDesk_Icon.delete_x16, OnClick_Delete);
        }

        /// <summary>
        /// The notification type, household and sent boxes are enabled only while the Notify box is
        /// checked; disabling them leaves their values unchanged.
        /// </summary>
        public void SetControlsEnableState()
        {
            if (ctlNotify.Checked)
            {
                ctlNotifyType.Enabled = true;
                ctlNotifyHousehold.Enabled = true;
                ctlNotifySent.Enabled = true;
            }
            else
            {
                ctlNotifyType.Enabled = false;
                ctlNotifyHousehold.Enabled = false;
                ctlNotifySent.Enabled = false;
            };
        }

        public override void VerifyParameters()
        {

        }

    } // class

} // namespace
