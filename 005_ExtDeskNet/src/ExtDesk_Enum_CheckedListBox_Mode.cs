/*
 * Display modes: ShowSelected is implicitly 43869, and Undefined sits one below ShowAll.
 */
namespace ExtDeskNet
{
	public enum ExtDesk_Enum_CheckedListBox_Mode
	{
		ShowAll = 43868,
		ShowSelected,
		Undefined = 43867
	}
}
