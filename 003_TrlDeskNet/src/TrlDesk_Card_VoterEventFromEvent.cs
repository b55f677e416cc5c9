// Card for event participants

using System;
using System.Windows.Forms;
using ExtDeskNet;
using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
    /// <summary>
    /// Card for one participant row that links a voter to an event. The creator sets EventId before
    /// a new record is saved. The participant is picked through a voter search dialog and shown in
    /// read-only name boxes. Response, attendance, role, four user fields and a comment are bound
    /// to the row. Save is hidden, and delete is refused while contributions, pledges or, when
    /// enabled, time log entries tie the voter to the event.
    /// </summary>
    public class TrlDesk_Card_VoterEventFromEvent : TrlDesk_Panel_Card
    {
        #region Control Declarations

        public ExtDesk_Button ctlSelectParticipant;

        public ExtDesk_ComboBox ctlDidTheyActuallyAttend;
        public ExtDesk_ComboBox ctlResponse;
        public ExtDesk_ComboBox ctlRole;

        public ExtDesk_DateTimePicker ctlDateResponded;

        public ExtDesk_RichTextPanel ctlComment;

        public ExtDesk_TextBox ctlFirstName;
        public ExtDesk_TextBox ctlLastName;
        public ExtDesk_TextBox ctlMiddleName;

        public ExtDesk_TextBox ctlUser1;
        public ExtDesk_TextBox ctlUser2;

        #endregion

        #region SQL Table Objects

        /// <summary>
        /// Event that a new participant joins. Update_Before copies it into the row and Validate
        /// uses it in the duplicate check, so it must be set before a new record is saved.
        /// </summary>
        public int EventId;
        /// <summary>
        /// Row being edited, joined to the voter and event tables. It is also the base card's
        /// sqltable.
        /// </summary>
        public TrlCore_SqlTable_EventVoter sqlvoterevent;
        
        #endregion

        #region View Card Construction

        /// <summary>
        /// TrlDesk_Card_VoterEventFromEvent
        /// </summary>
        public TrlDesk_Card_VoterEventFromEvent(TrlCore_Context context, object objCreator) : base(context, objCreator)
        {
            // Prepare Tables

            sqlvoterevent = new TrlCore_SqlTable_EventVoter(context);

            this.WindowId = 52103;
            this.WindowPreferenceVersion = 1;
            //
            this.ShowSaveButton = false;
            this.ShowDeleteButton = true;
            //
            sqlvoterevent.JoinOuter_Voter(); // Required For Select
            sqlvoterevent.Join_Event(); // Required For Select
            //
            this.sqltable = sqlvoterevent;

        }

        #endregion

        #region Overrides

        /// <summary>
        /// ActionDelete
        /// </summary>
        public override void ActionDelete()
        {
            // Three pre-checks run in order: contribution, then pledge, then time log. The first
            // nonzero count shows an error and returns before the user is asked to confirm.
            TrlCore_SqlTable_Contribution sqlcontribution = new TrlCore_SqlTable_Contribution(context);
            TrlCore_SqlTable_PledgeHeader sqlpledgeheader = new TrlCore_SqlTable_PledgeHeader(context);
            TrlCore_SqlTable_TimeLog sqltimelog;
            int intCount;
            string strDescription;
            DialogResult dlgresult;
            ExtCore_SqlConn sqlconn = null;

            // Pre-Check contribution

            sqlcontribution.SelectColumn(sqlcontribution.ContributionId);
            // A contribution blocks the delete only when both the contact id and the event id
            // match this row.
            sqlcontribution.AltWhere(sqlcontribution.ContactId,  "=", this.sqlvoterevent.VoterId.Data);
            sqlcontribution.AltWhereAnd(sqlcontribution.EventId, "=", this.sqlvoterevent.EventId.Data);

            intCount = sqlcontribution.GetCount();

            if (intCount != 0)
            {
                ExtDesk_Util.DisplayError("Unable to delete -- this " +
                    context.global.VoterTitle.ToLower() +
                    " has made a contribution for this event.");

                return;

            }

            // Pre-Check pledge

            sqlpledgeheader.SelectColumn(sqlpledgeheader.PledgeHeaderId);
            sqlpledgeheader.AltWhere(sqlpledgeheader.VoterId,  "=", this.sqlvoterevent.VoterId.Data);
            sqlpledgeheader.AltWhereAnd(sqlpledgeheader.EventId, "=", this.sqlvoterevent.EventId.Data);

            intCount = sqlpledgeheader.GetCount();

            if (intCount != 0)
            {
                ExtDesk_Util.DisplayError("Unable to delete -- this " +
                    context.global.VoterTitle.ToLower() +
                    " has made a pledge for this event.  If you wish to delete this record, you must first "
                    + "delete the associated pledge.");

                return;

            }

            // Pre-Check time log

            if (context.global.SupportTimeLogEvents)
            {
                // The time log table object is created, and its check run, only when time log
                // events are supported.
                sqltimelog = new TrlCore_SqlTable_TimeLog(context);

                sqltimelog.SelectColumn(sqltimelog.TimeLogId);
                sqltimelog.AltWhere(sqltimelog.VoterId, "=", this.sqlvoterevent.VoterId.Data);
                sqltimelog.AltWhereAnd(sqltimelog.EventId, "=", this.sqlvoterevent.EventId.Data);

                intCount = sqltimelog.GetCount();

                if (intCount != 0)
                {
                    ExtDesk_Util.DisplayError("Unable to delete -- this " +
                        context.global.VoterTitle.ToLower() +
                        " has a time log record associated with this event.  If you wish to delete this record, you must first "
                        + "delete the time log record.");

                    return;

                }
            }

            // Prompt for intent

            dlgresult = ExtDesk_MessageBox.VerifyIntent(this,
                "Participant record will be deleted.  Do you wish to proceed?");

            // Any result other than OK cancels, and nothing has been written yet.
            if (dlgresult != DialogResult.OK) return;

            // Delete the record

            strDescription = "Event Participant Record Deleted: " + this.sqlvoterevent.GetDescription();

            // The table id is given as the literal 7101. The delete and the commit below share the
            // connection this call returns through ref.
            sqlvoterevent.BeginAuditTran(ref sqlconn,
                7101,
                this.sqlvoterevent.VoterEventId.Data, strDescription);

            sqlvoterevent.SqlDelete(sqlconn, this.sqlvoterevent.VoterEventId.Data);

            sqlvoterevent.CommitAuditTran(ref sqlconn);

            // Return To Parent

            this.DeleteOccurred = true;

            // DeleteOccurred is set before closing with OK, so the flag is already true when the
            // parent regains control.
            ReturnToParentForm(DialogResult.OK);

        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// OnClick_SelectParticipant
        /// </summary>
        public void OnClick_SelectParticipant(object sender, EventArgs eventargs)
        {
            TrlCore_SqlTable_Voter sqlvoter;

            // Both name fields are cleared before the dialog opens.
            TrlDesk_Compact_FindVoter formfindvoter = new TrlDesk_Compact_FindVoter(context, this);

            formfindvoter.StrFirstName = "";
            formfindvoter.StrLastName = "";

            formfindvoter.LaunchAsModalDialog();

            // The found voter is read inside try so that FreeResources runs on both cancel and
            // success. sqlvoter is captured before the dialog's resources are freed.
            try
            {
                // Return If Cancelled

                if (formfindvoter.DialogResult == DialogResult.Cancel) return;

                sqlvoter = formfindvoter.sqlvoter;

            }
            finally
            {
                formfindvoter.FreeResources();
            }

            // Copy Over Names To SQL Table

            this.sqlvoterevent.VoterId.Data = sqlvoter.ContactId.Data;

            this.ctlLastName.Text = sqlvoter.LastName.Text;
            this.ctlFirstName.Text = sqlvoter.FirstName.Text;
            this.ctlMiddleName.Text = sqlvoter.MiddleName.Text;

            // Marks the bound controls as changed, then refreshes the enable state of the card's
            // buttons.
            this.BoundControlsUpdated = true;

            SetControlButtonsEnableState();

        }

        /// <summary>
        /// OnSelectedIndexChanged_Response
        /// </summary>
        public void OnSelectedIndexChanged_Response(object sender, EventArgs eventargs)
        {
            // If not responded

            if (this.ctlResponse.GetId() == 0)
            {
                // A response id of 0 is treated as no response. A checked date is cleared, shown
                // as null and disabled; if the date is already unchecked, nothing changes.
                if (this.ctlDateResponded.Checked)
                {
                    this.ctlDateResponded.Checked = false;
                    this.ctlDateResponded.Modified = true;
                    this.ctlDateResponded.SetFormatNull();
                    this.ctlDateResponded.Modified = true;
                    this.ctlDateResponded.Enabled = false;
                }
            }

            // If responded

            else
            {
                // Any other response checks the date, stamps the current time and enables the
                // picker. Switching between two responses restamps it each time, replacing a date
                // entered by hand.
                this.ctlDateResponded.Checked = true;
                this.ctlDateResponded.Value = DateTime.Now;
                this.ctlDateResponded.Enabled = true;

            }

        }


        #endregion

        #region Layout

        /// <summary>
        /// PrepareControls
        /// </summary>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            ExtDesk_GroupBox ctlGpParticipant;
            ExtDesk_GroupBox ctlGpStatus;
            ExtDesk_GroupBox ctlGpUser;
            ExtDesk_GroupBox ctlGpComment;

            // Coordinate Controls

            layout.EventHandler_Activity = new EventHandler(ActionActivity);

            // Primary Column

            layout.OpenColumn();

            // Participant

            ctlGpParticipant = layout.OpenGroup("Participant");

            layout.OpenColumn();

            // The name boxes are bound to the joined voter columns and made read-only. They change
            // only through the Select button.
            ctlLastName = layout.CreateTextBox("Last Name", 120, sqlvoterevent.sqlvoter.LastName, true);
            ctlLastName.ReadOnly = true;
            ctlFirstName = layout.CreateTextBox("First Name", 120, sqlvoterevent.sqlvoter.FirstName, true);
            ctlFirstName.ReadOnly = true;
            ctlMiddleName = layout.CreateTextBox("Middle Name", 120, sqlvoterevent.sqlvoter.MiddleName, true);
            ctlMiddleName.ReadOnly = true;

            layout.CloseColumn();

            layout.OpenColumn();

            layout.y = layout.y + 16;
            ctlSelectParticipant = layout.CreateButton("Select",
                new EventHandler(OnClick_SelectParticipant));

            // Select works only on new records, so the participant of an existing row cannot be
            // changed from this card.
            if (!this.CreateNewFlag) ctlSelectParticipant.Enabled = false;

            layout.CloseColumn();

            layout.CloseGroup();

            // Status

            ctlGpStatus = layout.OpenGroup("Status");

            ctlResponse = layout.CreateComboBox("Response", (120), 100,
                sqlvoterevent.ResponseTypeId);
            ctlDateResponded = layout.CreateDateTimePicker("Date Responded", (120),
                sqlvoterevent.DateResponded);
            ctlDidTheyActuallyAttend = layout.CreateComboBox("Actually Attend?", (120), 100,
                this.sqlvoterevent.DidTheyActuallyAttendId);
            ctlDidTheyActuallyAttend.Add("Don't Know", 47220);
            ctlDidTheyActuallyAttend.Add("Yes", 47218);
            ctlDidTheyActuallyAttend.Add("No", 47219);
            ctlRole = layout.CreateComboBox("Role", (120), 100,
                this.sqlvoterevent.ParticipantRoleType);

            layout.CloseGroup();

            // User

            ctlGpUser = layout.OpenGroup("User");

            // Labels come from the global label settings. Each box binds one of the four user
            // columns, User001 to User004, at width 250.
            layout.CreateTextBox_SmartLabel(
                context.globalLabel.VoterEvent_User001, 250, this.sqlvoterevent.User001, true);
            layout.CreateTextBox_SmartLabel(
                context.globalLabel.VoterEvent_User002, 250, this.sqlvoterevent.User002, true);
            layout.CreateTextBox_SmartLabel(
                context.globalLabel.VoterEvent_User003, 250, this.sqlvoterevent.User003, true);
            layout.CreateTextBox_SmartLabel(
                context.globalLabel.VoterEvent_User004, 250, this.sqlvoterevent.User004, true);

            layout.CloseGroup();

            // Comment

            ctlGpComment = layout.OpenGroup("Comment");

            ctlComment = layout.CreateRichTextPanel(310,120, this.sqlvoterevent.Comment);

            layout.CloseGroup();

            layout.CloseColumn();

            // No More Controls

            layout.SyncWidths(ctlGpParticipant, ctlGpStatus, ctlGpUser, ctlGpComment);

            // Load Combos

            TrlDesk_SqlTableExtension_ResponseType.LoadComboBox_Static(context, ctlResponse);

            // The response and role combos are filled after layout. Role items come from the
            // primary database's participant types, and response items come from a static loader.
            TrlDesk_SqlTableExtensionMethods_EventParticipantType.LoadComboBox(
                context.global.sqldatabasePrimary.sqleventparticipanttypes, ctlRole);


        }

        /// <summary>
        /// PrepareControlsAfterBind
        /// </summary>
        protected override void PrepareControlsAfterBind()
        {
            // Set default date responded

            if (CreateNewFlag)
            {
                // Defaults for a new record: response id 1, a checked date set to now, and role id
                // 5.
                this.ctlResponse.SetIndex_Id(1);
                this.ctlDateResponded.Checked = true;
                this.ctlDateResponded.Value = DateTime.Now;
                this.ctlDateResponded.SetFormatNormal();
                this.ctlRole.SetIndex_Id(5);
            }

            // Set role

            else
            {
                // Existing records re-select the stored role id after binding.
                this.ctlRole.SetIndex_Id(sqlvoterevent.ParticipantRoleType.Data);
            }

            // The handler is registered after the defaults above, so they do not trigger it. Only
            // later changes reach OnSelectedIndexChanged_Response.
            this.ctlResponse.RegisterSelectedIndexChanged(
                new EventHandler(OnSelectedIndexChanged_Response));

            // If new, prompt for participant

            if (CreateNewFlag) OnClick_SelectParticipant(null, null);

        }

        #endregion

        #region Select

        /// <summary>
        /// Select operation
        /// </summary>
        public override void Select()
        {
            // Lists the columns to load. They are the participant row's own fields, voter id and
            // names from the outer-joined voter table, and event id and name from the joined event
            // table, which matches the joins made in the constructor.
            this.sqlvoterevent.SelectColumn(this.sqlvoterevent.VoterEventId);
            this.sqlvoterevent.SelectColumn(this.sqlvoterevent.EventId);
            this.sqlvoterevent.SelectColumn(this.sqlvoterevent.VoterId);
            this.sqlvoterevent.SelectColumn(this.sqlvoterevent.ResponseTypeId);
            this.sqlvoterevent.SelectColumn(this.sqlvoterevent.ParticipantRoleType);
            this.sqlvoterevent.SelectColumn(this.sqlvoterevent.Comment);
            this.sqlvoterevent.SelectColumn(this.sqlvoterevent.DateCreated);
            this.sqlvoterevent.SelectColumn(this.sqlvoterevent.DateResponded);
            this.sqlvoterevent.SelectColumn(this.sqlvoterevent.DidTheyActuallyAttendId);
            this.sqlvoterevent.SelectColumn(this.sqlvoterevent.User001);
            this.sqlvoterevent.SelectColumn(this.sqlvoterevent.User002);
            this.sqlvoterevent.SelectColumn(this.sqlvoterevent.User003);
            this.sqlvoterevent.SelectColumn(this.sqlvoterevent.User004);
            this.sqlvoterevent.SelectColumn(this.sqlvoterevent.sqlvoter.ContactId);
            this.sqlvoterevent.SelectColumn(this.sqlvoterevent.sqlvoter.LastName);
            this.sqlvoterevent.SelectColumn(this.sqlvoterevent.sqlvoter.FirstName);
            this.sqlvoterevent.SelectColumn(this.sqlvoterevent.sqlvoter.MiddleName);
            this.sqlvoterevent.SelectColumn(this.sqlvoterevent.sqlevent.EventId);
            this.sqlvoterevent.SelectColumn(this.sqlvoterevent.sqlevent.EventName);
        }


        #endregion

        #region Update

        /// <summary>
        ///  Update_Before
        /// </summary>
        public override void Update_Before(ExtCore.ExtCore_SqlConn sqlconn)
        {
            // Add Columns

            if (CreateNewFlag)
            {
                // Only new rows get the event id from EventId and a creation time. Updates keep
                // their stored values.
                this.sqlvoterevent.EventId.Data = this.EventId;
                this.sqlvoterevent.DateCreated.Data = DateTime.Now;

            }

        }

        #endregion

        #region Validation

        /// <summary>
        /// Validate
        /// </summary>
        public override int Validate()
        {
            // New -- Check uniqueness

            if (CreateNewFlag)
            {
                // A VoterId of 0 means no participant was chosen. Returning 1 blocks the save and
                // returning 0 allows it.
                if (this.sqlvoterevent.VoterId.Data == 0)
                {
                    MessageBox.Show("Please select participant");
                    return(1);
                }

                // Looks for an existing row with the same voter and event, passing no connection.
                // For example, adding voter 12 to an event where voter 12 already has a row is
                // refused. Existing records skip both checks.
                if (TrlCore_SqlTable_EventVoter.IfExists(context, (ExtCore_SqlConn)null,
                    this.sqlvoterevent.VoterId.Data, this.EventId))
                {
                    MessageBox.Show("Even participant record already exists.");
                    return(1);
                }

            }

            // OK

            return(0);

        }

        #endregion
    }
}
