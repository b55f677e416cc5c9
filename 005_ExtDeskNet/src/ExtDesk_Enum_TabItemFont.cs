/*
 * Font styles by implicit increments: Normal 53249, NormalUnderline 53250, Bold 53251,
 * BoldUnderline 53252.
 */
namespace ExtDeskNet
{
	public enum ExtDesk_Enum_TabItemFont
	{
		Bold = 53251,
		BoldUnderline,
		Normal = 53249,
		NormalUnderline
	}
}
