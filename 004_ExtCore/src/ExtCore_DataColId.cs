namespace ExtCore
{
	/// <summary>
	/// Column ids of the export selection grid; each is the number of the column name it is
	/// created with (CL010913 and so on).
	/// </summary>
	public static class ExtCore_DataColId
	{
		public const int exportdatagridcolumn = 10913;
		public const int exportdatagridformat = 10914;
		public const int exportdatagridsort = 11086;
		public const int exportdatagridquoted = 42371;
	}
}
