/*
 * Window handling styles with explicit values; none is zero, so a default value names no member.
 */
namespace ExtDeskNet
{
	public enum ExtDesk_Enum_WindowManagementStyle
	{
		MDI = 4462,
		Modeless = 11407,
		Original = 4463,
		Panel = 41869
	}
}
