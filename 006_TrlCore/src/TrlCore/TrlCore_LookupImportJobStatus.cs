namespace TrlCore
{
	/// <summary>
	/// Import job status ids of the ImportJobStatus table. A ready job is one whose file is
	/// uploaded and which can be run (status "Uploaded").
	/// </summary>
	public static class TrlCore_LookupImportJobStatus
	{
		public const int Ready = (int)ImportJobStatus.Uploaded;
	}
}
