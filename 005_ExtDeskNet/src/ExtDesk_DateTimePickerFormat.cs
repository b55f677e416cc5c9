namespace ExtDeskNet
{
	/// <summary>
	/// Specifies the format of the date and time displayed in the control.
	/// </summary>
	/// <remarks>
	/// <para>
	/// Specifies the format of the date and time displayed in the control.
	/// </para>
	/// </remarks>
	public enum ExtDesk_DateTimePickerFormat
	{
		/// <summary>
		/// The <see cref="P:System.Windows.Forms.DateTimePicker.CustomFormat" /> property determines how the date/time value is displayed.
		/// </summary>
		Custom = 8,
		/// <summary>
		/// The date/time value is displayed using the long date format set by the user's operating system.
		/// </summary>
		LongValue = 1,
		/// <summary>
		/// The date/time value is displayed using the short date format set by the user's operating system.
		/// </summary>
		ShortValue = 2,
		/// <summary>
		/// The date/time value is displayed using the time format set by the user's operating system.
		/// </summary>
		Time = 4
	}
}
