/*
 * Edits one appointment of a Janus Schedule in a Windows Forms panel. SetParameters stores the
 * schedule and assigns the appointment through the ScheduleAppointment property, whose setter
 * calls SetAppointment to copy the appointment's fields into the controls. While the user edits,
 * the change handlers keep start, end and Duration consistent and set Haschanged. SaveAppointment
 * copies the controls back into the appointment and persists it through the
 * TrlCore_SqlTable_Appointment held in ctlSchedule.Tag; Delete, Close, Save and Close and form
 * closing each end through ReturnToParentForm. The controls from PrepareControls and
 * PrepareToolStrip must exist before SetParameters runs, and Initialized keeps the handlers from
 * acting while SetAppointment loads values.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

using Janus.Windows.CalendarCombo;
using Janus.Windows.Schedule;

namespace TrlDeskNet
{
    /////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// TrlDesk_AppointmentAdd class contains methods that manipulate the
    ///   ScheduleAppointment object.
    /// </summary>
    public class TrlDesk_Compact_AppointmentAdd : TrlDesk_Panel_Form
    {
        // this variable is set true when the demo appointment category is changed
        // by the code as opposed to by the user.  It is intended to be used
        // to prevent the open/held flag from being set from within there.
        private bool BypassDemoOpenProcessingInCategoryChangedEvent = false;

        /// <summary>Indicates whether the appointment has been changed</summary>
        public bool Haschanged;

        /// <summary>flag to indicate the panel has been intialized.</summary>
        private bool Initialized;

        // Control variables
        private ExtDesk_CheckBox ctlAllDayEvent;
        /// <summary>
        /// The checkbox turns the reminder on and off, and OnReminderCheck enables the interval
        /// combo to match it.
        /// </summary>
        private ExtDesk_CheckBox ctlReminder;
        public ExtDesk_CheckedListDropDown ctlAdditionalParticipants;
        private ExtDesk_ComboBox ctlCategory;
        private ExtDesk_ComboBox ctlEvents;
        private ExtDesk_ComboBox ctlOwner;
        private ExtDesk_ComboBox ctlReminderCombo;
        /// <summary>
        /// SetWarningText fills this label with the recurrence and past-date text, or clears it.
        /// </summary>
        private ExtDesk_Label ctlLabelWarning;
        private ExtDesk_RadioButton ctlRadioPrivate;
        private ExtDesk_RadioButton ctlRadioPublic;

        /// <summary>
        /// Holds the appointment description; SaveAppointment writes its Text to
        /// ScheduleAppointment.Description.
        /// </summary>
        private ExtDesk_RichTextPanel ctlDescription;
        private ExtDesk_TextBox ctlLocation;
        private ExtDesk_TextBox ctlSubject;

        /// <summary>
        /// Only one of ctlClose and ctlSaveClose is created, chosen by AllowUpdate_Calendar in
        /// PrepareToolStrip.
        /// </summary>
        private ExtDesk_ToolStripButton ctlClose;

        private ExtDesk_ToolStripButton ctlContact;
        private ExtDesk_ToolStripButton ctlDelete;
        private ExtDesk_ToolStripButton ctlDuplicate;
        /// <summary>
        /// Created only when the primary database reports IsLicense; its checked state picks
        /// category 10 or 7 in OnClickHold.
        /// </summary>
        private ExtDesk_ToolStripButton ctlHold;
        private ExtDesk_ToolStripButton ctlRecurrence;
        private ExtDesk_ToolStripButton ctlSaveClose;

        /// <summary>
        /// Like ctlPolitical, this exists only when PrepareToolStrip ran with IsLicense true, yet
        /// SaveAppointment and SetDemoSubject read its Checked state.
        /// </summary>
        private ExtDesk_ToolStripButton ctlNonProfit;
        private ExtDesk_ToolStripButton ctlPolitical;

        // variables used for jscalendarControls of dates and times
        private CalendarCombo JsEndDate;

        /// <summary>
        /// Only the time of day of JsEndTime is used for the full end; the date comes from
        /// JsEndDate.
        /// </summary>
        private CalendarCombo JsEndTime;
        /// <summary>
        /// Assigned by SetParameters; its Tag holds the TrlCore_SqlTable_Appointment through which
        /// every load, save and delete in this class goes.
        /// </summary>
        private Schedule ctlSchedule = null;

        /// <summary>
        /// The start is split over two controls: JsStartDate gives the day and JsStartTime the
        /// time, joined by GetCompleteStartDate.
        /// </summary>
        private CalendarCombo JsStartDate;
        private CalendarCombo JsStartTime;

        // Original scheduleappointment for the appointment add form
        private ScheduleAppointment SchAppointment = null;

        /// <summary>
        /// The setter reloads the form only when a different, non-null appointment is assigned, so
        /// assigning the same reference again leaves the controls as they are.
        /// </summary>
        private ScheduleAppointment ScheduleAppointment
        {
            get
            {
                return (this.SchAppointment);
            }
            set
            {
                if (this.SchAppointment != value)
                {
                    this.SchAppointment = value;
                    if (this.SchAppointment != null)
                        SetAppointment();
                }
            }
        }
        // variables used to hold time values set by control
        private DateTime Datetime;

        /// <summary>
        /// Holds the span from start to end. The start handlers use it to move the end, and the end
        /// handlers update it when the user picks a valid end.
        /// </summary>
        private TimeSpan Duration;
        /// <summary>
        /// Loaded only once, on the first PopulateEventsCombo call, and then reused for each later
        /// category change.
        /// </summary>
        private TrlCore_SqlTable_Event sqlevent;

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// TrlDesk_Compact_AppointmentAdd
        /// </summary>
        public TrlDesk_Compact_AppointmentAdd(TrlCore_Context context, Control controlOwner)
            : base(context, controlOwner)
        {
            this.WindowId = 51568;
            this.WindowPreferenceVersion = 1;
            this.ShowControlPanel = false;
            this.ShowToolStrip = true;
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// CreateMeetingRequest_vCalendar
        /// </summary>
        public void CreateMeetingRequest_vCalendar()
        {
            return;
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// DeleteAppointment
        /// </summary>
        public void DeleteAppointment()
        {
            // A form opened without an appointment cannot delete anything, so the call fails at
            // once.
            if (this.ScheduleAppointment == null)
                throw new ExtCore_Exception(null);

            DialogResult dlgresult;
            // Unsaved edits get their own confirmation first; answering No leaves the form open
            // with the edits intact.
            if (Haschanged)
            {
                dlgresult = MessageBox.Show(
                            this, "The appointment has been changed. Are you sure you want to delete it?", "",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (dlgresult == DialogResult.No) return;
            }

            // The table instance in the schedule's Tag reads column values from the appointment's
            // DataRow and performs the delete.
            var Appointment = (TrlCore_SqlTable_Appointment)ctlSchedule.Tag;

            TrlCore_SqlTable_Appointment schappointment = null;
            // When the appointment has no bound DataRow, no delete is run, but the form still
            // closes below.
            DataRowView drowv = (DataRowView)ScheduleAppointment.DataRow;
            if (drowv != null)
            {
                int mstrapptid = Appointment.MasterAppointmentId.GetDataForSpecifiedRow(drowv.Row);
                int apptid = Appointment.AppointmentId.GetDataForSpecifiedRow(drowv.Row);
                // A zero master id with a non-zero own id marks a saved appointment that is not a
                // copy. Rows whose MasterAppointmentId equals its id are its duplicates; for
                // example, id 42 with two rows pointing to 42 gives a count of 2 and shows the
                // warning. The loaded table is passed to Appointment.Delete, and it stays null
                // when no lookup ran.
                if (mstrapptid == 0 && apptid != 0)
                {
                    schappointment = new TrlCore_SqlTable_Appointment(this.context);
                    schappointment.SelectColumn(schappointment.AppointmentId);
                    schappointment.AltWhere(schappointment.MasterAppointmentId, "=", apptid);
                    schappointment.SqlLoad();
                    if (schappointment.dtable.Rows.Count != 0)
                    {
                        dlgresult = ExtDesk_MessageBox.VerifyIntent(this, "This appointment has been duplicated for other users.  If you delete this appointment, the appointments that derived from this appointment will be deleted as well.  Do you wish to proceed?");
                        if (dlgresult != DialogResult.OK) return;
                    }
                }

                // For a recurring appointment the master of the recurrence pattern is deleted, not
                // just the opened occurrence, and the pattern is then detached.
                if (ScheduleAppointment.IsRecurring)
                {
                    dlgresult = MessageBox.Show(
                                this, "This appointment is Recurring. Are you sure you want to delete it?", "",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgresult == DialogResult.No) return;
                    Appointment.Delete(ScheduleAppointment.RecurrencePattern.MasterAppointment, schappointment);
                    ScheduleAppointment.RecurrencePattern.MasterAppointment.Delete();
                    ScheduleAppointment.RecurrencePattern = null;
                    Haschanged = false;
                }
                else
                {
                    // The pattern is cleared before the non-recurring appointment is removed from
                    // the schedule.
                    Appointment.Delete(ScheduleAppointment, schappointment);
                    ScheduleAppointment.RecurrencePattern = null;
                    ScheduleAppointment.Delete();
                    Haschanged = false;
                }
            }
            // CloseDrivenByButton makes OnFormClosing return at once, so the save prompt is not
            // shown after a delete.
            this.CloseDrivenByButton = true;
            ReturnToParentForm(DialogResult.OK);
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// GetCompleteEndDate
        /// </summary>
        private DateTime GetCompleteEndDate()
        {
            // Keeps only the day of JsEndDate and, unless All Day Event is checked, adds the time
            // of JsEndTime. Example: day D with 14:30 in the time control gives D 14:30; with All
            // Day checked it gives D 00:00.
            DateTime enddate = new DateTime(JsEndDate.Value.Year, JsEndDate.Value.Month,
                JsEndDate.Value.Day, 0, 0, 0);
            // Conditional statements used to take into account whether End Time is filled in
            if (!ctlAllDayEvent.Checked) enddate = enddate.Add(JsEndTime.Value.TimeOfDay);
            return enddate;
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// GetCompleteStartDate
        /// </summary>
        private DateTime GetCompleteStartDate()
        {
            // Built the same way as the end: the day from JsStartDate plus, for timed
            // appointments, the time of day of JsStartTime, so both sides compare on the same
            // terms.
            DateTime startdate = new DateTime(JsStartDate.Value.Year, JsStartDate.Value.Month,
                JsStartDate.Value.Day, 0, 0, 0);
            // Conditional statements used to take into account whether Start Time is filled in
            if (!ctlAllDayEvent.Checked)
                startdate = startdate.Add(JsStartTime.Value.TimeOfDay);
            return startdate;
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// IsUpdated
        /// </summary>
        public override bool IsUpdated()
        {
            // The form counts as changed if the base panel reports changes or any handler here set
            // Haschanged.
            if (base.IsUpdated()) return true;

            if (Haschanged) return true;

            return false;
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// jsccEndDate_ValueChanged
        /// </summary>
        private void jsccEndDate_ValueChanged(object sender, EventArgs eventargs)
        {
            // Events raised while SetAppointment writes the control values are ignored, so loading
            // neither changes Duration nor marks the form changed.
            Console.WriteLine("jsccEndDate_ValueChanged  -->" + ExtCore_Debug.GetSourceLoc());
            if (!this.Initialized)
                return;
            Console.WriteLine("jsccEndDate_ValueChanged  -->" + ExtCore_Debug.GetSourceLoc());

            DateTime startdate = GetCompleteStartDate();
            DateTime enddate = GetCompleteEndDate();

            // An end earlier than the start is replaced by start plus the last good Duration, in
            // both end controls. Example: start D 09:00 and Duration 1 hour; picking an end day
            // before D puts the end back at D 10:00.
            if (enddate < startdate)
            {
                JsEndTime.Value = startdate.Add(Duration);
                JsEndDate.Value = startdate.Add(Duration);
            }
            else
            {
                // A valid end becomes the new Duration, which later start changes keep.
                Duration = enddate.Subtract(startdate);
            }
            SetWarningText();
            Haschanged = true;
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// jsccEndTime_ValueChanged
        /// </summary>
        public void jsccEndTime_ValueChanged(object sender, EventArgs eventargs)
        {
            Console.WriteLine("jsccEndTime_ValueChanged  -->" + ExtCore_Debug.GetSourceLoc());
            if (!this.Initialized)
                return;
            Console.WriteLine("jsccEndTime_ValueChanged  -->" + ExtCore_Debug.GetSourceLoc());

            // Compares the full values of the two date controls and pulls the end day forward to
            // the start day when it lies earlier.
            if (JsStartDate.Value > JsEndDate.Value)
                JsEndDate.Value = JsStartDate.Value;

            // The two time controls are compared as full DateTime values, not only by time of day.
            if (JsEndTime.Value < JsStartTime.Value)
            {
                Console.WriteLine("jsccEndTime_ValueChanged  -->" + ExtCore_Debug.GetSourceLoc() +
                    " startdate " + JsStartDate.Value.ToString());
                Console.WriteLine("jsccEndTime_ValueChanged  -->" + ExtCore_Debug.GetSourceLoc() +
                    "    endate " + JsEndDate.Value.ToString());
                Console.WriteLine("jsccEndTime_ValueChanged  -->" + ExtCore_Debug.GetSourceLoc() +
                    " starttime " + JsStartTime.Value.ToString());
                Console.WriteLine("jsccEndTime_ValueChanged  -->" + ExtCore_Debug.GetSourceLoc() +
                    "   endtime " + JsEndTime.Value.ToString());
                if (JsStartTime.Value > JsEndTime.Value)
                {
                    // An end time that falls before the start is moved forward 12 hours. The old
                    // time of day is kept first: if it was after noon and the new one is at or
                    // before noon, the shift crossed midnight and the end day moves on one day.
                    // Example: 23:00 becomes 11:00 and the day advances; 08:00 becomes 20:00 on
                    // the same day.
                    TimeSpan starttimeoffday = JsEndTime.Value.TimeOfDay;
                    DateTime proposedendtime = JsEndTime.Value.AddHours(12);
                    JsEndTime.Value = proposedendtime;
                    if (starttimeoffday > new TimeSpan(12, 0, 0) && proposedendtime.TimeOfDay <= new TimeSpan(12, 0, 0))
                        JsEndDate.Value = JsEndDate.Value.AddDays(1);
                }
                else
                {
                    JsEndTime.Value = JsStartTime.Value.Add(Duration);
                }
            }
            else
            {
                // When the end time is not before the start time, their difference becomes the new
                // Duration.
                Duration = JsEndTime.Value.Subtract(JsStartTime.Value);
            }
            SetWarningText();
            Haschanged = true;
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// jsccStartDate_ValueChanged
        /// </summary>
        private void jsccStartDate_ValueChanged(object sender, EventArgs eventargs)
        {
            Console.WriteLine("jsccStartDate_ValueChanged  -->" + ExtCore_Debug.GetSourceLoc());
            if (!this.Initialized)
                return;
            Console.WriteLine("jsccStartDate_ValueChanged  -->" + ExtCore_Debug.GetSourceLoc());

            // Any change of start day moves the end day to the same day. Duration is not applied
            // here.
            DateTime startdate = GetCompleteStartDate();
            JsEndDate.Value = startdate;
            Haschanged = true;
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// jsccStartTime_ValueChanged
        /// </summary>
        private void jsccStartTime_ValueChanged(object sender, EventArgs eventargs)
        {
            Console.WriteLine("jsccStartTime_ValueChanged  -->" + ExtCore_Debug.GetSourceLoc());
            if (!Initialized)
                return;
            Console.WriteLine("jsccStartTime_ValueChanged  -->" + ExtCore_Debug.GetSourceLoc());

            // Moving the start time carries the end along by the stored Duration. Example: start
            // 10:00 with Duration 1:30 sets the end time to 11:30.
            DateTime startdate = GetCompleteStartDate();
            JsEndTime.Value = startdate.Add(Duration);
            SetWarningText();
            Haschanged = true;
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// LoadAdditionalParticipants
        /// </summary>
        public ExtCore_ArrayList LoadAdditionalParticipants(bool flgRefresh)
        {
            // Builds one list item per user, showing the voter's first and last name with the
            // contact id as its id. When flgRefresh is true, the shared user table in
            // context.global is cleared and reloaded first.
            ExtCore_ArrayList ar = new ExtCore_ArrayList(this.context);
            TrlCore_SqlTable_User tbluser = this.context.global.sqluser;
            if (flgRefresh)
            {
                tbluser.SqlClear();
                tbluser.SqlLoad();
            }

            for (int i = 0; i < tbluser.dtable.Rows.Count; i++)
            {
                tbluser.GetData(i);
                // The owner is unboxed to int, so this needs an appointment whose Owner holds an
                // int; the owner's own contact is left out of the list.
                if (tbluser.sqlvoter.ContactId.Data == (int)(this.ScheduleAppointment.Owner)) continue;  // owner does not get in list
                ExtDesk_ListBoxItem itm = new ExtDesk_ListBoxItem(this.context, tbluser.sqlvoter.GetFirstLast(), tbluser.sqlvoter.ContactId.Data);
                ar.Add(itm);
            }
            return (ar);
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// OnCategoryChanged
        /// </summary>
        private void OnCategoryChanged(object sender, EventArgs evArgs)
        {
            // Rebuilding the event list with 0 drops the current event selection, because events
            // are filtered by the newly chosen category.
            PopulateEventsCombo(0);

            if (this.sqlevent.sqldatabase.IsLicense)
            {
                int id = ctlCategory.GetId();
                // Categories 7 and 10 are the ones SetDemoSubject turns into "Open" and "Held"
                // subjects, so only these trigger the reset below.
                if (id == 7 ||
                    id == 10)
                {
                    // this variable is set true when the demo appointment category is changed
                    // by the code as opposed to by the user.  It is intended to be used
                    // to prevent the open/held flag from being set from within there.

                    if (this.BypassDemoOpenProcessingInCategoryChangedEvent == false)
                    {
                        // A user's switch to 7 or 10 replaces the subject, clears location and
                        // event, sets Private, not all-day and no reminder, then locks those
                        // controls. The block is skipped while PopulateCategoriesCombo sets the
                        // bypass flag, so loading an existing appointment keeps its values.
                        this.SetDemoSubject();  // set the subject to a standard title
                        this.ctlLocation.Assign("");
                        this.ctlEvents.SelectedIndex = 0;
                        this.ctlAllDayEvent.Checked = false;
                        this.ctlRadioPublic.Checked = false;
                        this.ctlRadioPrivate.Checked = true;
                        this.ctlReminder.Checked = false;
                        SetControlsEnableState();
                    }
                }
            }
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// OnClickClose
        /// </summary>
        public void OnClickClose(object sender, EventArgs evArgs)
        {
            // Marks the close as button-driven so OnFormClosing skips its save prompt.
            this.CloseDrivenByButton = true;
            ReturnToParentForm(DialogResult.OK);
        }
        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// OnClickContact
        /// </summary>
        public void OnClickContact(object sender, EventArgs evArgs)
        {
            // Reads the appointment's id from the schedule appointment's own row rather than from
            // any grid.
            TrlCore_SqlTable_Appointment schappointment = (TrlCore_SqlTable_Appointment)this.ctlSchedule.Tag;

            // Without a bound row there is no appointment id to look up, so this throws.
            if (this.ScheduleAppointment.DataRow == null)
                throw new ExtCore_Exception(null);

            // The grid might not be updated yet, so grab data off of the schedule appointment
            // variable
            schappointment.GetData((DataRowView)this.ScheduleAppointment.DataRow);

            // find the demographic record associated with this appointment
            TrlCore_SqlTable_Demo tbldemo = new TrlCore_SqlTable_Demo(this.context);
            // Joins the demo table to voters and selects the contact id and name parts, filtering
            // on this appointment's id; SqlRead reads the matching record into the table's fields.
            tbldemo.Join_Voter();
            tbldemo.SelectColumn(tbldemo.DemoId);
            tbldemo.SelectColumn(tbldemo.AppointmentId);
            tbldemo.SelectColumn(tbldemo.sqlvoter.ContactId);
            tbldemo.SelectColumn(tbldemo.sqlvoter.LastName);
            tbldemo.SelectColumn(tbldemo.sqlvoter.FirstName);
            tbldemo.SelectColumn(tbldemo.sqlvoter.MiddleName);
            tbldemo.AltWhere(tbldemo.AppointmentId, "=", schappointment.AppointmentId.Data);
            tbldemo.SqlRead();

            // Opens the contact card as an MDI form for the found contact id, titled with the full
            // name, then closes this form.
            TrlDesk_Card_Voter panelmaint = new TrlDesk_Card_Voter(this.context, this.panelformOwner);
            panelmaint.RecordID = tbldemo.sqlvoter.ContactId.Data;
            panelmaint.LaunchTitle = tbldemo.sqlvoter.GetFullNameIfSelected();
            panelmaint.LaunchAsMDIForm(true);
            this.ReturnToParentForm(DialogResult.OK);
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// OnClickCopy
        /// </summary>
        public void OnClickCopy(object sender, EventArgs evArgs)
        {
            // Only a completely empty subject is rejected here; a subject of spaces passes this
            // check but is rejected by SaveAppointment's trimmed check.
            if (ctlSubject.Text == "")
            {
                ExtDesk_Util.DisplayError("Please enter a subject before proceeding.");
                return;
            }

            // Pending edits are saved before copying. The braced block after this statement is not
            // part of the if, so the copy dialog opens whether or not a save ran.
            if (IsUpdated()) SaveAppointment();
            {
                // The copy dialog receives the schedule and this appointment as its source, runs
                // modally, and its resources are freed once it returns.
                TrlDesk_Compact_CopyAppointment panelmaint = new TrlDesk_Compact_CopyAppointment(context, this);
                panelmaint.Schedule = ctlSchedule;
                panelmaint.ScheduleappointmentSource = ScheduleAppointment;
                panelmaint.LaunchAsModalDialog();
                panelmaint.FreeResources();
            }
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// OnClickDelete
        /// </summary>
        public void OnClickDelete(object sender, EventArgs evArgs)
        {
            DeleteAppointment();
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// OnClickHold
        /// </summary>
        public void OnClickHold(object sender, EventArgs evArgs)
        {
            // With CheckOnClick set, Checked has already been toggled when this runs: checked
            // selects category 10 and unchecked selects 7, and the subject is then rebuilt.
            if (ctlHold.Checked)
                ctlCategory.SetIndex_Id(10);
            else
                ctlCategory.SetIndex_Id(7);
            SetDemoSubject();
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// OnClickNonProfit
        /// </summary>
        public void OnClickNonProfit(object sender, EventArgs evArgs)
        {
            // SetDemoSubject throws for any category other than 7 or 10, so another category is
            // first switched to 7.
            switch (ctlCategory.GetId())
            {
                case 7:
                case 10:
                    break;
                default:
                    ctlCategory.SetIndex_Id(7);
                    break;
            }
            this.SetDemoSubject();
            Haschanged = true;
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// OnClickPolitical
        /// </summary>
        public void OnClickPolitical(object sender, EventArgs evArgs)
        {
            // Same category guard as the non-profit button, so the subject can be built from the
            // owner, the Pol and NP buttons and the category.
            switch (ctlCategory.GetId())
            {
                case 7:
                case 10:
                    break;
                default:
                    ctlCategory.SetIndex_Id(7);
                    break;
            }
            this.SetDemoSubject();
            Haschanged = true;
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// OnClickRecurrence
        /// </summary>
        public void OnClickRecurrence(object sender, EventArgs evArgs)
        {
            // The appointment is saved first. SaveAppointment sets Haschanged only after a
            // completed save, so if validation fails on an unchanged form the recurrence dialog
            // never opens.
            SaveAppointment();
            if (!Haschanged) return;
            TrlDesk_Compact_AppointmentRecurrence panelmaint = new TrlDesk_Compact_AppointmentRecurrence(context, this);
            panelmaint.Prepare();
            panelmaint.PrepareRecurrenceForm(ScheduleAppointment);
            panelmaint.LaunchAsModalDialog();
            try
            {
                if (panelmaint.DialogResult == DialogResult.OK)
                {
                    // After an OK result, an appointment that now has a master is replaced by that
                    // master, and the property setter reloads every control from it.
                    if (ScheduleAppointment.MasterAppointment != null)
                        ScheduleAppointment = ScheduleAppointment.MasterAppointment;
                    else
                    {
                        SetTimePanel();
                        SetWarningText();
                    }
                }
            }
            finally
            {
                panelmaint.FreeResources();
            }
            // shakiest code of the year to get a row created and the appointment saved
            TrlCore_SqlTable_Appointment Appointment = (TrlCore_SqlTable_Appointment)ctlSchedule.Tag;
            // With UseQ the column name comes from the table definition; otherwise a fixed column
            // name is used. The value is only written to the console before the save.
            object value;
            if(this.context.UseQ)
                value = ScheduleAppointment.GetValue(Appointment.ICalRRule.GridColName);
            else
                value = ScheduleAppointment.GetValue("CL042333");
            if (value != null)
                Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " ICalRRule Value=" + value.ToString());
            else
                Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " ICalRRule Value== null");

            // Saves the appointment again so the recurrence set by the dialog is persisted.
            Appointment.Save(ScheduleAppointment);
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// OnClickSaveClose
        /// </summary>
        public void OnClickSaveClose(object sender, EventArgs evArgs)
        {
            // Unchanged appointments are closed without a save.
            if (Haschanged) SaveAppointment();
            this.CloseDrivenByButton = true;
            ReturnToParentForm(DialogResult.OK);
            return;
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// OnFormClosing
        /// </summary>
        public override void OnFormClosing(object sender, FormClosingEventArgs formclosingeventargs)
        {
            // Closes started by a toolbar button have already saved, deleted or discarded, so they
            // are let through unchanged.
            if (this.CloseDrivenByButton) return;
            TrlCore_SqlTable_Appointment Appointment = (TrlCore_SqlTable_Appointment)ctlSchedule.Tag;

            // An appointment with no bound row has nothing to save, so the close goes ahead.
            DataRowView row = (DataRowView)this.SchAppointment.DataRow;
            if (row == null)
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                Appointment.GetData(row);
                // An id of 0 marks a row that was never saved; if the user also changed nothing,
                // the placeholder appointment is deleted instead of being left in the schedule.
                if (Appointment.AppointmentId.Data == 0)
                {
                    if (!Haschanged)
                    {
                        DeleteAppointment();
                        DialogResult = DialogResult.OK;
                        return;
                    }
                }

                // Nothing changed, so the form closes without asking.
                if (!IsUpdated()) { DialogResult = DialogResult.OK; return; }

                string strmessage = "Would you like to save changes?";
                // The default button is No, so pressing Enter closes without saving.
                DialogResult result = MessageBox.Show(
                strmessage, "Calendar Appointment", MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                switch (result)
                {
                    case DialogResult.Yes:
                        SaveAppointment();
                        DialogResult = DialogResult.OK;
                        break;
                    case DialogResult.No:
                        DialogResult = DialogResult.OK;
                        break;
                    case DialogResult.Cancel:
                        // Cancel keeps the form open with its edits.
                        formclosingeventargs.Cancel = true;
                        break;
                }
            }
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// OnKeyUpSubject
        /// </summary>
        private void OnKeyUpSubject(object sender, KeyEventArgs keyeventargs)
        {
            // The window title follows the subject on each key release, falling back to "Untitled"
            // when the subject is blank after trimming.
            if (ctlSubject.Text.Trim() == "")
                this.Text = "Untitled - Appointment";
            else
                this.Text = ctlSubject.Text + " - Appointment";
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// OnReminderCheck
        /// </summary>
        private void OnReminderCheck(object sender, EventArgs evArgs)
        {
            // The interval combo is usable only while the reminder is checked.
            ctlReminderCombo.Enabled = ctlReminder.Checked;
            Haschanged = true;
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// PopulateCategoriesCombo
        /// </summary>
        private void PopulateCategoriesCombo()
        {
            TrlCore_SqlTable_AppointmentCategory sqlappointmentcategory =
            this.context.global.sqlappointmentcategory;
            // Clearing and filling the combo fires OnCategoryChanged; the flag stops that handler
            // from resetting subject and fields during the load, and finally clears it even if
            // loading throws.
            this.BypassDemoOpenProcessingInCategoryChangedEvent = true;
            try
            {
                this.ctlCategory.Items.Clear();
                this.ctlCategory.DisplayMember = "Text";

                // The first entry is added without an id; PopulateEventsCombo treats a category id
                // of 0 as no category and lists no events.
                this.ctlCategory.Add("(none)");
                for (int i = 0; i < sqlappointmentcategory.dtable.Rows.Count; i++)
                {
                    sqlappointmentcategory.GetData(i);
                    // Under IsLicense, category 9 is added for one specific user name, or when an
                    // already saved appointment already carries category 9; every other category
                    // is always added.
                    if (context.global.sqldatabasePrimary.IsLicense)
                    {
                        // this is the demo appt category id
                        if (sqlappointmentcategory.ApptCatId.Data == 9)
                        {
                            // get the schedule appointment appt category id
                            TrlCore_SqlTable_Appointment schappointment = (TrlCore_SqlTable_Appointment)ctlSchedule.Tag;
                            DataRowView drow = (DataRowView)ScheduleAppointment.DataRow;
                            if (this.context.global.User == "Internal/Sam")
                                this.ctlCategory.Add(
                                sqlappointmentcategory.Name.Text,
                                sqlappointmentcategory.ApptCatId.Data);
                            // A row still in the Added state has no stored category yet, so for
                            // other users category 9 is not offered.
                            if (drow.Row.RowState == DataRowState.Added)
                            {
                                // we dont know the appt cat id yet, so
                                // we should leave it up for the user to choose
                            }
                            else
                            {
                                object value;
                                // Both branches read the column named by
                                // AppointmentCategoryId.GridColName; the UseQ branch takes it from
                                // a new table instance.
                                if(this.context.UseQ)
                                {
                                    schappointment = new TrlCore_SqlTable_Appointment(this.context);
                                    value = ScheduleAppointment.GetValue(schappointment.AppointmentCategoryId.GridColName);
                                }
                                else
                                    value = ScheduleAppointment.GetValue(schappointment.AppointmentCategoryId.GridColName);
                                int schappointmentcatid;
                                // A null, DBNull or otherwise non-int value counts as category 0,
                                // which never matches 9.
                                if (value is int)
                                    schappointmentcatid = (int)value;
                                else
                                    schappointmentcatid = 0;
                                if (schappointmentcatid == 9)
                                    this.ctlCategory.Add(
                                    sqlappointmentcategory.Name.Text,
                                    sqlappointmentcategory.ApptCatId.Data);
                            }
                        }
                        else
                        {
                            this.ctlCategory.Add(
                            sqlappointmentcategory.Name.Text,
                            sqlappointmentcategory.ApptCatId.Data);
                        }
                    }
                    else
                    {
                        this.ctlCategory.Add(
                        sqlappointmentcategory.Name.Text,
                        sqlappointmentcategory.ApptCatId.Data);
                    }
                }

                // The stored category is selected by id. Example: an existing appointment stored
                // with category 9 had its entry added above and is selected here; a missing value
                // selects "(none)".
                int cdata;
                TrlCore_SqlTable_Appointment tblappt;
                object dvalue;
                if (this.context.UseQ)
                {
                    tblappt = new TrlCore_SqlTable_Appointment(this.context);
                    dvalue = ScheduleAppointment.GetValue(tblappt.AppointmentCategoryId.GridColName);
                }
                else
                    dvalue = ScheduleAppointment.GetValue("CL042329");
                if (dvalue is int)
                {
                    cdata = (int)dvalue;
                    this.ctlCategory.SetIndex_Id(cdata);
                } else
                this.ctlCategory.SelectedIndex = 0;
            }
            finally
            {
                this.BypassDemoOpenProcessingInCategoryChangedEvent = false;
            }
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// PopulateEventsCombo
        /// </summary>
        private void PopulateEventsCombo()
        {
            // The appointment's event id is read and passed on, with 0 when the column holds no
            // int.
            int intEvent = 0;
            object value;
            if (this.context.UseQ)
            {
                TrlCore_SqlTable_Appointment tblappt = new TrlCore_SqlTable_Appointment(this.context);
                value = ScheduleAppointment.GetValue(tblappt.EventId.GridColName);
            }
            else
                value = ScheduleAppointment.GetValue("CL042403");
            if (value is int)
                intEvent = (int)value;
            PopulateEventsCombo(intEvent);
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// PopulateEventsCombo
        /// </summary>
        private void PopulateEventsCombo(int intEvent)
        {
            int CategoryId = 0;
            // The first call loads events that begin no more than one month before now, and only
            // the given event when intEvent is non-zero. Later calls reuse that cached table and
            // only filter it.
            if (this.sqlevent == null)
            {
                this.sqlevent = new TrlCore_SqlTable_Event(this.context);
                sqlevent.SelectColumn(sqlevent.BeginTime);
                sqlevent.SelectColumn(sqlevent.CategoryId);
                sqlevent.SelectColumn(sqlevent.EventId);
                sqlevent.SelectColumn(sqlevent.EventName);
                sqlevent.CreateDataTable();
                DateTime dtFrom = DateTime.Now.AddMonths(-1);
                sqlevent.AltWhereDateFrom(sqlevent.BeginTime, dtFrom);
                if (intEvent != 0) sqlevent.AltWhereAnd(sqlevent.EventId, "=", intEvent);
                sqlevent.SqlLoad();
            }

            this.ctlEvents.Items.Clear();
            this.ctlEvents.DisplayMember = "Text";

            this.ctlEvents.BeginUpdate();
            try
            {
                this.ctlEvents.Add("(none)");
                CategoryId = ctlCategory.GetId();
                if (CategoryId != 0)
                {
                    // The cached events are filtered to the selected category through a DataView,
                    // each one listed by name with its event id.
                    DataView dv = new DataView(this.sqlevent.dtable);
                    if (this.context.UseQ)
                        dv.RowFilter = sqlevent.CategoryId.SqlGridColName + " = " + CategoryId.ToString();
                    else
                        dv.RowFilter = "CL042405 = " + CategoryId.ToString();

                    foreach (DataRowView drowv in dv)
                    {
                        sqlevent.GetData(drowv);
                        this.ctlEvents.Add(sqlevent.EventName.Text, sqlevent.EventId.Data);
                    }
                }
            }
            finally
            {
                this.ctlEvents.EndUpdate();
            }

            // The item whose id equals intEvent is selected; when none matches, the "(none)" entry
            // at index 0 is selected.
            if (intEvent != 0)
            {
                foreach (ExtDesk_ListBoxItem item in this.ctlEvents.Items)
                {
                    if (intEvent.Equals(item.ID))
                    {
                        this.ctlEvents.SelectedItem = item;
                        return;
                    }
                }
            }
            this.ctlEvents.SelectedIndex = 0;
            this.ctlEvents.AutoSizeDropDownWidth();
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// PopulateOwnersCombo
        /// </summary>
        private void PopulateOwnersCombo()
        {
            // Every schedule owner becomes an item with the owner's value as its tag. If no item
            // matches the appointment's owner, nothing stays selected and SaveAppointment refuses
            // to save.
            this.ctlOwner.Items.Clear();
            this.ctlOwner.DisplayMember = "Text";
            foreach (ScheduleAppointmentOwner owner in ctlSchedule.Owners)
            {
                this.ctlOwner.Add(owner.Text, owner.Value);
            }
            if (ScheduleAppointment.Owner != null)
            {
                foreach (ExtDesk_ListBoxItem item in this.ctlOwner.Items)
                {
                    if (ScheduleAppointment.Owner.Equals(item.Tag))
                    {
                        this.ctlOwner.SelectedItem = item;
                        return;
                    }
                }
            }
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// PopulateReminderCombo
        /// </summary>
        private void PopulateReminderCombo()
        {
            // Nine fixed reminder intervals, each stored as a TimeSpan tag that SaveAppointment
            // copies back to the appointment.
            this.ctlReminderCombo.Items.Clear();
            this.ctlReminderCombo.DisplayMember = "Text";
            this.ctlReminderCombo.Add("0 minutes", new TimeSpan(0, 0, 0));
            this.ctlReminderCombo.Add("1 minutes", new TimeSpan(0, 1, 0));
            this.ctlReminderCombo.Add("5 minutes", new TimeSpan(0, 5, 0));
            this.ctlReminderCombo.Add("10 minutes", new TimeSpan(0, 10, 0));
            this.ctlReminderCombo.Add("15 minutes", new TimeSpan(0, 15, 0));
            this.ctlReminderCombo.Add("30 minutes", new TimeSpan(0, 30, 0));
            this.ctlReminderCombo.Add("1 hour", new TimeSpan(1, 0, 0));
            this.ctlReminderCombo.Add("2 hours", new TimeSpan(2, 0, 0));
            this.ctlReminderCombo.Add("4 hours", new TimeSpan(4, 0, 0));


            if (this.ScheduleAppointment != null)
            {
                foreach (ExtDesk_ListBoxItem item in this.ctlReminderCombo.Items)
                {
                    // Selects the entry whose TimeSpan equals the appointment's interval.
                    if (item.Tag.Equals(ScheduleAppointment.Reminder.ReminderInterval))
                    {
                        this.ctlReminderCombo.SelectedItem = item;
                        return;
                    }
                }
            }
            // Index 3 is "10 minutes"; an interval not in the list, such as 20 minutes, falls back
            // to it and is saved as 10 minutes.
            this.ctlReminderCombo.SelectedIndex = 3;
        }
        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// PrepareControls
        /// </summary>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // Builds a single column: subject, location, category and event, start and end date
            // and time, privacy, owner, reminder, warning label and description. Each editable
            // control reports changes to value_changed or its own handler, and each is made
            // read-only or disabled when AllowUpdate_Calendar is false.
            SupportsResizing = true;

            layout.OpenColumn(60);

            this.ctlSubject = layout.CreateTextBox("Subject",
              410, 200, true);
            this.ctlSubject.TabIndex = 1;
            ctlSubject.RegisterKeyUp(new KeyEventHandler(OnKeyUpSubject));
            ctlSubject.RegisterTextChanged(new EventHandler(value_changed));
            if (!context.global.AllowUpdate_Calendar) ctlSubject.ReadOnly = true;

            layout.y += 3;

            this.ctlLocation = layout.CreateTextBox("Location",
              410, 200, true);
            this.ctlLocation.TabIndex = 2;
            this.ctlLocation.RegisterTextChanged(new EventHandler(value_changed));
            if (!context.global.AllowUpdate_Calendar) ctlLocation.ReadOnly = true;

            layout.y += 3;

            this.ctlCategory = layout.CreateComboBox("Category", 160, 200, false);
            this.ctlCategory.TabIndex = 0;
            this.ctlCategory.RegisterSelectedIndexChanged(new EventHandler(this.OnCategoryChanged));
            if (!context.global.AllowUpdate_Calendar) ctlCategory.ReadOnly = true;

            layout.IncrCol(10);

            layout.CreateLabel("Event", 50, false);
            this.ctlEvents = layout.CreateComboBox(null, 180, 200, true);
            this.ctlEvents.TabIndex = 0;
            this.ctlEvents.RegisterSelectedIndexChanged(new EventHandler(value_changed));
            if (!context.global.AllowUpdate_Calendar) ctlEvents.ReadOnly = true;

            layout.y += 3;

            layout.CreateLabel("Start Time", 60, false);

            this.JsStartDate = new Janus.Windows.CalendarCombo.CalendarCombo();
            // These initial values are overwritten when SetAppointment assigns the appointment's
            // start and end.
            JsStartDate.BindableValue = new DateTime(2002, 1, 18, 0, 0, 0, 0);
            JsStartDate.DropDownCalendar.Size = new System.Drawing.Size(164, 167);
            JsStartDate.DropDownCalendar.TabIndex = 0;

            JsStartDate.Name = "jsccStartDate";
            JsStartDate.Size = new System.Drawing.Size(120, 21);
            JsStartDate.TabIndex = 3;
            JsStartDate.Value = new System.DateTime(2002, 1, 18, 0, 0, 0, 0);
            JsStartDate.ValueChanged += new EventHandler(this.jsccStartDate_ValueChanged);
            if (!context.global.AllowUpdate_Calendar)
                JsStartDate.Enabled = false;
            layout.PlaceControl(this.JsStartDate);

            this.JsStartTime = new Janus.Windows.CalendarCombo.CalendarCombo();
            JsStartTime.BindableValue = new DateTime(2002, 1, 18, 0, 0, 0, 0);
            // The time controls show only hours and minutes with up-down arrows and no drop-down
            // calendar.
            JsStartTime.CustomFormat = "h:mm tt";
            JsStartTime.DateFormat = Janus.Windows.CalendarCombo.DateFormat.LongTime;
            JsStartTime.DropDownCalendar.Size = new System.Drawing.Size(164, 167);
            JsStartTime.DropDownCalendar.TabIndex = 0;
            JsStartTime.Name = "jsStartTime";
            JsStartTime.ShowDropDown = false;
            JsStartTime.ShowUpDown = true;
            JsStartTime.Size = new System.Drawing.Size(96, 21);
            JsStartTime.TabIndex = 4;
            JsStartTime.Value = new System.DateTime(2002, 1, 18, 0, 0, 0, 0);
            JsStartTime.ValueChanged += new EventHandler(jsccStartTime_ValueChanged);
            if (!context.global.AllowUpdate_Calendar)
                JsStartTime.Enabled = false;
            layout.PlaceControl(this.JsStartTime);

            layout.IncrCol(10);

            this.ctlAllDayEvent = layout.CreateCheckBox("All Day Event", 150, true);
            this.ctlAllDayEvent.TabIndex = 7;
            ctlAllDayEvent.RegisterCheckedChanged(new EventHandler(value_changed));
            if (!context.global.AllowUpdate_Calendar) ctlAllDayEvent.Enabled = false;

            layout.CreateLabel("End Time", 60, false);

            this.JsEndDate = new Janus.Windows.CalendarCombo.CalendarCombo();
            JsEndDate.BindableValue = new DateTime(2002, 1, 18, 0, 0, 0, 0);
            JsEndDate.DropDownCalendar.Size = new System.Drawing.Size(164, 167);
            JsEndDate.DropDownCalendar.TabIndex = 0;
            JsEndDate.Name = "jsccEndDate";
            JsEndDate.Size = new System.Drawing.Size(120, 21);
            JsEndDate.TabIndex = 5;
            JsEndDate.Value = new DateTime(2002, 1, 18, 0, 0, 0, 0);
            JsEndDate.ValueChanged += new EventHandler(this.jsccEndDate_ValueChanged);
            if (!context.global.AllowUpdate_Calendar)
                JsEndDate.Enabled = false;
            layout.PlaceControl(this.JsEndDate);

            this.JsEndTime = new Janus.Windows.CalendarCombo.CalendarCombo();
            JsEndTime.BindableValue = new System.DateTime(2002, 1, 18, 0, 0, 0, 0);
            JsEndTime.CustomFormat = "h:mm tt";
            JsEndTime.DateFormat = Janus.Windows.CalendarCombo.DateFormat.LongTime;
            JsEndTime.DropDownCalendar.Size = new System.Drawing.Size(164, 167);
            JsEndTime.DropDownCalendar.TabIndex = 0;
            JsEndTime.Name = "jsEndTime";
            JsEndTime.ShowDropDown = false;
            JsEndTime.ShowUpDown = true;
            JsEndTime.Size = new System.Drawing.Size(96, 21);
            JsEndTime.TabIndex = 6;
            JsEndTime.Value = new System.DateTime(2002, 1, 18, 0, 0, 0, 0);
            JsEndTime.ValueChanged += new EventHandler(jsccEndTime_ValueChanged);
            if (!context.global.AllowUpdate_Calendar)
                JsEndTime.Enabled = false;
            layout.PlaceControl(this.JsEndTime);

            layout.IncrCol(10);

            layout.CreateLabel("Privacy", 50, false);
            layout.y -= 2;
            this.ctlRadioPublic = layout.CreateRadioButton("Public", 55, false);
            // Public starts checked. Only Public reports changes, which is enough because
            // switching between the pair always changes Public's Checked state.
            this.ctlRadioPublic.Checked = true;
            ctlRadioPublic.RegisterCheckedChanged(new EventHandler(value_changed));
            if (!context.global.AllowUpdate_Calendar)
                ctlRadioPublic.Enabled = false;

            this.ctlRadioPrivate = layout.CreateRadioButton("Private", 60, true);
            if (!context.global.AllowUpdate_Calendar)
                ctlRadioPrivate.Enabled = false;

            this.ctlOwner = layout.CreateComboBox("Owner", 160, 200, false);
            ctlOwner.RegisterSelectedIndexChanged(new EventHandler(value_changed));
            if (!context.global.AllowUpdate_Calendar)
                this.ctlOwner.ReadOnly = true;

            layout.IncrCol(10);

            this.ctlReminder = layout.CreateCheckBox("Reminder:", 80, false);
            this.ctlReminder.RegisterCheckedChanged(new EventHandler(OnReminderCheck));
            if (!context.global.AllowUpdate_Calendar)
                ctlReminder.Enabled = false;

            this.ctlReminderCombo = layout.CreateComboBox(null, 100, 200, true);
            this.ctlReminderCombo.RegisterSelectedIndexChanged(new EventHandler(value_changed));
            if (!context.global.AllowUpdate_Calendar)
                this.ctlReminderCombo.ReadOnly = true;

            this.ctlLabelWarning = layout.CreateLabel("", 300, true);
            // The warning label uses a bold font and is made 4 pixels shorter than the layout
            // default.
            this.ctlLabelWarning.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctlLabelWarning.Height = this.ctlLabelWarning.Height - 4;

            // The description takes the width of the column and the panel height less 179 pixels,
            // and is anchored on all sides so it resizes with the form.
            this.ctlDescription = layout.CreateRichTextPanel(480, panel.Height - 179, false);
            ctlDescription.AnchorAllSides();
            ctlDescription.Name = "ctlDescription";
            ctlDescription.TabIndex = 10;
            ctlDescription.Text = "";
            ctlDescription.richtextbox.RegisterTextChanged(new EventHandler(value_changed));
            if (!context.global.AllowUpdate_Calendar)
                ctlDescription.SetReadOnly(true);
            layout.CloseColumn();
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// PrepareData
        /// </summary>
        public void PrepareData()
        {
            // Nothing here...
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// PrepareToolStrip
        /// </summary>
        public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
        {
            // Users allowed to update get Save and Close; the others get a plain Close.
            if (context.global.AllowUpdate_Calendar)
                ctlSaveClose = toolstrip.AddButton("Save and Close", "Save and Close",
                  ExtDesk_Icon.save16, new EventHandler(this.OnClickSaveClose));
            else
                ctlClose = toolstrip.AddButton("Close", "Close this appointment.",
                  ExtDesk_Icon.cancel16, new EventHandler(this.OnClickClose));

            ctlDelete = toolstrip.AddButton("Delete", "Delete this appointment.",
              ExtDesk_Icon.delete_x16, new EventHandler(this.OnClickDelete));

            ctlRecurrence = toolstrip.AddButton("Recurrence", "Specify appointment recurrence information.",
              ExtDesk_Icon.history16, new EventHandler(this.OnClickRecurrence));

            ctlDuplicate = toolstrip.AddButton("Duplicate", "Copy this appointment to other users",
              ExtDesk_Icon.copy_clipboard16, new EventHandler(this.OnClickCopy));

            // Delete, Recurrence and Duplicate stay visible for read-only users but are disabled.
            if (!context.global.AllowUpdate_Calendar)
            {
                ctlDelete.Enabled = false;
                ctlRecurrence.Enabled = false;
                ctlDuplicate.Enabled = false;
            }


            // Contact, Hold, Pol and NP exist only when the primary database reports IsLicense;
            // the last three toggle their checked state on each click.
            if (context.global.sqldatabasePrimary.IsLicense)
            {
                ctlContact = toolstrip.AddButton("Contact", "Open contact record associated with this demo appointment.",
                  ExtDesk_Icon.contact16a, new EventHandler(this.OnClickContact));

                this.ctlHold = base.ToolStrip.AddButton("Hold", "Reserve this demo opening until I can get it scheduled.", null, new EventHandler(OnClickHold));
                ctlHold.CheckOnClick = true;

                toolstrip.AddSeparator();

                this.ctlPolitical = base.ToolStrip.AddButton("Pol", "Available for political demo.", null, new EventHandler(OnClickPolitical));
                ctlPolitical.CheckOnClick = true;
                this.ctlNonProfit = base.ToolStrip.AddButton("NP", "Available for non-profit demo.", null, new EventHandler(OnClickNonProfit));
                ctlNonProfit.CheckOnClick = true;
            }
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// SaveAppointment
        /// </summary>
        public void SaveAppointment()
        {
            Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " - SaveAppointment Start");

            // Three checks run before any field is written; each shows a message and returns,
            // leaving the appointment and Haschanged unchanged.
            if (ctlOwner.SelectedIndex == -1)
            {
                MessageBox.Show("Please select a Schedule Owner before saving.");
                return;
            }

            // Example: with All Day Event unchecked, a start of D 10:00 and an end of D 09:00 is
            // refused.
            if (this.GetCompleteStartDate() > this.GetCompleteEndDate())
            {
                MessageBox.Show("Begin and Ends Dates are not valid, please correct before continuing.");
                return;
            }

            if (ctlSubject.Text.Trim() == "")
            {
                MessageBox.Show("Please add a Subject before continuing.");
                return;
            }

            TrlCore_SqlTable_Appointment Appointment = (TrlCore_SqlTable_Appointment)ctlSchedule.Tag;

            // BypassSave is set while the fields are written and cleared in finally, even if Move
            // throws; the single Save call after it persists everything.
            Appointment.BypassSave = true;
            try
            {
                ExtDesk_ListBoxItem itemx = (ExtDesk_ListBoxItem)ctlOwner.SelectedItem;
                ScheduleAppointment.Owner = itemx.Tag;

                if (Appointment.drow != null)
                    Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " - Description before = " +
                    Appointment.Description.GetText(Appointment.drow));
                ScheduleAppointment.Description = ctlDescription.Text;
                if (Appointment.drow != null)
                    Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " - Description after = " +
                    Appointment.Description.GetText(Appointment.drow));
                itemx = (ExtDesk_ListBoxItem)ctlReminderCombo.SelectedItem;
                // Casts the selected tag to TimeSpan, so a reminder interval must be selected.
                ScheduleAppointment.Reminder.ReminderInterval = (TimeSpan)itemx.Tag;

                ScheduleAppointment.AllDayEvent = ctlAllDayEvent.Checked;
                // A newly created appointment that belongs to no schedule yet is added to this one
                // before its times are set.
                if (ScheduleAppointment.Schedule == null)
                    ctlSchedule.Appointments.Add(ScheduleAppointment);

                ScheduleAppointment.Reminder.Enabled = ctlReminder.Checked;
                if (ScheduleAppointment.Reminder.Enabled)
                {
                    // Builds an iCalendar VALARM with a negative trigger in whole minutes.
                    // Example: a 2-hour interval gives "TRIGGER:-PT120M" and 15 minutes gives
                    // "-PT15M". A disabled reminder stores an empty string in the same column.
                    StringBuilder sbreminder = new StringBuilder();
                    sbreminder.AppendLine("BEGIN:VALARM");
                    sbreminder.AppendLine("TRIGGER:-PT" +
                    ((int)ScheduleAppointment.Reminder.ReminderInterval.TotalMinutes).ToString() + "M");
                    sbreminder.AppendLine("ACTION:DISPLAY");
                    sbreminder.AppendLine("DESCRIPTION:Reminder");
                    sbreminder.AppendLine("END:VALARM");
                    if (context.UseQ)
                      ScheduleAppointment.SetValue(Appointment.ICalReminder.GridColName, sbreminder.ToString());
                    else
                      ScheduleAppointment.SetValue("CL046947", sbreminder.ToString());
                }
                else
                {
                    if (context.UseQ)
                      ScheduleAppointment.SetValue(Appointment.ICalReminder.GridColName, "");
                    else
                      ScheduleAppointment.SetValue("CL046947", "");
                }

                // Stores the id of the selected category and event items; each pair of branches
                // writes the same value under a column name taken from the table or fixed.
                itemx = (ExtDesk_ListBoxItem)ctlCategory.SelectedItem;
                if (context.UseQ)
                    ScheduleAppointment.SetValue(Appointment.AppointmentCategoryId.GridColName, itemx.ID);
                else
                    ScheduleAppointment.SetValue("CL042329", itemx.ID);

                itemx = (ExtDesk_ListBoxItem)ctlEvents.SelectedItem;
                if(context.UseQ)
                    ScheduleAppointment.SetValue(Appointment.EventId.GridColName, itemx.ID);
                else
                    ScheduleAppointment.SetValue("CL042403", itemx.ID);

                if(context.UseQ)
                    ScheduleAppointment.SetValue(Appointment.Location.GridColName, ctlLocation.Text);
                else 
                    ScheduleAppointment.SetValue("CL048130", ctlLocation.Text);

                // The Public radio is stored as IncludeWhenSharing; SetAppointment maps true back
                // to Public and false to Private.
                if(context.UseQ)
                    ScheduleAppointment.SetValue(
                        Appointment.IncludeWhenSharing.GridColName, 
                        ctlRadioPublic.Checked);
                else
                    ScheduleAppointment.SetValue("CL047981", ctlRadioPublic.Checked);
                // In internal marketing mode the NP and Pol button states are stored as the two
                // demo availability flags.
                if (context.global.IsInternalMarketingMode)
                {
                    ScheduleAppointment.SetValue(
                        Appointment.AvailableForNonProfitDemo.GridColName,
                        ctlNonProfit.Checked);
                    ScheduleAppointment.SetValue(
                        Appointment.AvailableForPoliticalDemo.GridColName,
                        ctlPolitical.Checked);
                }

                try
                {
                    // Move applies the combined start and end. On failure the error is rethrown
                    // with the table row count, the appointment index and whether its DataRow is
                    // null.
                    ScheduleAppointment.Move(GetCompleteStartDate(), GetCompleteEndDate());
                }
                catch (Exception exc)
                {
                    string strVal = "sqlappointment.dtable.Rows.count = " + Appointment.dtable.Rows.Count.ToString();
                    strVal += "\nAppointmentwork.index = " + ScheduleAppointment.Index.ToString();
                    if (ScheduleAppointment.DataRow == null)
                        strVal += "\nAppointmentwork.DataRow == NULL"; else strVal += "\nAppointmentwork.DataRow != NULL";
                    throw new ExtCore_Exception(strVal, exc);
                }

                Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " - SaveAppointment Before Subject");
                // The subject is written last, after the times have been moved.
                this.ScheduleAppointment.Text = ctlSubject.Text;
                Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " - SaveAppointment After Subject"); ;
            }
            finally
            {
                Appointment.BypassSave = false;
            }
            Appointment.Save(ScheduleAppointment);

            // Haschanged is set after every completed save, which OnClickRecurrence relies on.
            Haschanged = true;
            if (Haschanged) SaveAppointment_Notify();
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// SaveAppointment_Notify
        /// </summary>
        public void SaveAppointment_Notify()
        {
            return;
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// SetAppointment
        /// </summary>
        public void SetAppointment()
        {
            // The window title comes from the appointment's subject, with a read-only prefix for
            // users who may not update the calendar.
            if (SchAppointment.Text.Trim() == "")
                this.Text = "Untitled - Appointment";
            else
                this.Text = SchAppointment.Text + " - Appointment";
            if (!context.global.AllowUpdate_Calendar) 
                this.Text = "(Read Only) " + Text;

            // Duration starts as the appointment's own length, so the first start change keeps
            // that length.
            Duration = this.SchAppointment.Duration;
            this.ctlDescription.Text = this.SchAppointment.Description;
            this.ctlSubject.Text = this.SchAppointment.Text;
            this.ctlReminder.Checked = this.SchAppointment.Reminder.Enabled;

            this.ctlReminderCombo.Enabled = this.SchAppointment.Reminder.Enabled;
            this.ctlAllDayEvent.Checked = this.SchAppointment.AllDayEvent;

            // The combos are filled before Initialized is cleared. On a first load Initialized is
            // already false; on a later reload it is still true, so the handlers their changes
            // trigger run normally.
            this.SetTimePanel();
            this.PopulateReminderCombo();
            this.PopulateOwnersCombo();
            this.PopulateCategoriesCombo();
            this.PopulateEventsCombo();

            Initialized = false;

            // Both controls of each pair take the full DateTime; only the day or the time of each
            // is used later.
            this.JsStartDate.Value = ScheduleAppointment.StartTime;
            this.JsStartTime.Value = ScheduleAppointment.StartTime;
            this.JsEndDate.Value = ScheduleAppointment.EndTime;
            this.JsEndTime.Value = ScheduleAppointment.EndTime;

            TrlCore_SqlTable_Appointment Appointment = (TrlCore_SqlTable_Appointment)ctlSchedule.Tag;

            Appointment.GetData((DataRowView)ScheduleAppointment.DataRow);
            // A never-saved appointment (id 0) gets a time range of 08:00 to 20:00, while its day
            // controls keep the appointment's own days.
            if (Appointment.AppointmentId.Data == 0)
            {
                Datetime = DateTime.Now;
                this.JsStartTime.Value = new DateTime(Datetime.Year, Datetime.Month, Datetime.Day, 8, 0, 0);
                this.JsEndTime.Value = new DateTime(Datetime.Year, Datetime.Month, Datetime.Day, 20, 0, 0);
            }

            if (Appointment.sqldatabase.IsLicense) SetControlsEnableState();

            object value;
            if (this.context.UseQ)
                value = ScheduleAppointment.GetValue(Appointment.IncludeWhenSharing.GridColName);
            else
                value = ScheduleAppointment.GetValue("CL047981");
            // Only a stored bool changes the privacy radios; a missing value keeps the current
            // choice, Public by default.
            if (value is bool)
            {
                bool exclude = (bool)value;
                if (exclude)
                {
                    this.ctlRadioPublic.Checked = true;
                    this.ctlRadioPrivate.Checked = false;
                }
                else
                {
                    this.ctlRadioPublic.Checked = false;
                    this.ctlRadioPrivate.Checked = true;
                }
            }
            if(context.UseQ)
                value = ScheduleAppointment.GetValue(Appointment.Location.GridColName);
            else 
                value = ScheduleAppointment.GetValue("CL048130");
            if (value is string)
                this.ctlLocation.Text = (string)value;

            // The warning is computed with Initialized still false, and Initialized is set last so
            // user edits from now on count as changes.
            SetWarningText();
            Initialized = true;
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// SetControlsEnableState
        /// </summary>
        private void SetControlsEnableState()
        {
            // Runs only under IsLicense and does nothing while no category is selected.
            if (context.global.sqldatabasePrimary.IsLicense)
            {
                if (this.ctlCategory.SelectedIndex == -1) return;
                int appointmentcatid = ctlCategory.GetId();
                // Categories 7 and 10 lock category, event, subject, location, privacy, reminder,
                // owner, Recurrence and Duplicate, but leave the times, the description and Hold
                // usable; any other category disables Hold.
                if (appointmentcatid == 7 ||
                  appointmentcatid == 10)
                {
                    ctlCategory.Enabled = false;
                    ctlEvents.Enabled = false;
                    ctlSubject.ReadOnly = true;
                    ctlLocation.ReadOnly = true;
                    ctlAllDayEvent.Enabled = false;
                    ctlRadioPublic.Enabled = false;
                    ctlRadioPrivate.Enabled = false;
                    ctlReminder.Enabled = false;
                    ctlRecurrence.Enabled = false;
                    ctlDuplicate.Enabled = false;
                    ctlOwner.Enabled = false;
                }
                else
                    ctlHold.Enabled = false;
                // Category 9 locks every field including the dates, times and description. Delete
                // stays enabled only for one specific user name. Nothing here re-enables a locked
                // control except Delete, so locks stay after a later category change.
                if (appointmentcatid == 9)
                {
                    if (this.context.global.User == "Internal/Sam")
                        ctlDelete.Enabled = true;
                    else
                        ctlDelete.Enabled = false;

                    ctlCategory.Enabled = false;
                    ctlEvents.Enabled = false;
                    ctlSubject.ReadOnly = true;
                    ctlLocation.ReadOnly = true;
                    ctlAllDayEvent.Enabled = false;
                    ctlRadioPublic.Enabled = false;
                    ctlRadioPrivate.Enabled = false;
                    ctlReminder.Enabled = false;
                    ctlRecurrence.Enabled = false;
                    ctlDuplicate.Enabled = false;
                    ctlOwner.Enabled = false;
                    ctlDescription.SetReadOnly(true);
                    JsEndDate.Enabled = false;
                    JsEndTime.Enabled = false;
                    JsStartDate.Enabled = false;
                    JsStartTime.Enabled = false;
                }
            }
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// SetDemoSubject
        /// </summary>
        public void SetDemoSubject()
        {
            int intOpenHeld;
            string strname = "";
            string strsubject = "";
            // Only three owner display names are mapped to a short name for the subject; any other
            // owner makes this throw.
            switch (ctlOwner.Text)
            {
                case "Alex Morgan":
                    strname = "Alex";
                    break;
                case "Sam Carter":
                    strname = "Sam";
                    break;
                case "Pat Riley":
                    strname = "Pat";
                    break;
                default:
                    throw new ExtCore_Exception(null);
            }
            // Both buttons checked give "Demo", one of them gives its own prefix, and neither
            // gives "Disabled Demo".
            if (ctlPolitical.Checked && ctlNonProfit.Checked)
            {
                strsubject = "Demo [" + strname + "] ";
            }
            else
            {
                if (ctlPolitical.Checked)
                    strsubject = "Political Demo [" + strname + "] ";
                else if (ctlNonProfit.Checked)
                    strsubject = "Non-Profit Demo [" + strname + "] ";
                else
                    strsubject = "Disabled Demo [" + strname + "] ";
            }
            intOpenHeld = ctlCategory.GetId();
            // Category 7 appends "Open" and 10 appends "Held"; any other category throws. Example:
            // only Pol checked with category 10 gives "Political Demo [name] Held".
            switch (intOpenHeld)
            {
                case 7:
                    strsubject += "Open";
                    break;
                case 10:
                    strsubject += "Held";
                    break;
                default:
                    throw new ExtCore_Exception(null);
            }
            
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - strsubject = " + strsubject);
            // The subject is assigned through AssignIfDifferent.
            ctlSubject.AssignIfDifferent(strsubject);
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// SetParameters
        /// </summary>
        public void SetParameters(Schedule schedule, DateTime Datetime, TimeSpan durationTime, ScheduleAppointment schApp)
        {
            // These variables might get filled in if the schema for the appointment has
            // been applied, so we initialize them to null first to mean that they have not
            // been obtained yet.
            TrlCore_SqlTable_Appointment Appointment = null;

            // The schedule must be stored before the appointment is assigned, because the property
            // setter runs SetAppointment, which reads ctlSchedule.Tag.
            this.ctlSchedule = schedule;
            // If still null, then we need to grab the reference from the schedule object owner
            if (schApp == null)
            {
                // In developer mode a missing appointment throws; otherwise a new one is made from
                // Datetime to Datetime plus durationTime for the schedule's current owner.
                if (this.context.global.Developer)
                    throw new ExtCore_Exception(null);
                ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - schApp = NULL");
                schApp = new ScheduleAppointment(Datetime, Datetime.Add(durationTime));
                schApp.Owner = ctlSchedule.CurrentOwner.Value;
            }
            ScheduleAppointment = schApp;
            if (context.global.sqldatabasePrimary.IsLicense)
            {
                Appointment = (TrlCore_SqlTable_Appointment)ctlSchedule.Tag;
                DataRowView row = (DataRowView)ScheduleAppointment.DataRow;
                Appointment.GetData(row);
                // Under IsLicense a row not yet saved (state Added) always gets a one-hour length;
                // this reads the row, so the appointment must be bound to one.
                if (row.Row.RowState == DataRowState.Added)
                    durationTime = new TimeSpan(1, 0, 0);
            }

            // These writes come after SetAppointment set Initialized, so the time handlers run and
            // mark the form changed; clearing Haschanged afterwards undoes that. Example: Datetime
            // 09:00 with one hour gives 09:00 to 10:00.
            this.JsStartTime.Value = Datetime;
            this.JsEndTime.Value = Datetime.Add(durationTime);

            Haschanged = false;
            if (context.global.sqldatabasePrimary.IsLicense)
            {
                // Contact is enabled only for category 9; category 10 starts with Hold checked,
                // and the demo availability flags start the NP and Pol buttons checked.
                if (Appointment.AppointmentCategoryId.Data != 9)
                    ctlContact.Enabled = false;
                if (Appointment.AppointmentCategoryId.Data == 10)
                    ctlHold.Checked = true;
                if (Appointment.AvailableForNonProfitDemo.Data)
                    ctlNonProfit.Checked = true;
                if (Appointment.AvailableForPoliticalDemo.Data)
                    ctlPolitical.Checked = true;
                SetControlsEnableState();
            }
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// SetTimePanel
        /// </summary>
        private void SetTimePanel()
        {
            return;
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// SetWarningText
        /// </summary>
        private void SetWarningText()
        {
            string strMessage = string.Empty;

            // Occurrences of a recurring appointment show no warning at all.
            if (ScheduleAppointment.RecurrenceState ==
            Janus.Windows.Schedule.RecurrenceState.Instance)
            {
                ctlLabelWarning.Text = "";
                return;
            }

            // Only non-recurring appointments start with a message; masters start empty.
            switch (ScheduleAppointment.RecurrenceState)
            {
                case Janus.Windows.Schedule.RecurrenceState.NotRecurring:
                    strMessage = "Not Recurring...";
                    break;
                case Janus.Windows.Schedule.RecurrenceState.Instance:
                    // instances are handled above, the warning message is derived from
                    // the master appointment
                    break;
                case Janus.Windows.Schedule.RecurrenceState.Master:
                    // the warning text is identical for master and instance
                    // appointments
                    break;
            }

            // Check to see if this is an appointment in the past
            DateRange range = new DateRange(GetCompleteStartDate(), GetCompleteEndDate());
            // A start before now appends the past-date text. Example: a non-recurring appointment
            // in the past shows "Not Recurring...  This appointment occurs in the past", and a
            // future master shows nothing.
            if (range.Start < DateTime.Now)
            {
                strMessage += "  This appointment occurs in the past";
            }
            else
            {
                ScheduleAppointment[] foundappointments;
                foundappointments = ctlSchedule.GetAppointmentsFromRange(range);
            }

            // populate the warning label
            if (strMessage == string.Empty)
            {
                ctlLabelWarning.Text = "";
                return;
            }
            ctlLabelWarning.Text = strMessage;
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// value_changed
        /// </summary>
        private void value_changed(object sender, EventArgs eventargs)
        {
            // Changes raised while SetAppointment loads the controls do not mark the appointment
            // changed.
            if (!Initialized)
                return;
            Haschanged = true;
        }

        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// VerifyParameters
        /// </summary>
        public override void VerifyParameters()
        {
            return;
        }
    }
}
