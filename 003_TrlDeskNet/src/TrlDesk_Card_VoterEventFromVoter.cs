/*
 * A WinForms card that adds, edits or deletes one voter's participation record for one event. The
 * constructor binds the card to an event-voter table joined to voter and event data.
 * PrepareControls builds the layout, and PrepareControlsAfterBind applies the defaults for new
 * records. For a new record, Validate checks the chosen event and stores its id, and Update_Before
 * then copies that id, the voter id and the creation date into the row. ActionDelete refuses to
 * delete while the voter has a contribution or a pledge tied to the same event.
 */
using System;

using System.Windows.Forms;

using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Card_VoterEventFromVoter : TrlDesk_Panel_Card
    {
        public ExtDesk_Button ctlSelectParticipant;
        public ExtDesk_ComboBox ctlDidTheyActuallyAttend;
        public ExtDesk_ComboBox ctlEvents;
        public ExtDesk_ComboBox ctlResponse;
        public ExtDesk_ComboBox ctlRole;
        public ExtDesk_DateTimePicker ctlDateResponded;
        public ExtDesk_RichTextPanel ctlComment;
        public ExtDesk_TextBox ctlFirstName;
        public ExtDesk_TextBox ctlLastName;
        public ExtDesk_TextBox ctlMiddleName;
        public ExtDesk_TextBox ctlUser1;
        public ExtDesk_TextBox ctlUser2;
        /// <summary>
        /// Set by Validate from the event combo on a new record, then written into the row by
        /// Update_Before.
        /// </summary>
        public int EventId;
        /// <summary>
        /// Nothing in this class assigns it, so it must hold the voter's id before a new record is
        /// saved.
        /// </summary>
        public int VoterId;
        public TrlCore_SqlTable_EventVoter sqlvoterevent;


        public TrlDesk_Card_VoterEventFromVoter(TrlCore_Context context, object objCreator) 
            : base(context, objCreator)
        {
            sqlvoterevent = new TrlCore_SqlTable_EventVoter(context);  //create all tables that get used
            //
            WindowId = 52104;
            WindowPreferenceVersion = 1;
            ShowSaveButton = false;
            ShowDeleteButton = true;
            //
            sqlvoterevent.JoinOuter_Voter();  //join all the adjacent tables
            sqlvoterevent.Join_Event();
            //
            //the working key table of the card must be set in the constructor of the class
            sqltable = sqlvoterevent;
        }

        /// <summary>
        /// Runs the checks in order: contributions, then pledges, then user confirmation, then the
        /// audited delete. Any failed check returns before anything is written.
        /// </summary>
        public override void ActionDelete()  //over-ride
        {
            TrlCore_SqlTable_Contribution sqlcontribution = new TrlCore_SqlTable_Contribution(context);
            TrlCore_SqlTable_PledgeHeader sqlpledgeheader = new TrlCore_SqlTable_PledgeHeader(context);
            int cnt;
            string ccc;
            DialogResult r;
            ExtCore_SqlConn sqlconn = null;
            //
            sqlcontribution.SelectColumn(sqlcontribution.ContributionId);
            // Contributions are matched on ContactId against this row's VoterId, so the voter's
            // contact id and voter id are treated as the same key.
            sqlcontribution.AltWhere(sqlcontribution.ContactId, "=", sqlvoterevent.VoterId.Data);
            sqlcontribution.AltWhereAnd(sqlcontribution.EventId, "=", sqlvoterevent.EventId.Data);
            cnt = sqlcontribution.GetCount(null);
            // Any nonzero count blocks the delete, whether there is one matching row or many.
            if (cnt != 0)
            {
                ExtDesk_Util.DisplayError("Unable to delete -- this " + context.global.VoterTitle.ToLower() + " has made a contribution for this event.");
                return;
            }
            sqlpledgeheader.SelectColumn(sqlpledgeheader.PledgeHeaderId);
            sqlpledgeheader.AltWhere(sqlpledgeheader.VoterId, "=", sqlvoterevent.VoterId.Data);
            sqlpledgeheader.AltWhereAnd(sqlpledgeheader.EventId, "=", sqlvoterevent.EventId.Data);
            cnt = sqlpledgeheader.GetCount(null);
            if (cnt != 0)
            {
                ExtDesk_Util.DisplayError("Unable to delete -- this " + context.global.VoterTitle.ToLower() + " has made a pledge for this event.  If you wish to delete this record, you must first delete the associated pledge.");
                return;
            }
            r = ExtDesk_MessageBox.VerifyIntent(this, "Participant record will be deleted.  Do you wish to proceed?");
            if (r != DialogResult.OK) return;
            ccc = "Event Participant Record Deleted: " + sqlvoterevent.GetDescription();
            // The audit transaction opens the connection that the delete and the commit then
            // share. The description is read from the row before it is removed.
            sqlvoterevent.BeginAuditTran(ref sqlconn, (Int32)TrlCore_TableClassIds.EventVoter, sqlvoterevent.VoterEventId.Data, ccc);
            //with the help of an alt update, any one of our sql update or delete calls can take the sqlconn
            sqlvoterevent.SqlDelete(sqlconn, sqlvoterevent.VoterEventId.Data);
            sqlvoterevent.CommitAuditTran(ref sqlconn);
            //
            DeleteOccurred = true;
            ReturnToParentForm(DialogResult.OK);
        }        
        //
        //
        public void OnSelectedIndexChanged_Response(object sender, EventArgs eventargs)
        {
            // An id of 0 means no response is selected. The response date is then unchecked, shown
            // as null and disabled, but only if it was checked.
            if (ctlResponse.GetId() == 0)
            {
                if (ctlDateResponded.Checked)
                {
                    ctlDateResponded.Checked = false;
                    ctlDateResponded.Modified = true;
                    ctlDateResponded.SetFormatNull();
                    ctlDateResponded.Modified = true;
                    ctlDateResponded.Enabled = false;
                }
                return;
            }
            // Each change to a real response re-stamps the date with the current time, overwriting
            // any date entered earlier.
            ctlDateResponded.Checked = true;
            ctlDateResponded.Value = DateTime.Now;
            ctlDateResponded.Enabled = true;
        }
        //
        //
        //
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            layout.EventHandler_Activity = new EventHandler(ActionActivity);    //sets the call back for when the user modifies any control in the layout
            //

            layout.OpenColumn();
            //
            ExtDesk_GroupBox gb1 = layout.OpenGroup("Event");
            // The combo is bound to EventId and filled immediately. It is read-only on existing
            // records, so a saved record cannot be moved to another event.
            ctlEvents = layout.CreateComboBox("Event", 200, 100, sqlvoterevent.EventId);
                PrepareControls_Events();  //populate the combobox
                ctlEvents.AutoSizeDropDownWidth();
                if (!CreateNewFlag) ctlEvents.ReadOnly = true;
            layout.CloseGroup();
            //
            ExtDesk_GroupBox gb2 = layout.OpenGroup("Status");
            ctlResponse = layout.CreateComboBox("Response", 120, 100, sqlvoterevent.ResponseTypeId);
            ctlDateResponded = layout.CreateDateTimePicker("Date Responded", 120, sqlvoterevent.DateResponded);
            ctlDidTheyActuallyAttend = layout.CreateComboBox("Actually Attend?", 120, 100, sqlvoterevent.DidTheyActuallyAttendId);
                // The three attendance choices are hard-coded from the enum, not loaded from a
                // table.
                ctlDidTheyActuallyAttend.Add("Don't Know", (int)TrlCore_Enum_AttendType.DontKnow);
                ctlDidTheyActuallyAttend.Add("Yes", (int)TrlCore_Enum_AttendType.Yes);
                ctlDidTheyActuallyAttend.Add("No", (int)TrlCore_Enum_AttendType.No);
            ctlRole = layout.CreateComboBox("Role", 120, 100, sqlvoterevent.ParticipantRoleType);
            layout.CloseGroup();
            //
            ExtDesk_GroupBox gb3 = layout.OpenGroup("User");
            // Each user field is labelled from the global label settings.
            layout.CreateTextBox_SmartLabel(context.globalLabel.VoterEvent_User001, 250, sqlvoterevent.User001, true);
            layout.CreateTextBox_SmartLabel(context.globalLabel.VoterEvent_User002, 250, sqlvoterevent.User002, true);
            layout.CreateTextBox_SmartLabel(context.globalLabel.VoterEvent_User003, 250, sqlvoterevent.User003, true);
            layout.CreateTextBox_SmartLabel(context.globalLabel.VoterEvent_User004, 250, sqlvoterevent.User004, true);
            layout.CloseGroup();
            //
            ExtDesk_GroupBox gb4 = layout.OpenGroup("Comment");
            ctlComment = layout.CreateRichTextPanel(310, 120, sqlvoterevent.Comment);
            layout.CloseGroup();
            //
            layout.CloseColumn();
            //
            //
            layout.SyncWidths(gb1, gb2, gb3, gb4);

            // Response and role lists are loaded after the layout exists, because loading needs
            // the combos created above.
            TrlDesk_SqlTableExtension_ResponseType.LoadComboBox_Static(context, ctlResponse);
            TrlDesk_SqlTableExtensionMethods_EventParticipantType.LoadComboBox(context.global.sqldatabasePrimary.sqleventparticipanttypes, ctlRole);
            //
            // check for select or new mode
            if (!CreateNewFlag) Control_Select = ctlResponse;
        }
        public void PrepareControls_Events()
        {
            // Refreshes the global event table first, so the combo reflects the events currently
            // loaded in it.
            context.global.GetEvents();
            ctlEvents.BeginUpdate();
            try
            {
                for (int i = 0; i < context.global.sqlevent.dtable.Rows.Count; i++)
                {
                    // GetData loads row i into the table's column fields, which the next line then
                    // reads as name and id.
                    context.global.sqlevent.GetData(i);
                    ctlEvents.Add(context.global.sqlevent.EventName.Text, context.global.sqlevent.EventId.Data);
                }
            }
            finally
            { 
                // EndUpdate sits in finally, so the combo resumes drawing even if loading an event
                // row throws.
                ctlEvents.EndUpdate(); 
            }
        }    
        //
        protected override void PrepareControlsAfterBind()  //over-ride
        {
            // These defaults run after binding, so they replace the empty values bound from a new
            // row.
            if (CreateNewFlag)
            {
                // New records default to response Yes dated now with role Other (ids 1 and 5, as on the card opened from the event).
                ctlResponse.SetIndex_Id((int)TrlCore_Enum_ResponseType.Yes);
                ctlDateResponded.Checked = true;
                ctlDateResponded.Value = DateTime.Now;
                ctlDateResponded.SetFormatNormal();
                ctlRole.SetIndex_Id((int)TrlCore_Enum_EventParticipantType.Other);
            }
            // The handler is registered only after the defaults are set. Setting the default
            // response therefore does not trigger it, and the timestamp is not recomputed.
            ctlResponse.RegisterSelectedIndexChanged(OnSelectedIndexChanged_Response);
        }
        //
        public override void Select()
        {
            //now select the columns we want when we are building this screen...
            sqlvoterevent.SelectColumn(sqlvoterevent.VoterEventId);
            sqlvoterevent.SelectColumn(sqlvoterevent.EventId);
            sqlvoterevent.SelectColumn(sqlvoterevent.VoterId);
            sqlvoterevent.SelectColumn(sqlvoterevent.ResponseTypeId);
            sqlvoterevent.SelectColumn(sqlvoterevent.ParticipantRoleType);
            sqlvoterevent.SelectColumn(sqlvoterevent.Comment);
            sqlvoterevent.SelectColumn(sqlvoterevent.DateCreated);
            sqlvoterevent.SelectColumn(sqlvoterevent.DateResponded);
            sqlvoterevent.SelectColumn(sqlvoterevent.DidTheyActuallyAttendId);
            sqlvoterevent.SelectColumn(sqlvoterevent.User001);
            sqlvoterevent.SelectColumn(sqlvoterevent.User002);
            sqlvoterevent.SelectColumn(sqlvoterevent.User003);
            sqlvoterevent.SelectColumn(sqlvoterevent.User004);
            // The voter's contact id and name fields are read through the outer voter join.
            sqlvoterevent.SelectColumn(sqlvoterevent.sqlvoter.ContactId);
            sqlvoterevent.SelectColumn(sqlvoterevent.sqlvoter.LastName);
            sqlvoterevent.SelectColumn(sqlvoterevent.sqlvoter.FirstName);
            sqlvoterevent.SelectColumn(sqlvoterevent.sqlvoter.MiddleName);
            sqlvoterevent.SelectColumn(sqlvoterevent.sqlevent.EventId);
            sqlvoterevent.SelectColumn(sqlvoterevent.sqlevent.EventName);
        }
        //
        public override void Update_Before(ExtCore_SqlConn sqlconn)
		{
			//BEFORE update, perform any pre-tasks... 
            //
			if(CreateNewFlag)
            {
                // Only new records get these values, because event and voter cannot change once a
                // record exists. EventId relies on Validate having stored the combo's id.
                sqlvoterevent.sqlevent.EventName.Text = ctlEvents.SelectedText;
                sqlvoterevent.EventId.Data = EventId;
                // DateCreated is stamped here, at save time, rather than when the card opened.
                sqlvoterevent.DateCreated.Data = DateTime.Now;
                sqlvoterevent.VoterId.Data = VoterId;
            }
		}
        //
        public override int Validate()
        {
            // Returns 1 to stop the save and 0 to let it proceed. Existing records skip both
            // checks.
            if(CreateNewFlag)
            {
                if (ctlEvents.SelectedIndex == -1)
                {
                    MessageBox.Show("Please select an event");
                    return 1;
                }
                //
                EventId = ctlEvents.GetId();
                // Refuses a second participation row for the same voter and event pair.
                if (TrlCore_SqlTable_EventVoter.IfExists(context, null, VoterId, EventId))
                {
                    MessageBox.Show("Even participant record already exists.");
                    return 1;
                }
            }
            return 0;
        }
    }    
}
