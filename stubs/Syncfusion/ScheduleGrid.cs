// Stand-in for Syncfusion.Windows.Forms.Schedule (Syncfusion Essential Schedule for Windows Forms, not served here):
// ScheduleGrid draws the appointments of the ScheduleControl's data source with GDI+ (time slots for day, work week and
// week; a six-week grid for month); a double click opens the AppointmentForm for an appointment or a new one, and the
// result goes back to the data source (AddItem, SaveModifiedItem, RemoveItem).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Syncfusion.Schedule;

namespace Syncfusion.Windows.Forms.Schedule
{
    public class ShowingAppointFormEventArgs : CancelEventArgs
    {
        public ShowingAppointFormEventArgs(AppointmentForm appointmentForm) { AppointmentForm = appointmentForm; }

        public AppointmentForm AppointmentForm { get; }
    }

    public class ScheduleGrid : Control
    {
        private const int Gutter = 56, Slot = 20;     // time column width; height of half an hour
        private readonly NavigationCalendar calendar;
        private readonly ScheduleControl schedule;
        private readonly List<KeyValuePair<RectangleF, IScheduleAppointment>> shown = new List<KeyValuePair<RectangleF, IScheduleAppointment>>();
        private IScheduleAppointmentList items = new ScheduleAppointmentList();
        private DateTime first;
        private int days;
        private readonly VScrollBar bar = new VScrollBar { Dock = DockStyle.Right, SmallChange = Slot, Maximum = 48 * Slot };

        public ScheduleGrid(NavigationCalendar calendar, ScheduleControl schedule, DateTime initialDate)
        {
            this.calendar = calendar;
            this.schedule = schedule;
            DoubleBuffered = true;
            ResizeRedraw = true;
            Controls.Add(bar);
            bar.Value = 16 * Slot;                                   // opens at 8 AM
            bar.ValueChanged += (s, e) => Invalidate();
            if (initialDate.Date != calendar.DateValue) calendar.SetDateValue(initialDate);
            Reload();
        }

        internal static DateTime WeekStart(DateTime date) =>
            date.Date.AddDays(-(((int)date.DayOfWeek - (int)CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek + 7) % 7));

        private bool Month => schedule.ScheduleType == ScheduleViewType.MonthFlat;
        private int LineHeight => Font.Height + 6;

        /// <summary>Takes the dates the view shows around the calendar's date and asks the data source for them.</summary>
        public void Reload()
        {
            DateTime date = calendar.DateValue;
            switch (schedule.ScheduleType)
            {
                case ScheduleViewType.Day: first = date; days = 1; break;
                case ScheduleViewType.WorkWeek: first = date.AddDays(-(((int)date.DayOfWeek + 6) % 7)); days = 5; break;
                case ScheduleViewType.MonthFlat: first = WeekStart(new DateTime(date.Year, date.Month, 1)); days = 42; break;
                default: first = WeekStart(date); days = 7; break;
            }
            ScheduleDataProvider source = schedule.DataSource;
            items = source == null ? new ScheduleAppointmentList()
                : days == 1 ? source.GetScheduleForDay(first) : source.GetSchedule(first, first.AddDays(days - 1));
            bar.Visible = !Month;
            FitBar();
            Invalidate();
        }

        protected virtual void OnShowingAppointmentForm(ShowingAppointFormEventArgs args) => schedule.RaiseShowingAppointmentForm(args);

        protected override void OnPaint(PaintEventArgs e)
        {
            ScheduleControl.ScheduleAppearance look = schedule.Appearance;
            e.Graphics.Clear(look.Back);
            shown.Clear();
            using (Pen line = new Pen(look.Line))
            using (Pen edge = new Pen(look.Accent))
            using (Brush fill = new SolidBrush(look.Item))
            using (Brush header = new SolidBrush(look.Header))
            using (Brush accent = new SolidBrush(look.Accent))
            {
                if (Month) PaintMonth(e.Graphics, line, edge, fill, header, accent);
                else PaintDays(e.Graphics, line, edge, fill, header, accent);
            }
        }

        private void PaintDays(Graphics g, Pen line, Pen edge, Brush fill, Brush header, Brush accent)
        {
            int head = 2 * LineHeight, top = head - bar.Value, width = Width - bar.Width;
            float cw = (width - Gutter) / (float)days;
            for (int i = 0; i < 48; i++)
            {
                g.DrawLine(line, i % 2 == 0 ? 0 : Gutter, top + i * Slot, width, top + i * Slot);
                if (i % 2 == 0) g.DrawString(DateTime.Today.AddHours(i / 2).ToString("h tt"), Font, Brushes.Gray, 2, top + i * Slot + 2);
            }
            for (int d = 0; d < days; d++)
            {
                DateTime day = first.AddDays(d);
                float x = Gutter + d * cw;
                g.DrawLine(line, x, top, x, top + 48 * Slot);
                List<IScheduleAppointment> timed = new List<IScheduleAppointment>();
                foreach (IScheduleAppointment a in items)
                    if (!a.AllDay && a.StartTime.Date == day && a.EndTime.Date == day) timed.Add(a);
                List<DateTime> laneEnds = new List<DateTime>();          // side by side where times overlap
                int[] lane = new int[timed.Count];
                for (int i = 0; i < timed.Count; i++)
                {
                    int l = laneEnds.FindIndex(end => end <= timed[i].StartTime);
                    if (l < 0) { l = laneEnds.Count; laneEnds.Add(DateTime.MinValue); }
                    laneEnds[l] = timed[i].EndTime;
                    lane[i] = l;
                }
                float lw = cw / Math.Max(1, laneEnds.Count);
                for (int i = 0; i < timed.Count; i++)
                {
                    float y = top + (float)timed[i].StartTime.TimeOfDay.TotalMinutes / 30 * Slot;
                    float h = Math.Max(Slot, (float)(timed[i].EndTime - timed[i].StartTime).TotalMinutes / 30 * Slot);
                    if (y + h <= head) continue;                              // scrolled up under the header
                    Draw(g, new RectangleF(x + lane[i] * lw + 2, y + 1, lw - 5, h - 2), timed[i], timed[i].Subject + "\n" + timed[i].Location, edge, fill);
                }
            }
            g.FillRectangle(header, 0, 0, width, head);
            for (int d = 0; d < days; d++)
            {
                DateTime day = first.AddDays(d);
                float x = Gutter + d * cw;
                g.DrawString(day.ToString("ddd M/d"), Font, day == DateTime.Today ? accent : Brushes.Black, x + 4, 3);
                g.DrawLine(line, x, 0, x, head);
                List<IScheduleAppointment> whole = new List<IScheduleAppointment>();   // all-day and multi-day
                foreach (IScheduleAppointment a in items)
                    if ((a.AllDay || a.StartTime.Date != a.EndTime.Date) && a.StartTime.Date <= day && a.EndTime.Date >= day) whole.Add(a);
                for (int i = 0; i < whole.Count; i++)
                    Draw(g, new RectangleF(x + 2 + i * cw / whole.Count, LineHeight + 1, cw / whole.Count - 4, LineHeight - 3), whole[i], whole[i].Subject, edge, fill);
            }
            g.DrawLine(line, 0, head - 1, width, head - 1);
        }

        private void PaintMonth(Graphics g, Pen line, Pen edge, Brush fill, Brush header, Brush accent)
        {
            int lh = LineHeight;
            float cw = ClientSize.Width / 7f, ch = (ClientSize.Height - lh) / 6f;
            g.FillRectangle(header, 0, 0, ClientSize.Width, lh);
            for (int i = 0; i < 42; i++)
            {
                DateTime day = first.AddDays(i);
                RectangleF cell = new RectangleF(i % 7 * cw, lh + i / 7 * ch, cw, ch);
                if (i < 7) g.DrawString(day.ToString("dddd"), Font, Brushes.Black, cell.X + 4, 3);
                g.DrawRectangle(line, cell.X, cell.Y, cell.Width, cell.Height);
                g.DrawString(day.Day.ToString(), Font, day == DateTime.Today ? accent : day.Month == calendar.DateValue.Month ? Brushes.Black : Brushes.Silver, cell.X + 3, cell.Y + 2);
                float y = cell.Y + lh;
                foreach (IScheduleAppointment a in items)
                {
                    if (a.StartTime.Date > day || a.EndTime.Date < day) continue;
                    if (y + lh > cell.Bottom) { g.DrawString("...", Font, Brushes.Gray, cell.Right - 20, cell.Bottom - lh); break; }
                    string text = (a.AllDay ? "" : a.StartTime.ToString("t") + " ") + a.Subject;
                    Draw(g, new RectangleF(cell.X + 2, y, cw - 4, lh - 2), a, text, edge, fill);
                    y += lh;
                }
            }
        }

        private void Draw(Graphics g, RectangleF r, IScheduleAppointment a, string text, Pen edge, Brush fill)
        {
            g.FillRectangle(fill, r);
            g.DrawRectangle(edge, r.X, r.Y, r.Width, r.Height);
            g.DrawString(text, Font, Brushes.Black, r);
            shown.Add(new KeyValuePair<RectangleF, IScheduleAppointment>(r, a));
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            for (int i = shown.Count - 1; i >= 0; i--)
                if (shown[i].Key.Contains(e.Location)) { Open(shown[i].Value, DateTime.MinValue, false); return; }
            if (Month)
            {
                int col = Math.Min(6, (int)(e.X / (ClientSize.Width / 7f))), row = (int)((e.Y - LineHeight) / ((ClientSize.Height - LineHeight) / 6f));
                if (row >= 0 && row < 6) Open(null, first.AddDays(row * 7 + col), true);
                return;
            }
            if (e.X < Gutter) return;
            DateTime day = first.AddDays(Math.Min(days - 1, (int)((e.X - Gutter) / ((Width - bar.Width - Gutter) / (float)days))));
            if (e.Y < 2 * LineHeight) Open(null, day, true);
            else Open(null, day.AddMinutes((e.Y - 2 * LineHeight + bar.Value) / Slot * 30), false);
        }

        /// <summary>Edits a copy of an appointment, or a new one at the time given, and hands the result to the data source.</summary>
        private void Open(IScheduleAppointment original, DateTime start, bool allDay)
        {
            ScheduleDataProvider source = schedule.DataSource;
            if (source == null) return;
            IScheduleAppointment item;
            if (original != null) item = (IScheduleAppointment)original.Clone();
            else
            {
                item = source.NewScheduleAppointment();
                item.StartTime = start;
                item.EndTime = allDay ? start : start.AddMinutes(30);
                item.AllDay = allDay;
            }
            using (AppointmentForm form = new AppointmentForm(item, original == null))
            {
                ShowingAppointFormEventArgs args = new ShowingAppointFormEventArgs(form);
                OnShowingAppointmentForm(args);
                if (args.Cancel) return;
                DialogResult result = form.ShowDialog(FindForm());
                if (result == DialogResult.OK && original == null) source.AddItem(item);
                else if (result == DialogResult.OK) source.SaveModifiedItem(item, original);
                else if (result == DialogResult.Abort && original != null) source.RemoveItem(original);
            }
            Reload();
        }

        /// <summary>The scroll bar spans the 48 half hours less what the control shows.</summary>
        private void FitBar()
        {
            bar.LargeChange = Math.Max(1, Height - 2 * LineHeight);
            bar.Value = Math.Max(0, Math.Min(bar.Value, bar.Maximum - bar.LargeChange + 1));
        }

        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); FitBar(); }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (bar.Visible) bar.Value = Math.Max(0, Math.Min(bar.Maximum - bar.LargeChange + 1, bar.Value - e.Delta / 120 * 3 * Slot));
        }
    }

    /// <summary>The dialog that edits one appointment: OK stores the fields in it, Delete closes with Abort.</summary>
    public class AppointmentForm : Form
    {
        private readonly TextBox subject = new TextBox(), location = new TextBox(), content = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical };
        private readonly DateTimePicker start = Picker(), end = Picker();
        private readonly CheckBox allDay = new CheckBox { Text = "All day event" };

        public AppointmentForm(IScheduleAppointment item, bool isNew)
        {
            Item = item;
            Text = isNew ? "New Appointment" : "Appointment";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 290);
            int y = 12;
            void Row(string label, Control control, int height)
            {
                Controls.Add(new Label { Text = label, Location = new Point(12, y + 3), AutoSize = true });
                control.SetBounds(90, y, 318, height);
                Controls.Add(control);
                y += height + 8;
            }
            Row("Subject", subject, 22); Row("Location", location, 22); Row("Start", start, 22); Row("End", end, 22); Row("", allDay, 22); Row("Notes", content, 80);
            Button ok = MakeButton("OK", DialogResult.OK, 252);
            CancelButton = MakeButton("Cancel", DialogResult.Cancel, 333);
            AcceptButton = ok;
            if (!isNew) MakeButton("Delete", DialogResult.Abort, 12);
            subject.Text = item.Subject;
            location.Text = item.Location;
            content.Text = item.Content;
            allDay.Checked = item.AllDay;
            start.Value = item.StartTime < start.MinDate ? DateTime.Today : item.StartTime;
            end.Value = item.EndTime < end.MinDate ? start.Value : item.EndTime;
            ok.Click += (s, e) =>
            {
                item.Subject = subject.Text;
                item.Location = location.Text;
                item.Content = content.Text;
                item.AllDay = allDay.Checked;
                item.StartTime = start.Value;
                item.EndTime = end.Value;
            };
        }

        public IScheduleAppointment Item { get; }

        private Button MakeButton(string text, DialogResult result, int x)
        {
            Button button = new Button { Text = text, DialogResult = result, Location = new Point(x, ClientSize.Height - 34), Width = 75 };
            Controls.Add(button);
            return button;
        }

        private static DateTimePicker Picker() => new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "ddd M/d/yyyy h:mm tt" };
    }
}
