// Stand-in for Janus.Windows.Schedule.ScheduleAppointment and its reminder, recurrence pattern and collections
// (Janus Systems, not served). An appointment reads and writes its row of the schedule's bound table through the
// column names the schedule is given (StartTimeMember, EndTimeMember, ...); before it is added to a schedule it keeps
// its values itself. Written from the callers.
//   AppointmentSettingsMember column: "AllDay=1;Reminder=1;ReminderMinutes=15".
//   RecurrenceInfoMember column: "FREQ=DAILY|WEEKLY|MONTHLY|YEARLY;INTERVAL=n;COUNT=n;UNTIL=yyyyMMdd;EXDATE=yyyyMMdd,..."
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Linq;

namespace Janus.Windows.Schedule {
	public class ScheduleAppointment {
		internal Schedule schedule;
		internal DataRowView view;
		internal readonly ScheduleAppointment master;          // set on the occurrences of a recurring appointment
		private readonly DateTime instStart, instEnd;
		private readonly Dictionary<string, object> locals = new Dictionary<string, object>();

		public ScheduleAppointment(DateTime startTime, DateTime endTime) { locals["@Start"] = startTime; locals["@End"] = endTime; }
		internal ScheduleAppointment(Schedule schedule, DataRowView view) { this.schedule = schedule; this.view = view; }
		internal ScheduleAppointment(ScheduleAppointment master, DateTime start, DateTime end) { this.master = master; instStart = start; instEnd = end; }

		private ScheduleAppointment Root => master ?? this;
		private DataRow Row {
			get {
				DataRow r = Root.view?.Row;
				return r != null && r.RowState != DataRowState.Deleted && r.RowState != DataRowState.Detached ? r : null;
			}
		}

		public Schedule Schedule => Root.schedule;
		/// <summary>The bound row as a DataRowView (occurrences share their master's row); null before the appointment is added.</summary>
		public object DataRow => Row != null ? Root.view : null;
		public int Index => Root.schedule?.Appointments.IndexOf(Root) ?? -1;

		public object GetValue(string member) {
			DataRow r = Row;
			if (r != null && r.Table.Columns.Contains(member)) return r[member] is DBNull ? null : r[member];
			return Root.locals.TryGetValue(member, out object o) ? o : null;
		}
		public void SetValue(string member, object value) {
			DataRow r = Row;
			if (r != null && r.Table.Columns.Contains(member)) r[member] = value ?? DBNull.Value;
			else Root.locals[member] = value;
			Root.schedule?.Invalidate();
		}
		private object Get(string key) => GetValue(Schedule?.ColumnOf(key) ?? key);
		private void Set(string key, object value) => SetValue(Schedule?.ColumnOf(key) ?? key, value);

		/// <summary>Writes the values kept so far into a new row of the schedule's table.</summary>
		internal void Bind(Schedule s, DataRow newRow) {
			schedule = s;
			foreach (var kv in locals.ToList()) {
				string col = s.ColumnOf(kv.Key);
				if (col == null || !newRow.Table.Columns.Contains(col)) continue;
				newRow[col] = kv.Value ?? DBNull.Value;
				locals.Remove(kv.Key);
			}
		}

		public DateTime StartTime => master != null ? instStart : Get("@Start") is DateTime d ? d : DateTime.MinValue;
		public DateTime EndTime => master != null ? instEnd : Get("@End") is DateTime d ? d : StartTime;
		public TimeSpan Duration => EndTime - StartTime;
		public string Text { get => Convert.ToString(Get("@Text")) ?? ""; set => Set("@Text", value); }
		public string Description { get => Convert.ToString(Get("@Description")) ?? ""; set => Set("@Description", value); }
		public object Owner { get => Get("@Owner"); set => Set("@Owner", value); }
		public bool AllDayEvent { get => Setting("AllDay") == "1"; set => SetSetting("AllDay", value ? "1" : "0"); }
		public AppointmentReminder Reminder => new AppointmentReminder(Root);

		public void Move(DateTime startTime, DateTime endTime) {
			if (master != null) { master.Move(master.StartTime + (startTime - StartTime), master.EndTime + (endTime - EndTime)); return; }
			Set("@Start", startTime);
			Set("@End", endTime);
		}

		/// <summary>Removes the appointment (its row) from the schedule; for an occurrence, only that date is left out of the series.</summary>
		public void Delete() {
			if (master != null) { master.RecurrencePattern?.Exclude(instStart.Date); return; }
			Schedule s = schedule;
			if (Row != null) Row.Delete();
			else s?.Appointments.Remove(this);
			s?.Invalidate();
		}

		public RecurrencePattern RecurrencePattern {
			get { string rule = Convert.ToString(Root.Get("@Recurrence")); return string.IsNullOrWhiteSpace(rule) ? null : new RecurrencePattern(Root, rule); }
			set => Root.Set("@Recurrence", value?.Rule);
		}
		public bool IsRecurring => RecurrencePattern != null;
		public RecurrenceState RecurrenceState => master != null ? RecurrenceState.Instance : IsRecurring ? RecurrenceState.Master : RecurrenceState.NotRecurring;
		public ScheduleAppointment MasterAppointment => master ?? (IsRecurring ? this : null);

		internal string Setting(string key) => Settings().TryGetValue(key, out string v) ? v : null;
		internal void SetSetting(string key, string value) {
			var d = Settings();
			d[key] = value;
			Root.Set("@Settings", string.Join(";", d.Select(kv => kv.Key + "=" + kv.Value)));
		}
		private Dictionary<string, string> Settings() {
			var d = new Dictionary<string, string>();
			foreach (string part in (Convert.ToString(Root.Get("@Settings")) ?? "").Split(';')) {
				int i = part.IndexOf('=');
				if (i > 0) d[part.Substring(0, i).Trim()] = part.Substring(i + 1).Trim();
			}
			return d;
		}
	}

	/// <summary>The reminder of an appointment, kept in its settings column.</summary>
	public class AppointmentReminder {
		private readonly ScheduleAppointment appointment;
		internal AppointmentReminder(ScheduleAppointment appointment) { this.appointment = appointment; }
		public bool Enabled { get => appointment.Setting("Reminder") == "1"; set => appointment.SetSetting("Reminder", value ? "1" : "0"); }
		public TimeSpan ReminderInterval {
			get => TimeSpan.FromMinutes(int.TryParse(appointment.Setting("ReminderMinutes"), out int m) ? m : 15);
			set => appointment.SetSetting("ReminderMinutes", ((int)value.TotalMinutes).ToString(CultureInfo.InvariantCulture));
		}
	}

	/// <summary>How a recurring appointment repeats, read from its recurrence column.</summary>
	public class RecurrencePattern {
		internal RecurrencePattern(ScheduleAppointment master, string rule) { MasterAppointment = master; Rule = rule; }
		public ScheduleAppointment MasterAppointment { get; }
		internal string Rule { get; }

		private Dictionary<string, string> Parts() {
			var d = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			foreach (string part in Rule.Split(';')) {
				int i = part.IndexOf('=');
				if (i > 0) d[part.Substring(0, i).Trim()] = part.Substring(i + 1).Trim();
			}
			return d;
		}
		private static DateTime? Day(string s) =>
			DateTime.TryParseExact(s?.Length >= 8 ? s.Substring(0, 8) : s, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime d) ? d : (DateTime?)null;

		/// <summary>Start times of the occurrences that overlap from..to.</summary>
		internal IEnumerable<DateTime> Starts(DateTime from, DateTime to) {
			var p = Parts();
			p.TryGetValue("FREQ", out string freq);
			int interval = p.TryGetValue("INTERVAL", out string s) && int.TryParse(s, out int i) && i > 0 ? i : 1;
			int count = p.TryGetValue("COUNT", out s) && int.TryParse(s, out i) ? i : 0;
			DateTime? until = p.TryGetValue("UNTIL", out s) ? Day(s) : null;
			var except = new HashSet<DateTime>(p.TryGetValue("EXDATE", out s) ? s.Split(',').Select(Day).Where(x => x != null).Select(x => x.Value) : new DateTime[0]);
			DateTime first = MasterAppointment.StartTime;
			TimeSpan length = MasterAppointment.Duration;
			for (int k = 0; k < 100000 && (count == 0 || k < count); k++) {
				int n = k * interval;
				DateTime start;
				switch ((freq ?? "").ToUpperInvariant()) {
					case "WEEKLY": start = first.AddDays(7 * n); break;
					case "MONTHLY": start = first.AddMonths(n); break;
					case "YEARLY": start = first.AddYears(n); break;
					default: start = first.AddDays(n); break;
				}
				if (start >= to || (until != null && start.Date > until.Value)) yield break;
				if (start + length > from && !except.Contains(start.Date)) yield return start;
			}
		}

		/// <summary>Leaves one date out of the series.</summary>
		internal void Exclude(DateTime day) {
			var p = Parts();
			string d = day.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
			p["EXDATE"] = p.TryGetValue("EXDATE", out string s) && s != "" ? s + "," + d : d;
			MasterAppointment.RecurrencePattern = new RecurrencePattern(MasterAppointment, string.Join(";", p.Select(kv => kv.Key + "=" + kv.Value)));
		}
	}

	/// <summary>The appointments of a schedule; adding one to a bound schedule adds a row to its table.</summary>
	public class ScheduleAppointmentCollection : Collection<ScheduleAppointment> {
		private readonly Schedule schedule;
		internal ScheduleAppointmentCollection(Schedule schedule) { this.schedule = schedule; }
		protected override void InsertItem(int index, ScheduleAppointment item) {
			schedule.Attach(item);
			base.InsertItem(index, item);
			schedule.Invalidate();
		}
		internal void Reset(IEnumerable<ScheduleAppointment> items) {
			Items.Clear();
			foreach (var a in items) Items.Add(a);
		}
	}

	public class ScheduleAppointmentOwnerCollection : Collection<ScheduleAppointmentOwner> {
		private readonly Schedule schedule;
		internal ScheduleAppointmentOwnerCollection(Schedule schedule) { this.schedule = schedule; }
		protected override void InsertItem(int index, ScheduleAppointmentOwner item) {
			item.schedule = schedule;
			base.InsertItem(index, item);
			schedule.Invalidate();
		}
	}

	public class ScheduleFormatConditionCollection : Collection<ScheduleFormatCondition> { }
}
