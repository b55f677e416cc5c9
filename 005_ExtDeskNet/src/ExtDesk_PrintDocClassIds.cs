/*
 * Single print document class identifier; zero, the default, names no member.
 */
namespace ExtDeskNet
{
	public enum ExtDesk_PrintDocClassIds
	{
		Labels_Generic_Avery5160 = 10092
	}
}
