namespace ExtDeskNet
{
	/// <summary>
	/// Three visibility values numbered 0 to 2; AllValue, at 0, is the default.
	/// </summary>
	public enum ExtDesk_Nav_VisibleType
	{
		AllValue,
		Unvisible,
		Visible
	}
}
