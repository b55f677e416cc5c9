/*
 * Both is 3 and Vertical is 2, matching the WinForms RichTextBoxScrollBars values.
 */
namespace ExtDeskNet
{
	public enum ExtDesk_RichTextBoxScrollBars
	{
		Both = 3,
		Vertical = 2
	}
}
