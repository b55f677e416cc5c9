/*
 * Creates a fixed pattern of open demo appointment slots on one of two calendars, chosen by the
 * ctlJoel or ctlMark radio button, starting on the Monday picked in ctlDate. ActionProcess checks
 * the inputs, asks the user to confirm, opens one audit transaction and calls CreateDemoSlot once
 * for each planned slot. It then commits and reports AppointmentsCreated. CreateDemoSlot skips
 * days before today, queries demo-category appointments for the same voter and start minute, and
 * inserts a new open slot depending on that count. PrepareControls must have run first, because
 * ActionProcess reads the controls it creates.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_CreateDemoSlots : TrlDesk_Panel_Process
    {
        /// <summary>
        /// Voter ids used as the appointment owner. CreateDemoSlot also compares against them to
        /// choose the subject and availability flags.
        /// </summary>
        private const Int32 VoterIdNonProfitDemo = 40841;
        private const Int32 VoterIdDemo = 461;

        /// <summary>
        /// The three demo categories searched when looking for existing slots. New slots are always
        /// written with AppointmentCategoryDemoSlot.
        /// </summary>
        private const Int32 AppointmentCategoryDemoSlot = 7;
        private const Int32 AppointmentCategoryDemoSlotNonProfit = 10;
        private const Int32 AppointmentCategoryDemoSlotPolitical = 9;

        public ExtDesk_DateTimePicker ctlDate;
        public ExtDesk_RadioButton ctlJoel;
        public ExtDesk_RadioButton ctlMark;

        /// <summary>
        /// Counts the inserts made by CreateDemoSlot. It is not reset in this class, so it totals
        /// every ActionProcess run on the same instance.
        /// </summary>
        public int AppointmentsCreated = 0;

        public TrlDesk_Compact_CreateDemoSlots(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            WindowId = 51594;
            WindowPreferenceVersion = 1;
        }

        public override DialogResult ActionProcess(object sender, EventArgs evArgs)
        {
            DateTime dtStartAt;
            ExtCore_SqlConn sqlconn;
            DialogResult dialogResult;

            Int32 i;

            // Only the date part of now is kept, so the 90-day limit compares whole days.
            dtStartAt = DateTime.Now.Date;
            sqlconn = null;

            if(ctlDate.Value.DayOfWeek != DayOfWeek.Monday)
            {
                ExtDesk_Util.DisplayError("Date specified must be a Monday");
                return DialogResult.Abort;
            }

            // Example: if today is a Monday, a chosen Monday 84 days ahead passes and one 91 days
            // ahead is rejected. Past dates are not rejected here; CreateDemoSlot skips those days
            // instead.
            if(dtStartAt.AddDays(90) < ctlDate.Value.Date)
            {
                ExtDesk_Util.DisplayError("Demo slots can not be created beyond 90 days from today's date");
                return DialogResult.Abort;
            }

            if (ctlMark.Checked == false && ctlJoel.Checked == false)
            {
                ExtDesk_Util.DisplayError("Please select either Dana or Reid");
                return DialogResult.Abort;
            }

            // The period text matches the branches below: ctlMark covers four weeks and ctlJoel
            // one working week.
            string szWeeks;
            if(ctlMark.Checked)
                szWeeks = " 4 weeks ";
            else
                szWeeks = " 5 days ";

            szWeeks = "Demo appointment slot records for the" + szWeeks + "starting " + ctlDate.Value.ToString("MM/dd/yyyy") + " will be created for ";

            if (ctlJoel.Checked)
                szWeeks += "Dana's";
            else if (ctlMark.Checked)
                szWeeks += "Reid's";
            else
                throw new ExtCore_Exception();

            szWeeks += " calendar.  Do you wish to proceed?";

            dialogResult = ExtDesk_MessageBox.VerifyIntent(szWeeks);

            if(dialogResult != DialogResult.OK)
                return DialogResult.Abort;

            // All inserts share this audit transaction, and the commit below is reached only if no
            // call throws.
            context.global.sqldatabasePrimary.BeginAuditTran(ref sqlconn, 0, 0, "Create Demo Slots");

            // ctlJoel plans 19 one-hour slots from Monday (AddDays(0)) to Friday (AddDays(4)):
            // five each on Monday and Wednesday, three on each other day.
            if(ctlJoel.Checked)
            {
                CreateDemoSlot(sqlconn, VoterIdNonProfitDemo, ctlDate.Value.Date, 8, 30);
                CreateDemoSlot(sqlconn, VoterIdNonProfitDemo, ctlDate.Value.Date, 10, 00);
                CreateDemoSlot(sqlconn, VoterIdNonProfitDemo, ctlDate.Value.Date, 11, 30);
                CreateDemoSlot(sqlconn, VoterIdNonProfitDemo, ctlDate.Value.Date, 13, 00);
                CreateDemoSlot(sqlconn, VoterIdNonProfitDemo, ctlDate.Value.Date, 15, 00);
                CreateDemoSlot(sqlconn, VoterIdNonProfitDemo, ctlDate.Value.Date.Date.AddDays(1), 8, 30);
                CreateDemoSlot(sqlconn, VoterIdNonProfitDemo, ctlDate.Value.Date.Date.AddDays(1), 11, 30);
                CreateDemoSlot(sqlconn, VoterIdNonProfitDemo, ctlDate.Value.Date.Date.AddDays(1), 14, 30);
                CreateDemoSlot(sqlconn, VoterIdNonProfitDemo, ctlDate.Value.Date.Date.AddDays(2), 8, 30);
                CreateDemoSlot(sqlconn, VoterIdNonProfitDemo, ctlDate.Value.Date.Date.AddDays(2), 10, 0);
                CreateDemoSlot(sqlconn, VoterIdNonProfitDemo, ctlDate.Value.Date.Date.AddDays(2), 11, 30);
                CreateDemoSlot(sqlconn, VoterIdNonProfitDemo, ctlDate.Value.Date.Date.AddDays(2), 13, 0);
                CreateDemoSlot(sqlconn, VoterIdNonProfitDemo, ctlDate.Value.Date.Date.AddDays(2), 15, 0);
                CreateDemoSlot(sqlconn, VoterIdNonProfitDemo, ctlDate.Value.Date.Date.AddDays(3), 8, 30);
                CreateDemoSlot(sqlconn, VoterIdNonProfitDemo, ctlDate.Value.Date.Date.AddDays(3), 11, 30);
                CreateDemoSlot(sqlconn, VoterIdNonProfitDemo, ctlDate.Value.Date.Date.AddDays(3), 14, 30);
                CreateDemoSlot(sqlconn, VoterIdNonProfitDemo, ctlDate.Value.Date.Date.AddDays(4), 8, 30);
                CreateDemoSlot(sqlconn, VoterIdNonProfitDemo, ctlDate.Value.Date.Date.AddDays(4), 10, 0);
                CreateDemoSlot(sqlconn, VoterIdNonProfitDemo, ctlDate.Value.Date.Date.AddDays(4), 14, 0);
            }
            else if (ctlMark.Checked)
            {
                // ctlMark: each pass i adds 7*i days and writes 45-minute slots on Monday (two),
                // Wednesday (two) and Friday (one), so four passes plan 20 slots.
                for (i = 0; i < 4; i++)
                {
                    CreateDemoSlot(sqlconn, VoterIdDemo, ctlDate.Value.Date.AddDays(i * 7), 10, 18, 45);
                    CreateDemoSlot(sqlconn, VoterIdDemo, ctlDate.Value.Date.AddDays(i * 7), 12, 03, 45);
                    CreateDemoSlot(sqlconn, VoterIdDemo, ctlDate.Value.Date.AddDays(2 + i * 7), 10, 18, 45);
                    CreateDemoSlot(sqlconn, VoterIdDemo, ctlDate.Value.Date.AddDays(2 + i * 7), 12, 03, 45);
                    CreateDemoSlot(sqlconn, VoterIdDemo, ctlDate.Value.Date.AddDays(4 + i * 7), 10, 27, 45);
                }
            }
            else
                throw new ExtCore_Exception();

            context.global.sqldatabasePrimary.CommitAuditTran(ref sqlconn);
            ExtCore_Util.DisplayResult(context, "Operation complete - " + AppointmentsCreated.ToString() + " demo appointmentment slots created.");

            return DialogResult.OK;
        }

        /// <summary>
        /// The five-argument form uses a 60-minute duration.
        /// </summary>
        public void CreateDemoSlot(
            ExtCore_SqlConn sqlconn,
            Int32 intVoterId,
            DateTime datetime,
            Int32 intHours,
            Int32 intMinutes)
        {
            CreateDemoSlot(sqlconn, intVoterId, datetime, intHours, intMinutes, 60);
        }
        public void CreateDemoSlot(
            ExtCore_SqlConn sqlconn,
            Int32 intVoterId,
            DateTime datetime,
            Int32 intHours,
            Int32 intMinutes,
            Int32 intDurationMinutes)
        {
            // The check runs before the hours are added, so a slot later today still passes. Any
            // earlier day is skipped without being counted.
            if (datetime < DateTime.Now.Date)
                return;
            datetime = datetime.AddHours(intHours);
            datetime = datetime.AddMinutes(intMinutes);

            // Reads only the columns set below, so the same object then holds the values for the
            // new row.
            TrlCore_SqlTable_Appointment sqlappointment = new TrlCore_SqlTable_Appointment(context);
            sqlappointment.SelectColumn(sqlappointment.AppointmentCategoryId);
            sqlappointment.SelectColumn(sqlappointment.CreationTime);
            sqlappointment.SelectColumn(sqlappointment.EmployeeID_VoterId);
            sqlappointment.SelectColumn(sqlappointment.Subject);
            sqlappointment.SelectColumn(sqlappointment.StartTime);
            sqlappointment.SelectColumn(sqlappointment.EndTime);
            sqlappointment.SelectColumn(sqlappointment.AvailableForNonProfitDemo);
            sqlappointment.SelectColumn(sqlappointment.AvailableForPoliticalDemo);
            sqlappointment.CreateParmList();

            // Start and start plus one minute limit the StartTime search to the single minute of
            // the planned slot.
            ExtCore_SqlParm sqlparmVoterId = sqlappointment.AddParm_Integer(intVoterId);
            ExtCore_SqlParm sqlparmStart = sqlappointment.AddParm_Date(datetime);
            ExtCore_SqlParm sqlparmEnd = sqlappointment.AddParm_Date(datetime.AddMinutes(1));

            String sz;
            sz = ExtCore_SqlTable.StringFromRelation(context, sqlappointment.EmployeeID_VoterId, "=", sqlparmVoterId);

            String sz2;
            // The category list is built straight from the constants rather than passed as
            // parameters.
            sz2 = sqlappointment.AppointmentCategoryId.SqlColName + " IN (" + AppointmentCategoryDemoSlot + "," + AppointmentCategoryDemoSlotNonProfit + "," + AppointmentCategoryDemoSlotPolitical + ")";

            sz = ExtCore_SqlTable.StringFromAnd(context, sz, sz2);
            sz = ExtCore_SqlTable.StringFromDateTimeRangeAnd(context, sz, sqlappointment.StartTime, sqlparmStart, sqlparmEnd);

            sqlappointment.strWhere = sz;
            Int32 sqlcount;
            // The result of the conditional read is kept in sqlcount, and the insert below depends
            // on it.
            sqlcount = sqlappointment.SqlReadConditional(sqlconn);

            if (sqlcount == 0)
                return;

            // Every new slot gets category AppointmentCategoryDemoSlot, whatever the voter.
            sqlappointment.AppointmentCategoryId.Data = AppointmentCategoryDemoSlot;
            sqlappointment.CreationTime.Data = DateTime.Now;
            sqlappointment.EmployeeID_VoterId.Data = intVoterId;

            // VoterIdNonProfitDemo slots allow only non-profit demos, and VoterIdDemo slots allow
            // both kinds. The last branch is not reached from ActionProcess, which passes only
            // these two ids.
            if (intVoterId == VoterIdNonProfitDemo)
            {
                sqlappointment.Subject.Text = "Non-Profit Demo [Dana] - Open";
                sqlappointment.AvailableForNonProfitDemo.Data = true;
            }
            else if (intVoterId == VoterIdDemo)
            {
                sqlappointment.Subject.Text = "Demo - either - Open";
                sqlappointment.AvailableForNonProfitDemo.Data = true;
                sqlappointment.AvailableForPoliticalDemo.Data = true;
            }
            else
                sqlappointment.Subject.Text = "Demo [???] - Open";

            sqlappointment.StartTime.Data = datetime;
            // Example: a 10:18 start with a 45-minute duration gives an 11:03 end.
            sqlappointment.EndTime.Data = datetime.AddMinutes(intDurationMinutes);

            sqlappointment.SqlInsert(sqlconn);
            AppointmentsCreated++;
        }

        /// <summary>
        /// Both radio buttons sit in one group, with ctlMark checked by default. The date picker
        /// hides its check box, so it has no unchecked state.
        /// </summary>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Create Demo Slots";

            layout.OpenColumn(180);
            layout.OpenGroup();

            ctlJoel = layout.CreateRadioButton("Create demo slots for Dana", 300, true);
            ctlMark = layout.CreateRadioButton("Create demo slots for Reid", 300, true);
            ctlMark.Checked = true;
 
            ctlDate = layout.CreateDateTimePicker("Start-of-work-week date", 140, false);
            ctlDate.ShowCheckBox = false;

            layout.CloseGroup();
            layout.CloseColumn();
        }

        /// <summary>
        /// No extra checks here; ActionProcess does its own validation before writing anything.
        /// </summary>
        public override void VerifyParameters()
        {
        }
    }
}
