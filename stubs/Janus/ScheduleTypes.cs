// Stand-in for the small types of Janus.Windows.Schedule (Janus Systems, not served): the enums, the date range,
// owners, fields, format conditions and the event-argument classes the calendar cards use. Written from the callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace Janus.Windows.Schedule {
	public enum ScheduleView { DayView, WorkWeekView, WeekView, MonthView }
	public enum ScheduleDayOfWeek { Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday }
	public enum CalendarDayOfWeek { Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday }
	public enum CalendarSelectionStyle { SingleDate, MultipleRange }
	public enum VisualStyle { Standard, Office2007 }
	public enum AddNewMode { None, QuickAdd }
	public enum AddAction { DoubleClick, TypeInAppointment }
	public enum ConditionOperator { Equal, NotEqual }
	public enum RecurrenceState { NotRecurring, Master, Instance }
	public enum TimeHintOnAppointments { Never, MouseOverOnly }
	[Flags] public enum AllowAppointmentDrag { None = 0, Move = 1, MoveToTime = 2, MoveToOwner = 4, Resize = 8 }

	/// <summary>A span of time from Start to End.</summary>
	public class DateRange {
		public DateRange(DateTime start, DateTime end) { Start = start; End = end; }
		public DateTime Start { get; }
		public DateTime End { get; }
	}

	/// <summary>A person appointments belong to: Value is what the owner column holds, Text the name shown.</summary>
	public class ScheduleAppointmentOwner {
		internal Schedule schedule;
		private bool visible = true;
		public ScheduleAppointmentOwner(object value, string text) { Value = value; Text = text; }
		public object Value { get; }
		public string Text { get; }
		public bool Visible { get => visible; set { visible = value; schedule?.Invalidate(); } }
	}

	/// <summary>A data column of the bound table made known to the schedule (used by format conditions).</summary>
	public class ScheduleField {
		public ScheduleField(string dataMember) { DataMember = dataMember; Key = dataMember; }
		public string DataMember { get; }
		public string Key { get; set; }
	}

	public class ScheduleFieldCollection : List<ScheduleField> {
		public ScheduleField this[string key] => Find(f => f.Key == key);
	}

	public class ScheduleFormatStyle {
		public Color BackColor { get; set; } = Color.Empty;
	}

	/// <summary>Colours (and marks with an image) the appointments whose field value meets the condition.</summary>
	public class ScheduleFormatCondition {
		public ScheduleFormatCondition(ScheduleField field, ConditionOperator op, object value) { Field = field; Operator = op; Value = value; }
		public ScheduleField Field { get; }
		public ConditionOperator Operator { get; }
		public object Value { get; }
		public ScheduleFormatStyle FormatStyle { get; set; } = new ScheduleFormatStyle();
		public Color BorderColor { get; set; } = Color.Empty;
		public int ImageIndex2 { get; set; } = -1;
		internal bool Matches(ScheduleAppointment a) {
			object v = a.GetValue(Field.DataMember);
			bool eq = v != null && Value != null && (v.Equals(Value) || Convert.ToString(v) == Convert.ToString(Value));
			return Operator == ConditionOperator.Equal ? eq : !eq;
		}
	}

	public class AppointmentEventArgs : EventArgs {
		public AppointmentEventArgs(ScheduleAppointment appointment) { Appointment = appointment; }
		public ScheduleAppointment Appointment { get; }
	}
	public class AppointmentChangeEventArgs : EventArgs {
		public AppointmentChangeEventArgs(ScheduleAppointment appointment) { Appointment = appointment; }
		public ScheduleAppointment Appointment { get; }
	}
	public class AddAppointmentEventArgs : CancelEventArgs {
		public AddAppointmentEventArgs(AddAction action) { AddAction = action; }
		public AddAction AddAction { get; }
	}
	public class RemovingRecurrentAppointmentEventArgs : CancelEventArgs {
		public RemovingRecurrentAppointmentEventArgs(ScheduleAppointment appointment) { RecurrentAppointment = appointment; }
		public ScheduleAppointment RecurrentAppointment { get; }
		public bool DeleteTheSeries { get; set; }
	}
}
