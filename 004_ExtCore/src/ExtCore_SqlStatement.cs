namespace ExtCore
{
	/// <summary>
	/// Constants for building SQL statements.
	/// </summary>
	public static class ExtCore_SqlStatement
	{
		/// <summary>
		/// Sort order that ExtCore_SqlTable.SetOrder turns into a descending ORDER BY column.
		/// </summary>
		public const int SQL_ORDERBY_DESC = 48683;
	}
}
