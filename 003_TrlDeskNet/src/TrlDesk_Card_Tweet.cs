/*
 * Edits one tweet record: its creation, approval, scheduling and sending dates, a creator and an
 * approver picked from fixed voter lists, and its rich-text content. For a new record, the creator
 * and creation date are filled from the logged-on user and the current time. Users whose voter id
 * is not one of the listed approvers get the approval, scheduled and sent fields read-only.
 * Checking the approval date fills in the current user as approver when none is chosen, and
 * unchecking it clears the approver.
 */
using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;
    
namespace TrlDeskNet {
    public class TrlDesk_Card_Tweet : TrlDesk_Panel_Card{
        public ExtDesk_ComboBox ctlCreatedBy;
        public ExtDesk_ComboBox ctlApprovedBy;
        public ExtDesk_DateTimePicker ctlDateCreated;
        public ExtDesk_DateTimePicker ctlDateApproved;
        public ExtDesk_DateTimePicker ctlDateScheduled;
        public ExtDesk_DateTimePicker ctlDateSent;
        public ExtDesk_RichTextPanel ctlContent;
        public TrlCore_SqlTable_Tweet sqltweet;
        public TrlDesk_Card_Tweet(TrlCore_Context context, object objCreator) : base(context, objCreator) {
            sqltweet = new TrlCore_SqlTable_Tweet(context);
            WindowId                   = 52096;
            WindowPreferenceVersion    = 1;
            ShowSaveButton             = true;
            ShowDeleteButton           = true;
            // The tweet table is the main sqltable, so the standard apply and delete act on the
            // tweet row.
            sqltable                   = (ExtCore_SqlTable) sqltweet;
        }
        public override void ActionApply() {
            StandardApply();
        }
        public override void ActionDelete() {
            StandardDelete();
        }
        public void Load_ApproveVoters() {
            // The blank entry with id 0 sits at index 0. OnValueChanged_DateApproved treats index
            // 0 as "no approver".
            ctlApprovedBy.Add("", 0);
            ctlApprovedBy.Add("Avery", 4011);
            ctlApprovedBy.Add("Blake", 37);
            ctlApprovedBy.Add("Casey", 461);
        }
        public void Load_CreateVoters() {
            ctlCreatedBy.Add("", 0);
            ctlCreatedBy.Add("Devon", 51);
            ctlCreatedBy.Add("Avery", 4011);
            ctlCreatedBy.Add("Blake", 37);
            ctlCreatedBy.Add("Emery", 40841);
            ctlCreatedBy.Add("Finley", 53161);
            ctlCreatedBy.Add("Casey", 461);
            ctlCreatedBy.Add("Gray", 38);
            ctlCreatedBy.Add("Harper", 25957);
            ctlCreatedBy.Add("Jordan", 2562);
        }
        public void OnValueChanged_DateApproved(object sender, EventArgs eventargs) {
            // Checked with index 0 selected, the approver becomes the logged-on user. Checked with
            // someone already chosen, the approver is kept. Unchecked, the approver goes back to
            // the blank entry.
            if (ctlDateApproved.Checked) {
                if (ctlApprovedBy.SelectedIndex == 0) ctlApprovedBy.SetIndex_Id(context.global.LogonUserIdFromVoterTable);
            } else ctlApprovedBy.SelectedIndex = 0;
        }
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout) {
            layout.EventHandler_Activity = ActionActivity;
            // The defaults are set before the controls are created and bound.
            if (CreateNewFlag) {
                sqltweet.CreatedVoterId.Data = context.global.LogonUserIdFromVoterTable;
                sqltweet.DateCreated.Data = DateTime.Now;
            }
            layout.OpenColumn();
                ctlDateCreated = layout.CreateDateTimePicker("Date Created", 120, sqltweet.DateCreated);
                ctlCreatedBy = layout.CreateComboBox("Created By", 120, 255, sqltweet.CreatedVoterId);
                ctlDateApproved = layout.CreateDateTimePicker("Date Approved", 120, sqltweet.DateApproved);
                ctlApprovedBy = layout.CreateComboBox("Approved By", 120, 255, sqltweet.ApprovedVoterId);
                ctlDateScheduled = layout.CreateDateTimePicker("Date Scheduled", 120, sqltweet.DateScheduled);
                ctlDateSent = layout.CreateDateTimePicker("Date Sent", 120, sqltweet.DateSent);
                layout.OpenGroup("Tweet Content");
                    ctlContent = layout.CreateRichTextPanel(350, 120, sqltweet.Content);
                    layout.CloseGroup();
                layout.CloseColumn();
            // The combo lists are filled only after the layout has created the combo boxes.
            Load_CreateVoters();
            Load_ApproveVoters();
            switch (context.global.LogonUserIdFromVoterTable) {
                // These three ids are the ones in Load_ApproveVoters. Any other logged-on user
                // gets the four approval and sending fields read-only.
                case 37: case 461: case 4011:
                    break;
                default:
                    ctlDateApproved.ReadOnly = true;
                    ctlApprovedBy.ReadOnly = true;
                    ctlDateScheduled.ReadOnly = true;
                    ctlDateSent.ReadOnly = true;
                    break;
            }
            ctlDateApproved.RegisterValueChanged(OnValueChanged_DateApproved);
        }
        public override int Validate() {
            // For example, 281 characters shows the error and returns 1, while 280 returns 0.
            if (ctlContent.Text.Length > 280) {
                ExtDesk_Util.DisplayError("Message text length of " + ctlContent.Text.Length.ToString() + " exceeds the maximum length of 280.  Please shorten the message.");
                return 1;
            }
            return 0;
        }
        public override void VerifyParameters() {}
    }
}
