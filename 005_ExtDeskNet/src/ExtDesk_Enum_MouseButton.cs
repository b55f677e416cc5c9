/*
 * Primary is 53013 and Secondary is implicitly 53014. DefaultOption is 53015, even though it is
 * listed first.
 */
namespace ExtDeskNet
{
	public enum ExtDesk_Enum_MouseButton
	{
		DefaultOption = 53015,
		Primary = 53013,
		Secondary
	}
}
