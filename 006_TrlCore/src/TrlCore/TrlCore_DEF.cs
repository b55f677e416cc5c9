namespace TrlCore
{
	/// <summary>
	/// Yes/no flags passed to and returned from the duplicate search of the voter merge.
	/// </summary>
	public static class DEF
	{
		public const bool CcdYes = true;
		public const bool CcdNo = false;
	}
}
