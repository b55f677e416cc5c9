/*
 * Form kinds numbered 1 to 4 in declaration order, so an unset value of 0 matches none.
 */
namespace ExtDeskNet
{
	public enum ExtDesk_Enum_FormType
	{
		Modal = 1,
		Modeless,
		MDI,
		Offset
	}
}
