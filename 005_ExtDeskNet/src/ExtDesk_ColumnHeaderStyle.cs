namespace ExtDeskNet
{
	/// <summary>
	/// Specifies a value that determines whether the column header is clickable,
	/// </summary>
	/// <remarks>
	/// <para>
	/// Specifies a value that determines whether the column header is clickable, non-clickable, or absent.
	/// </para>
	/// </remarks>
	public enum ExtDesk_ColumnHeaderStyle
	{
		/// <summary>
		/// This is the default value. The column header is clickable, and raises the <see cref="E:System.Windows.Forms.ListView.ColumnClick" /> event when clicked.
		/// </summary>
		Clickable = 2,
		/// <summary>
		/// The column header is non-clickable.
		/// </summary>
		Nonclickable = 1,
		/// <summary>
		/// The column header does not appear.
		/// </summary>
		None = 0
	}
}
