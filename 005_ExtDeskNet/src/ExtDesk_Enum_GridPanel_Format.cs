/*
 * Layout choices numbered consecutively from HidePanel at 199705 to SideBySide at 199707.
 */
namespace ExtDeskNet
{
	public enum ExtDesk_Enum_GridPanel_Format
	{
		HidePanel = 199705,
		OverUnder,
		SideBySide
	}
}
