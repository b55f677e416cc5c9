// Stand-in for Syncfusion.Windows.Forms.Schedule (Syncfusion Essential Schedule for Windows Forms, not served here):
// ScheduleControl, a navigation panel with a month calendar beside a ScheduleGrid that draws the appointments of its
// DataSource (a Syncfusion.Schedule.ScheduleDataProvider) by day, work week, week or month.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Syncfusion.Schedule;
using Syncfusion.Windows.Forms;

namespace Syncfusion.Windows.Forms.Schedule
{
    public enum ScheduleViewType { Day, WorkWeek, Week, MonthFlat }

    public class ScheduleControl : UserControl
    {
        private ScheduleViewType viewType = ScheduleViewType.Week;
        private ScheduleDataProvider dataSource;
        private ScheduleGrid grid;

        public ScheduleControl()
        {
            Appearance = new ScheduleAppearance(this);
            Calendar = new NavigationCalendar { Dock = DockStyle.Top };
            NavigationPanel = new Panel { Dock = DockStyle.Left, Width = 160 };
            NavigationPanel.Controls.Add(Calendar);
            Controls.Add(NavigationPanel);
            Calendar.DateValueChanged += (s, e) => grid?.Reload();
        }

        /// <summary>Raised before the appointment form opens; setting Cancel keeps it closed.</summary>
        public event EventHandler<ShowingAppointFormEventArgs> ShowingAppointmentForm;

        public Panel NavigationPanel { get; }
        public NavigationCalendar Calendar { get; }
        public ScheduleAppearance Appearance { get; }

        public ScheduleViewType ScheduleType
        {
            get => viewType;
            set { viewType = value; grid?.Reload(); }
        }

        public ScheduleDataProvider DataSource
        {
            get => dataSource;
            set { dataSource = value; dataSource?.InitLists(); grid?.Reload(); }
        }

        /// <summary>Switches the view as its toolbar button would.</summary>
        public void PerformSwitchToScheduleViewTypeClick(ScheduleViewType type) => ScheduleType = type;

        public void AddControlToNavigationPanel(Control control) => NavigationPanel.Controls.Add(control);

        public void RaiseShowingAppointmentForm(ShowingAppointFormEventArgs args) => ShowingAppointmentForm?.Invoke(this, args);

        /// <summary>Asks the data source again for the shown dates and redraws.</summary>
        public override void Refresh()
        {
            grid?.Reload();
            base.Refresh();
        }

        /// <summary>Makes the grid once the control is complete; a subclass may give its own ScheduleGrid.</summary>
        protected virtual ScheduleGrid CreateScheduleGrid(NavigationCalendar calendar, ScheduleControl schedule, DateTime initialDate)
            => new ScheduleGrid(calendar, schedule, initialDate);

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (grid != null) return;
            grid = CreateScheduleGrid(Calendar, this, Calendar.DateValue);
            grid.Dock = DockStyle.Fill;
            Controls.Add(grid);
            grid.BringToFront();
        }

        public class ScheduleAppearance
        {
            private readonly Control owner;
            private GridVisualStyles visualStyle = GridVisualStyles.SystemTheme;

            internal ScheduleAppearance(Control owner) { this.owner = owner; }

            public GridVisualStyles VisualStyle { get => visualStyle; set { visualStyle = value; owner.Invalidate(true); } }

            internal bool White => visualStyle == GridVisualStyles.Office2016White;
            internal Color Back => White ? Color.White : SystemColors.Window;
            internal Color Header => White ? Color.White : SystemColors.Control;
            internal Color Line => White ? Color.FromArgb(0xD4, 0xD4, 0xD4) : SystemColors.ControlDark;
            internal Color Accent => White ? Color.FromArgb(0x2B, 0x57, 0x9A) : SystemColors.Highlight;
            internal Color Item => White ? Color.FromArgb(0xD5, 0xE1, 0xF2) : Color.LightSteelBlue;
        }
    }

    /// <summary>The month calendar of the navigation panel: a click on a day shows that day's dates in the grid.</summary>
    public class NavigationCalendar : Control
    {
        private DateTime month = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);

        public NavigationCalendar()
        {
            CalenderGrid = new CalendarGrid(this);
            DoubleBuffered = true;
            ResizeRedraw = true;
            BackColor = Color.White;
            Height = 8 * CalenderGrid.Pixels + 2;
        }

        public event EventHandler DateValueChanged;

        public CalendarGrid CalenderGrid { get; }
        public DateTime DateValue { get; private set; } = DateTime.Today;

        public void SetDateValue(DateTime date)
        {
            DateValue = date.Date;
            month = new DateTime(date.Year, date.Month, 1);
            Invalidate();
            DateValueChanged?.Invoke(this, EventArgs.Empty);
        }

        private DateTime FirstCell => ScheduleGrid.WeekStart(month);

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int rh = CalenderGrid.Pixels;
            float cw = Width / 7f;
            StringFormat center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
            using (Font bold = new Font(Font, FontStyle.Bold))
            {
                g.DrawString("\u25C0", Font, Brushes.Gray, new RectangleF(0, 0, cw, rh), center);
                g.DrawString(month.ToString("MMMM yyyy"), bold, Brushes.Black, new RectangleF(cw, 0, 5 * cw, rh), center);
                g.DrawString("\u25B6", Font, Brushes.Gray, new RectangleF(6 * cw, 0, cw, rh), center);
                for (int c = 0; c < 7; c++)
                    g.DrawString(CultureInfo.CurrentCulture.DateTimeFormat.GetShortestDayName(FirstCell.AddDays(c).DayOfWeek),
                        Font, Brushes.Gray, new RectangleF(c * cw, rh, cw, rh), center);
                for (int i = 0; i < 42; i++)
                {
                    DateTime day = FirstCell.AddDays(i);
                    RectangleF cell = new RectangleF(i % 7 * cw, (2 + i / 7) * rh, cw, rh);
                    if (day == DateValue) g.FillRectangle(Brushes.LightSteelBlue, cell);
                    g.DrawString(day.Day.ToString(), day == DateTime.Today ? bold : Font, day.Month == month.Month ? Brushes.Black : Brushes.Silver, cell, center);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            int row = e.Y / CalenderGrid.Pixels, col = Math.Min(6, (int)(e.X / (Width / 7f)));
            if (row == 0 && (col == 0 || col == 6)) { month = month.AddMonths(col == 0 ? -1 : 1); Invalidate(); }
            else if (row >= 2 && row < 8) SetDateValue(FirstCell.AddDays((row - 2) * 7 + col));
        }

        /// <summary>Row settings of the calendar's day grid.</summary>
        public class CalendarGrid
        {
            private readonly NavigationCalendar owner;
            private int rowHeight = 18;

            internal CalendarGrid(NavigationCalendar owner) { this.owner = owner; }

            private bool dpiAware;

            /// <summary>True when DefaultRowHeight is given in device pixels; false scales it by the screen's DPI.</summary>
            public bool DpiAware { get => dpiAware; set { dpiAware = value; Resize(); } }

            public int DefaultRowHeight { get => rowHeight; set { rowHeight = Math.Max(8, value); Resize(); } }

            internal int Pixels => dpiAware ? rowHeight : (int)global::Syncfusion.Windows.Forms.DpiAware.LogicalToDeviceUnits(rowHeight);

            private void Resize() { owner.Height = 8 * Pixels + 2; owner.Invalidate(); }
        }
    }
}
