/*
 * Stages numbered upward in declaration order: Constructed 43870, Prepared 43871, PreparedAfter
 * 43872.
 */
namespace ExtDeskNet
{
	public enum ExtDesk_Enum_ControlStage
	{
		Constructed = 43870,
		Prepared,
		PreparedAfter
	}
}
