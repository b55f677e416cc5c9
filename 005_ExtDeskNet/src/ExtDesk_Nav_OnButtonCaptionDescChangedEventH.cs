/*
 * Handler signature that receives two strings, tOldCaptionDesc first and tNewCaptionDesc second.
 */
namespace ExtDeskNet
{
	public delegate void ExtDesk_Nav_OnButtonCaptionDescChangedEventH(string tOldCaptionDesc, string tNewCaptionDesc);
}
