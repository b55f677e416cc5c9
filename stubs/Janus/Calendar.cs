// Stand-in for Janus.Windows.Schedule.Calendar and SchedulePrintDocument (Janus Systems, not served): the month
// navigator beside a schedule, kept in step with the schedule's date; and the print
// document that prints the schedule's current view. Written from the callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Janus.Windows.Schedule {
	/// <summary>A month navigator drawn with GDI+: as many months as fit, week numbers, today marked, a day or range picked
	/// with the mouse; bound to a schedule, the schedule shows the picked day and the navigator follows the schedule.</summary>
	public class Calendar : Control {
		private Schedule schedule;
		private DateTime firstMonth = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
		private DateTime selStart = DateTime.Today, selEnd = DateTime.Today, anchor;
		private CalendarDayOfWeek firstDay = CalendarDayOfWeek.Sunday;
		private bool weekNumbers, todayRect = true, syncing;
		private Rectangle prev, next;

		public Calendar() {
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			BackColor = Color.White;
			Size = MonthSize;
		}

		/// <summary>The schedule whose date follows the day picked here, and whose date this calendar shows.</summary>
		public Schedule Schedule {
			get => schedule;
			set {
				if (schedule != null) schedule.DateChanged -= OnScheduleDate;
				schedule = value;
				if (schedule != null) schedule.DateChanged += OnScheduleDate;
			}
		}
		private void OnScheduleDate(object sender, EventArgs e) { if (!syncing) CurrentDate = schedule.SelectedDays.Start; }

		/// <summary>The picked day; setting it picks and shows that day.</summary>
		public DateTime CurrentDate {
			get => selStart;
			set {
				selStart = selEnd = value.Date;
				int shown = Months().Count;
				if (selStart < firstMonth || selStart >= firstMonth.AddMonths(shown)) firstMonth = new DateTime(selStart.Year, selStart.Month, 1);
				Invalidate();
			}
		}
		public SelectionRange SelectionRange => new SelectionRange(selStart, selEnd);
		/// <summary>The month shown first (top left).</summary>
		public DateTime FirstMonth { get => firstMonth; set { firstMonth = new DateTime(value.Year, value.Month, 1); Invalidate(); } }
		public CalendarDayOfWeek FirstDayOfWeek { get => firstDay; set { firstDay = value; Invalidate(); } }
		public bool WeekNumbers { get => weekNumbers; set { weekNumbers = value; Invalidate(); } }
		public bool TodayRect { get => todayRect; set { todayRect = value; Invalidate(); } }
		public CalendarSelectionStyle SelectionStyle { get; set; } = CalendarSelectionStyle.SingleDate;
		public VisualStyle VisualStyle { get; set; } = VisualStyle.Office2007;

		private Size Cell => new Size(TextRenderer.MeasureText("00", Font, Size.Empty, TextFormatFlags.NoPadding).Width + 8, Font.Height + 3);
		/// <summary>The size of one month block.</summary>
		public Size MonthSize => new Size(Cell.Width * (weekNumbers ? 8 : 7) + 6, Cell.Height * 8 + 8);

		private List<Rectangle> Months() {
			Size m = MonthSize;
			int cols = Math.Max(1, Width / m.Width), rows = Math.Max(1, Height / m.Height);
			var list = new List<Rectangle>();
			int x0 = Math.Max(0, (Width - cols * m.Width) / 2);
			for (int r = 0; r < rows; r++)
				for (int c = 0; c < cols; c++) list.Add(new Rectangle(x0 + c * m.Width, r * m.Height, m.Width, m.Height));
			return list;
		}
		private DateTime GridStart(DateTime month) => month.AddDays(-(((int)month.DayOfWeek - (int)firstDay + 7) % 7));

		protected override void OnPaint(PaintEventArgs e) {
			Graphics g = e.Graphics;
			Size cell = Cell;
			List<Rectangle> months = Months();
			var center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
			using (var bold = new Font(Font, FontStyle.Bold))
			using (var head = new SolidBrush(VisualStyle == VisualStyle.Office2007 ? Color.FromArgb(221, 232, 246) : SystemColors.Control))
			using (var sel = new SolidBrush(Color.FromArgb(160, 190, 230))) {
				for (int i = 0; i < months.Count; i++) {
					Rectangle m = months[i];
					DateTime month = firstMonth.AddMonths(i);
					g.FillRectangle(head, m.X, m.Y, m.Width, cell.Height + 2);
					g.DrawString(month.ToString("MMMM yyyy"), bold, Brushes.Black, new Rectangle(m.X, m.Y, m.Width, cell.Height + 2), center);
					if (i == 0) { prev = new Rectangle(m.X + 3, m.Y + 3, 10, cell.Height - 4); g.FillPolygon(Brushes.SteelBlue, new[] { new Point(prev.Right, prev.Top), new Point(prev.Right, prev.Bottom), new Point(prev.Left, prev.Top + prev.Height / 2) }); }
					if (m.Y == 0 && m.Right + m.Width > Width) { next = new Rectangle(m.Right - 13, m.Y + 3, 10, cell.Height - 4); g.FillPolygon(Brushes.SteelBlue, new[] { new Point(next.Left, next.Top), new Point(next.Left, next.Bottom), new Point(next.Right, next.Top + next.Height / 2) }); }
					int x0 = m.X + 3 + (weekNumbers ? cell.Width : 0), y0 = m.Y + cell.Height + 4;
					DateTime start = GridStart(month);
					for (int d = 0; d < 7; d++) g.DrawString(start.AddDays(d).ToString("ddd").Substring(0, 2), Font, Brushes.DimGray, new Rectangle(x0 + d * cell.Width, y0, cell.Width, cell.Height), center);
					g.DrawLine(Pens.SteelBlue, x0, y0 + cell.Height, x0 + 7 * cell.Width, y0 + cell.Height);
					for (int w = 0; w < 6; w++) {
						int y = y0 + (w + 1) * cell.Height + 1;
						if (weekNumbers && (start.AddDays(w * 7).Month == month.Month || start.AddDays(w * 7 + 6).Month == month.Month)) g.DrawString(System.Globalization.CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(start.AddDays(w * 7 + 6), System.Globalization.CalendarWeekRule.FirstDay, (DayOfWeek)firstDay).ToString(),
							Font, Brushes.Gray, new Rectangle(m.X + 3, y, cell.Width, cell.Height), center);
						for (int d = 0; d < 7; d++) {
							DateTime day = start.AddDays(w * 7 + d);
							var r = new Rectangle(x0 + d * cell.Width, y, cell.Width, cell.Height);
							if (day.Month != month.Month) continue;
							if (day >= selStart && day <= selEnd) g.FillRectangle(sel, r);
							g.DrawString(day.Day.ToString(), Font, Brushes.Black, r, center);
							if (todayRect && day == DateTime.Today) g.DrawRectangle(Pens.Red, r.X, r.Y, r.Width - 1, r.Height - 1);
						}
					}
				}
			}
		}

		private DateTime? DayAt(Point p) {
			Size cell = Cell;
			List<Rectangle> months = Months();
			for (int i = 0; i < months.Count; i++) {
				Rectangle m = months[i];
				int x0 = m.X + 3 + (weekNumbers ? cell.Width : 0), y0 = m.Y + 2 * cell.Height + 5;
				if (!m.Contains(p) || p.X < x0 || p.Y < y0) continue;
				int d = (p.X - x0) / cell.Width, w = (p.Y - y0) / cell.Height;
				DateTime month = firstMonth.AddMonths(i), day = GridStart(month).AddDays(w * 7 + d);
				return d < 7 && w < 6 && day.Month == month.Month ? day : (DateTime?)null;
			}
			return null;
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown(e);
			if (prev.Contains(e.Location)) { FirstMonth = firstMonth.AddMonths(-1); return; }
			if (next.Contains(e.Location)) { FirstMonth = firstMonth.AddMonths(1); return; }
			DateTime? day = DayAt(e.Location);
			if (day == null) return;
			anchor = selStart = selEnd = day.Value;
			Picked();
		}
		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove(e);
			DateTime? day = DayAt(e.Location);
			if (e.Button != MouseButtons.Left || day == null || SelectionStyle != CalendarSelectionStyle.MultipleRange) return;
			selStart = day < anchor ? day.Value : anchor;
			selEnd = day < anchor ? anchor : day.Value;
			Picked();
		}
		internal event EventHandler DayPicked;
		private void Picked() {
			Invalidate();
			DayPicked?.Invoke(this, EventArgs.Empty);
			if (schedule == null) return;
			syncing = true;
			try { schedule.Date = selStart; } finally { syncing = false; }
		}
	}

	/// <summary>Prints the schedule's current view on one page.</summary>
	public class SchedulePrintDocument : PrintDocument {
		public Schedule Schedule { get; set; }
		protected override void OnPrintPage(PrintPageEventArgs e) {
			base.OnPrintPage(e);
			Schedule?.Draw(e.Graphics, e.MarginBounds, true);
			e.HasMorePages = false;
		}
	}
}
