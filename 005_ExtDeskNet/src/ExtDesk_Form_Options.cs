/*
 * Placement options numbered 0 to 2; NewLine comes first, so it is the default value.
 */
namespace ExtDeskNet
{
	public enum ExtDesk_Form_Options
	{
		NewLine,
		Nothing,
		SameLine
	}
}
