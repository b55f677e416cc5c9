// Stand-in for Janus.Windows.TimeLine (Janus Systems, not served): the time-line of the event card, a control drawn
// with GDI+ showing a timescale of one to three tiers (e.g. month / day / hours) from FirstDate, with grid lines and
// work hours shaded; a horizontal scroll bar moves through time. Written from the callers.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.TimeLine {
	public enum TimeLineInterval { Hour, Day, Week, Month, Year }
	public enum TimescaleTiers { One, Two, Three }
	public enum GridLines { None, Full }

	/// <summary>One row of the timescale: each cell covers Count units of Interval.</summary>
	public class TimescaleTier {
		private readonly TimeLine owner;
		private TimeLineInterval interval;
		private int count = 1;
		internal TimescaleTier(TimeLine owner, TimeLineInterval interval) { this.owner = owner; this.interval = interval; }
		public TimeLineInterval Interval { get => interval; set { interval = value; owner.Invalidate(); } }
		public int Count { get => count; set { count = Math.Max(1, value); owner.Invalidate(); } }

		internal DateTime Floor(DateTime t) {
			switch (interval) {
				case TimeLineInterval.Hour: return t.Date.AddHours(t.Hour - t.Hour % count);
				case TimeLineInterval.Day: return t.Date;
				case TimeLineInterval.Week: return t.Date.AddDays(-(int)t.DayOfWeek);
				case TimeLineInterval.Month: return new DateTime(t.Year, t.Month, 1);
				default: return new DateTime(t.Year, 1, 1);
			}
		}
		internal DateTime Next(DateTime t) {
			switch (interval) {
				case TimeLineInterval.Hour: DateTime n = t.AddHours(count); return n.Date != t.Date ? n.Date : n;
				case TimeLineInterval.Day: return t.AddDays(count);
				case TimeLineInterval.Week: return t.AddDays(7 * count);
				case TimeLineInterval.Month: return t.AddMonths(count);
				default: return t.AddYears(count);
			}
		}
		internal string Label(DateTime t) {
			switch (interval) {
				case TimeLineInterval.Hour: return t.ToString("h tt");
				case TimeLineInterval.Day: return t.ToString("ddd, MMM d");
				case TimeLineInterval.Week: return "Week of " + t.ToString("MMM d");
				case TimeLineInterval.Month: return t.ToString("MMMM yyyy");
				default: return t.ToString("yyyy");
			}
		}
	}

	public class TimeLineField {
		public TimeLineField(string dataMember) { DataMember = dataMember; Key = dataMember; }
		public string DataMember { get; }
		public string Key { get; set; }
	}

	/// <summary>An item shown on the time-line, on its row of the bound data.</summary>
	public class TimeLineItem {
		internal TimeLineItem(object dataRow, DateTime startTime, DateTime endTime) { DataRow = dataRow; StartTime = startTime; EndTime = endTime; }
		public object DataRow { get; }
		public DateTime StartTime { get; }
		public DateTime EndTime { get; }
	}
	public class ItemChangeEventArgs : EventArgs {
		public ItemChangeEventArgs(TimeLineItem item) { Item = item; }
		public TimeLineItem Item { get; }
	}

	public class TimeLine : Control {
		private const int TierH = 20, UnitW = 48;
		private DateTime firstDate = DateTime.Today;
		private TimescaleTiers tiers = TimescaleTiers.Two;
		private GridLines gridLines = GridLines.Full;
		private readonly HScrollBar hscroll = new HScrollBar { Dock = DockStyle.Bottom, Minimum = -500, Maximum = 500, Value = 0, LargeChange = 10 };

		public TimeLine() {
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			BackColor = Color.White;
			TopTier = new TimescaleTier(this, TimeLineInterval.Month);
			MiddleTier = new TimescaleTier(this, TimeLineInterval.Day);
			BottomTier = new TimescaleTier(this, TimeLineInterval.Hour);
			hscroll.ValueChanged += (s, e) => Invalidate();
			Controls.Add(hscroll);
		}

		public TimescaleTier TopTier { get; }
		public TimescaleTier MiddleTier { get; }
		public TimescaleTier BottomTier { get; }
		public Collection<TimeLineField> Fields { get; } = new Collection<TimeLineField>();
		public DateTime FirstDate { get => firstDate; set { firstDate = value; hscroll.Value = 0; Invalidate(); } }
		public TimescaleTiers TimescaleTiers { get => tiers; set { tiers = value; Invalidate(); } }
		public GridLines GridLines { get => gridLines; set { gridLines = value; Invalidate(); } }
		public TimeSpan WorkStartTime { get; set; } = new TimeSpan(8, 0, 0);
		public TimeSpan WorkEndTime { get; set; } = new TimeSpan(17, 0, 0);

		private bool IsWork(DateTime t) {
			TimeSpan d = t.TimeOfDay;
			bool inHours = WorkStartTime <= WorkEndTime ? d >= WorkStartTime && d < WorkEndTime : d >= WorkStartTime || d < WorkEndTime;
			return inHours && t.DayOfWeek != DayOfWeek.Saturday && t.DayOfWeek != DayOfWeek.Sunday;
		}

		protected override void OnPaint(PaintEventArgs e) {
			Graphics g = e.Graphics;
			var shown = tiers == TimescaleTiers.Three ? new[] { TopTier, MiddleTier, BottomTier } : tiers == TimescaleTiers.Two ? new[] { MiddleTier, BottomTier } : new[] { BottomTier };
			int height = ClientSize.Height - hscroll.Height;
			DateTime start = BottomTier.Floor(firstDate);
			for (int i = 0; i < Math.Abs(hscroll.Value); i++) start = hscroll.Value > 0 ? BottomTier.Next(start) : BottomTier.Floor(start.AddTicks(-1));
			// x of a time: bottom-tier cells are UnitW wide, times inside a cell are placed proportionally
			var cells = new System.Collections.Generic.List<DateTime> { start };
			while (cells.Count * UnitW < ClientSize.Width + UnitW) cells.Add(BottomTier.Next(cells[cells.Count - 1]));
			float X(DateTime t) {
				for (int i = 0; i + 1 < cells.Count; i++)
					if (t < cells[i + 1]) return i * UnitW + (float)((t - cells[i]).TotalMinutes / (cells[i + 1] - cells[i]).TotalMinutes) * UnitW;
				return cells.Count * UnitW;
			}
			using (var font = new Font(Font, FontStyle.Regular))
			using (var head = new SolidBrush(Color.FromArgb(221, 232, 246)))
			using (var off = new SolidBrush(Color.FromArgb(234, 240, 250)))
			using (var pen = new Pen(Color.FromArgb(180, 200, 228))) {
				int top = shown.Length * TierH;
				for (int i = 0; i + 1 < cells.Count; i++)
					if (!IsWork(cells[i])) g.FillRectangle(off, i * UnitW, top, UnitW, height - top);
				for (int r = 0; r < shown.Length; r++) {
					TimescaleTier tier = shown[r];
					g.FillRectangle(head, 0, r * TierH, ClientSize.Width, TierH);
					for (DateTime t = tier.Floor(start); X(t) < ClientSize.Width; t = tier.Next(t)) {
						float x0 = Math.Max(0, X(t)), x1 = X(tier.Next(t));
						g.DrawLine(pen, x0, r * TierH, x0, r == shown.Length - 1 && gridLines == GridLines.Full ? height : (r + 1) * TierH);
						g.DrawString(tier.Label(t), font, Brushes.Black, new RectangleF(x0 + 2, r * TierH + 3, Math.Max(0, x1 - x0 - 2), TierH - 3),
							new StringFormat { FormatFlags = StringFormatFlags.NoWrap, Trimming = StringTrimming.EllipsisCharacter });
					}
					g.DrawLine(pen, 0, (r + 1) * TierH, ClientSize.Width, (r + 1) * TierH);
				}
				if (gridLines == GridLines.Full)
					for (int y = top + TierH; y < height; y += TierH) g.DrawLine(pen, 0, y, ClientSize.Width, y);
			}
		}
	}
}
