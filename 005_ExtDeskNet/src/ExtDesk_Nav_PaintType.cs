namespace ExtDeskNet
{
	/// <summary>
	/// Paint states numbered 0 to 3 in declaration order; MouseOver is the default.
	/// </summary>
	public enum ExtDesk_Nav_PaintType
	{
		MouseOver,
		Normal,
		Pressed,
		Selected
	}
}
