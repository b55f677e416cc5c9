/*
 * Icon kinds numbered 0 to 3 with None at 0, matching the WinForms ToolTipIcon numbering.
 */
namespace ExtDeskNet
{
	public enum ExtDesk_ToolTipIcon
	{
		Error = 3,
		Info = 1,
		None = 0,
		Warning = 2
	}
}
