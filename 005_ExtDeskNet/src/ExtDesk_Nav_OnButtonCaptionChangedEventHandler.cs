/*
 * Handler signature that receives two strings, tOldCaption first and tNewCaption second.
 */
namespace ExtDeskNet
{
	public delegate void ExtDesk_Nav_OnButtonCaptionChangedEventHandler(string tOldCaption, string tNewCaption);
}
