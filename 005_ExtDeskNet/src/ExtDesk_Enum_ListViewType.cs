/*
 * View kinds whose values run from 50190 to 50193 in LargeIcons, SmallIcons, List, Details order,
 * not in declaration order.
 */
namespace ExtDeskNet
{
	public enum ExtDesk_Enum_ListViewType
	{
		Details = 50193,
		LargeIcons = 50190,
		List = 50192,
		SmallIcons = 50191
	}
}
