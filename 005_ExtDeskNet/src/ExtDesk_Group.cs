/*
 * Single group identifier; zero, the default, matches no member.
 */
namespace ExtDeskNet
{
	public enum ExtDesk_Group
	{
		MetricItems = 201007
	}
}
