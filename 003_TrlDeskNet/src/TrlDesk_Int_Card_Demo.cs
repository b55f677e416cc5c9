// $ <i>Class</i> - TrlDesk_Int_Card_Demo.cs
//   Filter:     Window Display for Demos - TrailBlazer

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using SysDataVis = System.Windows.Forms.DataVisualization;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    /// <summary>
    /// Shows and edits one demo booking in a card window: for a new demo the user picks a day and a
    /// free slot (or an "Other" time for a single demonstrator); for a saved demo the card shows
    /// its time, status, product and meeting details. Read loads the demo row with its joined
    /// appointment and voter, plus its participant rows, before PrepareControls builds the controls
    /// for whichever mode applies. On save, ErrorsFound records the chosen slot in AppointmentID,
    /// Insert_Main books or claims that appointment, creates a GoToMeeting through the API, and
    /// writes the demo, participants and a log entry inside the caller's transaction. Confirmation
    /// emails follow after commit. Menu handlers create or delete the meeting, or send day-of-demo
    /// messages, each in its own audit transaction, and ActionDelete frees the appointment before
    /// it removes the demo and its participants.
    /// </summary>
    public class TrlDesk_Int_Card_Demo : TrlDesk_Panel_Card
    {
        // Controls
        public ExtDesk_CheckBox ctlExcludeFromMetrics;
        /// <summary>
        /// In declared order the three demonstrator checkboxes stand for voter ids 40841, 37 and
        /// 461; they exist only in new-demo mode, filter which slots are listed and bolded, and
        /// pick the demonstrator when an "Other" time is booked.
        /// </summary>
        public ExtDesk_CheckBox ctlJoel;
        public ExtDesk_CheckBox ctlJim;
        public ExtDesk_CheckBox ctlMark;
        public ExtDesk_ComboBox ctlDemonstrator;
        public ExtDesk_ComboBox ctlProduct;
        public ExtDesk_ComboBox ctlStatus;
        /// <summary>
        /// Created only when the "Other" radio button is clicked and set to null whenever another
        /// slot is chosen or the slot list is rebuilt, so a non-null value means the user wants a
        /// custom time.
        /// </summary>
        public ExtDesk_DateTimePicker ctlOtherTime;
        public ExtDesk_GroupBox GroupboxDemoTimes;
        public ExtDesk_LinkLabel ctlGoToMeetingURL;
        public ExtDesk_MonthCalendar ctlCalendar;
        /// <summary>
        /// Holds one radio button per listed slot, plus the "Other" picker while it is shown;
        /// ErrorsFound scans these controls to find the selection.
        /// </summary>
        public ExtDesk_Panel PanelDemoTimes;
        public ExtDesk_RadioButton ctlHeld;
        public ExtDesk_RadioButton ctlOpen;
        public ExtDesk_RichTextPanel ctlNote;
        public ExtDesk_TabPage TabpageNotes;
        public ExtDesk_TabPage TabpageParticipants;
        public ExtDesk_TextBox ctlDemoTime;
        public ExtDesk_TextBox ctlGoToMeetingID;

        // Data
        public int AppointmentID;
        /// <summary>
        /// Drives the initial slot load and the default demonstrator in PrepareControls, and is
        /// copied onto the new demo's ProductId; any value that is not one of the listed product
        /// codes falls to the default branch.
        /// </summary>
        public int ProductID;
        /// <summary>
        /// BaseDate and LimitDate bound every LoadAppointments call; PrepareDateRange fills both
        /// before the first load.
        /// </summary>
        public DateTime BaseDate;
        /// <summary>
        /// The day whose slots are currently listed; OnClickDemoTime uses it to seed the "Other"
        /// time picker at 9:00 on that day.
        /// </summary>
        public DateTime CurrentDate;
        public DateTime LimitDate;

        /// <summary>
        /// Created in Read; its participant table becomes sqldemoparticipant, so the grid and the
        /// save logic share the same rows.
        /// </summary>
        public TrlDesk_DataGridUnit_DemoParticipant ctlParticipants;
        public TrlDesk_GridPanel_Log_Email GridPanelLogEmail;
        public TrlDesk_GridPanel_Log GridPanelLog;
        /// <summary>
        /// The caller's demo table; after a successful insert a new row copied from sqldemomain is
        /// added to it, so the parent list shows the demo without reloading.
        /// </summary>
        public TrlCore_SqlTable_Demo sqldemocaller;
        public TrlCore_SqlTable_Demo sqldemomain;
        public TrlCore_SqlTable_DemoParticipant sqldemoparticipant;
        /// <summary>
        /// Candidate slots loaded by TrlCore_ScheduleDemo.LoadAppointments; each row supplies a
        /// radio button label, its AppointmentId tag and a bolded calendar day.
        /// </summary>
        public TrlCore_SqlTable_Appointment sqlappointmentoptions;
        public TrlCore_SqlTable_EmailMessage sqlemailmessage;
        public TrlCore_SqlTable_Log sqllog;
        /// <summary>
        /// Filled by SqlRead in Insert_Main before GetDemonstratorName and the notification emails
        /// read its name and address fields.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoterdemonstrator;
        /// <summary>
        /// Supplies the organization's name for appointment subjects, its ContactId for the demo's
        /// VoterId and the log owner; it must be loaded before Insert_Main runs.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoterorganization;
        /// <summary>
        /// Source rows for LoadNewParticipants; only related voters with an email address become
        /// participants.
        /// </summary>
        public TrlCore_SqlTable_VoterRelation sqlvoterrelation;

        /// <summary>
        /// Hides the inherited member so callers see base.context typed as TrlCore_Context, without
        /// storing a second reference.
        /// </summary>
        public new TrlCore_Context context
        {
            get { return base.context; }
        }

        // Initialization

        public TrlDesk_Int_Card_Demo(TrlCore_Context context, Object objOwner) : base(context, objOwner)
        {
            // The main demo table is created here, before Read, because Read configures its joins
            // and columns on this instance and the base class uses it as sqltable.
            sqldemomain = new TrlCore_SqlTable_Demo(context);
            WindowId = 52132;
            WindowPreferenceVersion = 1;

            IncludeTabControl = true;
            ShowSaveButton = true;
            ShowSaveAndCloseButton = true;
            ShowDeleteButton = true;
            sqltable = (ExtCore_SqlTable)sqldemomain;
        }

        // Actions

        public override void ActionApply()
        {
            // Stops before StandardApply when no slot is selected, so nothing is copied onto the
            // business object for an incomplete new demo.
            if (ErrorsFound())
                return;

            // Copy dialog data onto business object
            StandardApply();

            int logonuser = context.global.LogonUserIdFromVoterTable;
            // Only for logon users 40841 and 461, which are the same voter ids used for two of the
            // demonstrators; when GetNextDemoTime returns nonzero and the next time falls today, a
            // warning shows it in 12-hour form.
            if (logonuser == 461 || logonuser == 40841)
            {
                int retcode = TrlCore_SqlTable_Demo.GetNextDemoTime(context, null, logonuser, sqldemomain.StartTime.Data, out DateTime nexttime);
                if (retcode != 0)
                {
                    if (nexttime.Date == DateTime.Now.Date)
                        ExtCore_Util.DisplayWarning(context, "Your next demo today is at " + nexttime.ToString("hh:mm tt"));
                }
            }
        }

        public override void ActionDelete()
        {
            DialogResult dialog_result;
            ExtCore_SqlConn sqlconn = null;

            // Nothing is touched until the user confirms; Cancel leaves the demo, its meeting and
            // its appointment as they are.
            dialog_result = ExtDesk_MessageBox.VerifyIntent(this, sqldemomain.GetDescription() + " will be deleted.");
            if (dialog_result != DialogResult.OK)
                return;

            // A local table used only to detach email messages; within this method it hides the
            // sqlemailmessage field.
            TrlCore_SqlTable_EmailMessage sqlemailmessage = new TrlCore_SqlTable_EmailMessage(context);
            sqlemailmessage.SelectColumn(sqlemailmessage.DemoParticipantId);

            // Message to voter about which demo was cancelled.
            //
            string sendername = sqldemomain.StartTime.Data.ToString("MM/dd/yyyy hh:mm tt") + " demo cancelled ";
            // Sender name, subject and address are taken from the joined appointment voter now,
            // because the rows they come from are deleted or freed below.
            string subject = sqldemomain.StartTime.Data.ToString("MM/dd/yyyy hh:mm tt") + " demo with " +
                sqldemomain.sqlappointment.sqlvoter.FirstName.Text + " cancelled.";
            string emailaddr = sqldemomain.sqlappointment.sqlvoter.EmailAddress.Text;
            int contactid = sqldemomain.sqlappointment.sqlvoter.ContactId.Data;

            // Delete GoToMeeting
            ExtCore_GoToMeeting_API api = new ExtCore_GoToMeeting_API(context);
            // The meeting is deleted through the API before the database transaction opens, using
            // the demonstrator's organizer token, so a rollback afterwards does not bring the
            // meeting back.
            api.SetOrganizerToken(null, sqldemomain.sqlappointment.EmployeeID_VoterId.Data);
            api.DeleteMeetingV2(sqldemomain.GoToMeetingId.Text, sqldemomain.sqlappointment.EmployeeID_VoterId.Data);

            // Delete records
            sqldemomain.BeginAuditTran(ref sqlconn, sqldemomain.TableId, sqldemomain.DemoId.Data, "Delete demo: " + sqldemomain.GetDescription());
            // A demo without an appointment aborts the delete inside the open transaction, since
            // FreeAppointment reads the appointment by this id.
            if (sqldemomain.AppointmentId.Data == 0)
                throw new ExtCore_Exception();
            // Returns the slot to the open pool and nulls the demo's AppointmentId on the
            // in-memory row before the demo is deleted.
            FreeAppointment(sqlconn);

            // For each participant row, every email message pointing at that participant gets a
            // null DemoParticipantId, so the messages outlive the participant rows deleted next.
            for (int i = 0; i < sqldemoparticipant.dtable.Rows.Count; i++)
            {
                sqldemoparticipant.GetData(i);
                sqlemailmessage.SqlInitialize();
                sqlemailmessage.DemoParticipantId.NullValue = true;
                sqlemailmessage.AltWhere(sqlemailmessage.DemoParticipantId, "=", sqldemoparticipant.DemoParticipantId.Data);
                sqlemailmessage.SqlUpdate(sqlconn);
            }
            // Participants are removed before the demo itself, then the audit transaction commits
            // all the steps together.
            sqldemoparticipant.DeleteRowsForDemo(sqlconn, sqldemomain.DemoId.Data);

            sqldemomain.SqlDelete(sqlconn, sqldemomain.DemoId.Data);
            sqldemomain.CommitAuditTran(ref sqlconn);

            // Update original data row
            if (CallerDataRow != null)
                CallerDataRow.Delete();
            // Send notices
            try
            {
                TrlCore_Util.EmailFromLogonUser(context, emailaddr, sendername, subject, true);
                // The fixed internal address always receives a copy; the check stops it getting
                // the same notice twice when it is also the demo voter's address.
                if (emailaddr != TrlCore_EmailAddress.Joel)
                    TrlCore_Util.EmailFromLogonUser(context, TrlCore_EmailAddress.Joel, sendername, subject, true);
            }
            catch (ExtCore_Exception_EmailSendError ex)
            {
                ExtDesk_MessageBox.DisplayError("Demo was deleted, but we received an error in ActionDelete sending emails -- error = " + ex.GetMessage());
            }

            // Set flags so parent knows to refresh its data display
            DeleteOccurred = true;

            // Leave
            ReturnToParentForm(DialogResult.OK);
        }

        /// <summary>
        /// Rebuilds the slot list for one day. It reloads the slot table with product 0 (open or
        /// held slots depending on the radio button), refreshes bolding, then adds a radio button
        /// for each slot on that day whose demonstrator is checked, and an "Other" option when the
        /// rules allow. The datetime must be a bare date, since it is compared with
        /// StartTime.Data.Date.
        /// </summary>
        public void CreateDemoTimeControls(DateTime datetime)
        {
            string html;
            string timestring;
            ExtDesk_Layout layout;
            ExtDesk_RadioButton radiobutton;

            // Passing true loads open slots and false loads held ones; the product filter of 0
            // differs from the ProductID used at startup.
            if (ctlOpen.Checked)
                TrlCore_ScheduleDemo.LoadAppointments(context, sqlappointmentoptions, true, 0, BaseDate, LimitDate);
            else
                TrlCore_ScheduleDemo.LoadAppointments(context, sqlappointmentoptions, false, 0, BaseDate, LimitDate);

            // Bolding is refreshed from the newly loaded rows, so toggling a demonstrator or
            // Open/Held changes which days stand out.
            SetBoldedDates();

            CurrentDate = datetime;
            GroupboxDemoTimes.Text = "Available demo times for " + datetime.ToString("ddd, MMM dd");
            PanelDemoTimes.Controls.Clear();
            // Controls.Clear already removed any picker, so the field is reset to keep Insert_Main
            // from reading a control that is no longer shown.
            ctlOtherTime = null;
            layout = PanelDemoTimes.OpenLayout();

            for (int i = 0; i < sqlappointmentoptions.dtable.Rows.Count; i++)
            {

                sqlappointmentoptions.GetData(i);
                // Skips slots on other days; for example, with datetime at midnight on a Tuesday,
                // a slot at 10:00 that Tuesday passes while any Wednesday slot is skipped.
                if (sqlappointmentoptions.StartTime.Data.Date != datetime)
                    continue;

                // Slots of an unchecked known demonstrator are skipped; slots of any other voter
                // id fall through the switch and are always listed.
                switch (sqlappointmentoptions.EmployeeID_VoterId.Data)
                {
                    case 40841:
                        if (!ctlJoel.Checked)
                            continue;
                        break;
                    case 461:
                        if (!ctlMark.Checked)
                            continue;
                        break;
                    case 37:
                        if (!ctlJim.Checked)
                            continue;
                        break;
                }

                // Create the radio button and add it to the panel
                html = sqlappointmentoptions.StartTime.Data.ToString("hh:mm tt");
                // The label is the start time, " CST [", the demonstrator's label and "]", e.g. a
                // 10:00 slot for voter 37 that is political only reads "10:00 AM CST [name]
                // [Political]"; a voter id outside the three shows "???".
                html += " CST [";
                switch (sqlappointmentoptions.EmployeeID_VoterId.Data)
                {
                    case 40841:
                        html += "Alex";
                        break;
                    case 461:
                        html += "Sam";
                        break;
                    case 37:
                        html += "Pat";
                        break;
                    default:
                        html += "???";
                        break;
                }
                html += "]";
                // A tag is added only when exactly one of the two availability flags is set; slots
                // open to both kinds of demo, or to neither, get no tag.
                if (sqlappointmentoptions.AvailableForPoliticalDemo.Data)
                {
                    if (!sqlappointmentoptions.AvailableForNonProfitDemo.Data)
                        html += " [Political]";
                }
                else
                {
                    if (sqlappointmentoptions.AvailableForNonProfitDemo.Data)
                        html += " [Non-Profit]";
                }
                radiobutton = layout.CreateRadioButton(html, 180);
                // Pulls the next control up 5 pixels so the radio buttons sit closer together.
                layout.y = layout.y - 5;
                // The tag carries the appointment id that ErrorsFound copies into AppointmentID;
                // real slots have nonzero ids, so 0 is free to mark "Other".
                radiobutton.Tag = sqlappointmentoptions.AppointmentId.Data;
                radiobutton.RegisterClick(OnClickDemoTime);
            }

            // Option for other time
            int signincount = 0;
            if (ctlJoel.Checked)
                signincount++;
            if (ctlMark.Checked)
                signincount++;
            if (ctlJim.Checked)
                signincount++;
            // "Other" is offered only when exactly one demonstrator is checked and open slots are
            // shown, because Insert_Main takes the demonstrator for a custom time from the single
            // checked box.
            if (signincount == 1)
            {
                if (ctlOpen.Checked)
                {
                    timestring = "Other ";
                    if (ctlJoel.Checked)
                        timestring = "Other [Alex]";
                    else if (ctlMark.Checked)
                        timestring = "Other [Sam]";
                    else if (ctlJim.Checked)
                        timestring = "Other [Pat]";
                    else
                        throw new ExtCore_Exception();

                    radiobutton = layout.CreateRadioButton(timestring, 180);
                    layout.y = layout.y - 5;
                    // Tag 0 tells OnClickDemoTime to show the time picker and leaves AppointmentID
                    // at 0, so Insert_Main books a new appointment.
                    radiobutton.Tag = 0;
                    radiobutton.RegisterClick(OnClickDemoTime);
                }
            }
            // Closing the layout finishes placement of the buttons added since OpenLayout.
            PanelDemoTimes.CloseLayout();
        }

        public void CreatePage_Notes()
        {
            TabpageNotes = CreateTabPage("Notes", 48243);
            ExtDesk_Layout layout = TabpageNotes.OpenLayout();
            // The note editor is bound to the joined appointment's Description, so edits flow to
            // that field and Update_Before writes them for a saved demo.
            ctlNote = layout.CreateRichTextPanel(500, 200, sqldemomain.sqlappointment.Description);
            TabpageNotes.CloseLayout();
        }

        public void CreatePage_Participants()
        {
            TabpageParticipants = CreateTabPage("Participants", 48242);
            // ctlParticipants must already exist, which Read guarantees by creating it before
            // PrepareControls runs.
            TabpageParticipants.PlaceControl(ctlParticipants);
        }

        /// <summary>
        /// Only a new demo needs a slot: the loop stops at the first checked radio button and
        /// stores its tag in AppointmentID. If none is checked the index reaches Controls.Count,
        /// e.g. 3 buttons with none checked leaves i at 3, and an error is shown.
        /// </summary>
        public override bool ErrorsFound()
        {
            if (CreateNewFlag)
            {
                ExtDesk_RadioButton radiobutton;
                int i;
                for (i = 0; i < PanelDemoTimes.Controls.Count; i++)
                {
                    radiobutton = (ExtDesk_RadioButton)PanelDemoTimes.Controls[i];
                    if (radiobutton.Checked)
                    {
                        AppointmentID = Convert.ToInt32(radiobutton.Tag);
                        break;
                    }
                }
                // Reaching the end of the loop without a break means no selection; returning true
                // blocks saving.
                if (i == PanelDemoTimes.Controls.Count)
                {
                    ExtDesk_Util.DisplayError("Please select an available demo time.");
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the demo's appointment on the given connection and turns it back into an open
        /// slot: category 7, subject "Demo [label] - Open" keyed by the demonstrator's voter id,
        /// and an empty description. Insert_Main instead sets category 9 when it books a slot.
        /// </summary>
        public void FreeAppointment(ExtCore_SqlConn sqlconn)
        {
            TrlCore_SqlTable_Appointment sqlappointment = new TrlCore_SqlTable_Appointment(context);
            sqlappointment.SelectColumn(sqlappointment.AppointmentId);
            sqlappointment.SelectColumn(sqlappointment.AppointmentCategoryId);
            sqlappointment.SelectColumn(sqlappointment.Subject);
            sqlappointment.SelectColumn(sqlappointment.Description);
            sqlappointment.SelectColumn(sqlappointment.EmployeeID_VoterId);
            sqlappointment.SqlRead(sqlconn, sqldemomain.AppointmentId.Data);
            // Only the five selected columns are read, so SqlUpdate writes back just these fields.
            sqlappointment.AppointmentCategoryId.Data = 7;
            switch (sqlappointment.EmployeeID_VoterId.Data)
            {
                case 40841:
                    sqlappointment.Subject.Text = "Demo [Alex] - Open";
                    break;
                case 461:
                    sqlappointment.Subject.Text = "Demo [Sam] - Open";
                    break;
                case 37:
                    sqlappointment.Subject.Text = "Demo [Pat] - Open";
                    break;
                default:
                    sqlappointment.Subject.Text = "Demo [???] - Open";
                    break;
            }
            sqlappointment.Description.Text = "";
            sqlappointment.SqlUpdate(sqlconn, sqlappointment.AppointmentId.Data);
            // Clears the demo's link in memory; ActionDelete then deletes that demo row, so the
            // null is not written anywhere.
            sqldemomain.AppointmentId.NullValue = true;
        }

        /// <summary>
        /// Prefers the nickname and falls back to the first name when the nickname is empty;
        /// sqlvoterdemonstrator must have been read first, or both fields hold whatever the table
        /// last loaded.
        /// </summary>
        public string GetDemonstratorName()
        {
            string demonstratorname = sqlvoterdemonstrator.NickName.Text;
            if (demonstratorname == "")
                demonstratorname = sqlvoterdemonstrator.FirstName.Text;
            return demonstratorname;
        }

        public string GetGoToMeetingAdminPassword()
        {
            return "<ADMIN_PASSWORD>";
        }

        public string GetGoToMeetingAdminUser()
        {
            return "demoadmin";
        }

        /// <summary>
        /// Text recorded with the save transaction: a fixed phrase for new demos, otherwise
        /// "Updated demo: " plus the demo description.
        /// </summary>
        public override string GetTransactionDescription()
        {
            if (CreateNewFlag)
                return "Book Demo Appointment";
            else
                return "Updated demo: " + sqldemomain.GetDescription();
        }

        /// <summary>
        /// Runs after the insert is committed: adds a copy of the new demo to the caller's table
        /// and sends the confirmation messages that Insert_Main created. A send error is shown, and
        /// the demo stays saved.
        /// </summary>
        public override void Insert_AfterTransactionCommitted()
        {
            sqldemocaller.SqlInitialize();
            sqldemocaller.CopySelected(sqldemomain);
            sqldemocaller.Include.Data = true;
            // Include is set before the row is created, so the new row shows as included in the
            // caller's table.
            sqldemocaller.CreateDataRow();

            try
            {
                TrlCore_ScheduleDemo.SendConfirmationMessages(context, sqldemomain, sqldemoparticipant, true);
            }
            catch (ExtCore_Exception_EmailSendError ex)
            {
                ExtDesk_MessageBox.DisplayError(this, "Demo was created, but we received an error in Insert_AfterTransactionCommitted when sending an email message -- error = " + ex.GetMessage());
            }
        }

        /// <summary>
        /// Books the demo inside the caller's transaction. It inserts or claims the appointment,
        /// fills the demo fields, creates the GoToMeeting, then inserts the demo and its included
        /// participants, writes a log entry and sends notices. Field order matters: VoterId and
        /// StartTime must be set on sqldemomain before ScheduleGoToMeeting reads them.
        /// </summary>
        public override void Insert_Main(ExtCore_SqlConn sqlconn)
        {
            int demonstratorvoterid;
            string body;
            string subject;
            string sendername;
            TrlCore_SqlTable_Appointment sqlappointmentUpdate;
            bool confirmationmessages_created = false;
            sqlappointmentUpdate = new TrlCore_SqlTable_Appointment(context);
            sqlappointmentUpdate.SelectColumn(sqlappointmentUpdate.AppointmentId);
            sqlappointmentUpdate.SelectColumn(sqlappointmentUpdate.AppointmentCategoryId);
            sqlappointmentUpdate.SelectColumn(sqlappointmentUpdate.EmployeeID_VoterId);
            sqlappointmentUpdate.SelectColumn(sqlappointmentUpdate.ReminderDate);
            sqlappointmentUpdate.SelectColumn(sqlappointmentUpdate.Subject);
            sqlappointmentUpdate.SelectColumn(sqlappointmentUpdate.Description);
            sqlappointmentUpdate.SelectColumn(sqlappointmentUpdate.StartTime);
            sqlappointmentUpdate.SelectColumn(sqlappointmentUpdate.EndTime);
            // These columns limit what SqlRead fills and what SqlUpdate writes for the appointment
            // below.
            sqlappointmentUpdate.SelectColumn(sqlappointmentUpdate.CreationTime);

            // Book appointment, if needed
            if (AppointmentID == 0)
            {
                // An "Other" time needs a demonstrator from the checkboxes; the first checked one
                // wins, and an exception is thrown if none is checked.
                demonstratorvoterid = 0;
                if (ctlJoel.Checked)
                    demonstratorvoterid = 40841;
                else if (ctlMark.Checked)
                    demonstratorvoterid = 461;
                else if (ctlJim.Checked)
                    demonstratorvoterid = 37;
                else
                    throw new ExtCore_Exception();
                // Read demonstrator name.
                sqlvoterdemonstrator.SqlRead(sqlconn, demonstratorvoterid);
                string demonstratorname = GetDemonstratorName();
                // Write appointment record
                sqlappointmentUpdate.CreationTime.Data = DateTime.Now;
                // A custom slot lasts one hour from the picked time, e.g. 09:00 to 10:00 on the
                // day shown in the calendar.
                sqlappointmentUpdate.StartTime.Data = ctlOtherTime.Value;
                sqlappointmentUpdate.EndTime.Data = ctlOtherTime.Value.AddHours(1);
                sqlappointmentUpdate.EmployeeID_VoterId.Data = demonstratorvoterid;
                // Category 9 is used for a booked demo appointment, both here and when claiming an
                // existing slot.
                sqlappointmentUpdate.AppointmentCategoryId.Data = 9;
                sqlappointmentUpdate.Subject.Text = "Demo [" + demonstratorname + "] - " + sqlvoterorganization.FirstName.Text + " " + sqlvoterorganization.LastName.Text;
                // TrimEnd drops the trailing space left when the organization's last name is
                // empty, e.g. "Demo [X] - Acme " becomes "Demo [X] - Acme".
                sqlappointmentUpdate.Subject.Text = sqlappointmentUpdate.Subject.Text.TrimEnd();
                if (ctlNote.Text != "")
                    sqlappointmentUpdate.Description.Text = ctlNote.Text;
                sqlappointmentUpdate.SqlInsert(sqlconn);
                AppointmentID = sqlappointmentUpdate.AppointmentId.Data;
            }
            // Else update appointment record
            else
            {
                // An existing slot must still be readable; a nonzero return throws, which aborts
                // the caller's transaction.
                int retcode = sqlappointmentUpdate.SqlRead(sqlconn, AppointmentID);
                if (retcode != 0)
                    throw new ExtCore_Exception();
                demonstratorvoterid = sqlappointmentUpdate.EmployeeID_VoterId.Data;
                // Read demonstrator name.
                sqlvoterdemonstrator.SqlRead(sqlconn, demonstratorvoterid);
                string demonstratorname = GetDemonstratorName();
                // Write appointment record
                sqlappointmentUpdate.AppointmentCategoryId.Data = 9;
                sqlappointmentUpdate.Subject.Text = "Demo [" + demonstratorname + "] - " + sqlvoterorganization.FirstName.Text + " " + sqlvoterorganization.LastName.Text;
                sqlappointmentUpdate.Subject.Text = sqlappointmentUpdate.Subject.Text.TrimEnd();
                if (ctlNote.Text != "")
                    sqlappointmentUpdate.Description.Text = ctlNote.Text;
                sqlappointmentUpdate.SqlUpdate(sqlconn, sqlappointmentUpdate.AppointmentId.Data);
            }
            // Both branches end with AppointmentID pointing at the booked appointment; the demo is
            // linked to it and to the organization, takes its start time and gets status 48226,
            // which LoadStatus lists as "Scheduled".
            sqldemomain.AppointmentId.Data = AppointmentID;
            sqldemomain.VoterId.Data = sqlvoterorganization.ContactId.Data;
            sqldemomain.StartTime.Data = sqlappointmentUpdate.StartTime.Data;
            sqldemomain.Status.Data = 48226;

            // Schedule GoToMeeting
            List<ExtCore_GoToMeeting_CreateMeetingResponseData> multimeeting = ScheduleGoToMeeting(sqlconn, demonstratorvoterid);

            // A list of more than one entry is handled as a failure: an alert goes to the fixed
            // internal address and the method returns without inserting the demo or participants,
            // leaving only the appointment write.
            if (multimeeting.Count > 1)
            {
                body = "An error was encountered while attempting to set up the GoToMeeting.  The demo has been booked in our system, but the GoToMeeting has not been created.  Nor has the prospect been sent a confirmation email.  Please take corrective action.";
                TrlCore_Util.EmailFromLogonUser(context, TrlCore_EmailAddress.Joel, "GoToMeeting error -- meeting not established", body, true);
                return;
            }

            // Notify user that GoToMeeting is created
            var singlemeeting = multimeeting[0];

            // The meeting id and join link go onto the demo before its insert, and the link is
            // appended to the appointment description, which is written again.
            sqldemomain.GoToMeetingId.Text = singlemeeting.uniqueMeetingId.ToString();
            sqldemomain.GoToMeetingLink.Text = singlemeeting.joinURL;
            sqlappointmentUpdate.Description.Text = sqlappointmentUpdate.Description.Text + "\n" + "GoToMeetingLink=" + singlemeeting.joinURL;
            sqlappointmentUpdate.SqlUpdate(sqlconn, sqlappointmentUpdate.AppointmentId.Data);

            // Create and put records
            confirmationmessages_created = true;
            // The demo row is inserted after the meeting details are set, so it carries them from
            // the start.
            sqldemomain.SqlInsert(sqlconn);
            // The joined appointment fields are synced in memory and all modified flags cleared,
            // so Update_Before and later saves do not rewrite what was just stored.
            sqldemomain.sqlappointment.AppointmentId.Data = AppointmentID;
            sqldemomain.sqlappointment.Description.Text = sqlappointmentUpdate.Description.Text;
            sqldemomain.ResetModifiedFlags();
            sqldemomain.sqlappointment.ResetModifiedFlags();
            for (int i = 0; i < sqldemoparticipant.dtable.Rows.Count; i++)
            {
                sqldemoparticipant.GetData(i);
                // Participants unticked in the grid are not saved and are not listed in the log
                // body.
                if (!sqldemoparticipant.RowIncluded)
                    continue;
                sqldemoparticipant.DemoId.Data = sqldemomain.DemoId.Data;
                sqldemoparticipant.SqlInsert(sqlconn);
                // Marking the generated id as modified makes SetData copy it back into the grid
                // row, so later steps see the stored participant id.
                sqldemoparticipant.DemoParticipantId.Modified = true;
                sqldemoparticipant.SetData();
            }

            // Logging
            subject = "";
            // A demo starting today gets a "** DEMO TODAY -> " prefix, and the same subject is
            // reused as the email sender name below.
            if (sqldemomain.StartTime.Data.Date == DateTime.Now.Date)
                subject = "** DEMO TODAY -> ";
            subject += "Demo scheduled with ";
            subject += sqlvoterdemonstrator.FirstName.Text;
            subject = subject + " for " + sqlappointmentUpdate.StartTime.Data.ToString();
            body = subject + "\n\n";

            body = body + "  Organization = " + sqlvoterorganization.FirstName.Text + "\n\n";
            body = body + "  GotoMeeting Link = " + singlemeeting.joinURL + "\n\n";
            body += "  Participants: \n\n";
            for (int i = 0; i < sqldemoparticipant.dtable.Rows.Count; i++)
            {
                sqldemoparticipant.GetData(i);
                if (!sqldemoparticipant.RowIncluded)
                    continue;
                body = body + "    " + sqldemoparticipant.sqlvoter.GetFirstLast() + " Email:" + sqldemoparticipant.sqlvoter.EmailAddress.Text + "\n";
            }
            // The log record is owned by the organization (owner type 6022) and holds the full
            // body, including the join link and each included participant's name and email.
            sqllog.SqlInitialize();
            sqllog.CreateId.Data = 1;
            sqllog.DateTimeCreated.Data = DateTime.Now;
            sqllog.OwnerType.Data = 6022;
            sqllog.OwnerId.Data = sqlvoterorganization.ContactId.Data;
            sqllog.LogTypeId.Data = 1;
            sqllog.Content.Text = body;
            sqllog.SqlInsert(sqlconn);
            sqllog.CreateDataRow();
            // AcceptChanges marks the new log row as already saved, so the data table does not
            // treat it as pending.
            sqllog.dtable.AcceptChanges();
            if (GridPanelLog != null)
            {
                // Clearing InitialPositionSet forces the log grid to reposition and show the new
                // entry.
                GridPanelLog.InitialPositionSet = false;
                GridPanelLog.SetInitialPosition();
            }

            // Provide feedback
            sendername = subject;
            try
            {
                TrlCore_Util.EmailFromLogonUser(context, TrlCore_EmailAddress.Joel, sendername, body, true);
                // The second internal copy is skipped when the demonstrator is voter 37; the
                // demonstrator always gets a copy at their own address.
                if (sqlvoterdemonstrator.ContactId.Data != 37)
                    TrlCore_Util.EmailFromLogonUser(context, TrlCore_EmailAddress.Jim, sendername, body, true);
                TrlCore_Util.EmailFromLogonUser(context, sqlvoterdemonstrator.EmailAddress.Text, sendername, body, true);
                // Confirmation messages are created inside the try, after the three sends, so an
                // EmailSendError from one of those sends jumps past this call.
                if (confirmationmessages_created)
                    Insert_Main_CreateConfirmationMessages(sqlconn, sqlappointmentUpdate);
            }
            catch (ExtCore_Exception_EmailSendError ex)
            {
                ExtDesk_MessageBox.DisplayError(this, "Demo was created, but we received an error in Insert_Main when sending an email message -- error = " + ex.GetMessage());
            }
        }

        /// <summary>
        /// Creates the confirmation email records on the open connection from the product,
        /// demonstrator, appointment, demo and participants, then refreshes the email log grid if
        /// one is attached.
        /// </summary>
        public void Insert_Main_CreateConfirmationMessages(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Appointment sqlappointmentUpdate)
        {
            TrlCore_ScheduleDemo.CreateConfirmationMessages(context, sqlconn, ProductID,
                sqlvoterdemonstrator, sqlappointmentUpdate, sqldemomain, sqldemoparticipant, sqlemailmessage, true);
            if (GridPanelLogEmail != null)
            {
                GridPanelLogEmail.InitialPositionSet = false;
                GridPanelLogEmail.SetInitialPosition();
            }
        }

        /// <summary>
        /// Adds a participant row for each related voter that has an email address and no row yet,
        /// matched by ContactId, so calling it again adds no duplicates.
        /// </summary>
        public void LoadNewParticipants()
        {
            for (int i = 0; i < sqlvoterrelation.dtable.Rows.Count; i++)
            {
                sqlvoterrelation.GetData(i);
                if (sqlvoterrelation.sqlvoterObject.EmailAddress.Text == "")
                    continue;
                // FindRow leaves drow null when no row has this voter id; a non-null drow means
                // the voter is already a participant.
                sqldemoparticipant.FindRow(sqldemoparticipant.VoterId, sqlvoterrelation.sqlvoterObject.ContactId.Data);
                if (sqldemoparticipant.drow != null)
                    continue;
                sqldemoparticipant.SqlInitialize();
                // New rows start included and copy the voter's name, email and phone fields into
                // the participant's joined voter columns so the grid can show them before saving.
                sqldemoparticipant.Include.Data = true;
                sqldemoparticipant.VoterId.Data = sqlvoterrelation.sqlvoterObject.ContactId.Data;
                sqldemoparticipant.sqlvoter.ContactId.Data = sqlvoterrelation.sqlvoterObject.ContactId.Data;
                sqldemoparticipant.sqlvoter.LastName.Text = sqlvoterrelation.sqlvoterObject.LastName.Text;
                sqldemoparticipant.sqlvoter.FirstName.Text = sqlvoterrelation.sqlvoterObject.FirstName.Text;
                sqldemoparticipant.sqlvoter.MiddleName.Text = sqlvoterrelation.sqlvoterObject.MiddleName.Text;
                sqldemoparticipant.sqlvoter.EmailAddress.Text = sqlvoterrelation.sqlvoterObject.EmailAddress.Text;
                sqldemoparticipant.sqlvoter.PhoneBus.Text = sqlvoterrelation.sqlvoterObject.PhoneBus.Text;
                sqldemoparticipant.sqlvoter.PhoneCell.Text = sqlvoterrelation.sqlvoterObject.PhoneCell.Text;
                sqldemoparticipant.sqlvoter.PhoneHome.Text = sqlvoterrelation.sqlvoterObject.PhoneHome.Text;
                sqldemoparticipant.CreateDataRow();
            }
        }

        /// <summary>
        /// Fills the product list with its display names and product codes; 43958 is the product
        /// whose default demonstrator is voter 40841 in PrepareControls.
        /// </summary>
        public void LoadProduct()
        {
            ctlProduct.Add("Campaign Manager", 43957);
            ctlProduct.Add("Non-Profit Manager", 43958);
            ctlProduct.Add("PAC Manager", 44182);
        }

        public void LoadStatus()
        {
            ctlStatus.Add("Completed", 48228);
            ctlStatus.Add("Interrupted", 48230);
            ctlStatus.Add("No Show", 48229);
            // 48226 is the status Insert_Main assigns, and the only status that keeps the Delete
            // button enabled.
            ctlStatus.Add("Scheduled", 48226);
            ctlStatus.Add("Technical Problems", 48361);
        }

        // Overrides / reactions

        public void OnCheckedChanged_Demonstrator(Object sender, EventArgs eventargs)
        {
            // Any demonstrator toggle rebuilds the slot list for the selected day, which also
            // recomputes bolded dates.
            CreateDemoTimeControls(ctlCalendar.SelectionStart);
        }

        public void OnCheckedChanged_Held(Object sender, EventArgs eventargs)
        {
            CreateDemoTimeControls(ctlCalendar.SelectionStart);
        }

        public void OnCheckedChanged_Open(Object sender, EventArgs eventargs)
        {
            CreateDemoTimeControls(ctlCalendar.SelectionStart);
        }

        /// <summary>
        /// Creates a meeting for a saved demo that has none, after confirmation, then stores its id
        /// and link in an audit transaction and shows them on the card.
        /// </summary>
        public void OnClickCreateGoToMeeting(Object sender, EventArgs eventargs)
        {
            ExtCore_SqlConn sqlconn = null;

            // A new demo gets its meeting during Insert_Main, so this is refused until the demo is
            // saved.
            if (CreateNewFlag)
            {
                ExtDesk_Util.DisplayError("This function is not relevant in this context.  It is only needed after a demo has been saved, and even then only if it was not possible to create the GoToMeeting during that save process.");
                return;
            }
            // A non-blank meeting id means a meeting already exists; a second one is not created.
            if (sqldemomain.GoToMeetingId.Text.Trim() != "")
            {
                ExtDesk_Util.DisplayError("GoToMeeting has already been created.");
                return;
            }
            DialogResult dialogresult = ExtDesk_MessageBox.VerifyIntent(this, "A GoToMeeting will be created for this demo.  Do you wish to proceed?");
            if (dialogresult != DialogResult.OK)
                return;

            // Schedule GoToMeeting
            var multimeeting = ScheduleGoToMeeting(null, sqldemomain.sqlappointment.EmployeeID_VoterId.Data);

            // Check for errors
            if (multimeeting != null && multimeeting.Count > 1)
            {
                ExtDesk_Util.DisplayError("An error was encountered while attempting to create the GoToMeeting.");
                return;
            }
            // A null list from the API is reported and nothing is written to the database.
            if (multimeeting == null)
            {
                ExtDesk_Util.DisplayError("An error was encountered while attempting to create the Meeting. The Meeting Data is null.");
                return;
            }
            // Only the first entry of the list is used.
            var singlemeeting = multimeeting[0];

            // Write GoToMeeting info onto demo in database
            sqldemomain.BeginAuditTran(ref sqlconn, 48214, sqldemomain.DemoId.Data, "Create GoToMeeting");

            // AssignIfDifferent sets the value only when it differs from the stored one before
            // SqlUpdate runs inside the transaction.
            sqldemomain.GoToMeetingId.AssignIfDifferent(singlemeeting.uniqueMeetingId.ToString());
            sqldemomain.GoToMeetingLink.AssignIfDifferent(singlemeeting.joinURL);
            sqldemomain.SqlUpdate(sqlconn, sqldemomain.DemoId.Data);

            sqldemomain.CommitAuditTran(ref sqlconn);

            // Push GotoMeeting info to Demo Card
            ctlGoToMeetingID.Text = singlemeeting.uniqueMeetingId.ToString();
            // The link label's text and target are both set, so clicking it opens the new join
            // URL.
            ctlGoToMeetingURL.Text = singlemeeting.joinURL;
            ctlGoToMeetingURL.Url = singlemeeting.joinURL;

            // Provide feedback
            ExtCore_Util.DisplayResult(context, "Operation complete - a GoToMeeting has been created for this demo.");
        }

        /// <summary>
        /// Removes the meeting through the API first, then blanks the stored id and link in an
        /// audit transaction and clears the card's fields.
        /// </summary>
        public void OnClickDeleteGoToMeeting(Object sender, EventArgs eventargs)
        {
            ExtCore_SqlConn sqlconn = null;
            string body = "";

            // Validate
            if (CreateNewFlag)
            {
                ExtDesk_Util.DisplayError("This function is not relevant in this context.  It can only be used after the demo has been saved.");
                return;
            }
            if (sqldemomain.GoToMeetingId.Text.Trim() == "")
            {
                ExtDesk_Util.DisplayError("GoToMeeting has not been created -- nothing to delete");
                return;
            }
            DialogResult dialogresult = ExtDesk_MessageBox.VerifyIntent(this, "The GoToMeeting associated with this demo will be deleted.  Do you wish to proceed?");
            if (dialogresult != DialogResult.OK)
                return;

            // Delete GoToMeeting
            ExtCore_GoToMeeting_API api = new ExtCore_GoToMeeting_API(context);
            // The API call uses the appointment's demonstrator, the same voter id whose organizer
            // token created the meeting.
            body = api.DeleteMeetingV2(sqldemomain.GoToMeetingId.Text, sqldemomain.sqlappointment.EmployeeID_VoterId.Data);

            // Write situation onto demo in database
            sqldemomain.BeginAuditTran(ref sqlconn, 48214, sqldemomain.DemoId.Data, "Delete GoToMeeting");

            // Blank values are what OnClickCreateGoToMeeting tests for, so after this the create
            // command is allowed again.
            sqldemomain.GoToMeetingId.AssignIfDifferent("");
            sqldemomain.GoToMeetingLink.AssignIfDifferent("");
            sqldemomain.SqlUpdate(sqlconn, sqldemomain.DemoId.Data);

            sqldemomain.CommitAuditTran(ref sqlconn);

            // Update controls
            ctlGoToMeetingID.Text = "";
            ctlGoToMeetingURL.Text = "";
            ctlGoToMeetingURL.Url = "";

            // Provide feedback
            ExtCore_Util.DisplayResult(context, "Operation complete - the GoToMeeting was deleted.");
        }

        /// <summary>
        /// Reacts to a slot button: tag 0 shows a time picker under the "Other" button, any other
        /// tag removes the picker if one exists. Either way the form is marked changed so the save
        /// buttons enable.
        /// </summary>
        public void OnClickDemoTime(Object sender, EventArgs eventargs)
        {
            ExtDesk_RadioButton radiobutton = (ExtDesk_RadioButton)sender;
            int appointmentid = System.Convert.ToInt32(radiobutton.Tag);

            if (appointmentid == 0)
            {
                ctlOtherTime = new ExtDesk_DateTimePicker(context);
                ctlOtherTime.Width = 80;
                ctlOtherTime.Format = DateTimePickerFormat.Custom;
                ctlOtherTime.CustomFormat = "hh:mm tt";
                ctlOtherTime.ShowUpDown = true;
                ctlOtherTime.Left = radiobutton.Left + 30;
                ctlOtherTime.Top = radiobutton.Bottom + 1;
                // The picker starts at 09:00 on CurrentDate, the day whose slots are listed, so
                // only the time has to be chosen.
                ctlOtherTime.Value = new DateTime(CurrentDate.Year, CurrentDate.Month, CurrentDate.Day, 9, 0, 0);
                PanelDemoTimes.Controls.Add(ctlOtherTime);
            }
            else
            {
                // Choosing a real slot drops the picker and its reference, so Insert_Main uses the
                // slot instead of a custom time.
                if (ctlOtherTime != null)
                {
                    PanelDemoTimes.Controls.Remove(ctlOtherTime);
                    ctlOtherTime = null;
                }
            }
            // Setting BoundControlsUpdated before SetControlButtonsEnableState lets a new demo be
            // saved even though no bound field changed.
            BoundControlsUpdated = true;
            SetControlButtonsEnableState();
        }

        public void OnClickGetAccessTokens(Object sender, EventArgs eventargs)
        {
            ExtDesk_Util.DisplayError(ExtCore_Debug.GetSourceLoc() + " - this function was never completed.  See notes in Tbz/Notes/GoToMeeting");
        }

        public string OnClickGetAccessTokens_GetUrl(string strUserID, string strPassword)
        {
            string url = "https://api.citrixonline.com/oauth/access_token?grant_type=password&userid=" + strUserID + "&password=" + strPassword + "&client_id=" + "YOUR_CLIENT_ID";
            return url;
        }

        public void OnClickGoToMeetingTokens(Object sender, EventArgs evArgs)
        {
            // The token dialog runs modally, and its resources are freed once it closes.
            TrlDesk_Compact_GoToMeeting_Token locdial = new TrlDesk_Compact_GoToMeeting_Token(context, this);
            locdial.LaunchAsModalDialog(); locdial.FreeResources();
        }

        public void OnClickReschedule(Object sender, EventArgs eventargs)
        {
            ExtDesk_Util.DisplayError("Missing logic to reschedule demo");
        }

        /// <summary>
        /// Creates day-of-demo message records (type 48378) in an audit transaction, then sends
        /// them. When no new record was created, the user is asked before everything is sent again.
        /// </summary>
        public void OnClickSendDayOfDemoMessage(Object sender, EventArgs eventargs)
        {
            ExtCore_SqlConn sqlconn = null;
            sqldemomain.BeginAuditTran(ref sqlconn, 48214, sqldemomain.DemoId.Data, "Create Day-of-Demo Messages");
            TrlCore_ScheduleDemo.CreateMessages(context, sqlconn, 48378,
                sqldemomain, sqldemoparticipant, sqlemailmessage, out int newmessagescreated);
            sqldemomain.CommitAuditTran(ref sqlconn);
            // Zero new messages means each participant already has one; declining stops before any
            // email is sent.
            if (newmessagescreated == 0)
            {
                DialogResult dialogresult = ExtDesk_MessageBox.VerifyIntent(this, "The day-of-demo message has already been sent to all demo participants.  Do you wish to send the message again?");
                if (dialogresult != DialogResult.OK)
                    return;
            }

            // Send messages
            try
            {
                // A send error is shown and the success message is skipped; the message records
                // created above stay committed.
                TrlCore_ScheduleDemo.SendMessages(context, sqldemomain, sqldemoparticipant, 48378, true);
            }
            catch (ExtCore_Exception_EmailSendError ex)
            {
                ExtDesk_MessageBox.DisplayError(this, "Error sending email messages -- error = " + ex.GetMessage());
                return;
            }

            // Feedback
            ExtCore_Util.DisplayResult(context, "The day-of-demo email message has been sent to all participants.");
        }

        public void OnDateChanged(Object sender, DateRangeEventArgs daterangeeventargs)
        {
            // Start.Date strips the time so the equality test in CreateDemoTimeControls matches
            // whole days.
            CreateDemoTimeControls(daterangeeventargs.Start.Date);
        }

        public void OnSelectedIndexChanged_Product(Object sender, EventArgs eventargs)
        {
        }

        // Private methods

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            ExtDesk_GroupBox groupbox_demonstrator = null;
            ExtDesk_GroupBox groupbox_openheld = null;

            // Resizing is allowed and the card opens at 880 by 300 pixels.
            SupportsResizing = true;
            Width = 880;
            Height = 300;
            layout.EventHandler_Activity = ActionActivity;

            // A new demo gets the slot picker layout (calendar, slot panel, demonstrator and
            // Open/Held groups, product); a saved demo gets read-only time, status, product,
            // meeting and demonstrator fields.
            if (CreateNewFlag)
            {
                //
                // Open column
                //
                layout.OpenColumn();
                layout.y = layout.y + 5;
                ctlCalendar = layout.CreateMonthCalendar();
                layout.y = layout.y + 10;
                layout.CloseColumn();

                //
                // Open column
                //
                layout.OpenColumn();
                layout.y = layout.y + 5;
                layout.x = layout.x + 43;
                GroupboxDemoTimes = layout.OpenGroup("Demo Times");

                PanelDemoTimes = layout.CreatePanel(200, 140);
                PanelDemoTimes.AutoScroll = true;
                layout.CloseGroup();
                layout.CloseColumn();

                //
                // Open column
                //
                layout.OpenColumn();
                layout.y = layout.y + 5;
                groupbox_demonstrator = layout.OpenGroup("Demonstrator");
                ctlJoel = layout.CreateCheckBox("Alex", 90);
                layout.y = layout.y - 5;
                ctlMark = layout.CreateCheckBox("Sam", 90);
                layout.y = layout.y - 5;
                ctlJim = layout.CreateCheckBox("Pat", 90);
                // The third demonstrator checkbox starts disabled, so the user cannot pick it
                // directly.
                ctlJim.Enabled = false;
                layout.CloseGroup();
                groupbox_openheld = layout.OpenGroup("Open / Held");
                ctlOpen = layout.CreateRadioButton("Open", 90);
                layout.y = layout.y - 5;
                ctlHeld = layout.CreateRadioButton("Held", 90);
                layout.y = layout.y - 5;
                layout.CloseGroup();
                layout.CloseColumn();

                layout.OpenColumn(80);
                layout.y = layout.y + 5;

                // The product combo is bound to the demo's ProductId in both modes; LoadProduct
                // fills its items after both branches.
                ctlProduct = layout.CreateComboBox("Product", 130, 255, sqldemomain.ProductId);
                layout.CloseColumn();
            }
            //
            // Update - display controls
            //
            else
            {
                layout.OpenColumn();
                layout.y = layout.y + 5;

                ctlDemoTime = layout.CreateInfoBox("Demo Time", 180, 255);
                ctlDemoTime.Text = sqldemomain.StartTime.Data.ToString("ddd, MMM dd, yyyy") + " at " +
                    sqldemomain.StartTime.Data.ToString("hh:mm tt");
                ctlStatus = layout.CreateComboBox("Status", 180, 255, sqldemomain.Status);
                ctlProduct = layout.CreateComboBox("Product", 180, 255, sqldemomain.ProductId);
                ctlGoToMeetingID = layout.CreateInfoBox("GoToMeeting ID", 100, sqldemomain.GoToMeetingId);
                layout.CreateLabel("GoToMeeting URL");
                ctlGoToMeetingURL = layout.CreateLinkLabel(sqldemomain.GoToMeetingLink.Text, 300, layout.OnClickUrl);
                ctlGoToMeetingURL.Url = sqldemomain.GoToMeetingLink.Text;
                layout.y = layout.y + 10;
                layout.CloseColumn();

                layout.OpenColumn();
                // The demonstrator combo is bound to the joined appointment's employee voter id,
                // so a change there sets the Modified flag that Update_Before checks.
                ctlDemonstrator = layout.CreateComboBox("Demonstrator", 180, 255, sqldemomain.sqlappointment.EmployeeID_VoterId);
                ctlDemonstrator.Add("Pat", 37);
                ctlDemonstrator.Add("Alex", 40841);
                ctlDemonstrator.Add("Sam", 461);
                ctlExcludeFromMetrics = layout.CreateCheckBox("Exclude from metrics (second demo, etc.)", 250, sqldemomain.ExcludeFromMetrics);
                layout.CloseColumn();
            }

            // Create tab pages
            CreatePage_Participants();
            // Tab pages are built in both modes after the main controls.
            CreatePage_Notes();

            // Finish
            if (CreateNewFlag)
            {
                // Syncing the two group heights first lets the slot group be stretched to the
                // Open/Held group's bottom edge.
                layout.SyncHeights(groupbox_demonstrator, groupbox_openheld);
                GroupboxDemoTimes.Height = groupbox_openheld.Bottom - GroupboxDemoTimes.Top;
                ctlCalendar.RegisterDateChanged(OnDateChanged);
                PanelDemoTimes.AnchorAllSides();
                // PrepareTables must run before any LoadAppointments call, because it creates
                // sqlappointmentoptions and sqlvoterdemonstrator.
                PrepareTables();
                TrlCore_ScheduleDemo.PrepareDateRange(context, ref BaseDate, ref LimitDate);
                ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - BaseDate = " + BaseDate.ToString());
                ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - LimitDate = " + LimitDate.ToString());
                // This first load uses ProductID and feeds GetFirstAvailableDate, so the calendar
                // opens on the first day with a slot.
                TrlCore_ScheduleDemo.LoadAppointments(context, sqlappointmentoptions, true, ProductID, BaseDate, LimitDate);
                DateTime firstdate = TrlCore_ScheduleDemo.GetFirstAvailableDate(context, sqlappointmentoptions);

                ctlCalendar.SelectionStart = firstdate;
                ctlCalendar.SelectionEnd = firstdate;
                // Default demonstrator by product: 43958 checks the box for voter 40841; 43957,
                // 44182 and any other value check the box for voter 461.
                switch (ProductID)
                {
                    case 43957:
                        ctlMark.Checked = true;
                        break;

                    case 44182:
                        ctlMark.Checked = true;
                        break;

                    case 43958:
                        ctlJoel.Checked = true;
                        break;

                    default:
                        ctlMark.Checked = true;
                        break;
                }
                // The demo takes the product passed to the card, so the bound combo shows it.
                sqldemomain.ProductId.Data = ProductID;
                // Handlers are registered only after the default checkbox and Open are set, so
                // those assignments do not trigger extra rebuilds; a single explicit
                // CreateDemoTimeControls call follows.
                ctlJoel.RegisterCheckedChanged(OnCheckedChanged_Demonstrator);
                ctlMark.RegisterCheckedChanged(OnCheckedChanged_Demonstrator);
                ctlJim.RegisterCheckedChanged(OnCheckedChanged_Demonstrator);
                ctlOpen.Checked = true;
                ctlOpen.RegisterCheckedChanged(OnCheckedChanged_Open);
                ctlHeld.RegisterCheckedChanged(OnCheckedChanged_Held);
                // Builds the slot list for the first available day using the defaults just set.
                CreateDemoTimeControls(firstdate);

                // Calendar limits and bolding are set once here after the slot list is built;
                // CreateDemoTimeControls later refreshes only the bolding path.
                SetBoldedDates_MinMaxDates();
                LoadNewParticipants();
            }
            // ctlStatus exists only for a saved demo; any status other than 48226 disables Delete.
            if (ctlStatus != null)
            {
                LoadStatus();
                if (sqldemomain.Status.Data != 48226)
                    DisableDeleteButton();
            }
            // Runs in both modes because ctlProduct is created in both branches.
            LoadProduct();
            ctlProduct.RegisterSelectedIndexChanged(OnSelectedIndexChanged_Product);

            // DemoId 0 means no demo row was read, so the window gets a generic title.
            if (sqldemomain.DemoId.Data == 0)
                Text = "Create New Demo Record";
            else
                Text = sqldemomain.GetDescription();
        }

        /// <summary>
        /// Adds message and meeting commands to the File menu; the token-fetch item appears only
        /// for developers.
        /// </summary>
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
            menufile.Add("Send Day-of-Demo Message", "Send Day-of-Demo Message to each participant.", ExtDesk_Icon.mail_item16, OnClickSendDayOfDemoMessage);
            menufile.CreateDivider();
            menufile.Add("Create GoToMeeting", "Create GotoMeeting.", ExtDesk_Icon.calendar16, OnClickCreateGoToMeeting);
            menufile.Add("Delete GoToMeeting", "Delete GoToMeeting", ExtDesk_Icon.account_actions16, OnClickDeleteGoToMeeting);
            menufile.CreateDivider();
            menufile.Add("Registry for GoToMeeting...", "Set TokenKeys", ExtDesk_Icon.account_actions16, OnClickGoToMeetingTokens);
            if (context.global.Developer)
                menufileinternalsi.Add("Get new GoToMeeting access codes", "GotoMeeting access codes are good for about a year.  Click here to get and save new access codes.", ExtDesk_Icon.lock16, OnClickGetAccessTokens);
        }

        /// <summary>
        /// Creates the slot table with the six columns the slot list reads, and the demonstrator
        /// voter table with the fields GetDemonstratorName and the emails use.
        /// </summary>
        public void PrepareTables()
        {
            // Appointment options public data table
            sqlappointmentoptions = new TrlCore_SqlTable_Appointment(context);
            sqlappointmentoptions.SelectColumn(sqlappointmentoptions.AppointmentId);
            sqlappointmentoptions.SelectColumn(sqlappointmentoptions.AppointmentCategoryId);
            sqlappointmentoptions.SelectColumn(sqlappointmentoptions.EmployeeID_VoterId);
            sqlappointmentoptions.SelectColumn(sqlappointmentoptions.StartTime);
            sqlappointmentoptions.SelectColumn(sqlappointmentoptions.AvailableForNonProfitDemo);
            sqlappointmentoptions.SelectColumn(sqlappointmentoptions.AvailableForPoliticalDemo);
            sqlappointmentoptions.CreateDataTable();
            sqlvoterdemonstrator = new TrlCore_SqlTable_Voter(context);
            sqlvoterdemonstrator.SelectColumn(sqlvoterdemonstrator.ContactId);
            sqlvoterdemonstrator.SelectColumn(sqlvoterdemonstrator.LastName);
            sqlvoterdemonstrator.SelectColumn(sqlvoterdemonstrator.FirstName);
            sqlvoterdemonstrator.SelectColumn(sqlvoterdemonstrator.NickName);
            sqlvoterdemonstrator.SelectColumn(sqlvoterdemonstrator.EmailAddress);
            sqlvoterdemonstrator.CreateDataTable();
        }

        /// <summary>
        /// Reschedule is disabled until the demo has been saved (DemoId 0).
        /// </summary>
        public override void PrepareToolStrip_User(ExtDesk_ToolStrip toolstrip)
        {
            toolstrip.AddSeparator();
            ExtDesk_ToolStripButton button = toolstrip.AddButton("Reschedule...", "Move demo to another time.", ExtDesk_Icon.calendar16, OnClickReschedule);
            if (sqldemomain.DemoId.Data == 0)
                button.Enabled = false;
        }

        /// <summary>
        /// Sets up the demo table's appointment and voter joins and columns, creates the
        /// participant grid, and for a nonzero id reads the demo and its participants in one
        /// grouped query. Returns 0 on success or for a new demo, and 1 with an error shown when no
        /// row is found.
        /// </summary>
        public override int Read(int intDemoID)
        {
            sqldemomain.Join_Appointment();
            sqldemomain.sqlappointment.JoinOuter_Voter();
            sqldemomain.SelectColumn(sqldemomain.DemoId);
            sqldemomain.SelectColumn(sqldemomain.AppointmentId);
            sqldemomain.SelectColumn(sqldemomain.ProductId);
            sqldemomain.SelectColumn(sqldemomain.VoterId);
            sqldemomain.SelectColumn(sqldemomain.StartTime);
            sqldemomain.SelectColumn(sqldemomain.Status);
            sqldemomain.SelectColumn(sqldemomain.GoToMeetingId);
            sqldemomain.SelectColumn(sqldemomain.GoToMeetingLink);
            sqldemomain.SelectColumn(sqldemomain.ExcludeFromMetrics);
            sqldemomain.SelectColumn(sqldemomain.sqlappointment.AppointmentId);
            sqldemomain.SelectColumn(sqldemomain.sqlappointment.Description);
            sqldemomain.SelectColumn(sqldemomain.sqlappointment.EmployeeID_VoterId);
            sqldemomain.SelectColumn(sqldemomain.sqlappointment.sqlvoter.ContactId);
            sqldemomain.SelectColumn(sqldemomain.sqlappointment.sqlvoter.FirstName);
            sqldemomain.SelectColumn(sqldemomain.sqlappointment.sqlvoter.LastName);
            sqldemomain.SelectColumn(sqldemomain.sqlappointment.sqlvoter.EmailAddress);
            sqldemomain.CreateDataTable();

            // The grid is created even for a new demo so LoadNewParticipants and Insert_Main have
            // a participant table to use.
            ctlParticipants = new TrlDesk_DataGridUnit_DemoParticipant(context);
            ctlParticipants.Prepare();
            sqldemoparticipant = ctlParticipants.sqldemoparticipant;

            // For id 0 the tables are prepared but left empty, which PrepareControls treats as a
            // new demo.
            if (intDemoID == 0)
                return 0;

            // Both reads share one integer parameter inside a single group, so demo and
            // participants are fetched together.
            SqlGroupOpen();
            ExtCore_SqlParm parm1 = SqlGroupAddParm_Integer(intDemoID);
            SqlGroupRead(sqldemomain, sqldemomain.SelectID_New(parm1));
            SqlGroupRead(sqldemoparticipant, sqldemoparticipant.SelectRowsForDemo(parm1));

            SqlGroupClose();
            // RecordID takes the DemoId just read, which stays 0 when no row matched.
            sqldemomain.RecordID = sqldemomain.DemoId.Data;
            int retcode = 0;
            if (sqldemomain.dtable.Rows.Count == 0)
            {
                ExtDesk_Util.DisplayError("Demo " + intDemoID + " not found.");
                retcode = 1;
            }
            return retcode;
        }

        /// <summary>
        /// Creates a GoToMeeting for the demo with the demonstrator as organizer. The subject
        /// carries the demo voter's name, and the meeting starts at the demo's StartTime, so both
        /// VoterId and StartTime must be set first. The list returned by CreateMeetingV2 is passed
        /// back unchanged to the callers that check it.
        /// </summary>
        public List<ExtCore_GoToMeeting_CreateMeetingResponseData> ScheduleGoToMeeting(ExtCore_SqlConn sqlconn, int intDemonstratorVoterID)
        {
            // The demonstrator is the Citrix organizer
            DateTime startdate;
            DateTime enddate;
            string subject;
            TrlCore_SqlTable_Voter sqlvoter; sqlvoter = new TrlCore_SqlTable_Voter(context);
            ExtCore_GoToMeeting_API api = new ExtCore_GoToMeeting_API(context);

            sqlvoter.SelectColumn(sqlvoter.ContactId);
            sqlvoter.SelectColumn(sqlvoter.FirstName);
            sqlvoter.SelectColumn(sqlvoter.LastName);

            // A null connection, as passed by OnClickCreateGoToMeeting, reads outside any
            // transaction.
            sqlvoter.SqlRead(sqlconn, sqldemomain.VoterId.Data);
            subject = "Trail Blazer - " + sqlvoter.FirstName.Text + " " + sqlvoter.LastName.Text;

            startdate = sqldemomain.StartTime.Data;
            // The meeting runs 70 minutes, e.g. a 14:00 start ends at 15:10.
            enddate = startdate.AddMinutes(70);

            // The organizer token is set for the demonstrator before the meeting is created.
            api.SetOrganizerToken(sqlconn, intDemonstratorVoterID);
            List<ExtCore_GoToMeeting_CreateMeetingResponseData> result = ExtCore_GoToMeeting_API.CreateMeetingV2(context,
                startdate, enddate, subject, intDemonstratorVoterID);

            return result;
        }

        /// <summary>
        /// Collects the distinct days holding a slot for a checked demonstrator, or for any voter
        /// id outside the three, into an array in first-seen order; the calendar limits are left
        /// alone.
        /// </summary>
        public void SetBoldedDates()
        {
            // Get all dates

            ExtCore_ArrayList dateshard = new ExtCore_ArrayList(context);
            for (int i = 0; i < sqlappointmentoptions.dtable.Rows.Count; i++)
            {
                sqlappointmentoptions.GetData(i);
                switch (sqlappointmentoptions.EmployeeID_VoterId.Data)
                {
                    case 40841:
                        if (!ctlJoel.Checked)
                            continue;
                        break;
                    case 461:
                        if (!ctlMark.Checked)
                            continue;
                        break;
                    case 37:
                        if (!ctlJim.Checked)
                            continue;
                        break;
                }
                // IndexOf on the date alone keeps one entry per day, however many slots that day
                // has.
                int index = dateshard.IndexOf(sqlappointmentoptions.StartTime.Data.Date);
                if (index == -1)
                    dateshard.Add(sqlappointmentoptions.StartTime.Data.Date);
            }

            // Move all dates into array that can serve as input parameter
            DateTime[] dates = new DateTime[dateshard.Count];

            for (int i = 0; i < dateshard.Count; i++)
            {
                dates[i] = (DateTime)dateshard[i];
            }
        }

        /// <summary>
        /// Sets the calendar's bolded days and its range. MinDate is today, and MaxDate is the end
        /// of the week holding the latest of today plus 90 days, the latest slot day and the
        /// selected day; both are then widened if the slot days fall outside.
        /// </summary>
        public void SetBoldedDates_MinMaxDates()
        {
            // Get all dates
            DateTime[] dates;
            ExtCore_ArrayList dateshard = new ExtCore_ArrayList(context);
            DateTime currentdatetime = DateTime.Now;

            for (int i = 0; i < sqlappointmentoptions.dtable.Rows.Count; i++)
            {
                sqlappointmentoptions.GetData(i);
                switch (sqlappointmentoptions.EmployeeID_VoterId.Data)
                {
                    case 40841:
                        if (!ctlJoel.Checked)
                            continue;
                        break;
                    case 461:
                        if (!ctlMark.Checked)
                            continue;
                        break;
                    case 37:
                        if (!ctlJim.Checked)
                            continue;
                        break;
                }
                int index = dateshard.IndexOf(sqlappointmentoptions.StartTime.Data.Date);
                if (index == -1)
                    dateshard.Add(sqlappointmentoptions.StartTime.Data.Date);
            }

            // Set min & max dates
            ctlCalendar.MinDate = currentdatetime.Date;
            // For example, with the latest slot 120 days out the limit moves from day 90 to day
            // 120, and MaxDate becomes the last day of that week.
            DateTime checklimitdate = currentdatetime.Date.AddDays(90);

            // Move all dates into array that can serve as input parameter
            dates = new DateTime[dateshard.Count];

            for (int i = 0; i < dateshard.Count; i++)
            {
                dates[i] = (DateTime)dateshard[i];
                DateTime checkdate = (DateTime)dateshard[i];
                // Tracks the latest slot day while the dates are copied into the array that
                // BoldedDates needs.
                if (checkdate > checklimitdate)
                    checklimitdate = checkdate;
            }

            // Set bolded dates
            ctlCalendar.BoldedDates = dates;

            // Shift min & max dates forward a little
            if (ctlCalendar.SelectionStart > checklimitdate)
                checklimitdate = ctlCalendar.SelectionStart;
            // Rounding up to the week's last day lets the calendar show that whole week.
            ctlCalendar.MaxDate = ExtCore_DateTime.GetLastDayOfWeek(context, checklimitdate);
            // The first and last array entries, in load order, can widen MinDate or MaxDate when
            // they fall outside the limits.
            if (dates.Length > 0)
            {
                // Expand range if needed
                if (dates[0] < ctlCalendar.MinDate)
                    ctlCalendar.MinDate = dates[0];
                DateTime lastdate = dates[dates.Length - 1];
                if (lastdate > ctlCalendar.MaxDate)
                    ctlCalendar.MaxDate = lastdate;
            }
        }

        /// <summary>
        /// For a saved demo, writes the joined appointment only when its description or
        /// demonstrator changed; new demos return at once because Insert_Main writes the
        /// appointment.
        /// </summary>
        public override void Update_Before(ExtCore_SqlConn sqlconn)
        {
            if (CreateNewFlag)
                return;
            if (sqldemomain.sqlappointment.Description.Modified || sqldemomain.sqlappointment.EmployeeID_VoterId.Modified)
                sqldemomain.sqlappointment.SqlUpdate(sqlconn, sqldemomain.sqlappointment.AppointmentId.Data);
        }

        public override int Validate()
        {
            return 0;
        }

        public override void VerifyParameters()
        {
        }
    }

}
