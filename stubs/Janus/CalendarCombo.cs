// Stand-in for Janus.Windows.CalendarCombo (Janus Systems, not served): the date and time combo of the appointment
// dialog, on the WinForms DateTimePicker. Written from the callers.
using System;
using System.Windows.Forms;

namespace Janus.Windows.CalendarCombo {
	public enum DateFormat { Short, Long, LongTime, Custom }

	public class CalendarCombo : DateTimePicker {
		private DateFormat dateFormat = DateFormat.Short;

		private ToolStripDropDown dropDown;

		/// <summary>The month calendar that drops down from the button; a day picked there becomes the date of Value.</summary>
		public Janus.Windows.Schedule.Calendar DropDownCalendar { get; } = new Janus.Windows.Schedule.Calendar();

		public CalendarCombo() {
			bool picked = false;
			DropDownCalendar.DayPicked += (s, e) => picked = true;
			DropDownCalendar.MouseUp += (s, e) => {
				if (!picked) return;
				picked = false;
				Value = DropDownCalendar.CurrentDate.Date + Value.TimeOfDay;
				dropDown?.Close();
			};
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			if (ShowUpDown || e.Button != MouseButtons.Left || e.X < Width - SystemInformation.VerticalScrollBarWidth - 4 || !Enabled) { base.OnMouseDown(e); return; }
			if (dropDown == null) {
				dropDown = new ToolStripDropDown { Padding = Padding.Empty };
				dropDown.Items.Add(new ToolStripControlHost(DropDownCalendar) { Padding = Padding.Empty, AutoSize = false, Font = Font, Size = DropDownCalendar.Size });
			}
			DropDownCalendar.CurrentDate = Value;
			dropDown.Show(this, new System.Drawing.Point(0, Height));
		}

		/// <summary>The value as an object for data binding; anything but a date leaves the value as it is.</summary>
		public object BindableValue { get => Value; set { if (value is DateTime d) Value = d; } }

		public DateFormat DateFormat {
			get => dateFormat;
			set {
				dateFormat = value;
				Format = value == DateFormat.Long ? DateTimePickerFormat.Long : value == DateFormat.LongTime ? DateTimePickerFormat.Time
					: value == DateFormat.Custom ? DateTimePickerFormat.Custom : DateTimePickerFormat.Short;
			}
		}
		/// <summary>False shows up-down buttons in place of the drop-down button.</summary>
		public bool ShowDropDown { get => !ShowUpDown; set => ShowUpDown = !value; }

		protected override void Dispose(bool disposing) { if (disposing) { dropDown?.Dispose(); DropDownCalendar.Dispose(); } base.Dispose(disposing); }
	}
}
