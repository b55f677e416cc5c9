using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using Janus.Windows.Schedule;
using TrlCore;
using TrlDeskNet;
using Xunit;

[Collection("Program")]
public class CalendarTests
{
    private readonly LogonFixture fixture;

    public CalendarTests(LogonFixture fixture) { this.fixture = fixture; }

    private static T Field<T>(object owner, string name) =>
        (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);

    private static void Invoke(object target, string method, params object[] args) =>
        target.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance).First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(target, args);

    [Fact]
    public void AppointmentAddedInTheCalendarIsStoredAndShown()
    {
        TrlDesk_Card_Logon cardLogon = fixture.StartLogonCard();
        cardLogon.ctlUser.Text = "organizer";
        cardLogon.ctlPassword.Text = "Campaign-2026";
        Assert.NotNull(Record.Exception(() => LogonFixture.CloseMessageBoxes(() => cardLogon.OnClickOK(null, EventArgs.Empty))));
        TrlDesk_Form_Menu_AlroLor formMenu = null;
        LogonFixture.CloseMessageBoxes(() => formMenu = fixture.OpenMainWindow(cardLogon, global => global.CalendarModuleActive = true));
        formMenu.Bounds = Screen.PrimaryScreen.WorkingArea;
        try
        {
            // The main window's "Daily Calendar" node opens the calendar card.
            TreeNode node = null;
            Action<TreeNodeCollection> find = null;
            find = nodes => { foreach (TreeNode n in nodes) { if (n.Text.Trim() == "Daily Calendar") node = n; find(n.Nodes); } };
            find(formMenu.TreeView.Nodes);
            Assert.NotNull(node);
            LogonFixture.CloseMessageBoxes(() =>
            {
                Invoke(node.TreeView, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
                Application.DoEvents();
            });
            TrlDesk_Card_Calendar card = Application.OpenForms.Cast<Form>().Select(Find<TrlDesk_Card_Calendar>).Where(c => c != null).Distinct().Single();
            Schedule schedule = Find<Schedule>(card);
            card.OnClickCal_Day(null, EventArgs.Empty);
            schedule.Refresh();

            // A double-click on an empty evening slot of today's column (the first, right of the hours) opens the
            // appointment dialog; the subject is typed and saved.
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                TrlDesk_Compact_AppointmentAdd add = Application.OpenForms.Cast<Form>().Select(Find<TrlDesk_Compact_AppointmentAdd>).FirstOrDefault(c => c != null);
                if (add == null) return;
                timer.Stop();
                Field<ExtDesk_TextBox>(add, "ctlSubject").Text = "Precinct walk";
                add.BeginInvoke(new Action(() => Field<ExtDesk_ToolStripButton>(add, "ctlSaveClose").PerformClick()));
            };
            timer.Start();
            Invoke(schedule, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 60, schedule.Height - 30, 0));
            timer.Dispose();

            ScheduleAppointment shown = schedule.GetAppointmentsFromRange(schedule.DateRange).Single(a => a.Text == "Precinct walk");
            Assert.Equal(DateTime.Today, shown.StartTime.Date);
            TrlCore_SqlTable_Appointment read = new TrlCore_SqlTable_Appointment(card.context, true);
            int id = Convert.ToInt32(((DataRowView)shown.DataRow)[read.AppointmentId.GridColName]);
            read.SqlRead(null, id);
            Assert.Equal("Precinct walk", read.Subject.Text);

            card.OnClickCal_Month(null, EventArgs.Empty);
            Assert.Equal(ScheduleView.MonthView, schedule.View);
            Assert.Contains(schedule.GetAppointmentsFromRange(schedule.DateRange), a => a.Text == "Precinct walk");

            // The second calendar card (its menu node is for internal users) shows the same appointment through its
            // data provider.
            LogonFixture.CloseMessageBoxes(() => formMenu.OnClick_Calendar_Syncfusion(null, EventArgs.Empty));
            TrlDesk_Syncfusion_ScheduleControl scheduleSyncfusion = Application.OpenForms.Cast<Form>().Select(Find<TrlDesk_Syncfusion_ScheduleControl>).First(c => c != null);
            Assert.Contains(scheduleSyncfusion.DataSource.GetScheduleForDay(DateTime.Today), a => a.Subject == "Precinct walk");
        }
        finally
        {
            // The windows are disposed before the display goes. Mono's MdiClient throws while it disposes an MDI child
            // that also has an owner (ExtDesk_Panel_Form.GetForm owns each form by its creator): the child is gone all the same.
            foreach (Form child in formMenu.MdiChildren) Record.Exception(() => child.Dispose());
            formMenu.Dispose();
        }
    }

    private static T Find<T>(Control control) where T : Control =>
        control as T ?? control.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(c => c != null);
}
