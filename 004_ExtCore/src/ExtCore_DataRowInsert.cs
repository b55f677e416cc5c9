namespace ExtCore
{
	/// <summary>
	/// One row inserted by a commit: the identity the row carried before the commit
	/// (PreCommitId) and the identity the database gave it (PostCommitId).
	/// </summary>
	public class ExtCore_DataRowInsert
	{
		public ExtCore_Context context;

		public int PreCommitId { get; set; }
		public int PostCommitId { get; set; }

		public ExtCore_DataRowInsert(ExtCore_Context context)
		{
			this.context = context;
		}
	}
}
