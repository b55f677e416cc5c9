/*
 * Holds only MatchCase, set to 4, the same value WinForms RichTextBoxFinds uses for it.
 */
namespace ExtDeskNet
{
	public enum ExtDesk_RichTextBoxFinds
	{
		MatchCase = 4
	}
}
