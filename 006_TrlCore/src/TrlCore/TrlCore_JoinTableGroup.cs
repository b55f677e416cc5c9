namespace TrlCore
{
	/// <summary>
	/// Table groups a table joins through JoinTableGroup; each value N joins through the table's
	/// JoinTableGroup_N.
	/// </summary>
	public enum TrlCore_JoinTableGroup
	{
		DocumentReference = 1,
	}
}
