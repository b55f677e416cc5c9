namespace TrlCore
{
	/// <summary>
	/// Column groups a table selects through SelectColumnGroup; each value N selects through the
	/// table's SelectColumnGroup_N.
	/// </summary>
	public enum TrlCore_ColumnGroup
	{
		DocumentReference = 1,
		DocumentReference_Excerpt = 2,
	}
}
