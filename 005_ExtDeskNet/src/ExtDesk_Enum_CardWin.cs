/*
 * Window identifiers where each member without an explicit value is one more than the member
 * before it.
 */
namespace ExtDeskNet
{
	public enum ExtDesk_Enum_CardWin
	{
		ClientAddress = 52111,
		CreditCardProvider,
		DeleteSession = 53034,
		Dump = 52113,
		Email_Old_Writer,
		Email_Writer,
		Generic,
		MapPointNet,
		MetaDatabase,
		OpenStreetMap,
		PaymentType,
		/// <summary>
		/// An explicit value breaks the run here. Poster below restarts at 52121, right after
		/// PaymentType at 52120.
		/// </summary>
		PeriodGroup = 52676,
		Poster = 52121,
		PrintPreview,
		Session,
		Setup,
		Skel,
		SocialApplication,
		UpdateHeader,
		UpdateTransaction,
		Upgrade,
		VirtualEarth
	}
}
