namespace ExtCore
{
	/// <summary>
	/// Request types of ExtCore_SqlTable.RequestType; None is a table with no request type set.
	/// </summary>
	public static class ExtCore_SqlCmd
	{
		public const int None = 0;
	}
}
