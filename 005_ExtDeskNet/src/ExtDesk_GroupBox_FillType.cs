namespace ExtDeskNet
{
	/// <summary>
	/// Solid is 0, so it is the value of an unset field.
	/// </summary>
	public enum ExtDesk_GroupBox_FillType
	{
		Solid,
		LinearGradient
	}
}
