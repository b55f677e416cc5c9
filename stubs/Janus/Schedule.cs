// Stand-in for Janus.Windows.Schedule.Schedule (Janus Systems, not served): a calendar control drawn with GDI+ that
// shows the rows of its bound table as appointments in day, work-week, week and month views, one column group per
// visible owner, coloured by its format conditions; double-click or typing adds, dragging moves and resizes, the
// Delete key removes, and a timer raises reminders. Written from the callers.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Janus.Windows.Schedule {
	public class Schedule : Control {
		private const int SlotMinutes = 30, Slots = 24 * 60 / SlotMinutes, RowH = 20, Gutter = 50, HeadH = 20, LineH = 17, DayStartHour = 8;

		private ScheduleView view = ScheduleView.WeekView;
		private DateTime date = DateTime.Today;
		private object dataSource;
		private string dataMember = "";
		private DataView dv;
		private bool dirty = true;
		private readonly Dictionary<DataRow, ScheduleAppointment> byRow = new Dictionary<DataRow, ScheduleAppointment>();
		private readonly Dictionary<string, ScheduleAppointment> instances = new Dictionary<string, ScheduleAppointment>();
		private readonly HashSet<string> reminded = new HashSet<string>();
		private readonly VScrollBar vscroll = new VScrollBar { Dock = DockStyle.Right, Minimum = 0, Maximum = Slots - 1 };
		private readonly ToolTip tip = new ToolTip();
		private readonly Timer reminderTimer = new Timer { Interval = 30000 };
		private TextBox editor;
		private ScheduleAppointment editA, selA, tipA, dragA;
		private DateTime? selStart, selEnd;
		private object selOwner;
		private bool dragResize, dragged;
		private Point dragFrom;
		private DateTime pStart, pEnd, dragSlot0;
		private object pOwner;
		// last screen layout, for hit tests
		private readonly List<KeyValuePair<ScheduleAppointment, Rectangle>> hits = new List<KeyValuePair<ScheduleAppointment, Rectangle>>();
		private Rectangle lb, lPrev, lNext;
		private int lGridTop, lRows;
		private float lColW, lCellH;
		private List<DateTime> lDays = new List<DateTime>();
		private List<ScheduleAppointmentOwner> lCols = new List<ScheduleAppointmentOwner>();

		public Schedule() {
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			BackColor = Color.White;
			Appointments = new ScheduleAppointmentCollection(this);
			Owners = new ScheduleAppointmentOwnerCollection(this);
			vscroll.Value = DayStartHour * 60 / SlotMinutes;
			vscroll.ValueChanged += (s, e) => { EndEdit(true); Invalidate(); };
			Controls.Add(vscroll);
			reminderTimer.Tick += (s, e) => CheckReminders();
		}

		// ---------------------------------------------------------------- properties
		public ScheduleAppointmentCollection Appointments { get; }
		public ScheduleAppointmentOwnerCollection Owners { get; }
		public ScheduleFieldCollection Fields { get; } = new ScheduleFieldCollection();
		public ScheduleFormatConditionCollection FormatConditions { get; } = new ScheduleFormatConditionCollection();
		public ImageList ImageList { get; set; }
		public ScheduleAppointmentOwner CurrentOwner { get; set; }
		public string StartTimeMember { get; set; }
		public string EndTimeMember { get; set; }
		public string TextMember { get; set; }
		public string DescriptionMember { get; set; }
		public string OwnerMember { get; set; }
		public string AppointmentSettingsMember { get; set; }
		public string RecurrenceInfoMember { get; set; }
		public AddNewMode AddNewMode { get; set; } = AddNewMode.QuickAdd;
		public AllowAppointmentDrag AllowAppointmentDrag { get; set; } = AllowAppointmentDrag.Move | AllowAppointmentDrag.MoveToTime | AllowAppointmentDrag.MoveToOwner | AllowAppointmentDrag.Resize;
		public bool AllowEdit { get; set; } = true;
		public bool AllowDelete { get; set; } = true;
		public bool ShowToolTips { get; set; } = true;
		public TimeHintOnAppointments ShowTimeHintOnAppointments { get; set; } = TimeHintOnAppointments.MouseOverOnly;
		/// <summary>With MultiOwner, shows the owner column (and its header) even when only one owner is visible.</summary>
		public bool ShowOwnerList { get; set; }
		public bool ShowOwnersHeader { get; set; } = true;
		public bool MultiOwner { get; set; }
		public bool ShowTimeAsClocks { get; set; }
		public VisualStyle VisualStyle { get; set; } = VisualStyle.Office2007;
		public ScheduleDayOfWeek FirstDayOfWeek { get; set; } = ScheduleDayOfWeek.Sunday;
		private int dayColumns = 1, weeks = 5;
		private bool dayNavigationButtons;
		private TimeSpan workStart = new TimeSpan(8, 0, 0), workEnd = new TimeSpan(17, 0, 0);
		public int DayColumns { get => dayColumns; set { dayColumns = Math.Max(1, value); Invalidate(); } }
		public int Weeks { get => weeks; set { weeks = Math.Max(1, value); Invalidate(); } }
		public bool DayNavigationButtons { get => dayNavigationButtons; set { dayNavigationButtons = value; Invalidate(); } }
		public TimeSpan WorkStartTime { get => workStart; set { workStart = value; Invalidate(); } }
		public TimeSpan WorkEndTime { get => workEnd; set { workEnd = value; Invalidate(); } }

		public ScheduleView View {
			get => view;
			set {
				if (view == value) return;
				EndEdit(true);
				view = value;
				Invalidate();
				ViewChanged?.Invoke(this, EventArgs.Empty);
			}
		}
		/// <summary>The date the view shows (the first day of the day view, a day of the week or month shown).</summary>
		public DateTime Date {
			get => date;
			set { EndEdit(true); date = value.Date; selStart = selEnd = null; Invalidate(); DateChanged?.Invoke(this, EventArgs.Empty); }
		}
		/// <summary>The days of the selected time (the shown date when nothing is selected).</summary>
		public DateRange SelectedDays => selStart != null ? new DateRange(selStart.Value.Date, selEnd.Value.AddTicks(-1).Date) : new DateRange(date, date);
		/// <summary>The days the current view shows.</summary>
		public DateRange DateRange { get { var d = Days(); return new DateRange(d[0], d[d.Count - 1].AddDays(1).AddSeconds(-1)); } }

		public object DataSource { get => dataSource; set { dataSource = value; Bind(); } }
		public string DataMember { get => dataMember; set { dataMember = value ?? ""; Bind(); } }
		public void SetDataBinding(object dataSource, string dataMember) { this.dataSource = dataSource; this.dataMember = dataMember ?? ""; Bind(); }

		public event EventHandler<AddAppointmentEventArgs> AddingAppointment;
		public event EventHandler<AppointmentEventArgs> AppointmentAdded;
		public event EventHandler<AppointmentChangeEventArgs> AppointmentChanged;
		public event EventHandler<AppointmentEventArgs> AppointmentDoubleClick;
		public event EventHandler<RemovingRecurrentAppointmentEventArgs> RemovingRecurrentAppointment;
		public event EventHandler<AppointmentEventArgs> Reminder;
		public event EventHandler ViewChanged;
		internal event EventHandler DateChanged;

		public void MoveNext() => Step(1);
		public void MovePrevious() => Step(-1);
		private void Step(int sign) {
			if (view == ScheduleView.MonthView) Date = new DateTime(date.Year, date.Month, 1).AddMonths(sign);
			else Date = date.AddDays(sign * (view == ScheduleView.DayView ? dayColumns : 7));
		}

		public ScheduleAppointment[] GetAppointmentsFromRange(DateRange range) => Occurrences(range.Start, range.End).ToArray();

		// ---------------------------------------------------------------- data
		/// <summary>The column of the bound table behind one of the appointment's own values ("@Start" ...), or the name itself.</summary>
		internal string ColumnOf(string key) {
			string col;
			switch (key) {
				case "@Start": col = StartTimeMember; break;
				case "@End": col = EndTimeMember; break;
				case "@Text": col = TextMember; break;
				case "@Description": col = DescriptionMember; break;
				case "@Owner": col = OwnerMember; break;
				case "@Settings": col = AppointmentSettingsMember; break;
				case "@Recurrence": col = RecurrenceInfoMember; break;
				default: return key;
			}
			return string.IsNullOrEmpty(col) ? key : col;
		}

		private DataTable BoundTable() {
			if (dataSource is DataSet ds) return ds.Tables.Contains(dataMember) ? ds.Tables[dataMember] : dataMember == "" && ds.Tables.Count > 0 ? ds.Tables[0] : null;
			return dataSource as DataTable;
		}

		private void Bind() {
			if (dv != null) dv.ListChanged -= OnListChanged;
			DataTable t = BoundTable();
			dv = dataSource as DataView ?? (t != null ? new DataView(t) : null);
			if (dv != null) dv.ListChanged += OnListChanged;
			byRow.Clear();
			instances.Clear();
			dirty = true;
			Invalidate();
		}
		private void OnListChanged(object sender, System.ComponentModel.ListChangedEventArgs e) { dirty = true; Invalidate(); }

		/// <summary>Brings Appointments up to date with the rows of the bound table, keeping one appointment object per row.</summary>
		private void Ensure() {
			if (dataSource is DataSet && dv != null && BoundTable() != dv.Table) Bind();
			if (!dirty || dv == null) return;
			dirty = false;
			var list = new List<ScheduleAppointment>();
			var seen = new Dictionary<DataRow, ScheduleAppointment>();
			foreach (DataRowView v in dv) {
				if (!byRow.TryGetValue(v.Row, out ScheduleAppointment a)) a = new ScheduleAppointment(this, v);
				else a.view = v;
				seen[v.Row] = a;
				list.Add(a);
			}
			byRow.Clear();
			foreach (var kv in seen) byRow[kv.Key] = kv.Value;
			Appointments.Reset(list);
		}

		/// <summary>Called when an appointment is added: on a bound schedule it becomes a new row of the table.</summary>
		internal void Attach(ScheduleAppointment a) {
			a.schedule = this;
			if (dv == null || a.view != null) return;
			DataRow row = dv.Table.NewRow();
			a.Bind(this, row);
			dv.Table.Rows.Add(row);
			a.view = dv.Cast<DataRowView>().FirstOrDefault(x => x.Row == row) ?? new DataView(dv.Table).Cast<DataRowView>().First(x => x.Row == row);
			byRow[row] = a;
		}

		private bool OwnerShown(object owner) => Owners.Count == 0 || Owners.Any(o => o.Visible && Equals(o.Value, owner));

		/// <summary>The appointments (occurrences of recurring ones) of visible owners that overlap from..to.</summary>
		private IEnumerable<ScheduleAppointment> Occurrences(DateTime from, DateTime to) {
			Ensure();
			foreach (ScheduleAppointment a in Appointments.ToList()) {
				if (a.DataRow == null && dv != null || !OwnerShown(a.Owner)) continue;
				RecurrencePattern p = a.RecurrencePattern;
				if (p == null) {
					if (a.StartTime < to && (a.EndTime > from || a.StartTime >= from)) yield return a;
					continue;
				}
				foreach (DateTime s in p.Starts(from, to)) {
					string key = RuntimeHelpers.GetHashCode(a) + ":" + s.Ticks + ":" + a.Duration.Ticks;
					if (!instances.TryGetValue(key, out ScheduleAppointment i)) instances[key] = i = new ScheduleAppointment(a, s, s + a.Duration);
					yield return i;
				}
			}
		}

		private static bool IsBanner(ScheduleAppointment a) => a.AllDayEvent || a.Duration.TotalHours >= 24;

		private void CheckReminders() {
			DateTime now = DateTime.Now;
			foreach (ScheduleAppointment a in Occurrences(now.AddDays(-1), now.AddDays(7)).ToList()) {
				AppointmentReminder r = a.Reminder;
				if (!r.Enabled || now < a.StartTime - r.ReminderInterval || now >= a.EndTime) continue;
				if (reminded.Add(RuntimeHelpers.GetHashCode(a.MasterAppointment ?? a) + ":" + a.StartTime.Ticks)) Reminder?.Invoke(this, new AppointmentEventArgs(a));
			}
		}
		protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); reminderTimer.Start(); }
		protected override void Dispose(bool disposing) { if (disposing) { reminderTimer.Dispose(); tip.Dispose(); } base.Dispose(disposing); }

		// ---------------------------------------------------------------- layout
		private List<DateTime> Days() {
			var list = new List<DateTime>();
			DateTime first;
			int n;
			switch (view) {
				case ScheduleView.DayView: first = date; n = dayColumns; break;
				case ScheduleView.WorkWeekView: first = date.AddDays(-(((int)date.DayOfWeek + 6) % 7)); n = 5; break;
				case ScheduleView.WeekView: first = date.AddDays(-(((int)date.DayOfWeek - (int)FirstDayOfWeek + 7) % 7)); n = 7; break;
				default:
					DateTime m = new DateTime(date.Year, date.Month, 1);
					int lead = ((int)m.DayOfWeek - (int)FirstDayOfWeek + 7) % 7;
					first = m.AddDays(-lead);
					n = 7 * Math.Max(weeks, (lead + DateTime.DaysInMonth(m.Year, m.Month) + 6) / 7);
					break;
			}
			for (int i = 0; i < n; i++) list.Add(first.AddDays(i));
			return list;
		}

		private List<ScheduleAppointmentOwner> OwnerColumns() {
			var shown = Owners.Where(o => o.Visible).ToList();
			return MultiOwner && (shown.Count > 1 || ShowOwnerList && shown.Count == 1) ? shown : new List<ScheduleAppointmentOwner> { null };
		}

		private int HeaderHeight(bool owners, int bannerRows) => HeadH + (owners && ShowOwnersHeader ? HeadH : 0) + Math.Max(1, bannerRows) * LineH + 4;

		// ---------------------------------------------------------------- drawing
		protected override void OnPaint(PaintEventArgs e) {
			vscroll.Visible = view != ScheduleView.MonthView;
			Rectangle b = ClientRectangle;
			if (vscroll.Visible) b.Width -= vscroll.Width;
			Draw(e.Graphics, b, false);
		}

		/// <summary>Draws the current view into b (the screen, or a printed page).</summary>
		internal void Draw(Graphics g, Rectangle b, bool print) {
			g.SmoothingMode = SmoothingMode.None;
			var items = new List<KeyValuePair<ScheduleAppointment, Rectangle>>();
			Color head = VisualStyle == VisualStyle.Office2007 ? Color.FromArgb(221, 232, 246) : SystemColors.Control;
			Color line = Color.FromArgb(180, 200, 228);
			using (var font = new Font(Font, FontStyle.Regular))
			using (var bold = new Font(Font, FontStyle.Bold))
			using (var pen = new Pen(line))
			using (var headBrush = new SolidBrush(head)) {
				g.FillRectangle(Brushes.White, b);
				List<DateTime> days = Days();
				if (view == ScheduleView.MonthView) DrawMonth(g, b, days, font, bold, pen, headBrush, items, print);
				else DrawTimeGrid(g, b, days, font, bold, pen, headBrush, items, print);
				if (dragA != null && dragged && !print) {
					Rectangle r = PreviewRect();
					if (!r.IsEmpty) using (var dash = new Pen(Color.Black, 2) { DashStyle = DashStyle.Dash }) g.DrawRectangle(dash, r);
				}
				g.DrawRectangle(pen, b.X, b.Y, b.Width - 1, b.Height - 1);
			}
			if (!print) { hits.Clear(); hits.AddRange(items); lb = b; }
		}

		private void DrawTimeGrid(Graphics g, Rectangle b, List<DateTime> days, Font font, Font bold, Pen pen, Brush headBrush,
			List<KeyValuePair<ScheduleAppointment, Rectangle>> items, bool print) {
			List<ScheduleAppointmentOwner> cols = OwnerColumns();
			bool owners = cols[0] != null;
			var all = Occurrences(days[0], days[days.Count - 1].AddDays(1)).ToList();
			var banners = all.Where(IsBanner).OrderBy(a => a.StartTime).ToList();
			int bannerRows = cols.Max(o => banners.Count(a => o == null || Equals(a.Owner, o.Value)));
			int top = b.Top + HeaderHeight(owners, bannerRows);
			int nCols = days.Count * cols.Count;
			float colW = (b.Width - Gutter) / (float)nCols;
			int rows = Math.Max(1, (b.Bottom - top) / RowH);
			int topSlot = Math.Min(vscroll.Value, Math.Max(0, Slots - rows));
			if (!print) {
				lGridTop = top; lColW = colW; lDays = days; lCols = cols; lRows = rows;
				vscroll.LargeChange = Math.Min(Slots, rows);
			}
			var sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap };
			g.FillRectangle(headBrush, b.Left, b.Top, b.Width, top - b.Top);
			// time gutter and slots
			for (int r = 0; r < rows && topSlot + r < Slots; r++) {
				int y = top + r * RowH;
				TimeSpan t = TimeSpan.FromMinutes((topSlot + r) * SlotMinutes);
				for (int c = 0; c < nCols; c++) {
					DateTime day = days[c % days.Count];
					bool work = t >= workStart && t < workEnd && day.DayOfWeek != DayOfWeek.Saturday && day.DayOfWeek != DayOfWeek.Sunday;
					var cell = new RectangleF(b.Left + Gutter + c * colW, y, colW, RowH);
					using (var br = new SolidBrush(work ? Color.White : Color.FromArgb(234, 240, 250))) g.FillRectangle(br, cell);
					object owner = cols[c / days.Count]?.Value;
					if (!print && selStart != null && day + t >= selStart && day + t < selEnd && (selOwner == null || !owners || Equals(owner, selOwner)))
						using (var br = new SolidBrush(Color.FromArgb(160, 190, 230))) g.FillRectangle(br, cell);
				}
				g.FillRectangle(headBrush, b.Left, y, Gutter, RowH);
				if (t.Minutes == 0) g.DrawString(DateTime.Today.Add(t).ToString("h tt"), font, Brushes.Black, new RectangleF(b.Left, y, Gutter - 4, RowH), new StringFormat { Alignment = StringAlignment.Far });
				g.DrawLine(pen, b.Left + (t.Minutes == 0 ? 0 : Gutter), y, b.Right, y);
			}
			for (int c = 0; c <= nCols; c++) {
				float x = b.Left + Gutter + c * colW;
				g.DrawLine(c % days.Count == 0 ? Pens.SteelBlue : pen, x, b.Top + (c % days.Count == 0 ? 0 : HeadH * (owners && ShowOwnersHeader ? 1 : 0)), x, b.Bottom);
			}
			// headers: owners, days, all-day band
			int y0 = b.Top;
			if (owners && ShowOwnersHeader) {
				for (int o = 0; o < cols.Count; o++)
					g.DrawString(cols[o].Text, bold, Brushes.Black, new RectangleF(b.Left + Gutter + o * days.Count * colW, y0, days.Count * colW, HeadH), sf);
				y0 += HeadH;
				g.DrawLine(pen, b.Left + Gutter, y0, b.Right, y0);
			}
			for (int c = 0; c < nCols; c++) {
				DateTime day = days[c % days.Count];
				var cell = new RectangleF(b.Left + Gutter + c * colW, y0, colW, HeadH);
				if (day == DateTime.Today) using (var br = new SolidBrush(Color.FromArgb(255, 213, 140))) g.FillRectangle(br, cell);
				// The long form only where it fits beside the navigation arrows of the first and last column.
				string text = g.MeasureString(day.ToString("dddd, MMMM d"), font).Width < colW - (dayNavigationButtons && !print ? 40 : 4) ? day.ToString("dddd, MMMM d") : day.ToString("ddd d");
				g.DrawString(text, font, Brushes.Black, cell, sf);
			}
			g.DrawLine(pen, b.Left + Gutter, y0 + HeadH, b.Right, y0 + HeadH);
			if (dayNavigationButtons && !print) {
				lPrev = new Rectangle(b.Left + Gutter + 2, y0 + 3, 14, HeadH - 6);
				lNext = new Rectangle(b.Right - 16, y0 + 3, 14, HeadH - 6);
				g.FillPolygon(Brushes.SteelBlue, new[] { new Point(lPrev.Right, lPrev.Top), new Point(lPrev.Right, lPrev.Bottom), new Point(lPrev.Left, lPrev.Top + lPrev.Height / 2) });
				g.FillPolygon(Brushes.SteelBlue, new[] { new Point(lNext.Left, lNext.Top), new Point(lNext.Left, lNext.Bottom), new Point(lNext.Right, lNext.Top + lNext.Height / 2) });
			} else if (!print) lPrev = lNext = Rectangle.Empty;
			for (int o = 0; o < cols.Count; o++) {
				int lane = 0;
				foreach (ScheduleAppointment a in banners.Where(a => cols[o] == null || Equals(a.Owner, cols[o].Value))) {
					int d0 = Math.Max(0, (a.StartTime.Date - days[0]).Days), d1 = Math.Min(days.Count - 1, (a.EndTime.AddTicks(-1).Date - days[0]).Days);
					float x = b.Left + Gutter + (o * days.Count + d0) * colW;
					items.Add(new KeyValuePair<ScheduleAppointment, Rectangle>(a, Rectangle.Round(new RectangleF(x + 2, y0 + HeadH + 2 + lane++ * LineH, (d1 - d0 + 1) * colW - 4, LineH - 1))));
				}
			}
			// timed appointments, side by side where they overlap
			var clip = g.Clip;
			g.SetClip(new Rectangle(b.Left + Gutter, top, b.Width - Gutter, b.Bottom - top));
			for (int c = 0; c < nCols; c++) {
				DateTime day = days[c % days.Count];
				ScheduleAppointmentOwner owner = cols[c / days.Count];
				var list = all.Where(a => !IsBanner(a) && a.StartTime < day.AddDays(1) && a.EndTime > day && (owner == null || Equals(a.Owner, owner.Value)))
					.OrderBy(a => a.StartTime).ThenByDescending(a => a.Duration).ToList();
				var lanes = new List<DateTime>();
				var cluster = new List<KeyValuePair<ScheduleAppointment, int>>();
				DateTime clusterEnd = DateTime.MinValue;
				void Flush() {
					foreach (var kv in cluster) {
						ScheduleAppointment a = kv.Key;
						double m0 = Math.Max(0, (a.StartTime - day).TotalMinutes), m1 = Math.Min(24 * 60, (a.EndTime - day).TotalMinutes);
						float y = top + (float)(m0 / SlotMinutes - topSlot) * RowH, h = Math.Max(LineH, (float)((m1 - m0) / SlotMinutes) * RowH);
						float w = (colW - 8) / lanes.Count;
						items.Add(new KeyValuePair<ScheduleAppointment, Rectangle>(a, Rectangle.Round(new RectangleF(b.Left + Gutter + c * colW + 2 + kv.Value * w, y + 1, w - 1, h - 2))));
					}
					cluster.Clear(); lanes.Clear();
				}
				foreach (ScheduleAppointment a in list) {
					if (a.StartTime >= clusterEnd) Flush();
					int lane = lanes.FindIndex(end => end <= a.StartTime);
					if (lane < 0) { lanes.Add(a.EndTime); lane = lanes.Count - 1; } else lanes[lane] = a.EndTime;
					cluster.Add(new KeyValuePair<ScheduleAppointment, int>(a, lane));
					if (a.EndTime > clusterEnd) clusterEnd = a.EndTime;
				}
				Flush();
			}
			foreach (var it in items.ToList()) {
				if (IsBanner(it.Key)) continue;
				items.Remove(it);
				DrawAppointment(g, it.Key, it.Value, font, it.Key == selA && !print);
				Rectangle r = Rectangle.Intersect(it.Value, new Rectangle(b.Left + Gutter, top, b.Width - Gutter, b.Bottom - top));
				if (!r.IsEmpty) items.Add(new KeyValuePair<ScheduleAppointment, Rectangle>(it.Key, r));
			}
			g.Clip = clip;
			foreach (var it in items.Where(i => IsBanner(i.Key))) DrawAppointment(g, it.Key, it.Value, font, it.Key == selA && !print);
		}

		private void DrawMonth(Graphics g, Rectangle b, List<DateTime> days, Font font, Font bold, Pen pen, Brush headBrush,
			List<KeyValuePair<ScheduleAppointment, Rectangle>> items, bool print) {
			int rows = days.Count / 7;
			float cellW = b.Width / 7f, cellH = (b.Height - HeadH) / (float)rows;
			if (!print) { lColW = cellW; lCellH = cellH; lDays = days; lGridTop = b.Top + HeadH; }
			var sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
			g.FillRectangle(headBrush, b.Left, b.Top, b.Width, HeadH);
			for (int i = 0; i < 7; i++)
				g.DrawString(days[i].ToString("dddd"), font, Brushes.Black, new RectangleF(b.Left + i * cellW, b.Top, cellW, HeadH), sf);
			var all = Occurrences(days[0], days[days.Count - 1].AddDays(1)).OrderBy(a => a.StartTime).ToList();
			for (int i = 0; i < days.Count; i++) {
				DateTime day = days[i];
				var cell = new RectangleF(b.Left + i % 7 * cellW, b.Top + HeadH + i / 7 * cellH, cellW, cellH);
				Color back = day.Month != date.Month ? Color.FromArgb(234, 240, 250) : Color.White;
				if (!print && selStart != null && day >= selStart.Value.Date && day < selEnd.Value) back = Color.FromArgb(160, 190, 230);
				using (var br = new SolidBrush(back)) g.FillRectangle(br, cell);
				var label = new RectangleF(cell.X, cell.Y, cell.Width, LineH);
				if (day == DateTime.Today) using (var br = new SolidBrush(Color.FromArgb(255, 213, 140))) g.FillRectangle(br, label);
				g.DrawString(day.Day == 1 || i == 0 ? day.ToString("MMM d") : day.Day.ToString(), day == DateTime.Today ? bold : font, Brushes.Black, new RectangleF(label.X, label.Y, label.Width - 3, label.Height),
					new StringFormat { Alignment = StringAlignment.Far });
				g.DrawRectangle(pen, cell.X, cell.Y, cell.Width, cell.Height);
				int n = 0;
				foreach (ScheduleAppointment a in all.Where(a => a.StartTime < day.AddDays(1) && (a.EndTime > day || a.StartTime >= day))) {
					var r = new RectangleF(cell.X + 2, cell.Y + LineH + n++ * LineH, cell.Width - 4, LineH - 1);
					if (r.Bottom > cell.Bottom) break;
					items.Add(new KeyValuePair<ScheduleAppointment, Rectangle>(a, Rectangle.Round(r)));
					DrawAppointment(g, a, Rectangle.Round(r), font, a == selA && !print, true);
				}
			}
		}

		private void DrawAppointment(Graphics g, ScheduleAppointment a, Rectangle r, Font font, bool selected, bool line = false) {
			if (r.Width < 2 || r.Height < 2) return;
			ScheduleFormatCondition fc = FormatConditions.FirstOrDefault(c => c.Matches(a));
			Color back = fc != null && !fc.FormatStyle.BackColor.IsEmpty ? fc.FormatStyle.BackColor : Color.White;
			Color border = fc != null && !fc.BorderColor.IsEmpty ? fc.BorderColor : Color.FromArgb(93, 140, 201);
			using (var br = new SolidBrush(back)) g.FillRectangle(br, r);
			using (var p = new Pen(selected ? Color.Black : border, selected ? 2 : 1)) g.DrawRectangle(p, r);
			using (var br = new SolidBrush(border)) g.FillRectangle(br, r.X, r.Y, 5, r.Height);
			var tr = new Rectangle(r.X + 7, r.Y + 1, r.Width - 8, r.Height - 1);
			if (fc != null && fc.ImageIndex2 >= 0 && ImageList != null && fc.ImageIndex2 < ImageList.Images.Count && tr.Width > 20) {
				g.DrawImage(ImageList.Images[fc.ImageIndex2], new Rectangle(r.Right - 18, r.Y + 1, 16, 16));
				tr.Width -= 18;
			}
			if (line && !IsBanner(a)) {
				if (ShowTimeAsClocks) {
					var c = new Rectangle(tr.X, tr.Y + 2, 11, 11);
					g.DrawEllipse(Pens.DimGray, c);
					double ang = (a.StartTime.Hour % 12 + a.StartTime.Minute / 60.0) / 12 * 2 * Math.PI;
					g.DrawLine(Pens.DimGray, c.X + 5, c.Y + 5, c.X + 5 + (float)(4 * Math.Sin(ang)), c.Y + 5 - (float)(4 * Math.Cos(ang)));
					tr.X += 14; tr.Width -= 14;
				} else {
					string t = a.StartTime.ToString("h:mmt").ToLower();
					g.DrawString(t, font, Brushes.DimGray, tr.Location);
					int w = (int)g.MeasureString(t, font).Width;
					tr.X += w; tr.Width -= w;
				}
			}
			string text = a.Text;
			if (!line && !IsBanner(a) && r.Height > 2 * LineH && a.Description != "") text += "\n" + a.Description;
			if (a.IsRecurring) text = "\u21bb " + text;
			g.DrawString(text, font, Brushes.Black, tr, new StringFormat { Trimming = StringTrimming.EllipsisCharacter, FormatFlags = line || r.Height < 2 * LineH || tr.Width < 60 ? StringFormatFlags.NoWrap : 0 });
		}

		// ---------------------------------------------------------------- hit tests
		private ScheduleAppointment AppointmentAt(Point p) {
			for (int i = hits.Count - 1; i >= 0; i--) if (hits[i].Value.Contains(p)) return hits[i].Key;
			return null;
		}

		/// <summary>The time slot (or, in the month view and the all-day band, the day) under p, with its owner column.</summary>
		private bool SlotAt(Point p, out DateTime start, out DateTime end, out object owner) {
			start = end = DateTime.MinValue;
			owner = null;
			if (!lb.Contains(p) || lDays.Count == 0 || p.Y < lGridTop - (view == ScheduleView.MonthView ? 0 : LineH * 2)) return false;
			if (view == ScheduleView.MonthView) {
				int i = (int)((p.Y - lGridTop) / lCellH) * 7 + (int)((p.X - lb.Left) / lColW);
				if (i < 0 || i >= lDays.Count || lCellH <= 0) return false;
				start = lDays[i]; end = start.AddDays(1);
				return true;
			}
			int c = (int)((p.X - lb.Left - Gutter) / lColW);
			if (p.X < lb.Left + Gutter || c < 0 || c >= lDays.Count * lCols.Count) return false;
			DateTime day = lDays[c % lDays.Count];
			owner = lCols[c / lDays.Count]?.Value;
			if (p.Y < lGridTop) { start = day; end = day.AddDays(1); return true; }
			int slot = Math.Min(Slots - 1, Math.Min(vscroll.Value, Math.Max(0, Slots - lRows)) + (p.Y - lGridTop) / RowH);
			start = day.AddMinutes(slot * SlotMinutes);
			end = start.AddMinutes(SlotMinutes);
			return true;
		}

		private Rectangle PreviewRect() {
			if (view == ScheduleView.MonthView) {
				int i = lDays.IndexOf(pStart.Date);
				return i < 0 ? Rectangle.Empty : Rectangle.Round(new RectangleF(lb.Left + i % 7 * lColW + 1, lGridTop + i / 7 * lCellH + 1, lColW - 2, lCellH - 2));
			}
			int d = lDays.IndexOf(pStart.Date), o = lCols.FindIndex(x => x == null || Equals(x.Value, pOwner));
			if (d < 0 || o < 0) return Rectangle.Empty;
			int topSlot = Math.Min(vscroll.Value, Math.Max(0, Slots - lRows));
			double m0 = (pStart - pStart.Date).TotalMinutes, m1 = Math.Min(24 * 60, (pEnd - pStart.Date).TotalMinutes);
			return Rectangle.Round(new RectangleF(lb.Left + Gutter + (o * lDays.Count + d) * lColW + 2, lGridTop + (float)(m0 / SlotMinutes - topSlot) * RowH,
				lColW - 4, Math.Max(LineH, (float)((m1 - m0) / SlotMinutes) * RowH)));
		}

		// ---------------------------------------------------------------- mouse and keyboard
		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown(e);
			EndEdit(true);
			Focus();
			if (e.Button != MouseButtons.Left) return;
			if (lPrev.Contains(e.Location)) { MovePrevious(); return; }
			if (lNext.Contains(e.Location)) { MoveNext(); return; }
			selA = AppointmentAt(e.Location);
			if (selA != null) {
				selStart = selEnd = null;
				Rectangle r = hits.Last(h => h.Key == selA).Value;
				dragA = AllowAppointmentDrag != AllowAppointmentDrag.None ? selA : null;
				dragResize = view != ScheduleView.MonthView && !IsBanner(selA) && e.Y >= r.Bottom - 5 && (AllowAppointmentDrag & AllowAppointmentDrag.Resize) != 0;
				dragged = false;
				dragFrom = e.Location;
				SlotAt(e.Location, out dragSlot0, out _, out _);
				pStart = selA.StartTime; pEnd = selA.EndTime; pOwner = selA.Owner;
			} else if (SlotAt(e.Location, out DateTime s, out DateTime en, out object owner)) {
				selStart = s; selEnd = en; selOwner = owner;
				DateChanged?.Invoke(this, EventArgs.Empty);
			}
			Invalidate();
		}

		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove(e);
			if (e.Button == MouseButtons.Left && dragA != null) {
				if (!dragged && Math.Abs(e.X - dragFrom.X) + Math.Abs(e.Y - dragFrom.Y) < 4) return;
				dragged = true;
				if (!SlotAt(e.Location, out DateTime s, out DateTime en, out object owner)) return;
				var allow = AllowAppointmentDrag;
				if (dragResize) { pStart = dragA.StartTime; pEnd = en > pStart ? en : pStart.AddMinutes(SlotMinutes); }
				else {
					TimeSpan delta = s - dragSlot0;
					if ((allow & AllowAppointmentDrag.Move) == 0) delta -= TimeSpan.FromDays(delta.Days);
					if ((allow & AllowAppointmentDrag.MoveToTime) == 0 || view == ScheduleView.MonthView) delta = TimeSpan.FromDays(Math.Round(delta.TotalDays));
					pStart = dragA.StartTime + delta; pEnd = dragA.EndTime + delta;
					pOwner = (allow & AllowAppointmentDrag.MoveToOwner) != 0 && owner != null ? owner : dragA.Owner;
				}
				Invalidate();
			} else if (e.Button == MouseButtons.Left && selStart != null && SlotAt(e.Location, out DateTime s, out DateTime en, out _)) {
				DateTime a = selStart.Value;
				if (en > a) selEnd = en;
				Invalidate();
			} else if (e.Button == MouseButtons.None) {
				ScheduleAppointment a = AppointmentAt(e.Location);
				if (a == tipA) return;
				tipA = a;
				string text = a == null || !ShowToolTips ? null : a.Text;
				if (text != null && ShowTimeHintOnAppointments == TimeHintOnAppointments.MouseOverOnly) text = a.StartTime.ToString("g") + " - " + a.EndTime.ToString("t") + "\n" + text;
				tip.SetToolTip(this, text);
				Cursor = a != null && view != ScheduleView.MonthView && (AllowAppointmentDrag & AllowAppointmentDrag.Resize) != 0 &&
					hits.Any(h => h.Key == a && e.Y >= h.Value.Bottom - 5 && h.Value.Contains(e.Location)) ? Cursors.SizeNS : Cursors.Default;
			}
		}

		protected override void OnMouseUp(MouseEventArgs e) {
			base.OnMouseUp(e);
			ScheduleAppointment a = dragA;
			dragA = null;
			if (a == null || !dragged) return;
			dragged = false;
			if (pStart == a.StartTime && pEnd == a.EndTime && Equals(pOwner, a.Owner)) { Invalidate(); return; }
			a.Move(pStart, pEnd);
			if (!Equals(pOwner, a.Owner)) a.Owner = pOwner;
			AppointmentChanged?.Invoke(this, new AppointmentChangeEventArgs(a));
			Invalidate();
		}

		protected override void OnMouseWheel(MouseEventArgs e) {
			base.OnMouseWheel(e);
			if (view == ScheduleView.MonthView) { Date = date.AddDays(e.Delta > 0 ? -7 : 7); return; }
			vscroll.Value = Math.Max(0, Math.Min(vscroll.Maximum - vscroll.LargeChange + 1, vscroll.Value - Math.Sign(e.Delta) * 2));
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e) {
			base.OnMouseDoubleClick(e);
			if (e.Button != MouseButtons.Left) return;
			ScheduleAppointment a = AppointmentAt(e.Location);
			if (a != null) { AppointmentDoubleClick?.Invoke(this, new AppointmentEventArgs(a)); return; }
			if (AddNewMode != AddNewMode.None && SlotAt(e.Location, out DateTime s, out DateTime en, out object owner)) {
				if (view == ScheduleView.MonthView || en - s >= TimeSpan.FromDays(1)) { s = s.AddHours(DayStartHour); en = s.AddMinutes(SlotMinutes); }
				AddNew(AddAction.DoubleClick, s, en, owner);
			}
		}

		protected override bool IsInputKey(Keys keyData) => keyData == Keys.Delete || base.IsInputKey(keyData);

		protected override void OnKeyDown(KeyEventArgs e) {
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.Delete && selA != null && AllowDelete) {
				ScheduleAppointment a = selA;
				selA = null;
				if (a.IsRecurring) {
					var args = new RemovingRecurrentAppointmentEventArgs(a);
					RemovingRecurrentAppointment?.Invoke(this, args);
					if (args.Cancel) return;
					if (args.DeleteTheSeries) a.MasterAppointment.Delete(); else a.Delete();
				} else a.Delete();
				Invalidate();
			} else if (e.KeyCode == Keys.F2 && selA != null && AllowEdit) StartEdit(selA, selA.Text);
		}

		protected override void OnKeyPress(KeyPressEventArgs e) {
			base.OnKeyPress(e);
			if (char.IsControl(e.KeyChar) || selStart == null || AddNewMode != AddNewMode.QuickAdd || !AllowEdit) return;
			DateTime s = selStart.Value, en = selEnd.Value;
			if (view == ScheduleView.MonthView) { s = s.AddHours(DayStartHour); en = s.AddMinutes(SlotMinutes); }
			ScheduleAppointment a = AddNew(AddAction.TypeInAppointment, s, en, selOwner);
			if (a != null) StartEdit(a, e.KeyChar.ToString());
			e.Handled = true;
		}

		/// <summary>Asks AddingAppointment, adds an appointment for the time (a new row of the bound table) and raises AppointmentAdded.</summary>
		private ScheduleAppointment AddNew(AddAction action, DateTime start, DateTime end, object owner) {
			var args = new AddAppointmentEventArgs(action);
			AddingAppointment?.Invoke(this, args);
			if (args.Cancel) return null;
			var a = new ScheduleAppointment(start, end);
			a.Owner = owner ?? CurrentOwner?.Value ?? Owners.FirstOrDefault(o => o.Visible)?.Value;
			Appointments.Add(a);
			selA = a;
			selStart = selEnd = null;
			Refresh();
			AppointmentAdded?.Invoke(this, new AppointmentEventArgs(a));
			return a;
		}

		/// <summary>Edits the text of an appointment in place; Enter or leaving keeps it, Escape drops a new appointment.</summary>
		private void StartEdit(ScheduleAppointment a, string text) {
			Refresh();
			if (!hits.Any(h => h.Key == a)) return;
			Rectangle r = hits.Last(h => h.Key == a).Value;
			editA = a;
			editor = new TextBox { Bounds = new Rectangle(r.X + 6, r.Y + 1, Math.Max(40, r.Width - 7), 20), Text = text, BorderStyle = BorderStyle.None };
			editor.KeyDown += (s, e) => {
				if (e.KeyCode == Keys.Enter) { EndEdit(true); e.Handled = true; }
				else if (e.KeyCode == Keys.Escape) { EndEdit(false); e.Handled = true; }
			};
			editor.Leave += (s, e) => EndEdit(true);
			Controls.Add(editor);
			editor.Focus();
			editor.SelectionStart = editor.Text.Length;
		}

		private void EndEdit(bool keep) {
			if (editor == null) return;
			TextBox box = editor;
			ScheduleAppointment a = editA;
			editor = null; editA = null;
			Controls.Remove(box);
			box.Dispose();
			if (keep && box.Text.Trim() != "") {
				if (a.Text != box.Text) { a.Text = box.Text; AppointmentChanged?.Invoke(this, new AppointmentChangeEventArgs(a)); }
			} else if (a.Text == "") a.Delete();
			Invalidate();
		}
	}
}
