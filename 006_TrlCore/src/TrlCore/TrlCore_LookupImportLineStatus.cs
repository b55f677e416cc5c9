namespace TrlCore
{
	/// <summary>
	/// Import line status ids of the ImportLineStatus table. A pending line is one that was
	/// uploaded and waits for the import (status "Uploaded").
	/// </summary>
	public static class TrlCore_LookupImportLineStatus
	{
		public const int Pending = 51317;
	}
}
